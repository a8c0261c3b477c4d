/*
 * Exposes the Error task element for the 4.5 runtime as an editable object whose properties each
 * read or write one XML attribute through the base class accessors. Validation is overridden so
 * the base check knows which attributes this task requires and which it allows. Any problems that
 * check finds go into the supplied message list.
 */
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using System.Collections.Generic;
using System.ComponentModel;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
    {
    [Help("e96a90ee-a8ae-4e5b-8ef2-b5cf5fedd8b2")]
    [Associate(RuntimeVersion.Framework45, "Error", "Microsoft.Build.Tasks.Error")]
      public class ErrorElement : TaskElement
      {
      private const string cTextAttribute = "Text";
      private const string cCodeAttribute = "Code";
      private const string cHelpKeywordAttribute = "HelpKeyword";
        
      
      /// <summary>
      /// Both the File property and the optional list in ValidateAttributes use this name, so they
      /// stay in step if it changes.
      /// </summary>
      private const string cFile = "File";
      [Category("Input Parameters")]
      [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
      public string File
        {
        get { return GetAttributeValue(cFile); }
        set { SetAttributeValue(cFile, value); }
        }
        

        public ErrorElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
        : base(parent, node, comments)
        {
        }
   
    [Category("Input Parameters")]
    [Description("Specifies text that will appear in the log")]
    public string Text
      {
        get { return GetAttributeValue(cTextAttribute); }
        set { SetAttributeValue(cTextAttribute, value); }
      }

    [Description("Specifies error code value")]
    [Category("Input Parameters")]
    public string Code
    {
      get { return GetAttributeValue(cCodeAttribute); }
      set { SetAttributeValue(cCodeAttribute, value); }
    }

    [Category("Input Parameters")]
    [Description("Specifies help keyword relevant for the error")]
    public string HelpKeyword
    {
      get { return GetAttributeValue(cHelpKeywordAttribute); }
      set { SetAttributeValue(cHelpKeywordAttribute, value); }
    }

    /// <summary>
    /// Text is required while Condition, ContinueOnError, Code, HelpKeyword and File are optional.
    /// </summary>
    protected override bool ValidateAttributes(List<LogMessage> messages)
    {
      // Fresh lists are built on each call; Condition and ContinueOnError are written as literals
      // because this class defines no constants for them.
      List<string> optionalAttributes = new List<string>();
      List<string> requiredAttributes = new List<string>();

      requiredAttributes.AddRange(new string[] { cTextAttribute });
      optionalAttributes.AddRange(new string[] { "Condition", "ContinueOnError", cCodeAttribute, cHelpKeywordAttribute, cFile });

      // Delegates to the base overload with the two lists, which supplies both the returned result
      // and the entries added to messages.
      return ValidateAttributes(optionalAttributes, requiredAttributes, messages);
    }
  }
}
