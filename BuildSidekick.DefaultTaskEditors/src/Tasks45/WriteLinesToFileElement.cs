/*
 * Exposes a WriteLinesToFile task node as four string properties for editing in a property grid.
 * Each property forwards reads and writes to the base class attribute helpers, keyed by the
 * constants below. The attributes on each property choose its grid category, its editor or
 * converter, and whether the task requires it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
    /// <summary>
    /// The short and the fully qualified task names both pair this class with the task under
    /// RuntimeVersion.Framework45.
    /// </summary>
    [Associate(RuntimeVersion.Framework45, new string[] { "WriteLinesToFile", "Microsoft.Build.Tasks.WriteLinesToFile" })]
    [Help("9c8862ac-8da5-4437-9430-ecc30421f1c9")]
    public class WriteLinesToFileElement : TaskElement
    {
        #region Constants

        private const string cFile          = "File";
        private const string cLines         = "Lines";
        private const string cOverwrite     = "Overwrite";
        private const string cEncoding      = "Encoding";

        #endregion

        #region Constructor

        public WriteLinesToFileElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }

        #endregion

        #region Properties

        [Category("Input Parameters")]
        public string Encoding
        {
            get { return GetAttributeValue(cEncoding); }
            set { SetAttributeValue(cEncoding, value); }
        }
        // Required marks File as the one parameter the task must receive; Encoding, Lines and
        // Overwrite are optional.
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Required]
        [Category("Input Parameters")]
        public string File
        {
            get { return GetAttributeValue(cFile); }
            set { SetAttributeValue(cFile, value); }
        }
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string Lines
        {
            get { return GetAttributeValue(cLines); }
            set { SetAttributeValue(cLines, value); }
        }

        // Overwrite stays a string, and the TypeConverter attribute makes the grid route its
        // display and entry through BuildSidekickBooleanConverter.
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Overwrite
        {
            get { return GetAttributeValue(cOverwrite); }
            set { SetAttributeValue(cOverwrite, value); }
        }

        #endregion
    }
}
