/*
 * RCElement exposes the parameters of the "RC" C++ build task as string properties for editing.
 * Each property is a thin wrapper that reads and writes the element attribute named by a matching
 * constant, through the inherited GetAttributeValue and SetAttributeValue. Category, TypeConverter
 * and Editor attributes shape how a component-model property grid groups and edits each one, while
 * MSBuild's Required and Output attributes mark the task's contract. The constructor only forwards
 * to TaskElement, and GetOutputParameters lists the output parameter names, each paired with
 * false, including ExitCode, which has no property. The class declares no instance fields, so any
 * state lives in the base element.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;


using System.Drawing.Design;

using BuildSidekick;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
	/// <summary>
	/// This attribute ties the class to runtime version Framework40, the task name "RC" and the
	/// type name Microsoft.Build.CPPTasks.RC.
	/// </summary>
	[AssociateAttribute(RuntimeVersion.Framework40, "RC", "Microsoft.Build.CPPTasks.RC")]
	public class RCElement : TaskElement
	{
		/// <summary>
		/// Each constant is the exact attribute name passed to GetAttributeValue and
		/// SetAttributeValue, so the constant, not the C# property name, decides which attribute a
		/// property edits. Renaming a property leaves the stored attribute unchanged, but editing a
		/// constant's text makes its property read and write a differently named attribute.
		/// </summary>
		private const string cPreprocessorDefinitions = "PreprocessorDefinitions";
		private const string cUndefinePreprocessorDefinitions = "UndefinePreprocessorDefinitions";
		private const string cCulture = "Culture";
		private const string cAdditionalIncludeDirectories = "AdditionalIncludeDirectories";
		private const string cIgnoreStandardIncludePath = "IgnoreStandardIncludePath";
		private const string cShowProgress = "ShowProgress";
		private const string cSuppressStartupBanner = "SuppressStartupBanner";
		private const string cResourceOutputFileName = "ResourceOutputFileName";
		private const string cNullTerminateStrings = "NullTerminateStrings";
		private const string cSource = "Source";
		private const string cTrackerLogDirectory = "TrackerLogDirectory";
		private const string cSkippedExecution = "SkippedExecution";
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
		/// <summary>
		/// ExitCode has no property wrapper, and this constant is used only by GetOutputParameters,
		/// so the name is listed as an output without being editable as an attribute.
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

        #region Input Parameters

        /// <summary>
        /// Every property in this region follows one pattern: the getter returns GetAttributeValue
        /// for its constant and the setter hands the new value to SetAttributeValue. Nothing is
        /// parsed or validated here, so any text, including lists or values the task would reject,
        /// is stored as given. All of them use the category "Input Parameters", so a property grid
        /// shows them in one group.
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

        [Category("Input Parameters")]
        public string Culture
        {
            get { return GetAttributeValue(cCulture); }
            set { SetAttributeValue(cCulture, value); }
        }

        [Category("Input Parameters")]
        public string AdditionalIncludeDirectories
        {
            get { return GetAttributeValue(cAdditionalIncludeDirectories); }
            set { SetAttributeValue(cAdditionalIncludeDirectories, value); }
        }

        /// <summary>
        /// The boolean converter governs conversion in the property grid, but the property type
        /// stays string, so the attribute holds text, and reading it back returns whatever text the
        /// attribute contains.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string IgnoreStandardIncludePath
        {
            get { return GetAttributeValue(cIgnoreStandardIncludePath); }
            set { SetAttributeValue(cIgnoreStandardIncludePath, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string ShowProgress
        {
            get { return GetAttributeValue(cShowProgress); }
            set { SetAttributeValue(cShowProgress, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string SuppressStartupBanner
        {
            get { return GetAttributeValue(cSuppressStartupBanner); }
            set { SetAttributeValue(cSuppressStartupBanner, value); }
        }

        [Category("Input Parameters")]
        public string ResourceOutputFileName
        {
            get { return GetAttributeValue(cResourceOutputFileName); }
            set { SetAttributeValue(cResourceOutputFileName, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string NullTerminateStrings
        {
            get { return GetAttributeValue(cNullTerminateStrings); }
            set { SetAttributeValue(cNullTerminateStrings, value); }
        }

        /// <summary>
        /// Source is the only property in this class marked Required, and it uses the single-file
        /// selection editor. Required is metadata only here: nothing in this class refuses an empty
        /// or missing value.
        /// </summary>
        [Microsoft.Build.Framework.Required]
        [Category("Input Parameters")]
        [Editor(typeof(Editors.FileSelectionEditor), typeof(UITypeEditor))]
        public string Source
        {
            get { return GetAttributeValue(cSource); }
            set { SetAttributeValue(cSource, value); }
        }
        
        /// <summary>
        /// TrackerLogDirectory, TrackerFrameworkPath, TrackerSdkPath and ToolPath use the folder
        /// selection editor, whereas file-valued parameters use FileSelectionEditor or
        /// FilesSelectionEditor.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(Editors.FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerLogDirectory
        {
            get { return GetAttributeValue(cTrackerLogDirectory); }
            set { SetAttributeValue(cTrackerLogDirectory, value); }
        }

        /// <summary>
        /// SkippedExecution carries MSBuild's Output attribute, yet it sits in the "Input
        /// Parameters" category and has a setter. Its name is also one of the keys returned by
        /// GetOutputParameters.
        /// </summary>
        [Microsoft.Build.Framework.Output]
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string SkippedExecution
        {
            get { return GetAttributeValue(cSkippedExecution); }
            set { SetAttributeValue(cSkippedExecution, value); }
        }

        /// <summary>
        /// TLogReadFiles, TLogWriteFiles and TrackedInputFilesToIgnore use FilesSelectionEditor,
        /// while Source, TLogCommandFile and ToolExe use the single-file FileSelectionEditor.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
        public string TLogReadFiles
        {
            get { return GetAttributeValue(cTLogReadFiles); }
            set { SetAttributeValue(cTLogReadFiles, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
        public string TLogWriteFiles
        {
            get { return GetAttributeValue(cTLogWriteFiles); }
            set { SetAttributeValue(cTLogWriteFiles, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(Editors.FileSelectionEditor), typeof(UITypeEditor))]
        public string TLogCommandFile
        {
            get { return GetAttributeValue(cTLogCommandFile); }
            set { SetAttributeValue(cTLogCommandFile, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string TrackFileAccess
        {
            get { return GetAttributeValue(cTrackFileAccess); }
            set { SetAttributeValue(cTrackFileAccess, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string MinimalRebuildFromTracking
        {
            get { return GetAttributeValue(cMinimalRebuildFromTracking); }
            set { SetAttributeValue(cMinimalRebuildFromTracking, value); }
        }

        /// <summary>
        /// SourcesCompiled is the second Output-marked property. Unlike SkippedExecution it has no
        /// converter, so it is edited as free text.
        /// </summary>
        [Microsoft.Build.Framework.Output]
        [Category("Input Parameters")]
        public string SourcesCompiled
        {
            get { return GetAttributeValue(cSourcesCompiled); }
            set { SetAttributeValue(cSourcesCompiled, value); }
        }
        
        /// <summary>
        /// TrackedOutputFilesToIgnore has no editor attribute, unlike TrackedInputFilesToIgnore, so
        /// it is edited as plain text.
        /// </summary>
        [Category("Input Parameters")]
        public string TrackedOutputFilesToIgnore
        {
            get { return GetAttributeValue(cTrackedOutputFilesToIgnore); }
            set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
        public string TrackedInputFilesToIgnore
        {
            get { return GetAttributeValue(cTrackedInputFilesToIgnore); }
            set { SetAttributeValue(cTrackedInputFilesToIgnore, value); }
        }

        [Category("Input Parameters")]
        public string ToolArchitecture
        {
            get { return GetAttributeValue(cToolArchitecture); }
            set { SetAttributeValue(cToolArchitecture, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(Editors.FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerFrameworkPath
        {
            get { return GetAttributeValue(cTrackerFrameworkPath); }
            set { SetAttributeValue(cTrackerFrameworkPath, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(Editors.FolderSelectionEditor), typeof(UITypeEditor))]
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

        [Category("Input Parameters")]
        public string AdditionalOptions
        {
            get { return GetAttributeValue(cAdditionalOptions); }
            set { SetAttributeValue(cAdditionalOptions, value); }
        }

        /// <summary>
        /// AcceptableNonZeroExitCodes, like Timeout further down, is still a plain string. No range
        /// or format check happens here, so a non-numeric value is stored unchanged.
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

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string YieldDuringToolExecution
        {
            get { return GetAttributeValue(cYieldDuringToolExecution); }
            set { SetAttributeValue(cYieldDuringToolExecution, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string UseCommandProcessor
        {
            get { return GetAttributeValue(cUseCommandProcessor); }
            set { SetAttributeValue(cUseCommandProcessor, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string EchoOff
        {
            get { return GetAttributeValue(cEchoOff); }
            set { SetAttributeValue(cEchoOff, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(Editors.FileSelectionEditor), typeof(UITypeEditor))]
        public string ToolExe
        {
            get { return GetAttributeValue(cToolExe); }
            set { SetAttributeValue(cToolExe, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(Editors.FolderSelectionEditor), typeof(UITypeEditor))]
        public string ToolPath
        {
            get { return GetAttributeValue(cToolPath); }
            set { SetAttributeValue(cToolPath, value); }
        }
        
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            get { return GetAttributeValue(cEnvironmentVariables); }
            set { SetAttributeValue(cEnvironmentVariables, value); }
        }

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

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string LogStandardErrorAsError
        {
            get { return GetAttributeValue(cLogStandardErrorAsError); }
            set { SetAttributeValue(cLogStandardErrorAsError, value); }
        }

        #endregion

        #region Methods

		/// <summary>
		/// The constructor passes the parent element, the XML node and its list of comments
		/// straight to TaskElement and adds nothing, so the properties depend entirely on what the
		/// base keeps for that node.
		/// </summary>
		public RCElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

		/// <summary>
		/// Each call builds a new Hashtable keyed by the output names SkippedExecution,
		/// SourcesCompiled and ExitCode, each mapped to false. Callers get a fresh table, so
		/// changing it has no effect on later calls. The three keys are distinct, so Hashtable.Add
		/// does not throw for duplicates here; any added output name must also differ from the
		/// existing keys.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable ht_return = new Hashtable();
			ht_return.Add(cSkippedExecution, false);
			ht_return.Add(cSourcesCompiled, false);
			// ExitCode is included although the class has no ExitCode property. The set of outputs
			// is therefore not derived from the Output-marked properties and has to be kept in
			// step with them by hand.
			ht_return.Add(cExitCode, false);
			return ht_return;
		}

		#endregion
	}
}
