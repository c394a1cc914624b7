/*
 * Shows a modal dialog that asks for a new folder name under a given parent folder. It returns the
 * name with a library flag, or null if the user cancels. One view model is kept for the service's
 * lifetime and reset before each call, while a fresh view is built every time.
 */
using Autodesk.DataManagement.Addin.UI.Currency;
using Autodesk.DataManagement.Addin.UI.View;
using Autodesk.DataManagement.Addin.UI.ViewModel;

namespace Autodesk.DataManagement.Addin.UI.InteractionServices
{
    public class CreateNewFolder : IInteractionService<CreateNewFolder.Parameter, CreateNewFolder.Result>
    {
        private InputNewFolderNameViewModel m_inputNewFolderVm;
        public CreateNewFolder()
        {
            m_inputNewFolderVm = new InputNewFolderNameViewModel(null);
        }

        public Result Invoke(Parameter param)
        {
            CreateNewFolderView view = new CreateNewFolderView();

            m_inputNewFolderVm.Reset();
            m_inputNewFolderVm.ParentFolder = param.ParentFolder;
            view.DataContext = m_inputNewFolderVm;
            // Owner is null when no active window is found, and the dialog then opens without an
            // owner.
            view.Owner = Helper.GetActiveWindow();

            Result result = null;
            // ShowDialog returns false or null on cancel or close, so only an explicit
            // confirmation yields a Result.
            if (view.ShowDialog() == true)
            {
                result = new Result(m_inputNewFolderVm.NewFolderName, m_inputNewFolderVm.IsLibFolder);
            }

            return result;
        }

        public class Parameter
        {
            public ContainerNode ParentFolder { get; private set; }
            public Parameter(ContainerNode aNode)
            {
                ParentFolder = aNode;
            }
        }

        public class Result
        {
            public string FolderName { get; private set; }
            public bool IsLibrary { get; private set; }

            public Result(string folderName, bool isLibrary)
            {
                FolderName = folderName;
                IsLibrary = isLibrary;
            }
        }
    }
}
