using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    #region === Task ===
    /// <summary>
    /// Binds this editor to the GenerateApplicationManifest task for the 4.0 runtime; the class
    /// name must match the task that MSBuild loads.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, "GenerateApplicationManifest", "Microsoft.Build.Tasks.GenerateApplicationManifest")]
    [Help("a494102b-0cb2-4755-8e2a-d2c0f39fac1d")]
    public class GenerateApplicationManifestElement : TaskElement
    {
        #region === internal variables and constants ===
        // This class makes the following assumptions:
        //   * Attribute names are the same as public PropertyNames
        //   * Attribute names are correctly capitalized
        //   * Each attribute has an associated public property sharing the attribute name
        // Since MSBuild is case insensitive, these assumptions don't have to hold true for the Task to function properly.
        // However, BuildSidekick doesn't know that, so it's up to the you (Task-creator) to ensure that these assumptions hold true.


        // Attribute names
        private const string cAssemblyNameAttribute = "AssemblyName";
        /// <summary>
        /// Every constant must equal the name of the property that uses it, because the designer
        /// pairs them by name.
        /// </summary>
        private const string cAssemblyVersionAttribute = "AssemblyVersion";
        private const string cClrVersionAttribute = "ClrVersion";
        private const string cConfigFileAttribute = "ConfigFile";
        private const string cDependenciesAttribute = "Dependencies";
        private const string cDescriptionAttribute = "Description";
        private const string cEntryPointAttribute = "EntryPoint";
        private const string cFilesAttribute = "Files";
        private const string cIconFileAttribute = "IconFile";
        private const string cInputManifestAttribute = "InputManifest";
        private const string cIsolatedComReferencesAttribute = "IsolatedComReferences";
        private const string cManifestTypeAttribute = "ManifestType";
        private const string cMaxTargetPathAttribute = "MaxTargetPath";
        private const string cOSVersionAttribute = "OSVersion";
        private const string cOutputManifestAttribute = "OutputManifest";
        private const string cPlatformAttribute = "Platform";
        private const string cTargetCultureAttribute = "TargetCulture";
        private const string cTrustInfoFileAttribute = "TrustInfoFile";
        private const string cHostInBrowserAttribute = "HostInBrowser";
        private const string cProductAttribute = "Product";
        private const string cPublisherAttribute = "Publisher";
        private const string cSupportUrlAttribute = "SupportUrl";
        private const string cTargetFrameworkVersionAttribute = "TargetFrameworkVersion";
        private const string cUseApplicationTrustAttribute = "UseApplicationTrust";
        /// <summary>
        /// These last constants have no "Attribute" suffix but follow the same rule as the others.
        /// </summary>
        private const string cTargetFrameworkProfile = "TargetFrameworkProfile";
        private const string cTargetFrameworkMoniker = "TargetFrameworkMoniker";
        private const string cErrorReportUrl = "ErrorReportUrl";
        private const string cFileAssociations = "FileAssociations";
        private const string cRequiresMinimumFramework35SP1 = "RequiresMinimumFramework35SP1";
        private const string cSuiteName = "SuiteName";
        private const string cTargetFrameworkSubset = "TargetFrameworkSubset";
        #endregion

        #region === Attribute Accessors ===
        [Category("Input Parameters")]
        public string ErrorReportUrl
        {
            // Like the other text values, this is stored exactly as entered, with no check that it
            // is a valid URL.
            get { return this.GetAttributeValue(cErrorReportUrl); }
            set { this.SetAttributeValue(cErrorReportUrl, value); }
        }

        [Category("Input Parameters")]
        public string FileAssociations
        {
            get { return this.GetAttributeValue(cFileAssociations); }
            set { this.SetAttributeValue(cFileAssociations, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string RequiresMinimumFramework35SP1
        {
            // The boolean converter restricts what the grid offers, not what is stored in the
            // attribute.
            get { return this.GetAttributeValue(cRequiresMinimumFramework35SP1); }
            set { this.SetAttributeValue(cRequiresMinimumFramework35SP1, value); }
        }

        [Category("Input Parameters")]
        public string SuiteName
        {
            get { return this.GetAttributeValue(cSuiteName); }
            set { this.SetAttributeValue(cSuiteName, value); }
        }

        [Category("Input Parameters")]
        public string TargetFrameworkSubset
        {
            // This value is passed through unchanged; nothing here checks it against
            // TargetFrameworkVersion or TargetFrameworkMoniker.
            get { return this.GetAttributeValue(cTargetFrameworkSubset); }
            set { this.SetAttributeValue(cTargetFrameworkSubset, value); }
        }

        [Category("Input Parameters")]
        public string TargetFrameworkProfile
        {
            get { return this.GetAttributeValue(cTargetFrameworkProfile); }
            set { this.SetAttributeValue(cTargetFrameworkProfile, value); }
        }

        [Category("Input Parameters")]
        public string TargetFrameworkMoniker
        {
            get { return this.GetAttributeValue(cTargetFrameworkMoniker); }
            set { this.SetAttributeValue(cTargetFrameworkMoniker, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string HostInBrowser
        {
            // The value is stored as the raw attribute text, so a property reference stays in
            // place.
            get { return this.GetAttributeValue(cHostInBrowserAttribute); }
            set { this.SetAttributeValue(cHostInBrowserAttribute, value); }
        }

        [Category("Input Parameters")]
        public string Product
        {
            get { return this.GetAttributeValue(cProductAttribute); }
            set { this.SetAttributeValue(cProductAttribute, value); }
        }

        [Category("Input Parameters")]
        public string Publisher
        {
            get { return this.GetAttributeValue(cPublisherAttribute); }
            set { this.SetAttributeValue(cPublisherAttribute, value); }
        }

        [Category("Input Parameters")]
        public string SupportUrl
        {
            get { return this.GetAttributeValue(cSupportUrlAttribute); }
            set { this.SetAttributeValue(cSupportUrlAttribute, value); }
        }

        [Category("Input Parameters")]
        public string TargetFrameworkVersion
        {
            // The version text is not parsed here, so malformed versions are kept as written.
            get { return this.GetAttributeValue(cTargetFrameworkVersionAttribute); }
            set { this.SetAttributeValue(cTargetFrameworkVersionAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseApplicationTrust
        {
            get { return this.GetAttributeValue(cUseApplicationTrustAttribute); }
            set { this.SetAttributeValue(cUseApplicationTrustAttribute, value); }
        }

        /// <summary>
        /// AssemblyName
        /// </summary>
        [Category("Input Parameters")]
        public string AssemblyName
        {
            get { return this.GetAttributeValue(cAssemblyNameAttribute); }
            set { this.SetAttributeValue(cAssemblyNameAttribute, value); }
        }

        /// <summary>
        /// AssemblyVersion
        /// </summary>
        [Category("Input Parameters")]
        public string AssemblyVersion
        {
            get { return this.GetAttributeValue(cAssemblyVersionAttribute); }
            set { this.SetAttributeValue(cAssemblyVersionAttribute, value); }
        }

        /// <summary>
        /// ClrVersion
        /// </summary>
        [Category("Input Parameters")]
        public string ClrVersion
        {
            get { return this.GetAttributeValue(cClrVersionAttribute); }
            set { this.SetAttributeValue(cClrVersionAttribute, value); }
        }

        /// <summary>
        /// ConfigFile
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ConfigFile
        {
            // The file editor only helps pick a file; the stored path is not checked for
            // existence.
            get { return this.GetAttributeValue(cConfigFileAttribute); }
            set { this.SetAttributeValue(cConfigFileAttribute, value); }
        }

        /// <summary>
        /// Dependencies
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Dependencies
        {
            get { return this.GetAttributeValue(cDependenciesAttribute); }
            set { this.SetAttributeValue(cDependenciesAttribute, value); }
        }

        /// <summary>
        /// Description
        /// </summary>
        [Category("Input Parameters")]
        public string Description
        {
            get { return this.GetAttributeValue(cDescriptionAttribute); }
            set { this.SetAttributeValue(cDescriptionAttribute, value); }
        }

        /// <summary>
        /// EntryPoint
        /// </summary>
        [Category("Input Parameters")]
        public string EntryPoint
        {
            get { return this.GetAttributeValue(cEntryPointAttribute); }
            set { this.SetAttributeValue(cEntryPointAttribute, value); }
        }

        /// <summary>
        /// Files
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Files
        {
            // This Files is separate from the one in FindUnderPathElement; each class keeps its
            // own private constant.
            get { return this.GetAttributeValue(cFilesAttribute); }
            set { this.SetAttributeValue(cFilesAttribute, value); }
        }

        /// <summary>
        /// IconFile
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string IconFile
        {
            get { return this.GetAttributeValue(cIconFileAttribute); }
            set { this.SetAttributeValue(cIconFileAttribute, value); }
        }

        /// <summary>
        /// InputManifest to start off with
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string InputManifest
        {
            // The chosen path is stored as text and is not opened or validated here.
            get { return this.GetAttributeValue(cInputManifestAttribute); }
            set { this.SetAttributeValue(cInputManifestAttribute, value); }
        }

        /// <summary>
        /// IsolatedComReferences
        /// </summary>
        [Category("Input Parameters")]
        public string IsolatedComReferences
        {
            get { return this.GetAttributeValue(cIsolatedComReferencesAttribute); }
            set { this.SetAttributeValue(cIsolatedComReferencesAttribute, value); }
        }

        /// <summary>
        /// ManifestType
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickManifestTypeConverter))]
        public string ManifestType
        {
            get
            {
                // If the attribute is absent or empty, the grid shows ClickOnce. This is only a
                // displayed default: no attribute is written until the user sets a value.
                string manifesttype = this.GetAttributeValue(cManifestTypeAttribute);
                if (String.IsNullOrEmpty(manifesttype))
                {
                    // The default must be spelled exactly as BuildSidekickManifestTypeConverter
                    // expects, or the grid cannot show it as a known choice.
                    return Manifest.ClickOnce.ToString();
                }
                return manifesttype; 
            }
            // Setting the value writes it as given; an empty value reads back as ClickOnce again.
            set { this.SetAttributeValue(cManifestTypeAttribute, value); }
        }

        /// <summary>
        /// MaxTargetPath
        /// </summary>
        [Category("Input Parameters")]
        public string MaxTargetPath
        {
            // The value is stored as text, so a non-numeric entry is not rejected here.
            get { return this.GetAttributeValue(cMaxTargetPathAttribute); }
            set { this.SetAttributeValue(cMaxTargetPathAttribute, value); }
        }

        /// <summary>
        /// OSVersion
        /// </summary>
        [Category("Input Parameters")]
        public string OSVersion
        {
            get { return this.GetAttributeValue(cOSVersionAttribute); }
            set { this.SetAttributeValue(cOSVersionAttribute, value); }
        }

        /// <summary>
        /// OutputManifest
        /// </summary>
        [Category("Input Parameters")]
        [Output()]
        public string OutputManifest
        {
            // This output keeps a setter, so a path can also be given as input, and it is still
            // listed in GetOutputParameters.
            get { return this.GetAttributeValue(cOutputManifestAttribute); }
            set { this.SetAttributeValue(cOutputManifestAttribute, value); }
        }

        /// <summary>
        /// Platform
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
        public string Platform
        {
            get 
            {
                // If the attribute is absent or empty, the grid shows AnyCPU for display only; the
                // XML is not changed until the user sets a value.
                string platformtype = this.GetAttributeValue(cPlatformAttribute);
                if (String.IsNullOrEmpty(platformtype))
                {
                    // This must match a value that BuildSidekickPlatformTypeConverter offers, or
                    // the default is not shown as one of its choices.
                    return PlatformType.AnyCPU.ToString();
                }
                return platformtype;
            }
            set { this.SetAttributeValue(cPlatformAttribute, value); }
        }

        /// <summary>
        /// TargetCulture
        /// </summary>
        [Category("Input Parameters")]
        public string TargetCulture
        {
            get { return this.GetAttributeValue(cTargetCultureAttribute); }
            set { this.SetAttributeValue(cTargetCultureAttribute, value); }
        }

        /// <summary>
        /// TrustInfoFile
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string TrustInfoFile
        {
            // The trust file path is stored as given; nothing here reads the file.
            get { return this.GetAttributeValue(cTrustInfoFileAttribute); }
            set { this.SetAttributeValue(cTrustInfoFileAttribute, value); }
        }
        #endregion


        #region === constructors ===
        /// <summary>
        /// GenerateApplicationManifestElement Constructor
        /// </summary>
        public GenerateApplicationManifestElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }
        #endregion

        /// <summary>
        /// Get list of "Task Outputs" that are to be stored as variables
        /// </summary>
        /// <returns>Hashtable of output parameter info</returns>
        public override Hashtable GetOutputParameters()
        {
            Hashtable variables = new Hashtable();
            // OutputManifest is the only property marked Output here, so it is the only variable
            // offered; this table must stay in step with the Output attributes.
            variables.Add(cOutputManifestAttribute, false);
            return variables;
        }
    }
    #endregion
}
