/*
 * Carries the log messages a pane raises through its LogMessages event; the list is stored as
 * passed, not copied.
 */
using System;
using System.Collections.Generic;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Forms
{
    public class LogMessagesEventArgs: EventArgs
    {
        private List<LogMessage> _messages;

        public List<LogMessage> Messages
        {
            get { return _messages; }
        }

        public LogMessagesEventArgs(List<LogMessage> messages)
        {
            _messages = messages;
        }
    }
}
