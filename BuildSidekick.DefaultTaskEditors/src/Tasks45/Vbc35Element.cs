using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Build.Framework;
using System.Xml;
using BuildSidekick.DefaultTaskEditors;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	/// <summary>
	/// Represents Vbc task.
	/// </summary>
	/// <example>
	/// <!--Vbc-->
	/// <Vbc 
	/// 
	/// Sources="@(VBSource)" 
	/// AdditionalLibPaths="FolderName;FolderName;..."
	/// AddModules="FileName.netmodule;FileName.netmodule;..."
	/// BaseAddress="Value" 
	/// CodePage="Value" 
	/// DebugType="[none|full|pdbonly]" 
	/// DefineConstants="Value" 
	/// DelaySign="[false|true]" 
	/// DisabledWarnings="5,6,7"
	/// DocumentationFile="FileName.txt" 
	/// EmitDebugInformation="[false|true]" 
	/// ErrorReport="[none|prompt|send|queue]" 
	/// FileAlignment="Value" 
	/// GenerateDocumentation="[false|true]" 
	/// Imports="Namespace;Namespace;..." 
	/// KeyContainer="Value" 
	/// KeyFile="FileName" 
	/// LinkResources="FileName.dll;FileName.dll;..." 
	/// MainEntryPoint="Value" 
	/// NoConfig="[false|true]"
	/// NoLogo="[false|true]" 
	/// NoStandardLib="[false|true]"
	/// NoWarnings="[false|true]" 
	/// 
	/// Optimize="[false|true]" 
	/// OptionCompare="Value" 
	/// OptionExplicit="[false|true]"
	/// OptionStrict="[false|true]"
	/// OutputAssembly="FileName.dll" 
	/// Platform="[anycpu|x86|x64|itanium]" 
	/// 
	/// References="FileName.dll;FileName.dll;..." 
	/// RemoveIntegerChecks="[false|true]" 
	/// Resources="FileName.resx;FileName.resx;..." 
	/// ResponseFiles="FileName.rsp" 
	/// RootNamespace="Value" 
	/// SdkPath="Value" 
	/// <!-- precedence (per item level) over TreatWarningsAsErrors-->
	/// WarningsAsErrors="5;6;7"
	/// WarningsNotAsErrors="8;9;95125"
	///		
	/// TargetCompactFramework="[false|true]" 
	/// TargetType="[exe|library|module|winexe|appcontainerexe]" 
	/// Timeout="Value" 
	/// ToolPath="Value" 
	/// TreatWarningsAsErrors="[false|true]" 
	/// UseHostCompilerIfAvailable="[false|true]" 
	/// Utf8Output="[false|true]" 
	/// Verbosity="[normal|verbose]" 
	/// Win32Icon="FileName" 
	/// Win32Resources="FileName.RES" 
	///
	/// ModuleAssemblyName="Value"
	/// NoVBRuntimeReference="[false|true]"
	/// OptionInfer="[false|true]"
	/// Prefer32Bit="[false|true]" 
	/// ToolExe="FileName" 
	/// StandardOutputImportance="[high|low|normal]" 
	/// StandardErrorImportance="[high|low|normal]" 
	/// LogStandardErrorAsError="[false|true]" 
	/// OptionStrictType="[off|on]" 
	/// VBRuntimePath="Value" 
	/// VBRuntime="[basic|default|none]" 
	/// PdbFile="FileName" 
	/// HighEntropyVA="[false|true]" 
	/// NoWin32Manifest="[false|true]" 
	/// SubsystemVersion="Value" 
	/// Win32Manifest="FileName" 
	/// Win32Resource="FileName.res" 	
	/// /&gt;
	/// </example>
	[Associate( RuntimeVersion.Framework45, "Vbc", "Microsoft.Build.Tasks.Vbc" )]
    [Help( "595278b1-2782-4577-b1ba-b4b5ab5625a3" )]
	public class Vbc35Element : TaskElement
	{
		// Constants
		#region
		// 4.0 attributes
		private const string cAdditionalLibPaths = "AdditionalLibPaths";
		private const string cAddModules = "AddModules";
		private const string cBaseAddress = "BaseAddress";
		private const string cCodePage = "CodePage";
		private const string cDebugType = "DebugType";
		private const string cDefineConstants = "DefineConstants";
		private const string cDelaySign = "DelaySign";
		private const string cDisabledWarnings = "DisabledWarnings";
		private const string cDocumentationFile = "DocumentationFile";
		private const string cEmitDebugInformation = "EmitDebugInformation";
		private const string cErrorReport = "ErrorReport";
		private const string cExitCode = "ExitCode";
		private const string cFileAlignment = "FileAlignment";
		private const string cGenerateDocumentation = "GenerateDocumentation";
		private const string cImports = "Imports";
		private const string cKeyContainer = "KeyContainer";
		private const string cKeyFile = "KeyFile";
		private const string cLinkResources = "LinkResources";
		private const string cMainEntryPoint = "MainEntryPoint";
		private const string cNoLogo = "NoLogo";
		private const string cNoConfig = "NoConfig";
		private const string cNoStandardLib = "NoStandardLib";
		private const string cNoWarnings = "NoWarnings";
		private const string cOptimize = "Optimize";
		private const string cOptionCompare = "OptionCompare";
		private const string cOptionExplicit = "OptionExplicit";
		private const string cOptionStrict = "OptionStrict";
		private const string cOutputAssembly = "OutputAssembly";
		private const string cPlatform = "Platform";
		private const string cReferences = "References";
		private const string cRemoveIntegerChecks = "RemoveIntegerChecks";
		private const string cResources = "Resources";
		private const string cResponseFiles = "ResponseFiles";
		private const string cRootNamespace = "RootNamespace";
		private const string cSdkPath = "SdkPath";
		private const string cSources = "Sources";
		private const string cTargetCompactFramework = "TargetCompactFramework";
		private const string cTargetType = "TargetType";
		private const string cTimeout = "Timeout";
		private const string cToolPath = "ToolPath";	
		private const string cTreatWarningsAsErrors = "TreatWarningsAsErrors";
		private const string cUseHostCompilerIfAvailable = "UseHostCompilerIfAvailable";
		private const string cUtf8Output = "Utf8Output";
		private const string cVerbosity = "Verbosity";
		private const string cWarningsAsErrors = "WarningsAsErrors";
		private const string cWarningsNotAsErrors = "WarningsNotAsErrors";
		private const string cWin32Icon = "Win32Icon";
		private const string cWin32Resources = "Win32Resources";

		// 3.5 attributes
		private const string cModuleAssemblyName = "ModuleAssemblyName";
		private const string cNoVBRuntimeReference = "NoVBRuntimeReference";
		private const string cOptionInfer = "OptionInfer";
		private const string cPrefer32BitAttribute = "Prefer32Bit";
		private const string cToolExeAttribute = "ToolExe";
		private const string cStandardOutputImportanceAttribute = "StandardOutputImportance";
		private const string cStandardErrorImportanceAttribute = "StandardErrorImportance";
		private const string cLogStandardErrorAsErrorAttribute = "LogStandardErrorAsError";
		private const string cOptionStrictTypeAttribute = "OptionStrictType";
		private const string cVBRuntimePathAttribute = "VBRuntimePath";
		private const string cVBRuntimeAttribute = "VBRuntime";
		private const string cPdbFileAttribute = "PdbFile";
		private const string cHighEntropyVAAttribute = "HighEntropyVA";
		private const string cNoWin32ManifestAttribute = "NoWin32Manifest";
		private const string cSubsystemVersionAttribute = "SubsystemVersion";
		private const string cWin32ManifestAttribute = "Win32Manifest";
		private const string cWin32ResourceAttribute = "Win32Resource";

		// 4.5 attributes
		private const string cLangVersion = "LangVersion";
		/// <summary>
		/// Newer attribute names are grouped by version only for reading; all are exposed by the
		/// same element and attribute association.
		/// </summary>
		private const string cYieldDuringToolExecution = "YieldDuringToolExecution";

		// 4.5.1 attributes
		private const string cUseCommandProcessor = "UseCommandProcessor";
		private const string cEchoOff = "EchoOff";
		private const string cEnvironmentVariables = "EnvironmentVariables";

		#endregion
		// Properties
		#region Properties

        [Category("Input Parameters")]
        public string LangVersion
        {
            // Each property is a thin view over one XML attribute: reads and writes go through the
            // attribute name constant, so renaming a constant changes the attribute written to the
            // project file.
            get { return GetAttributeValue(cLangVersion); }
            set { SetAttributeValue(cLangVersion, value); }
        }

		/// <summary>
		/// Boolean-like options stay strings so that property functions and expressions such as
		/// "$(Flag)" survive; the converter only offers true and false choices in the grid.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string YieldDuringToolExecution
		{
			get { return GetAttributeValue(cYieldDuringToolExecution); }
			set { SetAttributeValue(cYieldDuringToolExecution, value); }
		}

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseCommandProcessor
        {
            get { return GetAttributeValue(cUseCommandProcessor); }
            set { SetAttributeValue(cUseCommandProcessor, value); }
        }

        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string EchoOff
        {
            get { return GetAttributeValue(cEchoOff); }
            set { SetAttributeValue(cEchoOff, value); }
        }

        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            get { return GetAttributeValue(cEnvironmentVariables); }
            set { SetAttributeValue(cEnvironmentVariables, value); }
        }		
		
		[Category("Input Parameters")]
		public string ModuleAssemblyName
		{
			get { return GetAttributeValue( cModuleAssemblyName ); }
			set { SetAttributeValue( cModuleAssemblyName, value ); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string NoVBRuntimeReference
		{
			get { return GetAttributeValue( cNoVBRuntimeReference ); }
			set { SetAttributeValue( cNoVBRuntimeReference, value ); }
		}
		
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string OptionInfer
		{
			get { return GetAttributeValue( cOptionInfer ); }
			set { SetAttributeValue( cOptionInfer, value ); }
		}

		/// <summary>
		/// The folder editor only helps pick a path; the stored value is still the raw string, so
		/// several folders are separated by semicolons by hand.
		/// </summary>
		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string AdditionalLibPaths
		{
			get { return GetAttributeValue( cAdditionalLibPaths ); }
			set { SetAttributeValue( cAdditionalLibPaths, value ); }
		}

		[Category("Input Parameters")]
		public string AddModules
		{
			get { return GetAttributeValue( cAddModules ); }
			set { SetAttributeValue( cAddModules, value ); }
		}

		/// <summary>
		/// Specifies the preferred base address at which to load a DLL. For example, BaseAddress="285212672". 
		/// The default is based on the project's type.
		/// </summary>
		[Category("Input Parameters")]
		public string BaseAddress
		{
			get { return GetAttributeValue( cBaseAddress ); }
			set { SetAttributeValue( cBaseAddress, value ); }
		}
		
		/// <summary>
		/// Specifies the code page to use for all source code files in the compilation.
		/// </summary>
		[Category("Input Parameters")]
		public string CodePage
		{
			get { return GetAttributeValue( cCodePage ); }
			set { SetAttributeValue( cCodePage, value ); }
		}
		
		/// <summary>
		/// Specifies the type of debugging information that is generated. Possible values are full, pdbonly, none. 
		/// The default is full.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickDebugTypeConverter))]
		[Category("Input Parameters")]
		public string DebugType
		{
			// An absent or empty DebugType attribute reads back as "full", so the grid shows the
			// default without writing it; the attribute stays unset until the user assigns a
			// value.
			get { string value = GetAttributeValue( cDebugType ); return String.IsNullOrEmpty(value) ? BuildSidekick.DefaultTaskEditors.DebugType.full.ToString() : value; }
			set { SetAttributeValue( cDebugType, value ); }
		}

		
		/// <summary>
		/// Specifies a semi-colon delimited list of symbols. A symbol that is defined through this option has the same effect as adding a symbol by using #DEFINE
		/// </summary>
		[Category("Input Parameters")]
		public string DefineConstants
		{
			get { return GetAttributeValue( cDefineConstants ); }
			set { SetAttributeValue( cDefineConstants, value ); }
		}
		
		/// <summary>
		/// Places only the public key in the assembly. Can have a value of True or False. 
		/// The default is False.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string DelaySign
		{
			get { return GetAttributeValue( cDelaySign ); }
			set { SetAttributeValue( cDelaySign, value ); }
		}
		
		/// <summary>
		/// Suppresses compiler warnings by their ID for all output files. Comma-separated or space-separated lists can be used.
		/// Warning! Align this option with WarningsAsErrors and WarningsNotAsErrors.
		/// </summary>
		[Category("Input Parameters")]
		public string DisabledWarnings
		{
			// Values here interact with WarningsAsErrors and WarningsNotAsErrors; the editor does
			// not check that the three lists agree.
			get { return GetAttributeValue( cDisabledWarnings ); }
			set { SetAttributeValue( cDisabledWarnings, value ); }
		}
		
		/// <summary>
		/// Specifies an XML documentation filename.
		/// </summary>
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string DocumentationFile
		{
			get { return GetAttributeValue( cDocumentationFile ); }
			set { SetAttributeValue( cDocumentationFile, value ); }
		}
		
		/// <summary>
		/// Emits debugging information. Set to True for debug builds and False for release builds. 
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string EmitDebugInformation
		{
			get { return GetAttributeValue( cEmitDebugInformation ); }
			set { SetAttributeValue( cEmitDebugInformation, value ); }
		}
	
		/// <summary>
		/// Specifies whether to send an internal compiler error report to Microsoft. Can have a value of none, prompt, or send. 
		/// The default is none.
		/// </summary>
		[Category("Input Parameters")]
		public string ErrorReport
		{
			// An absent or empty ErrorReport attribute reads back as "none" without being written
			// to the project; only an explicit assignment creates the attribute.
			get { string value = GetAttributeValue( cErrorReport ); return String.IsNullOrEmpty(value) ? ErrorReportType.none.ToString() : value; }
			set { SetAttributeValue( cErrorReport, value ); }
		}
		
		/// <summary>
		/// An integer is returned if the tool's exit code represents the number of warnings or errors. 
		/// 0 is returned if the tool's exit code represents success, and -1 is returned if the tool's exit code represents failure.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		public string ExitCode
		{
			// Marked [Output]; it is normally filled by the task, so a value set here is just
			// written as an attribute.
			get { return GetAttributeValue( cExitCode ); }
			set { SetAttributeValue( cExitCode, value ); }
		}
		
		/// <summary>
		/// Specifies the size in bytes of sections in the output file. Must be one of the following values: 512, 1024, 2048, 4096, or 8192. 
		/// There is no default.
		/// </summary>
		[Category("Input Parameters")]
		public string FileAlignment
		{
			get { return GetAttributeValue( cFileAlignment ); }
			set { SetAttributeValue( cFileAlignment, value ); }
		}

		/// <summary>
		/// Specifies whether to build an XML documentation file.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string GenerateDocumentation
		{
			get { return GetAttributeValue( cGenerateDocumentation ); }
			set { SetAttributeValue( cGenerateDocumentation, value ); }
		}
		
		/// <summary>
		/// Specifies a semicolon-delimited list of namespaces declared to be in the source code files.
		/// </summary>
		[Category("Input Parameters")]
		public string Imports
		{
			get { return GetAttributeValue( cImports ); }
			set { SetAttributeValue( cImports, value ); }
		}
		
		/// <summary>
		/// Specifies a strong name key container.
		/// </summary>
		[Category("Input Parameters")]
		public string KeyContainer
		{
			get { return GetAttributeValue( cKeyContainer ); }
			set { SetAttributeValue( cKeyContainer, value ); }
		}
		
		/// <summary>
		/// Specifies a strong name key file.
		/// </summary>
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string KeyFile
		{
			get { return GetAttributeValue( cKeyFile ); }
			set { SetAttributeValue( cKeyFile, value ); }
		}

		/// <summary>
		/// Specifies a semicolon-delimited list of named .NET Framework resource files.
		/// </summary>
		[Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string LinkResources
		{
			get { return GetAttributeValue( cLinkResources ); }
			set { SetAttributeValue( cLinkResources, value ); }
		}

		/// <summary>
		/// Specifies the name of the type containing Main(). 
		/// </summary>
		[Category("Input Parameters")]
		public string MainEntryPoint
		{
			get { return GetAttributeValue( cMainEntryPoint ); }
			set { SetAttributeValue( cMainEntryPoint, value ); }
		}
		
		/// <summary>
		/// Specifies whether to ignore a local compiler configuration file.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string NoConfig
		{
			get { return GetAttributeValue( cNoConfig ); }
			set { SetAttributeValue( cNoConfig, value ); }
		}
		
		/// <summary>
		/// Specifies whether to suppress the compiler banner. 
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string NoLogo
		{
			get { return GetAttributeValue( cNoLogo ); }
			set { SetAttributeValue( cNoLogo, value ); }
		}
		
		/// <summary>
		/// Specifies whether to import mscorlib.dll within your application load the compilation
		/// environment including the common Visual Basic .NET runtime library typically referenced with #R. 
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string NoStandardLib
		{
			get { return GetAttributeValue( cNoStandardLib ); }
			set { SetAttributeValue( cNoStandardLib, value ); }
		}

		/// <summary>
		/// Specifies whether to display compiler warnings.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string NoWarnings
		{
			get { return GetAttributeValue( cNoWarnings ); }
			set { SetAttributeValue( cNoWarnings, value ); }
		}
		
		/// <summary>
		/// Enables/disables optimizations. Can have a value of True or False. 
		/// The default is False.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string Optimize
		{
			get { return GetAttributeValue( cOptimize ); }
			set { SetAttributeValue( cOptimize, value ); }
		}
		
		/// <summary>
		/// Can have a value of Binary or Text. 
		/// The default is Binary.
		/// </summary>
		[Category("Input Parameters")]
		public string OptionCompare
		{
			get { return GetAttributeValue( cOptionCompare ); }
			set { SetAttributeValue( cOptionCompare, value ); }
		}
		
		/// <summary>
		/// Can have a value of True or False. 
		/// The default is False.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string OptionExplicit
		{
			get { return GetAttributeValue( cOptionExplicit ); }
			set { SetAttributeValue( cOptionExplicit, value ); }
		}
		
		/// <summary>
		/// Can have a value of True or False. 
		/// The default is False.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string OptionStrict
		{
			get { return GetAttributeValue( cOptionStrict ); }
			set { SetAttributeValue( cOptionStrict, value ); }
		}
		
		/// <summary>
		/// Specifies the name of the output file.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		public string OutputAssembly
		{
			// Marked [Output] and also listed by GetOutputParameters, so it can be both set and
			// consumed.
			get { return GetAttributeValue( cOutputAssembly ); }
			set { SetAttributeValue( cOutputAssembly, value ); }
		}
		
		/// <summary>
		/// Specifies the target CPU for output. Can have a value of x86, x64, Itanium or AnyCPU. 
		/// The default is AnyCPU.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
		[Category("Input Parameters")]
		public string Platform
		{
			// An absent or empty Platform attribute reads back as the AnyCPU name from
			// PlatformType, so a project with no Platform shows AnyCPU while its XML stays
			// unchanged.
			get { string value = GetAttributeValue( cPlatform ); return String.IsNullOrEmpty(value) ? PlatformType.AnyCPU.ToString() : value; }
			set { SetAttributeValue( cPlatform, value ); }
		}
		
		/// <summary>
		/// Specifies assemblies to reference in this compilation. The task produces a compilation error if this attribute is not set.
		/// </summary>
		[Category("Input Parameters")]
		public string References
		{
			get { return GetAttributeValue( cReferences ); }
			set { SetAttributeValue( cReferences, value ); }
		}
		
		/// <summary>
		/// Specifies to remove integer overflow checks. 
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string RemoveIntegerChecks
		{
			get { return GetAttributeValue( cRemoveIntegerChecks ); }
			set { SetAttributeValue( cRemoveIntegerChecks, value ); }
		}
		
		/// <summary>
		/// Specifies a name of the .NET Framework resource to compile.
		/// </summary>
		[Category("Input Parameters")]
		public string Resources
		{
			get { return GetAttributeValue( cResources ); }
			set { SetAttributeValue( cResources, value ); }
		}

		/// <summary>
		/// Specifies a response file (.rsp) that contains additional command-line compiler options.
		/// </summary>
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string ResponseFiles
		{
			get { return GetAttributeValue( cResponseFiles ); }
			set { SetAttributeValue( cResponseFiles, value ); }
		}
		
		/// <summary>
		/// Specifies the name to use for the initial namespace in the compilation.
		/// </summary>
		[Category("Input Parameters")]
		public string RootNamespace
		{
			get { return GetAttributeValue( cRootNamespace ); }
			set { SetAttributeValue( cRootNamespace, value ); }
		}

		/// <summary>
		/// Specifies the directory path from which to consume the common Visual Basic Runtime components.
		/// </summary>
		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string SdkPath
		{
			get { return GetAttributeValue( cSdkPath ); }
			set { SetAttributeValue( cSdkPath, value ); }
		}
		
		/// <summary>
		/// Specifies a filename pattern to use for the source of the .NET Framework code and controls embedded in a Visual Basic .NET application.
		/// </summary>
		[Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string Sources
		{
			get { return GetAttributeValue( cSources ); }
			set { SetAttributeValue( cSources, value ); }
		}
		
		/// <summary>
		/// Specifies whether the output is intended to be run on the .NET Compact Framework. 
		/// The default is False.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string TargetCompactFramework
		{
			get { return GetAttributeValue( cTargetCompactFramework ); }
			set { SetAttributeValue( cTargetCompactFramework, value ); }
		}
		
		/// <summary>
		/// Specifies the format of the output file. Can have a value of exe, library, module, winexe, or appcontainerexe. 
		/// The default is exe.
		/// </summary>
		[Category("Input Parameters")]
		public string TargetType
		{
			get { return GetAttributeValue( cTargetType ); }
			set { SetAttributeValue( cTargetType, value ); }
		}
		
		/// <summary>
		/// Specifies the number of milliseconds to wait until the compiler aborts. 
		/// The default is 0, which uses an endless timeout.
		/// </summary>
		[Category("Input Parameters")]
		public string Timeout
		{
			// Stored as typed text; no numeric check is made, so a non-number reaches the build
			// unchanged.
			get { return GetAttributeValue( cTimeout ); }
			set { SetAttributeValue( cTimeout, value ); }
		}		

		/// <summary>
		/// Specifies the folder that contains the compiler executable to use.
		/// </summary>
		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string ToolPath
		{
			get { return GetAttributeValue( cToolPath ); }
			set { SetAttributeValue( cToolPath, value ); }
		}

		/// <summary>
		/// Specifies all warnings should be treated as errors.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string TreatWarningsAsErrors
		{
			get { return GetAttributeValue( cTreatWarningsAsErrors ); }
			set { SetAttributeValue( cTreatWarningsAsErrors, value ); }
		}
		
		/// <summary>
		/// Uses the host compiler if it is available with the current set of compiler settings to support in-process compilation. 
		/// The default is False.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string UseHostCompilerIfAvailable
		{
			get { return GetAttributeValue( cUseHostCompilerIfAvailable ); }
			set { SetAttributeValue( cUseHostCompilerIfAvailable, value ); }
		}
		
		/// <summary>
		/// Specifies that all compiler output should be encoded in UTF-8 format. 
		/// The default is False.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string Utf8Output
		{
			get { return GetAttributeValue( cUtf8Output ); }
			set { SetAttributeValue( cUtf8Output, value ); }
		}
		
		/// <summary>
		/// Specifies what output is displayed in the build log. 
		/// The default is "normal".
		/// </summary>
		[Category("Input Parameters")]
		public string Verbosity
		{
			get { return GetAttributeValue( cVerbosity ); }
			set { SetAttributeValue( cVerbosity, value ); }
		}
		
		/// <summary>
		/// Specifies a list of warnings that should be treated as errors.
		/// Warning! Align this option with DisabledWarnings and WarningsNotAsErrors.
		/// </summary>
		[Category("Input Parameters")]
		public string WarningsAsErrors
		{
			// Per the class example, these per-warning lists take precedence over
			// TreatWarningsAsErrors.
			get { return GetAttributeValue( cWarningsAsErrors ); }
			set { SetAttributeValue( cWarningsAsErrors, value ); }
		}
		
		/// <summary>
		/// Specifies a list of warnings that should not be treated as errors.
		/// </summary>
		[Category("Input Parameters")]
		public string WarningsNotAsErrors
		{
			get { return GetAttributeValue( cWarningsNotAsErrors ); }
			set { SetAttributeValue( cWarningsNotAsErrors, value ); }
		}
		
		/// <summary>
		/// Specifies a Microsoft Windows icon to associate with the project. 
		/// </summary>
		[Category("Input Parameters")]
		public string Win32Icon
		{
			get { return GetAttributeValue( cWin32Icon ); }
			set { SetAttributeValue( cWin32Icon, value ); }
		}
		
		/// <summary>
		/// Specifies a Win32 resource to insert into the resultant binary file. 
		/// </summary>
		[Category("Input Parameters")]
		public string Win32Resources
		{
			get { return GetAttributeValue( cWin32Resources ); }
			set { SetAttributeValue( cWin32Resources, value ); }
		}

		#region Version 3.5 properties
		
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string Prefer32Bit
		{
			get { return GetAttributeValue( cPrefer32BitAttribute ); }
			set { SetAttributeValue( cPrefer32BitAttribute, value ); }
		}
		
		/// <summary>
		/// Specifies the file name of the compiler executable to use.
		/// </summary>
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string ToolExe
		{
			get { return GetAttributeValue( cToolExeAttribute ); }
			set { SetAttributeValue( cToolExeAttribute, value ); }
		}
		
		[Category("Input Parameters")]		
		public string StandardOutputImportance
		{
			get { return GetAttributeValue( cStandardOutputImportanceAttribute ); }
			set { SetAttributeValue( cStandardOutputImportanceAttribute, value ); }
		}
		
		[Category("Input Parameters")]		
		public string StandardErrorImportance
		{
			get { return GetAttributeValue( cStandardErrorImportanceAttribute ); }
			set { SetAttributeValue( cStandardErrorImportanceAttribute, value ); }
		}
		
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string LogStandardErrorAsError
		{
			get { return GetAttributeValue( cLogStandardErrorAsErrorAttribute ); }
			set { SetAttributeValue( cLogStandardErrorAsErrorAttribute, value ); }
		}

		[Category("Input Parameters")]
		public string OptionStrictType
		{
			get { return GetAttributeValue( cOptionStrictTypeAttribute ); }
			set { SetAttributeValue( cOptionStrictTypeAttribute, value ); }
		}
		
		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string VBRuntimePath
		{
			get { return GetAttributeValue( cVBRuntimePathAttribute ); }
			set { SetAttributeValue( cVBRuntimePathAttribute, value ); }
		}
		
		[Category("Input Parameters")]
		public string VBRuntime
		{
			get { return GetAttributeValue( cVBRuntimeAttribute ); }
			set { SetAttributeValue( cVBRuntimeAttribute, value ); }
		}
		
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string PdbFile
		{
			get { return GetAttributeValue( cPdbFileAttribute ); }
			set { SetAttributeValue( cPdbFileAttribute, value ); }
		}
		
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string HighEntropyVA
		{
			get { return GetAttributeValue( cHighEntropyVAAttribute ); }
			set { SetAttributeValue( cHighEntropyVAAttribute, value ); }
		}
		
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string NoWin32Manifest
		{
			get { return GetAttributeValue( cNoWin32ManifestAttribute ); }
			set { SetAttributeValue( cNoWin32ManifestAttribute, value ); }
		}
		
		[Category("Input Parameters")]
		public string SubsystemVersion
		{
			get { return GetAttributeValue( cSubsystemVersionAttribute ); }
			set { SetAttributeValue( cSubsystemVersionAttribute, value ); }
		}
		
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string Win32Manifest
		{
			get { return GetAttributeValue( cWin32ManifestAttribute ); }
			set { SetAttributeValue( cWin32ManifestAttribute, value ); }
		}
		
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]
		public string Win32Resource
		{
			get { return GetAttributeValue( cWin32ResourceAttribute ); }
			set { SetAttributeValue( cWin32ResourceAttribute, value ); }
		}
		#endregion
		#endregion
		// Constructors
		#region
		public Vbc35Element( BaseElement parent, XmlNode node, List<XmlComment> comments ) : base( parent, node, comments ) { }
		#endregion
		// Overriden methods
		#region
		public override System.Collections.Hashtable GetOutputParameters()
		{
			// Lists the task outputs that can be bound to items or properties; both map to false,
			// and any new [Output] property needs its own entry here or it will not be offered as
			// an output.
			System.Collections.Hashtable result = new System.Collections.Hashtable();
			// ExitCode is an output even though it sits in the input category of the grid, so it
			// must stay in this table.
			result.Add( cExitCode, false );
			// OutputAssembly is both settable as an input and offered as an output, matching its
			// [Output] attribute.
			result.Add( cOutputAssembly, false );
			return result;
		}
		#endregion
	}
}
