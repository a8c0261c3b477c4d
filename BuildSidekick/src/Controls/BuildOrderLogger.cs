using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Build.Framework;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// A logger that reports the projects and targets of a build in the order they run, for the
    /// Build Order pane. It lives in the build's AppDomain; every event it hands to its handler is
    /// a serializable <see cref="BuildEvent"/>, so the handler may sit in another domain.
    /// </summary>
    /// <remarks>
    /// What is reported depends on the verbosity: Quiet reports nothing; Minimal reports projects
    /// and the end of the build; Normal adds targets, and targets skipped (MSBuild says so only in
    /// a message); Detailed and Diagnostic also report when each project and target finishes,
    /// with its result. Mono's Microsoft.Build 4.0 raises no project events, so the logger reports
    /// a project as started at its first target and as finished when the build (or the calling
    /// target) ends.
    /// </remarks>
    public class BuildOrderLogger : ILogger
    {
        /// <summary>
        /// This delegate is a pointer to the function to invoke for each project or target event.
        /// </summary>
        public delegate void BuildOrderWriteHandler(BuildEvent buildEvent);

        private readonly BuildOrderWriteHandler _writeHandler;
        private LoggerVerbosity _verbosity;
        private string _parameters;

        /// <summary>
        /// The projects and targets running now, innermost last. MSBuild raises the started and
        /// finished events of one build strictly nested on one logging thread, so a stack gives
        /// each event its depth.
        /// </summary>
        private readonly List<Frame> _frames = new List<Frame>();

        /// <summary>
        /// Running number of reported started events, 1 for the first.
        /// </summary>
        private int _order;

        private static readonly Regex _targetSkipped = new Regex(
            "^" + String.Format(DebugLogger.cTargetSkipped, DebugLogger.cPattern), RegexOptions.Compiled);

        /// <summary>
        /// The basic constructor, with the detailed verbosity and no handler.
        /// </summary>
        public BuildOrderLogger()
            : this(LoggerVerbosity.Detailed, null)
        {
        }

        /// <summary>
        /// The constructor that receives the verbosity and the function to invoke for each event.
        /// </summary>
        /// <param name="verbosity">The verbosity.</param>
        /// <param name="writeHandler">The handler; null drops every event.</param>
        public BuildOrderLogger(LoggerVerbosity verbosity, BuildOrderWriteHandler writeHandler)
        {
            _verbosity = verbosity;
            _writeHandler = writeHandler;
        }

        /// <summary>
        /// Gets or sets the logger parameters. Stored only.
        /// </summary>
        public string Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        /// <summary>
        /// Gets or sets the verbosity; read on every event.
        /// </summary>
        public LoggerVerbosity Verbosity
        {
            get { return _verbosity; }
            set { _verbosity = value; }
        }

        public virtual void Initialize(IEventSource eventSource)
        {
            _frames.Clear();
            _order = 0;
            eventSource.ProjectStarted += ProjectStartedHandler;
            eventSource.ProjectFinished += ProjectFinishedHandler;
            eventSource.TargetStarted += TargetStartedHandler;
            eventSource.TargetFinished += TargetFinishedHandler;
            eventSource.MessageRaised += MessageRaisedHandler;
            eventSource.BuildFinished += BuildFinishedHandler;
        }

        public void Shutdown()
        {
        }

        private bool Reports(LoggerVerbosity least)
        {
            return _writeHandler != null && _verbosity >= least;
        }

        private void Write(LoggerVerbosity least, BuildEvent buildEvent)
        {
            if (Reports(least))
            {
                _writeHandler(buildEvent);
            }
        }

        private static bool SameFile(string a, string b)
        {
            return String.Equals(a ?? String.Empty, b ?? String.Empty, StringComparison.OrdinalIgnoreCase);
        }

        private int InnermostProject()
        {
            for (int i = _frames.Count - 1; i >= 0; i--)
            {
                if (_frames[i].IsProject) return i;
            }
            return -1;
        }

        /// <summary>
        /// Pops the frames above <paramref name="depth"/>, reporting the end of the projects
        /// among them that this logger opened itself.
        /// </summary>
        private void PopTo(int depth, bool succeeded, DateTime timestamp)
        {
            while (_frames.Count > depth)
            {
                var frame = _frames[_frames.Count - 1];
                _frames.RemoveAt(_frames.Count - 1);
                if (frame.IsProject && frame.Synthesized)
                {
                    Write(LoggerVerbosity.Detailed, new BuildEvent(BuildEvent.EventTypeT.ProjectFinished,
                        frame.Name, frame.ProjectFile, null, _frames.Count, _order,
                        succeeded && !frame.Failed, timestamp, null));
                }
                if (!succeeded || frame.Failed) MarkFailed();
            }
        }

        private void MarkFailed()
        {
            if (_frames.Count > 0) _frames[_frames.Count - 1].Failed = true;
        }

        /// <summary>
        /// Makes sure a project frame for <paramref name="projectFile"/> is the innermost one.
        /// Mono's Microsoft.Build 4.0 raises no project events at all, so a target of a project
        /// that has not started opens one here, which is reported like a real one.
        /// </summary>
        private void EnsureProject(string projectFile, DateTime timestamp)
        {
            int inner = InnermostProject();
            if (inner >= 0 && SameFile(_frames[inner].ProjectFile, projectFile)) return;

            // Back in an outer project that this logger opened: close what it opened since.
            for (int i = inner; i >= 0; i--)
            {
                if (_frames[i].IsProject && SameFile(_frames[i].ProjectFile, projectFile))
                {
                    bool onlySynthesized = true;
                    for (int j = i + 1; j < _frames.Count; j++)
                    {
                        if (_frames[j].IsProject && !_frames[j].Synthesized) onlySynthesized = false;
                    }
                    if (onlySynthesized)
                    {
                        PopTo(i + 1, true, timestamp);
                        return;
                    }
                    break;
                }
            }

            var frame = new Frame(true, projectFile, projectFile, true);
            Write(LoggerVerbosity.Minimal, new BuildEvent(BuildEvent.EventTypeT.ProjectStarted,
                projectFile, projectFile, null, _frames.Count, ++_order, true, timestamp, null));
            _frames.Add(frame);
        }

        private void ProjectStartedHandler(object sender, ProjectStartedEventArgs e)
        {
            // TargetNames is the list the project was asked to build; empty means its defaults.
            Write(LoggerVerbosity.Minimal, new BuildEvent(BuildEvent.EventTypeT.ProjectStarted,
                e.ProjectFile, e.ProjectFile, e.TargetNames, _frames.Count, ++_order, true, e.Timestamp, e.Message));
            _frames.Add(new Frame(true, e.ProjectFile, e.ProjectFile, false));
        }

        private void ProjectFinishedHandler(object sender, ProjectFinishedEventArgs e)
        {
            for (int i = _frames.Count - 1; i >= 0; i--)
            {
                var frame = _frames[i];
                if (frame.IsProject && !frame.Synthesized && SameFile(frame.ProjectFile, e.ProjectFile))
                {
                    PopTo(i + 1, e.Succeeded, e.Timestamp);
                    _frames.RemoveAt(i);
                    if (!e.Succeeded) MarkFailed();
                    break;
                }
            }
            Write(LoggerVerbosity.Detailed, new BuildEvent(BuildEvent.EventTypeT.ProjectFinished,
                e.ProjectFile, e.ProjectFile, null, _frames.Count, _order, e.Succeeded, e.Timestamp, e.Message));
        }

        private void TargetStartedHandler(object sender, TargetStartedEventArgs e)
        {
            EnsureProject(e.ProjectFile, e.Timestamp);
            // TargetFile is the file that declares the target (an import, perhaps); ProjectFile the
            // project being built.
            Write(LoggerVerbosity.Normal, new BuildEvent(BuildEvent.EventTypeT.TargetStarted,
                e.TargetName, e.ProjectFile, e.TargetFile, _frames.Count, ++_order, true, e.Timestamp, e.Message));
            _frames.Add(new Frame(false, e.TargetName, e.ProjectFile, false));
        }

        private void TargetFinishedHandler(object sender, TargetFinishedEventArgs e)
        {
            for (int i = _frames.Count - 1; i >= 0; i--)
            {
                var frame = _frames[i];
                if (!frame.IsProject && frame.Name == e.TargetName && SameFile(frame.ProjectFile, e.ProjectFile))
                {
                    PopTo(i + 1, e.Succeeded, e.Timestamp);
                    _frames.RemoveAt(i);
                    if (!e.Succeeded) MarkFailed();
                    break;
                }
            }
            Write(LoggerVerbosity.Detailed, new BuildEvent(BuildEvent.EventTypeT.TargetFinished,
                e.TargetName, e.ProjectFile, e.TargetFile, _frames.Count, _order, e.Succeeded, e.Timestamp, e.Message));
        }

        /// <summary>
        /// A target skipped for its condition, or because it was built before, is reported only
        /// as a message: "Target 'X' was skipped because condition ... was not met." (Mono) or
        /// "Target \"X\" skipped, ..." (Microsoft's MSBuild).
        /// </summary>
        private void MessageRaisedHandler(object sender, BuildMessageEventArgs e)
        {
            if (!Reports(LoggerVerbosity.Normal) || e.Message == null) return;
            var match = _targetSkipped.Match(e.Message);
            if (!match.Success) return;
            // BuildMessageEventArgs.ProjectFile is missing from Mono's Microsoft.Build.Framework
            // 4.0 (reading it throws MissingMethodException), so the project is the innermost one.
            int inner = InnermostProject();
            string projectFile = inner >= 0 ? _frames[inner].ProjectFile : null;
            Write(LoggerVerbosity.Normal, new BuildEvent(BuildEvent.EventTypeT.TargetSkipped,
                match.Groups["name"].Value, projectFile, null, _frames.Count, ++_order, true, e.Timestamp, e.Message));
        }

        private void BuildFinishedHandler(object sender, BuildFinishedEventArgs e)
        {
            PopTo(0, e.Succeeded, e.Timestamp);
            Write(LoggerVerbosity.Minimal, new BuildEvent(BuildEvent.EventTypeT.BuildFinished, null, null, null, 0, _order,
                e.Succeeded, e.Timestamp, e.Message));
        }

        private sealed class Frame
        {
            public readonly bool IsProject;
            public readonly string Name;
            public readonly string ProjectFile;
            public readonly bool Synthesized;
            public bool Failed;

            public Frame(bool isProject, string name, string projectFile, bool synthesized)
            {
                IsProject = isProject;
                Name = name;
                ProjectFile = projectFile;
                Synthesized = synthesized;
            }
        }

        #region BuildEvent

        /// <summary>
        /// One project or target event, in the order the build raised it.
        /// </summary>
        [Serializable]
        public class BuildEvent
        {
            public enum EventTypeT
            {
                ProjectStarted,
                ProjectFinished,
                TargetStarted,
                TargetFinished,
                TargetSkipped,
                BuildFinished
            }

            private readonly EventTypeT _eventType;
            private readonly string _name;
            private readonly string _projectFile;
            private readonly string _detail;
            private readonly int _level;
            private readonly int _order;
            private readonly bool _succeeded;
            private readonly DateTime _timestamp;
            private readonly string _message;

            public BuildEvent(EventTypeT eventType, string name, string projectFile, string detail,
                int level, int order, bool succeeded, DateTime timestamp, string message)
            {
                _eventType = eventType;
                _name = name;
                _projectFile = projectFile;
                _detail = detail;
                _level = level;
                _order = order;
                _succeeded = succeeded;
                _timestamp = timestamp;
                _message = message;
            }

            public EventTypeT EventType
            {
                get { return _eventType; }
            }

            /// <summary>
            /// The target name, or the project file for project events; null for BuildFinished.
            /// </summary>
            public string Name
            {
                get { return _name; }
            }

            /// <summary>
            /// The project being built; may be null when the project has no path.
            /// </summary>
            public string ProjectFile
            {
                get { return _projectFile; }
            }

            /// <summary>
            /// For targets: the file that declares the target. For a started project: the targets
            /// asked for (empty for the defaults). Null otherwise.
            /// </summary>
            public string Detail
            {
                get { return _detail; }
            }

            /// <summary>
            /// Nesting depth: 0 for the outermost project, 1 for its targets, 2 for a project
            /// built from one of them (the MSBuild task), and so on.
            /// </summary>
            public int Level
            {
                get { return _level; }
            }

            /// <summary>
            /// The running number of the started event; a finished event carries the number of
            /// the last started one.
            /// </summary>
            public int Order
            {
                get { return _order; }
            }

            /// <summary>
            /// The result of a finished event; true for started events.
            /// </summary>
            public bool Succeeded
            {
                get { return _succeeded; }
            }

            public DateTime Timestamp
            {
                get { return _timestamp; }
            }

            public string Message
            {
                get { return _message; }
            }

            public override string ToString()
            {
                return String.Format("{0} {1} {2}", _order, _eventType, _name);
            }
        }

        #endregion // BuildEvent
    }
}
