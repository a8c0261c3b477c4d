/*
 * Wraps one metadata child of an item. Name reads and renames the XML tag itself, Value reads and
 * writes the node's text, and Condition is an attribute. Validation allows only Condition as an
 * attribute and accepts any text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// One metadata of an item: the tag is the metadata name and the text its value.
	/// </summary>
	public class ItemMetadataElement : BaseElement
	{
		#region Properties
		[Browsable(true), Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionItemMetadataName)]
		public override string Name
		{
			// The metadata name is the tag, so setting Name renames the element rather than
			// writing an attribute.
			get { return GetElementName(); }
			set { SetElementName(value); }
		}

		[Category(Categories.cCategoryItemMetadataSpecific),
		Description(Descriptions.cDescriptionItemMetadataValue)]
		public string Value
		{
			// The value is the node's text, not an attribute.
			get { return GetValue(); }
			set { SetValue(value); }
		}

		[Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionCondition)]
		public string Condition
		{
			get { return GetAttributeValue(cCondition); }
			set { SetAttributeValue(cCondition, value); }
		}

		[Browsable(true), Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionElementType),
		SearchOver]
		public override ElementType ElementType
		{
			get { return ElementType.ItemMetadata; }
		}
		#endregion

		#region Constructors
		public ItemMetadataElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}
		#endregion

		#region Methods
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			// Condition is the only allowed attribute and none is required; any other attribute
			// falls outside the allowed list.
			return ValidateAttributes(new List<string>(new string[] { cCondition }), new List<string>(), messages);
		}

		/// <summary>
		/// Any text is a valid metadata value.
		/// </summary>
		protected override bool ValidateText(List<LogMessage> messages)
		{
			// Overrides the base text check so that no metadata value, empty included, is
			// reported.
			return true;
		}
		#endregion
	}
}
