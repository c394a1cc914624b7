/*
 * Gives the UI its dialog title, help namespace, font and a persistent preference store.
 */
using System.Drawing;

namespace Autodesk.DataManagement.Addin.UI.Currency
{
    public interface IApplicationPreferences
    {
        string DialogTitle { get; }
        string HelpNamespace { get; }
        IPersistentStorage PersistentStorage { get; }
        Font AppFont { get; }
    }
}
