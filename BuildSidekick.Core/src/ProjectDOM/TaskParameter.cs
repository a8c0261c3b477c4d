using System;
using System.Collections.Generic;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// One parameter of a task class, as the grid shows it for a task that has no typed editor.
	/// Serializable because it is made by the AssemblyBrowser.
	/// </summary>
	[Serializable]
	public class TaskParameter : ICloneable
	{
		#region Fields
		private string _parameterName;
		private object _parameterValue;
		private bool _output;
		private bool _required;
		private string _categoryName;
		private string _displayName;
		private bool _readOnly;
		private Type _parameterValueType;
		private Dictionary<string, bool> _taskActions;
		private List<string> _possibleValues;
		#endregion

		#region Properties
		public string ParameterName
		{
			get { return _parameterName; }
		}

		public object ParameterValue
		{
			get { return _parameterValue; }
			set { _parameterValue = value; }
		}

		public bool Output
		{
			get { return _output; }
			set { _output = value; }
		}

		public bool Required
		{
			get { return _required; }
			set { _required = value; }
		}

		public string CategoryName
		{
			get { return _categoryName; }
			set { _categoryName = value; }
		}

		public string DisplayName
		{
			get { return _displayName; }
			set { _displayName = value; }
		}

		public bool ReadOnly
		{
			get { return _readOnly; }
			set { _readOnly = value; }
		}

		/// <summary>
		/// bool, DateTime or string: the type the grid edits the value as.
		/// </summary>
		public Type ParameterValueType
		{
			get { return _parameterValueType; }
			set { _parameterValueType = value; }
		}

		/// <summary>
		/// Task action name to whether the parameter is required for that action.
		/// </summary>
		public Dictionary<string, bool> TaskActions
		{
			get { return _taskActions; }
		}

		/// <summary>
		/// The values the grid offers in a drop-down.
		/// </summary>
		public List<string> PossibleValues
		{
			get { return _possibleValues; }
		}
		#endregion

		#region Constructors
		public TaskParameter(string parameterName, object parameterValue, bool output, bool required)
		{
			_parameterName = parameterName;
			_parameterValue = parameterValue;
			_output = output;
			_required = required;
			_parameterValueType = typeof(string);
			_taskActions = new Dictionary<string, bool>();
			_possibleValues = new List<string>();
		}
		#endregion

		#region ICloneable Members
		/// <summary>
		/// The copy has its own action table and value list, so changing it leaves the original
		/// alone.
		/// </summary>
		public object Clone()
		{
			TaskParameter clone = (TaskParameter)MemberwiseClone();
			clone._taskActions = new Dictionary<string, bool>(_taskActions);
			clone._possibleValues = new List<string>(_possibleValues);
			return clone;
		}
		#endregion
	}
}
