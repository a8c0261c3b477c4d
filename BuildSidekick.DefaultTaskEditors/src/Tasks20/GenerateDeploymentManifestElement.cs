/*
 * Maps the MSBuild GenerateDeploymentManifest task on the 2.0 runtime to a property-grid model.
 * Every property is a string that passes straight through GetAttributeValue and SetAttributeValue
 * to the attribute named by its constant, so the grid edits the task's XML node and the class
 * keeps no state. The yes/no options, the platform, the update mode and the update unit use type
 * converters to offer choices. Platform and UpdateMode show a default when their attribute is
 * empty, but they do not write that default.
 */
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
    /// Provides properties for the GenerateDeploymentManifest Task element.
    /// Allows InputManifest to user FileSelectionEditor.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This task is used to generate the deployment manifest.
    /// </para>
    /// </remarks>
    [Associate(RuntimeVersion.Framework20, "GenerateDeploymentManifest", "Microsoft.Build.Tasks.GenerateDeploymentManifest")]
    [Help("0734ebda-734d-49c4-9642-8d9d919d45fd")]
    public class GenerateDeploymentManifestElement : TaskElement
    {
        /// <summary>
        /// These strings are the exact attribute names on the task's XML node; renaming one loses
        /// the link to existing scripts.
        /// </summary>
        private const string cAssemblyNameAttribute = "AssemblyName";
        /// <summary>
        /// Each constant is used by one property's getter and setter. Both must name the same
        /// constant, or the property would read one attribute and write another.
        /// </summary>
        private const string cAssemblyVersionAttribute = "AssemblyVersion";
        private const string cDeploymentUrlAttribute = "DeploymentUrl";
        private const string cDescriptionAttribute = "Description";
        /// <summary>
        /// Used by a string property with the boolean converter, so the attribute keeps its text as
        /// stored and nothing in this class turns it into a bool.
        /// </summary>
        private const string cDisallowUrlActivationAttribute = "DisallowUrlActivation";
        private const string cEntryPointAttribute = "EntryPoint";
        private const string cInputManifestAttribute = "InputManifest";
        private const string cInstallAttribute = "Install";
        private const string cMapFileExtensionsAttribute = "MapFileExtensions";
        private const string cMaxTargetPathAttribute = "MaxTargetPath";
        private const string cMinimumRequiredVersionAttribute = "MinimumRequiredVersion";
        /// <summary>
        /// Its property carries only the category attribute, so the path is typed in as plain text
        /// with no file picker.
        /// </summary>
        private const string cOutputManifestAttribute = "OutputManifest";
        private const string cPlatformAttribute = "Platform";
        private const string cProductAttribute = "Product";
        private const string cPublisherAttribute = "Publisher";
        private const string cSupportUrlAttribute = "SupportUrl";
        private const string cTargetCultureAttribute = "TargetCulture";
        private const string cTrustUrlParametersAttribute = "TrustUrlParameters";
        private const string cUpdateEnabledAttribute = "UpdateEnabled";
        /// <summary>
        /// UpdateInterval, UpdateMode and UpdateUnit are three separate attributes, and the class
        /// does not check that they agree with each other.
        /// </summary>
        private const string cUpdateIntervalAttribute = "UpdateInterval";
        private const string cUpdateModeAttribute = "UpdateMode";
        private const string cUpdateUnitAttribute = "UpdateUnit";

        /// <summary>
        /// Each property passes the raw attribute text straight through, with no validation or
        /// parsing.
        /// </summary>
        [Category("Input Parameters")]
        public string AssemblyName
        {
            // Returns whatever GetAttributeValue gives for a missing attribute. Unlike Platform
            // and UpdateMode, no default is put in its place.
            get
            {
                return GetAttributeValue(cAssemblyNameAttribute);
            }
            // Writes the value as given. Empty text is passed to SetAttributeValue like any other
            // value.
            set
            {
                SetAttributeValue(cAssemblyNameAttribute, value);
            }
        }

        /// <summary>
        /// Free text; no version format is checked before the value is stored.
        /// </summary>
        [Category("Input Parameters")]
        public string AssemblyVersion
        {
            get
            {
                return GetAttributeValue(cAssemblyVersionAttribute);
            }
            set
            {
                SetAttributeValue(cAssemblyVersionAttribute, value);
            }
        }

        /// <summary>
        /// Gets/sets the DeploymentURL attribute
        /// </summary>
        [Category("Input Parameters")]
        public string DeploymentUrl
        {
            // Returns the stored text unchanged, without parsing or checking it as a URL.
            get
            {
                return GetAttributeValue(cDeploymentUrlAttribute);
            }
            set
            {
                SetAttributeValue(cDeploymentUrlAttribute, value);
            }
        }

        /// <summary>
        /// The getter and setter find the attribute through cDescriptionAttribute, not through the
        /// property name, so only the constant decides which attribute is edited.
        /// </summary>
        [Category("Input Parameters")]
        public string Description
        {
            get
            {
                return GetAttributeValue(cDescriptionAttribute);
            }
            set
            {
                SetAttributeValue(cDescriptionAttribute, value);
            }
        }

        /// <summary>
        /// The boolean converter only offers the choices in the grid; any text already in the
        /// attribute is still shown and kept.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string DisallowUrlActivation
        {
            // Because the type is string, a property reference such as $(Name) can be stored as
            // well as True or False, and it is returned exactly as written.
            get
            {
                return GetAttributeValue(cDisallowUrlActivationAttribute);
            }
            set
            {
                SetAttributeValue(cDisallowUrlActivationAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string EntryPoint
        {
            get
            {
                return GetAttributeValue(cEntryPointAttribute);
            }
            set
            {
                SetAttributeValue(cEntryPointAttribute, value);
            }
        }

        /// <summary>
        /// The single-file picker is used here. The path it returns goes through the setter just
        /// like typed text.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string InputManifest
        {
            get
            {
                return GetAttributeValue(cInputManifestAttribute);
            }
            set
            {
                SetAttributeValue(cInputManifestAttribute, value);
            }
        }

        /// <summary>
        /// A yes/no option shown through the boolean converter. The stored attribute text is
        /// whatever the grid last set.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Install
        {
            get
            {
                return GetAttributeValue(cInstallAttribute);
            }
            set
            {
                SetAttributeValue(cInstallAttribute, value);
            }
        }

        /// <summary>
        /// Same pattern as Install: the boolean converter drives the grid, and the attribute holds
        /// the text.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string MapFileExtensions
        {
            get
            {
                return GetAttributeValue(cMapFileExtensionsAttribute);
            }
            set
            {
                SetAttributeValue(cMapFileExtensionsAttribute, value);
            }
        }

        /// <summary>
        /// Kept as free text, so a numeric value is not checked here.
        /// </summary>
        [Category("Input Parameters")]
        public string MaxTargetPath
        {
            get
            {
                return GetAttributeValue(cMaxTargetPathAttribute);
            }
            set
            {
                SetAttributeValue(cMaxTargetPathAttribute, value);
            }
        }

        /// <summary>
        /// Stored as free text with no version parsing or comparison against AssemblyVersion.
        /// </summary>
        [Category("Input Parameters")]
        public string MinimumRequiredVersion
        {
            get
            {
                return GetAttributeValue(cMinimumRequiredVersionAttribute);
            }
            set
            {
                SetAttributeValue(cMinimumRequiredVersionAttribute, value);
            }
        }

        /// <summary>
        /// Read and written like any other input attribute. No editor or converter is attached.
        /// </summary>
        [Category("Input Parameters")]
        public string OutputManifest
        {
            get
            {
                return GetAttributeValue(cOutputManifestAttribute);
            }
            set
            {
                SetAttributeValue(cOutputManifestAttribute, value);
            }
        }

        /// <summary>
        /// The converter limits the grid to the allowed platform values.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
        public string Platform
        {
            get
            {
                // An empty or missing attribute is shown as AnyCPU without writing it, so an
                // untouched script keeps no Platform attribute.
                string attValue = GetAttributeValue(cPlatformAttribute);
                // IsNullOrEmpty treats a missing attribute and an empty one alike, so Platform=""
                // shows as AnyCPU. Text of one space is not empty and is returned as stored.
                if (string.IsNullOrEmpty(attValue))
                {
                    return PlatformType.AnyCPU.ToString();
                }
                else
                {
                    // Any non-empty text, even a value the converter does not list, is shown
                    // unchanged.
                    return attValue;
                }
            }
            // Choosing AnyCPU writes it explicitly. After that the attribute exists, even though
            // the grid shows the same value as before.
            set
            {
                SetAttributeValue(cPlatformAttribute, value);
            }
        }

        /// <summary>
        /// Product and Publisher are plain text attributes with no editor or converter.
        /// </summary>
        [Category("Input Parameters")]
        public string Product
        {
            get
            {
                return GetAttributeValue(cProductAttribute);
            }
            set
            {
                SetAttributeValue(cProductAttribute, value);
            }
        }

        [Category("Input Parameters")]
        public string Publisher
        {
            get
            {
                return GetAttributeValue(cPublisherAttribute);
            }
            set
            {
                SetAttributeValue(cPublisherAttribute, value);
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

        [Category("Input Parameters")]
        public string TargetCulture
        {
            get
            {
                return GetAttributeValue(cTargetCultureAttribute);
            }
            set
            {
                SetAttributeValue(cTargetCultureAttribute, value);
            }
        }

        /// <summary>
        /// Another yes/no option backed by the boolean converter; the value is not parsed here.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string TrustUrlParameters
        {
            get
            {
                return GetAttributeValue(cTrustUrlParametersAttribute);
            }
            set
            {
                SetAttributeValue(cTrustUrlParametersAttribute, value);
            }
        }

        /// <summary>
        /// Turning updates on or off does not clear or set UpdateInterval, UpdateMode or
        /// UpdateUnit. Each of them keeps its own attribute.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UpdateEnabled
        {
            get
            {
                return GetAttributeValue(cUpdateEnabledAttribute);
            }
            set
            {
                SetAttributeValue(cUpdateEnabledAttribute, value);
            }
        }

        /// <summary>
        /// Free text with no range check; how it is read depends on UpdateUnit.
        /// </summary>
        [Category("Input Parameters")]
        public string UpdateInterval
        {
            // Returns the text as stored, so a value like "abc" comes back unchanged.
            get
            {
                return GetAttributeValue(cUpdateIntervalAttribute);
            }
            set
            {
                SetAttributeValue(cUpdateIntervalAttribute, value);
            }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickUpdateModeConverter))]
        public string UpdateMode
        {
            get
            {
                // An empty or missing attribute is shown as Background, but the file is only
                // written when the user sets a value.
                string attValue = GetAttributeValue(cUpdateModeAttribute);
                // For example, an attribute of "" shows as Background, while any stored non-empty
                // value is returned as it is.
                if (string.IsNullOrEmpty(attValue))
                {
                    return BuildSidekick.DefaultTaskEditors.UpdateMode.Background.ToString();
                }
                else
                {
                    return attValue;
                }
            }
            // Picking Background writes it into the file, so the attribute then exists even though
            // the displayed value does not change.
            set
            {
                SetAttributeValue(cUpdateModeAttribute, value);
            }
        }

        /// <summary>
        /// Unlike UpdateMode, no default is filled in, so an empty unit is shown as empty.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickUpdateUnitConverter))]
        public string UpdateUnit
        {
            get
            {
                return GetAttributeValue(cUpdateUnitAttribute);
            }
            // Whatever unit the converter supplies is written as given, with no check against
            // UpdateInterval.
            set
            {
                SetAttributeValue(cUpdateUnitAttribute, value);
            }
        }

        /// <summary>
        /// Instantiates a new GenerateDeploymentManifestElement element.
        /// </summary>
        /// <param name="parent">The element's parent.</param>
        /// <param name="node">The element's node</param>
        /// <param name="comments">Any comments that preceed the element. (Can be null)</param>
        /// <returns>A new instance of GenerateDeploymentManifestElement.</returns>
        public GenerateDeploymentManifestElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }
    }
}
