/*
 * Launches or cancels a text search, reports whether one runs, and raises start and completion
 * events.
 */
using System;

namespace Autodesk.DataManagement.Addin.UI.Currency
{
    public interface ISearchProvider
    {
        event EventHandler SearchStarted;
        event EventHandler SearchCompleted;

        void Launch(string searchText);
        void Cancel();
        bool IsSearching { get; }
    }
}
