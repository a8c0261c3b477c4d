using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.Configuration;
using BuildSidekick.Controls;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Tools;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The main window. It loads the settings, reads the licence mode, hosts the panes in a
    /// DockPanel (the project tree on the left, Properties, Raw XML, Item list and Help as document
    /// tabs chosen per selected node by VisibleTabs, Project Output at the bottom), opens
    /// ProjectForOpening, and carries the file, view and external-editor commands.
    ///
    /// Other parts of the window live in their own partial files and hook in through the partial
    /// methods declared below (InitializeEditing … InitializeUpdates run at the end of the
    /// constructor, when the menus and panes exist). A part that adds a pane registers it with
    /// RegisterPane before the window loads; the window shows it and restores its place from the
    /// saved layout (panes are matched by type name).
    /// </summary>
    public partial class FormMain : Form
    {
        #region Constants

        private const int cMaxRecentProjects = 10;
        private const string cUntitledProject = "Untitled";
        private const string cDirtyMark = "*";
        private const string cProjectFilter =
            "MSBuild projects (*.proj;*.csproj;*.vbproj;*.vcxproj;*.targets;*.props)|*.proj;*.csproj;*.vbproj;*.vcxproj;*.targets;*.props|" +
            "Visual Studio solutions (*.sln)|*.sln|All files (*.*)|*.*";
        private const string cSaveProjectFilter =
            "MSBuild projects (*.proj;*.csproj;*.vbproj;*.vcxproj;*.targets;*.props)|*.proj;*.csproj;*.vbproj;*.vcxproj;*.targets;*.props|All files (*.*)|*.*";
        private const string cLicenseFilter = "Licence files (*.xml;*.lic)|*.xml;*.lic|All files (*.*)|*.*";
        private const string cLicenseNode = "//License";

        private const string cTitleTrialFormat = "{0} - Trial: {1} day(s) left";
        private const string cTitleRegisteredFormat = "{0} - Registered to {1}";
        private const string cTitleProjectFormat = "{0}{1} - {2}";

        private const string cMessageEvaluationEnded =
            "The evaluation period of {0} has ended.\r\n\r\nDo you want to register it with a licence file now?";
        private const string cMessageLicenseStored =
            "The licence has been stored. It takes effect the next time {0} starts.";
        private const string cMessageNotALicense = "The file {0} holds no licence.";
        private const string cMessageLicenseNotRead = "The licence file could not be read.";
        private const string cMessageSaveChanges = "The project {0} has unsaved changes.\r\n\r\nSave them?";
        private const string cMessageSaveFailed = "The project could not be saved.";
        private const string cMessageRspNotSaved = "The build settings (.rsp) of the project could not be saved.";
        private const string cMessageSettingsNotLoaded = "The settings could not be loaded; the defaults are used.";
        private const string cMessageSettingsNotSaved = "The settings could not be saved.";
        private const string cMessageProjectLoadFailed = "The project could not be loaded.";
        private const string cMessageFileNotFound = "The file {0} does not exist.";
        private const string cMessageNotFound = "{0} \"{1}\" was not found in the project.";
        private const string cMessageEditorNotStarted = "{0} could not be started.";
        private const string cMessageNoExternalEditors = "(no external editors configured)";
        private const string cMenuExternalEditorFormat = "Open in {0}";
        private const string cMenuRecentProjectFormat = "&{0} {1}";

        #endregion

        #region Fields

        private string _projectForOpening;
        private bool _blocked;
        private string _licenceTitle;
        private bool _suppressSelectionEvents;
        private bool _refreshPending;
        private BaseElement _rawXmlElement;

        private FormProjectTree _formProjectTree;
        private FormProjectOutput _formProjectOutput;
        private FormProperties _formProperties;
        private FormRawXml _formRawXml;
        private FormItemList _formItemList;

        /// <summary>
        /// Every pane of the window with the place it takes when no saved layout names it.
        /// </summary>
        private readonly List<KeyValuePair<DockContent, DockState>> _panes = new List<KeyValuePair<DockContent, DockState>>();

        /// <summary>
        /// The Tools menu entries made for the external editors (rebuilt each time the menu opens).
        /// </summary>
        private readonly List<ToolStripItem> _externalEditorItems = new List<ToolStripItem>();

        #endregion

        #region Extension points (implemented in the other partial files)

        partial void InitializeEditing();
        partial void InitializeOptions();
        partial void InitializeBuild();
        partial void InitializeDebugger();
        partial void InitializeHelp();
        partial void InitializeUpdates();

        /// <summary>
        /// After the window has loaded, when the licence allows work (not in Blocked mode).
        /// </summary>
        partial void OnStarted();

        /// <summary>
        /// After the selection changed and the panes show the element (null for a category node or
        /// no selection).
        /// </summary>
        partial void OnElementSelected(BaseElement element);

        /// <summary>
        /// After a project was opened or created and the tree shows it.
        /// </summary>
        partial void OnProjectOpened();

        /// <summary>
        /// Before the open project is closed (its changes are saved or discarded by then).
        /// </summary>
        partial void OnProjectClosing();

        /// <summary>
        /// While the window closes, after the unsaved changes were dealt with; set e.Cancel to keep
        /// it open.
        /// </summary>
        partial void OnFormClosingExtra(FormClosingEventArgs e);

        /// <summary>
        /// Shows or hides the Help tab for the selected element (VisibleTabs.Help).
        /// </summary>
        partial void UpdateHelpTab(bool visible, BaseElement element);

        // A partial method takes one implementation; a second part that needs the same moment
        // subscribes to the matching event in its Initialize… method. Each event is raised right
        // after its partial method.

        private event EventHandler Started;
        private event EventHandler<ElementEventArgs> ElementSelected;
        private event EventHandler ProjectOpened;
        private event EventHandler ProjectClosing;

        private void RaiseStarted()
        {
            OnStarted();
            if (Started != null)
            {
                Started(this, EventArgs.Empty);
            }
        }

        private void RaiseElementSelected(BaseElement element)
        {
            OnElementSelected(element);
            if (ElementSelected != null)
            {
                ElementSelected(this, new ElementEventArgs(element));
            }
        }

        private void RaiseProjectOpened()
        {
            OnProjectOpened();
            if (ProjectOpened != null)
            {
                ProjectOpened(this, EventArgs.Empty);
            }
        }

        private void RaiseProjectClosing()
        {
            OnProjectClosing();
            if (ProjectClosing != null)
            {
                ProjectClosing(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Constructor

        public FormMain()
        {
            InitializeComponent();
            Icon = Core.Properties.Resources.AppIcon;
            Text = FormUpdate.ProductName;

            CreatePanes();
            LoadSettings();

            InitializeEditing();
            InitializeOptions();
            InitializeBuild();
            InitializeDebugger();
            InitializeHelp();
            InitializeUpdates();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The project (or solution) to open once the window has loaded.
        /// </summary>
        public string ProjectForOpening
        {
            get { return _projectForOpening; }
            set { _projectForOpening = value; }
        }

        #region Parts of the window (for the other partial files and for tests)

        internal DockPanel MainDockPanel
        {
            get { return dockPanel; }
        }

        internal FormProjectTree ProjectTreePane
        {
            get { return _formProjectTree; }
        }

        internal FormProjectOutput ProjectOutputPane
        {
            get { return _formProjectOutput; }
        }

        internal FormProperties PropertiesPane
        {
            get { return _formProperties; }
        }

        internal FormRawXml RawXmlPane
        {
            get { return _formRawXml; }
        }

        internal FormItemList ItemListPane
        {
            get { return _formItemList; }
        }

        internal ToolStripMenuItem RecentProjectsMenu
        {
            get { return recentProjectsToolStripMenuItem; }
        }

        internal ToolStripMenuItem ToolsMenu
        {
            get { return toolsToolStripMenuItem; }
        }

        #endregion

        private static ApplicationConfiguration Settings
        {
            get { return BuildSidekickConfiguration.Instance.ApplicationConfiguration; }
        }

        internal ProjectTreeView ProjectTree
        {
            get { return _formProjectTree.ProjectTree; }
        }

        private static bool ProjectOpen
        {
            get { return Project.Loaded && Project.ProjectElement != null; }
        }

        /// <summary>
        /// The file of the open project; null for a new project not saved yet.
        /// </summary>
        private static string ProjectPath
        {
            get
            {
                if (!ProjectOpen || String.IsNullOrEmpty(Project.ProjectElement.MSBuildProjectFullPath))
                {
                    return null;
                }
                return Project.ProjectElement.MSBuildProjectFullPath;
            }
        }

        private static string ProjectDisplayName
        {
            get
            {
                string path = ProjectPath;
                return path == null ? cUntitledProject : Path.GetFileName(path);
            }
        }

        #endregion

        #region Start-up and shut-down

        private void CreatePanes()
        {
            _formProjectTree = new FormProjectTree();
            _formProjectOutput = new FormProjectOutput();
            _formProperties = new FormProperties();
            _formRawXml = new FormRawXml();
            _formItemList = new FormItemList();

            ProjectTree.BeforeSelect += ProjectTree_BeforeSelect;
            ProjectTree.AfterSelect += ProjectTree_AfterSelect;
            ProjectTree.ElementModified += ProjectTree_ElementModified;
            ProjectTree.ValidationFailed += ProjectTree_ValidationFailed;
            _formProjectOutput.MessageActivated += FormProjectOutput_MessageActivated;
            _formProperties.JumpToElement += FormProperties_JumpToElement;
            _formRawXml.UpdateElement += FormRawXml_UpdateElement;
            _formRawXml.LogMessages += FormRawXml_LogMessages;
            _formItemList.ElementActivated += FormItemList_ElementActivated;

            RegisterPane(_formProjectTree, DockState.DockLeft);
            RegisterPane(_formProperties, DockState.Document);
            RegisterPane(_formItemList, DockState.Document);
            RegisterPane(_formRawXml, DockState.Document);
            RegisterPane(_formProjectOutput, DockState.DockBottom);
        }

        /// <summary>
        /// Adds a pane to the window. Call it before the window loads (in an Initialize… method);
        /// the pane is then shown at its saved place, or at defaultState.
        /// </summary>
        private void RegisterPane(DockContent pane, DockState defaultState)
        {
            _panes.Add(new KeyValuePair<DockContent, DockState>(pane, defaultState));
        }

        private void LoadSettings()
        {
            try
            {
                BuildSidekickConfiguration.Load();
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Error, e.ToString());
                AddMessages(new LogMessage[] { new LogMessage(LogViewSeverity.Error, cMessageSettingsNotLoaded, e, null, null) });
            }
            AddMessages(BuildSidekickConfiguration.Messages);
            UpdateRecentProjectsMenu();
        }

        protected override void OnLoad(EventArgs e)
        {
            RestoreLayout();
            SetRawXmlFont();
            ApplyVisibleTabs(VisibleTabs.Properties | VisibleTabs.RawXml, null);
            // Filled now, so that the Tools menu has entries (and opens) even when nothing else
            // is in it; it is rebuilt each time it opens.
            UpdateExternalEditorsMenu();
            UpdateCommands();

            base.OnLoad(e);

            // Read once the window exists; the getter waits for the licence check that
            // Program.Main started.
            AppMode appMode = Program.AppMode;
            if (appMode == AppMode.Blocked)
            {
                _blocked = true;
                Text = FormUpdate.ProductName;
                OfferRegistration();
                BeginInvoke(new MethodInvoker(Close));
                return;
            }

            _licenceTitle = GetLicenceTitle(appMode);
            UpdateTitle();

            if (!String.IsNullOrEmpty(_projectForOpening))
            {
                OpenProject(_projectForOpening);
            }

            RaiseStarted();
        }

        private string GetLicenceTitle(AppMode appMode)
        {
            if (appMode == AppMode.Registered)
            {
                string user = RegisterationInfo.GetRegisteredUserName();
                string company = RegisterationInfo.GetRegisteredUserCompany();
                string registeredTo = String.IsNullOrEmpty(company) ? user : String.Format("{0}, {1}", user, company);
                return String.Format(cTitleRegisteredFormat, FormUpdate.ProductName, registeredTo);
            }
            return String.Format(cTitleTrialFormat, FormUpdate.ProductName, Program.GetDaysLeft());
        }

        /// <summary>
        /// Blocked mode: says that the evaluation has ended and offers to store a licence file.
        /// </summary>
        private void OfferRegistration()
        {
            if (MessageBoxUtils.ShowYesNoConfirmationMessage(this, String.Format(cMessageEvaluationEnded, FormUpdate.ProductName)) == DialogResult.Yes)
            {
                RegisterLicenseFile();
            }
        }

        /// <summary>
        /// Lets the user choose a licence file and stores it in the settings
        /// (SaveLicenseFromXml). The licence is checked at the next start.
        /// </summary>
        private bool RegisterLicenseFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = cLicenseFilter;
                dialog.Title = "Register " + FormUpdate.ProductName;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                return RegisterLicenseFile(dialog.FileName);
            }
        }

        private bool RegisterLicenseFile(string fileName)
        {
            XmlDocument license = new XmlDocument();
            license.XmlResolver = null;
            try
            {
                license.Load(fileName);
            }
            catch (Exception e)
            {
                MessageBoxUtils.ShowErrorMessage(this, cMessageLicenseNotRead, e);
                return false;
            }
            if (license.SelectSingleNode(cLicenseNode) == null)
            {
                MessageBoxUtils.ShowErrorMessage(this, String.Format(cMessageNotALicense, fileName));
                return false;
            }
            BuildSidekickConfiguration.SaveLicenseFromXml(license);
            MessageBoxUtils.ShowInfoMessage(String.Format(cMessageLicenseStored, FormUpdate.ProductName));
            return true;
        }

        private void SetRawXmlFont()
        {
            try
            {
                _formRawXml.RawXmlFont = Settings.RawXmlFont;
            }
            catch (ArgumentException e)
            {
                // A font size of 0 or less in the settings; the editor keeps its own font.
                Logger.TraceEvent(TraceEventType.Warning, e.Message);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel || _blocked)
            {
                return;
            }

            if (!ConfirmSaveChanges())
            {
                e.Cancel = true;
                return;
            }

            OnFormClosingExtra(e);
            if (e.Cancel)
            {
                return;
            }

            if (ProjectOpen)
            {
                SaveRsp(false);
                RaiseProjectClosing();
            }

            SaveLayout();
            SaveSettings();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The nodes stop listening to the elements, which may outlive the window.
            _suppressSelectionEvents = true;
            ProjectTree.LoadProject(null);
            base.OnFormClosed(e);
        }

        private void SaveSettings()
        {
            try
            {
                BuildSidekickConfiguration.Instance.Save();
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Error, String.Format("{0} {1}", cMessageSettingsNotSaved, e));
            }
        }

        #endregion

        #region Layout

        /// <summary>
        /// Shows every registered pane, at the place the saved layout gives it, or at its default.
        /// </summary>
        private void RestoreLayout()
        {
            bool restored = false;
            XmlDocument layout = Settings.FormsLayout;
            if (layout != null && layout.DocumentElement != null && dockPanel.Contents.Count == 0)
            {
                try
                {
                    using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(layout.OuterXml)))
                    {
                        dockPanel.LoadFromXml(stream, GetPaneFromPersistString);
                    }
                    restored = true;
                }
                catch (Exception e)
                {
                    // A layout of another version, or a damaged one: the panes not placed yet get
                    // their defaults below.
                    Logger.TraceEvent(TraceEventType.Warning, e.ToString());
                }
            }

            foreach (KeyValuePair<DockContent, DockState> pane in _panes)
            {
                if (pane.Key.DockPanel == null)
                {
                    pane.Key.Show(dockPanel, pane.Value);
                }
            }

            if (!restored)
            {
                // The default layout starts with Properties and Project Output in front.
                BringToFront(_formProperties);
                BringToFront(_formProjectOutput);
            }
        }

        private IDockContent GetPaneFromPersistString(string persistString)
        {
            foreach (KeyValuePair<DockContent, DockState> pane in _panes)
            {
                if (pane.Key.GetType().ToString() == persistString)
                {
                    return pane.Key;
                }
            }
            return null;
        }

        private void SaveLayout()
        {
            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    dockPanel.SaveAsXml(stream, Encoding.UTF8, true);
                    stream.Position = 0;
                    XmlDocument layout = new XmlDocument();
                    layout.Load(stream);
                    Settings.FormsLayout = layout;
                }
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Warning, e.ToString());
            }
        }

        /// <summary>
        /// Shows the document tabs a node asks for and hides the others. The tab that was in front
        /// stays in front when it is still shown.
        /// </summary>
        private void ApplyVisibleTabs(VisibleTabs tabs, BaseElement element)
        {
            IDockContent previous = GetActiveDocument();

            SetDocumentVisible(_formProperties, (tabs & VisibleTabs.Properties) != 0);
            SetDocumentVisible(_formItemList, (tabs & VisibleTabs.ItemList) != 0);
            SetDocumentVisible(_formRawXml, (tabs & VisibleTabs.RawXml) != 0);
            UpdateHelpTab((tabs & VisibleTabs.Help) != 0, element);

            DockContent front = previous as DockContent;
            if (front == null || front.DockPanel == null || front.IsHidden)
            {
                front = null;
                foreach (DockContent document in new DockContent[] { _formProperties, _formItemList, _formRawXml })
                {
                    if (document.DockPanel != null && !document.IsHidden)
                    {
                        front = document;
                        break;
                    }
                }
            }
            if (front != null)
            {
                BringToFront(front);
                // The tab strip is repainted, since tabs came and went.
                if (front.Pane != null)
                {
                    front.Pane.Invalidate(true);
                }
            }
        }

        private IDockContent GetActiveDocument()
        {
            // The document pane's front tab comes first: bringing a tab to the front does not
            // activate it, so the panel's ActiveDocument may still name an earlier tab.
            foreach (DockContent document in new DockContent[] { _formProperties, _formItemList, _formRawXml })
            {
                if (document.Pane != null && document.Pane.ActiveContent != null)
                {
                    return document.Pane.ActiveContent;
                }
            }
            return dockPanel.ActiveDocument;
        }

        private void SetDocumentVisible(DockContent document, bool visible)
        {
            if (visible)
            {
                if (document.DockPanel == null)
                {
                    document.Show(dockPanel, DockState.Document);
                }
                else if (document.IsHidden)
                {
                    document.IsHidden = false;
                }
            }
            else if (document.DockPanel != null && !document.IsHidden)
            {
                document.IsHidden = true;
            }
        }

        /// <summary>
        /// Puts a pane in front within its dock pane without taking the keyboard focus (which
        /// stays in the tree while the user walks it).
        /// </summary>
        private static void BringToFront(DockContent content)
        {
            if (content.Pane != null && content.Pane.ActiveContent != content)
            {
                content.Pane.ActiveContent = content;
                // The theme's tab strip and caption do not repaint by themselves.
                content.Pane.Invalidate(true);
            }
        }

        /// <summary>
        /// Shows a pane and puts it in front.
        /// </summary>
        private void ShowPane(DockContent content)
        {
            if (content.DockPanel == null)
            {
                foreach (KeyValuePair<DockContent, DockState> pane in _panes)
                {
                    if (pane.Key == content)
                    {
                        content.Show(dockPanel, pane.Value);
                        return;
                    }
                }
                content.Show(dockPanel);
                return;
            }
            if (content.IsHidden)
            {
                content.IsHidden = false;
            }
            BringToFront(content);
        }

        #endregion

        #region Title and commands

        private void UpdateTitle()
        {
            if (_blocked)
            {
                return;
            }
            string title = _licenceTitle ?? FormUpdate.ProductName;
            if (ProjectOpen)
            {
                title = String.Format(cTitleProjectFormat, ProjectDisplayName, Project.CheckDirty() ? cDirtyMark : String.Empty, title);
            }
            if (Text != title)
            {
                Text = title;
            }
        }

        private void UpdateCommands()
        {
            bool open = ProjectOpen;
            saveToolStripMenuItem.Enabled = open;
            saveAsToolStripMenuItem.Enabled = open;
            closeToolStripMenuItem.Enabled = open;
            recentProjectsToolStripMenuItem.Enabled = recentProjectsToolStripMenuItem.DropDownItems.Count > 0;
            orderedToolStripMenuItem.Checked = ProjectTree.ViewMode == ProjectTreeViewMode.Ordered;
            categorizedToolStripMenuItem.Checked = ProjectTree.ViewMode == ProjectTreeViewMode.Categorized;
        }

        #endregion

        #region Project commands

        /// <summary>
        /// Closes the open project (asking about unsaved changes) and creates a new one.
        /// </summary>
        internal bool NewProject()
        {
            if (!CloseCurrentProject())
            {
                return false;
            }
            try
            {
                Project.CreateInstance();
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Error, e.ToString());
                AddMessages(new LogMessage[] { new LogMessage(LogViewSeverity.Error, cMessageProjectLoadFailed, e, null, null) });
                ShowPane(_formProjectOutput);
                return false;
            }
            ShowOpenedProject();
            return true;
        }

        /// <summary>
        /// Closes the open project (asking about unsaved changes) and loads a project or solution.
        /// Load messages go to Project Output; false when nothing was loaded.
        /// </summary>
        internal bool OpenProject(string path)
        {
            if (!CloseCurrentProject())
            {
                return false;
            }

            _formProjectOutput.Clear();
            Cursor previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Project.Load(path);
            }
            catch (Exception e)
            {
                // Project.Load reports what it expects in Project.Messages; anything else (the
                // solution converter cannot run on this MSBuild host) ends up here.
                Logger.TraceEvent(TraceEventType.Error, e.ToString());
                AddMessages(Project.Messages);
                AddMessages(new LogMessage[] { new LogMessage(LogViewSeverity.Error, cMessageProjectLoadFailed, e, path, null) });
                Project.CloseProject();
                UpdateAfterProjectChange();
                ShowPane(_formProjectOutput);
                return false;
            }
            finally
            {
                Cursor.Current = previous;
            }

            AddMessages(Project.Messages);
            if (!ProjectOpen)
            {
                Project.CloseProject();
                UpdateAfterProjectChange();
                ShowPane(_formProjectOutput);
                return false;
            }

            AddRecentProject(path);
            ShowOpenedProject();
            ShowOutputOnProblems(Project.Messages);
            return true;
        }

        private void ShowOpenedProject()
        {
            ProjectTree.LoadProject(Project.ProjectElement);
            if (ProjectTree.Nodes.Count > 0)
            {
                ProjectTree.SelectedNode = ProjectTree.Nodes[0];
            }
            UpdateAfterProjectChange();
            RaiseProjectOpened();
        }

        /// <summary>
        /// Asks about unsaved changes, saves the build settings and closes the open project. False
        /// when the user cancelled.
        /// </summary>
        internal bool CloseCurrentProject()
        {
            if (!ProjectOpen)
            {
                if (Project.Loaded)
                {
                    Project.CloseProject();
                }
                return true;
            }
            if (!ConfirmSaveChanges())
            {
                return false;
            }

            SaveRsp(false);
            RaiseProjectClosing();

            _suppressSelectionEvents = true;
            try
            {
                ProjectTree.LoadProject(null);
            }
            finally
            {
                _suppressSelectionEvents = false;
            }
            ShowNode(null);
            Project.CloseProject();
            UpdateAfterProjectChange();
            return true;
        }

        /// <summary>
        /// Unsaved raw XML first, then unsaved project changes. False when the user cancelled (or a
        /// save failed).
        /// </summary>
        private bool ConfirmSaveChanges()
        {
            if (!ProjectOpen)
            {
                return true;
            }
            if (_formRawXml.CancelXmlChanges())
            {
                return false;
            }
            if (!Project.CheckDirty())
            {
                return true;
            }
            switch (MessageBoxUtils.ShowYesNoCancelConfirmationMessage(this, String.Format(cMessageSaveChanges, ProjectDisplayName)))
            {
                case DialogResult.Yes:
                    return SaveProject();
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Saves the project to its file (Save As for a new project).
        /// </summary>
        internal bool SaveProject()
        {
            string path = ProjectPath;
            if (path == null)
            {
                return SaveProjectAs();
            }
            return SaveProjectAs(path);
        }

        private bool SaveProjectAs()
        {
            if (!ProjectOpen)
            {
                return false;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = cSaveProjectFilter;
                dialog.DefaultExt = "proj";
                dialog.AddExtension = true;
                string path = ProjectPath;
                if (path != null)
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(path);
                    dialog.FileName = Path.GetFileName(path);
                }
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
                return SaveProjectAs(dialog.FileName);
            }
        }

        /// <summary>
        /// Writes the project (with unsaved raw XML applied first) to a file, which becomes its file.
        /// </summary>
        internal bool SaveProjectAs(string path)
        {
            if (!ProjectOpen)
            {
                return false;
            }
            if (_formRawXml.CancelXmlChanges())
            {
                return false;
            }
            string oldPath = ProjectPath;
            try
            {
                Project.WriteProject(path);
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Error, e.ToString());
                MessageBoxUtils.ShowErrorMessage(this, cMessageSaveFailed, e);
                return false;
            }
            SaveRsp(oldPath != ProjectPath);
            AddRecentProject(path);
            ProjectTree.Nodes[0].UpdateCaption();
            UpdateAfterProjectChange();
            return true;
        }

        /// <summary>
        /// Writes the per-user build settings when they changed, or always for a new file (only
        /// for a project with a file).
        /// </summary>
        private void SaveRsp(bool newFile)
        {
            if (ProjectPath == null || Project.BuildConfiguration == null || !(newFile || Project.BuildConfiguration.HasChanged))
            {
                return;
            }
            try
            {
                Project.BuildConfiguration.SaveRSP();
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Warning, e.ToString());
                AddMessages(new LogMessage[] { new LogMessage(LogViewSeverity.Warning, cMessageRspNotSaved, e, ProjectPath, null) });
            }
        }

        private void UpdateAfterProjectChange()
        {
            UpdateTitle();
            UpdateCommands();
        }

        #endregion

        #region Recent projects

        private void AddRecentProject(string path)
        {
            string fullPath;
            try
            {
                fullPath = Path.GetFullPath(path);
            }
            catch (Exception)
            {
                fullPath = path;
            }

            if (Settings.RecentProjects == null)
            {
                Settings.RecentProjects = new System.Collections.Specialized.StringCollection();
            }
            Settings.RecentProjects.Remove(fullPath);
            Settings.RecentProjects.Insert(0, fullPath);
            while (Settings.RecentProjects.Count > cMaxRecentProjects)
            {
                Settings.RecentProjects.RemoveAt(Settings.RecentProjects.Count - 1);
            }
            UpdateRecentProjectsMenu();
        }

        private void UpdateRecentProjectsMenu()
        {
            recentProjectsToolStripMenuItem.DropDownItems.Clear();
            if (Settings.RecentProjects != null)
            {
                int number = 1;
                foreach (string path in Settings.RecentProjects)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(String.Format(cMenuRecentProjectFormat, number++, path));
                    item.Tag = path;
                    item.Click += RecentProjectToolStripMenuItem_Click;
                    recentProjectsToolStripMenuItem.DropDownItems.Add(item);
                }
            }
            recentProjectsToolStripMenuItem.Enabled = recentProjectsToolStripMenuItem.DropDownItems.Count > 0;
        }

        private void RecentProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string path = (string)((ToolStripItem)sender).Tag;
            if (!File.Exists(path))
            {
                MessageBoxUtils.ShowErrorMessage(this, String.Format(cMessageFileNotFound, path));
                Settings.RecentProjects.Remove(path);
                UpdateRecentProjectsMenu();
                return;
            }
            OpenProject(path);
        }

        #endregion

        #region Tree and selection

        /// <summary>
        /// Selects the node of an element, which shows it in the panes. False when the element has
        /// no node or the selection was refused (unsaved raw XML kept).
        /// </summary>
        internal bool SelectElement(BaseElement element)
        {
            if (element == null)
            {
                return false;
            }
            if (ProjectTree.SelectedElement == element)
            {
                return true;
            }
            return ProjectTree.SelectElement(element);
        }

        /// <summary>
        /// Rebuilds the tree from the project, keeping the expanded nodes and the selection.
        /// </summary>
        internal void RefreshProjectTree()
        {
            RebuildTree(ProjectTree.RefreshTree);
            UpdateTitle();
        }

        /// <summary>
        /// Rebuilds the tree without acting on the selection events the rebuild raises; the panes
        /// follow once it is over when the selected node changed.
        /// </summary>
        private void RebuildTree(MethodInvoker rebuild)
        {
            TreeListNode selectedNode = ProjectTree.SelectedListNode;
            _suppressSelectionEvents = true;
            try
            {
                rebuild();
            }
            finally
            {
                _suppressSelectionEvents = false;
            }
            if (ProjectTree.SelectedListNode != selectedNode)
            {
                ShowNode(ProjectTree.SelectedListNode);
            }
        }

        private void ProjectTree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (_suppressSelectionEvents)
            {
                return;
            }
            // Unsaved raw XML of the element being left: saved, discarded, or the move is
            // cancelled.
            if (_formRawXml.CancelXmlChanges())
            {
                e.Cancel = true;
                return;
            }
            // Saving the raw XML may have rebuilt the nodes below the element; then the node
            // clicked is gone and its replacement is selected instead.
            if (e.Node != null && e.Node.TreeView == null)
            {
                e.Cancel = true;
                TreeListNode gone = e.Node as TreeListNode;
                if (gone != null && gone.Element != null)
                {
                    BeginInvoke(new MethodInvoker(delegate { SelectElement(gone.Element); }));
                }
            }
        }

        private void ProjectTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_suppressSelectionEvents)
            {
                return;
            }
            ShowNode(e.Node as TreeListNode);
        }

        /// <summary>
        /// Shows a node in the panes: Properties and Raw XML get its element, the Item list its
        /// list, and the document tabs follow its VisibleTabs.
        /// </summary>
        private void ShowNode(TreeListNode node)
        {
            BaseElement element = node == null ? null : node.Element;

            _formProperties.Element = element;

            // The Element setter turns completion off for inline tasks and never on again.
            _formRawXml.EnableIntelliSense = true;
            _rawXmlElement = element;
            _formRawXml.Element = element;

            _formItemList.Fill(node as IListTreeNode);

            VisibleTabs tabs = node == null ? VisibleTabs.Properties | VisibleTabs.RawXml : node.VisibleTabs;
            ApplyVisibleTabs(tabs, element);

            RaiseElementSelected(element);
        }

        private void ProjectTree_ElementModified(object sender, ElementEventArgs e)
        {
            // Several changes come in a row (an element and each of its ancestors); the title and
            // the Item list are brought up to date once, when they are over.
            if (_refreshPending)
            {
                return;
            }
            _refreshPending = true;
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(RefreshAfterModification));
            }
            else
            {
                RefreshAfterModification();
            }
        }

        private void RefreshAfterModification()
        {
            _refreshPending = false;
            if (IsDisposed)
            {
                return;
            }
            UpdateTitle();
            if (_formItemList.ListNode != null && !_formItemList.IsHidden)
            {
                _formItemList.RefreshList();
            }
        }

        private void FormRawXml_UpdateElement(object sender, UpdateElementEventArgs e)
        {
            // The raw XML pane shows the selected element; a task comes back as a new object, so
            // the node that showed the old one is pointed at the new one and rebuilt.
            ElementTreeNode node = ProjectTree.FindNode(_rawXmlElement) ?? ProjectTree.FindNode(e.Element);
            if (node != null)
            {
                ProjectTree.ReplaceNodeElement(node, e.Element);
            }
            else
            {
                RefreshProjectTree();
            }
            _rawXmlElement = e.Element;
            if (_formProperties.Element != e.Element)
            {
                _formProperties.Element = e.Element;
            }
            if (_formItemList.ListNode != null)
            {
                _formItemList.RefreshList();
            }
            UpdateTitle();
        }

        private void FormRawXml_LogMessages(object sender, LogMessagesEventArgs e)
        {
            AddMessages(e.Messages);
            ShowPane(_formProjectOutput);
        }

        private void ProjectTree_ValidationFailed(object sender, ValidationEventArgs e)
        {
            AddMessages(e.LogMessages);
            ShowPane(_formProjectOutput);
        }

        private void FormProperties_JumpToElement(object sender, JumpToElementEventArgs e)
        {
            BaseElement target = FindElement(e.Name, e.ElementType);
            if (target == null)
            {
                AddMessages(new LogMessage[] {
                    new LogMessage(LogViewSeverity.Information, String.Format(cMessageNotFound, e.ElementType, e.Name), String.Empty, ProjectPath, null) });
                ShowPane(_formProjectOutput);
                return;
            }
            if (SelectElement(target))
            {
                ShowPane(_formProperties);
            }
        }

        private void FormItemList_ElementActivated(object sender, ElementEventArgs e)
        {
            SelectElement(e.BaseElement);
        }

        private void FormProjectOutput_MessageActivated(object sender, LogMessageEventArgs e)
        {
            if (e.Message.Element != null)
            {
                SelectElement(e.Message.Element);
            }
        }

        /// <summary>
        /// The first property, item or target of that name in document order (imported files
        /// where they are imported); names compare without case, as MSBuild does.
        /// </summary>
        private static BaseElement FindElement(string name, ElementType elementType)
        {
            if (!ProjectOpen || String.IsNullOrEmpty(name))
            {
                return null;
            }
            Stack<BaseElement> pending = new Stack<BaseElement>();
            pending.Push(Project.ProjectElement);
            while (pending.Count > 0)
            {
                BaseElement element = pending.Pop();
                if (element.ElementType == elementType && String.Equals(element.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return element;
                }
                for (int i = element.Children.Count - 1; i >= 0; i--)
                {
                    pending.Push(element.Children[i]);
                }
            }
            return null;
        }

        /// <summary>
        /// Appends messages to the Project Output pane.
        /// </summary>
        internal void AddMessages(IEnumerable<LogMessage> messages)
        {
            _formProjectOutput.AddMessages(messages);
        }

        /// <summary>
        /// Brings Project Output to the front when one of the messages is a warning or an error.
        /// </summary>
        private void ShowOutputOnProblems(IEnumerable<LogMessage> messages)
        {
            foreach (LogMessage message in messages)
            {
                if (message.Severity != LogViewSeverity.Information)
                {
                    ShowPane(_formProjectOutput);
                    break;
                }
            }
        }

        #endregion

        #region External editors

        /// <summary>
        /// The file the external editors open: the file of the selected element (an imported file
        /// for an imported element), else the project's.
        /// </summary>
        internal string GetFileForExternalEditor()
        {
            BaseElement element = ProjectOpen ? ProjectTree.SelectedElement : null;
            if (element != null && element.Project != null && !String.IsNullOrEmpty(element.Project.MSBuildProjectFullPath))
            {
                return element.Project.MSBuildProjectFullPath;
            }
            return ProjectPath;
        }

        internal void UpdateExternalEditorsMenu()
        {
            foreach (ToolStripItem item in _externalEditorItems)
            {
                toolsToolStripMenuItem.DropDownItems.Remove(item);
                item.Dispose();
            }
            _externalEditorItems.Clear();

            bool hasFile = GetFileForExternalEditor() != null;
            List<ToolStripItem> items = new List<ToolStripItem>();
            if (Settings.ExternalEditors != null)
            {
                foreach (ExternalEditor editor in Settings.ExternalEditors)
                {
                    if (editor == null)
                    {
                        continue;
                    }
                    ToolStripMenuItem item = new ToolStripMenuItem(String.Format(cMenuExternalEditorFormat, editor.DisplayName));
                    item.Tag = editor;
                    item.Enabled = hasFile;
                    item.Click += ExternalEditorToolStripMenuItem_Click;
                    items.Add(item);
                }
            }
            if (items.Count == 0)
            {
                ToolStripMenuItem none = new ToolStripMenuItem(cMessageNoExternalEditors);
                none.Enabled = false;
                items.Add(none);
            }
            if (toolsToolStripMenuItem.DropDownItems.Count > 0)
            {
                items.Add(new ToolStripSeparator());
            }
            for (int i = 0; i < items.Count; i++)
            {
                toolsToolStripMenuItem.DropDownItems.Insert(i, items[i]);
            }
            _externalEditorItems.AddRange(items);
        }

        private void ExternalEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExternalEditor editor = (ExternalEditor)((ToolStripItem)sender).Tag;
            string file = GetFileForExternalEditor();
            if (file == null)
            {
                return;
            }
            // The editor reads the file from disk, so unsaved changes are offered for saving first.
            if (!ConfirmSaveChanges())
            {
                return;
            }
            StartExternalEditor(editor, file);
        }

        /// <summary>
        /// Starts an external editor on a file, with the editor's command line
        /// (GetRealArguments fills in #directory# and #filename#).
        /// </summary>
        internal Process StartExternalEditor(ExternalEditor editor, string file)
        {
            string arguments = String.IsNullOrEmpty(editor.CommandLine)
                ? "\"" + file + "\""
                : editor.GetRealArguments(file);
            ProcessStartInfo startInfo = new ProcessStartInfo(editor.FullPath, arguments);
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = Path.GetDirectoryName(file);
            try
            {
                return Process.Start(startInfo);
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Error, e.ToString());
                MessageBoxUtils.ShowErrorMessage(this, String.Format(cMessageEditorNotStarted, editor.DisplayName), e);
                return null;
            }
        }

        #endregion

        #region Menu handlers

        private void FileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            UpdateRecentProjectsMenu();
            UpdateCommands();
        }

        private void NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewProject();
        }

        private void OpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = cProjectFilter;
                string path = ProjectPath;
                if (path != null)
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(path);
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenProject(dialog.FileName);
                }
            }
        }

        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProject();
        }

        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveProjectAs();
        }

        private void CloseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseCurrentProject();
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void OrderedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTreeViewMode(ProjectTreeViewMode.Ordered);
        }

        private void CategorizedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTreeViewMode(ProjectTreeViewMode.Categorized);
        }

        internal void SetTreeViewMode(ProjectTreeViewMode mode)
        {
            if (ProjectTree.ViewMode != mode)
            {
                RebuildTree(delegate { ProjectTree.ViewMode = mode; });
            }
            UpdateCommands();
        }

        private void ProjectTreeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPane(_formProjectTree);
        }

        private void ProjectOutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPane(_formProjectOutput);
        }

        private void ToolsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            UpdateExternalEditorsMenu();
        }

        #endregion
    }
}
