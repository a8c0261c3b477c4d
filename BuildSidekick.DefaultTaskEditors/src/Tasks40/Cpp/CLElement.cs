/*
 * Exposes the parameters of the CL task element as string properties that can be edited. Each
 * property reads and writes its value through the TaskElement accessors GetAttributeValue and
 * SetAttributeValue, keyed by a private string constant. The class declares no fields beyond those
 * constants, so all state lives in what the base class receives in the constructor.
 * System.ComponentModel attributes group the properties for a PropertyGrid and attach converters
 * and editors. MSBuild's Required and Output attributes mark the mandatory Sources parameter and
 * the result parameters. GetOutputParameters reports the output names in a new Hashtable.
 */
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using System.ComponentModel;
using System.Drawing.Design;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
	/// <type type="class" package="Cpp" runtimes="V12" since="v1.0.0.0">
	/// <summary>
	/// Provides access to the CL task for v4.0 of the .NET framework.
	/// </summary>
	/// <seealso cref="BuildSidekick.ProjectDOM.BaseElement"/>
	/// </type>
	[Associate(RuntimeVersion.Framework40, "CL", "Microsoft.Build.CPPTasks.CL")]
	public class CLElement : TaskElement
	{

		/// <summary>
		/// The element is built from its parent, its XML node and the comments that go with it. All
		/// three are handed straight to TaskElement and nothing else is set up here, so every
		/// property below depends on the state the base constructor keeps.
		/// </summary>
		public CLElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}


		/// <summary>
		/// Builds a fresh Hashtable on every call whose keys are the output parameter names, each
		/// paired with the boxed value false. Each caller gets its own table, so changing it does
		/// not affect later calls. The keys reuse the constants that the properties pass to the
		/// accessors.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			// Hashtable.Add throws ArgumentException on a key that is already present, so the
			// seven names added below must stay distinct. Adding a constant twice would make every
			// call fail.
			Hashtable outputParameters = new Hashtable();

			// These four entries each correspond to a property below that carries the MSBuild
			// Output attribute.
			outputParameters.Add(cObjectFiles, false);
			outputParameters.Add(cBrowseInformationFiles, false);
			outputParameters.Add(cXmlDocumentationFiles, false);
			outputParameters.Add(cPreprocessOutput, false);
			// SkippedExecution and SourcesCompiled also have Output-marked properties.
			// SkippedExecution is the only output property that also carries
			// BuildSidekickBooleanConverter.
			outputParameters.Add(cSkippedExecution, false);
			outputParameters.Add(cSourcesCompiled, false);
			// ExitCode is the one output name here with no property of its own in this class.
			// cExitCode is referenced only by this line, so the name appears in the table but
			// cannot be edited through the class.
			outputParameters.Add(cExitCode, false);

			// The table has seven keys and none of them is read from the node, so its contents are
			// the same whatever the task element holds.
			return outputParameters;
		}


		#region Local constants for Parameters


		/// <summary>
		/// Each constant holds the exact parameter name passed as the key to GetAttributeValue and
		/// SetAttributeValue; it equals the constant's name without its leading c. The C# property
		/// name is not what gets stored, so renaming a property alone leaves the stored key
		/// unchanged, while editing a constant changes which stored value its property reads and
		/// writes.
		/// </summary>
		private const string cAdditionalIncludeDirectories = "AdditionalIncludeDirectories";
		private const string cAdditionalUsingDirectories = "AdditionalUsingDirectories";
		private const string cDebugInformationFormat = "DebugInformationFormat";
		private const string cCompileAsManaged = "CompileAsManaged";
		private const string cSuppressStartupBanner = "SuppressStartupBanner";
		private const string cWarningLevel = "WarningLevel";
		private const string cTreatWarningAsError = "TreatWarningAsError";
		private const string cTrackerLogDirectory = "TrackerLogDirectory";
		private const string cMultiProcessorCompilation = "MultiProcessorCompilation";
		private const string cOptimization = "Optimization";
		private const string cInlineFunctionExpansion = "InlineFunctionExpansion";
		private const string cIntrinsicFunctions = "IntrinsicFunctions";
		private const string cFavorSizeOrSpeed = "FavorSizeOrSpeed";
		private const string cOmitFramePointers = "OmitFramePointers";
		private const string cEnableFiberSafeOptimizations = "EnableFiberSafeOptimizations";
		private const string cWholeProgramOptimization = "WholeProgramOptimization";
		private const string cPreprocessorDefinitions = "PreprocessorDefinitions";
		private const string cUndefinePreprocessorDefinitions = "UndefinePreprocessorDefinitions";
		private const string cUndefineAllPreprocessorDefinitions = "UndefineAllPreprocessorDefinitions";
		private const string cIgnoreStandardIncludePath = "IgnoreStandardIncludePath";
		private const string cPreprocessToFile = "PreprocessToFile";
		private const string cPreprocessOutputPath = "PreprocessOutputPath";
		private const string cPreprocessSuppressLineNumbers = "PreprocessSuppressLineNumbers";
		private const string cPreprocessKeepComments = "PreprocessKeepComments";
		private const string cStringPooling = "StringPooling";
		private const string cMinimalRebuild = "MinimalRebuild";
		private const string cExceptionHandling = "ExceptionHandling";
		private const string cSmallerTypeCheck = "SmallerTypeCheck";
		private const string cBasicRuntimeChecks = "BasicRuntimeChecks";
		private const string cRuntimeLibrary = "RuntimeLibrary";
		private const string cStructMemberAlignment = "StructMemberAlignment";
		private const string cBufferSecurityCheck = "BufferSecurityCheck";
		private const string cFunctionLevelLinking = "FunctionLevelLinking";
		private const string cEnableEnhancedInstructionSet = "EnableEnhancedInstructionSet";
		private const string cFloatingPointModel = "FloatingPointModel";
		private const string cFloatingPointExceptions = "FloatingPointExceptions";
		private const string cCreateHotpatchableImage = "CreateHotpatchableImage";
		private const string cDisableLanguageExtensions = "DisableLanguageExtensions";
		private const string cTreatWChar_tAsBuiltInType = "TreatWChar_tAsBuiltInType";
		private const string cForceConformanceInForLoopScope = "ForceConformanceInForLoopScope";
		private const string cRuntimeTypeInfo = "RuntimeTypeInfo";
		private const string cOpenMPSupport = "OpenMPSupport";
		private const string cPrecompiledHeader = "PrecompiledHeader";
		private const string cPrecompiledHeaderOutputFile = "PrecompiledHeaderOutputFile";
		private const string cExpandAttributedSource = "ExpandAttributedSource";
		private const string cAssemblerOutput = "AssemblerOutput";
		private const string cAssemblerListingLocation = "AssemblerListingLocation";
		private const string cObjectFileName = "ObjectFileName";
		private const string cProgramDataBaseFileName = "ProgramDataBaseFileName";
		/// <summary>
		/// GenerateXMLDocumentationFiles and, further down, XMLDocumentationFileName spell XML in
		/// capitals while XmlDocumentationFiles does not. The strings are handed on as keys exactly
		/// as written, so any change of capitalisation changes the key the base accessors receive.
		/// </summary>
		private const string cGenerateXMLDocumentationFiles = "GenerateXMLDocumentationFiles";
		private const string cBrowseInformation = "BrowseInformation";
		private const string cCallingConvention = "CallingConvention";
		private const string cCompileAs = "CompileAs";
		private const string cDisableSpecificWarnings = "DisableSpecificWarnings";
		private const string cForcedIncludeFiles = "ForcedIncludeFiles";
		private const string cForcedUsingFiles = "ForcedUsingFiles";
		private const string cShowIncludes = "ShowIncludes";
		private const string cEnablePREfast = "EnablePREfast";
		private const string cUseFullPaths = "UseFullPaths";
		private const string cOmitDefaultLibName = "OmitDefaultLibName";
		private const string cErrorReporting = "ErrorReporting";
		private const string cTreatSpecificWarningsAsErrors = "TreatSpecificWarningsAsErrors";
		private const string cUseUnicodeForAssemblerListing = "UseUnicodeForAssemblerListing";
		/// <summary>
		/// Sources is the only parameter whose property carries the MSBuild Required attribute.
		/// </summary>
		private const string cSources = "Sources";
		private const string cBuildingInIDE = "BuildingInIDE";
		private const string cProcessorNumber = "ProcessorNumber";
		private const string cPrecompiledHeaderFile = "PrecompiledHeaderFile";
		private const string cXMLDocumentationFileName = "XMLDocumentationFileName";
		private const string cBrowseInformationFile = "BrowseInformationFile";
		/// <summary>
		/// ObjectFiles through SkippedExecution, together with SourcesCompiled and ExitCode further
		/// down, are the seven names GetOutputParameters places in its table.
		/// </summary>
		private const string cObjectFiles = "ObjectFiles";
		private const string cBrowseInformationFiles = "BrowseInformationFiles";
		private const string cXmlDocumentationFiles = "XmlDocumentationFiles";
		private const string cPreprocessOutput = "PreprocessOutput";
		private const string cSkippedExecution = "SkippedExecution";
		/// <summary>
		/// The TLog names and TrackFileAccess belong to plain input properties, and none of them
		/// appears in the output table.
		/// </summary>
		private const string cTLogReadFiles = "TLogReadFiles";
		private const string cTLogWriteFiles = "TLogWriteFiles";
		private const string cTLogCommandFile = "TLogCommandFile";
		private const string cTrackFileAccess = "TrackFileAccess";
		private const string cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
		private const string cAttributeFileTracking = "AttributeFileTracking";
		private const string cSourcesCompiled = "SourcesCompiled";
		private const string cTrackedOutputFilesToIgnore = "TrackedOutputFilesToIgnore";
		private const string cTrackedInputFilesToIgnore = "TrackedInputFilesToIgnore";
		private const string cToolArchitecture = "ToolArchitecture";
		private const string cTrackerFrameworkPath = "TrackerFrameworkPath";
		private const string cTrackerSdkPath = "TrackerSdkPath";
		private const string cExcludedInputPaths = "ExcludedInputPaths";
		private const string cPathOverride = "PathOverride";
		private const string cAdditionalOptions = "AdditionalOptions";
		private const string cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
		private const string cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
		private const string cExitCode = "ExitCode";
		private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
		private const string cUseCommandProcessor = "UseCommandProcessor";
		private const string cEchoOff = "EchoOff";
		private const string cToolExe = "ToolExe";
		private const string cToolPath = "ToolPath";
		private const string cEnvironmentVariables = "EnvironmentVariables";
		private const string cTimeout = "Timeout";
		private const string cStandardOutputImportance = "StandardOutputImportance";
		private const string cStandardErrorImportance = "StandardErrorImportance";
		private const string cLogStandardErrorAsError = "LogStandardErrorAsError";
		


		#endregion


		#region Parameters


		/// <summary>
		/// Every property below has the same shape. The getter returns whatever GetAttributeValue
		/// yields for its constant, and the setter passes the new text to SetAttributeValue. There
		/// is no validation, trimming or caching here, so any rules for missing or empty values
		/// belong to the base class. Category only groups the property in a PropertyGrid.
		/// </summary>
		[Category("Input Parameters")]
		public string AdditionalIncludeDirectories
		{
			// Reads through the base class on every access, because this class keeps no copy of
			// the value.
			get { return GetAttributeValue(cAdditionalIncludeDirectories); }
			// The value is passed on unchanged, including null or an empty string. What
			// SetAttributeValue does with those is up to the base class.
			set { SetAttributeValue(cAdditionalIncludeDirectories, value); }
		}


		[Category("Input Parameters")]
		public string AdditionalUsingDirectories
		{
			get { return GetAttributeValue(cAdditionalUsingDirectories); }
			set { SetAttributeValue(cAdditionalUsingDirectories, value); }
		}


		[Category("Input Parameters")]
		public string DebugInformationFormat
		{
			get { return GetAttributeValue(cDebugInformationFormat); }
			set { SetAttributeValue(cDebugInformationFormat, value); }
		}


		/// <summary>
		/// CompileAsManaged has no converter even though several neighbours do, so it is edited as
		/// free text.
		/// </summary>
		[Category("Input Parameters")]
		public string CompileAsManaged
		{
			get { return GetAttributeValue(cCompileAsManaged); }
			set { SetAttributeValue(cCompileAsManaged, value); }
		}


		/// <summary>
		/// BuildSidekickBooleanConverter is attached through the standard TypeConverter attribute,
		/// which a PropertyGrid uses to convert between the shown value and the string. The
		/// property still takes and returns a string, so code that sets it directly is not limited
		/// to the converter's values.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string SuppressStartupBanner
		{
			get { return GetAttributeValue(cSuppressStartupBanner); }
			set { SetAttributeValue(cSuppressStartupBanner, value); }
		}


		/// <summary>
		/// WarningLevel has no converter or editor, so a grid offers plain text. Any string,
		/// numeric or not, is passed to SetAttributeValue as typed.
		/// </summary>
		[Category("Input Parameters")]
		public string WarningLevel
		{
			get { return GetAttributeValue(cWarningLevel); }
			set { SetAttributeValue(cWarningLevel, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string TreatWarningAsError
		{
			get { return GetAttributeValue(cTreatWarningAsError); }
			set { SetAttributeValue(cTreatWarningAsError, value); }
		}


		/// <summary>
		/// The Editor attribute names FolderSelectionEditor as this property's UITypeEditor, so a
		/// PropertyGrid opens that editor for it. The chosen text still goes through the same
		/// setter.
		/// </summary>
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string TrackerLogDirectory
		{
			get { return GetAttributeValue(cTrackerLogDirectory); }
			set { SetAttributeValue(cTrackerLogDirectory, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string MultiProcessorCompilation
		{
			get { return GetAttributeValue(cMultiProcessorCompilation); }
			set { SetAttributeValue(cMultiProcessorCompilation, value); }
		}


		/// <summary>
		/// Optimization, like InlineFunctionExpansion and FavorSizeOrSpeed below, has no converter,
		/// so its value is free text rather than a choice offered by this class.
		/// </summary>
		[Category("Input Parameters")]
		public string Optimization
		{
			get { return GetAttributeValue(cOptimization); }
			set { SetAttributeValue(cOptimization, value); }
		}


		[Category("Input Parameters")]
		public string InlineFunctionExpansion
		{
			get { return GetAttributeValue(cInlineFunctionExpansion); }
			set { SetAttributeValue(cInlineFunctionExpansion, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string IntrinsicFunctions
		{
			get { return GetAttributeValue(cIntrinsicFunctions); }
			set { SetAttributeValue(cIntrinsicFunctions, value); }
		}


		[Category("Input Parameters")]
		public string FavorSizeOrSpeed
		{
			get { return GetAttributeValue(cFavorSizeOrSpeed); }
			set { SetAttributeValue(cFavorSizeOrSpeed, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string OmitFramePointers
		{
			get { return GetAttributeValue(cOmitFramePointers); }
			set { SetAttributeValue(cOmitFramePointers, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string EnableFiberSafeOptimizations
		{
			get { return GetAttributeValue(cEnableFiberSafeOptimizations); }
			set { SetAttributeValue(cEnableFiberSafeOptimizations, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string WholeProgramOptimization
		{
			get { return GetAttributeValue(cWholeProgramOptimization); }
			set { SetAttributeValue(cWholeProgramOptimization, value); }
		}


		/// <summary>
		/// PreprocessorDefinitions is one string. Any separators inside it are kept as typed, since
		/// the property neither splits nor joins values.
		/// </summary>
		[Category("Input Parameters")]
		public string PreprocessorDefinitions
		{
			get { return GetAttributeValue(cPreprocessorDefinitions); }
			set { SetAttributeValue(cPreprocessorDefinitions, value); }
		}


		[Category("Input Parameters")]
		public string UndefinePreprocessorDefinitions
		{
			get { return GetAttributeValue(cUndefinePreprocessorDefinitions); }
			set { SetAttributeValue(cUndefinePreprocessorDefinitions, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string UndefineAllPreprocessorDefinitions
		{
			get { return GetAttributeValue(cUndefineAllPreprocessorDefinitions); }
			set { SetAttributeValue(cUndefineAllPreprocessorDefinitions, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string IgnoreStandardIncludePath
		{
			get { return GetAttributeValue(cIgnoreStandardIncludePath); }
			set { SetAttributeValue(cIgnoreStandardIncludePath, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string PreprocessToFile
		{
			get { return GetAttributeValue(cPreprocessToFile); }
			set { SetAttributeValue(cPreprocessToFile, value); }
		}


		/// <summary>
		/// PreprocessOutputPath gets the folder editor, while PreprocessToFile above is a
		/// converter-backed flag. The two are stored under separate keys and nothing here ties one
		/// to the other.
		/// </summary>
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string PreprocessOutputPath
		{
			get { return GetAttributeValue(cPreprocessOutputPath); }
			set { SetAttributeValue(cPreprocessOutputPath, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string PreprocessSuppressLineNumbers
		{
			get { return GetAttributeValue(cPreprocessSuppressLineNumbers); }
			set { SetAttributeValue(cPreprocessSuppressLineNumbers, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string PreprocessKeepComments
		{
			get { return GetAttributeValue(cPreprocessKeepComments); }
			set { SetAttributeValue(cPreprocessKeepComments, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string StringPooling
		{
			get { return GetAttributeValue(cStringPooling); }
			set { SetAttributeValue(cStringPooling, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string MinimalRebuild
		{
			get { return GetAttributeValue(cMinimalRebuild); }
			set { SetAttributeValue(cMinimalRebuild, value); }
		}


		[Category("Input Parameters")]
		public string ExceptionHandling
		{
			get { return GetAttributeValue(cExceptionHandling); }
			set { SetAttributeValue(cExceptionHandling, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string SmallerTypeCheck
		{
			get { return GetAttributeValue(cSmallerTypeCheck); }
			set { SetAttributeValue(cSmallerTypeCheck, value); }
		}


		[Category("Input Parameters")]
		public string BasicRuntimeChecks
		{
			get { return GetAttributeValue(cBasicRuntimeChecks); }
			set { SetAttributeValue(cBasicRuntimeChecks, value); }
		}


		/// <summary>
		/// RuntimeLibrary and StructMemberAlignment below take free text. Only properties marked
		/// with BuildSidekickBooleanConverter get a converter, so no choice list is offered for
		/// these.
		/// </summary>
		[Category("Input Parameters")]
		public string RuntimeLibrary
		{
			get { return GetAttributeValue(cRuntimeLibrary); }
			set { SetAttributeValue(cRuntimeLibrary, value); }
		}


		[Category("Input Parameters")]
		public string StructMemberAlignment
		{
			get { return GetAttributeValue(cStructMemberAlignment); }
			set { SetAttributeValue(cStructMemberAlignment, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string BufferSecurityCheck
		{
			get { return GetAttributeValue(cBufferSecurityCheck); }
			set { SetAttributeValue(cBufferSecurityCheck, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string FunctionLevelLinking
		{
			get { return GetAttributeValue(cFunctionLevelLinking); }
			set { SetAttributeValue(cFunctionLevelLinking, value); }
		}


		[Category("Input Parameters")]
		public string EnableEnhancedInstructionSet
		{
			get { return GetAttributeValue(cEnableEnhancedInstructionSet); }
			set { SetAttributeValue(cEnableEnhancedInstructionSet, value); }
		}


		[Category("Input Parameters")]
		public string FloatingPointModel
		{
			get { return GetAttributeValue(cFloatingPointModel); }
			set { SetAttributeValue(cFloatingPointModel, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string FloatingPointExceptions
		{
			get { return GetAttributeValue(cFloatingPointExceptions); }
			set { SetAttributeValue(cFloatingPointExceptions, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string CreateHotpatchableImage
		{
			get { return GetAttributeValue(cCreateHotpatchableImage); }
			set { SetAttributeValue(cCreateHotpatchableImage, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string DisableLanguageExtensions
		{
			get { return GetAttributeValue(cDisableLanguageExtensions); }
			set { SetAttributeValue(cDisableLanguageExtensions, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string TreatWChar_tAsBuiltInType
		{
			get { return GetAttributeValue(cTreatWChar_tAsBuiltInType); }
			set { SetAttributeValue(cTreatWChar_tAsBuiltInType, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string ForceConformanceInForLoopScope
		{
			get { return GetAttributeValue(cForceConformanceInForLoopScope); }
			set { SetAttributeValue(cForceConformanceInForLoopScope, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string RuntimeTypeInfo
		{
			get { return GetAttributeValue(cRuntimeTypeInfo); }
			set { SetAttributeValue(cRuntimeTypeInfo, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string OpenMPSupport
		{
			get { return GetAttributeValue(cOpenMPSupport); }
			set { SetAttributeValue(cOpenMPSupport, value); }
		}


		/// <summary>
		/// PrecompiledHeader is free text, while PrecompiledHeaderOutputFile and
		/// PrecompiledHeaderFile use FileSelectionEditor. The three keys are independent of each
		/// other.
		/// </summary>
		[Category("Input Parameters")]
		public string PrecompiledHeader
		{
			get { return GetAttributeValue(cPrecompiledHeader); }
			set { SetAttributeValue(cPrecompiledHeader, value); }
		}


		/// <summary>
		/// FileSelectionEditor is attached the same way as the folder editor, through the Editor
		/// attribute with UITypeEditor as the base editor type.
		/// </summary>
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string PrecompiledHeaderOutputFile
		{
			get { return GetAttributeValue(cPrecompiledHeaderOutputFile); }
			set { SetAttributeValue(cPrecompiledHeaderOutputFile, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string ExpandAttributedSource
		{
			get { return GetAttributeValue(cExpandAttributedSource); }
			set { SetAttributeValue(cExpandAttributedSource, value); }
		}


		[Category("Input Parameters")]
		public string AssemblerOutput
		{
			get { return GetAttributeValue(cAssemblerOutput); }
			set { SetAttributeValue(cAssemblerOutput, value); }
		}


		[Category("Input Parameters")]
		public string AssemblerListingLocation
		{
			get { return GetAttributeValue(cAssemblerListingLocation); }
			set { SetAttributeValue(cAssemblerListingLocation, value); }
		}


		/// <summary>
		/// ObjectFileName is an input with a file editor, distinct from the ObjectFiles output
		/// below. The two use different constants and so different keys.
		/// </summary>
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string ObjectFileName
		{
			get { return GetAttributeValue(cObjectFileName); }
			set { SetAttributeValue(cObjectFileName, value); }
		}


		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string ProgramDataBaseFileName
		{
			get { return GetAttributeValue(cProgramDataBaseFileName); }
			set { SetAttributeValue(cProgramDataBaseFileName, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string GenerateXMLDocumentationFiles
		{
			get { return GetAttributeValue(cGenerateXMLDocumentationFiles); }
			set { SetAttributeValue(cGenerateXMLDocumentationFiles, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string BrowseInformation
		{
			get { return GetAttributeValue(cBrowseInformation); }
			set { SetAttributeValue(cBrowseInformation, value); }
		}


		/// <summary>
		/// CallingConvention and CompileAs have no converter or editor, so whatever text is entered
		/// is stored as given.
		/// </summary>
		[Category("Input Parameters")]
		public string CallingConvention
		{
			get { return GetAttributeValue(cCallingConvention); }
			set { SetAttributeValue(cCallingConvention, value); }
		}


		[Category("Input Parameters")]
		public string CompileAs
		{
			get { return GetAttributeValue(cCompileAs); }
			set { SetAttributeValue(cCompileAs, value); }
		}


		/// <summary>
		/// DisableSpecificWarnings, and TreatSpecificWarningsAsErrors further down, each hold their
		/// whole warning list as one string, kept as typed.
		/// </summary>
		[Category("Input Parameters")]
		public string DisableSpecificWarnings
		{
			get { return GetAttributeValue(cDisableSpecificWarnings); }
			set { SetAttributeValue(cDisableSpecificWarnings, value); }
		}


		[Category("Input Parameters")]
		public string ForcedIncludeFiles
		{
			get { return GetAttributeValue(cForcedIncludeFiles); }
			set { SetAttributeValue(cForcedIncludeFiles, value); }
		}


		[Category("Input Parameters")]
		public string ForcedUsingFiles
		{
			get { return GetAttributeValue(cForcedUsingFiles); }
			set { SetAttributeValue(cForcedUsingFiles, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string ShowIncludes
		{
			get { return GetAttributeValue(cShowIncludes); }
			set { SetAttributeValue(cShowIncludes, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string EnablePREfast
		{
			get { return GetAttributeValue(cEnablePREfast); }
			set { SetAttributeValue(cEnablePREfast, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string UseFullPaths
		{
			get { return GetAttributeValue(cUseFullPaths); }
			set { SetAttributeValue(cUseFullPaths, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string OmitDefaultLibName
		{
			get { return GetAttributeValue(cOmitDefaultLibName); }
			set { SetAttributeValue(cOmitDefaultLibName, value); }
		}


		[Category("Input Parameters")]
		public string ErrorReporting
		{
			get { return GetAttributeValue(cErrorReporting); }
			set { SetAttributeValue(cErrorReporting, value); }
		}


		[Category("Input Parameters")]
		public string TreatSpecificWarningsAsErrors
		{
			get { return GetAttributeValue(cTreatSpecificWarningsAsErrors); }
			set { SetAttributeValue(cTreatSpecificWarningsAsErrors, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string UseUnicodeForAssemblerListing
		{
			get { return GetAttributeValue(cUseUnicodeForAssemblerListing); }
			set { SetAttributeValue(cUseUnicodeForAssemblerListing, value); }
		}


		/// <summary>
		/// The MSBuild Required attribute marks Sources as mandatory for the task. The setter here
		/// does not enforce this and accepts an empty or null value like any other property.
		/// </summary>
		[Category("Input Parameters")]
		[Microsoft.Build.Framework.Required]
		public string Sources
		{
			get { return GetAttributeValue(cSources); }
			set { SetAttributeValue(cSources, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string BuildingInIDE
		{
			get { return GetAttributeValue(cBuildingInIDE); }
			set { SetAttributeValue(cBuildingInIDE, value); }
		}


		/// <summary>
		/// ProcessorNumber is stored as text, and no numeric parsing or range check happens in this
		/// class.
		/// </summary>
		[Category("Input Parameters")]
		public string ProcessorNumber
		{
			get { return GetAttributeValue(cProcessorNumber); }
			set { SetAttributeValue(cProcessorNumber, value); }
		}


		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string PrecompiledHeaderFile
		{
			get { return GetAttributeValue(cPrecompiledHeaderFile); }
			set { SetAttributeValue(cPrecompiledHeaderFile, value); }
		}


		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string XMLDocumentationFileName
		{
			get { return GetAttributeValue(cXMLDocumentationFileName); }
			set { SetAttributeValue(cXMLDocumentationFileName, value); }
		}


		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string BrowseInformationFile
		{
			get { return GetAttributeValue(cBrowseInformationFile); }
			set { SetAttributeValue(cBrowseInformationFile, value); }
		}


		/// <summary>
		/// ObjectFiles carries the MSBuild Output attribute and is also listed by
		/// GetOutputParameters. It keeps a getter and setter like the inputs, so the same key can
		/// be read and written here.
		/// </summary>
		[Microsoft.Build.Framework.Output]
		[Category("Input Parameters")]
		public string ObjectFiles
		{
			get { return GetAttributeValue(cObjectFiles); }
			set { SetAttributeValue(cObjectFiles, value); }
		}


		[Microsoft.Build.Framework.Output]
		[Category("Input Parameters")]
		public string BrowseInformationFiles
		{
			get { return GetAttributeValue(cBrowseInformationFiles); }
			set { SetAttributeValue(cBrowseInformationFiles, value); }
		}


		[Microsoft.Build.Framework.Output]
		[Category("Input Parameters")]
		public string XmlDocumentationFiles
		{
			get { return GetAttributeValue(cXmlDocumentationFiles); }
			set { SetAttributeValue(cXmlDocumentationFiles, value); }
		}


		[Microsoft.Build.Framework.Output]
		[Category("Input Parameters")]
		public string PreprocessOutput
		{
			get { return GetAttributeValue(cPreprocessOutput); }
			set { SetAttributeValue(cPreprocessOutput, value); }
		}


		/// <summary>
		/// SkippedExecution combines Output with the boolean converter. It is listed in the output
		/// table and edited through BuildSidekickBooleanConverter in a grid.
		/// </summary>
		[Microsoft.Build.Framework.Output]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string SkippedExecution
		{
			get { return GetAttributeValue(cSkippedExecution); }
			set { SetAttributeValue(cSkippedExecution, value); }
		}


		/// <summary>
		/// TLogReadFiles, TLogWriteFiles and TLogCommandFile have neither a converter nor an
		/// editor, so they are plain text values.
		/// </summary>
		[Category("Input Parameters")]
		public string TLogReadFiles
		{
			get { return GetAttributeValue(cTLogReadFiles); }
			set { SetAttributeValue(cTLogReadFiles, value); }
		}


		[Category("Input Parameters")]
		public string TLogWriteFiles
		{
			get { return GetAttributeValue(cTLogWriteFiles); }
			set { SetAttributeValue(cTLogWriteFiles, value); }
		}


		[Category("Input Parameters")]
		public string TLogCommandFile
		{
			get { return GetAttributeValue(cTLogCommandFile); }
			set { SetAttributeValue(cTLogCommandFile, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string TrackFileAccess
		{
			get { return GetAttributeValue(cTrackFileAccess); }
			set { SetAttributeValue(cTrackFileAccess, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string MinimalRebuildFromTracking
		{
			get { return GetAttributeValue(cMinimalRebuildFromTracking); }
			set { SetAttributeValue(cMinimalRebuildFromTracking, value); }
		}


		/// <summary>
		/// SourcesCompiled is the last Output-marked property, and its name is also the sixth key
		/// GetOutputParameters adds.
		/// </summary>
		[Microsoft.Build.Framework.Output]
		[Category("Input Parameters")]
		public string SourcesCompiled
		{
			get { return GetAttributeValue(cSourcesCompiled); }
			set { SetAttributeValue(cSourcesCompiled, value); }
		}


		[Category("Input Parameters")]
		public string TrackedOutputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedOutputFilesToIgnore); }
			set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
		}


		[Category("Input Parameters")]
		public string TrackedInputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedInputFilesToIgnore); }
			set { SetAttributeValue(cTrackedInputFilesToIgnore, value); }
		}


		/// <summary>
		/// ToolArchitecture is free text; this class offers no fixed set of values for it.
		/// </summary>
		[Category("Input Parameters")]
		public string ToolArchitecture
		{
			get { return GetAttributeValue(cToolArchitecture); }
			set { SetAttributeValue(cToolArchitecture, value); }
		}


		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string TrackerFrameworkPath
		{
			get { return GetAttributeValue(cTrackerFrameworkPath); }
			set { SetAttributeValue(cTrackerFrameworkPath, value); }
		}


		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string TrackerSdkPath
		{
			get { return GetAttributeValue(cTrackerSdkPath); }
			set { SetAttributeValue(cTrackerSdkPath, value); }
		}


		[Category("Input Parameters")]
		public string ExcludedInputPaths
		{
			get { return GetAttributeValue(cExcludedInputPaths); }
			set { SetAttributeValue(cExcludedInputPaths, value); }
		}


		[Category("Input Parameters")]
		public string PathOverride
		{
			get { return GetAttributeValue(cPathOverride); }
			set { SetAttributeValue(cPathOverride, value); }
		}


		/// <summary>
		/// AdditionalOptions is stored as a single string exactly as typed, and this class adds
		/// nothing to it.
		/// </summary>
		[Category("Input Parameters")]
		public string AdditionalOptions
		{
			get { return GetAttributeValue(cAdditionalOptions); }
			set { SetAttributeValue(cAdditionalOptions, value); }
		}


		/// <summary>
		/// Whatever codes AcceptableNonZeroExitCodes holds are kept as one string, and nothing here
		/// checks that they are numbers.
		/// </summary>
		[Category("Input Parameters")]
		public string AcceptableNonZeroExitCodes
		{
			get { return GetAttributeValue(cAcceptableNonZeroExitCodes); }
			set { SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
		}


		[Category("Input Parameters")]
		public string ActiveToolSwitchesValues
		{
			get { return GetAttributeValue(cActiveToolSwitchesValues); }
			set { SetAttributeValue(cActiveToolSwitchesValues, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string YieldDuringToolExecution
		{
			get { return GetAttributeValue(cYieldDuringToolExecution); }
			set { SetAttributeValue(cYieldDuringToolExecution, value); }
		}


		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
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


		/// <summary>
		/// ToolExe uses FileSelectionEditor while ToolPath below uses FolderSelectionEditor. The
		/// two values are stored under separate keys and are not combined here.
		/// </summary>
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string ToolExe
		{
			get { return GetAttributeValue(cToolExe); }
			set { SetAttributeValue(cToolExe, value); }
		}


		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}


		/// <summary>
		/// EnvironmentVariables is stored as one string, with no splitting into name and value
		/// pairs done here.
		/// </summary>
		[Category("Input Parameters")]
		public string EnvironmentVariables
		{
			get { return GetAttributeValue(cEnvironmentVariables); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}


		/// <summary>
		/// Timeout is text like every other property. No conversion to a number or unit happens in
		/// this class, so a non-numeric value is stored as given.
		/// </summary>
		[Category("Input Parameters")]
		public string Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}


		[Category("Input Parameters")]
		public string StandardOutputImportance
		{
			get { return GetAttributeValue(cStandardOutputImportance); }
			set { SetAttributeValue(cStandardOutputImportance, value); }
		}


		[Category("Input Parameters")]
		public string StandardErrorImportance
		{
			get { return GetAttributeValue(cStandardErrorImportance); }
			set { SetAttributeValue(cStandardErrorImportance, value); }
		}


		/// <summary>
		/// LogStandardErrorAsError is the last property and follows the same pattern, with the
		/// boolean converter and no editor.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string LogStandardErrorAsError
		{
			get { return GetAttributeValue(cLogStandardErrorAsError); }
			set { SetAttributeValue(cLogStandardErrorAsError, value); }
		}


		#endregion

	}
}
