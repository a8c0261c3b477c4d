using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using BuildSidekick.Controls;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Tools;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The debugger part of the main window: the Debug menu (Start Debugging, Step, Continue,
    /// Stop Debugging, breakpoints), the target diagram and the Globals and Autos panes.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A debug run is an ordinary build (<see cref="StartBuild"/> with debug = true) whose Builder
    /// gets a DebugWriteHandler. MSBuild calls it synchronously (Builder sets
    /// UseSynchronousLogging), on the build thread, for each target and task that starts or is
    /// skipped and at the end of the build. To pause, the handler blocks on a wait handle; Step
    /// and Continue release it, and Stop stops the build (the StopLogger throws at the next event)
    /// and releases it. While the build thread is held, the UI thread reads the evaluated
    /// properties and items from the Builder for Globals and Autos.
    /// </para>
    /// <para>
    /// Matching events to the project's elements: the targets and their tasks are taken from the
    /// project when debugging starts (the XML being built is taken at the same moment). A target
    /// is found by name, when the event's project is the project built or one of the files it
    /// imports (Mono names the project built for imported targets too). A task has no target in
    /// its event, so it is the next task of that name in the last target started (or, once that
    /// target has none left, in the targets started before it: a target run from a task, by
    /// CallTarget, ends before the rest of the calling target runs). Skip events carry the name
    /// only. Events of other projects (built by the MSBuild task) are not matched.
    /// </para>
    /// <para>
    /// Marks: the element that starts is drawn current. When a target starts, everything started
    /// before it is over (Mono runs a target's dependencies before it starts), and is drawn
    /// Executed; when a task starts, so are the other started elements except its target. Skipped
    /// elements are drawn Skipped, unless they ran before (Mono also words a target already built
    /// as "skipped"). At the end all started elements are Executed.
    /// </para>
    /// </remarks>
    public partial class FormMain
    {
        #region Constants

        private const string cStatusRunning = "Debugging: running... (Shift+F5 stops)";
        private const string cStatusPausedFormat = "Paused at {0} '{1}'{2} ({3}).   F5 Continue   F10 Step   Shift+F5 Stop";
        private const string cStatusInTargetFormat = " in target '{0}'";
        private const string cStatusBreakpoint = "breakpoint";
        private const string cStatusStep = "step";
        private const string cStatusSucceeded = "Debugging ended: the build succeeded.";
        private const string cStatusFailed = "Debugging ended: the build failed.";
        private const string cStatusStopped = "Debugging ended: the build was stopped.";

        #endregion

        #region Fields

        private FormDiagram _formDiagram;
        private FormWatch _formWatch;
        private FormAutos _formAutos;

        private ToolStripMenuItem startDebuggingToolStripMenuItem;
        private ToolStripMenuItem stepToolStripMenuItem;
        private ToolStripMenuItem continueToolStripMenuItem;
        private ToolStripMenuItem stopDebuggingToolStripMenuItem;
        private ToolStripSeparator debugToolStripSeparator1;
        private ToolStripMenuItem toggleBreakpointToolStripMenuItem;
        private ToolStripMenuItem deleteAllBreakpointsToolStripMenuItem;
        private ToolStripSeparator viewDebugToolStripSeparator;
        private ToolStripMenuItem diagramToolStripMenuItem;
        private ToolStripMenuItem globalsToolStripMenuItem;
        private ToolStripMenuItem autosToolStripMenuItem;

        /// <summary>
        /// The running debug run, or the last one (Completed); null before the first.
        /// </summary>
        private DebugSession _debugSession;

        /// <summary>
        /// How the next debug run starts: at the breakpoints, or at the first element (Step).
        /// </summary>
        private DebugStopType _debugStartStopType;

        private bool _debugMenuOpen;

        #endregion

        #region Properties (for the other partial files and for tests)

        internal FormDiagram DiagramPane
        {
            get { return _formDiagram; }
        }

        internal FormWatch GlobalsPane
        {
            get { return _formWatch; }
        }

        internal FormAutos AutosPane
        {
            get { return _formAutos; }
        }

        internal ToolStripMenuItem StartDebuggingMenuItem
        {
            get { return startDebuggingToolStripMenuItem; }
        }

        internal ToolStripMenuItem StepMenuItem
        {
            get { return stepToolStripMenuItem; }
        }

        internal ToolStripMenuItem ContinueMenuItem
        {
            get { return continueToolStripMenuItem; }
        }

        internal ToolStripMenuItem StopDebuggingMenuItem
        {
            get { return stopDebuggingToolStripMenuItem; }
        }

        internal ToolStripMenuItem ToggleBreakpointMenuItem
        {
            get { return toggleBreakpointToolStripMenuItem; }
        }

        internal ToolStripMenuItem DeleteAllBreakpointsMenuItem
        {
            get { return deleteAllBreakpointsToolStripMenuItem; }
        }

        /// <summary>
        /// True from the start of a debug run to its end.
        /// </summary>
        internal bool IsDebugging
        {
            get { return _debugSession != null && !_debugSession.Completed; }
        }

        /// <summary>
        /// True while the debugger holds the build.
        /// </summary>
        internal bool IsDebuggerPaused
        {
            get { return IsDebugging && _debugSession.Paused; }
        }

        /// <summary>
        /// The target or task the debugger holds the build at; null when not paused.
        /// </summary>
        internal BaseElement PausedElement
        {
            get { return IsDebuggerPaused ? _debugSession.PausedElement : null; }
        }

        /// <summary>
        /// Why the debugger holds the build (meaningful while paused).
        /// </summary>
        internal DebugStopType PauseReason
        {
            get { return _debugSession == null ? DebugStopType.OnBreakpoint : _debugSession.PauseReason; }
        }

        /// <summary>
        /// Raised on the UI thread each time the debugger pauses.
        /// </summary>
        internal event EventHandler DebuggerPaused;

        #endregion

        #region Set-up

        partial void InitializeDebugger()
        {
            _formDiagram = new FormDiagram();
            _formDiagram.ElementActivated += FormDiagram_ElementActivated;

            _formWatch = new FormWatch();
            _formAutos = new FormAutos();
            foreach (FormWatch pane in new FormWatch[] { _formWatch, _formAutos })
            {
                pane.CloseButton = false;
                pane.CloseButtonVisible = false;
                pane.HideOnClose = true;
            }

            RegisterPane(_formDiagram, DockState.Document);
            RegisterPane(_formWatch, DockState.DockRight);
            RegisterPane(_formAutos, DockState.DockRight);

            startDebuggingToolStripMenuItem = new ToolStripMenuItem("&Start Debugging", null, StartDebuggingToolStripMenuItem_Click);
            startDebuggingToolStripMenuItem.Name = "startDebuggingToolStripMenuItem";
            startDebuggingToolStripMenuItem.ShortcutKeys = Keys.F5;
            stepToolStripMenuItem = new ToolStripMenuItem("S&tep", null, StepToolStripMenuItem_Click);
            stepToolStripMenuItem.Name = "stepToolStripMenuItem";
            stepToolStripMenuItem.ShortcutKeys = Keys.F10;
            continueToolStripMenuItem = new ToolStripMenuItem("&Continue", null, ContinueToolStripMenuItem_Click);
            continueToolStripMenuItem.Name = "continueToolStripMenuItem";
            // F5 belongs to Start Debugging, which continues while the debugger is paused.
            continueToolStripMenuItem.ShortcutKeyDisplayString = "F5";
            stopDebuggingToolStripMenuItem = new ToolStripMenuItem("Stop &Debugging", null, StopDebuggingToolStripMenuItem_Click);
            stopDebuggingToolStripMenuItem.Name = "stopDebuggingToolStripMenuItem";
            stopDebuggingToolStripMenuItem.ShortcutKeys = Keys.Shift | Keys.F5;
            debugToolStripSeparator1 = new ToolStripSeparator();
            debugToolStripSeparator1.Name = "debugToolStripSeparator1";
            toggleBreakpointToolStripMenuItem = new ToolStripMenuItem("Toggle &Breakpoint", null, ToggleBreakpointToolStripMenuItem_Click);
            toggleBreakpointToolStripMenuItem.Name = "toggleBreakpointToolStripMenuItem";
            toggleBreakpointToolStripMenuItem.ShortcutKeys = Keys.F9;
            deleteAllBreakpointsToolStripMenuItem = new ToolStripMenuItem("Delete &All Breakpoints", null, DeleteAllBreakpointsToolStripMenuItem_Click);
            deleteAllBreakpointsToolStripMenuItem.Name = "deleteAllBreakpointsToolStripMenuItem";
            deleteAllBreakpointsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Shift | Keys.F9;
            debugToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                startDebuggingToolStripMenuItem, stepToolStripMenuItem, continueToolStripMenuItem, stopDebuggingToolStripMenuItem,
                debugToolStripSeparator1, toggleBreakpointToolStripMenuItem, deleteAllBreakpointsToolStripMenuItem });
            debugToolStripMenuItem.DropDownOpening += DebugToolStripMenuItem_DropDownOpening;
            debugToolStripMenuItem.DropDownClosed += DebugToolStripMenuItem_DropDownClosed;

            viewDebugToolStripSeparator = new ToolStripSeparator();
            viewDebugToolStripSeparator.Name = "viewDebugToolStripSeparator";
            diagramToolStripMenuItem = new ToolStripMenuItem("&Diagram", null, delegate { ShowPane(_formDiagram); });
            diagramToolStripMenuItem.Name = "diagramToolStripMenuItem";
            globalsToolStripMenuItem = new ToolStripMenuItem("&Globals", null, delegate { ShowPane(_formWatch); });
            globalsToolStripMenuItem.Name = "globalsToolStripMenuItem";
            autosToolStripMenuItem = new ToolStripMenuItem("&Autos", null, delegate { ShowPane(_formAutos); });
            autosToolStripMenuItem.Name = "autosToolStripMenuItem";
            viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                viewDebugToolStripSeparator, diagramToolStripMenuItem, globalsToolStripMenuItem, autosToolStripMenuItem });

            UpdateDebugCommands();
        }

        partial void OnProjectOpened()
        {
            _formDiagram.StatusText = String.Empty;
            _formDiagram.LoadProject(Project.ProjectElement);
        }

        partial void OnElementSelected(BaseElement element)
        {
            if (ProjectTree.Project == null)
            {
                // The tree was emptied: the project is being closed.
                if (_formDiagram.ProjectElement != null)
                {
                    _formDiagram.StatusText = String.Empty;
                    _formDiagram.LoadProject(null);
                }
                return;
            }
            _formDiagram.SelectElement(element);
        }

        /// <summary>
        /// While the Debug menu is open its commands show whether they apply now; while it is
        /// closed they stay enabled, so that their shortcut keys work (each command checks).
        /// </summary>
        private void UpdateDebugCommands()
        {
            if (!_debugMenuOpen)
            {
                foreach (ToolStripItem item in debugToolStripMenuItem.DropDownItems)
                {
                    item.Enabled = true;
                }
                return;
            }
            bool paused = IsDebuggerPaused;
            bool canStart = ProjectOpen && !IsBuilding;
            startDebuggingToolStripMenuItem.Enabled = canStart;
            stepToolStripMenuItem.Enabled = canStart || paused;
            continueToolStripMenuItem.Enabled = paused;
            stopDebuggingToolStripMenuItem.Enabled = IsDebugging;
            toggleBreakpointToolStripMenuItem.Enabled = GetBreakpointElement() != null;
            deleteAllBreakpointsToolStripMenuItem.Enabled = ProjectOpen;
        }

        #endregion

        #region Commands

        private void DebugToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            _debugMenuOpen = true;
            UpdateDebugCommands();
        }

        private void DebugToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            _debugMenuOpen = false;
            UpdateDebugCommands();
        }

        private void StartDebuggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsDebuggerPaused)
            {
                ContinueDebugging();
            }
            else
            {
                StartDebugging(DebugStopType.OnBreakpoint);
            }
        }

        private void StepToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsDebuggerPaused)
            {
                StepDebugging();
            }
            else
            {
                StartDebugging(DebugStopType.OnNextElement);
            }
        }

        private void ContinueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ContinueDebugging();
        }

        private void StopDebuggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StopDebugging();
        }

        private void ToggleBreakpointToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToggleBreakpoint(GetBreakpointElement());
        }

        private void DeleteAllBreakpointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteAllBreakpoints();
        }

        private void FormDiagram_ElementActivated(object sender, ElementEventArgs e)
        {
            SelectElement(e.BaseElement);
        }

        /// <summary>
        /// Starts a debug run: a build that pauses at the breakpoints (OnBreakpoint) or at the
        /// first target or task (OnNextElement). False when no build was started.
        /// </summary>
        internal bool StartDebugging(DebugStopType stopType)
        {
            if (!ProjectOpen || IsBuilding)
            {
                return false;
            }
            _debugStartStopType = stopType;
            bool started = StartBuild(true);
            UpdateDebugCommands();
            return started;
        }

        /// <summary>
        /// Lets a paused build run to the next breakpoint.
        /// </summary>
        internal bool ContinueDebugging()
        {
            return ResumeDebugging(DebugStopType.OnBreakpoint);
        }

        /// <summary>
        /// Lets a paused build run to the next target or task.
        /// </summary>
        internal bool StepDebugging()
        {
            return ResumeDebugging(DebugStopType.OnNextElement);
        }

        /// <summary>
        /// Stops the debug run (paused or not): the build is stopped as the Build menu's Stop
        /// does, and a paused build is let go so that it can end.
        /// </summary>
        internal bool StopDebugging()
        {
            DebugSession session = _debugSession;
            if (session == null || session.Completed)
            {
                return false;
            }
            // No pause from here on; the build thread is let go (OnBuildStopping) only once the
            // stop is requested, so that the StopLogger ends the build at its next event.
            session.Callbacks.Stopping = true;
            StopBuild();
            return true;
        }

        private bool ResumeDebugging(DebugStopType stopType)
        {
            DebugSession session = _debugSession;
            if (session == null || session.Completed || !session.Paused)
            {
                return false;
            }
            session.Paused = false;
            session.PausedElement = null;
            _formDiagram.StatusText = cStatusRunning;
            session.Callbacks.Resume(stopType);
            UpdateDebugCommands();
            return true;
        }

        /// <summary>
        /// The element F9 acts on: the target or task selected in the tree (a click on the diagram
        /// selects it there too).
        /// </summary>
        private BaseElement GetBreakpointElement()
        {
            BaseElement element = ProjectTree.SelectedElement;
            return element is IDebugable ? element : null;
        }

        /// <summary>
        /// Toggles the breakpoint of a target or task. False for any other element.
        /// </summary>
        internal bool ToggleBreakpoint(BaseElement element)
        {
            return FormDiagram.ToggleBreakpoint(element);
        }

        /// <summary>
        /// Clears the breakpoints of every target and task of the project (its imports included).
        /// </summary>
        internal void DeleteAllBreakpoints()
        {
            if (!ProjectOpen)
            {
                return;
            }
            Stack<BaseElement> pending = new Stack<BaseElement>();
            pending.Push(Project.ProjectElement);
            while (pending.Count > 0)
            {
                BaseElement element = pending.Pop();
                IDebugable debugable = element as IDebugable;
                if (debugable != null && debugable.Breakpoint)
                {
                    debugable.Breakpoint = false;
                }
                foreach (BaseElement child in element.Children)
                {
                    if (child != null)
                    {
                        pending.Push(child);
                    }
                }
            }
        }

        #endregion

        #region The build's side

        partial void OnBuildStarting(Builder builder, bool debug)
        {
            if (!debug)
            {
                return;
            }
            DebugSession session = new DebugSession();
            session.Builder = builder;
            session.Callbacks = new DebugCallbacks(this, session, builder, builder.FullFileName, Project.ProjectElement, _debugStartStopType);
            builder.DebugWriteHandler = session.Callbacks.DebugWrite;
            _debugSession = session;

            _formDiagram.ResetDebugState();
            _formDiagram.StatusText = cStatusRunning;
            _formWatch.ClearWatches();
            _formAutos.ClearWatches();
            ShowPane(_formAutos);
            ShowPane(_formWatch);
            ShowPane(_formDiagram);
            UpdateDebugCommands();
        }

        /// <summary>
        /// The build is being stopped (Stop Debugging or the Build menu's Stop): a paused build
        /// is let go, never to pause again.
        /// </summary>
        partial void OnBuildStopping(bool debug)
        {
            DebugSession session = _debugSession;
            if (!debug || session == null || session.Completed)
            {
                return;
            }
            session.Stopped = true;
            session.Paused = false;
            session.Callbacks.Stop();
            UpdateDebugCommands();
        }

        partial void OnBuildCompleted(Builder builder, bool success, Exception exception, bool debug)
        {
            DebugSession session = _debugSession;
            if (!debug || session == null || session.Completed)
            {
                return;
            }
            session.Completed = true;
            session.Paused = false;
            session.PausedElement = null;
            session.Callbacks.Detach();

            // A stopped build finished none of what was still running (the paused element among it).
            if (!session.Stopped)
            {
                FinishRunning(session);
            }
            _formDiagram.SetCurrent(null);
            _formWatch.ClearWatches();
            _formAutos.ClearWatches();
            _formDiagram.StatusText = session.Stopped ? cStatusStopped : success ? cStatusSucceeded : cStatusFailed;
            ShowPane(_formDiagram);
            UpdateDebugCommands();
        }

        /// <summary>
        /// The start values for Globals, read before the first target ran, so that the first pause
        /// shows what the build has added or changed since.
        /// </summary>
        private void DebugBaseline(DebugSession session, DataTable properties, DataTable items)
        {
            if (session != _debugSession || session.Completed)
            {
                return;
            }
            _formWatch.SetProperties(properties, false);
            _formWatch.SetItems(items, false);
            _formWatch.UpdateContent();
        }

        private void DebugElementStarted(DebugSession session, BaseElement element)
        {
            if (session != _debugSession)
            {
                return;
            }
            if (session.Completed)
            {
                // Heard after the end of the build: it ran.
                _formDiagram.SetDebugStatus(element, ElementNode.DebugStatusT.Executed);
                return;
            }
            BaseElement target = element is TaskElement ? element.Parent : null;
            foreach (BaseElement running in session.Running.ToArray())
            {
                if (running != target)
                {
                    _formDiagram.SetDebugStatus(running, ElementNode.DebugStatusT.Executed);
                    session.Running.Remove(running);
                }
            }
            session.Running.Add(element);
            _formDiagram.SetCurrent(element);
        }

        private void DebugElementSkipped(DebugSession session, BaseElement element)
        {
            if (session != _debugSession)
            {
                return;
            }
            // Mono also says "skipped" of a target that was built already.
            if (_formDiagram.GetDebugStatus(element) != ElementNode.DebugStatusT.Executed && !session.Running.Contains(element))
            {
                _formDiagram.SetDebugStatus(element, ElementNode.DebugStatusT.Skipped);
            }
        }

        private void DebugBuildFinished(DebugSession session)
        {
            if (session != _debugSession)
            {
                return;
            }
            FinishRunning(session);
            _formDiagram.SetCurrent(null);
        }

        private void FinishRunning(DebugSession session)
        {
            foreach (BaseElement running in session.Running)
            {
                _formDiagram.SetDebugStatus(running, ElementNode.DebugStatusT.Executed);
            }
            session.Running.Clear();
        }

        /// <summary>
        /// The build thread is held at an element: it is drawn current and selected, and Globals
        /// and Autos are filled from the Builder (safe now: the build thread waits).
        /// </summary>
        private void DebugPausedAt(DebugSession session, BaseElement element, DebugStopType reason)
        {
            if (session != _debugSession || session.Completed || session.Callbacks.Stopping)
            {
                return;
            }
            session.Paused = true;
            session.PausedElement = element;
            session.PauseReason = reason;

            _formDiagram.SetCurrent(element);
            string inTarget = element is TaskElement && element.Parent != null
                ? String.Format(cStatusInTargetFormat, element.Parent.Name)
                : String.Empty;
            _formDiagram.StatusText = String.Format(cStatusPausedFormat,
                element is TaskElement ? "task" : "target", element.Name, inTarget,
                reason == DebugStopType.OnBreakpoint ? cStatusBreakpoint : cStatusStep);

            UpdateWatches(session, element);

            // Selecting shows the element in the Properties and Raw XML panes; unsaved raw XML is
            // not put to the user in the middle of a pause. The diagram comes in front after it,
            // since the selection puts back the document tab that was in front.
            if (!_formRawXml.XmlChanged)
            {
                SelectElement(element);
            }
            ShowPane(_formDiagram);
            UpdateDebugCommands();

            EventHandler handler = DebuggerPaused;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void UpdateWatches(DebugSession session, BaseElement element)
        {
            try
            {
                _formWatch.SetProperties(session.Builder.GetEvaluatedProperties(), true);
                _formWatch.SetItems(session.Builder.GetEvaluatedItems(), true);
                _formWatch.UpdateContent();

                ReferencedElementsFinder finder = new ReferencedElementsFinder();
                finder.Find(element);
                _formAutos.SetProperties(session.Builder.GetEvaluatedProperties(new List<string>(finder.Properties)), true);
                _formAutos.SetItems(session.Builder.GetEvaluatedItems(new List<string>(finder.Items)), true);
                _formAutos.UpdateContent();
                ClearGridSelection(_formWatch);
                ClearGridSelection(_formAutos);
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Warning, e.ToString());
            }
        }

        /// <summary>
        /// A grid selects its first row when it gets its data, and the selection colours hide the
        /// red of a new row, which comes first; so nothing is left selected.
        /// </summary>
        private static void ClearGridSelection(FormWatch pane)
        {
            foreach (Control control in pane.Controls)
            {
                DataGridView grid = control as DataGridView;
                if (grid != null)
                {
                    grid.ClearSelection();
                }
            }
        }

        #endregion

        #region Nested types

        /// <summary>
        /// The UI side of one debug run; read and written on the UI thread only.
        /// </summary>
        private sealed class DebugSession
        {
            public Builder Builder;
            public DebugCallbacks Callbacks;
            public bool Completed;
            public bool Stopped;
            public bool Paused;
            public BaseElement PausedElement;
            public DebugStopType PauseReason;

            /// <summary>
            /// The elements started and not yet drawn Executed.
            /// </summary>
            public readonly List<BaseElement> Running = new List<BaseElement>();
        }

        /// <summary>
        /// The Builder's DebugWriteHandler. It lives in the window's AppDomain and is called from
        /// the build's domain on the build thread, where it matches the event to an element,
        /// tells the window (queued to the UI thread) and, to pause, waits until the window lets
        /// it go.
        /// </summary>
        public sealed class DebugCallbacks : MarshalByRefObject
        {
            private const int cWaitSliceMs = 250;

            private readonly FormMain _form;
            private readonly object _session;
            private readonly Builder _builder;
            private readonly string _projectFile;
            private readonly HashSet<string> _projectFiles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            private readonly Dictionary<string, TargetRun> _targets = new Dictionary<string, TargetRun>(StringComparer.OrdinalIgnoreCase);
            private readonly List<TargetRun> _started = new List<TargetRun>();
            private readonly AutoResetEvent _resume = new AutoResetEvent(false);
            private volatile DebugStopType _stopType;
            private volatile bool _stopping;
            private volatile bool _detached;
            private bool _baselineTaken;

            internal DebugCallbacks(FormMain form, object session, Builder builder, string projectFile,
                ProjectElement project, DebugStopType stopType)
            {
                _form = form;
                _session = session;
                _builder = builder;
                _stopType = stopType;
                _projectFile = NormalizePath(projectFile);
                if (_projectFile != null)
                {
                    _projectFiles.Add(_projectFile);
                }
                foreach (TargetElement target in FormDiagram.GetEffectiveTargets(project))
                {
                    _targets[target.Name ?? String.Empty] = new TargetRun(target, FormDiagram.GetTasks(target));
                    string file = target.Project == null ? null : NormalizePath(target.Project.MSBuildProjectFullPath);
                    if (file != null)
                    {
                        _projectFiles.Add(file);
                    }
                }
            }

            /// <summary>
            /// No lease: a pause may last any time.
            /// </summary>
            public override object InitializeLifetimeService()
            {
                return null;
            }

            /// <summary>
            /// Set when the run is being stopped: no more pauses.
            /// </summary>
            internal bool Stopping
            {
                get { return _stopping; }
                set { _stopping = value; }
            }

            /// <summary>
            /// On the build thread, for each event of the DebugLogger.
            /// </summary>
            public void DebugWrite(DebugLogger.BuildEvent buildEvent)
            {
                if (_detached || _stopping || buildEvent == null)
                {
                    return;
                }
                TakeBaseline();

                BaseElement element;
                switch (buildEvent.EventType)
                {
                    case DebugLogger.BuildEvent.EventTypeT.TargetStarted:
                        if (!IsOwnProject(buildEvent.Project))
                        {
                            return;
                        }
                        TargetRun run;
                        _targets.TryGetValue(buildEvent.ElementName ?? String.Empty, out run);
                        // A target the project does not show still takes the tasks that follow.
                        run = run == null ? new TargetRun(null, new List<TaskElement>()) : run.Restart();
                        _started.Remove(run);
                        _started.Add(run);
                        element = run.Target;
                        if (element == null)
                        {
                            return;
                        }
                        Post(delegate(DebugSession session) { _form.DebugElementStarted(session, run.Target); });
                        break;

                    case DebugLogger.BuildEvent.EventTypeT.TaskStarted:
                        if (!IsOwnProject(buildEvent.Project))
                        {
                            return;
                        }
                        element = NextTask(buildEvent.ElementName);
                        if (element == null)
                        {
                            return;
                        }
                        BaseElement task = element;
                        Post(delegate(DebugSession session) { _form.DebugElementStarted(session, task); });
                        break;

                    case DebugLogger.BuildEvent.EventTypeT.TargetSkipped:
                        TargetRun skipped;
                        if (_targets.TryGetValue(buildEvent.ElementName ?? String.Empty, out skipped))
                        {
                            Post(delegate(DebugSession session) { _form.DebugElementSkipped(session, skipped.Target); });
                        }
                        return;

                    case DebugLogger.BuildEvent.EventTypeT.TaskSkipped:
                        BaseElement skippedTask = NextTask(buildEvent.ElementName);
                        if (skippedTask != null)
                        {
                            Post(delegate(DebugSession session) { _form.DebugElementSkipped(session, skippedTask); });
                        }
                        return;

                    case DebugLogger.BuildEvent.EventTypeT.BuildFinished:
                        Post(delegate(DebugSession session) { _form.DebugBuildFinished(session); });
                        return;

                    default:
                        return;
                }

                IDebugable debugable = element as IDebugable;
                bool breakpoint = debugable != null && debugable.Breakpoint;
                if (breakpoint || _stopType == DebugStopType.OnNextElement)
                {
                    Pause(element, breakpoint ? DebugStopType.OnBreakpoint : DebugStopType.OnNextElement);
                }
            }

            /// <summary>
            /// Lets the held build go on, to the next breakpoint or the next element.
            /// </summary>
            internal void Resume(DebugStopType stopType)
            {
                _stopType = stopType;
                _resume.Set();
            }

            /// <summary>
            /// Lets the held build go on, never to pause again (the build is being stopped).
            /// </summary>
            internal void Stop()
            {
                _stopping = true;
                _resume.Set();
            }

            /// <summary>
            /// The build is over: drops what is still to come, lets go of the build thread and
            /// disconnects from the build's domain.
            /// </summary>
            internal void Detach()
            {
                _detached = true;
                _resume.Set();
                try
                {
                    RemotingServices.Disconnect(this);
                }
                catch (Exception)
                {
                    // Never marshalled.
                }
            }

            private void Pause(BaseElement element, DebugStopType reason)
            {
                Post(delegate(DebugSession session) { _form.DebugPausedAt(session, element, reason); });
                while (!_resume.WaitOne(cWaitSliceMs))
                {
                    if (_detached || _stopping)
                    {
                        return;
                    }
                }
            }

            /// <summary>
            /// The Globals before anything ran: read at the first event, before the first target.
            /// </summary>
            private void TakeBaseline()
            {
                if (_baselineTaken)
                {
                    return;
                }
                _baselineTaken = true;
                try
                {
                    DataTable properties = _builder.GetEvaluatedProperties();
                    DataTable items = _builder.GetEvaluatedItems();
                    Post(delegate(DebugSession session) { _form.DebugBaseline(session, properties, items); });
                }
                catch (Exception e)
                {
                    Logger.TraceEvent(TraceEventType.Warning, e.ToString());
                }
            }

            /// <summary>
            /// The next task of that name in the last target started; when that one has none left
            /// (and is a target of the project), in the targets started before it.
            /// </summary>
            private TaskElement NextTask(string name)
            {
                for (int i = _started.Count - 1; i >= 0; i--)
                {
                    TargetRun run = _started[i];
                    TaskElement task = run.TakeNext(name);
                    if (task != null)
                    {
                        return task;
                    }
                    if (run.Target == null)
                    {
                        // The tasks of a target the diagram does not show.
                        return null;
                    }
                }
                return null;
            }

            private bool IsOwnProject(string projectFile)
            {
                if (String.IsNullOrEmpty(projectFile))
                {
                    return true;
                }
                string path = NormalizePath(projectFile);
                return path != null && _projectFiles.Contains(path);
            }

            private static string NormalizePath(string path)
            {
                if (String.IsNullOrEmpty(path))
                {
                    return null;
                }
                try
                {
                    return Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
                }
                catch (Exception)
                {
                    return path;
                }
            }

            private void Post(Action<DebugSession> action)
            {
                if (_detached)
                {
                    return;
                }
                DebugSession session = (DebugSession)_session;
                try
                {
                    _form.BeginInvoke(new MethodInvoker(delegate
                    {
                        if (_form.IsDisposed)
                        {
                            return;
                        }
                        try
                        {
                            action(session);
                        }
                        catch (Exception e)
                        {
                            Logger.TraceEvent(TraceEventType.Error, e.ToString());
                        }
                    }));
                }
                catch (InvalidOperationException)
                {
                    // The window is gone.
                }
            }

            /// <summary>
            /// A target with its tasks and how far the build has got through them. The task names
            /// are read when the run starts, so that the build thread does not read the project.
            /// </summary>
            private sealed class TargetRun
            {
                private readonly List<TaskElement> _tasks;
                private readonly List<string> _names = new List<string>();
                private int _next;

                public TargetRun(TargetElement target, List<TaskElement> tasks)
                {
                    Target = target;
                    _tasks = tasks;
                    foreach (TaskElement task in tasks)
                    {
                        _names.Add(task.Name);
                    }
                }

                public TargetElement Target { get; private set; }

                public TargetRun Restart()
                {
                    _next = 0;
                    return this;
                }

                public TaskElement TakeNext(string name)
                {
                    for (int i = _next; i < _tasks.Count; i++)
                    {
                        if (String.Equals(_names[i], name, StringComparison.OrdinalIgnoreCase))
                        {
                            _next = i + 1;
                            return _tasks[i];
                        }
                    }
                    return null;
                }
            }
        }

        #endregion
    }
}
