/*
 * Provides the select dialog's side bar. A combo box offers the Search, Saved searches and
 * Shortcuts panels that the view model enables. Choosing one asks the view model for its control
 * and places it under the combo box in the table layout. Up to three option buttons below are
 * bound through ButtonbarControl. Assigning a new view model runs the whole setup. That setup
 * fills the combo box, lets the view model build and size its panels, binds the buttons, and
 * finally selects the stored item, which shows the first panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.DataManagement.Addin.UI.ViewModel.Controls;
using static Autodesk.DataManagement.Addin.UI.ViewModel.Controls.SelectDialogSideBarControlViewModel;

namespace Autodesk.DataManagement.Addin.UI.View.Controls
{
    // UI control for side bar for select dialog
    public partial class SelectDialogSidebarControl : UserControl, IButtonbarControl
    {
        #region "Constructors"
        public SelectDialogSidebarControl()
        {
            InitializeComponent();
        }
        #endregion

        #region "Private members"
        private SelectDialogSideBarControlViewModel _dataContext;

        //This holds the currently loaded Control (Search, Saved, Favorites)
        private Control _currentPanelControl;

        // Maximum number of buttons that are created in control
        private int _maxNumberOfButtons = 3;

        private ButtonbarControl _baseButtonbarCtrl;

        // The panel that each combo box row stands for, in the order the rows are added
        private List<DropDownItems> _panelItems = new List<DropDownItems>();
        #endregion

        #region "Private methods"
        /// <summary>
        /// Measures each item's ToString text with a temporary Label's PreferredWidth and returns
        /// the longest text's width or the combo box's current width, whichever is larger. For
        /// example, items measuring 80 and 120 in a 100-wide combo box give 120. An empty combo box
        /// gives its own width.
        /// </summary>
        private int CalculatePreferredWidth(ComboBox comboBox)
        {
            int maxWidth = 0;
            int width = 0;
            Label lblTemp = new Label();

            //Goes in each of the items to find the longest string and uses that as the max width
            foreach (var item in comboBox.Items)
            {
                lblTemp.Text = item.ToString();                
                width = lblTemp.PreferredWidth;

                if (width > maxWidth)
                    maxWidth = width;
            }

            lblTemp.Dispose();

            //In case, the width calculated is less that the width of the combobox.
            if (maxWidth <= comboBox.Width)
            {
                return comboBox.Width;
            }
            else
            {
                return maxWidth;
            }
        }

        /// <summary>
        /// Initialotion of search bar control UI
        /// </summary>
        private void InitializeSidebarControl()
        {
            //Depending upon the option added in, the ComboBox is populated. The rows of an earlier
            //view model are dropped first.
            m_panelList.Items.Clear();
            _panelItems.Clear();
            if (DataContext.ShowSearch)
                AddPanelItem(Resource.SearchComboItem, DropDownItems.SearchPanel);
            if (DataContext.ShowSavedSearches)
                AddPanelItem(Resource.SavedSearchComboItem, DropDownItems.SavedSearchPanel);
            if (DataContext.ShowShortcuts)
                AddPanelItem(Resource.ShortcutComboItem, DropDownItems.ShortcutsPanel);
           
            DataContext.InitPanelControls();

            //Calculate the Size ofthe children control based on the size of the combo box
            Size preferredSize = new Size(CalculatePreferredWidth(m_panelList), DataContext.SearchControlHeight);
            // The side bar may not shrink below the widest panel name or the height the view model
            // asks for, and every panel is resized to that same size.
            this.MinimumSize = preferredSize;
            DataContext.ResizePanelControlsToBeOfSameSize(preferredSize);

            InitializeButtonBarControl();

            // Setting the index last raises SelectedIndexChanged after the buttons are bound, so
            // SetPanelContent sees the final HasButtonOptions. The stored item is looked up
            // among the rows, since hidden panels have none.
            m_panelList.SelectedIndex = _panelItems.IndexOf(DataContext.SelectedDropDownItem);
        }

        // Adds a combo box row and remembers which panel it stands for
        private void AddPanelItem(string text, DropDownItems item)
        {
            m_panelList.Items.Add(text);
            _panelItems.Add(item);
        }

        //Renders the content panel based on the selection in the combo box
        //NOTE: Its an absolute rule that the control that is being rendered has the tabIndex 0. No Exceptions;
        private void SetPanelContent()
        {
            //Remove the existing panel

            if (_currentPanelControl != null)
            {
                // The previous panel is only detached, not disposed, so the same control can be
                // added again when its entry is chosen later.
                m_tableLayoutPanel.Controls.Remove(_currentPanelControl);
                _currentPanelControl = null;
            }

            //Add the new panel
            Control panelControl = DataContext.GetPanelControl();
            // With no control for the selection, the content row stays empty.
            if (panelControl == null)
                return;

            panelControl.TabStop = true;
            panelControl.TabIndex = 0;
            panelControl.Margin = new Padding(2, 6, 2, 2);

            // Dock setting is important as it fills in the cell of table layout panel nicely.
            panelControl.Dock = DockStyle.Fill;

            // Row 0 holds the combo box and row 2 the button panel, as laid out in the designer,
            // so the chosen panel goes into row 1.
            m_tableLayoutPanel.Controls.Add(panelControl, 0, 1);

            //Need to set the row span if there are no buttons as the list will use the space allocated for button
            //if there is button then always row 1 is taken care of by button panel
            //this way whenver that condition changes this needs to be taken care off.
            if (!DataContext.HasButtonOptions)
                m_tableLayoutPanel.SetRowSpan(panelControl, 2);

            _currentPanelControl = panelControl;
        }

        // Button selection changed, switch between search and saved search
        private void m_panelList_SelectedIndexChanged(object sender, EventArgs e)
        {
            var box = sender as ComboBox;
            // The panel that the chosen row stands for is stored on the view model before the
            // panel is swapped.
            DataContext.SelectedDropDownItem = _panelItems[box.SelectedIndex];
            SetPanelContent();
        }

        #endregion

        #region "Public methods"
        public void InitializeButtonBarControl()
        {
            //Condition needed incase the panels are changed
            if ((DataContext != null) && (DataContext.HasButtonOptions))
            {
                m_buttonLayoutPanel.Visible = true;

                // The three designer buttons are handed over in order, so m_button1 gets the first
                // option.
                var buttonPanelList = new List<CheckBox>();
                buttonPanelList.Add(m_button1);
                buttonPanelList.Add(m_button2);
                buttonPanelList.Add(m_button3);
                _baseButtonbarCtrl = new ButtonbarControl(_maxNumberOfButtons, buttonPanelList, DataContext.ButtonOptions);
                _baseButtonbarCtrl.InitializeButtonBarControl();
            }
        }
        #endregion

        #region "Public members"
        //Assigning the datacontext
        public SelectDialogSideBarControlViewModel DataContext
        {
            get { return _dataContext; }
            set
            {
                if (_dataContext != value)
                {
                    // Each different instance runs the full side bar setup again.
                    _dataContext = value;
                    InitializeSidebarControl();
                }
            }
        }
        #endregion
    }
}
