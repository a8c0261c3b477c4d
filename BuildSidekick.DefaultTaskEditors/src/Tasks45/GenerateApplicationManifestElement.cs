/*
 * Wraps one GenerateApplicationManifest task element of a project file so a property grid can edit
 * it; the Associate attribute ties the class to that task name under the Framework45 runtime. Each
 * property reads and writes the same-named XML attribute through the base class's
 * GetAttributeValue and SetAttributeValue, so the XML node is the only state and there is no call
 * order to respect. Category, Editor and TypeConverter attributes decide how each value is shown
 * and picked in the grid. ManifestType and Platform report a default when their attribute is
 * empty, without writing it. GetOutputParameters names OutputManifest as the single output
 * parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	/// <summary>
	/// The object model wrapper for a 'GenerateApplicationManifest' task element
	/// </summary>
	[Associate(RuntimeVersion.Framework45, "GenerateApplicationManifest", "Microsoft.Build.Tasks.GenerateApplicationManifest")]
    [Help("a494102b-0cb2-4755-8e2a-d2c0f39fac1d")]
    public class GenerateApplicationManifestElement : TaskElement
	{
		#region Local data members
		// Attribute name 'AssemblyName'
		private const string cAssemblyNameAttribute = "AssemblyName";
		// Attribute name 'AssemblyVersion'
		private const string cAssemblyVersionAttribute = "AssemblyVersion";
		// Attribute name 'ClrVersion'
		private const string cClrVersionAttribute = "ClrVersion";
		// Attribute name 'ConfigFile'
		private const string cConfigFileAttribute = "ConfigFile";
		// Attribute name 'Dependencies'
		private const string cDependenciesAttribute = "Dependencies";
		// Attribute name 'Description'
		private const string cDescriptionAttribute = "Description";
		// Attribute name 'EntryPoint'
		private const string cEntryPointAttribute = "EntryPoint";
		// Attribute name 'Files'
		private const string cFilesAttribute = "Files";
		// Attribute name 'IconFile'
		private const string cIconFileAttribute = "IconFile";
		// Attribute name 'InputManifest'
		private const string cInputManifestAttribute = "InputManifest";
		// Attribute name 'IsolatedComReferences'
		private const string cIsolatedComReferencesAttribute = "IsolatedComReferences";
		// Attribute name 'ManifestType'
		private const string cManifestTypeAttribute = "ManifestType";
		// Attribute name 'MaxTargetPath'
		private const string cMaxTargetPathAttribute = "MaxTargetPath";
		// Attribute name 'OSVersion'
		private const string cOSVersionAttribute = "OSVersion";
		// Attribute name 'OutputManifest'
		private const string cOutputManifestAttribute = "OutputManifest";
		// Attribute name 'Platform'
		private const string cPlatformAttribute = "Platform";
		// Attribute name 'TargetCulture'
		private const string cTargetCultureAttribute = "TargetCulture";
		// Attribute name 'TrustInfoFile'
		private const string cTrustInfoFileAttribute = "TrustInfoFile";
		// Attribute name 'HostInBrowser'
		private const string cHostInBrowserAttribute = "HostInBrowser";
		// Attribute name 'Product'
		private const string cProductAttribute = "Product";
		// Attribute name 'Publisher'
		private const string cPublisherAttribute = "Publisher";
		// Attribute name 'SupportUrl'
		private const string cSupportUrlAttribute = "SupportUrl";
		// Attribute name 'TargetFrameworkVersion'
		private const string cTargetFrameworkVersionAttribute = "TargetFrameworkVersion";
		// Attribute name 'UseApplicationTrust'
		private const string cUseApplicationTrustAttribute = "UseApplicationTrust";
		// Attribute name 'TargetFrameworkProfile'
		private const string cTargetFrameworkProfile = "TargetFrameworkProfile";
		// Attribute name 'TargetFrameworkMoniker'
		private const string cTargetFrameworkMoniker = "TargetFrameworkMoniker";
		// Attribute name 'ErrorReportUrl'
		private const string cErrorReportUrl = "ErrorReportUrl";
		// Attribute name 'FileAssociations'
		private const string cFileAssociations = "FileAssociations";
		// Attribute name 'RequiresMinimumFramework35SP1'
		private const string cRequiresMinimumFramework35SP1 = "RequiresMinimumFramework35SP1";
		// Attribute name 'SuiteName'
		private const string cSuiteName = "SuiteName";
		// Attribute name 'TargetFrameworkSubset'
		private const string cTargetFrameworkSubset = "TargetFrameworkSubset";
		#endregion

        #region Public properties
        /// <summary>
        /// Plain pass-through: the setter stores whatever text it is given, with no URL check, and
        /// the getter returns the attribute as stored.
        /// </summary>
        [Category("Input Parameters")]
        public string ErrorReportUrl
        {
          get { return GetAttributeValue(cErrorReportUrl); }
          set { SetAttributeValue(cErrorReportUrl, value); }
        }
        [Category("Input Parameters")]
        public string FileAssociations
        {
          get { return GetAttributeValue(cFileAssociations); }
          set { SetAttributeValue(cFileAssociations, value); }
        }
        /// <summary>
        /// The value stays a string in the XML; the Boolean converter attribute affects only how
        /// the grid converts it, while the setter stores any text unchanged.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string RequiresMinimumFramework35SP1
        {
          get { return GetAttributeValue(cRequiresMinimumFramework35SP1); }
          set { SetAttributeValue(cRequiresMinimumFramework35SP1, value); }
        }
        [Category("Input Parameters")]
        public string SuiteName
        {
          get { return GetAttributeValue(cSuiteName); }
          set { SetAttributeValue(cSuiteName, value); }
        }
        /// <summary>
        /// The three target framework properties below are plain strings with no default
        /// substituted, unlike ManifestType and Platform further down.
        /// </summary>
        [Category("Input Parameters")]
        public string TargetFrameworkSubset
        {
          get { return GetAttributeValue(cTargetFrameworkSubset); }
          set { SetAttributeValue(cTargetFrameworkSubset, value); }
        }
        [Category("Input Parameters")]
        public string TargetFrameworkProfile
        {
          get { return GetAttributeValue(cTargetFrameworkProfile); }
          set { SetAttributeValue(cTargetFrameworkProfile, value); }
        }
        [Category("Input Parameters")]
        public string TargetFrameworkMoniker
        {
          get { return GetAttributeValue(cTargetFrameworkMoniker); }
          set { SetAttributeValue(cTargetFrameworkMoniker, value); }
        }
        /// <summary>
        /// Boolean-style flag held as text, handled the same way as RequiresMinimumFramework35SP1.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string HostInBrowser
        {
          get { return GetAttributeValue(cHostInBrowserAttribute); }
          set { SetAttributeValue(cHostInBrowserAttribute, value); }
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
          get { return GetAttributeValue(cSupportUrlAttribute); }
          set { SetAttributeValue(cSupportUrlAttribute, value); }
        }
        /// <summary>
        /// No default is supplied here: an absent or empty attribute is returned exactly as
        /// GetAttributeValue gives it.
        /// </summary>
        [Category("Input Parameters")]
        public string TargetFrameworkVersion
        {
          get { return GetAttributeValue(cTargetFrameworkVersionAttribute); }
          set { SetAttributeValue(cTargetFrameworkVersionAttribute, value); }
        }
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseApplicationTrust
        {
          get { return GetAttributeValue(cUseApplicationTrustAttribute); }
          set { SetAttributeValue(cUseApplicationTrustAttribute, value); }
        }
        /// <summary>
        /// Visual Studio name of the application
        /// </summary>
        [Category("Input Parameters")]
        public string AssemblyName
        {
          get { return GetAttributeValue(cAssemblyNameAttribute); }
          set { SetAttributeValue(cAssemblyNameAttribute, value); }
        }
        /// <summary>
        /// Stored as free text; nothing here parses or checks the version format.
        /// </summary>
        [Category("Input Parameters")]
        public string AssemblyVersion
        {
          get { return GetAttributeValue(cAssemblyVersionAttribute); }
          set { SetAttributeValue(cAssemblyVersionAttribute, value); }
        }
        /// <summary>
        /// CLR version that will be embedded into the manifest
        /// </summary>
        [Category("Input Parameters")]
        public string ClrVersion
        {
          get { return GetAttributeValue(cClrVersionAttribute); }
          set { SetAttributeValue(cClrVersionAttribute, value); }
        }
        /// <summary>
        /// Location of the config file to use
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string ConfigFile
        {
          // ConfigFile uses the single-file editor, so the grid offers one path; the chosen path
          // is stored as the attribute text.
          get { return GetAttributeValue(cConfigFileAttribute); }
          set { SetAttributeValue(cConfigFileAttribute, value); }
        }
        /// <summary>
        /// List of files that the end application needs to be deployed
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string Dependencies
        {
          // Dependencies uses the multi-file editor, but the result is still kept as one attribute
          // string rather than a list.
          get { return GetAttributeValue(cDependenciesAttribute); }
          set { SetAttributeValue(cDependenciesAttribute, value); }
        }
        /// <summary>
        /// Application description, used for creating Start menu links and browsers
        /// </summary>
        [Category("Input Parameters")]
        public string Description
        {
          get { return GetAttributeValue(cDescriptionAttribute); }
          set { SetAttributeValue(cDescriptionAttribute, value); }
        }
        /// <summary>
        /// The entry point of the application (executable)
        /// </summary>
        [Category("Input Parameters")]
        public string EntryPoint
        {
          get { return GetAttributeValue(cEntryPointAttribute); }
          set { SetAttributeValue(cEntryPointAttribute, value); }
        }
        /// <summary>
        /// Supporting files that need to be deployed for the application
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string Files
        {
          get { return GetAttributeValue(cFilesAttribute); }
          set { SetAttributeValue(cFilesAttribute, value); }
        }
        /// <summary>
        /// Icon to use for the end application
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string IconFile
        {
          get { return GetAttributeValue(cIconFileAttribute); }
          set { SetAttributeValue(cIconFileAttribute, value); }
        }
        /// <summary>
        /// Like ConfigFile, IconFile and TrustInfoFile, this uses the single-file editor; only the
        /// text it produces is stored.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string InputManifest
        {
          get { return GetAttributeValue(cInputManifestAttribute); }
          set { SetAttributeValue(cInputManifestAttribute, value); }
        }
        [Category("Input Parameters")]
        public string IsolatedComReferences
        {
          get { return GetAttributeValue(cIsolatedComReferencesAttribute); }
          set { SetAttributeValue(cIsolatedComReferencesAttribute, value); }
        }
        /// <summary>
        /// The manifest type converter shapes the grid's choices, but the getter and setter below
        /// work only on strings.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickManifestTypeConverter))]
        public string ManifestType
        {
          get 
          {
            // The raw attribute text is read first so that a missing value can be told apart from
            // one that is present.
            string returnValue = GetAttributeValue(cManifestTypeAttribute);
            // A null or empty attribute reads as the name of Manifest.ClickOnce; any non-empty
            // text, such as a value already in the file, is returned unchanged.
            if (String.IsNullOrEmpty(returnValue)) { return Manifest.ClickOnce.ToString(); }
            else { return returnValue; }
          }
          set
          { 
            // The setter stores the value without normalising it, so setting an empty string makes
            // the getter report the ClickOnce default again; reading the default never writes it
            // to the XML.
            SetAttributeValue(cManifestTypeAttribute, value);
          }
        }
        [Category("Input Parameters")]
        public string MaxTargetPath
        {
          get { return GetAttributeValue(cMaxTargetPathAttribute); }
          set { SetAttributeValue(cMaxTargetPathAttribute, value); }
        }
        [Category("Input Parameters")]
        public string OSVersion
        {
          get { return GetAttributeValue(cOSVersionAttribute); }
          set { SetAttributeValue(cOSVersionAttribute, value); }
        }
        /// <summary>
        /// OutputManifest carries the Output attribute yet keeps a setter and sits in the Input
        /// Parameters category; it is the one name GetOutputParameters returns.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string OutputManifest
        {
          get { return GetAttributeValue(cOutputManifestAttribute); }
          set { SetAttributeValue(cOutputManifestAttribute, value); }
        }
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
        public string Platform
        {
          get
          {
            // Same pattern as ManifestType: read the raw attribute, then fall back only when it is
            // null or empty.
            string returnValue = GetAttributeValue(cPlatformAttribute);
            // With no Platform attribute, or Platform set to an empty string, the grid shows the
            // name of PlatformType.AnyCPU; a non-empty stored value always wins.
            if (String.IsNullOrEmpty(returnValue)) { return PlatformType.AnyCPU.ToString(); }
            else { return returnValue; }
          }
          // Writes the text as given; the AnyCPU default shown by the getter is never stored
          // unless a caller sets it explicitly.
          set { SetAttributeValue(cPlatformAttribute, value); }
        }
        [Category("Input Parameters")]
        public string TargetCulture
        {
          get { return GetAttributeValue(cTargetCultureAttribute); }
          set { SetAttributeValue(cTargetCultureAttribute, value); }
        }
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string TrustInfoFile
        {
          get { return GetAttributeValue(cTrustInfoFileAttribute); }
          set { SetAttributeValue(cTrustInfoFileAttribute, value); }
        }
        #endregion
        /// <summary>
		/// Override used to explicitly define certain output parameters that can accept item groups
		/// </summary>
		/// <returns>A <see cref="Hashtable"/> containing parameter names for keys, and a Boolean indicating whether they 
		/// are collectibles for values</returns>
        public override Hashtable GetOutputParameters()
        {
            // A new table is built on each call, so a caller that changes the returned table does
            // not affect what later calls return.
            Hashtable returnValue = new Hashtable();
            // The key must match the attribute constant used by the OutputManifest property; the
            // false value marks it as not collectible, per the method's return contract. One Add
            // into an empty table cannot raise the duplicate key exception that Hashtable.Add
            // throws.
            returnValue.Add(cOutputManifestAttribute, false);
            return returnValue;
        }
		/// <summary>
		/// Standard constructor, takes parent and node
		/// </summary>
        public GenerateApplicationManifestElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
          : base(parent, node, comments)
        { }
    }
}
