/*
 * Exposes the attributes of an MSBuild LIB task XML element as string properties that a property
 * grid can show and edit, for the Framework 4.5 task set. Every property's getter and setter call
 * the base class's GetAttributeValue and SetAttributeValue, keyed by one of the private name
 * constants, and the class keeps no fields beyond those constants. Attributes from
 * System.ComponentModel choose each property's grid category, display name, type converter and
 * popup editor. Required and Output from Microsoft.Build.Framework mark task parameter roles.
 * GetOutputParameters separately reports the names of the task's output parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
    /// <summary>
    /// The attribute pairs this class with RuntimeVersion.Framework45, the element name "LIB" and
    /// the task type name Microsoft.Build.CPPTasks.LIB. Renaming the class does not change that
    /// pairing; only editing these strings does.
    /// </summary>
    [Associate(RuntimeVersion.Framework45, "LIB", "Microsoft.Build.CPPTasks.LIB")]
    public class LIBElement : BuildSidekick.ProjectDOM.TaskElement
    {
        /// <summary>
        /// Each constant is the exact XML attribute name a property reads and writes. The spelling
        /// here, not the property name, decides which attribute is touched, and changing one
        /// constant moves that property's getter and setter together.
        /// </summary>
        private const string cOutputFile = "OutputFile";
        private const string cAdditionalDependencies = "AdditionalDependencies";
        private const string cAdditionalLibraryDirectories = "AdditionalLibraryDirectories";
        private const string cSuppressStartupBanner = "SuppressStartupBanner";
        private const string cModuleDefinitionFile = "ModuleDefinitionFile";
        private const string cIgnoreAllDefaultLibraries = "IgnoreAllDefaultLibraries";
        private const string cIgnoreSpecificDefaultLibraries = "IgnoreSpecificDefaultLibraries";
        private const string cExportNamedFunctions = "ExportNamedFunctions";
        private const string cForceSymbolReferences = "ForceSymbolReferences";
        private const string cUseUnicodeResponseFiles = "UseUnicodeResponseFiles";
        private const string cLinkLibraryDependencies = "LinkLibraryDependencies";
        private const string cErrorReporting = "ErrorReporting";
        private const string cDisplayLibrary = "DisplayLibrary";
        private const string cTreatLibWarningAsErrors = "TreatLibWarningAsErrors";
        private const string cTargetMachine = "TargetMachine";
        private const string cSubSystem = "SubSystem";
        private const string cRemoveObjects = "RemoveObjects";
        private const string cVerbose = "Verbose";
        /// <summary>
        /// The attribute key is "Name" even though the property that uses it is called Name_Input.
        /// </summary>
        private const string cName = "Name";
        private const string cLinkTimeCodeGeneration = "LinkTimeCodeGeneration";
        private const string cSources = "Sources";
        private const string cTrackerLogDirectory = "TrackerLogDirectory";
        private const string cMinimumRequiredVersion = "MinimumRequiredVersion";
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
        /// ExitCode has no property of its own; GetOutputParameters is the only place in this class
        /// that uses this constant.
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

        /// <summary>
        /// Category puts the property under "Input Parameters" in the grid. The Editor attribute
        /// names its popup editor as an assembly-qualified type name in a string, so the compiler
        /// does not check that the type exists. A misspelt name only shows up when the editor is
        /// resolved at run time.
        /// </summary>
        [Category("Input Parameters")]
        [Editor("BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor, BuildSidekick.DefaultTaskEditors", typeof(UITypeEditor))]
        public String OutputFile
        {
            // The getter and setter round-trip only because both use the same key, cOutputFile.
            // Every property below follows this same pair of calls with its own constant.
            get { return GetAttributeValue(cOutputFile); }
            set { SetAttributeValue(cOutputFile, value); }
        }
        [Category("Input Parameters")]
        public String AdditionalDependencies
        {
            get { return GetAttributeValue(cAdditionalDependencies); }
            set { SetAttributeValue(cAdditionalDependencies, value); }
        }
        [Category("Input Parameters")]
        public String AdditionalLibraryDirectories
        {
            get { return GetAttributeValue(cAdditionalLibraryDirectories); }
            set { SetAttributeValue(cAdditionalLibraryDirectories, value); }
        }
        /// <summary>
        /// The property is declared as String, not bool, so it passes whatever text the grid
        /// supplies straight to SetAttributeValue. BuildSidekickBooleanConverter, applied through
        /// TypeConverter, governs how the grid converts between that text and the value it shows.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public String SuppressStartupBanner
        {
            get { return GetAttributeValue(cSuppressStartupBanner); }
            set { SetAttributeValue(cSuppressStartupBanner, value); }
        }
        [Category("Input Parameters")]
        [Editor("BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor, BuildSidekick.DefaultTaskEditors", typeof(UITypeEditor))]
        public String ModuleDefinitionFile
        {
            get { return GetAttributeValue(cModuleDefinitionFile); }
            set { SetAttributeValue(cModuleDefinitionFile, value); }
        }
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public String IgnoreAllDefaultLibraries
        {
            get { return GetAttributeValue(cIgnoreAllDefaultLibraries); }
            set { SetAttributeValue(cIgnoreAllDefaultLibraries, value); }
        }
        /// <summary>
        /// Like several properties here, IgnoreSpecificDefaultLibraries has neither a converter nor
        /// an editor, so the grid edits its raw attribute text directly.
        /// </summary>
        [Category("Input Parameters")]
        public String IgnoreSpecificDefaultLibraries
        {
            get { return GetAttributeValue(cIgnoreSpecificDefaultLibraries); }
            set { SetAttributeValue(cIgnoreSpecificDefaultLibraries, value); }
        }
        [Category("Input Parameters")]
        public String ExportNamedFunctions
        {
            get { return GetAttributeValue(cExportNamedFunctions); }
            set { SetAttributeValue(cExportNamedFunctions, value); }
        }
        [Category("Input Parameters")]
        public String ForceSymbolReferences
        {
            get { return GetAttributeValue(cForceSymbolReferences); }
            set { SetAttributeValue(cForceSymbolReferences, value); }
        }
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public String UseUnicodeResponseFiles
        {
            get { return GetAttributeValue(cUseUnicodeResponseFiles); }
            set { SetAttributeValue(cUseUnicodeResponseFiles, value); }
        }
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public String LinkLibraryDependencies
        {
            get { return GetAttributeValue(cLinkLibraryDependencies); }
            set { SetAttributeValue(cLinkLibraryDependencies, value); }
        }
        /// <summary>
        /// ErrorReporting is plain text with no converter, so no set of allowed values is offered
        /// or enforced by this class.
        /// </summary>
        [Category("Input Parameters")]
        public String ErrorReporting
        {
            get { return GetAttributeValue(cErrorReporting); }
            set { SetAttributeValue(cErrorReporting, value); }
        }
        [Category("Input Parameters")]
        public String DisplayLibrary
        {
            get { return GetAttributeValue(cDisplayLibrary); }
            set { SetAttributeValue(cDisplayLibrary, value); }
        }
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public String TreatLibWarningAsErrors
        {
            get { return GetAttributeValue(cTreatLibWarningAsErrors); }
            set { SetAttributeValue(cTreatLibWarningAsErrors, value); }
        }
        [Category("Input Parameters")]
        public String TargetMachine
        {
            get { return GetAttributeValue(cTargetMachine); }
            set { SetAttributeValue(cTargetMachine, value); }
        }
        [Category("Input Parameters")]
        public String SubSystem
        {
            get { return GetAttributeValue(cSubSystem); }
            set { SetAttributeValue(cSubSystem, value); }
        }
        [Category("Input Parameters")]
        public String RemoveObjects
        {
            get { return GetAttributeValue(cRemoveObjects); }
            set { SetAttributeValue(cRemoveObjects, value); }
        }
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public String Verbose
        {
            get { return GetAttributeValue(cVerbose); }
            set { SetAttributeValue(cVerbose, value); }
        }
        /// <summary>
        /// DisplayName makes the grid label read "Name", while code must use Name_Input to reach
        /// the XML attribute called Name.
        /// </summary>
        [Category("Input Parameters")]
        [DisplayName("Name")]
        public String Name_Input
        {
            // Reads and writes the attribute keyed by cName, which is "Name", and not an attribute
            // called Name_Input.
            get { return GetAttributeValue(cName); }
            set { SetAttributeValue(cName, value); }
        }
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public String LinkTimeCodeGeneration
        {
            get { return GetAttributeValue(cLinkTimeCodeGeneration); }
            set { SetAttributeValue(cLinkTimeCodeGeneration, value); }
        }
        /// <summary>
        /// Required marks Sources as a mandatory task parameter. It is the only property in this
        /// class with that attribute, and nothing in this class checks that a value has been set.
        /// </summary>
        [Required]
        [Category("Input Parameters")]
        public String Sources
        {
            get { return GetAttributeValue(cSources); }
            set { SetAttributeValue(cSources, value); }
        }
        [Category("Input Parameters")]
        public String TrackerLogDirectory
        {
            get { return GetAttributeValue(cTrackerLogDirectory); }
            set { SetAttributeValue(cTrackerLogDirectory, value); }
        }
        [Category("Input Parameters")]
        public String MinimumRequiredVersion
        {
            get { return GetAttributeValue(cMinimumRequiredVersion); }
            set { SetAttributeValue(cMinimumRequiredVersion, value); }
        }
        /// <summary>
        /// SkippedExecution carries both the boolean converter and Output, and it is still grouped
        /// under "Input Parameters" like every other property. Its constant is one of the keys
        /// returned by GetOutputParameters.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Output]
        public String SkippedExecution
        {
            get { return GetAttributeValue(cSkippedExecution); }
            set { SetAttributeValue(cSkippedExecution, value); }
        }
        /// <summary>
        /// TLogReadFiles uses FilesSelectionEditor from BuildSidekick.Core, which is a different
        /// type and assembly from the FileSelectionEditor used by OutputFile. Both names are
        /// resolved from strings, so the assembly part must be right as well as the type name.
        /// </summary>
        [Category("Input Parameters")]
        [Editor("BuildSidekick.Editors.FilesSelectionEditor, BuildSidekick.Core", typeof(UITypeEditor))]
        public String TLogReadFiles
        {
            get { return GetAttributeValue(cTLogReadFiles); }
            set { SetAttributeValue(cTLogReadFiles, value); }
        }
        [Category("Input Parameters")]
        [Editor("BuildSidekick.Editors.FilesSelectionEditor, BuildSidekick.Core", typeof(UITypeEditor))]
        public String TLogWriteFiles
        {
            get { return GetAttributeValue(cTLogWriteFiles); }
            set { SetAttributeValue(cTLogWriteFiles, value); }
        }
        /// <summary>
        /// Unlike the TLog read and write properties just above, TLogCommandFile uses
        /// FileSelectionEditor from BuildSidekick.DefaultTaskEditors.
        /// </summary>
        [Category("Input Parameters")]
        [Editor("BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor, BuildSidekick.DefaultTaskEditors", typeof(UITypeEditor))]
        public String TLogCommandFile
        {
            get { return GetAttributeValue(cTLogCommandFile); }
            set { SetAttributeValue(cTLogCommandFile, value); }
        }
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public String TrackFileAccess
        {
            get { return GetAttributeValue(cTrackFileAccess); }
            set { SetAttributeValue(cTrackFileAccess, value); }
        }
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public String MinimalRebuildFromTracking
        {
            get { return GetAttributeValue(cMinimalRebuildFromTracking); }
            set { SetAttributeValue(cMinimalRebuildFromTracking, value); }
        }
        /// <summary>
        /// SourcesCompiled is marked Output but has no boolean converter, so the grid shows it as
        /// plain text. Its key also appears in GetOutputParameters.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        public String SourcesCompiled
        {
            get { return GetAttributeValue(cSourcesCompiled); }
            set { SetAttributeValue(cSourcesCompiled, value); }
        }
        [Category("Input Parameters")]
        public String TrackedOutputFilesToIgnore
        {
            get { return GetAttributeValue(cTrackedOutputFilesToIgnore); }
            set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
        }
        /// <summary>
        /// TrackedInputFilesToIgnore gets the FilesSelectionEditor popup, while
        /// TrackedOutputFilesToIgnore just above has no editor and is typed as text.
        /// </summary>
        [Category("Input Parameters")]
        [Editor("BuildSidekick.Editors.FilesSelectionEditor, BuildSidekick.Core", typeof(UITypeEditor))]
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
        /// <summary>
        /// TrackerFrameworkPath, TrackerSdkPath and ToolPath all use FolderSelectionEditor from
        /// BuildSidekick.DefaultTaskEditors.
        /// </summary>
        [Editor("BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor, BuildSidekick.DefaultTaskEditors", typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public String TrackerFrameworkPath
        {
            get { return GetAttributeValue(cTrackerFrameworkPath); }
            set { SetAttributeValue(cTrackerFrameworkPath, value); }
        }
        [Category("Input Parameters")]
        [Editor("BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor, BuildSidekick.DefaultTaskEditors", typeof(UITypeEditor))]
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
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public String YieldDuringToolExecution
        {
            get { return GetAttributeValue(cYieldDuringToolExecution); }
            set { SetAttributeValue(cYieldDuringToolExecution, value); }
        }
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public String UseCommandProcessor
        {
            get { return GetAttributeValue(cUseCommandProcessor); }
            set { SetAttributeValue(cUseCommandProcessor, value); }
        }
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public String EchoOff
        {
            get { return GetAttributeValue(cEchoOff); }
            set { SetAttributeValue(cEchoOff, value); }
        }
        /// <summary>
        /// ToolExe uses FileSelectionEditor, while ToolPath just below uses FolderSelectionEditor,
        /// so the two parts of the tool location are chosen with different popups.
        /// </summary>
        [Category("Input Parameters")]
        [Editor("BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor, BuildSidekick.DefaultTaskEditors", typeof(UITypeEditor))]
        public String ToolExe
        {
            get { return GetAttributeValue(cToolExe); }
            set { SetAttributeValue(cToolExe, value); }
        }
        [Category("Input Parameters")]
        [Editor("BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor, BuildSidekick.DefaultTaskEditors", typeof(UITypeEditor))]
        public String ToolPath
        {
            get { return GetAttributeValue(cToolPath); }
            set { SetAttributeValue(cToolPath, value); }
        }
        [Category("Input Parameters")]
        public String EnvironmentVariables
        {
            get { return GetAttributeValue(cEnvironmentVariables); }
            set { SetAttributeValue(cEnvironmentVariables, value); }
        }
        /// <summary>
        /// Timeout is a plain string with no converter or editor, so any text entered is written to
        /// the attribute as typed. No numeric check happens in this class.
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
        /// LogStandardErrorAsError is the last boolean-style property. Like the others, it stores
        /// text and relies on BuildSidekickBooleanConverter only for how the grid presents it.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public String LogStandardErrorAsError
        {
            get { return GetAttributeValue(cLogStandardErrorAsError); }
            set { SetAttributeValue(cLogStandardErrorAsError, value); }
        }

        /// <summary>
        /// Passes parent, node and comments unchanged to the TaskElement constructor. The class has
        /// no construction logic and no instance fields of its own, so the base constructor is the
        /// only setup.
        /// </summary>
        public LIBElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        { }

        /// <summary>
        /// Builds a new Hashtable on every call, so a caller can modify the result without
        /// affecting later calls. Its keys are the attribute names of SkippedExecution,
        /// SourcesCompiled and ExitCode.
        /// </summary>
        public override System.Collections.Hashtable GetOutputParameters()
        {
            Hashtable oReturn = new Hashtable();

            // Each key maps to the boolean false. Hashtable.Add throws ArgumentException on a
            // duplicate key, so any new entry needs a distinct name. As written, the table always
            // holds exactly three entries.
            oReturn.Add(cSkippedExecution, false);
            oReturn.Add(cSourcesCompiled, false);
            // ExitCode is listed even though no property above exposes it. The list is therefore
            // written by hand rather than derived from the Output-marked properties, and it must
            // be kept in step with them when outputs change.
            oReturn.Add(cExitCode, false);

            return oReturn;
        }
    }
}
