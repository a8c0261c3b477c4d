/*
 * Presents a WriteCodeFragment task node from a project document as string properties that a
 * property grid can edit. Each getter and setter passes one of the constants below to the base
 * class helpers GetAttributeValue and SetAttributeValue, so the class holds no state of its own
 * beyond what TaskElement keeps.
 */
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
    /// <summary>
    /// Both the short task name and the fully qualified one are listed, pairing this class with
    /// either spelling under RuntimeVersion.Framework45.
    /// </summary>
    [Associate(RuntimeVersion.Framework45, new string[] { "WriteCodeFragment", "Microsoft.Build.Tasks.WriteCodeFragment" })]
    public class WriteCodeFragmentElement : TaskElement
    {
        #region Constants

        // Each string is the key handed to the base attribute helpers, so renaming one changes
        // which attribute its property reads and writes.
        private const string cLanguage = "Language";
        private const string cAssemblyAttributes = "AssemblyAttributes";
        private const string cOutputDirectory = "OutputDirectory";
        private const string cOutputFile = "OutputFile";

        #endregion

        #region Properties

        [Required]
        [Category("Input Parameters")]
        public string Language
        {
            get { return GetAttributeValue(cLanguage); }
            set { SetAttributeValue(cLanguage, value); }
        }

        [Category("Input Parameters")]
        public string AssemblyAttributes
        {
            get { return GetAttributeValue(cAssemblyAttributes); }
            set { SetAttributeValue(cAssemblyAttributes, value); }
        }
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string OutputDirectory
        {
            get { return GetAttributeValue(cOutputDirectory); }
            set { SetAttributeValue(cOutputDirectory, value); }
        }

        [Output]
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string OutputFile
        {
            get { return GetAttributeValue(cOutputFile); }
            set { SetAttributeValue(cOutputFile, value); }
        }

        #endregion

        #region Constructor

        public WriteCodeFragmentElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }

        #endregion
    }
}
