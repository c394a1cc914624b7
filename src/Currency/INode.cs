/*
 * A tree entry with a full path, a display name and an icon image.
 */
namespace Autodesk.DataManagement.Addin.UI.Currency
{
    using System.Drawing;

    public interface INode
    {
        string FullPathName { get; }

        string Name { get; }

        Image Icon { get; }
    }
}
