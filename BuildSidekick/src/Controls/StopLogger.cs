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
    /// the build at the next event whatever MSBuild is doing. The handler may cross an AppDomain
    /// boundary: its target must then be a MarshalByRefObject.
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
        public delegate bool StopHandler();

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

            if (_stopHandler())
            {
                _stopped = true;
                throw new BuildStoppedException();
            }
        }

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

            protected BuildStoppedException(SerializationInfo info, StreamingContext context)
                : base(info, context)
            {
            }
        }

        #endregion // BuildStoppedException
    }
}
