/*
 * Holds the Windows Forms control used as the shortcut panel; the setter stores the value only
 * when it is a different instance.
 */
namespace Autodesk.DataManagement.Addin.UI.ViewModel.Controls
{
    using System.Windows.Forms;

    public class ShortcutControlViewModel
    {
        private Control _control;

        public Control ShortCutControl
        {
            get { return _control; }
            set
            {
                if (_control != value)
                    _control = value;
            }
        }
    }
}
