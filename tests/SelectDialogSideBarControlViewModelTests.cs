/*
 * Tests the side bar's drop-down selection: picking the saved-search panel while ShowSavedSearches
 * is false leaves SearchPanel selected and raises dropDownItemChanged with SearchPanel, while a
 * permitted panel such as ShortcutsPanel is taken and raised as it is.
 */
using Autodesk.DataManagement.Addin.UI.ViewModel.Controls;
using Xunit;
using static Autodesk.DataManagement.Addin.UI.ViewModel.Controls.SelectDialogSideBarControlViewModel;

namespace Autodesk.DataManagement.Addin.UI.Tests
{
    public class SelectDialogSideBarControlViewModelTests
    {
        [Fact]
        public void HiddenPanelKeepsTheOldOneAndTheChangeIsRaised()
        {
            var vm = new SelectDialogSideBarControlViewModel(null, null, null, null) { ShowSavedSearches = false };
            // The variable is nullable, so an event that never fired stays distinct from any
            // raised value.
            DropDownItems? raised = null;
            vm.dropDownItemChanged += item => raised = item;

            vm.SelectedDropDownItem = DropDownItems.SavedSearchPanel;
            Assert.Equal(DropDownItems.SearchPanel, vm.SelectedDropDownItem);
            Assert.Equal(DropDownItems.SearchPanel, raised);

            vm.SelectedDropDownItem = DropDownItems.ShortcutsPanel;
            Assert.Equal(DropDownItems.ShortcutsPanel, vm.SelectedDropDownItem);
            Assert.Equal(DropDownItems.ShortcutsPanel, raised);
        }
    }
}
