/*
 * Exposes the parameters of the Copy build task to a property grid. Each property reads and writes
 * a value under a fixed name through the base element's GetAttributeValue and SetAttributeValue
 * helpers. The System.ComponentModel attributes on each property set its label, category,
 * description and editor in the grid. The constructor only hands its arguments to TaskElement, so
 * the class keeps no state of its own.
 */
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    /// <summary>
    /// AssociateAttribute pairs this class with the task name Copy and the type name
    /// Microsoft.Build.Tasks.Copy under RuntimeVersion.Framework20.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework20, "Copy", "Microsoft.Build.Tasks.Copy")]
    [HelpAttribute("a46ba9da-3e4e-4890-b4ea-09a099b6bc40")]
    public class CopyElement : TaskElement
    {
        #region Constants
        /// <summary>
        /// Each getter and setter pair uses the same constant, so the two sides of a parameter
        /// cannot drift apart through a mistyped string.
        /// </summary>
        private const string cCopiedFilesAttribute = "CopiedFiles";
        private const string cDestinationFilesAttribute = "DestinationFiles";
        private const string cDestinationFolderAttribute = "DestinationFolder";
        private const string cSkipUnchangedFilesAttribute = "SkipUnchangedFiles";
        private const string cSourceFilesAttribute = "SourceFiles";
        #endregion
        #region Properties
        /// <summary>
        /// There is only a getter and the property is marked ReadOnly(true), so the grid shows it
        /// but does not let the user edit it. OutputAttribute marks it as a value the task
        /// produces.
        /// </summary>
        [DescriptionAttribute(@"Files that were successfully copied"), CategoryAttribute("Input Parameters"), OutputAttribute]
        [ReadOnly(true)]
        public string CopiedFiles
        {
            get
            {
                return this.GetAttributeValue(cCopiedFilesAttribute);
            }
        }

        /// <summary>
        /// The description requires the file count to match SourceFiles, but nothing here checks
        /// it; the setter passes the string on as it is.
        /// </summary>
        [DescriptionAttribute(@"Set of destination files SourceFiles will be copied to; number of files must correspond to number of files in SourceFiles")]
        [CategoryAttribute("Input Parameters"), EditorAttribute(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string DestinationFiles
        {
            get
            {
                return this.GetAttributeValue(cDestinationFilesAttribute);
            }
            set
            {
                this.SetAttributeValue(cDestinationFilesAttribute, value);
            }
        }

        [DescriptionAttribute(@"Folder to copy the files to; if the folder does not exist at the time of copying it will be created automatically")]
        [CategoryAttribute("Input Parameters"), EditorAttribute(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string DestinationFolder
        {
            get
            {
                return this.GetAttributeValue(cDestinationFolderAttribute);
            }
            set
            {
                this.SetAttributeValue(cDestinationFolderAttribute, value);
            }
        }
        /// <summary>
        /// The value is kept as a string rather than a bool; BuildSidekickBooleanConverter is the
        /// TypeConverter the grid uses to edit it.
        /// </summary>
        [DescriptionAttribute(@"If set to True, only the changed/non-existent files will be copied"), CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string SkipUnchangedFiles
        {
            get
            {
                return this.GetAttributeValue(cSkipUnchangedFilesAttribute);
            }
            set
            {
                this.SetAttributeValue(cSkipUnchangedFilesAttribute, value);
            }
        }
        /// <summary>
        /// RequiredAttribute marks SourceFiles as a parameter the task must be given, yet the
        /// setter passes any value on without checking it.
        /// </summary>
        [DescriptionAttribute(@"Set of source files to be copied")]
        [RequiredAttribute]
        [CategoryAttribute("Input Parameters"), EditorAttribute(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string SourceFiles
        {
            get
            {
                return this.GetAttributeValue(cSourceFilesAttribute);
            }
            set
            {
                this.SetAttributeValue(cSourceFilesAttribute, value);
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Forwards parent, node and comments to TaskElement unchanged. The class declares no
        /// fields, so all its state is held by the base.
        /// </summary>
        public CopyElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }
        #endregion
    }
}
