/*
 * Exposes the attributes of a BSCMake task element as string properties for a property grid, all
 * under one category. Each getter calls GetAttributeValue and each setter calls SetAttributeValue
 * on the base class with the matching name constant. The element's attributes are therefore the
 * only store. Switch-like settings are strings shown through BuildSidekickBooleanConverter. Path
 * settings open file, files or folder selection editors, and the rest are free text.
 * GetOutputParameters lists three output names, including ExitCode, which has a name constant but
 * no property.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Drawing.Design;

namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
    /// <summary>
    /// Pairs this class with RuntimeVersion.Framework45 and both the short name BSCMake and the
    /// namespace-qualified task name. Unlike the Copy and CallTarget classes, it carries no Help
    /// attribute.
    /// </summary>
    [Associate(RuntimeVersion.Framework45, new string[] { "BSCMake", "Microsoft.Build.CPPTasks.BSCMake" })]
    public class BSCMakeElement : TaskElement
    {
        // Each constant is the exact XML attribute name its property reads and writes. Changing a
        // value changes which attribute is edited, not the property name the grid shows.
        private const string cSuppressStartupBanner = "SuppressStartupBanner";
        private const string cOutputFile = "OutputFile";
        private const string cPreserveSBR = "PreserveSBR";
        private const string cSources = "Sources";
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
        // ExitCode is used only in GetOutputParameters; no property exposes it in the grid.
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

        // Kept as a string like every property here; BuildSidekickBooleanConverter only changes
        // how the grid offers and converts the value.
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string SuppressStartupBanner
        {
            get
            {
                return GetAttributeValue(cSuppressStartupBanner);
            }
            set
            {
                SetAttributeValue(cSuppressStartupBanner, value);
            }
        }

        // FileSelectionEditor picks a single path, while TrackedInputFilesToIgnore uses
        // FilesSelectionEditor for several.
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string OutputFile
        {
            get
            {
                return GetAttributeValue(cOutputFile);
            }
            set
            {
                SetAttributeValue(cOutputFile, value);
            }
        }
        // Another switch-like string behind the same boolean converter; the getter returns the raw
        // attribute text.
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string PreserveSBR
        {
            get
            {
                return GetAttributeValue(cPreserveSBR);
            }
            set
            {
                SetAttributeValue(cPreserveSBR, value);
            }
        }
        // Sources has no selection editor, so the grid accepts plain text, unlike the
        // tracked-input list further down.
        [Category("Input Parameters")]
        public string Sources
        {
            get
            {
                return GetAttributeValue(cSources);
            }
            set
            {
                SetAttributeValue(cSources, value);
            }
        }
        // Folder-valued settings open FolderSelectionEditor: this one, TrackerFrameworkPath,
        // TrackerSdkPath and ToolPath.
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerLogDirectory
        {
            get
            {
                return GetAttributeValue(cTrackerLogDirectory);
            }
            set
            {
                SetAttributeValue(cTrackerLogDirectory, value);
            }
        }

        // An output that has a setter and no ReadOnly, so the grid lets this value be edited. It
        // is also one of the three names returned by GetOutputParameters.
        [Output]
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string SkippedExecution
        {
            get
            {
                return GetAttributeValue(cSkippedExecution);
            }
            set
            {
                SetAttributeValue(cSkippedExecution, value);
            }
        }
        // The three TLog properties take free text; no editor or converter is attached to them.
        [Category("Input Parameters")]
        public string TLogReadFiles
        {
            get
            {
                return GetAttributeValue(cTLogReadFiles);
            }
            set
            {
                SetAttributeValue(cTLogReadFiles, value);
            }
        }
        [Category("Input Parameters")]
        public string TLogWriteFiles
        {
            get
            {
                return GetAttributeValue(cTLogWriteFiles);
            }
            set
            {
                SetAttributeValue(cTLogWriteFiles, value);
            }
        }
        // Stored as one attribute string, like the two TLog file lists above.
        [Category("Input Parameters")]
        public string TLogCommandFile
        {
            get
            {
                return GetAttributeValue(cTLogCommandFile);
            }
            set
            {
                SetAttributeValue(cTLogCommandFile, value);
            }
        }
        // TrackFileAccess and MinimalRebuildFromTracking are separate switch-like attributes.
        // Setting one does not touch the other.
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string TrackFileAccess
        {
            get
            {
                return GetAttributeValue(cTrackFileAccess);
            }
            set
            {
                SetAttributeValue(cTrackFileAccess, value);
            }
        }
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string MinimalRebuildFromTracking
        {
            get
            {
                return GetAttributeValue(cMinimalRebuildFromTracking);
            }
            set
            {
                SetAttributeValue(cMinimalRebuildFromTracking, value);
            }
        }

        // The second output name: editable like SkippedExecution, and listed under its own key in
        // GetOutputParameters.
        [Output]
        [Category("Input Parameters")]
        public string SourcesCompiled
        {
            get
            {
                return GetAttributeValue(cSourcesCompiled);
            }
            set
            {
                SetAttributeValue(cSourcesCompiled, value);
            }
        }
        // Plain text, while its input counterpart below opens FilesSelectionEditor.
        [Category("Input Parameters")]
        public string TrackedOutputFilesToIgnore
        {
            get
            {
                return GetAttributeValue(cTrackedOutputFilesToIgnore);
            }
            set
            {
                SetAttributeValue(cTrackedOutputFilesToIgnore, value);
            }
        }
        // FilesSelectionEditor lets several paths be chosen, and the result is stored as one
        // attribute string.
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string TrackedInputFilesToIgnore
        {
            get
            {
                return GetAttributeValue(cTrackedInputFilesToIgnore);
            }
            set
            {
                SetAttributeValue(cTrackedInputFilesToIgnore, value);
            }
        }

        // No converter or editor, so any architecture text is accepted as typed.
        [Category("Input Parameters")]
        public string ToolArchitecture
        {
            get
            {
                return GetAttributeValue(cToolArchitecture);
            }
            set
            {
                SetAttributeValue(cToolArchitecture, value);
            }
        }

        // Folder picker for one path; the value is stored unchanged through SetAttributeValue.
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerFrameworkPath
        {
            get
            {
                return GetAttributeValue(cTrackerFrameworkPath);
            }
            set
            {
                SetAttributeValue(cTrackerFrameworkPath, value);
            }
        }
        // Same FolderSelectionEditor as TrackerFrameworkPath, with a separate attribute.
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerSdkPath
        {
            get
            {
                return GetAttributeValue(cTrackerSdkPath);
            }
            set
            {
                SetAttributeValue(cTrackerSdkPath, value);
            }
        }

        // ExcludedInputPaths and PathOverride are free text with no editor attached.
        [Category("Input Parameters")]
        public string ExcludedInputPaths
        {
            get
            {
                return GetAttributeValue(cExcludedInputPaths);
            }
            set
            {
                SetAttributeValue(cExcludedInputPaths, value);
            }
        }

        [Category("Input Parameters")]
        public string PathOverride
        {
            get
            {
                return GetAttributeValue(cPathOverride);
            }
            set
            {
                SetAttributeValue(cPathOverride, value);
            }
        }

        // Stored verbatim as one attribute string; this class does not split or parse it.
        [Category("Input Parameters")]
        public string AdditionalOptions
        {
            get
            {
                return GetAttributeValue(cAdditionalOptions);
            }
            set
            {
                SetAttributeValue(cAdditionalOptions, value);
            }
        }

        // The exit codes are kept as a single string; no numeric parsing happens here.
        [Category("Input Parameters")]
        public string AcceptableNonZeroExitCodes
        {
            get
            {
                return GetAttributeValue(cAcceptableNonZeroExitCodes);
            }
            set
            {
                SetAttributeValue(cAcceptableNonZeroExitCodes, value);
            }
        }

        // Free text stored as typed; no editor helps build it.
        [Category("Input Parameters")]
        public string ActiveToolSwitchesValues
        {
            get
            {
                return GetAttributeValue(cActiveToolSwitchesValues);
            }
            set
            {
                SetAttributeValue(cActiveToolSwitchesValues, value);
            }
        }

        // The next three switch-like settings share the boolean converter. EchoOff and
        // UseCommandProcessor are separate attributes with no link enforced between them.
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string YieldDuringToolExecution
        {
            get
            {
                return GetAttributeValue(cYieldDuringToolExecution);
            }
            set
            {
                SetAttributeValue(cYieldDuringToolExecution, value);
            }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseCommandProcessor
        {
            get
            {
                return GetAttributeValue(cUseCommandProcessor);
            }
            set
            {
                SetAttributeValue(cUseCommandProcessor, value);
            }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string EchoOff
        {
            get
            {
                return GetAttributeValue(cEchoOff);
            }
            set
            {
                SetAttributeValue(cEchoOff, value);
            }
        }
        // ToolExe uses FileSelectionEditor for one file, while ToolPath below uses
        // FolderSelectionEditor. They are stored as two separate attributes.
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string ToolExe
        {
            get
            {
                return GetAttributeValue(cToolExe);
            }
            set
            {
                SetAttributeValue(cToolExe, value);
            }
        }
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string ToolPath
        {
            get
            {
                return GetAttributeValue(cToolPath);
            }
            set
            {
                SetAttributeValue(cToolPath, value);
            }
        }

        // The environment variables are one attribute string; the class neither splits nor checks
        // them.
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            get
            {
                return GetAttributeValue(cEnvironmentVariables);
            }
            set
            {
                SetAttributeValue(cEnvironmentVariables, value);
            }
        }
        // Timeout stays text, so a non-numeric entry is stored as typed.
        [Category("Input Parameters")]
        public string Timeout
        {
            get
            {
                return GetAttributeValue(cTimeout);
            }
            set
            {
                SetAttributeValue(cTimeout, value);
            }
        }
        // The two importance settings are free text with no converter offering fixed choices.
        [Category("Input Parameters")]
        public string StandardOutputImportance
        {
            get
            {
                return GetAttributeValue(cStandardOutputImportance);
            }
            set
            {
                SetAttributeValue(cStandardOutputImportance, value);
            }
        }
        [Category("Input Parameters")]
        public string StandardErrorImportance
        {
            get
            {
                return GetAttributeValue(cStandardErrorImportance);
            }
            set
            {
                SetAttributeValue(cStandardErrorImportance, value);
            }
        }
        // The last switch-like setting, using the same boolean converter.
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string LogStandardErrorAsError
        {
            get
            {
                return GetAttributeValue(cLogStandardErrorAsError);
            }
            set
            {
                SetAttributeValue(cLogStandardErrorAsError, value);
            }
        }
        // Only forwards parent, node and comments to TaskElement; all state lives in the
        // attributes reached through the base helpers.
        public BSCMakeElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        // Returns a new table on every call, keyed by output attribute name, so callers may change
        // it without affecting later calls.
        public override Hashtable GetOutputParameters()
        {
            Hashtable _Result = new Hashtable();
            // Each entry maps a name to false. Hashtable.Add throws on a repeated key, so each
            // name must appear once.
            _Result.Add(cSkippedExecution, false);
            _Result.Add(cSourcesCompiled, false);
            // ExitCode is listed even though no property in this class exposes it.
            _Result.Add(cExitCode, false);
            return _Result;
        }
    }
}
