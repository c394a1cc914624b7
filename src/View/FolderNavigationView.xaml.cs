using System.Windows;

namespace Autodesk.DataManagement.Addin.UI.View
{
    public partial class FolderNavigationView : Window
    {
        public FolderNavigationView()
        {
            InitializeComponent();
            new CommonDialogBehaviorsAdaptor(this);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e) 
        {
            // We can set DialogResult only if we did call ShowDialog
            this.DialogResult = true;
        }
    }
}
