/*
 * Wraps MessageBox.Show behind the interaction-service interface. Title, text, buttons and icon
 * are packed into Parameter, and the button the user clicked comes back in Result.
 */
using System.Windows;
using Autodesk.DataManagement.Addin.UI.Currency;

namespace Autodesk.DataManagement.Addin.UI.InteractionServices
{
    public class Messaging: IInteractionService<Messaging.Parameter, Messaging.Result>
    {


        public Result Invoke(Parameter param)
        {
            // MessageBox.Show takes the text before the caption, so Message is passed first even
            // though Parameter takes the title first.
            Result result = new Result(MessageBox.Show(param.Message, 
                                                        param.Title, 
                                                        param.Button,
                                                        param.Icon));
            return result;
        }

        public struct Parameter
        {
            public string Title;
            public string Message;
            public MessageBoxButton Button;
            public MessageBoxImage Icon;

            /// <summary>
            /// Button defaults to a single OK button, and Icon defaults to none.
            /// </summary>
            public Parameter(string title,
                              string message,
                              MessageBoxButton button = MessageBoxButton.OK,
                              MessageBoxImage icon = MessageBoxImage.None
            )
            {
                Title = title;
                Message = message;
                Button = button;
                Icon = icon;
            }
        }

        public struct Result
        {
            public MessageBoxResult Value;

            public Result(MessageBoxResult val)
            {
                Value = val;
            }
        }
    } 
}
