/*
 * Models the When branch of a Choose: it reports its element type as When and, for attribute
 * validation, hands the shared ValidateAttributes overload an empty list of optional attributes
 * and Condition as the one required attribute.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// A branch of a Choose, taken when its condition holds.
	/// </summary>
	public class WhenElement : ChooseConditionElement
	{
		#region Properties
		[Browsable(true), Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionElementType),
		SearchOver]
		public override ElementType ElementType
		{
			get { return ElementType.When; }
		}
		#endregion

		#region Constructors
		public WhenElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// Condition is required.
		/// </summary>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			// The empty first list adds no optional attributes beside the required Condition.
			return ValidateAttributes(new List<string>(), new List<string>(new string[] { cCondition }), messages);
		}
		#endregion
	}
}
