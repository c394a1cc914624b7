/*
 * Stores preference values by category and name; each typed Get overload takes a default value,
 * and Set accepts any object.
 */
namespace Autodesk.DataManagement.Addin.UI.Currency
{
    public interface IPersistentStorage
    {
        void Set(string categoryName, string prefName, object prefValue);
        bool Get(string categoryName, string prefName, bool defaultValue);
        int Get(string categoryName, string prefName, int defaultValue);
        string Get(string categoryName, string prefName, string defaultValue);
    }
}
