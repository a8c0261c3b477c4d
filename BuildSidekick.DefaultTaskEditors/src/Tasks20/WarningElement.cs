/*
 * Presents the Warning task's Text, Code and HelpKeyword attributes, for the 2.0 runtime, as
 * editable string properties stored directly on the XML node. ValidateAttributes states which
 * attribute names the element accepts and which it needs, and leaves the checking itself to the
 * base class.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using Microsoft.Build.Framework;

using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    [Associate(RuntimeVersion.Framework20, "Warning", "Microsoft.Build.Tasks.Warning")]
    [HelpAttribute("96ba5507-8b43-4f54-a1d7-9b15644dd56c")]
    public class WarningElement : TaskElement
    {
        /// <summary>
        /// These names are shared by the properties and the validation lists, so renaming one
        /// changes both what is edited and what is accepted.
        /// </summary>
        private const string cTextAttribute = "Text";
        private const string cCodeAttribute = "Code";
        private const string cHelpKeywordAttribute = "HelpKeyword";
        //-------------------------------------------------------------
        public WarningElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }
        //-------------------------------------------------------------
        [Description("Specifies warning code value")]
        [Category("Input Parameters")]
        public string Code
        {
            get { return GetAttributeValue(cCodeAttribute); }
            set { SetAttributeValue(cCodeAttribute, value); }
        }
        //-------------------------------------------------------------
        [Description("Specifies help keyword relevant for the warning")]
        [Category("Input Parameters")]
        public string HelpKeyword
        {
            get { return GetAttributeValue(cHelpKeywordAttribute); }
            set { SetAttributeValue(cHelpKeywordAttribute, value); }
        }
        //-------------------------------------------------------------
        [Required]
        [Description("Specifies text that will appear in the log")]
        [Category("Input Parameters")]
        public string Text
        {
            // Text is the attribute placed in the required list below, matching its Required
            // marking for the grid.
            get { return GetAttributeValue(cTextAttribute); }
            set { SetAttributeValue(cTextAttribute, value); }
        }
        //-------------------------------------------------------------
        protected override bool ValidateAttributes(List<ProjectDOM.LogMessage> messages)
        {
            // Text is required, while Condition, ContinueOnError, Code and HelpKeyword are
            // accepted as optional; both lists and the message list go to the base overload, whose
            // result is returned unchanged, so any problems it finds are added to messages.
            List<string> optional = new List<string>();
            List<string> required = new List<string>();
            required.AddRange(new string[] { cTextAttribute });
            optional.AddRange(new string[] { "Condition", "ContinueOnError", cCodeAttribute, cHelpKeywordAttribute });
            return base.ValidateAttributes(optional, required, messages);
        }
    }
}
