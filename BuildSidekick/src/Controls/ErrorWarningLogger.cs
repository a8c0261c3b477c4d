using System;
using Microsoft.Build.Framework;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// A logger to open a list of warnings and errors during a build event.  
    /// </summary>
    public class ErrorWarningLogger : ILogger
  {
    /// <summary>
    /// Read on every event rather than cached at Initialize, so changing Verbosity mid-build takes
    /// effect on the next error or warning.
    /// </summary>
    Microsoft.Build.Framework.LoggerVerbosity _verbosity;
    /// <summary>
    /// Stored and returned only; nothing in this logger parses or acts on the parameter string.
    /// </summary>
    private string _parameters;
        
    /// <summary>
    /// The basic constructor, that defaults to the detailed build
    /// verbosity.
    /// </summary>
    public ErrorWarningLogger()
    {
      // A logger built this way collects nothing until a handler is supplied, and no member shown
      // here sets one afterwards.
      _writeHander = null;
      _verbosity = Microsoft.Build.Framework.LoggerVerbosity.Detailed;
    }

        /// <summary>
        /// This delegate is a pointer to the function to invoke for writing 
        /// each error/warning event
        /// </summary>
        public delegate void ErrorWarningWriteHandler(BuildEvent buildEvent);
        ErrorWarningWriteHandler _writeHander;

    /// <summary>
    /// The constructor that receives as input the 
    /// log verbosity level for the build, as well as the
    /// delegate and function to invoke to write to the logger's output
    /// </summary>
    public ErrorWarningLogger(Microsoft.Build.Framework.LoggerVerbosity verbosity, ErrorWarningWriteHandler writeHandler)
    {
      _writeHander = writeHandler;
      _verbosity = verbosity;
    }
    
    /// <summary>
    /// Gets or sets the logger parameters.
    /// </summary>
    public string Parameters {
      get { return _parameters; }
      set { _parameters = value; }
    }

    /// <summary>
    /// Gets or sets the verbosity level associated with this logger.
    /// </summary>
    public Microsoft.Build.Framework.LoggerVerbosity Verbosity {
      get { return _verbosity; }
      set { _verbosity = value; }
    }

    /// <summary>
    /// Registers the event handlers for the logger in this method.
    /// </summary>
    public virtual void Initialize(IEventSource eventSource) {
      // Only errors and warnings are subscribed; messages, target and project events never reach
      // this logger whatever the verbosity.
      eventSource.ErrorRaised += new BuildErrorEventHandler(ErrorHandler);
      eventSource.WarningRaised += new BuildWarningEventHandler(WarningHandler);
    }

    /// <summary>
    /// Shuts down the logger.
    /// </summary>
    public void Shutdown() {
    }

    private void DoWrite(BuildEvent buildEvent)
    {
      // The parameterless constructor leaves no handler, so without this check each error or
      // warning would throw a NullReferenceException inside the build's event dispatch.
      if (_writeHander == null) return;
      _writeHander(buildEvent);
    }

    private void ErrorHandler (object sender, BuildErrorEventArgs e) {
            // Quiet suppresses every error and warning, so the handler sees nothing; every other
            // level, even Minimal, passes both kinds through unfiltered.
            if (_verbosity != LoggerVerbosity.Quiet) {
                // File, line and column are copied as MSBuild reports them; an error without a
                // source location arrives with a null or empty file and zero line and column.
                DoWrite(new BuildEvent(e.SenderName, BuildEvent.EventType.Error, e.File, e.LineNumber, e.ColumnNumber, e.Message));
            }
    }

    private void WarningHandler (object sender, BuildWarningEventArgs e) {
      if (_verbosity != LoggerVerbosity.Quiet) {
        DoWrite(new BuildEvent(e.SenderName, BuildEvent.EventType.Warning, e.File, e.LineNumber, e.ColumnNumber, e.Message)); 
      }
    }

        #region BuildEvent

        /// <summary>
        /// This class defines the information needed to record an error or warning
        /// that occurred during a build operation.  
        /// </summary>
        [Serializable]
        public class BuildEvent
        {
            public enum EventType { Warning, Error }

            private string _sender;
            public string Sender {
                get { return _sender; }
            }

            private EventType _eventType;
            public EventType eventType {
                get { return _eventType; }
            }

            private string _file;
            public string File {
                get { return _file; }
            }
    
            private int _lineNumber;
            public int LineNumber {
                get { return _lineNumber; }
            }

            private int _colNumber;
            public int ColumnNumber {
                get { return _colNumber; }
            }

            private string _message;
            public string Message {
                get { return _message; }
            }
            
            public BuildEvent(string sender, EventType eventType, string file, int lineNumber, int colNumber, string message)
            {
                _sender = sender;
                _eventType = eventType;
                _file = file;
                _lineNumber = lineNumber;
                _colNumber = colNumber;
                _message = message;
            }            
        }

        #endregion // BuildEvent
    }
}
