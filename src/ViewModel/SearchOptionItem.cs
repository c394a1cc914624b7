/*
 * Models the entries of the search drop-down. Groups pair a display name with a numeric order, and
 * three default groups are numbered 1 to 3. Items carry a display name, a system name, a keyword
 * and a group, and a keyword change is announced through PropertyChanged. Groups sort by Order,
 * and items sort by display name ignoring case. A plain collection holds the items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using Microsoft.Practices.Prism.ViewModel;

namespace Autodesk.DataManagement.Addin.UI.ViewModel
{
    /// <summary>
    /// This class represent the group to which a search item must be a part of.
    /// We use groups to combine multiple search items together and display them in a predefined
    /// order in the combo box of the search control.
    /// </summary>
    public class SearchOptionGroup : IComparable
    {
        /// <summary>
        /// Gets the display name of the group.
        /// </summary>
        /// <value>The name.</value>
        public string DisplayName { get; private set; }

        /// <summary>
        /// Gets the order in which all the child items belonging to this group will be shown.
        /// </summary>
        /// <value>The order.</value>
        public int Order { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchOptionGroup" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="order">The order.</param>
        public SearchOptionGroup(string name, int order)
        {
            this.DisplayName = name;
            this.Order = order;
        }

        /// <summary>
        /// Compares to another instance of the search option group.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            SearchOptionGroup searchOptionGroup = obj as SearchOptionGroup;

            // A null argument or one of another type compares as equal.
            if (null == searchOptionGroup)
                return 0;

            // A lower Order sorts first, so the basic group (1) comes before the recent group (2).
            return this.Order.CompareTo(searchOptionGroup.Order);
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The GetType check accepts only the exact same type, so an instance of a derived type
            // is never equal to a base instance.
            if (null == obj || this.GetType() != obj.GetType() || !(obj is SearchOptionGroup))
                return false;
            else
            {
                //Immediately return the comparison result if the objects are the same
                if (obj == this)
                    return true;

                SearchOptionGroup rhs = obj as SearchOptionGroup;
                // The names are compared ignoring case and the orders must match. For example,
                // "Recent" with order 2 equals "RECENT" with order 2 but not "Recent" with order
                // 3.
                return String.Compare(rhs.DisplayName, this.DisplayName, true) == 0 && rhs.Order == this.Order;
            }
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // Equal groups always share their Order, whatever the case of their names.
            return this.Order.GetHashCode();
        }
    }

    public class SearchOptionGroupCollection
    {
        /// <summary>
        /// These public static fields read the resource strings once, when the type is first used,
        /// and they can be reassigned.
        /// </summary>
        public static string BasicSearch = Resource.SearchAllProperties;
        public static string RecentSearch = Resource.RecentSearch;
        public static string ByPropertySearch = Resource.SearchByProperty;

        public static int BasicSearchGroupOrder = 1;
        public static int RecentSearchGroupOrder = 2;
        public static int ByPropertySearchGroupOrder = 3;

        private static Dictionary<string, SearchOptionGroup> _searchOptionGroup = null;

        public static Dictionary<string, SearchOptionGroup> DefaultGroups
        {
            get
            {
                // Every read builds a new dictionary of new group instances, keyed by display
                // name, so changes made to a returned dictionary never reach later readers.
                _searchOptionGroup = new Dictionary<string, SearchOptionGroup>();
                _searchOptionGroup.Add(BasicSearch, new SearchOptionGroup(BasicSearch, BasicSearchGroupOrder));
                _searchOptionGroup.Add(RecentSearch, new SearchOptionGroup(RecentSearch, RecentSearchGroupOrder));
                _searchOptionGroup.Add(ByPropertySearch, new SearchOptionGroup(ByPropertySearch, ByPropertySearchGroupOrder));

                return _searchOptionGroup;
            }
        }

    }

    /// <summary>
    /// Base class for all the search options that are to be shown in the
    /// dropdown box of the search control
    /// </summary>
    public class SearchOptionItem : NotificationObject, ISearchOptionItem, IComparable
    {
        private string _keyword;
        public SearchOptionItem(string dispName, string systemName, string keyword, SearchOptionGroup group)
        {
            // The constructor writes the field directly, so no change notification is raised for
            // the starting keyword.
            _keyword = keyword;
            SearchGroup = group;
            DisplayName = dispName;
            SystemName = systemName;
        }

        public string SystemName { get; set; }
        public virtual string Keyword
        {
            get { return _keyword; }
            set
            {
                // Notification is raised only when the keyword actually changes, by ordinal string
                // comparison.
                if (value != _keyword)
                {
                    _keyword = value;
                    RaisePropertyChanged(() => Keyword);
                }
            }
        }

        public override string ToString()
        {
            // Anything that formats the item with ToString shows its keyword, not its display
            // name.
            return Keyword;
        }

        /// <summary>
        /// Gets or sets the group to which this search item belongs
        /// </summary>
        /// <value>The search group.</value>
        public SearchOptionGroup SearchGroup { get; set; }


        /// <summary>
        /// Compares to.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public virtual int CompareTo(Object obj)
        {
            SearchOptionItem searchItem = obj as SearchOptionItem;

            if (null == searchItem)
                return 0;

            // The comparison is culture-aware and ignores case; the group plays no part here.
            return String.Compare(this.DisplayName, searchItem.DisplayName, StringComparison.CurrentCultureIgnoreCase);
        }

        public virtual string DisplayName
        {
            get;
            set;
        }
    }

    public class NullSearchOptionItem : SearchOptionItem
    {
        /// <summary>
        /// All names and the keyword are empty and there is no group, so ToString gives an empty
        /// string.
        /// </summary>
        public NullSearchOptionItem() : base(string.Empty, string.Empty, string.Empty, null)
        {
        }
    }

    public class SearchOptionItemCollection : ISearchOptionItemCollection
    {
        protected List<SearchOptionItem> _searchOptionItems = new List<SearchOptionItem>();
        public virtual void Add(SearchOptionItem item)
        {
            _searchOptionItems.Add(item);
        }

        public virtual void Remove(SearchOptionItem item)
        {
            _searchOptionItems.Remove(item);
        }

        public virtual List<SearchOptionItem> GetItems()
        {
            // Returns the internal list itself, so a caller that changes it changes the
            // collection.
            return _searchOptionItems;
        }

        /// <summary>
        /// Save and Load are empty in this class, so calling them on a plain collection writes and
        /// reads nothing.
        /// </summary>
        public virtual void Save(string filePathPrefix)
        {

        }


        public virtual void Load(string filePathPrefix)
        {

        }
    }

}
