/*
 * Runs the editable search box whose drop-down lists earlier searches. A left click in the text
 * box, keyboard focus arriving, or the Down arrow all open the list, and focus also selects the
 * whole text. Return or a double-click on a list entry runs the view model's ExecuteSearchCommand
 * and closes the list. When the dispatcher shuts down, the view model is asked to save
 * recent-search preferences. The text box and list handlers are wired by name in the combo box
 * template, so those names must stay in step with the template.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.DataManagement.Addin.UI.ViewModel.Controls;

namespace Autodesk.DataManagement.Addin.UI.View.Controls
{
    /// <summary>
    /// Interaction logic for SearchControl.xaml
    /// </summary>
    public partial class SearchControl : UserControl
    {
        public SearchControl()
        {
            InitializeComponent();
            // The handler stays attached for the dispatcher's lifetime and reads DataContext only
            // at shutdown, so the view model bound at that moment is the one asked to save.
            Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
        }

        private void PART_EditableTextBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // This is a Preview event, so it runs before the text box handles the press; a left
            // click opens the list, and other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                if (!SearchComboBox.IsDropDownOpen)
                {
                    SearchComboBox.IsDropDownOpen = true;                    
                }
            }
        }

        /// <summary>
        /// Focus arriving by Tab or by mouse both opens the list and selects all text, so typing
        /// replaces the previous search instead of appending to it.
        /// </summary>
        private void PART_EditableTextBox_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {           
            if (!SearchComboBox.IsDropDownOpen)
            {
                SearchComboBox.IsDropDownOpen = true;
            }
            TextBox textBox = sender as TextBox;
            if (textBox != null)
                textBox.SelectAll();
        }

        private void PART_EditableTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Down key opens a closed list; when the list is already open, the key is
            // left to the list.
            if (e.Key == Key.Down)
            {
                if (!SearchComboBox.IsDropDownOpen)
                {
                    SearchComboBox.IsDropDownOpen = true;
                }
            }
        }

        private void PopupListDismiss(object sender, MouseButtonEventArgs e)
        {
            FireSearchAndDismissPopup();
        }

        /// <summary>
        /// Shared by Return and double-click. The control itself is the parameter to both
        /// CanExecute and Execute. If the view model or its command is null, no search runs, but
        /// the list still closes.
        /// </summary>
        private void FireSearchAndDismissPopup()
        {            
            var viewModel = DataContext as SearchControlViewModel;
            if (viewModel != null && viewModel.ExecuteSearchCommand != null && viewModel.ExecuteSearchCommand.CanExecute(this))
            {
                viewModel.ExecuteSearchCommand.Execute(this);
            }
            SearchComboBox.IsDropDownOpen = false;
        }

        /// <summary>
        /// Attached to the combo box, so Return from the text box or from the list inside it is
        /// handled once, on key release.
        /// </summary>
        private void Popup_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                FireSearchAndDismissPopup();
            }
        }

        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            var viewModel = DataContext as SearchControlViewModel;
            //This code is needed because user can close the application without clicking upon the click event of button e.g. alt+f4
            //This code will save the recent search preference.
            if (viewModel != null && viewModel.SaverRecentSearchPreferences != null)
            {
                viewModel.SaverRecentSearchPreferences();
            }
        }
    }
}
