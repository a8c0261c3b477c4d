namespace BuildSidekick.ProjectDOM {
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Event Arguments for Validation
	/// </summary>
	public class ValidationEventArgs : EventArgs {

		private List<LogMessage> _logMessages;

		/// <summary>
		/// List of the log messages that are passed to back of validation process.
		/// </summary>
		public List<LogMessage> LogMessages {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this._logMessages; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ValidationEventArgs(List<LogMessage> messages) {
			// The list is stored by reference, so messages a handler adds are visible to whoever
			// raised the event.
			this._logMessages = messages;
		}
	}
}
