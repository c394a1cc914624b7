/*
 * Code-behind for the new-folder window, which closes with a true result on OK only when the name
 * passes validation.
 */
using System.Windows;
using Autodesk.DataManagement.Addin.UI.ViewModel;

namespace Autodesk.DataManagement.Addin.UI.View
{
    public partial class CreateNewFolderView : Window
    {
        public CreateNewFolderView()
        {
            InitializeComponent();
            new CommonDialogBehaviorsAdaptor(this);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as InputNewFolderNameViewModel;
            // If the DataContext is not an InputNewFolderNameViewModel, no check runs and the
            // dialog closes as confirmed.
            if(viewModel != null && viewModel.HasValidFolderName() == false)
            {
                return;
            }

            this.DialogResult = true;
        }
    }
}
