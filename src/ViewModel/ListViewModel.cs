using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.ViewModel;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Autodesk.DataManagement.Addin.UI.Currency;
using System.IO;
using System.Drawing.Imaging;

namespace Autodesk.DataManagement.Addin.UI.ViewModel
{
    #region ListItemViewModel

    /// <summary>
    /// Represents an item in a list control
    /// </summary>
    public class ListItemViewModel : NotificationObject
    {
        #region Data Members

        // data item from currency
        protected readonly INode m_data;
        // parent list view model
        ListViewModel m_listVM;
        // the icon for the item
        private ImageSource m_icon;
        // the item is selected or not
        bool m_IsSelected;

        #endregion

        #region Construction

        /// <summary>
        /// Throws when given null data; listVM is stored without a check, yet IsSelected
        /// dereferences it.
        /// </summary>
        internal ListItemViewModel(INode data, ListViewModel listVM)
        {
            if (data == null)
            {
                throw new ArgumentNullException("entity data can't be null");
            }
            m_data = data;
            m_listVM = listVM;
        }

        #endregion Construction

        /// <summary>
        /// Expose the name of the wrapped entity so the View can display it.
        /// </summary>
        public string DisplayName
        {
                get
                {
                    return m_data.Name;
                }
         }

        /// <summary>
        /// Icon Index
        /// </summary>
        public ImageSource Icon
        {
            get
            {
                // The PNG conversion runs once per item and is cached; a node with no icon is
                // checked again on every read.
                if (m_icon == null)
                {
                    if (m_data.Icon == null)
                    {
                        return null;
                    }
                    else
	                {
                        // The stream is left open, since the BitmapImage holds it as its source
                        // and no cache option is set.
                        MemoryStream ms = new MemoryStream();
                        m_data.Icon.Save(ms, ImageFormat.Png);

                        BitmapImage bitmapImage = new BitmapImage();
                        bitmapImage.BeginInit();
                        bitmapImage.StreamSource = ms;
                        bitmapImage.EndInit();
                        // Freezing makes the image read-only and usable from threads other than
                        // the one that created it.
                        bitmapImage.Freeze();

                        m_icon = bitmapImage;
	                }
                    
                }

                return m_icon;
            }
        }

        /// <summary>
        /// Expose the data node
        /// </summary>
        public INode Data
        {
            get
            {
                return m_data;
            }
        }

        /// <summary>
        /// Gets/sets whether this item is selected in the TreeView.
        /// </summary>
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                // if a new value is set, update the selected item in TreeViewModel
                // as feedback
                if (value != m_IsSelected)
                {
                    m_IsSelected = value;
                    // need to raise notification
                    // so that tree view can be updated
                    RaisePropertyChanged("IsSelected");

                    // Selecting sets the list's selection to this item. Deselecting clears it even
                    // when another item has already become selected, so the order of updates
                    // matters.
                    if (m_IsSelected)
                    {
                        m_listVM.SelectedItem = this;
                    }
                    else
                    {
                        m_listVM.SelectedItem = null;
                    }
                }
            }
        }

        
    }
    #endregion ListItemViewModel

    #region ListViewModel
    /// <summary>
    /// List view model, expose the selected item
    /// wraps lists of items in easy-to-consume format
    /// </summary>
    internal class ListViewModel : NotificationObject
    {
        #region Data Members
        private INavigationModel m_navigationModel;

        // direct child items of this node.
        private readonly ObservableCollection<ListItemViewModel> m_items;

        // current selected Item
        ListItemViewModel m_selectedItem;

        #endregion

        #region Construction
        public ListViewModel(INavigationModel navigationModel)
        {
            m_navigationModel = navigationModel;
            m_items = new ObservableCollection<ListItemViewModel>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// wrapped child items
        /// </summary>
        public ObservableCollection<ListItemViewModel> Items
        {
            get
            {
                return m_items;
            }
        }

        /// <summary>
        /// Currency navigation object
        /// </summary>
        public INavigationModel NavigationModel
        {
            get
            {
                return m_navigationModel;
            }
        }

        /// <summary>
        /// No equality check, so every assignment raises a notification, including null.
        /// </summary>
        public ListItemViewModel SelectedItem
        {
            get
            {
                return m_selectedItem;
            }
            set
            {
                m_selectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }

        public bool HasSelection
        {
            get
            {
                if (m_selectedItem == null)
                {
                    return false;
                }
                return true;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Skips an item whose name matches one in the list, ignoring case under the current
        /// culture; for example, "Docs" is dropped when "docs" is present.
        /// </summary>
        private void AddItem(ListItemViewModel newItem)
        {
            // don't add item under these conditions:
            // 1. a model with the same name already exists
            bool itemExists = Items.FirstOrDefault(item
                            => string.Compare(item.DisplayName, newItem.DisplayName, StringComparison.CurrentCultureIgnoreCase) == 0) != null;
            if (!itemExists)
            {
                Items.Add(newItem);
            }
        }

         /// <summary>
         /// Returns the new wrapper even when it was a duplicate and was not added, so the caller
         /// may hold an item that is not in Items.
         /// </summary>
         public ListItemViewModel AddItem(INode newItem)
        {
            ListItemViewModel newListItem = new ListItemViewModel(newItem, this);
            AddItem(newListItem);
            return newListItem;
        }
 
       
        public void ClearItems()
        {
            Items.Clear();
        }

         /// <summary>
        /// Add a list of items to the Items collection
        /// </summary>
        /// <param name="items">container of unsorted items</param>
        public void AddItems(List<INode> items)
        {
            if (items != null)
            {
                // Each item already raises a collection change as it is added; the extra Items
                // notification makes bindings read the property again.
                items.ForEach(iNode => { AddItem(iNode); });
                RaisePropertyChanged("Items");
            }
        }

        #endregion
    }
    #endregion ListViewModel
}
