/*
 * Tests CheckinDialogViewModel: how a default option merges with a check-out comment, the mutual
 * exclusion of keep-checked-out and close-and-delete, a disabled visualization, and settings read
 * from and written to the host storage. Tests that call UseStorageWithWarningSuppressed install
 * m_storage as the static ApplicationPreferences.Instance. Dispose resets it to null so later
 * tests see the defaults again.
 */
using System;
using Autodesk.DataManagement.Addin.UI.Currency;
using Autodesk.DataManagement.Addin.UI.ViewModel;
using Xunit;

namespace Autodesk.DataManagement.Addin.UI.Tests
{
    public class CheckinDialogViewModelTests : IDisposable
    {
        /// <summary>
        /// InMemoryStorage joins category and name with "/", so this prefix plus a preference name
        /// indexes m_storage.Values directly.
        /// </summary>
        const string Category = "CheckinDialog/";
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts with an empty
        /// store.
        /// </summary>
        readonly InMemoryStorage m_storage = new InMemoryStorage();

        public void Dispose()
        {
            ApplicationPreferences.Instance = null;
        }

        // The warning box is WPF: keep it suppressed through the host's storage.
        void UseStorageWithWarningSuppressed()
        {
            m_storage.Set("CheckinDialog", "SuppressWarningOnCheckingCloseAndDeleteWorkingCopies", true);
            // Until this runs, the view model works with the default preferences rather than
            // m_storage.
            ApplicationPreferences.Instance = m_storage;
        }

        // Built as UIServices.ShowCheckinDialog builds it.
        static CheckinDialogViewModel Create(CheckInOptions defaultOption = null, string checkOutComment = null,
            bool isVisualizationEnabled = true, bool isReplicationEnabled = false)
        {
            return new CheckinDialogViewModel(defaultOption, checkOutComment, isVisualizationEnabled, isReplicationEnabled, true, true);
        }

        [Fact]
        public void DefaultOptionIsTakenAndTheCheckOutCommentWins()
        {
            var defaultOption = new CheckInOptions { KeepFilesCheckedOut = true, Comment = "default", CreateVisualizationAttachment = true, ReleaseOwnerhsipOnCheckIn = true };

            var vm = Create(defaultOption, "from check-out");

            Assert.True(vm.CheckInOptions.KeepFilesCheckedOut);
            Assert.True(vm.CheckInOptions.CreateVisualizationAttachment);
            // The check-out comment replaces the default option's comment "default".
            Assert.Equal("from check-out", vm.CheckInOptions.Comment);
            // Without replication, ownership is never released.
            Assert.False(vm.ReleaseOwnerhsipOnCheckIn);
            // An empty check-out comment does not win, so the comment falls back to the default
            // option's "default".
            Assert.Equal("default", Create(defaultOption, string.Empty).Comment);
        }

        [Fact]
        public void KeepCheckedOutAndCloseAndDeleteExcludeEachOther()
        {
            // A default option with both set loads without the warning box; close-and-delete wins.
            var vm = Create(new CheckInOptions { KeepFilesCheckedOut = true, CloseAndDeleteWorkingCopies = true });
            Assert.True(vm.CloseAndDeleteWorkingCopies);
            Assert.False(vm.KeepFilesCheckedOut);

            UseStorageWithWarningSuppressed();
            vm = Create();
            // Setting close-and-delete after keep-checked-out clears keep-checked-out.
            vm.KeepFilesCheckedOut = true;
            vm.CloseAndDeleteWorkingCopies = true;
            Assert.False(vm.KeepFilesCheckedOut);

            // The exclusion works in both directions, and the CheckInOptions object reflects it
            // too.
            vm.KeepFilesCheckedOut = true;
            Assert.False(vm.CloseAndDeleteWorkingCopies);
            Assert.False(vm.CheckInOptions.CloseAndDeleteWorkingCopies);
        }

        [Fact]
        public void DisabledVisualizationReadsAndSavesFalse()
        {
            UseStorageWithWarningSuppressed();
            var vm = Create(isVisualizationEnabled: false);

            // With visualization disabled, the true is dropped, and SaveSetting stores false.
            vm.CreateVisualizationAttachment = true;
            vm.SaveSetting();

            Assert.False(vm.CreateVisualizationAttachment);
            Assert.Equal(false, m_storage.Values[Category + "CreateVisualizationAttachment"]);
        }

        [Fact]
        public void SettingsLoadFromAndSaveToTheHostStorage()
        {
            UseStorageWithWarningSuppressed();
            m_storage.Set("CheckinDialog", "KeepFilesCheckedOut", true);
            m_storage.Set("CheckinDialog", "CreateVisualizationAttachment", true);

            // The values already in the store are read when the view model is constructed.
            var vm = Create();
            Assert.True(vm.KeepFilesCheckedOut);
            Assert.True(vm.CreateVisualizationAttachment);

            vm.KeepFilesCheckedOut = false;
            vm.SaveSetting();
            Assert.Equal(false, m_storage.Values[Category + "KeepFilesCheckedOut"]);
            // Saving leaves the suppression flag in place next to the saved options.
            Assert.Equal(true, m_storage.Values[Category + "SuppressWarningOnCheckingCloseAndDeleteWorkingCopies"]);
            Assert.Equal(true, m_storage.Values[Category + "CreateVisualizationAttachment"]);
        }
    }
}
