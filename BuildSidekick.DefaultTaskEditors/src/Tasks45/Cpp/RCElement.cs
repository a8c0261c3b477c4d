/*
 * Exposes the parameters of the RC task, registered for RuntimeVersion.Framework45 under the names
 * RC and Microsoft.Build.CPPTasks.RC, as string properties that a property grid can edit. No
 * property keeps a field of its own. Each getter and setter passes a name constant to the
 * inherited GetAttributeValue and SetAttributeValue, so the element behind the base class holds
 * all the state. Attributes on each property choose its grid category, a boolean converter or a
 * file or folder picker, and mark it Required or Output. GetOutputParameters builds a separate
 * table of output names, one of which has no property here.
 */
namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Xml;

	using Microsoft.Build.Framework;

	using BuildSidekick.ProjectDOM;
	using BuildSidekick.Editors;
	using BuildSidekick.DefaultTaskEditors.Editors;

	/// <summary>
	/// RCElement
	/// </summary>
	[Associate(RuntimeVersion.Framework45, new[] { "RC", "Microsoft.Build.CPPTasks.RC" })]
	public class RCElement : TaskElement
	{
		// Each constant is the key that one property's getter and setter both pass to the base
		// class. Because both directions share it, a read always returns what the matching write
		// stored. Changing a constant's text changes which attribute that property edits.
		private const String cPreprocessorDefinitions = "PreprocessorDefinitions";
		private const String cUndefinePreprocessorDefinitions = "UndefinePreprocessorDefinitions";
		private const String cCulture = "Culture";
		private const String cAdditionalIncludeDirectories = "AdditionalIncludeDirectories";
		private const String cIgnoreStandardIncludePath = "IgnoreStandardIncludePath";
		private const String cShowProgress = "ShowProgress";
		private const String cSuppressStartupBanner = "SuppressStartupBanner";
		private const String cResourceOutputFileName = "ResourceOutputFileName";
		private const String cNullTerminateStrings = "NullTerminateStrings";
		private const String cSource = "Source";
		private const String cTrackerLogDirectory = "TrackerLogDirectory";
		// Used twice: by the SkippedExecution property and as a key in GetOutputParameters, so
		// renaming it changes both at once.
		private const String cSkippedExecution = "SkippedExecution";
		private const String cTLogReadFiles = "TLogReadFiles";
		private const String cTLogWriteFiles = "TLogWriteFiles";
		private const String cTLogCommandFile = "TLogCommandFile";
		private const String cTrackFileAccess = "TrackFileAccess";
		private const String cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
		private const String cAttributeFileTracking = "AttributeFileTracking";
		// Like cSkippedExecution, this key is shared by a property and by the output table in
		// GetOutputParameters.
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
		// No property reads or writes this key; it is used only in GetOutputParameters. ExitCode
		// therefore appears among the output names but has no entry in the grid.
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

		#region Parameters
		// Every property in this region works the same way: a read goes straight to
		// GetAttributeValue and a write straight to SetAttributeValue with the same constant, so
		// the grid and the element never hold separate copies of the value.
		[CategoryAttribute("Input Parameters")]
		public String PreprocessorDefinitions
		{
			get { return GetAttributeValue(cPreprocessorDefinitions); }
			set { SetAttributeValue(cPreprocessorDefinitions, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String UndefinePreprocessorDefinitions
		{
			get { return GetAttributeValue(cUndefinePreprocessorDefinitions); }
			set { SetAttributeValue(cUndefinePreprocessorDefinitions, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String Culture
		{
			get { return GetAttributeValue(cCulture); }
			set { SetAttributeValue(cCulture, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String AdditionalIncludeDirectories
		{
			get { return GetAttributeValue(cAdditionalIncludeDirectories); }
			set { SetAttributeValue(cAdditionalIncludeDirectories, value); }
		}

		// The converter is attached to a String property, so whatever choices it offers in the
		// grid, the value stored through SetAttributeValue stays text.
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String IgnoreStandardIncludePath
		{
			get { return GetAttributeValue(cIgnoreStandardIncludePath); }
			set { SetAttributeValue(cIgnoreStandardIncludePath, value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String ShowProgress
		{
			get { return GetAttributeValue(cShowProgress); }
			set { SetAttributeValue(cShowProgress, value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String SuppressStartupBanner
		{
			get { return GetAttributeValue(cSuppressStartupBanner); }
			set { SetAttributeValue(cSuppressStartupBanner, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String ResourceOutputFileName
		{
			get { return GetAttributeValue(cResourceOutputFileName); }
			set { SetAttributeValue(cResourceOutputFileName, value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String NullTerminateStrings
		{
			get { return GetAttributeValue(cNullTerminateStrings); }
			set { SetAttributeValue(cNullTerminateStrings, value); }
		}

		// Source is the only property in this class marked Required. FileSelectionEditor supplies
		// the UITypeEditor the grid opens to pick a single file.
		[Required]
		[CategoryAttribute("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public String Source
		{
			get { return GetAttributeValue(cSource); }
			set { SetAttributeValue(cSource, value); }
		}

		// FolderSelectionEditor is used here and on TrackerFrameworkPath, TrackerSdkPath and
		// ToolPath, the properties that take a directory rather than a file.
		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[CategoryAttribute("Input Parameters")]
		public String TrackerLogDirectory
		{
			get { return GetAttributeValue(cTrackerLogDirectory); }
			set { SetAttributeValue(cTrackerLogDirectory, value); }
		}

		// Carries Output and the boolean converter together, and its name is also a key in
		// GetOutputParameters, yet it stays in the Input Parameters category like every other
		// property.
		[Output]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String SkippedExecution
		{
			get { return GetAttributeValue(cSkippedExecution); }
			set { SetAttributeValue(cSkippedExecution, value); }
		}

		// FilesSelectionEditor, the plural form, is used where a property may name several files.
		// TLogReadFiles, TLogWriteFiles and TrackedInputFilesToIgnore use it; Source,
		// TLogCommandFile and ToolExe use the single-file editor.
		[Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[CategoryAttribute("Input Parameters")]
		public String TLogReadFiles
		{
			get { return GetAttributeValue(cTLogReadFiles); }
			set { SetAttributeValue(cTLogReadFiles, value); }
		}

		[Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[CategoryAttribute("Input Parameters")]
		public String TLogWriteFiles
		{
			get { return GetAttributeValue(cTLogWriteFiles); }
			set { SetAttributeValue(cTLogWriteFiles, value); }
		}

		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[CategoryAttribute("Input Parameters")]
		public String TLogCommandFile
		{
			get { return GetAttributeValue(cTLogCommandFile); }
			set { SetAttributeValue(cTLogCommandFile, value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String TrackFileAccess
		{
			get { return GetAttributeValue(cTrackFileAccess); }
			set { SetAttributeValue(cTrackFileAccess, value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String MinimalRebuildFromTracking
		{
			get { return GetAttributeValue(cMinimalRebuildFromTracking); }
			set { SetAttributeValue(cMinimalRebuildFromTracking, value); }
		}

		// Marked Output but given no converter or editor, so the grid edits it as plain text.
		[Output]
		[CategoryAttribute("Input Parameters")]
		public String SourcesCompiled
		{
			get { return GetAttributeValue(cSourcesCompiled); }
			set { SetAttributeValue(cSourcesCompiled, value); }
		}

		// Has no editor attribute, so unlike TrackedInputFilesToIgnore it is typed in as plain
		// text.
		[CategoryAttribute("Input Parameters")]
		public String TrackedOutputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedOutputFilesToIgnore); }
			set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
		}

		[Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[CategoryAttribute("Input Parameters")]
		public String TrackedInputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedInputFilesToIgnore); }
			set { SetAttributeValue(cTrackedInputFilesToIgnore, value); }
		}

		// No converter or editor is attached, so any text entered is stored unchanged.
		[CategoryAttribute("Input Parameters")]
		public String ToolArchitecture
		{
			get { return GetAttributeValue(cToolArchitecture); }
			set { SetAttributeValue(cToolArchitecture, value); }
		}

		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[CategoryAttribute("Input Parameters")]
		public String TrackerFrameworkPath
		{
			get { return GetAttributeValue(cTrackerFrameworkPath); }
			set { SetAttributeValue(cTrackerFrameworkPath, value); }
		}

		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[CategoryAttribute("Input Parameters")]
		public String TrackerSdkPath
		{
			get { return GetAttributeValue(cTrackerSdkPath); }
			set { SetAttributeValue(cTrackerSdkPath, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String ExcludedInputPaths
		{
			get { return GetAttributeValue(cExcludedInputPaths); }
			set { SetAttributeValue(cExcludedInputPaths, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String PathOverride
		{
			get { return GetAttributeValue(cPathOverride); }
			set { SetAttributeValue(cPathOverride, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String AdditionalOptions
		{
			get { return GetAttributeValue(cAdditionalOptions); }
			set { SetAttributeValue(cAdditionalOptions, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String AcceptableNonZeroExitCodes
		{
			get { return GetAttributeValue(cAcceptableNonZeroExitCodes); }
			set { SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String ActiveToolSwitchesValues
		{
			get { return GetAttributeValue(cActiveToolSwitchesValues); }
			set { SetAttributeValue(cActiveToolSwitchesValues, value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String YieldDuringToolExecution
		{
			get { return GetAttributeValue(cYieldDuringToolExecution); }
			set { SetAttributeValue(cYieldDuringToolExecution, value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String UseCommandProcessor
		{
			get { return GetAttributeValue(cUseCommandProcessor); }
			set { SetAttributeValue(cUseCommandProcessor, value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String EchoOff
		{
			get { return GetAttributeValue(cEchoOff); }
			set { SetAttributeValue(cEchoOff, value); }
		}

		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[CategoryAttribute("Input Parameters")]
		public String ToolExe
		{
			get { return GetAttributeValue(cToolExe); }
			set { SetAttributeValue(cToolExe, value); }
		}

		[Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[CategoryAttribute("Input Parameters")]
		public String ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String EnvironmentVariables
		{
			get { return GetAttributeValue(cEnvironmentVariables); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}

		// Kept as a String with no numeric check here. Any text, including a non-number, is passed
		// on to SetAttributeValue as entered.
		[CategoryAttribute("Input Parameters")]
		public String Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String StandardOutputImportance
		{
			get { return GetAttributeValue(cStandardOutputImportance); }
			set { SetAttributeValue(cStandardOutputImportance, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String StandardErrorImportance
		{
			get { return GetAttributeValue(cStandardErrorImportance); }
			set { SetAttributeValue(cStandardErrorImportance, value); }
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String LogStandardErrorAsError
		{
			get { return GetAttributeValue(cLogStandardErrorAsError); }
			set { SetAttributeValue(cLogStandardErrorAsError, value); }
		}
		#endregion

		#region Constructor
		// Passes all three arguments unchanged to TaskElement and adds no state, so everything the
		// properties read and write lives in the base class built from them.
		public RCElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :base(parent, node, comments) { }
		#endregion
		#region Output Parameters
		// Builds a new Hashtable on every call, so a caller may change the returned table without
		// affecting later calls. For RC it holds three keys, SkippedExecution, SourcesCompiled and
		// ExitCode, each mapped to false.
		public override Hashtable GetOutputParameters()
		{
			Hashtable htOutputs = new Hashtable();
			// Hashtable.Add throws ArgumentException on a duplicate key. Adding a name that is
			// already present would make the whole method fail instead of overwriting the entry.
			htOutputs.Add(cSkippedExecution, false);
			htOutputs.Add(cSourcesCompiled, false);
			htOutputs.Add(cExitCode, false);
			return htOutputs;
		}
		#endregion
	}
}
