/*
 * One object serves as both the preferences and their storage: PersistentStorage returns itself. A
 * test can therefore assign it to ApplicationPreferences.Instance and then read back, from Values,
 * what the library saved. Get returns the given default for a key that was never set.
 */
using System.Collections.Generic;
using Autodesk.DataManagement.Addin.UI.Currency;
using Xunit;

// ApplicationPreferences.Instance is one static for the whole library.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Autodesk.DataManagement.Addin.UI.Tests
{
    /// <summary>
    /// What a host hands in: preferences whose storage lives in memory.
    /// </summary>
    class InMemoryStorage : IPersistentStorage, IApplicationPreferences
    {
        /// <summary>
        /// The field is public so that tests can assert on raw stored values, for example
        /// Values["CheckinDialog/KeepFilesCheckedOut"].
        /// </summary>
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void Set(string categoryName, string prefName, object prefValue)
        {
            Values[categoryName + "/" + prefName] = prefValue;
        }

        public bool Get(string categoryName, string prefName, bool defaultValue) { return Get<bool>(categoryName, prefName, defaultValue); }
        public int Get(string categoryName, string prefName, int defaultValue) { return Get<int>(categoryName, prefName, defaultValue); }
        public string Get(string categoryName, string prefName, string defaultValue) { return Get<string>(categoryName, prefName, defaultValue); }

        T Get<T>(string categoryName, string prefName, T defaultValue)
        {
            object value;
            // The cast throws when the stored type differs from the requested one, for example an
            // int read through the bool overload.
            return Values.TryGetValue(categoryName + "/" + prefName, out value) ? (T)value : defaultValue;
        }

        public string DialogTitle { get { return "Test"; } }
        public string HelpNamespace { get { return null; } }
        public IPersistentStorage PersistentStorage { get { return this; } }
        public System.Drawing.Font AppFont { get { return null; } }
    }
}
