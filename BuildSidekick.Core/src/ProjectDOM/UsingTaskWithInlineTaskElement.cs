using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// A UsingTask whose task is written inline (ParameterGroup and Task) and built by a task
	/// factory. The inline body is edited as raw XML only.
	/// </summary>
	public class UsingTaskWithInlineTaskElement : UsingTaskElement
	{
		#region Properties
		[Category(Categories.cCategoryUsingTaskSpecific)]
		public string TaskFactory
		{
			get { return GetAttributeValue(cTaskFactory); }
			set { SetAttributeValue(cTaskFactory, value); }
		}

		[Browsable(true), Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionElementType),
		SearchOver]
		public override ElementType ElementType
		{
			get { return ElementType.UsingTaskWithInlineTask; }
		}
		#endregion

		#region Constructors
		public UsingTaskWithInlineTaskElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}
		#endregion
	}
}
