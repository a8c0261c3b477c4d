using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.Configuration;
using BuildSidekick.Core.Properties;
using BuildSidekick.Editors;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// A target: a named list of tasks, with its dependencies, inputs and outputs.
	/// </summary>
	public class TargetElement : BaseElement, IDebugable
	{
		#region Constants
		private const string cName = "Name";
		private const string cDependsOnTargets = "DependsOnTargets";
		private const string cInputs = "Inputs";
		private const string cOutputs = "Outputs";
		private const string cBeforeTargets = "BeforeTargets";
		private const string cAfterTargets = "AfterTargets";
		private const string cReturns = "Returns";
		private const string cKeepDuplicateOutputs = "KeepDuplicateOutputs";

		/// <summary>
		/// Task added through AddChild; the user turns it into the task wanted in the raw XML.
		/// </summary>
		private const string cTaskTemplate = "<Message Text=\"\" />";
		private const string cPropertyGroupTemplate = "<PropertyGroup></PropertyGroup>";
		private const string cItemGroupTemplate = "<ItemGroup></ItemGroup>";
		#endregion

		#region Fields
		private int _buildOrder = -1;
		private bool _breakpoint;
		#endregion

		#region Events
		public event EventHandler BreakpointChanged;
		#endregion

		#region Properties
		/// <summary>
		/// The target name is its Name attribute.
		/// </summary>
		[Browsable(true), Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionTargetName)]
		public override string Name
		{
			get { return GetAttributeValue(cName); }
			set
			{
				SetAttributeValue(cName, value);
				OnElementNameChanged();
			}
		}

		[Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionTargetCondition)]
		public string Condition
		{
			get { return GetAttributeValue(cCondition); }
			set { SetAttributeValue(cCondition, value); }
		}

		[Category(Categories.cCategoryGeneral),
		HideForFramework(SchemaVersion.Framework20),
		HideForFramework(SchemaVersion.Framework35)]
		public virtual string Label
		{
			get { return GetAttributeValue(cLabelAttribute); }
			set { SetAttributeValue(cLabelAttribute, value); }
		}

		[Category(Categories.cCategoryTargetSpecific),
		Description(Descriptions.cDescriptionDependsOnTarget),
		ContainsTargets,
		Editor(typeof(TargetSelectionEditor), typeof(UITypeEditor))]
		public string DependsOnTargets
		{
			get { return GetAttributeValue(cDependsOnTargets); }
			set { SetAttributeValue(cDependsOnTargets, value); }
		}

		[Category(Categories.cCategoryTargetSpecific),
		Description(Descriptions.cDescriptionTargetInputs)]
		public string Inputs
		{
			get { return GetAttributeValue(cInputs); }
			set { SetAttributeValue(cInputs, value); }
		}

		[Category(Categories.cCategoryTargetSpecific),
		Description(Descriptions.cDescriptionTargetOutputs)]
		public string Outputs
		{
			get { return GetAttributeValue(cOutputs); }
			set { SetAttributeValue(cOutputs, value); }
		}

		[Category(Categories.cCategoryTargetSpecific),
		Description(Descriptions.cDescriptionBeforeTargets),
		HideForFramework(SchemaVersion.Framework20),
		HideForFramework(SchemaVersion.Framework35),
		ContainsTargets,
		Editor(typeof(TargetSelectionEditor), typeof(UITypeEditor))]
		public string BeforeTargets
		{
			get { return GetAttributeValue(cBeforeTargets); }
			set { SetAttributeValue(cBeforeTargets, value); }
		}

		[Category(Categories.cCategoryTargetSpecific),
		Description(Descriptions.cDescriptionAfterTargets),
		HideForFramework(SchemaVersion.Framework20),
		HideForFramework(SchemaVersion.Framework35),
		ContainsTargets,
		Editor(typeof(TargetSelectionEditor), typeof(UITypeEditor))]
		public string AfterTargets
		{
			get { return GetAttributeValue(cAfterTargets); }
			set { SetAttributeValue(cAfterTargets, value); }
		}

		[Category(Categories.cCategoryTargetSpecific),
		HideForFramework(SchemaVersion.Framework20),
		HideForFramework(SchemaVersion.Framework35)]
		public string Returns
		{
			get { return GetAttributeValue(cReturns); }
			set { SetAttributeValue(cReturns, value); }
		}

		[Category(Categories.cCategoryTargetSpecific),
		HideForFramework(SchemaVersion.Framework20),
		HideForFramework(SchemaVersion.Framework35),
		TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string KeepDuplicateOutputs
		{
			get { return GetAttributeValue(cKeepDuplicateOutputs); }
			set { SetAttributeValue(cKeepDuplicateOutputs, value); }
		}

		/// <summary>
		/// Position in the per-user build order; -1 when the target is not in it.
		/// </summary>
		[Browsable(false)]
		public int BuildOrder
		{
			get { return _buildOrder; }
			set { _buildOrder = value; }
		}

		/// <summary>
		/// If true, the debugger stops at this target.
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

		[Browsable(false)]
		public override bool BelongsToCategory
		{
			get { return Parent.ElementType == ElementType.Project; }
		}

		[Browsable(false)]
		public override CategoryType Category
		{
			get { return CategoryType.TargetsTreeNode; }
		}

		[Browsable(true), Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionElementType),
		SearchOver]
		public override ElementType ElementType
		{
			get { return ElementType.Target; }
		}
		#endregion

		#region Constructors
		public TargetElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// Tasks; property and item groups from the 3.5 schema on.
		/// </summary>
		public override bool CanAddChild(ElementType elementType, ref string message)
		{
			if (Imported)
			{
				message = Resources.MessageCannotAddChildToImported;
				return false;
			}

			switch (elementType)
			{
				case ElementType.Task:
					return true;
				case ElementType.PropertyGroup:
				case ElementType.ItemGroup:
					if (!IsPre35Scheme())
						return true;
					break;
			}

			message = Resources.MessageElementNotAllowedHere;
			return false;
		}

		/// <summary>
		/// Creates the child from its template as a load would, so a task gets its typed editor.
		/// </summary>
		protected override BaseElement CreateChild(ElementType elementType)
		{
			string template = elementType == ElementType.Task ? cTaskTemplate
				: elementType == ElementType.PropertyGroup ? cPropertyGroupTemplate
				: cItemGroupTemplate;
			return ProjectDOM.Project.CreateElement(this, GetNodeFromTemplate(template), new List<XmlComment>());
		}

		public override bool IsAcceptElement(BaseElement draggedElement)
		{
			if (draggedElement is TaskElement)
				return true;

			return base.IsAcceptElement(draggedElement);
		}

		protected override string GetNameFrom(XmlElement element)
		{
			return element.GetAttribute(cName);
		}

		/// <summary>
		/// Name is required; Label, BeforeTargets, AfterTargets, Returns and KeepDuplicateOutputs
		/// are allowed from the 4.0 schema on.
		/// </summary>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			List<string> allowed = new List<string>(new string[] { cCondition, cDependsOnTargets, cInputs, cOutputs });
			List<string> required = new List<string>(new string[] { cName });

			if (!IsPre40Scheme())
			{
				allowed.AddRange(new string[] { cLabelAttribute, cBeforeTargets, cAfterTargets, cReturns, cKeepDuplicateOutputs });
			}

			return ValidateAttributes(allowed, required, messages);
		}

		/// <summary>
		/// Replaces a task of this target from raw XML typed by the user. The new task gets the
		/// typed editor its name calls for. Returns it, or null when the XML does not parse, is not
		/// a task, or the dependency finder refuses the change of task.
		/// </summary>
		public TaskElement ReplaceTask(TaskElement oldTask, string xml, IDependencyFinder finder, List<LogMessage> messages)
		{
			int index = Children.IndexOf(oldTask);
			if (index < 0)
				return null;

			XmlPresentation presentation = oldTask.GetXmlPresentation(xml, messages);
			if (presentation == null)
				return null;

			if (finder != null && presentation.Element.Name != oldTask.Name &&
				BuildSidekickConfiguration.Instance.ApplicationConfiguration.AutoDependenciesSearch &&
				BuildSidekickConfiguration.Instance.ApplicationConfiguration.AutoDependenciesSearchForRawXml)
			{
				finder.Initialize(new BaseElement[] { oldTask });
				if (!finder.Delete(true))
					return null;
			}

			TaskElement newTask = ProjectDOM.Project.CreateElement(this, presentation.Element, presentation.Comments) as TaskElement;
			if (newTask == null)
			{
				messages.Add(LogMessage.ElementValidationWarning(Resources.MessageElementNotAllowedHere, Project.MSBuildProjectFullPath, this));
				return null;
			}

			// The new task goes where the old one was, with the comments typed before it.
			RemoveChild(oldTask);
			InsertChild(index, newTask);

			ProjectDOM.Project.AddChildrenElements(newTask, presentation.Element);
			newTask.ElementValidation(messages);

			return newTask;
		}
		#endregion
	}
}
