// A host's part: preferences with in-memory storage, a folder model over a local folder, and a
// form whose one button sets the help handler, browses for a folder and shows the check-in dialog.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.DataManagement.Addin.UI;
using Autodesk.DataManagement.Addin.UI.Currency;
using Autodesk.DataManagement.Addin.UI.View.Controls;
using Autodesk.DataManagement.Addin.UI.ViewModel.Controls;

namespace HostExample
{
    /// <summary>
    /// Entry point of the example: it installs the preferences, builds the folder model, then runs
    /// a form whose button bar holds the single check-in option.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// WinForms, and the WPF dialogs that the library shows, both need the main thread to be a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // This is assigned before any library control is created, so library code that reads
            // ApplicationPreferences.Instance finds these in-memory preferences rather than the
            // defaults.
            ApplicationPreferences.Instance = new InMemoryPreferences();
            // The root is the first command-line argument, or the working directory if there is
            // none. GetFullPath turns "." into an absolute path, so the root node gets a real
            // folder name rather than ".".
            var model = new LocalFolderModel(Path.GetFullPath(args.Length > 0 ? args[0] : "."));

            // The bar treats OnClicked's return value as keep-open: the tests show that false
            // closes the host form. CheckIn always returns true, so the form stays open.
            var checkIn = new SelectDialogButtonOption
            {
                Text = "Check In...",
                Tooltip = "Pick a folder, then choose the check-in options",
                OnClicked = option => CheckIn(model)
            };
            var bar = new SelectDialogButtonbarControl { Dock = DockStyle.Top };
            // The bar builds its buttons from the view model set as its DataContext, one button
            // per option in the collection.
            bar.DataContext = new SelectDialogButtonbarControlViewModel(
                new ObservableCollection<SelectDialogButtonOption> { checkIn });

            var form = new Form { Text = "Host example", ClientSize = new Size(320, 120) };
            form.Controls.Add(bar);
            // Run blocks until the form is closed, and closing the form ends the program.
            Application.Run(form);
        }

        /// <summary>
        /// Browsing comes first. Because &amp;&amp; short-circuits, the check-in dialog opens only
        /// when a folder was picked. The result is printed only if both dialogs return true, and a
        /// cancel in either is ignored.
        /// </summary>
        static bool CheckIn(INavigationModel model)
        {
            string path;
            CheckInOptions options;
            // The help provider is WPF, like the dialogs: it is set where they are shown.
            UIServices.HelpHandler = (sender, keyword) => Console.WriteLine("Help: " + keyword);
            if (UIServices.BrowseFolder(model, out path) && UIServices.ShowCheckinDialog(out options))
            {
                Console.WriteLine("{0}: keep checked out {1}, close and delete {2}, visualization {3}, comment \"{4}\"",
                    path, options.KeepFilesCheckedOut, options.CloseAndDeleteWorkingCopies,
                    options.CreateVisualizationAttachment, options.Comment);
            }

            return true;
        }
    }

    class InMemoryPreferences : IApplicationPreferences, IPersistentStorage
    {
        /// <summary>
        /// Keys have the form category + "/" + name, for example
        /// "CheckinDialog/KeepFilesCheckedOut".
        /// </summary>
        readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        public string DialogTitle { get { return "Host example"; } }
        public string HelpNamespace { get { return null; } }
        /// <summary>
        /// This returns the object itself, so the preferences and their storage share one
        /// dictionary.
        /// </summary>
        public IPersistentStorage PersistentStorage { get { return this; } }
        public Font AppFont { get { return null; } }

        public void Set(string categoryName, string prefName, object prefValue)
        {
            m_values[categoryName + "/" + prefName] = prefValue;
        }

        public bool Get(string categoryName, string prefName, bool defaultValue) { return Get<bool>(categoryName, prefName, defaultValue); }
        public int Get(string categoryName, string prefName, int defaultValue) { return Get<int>(categoryName, prefName, defaultValue); }
        public string Get(string categoryName, string prefName, string defaultValue) { return Get<string>(categoryName, prefName, defaultValue); }

        T Get<T>(string categoryName, string prefName, T defaultValue)
        {
            object value;
            // A missing key gives defaultValue. A stored value of another type throws
            // InvalidCastException on the unboxing cast, for example an int stored and then read
            // as bool.
            return m_values.TryGetValue(categoryName + "/" + prefName, out value) ? (T)value : defaultValue;
        }
    }

    class LocalFolderModel : INavigationModel
    {
        public LocalFolderModel(string rootPath)
        {
            // A trailing separator is trimmed first, because Path.GetFileName of "C:\work\" gives
            // an empty name, while "C:\work" gives "work".
            Root = new ContainerNode(rootPath, Path.GetFileName(rootPath.TrimEnd(Path.DirectorySeparatorChar)), null, rootNode: true);
        }

        public INode Root { get; private set; }

        public event EventHandler ContentLoaded;

        public void StartLoadingContent(INode parent)
        {
            // Nothing is loaded here. The event fires synchronously, and the caller then reads the
            // children through RetrieveContent.
            ContentLoaded?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerable<INode> RetrieveContent(INode parent)
        {
            // Only subfolders are listed, not files. Sorting full paths that share one parent
            // sorts the children by name, and ToList reads the directory once, at call time.
            return Directory.GetDirectories(parent.FullPathName).OrderBy(d => d)
                .Select(d => new ContainerNode(d, Path.GetFileName(d), null)).ToList<INode>();
        }

        public INode CreateNode(INode parent, string name, bool isLibrary)
        {
            // CreateDirectory does not fail when the folder already exists, so a duplicate name
            // yields a node for the existing folder.
            string path = Directory.CreateDirectory(Path.Combine(parent.FullPathName, name)).FullName;
            return new ContainerNode(path, name, null, isLibrary);
        }
    }
}
