/*
 * Exposes the parameters of one MSBuild task element as string properties that a property grid can
 * show and edit. Each property reads and writes one attribute on the element's XML node through
 * the base class's GetAttributeValue and SetAttributeValue, with the attribute name taken from a
 * matching string constant. Attributes on each property tell the grid how to group it, whether to
 * show a boolean converter, and which file or folder picker to open. GetOutputParameters
 * separately lists the parameters the task produces, so callers can offer them as outputs without
 * scanning the properties. An instance is built from a parent element, the XML node and its
 * comments, all passed straight to the base constructor.
 */
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
    /// <summary>
    ///  Represents the Mt MSBuild task.
    ///  For more information see MSBuild documentation for this task.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, "Mt", "Microsoft.Build.CPPTasks.Mt")]
    public class MtElement : TaskElement
    {
        #region Constants

        // Standard MSBuild parameters
        private const string cSuppressStartupBanner = "SuppressStartupBanner";
        /// <summary>
        /// Each constant holds the exact attribute name written on the task's XML element, and the
        /// property of the same name passes it to the base class. Changing a string therefore
        /// changes which attribute is read and written, and existing project files would stop
        /// showing their values. A new parameter needs both a constant here and a property below.
        /// </summary>
        private const string cVerboseOutput = "VerboseOutput";
        private const string cAssemblyIdentity = "AssemblyIdentity";
        private const string cAdditionalManifestFiles = "AdditionalManifestFiles";
        private const string cInputResourceManifests = "InputResourceManifests";
        private const string cEmbedManifest = "EmbedManifest";
        private const string cOutputManifestFile = "OutputManifestFile";
        private const string cResourceOutputFileName = "ResourceOutputFileName";
        private const string cGenerateCatalogFiles = "GenerateCatalogFiles";
        private const string cDependencyInformationFile = "DependencyInformationFile";
        private const string cOutputResourceManifests = "OutputResourceManifests";
        private const string cManifestFromManagedAssembly = "ManifestFromManagedAssembly";
        private const string cEnableDPIAwareness = "EnableDPIAwareness";
        private const string cTypeLibraryFile = "TypeLibraryFile";
        private const string cRegistrarScriptFile = "RegistrarScriptFile";
        private const string cComponentFileName = "ComponentFileName";
        private const string cReplacementsFile = "ReplacementsFile";
        private const string cUpdateFileHashes = "UpdateFileHashes";
        private const string cSources = "Sources";
        private const string cTrackerLogDirectory = "TrackerLogDirectory";
        private const string cSuppressDependencyElement = "SuppressDependencyElement";
        private const string cGenerateCategoryTags = "GenerateCategoryTags";
        private const string cUpdateFileHashesSearchPath = "UpdateFileHashesSearchPath";
        private const string cManifestToIgnore = "ManifestToIgnore";
        /// <summary>
        /// Used twice: by the SkippedExecution property and as a key in GetOutputParameters, so
        /// renaming it affects both the stored attribute and the reported output name.
        /// </summary>
        private const string cSkippedExecution = "SkippedExecution";
        private const string cTLogReadFiles = "TLogReadFiles";
        private const string cTLogWriteFiles = "TLogWriteFiles";
        private const string cTLogCommandFile = "TLogCommandFile";
        private const string cTrackFileAccess = "TrackFileAccess";
        private const string cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
        private const string cAttributeFileTracking = "AttributeFileTracking";
        /// <summary>
        /// Like cSkippedExecution, it is shared by the SourcesCompiled property and the output
        /// table built in GetOutputParameters.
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
        /// No property uses this constant; its only use is as a key in GetOutputParameters, so
        /// ExitCode is offered as an output but cannot be edited as an attribute.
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
        /// <summary>
        /// Last of the attribute names; every constant above except cExitCode has a matching
        /// property in the region below.
        /// </summary>
        private const string cLogStandardErrorAsError = "LogStandardErrorAsError";

        #endregion

        #region Properties
        /// <summary>
        /// The value is kept as a string even though the converter shows it as a boolean choice in
        /// the grid. Code that sets the property directly skips the converter, so any text can be
        /// stored. Every property in this class has the category "Input Parameters", so the grid
        /// shows them all in one group.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string SuppressStartupBanner
        {
            get
            {
                // Returns whatever the base class reads for this attribute name; this class adds
                // no default, parsing or validation.
                return GetAttributeValue(cSuppressStartupBanner);
            }
            set
            {
                // Passes the new text unchanged to the base class under the same attribute name
                // the getter reads, so a set followed by a get uses one attribute.
                SetAttributeValue(cSuppressStartupBanner, value);
            }
        }
        /// <summary>
        /// Same pattern as SuppressStartupBanner: string storage, boolean presentation in the grid.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string VerboseOutput
        {
            get
            {
                return GetAttributeValue(cVerboseOutput);
            }
            set
            {
                SetAttributeValue(cVerboseOutput, value);
            }
        }
        /// <summary>
        /// Free text with no converter or editor, so the grid shows a plain text box and stores
        /// exactly what is typed.
        /// </summary>
        [Category("Input Parameters")]
        public string AssemblyIdentity
        {
            get
            {
                return GetAttributeValue(cAssemblyIdentity);
            }
            set
            {
                SetAttributeValue(cAssemblyIdentity, value);
            }
        }
        [Category("Input Parameters")]
        public string AdditionalManifestFiles
        {
            get
            {
                return GetAttributeValue(cAdditionalManifestFiles);
            }
            set
            {
                SetAttributeValue(cAdditionalManifestFiles, value);
            }
        }
        [Category("Input Parameters")]
        public string InputResourceManifests
        {
            get
            {
                return GetAttributeValue(cInputResourceManifests);
            }
            set
            {
                SetAttributeValue(cInputResourceManifests, value);
            }
        }
        /// <summary>
        /// Boolean presentation only; the attribute still holds text such as the converter produces
        /// or any string set from code.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string EmbedManifest
        {
            get
            {
                return GetAttributeValue(cEmbedManifest);
            }
            set
            {
                SetAttributeValue(cEmbedManifest, value);
            }
        }
        /// <summary>
        /// The Editor attribute makes the property grid open FileSelectionEditor for this value;
        /// whatever path it returns is still stored as a plain string attribute.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string OutputManifestFile
        {
            get
            {
                return GetAttributeValue(cOutputManifestFile);
            }
            set
            {
                SetAttributeValue(cOutputManifestFile, value);
            }
        }
        /// <summary>
        /// Plain text parameter; unlike OutputManifestFile it has no file picker, so names are
        /// typed by hand.
        /// </summary>
        [Category("Input Parameters")]
        public string ResourceOutputFileName
        {
            get
            {
                return GetAttributeValue(cResourceOutputFileName);
            }
            set
            {
                SetAttributeValue(cResourceOutputFileName, value);
            }
        }
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string GenerateCatalogFiles
        {
            get
            {
                return GetAttributeValue(cGenerateCatalogFiles);
            }
            set
            {
                SetAttributeValue(cGenerateCatalogFiles, value);
            }
        }
        /// <summary>
        /// File picker as for OutputManifestFile; the chosen path is written as text to the
        /// DependencyInformationFile attribute.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string DependencyInformationFile
        {
            get
            {
                return GetAttributeValue(cDependencyInformationFile);
            }
            set
            {
                SetAttributeValue(cDependencyInformationFile, value);
            }
        }
        [Category("Input Parameters")]
        public string OutputResourceManifests
        {
            get
            {
                return GetAttributeValue(cOutputResourceManifests);
            }
            set
            {
                SetAttributeValue(cOutputResourceManifests, value);
            }
        }
        [Category("Input Parameters")]
        public string ManifestFromManagedAssembly
        {
            get
            {
                return GetAttributeValue(cManifestFromManagedAssembly);
            }
            set
            {
                SetAttributeValue(cManifestFromManagedAssembly, value);
            }
        }
        /// <summary>
        /// Category and TypeConverter attributes appear in the opposite order here; attribute order
        /// has no effect on how the grid treats the property.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string EnableDPIAwareness
        {
            get
            {
                return GetAttributeValue(cEnableDPIAwareness);
            }
            set
            {
                SetAttributeValue(cEnableDPIAwareness, value);
            }
        }
        /// <summary>
        /// Uses the single-file picker; compare TLogReadFiles, which names the similarly spelled
        /// FilesSelectionEditor type.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string TypeLibraryFile
        {
            get
            {
                return GetAttributeValue(cTypeLibraryFile);
            }
            set
            {
                SetAttributeValue(cTypeLibraryFile, value);
            }
        }
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string RegistrarScriptFile
        {
            get
            {
                return GetAttributeValue(cRegistrarScriptFile);
            }
            set
            {
                SetAttributeValue(cRegistrarScriptFile, value);
            }
        }
        [Category("Input Parameters")]
        public string ComponentFileName
        {
            get
            {
                return GetAttributeValue(cComponentFileName);
            }
            set
            {
                SetAttributeValue(cComponentFileName, value);
            }
        }
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string ReplacementsFile
        {
            get
            {
                return GetAttributeValue(cReplacementsFile);
            }
            set
            {
                SetAttributeValue(cReplacementsFile, value);
            }
        }
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string UpdateFileHashes
        {
            get
            {
                return GetAttributeValue(cUpdateFileHashes);
            }
            set
            {
                SetAttributeValue(cUpdateFileHashes, value);
            }
        }
        /// <summary>
        /// Plain text; no picker is attached, so the grid does not help choose the files this
        /// parameter names.
        /// </summary>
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
        /// <summary>
        /// FolderSelectionEditor is attached instead of the file picker, so the grid offers a
        /// folder choice for this value.
        /// </summary>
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
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string SuppressDependencyElement
        {
            get
            {
                return GetAttributeValue(cSuppressDependencyElement);
            }
            set
            {
                SetAttributeValue(cSuppressDependencyElement, value);
            }
        }
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string GenerateCategoryTags
        {
            get
            {
                return GetAttributeValue(cGenerateCategoryTags);
            }
            set
            {
                SetAttributeValue(cGenerateCategoryTags, value);
            }
        }
        [Category("Input Parameters")]
        public string UpdateFileHashesSearchPath
        {
            get
            {
                return GetAttributeValue(cUpdateFileHashesSearchPath);
            }
            set
            {
                SetAttributeValue(cUpdateFileHashesSearchPath, value);
            }
        }
        [Category("Input Parameters")]
        public string ManifestToIgnore
        {
            get
            {
                return GetAttributeValue(cManifestToIgnore);
            }
            set
            {
                SetAttributeValue(cManifestToIgnore, value);
            }
        }
        /// <summary>
        /// The [Output] attribute from Microsoft.Build.Framework marks this as a task output. The
        /// same name is listed by GetOutputParameters, so adding or removing an output means
        /// changing both places. It also keeps the boolean converter and the input category like
        /// the other properties.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        [Output]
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
        /// <summary>
        /// Names FilesSelectionEditor, a different type from the FileSelectionEditor used
        /// elsewhere, one letter apart; check which one is meant when copying this pattern.
        /// </summary>
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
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
        /// <summary>
        /// Same picker as TLogReadFiles; the selection is stored as one string attribute.
        /// </summary>
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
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
        /// <summary>
        /// Single-file picker, unlike the two TLog file-list properties just above.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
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
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        /// <summary>
        /// Second property marked [Output] and listed in GetOutputParameters; it has no boolean
        /// converter, so the grid shows its stored text as is.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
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

        /// <summary>
        /// No editor is attached here, while TrackedInputFilesToIgnore below uses the file-list
        /// picker; this one is edited as plain text only.
        /// </summary>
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
        /// <summary>
        /// File-list picker, the same type as the TLog read and write properties.
        /// </summary>
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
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
        /// <summary>
        /// Plain text; any architecture name is stored without a check in this class.
        /// </summary>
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
        /// <summary>
        /// Folder picker, as for TrackerLogDirectory; the path is stored as text.
        /// </summary>
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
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
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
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
        /// <summary>
        /// Plain text with no picker, though it names paths.
        /// </summary>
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

        /// <summary>
        /// Plain text; stored as typed.
        /// </summary>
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
        /// <summary>
        /// Free text passed as is to the AdditionalOptions attribute; no splitting or quoting is
        /// done here.
        /// </summary>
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

        /// <summary>
        /// Plain text; this class does not parse it into numbers, so a list of codes is kept
        /// exactly as entered.
        /// </summary>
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

        /// <summary>
        /// Plain text stored as entered.
        /// </summary>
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
        /// <summary>
        /// Boolean presentation through the shared converter, string storage.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        /// <summary>
        /// Boolean presentation, as with EchoOff below.
        /// </summary>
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
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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

        /// <summary>
        /// File picker for the executable name; the picker result is stored as a string like every
        /// other value.
        /// </summary>
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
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
        /// <summary>
        /// Folder picker, paired with ToolExe above: one holds a file, the other a directory.
        /// </summary>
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
        /// <summary>
        /// Plain text; no editor splits the value into separate variables.
        /// </summary>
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
        /// <summary>
        /// Stored as a string with no numeric converter, so this class accepts non-numeric text;
        /// any check must happen elsewhere.
        /// </summary>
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
        /// <summary>
        /// Plain text; no list of allowed importance values is enforced here.
        /// </summary>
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
        /// <summary>
        /// Same as StandardOutputImportance: free text with no check in this class.
        /// </summary>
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
        /// <summary>
        /// Last boolean-style property; same converter, same string storage.
        /// </summary>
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

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="node"></param>
        /// <param name="comments"></param>
        public MtElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        /// <summary>
        /// Get list of task output parameters.
        /// </summary>
        /// <returns>A hashtable of task output parameters and if they should be enumerated or not.</returns>
        public override System.Collections.Hashtable GetOutputParameters()
        {
            // A fresh table on every call, so a caller may change the returned table without
            // affecting later calls.
            System.Collections.Hashtable hshOutputParams = new System.Collections.Hashtable();
            // Keys are the same constants used as attribute names, so output names match the
            // property names shown in the grid. Hashtable.Add throws on a duplicate key, so each
            // name may appear only once.
            hshOutputParams.Add(cSkippedExecution, false);
            // Second output, matching the second property that carries [Output].
            hshOutputParams.Add(cSourcesCompiled, false);
            // ExitCode has no property in this class, so this entry is the only place it appears
            // as an output.
            hshOutputParams.Add(cExitCode, false);
            // Three entries in all, each mapped to false.
            return hshOutputParams;
        }
    }
}
