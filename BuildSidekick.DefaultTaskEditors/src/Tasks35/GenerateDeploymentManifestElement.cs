/*
 * Exposes each attribute of a GenerateDeploymentManifest task node as a string property for a
 * property grid. Every property is tied to one attribute-name constant: its getter reads the text
 * through the base GetAttributeValue and its setter writes through SetAttributeValue. The class
 * keeps no copy of the values, so the XML node held by the base element is the only shared state.
 * Converter and editor attributes change only how the grid offers a value; what is stored is
 * always a string. Platform and UpdateMode show a default when their attribute is empty, and the
 * constructor hands everything else to the base.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    /// <summary>
    /// Binds this editor to the GenerateDeploymentManifest task under both its short and fully
    /// qualified names. This editor reports no output parameters and defines no extra attribute
    /// check.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework35, new string[] { "GenerateDeploymentManifest", "Microsoft.Build.Tasks.GenerateDeploymentManifest" })]
    [HelpAttribute("0734ebda-734d-49c4-9642-8d9d919d45fd")]
    public class GenerateDeploymentManifestElement : TaskElement
    {
        // Each constant is the exact attribute name on the task node. A misspelled constant would
        // make its property read and write a differently named attribute.
        private const string cAssemblyNameAttribute = "AssemblyName";
        private const string cAssemblyVersionAttribute = "AssemblyVersion";
        private const string cDeploymentUrlAttribute = "DeploymentUrl";
        private const string cDescriptionAttribute = "Description";
        private const string cDisallowUrlActivationAttribute = "DisallowUrlActivation";
        private const string cEntryPointAttribute = "EntryPoint";
        private const string cInputManifestAttribute = "InputManifest";
        private const string cInstallAttribute = "Install";
        private const string cMapFileExtensionsAttribute = "MapFileExtensions";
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
        // Most parameters are plain text with no format check, so version numbers, URLs and
        // intervals are written as typed.
        [CategoryAttribute("Input Parameters")]
        public string AssemblyName{
            // Returns whatever the base helper gives for the attribute, with no default put in its
            // place, unlike Platform and UpdateMode further down.
            get
            {
                return GetAttributeValue(cAssemblyNameAttribute);
            }
            // The value goes to the attribute unchanged; nothing in this class checks its format
            // before it is stored.
            set
            {
                SetAttributeValue(cAssemblyNameAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string AssemblyVersion{
            get
            {
                return GetAttributeValue(cAssemblyVersionAttribute);
            }
            set
            {
                SetAttributeValue(cAssemblyVersionAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string DeploymentUrl{
            get
            {
                return GetAttributeValue(cDeploymentUrlAttribute);
            }
            set
            {
                SetAttributeValue(cDeploymentUrlAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string Description{
            get
            {
                return GetAttributeValue(cDescriptionAttribute);
            }
            set
            {
                SetAttributeValue(cDescriptionAttribute, value);
            }
        }
        // The boolean converter offers true and false in the grid, but the property type is
        // string, so any text entered can still be stored.
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string DisallowUrlActivation{
            get
            {
                return GetAttributeValue(cDisallowUrlActivationAttribute);
            }
            set
            {
                SetAttributeValue(cDisallowUrlActivationAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string EntryPoint{
            get
            {
                return GetAttributeValue(cEntryPointAttribute);
            }
            set
            {
                SetAttributeValue(cEntryPointAttribute, value);
            }
        }
        // Uses the single-file picker, so only one path is chosen into the attribute rather than a
        // list.
        [CategoryAttribute("Input Parameters")]
        [EditorAttribute(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string InputManifest{
            get
            {
                return GetAttributeValue(cInputManifestAttribute);
            }
            set
            {
                SetAttributeValue(cInputManifestAttribute, value);
            }
        }
        // Same pattern as DisallowUrlActivation: boolean choices in the grid, plain text in the
        // file.
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string Install{
            get
            {
                return GetAttributeValue(cInstallAttribute);
            }
            set
            {
                SetAttributeValue(cInstallAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string MapFileExtensions{
            get
            {
                return GetAttributeValue(cMapFileExtensionsAttribute);
            }
            set
            {
                SetAttributeValue(cMapFileExtensionsAttribute, value);
            }
        }
        // No numeric converter is attached, so a non-numeric entry is stored without complaint
        // here.
        [CategoryAttribute("Input Parameters")]
        public string MaxTargetPath{
            get
            {
                return GetAttributeValue(cMaxTargetPathAttribute);
            }
            set
            {
                SetAttributeValue(cMaxTargetPathAttribute, value);
            }
        }
        // Kept as free text; no version parsing happens in the getter or setter.
        [CategoryAttribute("Input Parameters")]
        public string MinimumRequiredVersion{
            get
            {
                return GetAttributeValue(cMinimumRequiredVersionAttribute);
            }
            set
            {
                SetAttributeValue(cMinimumRequiredVersionAttribute, value);
            }
        }
        // Unlike InputManifest there is no file picker, and the property is not marked as an
        // output, so the path has to be typed.
        [CategoryAttribute("Input Parameters")]
        public string OutputManifest{
            get
            {
                return GetAttributeValue(cOutputManifestAttribute);
            }
            set
            {
                SetAttributeValue(cOutputManifestAttribute, value);
            }
        }
        // Platform is edited through a converter that offers platform choices while the stored
        // value stays a string.
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickPlatformTypeConverter))]
        public string Platform{
            get
            {
                // When the attribute is missing or empty the grid shows AnyCPU, but nothing is
                // written back, so the project file stays without the attribute until the user
                // sets one.
                string rv = GetAttributeValue(cPlatformAttribute);
                // IsNullOrEmpty catches both a null and a zero-length value; a value made only of
                // spaces is not empty and is returned as it is.
                if(string.IsNullOrEmpty(rv))
                {
                    // ToString on the enum member yields its name, so an empty Platform attribute
                    // reads as the text AnyCPU.
                    return PlatformType.AnyCPU.ToString();
                }
                return rv;
            }
            // The setter stores exactly what it is given. Because the getter already shows AnyCPU
            // for an empty attribute, reading the property cannot tell a stored AnyCPU from a
            // displayed one.
            set
            {
                SetAttributeValue(cPlatformAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string Product{
            get
            {
                return GetAttributeValue(cProductAttribute);
            }
            set
            {
                SetAttributeValue(cProductAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string Publisher{
            get
            {
                return GetAttributeValue(cPublisherAttribute);
            }
            set
            {
                SetAttributeValue(cPublisherAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string SupportUrl{
            get
            {
                return GetAttributeValue(cSupportUrlAttribute);
            }
            set
            {
                SetAttributeValue(cSupportUrlAttribute, value);
            }
        }
        // Plain text with no culture converter, so culture names are not offered or checked in the
        // grid.
        [CategoryAttribute("Input Parameters")]
        public string TargetCulture{
            get
            {
                return GetAttributeValue(cTargetCultureAttribute);
            }
            set
            {
                SetAttributeValue(cTargetCultureAttribute, value);
            }
        }
        // Another boolean-converter string property; the stored text is not limited to true or
        // false.
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string TrustUrlParameters{
            get
            {
                return GetAttributeValue(cTrustUrlParametersAttribute);
            }
            set
            {
                SetAttributeValue(cTrustUrlParametersAttribute, value);
            }
        }
        // Boolean choices are offered, but the setter writes whatever string the grid passes.
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string UpdateEnabled{
            get
            {
                return GetAttributeValue(cUpdateEnabledAttribute);
            }
            set
            {
                SetAttributeValue(cUpdateEnabledAttribute, value);
            }
        }
        // UpdateInterval is free text; it pairs with UpdateUnit, which supplies the unit through
        // its own converter.
        [CategoryAttribute("Input Parameters")]
        public string UpdateInterval{
            get
            {
                return GetAttributeValue(cUpdateIntervalAttribute);
            }
            set
            {
                SetAttributeValue(cUpdateIntervalAttribute, value);
            }
        }
        // UpdateMode offers its choices through a dedicated converter.
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickUpdateModeConverter))]
        public string UpdateMode{
            get
            {
                // A missing or empty attribute displays as Background without being written to the
                // file, so the shown value can differ from what the project contains.
                string rv = GetAttributeValue(cUpdateModeAttribute);
                // Uses the same empty test as Platform, so null and zero-length values both
                // produce the default while whitespace does not.
                if(string.IsNullOrEmpty(rv))
                {
                    // The enum type is fully qualified because, inside this class, the bare name
                    // UpdateMode binds to this string property, and a string has no Background
                    // member. Its ToString gives the member name Background.
                    return BuildSidekick.DefaultTaskEditors.UpdateMode.Background.ToString();          
                }
                return rv;
            }
            set
            {
                // Writing a value removes the gap between shown and stored text for this
                // attribute, because the stored text then matches what the grid shows.
                SetAttributeValue(cUpdateModeAttribute, value);
            }
        }
        // Unlike Platform and UpdateMode, UpdateUnit has no displayed fallback and shows empty
        // when the attribute is absent.
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickUpdateUnitConverter))]
        public string UpdateUnit{
            get
            {
                return GetAttributeValue(cUpdateUnitAttribute);
            }
            // The unit converter offers choices, but the value is written as given with no check
            // that it matches them.
            set
            {
                SetAttributeValue(cUpdateUnitAttribute, value);
            }
        }
        // Passes the parent, node and comment list straight to the base constructor with no extra
        // setup, so every property depends on the node the base element was given.
        public GenerateDeploymentManifestElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments){
        }
    }
}
