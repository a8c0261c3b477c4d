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
    /// Provides properties for the LC Task element.
    /// Allows LicenseTarget to use FileSelectionEditor.
    /// Allows OutputDirectory to use FolderSelectionEditor.
    /// Allows ReferencedAssemblies to use FilesSelectionEditor.
    /// Allows Sources to use FilesSelectionEditor.
    /// Allows ToolPath to use FolderSelectionEditor.
    /// </summary>
    /// <remarks>
	/// <para>
	/// This task is used to create a .licenses file. This file is then embedded
 	/// in a component library (a class library that inherits from the System.ComponentModel.Component
 	/// class), and is accessed by the CLR at run time for the license manager to
 	/// grant instances of the component.
 	/// </para>
    /// </remarks>
    [Associate(RuntimeVersion.Framework20, "LC", "Microsoft.Build.Tasks.LC")]
    [Help("d5a53472-6f2a-42b8-a6db-593ca99c9790")]
    public class LCElement : TaskElement
    {
        /// <summary>
        /// Unlike the other files these constants drop the "Attribute" suffix, but they are still
        /// the exact XML attribute names.
        /// </summary>
        private const string cExitCode = "ExitCode";

        private const string cLicenseTarget = "LicenseTarget";

        private const string cNoLogo = "NoLogo";

        private const string cOutputDirectory = "OutputDirectory";

        private const string cOutputLicense = "OutputLicense";

        private const string cReferencedAssemblies = "ReferencedAssemblies";

        private const string cSources = "Sources";

        private const string cTimeout = "Timeout";

        private const string cToolPath = "ToolPath";

        /// <summary>
        /// Instantiates a new LCElement element.
        /// </summary>
        /// <param name="parent">The element's parent.</param>
        /// <param name="node">The element's node</param>
        /// <param name="comments">Any comments that preceed the element. (Can be null)</param>
        /// <returns>A new instance of LCElement.</returns>
        public LCElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Read-only with no setter; it is only reported through GetOutputParameters.
        /// </summary>
        [Category("Input Parameters")]
        [Microsoft.Build.Framework.Output]
        [ReadOnly(true)]
        public string ExitCode
        {
            get
            {
                return GetAttributeValue(cExitCode);
            }
        }

        /// <summary>
        /// Required input; the file picker offers a single file.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Microsoft.Build.Framework.Required]
        public string LicenseTarget
        {
            get
            {
                return GetAttributeValue(cLicenseTarget);
            }
            set
            {
                SetAttributeValue(cLicenseTarget, value);
            }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoLogo
        {
            get
            {
                return GetAttributeValue(cNoLogo);
            }
            set
            {
                SetAttributeValue(cNoLogo, value);
            }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string OutputDirectory
        {
            get
            {
                return GetAttributeValue(cOutputDirectory);
            }
            set
            {
                SetAttributeValue(cOutputDirectory, value);
            }
        }

        [Category("Input Parameters")]
        [Microsoft.Build.Framework.Output]
        public string OutputLicense
        {
            get
            {
                return GetAttributeValue(cOutputLicense);
            }
            set
            {
                SetAttributeValue(cOutputLicense, value);
            }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string ReferencedAssemblies
        {
            get
            {
                return GetAttributeValue(cReferencedAssemblies);
            }
            set
            {
                SetAttributeValue(cReferencedAssemblies, value);
            }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Microsoft.Build.Framework.Required]
        public string Sources
        {
            get
            {
                return GetAttributeValue(cSources);
            }
            set
            {
                SetAttributeValue(cSources, value);
            }
        }

        /// <summary>
        /// Kept as free text; no numeric check is made here.
        /// </summary>
        [Category("Input Parameters")]
        public string Timeout
        {
            get
            {
                return GetAttributeValue(cTimeout);
            }
            set
            {
                SetAttributeValue(cTimeout, value);
            }
        }

        /// <summary>
        /// A folder picker, so the value is a directory rather than a file path.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string ToolPath
        {
            get
            {
                return GetAttributeValue(cToolPath);
            }
            set
            {
                SetAttributeValue(cToolPath, value);
            }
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
            Hashtable items = new Hashtable();
            // Both outputs are optional (false); Hashtable.Add throws if a name is repeated.
            items.Add(cExitCode, false);
            items.Add(cOutputLicense, false);
            return items;
        }
    }
}
