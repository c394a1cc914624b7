using System;
using System.Collections.Generic;

namespace Autodesk.DataManagement.Addin.UI.ViewModel
{
    /// <summary>
    /// Search propeties item
    /// </summary>
    public interface ISearchOptionItem
    {
        /// <summary>
        /// SearchControlViewModel matches this, ignoring case, against the keyword text before its
        /// first colon.
        /// </summary>
        String DisplayName { get; set; }
        String SystemName { get; set; }
        String Keyword { get; set; }
        SearchOptionGroup SearchGroup { get; set; }
    }

    /// <summary>
    /// List of Search properties item
    /// </summary>
    public interface ISearchOptionItemCollection
    {
        /// <summary>
        /// The members take and return the concrete SearchOptionItem, not this interface.
        /// </summary>
        void Add(SearchOptionItem item);
        void Remove(SearchOptionItem item);
        List<SearchOptionItem> GetItems();
    }
}
