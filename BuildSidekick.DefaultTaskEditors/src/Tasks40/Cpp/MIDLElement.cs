/*
 * Exposes the parameters of the task registered under the name MIDL as string properties on a
 * project task element, so a designer grid can show and edit them. Each getter and setter goes
 * through the base class GetAttributeValue and SetAttributeValue, passing a constant whose text
 * equals the property name. Attributes on each property choose the grid category, a boolean
 * converter or a file or folder picker, and mark the one required input and the outputs.
 * GetOutputParameters separately returns a table naming three output parameters.
 */
namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Xml;
	using BuildSidekick;
	using BuildSidekick.ProjectDOM;
	using BuildSidekick.DefaultTaskEditors.Editors;
	using BuildSidekick.Editors;
	using Microsoft.Build.Framework;

	/// <summary>
	/// Tags the class with the Framework40 runtime version, the task name MIDL and the full type
	/// name of the task. Keep these strings in step with the task the properties describe, since
	/// nothing else in the class refers to them.
	/// </summary>
	[Associate(RuntimeVersion.Framework40, "MIDL", "Microsoft.Build.CPPTasks.MIDL")]
	public class MIDLElement : TaskElement
	{
		#region Constants

		/// <summary>
		/// Keys used by the properties below; each key's text matches its property name. The
		/// string, not the property name, is what reaches GetAttributeValue and SetAttributeValue,
		/// so a typo here still compiles but points the property at a different key.
		/// </summary>
		private const String cPreprocessorDefinitions = "PreprocessorDefinitions";
		private const String cAdditionalIncludeDirectories = "AdditionalIncludeDirectories";
		private const String cIgnoreStandardIncludePath = "IgnoreStandardIncludePath";
		private const String cMkTypLibCompatible = "MkTypLibCompatible";
		private const String cWarningLevel = "WarningLevel";
		private const String cWarnAsError = "WarnAsError";
		private const String cSuppressStartupBanner = "SuppressStartupBanner";
		private const String cDefaultCharType = "DefaultCharType";
		private const String cTargetEnvironment = "TargetEnvironment";
		private const String cGenerateStublessProxies = "GenerateStublessProxies";
		private const String cSuppressCompilerWarnings = "SuppressCompilerWarnings";
		private const String cApplicationConfigurationMode = "ApplicationConfigurationMode";
		private const String cLocaleID = "LocaleID";
		private const String cOutputDirectory = "OutputDirectory";
		private const String cHeaderFileName = "HeaderFileName";
		private const String cDllDataFileName = "DllDataFileName";
		private const String cInterfaceIdentifierFileName = "InterfaceIdentifierFileName";
		private const String cProxyFileName = "ProxyFileName";
		private const String cGenerateTypeLibrary = "GenerateTypeLibrary";
		private const String cTypeLibraryName = "TypeLibraryName";
		private const String cGenerateClientFiles = "GenerateClientFiles";
		private const String cGenerateServerFiles = "GenerateServerFiles";
		private const String cClientStubFile = "ClientStubFile";
		private const String cServerStubFile = "ServerStubFile";
		private const String cTypeLibFormat = "TypeLibFormat";
		private const String cCPreprocessOptions = "CPreprocessOptions";
		private const String cUndefinePreprocessorDefinitions = "UndefinePreprocessorDefinitions";
		private const String cEnableErrorChecks = "EnableErrorChecks";
		private const String cErrorCheckAllocations = "ErrorCheckAllocations";
		private const String cErrorCheckBounds = "ErrorCheckBounds";
		private const String cErrorCheckEnumRange = "ErrorCheckEnumRange";
		private const String cErrorCheckRefPointers = "ErrorCheckRefPointers";
		private const String cErrorCheckStubData = "ErrorCheckStubData";
		private const String cValidateAllParameters = "ValidateAllParameters";
		private const String cStructMemberAlignment = "StructMemberAlignment";
		private const String cRedirectOutputAndErrors = "RedirectOutputAndErrors";
		private const String cSource = "Source";
		private const String cTrackerLogDirectory = "TrackerLogDirectory";
		private const String cSkippedExecution = "SkippedExecution";
		private const String cTLogReadFiles = "TLogReadFiles";
		private const String cTLogWriteFiles = "TLogWriteFiles";
		private const String cTLogCommandFile = "TLogCommandFile";
		private const String cTrackFileAccess = "TrackFileAccess";
		private const String cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
		private const String cAttributeFileTracking = "AttributeFileTracking";
		private const String cSourcesCompiled = "SourcesCompiled";
		private const String cTrackedOutputFilesToIgnore = "TrackedOutputFilesToIgnore";
		private const String cTrackedInputFilesToIgnore = "TrackedInputFilesToIgnore";
		private const String cToolArchitecture = "ToolArchitecture";
		private const String cTrackerFrameworkPath = "TrackerFrameworkPath";
		private const String cTrackerSdkPath = "TrackerSdkPath";
		private const String cExcludedInputPaths = "ExcludedInputPaths";
		private const String cPathOverride = "PathOverride";
		private const String cAdditionalOptions = "AdditionalOptions";
		private const String cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
		private const String cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
		/// <summary>
		/// Unlike the keys around it, ExitCode has no property in this class; it is referenced only
		/// when GetOutputParameters builds its table.
		/// </summary>
		private const String cExitCode = "ExitCode";
		private const String cYieldDuringToolExecution = "YieldDuringToolExecution";
		private const String cUseCommandProcessor = "UseCommandProcessor";
		private const String cEchoOff = "EchoOff";
		private const String cToolExe = "ToolExe";
		private const String cToolPath = "ToolPath";
		private const String cEnvironmentVariables = "EnvironmentVariables";
		private const String cTimeout = "Timeout";
		private const String cStandardOutputImportance = "StandardOutputImportance";
		private const String cStandardErrorImportance = "StandardErrorImportance";
		private const String cLogStandardErrorAsError = "LogStandardErrorAsError";

		#endregion

		#region Properties

		/// <summary>
		/// Free-text value: the grid edits it as a plain string, and the text goes to
		/// SetAttributeValue as entered, with no parsing or list splitting in this class.
		/// </summary>
		[Category("Input Parameters")]
		public String PreprocessorDefinitions
		{
			get { return GetAttributeValue(cPreprocessorDefinitions); }
			set { SetAttributeValue(cPreprocessorDefinitions, value); }
		}

		[Category("Input Parameters")]
		public String AdditionalIncludeDirectories
		{
			get { return GetAttributeValue(cAdditionalIncludeDirectories); }
			set { SetAttributeValue(cAdditionalIncludeDirectories, value); }
		}

		/// <summary>
		/// The property type stays String, but BuildSidekickBooleanConverter is attached so the
		/// grid offers boolean choices while the value handed to SetAttributeValue is still a
		/// string.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String IgnoreStandardIncludePath
		{
			get { return GetAttributeValue(cIgnoreStandardIncludePath); }
			set { SetAttributeValue(cIgnoreStandardIncludePath, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String MkTypLibCompatible
		{
			get { return GetAttributeValue(cMkTypLibCompatible); }
			set { SetAttributeValue(cMkTypLibCompatible, value); }
		}

		/// <summary>
		/// No converter or picker is attached, so any text is accepted here, including text that is
		/// not a number; this property passes it to the setter without a range check.
		/// </summary>
		[Category("Input Parameters")]
		public String WarningLevel
		{
			get { return GetAttributeValue(cWarningLevel); }
			set { SetAttributeValue(cWarningLevel, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String WarnAsError
		{
			get { return GetAttributeValue(cWarnAsError); }
			set { SetAttributeValue(cWarnAsError, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String SuppressStartupBanner
		{
			get { return GetAttributeValue(cSuppressStartupBanner); }
			set { SetAttributeValue(cSuppressStartupBanner, value); }
		}

		[Category("Input Parameters")]
		public String DefaultCharType
		{
			get { return GetAttributeValue(cDefaultCharType); }
			set { SetAttributeValue(cDefaultCharType, value); }
		}

		[Category("Input Parameters")]
		public String TargetEnvironment
		{
			get { return GetAttributeValue(cTargetEnvironment); }
			set { SetAttributeValue(cTargetEnvironment, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String GenerateStublessProxies
		{
			get { return GetAttributeValue(cGenerateStublessProxies); }
			set { SetAttributeValue(cGenerateStublessProxies, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String SuppressCompilerWarnings
		{
			get { return GetAttributeValue(cSuppressCompilerWarnings); }
			set { SetAttributeValue(cSuppressCompilerWarnings, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String ApplicationConfigurationMode
		{
			get { return GetAttributeValue(cApplicationConfigurationMode); }
			set { SetAttributeValue(cApplicationConfigurationMode, value); }
		}

		[Category("Input Parameters")]
		public String LocaleID
		{
			get { return GetAttributeValue(cLocaleID); }
			set { SetAttributeValue(cLocaleID, value); }
		}

		/// <summary>
		/// FolderSelectionEditor supplies a folder picker through the UITypeEditor mechanism; the
		/// chosen path still ends up as an ordinary string value under this key.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public String OutputDirectory
		{
			get { return GetAttributeValue(cOutputDirectory); }
			set { SetAttributeValue(cOutputDirectory, value); }
		}

		/// <summary>
		/// FileSelectionEditor supplies a single-file picker. The same editor is used on
		/// DllDataFileName, InterfaceIdentifierFileName, ProxyFileName, ClientStubFile and
		/// ServerStubFile.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public String HeaderFileName
		{
			get { return GetAttributeValue(cHeaderFileName); }
			set { SetAttributeValue(cHeaderFileName, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public String DllDataFileName
		{
			get { return GetAttributeValue(cDllDataFileName); }
			set { SetAttributeValue(cDllDataFileName, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public String InterfaceIdentifierFileName
		{
			get { return GetAttributeValue(cInterfaceIdentifierFileName); }
			set { SetAttributeValue(cInterfaceIdentifierFileName, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public String ProxyFileName
		{
			get { return GetAttributeValue(cProxyFileName); }
			set { SetAttributeValue(cProxyFileName, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String GenerateTypeLibrary
		{
			get { return GetAttributeValue(cGenerateTypeLibrary); }
			set { SetAttributeValue(cGenerateTypeLibrary, value); }
		}

		[Category("Input Parameters")]
		public String TypeLibraryName
		{
			get { return GetAttributeValue(cTypeLibraryName); }
			set { SetAttributeValue(cTypeLibraryName, value); }
		}

		/// <summary>
		/// GenerateClientFiles and GenerateServerFiles carry no boolean converter, unlike
		/// GenerateTypeLibrary above, so the grid treats them as free text rather than a true/false
		/// choice.
		/// </summary>
		[Category("Input Parameters")]
		public String GenerateClientFiles
		{
			get { return GetAttributeValue(cGenerateClientFiles); }
			set { SetAttributeValue(cGenerateClientFiles, value); }
		}

		[Category("Input Parameters")]
		public String GenerateServerFiles
		{
			get { return GetAttributeValue(cGenerateServerFiles); }
			set { SetAttributeValue(cGenerateServerFiles, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public String ClientStubFile
		{
			get { return GetAttributeValue(cClientStubFile); }
			set { SetAttributeValue(cClientStubFile, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public String ServerStubFile
		{
			get { return GetAttributeValue(cServerStubFile); }
			set { SetAttributeValue(cServerStubFile, value); }
		}

		[Category("Input Parameters")]
		public String TypeLibFormat
		{
			get { return GetAttributeValue(cTypeLibFormat); }
			set { SetAttributeValue(cTypeLibFormat, value); }
		}

		[Category("Input Parameters")]
		public String CPreprocessOptions
		{
			get { return GetAttributeValue(cCPreprocessOptions); }
			set { SetAttributeValue(cCPreprocessOptions, value); }
		}

		[Category("Input Parameters")]
		public String UndefinePreprocessorDefinitions
		{
			get { return GetAttributeValue(cUndefinePreprocessorDefinitions); }
			set { SetAttributeValue(cUndefinePreprocessorDefinitions, value); }
		}

		/// <summary>
		/// EnableErrorChecks is plain text, while the individual ErrorCheck switches that follow
		/// use the boolean converter; this class does not relate the general setting to those
		/// switches.
		/// </summary>
		[Category("Input Parameters")]
		public String EnableErrorChecks
		{
			get { return GetAttributeValue(cEnableErrorChecks); }
			set { SetAttributeValue(cEnableErrorChecks, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String ErrorCheckAllocations
		{
			get { return GetAttributeValue(cErrorCheckAllocations); }
			set { SetAttributeValue(cErrorCheckAllocations, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String ErrorCheckBounds
		{
			get { return GetAttributeValue(cErrorCheckBounds); }
			set { SetAttributeValue(cErrorCheckBounds, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String ErrorCheckEnumRange
		{
			get { return GetAttributeValue(cErrorCheckEnumRange); }
			set { SetAttributeValue(cErrorCheckEnumRange, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String ErrorCheckRefPointers
		{
			get { return GetAttributeValue(cErrorCheckRefPointers); }
			set { SetAttributeValue(cErrorCheckRefPointers, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String ErrorCheckStubData
		{
			get { return GetAttributeValue(cErrorCheckStubData); }
			set { SetAttributeValue(cErrorCheckStubData, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String ValidateAllParameters
		{
			get { return GetAttributeValue(cValidateAllParameters); }
			set { SetAttributeValue(cValidateAllParameters, value); }
		}

		[Category("Input Parameters")]
		public String StructMemberAlignment
		{
			get { return GetAttributeValue(cStructMemberAlignment); }
			set { SetAttributeValue(cStructMemberAlignment, value); }
		}

		[Category("Input Parameters")]
		public String RedirectOutputAndErrors
		{
			get { return GetAttributeValue(cRedirectOutputAndErrors); }
			set { SetAttributeValue(cRedirectOutputAndErrors, value); }
		}

		/// <summary>
		/// Required, from Microsoft.Build.Framework, marks Source as a mandatory task input; it is
		/// the only property in this class with that mark. The file picker lets a file be chosen
		/// for it.
		/// </summary>
		[Category("Input Parameters")]
		[Required]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public String Source
		{
			get { return GetAttributeValue(cSource); }
			set { SetAttributeValue(cSource, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public String TrackerLogDirectory
		{
			get { return GetAttributeValue(cTrackerLogDirectory); }
			set { SetAttributeValue(cTrackerLogDirectory, value); }
		}

		/// <summary>
		/// Output marks SkippedExecution as a value the task returns. It is grouped under the same
		/// category as the inputs and has a setter, so the grid shows and edits it like them. Its
		/// key is also the first entry in GetOutputParameters.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String SkippedExecution
		{
			get { return GetAttributeValue(cSkippedExecution); }
			set { SetAttributeValue(cSkippedExecution, value); }
		}

		/// <summary>
		/// FilesSelectionEditor, with a plural name, is a different editor from
		/// FileSelectionEditor. It is attached to TLogReadFiles, TLogWriteFiles and
		/// TrackedInputFilesToIgnore.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public String TLogReadFiles
		{
			get { return GetAttributeValue(cTLogReadFiles); }
			set { SetAttributeValue(cTLogReadFiles, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public String TLogWriteFiles
		{
			get { return GetAttributeValue(cTLogWriteFiles); }
			set { SetAttributeValue(cTLogWriteFiles, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public String TLogCommandFile
		{
			get { return GetAttributeValue(cTLogCommandFile); }
			set { SetAttributeValue(cTLogCommandFile, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String TrackFileAccess
		{
			get { return GetAttributeValue(cTrackFileAccess); }
			set { SetAttributeValue(cTrackFileAccess, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String MinimalRebuildFromTracking
		{
			get { return GetAttributeValue(cMinimalRebuildFromTracking); }
			set { SetAttributeValue(cMinimalRebuildFromTracking, value); }
		}

		/// <summary>
		/// The second property marked Output. It has no converter or picker, so its value is shown
		/// as raw text. Its key is also the second entry added by GetOutputParameters.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		public String SourcesCompiled
		{
			get { return GetAttributeValue(cSourcesCompiled); }
			set { SetAttributeValue(cSourcesCompiled, value); }
		}

		/// <summary>
		/// TrackedOutputFilesToIgnore has no editor, while TrackedInputFilesToIgnore just below
		/// uses FilesSelectionEditor, so only the input list gets a picker.
		/// </summary>
		[Category("Input Parameters")]
		public String TrackedOutputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedOutputFilesToIgnore); }
			set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public String TrackedInputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedInputFilesToIgnore); }
			set { SetAttributeValue(cTrackedInputFilesToIgnore, value); }
		}

		[Category("Input Parameters")]
		public String ToolArchitecture
		{
			get { return GetAttributeValue(cToolArchitecture); }
			set { SetAttributeValue(cToolArchitecture, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public String TrackerFrameworkPath
		{
			get { return GetAttributeValue(cTrackerFrameworkPath); }
			set { SetAttributeValue(cTrackerFrameworkPath, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public String TrackerSdkPath
		{
			get { return GetAttributeValue(cTrackerSdkPath); }
			set { SetAttributeValue(cTrackerSdkPath, value); }
		}

		[Category("Input Parameters")]
		public String ExcludedInputPaths
		{
			get { return GetAttributeValue(cExcludedInputPaths); }
			set { SetAttributeValue(cExcludedInputPaths, value); }
		}

		[Category("Input Parameters")]
		public String PathOverride
		{
			get { return GetAttributeValue(cPathOverride); }
			set { SetAttributeValue(cPathOverride, value); }
		}

		[Category("Input Parameters")]
		public String AdditionalOptions
		{
			get { return GetAttributeValue(cAdditionalOptions); }
			set { SetAttributeValue(cAdditionalOptions, value); }
		}

		/// <summary>
		/// Held as one string; this class does no splitting into separate exit codes and no check
		/// that the text contains numbers.
		/// </summary>
		[Category("Input Parameters")]
		public String AcceptableNonZeroExitCodes
		{
			get { return GetAttributeValue(cAcceptableNonZeroExitCodes); }
			set { SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
		}

		[Category("Input Parameters")]
		public String ActiveToolSwitchesValues
		{
			get { return GetAttributeValue(cActiveToolSwitchesValues); }
			set { SetAttributeValue(cActiveToolSwitchesValues, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String YieldDuringToolExecution
		{
			get { return GetAttributeValue(cYieldDuringToolExecution); }
			set { SetAttributeValue(cYieldDuringToolExecution, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String UseCommandProcessor
		{
			get { return GetAttributeValue(cUseCommandProcessor); }
			set { SetAttributeValue(cUseCommandProcessor, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String EchoOff
		{
			get { return GetAttributeValue(cEchoOff); }
			set { SetAttributeValue(cEchoOff, value); }
		}

		/// <summary>
		/// ToolExe uses the file picker and ToolPath the folder picker. Both are kept as separate
		/// strings under their own keys, and this class never combines them into one path.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public String ToolExe
		{
			get { return GetAttributeValue(cToolExe); }
			set { SetAttributeValue(cToolExe, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public String ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}

		/// <summary>
		/// Kept as a single string, so any pairing of names and values within it is left to
		/// whatever reads the stored value.
		/// </summary>
		[Category("Input Parameters")]
		public String EnvironmentVariables
		{
			get { return GetAttributeValue(cEnvironmentVariables); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}

		/// <summary>
		/// Timeout is held as text with no converter, so non-numeric input is not rejected by this
		/// property.
		/// </summary>
		[Category("Input Parameters")]
		public String Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}

		[Category("Input Parameters")]
		public String StandardOutputImportance
		{
			get { return GetAttributeValue(cStandardOutputImportance); }
			set { SetAttributeValue(cStandardOutputImportance, value); }
		}

		[Category("Input Parameters")]
		public String StandardErrorImportance
		{
			get { return GetAttributeValue(cStandardErrorImportance); }
			set { SetAttributeValue(cStandardErrorImportance, value); }
		}

		/// <summary>
		/// The last property; it uses the boolean converter and stores the choice as a string under
		/// its own key.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public String LogStandardErrorAsError
		{
			get { return GetAttributeValue(cLogStandardErrorAsError); }
			set { SetAttributeValue(cLogStandardErrorAsError, value); }
		}

		#endregion

		/// <summary>
		/// Passes parent, node and comments straight to TaskElement and adds nothing. This class
		/// keeps no fields of its own, so every property value is fetched and stored through the
		/// base class accessors.
		/// </summary>
		public MIDLElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

		/// <summary>
		/// Overrides the base class to name this task's outputs. A new Hashtable is built on each
		/// call, so a caller may change the returned table without affecting later calls.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable Params = new Hashtable();
			// Each key is a parameter name mapped to false. The three keys are distinct constants,
			// which matters because Hashtable.Add throws ArgumentException on a duplicate key.
			Params.Add(cSkippedExecution, false);
			Params.Add(cSourcesCompiled, false);
			// The order of these Add calls does not carry through to callers, because Hashtable
			// enumeration order is not tied to insertion order.
			Params.Add(cExitCode, false);
			
			// The table always holds exactly these three entries; the method reads no state and no
			// input, so every call returns the same contents.
			return Params;
		}

	}
}
