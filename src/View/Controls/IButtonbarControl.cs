/*
 * Lets a button bar control be initialized through one method call.
 */
namespace Autodesk.DataManagement.Addin.UI.View.Controls
{
    public interface IButtonbarControl
    {
        void InitializeButtonBarControl();
    }
}
