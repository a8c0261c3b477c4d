/*
 * Wraps a Warning task element for property-grid editing under the Framework40 runtime value. Its
 * four properties read and write attributes through the base class's GetAttributeValue and
 * SetAttributeValue. It overrides ValidateAttributes to declare which attribute names are required
 * and which are optional, then hands both lists to the base check.
 */
using System.Collections.Generic;
using Microsoft.Build.Framework;
using BuildSidekick.ProjectDOM;
using System.Xml;
using System.Drawing.Design;
using System.ComponentModel;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    [AssociateAttribute(RuntimeVersion.Framework40, "Warning", "Microsoft.Build.Tasks.Warning")]
    [HelpAttribute("96ba5507-8b43-4f54-a1d7-9b15644dd56c")]
    public class WarningElement : TaskElement
    {
        const string cTextAttribute = "Text";
        const string cCodeAttribute = "Code";
        const string cHelpKeywordAttribute = "HelpKeyword";
        const string cFile = "File";

        public WarningElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Builds the two name lists fresh on each call and returns the base overload's result
        /// unchanged, with any findings added to messages. Condition and ContinueOnError are
        /// accepted here although no property of this class exposes them.
        /// </summary>
        protected override bool ValidateAttributes(List<LogMessage> messages)
        {
            var optional = new List<string>();
            var required = new List<string>();

            // Text is required; the other names may be omitted.
            required.AddRange(new string[] { cTextAttribute });
            // File is in this list because it is exposed as a property below.
            optional.AddRange(new string[] { "Condition", "ContinueOnError", cCodeAttribute, cHelpKeywordAttribute, cFile });

            // A new attribute property needs its name added to one of the lists, as File was, to
            // take part in this check.
            return ValidateAttributes(optional, required, messages);

        }

        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string File
        {
            get { return GetAttributeValue(cFile); }
            set { SetAttributeValue(cFile, value); }
        }

        [Category("Input Parameters")]
        [Description("Specifies warning code value")]
        public string Code
        {
            get { return GetAttributeValue(cCodeAttribute); }
            set { SetAttributeValue(cCodeAttribute, value); }
        }

        [Category("Input Parameters")]
        [Description("Specifies help keyword relevant for the warning")]
        public string HelpKeyword
        {
            get { return GetAttributeValue(cHelpKeywordAttribute); }
            set { SetAttributeValue(cHelpKeywordAttribute, value); }
        }

        [Category("Input Parameters")]
        [Required]
        [Description("Specifies text that will appear in the log")]
        public string Text
        {
            get { return GetAttributeValue(cTextAttribute); }
            set { SetAttributeValue(cTextAttribute, value); }
        }

    }

}
