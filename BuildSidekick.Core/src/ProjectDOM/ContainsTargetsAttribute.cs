using System;

namespace BuildSidekick.ProjectDOM {

	/// <summary>
	/// Marks a member as containing targets.
	/// </summary>
	public class ContainsTargetsAttribute : Attribute {
	}
}
