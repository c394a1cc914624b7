/*
 * Drives the WinForms button bar. Binding a view model through DataContext creates one CheckBox
 * per option. A click runs the option's OnClicked, and a false return closes the host form. Later
 * changes to an option's properties reach its button. ButtonbarControl pairs options with buttons
 * by position. Each test shows a new form in the constructor and disposes it in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.DataManagement.Addin.UI.View.Controls;
using Autodesk.DataManagement.Addin.UI.ViewModel.Controls;
using Xunit;

namespace Autodesk.DataManagement.Addin.UI.Tests
{
    public class SelectDialogButtonbarControlTests : IDisposable
    {
        readonly Form m_form = new Form();
        readonly SelectDialogButtonbarControl m_bar = new SelectDialogButtonbarControl();

        public SelectDialogButtonbarControlTests()
        {
            m_form.Controls.Add(m_bar);
            // The form is shown so that the Visible assertions mean something: a control on a form
            // that is never shown reports Visible as false.
            m_form.Show();
        }

        public void Dispose()
        {
            m_form.Dispose();
        }

        CheckBox Bind(params SelectDialogButtonOption[] options)
        {
            m_bar.DataContext = new SelectDialogButtonbarControlViewModel(new ObservableCollection<SelectDialogButtonOption>(options));
            // _buttonPanelList stays null when there are no options, so this returns null then;
            // otherwise it returns the first button.
            return m_bar._buttonPanelList == null ? null : m_bar._buttonPanelList[0];
        }

        static void Click(CheckBox button)
        {
            // OnClick is protected, so it is invoked by reflection. It stands in for a mouse click
            // and raises the handlers the bar attached.
            typeof(CheckBox).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ClickRunsTheOptionAndFalseClosesTheForm(bool keepOpen)
        {
            SelectDialogButtonOption clicked = null;
            var option = new SelectDialogButtonOption { Text = "Check In...", Tooltip = "Check the files in", OnClicked = o => { clicked = o; return keepOpen; } };

            CheckBox button = Bind(option);
            Assert.Equal("Check In...", button.Text);
            Assert.True(button.Visible);
            Assert.True(button.Enabled);

            Click(button);
            Assert.Same(option, clicked);
            // A shown modeless form is disposed when it closes, so "still open" means both not
            // disposed and visible.
            Assert.Equal(keepOpen, !m_form.IsDisposed && m_form.Visible);
        }

        [Fact]
        public void AfterANewViewModelAClickRunsItsOptionOnce()
        {
            // This first binding is replaced straight away. The count checks that the handler of
            // the replaced view model does not fire as well.
            Bind(new SelectDialogButtonOption { Text = "Old" });
            int clicks = 0;
            CheckBox button = Bind(new SelectDialogButtonOption { Text = "New", OnClicked = o => { clicks++; return true; } });

            Click(button);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void LaterOptionChangesReachTheButton()
        {
            var option = new SelectDialogButtonOption { Tag = "toggle", Text = "Toggle", EnableCheckStates = true, Enabled = false };
            CheckBox button = Bind(option);
            Assert.False(button.Enabled);

            option.Enabled = true;
            Assert.True(button.Enabled);

            // With check states enabled, the click sets the option's CheckState, and the button
            // shows Checked.
            Click(button);
            Assert.True(option.CheckState);
            Assert.Equal(CheckState.Checked, button.CheckState);

            option.CheckState = false;
            Assert.Equal(CheckState.Unchecked, button.CheckState);
        }

        [Fact]
        public void OptionChangesReachTheirOwnButtonInTheSideBarsBar()
        {
            var buttons = new List<CheckBox> { new CheckBox(), new CheckBox(), new CheckBox() };
            var second = new SelectDialogButtonOption { Text = "Second", EnableCheckStates = true };
            var options = new ObservableCollection<SelectDialogButtonOption> { new SelectDialogButtonOption { Text = "First" }, second };
            // Three buttons serve two options, so buttons[2] has no option. Only buttons[1] may
            // react to the second option.
            new ButtonbarControl(3, buttons, options).InitializeButtonBarControl();

            second.Enabled = false;
            second.CheckState = true;
            Assert.False(buttons[1].Enabled);
            Assert.Equal(CheckState.Checked, buttons[1].CheckState);
            Assert.True(buttons[0].Enabled);
            Assert.Equal(CheckState.Unchecked, buttons[0].CheckState);
        }

        [Fact]
        public void ASkippedNullButtonLeavesTheNextOptionsButtonBound()
        {
            var button = new CheckBox();
            var second = new SelectDialogButtonOption { Text = "Second" };
            var options = new ObservableCollection<SelectDialogButtonOption> { new SelectDialogButtonOption { Text = "First" }, second };
            // The first slot is null and is skipped, yet the second option still binds to the
            // button at index 1.
            new ButtonbarControl(3, new List<CheckBox> { null, button }, options).InitializeButtonBarControl();

            second.Enabled = false;
            Assert.False(button.Enabled);
        }

        [Fact]
        public void WithoutOptionsTheBarStaysHidden()
        {
            Assert.Null(Bind());
            // Controls[0] is the bar's first child, which stays hidden when there are no options.
            Assert.False(m_bar.Controls[0].Visible);
        }
    }
}
