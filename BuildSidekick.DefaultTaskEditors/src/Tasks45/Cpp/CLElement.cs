/*
 * Presents the C++ CL compile task, for the .NET 4.5 runtime, as string properties that a property
 * grid can show and edit. Each getter and setter goes through GetAttributeValue and
 * SetAttributeValue on the base class, keyed by one of the name constants, so the task element's
 * attributes are the only store the properties share. The attributes on each property only choose
 * the grid's yes/no converter, folder or file picker, required mark or output mark.
 * GetOutputParameters builds its table from the same constants, which ties the listed results to
 * the [Output] properties and adds one result that has no property.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using BuildSidekick;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
    /// <summary>
    /// Associates this class with the CL task for the .NET 4.5 runtime, by its short name and by
    /// its full type name.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework45, "CL", "Microsoft.Build.CPPTasks.CL")]
    public class CLElement : TaskElement
    {
		/// <summary>
		/// Each constant is the exact attribute name that its property reads through
		/// GetAttributeValue and writes through SetAttributeValue. Changing a string points the
		/// property at a different attribute in the build file. Spelling and case must therefore
		/// stay exactly as written, underscores included.
		/// </summary>
		const string cAdditionalIncludeDirectories = "AdditionalIncludeDirectories";
		/// <summary>
		/// A constant does nothing until a property or GetOutputParameters passes it to the base
		/// class. Adding a name here shows nothing new in the grid; a new parameter needs both the
		/// constant and a property that uses it.
		/// </summary>
		const string cAdditionalUsingDirectories = "AdditionalUsingDirectories";
		/// <summary>
		/// Its property has neither a converter nor a picker, so the grid shows a plain text box,
		/// and whatever is typed, an empty string included, goes to SetAttributeValue as it is.
		/// </summary>
		const string cDebugInformationFormat = "DebugInformationFormat";
		const string cCompileAsManaged = "CompileAsManaged";
		const string cSuppressStartupBanner = "SuppressStartupBanner";
		const string cWarningLevel = "WarningLevel";
		/// <summary>
		/// The singular TreatWarningAsError is its own attribute, separate from
		/// cTreatSpecificWarningsAsErrors further down. The two are set independently, and nothing
		/// in this class keeps them consistent.
		/// </summary>
		const string cTreatWarningAsError = "TreatWarningAsError";
		/// <summary>
		/// Names a directory, which is why its property takes the folder picker; cTLogReadFiles and
		/// the other TLog names below get plain text instead.
		/// </summary>
		const string cTrackerLogDirectory = "TrackerLogDirectory";
		const string cMultiProcessorCompilation = "MultiProcessorCompilation";
		/// <summary>
		/// Unlike the neighbouring yes/no names, the properties for Optimization,
		/// InlineFunctionExpansion and FavorSizeOrSpeed carry no converter, so each is edited as
		/// free text.
		/// </summary>
		const string cOptimization = "Optimization";
		const string cInlineFunctionExpansion = "InlineFunctionExpansion";
		const string cIntrinsicFunctions = "IntrinsicFunctions";
		const string cFavorSizeOrSpeed = "FavorSizeOrSpeed";
		const string cOmitFramePointers = "OmitFramePointers";
		const string cEnableFiberSafeOptimizations = "EnableFiberSafeOptimizations";
		const string cWholeProgramOptimization = "WholeProgramOptimization";
		/// <summary>
		/// cPreprocessorDefinitions, cUndefinePreprocessorDefinitions and
		/// cUndefineAllPreprocessorDefinitions are three separate attributes. Setting the last one
		/// through its yes/no property does not clear the first two in this class.
		/// </summary>
		const string cPreprocessorDefinitions = "PreprocessorDefinitions";
		const string cUndefinePreprocessorDefinitions = "UndefinePreprocessorDefinitions";
		const string cUndefineAllPreprocessorDefinitions = "UndefineAllPreprocessorDefinitions";
		/// <summary>
		/// cIgnoreStandardIncludePath is a yes/no switch, while the include directory names above
		/// are text. These are separate attributes, and neither property reads the other.
		/// </summary>
		const string cIgnoreStandardIncludePath = "IgnoreStandardIncludePath";
		/// <summary>
		/// PreprocessToFile, PreprocessOutputPath and the output PreprocessOutput below are three
		/// distinct attributes; of these, GetOutputParameters lists only PreprocessOutput.
		/// </summary>
		const string cPreprocessToFile = "PreprocessToFile";
		const string cPreprocessOutputPath = "PreprocessOutputPath";
		const string cPreprocessSuppressLineNumbers = "PreprocessSuppressLineNumbers";
		const string cPreprocessKeepComments = "PreprocessKeepComments";
		const string cStringPooling = "StringPooling";
		/// <summary>
		/// Distinct from cMinimalRebuildFromTracking further down; both back yes/no properties, and
		/// each writes its own attribute.
		/// </summary>
		const string cMinimalRebuild = "MinimalRebuild";
		const string cExceptionHandling = "ExceptionHandling";
		const string cSmallerTypeCheck = "SmallerTypeCheck";
		const string cBasicRuntimeChecks = "BasicRuntimeChecks";
		const string cRuntimeLibrary = "RuntimeLibrary";
		const string cStructMemberAlignment = "StructMemberAlignment";
		const string cBufferSecurityCheck = "BufferSecurityCheck";
		const string cFunctionLevelLinking = "FunctionLevelLinking";
		/// <summary>
		/// EnableEnhancedInstructionSet and the other text names in this run differ from the yes/no
		/// names only by the converter on their property; the constant itself carries no type.
		/// </summary>
		const string cEnableEnhancedInstructionSet = "EnableEnhancedInstructionSet";
		/// <summary>
		/// cFloatingPointModel is edited as text, while cFloatingPointExceptions beside it gets the
		/// yes/no converter. The properties decide that pairing, not these strings.
		/// </summary>
		const string cFloatingPointModel = "FloatingPointModel";
		const string cFloatingPointExceptions = "FloatingPointExceptions";
		const string cCreateHotpatchableImage = "CreateHotpatchableImage";
		const string cDisableLanguageExtensions = "DisableLanguageExtensions";
		/// <summary>
		/// The property keeps the underscore in its own name as well, so the grid label and the
		/// attribute it writes read the same.
		/// </summary>
		const string cTreatWChar_tAsBuiltInType = "TreatWChar_tAsBuiltInType";
		const string cForceConformanceInForLoopScope = "ForceConformanceInForLoopScope";
		const string cRuntimeTypeInfo = "RuntimeTypeInfo";
		const string cOpenMPSupport = "OpenMPSupport";
		/// <summary>
		/// Three related names follow: cPrecompiledHeader is edited as text, while
		/// cPrecompiledHeaderOutputFile and cPrecompiledHeaderFile each get the single-file picker.
		/// </summary>
		const string cPrecompiledHeader = "PrecompiledHeader";
		const string cPrecompiledHeaderOutputFile = "PrecompiledHeaderOutputFile";
		const string cExpandAttributedSource = "ExpandAttributedSource";
		/// <summary>
		/// cAssemblerOutput is an input despite its name: its property has no [Output] mark, and
		/// GetOutputParameters does not list it.
		/// </summary>
		const string cAssemblerOutput = "AssemblerOutput";
		const string cAssemblerListingLocation = "AssemblerListingLocation";
		/// <summary>
		/// cObjectFileName is an input edited with a file picker, and cObjectFiles further down is
		/// the output. Swapping the two strings would make the output property write the input
		/// attribute, and GetOutputParameters would list the wrong name.
		/// </summary>
		const string cObjectFileName = "ObjectFileName";
		const string cProgramDataBaseFileName = "ProgramDataBaseFileName";
		/// <summary>
		/// This is an input with the yes/no converter, not an output. Of the three documentation
		/// names, only cXmlDocumentationFiles is listed by GetOutputParameters.
		/// </summary>
		const string cGenerateXMLDocumentationFiles = "GenerateXMLDocumentationFiles";
		/// <summary>
		/// cBrowseInformation, cBrowseInformationFile and cBrowseInformationFiles are three
		/// attributes: a yes/no input, a single-file input and a listed result. The strings differ
		/// by little, so pasting one in place of another would quietly point a property at a
		/// different attribute.
		/// </summary>
		const string cBrowseInformation = "BrowseInformation";
		/// <summary>
		/// cCompileAs is separate from cCompileAsManaged near the top; both back text properties
		/// that write their own attributes.
		/// </summary>
		const string cCallingConvention = "CallingConvention";
		const string cCompileAs = "CompileAs";
		const string cDisableSpecificWarnings = "DisableSpecificWarnings";
		const string cForcedIncludeFiles = "ForcedIncludeFiles";
		const string cForcedUsingFiles = "ForcedUsingFiles";
		const string cShowIncludes = "ShowIncludes";
		const string cEnablePREfast = "EnablePREfast";
		const string cUseFullPaths = "UseFullPaths";
		const string cOmitDefaultLibName = "OmitDefaultLibName";
		const string cErrorReporting = "ErrorReporting";
		const string cTreatSpecificWarningsAsErrors = "TreatSpecificWarningsAsErrors";
		const string cUseUnicodeForAssemblerListing = "UseUnicodeForAssemblerListing";
		/// <summary>
		/// The one name whose property is [Required]. The setter still passes the value to
		/// SetAttributeValue without checking it first.
		/// </summary>
		const string cSources = "Sources";
		const string cBuildingInIDE = "BuildingInIDE";
		/// <summary>
		/// ProcessorNumber is text with no converter, while MultiProcessorCompilation is a yes/no
		/// choice; the two attributes are set independently.
		/// </summary>
		const string cProcessorNumber = "ProcessorNumber";
		const string cPrecompiledHeaderFile = "PrecompiledHeaderFile";
		const string cXMLDocumentationFileName = "XMLDocumentationFileName";
		const string cBrowseInformationFile = "BrowseInformationFile";
		/// <summary>
		/// cObjectFiles, cBrowseInformationFiles, cXmlDocumentationFiles, cPreprocessOutput and
		/// cSkippedExecution name results. Together with cSourcesCompiled below, they are the six
		/// [Output] names that GetOutputParameters lists.
		/// </summary>
		const string cObjectFiles = "ObjectFiles";
		const string cBrowseInformationFiles = "BrowseInformationFiles";
		/// <summary>
		/// The "Xml" casing here differs from cGenerateXMLDocumentationFiles and
		/// cXMLDocumentationFileName. Each string follows its own parameter name, so the three must
		/// not be made uniform.
		/// </summary>
		const string cXmlDocumentationFiles = "XmlDocumentationFiles";
		/// <summary>
		/// Differs from cPreprocessOutputPath only by the Path suffix. That one is an input with a
		/// folder picker; this one is a listed result with no picker.
		/// </summary>
		const string cPreprocessOutput = "PreprocessOutput";
		const string cSkippedExecution = "SkippedExecution";
		/// <summary>
		/// The three TLog names get no picker on their properties, unlike cTrackerLogDirectory, so
		/// these values are typed by hand.
		/// </summary>
		const string cTLogReadFiles = "TLogReadFiles";
		const string cTLogWriteFiles = "TLogWriteFiles";
		const string cTLogCommandFile = "TLogCommandFile";
		/// <summary>
		/// cTrackFileAccess and cMinimalRebuildFromTracking are yes/no inputs among the tracking
		/// names. Of all the tracking names, only cSourcesCompiled is an output.
		/// </summary>
		const string cTrackFileAccess = "TrackFileAccess";
		const string cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
		const string cAttributeFileTracking = "AttributeFileTracking";
		/// <summary>
		/// An output that sits among the tracking inputs. Its place in the list has no effect,
		/// since GetOutputParameters picks it by name.
		/// </summary>
		const string cSourcesCompiled = "SourcesCompiled";
		/// <summary>
		/// Despite the word Output in the name, this is an input: its property has no [Output]
		/// mark, and GetOutputParameters has no entry for it.
		/// </summary>
		const string cTrackedOutputFilesToIgnore = "TrackedOutputFilesToIgnore";
		const string cTrackedInputFilesToIgnore = "TrackedInputFilesToIgnore";
		const string cToolArchitecture = "ToolArchitecture";
		const string cTrackerFrameworkPath = "TrackerFrameworkPath";
		const string cTrackerSdkPath = "TrackerSdkPath";
		/// <summary>
		/// Typed as text with no picker, unlike cTrackerFrameworkPath and cTrackerSdkPath just
		/// above, whose properties take the folder picker.
		/// </summary>
		const string cExcludedInputPaths = "ExcludedInputPaths";
		const string cPathOverride = "PathOverride";
		const string cAdditionalOptions = "AdditionalOptions";
		/// <summary>
		/// Plain text; nothing in this class links it to cExitCode, which only names a listed
		/// result.
		/// </summary>
		const string cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
		const string cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
		/// <summary>
		/// This is used only by GetOutputParameters. No property reads or writes this attribute.
		/// </summary>
		const string cExitCode = "ExitCode";
		/// <summary>
		/// cYieldDuringToolExecution, cUseCommandProcessor and cEchoOff back the yes/no switches
		/// for running the tool, and all three properties carry the converter.
		/// </summary>
		const string cYieldDuringToolExecution = "YieldDuringToolExecution";
		const string cUseCommandProcessor = "UseCommandProcessor";
		const string cEchoOff = "EchoOff";
		/// <summary>
		/// cToolExe gets the file picker on its property and cToolPath the folder picker, so
		/// swapping the two strings would pair each attribute with the wrong picker.
		/// </summary>
		const string cToolExe = "ToolExe";
		const string cToolPath = "ToolPath";
		const string cEnvironmentVariables = "EnvironmentVariables";
		const string cTimeout = "Timeout";
		/// <summary>
		/// Both importance names are free text on their properties, so any word typed is stored,
		/// and no list of values is offered.
		/// </summary>
		const string cStandardOutputImportance = "StandardOutputImportance";
		const string cStandardErrorImportance = "StandardErrorImportance";
		const string cLogStandardErrorAsError = "LogStandardErrorAsError";

		/// <summary>
		/// Every property is a string that passes straight through to the attribute named by its
		/// constant. The attributes on a property only change how the grid groups, converts or
		/// edits the value. What gets stored is always the string the setter receives.
		/// </summary>
		[Category("Input Parameters")]
		public string AdditionalIncludeDirectories { get { return GetAttributeValue(cAdditionalIncludeDirectories); } set { SetAttributeValue(cAdditionalIncludeDirectories, value); } }
		/// <summary>
		/// No folder picker is attached here, unlike TrackerLogDirectory, so a list of directories
		/// is typed as one string, separators and all.
		/// </summary>
		[Category("Input Parameters")]
		public string AdditionalUsingDirectories { get { return GetAttributeValue(cAdditionalUsingDirectories); } set { SetAttributeValue(cAdditionalUsingDirectories, value); } }
		[Category("Input Parameters")]
		public string DebugInformationFormat { get { return GetAttributeValue(cDebugInformationFormat); } set { SetAttributeValue(cDebugInformationFormat, value); } }
		/// <summary>
		/// No yes/no converter is attached here, unlike SuppressStartupBanner below, so the grid
		/// offers a text box and accepts any word.
		/// </summary>
		[Category("Input Parameters")]
		public string CompileAsManaged { get { return GetAttributeValue(cCompileAsManaged); } set { SetAttributeValue(cCompileAsManaged, value); } }
		/// <summary>
		/// BuildSidekickBooleanConverter gives a yes/no choice in the grid. The property itself
		/// stays a string, so the stored value is text rather than a bool.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string SuppressStartupBanner { get { return GetAttributeValue(cSuppressStartupBanner); } set { SetAttributeValue(cSuppressStartupBanner, value); } }
		[Category("Input Parameters")]
		public string WarningLevel { get { return GetAttributeValue(cWarningLevel); } set { SetAttributeValue(cWarningLevel, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string TreatWarningAsError { get { return GetAttributeValue(cTreatWarningAsError); } set { SetAttributeValue(cTreatWarningAsError, value); } }
		/// <summary>
		/// FolderSelectionEditor opens a folder picker. UITypeEditor is the base type the grid uses
		/// to find that editor. Properties that take a directory use this pair, and properties that
		/// take a single file use FileSelectionEditor instead.
		/// </summary>
		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string TrackerLogDirectory { get { return GetAttributeValue(cTrackerLogDirectory); } set { SetAttributeValue(cTrackerLogDirectory, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string MultiProcessorCompilation { get { return GetAttributeValue(cMultiProcessorCompilation); } set { SetAttributeValue(cMultiProcessorCompilation, value); } }
		[Category("Input Parameters")]
		public string Optimization { get { return GetAttributeValue(cOptimization); } set { SetAttributeValue(cOptimization, value); } }
		[Category("Input Parameters")]
		public string InlineFunctionExpansion { get { return GetAttributeValue(cInlineFunctionExpansion); } set { SetAttributeValue(cInlineFunctionExpansion, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string IntrinsicFunctions { get { return GetAttributeValue(cIntrinsicFunctions); } set { SetAttributeValue(cIntrinsicFunctions, value); } }
		[Category("Input Parameters")]
		public string FavorSizeOrSpeed { get { return GetAttributeValue(cFavorSizeOrSpeed); } set { SetAttributeValue(cFavorSizeOrSpeed, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string OmitFramePointers { get { return GetAttributeValue(cOmitFramePointers); } set { SetAttributeValue(cOmitFramePointers, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string EnableFiberSafeOptimizations { get { return GetAttributeValue(cEnableFiberSafeOptimizations); } set { SetAttributeValue(cEnableFiberSafeOptimizations, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string WholeProgramOptimization { get { return GetAttributeValue(cWholeProgramOptimization); } set { SetAttributeValue(cWholeProgramOptimization, value); } }
		/// <summary>
		/// Several definitions are held in one string. Nothing here splits them, so whatever
		/// separators are typed are stored along with them.
		/// </summary>
		[Category("Input Parameters")]
		public string PreprocessorDefinitions { get { return GetAttributeValue(cPreprocessorDefinitions); } set { SetAttributeValue(cPreprocessorDefinitions, value); } }
		[Category("Input Parameters")]
		public string UndefinePreprocessorDefinitions { get { return GetAttributeValue(cUndefinePreprocessorDefinitions); } set { SetAttributeValue(cUndefinePreprocessorDefinitions, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string UndefineAllPreprocessorDefinitions { get { return GetAttributeValue(cUndefineAllPreprocessorDefinitions); } set { SetAttributeValue(cUndefineAllPreprocessorDefinitions, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string IgnoreStandardIncludePath { get { return GetAttributeValue(cIgnoreStandardIncludePath); } set { SetAttributeValue(cIgnoreStandardIncludePath, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string PreprocessToFile { get { return GetAttributeValue(cPreprocessToFile); } set { SetAttributeValue(cPreprocessToFile, value); } }
		/// <summary>
		/// The folder picker is attached here, while ObjectFileName and the other file-name
		/// properties get the file picker; the editor attribute alone decides which one the grid
		/// opens.
		/// </summary>
		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string PreprocessOutputPath { get { return GetAttributeValue(cPreprocessOutputPath); } set { SetAttributeValue(cPreprocessOutputPath, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string PreprocessSuppressLineNumbers { get { return GetAttributeValue(cPreprocessSuppressLineNumbers); } set { SetAttributeValue(cPreprocessSuppressLineNumbers, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string PreprocessKeepComments { get { return GetAttributeValue(cPreprocessKeepComments); } set { SetAttributeValue(cPreprocessKeepComments, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string StringPooling { get { return GetAttributeValue(cStringPooling); } set { SetAttributeValue(cStringPooling, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string MinimalRebuild { get { return GetAttributeValue(cMinimalRebuild); } set { SetAttributeValue(cMinimalRebuild, value); } }
		/// <summary>
		/// Text rather than yes/no, like BasicRuntimeChecks and RuntimeLibrary below; only
		/// properties that carry the converter get a choice.
		/// </summary>
		[Category("Input Parameters")]
		public string ExceptionHandling { get { return GetAttributeValue(cExceptionHandling); } set { SetAttributeValue(cExceptionHandling, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string SmallerTypeCheck { get { return GetAttributeValue(cSmallerTypeCheck); } set { SetAttributeValue(cSmallerTypeCheck, value); } }
		[Category("Input Parameters")]
		public string BasicRuntimeChecks { get { return GetAttributeValue(cBasicRuntimeChecks); } set { SetAttributeValue(cBasicRuntimeChecks, value); } }
		[Category("Input Parameters")]
		public string RuntimeLibrary { get { return GetAttributeValue(cRuntimeLibrary); } set { SetAttributeValue(cRuntimeLibrary, value); } }
		[Category("Input Parameters")]
		public string StructMemberAlignment { get { return GetAttributeValue(cStructMemberAlignment); } set { SetAttributeValue(cStructMemberAlignment, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string BufferSecurityCheck { get { return GetAttributeValue(cBufferSecurityCheck); } set { SetAttributeValue(cBufferSecurityCheck, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string FunctionLevelLinking { get { return GetAttributeValue(cFunctionLevelLinking); } set { SetAttributeValue(cFunctionLevelLinking, value); } }
		[Category("Input Parameters")]
		public string EnableEnhancedInstructionSet { get { return GetAttributeValue(cEnableEnhancedInstructionSet); } set { SetAttributeValue(cEnableEnhancedInstructionSet, value); } }
		[Category("Input Parameters")]
		public string FloatingPointModel { get { return GetAttributeValue(cFloatingPointModel); } set { SetAttributeValue(cFloatingPointModel, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string FloatingPointExceptions { get { return GetAttributeValue(cFloatingPointExceptions); } set { SetAttributeValue(cFloatingPointExceptions, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string CreateHotpatchableImage { get { return GetAttributeValue(cCreateHotpatchableImage); } set { SetAttributeValue(cCreateHotpatchableImage, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string DisableLanguageExtensions { get { return GetAttributeValue(cDisableLanguageExtensions); } set { SetAttributeValue(cDisableLanguageExtensions, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string TreatWChar_tAsBuiltInType { get { return GetAttributeValue(cTreatWChar_tAsBuiltInType); } set { SetAttributeValue(cTreatWChar_tAsBuiltInType, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string ForceConformanceInForLoopScope { get { return GetAttributeValue(cForceConformanceInForLoopScope); } set { SetAttributeValue(cForceConformanceInForLoopScope, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string RuntimeTypeInfo { get { return GetAttributeValue(cRuntimeTypeInfo); } set { SetAttributeValue(cRuntimeTypeInfo, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string OpenMPSupport { get { return GetAttributeValue(cOpenMPSupport); } set { SetAttributeValue(cOpenMPSupport, value); } }
		[Category("Input Parameters")]
		public string PrecompiledHeader { get { return GetAttributeValue(cPrecompiledHeader); } set { SetAttributeValue(cPrecompiledHeader, value); } }
		/// <summary>
		/// A file picker is offered here because the value names one file rather than a folder.
		/// </summary>
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string PrecompiledHeaderOutputFile { get { return GetAttributeValue(cPrecompiledHeaderOutputFile); } set { SetAttributeValue(cPrecompiledHeaderOutputFile, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string ExpandAttributedSource { get { return GetAttributeValue(cExpandAttributedSource); } set { SetAttributeValue(cExpandAttributedSource, value); } }
		[Category("Input Parameters")]
		public string AssemblerOutput { get { return GetAttributeValue(cAssemblerOutput); } set { SetAttributeValue(cAssemblerOutput, value); } }
		/// <summary>
		/// Gets no picker, unlike ObjectFileName and ProgramDataBaseFileName just below, so the
		/// location is typed by hand.
		/// </summary>
		[Category("Input Parameters")]
		public string AssemblerListingLocation { get { return GetAttributeValue(cAssemblerListingLocation); } set { SetAttributeValue(cAssemblerListingLocation, value); } }
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string ObjectFileName { get { return GetAttributeValue(cObjectFileName); } set { SetAttributeValue(cObjectFileName, value); } }
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string ProgramDataBaseFileName { get { return GetAttributeValue(cProgramDataBaseFileName); } set { SetAttributeValue(cProgramDataBaseFileName, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string GenerateXMLDocumentationFiles { get { return GetAttributeValue(cGenerateXMLDocumentationFiles); } set { SetAttributeValue(cGenerateXMLDocumentationFiles, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string BrowseInformation { get { return GetAttributeValue(cBrowseInformation); } set { SetAttributeValue(cBrowseInformation, value); } }
		[Category("Input Parameters")]
		public string CallingConvention { get { return GetAttributeValue(cCallingConvention); } set { SetAttributeValue(cCallingConvention, value); } }
		[Category("Input Parameters")]
		public string CompileAs { get { return GetAttributeValue(cCompileAs); } set { SetAttributeValue(cCompileAs, value); } }
		[Category("Input Parameters")]
		public string DisableSpecificWarnings { get { return GetAttributeValue(cDisableSpecificWarnings); } set { SetAttributeValue(cDisableSpecificWarnings, value); } }
		/// <summary>
		/// Neither this nor ForcedUsingFiles has a picker, so the whole value is typed as one
		/// string.
		/// </summary>
		[Category("Input Parameters")]
		public string ForcedIncludeFiles { get { return GetAttributeValue(cForcedIncludeFiles); } set { SetAttributeValue(cForcedIncludeFiles, value); } }
		[Category("Input Parameters")]
		public string ForcedUsingFiles { get { return GetAttributeValue(cForcedUsingFiles); } set { SetAttributeValue(cForcedUsingFiles, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string ShowIncludes { get { return GetAttributeValue(cShowIncludes); } set { SetAttributeValue(cShowIncludes, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string EnablePREfast { get { return GetAttributeValue(cEnablePREfast); } set { SetAttributeValue(cEnablePREfast, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string UseFullPaths { get { return GetAttributeValue(cUseFullPaths); } set { SetAttributeValue(cUseFullPaths, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string OmitDefaultLibName { get { return GetAttributeValue(cOmitDefaultLibName); } set { SetAttributeValue(cOmitDefaultLibName, value); } }
		[Category("Input Parameters")]
		public string ErrorReporting { get { return GetAttributeValue(cErrorReporting); } set { SetAttributeValue(cErrorReporting, value); } }
		[Category("Input Parameters")]
		public string TreatSpecificWarningsAsErrors { get { return GetAttributeValue(cTreatSpecificWarningsAsErrors); } set { SetAttributeValue(cTreatSpecificWarningsAsErrors, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string UseUnicodeForAssemblerListing { get { return GetAttributeValue(cUseUnicodeForAssemblerListing); } set { SetAttributeValue(cUseUnicodeForAssemblerListing, value); } }
		/// <summary>
		/// [Required] comes from Microsoft.Build.Framework. Sources is the only property in this
		/// class that carries it.
		/// </summary>
		[Required]
		[Category("Input Parameters")]
		public string Sources { get { return GetAttributeValue(cSources); } set { SetAttributeValue(cSources, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string BuildingInIDE { get { return GetAttributeValue(cBuildingInIDE); } set { SetAttributeValue(cBuildingInIDE, value); } }
		[Category("Input Parameters")]
		public string ProcessorNumber { get { return GetAttributeValue(cProcessorNumber); } set { SetAttributeValue(cProcessorNumber, value); } }
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string PrecompiledHeaderFile { get { return GetAttributeValue(cPrecompiledHeaderFile); } set { SetAttributeValue(cPrecompiledHeaderFile, value); } }
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string XMLDocumentationFileName { get { return GetAttributeValue(cXMLDocumentationFileName); } set { SetAttributeValue(cXMLDocumentationFileName, value); } }
		/// <summary>
		/// A single input file with a picker; the output BrowseInformationFiles below differs by
		/// one letter and writes a different attribute.
		/// </summary>
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string BrowseInformationFile { get { return GetAttributeValue(cBrowseInformationFile); } set { SetAttributeValue(cBrowseInformationFile, value); } }
		/// <summary>
		/// [Output] marks a value the task produces, yet the property keeps the same getter and
		/// setter as the inputs. Each property marked this way has its key in GetOutputParameters.
		/// A new output property needs a matching entry there to be listed as a result.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		public string ObjectFiles { get { return GetAttributeValue(cObjectFiles); } set { SetAttributeValue(cObjectFiles, value); } }
		/// <summary>
		/// Like every output here, it sits in the Input Parameters category, so the grid groups it
		/// with the inputs; only [Output] sets it apart.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		public string BrowseInformationFiles { get { return GetAttributeValue(cBrowseInformationFiles); } set { SetAttributeValue(cBrowseInformationFiles, value); } }
		[Output]
		[Category("Input Parameters")]
		public string XmlDocumentationFiles { get { return GetAttributeValue(cXmlDocumentationFiles); } set { SetAttributeValue(cXmlDocumentationFiles, value); } }
		[Output]
		[Category("Input Parameters")]
		public string PreprocessOutput { get { return GetAttributeValue(cPreprocessOutput); } set { SetAttributeValue(cPreprocessOutput, value); } }
		/// <summary>
		/// This is the only output that also uses the yes/no converter.
		/// </summary>
		[Output]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string SkippedExecution { get { return GetAttributeValue(cSkippedExecution); } set { SetAttributeValue(cSkippedExecution, value); } }
		[Category("Input Parameters")]
		public string TLogReadFiles { get { return GetAttributeValue(cTLogReadFiles); } set { SetAttributeValue(cTLogReadFiles, value); } }
		[Category("Input Parameters")]
		public string TLogWriteFiles { get { return GetAttributeValue(cTLogWriteFiles); } set { SetAttributeValue(cTLogWriteFiles, value); } }
		[Category("Input Parameters")]
		public string TLogCommandFile { get { return GetAttributeValue(cTLogCommandFile); } set { SetAttributeValue(cTLogCommandFile, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string TrackFileAccess { get { return GetAttributeValue(cTrackFileAccess); } set { SetAttributeValue(cTrackFileAccess, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string MinimalRebuildFromTracking { get { return GetAttributeValue(cMinimalRebuildFromTracking); } set { SetAttributeValue(cMinimalRebuildFromTracking, value); } }
		/// <summary>
		/// Has a setter like the other outputs, so a value typed in the grid is written to the
		/// attribute even though GetOutputParameters lists it as a result.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		public string SourcesCompiled { get { return GetAttributeValue(cSourcesCompiled); } set { SetAttributeValue(cSourcesCompiled, value); } }
		[Category("Input Parameters")]
		public string TrackedOutputFilesToIgnore { get { return GetAttributeValue(cTrackedOutputFilesToIgnore); } set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); } }
		[Category("Input Parameters")]
		public string TrackedInputFilesToIgnore { get { return GetAttributeValue(cTrackedInputFilesToIgnore); } set { SetAttributeValue(cTrackedInputFilesToIgnore, value); } }
		[Category("Input Parameters")]
		public string ToolArchitecture { get { return GetAttributeValue(cToolArchitecture); } set { SetAttributeValue(cToolArchitecture, value); } }
		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string TrackerFrameworkPath { get { return GetAttributeValue(cTrackerFrameworkPath); } set { SetAttributeValue(cTrackerFrameworkPath, value); } }
		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string TrackerSdkPath { get { return GetAttributeValue(cTrackerSdkPath); } set { SetAttributeValue(cTrackerSdkPath, value); } }
		[Category("Input Parameters")]
		public string ExcludedInputPaths { get { return GetAttributeValue(cExcludedInputPaths); } set { SetAttributeValue(cExcludedInputPaths, value); } }
		[Category("Input Parameters")]
		public string PathOverride { get { return GetAttributeValue(cPathOverride); } set { SetAttributeValue(cPathOverride, value); } }
		/// <summary>
		/// Free text passed through unchanged; any switches typed here are stored as one attribute
		/// string.
		/// </summary>
		[Category("Input Parameters")]
		public string AdditionalOptions { get { return GetAttributeValue(cAdditionalOptions); } set { SetAttributeValue(cAdditionalOptions, value); } }
		[Category("Input Parameters")]
		public string AcceptableNonZeroExitCodes { get { return GetAttributeValue(cAcceptableNonZeroExitCodes); } set { SetAttributeValue(cAcceptableNonZeroExitCodes, value); } }
		[Category("Input Parameters")]
		public string ActiveToolSwitchesValues { get { return GetAttributeValue(cActiveToolSwitchesValues); } set { SetAttributeValue(cActiveToolSwitchesValues, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string YieldDuringToolExecution { get { return GetAttributeValue(cYieldDuringToolExecution); } set { SetAttributeValue(cYieldDuringToolExecution, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string UseCommandProcessor { get { return GetAttributeValue(cUseCommandProcessor); } set { SetAttributeValue(cUseCommandProcessor, value); } }
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string EchoOff { get { return GetAttributeValue(cEchoOff); } set { SetAttributeValue(cEchoOff, value); } }
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string ToolExe { get { return GetAttributeValue(cToolExe); } set { SetAttributeValue(cToolExe, value); } }
		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Category("Input Parameters")]
		public string ToolPath { get { return GetAttributeValue(cToolPath); } set { SetAttributeValue(cToolPath, value); } }
		[Category("Input Parameters")]
		public string EnvironmentVariables { get { return GetAttributeValue(cEnvironmentVariables); } set { SetAttributeValue(cEnvironmentVariables, value); } }
		/// <summary>
		/// Like WarningLevel and ProcessorNumber, this is kept as free text. No check that it is a
		/// number is made before the value is written.
		/// </summary>
		[Category("Input Parameters")]
		public string Timeout { get { return GetAttributeValue(cTimeout); } set { SetAttributeValue(cTimeout, value); } }
		[Category("Input Parameters")]
		public string StandardOutputImportance { get { return GetAttributeValue(cStandardOutputImportance); } set { SetAttributeValue(cStandardOutputImportance, value); } }
		[Category("Input Parameters")]
		public string StandardErrorImportance { get { return GetAttributeValue(cStandardErrorImportance); } set { SetAttributeValue(cStandardErrorImportance, value); } }
		/// <summary>
		/// This is the last property. After it, the class has only the constructor and
		/// GetOutputParameters, and neither of them reads any attribute.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string LogStandardErrorAsError { get { return GetAttributeValue(cLogStandardErrorAsError); } set { SetAttributeValue(cLogStandardErrorAsError, value); } }

	    /// <summary>
	    /// The class adds no state of its own. All values are read and written as attributes of
	    /// node through the base class methods.
	    /// </summary>
	    public CLElement(BaseElement parent, XmlNode node, List<XmlComment> comments): base(parent, node, comments)
        {}

	    /// <summary>
	    /// Lists the result names this step can hand back to the build file. Each key is the
	    /// attribute name of one result. Hashtable.Add throws on a key that is already present, so
	    /// each name may be added only once. A Hashtable keeps no order, so nothing may rely on the
	    /// order of these Add calls. Every value added here is false.
	    /// </summary>
	    public override Hashtable GetOutputParameters()
	    {
	        // A Hashtable is used here because the overridden method's return type is Hashtable.
	        var result = new Hashtable();
			// The six properties marked [Output] each have a matching key here, built from the
			// same constant as the property. Renaming one of those constants changes both the grid
			// attribute and the listed result name together.
			result.Add(cObjectFiles, false);
			// Keyed by cBrowseInformationFiles, not cBrowseInformationFile. Using the single-file
			// input name here would list an input as a result and leave the real output unlisted.
			result.Add(cBrowseInformationFiles, false);
			result.Add(cXmlDocumentationFiles, false);
			// Keyed by cPreprocessOutput alone; cPreprocessToFile and cPreprocessOutputPath are
			// inputs and are not listed.
			result.Add(cPreprocessOutput, false);
			// SkippedExecution is listed like the other results; the yes/no converter on its
			// property has no bearing on this table.
			result.Add(cSkippedExecution, false);
			// cSourcesCompiled is the last key backed by a property; its constant and property sit
			// among the tracking names, far from the other outputs.
			result.Add(cSourcesCompiled, false);
			// ExitCode is listed as a result even though the class has no property for it. It
			// appears only in this list and never in the property grid.
			result.Add(cExitCode, false);
	        // The table now holds seven keys: six with matching [Output] properties, and ExitCode
	        // without one. A new table is built on every call and no attribute value is read, so
	        // each call returns the same keys whatever the element holds, and a caller that
	        // changes the returned table does not affect the next call.
	        return result;
	    }
	}
}
