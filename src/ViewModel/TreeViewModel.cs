using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.ViewModel;
using Autodesk.DataManagement.Addin.UI.Currency;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Windows;

namespace Autodesk.DataManagement.Addin.UI.ViewModel
{
    #region TreeItemViewModel

    /// <summary>
    /// Represents an item in a treeview
    /// </summary>
    public class TreeItemViewModel : NotificationObject
    {
        #region Data Members

        // placeholder child shown before the real children are loaded
        private static readonly TreeItemViewModel DummyChild = new TreeItemViewModel();

        // children of this node
        protected readonly ObservableCollection<TreeItemViewModel> m_children;
        // parent of this node.
        private readonly TreeItemViewModel m_parent;
        // data item from vault
        protected readonly INode m_data;
        // When the view model is constructed, consider this the root
        private TreeViewModel m_treeVM;
        // the icon for the node
        private ImageSource m_icon;
        // if the node is expanded
        bool m_IsExpanded;
        // the item is selected or not
        bool m_IsSelected;

        #endregion

        #region Construction

        /// <summary>
        /// Every real node starts with the placeholder as its only child, so its first expansion
        /// triggers the load.
        /// </summary>
        internal TreeItemViewModel(INode data, TreeItemViewModel parent, TreeViewModel treeVM)
        {
            if (data == null)
            {
                throw new ArgumentNullException("entity data can't be null");
            }
            m_data = data;
            m_parent = parent;
            m_treeVM = treeVM;
            m_children = new ObservableCollection<TreeItemViewModel>();

            // m_children is empty at construction
            // just to make m_children visible
            m_children.Add(DummyChild);
        }

        /// <summary>
        /// Used only for the placeholder; it has no data, so DisplayName and Icon would throw on
        /// it.
        /// </summary>
        private TreeItemViewModel()
        {
        }
        #endregion Construction

        #region Properties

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
                if (m_icon == null)
                {
                    if (m_data.Icon == null)
                    {
                        return null;
                    }
                    else
                    {
                        // The stream stays open because the BitmapImage keeps it as its source.
                        MemoryStream ms = new MemoryStream();
                        m_data.Icon.Save(ms, ImageFormat.Png);
                        // Saving leaves the stream at its end; the image is decoded from the start.
                        ms.Position = 0;

                        BitmapImage bitmapImage = new BitmapImage();
                        bitmapImage.BeginInit();
                        bitmapImage.StreamSource = ms;
                        bitmapImage.EndInit();
                        bitmapImage.Freeze();

                        m_icon = bitmapImage;
                    }

                }

                return m_icon;
            }
        }

        /// <summary>
        /// Expose the children Entity objects that this time object contains.
        /// </summary>
        public ObservableCollection<TreeItemViewModel> Children
        {
            get
            {
                return m_children;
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
        /// True only when the placeholder is the only child; a node whose children were added by
        /// AddChildren never counts as unloaded.
        /// </summary>
        public bool HasDummyChild
        {
            get 
            { 
                return this.Children.Count == 1 && this.Children[0] == DummyChild; 
            }
        }

        /// <summary>
        /// Gets/sets whether the TreeViewItem
        /// associated with this object is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                if (value != m_IsExpanded)
                {
                    m_IsExpanded = value;
                    RaisePropertyChanged("IsExpanded");
                }

                // Expand all the way up to the root.
                if (m_IsExpanded && m_parent != null)
                {
                    m_parent.IsExpanded = true;
                }

                // Lazy load the child items, if necessary.
                if (this.HasDummyChild)
                {
                    // The placeholder is removed before the load starts, so a second expansion
                    // while loading does not subscribe again.
                    this.Children.Remove(DummyChild);
                    LoadChildren();
                }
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
                if (value != m_IsSelected)
                {
                    m_IsSelected = value;
					// need to raise notification
					// so that tree view can be updated
					RaisePropertyChanged("IsSelected");

                    // update the SelectedItem of TreeViewModel
                    // otherwise it doesn't show highlighting
                    if (m_IsSelected)
                    {
                        m_treeVM.SelectedItem = this;
                    }
                    // Deselecting clears the tree's selection only while this item is still the
                    // selected one, so selecting another item first is not undone.
                    else if (m_treeVM.SelectedItem == this)
                    {
                        m_treeVM.SelectedItem = null;
                    }
                }
            }
        }

        /// <summary>
        /// Expose Parent
        /// </summary>
        public TreeItemViewModel Parent
        {
            get
            {
                return m_parent;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// lazy loading
        /// </summary>
        private void LoadChildren()
        {
			// Subscribes to the shared navigation model's event; if several nodes are loading,
			// every handler runs for every completion event.
			m_treeVM.NavigationModel.ContentLoaded += new EventHandler(TreeItemViewModel_ContentLoaded);
			m_treeVM.NavigationModel.StartLoadingContent(m_data);
        }

        /// <summary>
		/// when the loading is completed
		/// to avoid adding duplicated items a reload has to be called beforehand
        /// if the node isn't loaded yet. 
        /// For root node it's loaded at construction
        /// so here no duplication
        /// </summary>
        private void TreeItemViewModel_ContentLoaded(object sender, EventArgs e)
        {
            // Reads content for this node only. Any other node that is still subscribed reads its
            // own content too, and can add its children twice.
            IEnumerable<INode> childNodes = m_treeVM.NavigationModel.RetrieveContent(m_data);
            foreach (INode childNode in childNodes)
            {
                m_children.Add(new TreeItemViewModel(childNode, this, m_treeVM));
            }
            // Removing a new delegate instance still unsubscribes, because delegates compare by
            // target and method.
            m_treeVM.NavigationModel.ContentLoaded -= new EventHandler(TreeItemViewModel_ContentLoaded);
        }

        /// <summary>
        /// add a new child item to this tree item
        /// e.g. the item corresponds to a new sub folder
        /// </summary>
        /// <param name="newChild">the new child</param>
        public TreeItemViewModel AddChildren(TreeItemViewModel newChild)
        {
            // remove the Dummy child
            if (HasDummyChild)
            {
                Children.Remove(DummyChild);
            }
            Children.Add(newChild);
            return newChild;
        }
        #endregion
    }
    #endregion TreeItemViewModel

    #region TreeViewModel
    /// <summary>
    /// Expose the navigation model, follow the MVVC pattern
    /// </summary>
    internal class TreeViewModel : NotificationObject
    {
        #region Data Members

        // the wrapped navigation model
        private INavigationModel m_navigationModel;

        // the currency root nodes
        ReadOnlyCollection<TreeItemViewModel> m_roots;
        // current selected Item
        TreeItemViewModel m_selectedItem;

        #endregion // Data

        #region Construction

        public TreeViewModel(INavigationModel navigationModel)
        {
            if (navigationModel == null)
            {
                throw new ArgumentNullException("navigationModel", "navigationModel cannot be null");
            }
            m_navigationModel = navigationModel;
        }
        #endregion Construction

        #region Properties

        /// <summary>
        /// The root DataManagement node
        /// </summary>
        public ReadOnlyCollection<TreeItemViewModel> Roots
        {
            // Built once, on first access, from the navigation model's single root.
            get
            {
                
                if (m_roots == null)
                {
                    List<TreeItemViewModel> nodes = new List<TreeItemViewModel>();
                    nodes.Add(new TreeItemViewModel(m_navigationModel.Root, null, this));
                    m_roots = new ReadOnlyCollection<TreeItemViewModel>(
                        nodes);
                }
                return m_roots;
            }
        }

        /// <summary>
        /// wrapped navigation model
        /// </summary>
        public INavigationModel NavigationModel
        {
            get
            {
                return m_navigationModel;
            }
        }

        public TreeItemViewModel SelectedItem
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

        #endregion Presentation Properties

        #region Public Methods

        /// <summary>
        /// add 1 new node to the currently selected node
        /// </summary>
        /// <param name="newChild"></param>
        public TreeItemViewModel AddChildToSelectedItem(INode newChild)
        {
            // Needs a selected item; the new child is parented to it and then selected, which
            // clears the previous selection.
            TreeItemViewModel addedChild = m_selectedItem.AddChildren(new TreeItemViewModel(newChild, m_selectedItem, this));
            addedChild.IsSelected = true;
            return addedChild;
        }

        public void ExpandSelectedItem()
        {
            // Throws when nothing is selected.
            SelectedItem.IsExpanded = true;
        }
        #endregion Public Methods
    }
    #endregion TreeViewModel 
}
