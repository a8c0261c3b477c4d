/*
 * Wraps one UsingTask element of the project. Each property except ResolvedPath reads or writes an
 * attribute of the same name through GetAttributeValue and SetAttributeValue, so edits in the grid
 * go straight into the XML. ResolvedPath is kept only in memory. The tree label joins the tag with
 * TaskName. Validation builds the lists of allowed and required attributes from the project's
 * schema version and hands them to the shared checker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Declares a task class and the assembly it comes from.
	/// </summary>
	public class UsingTaskElement : BaseElement
	{
		#region Constants
		private const string cTaskName = "TaskName";
		private const string cAssemblyName = "AssemblyName";
		private const string cAssemblyFile = "AssemblyFile";
		/// <summary>
		/// Protected rather than private so the inline-task subclass can expose a TaskFactory
		/// property on the same attribute; this class itself only lists it as allowed.
		/// </summary>
		protected const string cTaskFactory = "TaskFactory";
		private const string cArchitecture = "Architecture";
		private const string cRuntime = "Runtime";
		#endregion

		#region Fields
		/// <summary>
		/// Not in the XML: the absolute assembly path, set when the element is loaded.
		/// </summary>
		private string _resolvedPath;
		#endregion

		#region Properties
		[Category(Categories.cCategoryUsingTaskSpecific),
		Description(Descriptions.cDescriptionUsingTaskName)]
		public string TaskName
		{
			get { return GetAttributeValue(cTaskName); }
			set { SetAttributeValue(cTaskName, value); }
		}

		[Category(Categories.cCategoryUsingTaskSpecific),
		Description(Descriptions.cDescriptionUsingTaskAssemblyName)]
		public string AssemblyName
		{
			get { return GetAttributeValue(cAssemblyName); }
			set { SetAttributeValue(cAssemblyName, value); }
		}

		[Category(Categories.cCategoryUsingTaskSpecific),
		Description(Descriptions.cDescriptionUsingTaskAssemblyFile)]
		public string AssemblyFile
		{
			get { return GetAttributeValue(cAssemblyFile); }
			set { SetAttributeValue(cAssemblyFile, value); }
		}

		[Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionCondition)]
		public string Condition
		{
			get { return GetAttributeValue(cCondition); }
			set { SetAttributeValue(cCondition, value); }
		}

		/// <summary>
		/// ReadOnly(true) stops the grid from editing the value, while the public setter still lets
		/// code fill it in; setting it changes no attribute.
		/// </summary>
		[Browsable(true), ReadOnly(true),
		Category(Categories.cCategoryUsingTaskSpecific),
		DisplayName("Resolved path"),
		Description(Descriptions.cDescriptionResolvedPath)]
		public string ResolvedPath
		{
			get { return _resolvedPath; }
			set { _resolvedPath = value; }
		}

		[Browsable(false)]
		public override bool BelongsToCategory
		{
			// True only when the element sits directly under the Project element; any other parent
			// gives false.
			get { return Parent.ElementType == ElementType.Project; }
		}

		[Browsable(false)]
		public override CategoryType Category
		{
			get { return CategoryType.UsingTaskTreeNode; }
		}

		[Browsable(true), Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionElementType),
		SearchOver]
		public override ElementType ElementType
		{
			get { return ElementType.UsingTask; }
		}
		#endregion

		#region Constructors
		public UsingTaskElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// Shows the task name beside the tag in the tree.
		/// </summary>
		public override string GetFullName()
		{
			// With TaskName empty the label is Name alone; with TaskName "Zip" it is Name and
			// "Zip" combined by cFullTextFormat.
			return String.IsNullOrEmpty(TaskName) ? Name : String.Format(cFullTextFormat, Name, TaskName);
		}

		public override string GetShortName()
		{
			// Short and full names are the same, so the task name shows in both places.
			return GetFullName();
		}

		/// <summary>
		/// TaskName is required; TaskFactory, Architecture and Runtime are allowed from the 4.0
		/// schema on.
		/// </summary>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			List<string> allowed = new List<string>(new string[] { cAssemblyName, cAssemblyFile, cCondition });
			List<string> required = new List<string>(new string[] { cTaskName });

			// For a pre-4.0 schema the allowed list stays AssemblyName, AssemblyFile and
			// Condition, so TaskFactory, Architecture and Runtime are not accepted there.
			if (!IsPre40Scheme())
			{
				allowed.AddRange(new string[] { cTaskFactory, cArchitecture, cRuntime });
			}

			return ValidateAttributes(allowed, required, messages);
		}
		#endregion
	}
}
