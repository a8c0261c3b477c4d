/*
 * Exposes the LC task element's parameters as string properties for a property grid. Each property
 * is mapped to an XML attribute key by a private constant and is read or written through the base
 * GetAttributeValue and SetAttributeValue. Component-model attributes set how each value is shown
 * and edited, and Required and Output flag mandatory inputs and task outputs. GetOutputParameters
 * lists the two outputs for the base class.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Build.Framework;
using System.Xml;
using System.ComponentModel;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    /// <summary>
    /// The association ties this class to the "LC" task name under the 3.5 runtime version and to
    /// the full task type name Microsoft.Build.Tasks.LC.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework35, "LC", "Microsoft.Build.Tasks.LC")]
    [HelpAttribute("d5a53472-6f2a-42b8-a6db-593ca99c9790")]
    public class LCElement : TaskElement
    {
        #region PropertyConstants
        /// <summary>
        /// Each constant is the key given to the attribute accessors. cExitCode and cOutputLicense
        /// also key the output table, so renaming one changes both.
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

        #endregion //PropertyConstants

        #region Constructors
        /// <summary>
        /// Passes the owning element, the XML node and its comments straight to TaskElement; the
        /// class keeps no state of its own.
        /// </summary>
        public LCElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// With no setter and ReadOnly(true), the grid shows this output without offering an edit.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        [ReadOnly(true)]
        public string ExitCode
        {
            get { return GetAttributeValue(cExitCode); }
        }

        [Required]
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string LicenseTarget
        {
            get { return GetAttributeValue(cLicenseTarget); }
            set { SetAttributeValue(cLicenseTarget, value); }
        }


        /// <summary>
        /// The value stays a string; BuildSidekickBooleanConverter supplies the grid's conversion
        /// for it.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoLogo
        {
            get { return GetAttributeValue(cNoLogo); }
            set { SetAttributeValue(cNoLogo, value); }
        }


        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string OutputDirectory
        {
            get { return GetAttributeValue(cOutputDirectory); }
            set { SetAttributeValue(cOutputDirectory, value); }
        }


        /// <summary>
        /// Unlike ExitCode, this output has a setter and no ReadOnly attribute, so the grid keeps
        /// it editable.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        public string OutputLicense
        {
            get { return GetAttributeValue(cOutputLicense); }
            set { SetAttributeValue(cOutputLicense, value); }
        }


        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ReferencedAssemblies
        {
            get { return GetAttributeValue(cReferencedAssemblies); }
            set { SetAttributeValue(cReferencedAssemblies, value); }
        }

        [Required]
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Sources
        {
            get { return GetAttributeValue(cSources); }
            set { SetAttributeValue(cSources, value); }
        }

        /// <summary>
        /// Timeout has no editor or converter, so the grid edits it as plain text, and this class
        /// applies no range check.
        /// </summary>
        [Category("Input Parameters")]
        public string Timeout
        {
            get { return GetAttributeValue(cTimeout); }
            set { SetAttributeValue(cTimeout, value); }
        }


        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolPath
        {
            get { return GetAttributeValue(cToolPath); }
            set { SetAttributeValue(cToolPath, value); }
        }

        /// <summary>
        /// Builds a fresh table on each call, keyed by output parameter name, with both entries set
        /// to false. Hashtable.Add throws on a duplicate key, so each name may appear only once.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable outputs = new Hashtable();

            outputs.Add(cExitCode, false);
            outputs.Add(cOutputLicense, false);

            return outputs;
        }
        #endregion Properties
    }
}
