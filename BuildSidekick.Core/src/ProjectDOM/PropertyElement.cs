using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// A single property inside a property group, where the element name is the property name and
	/// the inner text is its value.
	/// </summary>
	[Help("69ab08ab-3e76-41dd-a01b-49aa1d2e0cac")]
	public class PropertyElement : BaseElement
	{
		#region Constants
		private const string cPropertyName = "PropertyName";
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets a value for the Label attribute
		/// </summary>
		/// <value><see cref="System.String"/> value for the Label attribute</value>
		[Category("General"),
		HideForFramework(SchemaVersion.Framework20),
		HideForFramework(SchemaVersion.Framework35)]
		public virtual string Label
		{
			get { return GetAttributeValue(cLabelAttribute); }
			set { SetAttributeValue(cLabelAttribute, value); }
		}
	
		/// <summary>
		/// Gets or sets the name of the element
		/// </summary>
		/// <value>Name</value>
		[Browsable(true), Category("General"),
		Description("The name of the property element"),
		ItemList(0, cPropertyName, false)]
		public override string Name
		{
			get { return GetElementName(); }
			set { SetElementName(value); }
		}

		/// <summary>
		/// Gets or sets a value for the Condition attribute
		/// </summary>
		/// <value><see cref="System.String"/> value for the Condition attribute</value>
		[Category("General"),
		Description("Condition to be evaluated"),
		ItemList(2, "ColumnCondition", false)]
		public string Condition
		{
			get { return GetAttributeValue(cCondition); }
			set { SetAttributeValue(cCondition, value); }
		}

		#region Node Value
		/// <summary>
		/// Gets or sets the element value
		/// </summary>
		/// <value>Value</value>
		[Browsable(true), Category("Property Specific"),
		Description("The property value"),
		ItemList(1, "ColumnValue", false)]
		public string Value
		{
			get { return GetValue(); }
			set { SetValue(value); }
		}
		#endregion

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
			get { return ElementType.Property; }
		}
		#endregion
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="BuildSidekick.ProjectDOM.PropertyElement"/> class.
		/// </summary>
		/// <param name="node"><see cref="System.Xml.XmlNode"/> element containing XML element</param>
		/// <param name="comments">Comments preceding element</param>
		/// <param name="parent">Parent element</param>
		public PropertyElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }
		#endregion

		#region Methods
		#region External
		/// <summary>
		/// Determines whether it is acceptable to graft passed element as child.
		/// </summary>
		/// <param name="draggedElement">The dragged element.</param>
		/// <returns>True if drop should be allowed, otherwise false.</returns>
		public override Boolean IsAcceptElement(BaseElement draggedElement)
		{
			// Properties may be dropped onto a property so they can be reordered among their
			// siblings.
			if (draggedElement is PropertyElement)
				return true;
			
			return base.IsAcceptElement(draggedElement);
		}
		#endregion

		#region Validation
		/// <summary>
		/// Validates element attributes.
		/// </summary>
		/// <param name="messages">The validation failure messages.</param>
		/// <returns><c>True</c> if validation succeeded, otherwise <c>false</c>.</returns>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			List<string> allowed = new List<string>();
			List<string> recommended = new List<string>();
	
			allowed.AddRange(new string[]{cCondition});
			// Label is accepted only on 4.0 and later schemes. Its HideForFramework attributes
			// hide it only for 2.0 and 3.5.
			if (!IsPre40Scheme())
			{
				allowed.Add(cLabelAttribute);
			}
			
			return ValidateAttributes(allowed, recommended, messages);		
		}

		/// <summary>
		/// Validates element text.
		/// </summary>
		/// <param name="messages">The validation failure messages.</param>
		/// <returns><c>True</c> if validation succeeded, otherwise <c>false</c>.</returns>
		protected override bool ValidateText(List<LogMessage> messages)
		{
			// Any text is a valid property value, including empty text.
			return true;
		}
		#endregion
		#endregion
	}
}
