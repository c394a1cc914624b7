/*
 * Holds one process-wide preferences object that dialogs read for their title, help namespace,
 * storage and font. Until a host assigns one, a built-in default is created on the first read.
 */
using Autodesk.DataManagement.Addin.UI.Currency;
using System.Drawing;

namespace Autodesk.DataManagement.Addin.UI
{
    public class ApplicationPreferences
    {
        private static IApplicationPreferences m_instance;
        public static IApplicationPreferences Instance
        {
            get
            {
                if (m_instance == null)
                {
                    // Setting Instance to null makes the next read create a fresh default.
                    m_instance = new DefaultAppPreferences();
                }

                return m_instance;
            }

            set
            {
                m_instance = value;
            }
        }

        private class DefaultAppPreferences : IApplicationPreferences
        {
            public string DialogTitle { get { return Resource.IDS_DEFAULT_APPLICATION_NAME; } }
            public string HelpNamespace { get { return null; } }
            /// <summary>
            /// The default has no storage and no font, so CommonDialogBehaviorsAdaptor neither
            /// restores nor saves window placement with it.
            /// </summary>
            public IPersistentStorage PersistentStorage { get { return null; } }
            public Font AppFont { get { return null; } }
        }
    }
}
