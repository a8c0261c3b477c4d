using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Holds free-form content that MSBuild ignores. At most one such block is allowed directly
	/// under the project.
	/// </summary>
	[Help("f95f312f-ff92-41eb-9469-ad99e236a307")]
	public class ProjectExtensionsElement : BaseElement
	{
		#region Properties
		/// <summary>
		/// Contains non-MSBuild information. Anything inside of a ProjectExtensions element will be ignored by MSBuild.
		/// </summary>
		[Browsable(true), Category("ProjectExtensions Specific"),
		Description("Contains non-MSBuild information. Anything inside of a ProjectExtensions element will be ignored by MSBuild")]
		public string Value
		{
			get { return GetValue(); }
			set { SetValue(value);}
		}

		/// <summary>
		/// Gets a value indicating whether this element belongs to a given category that is not influenced by imported element.
		/// </summary>
		/// <value><c>true</c> if [belongs to category]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public override bool BelongsToCategory
		{
			get 
			{ 
				// Counts toward its category only when it sits directly under the project root.
				return Parent.ElementType == ElementType.Project; 
			}
		}

		/// <summary>
		/// Gets the BuildSidekick.ProjectDOM.CategoryType element category type
		/// </summary>
		[Browsable(false)]
		public override CategoryType Category
		{
			get { return CategoryType.ProjectExtension; }
		}

		#region General
		/// <summary>
		/// Gets or sets the type of MSBuild Element
		/// </summary>
		/// <value><see cref="BuildSidekick.ProjectDOM.ElementType"/> value for the MSBuild Element</value>
		[Browsable(true), Category("General"),
		Description("The type of MSBuild element"),
		SearchOver]
		public override ElementType ElementType
		{
			get { return ElementType.ProjectExtensions; }
		}
		#endregion
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="BuildSidekick.ProjectDOM.ProjectExtensionsElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="node"><see cref="System.Xml.XmlNode"/> element containing XML element</param>
		/// <param name="comments">Comments preceding element</param>
		public ProjectExtensionsElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }
		#endregion

		#region Methods
		/// <summary>
		/// Any text content is accepted, because the block is free-form by design.
		/// </summary>
		protected override bool ValidateText(List<LogMessage> messages)
		{
			return true;
		}
		#endregion
	}
}
