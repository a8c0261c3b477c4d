using System;
using System.Text;
using BuildSidekick.Core.Properties;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// One entry of the output pane: what happened, how serious it is, in which file and on which
	/// element (so the pane can jump to it).
	/// </summary>
	public class LogMessage
	{
		#region Fields
		private LogViewSeverity _severity;
		private string _message;
		private string _description;
		private Exception _exception;
		private string _fileName;
		private BaseElement _element;
		#endregion

		#region Properties
		public LogViewSeverity Severity
		{
			get { return _severity; }
		}

		public string Message
		{
			get { return _message; }
		}

		/// <summary>
		/// The details. When the message was built from an exception, this is the text of the
		/// exception and of each inner exception, one per line.
		/// </summary>
		public string Description
		{
			get { return _description; }
		}

		/// <summary>
		/// The exception the message was built from, or null.
		/// </summary>
		public Exception Exception
		{
			get { return _exception; }
		}

		public string FileName
		{
			get { return _fileName; }
		}

		/// <summary>
		/// The element the message is about, or null when it concerns the file as a whole.
		/// </summary>
		public BaseElement Element
		{
			get { return _element; }
		}
		#endregion

		#region Constructors
		public LogMessage(LogViewSeverity severity, string message, Exception exception, string fileName, BaseElement element)
			: this(severity, message, GetExceptionText(exception), fileName, element)
		{
			_exception = exception;
		}

		public LogMessage(LogViewSeverity severity, string message, string description, string fileName, BaseElement element)
		{
			_severity = severity;
			_message = message;
			_description = description ?? String.Empty;
			_fileName = fileName;
			_element = element;
		}
		#endregion

		#region Methods
		/// <summary>
		/// A schema validation warning about the given element.
		/// </summary>
		public static LogMessage ElementValidationWarning(string description, string fileName, BaseElement element)
		{
			return new LogMessage(LogViewSeverity.Warning, Resources.MessageElementValidationFailed, description, fileName, element);
		}

		private static string GetExceptionText(Exception exception)
		{
			StringBuilder text = new StringBuilder();
			for (Exception current = exception; current != null; current = current.InnerException)
			{
				if (text.Length > 0)
				{
					text.Append(Environment.NewLine);
				}
				text.Append(current.Message);
			}
			return text.ToString();
		}
		#endregion
	}
}
