using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// The last branch of a Choose, taken when no When condition holds. It has no attributes, so
	/// a Condition on it is reported.
	/// </summary>
	public class OtherwiseElement : ChooseConditionElement
	{
		#region Properties
		[Browsable(true), Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionElementType),
		SearchOver]
		public override ElementType ElementType
		{
			get { return ElementType.Otherwise; }
		}
		#endregion

		#region Constructors
		public OtherwiseElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}
		#endregion
	}
}
