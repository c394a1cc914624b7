/*
 * Drives a folder tree over a navigation model: it wraps the model in a TreeViewModel, tracks
 * whether the current selection can be used, and offers a command that creates a subfolder under
 * the selected folder. Selection changes come in through the tree's PropertyChanged event, which
 * updates HasValidSelectedItem and refreshes whether the command can run. Creating a folder
 * expands the selection, asks the interaction service for a name and type, has the navigation
 * model create the node, then adds it to the tree and selects it.
 */
using System.ComponentModel;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Autodesk.DataManagement.Addin.UI.Currency;
using Autodesk.DataManagement.Addin.UI.InteractionServices;
using System.Collections.ObjectModel;

namespace Autodesk.DataManagement.Addin.UI.ViewModel
{
    /// <summary>
    /// calss to encapsulate the folder navigation logic
    /// </summary>
    public class FolderNavigationViewModel : NotificationObject
    {
        /// <summary>
        /// When a locked folder is selected, this value becomes HasValidSelectedItem.
        /// </summary>
        private bool m_allowToSelectLockedFolder;
        private bool m_hasValidSelectedItem;

        TreeViewModel m_treeVM;
        INavigationModel m_navModel;
        IInteractionService<CreateNewFolder.Parameter, CreateNewFolder.Result> m_createNewFolderInteractionService = null;

        public DelegateCommand CreateNewFolderCommand { get; private set; }

        public FolderNavigationViewModel(INavigationModel navModel, IInteractionService<CreateNewFolder.Parameter, CreateNewFolder.Result> interactionService = null)
        {
            m_navModel = navModel;
            m_treeVM = new TreeViewModel(navModel);
            CreateNewFolderCommand = new DelegateCommand( OnCreateNewFolderCommand, CanCreateNewFolderCommand);
            // Without an injected service, a new CreateNewFolder instance is used.
            if (interactionService == null)
            {
                m_createNewFolderInteractionService = new CreateNewFolder();

            }
            else
            {
                m_createNewFolderInteractionService = interactionService;
            }

            // monitoring selection change
            m_treeVM.PropertyChanged += OnTreeViewModelPropertyChanged;

            //these 2 lines need to be executed since otherwise the selection is not visable
            Roots[0].IsSelected = true;
            // Expanding the root removes its placeholder child and starts loading its content from
            // the navigation model; selecting it first fires the handler attached above.
            Roots[0].IsExpanded = true;
        }

        /// <summary>
        /// Detaches from the tree's event when the object is finalized.
        /// </summary>
        ~FolderNavigationViewModel()
        {
            m_treeVM.PropertyChanged -= OnTreeViewModelPropertyChanged;
        }

        #region Functions

        private void OnCreateNewFolderCommand()
        {
            // Expanding first swaps the placeholder for the loading of the real children, so the
            // new node joins them.
            m_treeVM.ExpandSelectedItem();

            CreateNewFolder.Parameter para = new CreateNewFolder.Parameter(SelectedFolder);

            CreateNewFolder.Result res = m_createNewFolderInteractionService.Invoke(para);

            // A null result, or a null node from CreateNode, leaves the tree unchanged.
            if (res != null)
            {
                INode newFolder = m_navModel.CreateNode(SelectedFolder,
                                                        res.FolderName, res.IsLibrary);
               
                if (newFolder != null)
                {
                    // The added child is also selected, which fires SelectedItem and re-evaluates
                    // the command for the new folder.
                    m_treeVM.AddChildToSelectedItem(newFolder);
                }
            }
        }
                
        private bool CanCreateNewFolderCommand()
        {
            // we can create a new folder when the selected one is not locked
            // locked folder will be invalid for Istance Data
            return (SelectedFolder != null ) && (!SelectedFolder.IsLocked);
        }

        /// <summary>
        /// Only SelectedItem changes matter here; other properties of the tree are ignored.
        /// </summary>
        private void OnTreeViewModelPropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            if (e.PropertyName == "SelectedItem")
            {
                if (m_treeVM.SelectedItem != null)
                {
                    ContainerNode cur = m_treeVM.SelectedItem.Data as ContainerNode;
                    // A locked folder counts as valid only when m_allowToSelectLockedFolder is
                    // set; an unlocked one always does.
                    if (cur.IsLocked)
                    {
                        HasValidSelectedItem = m_allowToSelectLockedFolder;
                    }
                    else
                    {
                        HasValidSelectedItem = true;
                    }
                }
                else
                {
                    HasValidSelectedItem = false;
                }

                // Refreshed for every selection change, a cleared one too, since the command needs
                // a selected folder.
                CreateNewFolderCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region Properties


        /// <summary>
        /// Expose roots for view's binding
        /// </summary>
        public ReadOnlyCollection<TreeItemViewModel> Roots
        {
            get
            {  
                return m_treeVM.Roots;
            }
        }

        /// <summary>
        /// Null when nothing is selected or when the selected node's data is not a ContainerNode.
        /// </summary>
        public ContainerNode SelectedFolder
        {
            get 
            { 
                if (m_treeVM.HasSelection)
                {
                    return m_treeVM.SelectedItem.Data as ContainerNode; 
                }
                return null;
            }
        }

        public bool HasValidSelectedItem
        {
            get
            {
                return m_hasValidSelectedItem;
            }
            // Raises the change notification on every set, even when the value is unchanged.
            private set
            {
                m_hasValidSelectedItem = value;
                RaisePropertyChanged("HasValidSelectedItem");
            }
        }
        #endregion
    }
}
