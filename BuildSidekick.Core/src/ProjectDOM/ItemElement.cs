using System;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using BuildSidekick.Configuration;
using BuildSidekick.Editors;
using System.Drawing.Design;

namespace BuildSidekick.ProjectDOM
{
  /// <summary>
  /// Provides all needed functionality for an item element.
  /// </summary>
  [HelpAttribute("dcef5f91-0613-4bfc-8ee9-d7004bb6d3a9")]
  public class ItemElement : BaseElement
  {
    private const string cInclude = "Include";
    private const string cExclude = "Exclude";
    private const string cRemove = "Remove";
    private const string cKeepMetadata = "KeepMetadata";
    private const string cRemoveMetadata = "RemoveMetadata";
    private const string cKeepDuplicates = "KeepDuplicates";
    private const string cItemName = "ItemName";

    private const string cItemMetadataTemplate = "<ItemMetadata></ItemMetadata>";

    /// <summary>
    /// This is the number of characters of Include or Exclude text kept in the short name and
    /// counted by GetMaxLength.
    /// </summary>
    private const Int32 cItemTextMaxLength = 20;

    #region Properties

    /// <summary>
    /// Gets or sets the label.
    /// </summary>
    /// <value>The label.</value>
    [HideForFramework(SchemaVersion.Framework20)]
    [HideForFramework(SchemaVersion.Framework35)]
    [Category("General")]
    public virtual string Label
    {
      get
      {
        return GetAttributeValue(cLabelAttribute);
      }
      set
      {
        SetAttributeValue(cLabelAttribute, value);
      }
    }

    /// <summary>
    /// Gets or sets the condition.
    /// </summary>
    /// <value>The condition.</value>
    [Description("Condition to be evaluated")]
    [Category("General")]
    [ItemList(3, "ColumnCondition", false)]
    public string Condition
    {
      get
      {
        return GetAttributeValue(cCondition);
      }
      set
      {
        SetAttributeValue(cCondition, value);
      }
    }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    [Browsable(true)]
    [Category("General")]
    [Description("The name of the item element")]
    [ItemList(0, cItemName, false)]
    public override string Name
    {
      get
      {
        // Name reads and writes the element's tag name, which is the item type, rather than an
        // attribute.
        return GetElementName();
      }
      set
      {
        SetElementName(value);
      }
    }

    /// <summary>
    /// Gets or sets the include.
    /// </summary>
    /// <value>The include.</value>
    [Category("Item Specific")]
    [ItemList(1, "ColumnInclude", false)]
    [Description("The file or wildcard to include in the item")]
    [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string Include
    {
      get
      {
        return GetAttributeValue(cInclude);
      }
      set
      {
        SetAttributeValue(cInclude, value);
      }
    }

    /// <summary>
    /// Gets or sets the exclude.
    /// </summary>
    /// <value>The exclude.</value>
    [Description("The file or wildcard to exclude in the item")]
    [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Category("Item Specific")]
    [ItemList(2, "ColumnExclude", false)]
    public string Exclude
    {
      get
      {
        return GetAttributeValue(cExclude);
      }
      set
      {
        SetAttributeValue(cExclude, value);
      }
    }

    /// <summary>
    /// Gets or sets the remove.
    /// </summary>
    /// <value>The remove.</value>
    [HideForFramework(SchemaVersion.Framework20)]
    [Category("Item Specific")]
    [Description("The file or wildcard to remove from the existing list contents")]
    [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string Remove
    {
      get
      {
        return GetAttributeValue(cRemove);
      }
      set
      {
        SetAttributeValue(cRemove, value);
      }
    }

    /// <summary>
    /// Gets or sets the keep metadata.
    /// </summary>
    /// <value>The keep metadata.</value>
    [HideForFramework(SchemaVersion.Framework20)]
    [HideForFramework(SchemaVersion.Framework35)]
    [HideForFramework(SchemaVersion.Framework40)]
    [Category("Item Specific")]
    [Description("If this attribute is specified, only the metadata that is specified in the semicolon-delimited list of names will be transfered from the source item to the target item")]
    public string KeepMetadata
    {
      get
      {
        return GetAttributeValue(cKeepMetadata);
      }
      set
      {
        SetAttributeValue(cKeepMetadata, value);
      }
    }

    /// <summary>
    /// Gets or sets the remove metadata.
    /// </summary>
    /// <value>The remove metadata.</value>
    [HideForFramework(SchemaVersion.Framework20)]
    [HideForFramework(SchemaVersion.Framework35)]
    [HideForFramework(SchemaVersion.Framework40)]
    [Category("Item Specific")]
    [Description("If this attribute is specified, all metadata is transfered from the source item to the target item except metadata whose names are contained in the semicolon-delimited list of names")]
    public string RemoveMetadata
    {
      get
      {
        return GetAttributeValue(cRemoveMetadata);
      }
      set
      {
        SetAttributeValue(cRemoveMetadata, value);
      }
    }

    /// <summary>
    /// Gets or sets the keep duplicates.
    /// </summary>
    /// <value>The keep duplicates.</value>
    [HideForFramework(SchemaVersion.Framework20)]
    [HideForFramework(SchemaVersion.Framework35)]
    [HideForFramework(SchemaVersion.Framework40)]
    [Category("Item Specific")]
    [Description("The attribute specifies whether an item should be added to the target group if the item is an exact duplicate of an existing item")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string KeepDuplicates
    {
      get
      {
        return GetAttributeValue(cKeepDuplicates);
      }
      set
      {
        SetAttributeValue(cKeepDuplicates, value);
      }
    }

    /// <summary>
    /// Gets the type of the element.
    /// </summary>
    /// <value>The type of the element.</value>
    [Browsable(true)]
    [Category("General")]
    [Description("The type of MSBuild element")]
    [SearchOver]
    public override ElementType ElementType
    {
      get
      {
        return ElementType.Item;
      }
    }

    #endregion Properties

    #region Constructor

    /// <summary>
    /// Initializes an instance of ItemElement type
    /// </summary>
    /// <param name="parent">The Build Element's Parent Element.</param>
    /// <param name="node">XmlNode instance.</param>
    public ItemElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
      : base(parent, node, comments)
    {
    }

    #endregion Constructor

    #region Methods

    /// <summary>
    /// Determines whether this instance can add child of type specified.
    /// </summary>
    /// <param name="elementType">Type of the element.</param>
    /// <param name="message">Return the descrptive message if return false.</param>
    /// <returns>
    /// 	<c>true</c> if this instance can add the specified element type; otherwise, <c>false</c>.
    /// </returns>
    public override bool CanAddChild(ElementType elementType, ref string message)
    {
      // Imported elements never take children, and this is checked before the element type, so the
      // imported message takes priority.
      if (Imported == true)
      {
        message = Core.Properties.Resources.MessageCannotAddChildToImported;
        return false;
      }

      Boolean lRet = false;

      // Metadata is the only kind of child an item can hold.
      if (elementType == ElementType.ItemMetadata)
      {
        lRet = true;
      }

      if (lRet == false)
      {
        message = Core.Properties.Resources.MessageElementNotAllowedHere;
      }

      return lRet;
    }

    /// <summary>
    /// Adds a child of specified type
    /// </summary>
    /// <param name="elementType">Type of the element.</param>
    public override BaseElement AddChild(ElementType elementType)
    {
      // Position -1 means append after the existing children.
      return InsertChild(ProjectDOM.Project.cDefaultPosition, elementType);
    }

    /// <summary>
    /// Inserts a child of type specified to a position specified.
    /// </summary>
    /// <param name="position">The position.</param>
    /// <param name="elementType">Type of the element.</param>
    /// <returns></returns>
    public override BaseElement InsertChild(int position, ElementType elementType)
    {
      String lMsg = String.Empty;
      // Because CanAddChild passes only item metadata, the insert below may always create metadata
      // without looking at the requested type.
      if (CanAddChild(elementType, ref lMsg) == false)
      {
        // A disallowed type throws rather than returning null, and the exception carries the
        // message from CanAddChild.
        throw new ProjectDOMException(lMsg);
      }

      return InsertItemMetadata(position);
    }

    /// <summary>
    /// Determines whether this instance can accept element.
    /// </summary>
    /// <param name="draggedElement">The draggedElement.</param>
    /// <returns>
    /// 	<c>true</c> if this instance can accept element; otherwise, <c>false</c>.
    /// </returns>
    public override bool IsAcceptElement(BaseElement draggedElement)
    {
      // An item dragged from a parent of the same element type as this item's parent is accepted
      // here, so items can be reordered among sibling groups. Any other case falls back to the
      // base rules.
      if (draggedElement.ElementType == ElementType.Item && draggedElement.Parent.ElementType == this.Parent.ElementType)
      {
        return true;
      }

      return base.IsAcceptElement(draggedElement);
    }

    #region Helpers

    private ItemMetadataElement InsertItemMetadata(Int32 position)
    {
      XmlNode lNode = GetNodeFromTemplate(cItemMetadataTemplate);
      // A newly created metadata element starts with no comments attached.
      ItemMetadataElement lItemMetadata = new ItemMetadataElement(this, lNode, new List<XmlComment>());

      // Position -1 appends; any other value is handed to the base insert as an index.
      if (position == ProjectDOM.Project.cDefaultPosition)
      {
        this.AppendChild(lItemMetadata);
      }
      else
      {
        this.InsertChild(position, lItemMetadata);
      }

      return lItemMetadata;
    }

    /// <summary>
    /// Validates the attributes.
    /// </summary>
    /// <returns></returns>
    protected override bool ValidateAttributes(List<LogMessage> messages)
    {
      List<String> lAttributes = new List<String>();
      List<String> lRequired = new List<String>();

      // The attribute lists are filled only when the parent is an item group. Under any other
      // parent, at most Label is accepted and nothing is required.
      if (Parent.ElementType == ElementType.ItemGroup)
      {
        lRequired.AddRange(new string[] { });
        lAttributes.AddRange(new string[] { cExclude, cCondition });

        // Before the 3.5 schema, an item under an item group always requires Include, wherever
        // that group sits.
        if (IsPre35Scheme() == true)
        {
          lRequired.Add(cInclude);
        }
        else
        {
          // From the 3.5 schema on, an item inside a target's item group may leave out Include.
          // Any other item group still requires it.
          if (Parent.Parent.ElementType == ElementType.Target)
          {
            lAttributes.Add(cInclude);

            // Remove is accepted only while there is no Include attribute on the node, so an item
            // that carries both fails on Remove.
            if (Node.Attributes[cInclude] == null)
            {
              lAttributes.Add(cRemove);
            }

            // KeepDuplicates, KeepMetadata and RemoveMetadata are accepted only inside a target's
            // item group on a 4.5 or later schema, matching the properties hidden for older
            // frameworks.
            if (IsPre45Scheme() == false)
            {
              lAttributes.Add(cKeepDuplicates);
              lAttributes.Add(cKeepMetadata);
              lAttributes.Add(cRemoveMetadata);
            }
          }
          else
          {
            lRequired.Add(cInclude);
          }
        }
      }

      // Label is accepted from the 4.0 schema on, whatever the parent is.
      if (IsPre40Scheme() == false)
      {
        lAttributes.Add(cLabelAttribute);
      }

      // KeepDuplicates is checked only on a 4.5 or later schema. After trimming and case folding
      // it must be "true" or "false". An absent, empty or whitespace-only value passes, because
      // whitespace trims down to the empty string.
      if (IsPre45Scheme() == false &&
            string.IsNullOrEmpty(KeepDuplicates) == false &&
            KeepDuplicates.Trim().ToLowerInvariant() != "true" &&
            KeepDuplicates.Trim().ToLowerInvariant() != "false" &&
            KeepDuplicates.Trim().ToLowerInvariant() != string.Empty)
      {
        messages.Add(new LogMessage(LogViewSeverity.Error,
                                Core.Properties.Resources.MessageElementValidationFailed,
                                String.Format(Core.Properties.Resources.MessageWrongParameterType, "Boolean"),
                                this.Project.MSBuildProjectFullPath,
                                this));
      }

      return base.ValidateAttributes(lAttributes, lRequired, messages);
    }

    /// <summary>
    /// Gets the full name of the element.
    /// </summary>
    /// <value>The full name.</value>
    public override string GetFullName()
    {
      // Include takes precedence over Exclude in the display name. When both are empty, the bare
      // Name is shown.
      if (string.IsNullOrEmpty(Include))
      {
        if (string.IsNullOrEmpty(Exclude))
        {
          return Name;
        }
        else
        {
          return String.Format(cFullTextFormat, Name, Exclude);
        }
      }
      else
      {
        return String.Format(cFullTextFormat, Name, Include);
      }
    }

    /// <summary>
    /// Gets the name of the short name. The short name can be trimmed to length. The trimmed part is defined
    /// by the maximum text length.
    /// </summary>
    /// <value>The name of the short.</value>
    public override string GetShortName()
    {
      String lText;

      // The same precedence as in GetFullName applies here: Include first, then Exclude, then the
      // bare Name alone.
      if (string.IsNullOrEmpty(Include))
      {
        if (string.IsNullOrEmpty(Exclude))
        {
          return Name;
        }
        else
        {
          lText = Exclude.Length > cItemTextMaxLength ? String.Format(cTextFormat, Exclude.Substring(0, cItemTextMaxLength), cMultiDots) : Exclude;
        }
      }
      else
      {
        lText = Include.Length > cItemTextMaxLength ? String.Format(cTextFormat, Include.Substring(0, cItemTextMaxLength), cMultiDots) : Include;
      }

      return String.Format(cFullTextFormat, Name, lText);
    }

    /// <summary>
    /// Gets the max length of the full text.
    /// </summary>
    /// <returns></returns>
    public override int GetMaxLength()
    {
      // The result is the formatted name with empty text plus room for 20 characters of Include or
      // Exclude text. For example, if the format adds 3 characters around a 4-character name, the
      // maximum is 20 + 7 = 27.
      return cItemTextMaxLength + String.Format(cFullTextFormat, Name, String.Empty).Length;
    }

    #endregion Helpers

    #endregion Methods
  }
}
