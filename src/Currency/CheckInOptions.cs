/*
 * Carries the user's check-in choices as a plain settings object that XmlSerializer can write and
 * read.
 */
using System.Xml.Serialization;

namespace Autodesk.DataManagement.Addin.UI.Currency
{
    public class CheckInOptions
    {
        public bool KeepFilesCheckedOut { get; set; }
        public bool CloseAndDeleteWorkingCopies { get; set; }

        /// <summary>
        /// XmlIgnore keeps this flag out of serialized settings, so after reading it stays false,
        /// as the constructor sets it.
        /// </summary>
        [XmlIgnore]
        public bool ReleaseOwnerhsipOnCheckIn { get; set; }
        public string Comment { get; set; }
        public bool CreateVisualizationAttachment { get; set; }

        public CheckInOptions()
        {
            KeepFilesCheckedOut = false;
            CloseAndDeleteWorkingCopies = false;
            ReleaseOwnerhsipOnCheckIn = false;
            // Comment starts empty rather than null.
            Comment = string.Empty;
            CreateVisualizationAttachment = false;
        }
    }
}
