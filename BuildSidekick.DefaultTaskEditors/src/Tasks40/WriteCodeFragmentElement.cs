/*
 * Wraps a WriteCodeFragment task element for property-grid editing under the Framework40 runtime
 * value. Four string properties map one-to-one onto attribute names through the base class's
 * GetAttributeValue and SetAttributeValue, and Language alone is marked [Required].
 */
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    [AssociateAttribute(RuntimeVersion.Framework40, "WriteCodeFragment", "Microsoft.Build.Tasks.WriteCodeFragment")]
    public class WriteCodeFragmentElement : TaskElement
    {
        const string cLanguage = "Language";
        const string cAssemblyAttributes = "AssemblyAttributes";
        const string cOutputDirectory = "OutputDirectory";
        const string cOutputFile = "OutputFile";

        public WriteCodeFragmentElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        [Category("Input Parameters")]
        [Required]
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

        /// <summary>
        /// OutputDirectory gets a folder picker, while OutputFile below gets a single-file picker;
        /// AssemblyAttributes has no editor and is typed as plain text.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string OutputDirectory
        {
            get { return GetAttributeValue(cOutputDirectory); }
            set { SetAttributeValue(cOutputDirectory, value); }
        }

        /// <summary>
        /// OutputFile is marked [Output] yet sits in the Input Parameters category and stays
        /// writable through its setter.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string OutputFile
        {
            get { return GetAttributeValue(cOutputFile); }
            set { SetAttributeValue(cOutputFile, value); }
        }
    }
}
