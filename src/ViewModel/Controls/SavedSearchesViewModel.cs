/*
 * Shows saved searches as a list and launches a search when one is picked. RefreshSavedSearches
 * pulls SaveSearch records from the supplied delegate and sorts them, alphabetically by folder
 * name from the public entry point. It wraps each record as a ContainerNode named after its folder
 * and replaces the contents of the inner ListViewModel. Selecting an item raises a SelectedItem
 * change on that list, which this class turns into a Launch call on the search provider with the
 * item's display name. The design-time constructor fills the list from given nodes and leaves the
 * provider and the delegate unset.
 */
namespace Autodesk.DataManagement.Addin.UI.ViewModel.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using Microsoft.Practices.Prism.ViewModel;

    public class SavedSearchesViewModel : NotificationObject
    {
        /// <summary>
        /// Backing list for the Items binding; its SelectedItem changes drive searches. It is
        /// created with a null argument for both constructors.
        /// </summary>
        ListViewModel _listOfSavedSearches = new ListViewModel(null);
        Currency.ISearchProvider _searchProvider;

        const string SELECTED_ITEM_PROP_NAME = "SelectedItem";

        /// <summary>
        /// Bit flags made of a sort key (DateCreated or Alphabetical) and a direction bit; for
        /// example, Alphabetical_Ascending is 8 | 1 = 9. SortSavedSearchObjects handles only the
        /// four combined values, and any other value, Default included, keeps the source order.
        /// </summary>
        [Flags]
        public enum SortCatTypes : uint
        {
            Default = 0,
            Ascending = (1 << 0),
            Descending = (1 << 1),
            DateCreated = (1 << 2),
            Alphabetical = (1 << 3),
            DateCreated_LastestFirst = (DateCreated | Ascending),
            DateCreated_OldestFirst = (DateCreated | Descending),
            Alphabetical_Ascending = (Alphabetical | Ascending),
            Alphabetical_Descending = (Alphabetical | Descending)
        }
        /// <summary>
        /// Supplies the saved-search records; when null, refreshing returns early and leaves the
        /// list as it is.
        /// </summary>
        public Func<List<SaveSearch>> GetSavedSearches;

        /// <summary>
        /// Subscribes to the list's property changes so that a selection launches a search; the
        /// provider is dereferenced on each selection, so it must be non-null here.
        /// </summary>
        public SavedSearchesViewModel(Currency.ISearchProvider srchProvider, Func<List<SaveSearch>> getSavedSearches)
        {
            _searchProvider = srchProvider;
            _listOfSavedSearches.PropertyChanged += OnListViewModelPropertyChanged;
            GetSavedSearches = getSavedSearches;
        }

        /// <summary>
        /// Detaches the selection handler from the inner list when the object is finalized.
        /// </summary>
        ~SavedSearchesViewModel()
        {
            _listOfSavedSearches.PropertyChanged -= OnListViewModelPropertyChanged;
        }

        /// <summary>
        /// Designtime support
        /// </summary>
        public SavedSearchesViewModel(IEnumerable<Currency.INode> nodes)
        {
            // Adds each node directly; no provider is stored and no handler is attached, so
            // selecting an item built this way launches nothing.
            foreach (var node in nodes)
            {
                _listOfSavedSearches.AddItem(node);
            }
        }

        /// <summary>
        /// The public refresh sorts by folder name, A to Z.
        /// </summary>
        public void RefreshSavedSearches()
        {
            RefreshSavedSearches(SortCatTypes.Alphabetical_Ascending);
        }

        /// <summary>
        /// Rebuilds the list in three steps: fetch the records, sort them and map each to a
        /// ContainerNode with the saved-search folder icon, then clear and refill. The mapping
        /// finishes before ClearItems, so an exception while fetching or sorting leaves the
        /// previous items in place.
        /// </summary>
        void RefreshSavedSearches(SortCatTypes st)
        {
            if (GetSavedSearches == null)
                return;
            var savedSearches = GetSavedSearches();
            var savedSearchFolders = (from savedSearch in SortSavedSearchObjects(st, savedSearches)
                                      select new Currency.ContainerNode(string.Empty,
                                                                        savedSearch.FolderName,
                                                                        Resource.SavedSearchFolder, false, false, false)).ToList<Currency.INode>();

            // Clearing first keeps repeated refreshes from piling up duplicate entries.
            _listOfSavedSearches.ClearItems();
            _listOfSavedSearches.AddItems(savedSearchFolders);
        }

        /// <summary>
        /// Returns a new list in the order the flags select. For example, records created on day 1
        /// and on day 3 come out with day 3 first for DateCreated_LastestFirst and day 1 first for
        /// DateCreated_OldestFirst. The default branch keeps the input order.
        /// </summary>
        List<T> SortSavedSearchObjects<T>(SortCatTypes st, IEnumerable<T> searchNodes) where T : SaveSearch
        {
            switch (st)
            {
                case SortCatTypes.DateCreated_LastestFirst:
                    {
                        return searchNodes.OrderByDescending(x => x.CreateDate).ToList();
                    }

                case SortCatTypes.DateCreated_OldestFirst:
                    {
                        return searchNodes.OrderBy(x => x.CreateDate).ToList();
                    }

                case SortCatTypes.Alphabetical_Ascending:
                    {
                        return searchNodes.OrderBy(x => x.FolderName).ToList();
                    }

                case SortCatTypes.Alphabetical_Descending:
                    {
                        return searchNodes.OrderByDescending(x => x.FolderName).ToList();
                    }

                default: return searchNodes.ToList();
            }
        }

        /// <summary>
        /// Passes through the inner list's items for binding.
        /// </summary>
        public ObservableCollection<ListItemViewModel> Items
        {
            get { return _listOfSavedSearches.Items; }
        }

        /// <summary>
        /// Reacts only to SelectedItem changes with a non-null selection, so deselecting an item
        /// does not start a search.
        /// </summary>
        void OnListViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == SELECTED_ITEM_PROP_NAME
                && _listOfSavedSearches.SelectedItem != null)
            {
                _searchProvider.Launch(_listOfSavedSearches.SelectedItem.DisplayName);
            }
        }
    }
}
