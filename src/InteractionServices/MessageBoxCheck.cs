/*
 * Shows a modal message dialog with a do-not-show-again check box and reports whether the user
 * ticked it. Show wraps construction and Invoke so it can be called in one line.
 */
using Autodesk.DataManagement.Addin.UI.Currency;
using Autodesk.DataManagement.Addin.UI.ViewModel;
using Autodesk.DataManagement.Addin.UI.View;

namespace Autodesk.DataManagement.Addin.UI.InteractionServices
{
    public class MessageBoxCheck :
        IInteractionService<MessageBoxCheck.Parameter, bool>
    {
        public struct Parameter
        {
            public string Title;
            public string Message;

            /// <summary>
            /// Message comes first and title second, the reverse of Messaging.Parameter.
            /// </summary>
            public Parameter(string message,
                              string title
            )
            {
                Title = title;
                Message = message;
            }
        }

        public bool Invoke(Parameter param)
        {
            MessageBoxCheckView view = new MessageBoxCheckView();
            MessageBoxCheckViewModel model = new MessageBoxCheckViewModel(
                                                param.Message, param.Title);

            view.DataContext = model;
            view.Owner = Helper.GetActiveWindow();

            // The dialog's result is ignored, so the check box state is returned however the
            // dialog was closed.
            view.ShowDialog();

            return model.DoNotShowThisDialogAgain;
        }

        public static bool Show(string message, string title = null)
        {
            var service = new MessageBoxCheck();
            return service.Invoke(new Parameter(message, title));
        }
    }
}
