using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.ProjectDOM;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The Help tab (FormHelp), shown for the nodes whose VisibleTabs include Help. For the selected
    /// element it finds the help: for a task no class claims (a ParametrizedTaskElement) the
    /// HelpUrl of its task class (AssemblyBrowser.GetTaskHelpUrl), else the first [Help] of the
    /// element's class or of the nearest base class that has one. A URL is shown as it is. A
    /// content id is looked up with the MsdnHelpSource setting: Internet asks the MSDN content
    /// service through Tools.MtpsService (on a worker thread: it has no timeout of its own and
    /// retries IO errors) and shows the page it caches; Local (Help 2) does not exist on these
    /// machines, and the tab says so. When nothing is found or the service fails, the tab says
    /// that no help is available. A result that arrives after another element was selected is
    /// dropped; one fetch runs at a time, and a request overtaken before its turn is not sent.
    /// The Help menu's first command brings the tab to the front (F1).
    /// </summary>
    public partial class FormMain
    {
        #region Constants

        /// <summary>
        /// The locale the help documents are asked for in (the program speaks English).
        /// </summary>
        internal const string cHelpLocale = "en-us";

        private const string cHelpDescriptionFormat = "{0} ({1})";
        private const string cHelpLoadingFormat = "Loading the help for {0} from the MSDN content service...";
        private const string cHelpPageFormat = "Help for {0}";
        private const string cHelpUrlFormat = "Help for {0}: {1}";
        private const string cHelpNoneFormat = "No help is available for {0}.";
        private const string cHelpLocalUnavailableFormat =
            "The help for {0} comes from the local MSDN library (Help 2), which is not available on this machine. " +
            "Choose Internet as the MSDN help source in Tools > Options to get it from the MSDN content service.";

        #endregion

        #region Fields

        private FormHelp _formHelp;
        private ToolStripMenuItem helpTabToolStripMenuItem;

        /// <summary>
        /// The help request of the selected element, while it is being fetched and after; results
        /// of any other request are dropped. Set on the UI thread, read by the worker.
        /// </summary>
        private volatile HelpRequest _helpRequest;

        /// <summary>
        /// One fetch at a time (Tools.MtpsService's cache is a plain list shared by all instances).
        /// </summary>
        private static readonly object _helpFetchLock = new object();

        #endregion

        #region Properties

        internal FormHelp HelpPane
        {
            get { return _formHelp; }
        }

        #endregion

        #region Extension points

        partial void InitializeHelp()
        {
            _formHelp = new FormHelp();
            RegisterPane(_formHelp, DockState.Document);

            helpTabToolStripMenuItem = new ToolStripMenuItem("&Help on Selected Element", null, HelpTabToolStripMenuItem_Click);
            helpTabToolStripMenuItem.Name = "helpTabToolStripMenuItem";
            helpTabToolStripMenuItem.ShortcutKeys = Keys.F1;
            helpTabToolStripMenuItem.Enabled = false;
            helpToolStripMenuItem.DropDownItems.Insert(0, helpTabToolStripMenuItem);
        }

        partial void UpdateHelpTab(bool visible, BaseElement element)
        {
            SetDocumentVisible(_formHelp, visible);
            helpTabToolStripMenuItem.Enabled = visible && element != null;
            if (!visible || element == null)
            {
                _helpRequest = null;
                _formHelp.Clear();
                return;
            }

            // The same element again (the tree was rebuilt around it) keeps what the tab shows,
            // unless the help source changed since.
            MsdnHelpSource source = Settings.MsdnHelpSource;
            HelpRequest current = _helpRequest;
            if (current != null && current.Element == element && current.Source == source)
            {
                return;
            }
            ShowHelp(element, source);
        }

        #endregion

        #region Finding and showing the help

        private void ShowHelp(BaseElement element, MsdnHelpSource source)
        {
            string id;
            string url;
            GetHelpTopic(element, out id, out url);
            string description = DescribeForHelp(element);
            HelpRequest request = new HelpRequest(element, source, id, GetHelpVersion(), description);
            _helpRequest = request;

            if (!String.IsNullOrEmpty(url))
            {
                // An address needs no help source; the browser fetches it.
                try
                {
                    _formHelp.ShowUrl(element, url, String.Format(cHelpUrlFormat, description, url));
                }
                catch (ArgumentException e)
                {
                    Logger.TraceEvent(TraceEventType.Warning, e.Message);
                    ShowNoHelp(request);
                }
                return;
            }
            if (String.IsNullOrEmpty(id))
            {
                ShowNoHelp(request);
                return;
            }
            if (source == MsdnHelpSource.Local)
            {
                _formHelp.ShowMessage(element, HelpTabState.SourceUnavailable, String.Format(cHelpLocalUnavailableFormat, description));
                return;
            }

            _formHelp.ShowMessage(element, HelpTabState.Loading, String.Format(cHelpLoadingFormat, description));
            ThreadPool.QueueUserWorkItem(FetchHelp, request);
        }

        /// <summary>
        /// On a worker thread: fetches the page unless another element was selected meanwhile, and
        /// hands the result to the UI thread.
        /// </summary>
        private void FetchHelp(object state)
        {
            HelpRequest request = (HelpRequest)state;
            lock (_helpFetchLock)
            {
                if (request != _helpRequest)
                {
                    return;
                }
                string path;
                try
                {
                    path = new Tools.MtpsService().GetContent(request.Id, cHelpLocale, request.Version);
                }
                catch (Exception e)
                {
                    // GetContent creates its client outside its own catch: a missing or broken
                    // endpoint configuration ends up here.
                    Logger.TraceEvent(TraceEventType.Warning, "The help " + request.Id + " could not be fetched.", e);
                    path = String.Empty;
                }
                // Posted inside the lock, so results reach the UI thread in the order fetched.
                try
                {
                    BeginInvoke(new Action<HelpRequest, string>(ShowFetchedHelp), request, path);
                }
                catch (Exception)
                {
                    // The window is gone.
                }
            }
        }

        private void ShowFetchedHelp(HelpRequest request, string path)
        {
            if (IsDisposed || request != _helpRequest)
            {
                return;
            }
            if (String.IsNullOrEmpty(path) || !File.Exists(path))
            {
                ShowNoHelp(request);
                return;
            }
            _formHelp.ShowPage(request.Element, path, String.Format(cHelpPageFormat, request.Description));
        }

        private void ShowNoHelp(HelpRequest request)
        {
            _formHelp.ShowMessage(request.Element, HelpTabState.NoHelp, String.Format(cHelpNoneFormat, request.Description));
        }

        /// <summary>
        /// The help of an element: the HelpUrl of the task class of a task that no class claims,
        /// else the first [Help] found from the element's class down to BaseElement (a class's own
        /// [Help] comes before an inherited one). Either out value may be empty.
        /// </summary>
        internal static void GetHelpTopic(BaseElement element, out string id, out string url)
        {
            id = String.Empty;
            url = String.Empty;

            ParametrizedTaskElement task = element as ParametrizedTaskElement;
            if (task != null)
            {
                url = GetTaskHelpUrl(task);
                if (!String.IsNullOrEmpty(url))
                {
                    return;
                }
            }

            for (Type type = element.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (HelpAttribute help in type.GetCustomAttributes(typeof(HelpAttribute), false))
                {
                    if (!String.IsNullOrEmpty(help.Url))
                    {
                        url = help.Url;
                        return;
                    }
                    if (!String.IsNullOrEmpty(help.ID))
                    {
                        id = help.ID;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The HelpUrl (MSBuild.ExtensionPack.HelpUrlAttribute) of the task class, looked up in the
        /// assembly ParametrizedTaskElement finds its parameters in (the UsingTask's, else the
        /// MSBuild tasks assembly of the project's tools version). "" when there is none, or for a
        /// task made by a task factory.
        /// </summary>
        private static string GetTaskHelpUrl(ParametrizedTaskElement task)
        {
            try
            {
                string taskName;
                return task.LoadTaskAssembly(out taskName) ? AssemblyBrowserProxy.AssemblyBrowser.GetTaskHelpUrl(taskName) ?? String.Empty : String.Empty;
            }
            catch (Exception e)
            {
                // GetTaskHelpUrl lets a failure to read the assembly's types through.
                Logger.TraceEvent(TraceEventType.Warning, "The help address of the task " + task.Name + " could not be read: " + e.Message);
                return String.Empty;
            }
        }

        /// <summary>
        /// The MSDN documentation version of the project's schema version (the MSBuild the task
        /// editors are chosen for): VS.80 for .NET 2.0 up to VS.110 for .NET 4.5.
        /// </summary>
        internal static string GetHelpVersion()
        {
            SchemaVersion schemaVersion = SchemaVersion.Framework40;
            try
            {
                if (Project.BuildConfiguration != null)
                {
                    schemaVersion = Project.BuildConfiguration.SchemaVersion;
                }
            }
            catch (Exception)
            {
                // No project: the default.
            }
            switch (schemaVersion)
            {
                case SchemaVersion.Framework20:
                    return "VS.80";
                case SchemaVersion.Framework35:
                    return "VS.90";
                case SchemaVersion.Framework45:
                    return "VS.110";
                default:
                    return "VS.100";
            }
        }

        /// <summary>
        /// How the tab names an element: its caption, with its kind unless the caption is the kind
        /// or already says more in brackets (an item's "Name (Include)").
        /// </summary>
        internal static string DescribeForHelp(BaseElement element)
        {
            string name;
            try
            {
                name = element.GetShortName();
            }
            catch (Exception)
            {
                name = null;
            }
            string kind = element.ElementType.ToString();
            if (String.IsNullOrEmpty(name))
            {
                return kind;
            }
            if (String.Equals(name, kind, StringComparison.OrdinalIgnoreCase) || name.IndexOf('(') >= 0)
            {
                return name;
            }
            return String.Format(cHelpDescriptionFormat, name, kind);
        }

        #endregion

        #region Commands

        private void HelpTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_formHelp.DockPanel != null && !_formHelp.IsHidden)
            {
                ShowPane(_formHelp);
            }
        }

        #endregion

        /// <summary>
        /// The help asked for one selected element.
        /// </summary>
        private sealed class HelpRequest
        {
            public readonly BaseElement Element;
            public readonly MsdnHelpSource Source;
            public readonly string Id;
            public readonly string Version;
            public readonly string Description;

            public HelpRequest(BaseElement element, MsdnHelpSource source, string id, string version, string description)
            {
                Element = element;
                Source = source;
                Id = id;
                Version = version;
                Description = description;
            }
        }
    }
}
