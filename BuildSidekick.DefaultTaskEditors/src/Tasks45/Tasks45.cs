/*
 * Wraps MSBuild task elements from a project's XML as editable objects, one class each for the AL,
 * AspNetCompiler and AssignCulture tasks, all registered for RuntimeVersion.Framework45 through
 * their Associate attributes. None of the classes keeps state of its own. Each property reads one
 * named attribute of the wrapped node through the base TaskElement's GetAttributeValue, and every
 * property except ExitCode also writes it back through SetAttributeValue, with the attribute name
 * held in a private string constant. Component-model attributes on the properties choose the grid
 * category, a custom editor, a type converter or read-only display, and the Output and Required
 * markers from Microsoft.Build.Framework flag task parameters. GetOutputParameters builds a fresh
 * table of each class's output parameter names each time it is called.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;

using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{

    /// <summary>
    /// Associate registers the class for RuntimeVersion.Framework45 under two element names, the
    /// short task name AL and its namespace-qualified form, so a project may spell the task either
    /// way. The Help string is passed through as given. The two classes below use the same pair of
    /// class attributes.
    /// </summary>
    [BuildSidekick.ProjectDOM.Help("2ddefbf2-5662-4d55-99a6-ac383bf44560")]
		[BuildSidekick.ProjectDOM.Associate( RuntimeVersion.Framework45, new string [] { "AL", "Microsoft.Build.Tasks.AL" } ) ]

    public class ALElement : TaskElement
    {
	#region Attribute Names
	
        // Each constant is the exact XML attribute name that the matching property reads and
        // writes on the task node. Changing a constant's text changes which attribute the property
        // touches, so values already present in project files would no longer appear under that
        // property.
        private const string cOutputAssemblyAttribute = "OutputAssembly";
        // ExitCode and OutputAssembly are also the keys GetOutputParameters puts in its table.
        // Each of these two constants therefore feeds both a property and that table, and renaming
        // either one changes both places at once.
        private const string cExitCodeAttribute = "ExitCode";
        private const string cWin32ResourceAttribute = "Win32Resource";
        private const string cWin32IconAttribute = "Win32Icon";
        private const string cVersionAttribute = "Version";
        private const string cTrademarkAttribute = "Trademark";
        private const string cToolPathAttribute = "ToolPath";
        private const string cTitleAttribute = "Title";
        private const string cTimeoutAttribute = "Timeout";
        private const string cTemplateFileAttribute = "TemplateFile";
        private const string cTargetTypeAttribute = "TargetType";
        private const string cSourceModulesAttribute = "SourceModules";
        private const string cResponseFilesAttribute = "ResponseFiles";
        private const string cProductVersionAttribute = "ProductVersion";
        private const string cProductNameAttribute = "ProductName";
        // Used by the Platform property, the only getter in this file that substitutes a default
        // value when the attribute is missing.
        private const string cPlatformAttribute = "Platform";
        private const string cMainEntryPointAttribute = "MainEntryPoint";
        private const string cLinkResourcesAttribute = "LinkResources";
        private const string cKeyFileAttribute = "KeyFile";
        private const string cKeyContainerAttribute = "KeyContainer";
        private const string cGenerateFullPathsAttribute = "GenerateFullPaths";
        private const string cFlagsAttribute = "Flags";
        private const string cFileVersionAttribute = "FileVersion";
        private const string cEvidenceFileAttribute = "EvidenceFile";
        private const string cEmbedResourcesAttribute = "EmbedResources";
        private const string cDescriptionAttribute = "Description";
        private const string cDelaySignAttribute = "DelaySign";
        private const string cCultureAttribute = "Culture";
        private const string cCopyrightAttribute = "Copyright";
        private const string cConfigurationAttribute = "Configuration";
        private const string cCompanyNameAttribute = "CompanyName";
        private const string cBaseAddressAttribute = "BaseAddress";
        private const string cAlgorithmIDAttribute = "AlgorithmID";
        private const string cPrefer32BitAttribute = "Prefer32Bit";
        private const string cToolExeAttribute = "ToolExe";
        private const string cStandardOutputImportanceAttribute = "StandardOutputImportance";
        private const string cStandardErrorImportanceAttribute = "StandardErrorImportance";
        private const string cLogStandardErrorAsErrorAttribute = "LogStandardErrorAsError";
        // From here down the names drop the Attribute suffix, but they play the same role as the
        // constants above: each is the literal XML attribute name for the property of the same
        // name.
        private const string cSdkToolsPath = "SdkToolsPath";
        private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
        private const string cUseCommandProcessor = "UseCommandProcessor";
        private const string cEchoOff = "EchoOff";
        private const string cEnvironmentVariables = "EnvironmentVariables";
       	#endregion

	#region Properties

        /// <summary>
        /// Gets or sets the SdkToolsPath attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string SdkToolsPath
        {
            // The getter returns whatever GetAttributeValue yields for this name. This class adds
            // no default, trimming or validation, so a missing attribute comes back exactly as the
            // base class reports it.
            get { return GetAttributeValue( cSdkToolsPath ); }
            // The setter passes the raw string straight to SetAttributeValue with no checks in
            // this class. The FolderSelectionEditor attribute only names the UITypeEditor a
            // designer uses to pick the value; code that calls the setter directly can store any
            // text.
            set { SetAttributeValue( cSdkToolsPath, value ); }
        }

        /// <summary>
        /// Gets or sets the YieldDuringToolExecution attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string YieldDuringToolExecution
        {
            // The value stays a string even though BuildSidekickBooleanConverter is attached. The
            // converter is what a property-grid designer consults, while a direct call to the
            // setter stores the given text unchanged.
            get { return GetAttributeValue( cYieldDuringToolExecution ); }
            set { SetAttributeValue( cYieldDuringToolExecution, value ); }
        }

        /// <summary>
        /// Gets or sets the UseCommandProcessor attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string UseCommandProcessor
        {
            // This is the same string-with-boolean-converter pattern as YieldDuringToolExecution;
            // the attribute name is the only difference.
            get { return GetAttributeValue( cUseCommandProcessor ); }
            set { SetAttributeValue( cUseCommandProcessor, value ); }
        }

        /// <summary>
        /// Gets or sets the EchoOff attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string EchoOff
        {
            get { return GetAttributeValue( cEchoOff ); }
            set { SetAttributeValue( cEchoOff, value ); }
        }

        /// <summary>
        /// Gets or sets the EnvironmentVariables attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string EnvironmentVariables
        {
            // No Editor or TypeConverter attribute is attached, so a property grid edits this
            // value as plain text. Whatever format the text takes is stored unchanged.
            get { return GetAttributeValue( cEnvironmentVariables ); }
            set { SetAttributeValue( cEnvironmentVariables, value ); }
        }

        /// <summary>
        /// Gets or sets the Win32Resource attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Win32Resource
        {
            // Unlike KeyFile and EvidenceFile, this property has no file editor attached, so it is
            // typed in as plain text even though it holds a file reference.
            get { return GetAttributeValue( cWin32ResourceAttribute ); }
            set { SetAttributeValue( cWin32ResourceAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Win32Icon attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Win32Icon
        {
            get { return GetAttributeValue( cWin32IconAttribute ); }
            set { SetAttributeValue( cWin32IconAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Version attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Version
        {
            get { return GetAttributeValue( cVersionAttribute ); }
            set { SetAttributeValue( cVersionAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Trademark attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Trademark
        {
            get { return GetAttributeValue( cTrademarkAttribute ); }
            set { SetAttributeValue( cTrademarkAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the ToolPath attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolPath
        {
            // ToolPath gets the folder editor, while ToolExe further down gets the single-file
            // editor. The two properties are edited differently even though both describe the tool
            // being run.
            get { return GetAttributeValue( cToolPathAttribute ); }
            set { SetAttributeValue( cToolPathAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Title attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Title
        {
            get { return GetAttributeValue( cTitleAttribute ); }
            set { SetAttributeValue( cTitleAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Timeout attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Timeout
        {
            // Timeout is held as text, and nothing here parses it. A non-numeric value such as
            // "abc" is accepted by this setter and written to the node.
            get { return GetAttributeValue( cTimeoutAttribute ); }
            set { SetAttributeValue( cTimeoutAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the TemplateFile attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string TemplateFile
        {
            // TemplateFile has no editor attached, so unlike KeyFile it is entered as plain text.
            get { return GetAttributeValue( cTemplateFileAttribute ); }
            set { SetAttributeValue( cTemplateFileAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the TargetType attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string TargetType
        {
            get { return GetAttributeValue( cTargetTypeAttribute ); }
            set { SetAttributeValue( cTargetTypeAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the SourceModules attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string SourceModules
        {
            // SourceModules has no editor, unlike EmbedResources, LinkResources and ResponseFiles,
            // which use FilesSelectionEditor. It is therefore edited as a single text value.
            get { return GetAttributeValue( cSourceModulesAttribute ); }
            set { SetAttributeValue( cSourceModulesAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the ResponseFiles attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ResponseFiles
        {
            // FilesSelectionEditor is used here, not FileSelectionEditor, which is the one
            // attached to single-path properties such as KeyFile. The stored attribute is still
            // one string whichever editor produced it.
            get { return GetAttributeValue( cResponseFilesAttribute ); }
            set { SetAttributeValue( cResponseFilesAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the ProductVersion attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string ProductVersion
        {
            get { return GetAttributeValue( cProductVersionAttribute ); }
            set { SetAttributeValue( cProductVersionAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the ProductName attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string ProductName
        {
            get { return GetAttributeValue( cProductNameAttribute ); }
            set { SetAttributeValue( cProductNameAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Platform attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
		[System.ComponentModel.TypeConverter( typeof(BuildSidekickPlatformTypeConverter) )]
        public string Platform
        {
            get
            {
                // The raw attribute is read first so the check below can tell a missing or empty
                // value from one that has been set.
                string tValue = this.GetAttributeValue( cPlatformAttribute );
                // IsNullOrEmpty covers both an absent attribute and one set to an empty string.
                // After the setter is given "", the getter still reports the default. A value of
                // only spaces, such as " ", is not empty and is returned unchanged.
                if( string.IsNullOrEmpty( tValue ) )
                {
                    // Enum ToString yields the member name, so the default comes back as the text
                    // "AnyCPU". Renaming that enum member would change the text shown here.
                    return PlatformType.AnyCPU.ToString();
                }
                // Any non-empty text, for example "x86" or an unexpected "foo", is returned as it
                // is, without being checked against PlatformType.
                return tValue;
            }
            // The setter does not apply the default. A displayed "AnyCPU" may therefore exist only
            // in the getter and not in the XML, and reading the property and writing it back
            // stores that default in the node.
            set { SetAttributeValue( cPlatformAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the OutputAssembly attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [Microsoft.Build.Framework.Output]
        public string OutputAssembly
        {
            // OutputAssembly is marked as an Output but, unlike ExitCode, keeps a setter, so it
            // stays editable. It is also the only entry that GetOutputParameters adds with true.
            get { return GetAttributeValue( cOutputAssemblyAttribute ); }
            set { SetAttributeValue( cOutputAssemblyAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the MainEntryPoint attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string MainEntryPoint
        {
            get { return GetAttributeValue( cMainEntryPointAttribute ); }
            set { SetAttributeValue( cMainEntryPointAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the LinkResources attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string LinkResources
        {
            // LinkResources shares the multi-file editor with EmbedResources and ResponseFiles.
            get { return GetAttributeValue( cLinkResourcesAttribute ); }
            set { SetAttributeValue( cLinkResourcesAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the KeyFile attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string KeyFile
        {
            // KeyFile uses the single-file editor. It sits beside KeyContainer, and this class
            // does nothing to prevent both from being set at the same time.
            get { return GetAttributeValue( cKeyFileAttribute ); }
            set { SetAttributeValue( cKeyFileAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the KeyContainer attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string KeyContainer
        {
            get { return GetAttributeValue( cKeyContainerAttribute ); }
            set { SetAttributeValue( cKeyContainerAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the GenerateFullPaths attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string GenerateFullPaths
        {
            // The value is a string, with BuildSidekickBooleanConverter used only for designer
            // display and conversion. Text such as "yes" written by code is stored exactly as
            // given.
            get { return GetAttributeValue( cGenerateFullPathsAttribute ); }
            set { SetAttributeValue( cGenerateFullPathsAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Flags attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Flags
        {
            // Flags is plain text, with no converter or editor attached.
            get { return GetAttributeValue( cFlagsAttribute ); }
            set { SetAttributeValue( cFlagsAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the FileVersion attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string FileVersion
        {
            get { return GetAttributeValue( cFileVersionAttribute ); }
            set { SetAttributeValue( cFileVersionAttribute, value ); }
        }

        /// <summary>
        /// Gets the ExitCode attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [Microsoft.Build.Framework.Output]
        [System.ComponentModel.ReadOnly(true)]
        public string ExitCode
        {
            // ExitCode has no setter, so this class can only read it. ReadOnly(true) makes a
            // property grid show it as non-editable. Any value it has must already be present on
            // the node.
            get { return GetAttributeValue( cExitCodeAttribute ); }
        }

        /// <summary>
        /// Gets or sets the EvidenceFile attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string EvidenceFile
        {
            // EvidenceFile uses the single-file editor, like KeyFile.
            get { return GetAttributeValue( cEvidenceFileAttribute ); }
            set { SetAttributeValue( cEvidenceFileAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the EmbedResources attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string EmbedResources
        {
            get { return GetAttributeValue( cEmbedResourcesAttribute ); }
            set { SetAttributeValue( cEmbedResourcesAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Description attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Description
        {
            get { return GetAttributeValue( cDescriptionAttribute ); }
            set { SetAttributeValue( cDescriptionAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the DelaySign attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string DelaySign
        {
            // DelaySign is another string-backed boolean. The converter affects designer editing
            // only, and this class applies no default.
            get { return GetAttributeValue( cDelaySignAttribute ); }
            set { SetAttributeValue( cDelaySignAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Culture attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Culture
        {
            get { return GetAttributeValue( cCultureAttribute ); }
            set { SetAttributeValue( cCultureAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Copyright attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Copyright
        {
            get { return GetAttributeValue( cCopyrightAttribute ); }
            set { SetAttributeValue( cCopyrightAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Configuration attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Configuration
        {
            get { return GetAttributeValue( cConfigurationAttribute ); }
            set { SetAttributeValue( cConfigurationAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the CompanyName attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string CompanyName
        {
            get { return GetAttributeValue( cCompanyNameAttribute ); }
            set { SetAttributeValue( cCompanyNameAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the BaseAddress attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string BaseAddress
        {
            // BaseAddress is stored as it is given; no hexadecimal or numeric parsing takes place
            // here, so the format is left to whoever writes it.
            get { return GetAttributeValue( cBaseAddressAttribute ); }
            set { SetAttributeValue( cBaseAddressAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the AlgorithmID attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string AlgorithmID
        {
            // AlgorithmID is held as text, with no converter limiting it to a fixed set of values.
            get { return GetAttributeValue( cAlgorithmIDAttribute ); }
            set { SetAttributeValue( cAlgorithmIDAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Prefer32Bit attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string Prefer32Bit
        {
            // Prefer32Bit is a string-backed boolean. Unlike Platform, it has no fallback when the
            // attribute is missing.
            get { return GetAttributeValue( cPrefer32BitAttribute ); }
            set { SetAttributeValue( cPrefer32BitAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the ToolExe attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
		[System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolExe
        {
            // ToolExe uses the single-file editor, while ToolPath above uses the folder editor.
            get { return GetAttributeValue( cToolExeAttribute ); }
            set { SetAttributeValue( cToolExeAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the StandardOutputImportance attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string StandardOutputImportance
        {
            // No converter is attached, so any text is accepted and stored; nothing limits it to a
            // fixed list of importance levels.
            get { return GetAttributeValue( cStandardOutputImportanceAttribute ); }
            set { SetAttributeValue( cStandardOutputImportanceAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the StandardErrorImportance attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string StandardErrorImportance
        {
            get { return GetAttributeValue( cStandardErrorImportanceAttribute ); }
            set { SetAttributeValue( cStandardErrorImportanceAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the LogStandardErrorAsError attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string LogStandardErrorAsError
        {
            // LogStandardErrorAsError is a string-backed boolean like the others in this class,
            // with no default applied when the attribute is missing.
            get { return GetAttributeValue( cLogStandardErrorAsErrorAttribute ); }
            set { SetAttributeValue( cLogStandardErrorAsErrorAttribute, value ); }
        }



        #endregion

        /// <summary>
        /// The constructor.
        /// </summary>
        public ALElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        // Overrides the base method to report this task's output parameters as a table that maps
        // each attribute name to a boolean. OutputAssembly is the only entry given true, and
        // ExitCode is given false.
        public override Hashtable GetOutputParameters()
        {
            // A new Hashtable is built on every call. A caller that changes the returned table
            // does not affect later calls or other callers.
            Hashtable tTable = new Hashtable();
            // The keys are the same constants the properties use, so they match the property names
            // exactly. Hashtable.Add throws ArgumentException on a repeated key, so adding the
            // same constant twice here would fail at runtime.
            tTable.Add( cOutputAssemblyAttribute, true );
            // ExitCode is listed with false, the opposite flag to OutputAssembly.
            tTable.Add( cExitCodeAttribute, false );

            // The returned table has exactly two entries: OutputAssembly mapped to true and
            // ExitCode mapped to false.
            return tTable;
        }

    }

    /// <summary>
    /// Associates this editor with the web-site precompilation task under both its short and fully
    /// qualified names, for RuntimeVersion.Framework45.
    /// </summary>
    [BuildSidekick.ProjectDOM.Help("f811c019-a67b-4d54-82e6-e29549496f6e")]
		[BuildSidekick.ProjectDOM.Associate( RuntimeVersion.Framework45, new string [] { "AspNetCompiler", "Microsoft.Build.Tasks.AspNetCompiler" } ) ]

    public class AspNetCompilerElement : TaskElement
    {
	#region Attribute Names
	
        // These are the attribute names for the AspNetCompiler element. Several of them repeat
        // values used in ALElement, such as KeyFile, DelaySign and ToolPath, but each class keeps
        // its own private copy, so editing one class's constants leaves the other class unchanged.
        private const string cAllowPartiallyTrustedCallersAttribute = "AllowPartiallyTrustedCallers";
        private const string cCleanAttribute = "Clean";
        private const string cDebugAttribute = "Debug";
        private const string cDelaySignAttribute = "DelaySign";
        // ExitCode is the only constant that GetOutputParameters uses in this class.
        private const string cExitCodeAttribute = "ExitCode";
        private const string cFixedNamesAttribute = "FixedNames";
        private const string cForceAttribute = "Force";
        private const string cKeyContainerAttribute = "KeyContainer";
        private const string cKeyFileAttribute = "KeyFile";
        private const string cMetabasePathAttribute = "MetabasePath";
        private const string cPhysicalPathAttribute = "PhysicalPath";
        private const string cTargetPathAttribute = "TargetPath";
        private const string cTimeoutAttribute = "Timeout";
        private const string cToolPathAttribute = "ToolPath";
        private const string cUpdateableAttribute = "Updateable";
        private const string cVirtualPathAttribute = "VirtualPath";
        private const string cToolExeAttribute = "ToolExe";
        private const string cStandardOutputImportanceAttribute = "StandardOutputImportance";
        private const string cStandardErrorImportanceAttribute = "StandardErrorImportance";
        private const string cLogStandardErrorAsErrorAttribute = "LogStandardErrorAsError";
        // TargetFrameworkMoniker appears only in this class; ALElement has no matching constant.
        private const string cTargetFrameworkMoniker = "TargetFrameworkMoniker";
        private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
        private const string cUseCommandProcessor = "UseCommandProcessor";
        private const string cEchoOff = "EchoOff";
        private const string cEnvironmentVariables = "EnvironmentVariables";
       	#endregion

	#region Properties

        /// <summary>
        /// Gets or sets the TargetFrameworkMoniker attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string TargetFrameworkMoniker
        {
            // The getter passes the attribute through unchanged; no moniker format is checked or
            // defaulted.
            get { return GetAttributeValue( cTargetFrameworkMoniker ); }
            set { SetAttributeValue( cTargetFrameworkMoniker, value ); }
        }

        /// <summary>
        /// Gets or sets the YieldDuringToolExecution attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string YieldDuringToolExecution
        {
            get { return GetAttributeValue( cYieldDuringToolExecution ); }
            set { SetAttributeValue( cYieldDuringToolExecution, value ); }
        }

        /// <summary>
        /// Gets or sets the UseCommandProcessor attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string UseCommandProcessor
        {
            get { return GetAttributeValue( cUseCommandProcessor ); }
            set { SetAttributeValue( cUseCommandProcessor, value ); }
        }

        /// <summary>
        /// Gets or sets the EchoOff attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string EchoOff
        {
            get { return GetAttributeValue( cEchoOff ); }
            set { SetAttributeValue( cEchoOff, value ); }
        }

        /// <summary>
        /// Gets or sets the EnvironmentVariables attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string EnvironmentVariables
        {
            get { return GetAttributeValue( cEnvironmentVariables ); }
            set { SetAttributeValue( cEnvironmentVariables, value ); }
        }

        /// <summary>
        /// Gets or sets the AllowPartiallyTrustedCallers attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string AllowPartiallyTrustedCallers
        {
            // AllowPartiallyTrustedCallers is a string-backed boolean. The converter applies only
            // in a designer, and this class stores any text it is given.
            get { return GetAttributeValue( cAllowPartiallyTrustedCallersAttribute ); }
            set { SetAttributeValue( cAllowPartiallyTrustedCallersAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Clean attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string Clean
        {
            get { return GetAttributeValue( cCleanAttribute ); }
            set { SetAttributeValue( cCleanAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Debug attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string Debug
        {
            // Debug follows the same string-backed boolean pattern as the other flags in this
            // class.
            get { return GetAttributeValue( cDebugAttribute ); }
            set { SetAttributeValue( cDebugAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the DelaySign attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string DelaySign
        {
            get { return GetAttributeValue( cDelaySignAttribute ); }
            set { SetAttributeValue( cDelaySignAttribute, value ); }
        }

        /// <summary>
        /// Gets the ExitCode attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [Microsoft.Build.Framework.Output]
        [System.ComponentModel.ReadOnly(true)]
        public string ExitCode
        {
            // This ExitCode is read-only in the same way as ALElement's: it has no setter, and
            // ReadOnly(true) stops a grid from editing it.
            get { return GetAttributeValue( cExitCodeAttribute ); }
        }

        /// <summary>
        /// Gets or sets the FixedNames attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string FixedNames
        {
            get { return GetAttributeValue( cFixedNamesAttribute ); }
            set { SetAttributeValue( cFixedNamesAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Force attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string Force
        {
            get { return GetAttributeValue( cForceAttribute ); }
            set { SetAttributeValue( cForceAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the KeyContainer attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string KeyContainer
        {
            get { return GetAttributeValue( cKeyContainerAttribute ); }
            set { SetAttributeValue( cKeyContainerAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the KeyFile attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string KeyFile
        {
            get { return GetAttributeValue( cKeyFileAttribute ); }
            set { SetAttributeValue( cKeyFileAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the MetabasePath attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string MetabasePath
        {
            // MetabasePath has no editor attached, so it is entered as plain text, unlike
            // PhysicalPath and TargetPath.
            get { return GetAttributeValue( cMetabasePathAttribute ); }
            set { SetAttributeValue( cMetabasePathAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the PhysicalPath attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PhysicalPath
        {
            // PhysicalPath uses the folder editor; the stored value is just the chosen or typed
            // string.
            get { return GetAttributeValue( cPhysicalPathAttribute ); }
            set { SetAttributeValue( cPhysicalPathAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the TargetPath attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string TargetPath
        {
            // TargetPath also uses the folder editor, like PhysicalPath, and the value is stored
            // without any existence check in this class.
            get { return GetAttributeValue( cTargetPathAttribute ); }
            set { SetAttributeValue( cTargetPathAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Timeout attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string Timeout
        {
            get { return GetAttributeValue( cTimeoutAttribute ); }
            set { SetAttributeValue( cTimeoutAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the ToolPath attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolPath
        {
            get { return GetAttributeValue( cToolPathAttribute ); }
            set { SetAttributeValue( cToolPathAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Updateable attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string Updateable
        {
            get { return GetAttributeValue( cUpdateableAttribute ); }
            set { SetAttributeValue( cUpdateableAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the VirtualPath attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string VirtualPath
        {
            // VirtualPath is plain text; unlike PhysicalPath, no folder editor is attached.
            get { return GetAttributeValue( cVirtualPathAttribute ); }
            set { SetAttributeValue( cVirtualPathAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the ToolExe attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
		[System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolExe
        {
            // ToolExe gets the single-file editor while ToolPath gets the folder editor, which
            // matches the pairing used in ALElement.
            get { return GetAttributeValue( cToolExeAttribute ); }
            set { SetAttributeValue( cToolExeAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the StandardOutputImportance attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string StandardOutputImportance
        {
            get { return GetAttributeValue( cStandardOutputImportanceAttribute ); }
            set { SetAttributeValue( cStandardOutputImportanceAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the StandardErrorImportance attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        public string StandardErrorImportance
        {
            get { return GetAttributeValue( cStandardErrorImportanceAttribute ); }
            set { SetAttributeValue( cStandardErrorImportanceAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the LogStandardErrorAsError attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [System.ComponentModel.TypeConverter( typeof(BuildSidekickBooleanConverter) )]
        public string LogStandardErrorAsError
        {
            get { return GetAttributeValue( cLogStandardErrorAsErrorAttribute ); }
            set { SetAttributeValue( cLogStandardErrorAsErrorAttribute, value ); }
        }



        #endregion

        /// <summary>
        /// The constructor.
        /// </summary>
        public AspNetCompilerElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        // Lists only ExitCode, with false. ExitCode is the only property in this class marked
        // Output, so no other name appears in the table.
        public override Hashtable GetOutputParameters()
        {
            // A fresh table is built per call, so callers may change it freely.
            Hashtable tTable = new Hashtable();
            tTable.Add( cExitCodeAttribute, false );

            // The returned table holds one entry, ExitCode mapped to false.
            return tTable;
        }

    }

    /// <summary>
    /// Associates this editor with the culture-assignment task under both its short and fully
    /// qualified names, for RuntimeVersion.Framework45.
    /// </summary>
    [BuildSidekick.ProjectDOM.Help("8f8314cc-82a6-4f16-a62d-b9f0d1d5e274")]
		[BuildSidekick.ProjectDOM.Associate( RuntimeVersion.Framework45, new string [] { "AssignCulture", "Microsoft.Build.Tasks.AssignCulture" } ) ]

    public class AssignCultureElement : TaskElement
    {
	#region Attribute Names
	
        // Four of these five names are output parameters. Files is the only input and the only one
        // marked Required.
        private const string cAssignedFilesAttribute = "AssignedFiles";
        private const string cAssignedFilesWithCultureAttribute = "AssignedFilesWithCulture";
        private const string cAssignedFilesWithNoCultureAttribute = "AssignedFilesWithNoCulture";
        private const string cCultureNeutralAssignedFilesAttribute = "CultureNeutralAssignedFiles";
        // Used by the Files property; it is the only constant here that GetOutputParameters does
        // not add.
        private const string cFilesAttribute = "Files";
       	#endregion

	#region Properties

        /// <summary>
        /// Gets or sets the AssignedFiles attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [Microsoft.Build.Framework.Output]
        public string AssignedFiles
        {
            // Unlike ExitCode in the other classes, these Output properties keep a setter and
            // carry no ReadOnly attribute, so a property grid lets the user type into them.
            get { return GetAttributeValue( cAssignedFilesAttribute ); }
            set { SetAttributeValue( cAssignedFilesAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the AssignedFilesWithCulture attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [Microsoft.Build.Framework.Output]
        public string AssignedFilesWithCulture
        {
            // This is the same writable-output pattern as AssignedFiles; the value passes through
            // unchanged in both directions.
            get { return GetAttributeValue( cAssignedFilesWithCultureAttribute ); }
            set { SetAttributeValue( cAssignedFilesWithCultureAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the AssignedFilesWithNoCulture attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [Microsoft.Build.Framework.Output]
        public string AssignedFilesWithNoCulture
        {
            // A writable output like the others in this class; the only difference is the
            // attribute name it reads and writes.
            get { return GetAttributeValue( cAssignedFilesWithNoCultureAttribute ); }
            set { SetAttributeValue( cAssignedFilesWithNoCultureAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the CultureNeutralAssignedFiles attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [Microsoft.Build.Framework.Output]
        public string CultureNeutralAssignedFiles
        {
            // The last writable output in this class; it is also listed with false in
            // GetOutputParameters.
            get { return GetAttributeValue( cCultureNeutralAssignedFilesAttribute ); }
            set { SetAttributeValue( cCultureNeutralAssignedFilesAttribute, value ); }
        }

        /// <summary>
        /// Gets or sets the Files attribute
        /// </summary>
        [System.ComponentModel.Category( "Input Parameters" )]
        [Microsoft.Build.Framework.Required]
        [System.ComponentModel.Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Files
        {
            // Files carries the Required marker, but nothing in this class enforces it. An empty
            // or missing Files attribute is read and written like any other value.
            get { return GetAttributeValue( cFilesAttribute ); }
            // Setting Files changes only its own attribute; this class does not clear or recompute
            // any of the four output attributes when it is set.
            set { SetAttributeValue( cFilesAttribute, value ); }
        }



        #endregion

        /// <summary>
        /// The constructor.
        /// </summary>
        public AssignCultureElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        // All four output names are added with false, so no entry here is flagged true, unlike
        // OutputAssembly in ALElement.
        public override Hashtable GetOutputParameters()
        {
            // A new table is built per call, so changing it does not affect later results.
            Hashtable tTable = new Hashtable();
            tTable.Add( cAssignedFilesAttribute, false );
            tTable.Add( cAssignedFilesWithCultureAttribute, false );
            tTable.Add( cAssignedFilesWithNoCultureAttribute, false );
            tTable.Add( cCultureNeutralAssignedFilesAttribute, false );

            // The returned table holds exactly four entries, each mapped to false, and Files is
            // not among them.
            return tTable;
        }

    }



}
