namespace BuildSidekick.ProjectDOM {
	using System;
	using System.Xml;
	using System.Collections.Generic;
	using System.ComponentModel;
	using BuildSidekick.Configuration;
	using CoreProperties = BuildSidekick.Core.Properties;

	/// <summary>
	/// Represents <Choose> element of an MSBuild Project. 
	/// </summary>
	[HelpAttribute("7b8b025a-d944-4f5c-9018-c89fc2ef146d")]
	public class ChooseElement : BaseElement {

		private const string cWhenTemplate = "<When Condition=\"\"></When>";
		private const string cOtherwiseTemplate = "<Otherwise></Otherwise>";
		/// <summary>
		/// At most this many Otherwise children are allowed before the count warning is raised.
		/// </summary>
		private const int cAllowedOtherwiseCount = 1;

		#region Public Properties

		/// <summary>
		/// Gets or sets the Choose element's Label.
		/// </summary>
		[Category(Categories.cCategoryGeneral)]
		[HideForFramework(SchemaVersion.Framework20)]
		[HideForFramework(SchemaVersion.Framework35)]
		public virtual string Label {
			get {
				return GetAttributeValue(BaseElement.cLabelAttribute);
			}
			set {
				SetAttributeValue(BaseElement.cLabelAttribute, value);
			}
		}

		/// <summary>
		/// Returns if this element should be in a category group.
		/// </summary>
		[Browsable(false)]
		public override bool BelongsToCategory {
			// Only a Choose directly under the Project is grouped into a category; nested ones are
			// not. This assumes Parent is never null.
			get { return this.Parent.ElementType == ElementType.Project; }
		}

		/// <summary>
		/// Returns the property category type for this element.
		/// Returns <Choose> TreeView node for Properties grid
		/// </summary>
		[Browsable(false)]
		public override CategoryType Category {
			get { return CategoryType.ChooseTreeNode; }
		}

		/// <summary>
		/// Returns the type of the element.
		/// </summary>
		[Browsable(true)]
		[SearchOver]
		[Description("The type of MSBuild element")]
		[Category(Categories.cCategoryGeneral)]
		public override ElementType ElementType {
			get { return ElementType.Choose; }
		}
		#endregion

		/// <summary>
		/// Default construtor - linking this element to the specified parent element.
		/// </summary>
		public ChooseElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :
			base(parent, node, comments) {
		}

		/// <summary>
		/// Overrides BaseElement::ElementValidation wiht additional validation rules.
		/// </summary>
		public override bool ElementValidation(List<LogMessage> messages) {
			// Plain & is used, so every check runs and adds its messages even after an earlier one
			// fails.
			bool check = ValidateOtherwisePositionAndCount(messages);
			check &= ValidateWhenPresence(messages);
			check &= base.ElementValidation(messages);
			return check;
		}

		/// <summary>
		/// Overrides BaseElement::ValidateAttributes to handle the Label attribute depending on the scheme.
		/// </summary>
		protected override bool ValidateAttributes(List<LogMessage> messages) {

			// Consturcts lists of the attributes that are allowed and required for the current element.
			List<string> allowedAttributes = new List<string>();
			List<string> requiredAttributes = new List<string>();

			// Label is allowed only when the scheme is not pre-4.0. This matches
			// the HideForFramework attributes on Label.
			if( !IsPre40Scheme() ) {
				allowedAttributes.Add(cLabelAttribute);
			}

			// Validates the element's attribution.
			return ValidateAttributes(allowedAttributes, requiredAttributes, messages);
		}

		/// <summary>
		/// The method involves the element Choose in validation process for checking the presence of the When elements in its Children collection.
		/// If there is no When element, the LogMessage.ElementValidationWarning message will be added to the list of log messages and method will
		/// return false as a sign of validation fault. Otherwise it will return true.
		/// </summary>
		/// <param name="messages">List of LogMessages</param>
		private bool ValidateWhenPresence(List<LogMessage> messages) {
			foreach( BaseElement child in Children ) {
				if( child.ElementType == ElementType.When ) {
					return true;
				}
			}

			messages.Add(
				LogMessage.ElementValidationWarning(CoreProperties.Resources.MessageWhenIsAbsent,
					Project.MSBuildProjectFullPath, this));
			return false;
		}

		/// <summary>
		/// The method involves the element Choose in validation process for checking the presence of the Otherwise elements and verifying thier 
		/// count and position inside of the Choose element. There must be not more than one Otherwise element presents inside of the Choose element
		/// and it must be the last child element inside of the Choose element. 
		/// </summary>
		/// <param name="messages">List of LogMessages</param>
		private bool ValidateOtherwisePositionAndCount(List<LogMessage> messages) {

			int otherwiseCounter = 0;
			bool otherwiseCountError = false;
			bool otherwisePositionError = false;

			foreach( BaseElement child in Children ) {
				if( child.ElementType == ElementType.Otherwise ) {
					// Verifying of otherwise count
					if( !otherwiseCountError ) {
						// After the count warning is raised once, later Otherwise children skip
						// counting. The continue also skips the position check for the element
						// that overflowed.
						if( ++otherwiseCounter > cAllowedOtherwiseCount ) {
							// Add warning if there are more than one "Otherwise"
							messages.Add(
								LogMessage.ElementValidationWarning(CoreProperties.Resources.MessageMultipleOtherwise,
									Project.MSBuildProjectFullPath, this));
							otherwiseCountError = true;
							continue;
						}
					}

					// Verifying of the position if there are any otherwise elements
					if( !otherwisePositionError ) {
						// IndexOf searches the list on every match, so this check is linear for
						// each Otherwise child.
						if( Children.IndexOf(child) != Children.Count - 1 ) {
							// Add warning if "Otherwise" is not the last child of the "Choose"
							messages.Add(
								LogMessage.ElementValidationWarning(CoreProperties.Resources.MessageMisplacedOtherwise,
									Project.MSBuildProjectFullPath, this));
							otherwisePositionError = true;
						}
					}
				}
			}

			// Non-short-circuit &; both flags are already computed, so this gives the same result
			// as &&.
			return !otherwiseCountError & !otherwisePositionError;
		}

		/// <summary>
		/// The method implements element moving functionality for the window positioning of elements inside work space.
		/// There are some restrictions for Choose element:
		/// - An Otherwise child element is not moved;
		/// - A When child element can not be moved down below an Otherwise element.
		/// </summary>
		public override void MoveElementUpDown(BaseElement element, bool moveUp) {
			// An Otherwise element is not moved
			if( element.ElementType == ElementType.Otherwise ) {
				return;
			}

			// A When directly above an Otherwise must not move down, so the Otherwise stays last.
			if( !moveUp && element.ElementType == ElementType.When ) {
				int idx = Children.IndexOf(element);
				// This index guard stops Children[idx + 1] from running past the end when the When
				// is the last child.
				if( idx < Children.Count - 1 ) {
					if( Children[idx + 1].ElementType == ElementType.Otherwise ) {
						return;
					}
				}
			}

			base.MoveElementUpDown(element, moveUp);
		}

		/// <summary>
		/// Returns true / false based on whether the element type passed in can be added to this
		/// element - using AddChild methods.
		/// </summary>
		/// <param name="elementType">Element type in question</param>
		/// <param name="message">Error message for why the child element type cannot be added</param>
		/// <returns>True / false</returns>
		public override bool CanAddChild(ElementType elementType, ref string message) {
			// Project File: When, Otherwise - specific
			if( base.Imported ) {
				message = CoreProperties.Resources.MessageCannotAddChildToImported;
				return false;
			}

			switch( elementType ) {
				case ElementType.When:
					return true;
				case ElementType.Otherwise:
					// Only one Otherwise is allowed, so a second is refused here before it reaches
					// InsertChild.
					foreach( BaseElement element in Children ) {
						if( element is OtherwiseElement ) {
							message = CoreProperties.Resources.MessageChooseContainsOtherwise;
							return false;
						}
					}
					return true;
				default:
					message = CoreProperties.Resources.MessageElementNotAllowedHere;
					return false;
			}
		}

		/// <summary>
		/// Insert a new child element (specified by the element type).  Should be used only for adding
		/// a child node to the end of the children nodes.
		/// </summary>
		/// <param name="elementType">Type of element to insert</param>
		/// <returns>New node</returns>
		public override BaseElement AddChild(ElementType elementType) {
			// -1 means append; InsertWhen still keeps a new When ahead of a trailing Otherwise.
			return InsertChild(ProjectDOM.Project.cDefaultPosition, elementType);
		}

		/// <summary>
		/// Insert a new child element into the specified position.
		/// </summary>
		/// <param name="position">0-based integer value</param>
		/// <param name="elementType">Type of element to insert</param>
		/// <returns>New node</returns>
		public override BaseElement InsertChild(int position, ElementType elementType) {

			string message = string.Empty;
			// Refuses imported elements and disallowed types by throwing, so the switch below only
			// sees When or Otherwise.
			if( !CanAddChild(elementType, ref message) ) {
				throw new ProjectDOMException(message);
			}

			switch( elementType ) {
				case ElementType.When:
					return InsertWhen(position);
				case ElementType.Otherwise:
					// The position argument is ignored for Otherwise; it is always appended at the
					// end.
					return AddOtherwise();
			}

			return null;
		}

		/// <summary>
		/// Method validates if a dragged element can be placed into this element.
		/// </summary>
		/// <param name="draggedElement">Element that pendes for drag-dropping.</param>
		/// <returns>True if validation was passed, otherwise false.</returns>
		public override bool IsAcceptElement(BaseElement draggedElement) {
			//a choose can be a child of a when, or any childless element
			if( (draggedElement is ChooseElement) && (!(Parent is ProjectElement))
				|| (draggedElement is WhenElement) ) {
				return true;
			}

			if( draggedElement is OtherwiseElement ) {
				foreach( BaseElement child in Children ) {
					// The dragged element itself is excluded, so an Otherwise can be moved within
					// its own Choose.
					if( (child is OtherwiseElement) && (child != draggedElement) ) {
						return false;
					}
				}
				return true;
			}

			return base.IsAcceptElement(draggedElement);
		}

		/// <summary>
		/// Insert a When child element.
		/// </summary>
		private WhenElement InsertWhen(int position) {
			XmlNode newNode = GetNodeFromTemplate(cWhenTemplate);

			var when = new WhenElement(this, newNode, new List<XmlComment>());
			if( position == ProjectDOM.Project.cDefaultPosition ) {
				// If the last child is an Otherwise, the new When goes just before it. Example:
				// with 3 children, it is inserted at index 2.
				if( (Children.Count > 0) && (Children[Children.Count - 1].ElementType == ElementType.Otherwise) ) {
					InsertChild(Children.Count - 1, when);
				} else {
					AppendChild(when);
				}
			} else {
				InsertChild(position, when);
			}
			return when;
		}

		/// <summary>
		/// Insert a Otherwise child element.
		/// </summary>
		private OtherwiseElement AddOtherwise() {
			XmlNode newNode = GetNodeFromTemplate(cOtherwiseTemplate);

			var otherwise = new OtherwiseElement(this, newNode, new List<XmlComment>());
			AppendChild(otherwise);
			return otherwise;
		}

	}
}
