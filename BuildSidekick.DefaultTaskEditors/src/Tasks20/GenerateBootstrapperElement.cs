/*
 * Exposes the attributes of a GenerateBootstrapper task element in a project as string properties
 * that a property grid can edit. Each property reads and writes one XML attribute through the base
 * class's GetAttributeValue and SetAttributeValue, keyed by the name constants below. The
 * element's XML node is therefore the only state, and no value is cached in this class.
 * Component-model attributes choose the grid category, editor and type converter for each
 * property. GetOutputParameters lists the two properties that are also marked as task outputs.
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
    /// Provides properties for the GenerateBootstrapper Task element.
    /// Allows the OutputPath property to use FolderSelectionEditor.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This task is used to support the generation of bootstrapper
    /// configuration for ClickOnce setups.
    /// </para>
    /// </remarks>
    [Associate(RuntimeVersion.Framework20, "GenerateBootstrapper", "Microsoft.Build.Tasks.GenerateBootstrapper")]
    [Help("ca3ba2c6-d2ea-41f2-b7e3-0fc2b0730460")]
    public class GenerateBootstrapperElement : TaskElement
    {
        /// <summary>
        /// Each constant is the exact XML attribute name that one property reads and writes.
        /// Changing a string makes its property address a different attribute, so values already
        /// saved in project files under the old name would no longer show.
        /// </summary>
        private const string cApplicationFileAttribute = "ApplicationFile";
        private const string cApplicationNameAttribute = "ApplicationName";
        private const string cApplicationUrlAttribute = "ApplicationUrl";
        private const string cBootstrapperComponentFilesAttribute = "BootstrapperComponentFiles";
        private const string cBootstrapperItemsAttribute = "BootstrapperItems";
        private const string cBootstrapperKeyFileAttribute = "BootstrapperKeyFile";
        private const string cComponentsLocationAttribute = "ComponentsLocation";
        private const string cComponentsUrlAttribute = "ComponentsUrl";
        private const string cCopyComponentsAttribute = "CopyComponents";
        private const string cCultureAttribute = "Culture";
        private const string cFallbackCultureAttribute = "FallbackCulture";
        private const string cOutputPathAttribute = "OutputPath";
        private const string cPathAttribute = "Path";
        private const string cSupportUrlAttribute = "SupportUrl";
        private const string cValidateAttribute = "Validate";

        /// <summary>
        /// The Editor attribute makes the property grid open a file picker for this value, while
        /// the attribute still holds just the string the editor returns.
        /// </summary>
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string ApplicationFile
        {
            get
            {
                return GetAttributeValue(cApplicationFileAttribute);
            }
            set
            {
                SetAttributeValue(cApplicationFileAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string ApplicationName
        {
            get
            {
                return GetAttributeValue(cApplicationNameAttribute);
            }
            set
            {
                SetAttributeValue(cApplicationNameAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string ApplicationUrl
        {
            get
            {
                return GetAttributeValue(cApplicationUrlAttribute);
            }
            set
            {
                SetAttributeValue(cApplicationUrlAttribute, value);
            }
        }

        /// <summary>
        /// Marked as a task output, this property is one of the two names GetOutputParameters
        /// reports, so keep that method's list in step when adding or removing outputs.
        /// </summary>
        [Category("Input Parameters")]
        [Microsoft.Build.Framework.Output]
        public string BootstrapperComponentFiles
        {
            get
            {
                return GetAttributeValue(cBootstrapperComponentFilesAttribute);
            }
            set
            {
                SetAttributeValue(cBootstrapperComponentFilesAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string BootstrapperItems
        {
            get
            {
                return GetAttributeValue(cBootstrapperItemsAttribute);
            }
            set
            {
                SetAttributeValue(cBootstrapperItemsAttribute, value);
            }
        }

        /// <summary>
        /// This is the second output parameter, paired with the BootstrapperKeyFile entry added in
        /// GetOutputParameters.
        /// </summary>
        [Category("Input Parameters")]
        [Microsoft.Build.Framework.Output]
        public string BootstrapperKeyFile
        {
            get
            {
                return GetAttributeValue(cBootstrapperKeyFileAttribute);
            }
            set
            {
                SetAttributeValue(cBootstrapperKeyFileAttribute, value);
            }
        }

        /// <summary>
        /// The named type converter shapes how the grid edits this value, but the value itself is
        /// stored and returned as plain text.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickComponentsLocationConverter))]
        public string ComponentsLocation
        {
            get
            {
                string attValue = GetAttributeValue(cComponentsLocationAttribute);
                // Null and empty are treated alike, so a missing or blank attribute falls through
                // to the default below instead of showing as an empty value.
                if (string.IsNullOrEmpty(attValue))
                {
                    // The default is the enum member's name, so an element without the attribute
                    // reads as "HomeSite", while ComponentsLocation="Relative" reads back as
                    // "Relative" unchanged. The getter only reports this default and does not
                    // write it into the XML.
                    return BuildSidekick.DefaultTaskEditors.ComponentsLocation.HomeSite.ToString();
                }
                else
                {
                    return attValue;
                }
            }
            // The setter stores the given string as is, with no check against the enum. Any value
            // written here is returned by the getter unless it is null or empty, in which case the
            // getter reports HomeSite again.
            set
            {
                SetAttributeValue(cComponentsLocationAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string ComponentsUrl
        {
            get
            {
                return GetAttributeValue(cComponentsUrlAttribute);
            }
            set
            {
                SetAttributeValue(cComponentsUrlAttribute, value);
            }
        }

        /// <summary>
        /// Boolean-like settings stay typed as string so the attribute's exact text is kept, while
        /// BuildSidekickBooleanConverter governs how the grid presents the value.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string CopyComponents
        {
            get
            {
                return GetAttributeValue(cCopyComponentsAttribute);
            }
            set
            {
                SetAttributeValue(cCopyComponentsAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string Culture
        {
            get
            {
                return GetAttributeValue(cCultureAttribute);
            }
            set
            {
                SetAttributeValue(cCultureAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string FallbackCulture
        {
            get
            {
                return GetAttributeValue(cFallbackCultureAttribute);
            }
            set
            {
                SetAttributeValue(cFallbackCultureAttribute, value);
            }
        }

        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string OutputPath
        {
            get
            {
                return GetAttributeValue(cOutputPathAttribute);
            }
            set
            {
                SetAttributeValue(cOutputPathAttribute, value);
            }
        }

        /// <summary>
        /// OutputPath and Path both use the folder picker, but they read and write separate
        /// attributes.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string Path
        {
            get
            {
                return GetAttributeValue(cPathAttribute);
            }
            set
            {
                SetAttributeValue(cPathAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string SupportUrl
        {
            get
            {
                return GetAttributeValue(cSupportUrlAttribute);
            }
            set
            {
                SetAttributeValue(cSupportUrlAttribute, value);
            }
        }

        /// <summary>
        /// The C# name differs from the attribute name. DisplayName shows it as Validate in the
        /// grid, and cValidateAttribute ties it to the Validate XML attribute, so the property name
        /// can change without affecting either.
        /// </summary>
        [Category("Input Parameters")]
        [DisplayName("Validate")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ValidateAttr
        {
            get
            {
                return GetAttributeValue(cValidateAttribute);
            }
            set
            {
                SetAttributeValue(cValidateAttribute, value);
            }
        }

        /// <summary>
        /// Instantiates a new GenerateBootstrapperElement element.
        /// </summary>
        /// <param name="parent">The element's parent.</param>
        /// <param name="node">The element's node</param>
        /// <param name="comments">Any comments that preceed the element. (Can be null)</param>
        /// <returns>A new instance of GenerateBootstrapperElement.</returns>
        public GenerateBootstrapperElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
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
            // A new table is built on each call, so callers may change the returned Hashtable
            // without affecting later calls.
            Hashtable items = new Hashtable();
            // Each value of false marks the output as optional. Hashtable.Add throws on a
            // duplicate key, so the names added here must stay distinct.
            items.Add(cBootstrapperComponentFilesAttribute, false);
            items.Add(cBootstrapperKeyFileAttribute, false);
            return items;
        }
    }
}
