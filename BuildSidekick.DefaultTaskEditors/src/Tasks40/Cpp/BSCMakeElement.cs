using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;

using Microsoft.Build.Framework;

using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
    /// <summary>
    /// Represents a BSCMake element in the project file
    /// </summary>
    [Associate(RuntimeVersion.Framework40, new String[] { "BSCMake", "Microsoft.Build.CPPTasks.BSCMake" })]
    public class BSCMakeElement : TaskElement
    {
        #region Properties

        #region Private constants

        // These strings are the exact attribute names read from and written to the project file.
        // Attribute names in XML are case-sensitive, so changing the spelling or case makes a
        // property read and write a different attribute from the one already in the file.
        private const String cSuppressStartupBanner = "SuppressStartupBanner";
        private const String cOutputFile = "OutputFile";
        private const String cPreserveSBR = "PreserveSBR";
        private const String cSources = "Sources";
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
        // Only GetOutputParameters uses this name, as a reported value. No property reads or
        // writes it.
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

        /// <summary>
        /// Gets or sets a value indicating whether to suppress the compiler startup banner. Corresponds to the /nologo command-line option.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public String SuppressStartupBanner
        {
            // Although the grid shows yes/no through BuildSidekickBooleanConverter, the value is
            // stored as a string. Text typed straight into the file, such as a property reference,
            // is kept as written because the converter affects only the grid.
            get { return GetAttributeValue(cSuppressStartupBanner); }
            set { SetAttributeValue(cSuppressStartupBanner, value); }
        }

        /// <summary>
        /// Gets or sets the name of the output file. Corresponds to the /o command-line option.
        /// </summary>
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public String OutputFile
        {
            // FileSelectionEditor only helps pick a path. The setter writes whatever string it is
            // given.
            get { return GetAttributeValue(cOutputFile); }
            set { SetAttributeValue(cOutputFile, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to include references to all symbols in the module when creating the browser database. Corresponds to the /Em command-line option.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public String PreserveSBR
        {
            get { return GetAttributeValue(cPreserveSBR); }
            set { SetAttributeValue(cPreserveSBR, value); }
        }

        /// <summary>
        /// Gets or sets the .sbr files to be processed by BSCMake. Corresponds to the command-line arguments.
        /// </summary>
        [Category("Input Parameters")]
        public String Sources
        {
            // Stored as a single string. Several files are held in the one attribute and are not
            // split here.
            get { return GetAttributeValue(cSources); }
            set { SetAttributeValue(cSources, value); }
        }

        /// <summary>
        /// Gets or sets the FileTracker log directory.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public String TrackerLogDirectory
        {
            // FolderSelectionEditor is only a picker. The value stays free text and is not checked
            // to be a folder.
            get { return GetAttributeValue(cTrackerLogDirectory); }
            set { SetAttributeValue(cTrackerLogDirectory, value); }
        }

        /// <summary>
        /// Gets or sets a INCREMENTAL build was skipped during execution
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public String SkippedExecution
        {
            // This value is marked [Output] yet listed under "Input Parameters", so it can be read
            // and written in the grid like the inputs. GetOutputParameters also lists it under the
            // same constant.
            get { return GetAttributeValue(cSkippedExecution); }
            set { SetAttributeValue(cSkippedExecution, value); }
        }

        /// <summary>
        /// Gets or sets the recorded list of *.read.*.tlog files tracking input dependencies.
        /// </summary>
        [Category("Input Parameters")]
        public String TLogReadFiles
        {
            get { return GetAttributeValue(cTLogReadFiles); }
            set { SetAttributeValue(cTLogReadFiles, value); }
        }

        /// <summary>
        /// Gets or sets the recorded list of *.write.*.tlog files tracking output files.
        /// </summary>
        [Category("Input Parameters")]
        public String TLogWriteFiles
        {
            get { return GetAttributeValue(cTLogWriteFiles); }
            set { SetAttributeValue(cTLogWriteFiles, value); }
        }

        /// <summary>
        /// Gets or sets full path for CL.command.1.tlog file
        /// </summary>
        [Category("Input Parameters")]
        public String TLogCommandFile
        {
            get { return GetAttributeValue(cTLogCommandFile); }
            set { SetAttributeValue(cTLogCommandFile, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to track FileTracker command.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public String TrackFileAccess
        {
            get { return GetAttributeValue(cTrackFileAccess); }
            set { SetAttributeValue(cTrackFileAccess, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to perform a minimal rebuild using tracked input and output files.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public String MinimalRebuildFromTracking
        {
            get { return GetAttributeValue(cMinimalRebuildFromTracking); }
            set { SetAttributeValue(cMinimalRebuildFromTracking, value); }
        }

        /// <summary>
        /// Gets or sets a list of sources that were actually compiled. This is the output source list (original source list minus skipped sources).
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        public String SourcesCompiled
        {
            // This value is also marked [Output] and listed again in GetOutputParameters. Both
            // places must keep using cSourcesCompiled so they name the same value.
            get { return GetAttributeValue(cSourcesCompiled); }
            set { SetAttributeValue(cSourcesCompiled, value); }
        }

        /// <summary>
        /// Gets or sets the tracked files not considered when computing changed files
        /// </summary>
        [Category("Input Parameters")]
        public String TrackedOutputFilesToIgnore
        {
            get { return GetAttributeValue(cTrackedOutputFilesToIgnore); }
            set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
        }

        /// <summary>
        /// Gets or sets the tracked inputs to ignore
        /// </summary>
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public String TrackedInputFilesToIgnore
        {
            // FilesSelectionEditor allows several files to be picked, but they are still saved as
            // one attribute string.
            get { return GetAttributeValue(cTrackedInputFilesToIgnore); }
            set { SetAttributeValue(cTrackedInputFilesToIgnore, value); }
        }

        /// <summary>
        /// Gets or sets the ToolArchitecture.
        /// </summary>
        [Category("Input Parameters")]
        public String ToolArchitecture
        {
            get { return GetAttributeValue(cToolArchitecture); }
            set { SetAttributeValue(cToolArchitecture, value); }
        }

        /// <summary>
        /// Gets or sets the absolute path to the Framework folder of the chosen Framework version that should overwrite PATH setting e.g. TrackerFrameworkPath =
        /// $(Registry:HKEY_LOCAL_MACHINE\Software\Microsoft\.NETFramework,InstallRoot)
        /// </summary>
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public String TrackerFrameworkPath
        {
            // The folder picker fills in a literal path. A property or registry expression typed
            // into this field is stored unchanged.
            get { return GetAttributeValue(cTrackerFrameworkPath); }
            set { SetAttributeValue(cTrackerFrameworkPath, value); }
        }

        /// <summary>
        /// Gets or sets the absolute path to the Windows SDK folder that should overwrite PATH setting &lt;TrackerSdkPath&gt;$(WindowsSDK_ExecutablePath)&lt;/TrackerSdkPath&gt;
        /// </summary>
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public String TrackerSdkPath
        {
            get { return GetAttributeValue(cTrackerSdkPath); }
            set { SetAttributeValue(cTrackerSdkPath, value); }
        }

        /// <summary>
        /// Gets or sets a set of paths to ignore when looking for implicitly used input files.
        /// </summary>
        [Category("Input Parameters")]
        public String ExcludedInputPaths
        {
            get { return GetAttributeValue(cExcludedInputPaths); }
            set { SetAttributeValue(cExcludedInputPaths, value); }
        }

        /// <summary>
        /// Gets or sets a collection of directory strings to be used first when searching for tools
        /// </summary>
        [Category("Input Parameters")]
        public String PathOverride
        {
            get { return GetAttributeValue(cPathOverride); }
            set { SetAttributeValue(cPathOverride, value); }
        }

        /// <summary>
        /// Gets or sets additional options.
        /// </summary>
        [Category("Input Parameters")]
        public String AdditionalOptions
        {
            get { return GetAttributeValue(cAdditionalOptions); }
            set { SetAttributeValue(cAdditionalOptions, value); }
        }

        /// <summary>
        /// Gets or sets the non zero exit codes returned from the command executed that are acceptable in the termination of this task.
        /// </summary>
        [Category("Input Parameters")]
        public String AcceptableNonZeroExitCodes
        {
            // The codes are kept as a single string. They are not parsed into numbers here, so a
            // malformed list is written to the file as it stands.
            get { return GetAttributeValue(cAcceptableNonZeroExitCodes); }
            set { SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
        }

        /// <summary>
        /// Gets or sets the active tool switches alpha-sorted and in &lt;name&gt;=&lt;value&gt; format delimited by ';'.
        /// </summary>
        [Category("Input Parameters")]
        public String ActiveToolSwitchesValues
        {
            // The value is held as one string. This class does not sort or split the name=value
            // pairs.
            get { return GetAttributeValue(cActiveToolSwitchesValues); }
            set { SetAttributeValue(cActiveToolSwitchesValues, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not this task should relinquish control to a managed task when executing a tool.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public String YieldDuringToolExecution
        {
            get { return GetAttributeValue(cYieldDuringToolExecution); }
            set { SetAttributeValue(cYieldDuringToolExecution, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use command processor (cmd.exe) to call the exe tool.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public String UseCommandProcessor
        {
            get { return GetAttributeValue(cUseCommandProcessor); }
            set { SetAttributeValue(cUseCommandProcessor, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether echo is off when the command executed by this task is run.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public String EchoOff
        {
            get { return GetAttributeValue(cEchoOff); }
            set { SetAttributeValue(cEchoOff, value); }
        }

        /// <summary>
        /// Gets or sets the name of the executable file to be run.
        /// </summary>
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public String ToolExe
        {
            // The file name and its folder are separate attributes. The picker here supplies a
            // file, and ToolPath below supplies a folder.
            get { return GetAttributeValue(cToolExe); }
            set { SetAttributeValue(cToolExe, value); }
        }

        /// <summary>
        /// Gets or sets the path to the executable file to be run.
        /// </summary>
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public String ToolPath
        {
            get { return GetAttributeValue(cToolPath); }
            set { SetAttributeValue(cToolPath, value); }
        }

        /// <summary>
        /// Gets or sets a set additional environment variables used during tool execution.
        /// </summary>
        [Category("Input Parameters")]
        public String EnvironmentVariables
        {
            get { return GetAttributeValue(cEnvironmentVariables); }
            set { SetAttributeValue(cEnvironmentVariables, value); }
        }

        /// <summary>
        /// Gets or sets the number of milliseconds to wait before terminating the tool.
        /// </summary>
        [Category("Input Parameters")]
        public String Timeout
        {
            // The timeout is held as text, not as a number. A negative, zero or non-numeric value
            // is written to the file without any check.
            get { return GetAttributeValue(cTimeout); }
            set { SetAttributeValue(cTimeout, value); }
        }

        /// <summary>
        /// Gets or sets the StandardOutputImportance for the task.
        /// </summary>
        [Category("Input Parameters")]
        public String StandardOutputImportance
        {
            // The importance is free text with no list of allowed values here, so any string typed
            // into the grid is saved.
            get { return GetAttributeValue(cStandardOutputImportance); }
            set { SetAttributeValue(cStandardOutputImportance, value); }
        }

        /// <summary>
        /// Gets or sets the StandardErrorImportance for the task.
        /// </summary>
        [Category("Input Parameters")]
        public String StandardErrorImportance
        {
            get { return GetAttributeValue(cStandardErrorImportance); }
            set { SetAttributeValue(cStandardErrorImportance, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to log the standard error as error.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public String LogStandardErrorAsError
        {
            // This is stored as a string like the other yes/no values. An empty or missing
            // attribute comes back as whatever GetAttributeValue returns for it.
            get { return GetAttributeValue(cLogStandardErrorAsError); }
            set { SetAttributeValue(cLogStandardErrorAsError, value); }
        }

        #endregion

        #region Constructor(s)

        // The parent, the XML node and the attached comments are passed straight to TaskElement.
        // This class keeps no state of its own, because every property reads and writes the node
        // through the attribute names above.
        public BSCMakeElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        #endregion

        #region Public methods

        // Lists the values the step reports back, keyed by their parameter names. SkippedExecution
        // and SourcesCompiled also have properties above, but ExitCode has only a constant here,
        // so it appears in this list and nowhere in the property grid. Every entry is given the
        // same value, false, so a caller can only tell them apart by key.
        public override System.Collections.Hashtable GetOutputParameters()
        {
            // A new table is built on each call, so a caller that changes the result does not
            // affect the next call.
            System.Collections.Hashtable result = new System.Collections.Hashtable();

            // Hashtable.Add throws ArgumentException on a duplicate key. Each name may be added
            // only once, so any new output must use a constant not already added below.
            result.Add(cSkippedExecution, false);
            result.Add(cSourcesCompiled, false);
            // ExitCode comes from the constant list above. Renaming that constant changes the key
            // reported here.
            result.Add(cExitCode, false);

            return result;
        }

        #endregion
    }


}
