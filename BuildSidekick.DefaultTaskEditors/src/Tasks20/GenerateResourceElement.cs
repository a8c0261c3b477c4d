/*
 * Exposes the attributes of a GenerateResource task element as string properties for a property
 * grid. Each property reads and writes a single XML attribute through the base class's
 * GetAttributeValue and SetAttributeValue, using the name constants below. Attributes on each
 * property choose its grid category, its file or multi-file picker, its boolean converter, and
 * whether it is a Required input or an output. FilesWritten is exposed read-only with no setter.
 * GetOutputParameters reports the two properties flagged as outputs, FilesWritten and
 * OutputResources.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    /// <summary>
    /// Provides properties for the GenerateResource Task element.
    /// Allows Sources to use FilesSelectionEditor.
    /// Allows StateFile to use FileSelectionEditor.
    /// </summary>
    /// <remarks>
	/// <para>
	/// This task is used to convert resource files between file formats.
	/// </para>
    /// </remarks>
    [Associate(RuntimeVersion.Framework20, "GenerateResource", "Microsoft.Build.Tasks.GenerateResource")]
    [Help("c0aff32f-f2cc-46f6-9c3e-a5c9f8f912b1")]
    public class GenerateResourceElement : TaskElement
    {
        /// <summary>
        /// The constants are the literal XML attribute names, and each property must use its own
        /// constant. A mismatch would make two properties share one attribute or save a value under
        /// the wrong name.
        /// </summary>
        private const string cFilesWrittenAttribute = "FilesWritten";

        private const string cOutputResourcesAttribute = "OutputResources";

        private const string cNeverLockTypeAssembliesAttribute = "NeverLockTypeAssemblies";

        private const string cReferencesAttribute = "References";

        private const string cPublicClassAttribute = "PublicClass";

        private const string cSourcesAttribute = "Sources";

        private const string cStateFileAttribute = "StateFile";

        private const string cStronglyTypedClassNameAttribute = "StronglyTypedClassName";

        private const string cStronglyTypedFilenameAttribute = "StronglyTypedFilename";

        private const string cStronglyTypedLanguageAttribute = "StronglyTypedLanguage";

        private const string cStronglyTypedNamespaceAttribute = "StronglyTypedNamespace";

        private const string cUseSourcePathAttribute = "UseSourcePath";

        /// <summary>
        /// FilesWritten has only a getter and ReadOnly(true), so the grid shows whatever the
        /// attribute contains but this class offers no way to edit it.
        /// </summary>
        [Category("Input Parameters")]
        [ReadOnly(true)]
        [Microsoft.Build.Framework.Output]
        public string FilesWritten
        {
            get
            {
                return GetAttributeValue(cFilesWrittenAttribute);
            }
        }

        /// <summary>
        /// Unlike FilesWritten, OutputResources keeps a setter even though it is marked as an
        /// output, so it stays editable in the grid.
        /// </summary>
        [Category("Input Parameters")]
        [Microsoft.Build.Framework.Output]
        public string OutputResources
        {
            get
            {
                return GetAttributeValue(cOutputResourcesAttribute);
            }
            set
            {
                SetAttributeValue(cOutputResourcesAttribute, value);
            }
        }

        /// <summary>
        /// The value is stored as text rather than bool so the attribute's exact contents are kept,
        /// and the named converter controls how the grid offers it.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NeverLockTypeAssemblies
        {
            get
            {
                return GetAttributeValue(cNeverLockTypeAssembliesAttribute);
            }
            set
            {
                SetAttributeValue(cNeverLockTypeAssembliesAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string References
        {
            get
            {
                return GetAttributeValue(cReferencesAttribute);
            }
            set
            {
                SetAttributeValue(cReferencesAttribute, value);
            }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string PublicClass
        {
            get
            {
                return GetAttributeValue(cPublicClassAttribute);
            }
            set
            {
                SetAttributeValue(cPublicClassAttribute, value);
            }
        }

        /// <summary>
        /// Sources is the only property here marked Required. FilesSelectionEditor lets several
        /// files be picked, and the result is still saved as one string attribute.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Microsoft.Build.Framework.Required]
        public string Sources
        {
            get
            {
                return GetAttributeValue(cSourcesAttribute);
            }
            set
            {
                SetAttributeValue(cSourcesAttribute, value);
            }
        }

        /// <summary>
        /// StateFile uses the single-file picker, unlike the multi-file editor on Sources.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string StateFile
        {
            get
            {
                return GetAttributeValue(cStateFileAttribute);
            }
            set
            {
                SetAttributeValue(cStateFileAttribute, value);
            }
        }

        /// <summary>
        /// The strongly typed settings are four independent text attributes, and nothing here
        /// checks that they agree with one another.
        /// </summary>
        [Category("Input Parameters")]
        public string StronglyTypedClassName
        {
            get
            {
                return GetAttributeValue(cStronglyTypedClassNameAttribute);
            }
            set
            {
                SetAttributeValue(cStronglyTypedClassNameAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string StronglyTypedFilename
        {
            get
            {
                return GetAttributeValue(cStronglyTypedFilenameAttribute);
            }
            set
            {
                SetAttributeValue(cStronglyTypedFilenameAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string StronglyTypedLanguage
        {
            get
            {
                return GetAttributeValue(cStronglyTypedLanguageAttribute);
            }
            set
            {
                SetAttributeValue(cStronglyTypedLanguageAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string StronglyTypedNamespace
        {
            get
            {
                return GetAttributeValue(cStronglyTypedNamespaceAttribute);
            }
            set
            {
                SetAttributeValue(cStronglyTypedNamespaceAttribute, value);
            }
        }

        /// <summary>
        /// This follows the same string-with-boolean-converter pattern as NeverLockTypeAssemblies
        /// and PublicClass.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseSourcePath
        {
            get
            {
                return GetAttributeValue(cUseSourcePathAttribute);
            }
            set
            {
                SetAttributeValue(cUseSourcePathAttribute, value);
            }
        }

        /// <summary>
        /// Instantiates a new GenerateResourceElement element.
        /// </summary>
        /// <param name="parent">The element's parent.</param>
        /// <param name="node">The element's node</param>
        /// <param name="comments">Any comments that preceed the element. (Can be null)</param>
        /// <returns>A new instance of GenerateResourceElement.</returns>
        public GenerateResourceElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Gets a Hashtable the provides the default output parameter names along
        /// with a boolean value that indicates whether the output parameter is required
        /// or not.
        /// </summary>
        /// <returns>
        /// Hashtable containing the names of the the output parameters and a boolean value
        /// to indicate whether they are required.
        /// </returns>
        public override Hashtable GetOutputParameters()
        {
            // The table is built fresh on each call, so the caller owns the returned table.
            Hashtable items = new Hashtable();
            // Both outputs are listed as optional (false). The keys are distinct constants, which
            // Hashtable.Add needs because it throws on a repeated key.
            items.Add(cFilesWrittenAttribute, false);
            items.Add(cOutputResourcesAttribute, false);
            return items;
        }
    }
}
