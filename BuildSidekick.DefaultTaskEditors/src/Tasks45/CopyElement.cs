/*
 * Exposes the attributes of a Copy task element as string properties for a property grid, all
 * under one category. Every getter and setter forwards to GetAttributeValue or SetAttributeValue
 * on the base class with one of the name constants, so no value is cached here. Each read returns
 * the current attribute text. Switch-like settings stay strings but are shown through
 * BuildSidekickBooleanConverter. File, files and folder values open selection editors. Unlike the
 * other two classes in this set, it overrides no methods and adds only properties and a
 * constructor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Drawing.Design;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
    /// <summary>
    /// Associate pairs this class with RuntimeVersion.Framework45 and both the short name Copy and
    /// the namespace-qualified task name.
    /// </summary>
    [Help("a46ba9da-3e4e-4890-b4ea-09a099b6bc40")]
    [Associate(RuntimeVersion.Framework45, new string[] { "Copy", "Microsoft.Build.Tasks.Copy" })]
    public class CopyElement : TaskElement
    {
        // Each constant is the exact XML attribute name its property reads and writes.
        private const string cCopiedFilesAttribute = "CopiedFiles";
        private const string cDestinationFilesAttribute = "DestinationFiles";
        private const string cDestinationFolderAttribute = "DestinationFolder";
        private const string cSkipUnchangedFilesAttribute = "SkipUnchangedFiles";
        private const string cSourceFilesAttribute = "SourceFiles";
        private const string cOverwriteReadOnlyFilesAttribute = "OverwriteReadOnlyFiles";
        // These three constants lack the Attribute suffix in their names but are used the same way
        // as the others.
        private const string cRetries = "Retries";
        private const string cRetryDelayMilliseconds = "RetryDelayMilliseconds";
        private const string cUseHardlinksIfPossible = "UseHardlinksIfPossible";

        // The retry count stays a string, so the grid stores any text typed, with no numeric check
        // in this class.
        [Category("Input Parameters")]
        public string Retries
        {
            get
            {
                return GetAttributeValue(cRetries);
            }
            set
            {
                SetAttributeValue(cRetries, value);
            }
        }

        // Also free text: the delay is not parsed or range-checked here.
        [Category("Input Parameters")]
        public string RetryDelayMilliseconds
        {
            get
            {
                return GetAttributeValue(cRetryDelayMilliseconds);
            }
            set
            {
                SetAttributeValue(cRetryDelayMilliseconds, value);
            }
        }
        // A string shown through BuildSidekickBooleanConverter, like SkipUnchangedFiles and
        // OverwriteReadOnlyFiles.
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseHardlinksIfPossible
        {
            get
            {
                return GetAttributeValue(cUseHardlinksIfPossible);
            }
            set
            {
                SetAttributeValue(cUseHardlinksIfPossible, value);
            }
        }

        // An output with no setter, and ReadOnly(true) stops the grid from editing it.
        [Output]
        [Category("Input Parameters")]
        [ReadOnly(true)]
        [Description("Files that were successfully copied")]
        public string CopiedFiles
        {
            get
            {
                return GetAttributeValue(cCopiedFilesAttribute);
            }
        }
        // FilesSelectionEditor lets the grid pick several paths, and the setter stores the
        // resulting text as one attribute value.
        [Category("Input Parameters")]
        [Description("Set of destination files SourceFiles will be copied to; number of files must correspond to number of files in SourceFiles")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string DestinationFiles
        {
            get
            {
                return GetAttributeValue(cDestinationFilesAttribute);
            }
            set
            {
                SetAttributeValue(cDestinationFilesAttribute, value);
            }
        }

        // Uses FolderSelectionEditor, so the grid offers a folder picker for this single path.
        [Category("Input Parameters")]
        [Description("Folder to copy the files to; if the folder does not exist at the time of copying it will be created automatically")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string DestinationFolder
        {
            get
            {
                return GetAttributeValue(cDestinationFolderAttribute);
            }
            set
            {
                SetAttributeValue(cDestinationFolderAttribute, value);
            }
        }

        // Switch-like setting held as a string; the converter supplies the grid's choices.
        [Category("Input Parameters")]
        [Description("If set to True, only the changed/non-existent files will be copied")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string SkipUnchangedFiles
        {
            get
            {
                return GetAttributeValue(cSkipUnchangedFilesAttribute);
            }
            set
            {
                SetAttributeValue(cSkipUnchangedFilesAttribute, value);
            }
        }

        // Required comes from Microsoft.Build.Framework; among the properties shown here only
        // SourceFiles carries it.
        [Required]
        [Category("Input Parameters")]
        [Description("Set of source files to be copied")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string SourceFiles
        {
            get
            {
                return GetAttributeValue(cSourceFilesAttribute);
            }
            set
            {
                SetAttributeValue(cSourceFilesAttribute, value);
            }
        }

        // The last switch-like setting, using the same boolean converter as the others.
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string OverwriteReadOnlyFiles
        {
            get
            {
                return GetAttributeValue(cOverwriteReadOnlyFilesAttribute);
            }
            set
            {
                SetAttributeValue(cOverwriteReadOnlyFilesAttribute, value);
            }
        }

        // Hands parent, node and comments straight to TaskElement; the class adds no state of its
        // own.
        public CopyElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }
    }
}
