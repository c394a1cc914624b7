/*
 * Checks that ShortcutControl.GetControl hands back the very control instance held by the view
 * model's ShortCutControl, not a copy or a wrapper.
 */
using System.Windows.Forms;
using Autodesk.DataManagement.Addin.UI.View.Controls;
using Autodesk.DataManagement.Addin.UI.ViewModel.Controls;
using Xunit;

namespace Autodesk.DataManagement.Addin.UI.Tests
{
    public class ShortcutControlTests
    {
        [Fact]
        public void HandsOutTheHostControl()
        {
            var hostControl = new TreeView();
            var shortcuts = new ShortcutControl { DataContext = new ShortcutControlViewModel { ShortCutControl = hostControl } };

            Assert.Same(hostControl, shortcuts.GetControl);
        }
    }
}
