/*
 * Wraps a WriteLinesToFile task element for property-grid editing under the Framework20 runtime
 * value. File, Lines and Overwrite each pass their attribute name constant to the base class's
 * GetAttributeValue and SetAttributeValue, so the class keeps no state of its own and every edit
 * goes through TaskElement.
 */
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Drawing.Design;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    /// <summary>
    /// The attribute ties this class to the task name and full type name given here; the constants
    /// below are the exact attribute names read and written.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework20, "WriteLinesToFile", "Microsoft.Build.Tasks.WriteLinesToFile")]
    [HelpAttribute("9c8862ac-8da5-4437-9430-ecc30421f1c9")]
    public class WriteLinesToFileElement : TaskElement
    {
        const string cFile = "File";
        const string cLines = "Lines";
        const string cOverwrite = "Overwrite";

        public WriteLinesToFileElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        [Category("Input Parameters")]
        [Required]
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

        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string Lines
        {
            get
            {
                return GetAttributeValue(cLines);
            }
            set
            {
                SetAttributeValue(cLines, value);
            }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Overwrite
        {
            get
            {
                return GetAttributeValue(cOverwrite);
            }
            set
            {
                SetAttributeValue(cOverwrite, value);
            }
        }

    }

}
