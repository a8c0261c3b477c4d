/*
 * Exposes the attributes of the AL task, declared for RuntimeVersion.Framework35, as string
 * properties for a property grid. Each property reads and writes its attribute through the
 * inherited GetAttributeValue and SetAttributeValue, using a private constant as the name, so the
 * class holds no state of its own. Component-model attributes choose the grid category, boolean
 * converters, a platform converter, and file or folder pickers. Platform falls back to the text of
 * PlatformType.AnyCPU when its attribute is missing or empty. GetOutputParameters reports two
 * outputs, OutputAssembly and ExitCode, and gives them different boolean flags.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using Microsoft.Build.Framework;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;


#pragma warning disable

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    /// <summary>
    /// Associate gives Framework35 as the runtime version, along with the task name AL and the full
    /// type name Microsoft.Build.Tasks.AL.
    /// </summary>
    [Help("2ddefbf2-5662-4d55-99a6-ac383bf44560")]
    [Associate(RuntimeVersion.Framework35, "AL", "Microsoft.Build.Tasks.AL")]
    public class ALElement : TaskElement
    {
        #region Attributes
        
        #region Win32Resource

        /// <summary>
        /// The attribute name is the exact text used on the element, so changing the constant
        /// changes which attribute the property edits.
        /// </summary>
        private const string cWin32ResourceAttribute = "Win32Resource";
        
        /// <summary>
        /// Win32Resource, Win32Icon and TemplateFile name files but have no picker, so their paths
        /// are typed in as plain text.
        /// </summary>
        [Category("Input Parameters")]
        public string Win32Resource
        {
            get { return GetAttributeValue(cWin32ResourceAttribute); }
            set { SetAttributeValue(cWin32ResourceAttribute, value); }
        }

        #endregion
        #region Win32Icon

        private const string cWin32IconAttribute = "Win32Icon";
        
        [Category("Input Parameters")]
        public string Win32Icon
        {
            get { return GetAttributeValue(cWin32IconAttribute); }
            set { SetAttributeValue(cWin32IconAttribute, value); }
        }

        #endregion
        #region Version

        private const string cVersionAttribute = "Version";
        
        [Category("Input Parameters")]
        public string Version
        {
            get { return GetAttributeValue(cVersionAttribute); }
            set { SetAttributeValue(cVersionAttribute, value); }
        }

        #endregion
        #region Trademark

        private const string cTrademarkAttribute = "Trademark";
        
        [Category("Input Parameters")]
        public string Trademark
        {
            get { return GetAttributeValue(cTrademarkAttribute); }
            set { SetAttributeValue(cTrademarkAttribute, value); }
        }

        #endregion
        #region ToolPath

        private const string cToolPathAttribute = "ToolPath";
        
        /// <summary>
        /// ToolPath uses a folder picker rather than a file picker, and the chosen folder is stored
        /// as text.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolPath
        {
            get { return GetAttributeValue(cToolPathAttribute); }
            set { SetAttributeValue(cToolPathAttribute, value); }
        }

        #endregion

        #region Title

        private const string cTitleAttribute = "Title";
        
        [Category("Input Parameters")]
        public string Title
        {
            get { return GetAttributeValue(cTitleAttribute); }
            set { SetAttributeValue(cTitleAttribute, value); }
        }

        #endregion

        #region Timeout

        private const string cTimeoutAttribute = "Timeout";
        
        /// <summary>
        /// Timeout has no converter, so any text is stored as typed, with no numeric check here.
        /// </summary>
        [Category("Input Parameters")]
        public string Timeout
        {
            get { return GetAttributeValue(cTimeoutAttribute); }
            set { SetAttributeValue(cTimeoutAttribute, value); }
        }

        #endregion
        #region TemplateFile

        private const string cTemplateFileAttribute = "TemplateFile";
        
        [Category("Input Parameters")]
        public string TemplateFile
        {
            get { return GetAttributeValue(cTemplateFileAttribute); }
            set { SetAttributeValue(cTemplateFileAttribute, value); }
        }

        #endregion
        #region TargetType

        private const string cTargetTypeAttribute = "TargetType";
        
        /// <summary>
        /// TargetType has no converter, so the grid offers no fixed list of choices and any text is
        /// stored.
        /// </summary>
        [Category("Input Parameters")]
        public string TargetType
        {
            get { return GetAttributeValue(cTargetTypeAttribute); }
            set { SetAttributeValue(cTargetTypeAttribute, value); }
        }

        #endregion
        #region SourceModules

        private const string cSourceModulesAttribute = "SourceModules";
        
        [Category("Input Parameters")]
        public string SourceModules
        {
            get { return GetAttributeValue(cSourceModulesAttribute); }
            set { SetAttributeValue(cSourceModulesAttribute, value); }
        }

        #endregion
        #region ResponseFiles

        private const string cResponseFilesAttribute = "ResponseFiles";
        
        /// <summary>
        /// ResponseFiles, LinkResources and EmbedResources use the multi-file picker. KeyFile and
        /// EvidenceFile use the single-file picker. All results are kept as strings.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ResponseFiles
        {
            get { return GetAttributeValue(cResponseFilesAttribute); }
            set { SetAttributeValue(cResponseFilesAttribute, value); }
        }

        #endregion
        #region ProductVersion

        private const string cProductVersionAttribute = "ProductVersion";
        
        [Category("Input Parameters")]
        public string ProductVersion
        {
            get { return GetAttributeValue(cProductVersionAttribute); }
            set { SetAttributeValue(cProductVersionAttribute, value); }
        }

        #endregion
        #region ProductName

        private const string cProductNameAttribute = "ProductName";
        
        [Category("Input Parameters")]
        public string ProductName
        {
            get { return GetAttributeValue(cProductNameAttribute); }
            set { SetAttributeValue(cProductNameAttribute, value); }
        }

        #endregion
        #region Platform

        private const string cPlatformAttribute = "Platform";
        
        /// <summary>
        /// BuildSidekickPlatformTypeConverter is what the grid uses to turn the stored text into
        /// the platform choices it offers, and back again.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
        public string Platform
        {
            // A null or empty Platform attribute reads back as the text of PlatformType.AnyCPU.
            // The setter stores its value as given, so storing an empty value still reads back as
            // the AnyCPU text. The attribute is fetched twice per read.
            get { return (string.IsNullOrEmpty(GetAttributeValue(cPlatformAttribute)) ? PlatformType.AnyCPU.ToString() : GetAttributeValue(cPlatformAttribute)); }
            set { SetAttributeValue(cPlatformAttribute, value); }
        }

        #endregion

        #region OutputAssembly

        /// <summary>
        /// This constant is also the key that GetOutputParameters maps to true.
        /// </summary>
        private const string cOutputAssemblyAttribute = "OutputAssembly";
        
        /// <summary>
        /// OutputAssembly is marked Output but keeps its setter, so it can be edited in the grid,
        /// unlike ExitCode.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string OutputAssembly
        {
            get { return GetAttributeValue(cOutputAssemblyAttribute); }
            set { SetAttributeValue(cOutputAssemblyAttribute, value); }
        }

        #endregion

        #region MainEntryPoint

        private const string cMainEntryPointAttribute = "MainEntryPoint";
        
        [Category("Input Parameters")]
        public string MainEntryPoint
        {
            get { return GetAttributeValue(cMainEntryPointAttribute); }
            set { SetAttributeValue(cMainEntryPointAttribute, value); }
        }

        #endregion
        #region LinkResources

        private const string cLinkResourcesAttribute = "LinkResources";
        
        [Category("Input Parameters")]
        [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string LinkResources
        {
            get { return GetAttributeValue(cLinkResourcesAttribute); }
            set { SetAttributeValue(cLinkResourcesAttribute, value); }
        }

        #endregion
        #region KeyFile

        private const string cKeyFileAttribute = "KeyFile";
        
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string KeyFile
        {
            get { return GetAttributeValue(cKeyFileAttribute); }
            set { SetAttributeValue(cKeyFileAttribute, value); }
        }

        #endregion
        #region KeyContainer

        private const string cKeyContainerAttribute = "KeyContainer";
        
        [Category("Input Parameters")]
        public string KeyContainer
        {
            get { return GetAttributeValue(cKeyContainerAttribute); }
            set { SetAttributeValue(cKeyContainerAttribute, value); }
        }

        #endregion

        #region GenerateFullPaths

        private const string cGenerateFullPathsAttribute = "GenerateFullPaths";
        
        /// <summary>
        /// GenerateFullPaths, like DelaySign, stays a string. The boolean converter only governs
        /// how the grid shows and accepts the value.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string GenerateFullPaths
        {
            get { return GetAttributeValue(cGenerateFullPathsAttribute); }
            set { SetAttributeValue(cGenerateFullPathsAttribute, value); }
        }

        #endregion
        #region Flags

        private const string cFlagsAttribute = "Flags";
        
        /// <summary>
        /// Flags has no converter, so whatever text is entered is stored without any check here.
        /// </summary>
        [Category("Input Parameters")]
        public string Flags
        {
            get { return GetAttributeValue(cFlagsAttribute); }
            set { SetAttributeValue(cFlagsAttribute, value); }
        }

        #endregion
        #region FileVersion

        private const string cFileVersionAttribute = "FileVersion";
        
        [Category("Input Parameters")]
        public string FileVersion
        {
            get { return GetAttributeValue(cFileVersionAttribute); }
            set { SetAttributeValue(cFileVersionAttribute, value); }
        }

        #endregion

        #region ExitCode

        /// <summary>
        /// ExitCode and GetOutputParameters share this constant, so the key matches the attribute
        /// the property reads.
        /// </summary>
        private const string cExitCodeAttribute = "ExitCode";
        
        /// <summary>
        /// ExitCode is Output and ReadOnly(true) with no setter, so the grid shows it as not
        /// editable and this class never writes it.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        [ReadOnly(true)]
        public string ExitCode
        {
            get { return GetAttributeValue(cExitCodeAttribute); }
        }

        #endregion

        #region EvidenceFile

        private const string cEvidenceFileAttribute = "EvidenceFile";
        
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string EvidenceFile
        {
            get { return GetAttributeValue(cEvidenceFileAttribute); }
            set { SetAttributeValue(cEvidenceFileAttribute, value); }
        }

        #endregion
        #region EmbedResources

        private const string cEmbedResourcesAttribute = "EmbedResources";
        
        [Category("Input Parameters")]
        [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string EmbedResources
        {
            get { return GetAttributeValue(cEmbedResourcesAttribute); }
            set { SetAttributeValue(cEmbedResourcesAttribute, value); }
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

        #region DelaySign

        private const string cDelaySignAttribute = "DelaySign";
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string DelaySign
        {
            get { return GetAttributeValue(cDelaySignAttribute); }
            set { SetAttributeValue(cDelaySignAttribute, value); }
        }

        #endregion
        #region Culture

        private const string cCultureAttribute = "Culture";
        
        [Category("Input Parameters")]
        public string Culture
        {
            get { return GetAttributeValue(cCultureAttribute); }
            set { SetAttributeValue(cCultureAttribute, value); }
        }

        #endregion
        #region Copyright

        private const string cCopyrightAttribute = "Copyright";
        
        [Category("Input Parameters")]
        public string Copyright
        {
            get { return GetAttributeValue(cCopyrightAttribute); }
            set { SetAttributeValue(cCopyrightAttribute, value); }
        }

        #endregion
        #region Configuration

        private const string cConfigurationAttribute = "Configuration";
        
        [Category("Input Parameters")]
        public string Configuration
        {
            get { return GetAttributeValue(cConfigurationAttribute); }
            set { SetAttributeValue(cConfigurationAttribute, value); }
        }

        #endregion
        #region CompanyName

        private const string cCompanyNameAttribute = "CompanyName";
        
        [Category("Input Parameters")]
        public string CompanyName
        {
            get { return GetAttributeValue(cCompanyNameAttribute); }
            set { SetAttributeValue(cCompanyNameAttribute, value); }
        }

        #endregion
        #region BaseAddress

        private const string cBaseAddressAttribute = "BaseAddress";
        
        /// <summary>
        /// BaseAddress and AlgorithmID are plain text with no converter, so no numeric or
        /// hexadecimal format is checked here.
        /// </summary>
        [Category("Input Parameters")]
        public string BaseAddress
        {
            get { return GetAttributeValue(cBaseAddressAttribute); }
            set { SetAttributeValue(cBaseAddressAttribute, value); }
        }

        #endregion

        #region AlgorithmID

        private const string cAlgorithmIDAttribute = "AlgorithmID";
        
        [Category("Input Parameters")]
        public string AlgorithmID
        {
            get { return GetAttributeValue(cAlgorithmIDAttribute); }
            set { SetAttributeValue(cAlgorithmIDAttribute, value); }
        }

        #endregion

        
        #endregion

        /// <summary>
        /// Passes parent, node and comments unchanged to TaskElement. All state lives in the base.
        /// </summary>
        public ALElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        /// <summary>
        /// Builds a new table on each call with two distinct keys, since Hashtable.Add throws on a
        /// duplicate key. OutputAssembly maps to true and ExitCode to false. This is the only table
        /// in these elements that holds a true entry.
        /// </summary>
        public override Hashtable GetOutputParameters() {
            Hashtable result = new Hashtable();
            result.Add(cOutputAssemblyAttribute, true);
            result.Add(cExitCodeAttribute, false);
            return result;
        }
        
    }
}
