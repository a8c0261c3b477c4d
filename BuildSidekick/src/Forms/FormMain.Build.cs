using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.Configuration;
using BuildSidekick.Controls;
using BuildSidekick.Core.Properties;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Tools;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The build part of the main window: the Build menu (Build, Stop, Build Options), the Console,
    /// Errors/Warnings and Build Order panes, and the wiring of <see cref="Builder"/>.
    /// </summary>
    /// <remarks>
    /// Each build runs in a new AppDomain, which is unloaded when the build is over: Mono's
    /// BuildManager hangs in <c>EndBuild</c> called from its own completion callback (which is what
    /// Builder does), and unloading the domain ends that thread. The Builder's callbacks reach this
    /// domain on the build thread through a <see cref="BuildCallbacks"/> object (a
    /// MarshalByRefObject) and are queued to the UI thread in the order they came.
    ///
    /// The debugger (another partial file) reuses <see cref="StartBuild"/> with debug = true and
    /// sets its handler on the Builder in <see cref="OnBuildStarting"/>; it hears the end of the
    /// build in <see cref="OnBuildCompleted"/>, before the domain is unloaded.
    /// </remarks>
    public partial class FormMain
    {
        #region Constants

        private const string cBuildDomainNameFormat = "BuildSidekick build {0}";
        private const string cUntitledProjectFile = "Untitled.proj";
        private const string cMessageBuildNotStarted = "The build could not be started.";
        private const string cMessageBuildFailed = "The build failed.";
        private const string cMessageBuildFailedNoErrors = "The build failed without reporting an error. The Console pane shows what MSBuild wrote.";
        private const string cConsoleBuildStopped = "Build stopped.";

        /// <summary>
        /// How long Stop waits for the build to end by itself before the build's AppDomain is
        /// unloaded, which aborts it.
        /// </summary>
        private const int cStopTimeoutMs = 5000;

        /// <summary>
        /// How long the window waits for the AppDomain of a finished build to be unloaded.
        /// </summary>
        private const int cUnloadTimeoutMs = 10000;

        #endregion

        #region Fields

        private FormConsole _formConsole;
        private FormErrorsWarnings _formErrorsWarnings;
        private FormBuildOrder _formBuildOrder;

        private ToolStripMenuItem buildProjectToolStripMenuItem;
        private ToolStripMenuItem stopBuildToolStripMenuItem;
        private ToolStripSeparator buildToolStripSeparator1;
        private ToolStripMenuItem buildOptionsToolStripMenuItem;
        private ToolStripMenuItem consoleToolStripMenuItem;
        private ToolStripMenuItem errorsWarningsToolStripMenuItem;
        private ToolStripMenuItem buildOrderToolStripMenuItem;

        /// <summary>
        /// The running build; null when none runs.
        /// </summary>
        private BuildSession _buildSession;
        private int _buildNumber;
        private System.Windows.Forms.Timer _stopTimer;

        #endregion

        #region Extension points for the debugger

        /// <summary>
        /// After the Builder of a build has been created and set up, before it starts. The
        /// debugger sets its DebugWriteHandler here when debug is true.
        /// </summary>
        partial void OnBuildStarting(Builder builder, bool debug);

        /// <summary>
        /// On the UI thread when Stop has asked the running build to stop. The debugger lets go
        /// of a build it holds here, so that the StopLogger can end it.
        /// </summary>
        partial void OnBuildStopping(bool debug);

        /// <summary>
        /// On the UI thread when a build is over (stopped or not), before its AppDomain is
        /// unloaded: the Builder can still be asked for evaluated properties and items.
        /// </summary>
        partial void OnBuildCompleted(Builder builder, bool success, Exception exception, bool debug);

        #endregion

        #region Properties (for the other partial files and for tests)

        internal FormConsole ConsolePane
        {
            get { return _formConsole; }
        }

        internal FormErrorsWarnings ErrorsWarningsPane
        {
            get { return _formErrorsWarnings; }
        }

        internal FormBuildOrder BuildOrderPane
        {
            get { return _formBuildOrder; }
        }

        internal ToolStripMenuItem BuildProjectMenuItem
        {
            get { return buildProjectToolStripMenuItem; }
        }

        internal ToolStripMenuItem StopBuildMenuItem
        {
            get { return stopBuildToolStripMenuItem; }
        }

        internal ToolStripMenuItem BuildOptionsMenuItem
        {
            get { return buildOptionsToolStripMenuItem; }
        }

        /// <summary>
        /// True while a build runs.
        /// </summary>
        internal bool IsBuilding
        {
            get { return _buildSession != null; }
        }

        /// <summary>
        /// Raised on the UI thread when a build is over and the window is ready for the next one.
        /// </summary>
        internal event EventHandler<BuildCompletedEventArgs> BuildCompleted;

        /// <summary>
        /// The outcome of the last build; null before the first build.
        /// </summary>
        internal BuildCompletedEventArgs LastBuildResult { get; private set; }

        #endregion

        #region Set-up

        partial void InitializeBuild()
        {
            _formConsole = new FormConsole();
            _formErrorsWarnings = new FormErrorsWarnings();
            _formBuildOrder = new FormBuildOrder();
            _formErrorsWarnings.EventActivated += FormErrorsWarnings_EventActivated;
            _formBuildOrder.EventActivated += FormBuildOrder_EventActivated;
            RegisterPane(_formConsole, DockState.DockBottom);
            RegisterPane(_formErrorsWarnings, DockState.DockBottom);
            RegisterPane(_formBuildOrder, DockState.DockBottom);

            buildProjectToolStripMenuItem = new ToolStripMenuItem("&Build", null, BuildProjectToolStripMenuItem_Click);
            buildProjectToolStripMenuItem.Name = "buildProjectToolStripMenuItem";
            buildProjectToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.B;
            stopBuildToolStripMenuItem = new ToolStripMenuItem("&Stop", null, StopBuildToolStripMenuItem_Click);
            stopBuildToolStripMenuItem.Name = "stopBuildToolStripMenuItem";
            stopBuildToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Pause;
            stopBuildToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Break";
            buildToolStripSeparator1 = new ToolStripSeparator();
            buildToolStripSeparator1.Name = "buildToolStripSeparator1";
            buildOptionsToolStripMenuItem = new ToolStripMenuItem("Build &Options...", null, BuildOptionsToolStripMenuItem_Click);
            buildOptionsToolStripMenuItem.Name = "buildOptionsToolStripMenuItem";
            buildToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                buildProjectToolStripMenuItem, stopBuildToolStripMenuItem, buildToolStripSeparator1, buildOptionsToolStripMenuItem });
            buildToolStripMenuItem.DropDownOpening += BuildToolStripMenuItem_DropDownOpening;
            buildToolStripMenuItem.DropDownClosed += BuildToolStripMenuItem_DropDownClosed;

            consoleToolStripMenuItem = new ToolStripMenuItem("&Console", null, delegate { ShowPane(_formConsole); });
            consoleToolStripMenuItem.Name = "consoleToolStripMenuItem";
            errorsWarningsToolStripMenuItem = new ToolStripMenuItem("&Errors/Warnings", null, delegate { ShowPane(_formErrorsWarnings); });
            errorsWarningsToolStripMenuItem.Name = "errorsWarningsToolStripMenuItem";
            buildOrderToolStripMenuItem = new ToolStripMenuItem("&Build Order", null, delegate { ShowPane(_formBuildOrder); });
            buildOrderToolStripMenuItem.Name = "buildOrderToolStripMenuItem";
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                consoleToolStripMenuItem, errorsWarningsToolStripMenuItem, buildOrderToolStripMenuItem });

            _stopTimer = new System.Windows.Forms.Timer();
            _stopTimer.Interval = cStopTimeoutMs;
            _stopTimer.Tick += StopTimer_Tick;

            UpdateBuildCommands();
        }

        partial void OnProjectClosing()
        {
            // The project a build is building is going away (or the window closes): the build
            // is stopped and its domain unloaded now.
            AbortBuild();
            WaitForBuildDomainUnload(cUnloadTimeoutMs);
        }

        /// <summary>
        /// While the Build menu is open its commands show whether they apply now. While it is
        /// closed they stay enabled, so that their shortcut keys work whenever the command can
        /// run (each command checks that itself), without the menu having to follow every
        /// change of the project.
        /// </summary>
        private void UpdateBuildCommands()
        {
            if (!_buildMenuOpen)
            {
                buildProjectToolStripMenuItem.Enabled = true;
                stopBuildToolStripMenuItem.Enabled = true;
                buildOptionsToolStripMenuItem.Enabled = true;
                return;
            }
            bool building = _buildSession != null;
            buildProjectToolStripMenuItem.Enabled = ProjectOpen && !building;
            stopBuildToolStripMenuItem.Enabled = building && !_buildSession.Callbacks.StopRequested;
            buildOptionsToolStripMenuItem.Enabled = ProjectOpen && !building;
        }

        private bool _buildMenuOpen;

        #endregion

        #region Commands

        private void BuildToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            _buildMenuOpen = true;
            UpdateBuildCommands();
        }

        private void BuildToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            _buildMenuOpen = false;
            UpdateBuildCommands();
        }

        private void BuildProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartBuild(false);
        }

        private void StopBuildToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StopBuild();
        }

        private void BuildOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowBuildOptions();
        }

        /// <summary>
        /// Shows the build options of the open project. True when the user accepted them.
        /// </summary>
        internal bool ShowBuildOptions()
        {
            if (!ProjectOpen || _buildSession != null)
            {
                return false;
            }
            using (FormBuildOptions dialog = new FormBuildOptions(false))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }
            }
            _formDiagram.RebuildDiagram();
            return true;
        }

        /// <summary>
        /// Builds the open project as it stands in the editor (unsaved changes included), with the
        /// build options of the project and the loggers and global properties of the settings.
        /// Returns at once; the panes fill while the build runs, and BuildCompleted is raised at
        /// the end. False when no build was started (no project, a build already running,
        /// unsaved raw XML kept, the options dialog cancelled, or the build could not start).
        /// </summary>
        /// <param name="debug">True for the debugger: OnBuildStarting lets it add its handler.</param>
        internal bool StartBuild(bool debug)
        {
            if (!ProjectOpen || _buildSession != null)
            {
                return false;
            }
            // Unsaved raw XML: saved (then built), discarded, or the build is not started.
            if (_formRawXml.CancelXmlChanges())
            {
                return false;
            }
            if (Settings.ShowOptionsBeforeBuild)
            {
                using (FormBuildOptions dialog = new FormBuildOptions(true))
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return false;
                    }
                }
                _formDiagram.RebuildDiagram();
            }
            if (!CheckBuildProperties())
            {
                return false;
            }

            // The callbacks are queued with BeginInvoke, which needs the window's handle.
            if (!IsHandleCreated)
            {
                CreateHandle();
            }

            _formConsole.Clear();
            _formErrorsWarnings.Clear();
            _formBuildOrder.Clear();
            _formBuildOrder.SetRunning();
            ShowPane(_formConsole);

            // The domain of the last build goes before the next one comes.
            WaitForBuildDomainUnload(cUnloadTimeoutMs);

            BuildSession session;
            try
            {
                session = CreateBuildSession(debug);
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Error, e.ToString());
                _formBuildOrder.Clear();
                MessageBoxUtils.ShowErrorMessage(this, cMessageBuildNotStarted, e);
                return false;
            }

            _buildSession = session;
            LastBuiltXml = session.Xml;
            LastBuiltFileName = session.FullFileName;
            UpdateBuildCommands();
            OnBuildStarting(session.Builder, debug);
            try
            {
                // Returns once the build runs; errors found before it runs (the XML, the project
                // instance) come back through the completion callback, queued like the others.
                session.Builder.Build();
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Error, e.ToString());
                session.Callbacks.Completed(false, e);
            }
            return true;
        }

        /// <summary>
        /// Stops the running build. The StopLogger stops it at its next event; Builder.CancelBuild
        /// asks MSBuild to cancel; and, because Mono's MSBuild does not cancel a running tool (a
        /// long Exec), the processes the build started are ended. A build that has not ended
        /// after a few seconds is aborted by unloading its AppDomain.
        /// </summary>
        internal void StopBuild()
        {
            BuildSession session = _buildSession;
            if (session == null || session.Callbacks.StopRequested)
            {
                return;
            }
            RequestStop(session);
            _stopTimer.Stop();
            _stopTimer.Start();
            UpdateBuildCommands();
            OnBuildStopping(session.Debug);
        }

        private void StopTimer_Tick(object sender, EventArgs e)
        {
            _stopTimer.Stop();
            BuildSession session = _buildSession;
            if (session != null && session.Callbacks.StopRequested)
            {
                // Still running: the build thread is stuck where nothing reaches it.
                BuildProcesses.KillStartedSince(session.ProcessesAtStart);
                CompleteBuild(session, false, null);
            }
        }

        /// <summary>
        /// Ends the running build now, without waiting for it.
        /// </summary>
        private void AbortBuild()
        {
            BuildSession session = _buildSession;
            if (session == null)
            {
                return;
            }
            RequestStop(session);
            CompleteBuild(session, false, null);
        }

        /// <summary>
        /// Asks a build to stop: the StopLogger stops it at its next event, MSBuild is asked to
        /// cancel, and the processes the build started are ended.
        /// </summary>
        private static void RequestStop(BuildSession session)
        {
            session.Callbacks.StopRequested = true;
            try
            {
                session.Builder.CancelBuild();
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Warning, e.ToString());
            }
            BuildProcesses.KillStartedSince(session.ProcessesAtStart);
        }

        #endregion

        #region Builder

        /// <summary>
        /// A global, environment or project property given twice would make the Builder's one
        /// dictionary throw; the user is told which.
        /// </summary>
        private bool CheckBuildProperties()
        {
            BuildConfiguration configuration = Project.BuildConfiguration;
            List<PropertyConfiguration> project = configuration == null || configuration.ProjectProperties == null
                ? new List<PropertyConfiguration>()
                : configuration.ProjectProperties.Where(p => p != null).ToList();
            List<PropertyConfiguration> global = (Settings.GlobalProperties ?? new List<PropertyConfiguration>()).Where(p => p != null).ToList();

            string duplicate;
            if (FormBuildOptions.FindDuplicateProperty(configuration, global, project, out duplicate))
            {
                MessageBoxUtils.ShowErrorMessage(this, String.Format(Resources.ErrorDuplicatePropertyNameFormat, duplicate));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the AppDomain and the Builder of one build and sets every property of the
        /// Builder: the project's current XML and file, the targets chosen in the build options
        /// (none: the project's default targets), the loggers and global properties of the
        /// settings, the environment and project properties of the project's build options, and
        /// the handlers (the debug handler stays null; OnBuildStarting may set it).
        /// </summary>
        private BuildSession CreateBuildSession(bool debug)
        {
            BuildSession session = new BuildSession();
            session.Debug = debug;
            session.Number = ++_buildNumber;
            session.CurrentDirectory = Environment.CurrentDirectory;
            session.ProcessesAtStart = BuildProcesses.Snapshot();
            session.Xml = Project.GetXml();
            session.FullFileName = ProjectPath ?? Path.Combine(session.CurrentDirectory, cUntitledProjectFile);

            // The program's own folder: CodeBase names it even where the assembly was loaded from a
            // shadow copy (a test runner), whose folder lacks the other assemblies.
            string assemblyFile = typeof(Builder).Assembly.Location;
            try
            {
                Uri codeBase = new Uri(typeof(Builder).Assembly.CodeBase);
                if (codeBase.IsFile)
                {
                    assemblyFile = codeBase.LocalPath;
                }
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Verbose, e.Message);
            }
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = Path.GetDirectoryName(assemblyFile);
            string configurationFile = assemblyFile + ".config";
            if (File.Exists(configurationFile))
            {
                setup.ConfigurationFile = configurationFile;
            }
            session.Domain = AppDomain.CreateDomain(String.Format(cBuildDomainNameFormat, session.Number), null, setup);
            try
            {
                session.Builder = (Builder)session.Domain.CreateInstanceAndUnwrap(typeof(Builder).Assembly.FullName, typeof(Builder).FullName);
                session.Callbacks = new BuildCallbacks(this, session);

                BuildConfiguration configuration = Project.BuildConfiguration;
                Builder builder = session.Builder;
                builder.Xml = session.Xml;
                builder.FullFileName = session.FullFileName;
                builder.BuildTargets = configuration == null ? new string[0] : configuration.FillBuildTargets().ToArray();
                builder.StandartLoggers = new List<StandartLoggerConfiguration>(Settings.StandartLoggers ?? new List<StandartLoggerConfiguration>());
                builder.LoggersConfiguration = new List<LoggerConfiguration>(Settings.Loggers ?? new List<LoggerConfiguration>());
                builder.GlobalProperties = (Settings.GlobalProperties ?? new List<PropertyConfiguration>()).Where(p => p != null).ToList();
                builder.EnvironmentProperties = configuration == null || configuration.PropertyConfigurationInfo == null
                    ? new PropertyConfigurationInfo()
                    : configuration.PropertyConfigurationInfo;
                builder.ProjectProperties = configuration == null || configuration.ProjectProperties == null
                    ? new List<PropertyConfiguration>()
                    : configuration.ProjectProperties.Where(p => p != null).ToList();

                BuildCallbacks callbacks = session.Callbacks;
                builder.ConsoleWriteHandler = callbacks.ConsoleWrite;
                builder.ColorSet = callbacks.ColorSet;
                builder.ColorReset = callbacks.ColorReset;
                builder.ErrorWarningWriteHandler = callbacks.ErrorWarning;
                builder.BuildOrderWriteHandler = callbacks.BuildOrder;
                builder.StopHandler = callbacks.Stop;
                builder.BuildCompleteCallback = callbacks.Completed;
                builder.DebugWriteHandler = null;
            }
            catch
            {
                UnloadBuildDomain(session);
                throw;
            }
            return session;
        }

        /// <summary>
        /// The end of a build, on the UI thread: from the completion callback, or from Stop when
        /// the build did not end by itself. Runs once per build.
        /// </summary>
        private void CompleteBuild(BuildSession session, bool success, Exception exception)
        {
            if (session.Completed)
            {
                return;
            }
            session.Completed = true;
            if (_buildSession == session)
            {
                _buildSession = null;
                _stopTimer.Stop();
            }

            // Mono's MSBuild moves the process into the project's directory.
            try
            {
                Environment.CurrentDirectory = session.CurrentDirectory;
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Warning, e.Message);
            }

            bool stopped = session.Callbacks.StopRequested;
            if (stopped)
            {
                success = false;
                _formConsole.WriteLine(String.Empty, Color.Yellow);
                _formConsole.WriteLine(cConsoleBuildStopped, Color.Yellow);
                _formBuildOrder.SetStopped();
            }
            _formConsole.Flush();

            try
            {
                OnBuildCompleted(session.Builder, success, exception, session.Debug);
            }
            finally
            {
                UnloadBuildDomain(session);
            }

            UpdateBuildCommands();

            BuildCompletedEventArgs result = new BuildCompletedEventArgs(success, exception, stopped,
                _formErrorsWarnings.ErrorCount, _formErrorsWarnings.WarningCount);
            LastBuildResult = result;

            if (!success && !stopped)
            {
                if (_formErrorsWarnings.ErrorCount > 0)
                {
                    ShowPane(_formErrorsWarnings);
                }
                // A build that failed with an exception, or without a word, is told in a message
                // box; the errors of an ordinary failure are in the Errors/Warnings pane.
                if (exception != null)
                {
                    MessageBoxUtils.ShowErrorMessage(this, cMessageBuildFailed, exception);
                }
                else if (_formErrorsWarnings.ErrorCount == 0)
                {
                    MessageBoxUtils.ShowErrorMessage(this, cMessageBuildFailedNoErrors);
                }
            }
            else if (success && _formErrorsWarnings.WarningCount > 0)
            {
                ShowPane(_formErrorsWarnings);
            }

            EventHandler<BuildCompletedEventArgs> handler = BuildCompleted;
            if (handler != null)
            {
                handler(this, result);
            }
        }

        /// <summary>
        /// The thread unloading the last build's AppDomain; null when none was started.
        /// </summary>
        private static Thread _unloadThread;
        private static readonly object _unloadLock = new object();

        /// <summary>
        /// Unloads a build's AppDomain on a thread of its own: unloading aborts the build thread,
        /// which Mono leaves waiting in EndBuild, and that must not hold up the window. The
        /// unloads run one after the other, and <see cref="WaitForBuildDomainUnload"/> waits for
        /// them: Mono (with debug information loaded) can crash when a domain is unloaded while
        /// another is created or unloaded.
        /// </summary>
        private static void UnloadBuildDomain(BuildSession session)
        {
            if (session.Callbacks != null)
            {
                session.Callbacks.Detach();
            }
            AppDomain domain = session.Domain;
            session.Domain = null;
            if (domain == null)
            {
                return;
            }
            lock (_unloadLock)
            {
                Thread previous = _unloadThread;
                Thread thread = new Thread(delegate ()
                {
                    if (previous != null)
                    {
                        previous.Join();
                    }
                    try
                    {
                        AppDomain.Unload(domain);
                    }
                    catch (Exception e)
                    {
                        Logger.TraceEvent(TraceEventType.Warning, e.ToString());
                    }
                });
                thread.Name = "BuildSidekick build domain unload";
                thread.IsBackground = true;
                _unloadThread = thread;
                thread.Start();
            }
        }

        /// <summary>
        /// Waits until the AppDomains of the finished builds are unloaded. False on time-out.
        /// </summary>
        internal static bool WaitForBuildDomainUnload(int millisecondsTimeout)
        {
            Thread thread;
            lock (_unloadLock)
            {
                thread = _unloadThread;
            }
            return thread == null || thread.Join(millisecondsTimeout);
        }

        #endregion

        #region Navigation from the panes

        private void FormErrorsWarnings_EventActivated(object sender, ErrorWarningEventArgs e)
        {
            BaseElement element = FindElementForBuildEvent(e.BuildEvent);
            if (element != null)
            {
                SelectElement(element);
            }
        }

        private void FormBuildOrder_EventActivated(object sender, BuildOrderEventArgs e)
        {
            if (!ProjectOpen)
            {
                return;
            }
            switch (e.BuildEvent.EventType)
            {
                case BuildOrderLogger.BuildEvent.EventTypeT.ProjectStarted:
                    SelectElement(Project.ProjectElement);
                    break;
                case BuildOrderLogger.BuildEvent.EventTypeT.TargetStarted:
                case BuildOrderLogger.BuildEvent.EventTypeT.TargetSkipped:
                    // MSBuild runs the last definition of a target name.
                    BaseElement target = FindLastTarget(e.BuildEvent.Name);
                    if (target != null)
                    {
                        SelectElement(target);
                    }
                    break;
            }
        }

        /// <summary>
        /// The element an error or warning points at, when its file is the project: found by the
        /// line and column in the XML that was built, which MSBuild gives for the element (a
        /// task, a target, ...) the message is about. Null for another file (an import).
        /// </summary>
        internal BaseElement FindElementForBuildEvent(ErrorWarningLogger.BuildEvent buildEvent)
        {
            if (buildEvent == null || !ProjectOpen)
            {
                return null;
            }
            string builtFile = LastBuiltFileName ?? ProjectPath;
            if (!String.IsNullOrEmpty(buildEvent.File) && !SameFile(buildEvent.File, builtFile))
            {
                return null;
            }
            string xml = LastBuiltXml ?? Project.GetXml();
            if (buildEvent.LineNumber <= 0)
            {
                return Project.ProjectElement;
            }
            return FindElementAt(xml, buildEvent.LineNumber, buildEvent.ColumnNumber);
        }

        /// <summary>
        /// The XML and file of the last build started (the line numbers of its messages refer to
        /// that text).
        /// </summary>
        private string LastBuiltXml { get; set; }
        private string LastBuiltFileName { get; set; }

        private static bool SameFile(string a, string b)
        {
            if (String.IsNullOrEmpty(a) || String.IsNullOrEmpty(b))
            {
                return false;
            }
            try
            {
                return String.Equals(Path.GetFullPath(a), Path.GetFullPath(b),
                    Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
            }
            catch (Exception)
            {
                return String.Equals(a, b, StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Finds the XML element at a line and column (the one starting there, else the last one
        /// starting before), as the positions of its ancestors among their element children, and
        /// walks the same positions down the project's element tree. Where the tree does not match
        /// the XML, the deepest element that did match is returned; when that is only the project,
        /// the target around the position, if any.
        /// </summary>
        private static BaseElement FindElementAt(string xml, int line, int column)
        {
            List<int> path = null;
            string targetName = null;
            List<string> names = null;
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.IgnoreComments = true;
                settings.IgnoreProcessingInstructions = true;
                using (XmlReader reader = XmlReader.Create(new StringReader(xml), settings))
                {
                    IXmlLineInfo info = (IXmlLineInfo)reader;
                    List<int> current = new List<int>();      // positions of the open elements
                    List<int> childCounts = new List<int>();  // element children seen so far per open element
                    List<string> currentNames = new List<string>();
                    List<string> targets = new List<string>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            current.RemoveAt(current.Count - 1);
                            childCounts.RemoveAt(childCounts.Count - 1);
                            currentNames.RemoveAt(currentNames.Count - 1);
                            targets.RemoveAt(targets.Count - 1);
                            continue;
                        }
                        if (reader.NodeType != XmlNodeType.Element)
                        {
                            continue;
                        }
                        int elementLine = info.LineNumber, elementColumn = info.LinePosition;
                        if (elementLine > line || (elementLine == line && column > 0 && elementColumn > column))
                        {
                            break;
                        }
                        int position = childCounts.Count == 0 ? 0 : childCounts[childCounts.Count - 1]++;
                        string target = targets.Count == 0 ? null : targets[targets.Count - 1];
                        if (reader.LocalName == "Target" && current.Count == 1)
                        {
                            target = reader.GetAttribute("Name");
                        }
                        bool empty = reader.IsEmptyElement;
                        current.Add(position);
                        childCounts.Add(0);
                        currentNames.Add(reader.LocalName);
                        targets.Add(target);
                        path = new List<int>(current);
                        names = new List<string>(currentNames);
                        targetName = target;
                        if (elementLine == line && elementColumn == column)
                        {
                            break;
                        }
                        if (empty)
                        {
                            current.RemoveAt(current.Count - 1);
                            childCounts.RemoveAt(childCounts.Count - 1);
                            currentNames.RemoveAt(currentNames.Count - 1);
                            targets.RemoveAt(targets.Count - 1);
                        }
                    }
                }
            }
            catch (XmlException e)
            {
                Logger.TraceEvent(TraceEventType.Warning, e.Message);
            }

            BaseElement element = Project.ProjectElement;
            if (path == null)
            {
                return element;
            }
            // path[0] is the Project element itself.
            for (int depth = 1; depth < path.Count; depth++)
            {
                List<BaseElement> children = element.Children.Where(child => child != null && !child.Imported).ToList();
                int index = path[depth];
                if (index >= children.Count || XmlName(children[index]) != names[depth])
                {
                    break;
                }
                element = children[index];
            }
            if (element == Project.ProjectElement && !String.IsNullOrEmpty(targetName))
            {
                return FindLastTarget(targetName) ?? element;
            }
            return element;
        }

        /// <summary>
        /// The local name of an element's XML (its first element, past any comments before it).
        /// </summary>
        private static string XmlName(BaseElement element)
        {
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ConformanceLevel = ConformanceLevel.Fragment;
                settings.DtdProcessing = DtdProcessing.Ignore;
                using (XmlReader reader = XmlReader.Create(new StringReader(element.GetXml()), settings))
                {
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            return reader.LocalName;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Warning, e.Message);
            }
            return null;
        }

        /// <summary>
        /// The last target of that name in the project's own file (MSBuild runs the last
        /// definition), else in the imported files.
        /// </summary>
        private static BaseElement FindLastTarget(string name)
        {
            if (!ProjectOpen || String.IsNullOrEmpty(name))
            {
                return null;
            }
            BaseElement own = null, imported = null;
            Stack<BaseElement> pending = new Stack<BaseElement>();
            pending.Push(Project.ProjectElement);
            while (pending.Count > 0)
            {
                BaseElement element = pending.Pop();
                if (element.ElementType == ElementType.Target && String.Equals(element.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    // Popped in document order, so each later one replaces the earlier.
                    if (element.Imported) imported = element; else own = element;
                }
                for (int i = element.Children.Count - 1; i >= 0; i--)
                {
                    if (element.Children[i] != null) pending.Push(element.Children[i]);
                }
            }
            return own ?? imported;
        }

        #endregion

        #region Nested types

        /// <summary>
        /// One build: its AppDomain, its Builder and what the window needs to end it.
        /// </summary>
        private sealed class BuildSession
        {
            public int Number;
            public bool Debug;
            public AppDomain Domain;
            public Builder Builder;
            public BuildCallbacks Callbacks;
            public string Xml;
            public string FullFileName;
            public string CurrentDirectory;
            public HashSet<int> ProcessesAtStart;
            public bool Completed;
        }

        /// <summary>
        /// The target of every Builder handler. It lives in the window's AppDomain and is called
        /// from the build's domain on the build thread; each call is queued and the queue is run
        /// on the UI thread in order. The stop question is answered on the build thread.
        /// </summary>
        public sealed class BuildCallbacks : MarshalByRefObject
        {
            private readonly FormMain _form;
            private readonly object _session;
            private readonly Queue<MethodInvoker> _queue = new Queue<MethodInvoker>();
            private bool _drainPending;
            private volatile bool _stopRequested;
            private volatile bool _detached;

            internal BuildCallbacks(FormMain form, object session)
            {
                _form = form;
                _session = session;
            }

            /// <summary>
            /// No lease: the object lives until Detach, however long a build (or a pause in the
            /// debugger) takes.
            /// </summary>
            public override object InitializeLifetimeService()
            {
                return null;
            }

            /// <summary>
            /// Set by Stop; the StopLogger then stops the build at its next event.
            /// </summary>
            public bool StopRequested
            {
                get { return _stopRequested; }
                set { _stopRequested = value; }
            }

            public void ConsoleWrite(string text)
            {
                // Mono's ConsoleLogger hands over one line at a time without its line end (its own
                // default handler is Console.WriteLine); Microsoft's hands over text that ends in
                // one. Either way the pane gets whole lines.
                text = text ?? String.Empty;
                if (!text.EndsWith("\n"))
                {
                    text += "\n";
                }
                Post(delegate { _form._formConsole.Write(text); });
            }

            public void ColorSet(ConsoleColor color)
            {
                Post(delegate { _form._formConsole.SetColor(color); });
            }

            public void ColorReset()
            {
                Post(delegate { _form._formConsole.ResetColor(); });
            }

            public void ErrorWarning(ErrorWarningLogger.BuildEvent buildEvent)
            {
                Post(delegate { _form._formErrorsWarnings.AddEvent(buildEvent); });
            }

            public void BuildOrder(BuildOrderLogger.BuildEvent buildEvent)
            {
                Post(delegate { _form._formBuildOrder.AddEvent(buildEvent); });
            }

            public bool Stop()
            {
                return _stopRequested;
            }

            public void Completed(bool success, Exception exception)
            {
                Post(delegate { _form.CompleteBuild((BuildSession)_session, success, exception); });
            }

            /// <summary>
            /// Drops the calls still to come and disconnects the object from the build's domain.
            /// </summary>
            internal void Detach()
            {
                _detached = true;
                lock (_queue)
                {
                    _queue.Clear();
                }
                try
                {
                    RemotingServices.Disconnect(this);
                }
                catch (Exception)
                {
                    // Never marshalled.
                }
            }

            private void Post(MethodInvoker action)
            {
                if (_detached)
                {
                    return;
                }
                bool post;
                lock (_queue)
                {
                    _queue.Enqueue(action);
                    post = !_drainPending;
                    _drainPending = true;
                }
                if (!post)
                {
                    return;
                }
                try
                {
                    _form.BeginInvoke(new MethodInvoker(Drain));
                }
                catch (InvalidOperationException)
                {
                    // The window is gone.
                    lock (_queue)
                    {
                        _queue.Clear();
                        _drainPending = false;
                    }
                }
            }

            private void Drain()
            {
                while (true)
                {
                    MethodInvoker action;
                    lock (_queue)
                    {
                        if (_queue.Count == 0 || _detached)
                        {
                            _queue.Clear();
                            _drainPending = false;
                            return;
                        }
                        action = _queue.Dequeue();
                    }
                    if (_form.IsDisposed)
                    {
                        continue;
                    }
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        Logger.TraceEvent(TraceEventType.Error, e.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// The processes a build starts (Exec and the other tool tasks). Mono's MSBuild does not
        /// cancel a running tool, so Stop ends the processes this process started since the build
        /// began. Read from /proc, so only where there is one (Linux); elsewhere MSBuild's own
        /// cancellation ends its tools.
        /// </summary>
        private static class BuildProcesses
        {
            private const string cProc = "/proc";

            public static HashSet<int> Snapshot()
            {
                return new HashSet<int>(Descendants());
            }

            public static void KillStartedSince(HashSet<int> before)
            {
                if (before == null)
                {
                    return;
                }
                foreach (int pid in Descendants())
                {
                    if (before.Contains(pid))
                    {
                        continue;
                    }
                    try
                    {
                        using (Process process = Process.GetProcessById(pid))
                        {
                            process.Kill();
                        }
                    }
                    catch (Exception e)
                    {
                        // Gone already.
                        Logger.TraceEvent(TraceEventType.Verbose, e.Message);
                    }
                }
            }

            /// <summary>
            /// The children of this process, their children, and so on.
            /// </summary>
            private static List<int> Descendants()
            {
                List<int> result = new List<int>();
                if (!Directory.Exists(cProc))
                {
                    return result;
                }
                Dictionary<int, List<int>> children = new Dictionary<int, List<int>>();
                try
                {
                    foreach (string directory in Directory.GetDirectories(cProc))
                    {
                        int pid;
                        if (!Int32.TryParse(Path.GetFileName(directory), out pid))
                        {
                            continue;
                        }
                        try
                        {
                            // "pid (comm) state ppid ..."; comm may hold spaces and parentheses.
                            string stat = File.ReadAllText(Path.Combine(directory, "stat"));
                            string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                            int parent = Int32.Parse(fields[1]);
                            List<int> list;
                            if (!children.TryGetValue(parent, out list))
                            {
                                children[parent] = list = new List<int>();
                            }
                            list.Add(pid);
                        }
                        catch (Exception)
                        {
                            // The process ended while being read.
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.TraceEvent(TraceEventType.Warning, e.Message);
                    return result;
                }

                int self;
                using (Process current = Process.GetCurrentProcess())
                {
                    self = current.Id;
                }
                Queue<int> pending = new Queue<int>();
                pending.Enqueue(self);
                while (pending.Count > 0)
                {
                    List<int> list;
                    if (children.TryGetValue(pending.Dequeue(), out list))
                    {
                        foreach (int child in list)
                        {
                            result.Add(child);
                            pending.Enqueue(child);
                        }
                    }
                }
                return result;
            }
        }

        #endregion
    }

    /// <summary>
    /// The outcome of a build.
    /// </summary>
    internal class BuildCompletedEventArgs : EventArgs
    {
        public BuildCompletedEventArgs(bool success, Exception exception, bool stopped, int errors, int warnings)
        {
            Success = success;
            Exception = exception;
            Stopped = stopped;
            Errors = errors;
            Warnings = warnings;
        }

        public bool Success { get; private set; }
        public Exception Exception { get; private set; }
        public bool Stopped { get; private set; }
        public int Errors { get; private set; }
        public int Warnings { get; private set; }
    }
}
