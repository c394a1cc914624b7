/*
 * Holds the state of a new-folder name prompt: the parent folder, its path, the typed name and
 * whether the folder is a library. Setting ParentFolder copies its path, library flag and root
 * status into bindable properties. Each change to the name re-evaluates ReceiveNewFolderCommand,
 * which can run only under an unlocked parent with a non-empty name. Running the command checks
 * the name for disallowed characters and shows an error box through the messaging interaction
 * service if one is found; a valid name leads to no further action here.
 */
using System;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Autodesk.DataManagement.Addin.UI.Currency;
using Autodesk.DataManagement.Addin.UI.InteractionServices;
using System.Windows;
using System.Text.RegularExpressions;

namespace Autodesk.DataManagement.Addin.UI.ViewModel
{
    internal class InputNewFolderNameViewModel : NotificationObject
    {
        #region Data Members
        private ContainerNode m_parentFolder;
        private string m_parentFolderFullPath;
        private string m_newFolderName;
        private bool m_isLibFolder;
        private bool m_HasOptionToChooseFolderType;
        private IInteractionService<Messaging.Parameter, Messaging.Result> m_MessageBoxInteractionService = null;
       
        #endregion

        /// <summary>
        /// Without an injected service, a new Messaging instance shows the error box.
        /// </summary>
        public InputNewFolderNameViewModel( IInteractionService<Messaging.Parameter, Messaging.Result> interactionService = null )
        {
            if( interactionService == null )
            {
                m_MessageBoxInteractionService = new Messaging();
            }
            else
            {
                m_MessageBoxInteractionService = interactionService;
            }
            ReceiveNewFolderCommand = new DelegateCommand(OnReceiveNewFolderCommand, CanReceiveNewFolderCommand);
        }

        #region Commands

        public ContainerNode ParentFolder
        {
            get
            {
                return m_parentFolder;
            }
            set
            {
                // A null value is ignored, so once a parent is set it cannot be cleared, and
                // setting the same parent again refreshes nothing.
                if (m_parentFolder != value && value != null )
                {
                    m_parentFolder = value;

                    ParentFolderFullPath = m_parentFolder.FullPathName;
                    IsLibFolder = m_parentFolder.IsLibrary;
                    // Only a root parent offers a choice of folder type.
                    HasOptionToChooseFolderType = m_parentFolder.IsRootNode;
                }
            }
        }

        public ContainerNode CreatedFolder
        {
            get;
            private set;
        }

        public DelegateCommand ReceiveNewFolderCommand { get; private set; }

        #endregion

        #region RaizePropertyChanged

        public string ParentFolderFullPath
        {
            get
            {
                return m_parentFolderFullPath;
            }
            set
            {
                if (m_parentFolderFullPath != value)
                {
                    m_parentFolderFullPath = value;
                    RaisePropertyChanged("ParentFolderFullPath");
                }

            }
        }

        public string NewFolderName
        {
            get
            {
                return m_newFolderName;
            }
            set
            {
                if (m_newFolderName != value)
                {
                    m_newFolderName = value;
                    RaisePropertyChanged("NewFolderName");

                    // Re-checks the command on each edit, e.g. going from an empty name to "A"
                    // enables it under an unlocked parent.
                    ReceiveNewFolderCommand.RaiseCanExecuteChanged();
                }

            }
        }

        public bool IsLibFolder
        {
            get
            {
                return m_isLibFolder;
            }
            set
            {
                if (m_isLibFolder != value)
                {
                    m_isLibFolder = value;
                    RaisePropertyChanged("IsLibFolder");
                }

            }
        }

        public bool HasOptionToChooseFolderType
        {
            get
            {
                return m_HasOptionToChooseFolderType;
            }
            set
            {
                if (m_HasOptionToChooseFolderType != value)
                {
                    m_HasOptionToChooseFolderType = value;
                    RaisePropertyChanged("HasOptionToChooseFolderType");
                }

            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// reset so that the the view becomes initial state
        /// </summary>
        public void Reset()
        {
            // Emptying the name also disables the command through the setter.
            NewFolderName = String.Empty;
        }

        /// <summary>
        /// Only invalid names are handled: they show a stop-icon error box with an OK button.
        /// </summary>
        private void OnReceiveNewFolderCommand()
        {
            if (!HasValidFolderName())
            {

                Messaging.Parameter para = new Messaging.Parameter( ApplicationPreferences.Instance.DialogTitle,
                Resource.IDS_ERROR_FOLDER_NAME_SPECIAL_CHAR, MessageBoxButton.OK, MessageBoxImage.Hand);

                m_MessageBoxInteractionService.Invoke(para);
            }
        }

        /// <summary>
        /// Assumes NewFolderName is not null; through the command it runs only when the name is
        /// non-empty.
        /// </summary>
        public bool HasValidFolderName()
        {
            string newFolderName = NewFolderName;
            // New folder with name containing the special characters “\/:*?"<>|$”.
            System.Text.RegularExpressions.Regex specialCharRegex = new Regex(@"[\n\t/:*?""<>|$]");
            // The backslash is found with IndexOf and the other characters with the pattern; e.g.
            // "Q1/Plans" fails on the slash, while "Plans v2" passes.
            return (newFolderName.IndexOf('\\') == -1) && !specialCharRegex.IsMatch(newFolderName);
        }
        private bool CanReceiveNewFolderCommand()
        {
            // Requires ParentFolder to be set; a name not typed yet (null) counts as empty.
            return !ParentFolder.IsLocked && !string.IsNullOrEmpty(NewFolderName);
        }

        #endregion
    }

}
