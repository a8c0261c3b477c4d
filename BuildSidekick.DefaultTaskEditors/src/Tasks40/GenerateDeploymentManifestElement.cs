/*
 * Gives the property grid an editor for a GenerateDeploymentManifest task element in a project
 * file, with one string property per task parameter. Each getter and setter passes an
 * attribute-name constant to the base class's GetAttributeValue or SetAttributeValue, and the
 * class declares no fields besides those constants. The Category, TypeConverter and Editor
 * attributes decide how the grid groups each value and what choices or dialogs it offers. Whatever
 * text the user picks or types is stored as is, with no parsing or validation. Only Platform and
 * UpdateMode substitute a displayed default when the attribute is missing or empty, and neither
 * writes that default back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.DefaultTaskEditors;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    /// <summary>
    /// Same dual-name binding as the other task editors: short name and qualified name both map
    /// here.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, new string[] { "GenerateDeploymentManifest", "Microsoft.Build.Tasks.GenerateDeploymentManifest" }), HelpAttribute("0734ebda-734d-49c4-9642-8d9d919d45fd")]
    public class GenerateDeploymentManifestElement : TaskElement
    {
        #region Constants...
        // Each constant is the exact attribute name as spelled in the project XML, so a changed or
        // misspelled value silently points its property at a different attribute rather than
        // failing.
        private const string cAssemblyNameAttribute = "AssemblyName";
        private const string cAssemblyVersionAttribute = "AssemblyVersion";
        private const string cDeploymentUrlAttribute = "DeploymentUrl";
        private const string cDescriptionAttribute = "Description";
        // Like the other flags paired with the boolean converter below, this name is stored and
        // read back as text, never as a bool.
        private const string cDisallowUrlActivationAttribute = "DisallowUrlActivation";
        private const string cEntryPointAttribute = "EntryPoint";
        private const string cInputManifestAttribute = "InputManifest";
        private const string cInstallAttribute = "Install";
        private const string cMapFileExtensionsAttribute = "MapFileExtensions";
        // The task's numeric parameter still has a string constant and a string property, so a
        // number is kept as text.
        private const string cMaxTargetPathAttribute = "MaxTargetPath";
        private const string cMinimumRequiredVersionAttribute = "MinimumRequiredVersion";
        private const string cOutputManifestAttribute = "OutputManifest";
        private const string cPlatformAttribute = "Platform";
        private const string cProductAttribute = "Product";
        private const string cPublisherAttribute = "Publisher";
        private const string cSupportUrlAttribute = "SupportUrl";
        private const string cTargetCultureAttribute = "TargetCulture";
        private const string cTrustUrlParametersAttribute = "TrustUrlParameters";
        private const string cUpdateEnabledAttribute = "UpdateEnabled";
        private const string cUpdateIntervalAttribute = "UpdateInterval";
        private const string cUpdateModeAttribute = "UpdateMode";
        private const string cUpdateUnitAttribute = "UpdateUnit";


        // These later parameters use a shorter constant naming pattern; the text values are still
        // the exact attribute names, so only the values matter.
        private const string cTargetFrameworkMoniker = "TargetFrameworkMoniker";
        private const string cCreateDesktopShortcut = "CreateDesktopShortcut";
        private const string cErrorReportUrl = "ErrorReportUrl";
        private const string cSuiteName = "SuiteName";
        private const string cTargetFrameworkVersion = "TargetFrameworkVersion";

        #endregion

        #region Parameter Access...

        // Plain text with no boolean converter, unlike the other flags, so the grid offers no true
        // or false list here.
        [Category("Input Parameters")]
        public string CreateDesktopShortcut
        {
            // Nothing here parses the value, so a string such as true, false, a property reference
            // or a typo is returned exactly as written.
            get { return GetAttributeValue(cCreateDesktopShortcut); }
            set { SetAttributeValue(cCreateDesktopShortcut, value); }
        }

        [Category("Input Parameters")]
        public string ErrorReportUrl
        {
            // No URL format check is made; the setter stores any text, including an empty string.
            get { return GetAttributeValue(cErrorReportUrl); }
            set { SetAttributeValue(cErrorReportUrl, value); }
        }

        [Category("Input Parameters")]
        public string SuiteName
        {
            get { return GetAttributeValue(cSuiteName); }
            set { SetAttributeValue(cSuiteName, value); }
        }

        [Category("Input Parameters")]
        public string TargetFrameworkVersion
        {
            // Version and moniker are separate attributes; setting one leaves the other untouched,
            // so the editor does not keep them consistent.
            get { return GetAttributeValue(cTargetFrameworkVersion); }
            set { SetAttributeValue(cTargetFrameworkVersion, value); }
        }

        [Category("Input Parameters")]
        public string TargetFrameworkMoniker
        {
            get { return GetAttributeValue(cTargetFrameworkMoniker); }
            set { SetAttributeValue(cTargetFrameworkMoniker, value); }
        }




        [Category("Input Parameters")]
        public string AssemblyName
        {
            get { return GetAttributeValue(cAssemblyNameAttribute); }
            set { SetAttributeValue(cAssemblyNameAttribute, value); }
        }

        [Category("Input Parameters")]
        public string AssemblyVersion
        {
            get { return GetAttributeValue(cAssemblyVersionAttribute); }
            set { SetAttributeValue(cAssemblyVersionAttribute, value); }
        }


        [Category("Input Parameters")]
        public string DeploymentUrl
        {
            // Stored verbatim, like every URL property in this class, so relative paths or
            // property references survive a save.
            get { return GetAttributeValue(cDeploymentUrlAttribute); }
            set { SetAttributeValue(cDeploymentUrlAttribute, value); }
        }


        [Category("Input Parameters")]
        public string Description
        {
            get { return GetAttributeValue(cDescriptionAttribute); }
            set { SetAttributeValue(cDescriptionAttribute, value); }
        }


        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string DisallowUrlActivation
        {
            get { return GetAttributeValue(cDisallowUrlActivationAttribute); }
            set { SetAttributeValue(cDisallowUrlActivationAttribute, value); }
        }

        [Category("Input Parameters")]
        public string EntryPoint
        {
            get { return GetAttributeValue(cEntryPointAttribute); }
            set { SetAttributeValue(cEntryPointAttribute, value); }
        }

        // A path picked in the file dialog reaches the XML through the same setter as hand-typed
        // text, so no path normalisation happens here.
        [Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string InputManifest
        {
            get { return GetAttributeValue(cInputManifestAttribute); }
            set { SetAttributeValue(cInputManifestAttribute, value); }
        }

        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Install
        {
            // The boolean converter only shapes the grid's dropdown; the stored value remains the
            // selected or typed string.
            get { return GetAttributeValue(cInstallAttribute); }
            set { SetAttributeValue(cInstallAttribute, value); }
        }

        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string MapFileExtensions
        {
            get { return GetAttributeValue(cMapFileExtensionsAttribute); }
            set { SetAttributeValue(cMapFileExtensionsAttribute, value); }
        }


        [Category("Input Parameters")]
        public string MaxTargetPath
        {
            // Kept as text with no numeric check, so a non-number or a property reference such as
            // a build variable is saved unchanged.
            get { return GetAttributeValue(cMaxTargetPathAttribute); }
            set { SetAttributeValue(cMaxTargetPathAttribute, value); }
        }

        [Category("Input Parameters")]
        public string MinimumRequiredVersion
        {
            get { return GetAttributeValue(cMinimumRequiredVersionAttribute); }
            set { SetAttributeValue(cMinimumRequiredVersionAttribute, value); }
        }

        [Category("Input Parameters")]
        public string OutputManifest
        {
            get { return GetAttributeValue(cOutputManifestAttribute); }
            set { SetAttributeValue(cOutputManifestAttribute, value); }
        }

        // When no attribute is present the grid shows AnyCPU, while the XML stays empty until a
        // value is written.
        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
        public string Platform
        {
            get
            {
                string value = GetAttributeValue(cPlatformAttribute);
                // IsNullOrEmpty treats a missing attribute and an empty one alike, so both show
                // the AnyCPU default.
                if (string.IsNullOrEmpty(value))
                    return PlatformType.AnyCPU.ToString();
                return value;
            }
            // Example: with no Platform attribute the getter returns AnyCPU; choosing x86 writes
            // Platform="x86". Explicitly choosing AnyCPU also writes the attribute, after which
            // the XML holds a value that looks the same in the grid as the unset default.
            set { SetAttributeValue(cPlatformAttribute, value); }
        }

        [Category("Input Parameters")]
        public string Product
        {
            get { return GetAttributeValue(cProductAttribute); }
            set { SetAttributeValue(cProductAttribute, value); }
        }

        [Category("Input Parameters")]
        public string Publisher
        {
            get { return GetAttributeValue(cPublisherAttribute); }
            set { SetAttributeValue(cPublisherAttribute, value); }
        }

        [Category("Input Parameters")]
        public string SupportUrl
        {
            // Uses the same attribute text as the bootstrapper editor's SupportUrl, but each class
            // reads and writes the attribute on its own task node.
            get { return GetAttributeValue(cSupportUrlAttribute); }
            set { SetAttributeValue(cSupportUrlAttribute, value); }
        }

        [Category("Input Parameters")]
        public string TargetCulture
        {
            get { return GetAttributeValue(cTargetCultureAttribute); }
            set { SetAttributeValue(cTargetCultureAttribute, value); }
        }

        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string TrustUrlParameters
        {
            get { return GetAttributeValue(cTrustUrlParametersAttribute); }
            set { SetAttributeValue(cTrustUrlParametersAttribute, value); }
        }

        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UpdateEnabled
        {
            get { return GetAttributeValue(cUpdateEnabledAttribute); }
            set { SetAttributeValue(cUpdateEnabledAttribute, value); }
        }

        [Category("Input Parameters")]
        public string UpdateInterval
        {
            // Stored independently of UpdateUnit; the editor does not check that an interval and a
            // unit are set together or that the interval is a number.
            get { return GetAttributeValue(cUpdateIntervalAttribute); }
            set { SetAttributeValue(cUpdateIntervalAttribute, value); }
        }

        // Reads as Background when the attribute is missing or empty; the default is only
        // displayed and never saved.
        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickUpdateModeConverter))]
        public string UpdateMode
        {
            get
            {
                string value = GetAttributeValue(cUpdateModeAttribute);
                // Example: UpdateMode="" or no attribute returns Background; any non-empty text,
                // including a value the converter does not list, is returned unchanged.
                if (string.IsNullOrEmpty(value))
                    return BuildSidekick.DefaultTaskEditors.UpdateMode.Background.ToString();
                return value;
            }
            // Writing an empty string makes the getter show Background again, because empty and
            // absent are treated the same when reading.
            set { SetAttributeValue(cUpdateModeAttribute, value); }
        }

        // Has no fallback, unlike UpdateMode, so an unset unit shows blank.
        [Category("Input Parameters"), TypeConverter(typeof(BuildSidekickUpdateUnitConverter))]
        public string UpdateUnit
        {
            // The converter offers the unit choices, but the getter returns the raw attribute
            // text, so an unset unit shows as whatever the base returns for a missing attribute.
            get { return GetAttributeValue(cUpdateUnitAttribute); }
            set { SetAttributeValue(cUpdateUnitAttribute, value); }
        }


        #endregion

        #region Methods...

        // This element has no GetOutputParameters override, so whatever the base class reports
        // applies.
        public GenerateDeploymentManifestElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        #endregion

    }
}
