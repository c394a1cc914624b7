/*
 * Immutable record of a saved search: a folder name and its creation time, both fixed by the
 * constructor.
 */
using System;

namespace Autodesk.DataManagement.Addin.UI.ViewModel.Controls
{
    public class SaveSearch
    {
        public string FolderName { get;}

        public DateTime CreateDate { get; }
        public SaveSearch(string FolderName, DateTime CreateDate)
        {
            this.FolderName = FolderName;
            this.CreateDate = CreateDate;
        }
    }
}
