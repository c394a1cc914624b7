/*
 * Manages the select dialog's side panel, which shows one of three panels (search, saved searches
 * or shortcuts) chosen through SelectedDropDownItem. InitPanelControls creates the Windows Forms
 * controls once. It wraps the WPF search and saved-search views in ElementHost and binds them to
 * their view models, while the shortcut panel uses the Forms control the shortcut view provides.
 * GetPanelControl returns the control for the current choice and refreshes saved searches each
 * time that panel is requested. If InitPanelControls has not run, GetPanelControl returns null.
 */
namespace Autodesk.DataManagement.Addin.UI.ViewModel.Controls
{
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;
    using View.Controls;

    public class SelectDialogSideBarControlViewModel
    {
        Control _savedSearches;
        SavedSearchesViewModel _savedSearchViewModel;
        Control _searchControl;
        SearchControlViewModel _searchcontrolViewModel;
        Control _shortcutControl;
        ShortcutControlViewModel _shortcutControlViewModel;

        /// <summary>
        /// Guards InitPanelControls so its controls are built only once per instance.
        /// </summary>
        bool _initPanelControls;
        DropDownItems _selectedDropDownItem;

        public delegate void DropDownItemChanged(DropDownItems changedItem);
        /// <summary>
        /// Raised after each attempted change of selection, with the resulting item.
        /// </summary>
        public event DropDownItemChanged dropDownItemChanged;
        public enum DropDownItems { SearchPanel, SavedSearchPanel, ShortcutsPanel }
        /// <summary>
        /// The Show flags are set before SelectedDropDownItem so the panel check passes.
        /// SearchPanel equals the field's default, so that assignment changes nothing and raises no
        /// event.
        /// </summary>
        public SelectDialogSideBarControlViewModel(SavedSearchesViewModel savedSrchVM,
            ObservableCollection<SelectDialogButtonOption> buttonOptions,
            SearchControlViewModel srchCtrlVM,
            ShortcutControlViewModel shortcutCtrlVM)
        {
            _savedSearchViewModel = savedSrchVM;
            this.ShowSearch = true;
            this.ShowSavedSearches = true;
            this.ShowShortcuts = true;
            SelectedDropDownItem = DropDownItems.SearchPanel;
            ButtonOptions = buttonOptions;
            _searchcontrolViewModel = srchCtrlVM;
            _shortcutControlViewModel = shortcutCtrlVM;
        }

        public DropDownItems SelectedDropDownItem
        {
            get
            {
                return _selectedDropDownItem;
            }
            set
            {
                if (value != _selectedDropDownItem)
                {
                    // A request for a hidden panel keeps the current selection. For example,
                    // asking for ShortcutsPanel while ShowShortcuts is false leaves SearchPanel
                    // selected, and the event still fires with SearchPanel.
                    switch (value)
                    {
                        case DropDownItems.SearchPanel:
                            if (ShowSearch)
                                _selectedDropDownItem = DropDownItems.SearchPanel;
                            break;

                        case DropDownItems.SavedSearchPanel:
                            if (ShowSavedSearches)
                                _selectedDropDownItem = DropDownItems.SavedSearchPanel;
                            break;

                        case DropDownItems.ShortcutsPanel:
                            if (ShowShortcuts)
                                _selectedDropDownItem = DropDownItems.ShortcutsPanel;
                            break;
                        default:
                            break;
                    }

                    if (dropDownItemChanged != null)
                    {
                        dropDownItemChanged(_selectedDropDownItem);
                    }
                }
            }
        }

        /// <summary>
        /// The setter is private and the constructor sets it true, so the search panel stays
        /// available.
        /// </summary>
        public bool ShowSearch { get; private set; }

        /// <summary>
        /// Changing this after InitPanelControls has run does not create the missing control.
        /// </summary>
        public bool ShowSavedSearches { get; set; }

        public bool ShowShortcuts { get; set; }

        public ObservableCollection<SelectDialogButtonOption> ButtonOptions { get; private set; }

        public bool HasButtonOptions
        {
            get
            {
                return ButtonOptions != null && ButtonOptions.Count() > 0;
            }
        }

        internal int SearchControlHeight
        {
            get
            {
                // The search host exists only after InitPanelControls has run with ShowSearch
                // true.
                return _searchControl.Height;
            }
        }

        /// <summary>
        /// Wraps a WPF user control in an auto-sizing ElementHost that is a tab stop, and hands it
        /// back through the ref argument.
        /// </summary>
        private void ConvertToWinFormsControl(System.Windows.Controls.UserControl userControl, ref System.Windows.Forms.Control control)
        {
            ElementHost host = new ElementHost();

            host.AutoSize = true;
            host.Child = userControl;
            host.TabStop = true;
            control = host;
        }

        /// <summary>
        /// Gives every created panel control the same size; panels not yet created are skipped.
        /// </summary>
        internal void ResizePanelControlsToBeOfSameSize(System.Drawing.Size maxSize)
        {
            Control[] controlVector = { _searchControl, _savedSearches, _shortcutControl };
            foreach (var ctrl in controlVector)
                if(ctrl != null)
                    ctrl.Size = maxSize;
        }

        internal void InitPanelControls()
        {
            // Later calls return at once, even if a Show flag was turned on in the meantime.
            if (_initPanelControls)
                return;
            _initPanelControls = true;

            //Convert UserControl of WPF to a Win Forms control
            if (ShowSearch && _searchControl == null)
            {
                var userControl = new Autodesk.DataManagement.Addin.UI.View.Controls.SearchControl();
                userControl.DataContext = _searchcontrolViewModel;

                ConvertToWinFormsControl(userControl, ref _searchControl);
            }

            if (ShowSavedSearches && _savedSearches == null)
            {
                var userControl = new Autodesk.DataManagement.Addin.UI.View.Controls.SavedSearches();
                userControl.DataContext = _savedSearchViewModel;

                ConvertToWinFormsControl(userControl, ref _savedSearches);
            }

            if (ShowShortcuts && _shortcutControl == null)
            {
                var userControl = new Autodesk.DataManagement.Addin.UI.View.Controls.ShortcutControl();
                userControl.DataContext = _shortcutControlViewModel;

                //element binding to winforms controls with outer border is currently not supported
                _shortcutControl = userControl.GetControl;

                // One pixel of padding over a dark gray background shows as a border around the
                // shortcut control.
                _shortcutControl.Padding = new Padding(1);
                _shortcutControl.BackColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// Returns null for any panel whose control was not created.
        /// </summary>
        public Control GetPanelControl()
        {
            switch (SelectedDropDownItem)
            {
                case DropDownItems.SearchPanel:
                    return _searchControl;

                case DropDownItems.SavedSearchPanel:
                    // Refreshes before returning, so the list shows the current records each time
                    // the panel is requested.
                    _savedSearchViewModel.RefreshSavedSearches();
                    return _savedSearches;

                case DropDownItems.ShortcutsPanel:
                    return _shortcutControl;

                default:
                    return null;
            }
        }
    }
}
