/*
 * Exposes the GenerateApplicationManifest task's attributes as string properties for a property
 * grid. Every property reads and writes its attribute through the inherited accessors, using a
 * private constant as the name. Paths get single-file or multi-file pickers, and two enumerated
 * settings get converters. Those two, ManifestType and Platform, substitute a default text when
 * their attribute is missing or empty, so the grid never shows them blank. OutputManifest is the
 * only name GetOutputParameters reports.
 */
using System.ComponentModel;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using Microsoft.Build.Framework;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;


#pragma warning disable

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    /// <summary>
    /// Associate gives the runtime version, the task name and the full task type name for this
    /// editor.
    /// </summary>
    [Help("a494102b-0cb2-4755-8e2a-d2c0f39fac1d")]
    [Associate(RuntimeVersion.Framework20, "GenerateApplicationManifest", "Microsoft.Build.Tasks.GenerateApplicationManifest")]
    public class GenerateApplicationManifestElement : TaskElement
    {
        #region Attributes
        
        #region AssemblyName

        private const string cAssemblyNameAttribute = "AssemblyName";
        
        /// <summary>
        /// AssemblyName, AssemblyVersion, ClrVersion and similar properties with no editor or
        /// converter store whatever text is typed, with no format check here.
        /// </summary>
        [Category("Input Parameters")]
        public string AssemblyName
        {
            get { return GetAttributeValue(cAssemblyNameAttribute); }
            set { SetAttributeValue(cAssemblyNameAttribute, value); }
        }

        #endregion

        #region AssemblyVersion

        private const string cAssemblyVersionAttribute = "AssemblyVersion";
        
        [Category("Input Parameters")]
        public string AssemblyVersion
        {
            get { return GetAttributeValue(cAssemblyVersionAttribute); }
            set { SetAttributeValue(cAssemblyVersionAttribute, value); }
        }

        #endregion

        #region ClrVersion

        private const string cClrVersionAttribute = "ClrVersion";
        
        [Category("Input Parameters")]
        public string ClrVersion
        {
            get { return GetAttributeValue(cClrVersionAttribute); }
            set { SetAttributeValue(cClrVersionAttribute, value); }
        }

        #endregion

        #region ConfigFile

        private const string cConfigFileAttribute = "ConfigFile";
        
        /// <summary>
        /// ConfigFile, IconFile, InputManifest and TrustInfoFile use the single-file picker.
        /// Dependencies and Files use the multi-file picker. Each result is kept as one string.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ConfigFile
        {
            get { return GetAttributeValue(cConfigFileAttribute); }
            set { SetAttributeValue(cConfigFileAttribute, value); }
        }

        #endregion
        #region Dependencies

        private const string cDependenciesAttribute = "Dependencies";
        
        [Category("Input Parameters")]
        [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Dependencies
        {
            get { return GetAttributeValue(cDependenciesAttribute); }
            set { SetAttributeValue(cDependenciesAttribute, value); }
        }

        #endregion

        #region Description

        private const string cDescriptionAttribute = "Description";
        
        [Category("Input Parameters")]
        public string Description
        {
            get { return GetAttributeValue(cDescriptionAttribute); }
            set { SetAttributeValue(cDescriptionAttribute, value); }
        }

        #endregion
        #region EntryPoint

        private const string cEntryPointAttribute = "EntryPoint";
        
        [Category("Input Parameters")]
        public string EntryPoint
        {
            get { return GetAttributeValue(cEntryPointAttribute); }
            set { SetAttributeValue(cEntryPointAttribute, value); }
        }

        #endregion
        #region Files

        private const string cFilesAttribute = "Files";
        
        [Category("Input Parameters")]
        [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Files
        {
            get { return GetAttributeValue(cFilesAttribute); }
            set { SetAttributeValue(cFilesAttribute, value); }
        }

        #endregion
        #region IconFile

        private const string cIconFileAttribute = "IconFile";
        
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string IconFile
        {
            get { return GetAttributeValue(cIconFileAttribute); }
            set { SetAttributeValue(cIconFileAttribute, value); }
        }

        #endregion
        #region InputManifest

        private const string cInputManifestAttribute = "InputManifest";
        
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string InputManifest
        {
            get { return GetAttributeValue(cInputManifestAttribute); }
            set { SetAttributeValue(cInputManifestAttribute, value); }
        }

        #endregion
        #region IsolatedComReferences

        private const string cIsolatedComReferencesAttribute = "IsolatedComReferences";
        
        /// <summary>
        /// IsolatedComReferences has no picker, so its value is edited only as plain text.
        /// </summary>
        [Category("Input Parameters")]
        public string IsolatedComReferences
        {
            get { return GetAttributeValue(cIsolatedComReferencesAttribute); }
            set { SetAttributeValue(cIsolatedComReferencesAttribute, value); }
        }

        #endregion

        #region ManifestType

        private const string cManifestTypeAttribute = "ManifestType";
        
        /// <summary>
        /// BuildSidekickManifestTypeConverter is what the grid uses to turn the stored text into
        /// the choices it offers, and back again.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickManifestTypeConverter))]
        public string ManifestType
        {
            // If the attribute is null or empty, the getter returns the text of Manifest.ClickOnce
            // instead. The setter stores exactly what it is given, so after storing an empty value
            // the property still reads back as the ClickOnce text. The attribute is read twice:
            // once for the test and once for the result.
            get { return (string.IsNullOrEmpty(GetAttributeValue(cManifestTypeAttribute)) ? Manifest.ClickOnce.ToString() : GetAttributeValue(cManifestTypeAttribute)); }
            set { SetAttributeValue(cManifestTypeAttribute, value); }
        }

        #endregion
        #region MaxTargetPath

        private const string cMaxTargetPathAttribute = "MaxTargetPath";
        
        [Category("Input Parameters")]
        public string MaxTargetPath
        {
            get { return GetAttributeValue(cMaxTargetPathAttribute); }
            set { SetAttributeValue(cMaxTargetPathAttribute, value); }
        }

        #endregion

        #region OSVersion

        private const string cOSVersionAttribute = "OSVersion";
        
        [Category("Input Parameters")]
        public string OSVersion
        {
            get { return GetAttributeValue(cOSVersionAttribute); }
            set { SetAttributeValue(cOSVersionAttribute, value); }
        }

        #endregion

        #region OutputManifest

        private const string cOutputManifestAttribute = "OutputManifest";
        
        /// <summary>
        /// OutputManifest is marked Output but keeps a setter, so it can be edited in the grid. Its
        /// constant is the only key in GetOutputParameters.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string OutputManifest
        {
            get { return GetAttributeValue(cOutputManifestAttribute); }
            set { SetAttributeValue(cOutputManifestAttribute, value); }
        }

        #endregion
        #region Platform

        private const string cPlatformAttribute = "Platform";
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
        public string Platform
        {
            // This works like ManifestType: a null or empty Platform attribute reads back as the
            // text of PlatformType.AnyCPU, while the stored attribute itself stays empty.
            get { return (string.IsNullOrEmpty(GetAttributeValue(cPlatformAttribute)) ? PlatformType.AnyCPU.ToString() : GetAttributeValue(cPlatformAttribute)); }
            set { SetAttributeValue(cPlatformAttribute, value); }
        }

        #endregion

        #region TargetCulture

        private const string cTargetCultureAttribute = "TargetCulture";
        
        [Category("Input Parameters")]
        public string TargetCulture
        {
            get { return GetAttributeValue(cTargetCultureAttribute); }
            set { SetAttributeValue(cTargetCultureAttribute, value); }
        }

        #endregion
        #region TrustInfoFile

        private const string cTrustInfoFileAttribute = "TrustInfoFile";
        
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string TrustInfoFile
        {
            get { return GetAttributeValue(cTrustInfoFileAttribute); }
            set { SetAttributeValue(cTrustInfoFileAttribute, value); }
        }

        #endregion

        
        #endregion

        /// <summary>
        /// Forwards parent, node and comments to TaskElement. There are no fields of its own to set
        /// up.
        /// </summary>
        public GenerateApplicationManifestElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        /// <summary>
        /// Creates a new one-entry table on each call, mapping the OutputManifest attribute name to
        /// false.
        /// </summary>
        public override Hashtable GetOutputParameters() {
            Hashtable result = new Hashtable();
            result.Add(cOutputManifestAttribute, false);
            return result;
        }
        
    }
}
