/*
 * Wraps an Output element, which stores a parameter of its task. TaskParameter, PropertyName,
 * ItemName and Condition each map to the XML attribute of the same name through the base getters
 * and setters, and ElementType reports Output. Validation requires TaskParameter and allows the
 * other three.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Stores an output parameter of its task in a property or an item.
	/// </summary>
	public class OutputElement : BaseElement
	{
		#region Constants
		/// <summary>
		/// These are the exact attribute names in the XML, shared by the properties and by
		/// ValidateAttributes.
		/// </summary>
		private const string cTaskParameter = "TaskParameter";
		private const string cPropertyName = "PropertyName";
		private const string cItemName = "ItemName";
		#endregion

		#region Properties
		[Category(Categories.cCategoryOutputSpecific),
		Description(Descriptions.cDescriptionOutputTaskParameter)]
		public string TaskParameter
		{
			get { return GetAttributeValue(cTaskParameter); }
			set { SetAttributeValue(cTaskParameter, value); }
		}

		[Category(Categories.cCategoryOutputSpecific),
		Description(Descriptions.cDescriptionOutputPropertyName)]
		public string PropertyName
		{
			get { return GetAttributeValue(cPropertyName); }
			// PropertyName and ItemName are written independently; ValidateAttributes lists both
			// as optional.
			set { SetAttributeValue(cPropertyName, value); }
		}

		[Category(Categories.cCategoryOutputSpecific),
		Description(Descriptions.cDescriptionOutputItemName)]
		public string ItemName
		{
			get { return GetAttributeValue(cItemName); }
			set { SetAttributeValue(cItemName, value); }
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
			get { return ElementType.Output; }
		}
		#endregion

		#region Constructors
		public OutputElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// TaskParameter is required; PropertyName, ItemName and Condition are allowed.
		/// </summary>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			// The first list is allowed and the second is required. An Output with only
			// PropertyName lacks its required TaskParameter, while TaskParameter with ItemName
			// passes.
			return ValidateAttributes(new List<string>(new string[] { cPropertyName, cItemName, cCondition }), new List<string>(new string[] { cTaskParameter }), messages);
		}
		#endregion
	}
}
