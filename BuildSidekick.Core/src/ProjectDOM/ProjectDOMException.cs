/*
 * Exception subclass carrying a message and, optionally, the underlying cause.
 */
using System;

namespace BuildSidekick.ProjectDOM
{
	public class ProjectDOMException : Exception
	{
		/// <summary>
		/// The cause stays reachable through InnerException.
		/// </summary>
		public ProjectDOMException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ProjectDOMException(string message) : base(message)
		{
		}
	}
}
