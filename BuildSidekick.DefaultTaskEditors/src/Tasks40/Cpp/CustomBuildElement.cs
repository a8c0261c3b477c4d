/*
 * Exposes the attributes of a CustomBuild task element as string properties for a property grid.
 * Each getter and setter passes straight through to the base element's attribute storage by a name
 * constant, and this class holds no value of its own, so every read reflects the element at that
 * moment. Attributes on each property set its grid category, attach a file, files or folder picker
 * or a boolean converter, and mark required inputs and outputs. GetOutputParameters lists the
 * output names on its own, so it and the Output marks are kept in step by hand. Construction only
 * hands the parent, node and comments to the base class.
 */
using System.Collections;
using System.Collections.Generic;
using BuildSidekick.ProjectDOM;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
	/// <summary>
	/// Binds this editor to the CustomBuild task under the 4.0 runtime. Every property below reads
	/// and writes the attribute named by one of the constants at the end of the class.
	/// </summary>
	[Associate(RuntimeVersion.Framework40, "CustomBuild", "Microsoft.Build.CPPTasks.CustomBuild")]
	public class CustomBuildElement : TaskElement
	{
		#region Public properties
		/// <summary>
		/// Sources is the only property in this class marked Required. Nothing in this class checks
		/// that a value is present, so the mark informs the grid and callers without blocking an
		/// empty entry.
		/// </summary>
		[Microsoft.Build.Framework.Required()]
		[System.ComponentModel.Category("Input Parameters")]
		public string Sources
		{
			// Nothing is cached in the property, so a change made to the element elsewhere shows
			// at the next read.
			get { return base.GetAttributeValue(cSources); }
			set { base.SetAttributeValue(cSources, value); }
		}

		/// <summary>
		/// With no editor or converter, the grid edits BuildSuffix as free text.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string BuildSuffix
		{
			get { return base.GetAttributeValue(cBuildSuffix); }
			set { base.SetAttributeValue(cBuildSuffix, value); }
		}

		/// <summary>
		/// Both an output and a true/false picker. The converter only governs how the grid shows
		/// and accepts the string; the attribute itself stays a plain string.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		[Microsoft.Build.Framework.Output()]
		public string SkippedExecution
		{
			get { return base.GetAttributeValue(cSkippedExecution); }
			set { base.SetAttributeValue(cSkippedExecution, value); }
		}

		/// <summary>
		/// This multi-file picker comes from BuildSidekick.Editors, while the single-file and
		/// folder pickers come from BuildSidekick.DefaultTaskEditors.Editors, so keep the full type
		/// name when swapping one for another.
		/// </summary>
		[System.ComponentModel.Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string TLogReadFiles
		{
			get { return base.GetAttributeValue(cTLogReadFiles); }
			set { base.SetAttributeValue(cTLogReadFiles, value); }
		}

		[System.ComponentModel.Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string TLogWriteFiles
		{
			get { return base.GetAttributeValue(cTLogWriteFiles); }
			set { base.SetAttributeValue(cTLogWriteFiles, value); }
		}

		/// <summary>
		/// A single-file picker, unlike the multi-file picker on the two TLog list properties
		/// above.
		/// </summary>
		[System.ComponentModel.Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string TLogCommandFile
		{
			get { return base.GetAttributeValue(cTLogCommandFile); }
			set { base.SetAttributeValue(cTLogCommandFile, value); }
		}

		/// <summary>
		/// The boolean converter changes only how the grid offers the value. The attribute is still
		/// read and written as text.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string TrackFileAccess
		{
			get { return base.GetAttributeValue(cTrackFileAccess); }
			set { base.SetAttributeValue(cTrackFileAccess, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string MinimalRebuildFromTracking
		{
			get { return base.GetAttributeValue(cMinimalRebuildFromTracking); }
			set { base.SetAttributeValue(cMinimalRebuildFromTracking, value); }
		}

		/// <summary>
		/// An output that also appears in the grid as an editable attribute, so setting it writes a
		/// literal value into the XML.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		[Microsoft.Build.Framework.Output()]
		public string SourcesCompiled
		{
			get { return base.GetAttributeValue(cSourcesCompiled); }
			set { base.SetAttributeValue(cSourcesCompiled, value); }
		}

		/// <summary>
		/// Plain text, while TrackedInputFilesToIgnore below has the multi-file picker. The choice
		/// of editor changes only the grid, not the stored form.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string TrackedOutputFilesToIgnore
		{
			get { return base.GetAttributeValue(cTrackedOutputFilesToIgnore); }
			set { base.SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
		}

		[System.ComponentModel.Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string TrackedInputFilesToIgnore
		{
			get { return base.GetAttributeValue(cTrackedInputFilesToIgnore); }
			set { base.SetAttributeValue(cTrackedInputFilesToIgnore, value); }
		}

		/// <summary>
		/// Free text. The grid offers no fixed list of choices here.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string ToolArchitecture
		{
			get { return base.GetAttributeValue(cToolArchitecture); }
			set { base.SetAttributeValue(cToolArchitecture, value); }
		}

		/// <summary>
		/// This picker comes from the Editors namespace that the compiler resolves from this
		/// namespace, the same type that ToolPath names by its full name.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.Editor(typeof(Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TrackerLogDirectory
		{
			get { return base.GetAttributeValue(cTrackerLogDirectory); }
			set { base.SetAttributeValue(cTrackerLogDirectory, value); }
		}

		/// <summary>
		/// Uses the same short Editors name as TrackerLogDirectory, so all three folder pickers
		/// resolve the same way. A closer namespace called Editors would change which type they
		/// bind to.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.Editor(typeof(Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TrackerFrameworkPath
		{
			get { return base.GetAttributeValue(cTrackerFrameworkPath); }
			set { base.SetAttributeValue(cTrackerFrameworkPath, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.Editor(typeof(Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TrackerSdkPath
		{
			get { return base.GetAttributeValue(cTrackerSdkPath); }
			set { base.SetAttributeValue(cTrackerSdkPath, value); }
		}

		/// <summary>
		/// Several paths are kept together as one string, exactly as typed.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string ExcludedInputPaths
		{
			get { return base.GetAttributeValue(cExcludedInputPaths); }
			set { base.SetAttributeValue(cExcludedInputPaths, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		public string PathOverride
		{
			get { return base.GetAttributeValue(cPathOverride); }
			set { base.SetAttributeValue(cPathOverride, value); }
		}

		/// <summary>
		/// Kept verbatim as one string. This class does not split it or check its switches.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string AdditionalOptions
		{
			get { return base.GetAttributeValue(cAdditionalOptions); }
			set { base.SetAttributeValue(cAdditionalOptions, value); }
		}

		/// <summary>
		/// Free text. Several codes share one string, and nothing here parses them.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string AcceptableNonZeroExitCodes
		{
			get { return base.GetAttributeValue(cAcceptableNonZeroExitCodes); }
			set { base.SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		public string ActiveToolSwitchesValues
		{
			get { return base.GetAttributeValue(cActiveToolSwitchesValues); }
			set { base.SetAttributeValue(cActiveToolSwitchesValues, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string YieldDuringToolExecution
		{
			get { return base.GetAttributeValue(cYieldDuringToolExecution); }
			set { base.SetAttributeValue(cYieldDuringToolExecution, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string UseCommandProcessor
		{
			get { return base.GetAttributeValue(cUseCommandProcessor); }
			set { base.SetAttributeValue(cUseCommandProcessor, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string EchoOff
		{
			get { return base.GetAttributeValue(cEchoOff); }
			set { base.SetAttributeValue(cEchoOff, value); }
		}

		/// <summary>
		/// Single-file picker for the executable name. ToolPath below takes a folder, so it uses a
		/// folder picker.
		/// </summary>
		[System.ComponentModel.Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string ToolExe
		{
			get { return base.GetAttributeValue(cToolExe); }
			set { base.SetAttributeValue(cToolExe, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ToolPath
		{
			get { return base.GetAttributeValue(cToolPath); }
			set { base.SetAttributeValue(cToolPath, value); }
		}

		/// <summary>
		/// Free text. Any number of name and value pairs are stored as a single attribute string.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string EnvironmentVariables
		{
			get { return base.GetAttributeValue(cEnvironmentVariables); }
			set { base.SetAttributeValue(cEnvironmentVariables, value); }
		}

		/// <summary>
		/// Stored as whatever text is typed. There is no numeric check here, so a non-number is
		/// written as it stands.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string Timeout
		{
			get { return base.GetAttributeValue(cTimeout); }
			set { base.SetAttributeValue(cTimeout, value); }
		}

		/// <summary>
		/// Plain text with no converter, so the grid accepts any importance name as typed.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string StandardOutputImportance
		{
			get { return base.GetAttributeValue(cStandardOutputImportance); }
			set { base.SetAttributeValue(cStandardOutputImportance, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		public string StandardErrorImportance
		{
			get { return base.GetAttributeValue(cStandardErrorImportance); }
			set { base.SetAttributeValue(cStandardErrorImportance, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string LogStandardErrorAsError
		{
			get { return base.GetAttributeValue(cLogStandardErrorAsError); }
			set { base.SetAttributeValue(cLogStandardErrorAsError, value); }
		}
		#endregion
		
		/// <summary>
		/// Adds no state of its own. Every property reads through the base element that this call
		/// sets up.
		/// </summary>
		public CustomBuildElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

		/// <summary>
		/// Lists the task's outputs by attribute name, each with the flag false. ExitCode is listed
		/// here but has no property in this class, so it is offered only as an output.
		/// </summary>
		public override System.Collections.Hashtable GetOutputParameters()
		{
			// A fresh table on each call, so a caller that changes the result does not affect
			// later calls.
			Hashtable parameters = new Hashtable();
			// Hashtable.Add throws on a duplicate key, so each output constant may be added only
			// once. The three names here are distinct strings.
			parameters.Add(cSkippedExecution, false);
			parameters.Add(cSourcesCompiled, false);
			// ExitCode is the only output listed without a matching property.
			parameters.Add(cExitCode, false);
			// The caller gets three entries, and every value is false.
			return parameters;
		}

		/// <summary>
		/// These must match the task's parameter names exactly, since each one is used directly as
		/// an XML attribute name.
		/// </summary>
		private const string cTrackerLogDirectory = "TrackerLogDirectory";
		/// <summary>
		/// Const fields may be declared after the members that use them, so their place at the end
		/// of the class does not matter.
		/// </summary>
		private const string cSources = "Sources";
		private const string cBuildSuffix = "BuildSuffix";
		private const string cSkippedExecution = "SkippedExecution";
		private const string cTLogReadFiles = "TLogReadFiles";
		private const string cTLogWriteFiles = "TLogWriteFiles";
		private const string cTLogCommandFile = "TLogCommandFile";
		private const string cTrackFileAccess = "TrackFileAccess";
		private const string cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
		/// <summary>
		/// No property reads or writes this attribute, so the grid never shows it.
		/// </summary>
		private const string cAttributeFileTracking = "AttributeFileTracking";
		/// <summary>
		/// Shared by the SourcesCompiled property and GetOutputParameters. Renaming it changes both
		/// the attribute and the output name at once.
		/// </summary>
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
		/// <summary>
		/// Used only as a key in GetOutputParameters. Its text must match the task's output name
		/// exactly.
		/// </summary>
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
	}
}
