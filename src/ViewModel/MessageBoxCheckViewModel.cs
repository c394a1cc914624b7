/*
 * Holds the data for a warning box with a do-not-show-again check box. Caption and message are
 * fixed at construction, the icon is the system warning icon turned into a WPF bitmap, and
 * DoNotShowThisDialogAgain is the only writable property.
 */
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows;

namespace Autodesk.DataManagement.Addin.UI.ViewModel
{
    internal class MessageBoxCheckViewModel
    {
        public MessageBoxCheckViewModel(string message,string caption = null)
        {
            Caption = caption;
            Message = message;
            System.Drawing.Icon warnIcon = System.Drawing.SystemIcons.Warning;
            // Converts the icon handle at its full size; Int32Rect.Empty means no cropping.
            Icon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                        warnIcon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }

        public string Caption
        {
            get; 
            private set;
        }

        public string Message
        {
            get;
            private set;
        }

        public ImageSource Icon
        {
            get;
            private set;
        }

        public bool DoNotShowThisDialogAgain
        {
            get;
            set;
        }
    }
}
