using System;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Binds a typed task editor to the task element names it edits (the short name and the full
	/// task type name) for one runtime version. TaskWrappersFactory reads it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public class AssociateAttribute : Attribute
	{
		#region Fields
		private RuntimeVersion _runtimeVersion;
		private string[] _associatedElementNames;
		#endregion

		#region Properties
		public RuntimeVersion RuntimeVersion
		{
			get { return _runtimeVersion; }
		}

		public string[] AssociatedElementNames
		{
			get { return _associatedElementNames; }
		}
		#endregion

		#region Constructors
		public AssociateAttribute(RuntimeVersion runtimeVersion, params string[] associatedElementNames)
		{
			_runtimeVersion = runtimeVersion;
			_associatedElementNames = associatedElementNames ?? new string[0];
		}
		#endregion
	}
}
