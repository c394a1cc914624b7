/*
 * Code-behind for the check-in window: it sizes the window to its visible sections, preselects the
 * comment and closes with a true result on OK.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.DataManagement.Addin.UI.View
{
    public partial class CheckinDialogView : Window 
    {
        public CheckinDialogView()
        {
            InitializeComponent();
            new CommonDialogBehaviorsAdaptor(this);
        }

        protected override void OnSourceInitialized(System.EventArgs e)
        {
            this.MinWidth = 400;

            // With release ownership shown and the files tab collapsed, the minimum height is 220
            // + 23 + 0 = 243.
            double releaseOwnershipHeight = ReleaseOwnership.Visibility == Visibility.Collapsed ? 0 : 23;
            double filesTabHeight = FilesTab.Visibility == Visibility.Collapsed ? 0 : FilesTab.MinHeight;
            this.MinHeight = 220 + releaseOwnershipHeight + filesTabHeight;
            this.Height = this.MinHeight;

            // Height min 220 but we can increase it with content
            this.ClearValue(SizeToContentProperty);

            // Selecting all lets typing replace any prefilled comment.
            CommentTextBox.SelectAll();

            // Base runs last because it raises SourceInitialized, where the adaptor's
            // ApplySettings can replace this height with a stored one.
            base.OnSourceInitialized(e);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
