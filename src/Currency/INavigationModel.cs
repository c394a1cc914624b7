/*
 * Models a node tree from Root, with a load request, a ContentLoaded notice, child listing and
 * child creation.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.DataManagement.Addin.UI.Currency
{
    public interface INavigationModel
    {
        INode Root { get; }

        void StartLoadingContent(INode parent);

        event EventHandler ContentLoaded;

        IEnumerable<INode> RetrieveContent(INode parent);

        INode CreateNode(INode parent, string name, bool isLibrary);
    }
}
