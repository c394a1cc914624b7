/*
 * Hosts the shortcuts panel for a ShortcutControlViewModel. GetControl hands out the control that
 * the view model holds. Assigning a different view model calls the initialization hook, which is
 * empty in this class.
 */
using System.Windows.Forms;
using Autodesk.DataManagement.Addin.UI.ViewModel.Controls;

namespace Autodesk.DataManagement.Addin.UI.View.Controls
{
    public partial class ShortcutControl : UserControl
    {
        private ShortcutControlViewModel _dataContext;

        public ShortcutControl()
        {
            InitializeComponent();
        }

        public ShortcutControlViewModel DataContext
        {
            get { return _dataContext; }
            set
            {
                if (_dataContext != value)
                {
                    _dataContext = value;
                    InitializeShortcutControl();
                }
            }
        }

        /// <summary>
        /// Reads through DataContext on every call, so a view model must be assigned before it is
        /// used.
        /// </summary>
        public Control GetControl
        {
            get
            {
                return DataContext.ShortCutControl;
            }
        }

        /// <summary>
        /// Initialotion of shortcut control
        /// </summary>
        private void InitializeShortcutControl()
        {

        }
    }
}
