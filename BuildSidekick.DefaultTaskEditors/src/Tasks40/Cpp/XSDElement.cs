/*
 * Presents the parameters of the task bound through the Associate attribute as string properties
 * for a property grid, each backed by one attribute of the XML node that the base TaskElement
 * holds. Each private constant is the attribute name for its property. Getters and setters go
 * straight through GetAttributeValue and SetAttributeValue, so the class keeps no state of its own
 * and edits reach the node at once. The grid category, boolean converters and file or folder
 * editors all come from the attributes on each property. GetOutputParameters builds a new table of
 * output names, reusing the same constants as keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using BuildSidekick.ProjectDOM;

using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
    /// <summary>
    /// Binds this element to task elements named "XSD" when the project targets runtime v40; the
    /// third string is the task class the element stands for.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, "XSD", "Microsoft.Build.CPPTasks.XSD")]
    public class XSDElement : TaskElement
    {
        /// <summary>
        /// Adds no state of its own: every parameter below reads and writes an attribute of the XML
        /// node handed to the base class.
        /// </summary>
        public XSDElement (BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base (parent, node, comments)
		{
        }


        /// <summary>
        /// Lists only the parameters that are also marked Output below, keyed by their attribute
        /// names. Each value starts as false, and the key set has to stay in step with the
        /// Output-marked properties, or an output will be missing from or wrongly added to the
        /// list.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            // A new table is built per call, so callers may change it without affecting later
            // calls.
            Hashtable outputs = new Hashtable ();
            // The keys come from the same constants the properties use, so renaming a constant
            // changes the attribute name and the output key together.
            outputs.Add (cSkippedExecution, false);
            // Hashtable.Add throws on a duplicate key, so each of the three constants must name a
            // distinct attribute.
            outputs.Add (cSourcesCompiled, false);
            // ExitCode has a constant but no property, so it is offered as an output without
            // appearing in the property grid.
            outputs.Add (cExitCode, false);

            // Only these three keys are returned. Parameters such as Sources or the tracker paths
            // are inputs only and never appear in this table.
            return outputs;
        }


        #region Parameters
        /// <summary>
        /// Each constant is the exact XML attribute name for its parameter; changing the text makes
        /// existing project files no longer load into that property.
        /// </summary>
        const String cSuppressStartupBanner = "SuppressStartupBanner";
        /// <summary>
        /// Every parameter is a String that holds the raw attribute text, so boolean-like ones need
        /// the boolean converter to show a picker instead of free text.
        /// </summary>
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public String SuppressStartupBanner
        {
			// The getter hands back whatever GetAttributeValue gives for the attribute. No
			// trimming or parsing happens in this class.
			get {return this.GetAttributeValue (cSuppressStartupBanner);}
			// The property type is String, so whatever the boolean converter produces is stored
			// through this setter as text.
			set {this.SetAttributeValue (cSuppressStartupBanner, value);}
        }

        /// <summary>
        /// Namespace, Language and GenerateFromSchema are free-text settings with no converter or
        /// picker, and this class applies no check to them.
        /// </summary>
        const String cNamespace = "Namespace";
        [System.ComponentModel.Category("Input Parameters")]
        public String Namespace
        {
			get {return this.GetAttributeValue (cNamespace);}
			set {this.SetAttributeValue (cNamespace, value);}
        }

        const String cLanguage = "Language";
        [System.ComponentModel.Category("Input Parameters")]
        public String Language
        {
			get {return this.GetAttributeValue (cLanguage);}
			set {this.SetAttributeValue (cLanguage, value);}
        }

        const String cGenerateFromSchema = "GenerateFromSchema";
        [System.ComponentModel.Category("Input Parameters")]
        public String GenerateFromSchema
        {
			get {return this.GetAttributeValue (cGenerateFromSchema);}
			set {this.SetAttributeValue (cGenerateFromSchema, value);}
        }

        /// <summary>
        /// Sources is the only parameter here marked Required.
        /// </summary>
        const String cSources = "Sources";
        /// <summary>
        /// Marking Sources with the Required attribute leaves the setter unchanged; the setter
        /// itself applies no check for an empty value.
        /// </summary>
        [System.ComponentModel.Category("Input Parameters")]
        [Microsoft.Build.Framework.Required()]
        public String Sources
        {
			get {return this.GetAttributeValue (cSources);}
			set {this.SetAttributeValue (cSources, value);}
        }

        const String cTrackerLogDirectory = "TrackerLogDirectory";
        /// <summary>
        /// The folder picker limits the choice to a directory, and the value is stored as text like
        /// every other parameter.
        /// </summary>
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Editor (typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String TrackerLogDirectory
        {
			get {return this.GetAttributeValue (cTrackerLogDirectory);}
			set {this.SetAttributeValue (cTrackerLogDirectory, value);}
        }

        /// <summary>
        /// SkippedExecution and SourcesCompiled are marked Output and also sit under "Input
        /// Parameters", so they can be edited as inputs and still be listed by GetOutputParameters.
        /// </summary>
        const String cSkippedExecution = "SkippedExecution";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        [Microsoft.Build.Framework.Output()]
        public String SkippedExecution
        {
			// SkippedExecution shares its constant with the output table, so the edited attribute
			// and the output key always carry the same name.
			get {return this.GetAttributeValue (cSkippedExecution);}
			set {this.SetAttributeValue (cSkippedExecution, value);}
        }

        const String cTLogReadFiles = "TLogReadFiles";
        /// <summary>
        /// TLogReadFiles and TLogWriteFiles use the multi-file editor from BuildSidekick.Editors,
        /// so each log holds a set of files in one attribute.
        /// </summary>
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Editor (typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String TLogReadFiles
        {
			get {return this.GetAttributeValue (cTLogReadFiles);}
			set {this.SetAttributeValue (cTLogReadFiles, value);}
        }

        const String cTLogWriteFiles = "TLogWriteFiles";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Editor (typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String TLogWriteFiles
        {
			get {return this.GetAttributeValue (cTLogWriteFiles);}
			set {this.SetAttributeValue (cTLogWriteFiles, value);}
        }

        /// <summary>
        /// The command log uses the single-file editor imported through the using directive, so
        /// only this log is picked as one file.
        /// </summary>
        const String cTLogCommandFile = "TLogCommandFile";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String TLogCommandFile
        {
			get {return this.GetAttributeValue (cTLogCommandFile);}
			set {this.SetAttributeValue (cTLogCommandFile, value);}
        }

        /// <summary>
        /// TrackFileAccess and MinimalRebuildFromTracking carry the boolean converter like the
        /// other flags, yet are kept as raw strings.
        /// </summary>
        const String cTrackFileAccess = "TrackFileAccess";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public String TrackFileAccess
        {
			get {return this.GetAttributeValue (cTrackFileAccess);}
			set {this.SetAttributeValue (cTrackFileAccess, value);}
        }

        const String cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public String MinimalRebuildFromTracking
        {
			get {return this.GetAttributeValue (cMinimalRebuildFromTracking);}
			set {this.SetAttributeValue (cMinimalRebuildFromTracking, value);}
        }

        /// <summary>
        /// No property uses this constant, so AttributeFileTracking never appears in the grid.
        /// </summary>
        const String cAttributeFileTracking = "AttributeFileTracking";
        /// <summary>
        /// SourcesCompiled is an output with no converter or picker, so it is edited as plain text.
        /// </summary>
        const String cSourcesCompiled = "SourcesCompiled";
        [System.ComponentModel.Category("Input Parameters")]
        [Microsoft.Build.Framework.Output()]
        public String SourcesCompiled
        {
			get {return this.GetAttributeValue (cSourcesCompiled);}
			set {this.SetAttributeValue (cSourcesCompiled, value);}
        }

        /// <summary>
        /// The output-ignore list is plain text, while the input-ignore list below has the
        /// multi-file editor, so only the input list opens a picker.
        /// </summary>
        const String cTrackedOutputFilesToIgnore = "TrackedOutputFilesToIgnore";
        [System.ComponentModel.Category("Input Parameters")]
        public String TrackedOutputFilesToIgnore
        {
			get {return this.GetAttributeValue (cTrackedOutputFilesToIgnore);}
			set {this.SetAttributeValue (cTrackedOutputFilesToIgnore, value);}
        }

        const String cTrackedInputFilesToIgnore = "TrackedInputFilesToIgnore";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Editor (typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String TrackedInputFilesToIgnore
        {
			get {return this.GetAttributeValue (cTrackedInputFilesToIgnore);}
			set {this.SetAttributeValue (cTrackedInputFilesToIgnore, value);}
        }

        /// <summary>
        /// ToolArchitecture is free text, and no list of choices is attached.
        /// </summary>
        const String cToolArchitecture = "ToolArchitecture";
        [System.ComponentModel.Category("Input Parameters")]
        public String ToolArchitecture
        {
			get {return this.GetAttributeValue (cToolArchitecture);}
			set {this.SetAttributeValue (cToolArchitecture, value);}
        }

        /// <summary>
        /// The folder picker is named by its full path here, while TrackerSdkPath and ToolPath
        /// write it unqualified and depend on the using directive for
        /// BuildSidekick.DefaultTaskEditors.Editors.
        /// </summary>
        const String cTrackerFrameworkPath = "TrackerFrameworkPath";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Editor (typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String TrackerFrameworkPath
        {
			get {return this.GetAttributeValue (cTrackerFrameworkPath);}
			set {this.SetAttributeValue (cTrackerFrameworkPath, value);}
        }

        const String cTrackerSdkPath = "TrackerSdkPath";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String TrackerSdkPath
        {
			get {return this.GetAttributeValue (cTrackerSdkPath);}
			set {this.SetAttributeValue (cTrackerSdkPath, value);}
        }

        /// <summary>
        /// ExcludedInputPaths, PathOverride, AdditionalOptions, AcceptableNonZeroExitCodes and
        /// ActiveToolSwitchesValues are all free text, with no splitting or checking in this class.
        /// </summary>
        const String cExcludedInputPaths = "ExcludedInputPaths";
        [System.ComponentModel.Category("Input Parameters")]
        public String ExcludedInputPaths
        {
			get {return this.GetAttributeValue (cExcludedInputPaths);}
			set {this.SetAttributeValue (cExcludedInputPaths, value);}
        }

        const String cPathOverride = "PathOverride";
        [System.ComponentModel.Category("Input Parameters")]
        public String PathOverride
        {
			get {return this.GetAttributeValue (cPathOverride);}
			set {this.SetAttributeValue (cPathOverride, value);}
        }

        const String cAdditionalOptions = "AdditionalOptions";
        [System.ComponentModel.Category("Input Parameters")]
        public String AdditionalOptions
        {
			get {return this.GetAttributeValue (cAdditionalOptions);}
			set {this.SetAttributeValue (cAdditionalOptions, value);}
        }

        const String cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
        [System.ComponentModel.Category("Input Parameters")]
        public String AcceptableNonZeroExitCodes
        {
			get {return this.GetAttributeValue (cAcceptableNonZeroExitCodes);}
			set {this.SetAttributeValue (cAcceptableNonZeroExitCodes, value);}
        }

        const String cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
        [System.ComponentModel.Category("Input Parameters")]
        public String ActiveToolSwitchesValues
        {
			get {return this.GetAttributeValue (cActiveToolSwitchesValues);}
			set {this.SetAttributeValue (cActiveToolSwitchesValues, value);}
        }

        /// <summary>
        /// ExitCode is used only as an output key in GetOutputParameters.
        /// </summary>
        const String cExitCode = "ExitCode";

        /// <summary>
        /// The converter attribute comes before Category here. The order of attributes on a
        /// property makes no difference to which of them apply.
        /// </summary>
        const String cYieldDuringToolExecution = "YieldDuringToolExecution";
        [System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        [System.ComponentModel.Category("Input Parameters")]
        public String YieldDuringToolExecution
        {
			get {return this.GetAttributeValue (cYieldDuringToolExecution);}
			set {this.SetAttributeValue (cYieldDuringToolExecution, value);}
        }

        #region "Hidden but shared"

        /// <summary>
        /// A region name is only a label for the editor. These two properties carry the same
        /// Category and converter as the other flags, and no attribute here hides them.
        /// </summary>
        const String cUseCommandProcessor = "UseCommandProcessor";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public String UseCommandProcessor
        {
			get {return this.GetAttributeValue (cUseCommandProcessor);}
			set {this.SetAttributeValue (cUseCommandProcessor, value);}
        }

        const String cEchoOff = "EchoOff";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public String EchoOff
        {
			get {return this.GetAttributeValue (cEchoOff);}
			set {this.SetAttributeValue (cEchoOff, value);}
        }
        #endregion

        /// <summary>
        /// ToolExe takes a single-file picker and ToolPath a folder picker, so the executable and
        /// its directory are separate attributes.
        /// </summary>
        const String cToolExe = "ToolExe";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String ToolExe
        {
			get {return this.GetAttributeValue (cToolExe);}
			set {this.SetAttributeValue (cToolExe, value);}
        }

        const String cToolPath = "ToolPath";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String ToolPath
        {
            get {return this.GetAttributeValue (cToolPath);}
            set {this.SetAttributeValue (cToolPath, value);}
        }

        /// <summary>
        /// EnvironmentVariables is one attribute string, with no editor to split it into entries.
        /// </summary>
        const String cEnvironmentVariables = "EnvironmentVariables";
        [System.ComponentModel.Category("Input Parameters")]
        public String EnvironmentVariables
        {
			get {return this.GetAttributeValue (cEnvironmentVariables);}
			set {this.SetAttributeValue (cEnvironmentVariables, value);}
        }

        /// <summary>
        /// Timeout is kept as text, so a non-numeric value is not rejected in this class.
        /// </summary>
        const String cTimeout = "Timeout";
        [System.ComponentModel.Category("Input Parameters")]
        public String Timeout
        {
			get {return this.GetAttributeValue (cTimeout);}
			set {this.SetAttributeValue (cTimeout, value);}
        }

        /// <summary>
        /// Both importance settings are free text, with no converter restricting the level.
        /// </summary>
        const String cStandardOutputImportance = "StandardOutputImportance";
        [System.ComponentModel.Category("Input Parameters")]
        public String StandardOutputImportance
        {
			get {return this.GetAttributeValue (cStandardOutputImportance);}
			set {this.SetAttributeValue (cStandardOutputImportance, value);}
        }

        const String cStandardErrorImportance = "StandardErrorImportance";
        [System.ComponentModel.Category("Input Parameters")]
        public String StandardErrorImportance
        {
			get {return this.GetAttributeValue (cStandardErrorImportance);}
			set {this.SetAttributeValue (cStandardErrorImportance, value);}
        }

        /// <summary>
        /// LogStandardErrorAsError follows the same pattern as the other flags: a string property
        /// plus the boolean converter, stored under its constant.
        /// </summary>
        const String cLogStandardErrorAsError = "LogStandardErrorAsError";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public String LogStandardErrorAsError
        {
			get {return this.GetAttributeValue (cLogStandardErrorAsError);}
			set {this.SetAttributeValue (cLogStandardErrorAsError, value);}
        }
		#endregion //Parameters
    }
}
