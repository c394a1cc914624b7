/*
 * Static entry points for the host: a help handler shared with HelpProvider, a folder browser and
 * the check-in dialog. Each dialog gets a new view model and view and is shown modally. An out
 * parameter receives the chosen value, and the return value tells whether the user confirmed.
 */
using System.Windows;
using Autodesk.DataManagement.Addin.UI.Currency;
using Autodesk.DataManagement.Addin.UI.View;
using Autodesk.DataManagement.Addin.UI.ViewModel;

namespace Autodesk.DataManagement.Addin.UI
{
    public class UIServices
    {
        /// <summary>
        /// Reads and writes HelpProvider.HelpHandler, so a handler set here is the one that F1
        /// invokes in every window registered with HelpProvider.
        /// </summary>
        public static Currency.HelpRequestHandler HelpHandler
        {
            get
            {
                return UI.HelpProvider.HelpHandler;
            }
            set
            {
                UI.HelpProvider.HelpHandler = value;
            }
        }

        public static bool BrowseFolder( INavigationModel model, 
                                         out string selectedVaultPath )
        {
            selectedVaultPath = string.Empty;

            var vm = new FolderNavigationViewModel(model, null);
            var view = new FolderNavigationView(){ DataContext = vm };
            if (view.ShowDialog() == true)
            {
                // Confirming with no folder selected still returns true, with an empty path.
                selectedVaultPath = vm.SelectedFolder != null ? 
                    vm.SelectedFolder.FullPathName : string.Empty;
                return true;
            }

            return false;
        }

        public static bool ShowCheckinDialog(out CheckInOptions options, 
                                             string title = null, 
                                             CheckInOptions defaultOption = null,
                                             string checkOutComment = null,
                                             bool isVisualizationEnabled = true,
                                             bool isReplicationSupportedAndEnabled = false,
                                             bool showFilesTab = true,
                                             bool showSettingOption = true
                                            )
        {
            options = null;

            var vm = new CheckinDialogViewModel(
                    defaultOption, checkOutComment, isVisualizationEnabled, 
                    isReplicationSupportedAndEnabled, showFilesTab, showSettingOption
                );
            var view = new CheckinDialogView();

            // A null or empty title keeps the title the view declares.
            if(string.IsNullOrEmpty(title) == false)
            {
                view.Title = title;
            }

            // The visualization check box is enabled from the same flag the view model receives.
            view.CreateVisualizationAttachment.IsEnabled = isVisualizationEnabled;
            view.DataContext = vm;

            bool? result = view.ShowDialog();
            // Settings are saved whether the user confirmed or cancelled, and options stays null
            // on cancel.
            vm.SaveSetting();

            if (result == true)
            {
                options = vm.CheckInOptions;
                return true;
            }

            return false;
        }
    }
}
