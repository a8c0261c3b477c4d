using System;

namespace BuildSidekick.ProjectDOM {

	/// <summary>
	/// Marks a task parameter as a common parameter.
	/// </summary>
	public class CommonParameterAttribute : Attribute {
	}
}
