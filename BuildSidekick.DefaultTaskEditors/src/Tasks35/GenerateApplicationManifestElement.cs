/*
 * Exposes the attributes of a GenerateApplicationManifest task element as string properties, each
 * reading and writing the XML attribute named by its paired constant through the base helpers. The
 * class attributes bind it to the task's short and fully qualified names for Framework35 and
 * attach a help identifier. Grid behaviour comes from property attributes: single-file and
 * multi-file pickers, boolean converters, dedicated converters for ManifestType and Platform, and
 * an Output marker on OutputManifest, the only name GetOutputParameters reports. ManifestType and
 * Platform differ from the rest by substituting a default when their stored value is null or
 * empty.
 */
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Xml;
using System.Drawing.Design;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.ProjectDOM;



namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    [Help("a494102b-0cb2-4755-8e2a-d2c0f39fac1d")]
    [Associate(RuntimeVersion.Framework35, "GenerateApplicationManifest", "Microsoft.Build.Tasks.GenerateApplicationManifest")]
    public class GenerateApplicationManifestElement : TaskElement
    {
        /// <summary>
        /// HostInBrowser and UseApplicationTrust are stored as strings; the boolean converter only
        /// shapes how the grid shows and accepts them.
        /// </summary>
        private const string cHostInBrowserAttribute = "HostInBrowser";
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string HostInBrowser
        {
            get { return GetAttributeValue(cHostInBrowserAttribute); }
            set { SetAttributeValue(cHostInBrowserAttribute, value); }
        }
        /// <summary>
        /// Product, Publisher, SupportUrl and TargetFrameworkVersion are plain text with no editor,
        /// converter or description, so the grid accepts any string.
        /// </summary>
        private const string cProductAttribute = "Product";
        [Category("Input Parameters")]
        public string Product
        {
            get { return GetAttributeValue(cProductAttribute); }
            set { SetAttributeValue(cProductAttribute, value); }
        }
        private const string cPublisherAttribute = "Publisher";
        [Category("Input Parameters")]
        public string Publisher
        {
            get { return GetAttributeValue(cPublisherAttribute); }
            set { SetAttributeValue(cPublisherAttribute, value); }
        }
        private const string cSupportUrlAttribute = "SupportUrl";
        [Category("Input Parameters")]
        public string SupportUrl
        {
            get { return GetAttributeValue(cSupportUrlAttribute); }
            set { SetAttributeValue(cSupportUrlAttribute, value); }
        }
        private const string cTargetFrameworkVersionAttribute = "TargetFrameworkVersion";
        [Category("Input Parameters")]
        public string TargetFrameworkVersion
        {
            get { return GetAttributeValue(cTargetFrameworkVersionAttribute); }
            set { SetAttributeValue(cTargetFrameworkVersionAttribute, value); }
        }
        private const string cUseApplicationTrustAttribute = "UseApplicationTrust";
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string UseApplicationTrust
        {
            get { return GetAttributeValue(cUseApplicationTrustAttribute); }
            set { SetAttributeValue(cUseApplicationTrustAttribute, value); }
        }
        /// <summary>
        /// No property in this class is marked Required, so none of these inputs, AssemblyName
        /// included, is flagged as mandatory.
        /// </summary>
        private const string cAssemblyNameAttribute = "AssemblyName";
        [Category("Input Parameters")]
        public string AssemblyName
        {
            get { return GetAttributeValue(cAssemblyNameAttribute); }
            set { SetAttributeValue(cAssemblyNameAttribute, value); }
        }
        private const string cAssemblyVersionAttribute = "AssemblyVersion";
        [Category("Input Parameters")]
        public string AssemblyVersion
        {
            get { return GetAttributeValue(cAssemblyVersionAttribute); }
            set { SetAttributeValue(cAssemblyVersionAttribute, value); }
        }
        private const string cClrVersionAttribute = "ClrVersion";
        [Category("Input Parameters")]
        public string ClrVersion
        {
            get { return GetAttributeValue(cClrVersionAttribute); }
            set { SetAttributeValue(cClrVersionAttribute, value); }
        }
        /// <summary>
        /// ConfigFile uses the single-file picker, while Dependencies and Files below use the
        /// multi-file picker for lists of paths.
        /// </summary>
        private const string cConfigFileAttribute = "ConfigFile";
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string ConfigFile
        {
            get { return GetAttributeValue(cConfigFileAttribute); }
            set { SetAttributeValue(cConfigFileAttribute, value); }
        }
        private const string cDependenciesAttribute = "Dependencies";
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string Dependencies
        {
            get { return GetAttributeValue(cDependenciesAttribute); }
            set { SetAttributeValue(cDependenciesAttribute, value); }
        }
        private const string cDescriptionAttribute = "Description";
        [Category("Input Parameters")]
        public string Description
        {
            get { return GetAttributeValue(cDescriptionAttribute); }
            set { SetAttributeValue(cDescriptionAttribute, value); }
        }
        private const string cEntryPointAttribute = "EntryPoint";
        [Category("Input Parameters")]
        public string EntryPoint
        {
            get { return GetAttributeValue(cEntryPointAttribute); }
            set { SetAttributeValue(cEntryPointAttribute, value); }
        }
        private const string cFilesAttribute = "Files";
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string Files
        {
            get { return GetAttributeValue(cFilesAttribute); }
            set { SetAttributeValue(cFilesAttribute, value); }
        }
        /// <summary>
        /// IconFile, InputManifest and TrustInfoFile likewise take one file each through the
        /// single-file picker.
        /// </summary>
        private const string cIconFileAttribute = "IconFile";
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string IconFile
        {
            get { return GetAttributeValue(cIconFileAttribute); }
            set { SetAttributeValue(cIconFileAttribute, value); }
        }
        private const string cInputManifestAttribute = "InputManifest";
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string InputManifest
        {
            get { return GetAttributeValue(cInputManifestAttribute); }
            set { SetAttributeValue(cInputManifestAttribute, value); }
        }
        /// <summary>
        /// IsolatedComReferences gets no picker, so its value is entered as text.
        /// </summary>
        private const string cIsolatedComReferencesAttribute = "IsolatedComReferences";
        [Category("Input Parameters")]
        public string IsolatedComReferences
        {
            get { return GetAttributeValue(cIsolatedComReferencesAttribute); }
            set { SetAttributeValue(cIsolatedComReferencesAttribute, value); }
        }
        /// <summary>
        /// The dedicated manifest type converter governs how the grid offers and accepts values;
        /// the stored attribute stays a string.
        /// </summary>
        private const string cManifestTypeAttribute = "ManifestType";
        [TypeConverter(typeof(BuildSidekickManifestTypeConverter))]
        [Category("Input Parameters")]
        public string ManifestType
        {
            get
            {
                // When GetAttributeValue yields null or an empty string, the getter returns
                // Manifest.ClickOnce.ToString() instead. It never writes that default back, so the
                // XML keeps no such value until the setter runs.
                string lvalue = GetAttributeValue(cManifestTypeAttribute);
                if (string.IsNullOrEmpty(lvalue))
                    return Manifest.ClickOnce.ToString();
                else
                    return lvalue;
            }
            set { SetAttributeValue(cManifestTypeAttribute, value); }
        }
        /// <summary>
        /// MaxTargetPath and OSVersion are free text; nothing in this class checks that
        /// MaxTargetPath parses as a number.
        /// </summary>
        private const string cMaxTargetPathAttribute = "MaxTargetPath";
        [Category("Input Parameters")]
        public string MaxTargetPath
        {
            get { return GetAttributeValue(cMaxTargetPathAttribute); }
            set { SetAttributeValue(cMaxTargetPathAttribute, value); }
        }
        private const string cOSVersionAttribute = "OSVersion";
        [Category("Input Parameters")]
        public string OSVersion
        {
            get { return GetAttributeValue(cOSVersionAttribute); }
            set { SetAttributeValue(cOSVersionAttribute, value); }
        }
        /// <summary>
        /// OutputManifest is the one property marked Output, and it keeps a setter so the value can
        /// also be edited in the grid.
        /// </summary>
        private const string cOutputManifestAttribute = "OutputManifest";
        [Output]
        [Category("Input Parameters")]
        public string OutputManifest
        {
            get { return GetAttributeValue(cOutputManifestAttribute); }
            set { SetAttributeValue(cOutputManifestAttribute, value); }
        }
        private const string cPlatformAttribute = "Platform";
        [TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
        [Category("Input Parameters")]
        public string Platform
        {
            get
            {
                // Uses the same defaulting as ManifestType: a null or empty stored value reads as
                // PlatformType.AnyCPU.ToString(), while the XML itself is left unchanged.
                string lvalue = GetAttributeValue(cPlatformAttribute);
                if (string.IsNullOrEmpty(lvalue))
                    return PlatformType.AnyCPU.ToString();
                else
                    return lvalue;
            }
            set { SetAttributeValue(cPlatformAttribute, value); }
        }
        /// <summary>
        /// TargetCulture is plain text with no list or converter attached.
        /// </summary>
        private const string cTargetCultureAttribute = "TargetCulture";
        [Category("Input Parameters")]
        public string TargetCulture
        {
            get { return GetAttributeValue(cTargetCultureAttribute); }
            set { SetAttributeValue(cTargetCultureAttribute, value); }
        }
        private const string cTrustInfoFileAttribute = "TrustInfoFile";
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string TrustInfoFile
        {
            get { return GetAttributeValue(cTrustInfoFileAttribute); }
            set { SetAttributeValue(cTrustInfoFileAttribute, value); }
        }

        /// <summary>
        /// The constructor only forwards its arguments to the base; the ManifestType and Platform
        /// defaults live in their getters, not here.
        /// </summary>
        public GenerateApplicationManifestElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        { 
        }

        /// <summary>
        /// Returns a new table holding OutputManifest as its only key, mapped to false; a new
        /// property marked Output would need its constant added here as well, since nothing links
        /// the two automatically.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable lhash = new Hashtable();
            lhash.Add(cOutputManifestAttribute, false);
            return lhash;
        }


    }


}
