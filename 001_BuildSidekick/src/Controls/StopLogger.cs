using System;
using System.Runtime.Serialization;
using Microsoft.Build.Framework;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// A logger that stops the build when its handler says so. On every build event it asks the
    /// handler whether to stop; when the answer is true it throws a <see cref="BuildStoppedException"/>
    /// from the event handler, which MSBuild turns into a failed build. This also ends a build the
    /// debugger holds, where <c>BuildManager.CancelAllSubmissions</c> cannot reach, and it stops
    /// the build at the next event whatever MSBuild is doing. The handler and the events may cross
    /// an AppDomain boundary: the handler's target must be a MarshalByRefObject and the events are
    /// serializable.
    /// </summary>
    /// <remarks>
    /// Once it has stopped the build, the logger asks no more and throws no more: the events of the
    /// build's own shutdown (project and build finished) pass, so MSBuild can end the build.
    /// </remarks>
    public class StopLogger : ILogger
    {
        /// <summary>
        /// Asked on each build event; returns true to stop the build.
        /// </summary>
        public delegate bool StopHandler(BuildEvent buildEvent);

        private readonly StopHandler _stopHandler;
        private string _parameters;
        private volatile bool _stopped;

        /// <summary>
        /// The basic constructor: no handler, so the logger never stops a build.
        /// </summary>
        public StopLogger()
            : this(null)
        {
        }

        /// <summary>
        /// The constructor that receives the function asked whether to stop.
        /// </summary>
        /// <param name="stopHandler">The handler; null never stops.</param>
        public StopLogger(StopHandler stopHandler)
        {
            _stopHandler = stopHandler;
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
        /// Fixed: the logger looks at every event whatever the verbosity; what is set is ignored.
        /// </summary>
        public LoggerVerbosity Verbosity
        {
            get { return LoggerVerbosity.Diagnostic; }
            set { }
        }

        /// <summary>
        /// True once the logger has stopped the build.
        /// </summary>
        public bool Stopped
        {
            get { return _stopped; }
        }

        public virtual void Initialize(IEventSource eventSource)
        {
            _stopped = false;
            eventSource.AnyEventRaised += AnyEventRaised;
        }

        public void Shutdown()
        {
        }

        private void AnyEventRaised(object sender, BuildEventArgs e)
        {
            if (_stopHandler == null || _stopped) return;
            // Nothing is left to stop once the build or a project has finished; asking would
            // only throw into MSBuild's own shutdown.
            if (e is BuildFinishedEventArgs) return;

            var buildEvent = BuildEvent.FromEventArgs(e);
            if (_stopHandler(buildEvent))
            {
                _stopped = true;
                throw new BuildStoppedException(buildEvent);
            }
        }

        #region BuildEvent

        /// <summary>
        /// The build event the handler is asked about.
        /// </summary>
        [Serializable]
        public class BuildEvent
        {
            public enum EventTypeT
            {
                BuildStarted,
                ProjectStarted,
                ProjectFinished,
                TargetStarted,
                TargetFinished,
                TaskStarted,
                TaskFinished,
                Message,
                Warning,
                Error,
                Other
            }

            private readonly EventTypeT _eventType;
            private readonly string _name;
            private readonly string _projectFile;
            private readonly string _message;

            public BuildEvent(EventTypeT eventType, string name, string projectFile, string message)
            {
                _eventType = eventType;
                _name = name;
                _projectFile = projectFile;
                _message = message;
            }

            public EventTypeT EventType
            {
                get { return _eventType; }
            }

            /// <summary>
            /// The target or task name, the project file of project events, else null.
            /// </summary>
            public string Name
            {
                get { return _name; }
            }

            /// <summary>
            /// The project the event belongs to, where MSBuild says; else null.
            /// </summary>
            public string ProjectFile
            {
                get { return _projectFile; }
            }

            public string Message
            {
                get { return _message; }
            }

            internal static BuildEvent FromEventArgs(BuildEventArgs e)
            {
                if (e is ProjectStartedEventArgs ps)
                    return new BuildEvent(EventTypeT.ProjectStarted, ps.ProjectFile, ps.ProjectFile, e.Message);
                if (e is ProjectFinishedEventArgs pf)
                    return new BuildEvent(EventTypeT.ProjectFinished, pf.ProjectFile, pf.ProjectFile, e.Message);
                if (e is TargetStartedEventArgs ts)
                    return new BuildEvent(EventTypeT.TargetStarted, ts.TargetName, ts.ProjectFile, e.Message);
                if (e is TargetFinishedEventArgs tf)
                    return new BuildEvent(EventTypeT.TargetFinished, tf.TargetName, tf.ProjectFile, e.Message);
                if (e is TaskStartedEventArgs ks)
                    return new BuildEvent(EventTypeT.TaskStarted, ks.TaskName, ks.ProjectFile, e.Message);
                if (e is TaskFinishedEventArgs kf)
                    return new BuildEvent(EventTypeT.TaskFinished, kf.TaskName, kf.ProjectFile, e.Message);
                if (e is BuildStartedEventArgs)
                    return new BuildEvent(EventTypeT.BuildStarted, null, null, e.Message);
                if (e is BuildErrorEventArgs er)
                    return new BuildEvent(EventTypeT.Error, er.Code, er.ProjectFile, e.Message);
                if (e is BuildWarningEventArgs wa)
                    return new BuildEvent(EventTypeT.Warning, wa.Code, wa.ProjectFile, e.Message);
                if (e is BuildMessageEventArgs)
                    return new BuildEvent(EventTypeT.Message, null, null, e.Message);
                return new BuildEvent(EventTypeT.Other, null, null, e.Message);
            }

            public override string ToString()
            {
                return String.Format("{0} {1}", _eventType, _name);
            }
        }

        #endregion // BuildEvent

        #region BuildStoppedException

        /// <summary>
        /// Thrown from the logger to stop the build. Serializable, so it can reach the completion
        /// callback in another AppDomain.
        /// </summary>
        [Serializable]
        public class BuildStoppedException : Exception
        {
            private const string cMessage = "The build was stopped.";

            public BuildStoppedException()
                : base(cMessage)
            {
            }

            public BuildStoppedException(BuildEvent buildEvent)
                : base(cMessage)
            {
                _buildEvent = buildEvent;
            }

            private readonly BuildEvent _buildEvent;

            /// <summary>
            /// The event at which the build was stopped.
            /// </summary>
            public BuildEvent BuildEvent
            {
                get { return _buildEvent; }
            }

            protected BuildStoppedException(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
                _buildEvent = (BuildEvent)info.GetValue(cBuildEventKey, typeof(BuildEvent));
            }

            private const string cBuildEventKey = "BuildEvent";

            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
                info.AddValue(cBuildEventKey, _buildEvent, typeof(BuildEvent));
            }
        }

        #endregion // BuildStoppedException
    }
}
