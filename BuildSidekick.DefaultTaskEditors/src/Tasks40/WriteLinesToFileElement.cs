/*
 * Wraps a WriteLinesToFile task element for property-grid editing under the Framework40 runtime
 * value. It matches the Framework20 class of the same name, including its help identifier, and
 * adds an Encoding property. Each of the four properties passes its attribute name constant to the
 * base class's GetAttributeValue and SetAttributeValue.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.ComponentModel;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Drawing.Design;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    [AssociateAttribute(RuntimeVersion.Framework40, "WriteLinesToFile", "Microsoft.Build.Tasks.WriteLinesToFile")]
    [HelpAttribute("9c8862ac-8da5-4437-9430-ecc30421f1c9")]
    public class WriteLinesToFileElement : TaskElement
    {
        const string cFile = "File";
        const string cLines = "Lines";
        const string cOverwrite = "Overwrite";
        const string cEncoding = "Encoding";

        public WriteLinesToFileElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Encoding has no editor or converter, so any text typed in the grid is passed to
        /// SetAttributeValue as typed.
        /// </summary>
        [Category("Input Parameters")]
        public string Encoding
        {
            get
            {
                return GetAttributeValue(cEncoding);
            }
            set
            {
                SetAttributeValue(cEncoding, value);
            }
        }

        /// <summary>
        /// File is the only property marked [Required]; it uses the single-file picker, while Lines
        /// uses the multi-file one.
        /// </summary>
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

        /// <summary>
        /// Overwrite is kept as a string and shown through BuildSidekickBooleanConverter.
        /// </summary>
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
