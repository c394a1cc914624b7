/*
 * Attaches shared dialog behaviour to a WPF window: F1 help, the host font, and window size and
 * position restored from and saved to the preferences' persistent storage. The constructor hooks
 * SourceInitialized to ApplySettings and Closing to SaveSettings, so settings load before the
 * window appears and are stored as it closes. Values are keyed by the window's Uid, so windows
 * that share a Uid share one stored placement.
 */
using System.Windows;
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace Autodesk.DataManagement.Addin.UI
{
    public class CommonDialogBehaviorsAdaptor 
    {
        /// <summary>
        /// The window's event handlers hold this adaptor, so callers can construct it without
        /// keeping a reference, and it lives as long as the window.
        /// </summary>
        public CommonDialogBehaviorsAdaptor (Window win)
        {
            m_win = win;
            HelpProvider.RegisterHelpHandler(m_win);

            m_win.SourceInitialized += (object sender, EventArgs e) =>
            {
                ApplySettings();
            };

            m_win.Closing += (object sender, CancelEventArgs e) =>
            {
                SaveSettings();
            };
        }

        protected bool HasPersistentStorage()
        {
            return ApplicationPreferences.Instance.PersistentStorage != null;
        }

        public virtual void ApplySettings()
        {
            // The font is applied even when there is no persistent storage, because it comes from
            // the preferences object itself.
            if (ApplicationPreferences.Instance.AppFont != null)
            {
                // read font from persistent storage or AppPrefs                
                SetFont(ApplicationPreferences.Instance.AppFont);
            }

            if (!HasPersistentStorage())
            {
                return;
            }

            if (m_win.ResizeMode != ResizeMode.NoResize)
            {
                // read size from persistent storage
                m_win.SizeToContent = SizeToContent.Manual;
                // Manual sizing stops content sizing from overriding the stored size. A stored 0,
                // also the default when nothing was saved, leaves that dimension as the window
                // declared it.
                int width = ApplicationPreferences.Instance.PersistentStorage.Get(m_win.Uid, "WindowSizeWidth", 0);
                int height = ApplicationPreferences.Instance.PersistentStorage.Get(m_win.Uid, "WindowSizeHeight", 0);

                if (width > 0)
                {
                    m_win.Width = width;
                }

                if (height > 0)
                {
                    m_win.Height = height;
                }
            }

            // read position
            int x = ApplicationPreferences.Instance.PersistentStorage.Get(m_win.Uid, "WindowPositionX", (int)m_win.Left);
            // When nothing is stored, the window's current Left and Top are the fallback values.
            int y = ApplicationPreferences.Instance.PersistentStorage.Get(m_win.Uid, "WindowPositionY", (int)m_win.Top);

            // A position left of or above the virtual screen (a dialog closed while minimized, or a
            // monitor removed) is centred like one beyond it.
            if (x < SystemParameters.VirtualScreenLeft || y < SystemParameters.VirtualScreenTop
                || SystemParameters.VirtualScreenWidth <= x || SystemParameters.VirtualScreenHeight <= y)
            {
                m_win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            else
            {
                m_win.WindowStartupLocation = WindowStartupLocation.Manual;
                m_win.Left = x;
                m_win.Top = y;
            }       
        }

        /// <summary>
        /// Sizes are written only for resizable windows, matching ApplySettings. Values are
        /// truncated to whole units, so a width of 412.7 is stored as 412.
        /// </summary>
        public virtual void SaveSettings()
        {
            if (!HasPersistentStorage())
            {
                return;
            }

            if (m_win.ResizeMode != ResizeMode.NoResize)
            {
                ApplicationPreferences.Instance.PersistentStorage.Set(m_win.Uid, "WindowSizeWidth", (int)m_win.Width);
                ApplicationPreferences.Instance.PersistentStorage.Set(m_win.Uid, "WindowSizeHeight", (int)m_win.Height);
            }
            
            ApplicationPreferences.Instance.PersistentStorage.Set(m_win.Uid, "WindowPositionX", (int)m_win.Left);
            ApplicationPreferences.Instance.PersistentStorage.Set(m_win.Uid, "WindowPositionY", (int)m_win.Top);
        }

        private void SetFont(System.Drawing.Font font)
        {
            m_win.FontFamily = new FontFamily(font.Name);
            m_win.FontWeight = font.Bold ? FontWeights.Bold : FontWeights.Regular;
            m_win.FontStyle = font.Italic ? FontStyles.Italic : FontStyles.Normal;
            m_win.FontSize = GetFontSizeInDIP(font);
        }

        private double GetFontSizeInDIP(System.Drawing.Font font)
        {
            // Converts points to device-independent units of 1/96 inch: a 9 pt font becomes 96 × 9
            // / 72 = 12.
            return 96f * font.Size / 72f;
        }

        private Window m_win;
    }
}
