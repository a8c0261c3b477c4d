/*
 * Exposes the parameters of a tracked C++ tool task as string properties that a property grid can
 * show and edit. Each getter and setter passes its name constant to the base element's
 * GetAttributeValue or SetAttributeValue, so the task's XML node holds every value and the class
 * keeps no fields beyond those constants. Attributes on each property control the grid: category,
 * yes/no converter, single-file, multi-file or folder picker, and the Output marker.
 * GetOutputParameters builds the output name list from the same constants, so a property and its
 * output entry always refer to one attribute.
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
	/// TrackedVCToolTaskElement
	/// </summary>
	[Associate(RuntimeVersion.Framework45, new[] { "TrackedVCToolTask", "Microsoft.Build.CPPTasks.TrackedVCToolTask" })]
	public class TrackedVCToolTaskElement : TaskElement
	{
		// This list mirrors the tool-tracking constants in RCElement; the names must stay
		// identical because they are XML attribute names.
		private const String cSkippedExecution = "SkippedExecution";
		// TLogReadFiles, TLogWriteFiles and TLogCommandFile name the tracking log attributes; a
		// misspelled value would make the property read and write a differently named attribute
		// and leave the real one untouched.
		private const String cTLogReadFiles = "TLogReadFiles";
		private const String cTLogWriteFiles = "TLogWriteFiles";
		private const String cTLogCommandFile = "TLogCommandFile";
		private const String cTrackFileAccess = "TrackFileAccess";
		private const String cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
		// AttributeFileTracking is declared but never used by a property, so that attribute is not
		// editable here.
		private const String cAttributeFileTracking = "AttributeFileTracking";
		// cSourcesCompiled also keys the output table, so changing this value renames both the
		// edited attribute and the reported output at once.
		private const String cSourcesCompiled = "SourcesCompiled";
		private const String cTrackedOutputFilesToIgnore = "TrackedOutputFilesToIgnore";
		private const String cTrackedInputFilesToIgnore = "TrackedInputFilesToIgnore";
		private const String cToolArchitecture = "ToolArchitecture";
		private const String cTrackerFrameworkPath = "TrackerFrameworkPath";
		private const String cTrackerSdkPath = "TrackerSdkPath";
		// ExcludedInputPaths, PathOverride and AdditionalOptions are stored as single strings; any
		// list inside them is kept as typed and not split here.
		private const String cExcludedInputPaths = "ExcludedInputPaths";
		private const String cPathOverride = "PathOverride";
		private const String cAdditionalOptions = "AdditionalOptions";
		private const String cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
		private const String cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
		// ExitCode is used only as an output key and has no editable property.
		private const String cExitCode = "ExitCode";
		// The three flags from here down to EchoOff pair with boolean-converter properties below,
		// except ToolExe and ToolPath, which take picker editors.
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
		// SkippedExecution is both an Output and shown in the input category, so it can be set in
		// the grid and is also reported by GetOutputParameters.
		[Output]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String SkippedExecution
		{
			// The property type stays String, so the converter only shapes how the grid offers the
			// value; text other than true or false in the project file is still read through this
			// getter.
			get { return GetAttributeValue(cSkippedExecution); }
			set { SetAttributeValue(cSkippedExecution, value); }
		}

		// TLogReadFiles and TLogWriteFiles use the multi-file picker because each can hold several
		// log paths.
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

		// TLogCommandFile takes the single-file picker, unlike the two read and write log lists
		// above it.
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[CategoryAttribute("Input Parameters")]
		public String TLogCommandFile
		{
			get { return GetAttributeValue(cTLogCommandFile); }
			set { SetAttributeValue(cTLogCommandFile, value); }
		}

		// TrackFileAccess and MinimalRebuildFromTracking share the yes/no converter while still
		// storing their values as strings.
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

		// SourcesCompiled is listed as an output yet stays editable as plain text.
		[Output]
		[CategoryAttribute("Input Parameters")]
		public String SourcesCompiled
		{
			get { return GetAttributeValue(cSourcesCompiled); }
			set { SetAttributeValue(cSourcesCompiled, value); }
		}

		// TrackedOutputFilesToIgnore has no editor attribute, so the grid edits it only as plain
		// text.
		[CategoryAttribute("Input Parameters")]
		public String TrackedOutputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedOutputFilesToIgnore); }
			set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
		}

		// Here TrackedInputFilesToIgnore is plain text, whereas RCElement gives the same parameter
		// a multi-file picker.
		[CategoryAttribute("Input Parameters")]
		public String TrackedInputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedInputFilesToIgnore); }
			set { SetAttributeValue(cTrackedInputFilesToIgnore, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String ToolArchitecture
		{
			get { return GetAttributeValue(cToolArchitecture); }
			set { SetAttributeValue(cToolArchitecture, value); }
		}

		// TrackerFrameworkPath and TrackerSdkPath use the folder picker, so the grid proposes a
		// directory rather than a file.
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

		// AcceptableNonZeroExitCodes is one free-text string; no parsing of separate codes happens
		// in this class.
		[CategoryAttribute("Input Parameters")]
		public String AcceptableNonZeroExitCodes
		{
			get { return GetAttributeValue(cAcceptableNonZeroExitCodes); }
			set { SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
		}

		// ActiveToolSwitchesValues is kept as raw text and is not split into switches here.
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

		// ToolExe takes a file picker while ToolPath below takes a folder picker, matching a file
		// name and its containing directory.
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

		// EnvironmentVariables is a single attribute string; no splitting into name and value
		// pairs happens here.
		[CategoryAttribute("Input Parameters")]
		public String EnvironmentVariables
		{
			get { return GetAttributeValue(cEnvironmentVariables); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}

		// Timeout is kept as raw text; nothing here checks that it is numeric.
		[CategoryAttribute("Input Parameters")]
		public String Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}

		// StandardOutputImportance and StandardErrorImportance accept any text; no list of allowed
		// levels is checked in this class.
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
		// The element only wraps the passed XML node; no attributes are created until a property
		// is set.
		public TrackedVCToolTaskElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :base(parent, node, comments) { }
		#endregion
		#region Output Parameters
		// Lists SkippedExecution, SourcesCompiled and ExitCode as outputs, each mapped to false;
		// Hashtable.Add would throw if a name were added twice.
		public override Hashtable GetOutputParameters()
		{
			// A fresh table is built on each call, so one caller's changes to it never reach
			// another caller.
			Hashtable htOutputs = new Hashtable();
			// Every value is false; only the key set matters, and SkippedExecution and
			// SourcesCompiled here use the same constants as their Output-marked properties.
			htOutputs.Add(cSkippedExecution, false);
			htOutputs.Add(cSourcesCompiled, false);
			// ExitCode has no property, so this entry is the only place the class exposes that
			// output.
			htOutputs.Add(cExitCode, false);
			return htOutputs;
		}
		#endregion
	}
}
