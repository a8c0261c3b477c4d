/*
 * Exposes the parameters of the Vbc build task as string properties that a property grid can show
 * and edit. Each property reads and writes through the inherited GetAttributeValue and
 * SetAttributeValue, keyed by a private constant holding the parameter name, so this class keeps
 * no fields of its own. Editor and TypeConverter attributes choose how the grid edits a value:
 * file and folder pickers, booleans, debug types and platforms. Three getters supply a default
 * when the stored value is null or empty. GetOutputParameters reports the two parameters that are
 * also marked as task outputs.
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

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
	/// <summary>
	/// Associate pairs this class with the task name Vbc and the type Microsoft.Build.Tasks.Vbc
	/// under RuntimeVersion.Framework20, and Help carries an identifier that is passed through as
	/// given.
	/// </summary>
	[Help("595278b1-2782-4577-b1ba-b4b5ab5625a3")]
	[Associate(RuntimeVersion.Framework20 , "Vbc", "Microsoft.Build.Tasks.Vbc")]
	public class VbcElement : TaskElement
	{
		#region Native Parameter Names

		/// <summary>
		/// Each constant is the exact parameter name that its property passes to GetAttributeValue
		/// and SetAttributeValue, so a misspelling reads and writes a different parameter without
		/// any error. cExitCode and cOutputAssembly also serve as the keys returned by
		/// GetOutputParameters.
		/// </summary>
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

		#endregion

		#region Constructor

		/// <summary>
		/// Passes parent, node and comments straight to TaskElement and does no setup of its own,
		/// because every property value lives in the state the base class manages.
		/// </summary>
		public VbcElement( BaseElement parent , XmlNode node , List<XmlComment> comments ) : base( parent , node , comments ) { }

		#endregion

		#region Input Properties

		/// <summary>
		/// The Editor attribute makes the grid open FolderSelectionEditor for this value, while the
		/// property itself stays a plain string.
		/// </summary>
		[Editor(typeof(FolderSelectionEditor) , typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string AdditionalLibPaths
		{
			get { return GetAttributeValue(cAdditionalLibPaths); }
			set { SetAttributeValue(cAdditionalLibPaths , value); }
		}

		[Category("Input Parameters")]
		public string AddModules
		{
			get { return GetAttributeValue(cAddModules); }
			set { SetAttributeValue(cAddModules , value); }
		}

		[Category("Input Parameters")]
		public string BaseAddress
		{
			get { return GetAttributeValue(cBaseAddress); }
			set { SetAttributeValue(cBaseAddress , value); }
		}

		[Category("Input Parameters")]
		public string CodePage
		{
			get { return GetAttributeValue(cCodePage); }
			set { SetAttributeValue(cCodePage , value); }
		}

		/// <summary>
		/// BuildSidekickDebugTypeConverter supplies the grid's choices for this value, but the
		/// property still stores and returns a string, so any text set in code passes through
		/// unchanged.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickDebugTypeConverter))]
		[Category("Input Parameters")]
		public string DebugType
		{
			get
			{
				// A null or empty stored value reads back as DebugType.full.ToString(), which is
				// the member name "full". Because the getter never writes that default, the
				// element stays unchanged until the setter runs.
				var s = GetAttributeValue(cDebugType);
				if ( String.IsNullOrEmpty(s) ) return BuildSidekick.DefaultTaskEditors.DebugType.full.ToString();
				return s;
			}
			// Stores the value as given, with no check against the converter's choices. Setting an
			// empty string makes later reads fall back to "full" again.
			set { SetAttributeValue(cDebugType , value); }
		}

		[Category("Input Parameters")]
		public string DefineConstants
		{
			get { return GetAttributeValue(cDefineConstants); }
			set { SetAttributeValue(cDefineConstants , value); }
		}

		/// <summary>
		/// The boolean converter governs only how the grid presents and parses the text. The
		/// property is still a string, so values other than true or false set from code are kept as
		/// they are.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string DelaySign
		{
			get { return GetAttributeValue(cDelaySign); }
			set { SetAttributeValue(cDelaySign , value); }
		}

		[Category("Input Parameters")]
		public string DisabledWarnings
		{
			get { return GetAttributeValue(cDisabledWarnings); }
			set { SetAttributeValue(cDisabledWarnings , value); }
		}

		/// <summary>
		/// DocumentationFile, KeyFile and ResponseFiles use the single-file FileSelectionEditor,
		/// whereas LinkResources and Sources use FilesSelectionEditor.
		/// </summary>
		[Editor(typeof(FileSelectionEditor) , typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string DocumentationFile
		{
			get { return GetAttributeValue(cDocumentationFile); }
			set { SetAttributeValue(cDocumentationFile , value); }
		}

		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		[Category("Input Parameters")]
		public string EmitDebugInformation
		{
			get { return GetAttributeValue(cEmitDebugInformation); }
			set { SetAttributeValue(cEmitDebugInformation , value); }
		}

		[Category("Input Parameters")]
		public string ErrorReport
		{
			get
			{
				// When nothing is stored, the getter returns ErrorReportType.none.ToString(),
				// which is "none". As with DebugType, the default appears only on read.
				var s = GetAttributeValue(cErrorReport);
				if ( String.IsNullOrEmpty(s) ) return ErrorReportType.none.ToString();
				return s;
			}
			set { SetAttributeValue(cErrorReport , value); }
		}

		/// <summary>
		/// ExitCode carries the MSBuild Output attribute although it sits in the Input Parameters
		/// category. It is one of the two keys that GetOutputParameters lists, so the attribute and
		/// that table should be kept in step.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		public string ExitCode
		{
			get { return GetAttributeValue(cExitCode); }
			set { SetAttributeValue(cExitCode , value); }
		}

		[Category("Input Parameters")]
		public string FileAlignment
		{
			get { return GetAttributeValue(cFileAlignment); }
			set { SetAttributeValue(cFileAlignment , value); }
		}

		/// <summary>
		/// GenerateDocumentation and DocumentationFile are stored independently; nothing here keeps
		/// them consistent with each other.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string GenerateDocumentation
		{
			get { return GetAttributeValue(cGenerateDocumentation); }
			set { SetAttributeValue(cGenerateDocumentation , value); }
		}

		[Category("Input Parameters")]
		public string Imports
		{
			get { return GetAttributeValue(cImports); }
			set { SetAttributeValue(cImports , value); }
		}

		[Category("Input Parameters")]
		public string KeyContainer
		{
			get { return GetAttributeValue(cKeyContainer); }
			set { SetAttributeValue(cKeyContainer , value); }
		}

		[Editor(typeof(FileSelectionEditor) , typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string KeyFile
		{
			get { return GetAttributeValue(cKeyFile); }
			set { SetAttributeValue(cKeyFile , value); }
		}

		/// <summary>
		/// FilesSelectionEditor is the editor for parameters that hold several files. The result is
		/// stored in the same single string.
		/// </summary>
		[Editor(typeof(FilesSelectionEditor) , typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string LinkResources
		{
			get { return GetAttributeValue(cLinkResources); }
			set { SetAttributeValue(cLinkResources , value); }
		}

		[Category("Input Parameters")]
		public string MainEntryPoint
		{
			get { return GetAttributeValue(cMainEntryPoint); }
			set { SetAttributeValue(cMainEntryPoint , value); }
		}

		/// <summary>
		/// NoConfig, NoLogo, NoStandardLib, NoWarnings and Optimize all follow the same pattern:
		/// the boolean converter in the grid, with plain string storage.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string NoConfig
		{
			get { return GetAttributeValue(cNoConfig); }
			set { SetAttributeValue(cNoConfig , value); }
		}

		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string NoLogo
		{
			get { return GetAttributeValue(cNoLogo); }
			set { SetAttributeValue(cNoLogo , value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string NoStandardLib
		{
			get { return GetAttributeValue(cNoStandardLib); }
			set { SetAttributeValue(cNoStandardLib , value); }
		}

		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string NoWarnings
		{
			get { return GetAttributeValue(cNoWarnings); }
			set { SetAttributeValue(cNoWarnings , value); }
		}

		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string Optimize
		{
			get { return GetAttributeValue(cOptimize); }
			set { SetAttributeValue(cOptimize , value); }
		}

		/// <summary>
		/// OptionCompare has no converter, so the grid offers free text, unlike OptionExplicit and
		/// OptionStrict below.
		/// </summary>
		[Category("Input Parameters")]
		public string OptionCompare
		{
			get { return GetAttributeValue(cOptionCompare); }
			set { SetAttributeValue(cOptionCompare , value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string OptionExplicit
		{
			get { return GetAttributeValue(cOptionExplicit); }
			set { SetAttributeValue(cOptionExplicit , value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string OptionStrict
		{
			get { return GetAttributeValue(cOptionStrict); }
			set { SetAttributeValue(cOptionStrict , value); }
		}

		/// <summary>
		/// OutputAssembly is both an input in the grid and an Output-marked parameter, and it is
		/// the second key in GetOutputParameters.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		public string OutputAssembly
		{
			get { return GetAttributeValue(cOutputAssembly); }
			set { SetAttributeValue(cOutputAssembly , value); }
		}

		[TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
		[Category("Input Parameters")]
		public string Platform
		{
			get
			{
				// An absent or empty value reads as PlatformType.AnyCPU.ToString(), which is
				// "AnyCPU". This is the only default among the properties that use a custom
				// converter other than DebugType.
				var s = GetAttributeValue(cPlatform);
				if ( String.IsNullOrEmpty(s) ) return PlatformType.AnyCPU.ToString();
				return s;
			}
			set { SetAttributeValue(cPlatform , value); }
		}

		/// <summary>
		/// References, Resources and Imports have no Editor attribute, so they are edited as raw
		/// text even though they may name several items.
		/// </summary>
		[Category("Input Parameters")]
		public string References
		{
			get { return GetAttributeValue(cReferences); }
			set { SetAttributeValue(cReferences , value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string RemoveIntegerChecks
		{
			get { return GetAttributeValue(cRemoveIntegerChecks); }
			set { SetAttributeValue(cRemoveIntegerChecks , value); }
		}

		[Category("Input Parameters")]
		public string Resources
		{
			get { return GetAttributeValue(cResources); }
			set { SetAttributeValue(cResources , value); }
		}

		[Editor(typeof(FileSelectionEditor) , typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string ResponseFiles
		{
			get { return GetAttributeValue(cResponseFiles); }
			set { SetAttributeValue(cResponseFiles , value); }
		}

		[Category("Input Parameters")]
		public string RootNamespace
		{
			get { return GetAttributeValue(cRootNamespace); }
			set { SetAttributeValue(cRootNamespace , value); }
		}

		[Editor(typeof(FolderSelectionEditor) , typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string SdkPath
		{
			get { return GetAttributeValue(cSdkPath); }
			set { SetAttributeValue(cSdkPath , value); }
		}

		[Editor(typeof(FilesSelectionEditor) , typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string Sources
		{
			get { return GetAttributeValue(cSources); }
			set { SetAttributeValue(cSources , value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string TargetCompactFramework
		{
			get { return GetAttributeValue(cTargetCompactFramework); }
			set { SetAttributeValue(cTargetCompactFramework , value); }
		}

		/// <summary>
		/// TargetType has no converter, so any text is accepted and stored without validation.
		/// </summary>
		[Category("Input Parameters")]
		public string TargetType
		{
			get { return GetAttributeValue(cTargetType); }
			set { SetAttributeValue(cTargetType , value); }
		}

		/// <summary>
		/// Timeout is kept as text. No numeric parsing or range check happens here, so a
		/// non-numeric value is stored as written.
		/// </summary>
		[Category("Input Parameters")]
		public string Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout , value); }
		}

		/// <summary>
		/// ToolPath and SdkPath both use FolderSelectionEditor in the grid.
		/// </summary>
		[Editor( typeof( FolderSelectionEditor ) , typeof( UITypeEditor ) )]
		[Category("Input Parameters")]
		public string ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath , value); }
		}

		/// <summary>
		/// TreatWarningsAsErrors is independent of the WarningsAsErrors and WarningsNotAsErrors
		/// lists further down; setting one does not change the others.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string TreatWarningsAsErrors
		{
			get { return GetAttributeValue(cTreatWarningsAsErrors); }
			set { SetAttributeValue(cTreatWarningsAsErrors , value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string UseHostCompilerIfAvailable
		{
			get { return GetAttributeValue(cUseHostCompilerIfAvailable); }
			set { SetAttributeValue(cUseHostCompilerIfAvailable , value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string Utf8Output
		{
			get { return GetAttributeValue(cUtf8Output); }
			set { SetAttributeValue(cUtf8Output , value); }
		}

		/// <summary>
		/// Verbosity has no converter, so the grid takes free text here too.
		/// </summary>
		[Category("Input Parameters")]
		public string Verbosity
		{
			get { return GetAttributeValue(cVerbosity); }
			set { SetAttributeValue(cVerbosity , value); }
		}

		[Category("Input Parameters")]
		public string WarningsAsErrors
		{
			get { return GetAttributeValue(cWarningsAsErrors); }
			set { SetAttributeValue(cWarningsAsErrors , value); }
		}

		[Category("Input Parameters")]
		public string WarningsNotAsErrors
		{
			get { return GetAttributeValue(cWarningsNotAsErrors); }
			set { SetAttributeValue(cWarningsNotAsErrors , value); }
		}

		/// <summary>
		/// Win32Icon and Win32Resources have no Editor attribute, so they are typed as paths rather
		/// than chosen in a file picker.
		/// </summary>
		[Category("Input Parameters")]
		public string Win32Icon
		{
			get { return GetAttributeValue(cWin32Icon); }
			set { SetAttributeValue(cWin32Icon , value); }
		}

		[Category("Input Parameters")]
		public string Win32Resources
		{
			get { return GetAttributeValue(cWin32Resources); }
			set { SetAttributeValue(cWin32Resources , value); }
		}

		#endregion

		#region Output Properties

		/// <summary>
		/// Builds a new Hashtable on every call, so a caller can change the result without
		/// affecting later calls. The keys are the parameter names cExitCode and cOutputAssembly,
		/// which match the two Output-marked properties.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable outputParameters = new Hashtable();
			// Hashtable.Add throws on a duplicate key, so any output added later needs a distinct
			// constant. Each entry's value is false, and the caller decides what that value means.
			outputParameters.Add( cExitCode , false );
			outputParameters.Add( cOutputAssembly , false );
			return outputParameters;
		}

		#endregion

	}
}
