/*
 * Binds a list of SelectDialogButtonOption objects, by position, to a list of check boxes styled
 * as buttons. Each bound button stores its option in Tag. Changes then flow both ways. A click
 * writes the check state into the option and calls OnClicked, and the containing form closes when
 * that returns false. The option's UpdateEnableState and UpdateCheckState events push changes back
 * to the button whose Tag holds that option.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.DataManagement.Addin.UI.ViewModel.Controls;

namespace Autodesk.DataManagement.Addin.UI.View.Controls
{
    // Binds the button options of a select dialog to a set of check box buttons
    internal class ButtonbarControl : IButtonbarControl
    {
        /// <summary>
        /// One tooltip component serves every button of this bar.
        /// </summary>
        public ToolTip _buttonTooltip = new ToolTip();

        #region "Constructors"
        public ButtonbarControl(int maxNumberOfButtons, IEnumerable<CheckBox> buttonPanelList, ObservableCollection<SelectDialogButtonOption> btnOptions)
        {
            MaxNumberOfButtons = maxNumberOfButtons;
            ButtonPanelList = buttonPanelList;
            ButtonOptions = btnOptions;
        }
        #endregion

        #region "Public members"
        public int MaxNumberOfButtons { get; private set; }

        public IEnumerable<CheckBox> ButtonPanelList { get; private set; }

        public ObservableCollection<SelectDialogButtonOption> ButtonOptions { get; private set; }
        #endregion

        #region "Public methods"
        public void InitializeButtonBarControl()
        {
            // Binds the smaller of the option count and the maximum. For example, 5 options with a
            // maximum of 3 bind the first three. 2 options with a maximum of 3 leave the third
            // button hidden. ButtonPanelList must hold at least that many entries, or ElementAt
            // throws.
            int buttonCount = ButtonOptions.Count > MaxNumberOfButtons ? MaxNumberOfButtons : ButtonOptions.Count;
            for (int index = 0; index < buttonCount; index++)
            {
                CheckBox button = ButtonPanelList.ElementAt(index);
                // A null entry is skipped, and its option is left unbound.
                if (button == null)
                    continue;

                SelectDialogButtonOption btnOpt = ButtonOptions[index];
                button.Tag = btnOpt;
                if (!string.IsNullOrEmpty(btnOpt.Tooltip))
                    _buttonTooltip.SetToolTip(button, btnOpt.Tooltip);

                button.Text = btnOpt.Text;
                button.Visible = true;
                button.Enabled = btnOpt.Enabled;
                button.BackgroundImage = btnOpt.Image;
                button.BackgroundImageLayout = ImageLayout.Zoom;
                // Only options that allow check states make the button toggle on click, and only
                // for them is the starting state copied; other buttons behave as push buttons.
                button.AutoCheck = btnOpt.EnableCheckStates;
                if (button.AutoCheck)
                    button.CheckState = btnOpt.CheckState ? CheckState.Checked : CheckState.Unchecked;

                // A button bound again for a new view model keeps one click handler, so OnClicked
                // runs once per click.
                button.Click -= SelectDialogButtonbarControl_ButtonClick;
                button.Click += SelectDialogButtonbarControl_ButtonClick;
                btnOpt.UpdateEnableState += SelectDialogButtonbarControl_UpdateEnableState;
                // The check-state event is subscribed only for check-enabled options, so
                // UpdateCheckState on a plain option never reaches its button.
                if (btnOpt.EnableCheckStates)
                    btnOpt.UpdateCheckState += SelectDialogButtonbarControl_UpdateCheckState;
            }
        }
        #endregion

        #region "Private methods"
        //sets the action to perform when a button in the button list is clicked
        private static void SelectDialogButtonbarControl_ButtonClick(object sender, EventArgs e)
        {
            var btn = sender as CheckBox;
            if (btn != null && btn.Tag != null)
            {
                // The dialog stays open by default; only an OnClicked that returns false closes
                // the form that contains the button.
                bool keepDialogOpen = true;
                var btnOpt = btn.Tag as SelectDialogButtonOption;
                if (btnOpt.EnableCheckStates)
                {
                    // With AutoCheck on, the check box has already toggled by the time Click is
                    // raised, so the option receives the new state before OnClicked runs.
                    btnOpt.CheckState = btn.CheckState == CheckState.Checked;
                }
                if (btnOpt.OnClicked != null)
                {
                    keepDialogOpen = btnOpt.OnClicked(btnOpt);
                }

                if (!keepDialogOpen)
                {
                    Form form = btn.FindForm();
                    if (form != null)
                        form.Close();
                }
            }
        }

        // Finds the button that is bound to the given option
        private CheckBox GetButton(SelectDialogButtonOption option)
        {
            // Each bound button holds its own option in Tag, so the option itself is matched; null
            // entries, which were left unbound, are passed over.
            foreach (var button in ButtonPanelList)
            {
                if (button != null && button.Tag == option)
                    return button;
            }
            return null;
        }

        private void SelectDialogButtonbarControl_UpdateEnableState(object sender, SelectDialogButtonOption.ButtonStateEventArgs e)
        {
            var btnOpt = sender as SelectDialogButtonOption;
            if (btnOpt != null)
            {
                CheckBox button = GetButton(btnOpt);
                if (button != null)
                    button.Enabled = e.State;
            }
        }

        private void SelectDialogButtonbarControl_UpdateCheckState(object sender, SelectDialogButtonOption.ButtonStateEventArgs e)
        {
            var btnOpt = sender as SelectDialogButtonOption;
            if (btnOpt != null)
            {
                CheckBox button = GetButton(btnOpt);
                if (button != null)
                    button.CheckState = e.State ? CheckState.Checked : CheckState.Unchecked;
            }
        }
        #endregion
    }
}
