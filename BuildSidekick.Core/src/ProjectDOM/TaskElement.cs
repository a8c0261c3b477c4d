using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using BuildSidekick.Core.Properties;
using BuildSidekick.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// A task inside a target. Typed editors derive from it and expose the task's parameters as
	/// properties; the only children of a task are its Output elements.
	/// </summary>
	public class TaskElement : BaseElement, IDebugable
	{
		#region Constants
		/// <summary>
		/// Category of the typed editors' input parameters (two names for the same category).
		/// </summary>
		protected const string cCategoryInput = Categories.cCategoryInputParameters;
		protected const string cCategoryInputParameters = Categories.cCategoryInputParameters;

		private const string cContinueOnError = "ContinueOnError";
		private const string cRequiredMark = "*";
		private const string cOutputTemplate = "<Output TaskParameter=\"\" />";
		#endregion

		#region Fields
		private bool _breakpoint;
		#endregion

		#region Events
		public event EventHandler BreakpointChanged;
		#endregion

		#region Properties
		/// <summary>
		/// The task name is its tag; it is changed through the raw XML only.
		/// </summary>
		[Browsable(true), ReadOnly(true),
		Category(Categories.cCategoryTaskSpecific),
		Description(Descriptions.cDescriptionTaskName),
		CommonParameter]
		public override string Name
		{
			get { return base.Name; }
			set { base.Name = value; }
		}

		[Category(Categories.cCategoryTaskSpecific),
		Description(Descriptions.cDescriptionTaskCondition),
		CommonParameter]
		public string Condition
		{
			get { return GetAttributeValue(cCondition); }
			set { SetAttributeValue(cCondition, value); }
		}

		[Category(Categories.cCategoryTaskSpecific),
		Description(Descriptions.cDescriptionTaskContinueOnError),
		TypeConverter(typeof(ContinueOnErrorConverter)),
		CommonParameter]
		public string ContinueOnError
		{
			get { return GetAttributeValue(cContinueOnError); }
			set { SetAttributeValue(cContinueOnError, value); }
		}

		[Browsable(true), Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionElementType),
		SearchOver]
		public override ElementType ElementType
		{
			get { return ElementType.Task; }
		}

		/// <summary>
		/// If true, the debugger stops at this task.
		/// </summary>
		[Browsable(false)]
		public bool Breakpoint
		{
			get { return _breakpoint; }
			set
			{
				if (_breakpoint == value)
					return;
				_breakpoint = value;
				if (BreakpointChanged != null)
					BreakpointChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Constructors
		public TaskElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// The Output child bound to the task parameter, or null. The grid may pass a required
		/// parameter's display name, which starts with "*".
		/// </summary>
		public OutputElement GetOutput(string taskParameter)
		{
			string name = taskParameter.StartsWith(cRequiredMark) ? taskParameter.Substring(cRequiredMark.Length) : taskParameter;
			foreach (BaseElement child in Children)
			{
				OutputElement output = child as OutputElement;
				if (output != null && String.Equals(output.TaskParameter, name, StringComparison.OrdinalIgnoreCase))
					return output;
			}
			return null;
		}

		/// <summary>
		/// The output parameters of the task: name to whether it is required. The base lists the
		/// properties marked [Output], none of them required.
		/// </summary>
		public virtual Hashtable GetOutputParameters()
		{
			Hashtable outputs = new Hashtable();
			foreach (PropertyInfo property in GetType().GetProperties())
			{
				if (property.GetCustomAttributes(typeof(OutputAttribute), true).Length > 0)
					outputs[property.Name] = false;
			}
			return outputs;
		}

		public override bool CanAddChild(ElementType elementType, ref string message)
		{
			if (Imported)
			{
				message = Resources.MessageCannotAddChildToImported;
				return false;
			}

			if (elementType != ElementType.Output)
			{
				message = Resources.MessageElementNotAllowedHere;
				return false;
			}
			return true;
		}

		/// <summary>
		/// An Output child with an empty TaskParameter.
		/// </summary>
		protected override BaseElement CreateChild(ElementType elementType)
		{
			return new OutputElement(this, GetNodeFromTemplate(cOutputTemplate), new List<XmlComment>());
		}

		public override bool IsAcceptElement(BaseElement draggedElement)
		{
			if (draggedElement is OutputElement)
				return true;

			return base.IsAcceptElement(draggedElement);
		}

		/// <summary>
		/// For a typed task: its writable parameters, Condition and ContinueOnError are allowed,
		/// and the parameters marked [Required] must be present.
		/// </summary>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			List<string> allowed = new List<string>(new string[] { cCondition, cContinueOnError });
			List<string> required = new List<string>();

			foreach (PropertyInfo property in PropertyCache.GetBrowsableProperties(this))
			{
				if (!property.CanWrite ||
					property.GetCustomAttributes(typeof(CommonParameterAttribute), true).Length > 0 ||
					property.GetCustomAttributes(typeof(SearchOverAttribute), true).Length > 0)
					continue;

				if (property.GetCustomAttributes(typeof(RequiredAttribute), true).Length > 0)
					required.Add(property.Name);
				else
					allowed.Add(property.Name);
			}

			return ValidateAttributes(allowed, required, messages);
		}
		#endregion
	}
}
