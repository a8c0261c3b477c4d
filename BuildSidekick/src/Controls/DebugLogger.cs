using System;
using System.Text.RegularExpressions;
using Microsoft.Build.Framework;

namespace BuildSidekick.Controls
{
	public class DebugLogger : ILogger
	{
		// Microsoft's MSBuild writes Target "X" skipped, Mono's Target 'X' was skipped because ...
		// The BuildOrderLogger reads skipped targets with the same pattern.
		internal const string cTargetSkipped = "Target [\"']{0}[\"'] (?:was )?skipped";
		private const string cTaskSkipped = "Task [\"']{0}[\"'] (?:was )?skipped";
		/// <summary>
		/// Captures everything up to the next double or single quote, so a name containing a
		/// quote is cut short at that quote.
		/// </summary>
		internal const string cPattern = "(?<name>[^\\\"']+)";

		public delegate void DebugWriteHandler(BuildEvent buildEvent);

        private DebugWriteHandler _writeHander;
		private static Regex _targetSkipped;
		private static Regex _taskSkipped;

		[Serializable]
		public class BuildEvent
		{
			public enum EventTypeT
			{
				TargetStarted,
				TargetSkipped,
				TaskStarted,
				TaskSkipped,
                BuildFinished
			}

			private readonly string _name;

			private readonly EventTypeT _eventType;
			private readonly string _project;

            public string Project
            {
                get { return _project; }
            }
			public string ElementName
			{
				get { return _name; }
			}

			public EventTypeT EventType
			{
				get { return _eventType; }
			}

			public BuildEvent(string name, string project, EventTypeT eventType)
			{
				_name = name;
                _project = project;
				_eventType = eventType;
			}
		}

		/// <summary>
		/// Fixed values; whatever is set is ignored.
		/// </summary>
		public string Parameters
		{
			get { return String.Empty; }
			set { }
		}

		public LoggerVerbosity Verbosity
		{
			get { return LoggerVerbosity.Normal; }
			set { }
		}

        public DebugLogger(DebugWriteHandler writeHandler)
		{
			// May be null; every handler checks it before reporting, so events are then dropped.
			_writeHander = writeHandler;
		}

		static DebugLogger()
		{
			// Built once for all instances; the format puts the name pattern between the quotes of
			// either wording, capturing the quoted name. The pattern is unanchored, so it also matches
			// inside a longer message.
			_targetSkipped = new Regex(String.Format(cTargetSkipped, cPattern), RegexOptions.Compiled);
			_taskSkipped = new Regex(String.Format(cTaskSkipped, cPattern), RegexOptions.Compiled);
		}

		public virtual void Initialize(IEventSource eventSource)
		{
			eventSource.TargetStarted += TargetStartedHandler;
			eventSource.TaskStarted += TaskStartedHandler;
            eventSource.BuildFinished += BuildFinished;
			eventSource.AnyEventRaised += AnyEventRaised;
		}

		public void Shutdown()
		{
		}

		/// <summary>
		/// Skips arrive only as message text, so every event is scanned. The target pattern is
		/// tried first; an event is reported as a task skip only if it is not a target skip. Skip
		/// reports carry an empty project.
		/// </summary>
		void AnyEventRaised(object sender, BuildEventArgs e)
		{
			if (e.Message == null)
			{
				return;
			}
			var match = _targetSkipped.Match(e.Message);
			if (match.Success)
			{
				if (_writeHander != null)
				{
					_writeHander(new BuildEvent(match.Groups["name"].Value, String.Empty, BuildEvent.EventTypeT.TargetSkipped));
				}
			}
			else
			{
				match = _taskSkipped.Match(e.Message);
				if (match.Success && _writeHander != null)
				{
					_writeHander(new BuildEvent(match.Groups["name"].Value, String.Empty, BuildEvent.EventTypeT.TaskSkipped));
				}
			}
		}

        private void BuildFinished(object sender, BuildFinishedEventArgs e)
        {
            if (_writeHander != null)
            {
                // Name and project are null here, unlike the empty project of skip events, so
                // handlers must allow null.
                _writeHander(new BuildEvent(null, null, BuildEvent.EventTypeT.BuildFinished));
            }   
        }

		public void TargetStartedHandler(object sender, TargetStartedEventArgs e)
		{
			if (_writeHander != null)
			{
				_writeHander(new BuildEvent(e.TargetName, e.ProjectFile, BuildEvent.EventTypeT.TargetStarted));
			}
		}

		public void TaskStartedHandler(object sender, TaskStartedEventArgs e)
		{
			if (_writeHander != null)
			{
				_writeHander(new BuildEvent(e.TaskName, e.ProjectFile, BuildEvent.EventTypeT.TaskStarted));
			}
		}

    }
}
