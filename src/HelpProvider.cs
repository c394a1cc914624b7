using System.Windows;

using System.Windows.Input;

namespace Autodesk.DataManagement.Addin.UI
{
    public static class HelpProvider
    {
        public static Currency.HelpRequestHandler HelpHandler;

        public static void RegisterHelpHandler(Window win)
        {
            // wire up the F1 handler
            win.CommandBindings.Add(new CommandBinding(
                ApplicationCommands.Help, Execute, CanExecute));
        }

        private static void CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (HelpHandler != null)
            {
                e.CanExecute = true;
            }
        }

        private static void Execute(object sender, ExecutedRoutedEventArgs e)
        {     
            // sender is the window that holds the binding; the element that has focus is the
            // command's original source, so its own keyword wins over the window's.
            string keyword = GetHelpKeyword(e.OriginalSource as DependencyObject);
            if (HelpHandler != null)
            {
                HelpHandler(sender, keyword);
            }
        }


        // attached property so users can provide help keyword for UI elements
        public static readonly DependencyProperty HelpKeywordProperty = 
            DependencyProperty.RegisterAttached("HelpKeyword", typeof(string), typeof(HelpProvider), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.Inherits));

        public static string GetHelpKeyword(DependencyObject obj)
        {
            return (string)obj.GetValue(HelpKeywordProperty);
        }

        public static void SetHelpKeyword(DependencyObject obj, string value)
        {
            obj.SetValue(HelpKeywordProperty, value);
        }
    }
}
