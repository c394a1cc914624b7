/*
 * Holds the check-in choices as bindable properties that all read and write one CheckInOptions
 * object, and keeps KeepFilesCheckedOut and CloseAndDeleteWorkingCopies from both being on.
 * Turning CloseAndDeleteWorkingCopies on shows a warning with a check box, unless an earlier
 * answer suppressed it. The constructor first applies the feature flags, then LoadSetting takes
 * values from a supplied CheckInOptions or else from application persistent storage, and finally a
 * non-empty check-out comment replaces Comment. SaveSetting writes the keep-checked-out,
 * warning-suppression and visualization values back to storage under the keys in
 * PersistedSettings.
 */
using Autodesk.DataManagement.Addin.UI.Currency;
using Autodesk.DataManagement.Addin.UI.InteractionServices;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.ViewModel;

namespace Autodesk.DataManagement.Addin.UI.ViewModel
{
    public class CheckinDialogViewModel : NotificationObject
    {
        /// <summary>
        /// When true, turning CloseAndDeleteWorkingCopies on skips the warning box; it is loaded
        /// from and saved to persistent storage.
        /// </summary>
        private bool m_suppressWarningOnCheckingCloseAndDeleteWorkingCopies = false;
        
        /// <summary>
        /// Backing object for every option property; the CheckInOptions getter hands out this same
        /// instance, so callers read the live values.
        /// </summary>
        private CheckInOptions m_checkInOptions = new CheckInOptions();

        public CheckinDialogViewModel(CheckInOptions defaultOption = null, string checkOutComment = null,
            bool isVisualizationEnabled = true, bool isReplicationEnabled = false, bool showFilesTab = true
            , bool showSettingOption = true )
        {
            // With replication off, ReleaseOwnerhsipOnCheckIn is forced false; with it on, the
            // value stays whatever the new CheckInOptions holds.
            IsReplicationEnabled = isReplicationEnabled;
            if (!IsReplicationEnabled)
            {
                ReleaseOwnerhsipOnCheckIn = false;
            }

            IsVisualizationEnabled = isVisualizationEnabled;

            ShowFilesTab = showFilesTab;
            ShowSettingOption = showSettingOption;
            
            LoadSetting(defaultOption);

            // This runs after LoadSetting, so a non-empty check-out comment wins over
            // defaultOption.Comment.
            if (!string.IsNullOrEmpty(checkOutComment))
                Comment = checkOutComment;
        }

        public CheckInOptions CheckInOptions
        {
            get { return m_checkInOptions; }
        }

        public bool IsVisualizationEnabled { get; private set; }

        public bool IsReplicationEnabled { get; private set; }

        public bool ShowFilesTab { get; private set; }
        public bool ShowSettingOption { get; private set; }

        public bool CloseAndDeleteWorkingCopies
        {
            get { return m_checkInOptions.CloseAndDeleteWorkingCopies; }
            set
            {
                if (m_checkInOptions.CloseAndDeleteWorkingCopies != value)
                {
                    m_checkInOptions.CloseAndDeleteWorkingCopies = value;
                    RaisePropertyChanged("CloseAndDeleteWorkingCopies");

                    // Only a change to true warns and clears KeepFilesCheckedOut; turning it off
                    // leaves the other option alone.
                    if (value)
                    {
                        if (!m_suppressWarningOnCheckingCloseAndDeleteWorkingCopies)
                        {
                            // The flag returned by the warning box becomes the suppression flag,
                            // so a true result stops later warnings in this dialog and, once
                            // saved, in later ones.
                            m_suppressWarningOnCheckingCloseAndDeleteWorkingCopies =
                                MessageBoxCheck.Show(Resource.IDS_WARNING_CLOSE_AND_DELETE_WORKING_COPIES, null);
                        }

                        // If KeepFilesCheckedOut was already false its setter does nothing, so the
                        // two setters never call each other in a loop.
                        KeepFilesCheckedOut = false;       
                    }
                }
            }
        }

        public bool KeepFilesCheckedOut
        {
            get { return m_checkInOptions.KeepFilesCheckedOut; }
            set
            {
                if (m_checkInOptions.KeepFilesCheckedOut != value)
                {
                    m_checkInOptions.KeepFilesCheckedOut = value;
                    RaisePropertyChanged("KeepFilesCheckedOut");

                    // Mirror of the rule in CloseAndDeleteWorkingCopies: at most one of the two
                    // options can be true after any set.
                    if (value)
                    {
                        CloseAndDeleteWorkingCopies = false;
                    }
                }
            }
        }

        public bool ReleaseOwnerhsipOnCheckIn
        {
            get
            {
                return m_checkInOptions.ReleaseOwnerhsipOnCheckIn;
            }
            set
            {
                if (m_checkInOptions.ReleaseOwnerhsipOnCheckIn != value)
                {
                    m_checkInOptions.ReleaseOwnerhsipOnCheckIn = value;
                    RaisePropertyChanged("ReleaseOwnerhsipOnCheckIn");
                }
            }
        }

        public string Comment
        {
            get { return m_checkInOptions.Comment; }
            set
            {
                if (m_checkInOptions.Comment != value)
                {
                    m_checkInOptions.Comment = value;
                    RaisePropertyChanged("Comment");
                }
            }
        }

        public bool CreateVisualizationAttachment
        {
            get
            {
                // The stored value is masked by IsVisualizationEnabled, e.g. stored true with
                // visualization disabled reads false, and SaveSetting then persists false.
                return IsVisualizationEnabled && m_checkInOptions.CreateVisualizationAttachment;
            }

            set
            {
                // The comparison uses the stored value, not the masked getter, so a set still
                // takes effect while visualization is disabled.
                if (m_checkInOptions.CreateVisualizationAttachment != value)
                {
                    m_checkInOptions.CreateVisualizationAttachment= value;
                    RaisePropertyChanged("CreateVisualizationAttachment");
                }
            }
        }

        public void LoadSetting(CheckInOptions defaultOption = null)
        {
            // When defaultOption is provided, it overwrites persisted settings.
            if (defaultOption != null)
            {
                // Suppression is forced on before the setters run so applying defaults never pops
                // the warning, then it is replaced by the stored value or false.
                m_suppressWarningOnCheckingCloseAndDeleteWorkingCopies = true;
               
                KeepFilesCheckedOut = defaultOption.KeepFilesCheckedOut;
                // KeepFilesCheckedOut is applied before this, so if the defaults have both true,
                // the later CloseAndDeleteWorkingCopies wins and clears KeepFilesCheckedOut.
                CloseAndDeleteWorkingCopies = defaultOption.CloseAndDeleteWorkingCopies;
                if (ApplicationPreferences.Instance.PersistentStorage != null)
                {
                    m_suppressWarningOnCheckingCloseAndDeleteWorkingCopies =
                        ApplicationPreferences.Instance.PersistentStorage.Get(
                            PersistedSettings.PreferenceName, PersistedSettings.SuppressWarningOnCheckingCloseAndDeleteWorkingCopies, false);             
                }
                else
                    m_suppressWarningOnCheckingCloseAndDeleteWorkingCopies = false;

                CreateVisualizationAttachment = defaultOption.CreateVisualizationAttachment;

                // ReleaseOwnerhsipOnCheckIn is not taken from defaultOption; it keeps the value
                // set in the constructor.
                Comment = defaultOption.Comment;
            }
            else if (ApplicationPreferences.Instance.PersistentStorage != null)
            {
                // Without defaults, values come from storage; CloseAndDeleteWorkingCopies is not
                // read here and keeps its current value, and with no storage nothing changes at
                // all.
                m_suppressWarningOnCheckingCloseAndDeleteWorkingCopies = true;

                KeepFilesCheckedOut =
                    ApplicationPreferences.Instance.PersistentStorage.Get(
                        PersistedSettings.PreferenceName, PersistedSettings.KeepFilesCheckedOut, false);
                // Read after KeepFilesCheckedOut is applied, so the forced suppression above
                // covers that setter first.
                m_suppressWarningOnCheckingCloseAndDeleteWorkingCopies =
                        ApplicationPreferences.Instance.PersistentStorage.Get(
                            PersistedSettings.PreferenceName, PersistedSettings.SuppressWarningOnCheckingCloseAndDeleteWorkingCopies, false);
               
                CreateVisualizationAttachment =
                        ApplicationPreferences.Instance.PersistentStorage.Get(
                        PersistedSettings.PreferenceName, PersistedSettings.CreateVisualizationAttachment, false);
            }
        }


        /// <summary>
        /// With no persistent storage nothing is saved; ReleaseOwnerhsipOnCheckIn, Comment and
        /// CloseAndDeleteWorkingCopies are never written.
        /// </summary>
        public void SaveSetting()
        { 
            if (ApplicationPreferences.Instance.PersistentStorage != null)
            {
                ApplicationPreferences.Instance.PersistentStorage.Set(
                PersistedSettings.PreferenceName, PersistedSettings.KeepFilesCheckedOut, KeepFilesCheckedOut);

                ApplicationPreferences.Instance.PersistentStorage.Set(
                    PersistedSettings.PreferenceName, PersistedSettings.SuppressWarningOnCheckingCloseAndDeleteWorkingCopies, m_suppressWarningOnCheckingCloseAndDeleteWorkingCopies);
                            
                ApplicationPreferences.Instance.PersistentStorage.Set(
                    PersistedSettings.PreferenceName, PersistedSettings.CreateVisualizationAttachment, CreateVisualizationAttachment);
            }            
        }
        /// <summary>
        /// Storage keys, all stored under the CheckinDialog preference name.
        /// </summary>
        private class PersistedSettings
        {
            public const string PreferenceName = "CheckinDialog";
            public const string CloseAndDeleteWorkingCopies = "CloseAndDeleteWorkingCopies";
            public const string KeepFilesCheckedOut = "KeepFilesCheckedOut";
            public const string SuppressWarningOnCheckingCloseAndDeleteWorkingCopies = "SuppressWarningOnCheckingCloseAndDeleteWorkingCopies";
            public const string CreateVisualizationAttachment = "CreateVisualizationAttachment";
        }
    }
}
