/*
 * Represents the Message task for the Framework45 runtime: it exposes the task's attributes as
 * string properties and adds validation. Validate sends the Importance attribute to
 * ValidateImportance and passes every other property name to TaskElement. ValidateAttributes gives
 * the base overload lists of required and optional attribute names. The Importance getter supplies
 * a default when the attribute is missing or empty, without writing it back.
 */
using System;
using System.Collections.Generic;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.ComponentModel;
using BuildSidekick.DefaultTaskEditors.Editors;
using System.Xml;
using System.Drawing.Design;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
  [AssociateAttribute(RuntimeVersion.Framework45,
    "Message",
    "Microsoft.Build.Tasks.Message")]
  [Help("2293309d-42b6-46dc-9684-8c146f66bc28")]
  public class MessageElement : TaskElement
  {
    #region Constructor
    public MessageElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
      : base(parent, node, comments)
    {
    }
    #endregion
    #region Input parameters
    private const string cTextAttribute = "Text";
    [Category("Input Parameters")]
    [Description("Text of the message")]
    public string Text
    {
      get
      {
        return GetAttributeValue(cTextAttribute);
      }
      set
      {
        SetAttributeValue(cTextAttribute, value);
      }
    }

    private const string cImportanceAttribute = "Importance";
    [Category("Input Parameters")]
    [Description("Importance of the message. The setting also affects the color of the message as it appears in the console log")]
    [DisplayName("Importance")]
    [TypeConverter(typeof(BuildSidekickImportanceConverter))]
    public string Importance
    {
      get
      {
        // Returns the stored text, or the member name when it is null or empty. For example, an
        // absent attribute reads as "normal", but the XML stays unchanged because the getter never
        // calls SetAttributeValue.
        string result = GetAttributeValue(cImportanceAttribute);
        if (String.IsNullOrEmpty(result))
        {
          result = MessageImportance.normal.ToString();
        }
        return result;
      }
      set
      {
        SetAttributeValue(cImportanceAttribute, value);
      }
    }

    private const string cCode = "Code";
    [Category("Input Parameters")]
    public string Code
    {
      get
      {
        return GetAttributeValue(cCode);
      }
      set
      {
        SetAttributeValue(cCode, value);
      }
    }

    private const string cFile = "File";
    [Category("Input Parameters")]
    [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
    public string File
    {
      get
      {
        return GetAttributeValue(cFile);
      }
      set
      {
        SetAttributeValue(cFile, value);
      }
    }

    private const string cHelpKeyword = "HelpKeyword";
    [Category("Input Parameters")]
    public string HelpKeyword
    {
      get
      {
        return GetAttributeValue(cHelpKeyword);
      }
      set
      {
        SetAttributeValue(cHelpKeyword, value);
      }
    }

    private const string cIsCritical = "IsCritical";
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string IsCritical
    {
      get
      {
        return GetAttributeValue(cIsCritical);
      }
      set
      {
        SetAttributeValue(cIsCritical, value);
      }
    }
    #endregion

    #region Validation

    /// <summary>
    /// Validates importance attribute control.
    /// </summary>
    private bool ValidateImportance(string propertyValue)
    {
      // Any value for which CheckForPropertyItemItemMetadata returns true is accepted before
      // parsing and never reaches Enum.Parse.
      if (CheckForPropertyItemItemMetadata(propertyValue))
      {
        return true;
      }
      // Null or empty passes, matching Importance being in the optional list and the getter's
      // fallback.
      if (String.IsNullOrEmpty(propertyValue))
      {
        return true;
      }
      else
      {
        try
        {
          // Parsing ignores case, so "NORMAL" matches the normal member, while text naming no
          // member, such as "loud", throws and is handled in the catch.
          Enum.Parse(typeof(MessageImportance), propertyValue, true);
        }
        catch
        {
          // Reports the failure against the Importance attribute with an empty message list, then
          // rejects the value.
          NotifyTypeValidationFailed(new List<LogMessage>(), cImportanceAttribute);
          return false;
        }
        return true;
      }
    }

    /// <summary>
    /// Only Importance gets custom checking; every other property name goes through TaskElement's
    /// Validate unchanged.
    /// </summary>
    public override bool Validate(string propertyName, string propertyValue)
    {
      if (propertyName == cImportanceAttribute)
      {
        return ValidateImportance(propertyValue);
      }
      return base.Validate(propertyName, propertyValue);
    }

    /// <summary>
    /// Validates whether text control has value
    /// </summary>
    protected override bool ValidateAttributes(List<LogMessage> messages)
    {
      // Text is required. Condition, Importance and ContinueOnError are optional.
      List<string> optionalAttributes = new List<string>();
      // Condition and ContinueOnError are written as literals because this class has no constants
      // for them, while Importance and Text reuse their constants so the names stay in step with
      // the properties.
      List<string> requiredAttributes = new List<string>();
      requiredAttributes.AddRange(new string[]{
        cTextAttribute
      });
      optionalAttributes.AddRange(new string[]{
        "Condition",
        cImportanceAttribute,
        "ContinueOnError"});
      // The base overload receives the optional names first, then the required names, then the
      // message list to fill, and its result is returned directly.
      return base.ValidateAttributes(optionalAttributes, requiredAttributes, messages);
    }
    #endregion
  }
}
