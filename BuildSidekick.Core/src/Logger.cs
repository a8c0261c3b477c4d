/*
 * Sends time-stamped messages to one TraceSource, which the static constructor creates once and
 * both overloads share. Where the output ends up depends on the listeners configured for that
 * source name.
 */
using System;
using System.Diagnostics;

namespace BuildSidekick
{
    /// <summary>
    /// Writes time-stamped events to the application trace source.
    /// </summary>
    public static class Logger
    {
        #region fields
        private const string cTraceSource = "BuildSidekickTraceSource";

        private const string cErrorMessageFormat = "{0}\n{1}";
        private const string cMessageFormat = "{0}: {1}";

        private static TraceSource _traceSource;
        #endregion fields

        #region public methods
        public static void TraceEvent(TraceEventType eventType, string message)
        {
            // Prefixes the current local time, so "Saved" becomes "<time>: Saved". The event id is
            // always 0.
            _traceSource.TraceEvent(eventType, 0, string.Format(cMessageFormat, DateTime.Now, message));
        }

        public static void TraceEvent(TraceEventType eventType, string message, Exception e)
        {
            // The exception's full ToString text, stack trace included, follows the message on a
            // new line.
            string errMessage = string.Format(cErrorMessageFormat, message, e.ToString());
            _traceSource.TraceEvent(eventType, 0, string.Format(cMessageFormat, DateTime.Now, errMessage));
        }
        #endregion public methods

        #region c'tors
        static Logger()
        {
            _traceSource = new TraceSource(cTraceSource);
        }
        #endregion c'tors
    }
}
