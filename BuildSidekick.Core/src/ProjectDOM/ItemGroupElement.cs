/*
 * Wraps an MSBuild ItemGroup node for the project tree and property grid. Label and Condition read
 * and write the node's attributes directly. Only Item children may be added, and none at all to an
 * imported group. New items are built from an empty-Include template, and which attributes are
 * allowed depends on the schema version.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using BuildSidekick.Configuration;
using BuildSidekick.Core.Properties;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Represents the MSBuild ItemGroup element.
	/// </summary>
	public class ItemGroupElement : BaseElement
	{
		#region Constants
		/// <summary>
		/// GetNodeFromTemplate parses this in CreateChild, so each new item starts with an Include
		/// attribute whose value is empty.
		/// </summary>
		private const string cItemTemplate = "<Item Include=\"\" />";
		#endregion

		#region Properties
		/// <summary>
		/// Hidden for the 2.0 and 3.5 schemas, in step with ValidateAttributes, which allows Label
		/// only when IsPre40Scheme is false.
		/// </summary>
		[Category(Categories.cCategoryGeneral),
		HideForFramework(SchemaVersion.Framework20),
		HideForFramework(SchemaVersion.Framework35)]
		public virtual string Label
		{
			get { return GetAttributeValue(cLabelAttribute); }
			set { SetAttributeValue(cLabelAttribute, value); }
		}

		[Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionCondition)]
		public string Condition
		{
			get { return GetAttributeValue(cConditionAttribute); }
			set { SetAttributeValue(cConditionAttribute, value); }
		}

		/// <summary>
		/// Only groups directly under the project are listed under the category node.
		/// </summary>
		[Browsable(false)]
		public override bool BelongsToCategory
		{
			// A group whose parent is any other element, for example a Target, returns false.
			get { return Parent.ElementType == ElementType.Project; }
		}

		[Browsable(false)]
		public override CategoryType Category
		{
			get { return CategoryType.ItemGroupsTreeNode; }
		}

		[Browsable(true), Category(Categories.cCategoryGeneral),
		Description(Descriptions.cDescriptionElementType),
		SearchOver]
		public override ElementType ElementType
		{
			get { return ElementType.ItemGroup; }
		}
		#endregion

		#region Constructors
		public ItemGroupElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}
		#endregion

		#region Methods
		/// <summary>
		/// Only items, and only when the group is not imported.
		/// </summary>
		public override bool CanAddChild(ElementType elementType, ref string message)
		{
			// Checked before the element type, so an imported group gives the imported message
			// even for an Item.
			if (Imported)
			{
				message = Resources.MessageCannotAddChildToImported;
				return false;
			}

			if (elementType != ElementType.Item)
			{
				message = Resources.MessageElementNotAllowedHere;
				return false;
			}
			return true;
		}

		/// <summary>
		/// An item with an empty Include.
		/// </summary>
		protected override BaseElement CreateChild(ElementType elementType)
		{
			// elementType is not read: the child is always an ItemElement parsed from
			// cItemTemplate with a fresh, empty comment list, the one type CanAddChild allows.
			return new ItemElement(this, GetNodeFromTemplate(cItemTemplate), new List<XmlComment>());
		}

		public override bool IsAcceptElement(BaseElement draggedElement)
		{
			// A dragged item is accepted here directly; anything else falls back to the base rule.
			if (draggedElement is ItemElement)
				return true;

			return base.IsAcceptElement(draggedElement);
		}

		/// <summary>
		/// Condition, and Label from the 4.0 schema on.
		/// </summary>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			List<string> allowed = new List<string>(new string[] { cConditionAttribute });
			// When IsPre40Scheme is true, for example in a 3.5 project, a Label attribute is
			// checked against a list holding only Condition.
			if (!IsPre40Scheme())
			{
				allowed.Add(cLabelAttribute);
			}
			// The empty second list means no attribute is required.
			return ValidateAttributes(allowed, new List<string>(), messages);
		}
		#endregion
	}
}
