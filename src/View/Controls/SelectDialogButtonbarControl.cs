/*
 * Provides a one-button bar for the select dialog. When a view model with button options is
 * assigned through DataContext, the hidden layout panel is shown, and the single designer check
 * box is handed with the options to ButtonbarControl, which binds them. SetButtonSize can then set
 * the button's height and minimum width.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.DataManagement.Addin.UI.ViewModel.Controls;

namespace Autodesk.DataManagement.Addin.UI.View.Controls
{
    // UI control for button bar for select dialog
    public partial class SelectDialogButtonbarControl : UserControl, IButtonbarControl
    {
        private SelectDialogButtonbarControlViewModel _dataContext;
        /// <summary>
        /// Stays null until a view model with button options is assigned, so SetButtonSize does
        /// nothing before then.
        /// </summary>
        public List<CheckBox> _buttonPanelList;
        private ButtonbarControl _baseButtonbarCtrl;
        #region "Constructors"
        public SelectDialogButtonbarControl()
        {
            InitializeComponent();
        }
        #endregion

        #region "Private members"
        // Maximum number of buttons that are created in control
        private int _maxNumberOfButtons = 1;
        #endregion

        #region "Public methods"
        public void InitializeButtonBarControl()
        {
            // Without options, the panel keeps its hidden state from the designer and no button is
            // bound.
            if ((DataContext != null) && (DataContext.HasButtonOptions))
            {
                m_buttonLayoutPanel.Visible = true;
                _buttonPanelList = new List<CheckBox>();
                _buttonPanelList.Add(m_button1);
                _baseButtonbarCtrl = new ButtonbarControl(_maxNumberOfButtons, _buttonPanelList, DataContext.ButtonOptions);
                _baseButtonbarCtrl.InitializeButtonBarControl();
            }
        }

        public void SetButtonSize(Size sz)
        {
            if (_buttonPanelList != null)
            {
                foreach (var item in _buttonPanelList)
                {
                    // A maximum width of 0 means no width limit, so the button can widen for long
                    // text while its height is fixed at sz.Height.
                    item.MaximumSize = new Size(0, sz.Height);
                    item.MinimumSize = new Size(sz.Width, sz.Height);
                }
            }
        }
        #endregion

        #region "Public members"
        public SelectDialogButtonbarControlViewModel DataContext
        {
            get { return _dataContext; }
            set
            {
                // Assigning the same instance again is ignored, so binding does not run twice for
                // one view model.
                if (_dataContext != value)
                {
                    _dataContext = value;
                    InitializeButtonBarControl();
                }
            }
        }
        #endregion
    }
}
