/*
 * Checks that setting ApplicationPreferences.Instance to null falls back to defaults: the dialog
 * title from resources and no persistent storage.
 */
using Xunit;

namespace Autodesk.DataManagement.Addin.UI.Tests
{
    public class ApplicationPreferencesTests
    {
        [Fact]
        public void DefaultTitleComesFromTheResources()
        {
            ApplicationPreferences.Instance = null;

            Assert.Equal("Data Management", ApplicationPreferences.Instance.DialogTitle);
            Assert.Null(ApplicationPreferences.Instance.PersistentStorage);
        }
    }
}
