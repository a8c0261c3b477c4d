/*
 * Exposes the Error task's Text, Code and HelpKeyword as editable strings and overrides attribute
 * validation with this task's own name lists. ValidateAttributes builds the required and the
 * allowed optional attribute names and hands both, with the message list, to the TaskElement
 * overload. No property carries OutputAttribute, and GetOutputParameters is not overridden.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    [HelpAttribute("e96a90ee-a8ae-4e5b-8ef2-b5cf5fedd8b2")]
    [AssociateAttribute(RuntimeVersion.Framework35, new string[] { "Error", "Microsoft.Build.Tasks.Error" })]
    public class ErrorElement : TaskElement
    {
        private const string cTextAttribute = "Text";
        private const string cCodeAttribute = "Code";
        private const string cHelpKeywordAttribute = "HelpKeyword";

        public ErrorElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        #region Attributes
        [CategoryAttribute("Input Parameters")]
        [DescriptionAttribute("Specifies text that will appear in the log")]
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
        [CategoryAttribute("Input Parameters")]
        [DescriptionAttribute("Specifies error code value")]
        public string Code
        {
            get
            {
                return GetAttributeValue(cCodeAttribute);
            }
            set
            {
                SetAttributeValue(cCodeAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [DescriptionAttribute("Specifies help keyword relevant for the error")]
        public string HelpKeyword
        {
            get
            {
                return GetAttributeValue(cHelpKeywordAttribute);
            }
            set
            {
                SetAttributeValue(cHelpKeywordAttribute, value);
            }
        }

        #endregion
        // Text is the only required name; Condition and ContinueOnError, which MSBuild accepts on
        // any task, are listed as literals alongside Code and HelpKeyword as optional. A new
        // property needs its constant added to one of these lists, or the base check receives it
        // as neither required nor optional.
        protected override bool ValidateAttributes(List<LogMessage> messages)
        {
            List<string> optionalAttributes = new List<string>();

            #region Required Attributes

            List<string> requiredAttributes = new List<string>();
            requiredAttributes.AddRange(new string[] {
                cTextAttribute
			});
            #endregion

            #region Optional Attributes
            optionalAttributes.AddRange(new string[] { 
                "Condition",
                "ContinueOnError",
                cCodeAttribute,
                cHelpKeywordAttribute
			});
            #endregion

            // Delegates with both lists and returns the base result unchanged.
            return base.ValidateAttributes(optionalAttributes, requiredAttributes, messages);
        }
    }
}
