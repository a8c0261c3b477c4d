/*
 * Presents the parameters of a tracked VC tool task as string properties for a property grid. Each
 * property reads and writes one attribute of the XML node held by the base TaskElement, and the
 * matching private constant gives that attribute's name. The class keeps no state of its own. The
 * constructor only passes the node and its comments to the base, and every getter and setter goes
 * straight to GetAttributeValue and SetAttributeValue, so an edit lands in the node at once.
 * Attributes on each property set its grid category and its editor: a boolean converter for
 * flag-like values, and file or folder pickers for paths. GetOutputParameters separately names the
 * outputs in a new table, reusing the same constants as keys.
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
	/// Binds this editor to the TrackedVCToolTask type under the .NET 4.0 runtime. Its properties
	/// repeat the tracked-tool settings that RCElement also carries.
	/// </summary>
	[AssociateAttribute(RuntimeVersion.Framework40, "TrackedVCToolTask", "Microsoft.Build.CPPTasks.TrackedVCToolTask")]
	public class TrackedVCToolTaskElement : TaskElement
	{
		/// <summary>
		/// These keys must stay the same as those in RCElement, since both edit the same attribute
		/// names.
		/// </summary>
		private const string cSkippedExecution = "SkippedExecution";
		/// <summary>
		/// Each constant holds an exact attribute name. Changing its text makes the property read
		/// and write a different attribute, so values saved under the old name are no longer read
		/// by that property.
		/// </summary>
		private const string cTLogReadFiles = "TLogReadFiles";
		private const string cTLogWriteFiles = "TLogWriteFiles";
		private const string cTLogCommandFile = "TLogCommandFile";
		private const string cTrackFileAccess = "TrackFileAccess";
		private const string cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
		/// <summary>
		/// Declared, but no property uses it, so it stays hidden here too.
		/// </summary>
		private const string cAttributeFileTracking = "AttributeFileTracking";
		private const string cSourcesCompiled = "SourcesCompiled";
		private const string cTrackedOutputFilesToIgnore = "TrackedOutputFilesToIgnore";
		private const string cTrackedInputFilesToIgnore = "TrackedInputFilesToIgnore";
		/// <summary>
		/// ToolArchitecture and the other names here are plain string constants, so a typo in one
		/// only shows up as a property that never finds its attribute.
		/// </summary>
		private const string cToolArchitecture = "ToolArchitecture";
		private const string cTrackerFrameworkPath = "TrackerFrameworkPath";
		private const string cTrackerSdkPath = "TrackerSdkPath";
		private const string cExcludedInputPaths = "ExcludedInputPaths";
		private const string cPathOverride = "PathOverride";
		private const string cAdditionalOptions = "AdditionalOptions";
		/// <summary>
		/// From here on, each constant backs exactly one property below, except ExitCode.
		/// </summary>
		private const string cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
		private const string cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
		/// <summary>
		/// Used only in the output table. It has no editable property.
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
        /// Both an output and an editable attribute, as in RCElement.
        /// </summary>
        [Microsoft.Build.Framework.Output]
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string SkippedExecution
        {
            // SkippedExecution uses one constant for both the property and its output key, so
            // renaming cSkippedExecution moves the edited attribute and the output entry together.
            get { return GetAttributeValue(cSkippedExecution); }
            // The property type is string, so whatever the boolean converter produces reaches the
            // setter as text, not as a bool.
            set { SetAttributeValue(cSkippedExecution, value); }
        }
        
        /// <summary>
        /// The multi-file picker writes every chosen file into one attribute string.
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
            // The write log uses the same multi-file editor type as the read log, so the two logs
            // are edited the same way.
            get { return GetAttributeValue(cTLogWriteFiles); }
            set { SetAttributeValue(cTLogWriteFiles, value); }
        }

        /// <summary>
        /// Unlike the two log lists, the command log has a single-file editor, so it is picked as
        /// one file rather than a list.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(Editors.FileSelectionEditor), typeof(UITypeEditor))]
        public string TLogCommandFile
        {
            get { return GetAttributeValue(cTLogCommandFile); }
            set { SetAttributeValue(cTLogCommandFile, value); }
        }

        /// <summary>
        /// TrackFileAccess and MinimalRebuildFromTracking are typed as string like every property
        /// here, so the flag is kept in the node as text and no bool is held in this class.
        /// </summary>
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
        /// An output that can still be set directly in the grid.
        /// </summary>
        [Microsoft.Build.Framework.Output]
        [Category("Input Parameters")]
        public string SourcesCompiled
        {
            // SourcesCompiled has no converter or picker, unlike SkippedExecution, the other
            // output that is also shown as an input.
            get { return GetAttributeValue(cSourcesCompiled); }
            set { SetAttributeValue(cSourcesCompiled, value); }
        }
        
        /// <summary>
        /// The output-ignore list is free text with no picker attached.
        /// </summary>
        [Category("Input Parameters")]
        public string TrackedOutputFilesToIgnore
        {
            get { return GetAttributeValue(cTrackedOutputFilesToIgnore); }
            set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
        }

        /// <summary>
        /// No file picker is attached here, unlike the RC version of this setting, so it is plain
        /// text.
        /// </summary>
        [Category("Input Parameters")]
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
 
        /// <summary>
        /// Both tracker paths use a folder picker. The short Editors prefix is resolved through the
        /// enclosing namespaces, not through the BuildSidekick.Editors path written out for the
        /// multi-file picker, so a type or namespace named Editors declared nearer to this one
        /// would change which editor is used.
        /// </summary>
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

        /// <summary>
        /// ExcludedInputPaths, PathOverride, AdditionalOptions and the exit-code list are free
        /// text. Nothing in this class splits or checks them.
        /// </summary>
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

        [Category("Input Parameters")]
        public string AcceptableNonZeroExitCodes
        {
            get { return GetAttributeValue(cAcceptableNonZeroExitCodes); }
            set { SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
        }
        /// <summary>
        /// ActiveToolSwitchesValues is also free text, with no picker or converter.
        /// </summary>
        [Category("Input Parameters")]
        public string ActiveToolSwitchesValues
        {
            get { return GetAttributeValue(cActiveToolSwitchesValues); }
            set { SetAttributeValue(cActiveToolSwitchesValues, value); }
        }

        /// <summary>
        /// YieldDuringToolExecution, UseCommandProcessor, EchoOff and LogStandardErrorAsError use
        /// the same boolean converter as the other flags.
        /// </summary>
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

        /// <summary>
        /// ToolExe gets a single-file picker and ToolPath a folder picker, so the executable and
        /// its directory are edited as separate attributes.
        /// </summary>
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

        /// <summary>
        /// EnvironmentVariables is a single attribute string, and no converter or editor here
        /// breaks it into entries.
        /// </summary>
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            get { return GetAttributeValue(cEnvironmentVariables); }
            set { SetAttributeValue(cEnvironmentVariables, value); }
        }

        /// <summary>
        /// Stored as text without any numeric check.
        /// </summary>
        [Category("Input Parameters")]
        public string Timeout
        {
            get { return GetAttributeValue(cTimeout); }
            set { SetAttributeValue(cTimeout, value); }
        }
        /// <summary>
        /// Both importance settings are free text, and no converter here restricts them to a set of
        /// levels.
        /// </summary>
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
		/// Hands the node and comments to the base class, which owns reading and writing the
		/// attributes.
		/// </summary>
		public TrackedVCToolTaskElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

		/// <summary>
		/// The same three outputs as RCElement, each set to false in a fresh table.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			// A new table is built on every call, so a caller that adds or removes entries does
			// not change what later calls return.
			Hashtable ht_return = new Hashtable();
			// Hashtable.Add throws on a duplicate key, so the three keys must stay distinct
			// constants.
			ht_return.Add(cSkippedExecution, false);
			ht_return.Add(cSourcesCompiled, false);
			ht_return.Add(cExitCode, false);
			// Every value in the table is false; this method sets no other value for any key.
			return ht_return;
		}

		#endregion
	}
}
