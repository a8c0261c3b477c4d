namespace BuildSidekick.ProjectDOM {
	using System;
	using System.Xml;
	using System.Collections.Generic;
	using System.ComponentModel;
	using CoreProperties = BuildSidekick.Core.Properties;

	/// <summary>
	/// Represents element with Condition attribute.
	/// </summary>
	public abstract class ChooseConditionElement : BaseElement {

		private const string cPropertyGroupTemplate = "<PropertyGroup>\n</PropertyGroup>";
		private const string cItemGroupTemplate = "<ItemGroup>\n</ItemGroup>";
		private const string cChooseTemplate = "<Choose>\n</Choose>";

		#region Public Properties

		/// <summary>
		/// Gets or sets the Condition for the Project element.
		/// </summary>
		[Description("Condition to be evaluated")]
		[Category(Categories.cCategoryGeneral)]
		public string Condition {
			get {
				return GetAttributeValue(cCondition);
			}
			set {
				SetAttributeValue(cCondition, value);
			}
		}
		#endregion

		/// <summary>
		/// Default construtor - linking this element to the specified parent element.
		/// </summary>
		public ChooseConditionElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :
			base(parent, node, comments) {
		}

		/// <summary>
		/// Overrides BaseElement::IsAcceptElement to support element dragging
		/// </summary>
		public override bool IsAcceptElement(BaseElement draggedElement) {
			// Groups and Choose can be dropped into any When or Otherwise.
			if( (draggedElement is PropertyGroupElement) || (draggedElement is ItemGroupElement) || (draggedElement is ChooseElement) ) {
				return true;
			}

			// A When dropped onto a When is accepted here.
			if( (draggedElement is WhenElement) && (this is WhenElement) ) {
				return true;
			}
			
			return base.IsAcceptElement(draggedElement);
		}

		/// <summary>
		/// Overrides BaseElement::CanAddChild to determine possible element type for adding.
		/// </summary>
		public override bool CanAddChild(ElementType elementType, ref string message) {
			if( Imported ) {
				message = CoreProperties.Resources.MessageCannotAddChildToImported;
				return false;
			}

			switch( elementType ) {
				case ElementType.PropertyGroup:
				case ElementType.ItemGroup:
				case ElementType.Choose:
					return true;
				default:
					message = CoreProperties.Resources.MessageElementNotAllowedHere;
					return false;
			}
		}

		/// <summary>
		/// Overrides BaseElement::AddChild
		/// Insert a new child element (specified by the element type). Should be used only for adding
		/// a child node to the end of the children nodes.
		/// </summary>
		/// <param name="elementType">Type of element to insert</param>
		/// <returns>New node</returns>
		public override BaseElement AddChild(ElementType elementType) {
			return InsertChild(DefinePosition(), elementType);
		}

		/// <summary>
		/// If any child is an Otherwise, this returns Count - 1, which is just before the last
		/// child. Otherwise it returns -1, meaning append.
		/// </summary>
		private int DefinePosition() {
			foreach( BaseElement child in Children ) {
				if( child is OtherwiseElement ) {
					return Children.Count - 1;
				}
			}
			return ProjectDOM.Project.cDefaultPosition;
		}

		/// <summary>
		/// Overrides BaseElement::InsertChild
		/// Insert a new child element into the specified position.
		/// </summary>
		/// <param name="position">0-based integer value</param>
		/// <param name="elementType">Type of element to insert</param>
		/// <returns>New node</returns>
		public override BaseElement InsertChild(int position, ElementType elementType) {

			string message = string.Empty;
			// Throws ProjectDOMException for imported elements or disallowed types instead of
			// returning null.
			if( !CanAddChild(elementType, ref message) ) {
				throw new ProjectDOMException(message);
			}

			switch( elementType ) {
				case ElementType.PropertyGroup:
					return InsertPropertyGroup(position);
				case ElementType.ItemGroup:
					return InsertItemGroup(position);
				case ElementType.Choose:
					return InsertChoose(position);
			}

			return null;
		}

		/// <summary>
		/// Inserts a PropertyGroup child.
		/// </summary>
		private PropertyGroupElement InsertPropertyGroup(int position) {
			XmlNode newNode = GetNodeFromTemplate(cPropertyGroupTemplate);

			var pg = new PropertyGroupElement(this, newNode, new List<XmlComment>());
			// -1 means append; any other value is passed on as a 0-based index.
			if( position == ProjectDOM.Project.cDefaultPosition ) {
				AppendChild(pg);
			} else {
				InsertChild(position, pg);
			}

			return pg;
		}

		/// <summary>
		/// Inserts an ItemGroup child.
		/// </summary>
		private ItemGroupElement InsertItemGroup(int position) {
			XmlNode newNode = GetNodeFromTemplate(cItemGroupTemplate);

			var ig = new ItemGroupElement(this, newNode, new List<XmlComment>());
			if( position == ProjectDOM.Project.cDefaultPosition ) {
				AppendChild(ig);
			} else {
				InsertChild(position, ig);
			}
			return ig;
		}

		/// <summary>
		/// Insert a new Choose element node.
		/// </summary>
		private ChooseElement InsertChoose(int position) {
			XmlNode newNode = GetNodeFromTemplate(cChooseTemplate);

			var choose = new ChooseElement(this, newNode, new List<XmlComment>());
			if( position == ProjectDOM.Project.cDefaultPosition ) {
				AppendChild(choose);
			} else {
				InsertChild(position, choose);
			}
			return choose;
		}
	}
}
