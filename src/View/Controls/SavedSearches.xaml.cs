/*
 * Code-behind for the saved-searches control, which only loads its XAML layout.
 */
using System.Windows.Controls;
using Autodesk.DataManagement.Addin.UI.ViewModel;
using Autodesk.DataManagement.Addin.UI.Currency;

namespace Autodesk.DataManagement.Addin.UI.View.Controls
{
    public partial class SavedSearches : UserControl
    {
        public SavedSearches()
        {
            InitializeComponent();
        }
    }
}
