/*
 * Backs the search panel. It holds the keyword, the search type, the subfolder and obsolete flags,
 * and a grouped, sorted and filtered list of search options. Delegates injected through the
 * constructor do the work: ExecuteSearchCommand passes the keyword to the execute delegate,
 * SaveSearchCommand calls the save delegate, and CreateSearchOptionItems fills the options.
 * PopulateSearchOptionItems has to run before the keyword changes, because each keyword change
 * searches SearchOptions. Keyword and SelectedSearchOption follow each other: typing "Name:x"
 * selects a Name option, and picking an option rewrites the keyword through SelectedSeachOptions,
 * with a flag stopping the round trip.
 */
namespace Autodesk.DataManagement.Addin.UI.ViewModel.Controls
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;

    public enum SearchType
    {
        Any,
        Files,
        Folders,
        Items,
    }

    public class SearchControlViewModel : NotificationObject
    {
        /// <summary>
        /// Holds the stored choice only; the public getter also requires SubFolderEnabled.
        /// </summary>
        bool _searchSubFolders = true;
        bool _searchIgnoreObsolete = true;
        /// <summary>
        /// Starts as Files, so on creation SearchFiles and SubFolderEnabled both read true.
        /// </summary>
        SearchType _searchType = SearchType.Files;
        /// <summary>
        /// Separates a property name from its value in the keyword, as in "Author:smith".
        /// </summary>
        const string COLON = ":";
        /// <summary>
        /// Set only by CreateCommands when both execute delegates are given; it stays null after
        /// the design-time constructor.
        /// </summary>
        ICommand _executeSearchCommand;
        string _keyword;
        SearchOptionItem _selectedSearchOption;
        readonly System.Collections.Generic.Dictionary<String, SearchOptionGroup> _searchOptionGroups;
        /// <summary>
        /// Set when the keyword itself picked the option, so that the SelectedSearchOption setter
        /// does not rewrite that keyword; the setter clears it at the end of every call.
        /// </summary>
        bool _userEnteredPropSearch;

        /// <summary>
        /// Designtime support
        /// </summary>
        public SearchControlViewModel(Action<ObservableCollection<SearchOptionItem>, SearchControlViewModel> optionItemFunc)
        {
            // Both constructors run this, so the default groups and the option factory are set in
            // every case, while the commands and the other delegates stay null here.
            _searchOptionGroups = SearchOptionGroupCollection.DefaultGroups;
            this.CreateSearchOptionItems = optionItemFunc;
        }

        /// <summary>
        /// Chains to the design-time constructor and stores the delegates; CreateCommands reads the
        /// properties just set, so it has to come last.
        /// </summary>
        public SearchControlViewModel(Action<ObservableCollection<SearchOptionItem>, SearchControlViewModel> optionItemFunc
            , Action<string> execCmd, Func<bool> CanExecCmd
            , Action execSaveCmd, Func<bool> CanExecSaveCmd
            , Predicate<object> filterSearchOptions, Action saverRecentSearchPreferences)
            : this(optionItemFunc)
        {
            this.FilterSearchOptions = filterSearchOptions;
            this.ExecuteSearch = execCmd;
            this.CanStartSearch = CanExecCmd;
            this.SaveExecutedSearch = execSaveCmd;
            this.CanSaveSearch = CanExecSaveCmd;
            this.SaverRecentSearchPreferences = saverRecentSearchPreferences;
            CreateCommands();
        }

        /// <summary>
        /// Adds SearchCompleted to the caller's delegate variable. The ref parameter lets the
        /// addition reach that variable, because += on a delegate builds a new delegate. The caller
        /// later invokes it with the name of a property to refresh.
        /// </summary>
        public void SetSearchCompleted(ref Action<string> searchCompleted)
        {
            searchCompleted += SearchCompleted;
        }
        /// <summary>
        /// Builds a fresh collection through the factory and publishes it. Without a factory,
        /// SearchOptions keeps its old value, but the change notice and the view setup still run.
        /// </summary>
        public void PopulateSearchOptionItems()
        {
            var searchOptionItems = new ObservableCollection<SearchOptionItem>();

            if (CreateSearchOptionItems != null)
            {
                CreateSearchOptionItems(searchOptionItems, this);
                this.SearchOptions = searchOptionItems;
            }

            RaisePropertyChanged("SearchOptions");
            AddGroupAndSortDescriptionsToView();
        }

        /// <summary>
        /// Filter applied to the option view when the options are populated and again whenever
        /// SearchType changes; a null filter shows every option.
        /// </summary>
        public Predicate<object> FilterSearchOptions { get; set; }

        public System.Collections.Generic.Dictionary<String, SearchOptionGroup> SearchOptionGroups
        {
            get { return this._searchOptionGroups; }
        }

        /// <summary>
        /// Given the picked option and the current keyword, returns the keyword to show for that
        /// pick.
        /// </summary>
        public Func<SearchOptionItem, String, String> SelectedSeachOptions { get; set; }

        public Action<string> ExecuteSearch { get; set; }

        public Action SaveExecutedSearch { get; set; }

        public Action<ObservableCollection<SearchOptionItem>, SearchControlViewModel> CreateSearchOptionItems { get; set; }

        /// <summary>
        /// Stays null until PopulateSearchOptionItems runs with a factory set.
        /// </summary>
        public ObservableCollection<SearchOptionItem> SearchOptions { get; set; }

        public Action SaverRecentSearchPreferences { get; private set; }

        /// <summary>
        /// Reads false while SubFolderEnabled is false, but the stored choice is kept: switching
        /// from Items back to Files restores the earlier value.
        /// </summary>
        public bool SearchSubFolders
        {
            get
            {
                return SubFolderEnabled && _searchSubFolders;
            }
            set
            {
                if (value == _searchSubFolders)
                    return;
                _searchSubFolders = value;
            }

        }

        public bool SearchIgnoreObsolete
        {
            get
            {
                return _searchIgnoreObsolete;
            }
            set
            {
                this._searchIgnoreObsolete = value;
            }

        }

        /// <summary>
        /// A new type re-applies the option filter so that the view evaluates it again, then
        /// notifies the two subfolder properties derived from the type.
        /// </summary>
        public SearchType SearchType
        {
            get
            {
                return _searchType;
            }
            set
            {
                if (value == _searchType)
                    return;
                _searchType = value;
                UpdateSearchOptionFilter();
                RaisePropertyChanged("SearchSubFolders");
                RaisePropertyChanged("SubFolderEnabled");
            }

        }

        /// <summary>
        /// Any counts as a match for each of Files, Folders and Items, so with Any all four of
        /// these flags read true.
        /// </summary>
        public bool SearchAll
        {
            get
            {
                return this._searchType == SearchType.Any;
            }
        }

        public bool SearchFiles
        {
            get
            {
                return this._searchType == SearchType.Files || this._searchType == SearchType.Any;
            }
        }

        public bool SearchFolders
        {
            get
            {
                return this._searchType == SearchType.Folders || this._searchType == SearchType.Any;
            }
        }

        public bool SearchItems
        {
            get
            {
                return this._searchType == SearchType.Items || this._searchType == SearchType.Any;
            }
        }

        /// <summary>
        /// Plain auto-properties that raise no change notice.
        /// </summary>
        public Visibility ItemVisibility { get; set; }
        public Visibility IgnoreObsoleteVisibility { get; set; }

        /// <summary>
        /// Subfolder search applies to every type except Items.
        /// </summary>
        public bool SubFolderEnabled
        {
            get
            {
                return this._searchType != SearchType.Items;
            }
        }

        public SearchOptionItem SelectedSearchOption
        {
            get
            {
                return _selectedSearchOption;
            }
            set
            {
                // The field is assigned before Keyword is set, so the nested lookup that the
                // Keyword setter starts finds this same option and returns without setting the
                // keyword again.
                if (value != _selectedSearchOption)
                {
                    _selectedSearchOption = value;

                    if (_userEnteredPropSearch == false
                        && value != null
                        && SelectedSeachOptions != null)
                        Keyword = SelectedSeachOptions(_selectedSearchOption, this.Keyword);

                    RaisePropertyChanged("SelectedSearchOption");
                }
                // Cleared on every call, even when the value did not change, so a flag left by one
                // keyword lookup cannot suppress a later pick by the user.
                _userEnteredPropSearch = false;
            }
        }

        public string Keyword
        {
            get
            {
                return _keyword;
            }
            set
            {
                if (value == _keyword)
                    return;
                _keyword = value;
                RaisePropertyChanged("Keyword");
                // Runs after the change notice, so the new text is published before the option
                // selection follows it; the lookup splits the text, so a keyword set to null fails
                // here.
                UpdateSelectedSearchItem();
            }
        }
        /// <summary>
        /// Groups options by SearchGroup and sorts them by group, then Index, then DisplayName.
        /// DeferRefresh batches these changes into a single refresh when it is disposed. Returns
        /// early when no default view exists.
        /// </summary>
        private void AddGroupAndSortDescriptionsToView()
        {
            ICollectionView view = CollectionViewSource.GetDefaultView(SearchOptions);
            if (view == null)
                return;

            using (view.DeferRefresh())
            {
                view.GroupDescriptions.Add(new PropertyGroupDescription("SearchGroup"));
                view.SortDescriptions.Add(new SortDescription("SearchGroup", ListSortDirection.Ascending));
                view.SortDescriptions.Add(new SortDescription("Index", ListSortDirection.Ascending));
                view.SortDescriptions.Add(new SortDescription("DisplayName", ListSortDirection.Ascending));

                view.Filter = FilterSearchOptions;
            }
        }
        private void UpdateSelectedSearchItem()
        {
            // Takes the text before the first colon; "Author:smith" gives "Author", and a keyword
            // with no colon is used whole.
            var selectedPropertyName = this._keyword.Split(COLON.ToCharArray()).First();
            // Matches on DisplayName ignoring case in the current culture, and yields null when
            // nothing matches.
            var option = SearchOptions.FirstOrDefault(optItem => String.Compare(optItem.DisplayName, selectedPropertyName, StringComparison.CurrentCultureIgnoreCase) == 0);
            if (option != null)
                _userEnteredPropSearch = true;
            SelectedSearchOption = option;
        }

        public ICommand ExecuteSearchCommand
        {
            get
            {
                // Each read of this property also refreshes whether SaveSearchCommand can execute,
                // so a binding that reads it re-evaluates the save state.
                RaiseCanExecuteChanged(SaveSearchCommand);
                return _executeSearchCommand;
            }
            private set
            { }
        }

        /// <summary>
        /// Null unless both save delegates were given.
        /// </summary>
        public ICommand SaveSearchCommand { get; private set; }

        public Func<bool> CanStartSearch { get; private set; }

        public Func<bool> CanSaveSearch { get; private set; }

        /// <summary>
        /// Does nothing when the command was not created, as without the save delegates.
        /// </summary>
        private void RaiseCanExecuteChanged(ICommand searchCommand)
        {
            // Only Prism DelegateCommandBase instances expose RaiseCanExecuteChanged; other
            // ICommand types are ignored.
            var command = searchCommand as DelegateCommandBase;
            if (command != null)
                command.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Reassigning Filter makes the view re-run it over all options.
        /// </summary>
        private void UpdateSearchOptionFilter()
        {
            ICollectionView view = CollectionViewSource.GetDefaultView(SearchOptions);

            //null result still allow regardless of returned null or empty enumeration.
            if (view != null && view.CanFilter)
                view.Filter = FilterSearchOptions;
        }

        /// <summary>
        /// Callback added through SetSearchCompleted: it re-checks whether saving is possible and
        /// raises a change notice for the property name it receives.
        /// </summary>
        private void SearchCompleted(string propertyName)
        {
            RaiseCanExecuteChanged(SaveSearchCommand);
            RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Each command is built only when both of its delegates are present; the command parameter
        /// is ignored, and the search takes the current Keyword.
        /// </summary>
        private void CreateCommands()
        {
            if (ExecuteSearch != null && CanStartSearch != null)
            {
                _executeSearchCommand = new DelegateCommand<object>(
                   execute => ExecuteSearch(Keyword),
                   canexecute => CanStartSearch());
            }

            if (SaveExecutedSearch != null && CanSaveSearch != null)
            {
                SaveSearchCommand = new DelegateCommand<object>(
                    execute => SaveExecutedSearch(),
                    canexecute => CanSaveSearch());
            }
        }
    }
}
