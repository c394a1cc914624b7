/*
 * Holds the button options that the select dialog's button bar shows and reports whether there are
 * any.
 */
namespace Autodesk.DataManagement.Addin.UI.ViewModel.Controls
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using View.Controls;

    public class SelectDialogButtonbarControlViewModel
    {
        public ObservableCollection<SelectDialogButtonOption> ButtonOptions { get; private set; }

        public bool HasButtonOptions
        {
            get
            {
                // False for a null collection as well as an empty one.
                return ButtonOptions != null && ButtonOptions.Count() > 0;
            }
        }
        public SelectDialogButtonbarControlViewModel(ObservableCollection<SelectDialogButtonOption> buttonOptions)
        {
            ButtonOptions = buttonOptions;
        }
    }
}
