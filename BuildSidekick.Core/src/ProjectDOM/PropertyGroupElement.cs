using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using BuildSidekick.Core.Properties;
using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Represents the MSBuild PropertyGroup element.
	/// </summary>
	[Help("ff1e6c68-b9a1-4263-a1ce-dc3b829a64d4")]
	public class PropertyGroupElement : BaseElement
	{
		private const string cPropertyNameFormat = "Property{0}";
		private const string cPropertyTemplateFormat = "<{0}></{0}>";

		#region Properties

		/// <summary>
		/// Optional label that provides a user-specified identifier for this PropertyGroup.
		/// </summary>
		[HideForFramework(SchemaVersion.Framework35)]
		[HideForFramework(SchemaVersion.Framework20)]
		[Category("General")]
		public virtual string Label
		{
			get { return GetAttributeValue(cLabelAttribute); }
			set { SetAttributeValue(cLabelAttribute, value); }
		}

		/// <summary>
		/// An optional attribute that can specify whether to evaluate this PropertyGroup element.
		/// </summary>
		[Description("Condition to be evaluated")]
		[Category("General")]
		public string Condition
		{
			get { return GetAttributeValue(cConditionAttribute); }
			set { SetAttributeValue(cConditionAttribute, value); }
		}

		/// <summary>
		/// A PropertyGroup element belongs to a category when its parent is the project
		/// </summary>
		[Browsable(false)]
		public override bool BelongsToCategory
		{
			get 
			{ 
				// Only groups sitting directly under the project appear in the category tree;
				// groups inside Choose/When do not.
				return (Parent.ElementType == ElementType.Project); 
			}
		}

		/// <summary>
		/// A PropertyGroup element belongs to the property groups category
		/// </summary>
		[Browsable(false)]
		public override CategoryType Category
		{
			get 
			{
				return CategoryType.PropertyGroupsTreeNode;
			}
		}

		/// <see cref="BuildSidekick.ProjectDOM.BaseElement.ElementType" />
		[Description("The type of MSBuild element")]
		[Category("General")]
		[Browsable(true)]
		[SearchOver]
		public override ElementType ElementType
		{
			get { return ElementType.PropertyGroup; }
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the PropertyGroupElement class.
		/// </summary>
		/// <param name="parent">The parent of this PropertyGroupElement</param>
		/// <param name="node">The XmlNode that represents this PropertyGroupElement.</param>
		/// <param name="comments">A collection of comments that apply to this PropertyGroupElement.</param>
		public PropertyGroupElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

		/// <see cref="BuildSidekick.ProjectDOM.BaseElement.CanAddChild" />
		public override bool CanAddChild(ElementType elementType, ref string message)
		{
			// Imported groups come from another file and must not be changed here, so this check
			// runs before the element-type check.
			if (Imported)
			{
				message = Resources.MessageCannotAddChildToImported;
				return false;
			}
			
			// A PropertyGroup only accepts Property children; any other type sets a message and
			// returns false.
			bool canAdd = (elementType == ElementType.Property);
			if (canAdd == false)
			{
				message = Resources.MessageElementNotAllowedHere;
			}

			return canAdd;
		}

		/// <see cref="BuildSidekick.ProjectDOM.BaseElement.AddChild" />
		public override BaseElement AddChild(ElementType elementType)
		{
			return InsertChild(ProjectDOM.Project.cDefaultPosition, elementType);
		}

		/// <see cref="BuildSidekick.ProjectDOM.BaseElement.InsertChild" />
		public override BaseElement InsertChild(int position, ElementType elementType)
		{
			string message = string.Empty;
			// Throws instead of returning null, so callers of AddChild and InsertChild always get
			// a PropertyElement or an exception.
			if (!CanAddChild(elementType, ref message))
			{
				throw new ProjectDOMException(message);
			}

			return InsertProperty(position);	
		}

		///<see cref="BaseElement.IsAcceptElement" />
		public override bool IsAcceptElement(BaseElement draggedElement)
		{
			if (draggedElement is PropertyElement)
			{
				return true;
			}

			return base.IsAcceptElement(draggedElement);
		}

		/// <summary>
		/// Inserts a Property element to this PropertyGroup
		/// </summary>
		/// <param name="position">The insert position. -1 appends the element</param>
		/// <returns>The inserted PropertyElement</returns>
		private PropertyElement InsertProperty(int position)
		{
			Hashtable propertiesHash = new Hashtable();
			// Names are collected from the whole project tree rather than only this group, so the
			// new name cannot clash with a property in another group or in a Choose branch.
			GetAllProjectProperties(propertiesHash, Project);

			int propertyIndex = 0;
			string newPropertyName = string.Empty;
			do
			{
				// Counts up from Property1 and takes the first name not already used anywhere in
				// the project, so a project holding Property1 and Property2 gets Property3.
				newPropertyName = string.Format(cPropertyNameFormat, ++propertyIndex);
			}
			while (propertiesHash.ContainsKey(newPropertyName));

			// The element starts out with an empty value, for example <Property3></Property3>.
			XmlNode propertyNode = GetNodeFromTemplate(string.Format(cPropertyTemplateFormat, newPropertyName));
			PropertyElement inserted = new PropertyElement(this, propertyNode, new List<XmlComment>());
			// -1 is the only value that appends; any other position goes to InsertChild on this
			// element as a position.
			if (position == ProjectDOM.Project.cDefaultPosition)
			{
				AppendChild(inserted);
			}
			else
			{
				InsertChild(position, inserted);
			}

			return inserted;
		}

		/// <summary>
		/// Figure out the names of properties already in the project
		/// </summary>
		/// <param name="hash">The hashtable to which to add the name keys</param>
		/// <param name="parent">The parent element</param>
		private void GetAllProjectProperties(Hashtable hash, BaseElement parent)
		{
			// Recurses through every descendant, so properties nested under When and Otherwise are
			// counted too; each name is stored only once.
			foreach (BaseElement child in parent.Children)
			{
				if (child.ElementType == ElementType.Property && !hash.ContainsKey(child.Name))
				{
					hash.Add(child.Name, 1);
				}

				GetAllProjectProperties(hash, child);
			}
		}

		/// <see cref="BaseElement.ValidateAttributes" />
		override protected bool ValidateAttributes(List<LogMessage> messages)
		{
			List<string> validAttributes = new List<string>(); 
			List<string> requiredAttributes = new List<string>(); 

			validAttributes.Add(cConditionAttribute);
			// Label is accepted only from the 4.0 schema on, matching the HideForFramework
			// attributes on the Label property.
			if (!this.IsPre40Scheme())
			{
				validAttributes.Add(cLabelAttribute);
			}

			return ValidateAttributes(validAttributes, requiredAttributes, messages);
		}
	}
}
