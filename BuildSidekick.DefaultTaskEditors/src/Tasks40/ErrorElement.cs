using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    /// <summary>
    /// Binds this element to the "Error" task for the 4.0 runtime.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework40, "Error", "Microsoft.Build.Tasks.Error")]
    [HelpAttribute("e96a90ee-a8ae-4e5b-8ef2-b5cf5fedd8b2")]
    public class ErrorElement : BuildSidekick.ProjectDOM.TaskElement
    {
        private const string cTextAttribute = "Text";
        private const string cCodeAttribute = "Code";
        private const string cHelpKeywordAttribute = "HelpKeyword";
        /// <summary>
        /// Unlike the other constants, this name has no "Attribute" suffix, but it is used the same
        /// way as the XML attribute name.
        /// </summary>
        private const string cFile = "File";

        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string File
        {
            get { return GetAttributeValue(cFile); }
            set { SetAttributeValue(cFile, value); }
        }

        public ErrorElement(BuildSidekick.ProjectDOM.BaseElement parent, XmlNode node, List<XmlComment> comments)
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
        
        [Category("Input Parameters")]
        [Description("Specifies error code value")]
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
        /// Checks the node's attributes against two lists: Text must be present, and the listed
        /// optional names are accepted. Problems are added to messages; the result of the base
        /// check is returned unchanged.
        /// </summary>
        protected override bool ValidateAttributes(List<LogMessage> messages)
        {
            List<string> optional = new List<string>();
            List<string> required = new List<string>();

            required.AddRange(new string[] { cTextAttribute });
            // Condition and ContinueOnError are written out by name because they are common to all
            // tasks and have no constants in this class.
            optional.AddRange(new string[] { "Condition", "ContinueOnError", cCodeAttribute, cHelpKeywordAttribute, cFile });

            return base.ValidateAttributes(optional, required, messages);
        }
    }
}
