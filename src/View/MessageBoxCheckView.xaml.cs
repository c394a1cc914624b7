/*
 * Code-behind for the message-with-check-box window. OK closes it with a true result, and the
 * adaptor adds help, font and placement handling.
 */
using System.Windows;


namespace Autodesk.DataManagement.Addin.UI.View
{
    public partial class MessageBoxCheckView : Window
    {
        public MessageBoxCheckView()
        {
            InitializeComponent();
            new CommonDialogBehaviorsAdaptor(this);
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
