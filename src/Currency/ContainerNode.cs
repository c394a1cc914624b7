using System.Drawing;

namespace Autodesk.DataManagement.Addin.UI.Currency
{ 
    public class ContainerNode 
        : INode
    {
        // ContainerNode

        public string Name { get { return m_name; } }        
        public string FullPathName { get { return m_fullPathName; } }
        public bool IsLibrary { get; private set; }
        public bool IsLocked { get; private set; }
        public bool IsRootNode { get; private set; }

        // INode

        public Image Icon { get { return m_icon; } }

        /// <summary>
        /// Construct a ContainerNode
        /// </summary>
        /// <param name="fullPathName">Full path name of this node</param>
        /// <param name="name">Short (not full) name of this node</param>
        /// <param name="icon">Optional node icon</param>
        /// <param name="isLibrary">True if the node is a library node (displayed with a special icon)</param>
        /// <param name="isLocked">True if the node is locked (won't be seleted by the user)</param>
        /// <param name="rootNode">True if the node is a root node</param>
        public ContainerNode(string fullPathName, string name, Image icon, bool isLibrary = false, bool isLocked = false, bool rootNode = false)
        {
            m_fullPathName = fullPathName;
            m_name = name;
            m_icon = icon;
            IsLibrary = isLibrary;
            IsLocked = isLocked;
            IsRootNode = rootNode;
        }

        string m_fullPathName;
        string m_name;
        Image m_icon;
    }
}
