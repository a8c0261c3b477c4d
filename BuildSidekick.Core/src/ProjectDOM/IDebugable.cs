using System;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Represents a breakpoint for the debugger.
	/// </summary>
	public interface IDebugable
	{
		/// <summary>
		/// If <c>true</c> the debugger should stop at this element.
		/// </summary>
		bool Breakpoint { get; set; }

		/// <summary>
		/// Raised when the breakpoint state was changed.
		/// </summary>
		event EventHandler BreakpointChanged;
	}
}
