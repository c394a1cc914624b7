/*
 * Finds the application's currently active WPF window, which the dialogs here use as their owner.
 */
using System;
using System.Windows;
using System.Linq;

namespace Autodesk.DataManagement.Addin.UI.InteractionServices
{
    class Helper
    {
        public static Window GetActiveWindow()
        {
            // SingleOrDefault throws when more than one window reports active, and
            // Application.Current is null in a host without a WPF Application. Both cases end in
            // null.
            try
            {
                return Application.Current.Windows.Cast<Window>().
                    SingleOrDefault(x => x.IsActive == true);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
