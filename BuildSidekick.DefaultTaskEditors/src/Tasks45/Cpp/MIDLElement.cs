/*
 * Exposes each parameter of the MIDL build task as a string property that reads and writes a
 * same-named attribute of the task's XML node, so the task can be edited in a property grid. Every
 * property pairs one name constant with the base class's GetAttributeValue and SetAttributeValue.
 * Its Category, TypeConverter and Editor attributes only change how the grid presents and edits
 * the text. The class keeps no fields of its own: the constructor hands the node to the base
 * class, and GetOutputParameters separately reports which names are task results. A property's
 * getter and setter must use the same constant, or edits would be written under one attribute and
 * read back from another.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

using Microsoft.Build.Framework;

using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
    /// <summary>
    /// Registers this editor for the task type named in the attribute under the given runtime; the
    /// second and third arguments must match the task name used in project files and its full type
    /// name, or the element will not be paired with this editor.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework45, "MIDL", "Microsoft.Build.CPPTasks.MIDL")]
    public class MIDLElement : TaskElement
    {
        #region Property Name Constants

        /// <summary>
        /// Each constant is the exact attribute name written on the task element in the project
        /// file. The property getters and setters and GetOutputParameters all key off these
        /// strings, so renaming one changes the file format, not just the code.
        /// </summary>
        private const string cPreprocessorDefinitions = "PreprocessorDefinitions";
        /// <summary>
        /// Nothing checks these literals against the task's real parameter names at compile time,
        /// so a misspelt constant still builds and simply reads and writes an attribute under the
        /// misspelt name.
        /// </summary>
        private const string cAdditionalIncludeDirectories = "AdditionalIncludeDirectories";
        private const string cIgnoreStandardIncludePath = "IgnoreStandardIncludePath";
        /// <summary>
        /// The constants are private, so other code cannot reach the attribute names through this
        /// class and has to go through the properties instead.
        /// </summary>
        private const string cMkTypLibCompatible = "MkTypLibCompatible";
        private const string cWarningLevel = "WarningLevel";
        private const string cWarnAsError = "WarnAsError";
        private const string cSuppressStartupBanner = "SuppressStartupBanner";
        private const string cDefaultCharType = "DefaultCharType";
        private const string cTargetEnvironment = "TargetEnvironment";
        private const string cGenerateStublessProxies = "GenerateStublessProxies";
        private const string cSuppressCompilerWarnings = "SuppressCompilerWarnings";
        private const string cApplicationConfigurationMode = "ApplicationConfigurationMode";
        private const string cLocaleID = "LocaleID";
        /// <summary>
        /// OutputDirectory through ServerStubFile are edited as file and folder names, yet none of
        /// them is an Output property or a result key; only the three names in GetOutputParameters
        /// are reported as results.
        /// </summary>
        private const string cOutputDirectory = "OutputDirectory";
        private const string cHeaderFileName = "HeaderFileName";
        private const string cDllDataFileName = "DllDataFileName";
        private const string cInterfaceIdentifierFileName = "InterfaceIdentifierFileName";
        private const string cProxyFileName = "ProxyFileName";
        private const string cGenerateTypeLibrary = "GenerateTypeLibrary";
        private const string cTypeLibraryName = "TypeLibraryName";
        private const string cGenerateClientFiles = "GenerateClientFiles";
        private const string cGenerateServerFiles = "GenerateServerFiles";
        private const string cClientStubFile = "ClientStubFile";
        private const string cServerStubFile = "ServerStubFile";
        private const string cTypeLibFormat = "TypeLibFormat";
        /// <summary>
        /// CPreprocessOptions and UndefinePreprocessorDefinitions are edited as free text, since
        /// their properties carry neither a converter nor a picker.
        /// </summary>
        private const string cCPreprocessOptions = "CPreprocessOptions";
        private const string cUndefinePreprocessorDefinitions = "UndefinePreprocessorDefinitions";
        /// <summary>
        /// EnableErrorChecks is free text, while the five ErrorCheck constants after it back yes/no
        /// properties that use the boolean converter.
        /// </summary>
        private const string cEnableErrorChecks = "EnableErrorChecks";
        private const string cErrorCheckAllocations = "ErrorCheckAllocations";
        private const string cErrorCheckBounds = "ErrorCheckBounds";
        private const string cErrorCheckEnumRange = "ErrorCheckEnumRange";
        private const string cErrorCheckRefPointers = "ErrorCheckRefPointers";
        private const string cErrorCheckStubData = "ErrorCheckStubData";
        private const string cValidateAllParameters = "ValidateAllParameters";
        private const string cStructMemberAlignment = "StructMemberAlignment";
        private const string cRedirectOutputAndErrors = "RedirectOutputAndErrors";
        /// <summary>
        /// Source is the only constant whose property carries the Required attribute.
        /// </summary>
        private const string cSource = "Source";
        private const string cTrackerLogDirectory = "TrackerLogDirectory";
        /// <summary>
        /// SkippedExecution and SourcesCompiled are each used twice, by a property and as a key in
        /// GetOutputParameters, so changing either constant's text changes both uses together.
        /// </summary>
        private const string cSkippedExecution = "SkippedExecution";
        /// <summary>
        /// The two TLog file lists take the multi-file picker, while TLogCommandFile takes the
        /// single-file one.
        /// </summary>
        private const string cTLogReadFiles = "TLogReadFiles";
        private const string cTLogWriteFiles = "TLogWriteFiles";
        private const string cTLogCommandFile = "TLogCommandFile";
        private const string cTrackFileAccess = "TrackFileAccess";
        private const string cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
        private const string cAttributeFileTracking = "AttributeFileTracking";
        private const string cSourcesCompiled = "SourcesCompiled";
        private const string cTrackedOutputFilesToIgnore = "TrackedOutputFilesToIgnore";
        private const string cTrackedInputFilesToIgnore = "TrackedInputFilesToIgnore";
        /// <summary>
        /// ToolArchitecture and the two tracker paths after it are independent strings; setting one
        /// never updates another, since each setter writes only its own attribute.
        /// </summary>
        private const string cToolArchitecture = "ToolArchitecture";
        private const string cTrackerFrameworkPath = "TrackerFrameworkPath";
        private const string cTrackerSdkPath = "TrackerSdkPath";
        private const string cExcludedInputPaths = "ExcludedInputPaths";
        private const string cPathOverride = "PathOverride";
        private const string cAdditionalOptions = "AdditionalOptions";
        /// <summary>
        /// AcceptableNonZeroExitCodes is stored as a single string, so a list of codes is kept
        /// exactly as typed and is never split or parsed into numbers.
        /// </summary>
        private const string cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
        private const string cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
        /// <summary>
        /// Used only as a result key in GetOutputParameters, never as an editable property.
        /// </summary>
        private const string cExitCode = "ExitCode";
        /// <summary>
        /// YieldDuringToolExecution through LogStandardErrorAsError each back an editable property,
        /// like every constant before cExitCode.
        /// </summary>
        private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
        private const string cUseCommandProcessor = "UseCommandProcessor";
        private const string cEchoOff = "EchoOff";
        private const string cToolExe = "ToolExe";
        private const string cToolPath = "ToolPath";
        private const string cEnvironmentVariables = "EnvironmentVariables";
        /// <summary>
        /// Timeout, like every other parameter here, is held as text, so a value such as 5000 stays
        /// the string "5000" and no unit or range is applied.
        /// </summary>
        private const string cTimeout = "Timeout";
        private const string cStandardOutputImportance = "StandardOutputImportance";
        private const string cStandardErrorImportance = "StandardErrorImportance";
        /// <summary>
        /// This is the last name constant; a new task parameter needs a constant here and a
        /// property below that uses it in both accessors.
        /// </summary>
        private const string cLogStandardErrorAsError = "LogStandardErrorAsError";

        #endregion

        #region Property Definitions

        /// <summary>
        /// Every property stores its value as a raw string attribute through GetAttributeValue and
        /// SetAttributeValue, so values such as lists, numbers and switches are kept verbatim and
        /// never parsed or checked here.
        /// </summary>
        [Category("Input Parameters")]
        public string PreprocessorDefinitions
        {
            // An attribute absent from the node yields whatever GetAttributeValue returns for that
            // name; no default is substituted here, so the grid shows that result as is.
            get { return GetAttributeValue(cPreprocessorDefinitions); }
            // The value is passed on unchanged, null and empty strings included; how each affects
            // the node is left to SetAttributeValue.
            set { SetAttributeValue(cPreprocessorDefinitions, value); }
        }
        
        /// <summary>
        /// Category sets the group heading in a categorized property grid; because every property
        /// here, outputs included, uses the same heading, all of them appear in one group.
        /// </summary>
        [Category("Input Parameters")]
        public string AdditionalIncludeDirectories
        {
            // A list of folders is kept as one string with whatever separators the user typed; it
            // is not split into entries here.
            get { return GetAttributeValue(cAdditionalIncludeDirectories); }
            set { SetAttributeValue(cAdditionalIncludeDirectories, value); }
        }
        
        /// <summary>
        /// Yes/no parameters stay strings; the boolean converter only supplies the picker in the
        /// property grid, so the stored attribute is whatever text the converter or the user
        /// writes.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string IgnoreStandardIncludePath
        {
            // A yes/no value read back is the attribute text, not a bool, so code comparing it
            // must handle the string form itself.
            get { return GetAttributeValue(cIgnoreStandardIncludePath); }
            set { SetAttributeValue(cIgnoreStandardIncludePath, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string MkTypLibCompatible
        {
            get { return GetAttributeValue(cMkTypLibCompatible); }
            set { SetAttributeValue(cMkTypLibCompatible, value); }
        }
        
        /// <summary>
        /// A warning level such as 3 is kept as the string "3"; nothing here rejects a non-numeric
        /// or out-of-range value.
        /// </summary>
        [Category("Input Parameters")]
        public string WarningLevel
        {
            get { return GetAttributeValue(cWarningLevel); }
            set { SetAttributeValue(cWarningLevel, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string WarnAsError
        {
            get { return GetAttributeValue(cWarnAsError); }
            set { SetAttributeValue(cWarnAsError, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string SuppressStartupBanner
        {
            get { return GetAttributeValue(cSuppressStartupBanner); }
            set { SetAttributeValue(cSuppressStartupBanner, value); }
        }
        
        /// <summary>
        /// With no TypeConverter or Editor attribute, the grid edits this as plain text, so any
        /// character type name is accepted as typed.
        /// </summary>
        [Category("Input Parameters")]
        public string DefaultCharType
        {
            get { return GetAttributeValue(cDefaultCharType); }
            set { SetAttributeValue(cDefaultCharType, value); }
        }
        
        /// <summary>
        /// TargetEnvironment is free text as well; the grid offers no list of allowed targets.
        /// </summary>
        [Category("Input Parameters")]
        public string TargetEnvironment
        {
            get { return GetAttributeValue(cTargetEnvironment); }
            set { SetAttributeValue(cTargetEnvironment, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string GenerateStublessProxies
        {
            get { return GetAttributeValue(cGenerateStublessProxies); }
            set { SetAttributeValue(cGenerateStublessProxies, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string SuppressCompilerWarnings
        {
            get { return GetAttributeValue(cSuppressCompilerWarnings); }
            set { SetAttributeValue(cSuppressCompilerWarnings, value); }
        }
        
        /// <summary>
        /// This parameter carries the boolean converter like the other switch-style parameters, so
        /// the grid offers a yes/no choice for it.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ApplicationConfigurationMode
        {
            get { return GetAttributeValue(cApplicationConfigurationMode); }
            set { SetAttributeValue(cApplicationConfigurationMode, value); }
        }
        
        /// <summary>
        /// A locale number is stored as its decimal text exactly as entered; it is neither parsed
        /// nor validated.
        /// </summary>
        [Category("Input Parameters")]
        public string LocaleID
        {
            get { return GetAttributeValue(cLocaleID); }
            set { SetAttributeValue(cLocaleID, value); }
        }
        
        /// <summary>
        /// Folder and file pickers are editor hints only; the chosen path is stored as typed text
        /// and is never checked for existence.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string OutputDirectory
        {
            // Typing into the grid and choosing in the folder picker both end in this setter, so
            // the stored text does not record which was used.
            get { return GetAttributeValue(cOutputDirectory); }
            set { SetAttributeValue(cOutputDirectory, value); }
        }
        
        /// <summary>
        /// HeaderFileName, DllDataFileName, InterfaceIdentifierFileName and ProxyFileName each take
        /// one file through the single-file picker, unlike the multi-file TLog lists further down.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string HeaderFileName
        {
            get { return GetAttributeValue(cHeaderFileName); }
            set { SetAttributeValue(cHeaderFileName, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string DllDataFileName
        {
            get { return GetAttributeValue(cDllDataFileName); }
            set { SetAttributeValue(cDllDataFileName, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string InterfaceIdentifierFileName
        {
            get { return GetAttributeValue(cInterfaceIdentifierFileName); }
            set { SetAttributeValue(cInterfaceIdentifierFileName, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string ProxyFileName
        {
            get { return GetAttributeValue(cProxyFileName); }
            set { SetAttributeValue(cProxyFileName, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string GenerateTypeLibrary
        {
            get { return GetAttributeValue(cGenerateTypeLibrary); }
            set { SetAttributeValue(cGenerateTypeLibrary, value); }
        }
        
        /// <summary>
        /// TypeLibraryName does not depend on GenerateTypeLibrary here; setting or clearing one
        /// never touches the other attribute.
        /// </summary>
        [Category("Input Parameters")]
        public string TypeLibraryName
        {
            get { return GetAttributeValue(cTypeLibraryName); }
            set { SetAttributeValue(cTypeLibraryName, value); }
        }
        
        /// <summary>
        /// GenerateClientFiles and GenerateServerFiles take free text rather than a yes/no picker,
        /// unlike the other Generate switches.
        /// </summary>
        [Category("Input Parameters")]
        public string GenerateClientFiles
        {
            get { return GetAttributeValue(cGenerateClientFiles); }
            set { SetAttributeValue(cGenerateClientFiles, value); }
        }
        
        [Category("Input Parameters")]
        public string GenerateServerFiles
        {
            get { return GetAttributeValue(cGenerateServerFiles); }
            set { SetAttributeValue(cGenerateServerFiles, value); }
        }
        
        /// <summary>
        /// ClientStubFile and ServerStubFile are independent of GenerateClientFiles and
        /// GenerateServerFiles, because each setter writes only its own attribute.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string ClientStubFile
        {
            get { return GetAttributeValue(cClientStubFile); }
            set { SetAttributeValue(cClientStubFile, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string ServerStubFile
        {
            get { return GetAttributeValue(cServerStubFile); }
            set { SetAttributeValue(cServerStubFile, value); }
        }
        
        /// <summary>
        /// TypeLibFormat is free text with no converter, so a format name is stored exactly as
        /// typed.
        /// </summary>
        [Category("Input Parameters")]
        public string TypeLibFormat
        {
            get { return GetAttributeValue(cTypeLibFormat); }
            set { SetAttributeValue(cTypeLibFormat, value); }
        }
        
        [Category("Input Parameters")]
        public string CPreprocessOptions
        {
            get { return GetAttributeValue(cCPreprocessOptions); }
            set { SetAttributeValue(cCPreprocessOptions, value); }
        }
        
        /// <summary>
        /// Undefined names are stored in their own attribute alongside PreprocessorDefinitions, not
        /// merged with it; the two are set separately.
        /// </summary>
        [Category("Input Parameters")]
        public string UndefinePreprocessorDefinitions
        {
            get { return GetAttributeValue(cUndefinePreprocessorDefinitions); }
            set { SetAttributeValue(cUndefinePreprocessorDefinitions, value); }
        }
        
        [Category("Input Parameters")]
        public string EnableErrorChecks
        {
            get { return GetAttributeValue(cEnableErrorChecks); }
            set { SetAttributeValue(cEnableErrorChecks, value); }
        }
        
        /// <summary>
        /// The ErrorCheck switches are separate attributes; setting EnableErrorChecks does not set
        /// or clear any of them here.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ErrorCheckAllocations
        {
            get { return GetAttributeValue(cErrorCheckAllocations); }
            set { SetAttributeValue(cErrorCheckAllocations, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ErrorCheckBounds
        {
            get { return GetAttributeValue(cErrorCheckBounds); }
            set { SetAttributeValue(cErrorCheckBounds, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ErrorCheckEnumRange
        {
            get { return GetAttributeValue(cErrorCheckEnumRange); }
            set { SetAttributeValue(cErrorCheckEnumRange, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ErrorCheckRefPointers
        {
            get { return GetAttributeValue(cErrorCheckRefPointers); }
            set { SetAttributeValue(cErrorCheckRefPointers, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ErrorCheckStubData
        {
            get { return GetAttributeValue(cErrorCheckStubData); }
            set { SetAttributeValue(cErrorCheckStubData, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ValidateAllParameters
        {
            get { return GetAttributeValue(cValidateAllParameters); }
            set { SetAttributeValue(cValidateAllParameters, value); }
        }
        
        /// <summary>
        /// An alignment value is stored as text, so a number such as 8 becomes the string "8" and
        /// nothing checks it against allowed sizes.
        /// </summary>
        [Category("Input Parameters")]
        public string StructMemberAlignment
        {
            get { return GetAttributeValue(cStructMemberAlignment); }
            set { SetAttributeValue(cStructMemberAlignment, value); }
        }
        
        /// <summary>
        /// This parameter is edited as free text; unlike the stub and header file parameters, it
        /// has no picker attached.
        /// </summary>
        [Category("Input Parameters")]
        public string RedirectOutputAndErrors
        {
            get { return GetAttributeValue(cRedirectOutputAndErrors); }
            set { SetAttributeValue(cRedirectOutputAndErrors, value); }
        }
        
        /// <summary>
        /// Source is the one required parameter; the Required attribute is what tells the editor to
        /// demand a value before the task is complete.
        /// </summary>
        [Required]
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string Source
        {
            get { return GetAttributeValue(cSource); }
            set { SetAttributeValue(cSource, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerLogDirectory
        {
            // A folder path from the picker or typed by hand is passed on unchanged, and nothing
            // here adds or removes a trailing separator.
            get { return GetAttributeValue(cTrackerLogDirectory); }
            set { SetAttributeValue(cTrackerLogDirectory, value); }
        }
        
        /// <summary>
        /// Although grouped under input parameters, this is a result of the task; the Output
        /// attribute marks it, and it is also listed in GetOutputParameters.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string SkippedExecution
        {
            // The setter still accepts a value like any input, so the grid can write this result
            // name as an ordinary attribute.
            get { return GetAttributeValue(cSkippedExecution); }
            set { SetAttributeValue(cSkippedExecution, value); }
        }
        
        /// <summary>
        /// Takes several files at once through the multi-file picker; the selection is stored as a
        /// single attribute string.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string TLogReadFiles
        {
            get { return GetAttributeValue(cTLogReadFiles); }
            set { SetAttributeValue(cTLogReadFiles, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string TLogWriteFiles
        {
            // TLogWriteFiles shares the multi-file picker with TLogReadFiles, but the two lists
            // are stored in separate attributes and never merged.
            get { return GetAttributeValue(cTLogWriteFiles); }
            set { SetAttributeValue(cTLogWriteFiles, value); }
        }
        
        /// <summary>
        /// TLogCommandFile takes a single file, so it uses the single-file picker rather than the
        /// multi-file one of the two lists above.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string TLogCommandFile
        {
            get { return GetAttributeValue(cTLogCommandFile); }
            set { SetAttributeValue(cTLogCommandFile, value); }
        }
        
        /// <summary>
        /// TrackFileAccess and MinimalRebuildFromTracking are set independently, and nothing here
        /// makes one depend on the other.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string TrackFileAccess
        {
            get { return GetAttributeValue(cTrackFileAccess); }
            set { SetAttributeValue(cTrackFileAccess, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string MinimalRebuildFromTracking
        {
            get { return GetAttributeValue(cMinimalRebuildFromTracking); }
            set { SetAttributeValue(cMinimalRebuildFromTracking, value); }
        }
        
        /// <summary>
        /// A result of the task despite its category; it is also listed in GetOutputParameters.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        public string SourcesCompiled
        {
            // This property carries no converter or editor, so unlike SkippedExecution the grid
            // shows it as plain text.
            get { return GetAttributeValue(cSourcesCompiled); }
            set { SetAttributeValue(cSourcesCompiled, value); }
        }
        
        [Category("Input Parameters")]
        public string TrackedOutputFilesToIgnore
        {
            get { return GetAttributeValue(cTrackedOutputFilesToIgnore); }
            set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
        }
        
        /// <summary>
        /// Uses the multi-file picker, while TrackedOutputFilesToIgnore above takes free text.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string TrackedInputFilesToIgnore
        {
            get { return GetAttributeValue(cTrackedInputFilesToIgnore); }
            set { SetAttributeValue(cTrackedInputFilesToIgnore, value); }
        }
        
        /// <summary>
        /// ToolArchitecture is stored as free text; there is no list of architectures for the grid
        /// to offer.
        /// </summary>
        [Category("Input Parameters")]
        public string ToolArchitecture
        {
            get { return GetAttributeValue(cToolArchitecture); }
            set { SetAttributeValue(cToolArchitecture, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerFrameworkPath
        {
            // TrackerFrameworkPath and TrackerSdkPath both use the folder picker and store the
            // chosen folder as text.
            get { return GetAttributeValue(cTrackerFrameworkPath); }
            set { SetAttributeValue(cTrackerFrameworkPath, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerSdkPath
        {
            get { return GetAttributeValue(cTrackerSdkPath); }
            set { SetAttributeValue(cTrackerSdkPath, value); }
        }
        
        /// <summary>
        /// ExcludedInputPaths is free text, so several paths are kept in one string with whatever
        /// separators the user typed.
        /// </summary>
        [Category("Input Parameters")]
        public string ExcludedInputPaths
        {
            get { return GetAttributeValue(cExcludedInputPaths); }
            set { SetAttributeValue(cExcludedInputPaths, value); }
        }
        
        /// <summary>
        /// PathOverride has no folder picker, so any value, including a list of folders, is typed
        /// by hand.
        /// </summary>
        [Category("Input Parameters")]
        public string PathOverride
        {
            get { return GetAttributeValue(cPathOverride); }
            set { SetAttributeValue(cPathOverride, value); }
        }
        
        [Category("Input Parameters")]
        public string AdditionalOptions
        {
            // AdditionalOptions holds raw switch text that is stored unchanged, and no quoting or
            // splitting is done here.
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
        /// ActiveToolSwitchesValues is plain text as well; nothing here builds it from the other
        /// properties.
        /// </summary>
        [Category("Input Parameters")]
        public string ActiveToolSwitchesValues
        {
            get { return GetAttributeValue(cActiveToolSwitchesValues); }
            set { SetAttributeValue(cActiveToolSwitchesValues, value); }
        }
        
        /// <summary>
        /// YieldDuringToolExecution, UseCommandProcessor and EchoOff form the last run of yes/no
        /// switches before the tool location parameters.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string YieldDuringToolExecution
        {
            get { return GetAttributeValue(cYieldDuringToolExecution); }
            set { SetAttributeValue(cYieldDuringToolExecution, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseCommandProcessor
        {
            get { return GetAttributeValue(cUseCommandProcessor); }
            set { SetAttributeValue(cUseCommandProcessor, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string EchoOff
        {
            get { return GetAttributeValue(cEchoOff); }
            set { SetAttributeValue(cEchoOff, value); }
        }
        
        /// <summary>
        /// ToolExe takes one file through the single-file picker while ToolPath below takes a
        /// folder; the two are stored separately and never combined here.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string ToolExe
        {
            get { return GetAttributeValue(cToolExe); }
            set { SetAttributeValue(cToolExe, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string ToolPath
        {
            get { return GetAttributeValue(cToolPath); }
            set { SetAttributeValue(cToolPath, value); }
        }
        
        /// <summary>
        /// Environment settings are stored as one string, so several name and value pairs share one
        /// attribute exactly as typed.
        /// </summary>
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
        
        /// <summary>
        /// StandardOutputImportance and StandardErrorImportance are free text, and the grid offers
        /// no list of importance levels.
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
        
        /// <summary>
        /// LogStandardErrorAsError is the last yes/no switch; it is independent of
        /// StandardErrorImportance above, since each setter writes only its own attribute.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string LogStandardErrorAsError
        {
            get { return GetAttributeValue(cLogStandardErrorAsError); }
            set { SetAttributeValue(cLogStandardErrorAsError, value); }
        }
        
        #endregion

        /// <summary>
        /// The element is built from its parent element, the XML node it edits and the comments
        /// that go with it; all three are handed to the base class, which owns reading and writing
        /// the node's attributes.
        /// </summary>
        public MIDLElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        /// <summary>
        /// Lists the task's result parameters by name, so the editor knows which ones the task
        /// produces and can offer them for output mapping. Each key must be one of the name
        /// constants above and must match the task's output parameter exactly, since a misspelt key
        /// names a result the task never produces.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            // A fresh table is built on every call, so callers may change the returned table
            // without affecting later calls.
            Hashtable ht = new Hashtable();

            // Every entry maps to false. The keys carry the meaning here, and the values stay
            // uniform across all three outputs.
            ht.Add(cSkippedExecution, false);
            // SourcesCompiled and SkippedExecution are both marked [Output] on their properties;
            // keep those attributes and these entries in step when adding or removing a result.
            ht.Add(cSourcesCompiled, false);
            // ExitCode is reported as a result even though this class has no property for it; its
            // constant exists only for this table, so removing the entry leaves the constant
            // unused and hides the result.
            ht.Add(cExitCode, false);

            // The returned table holds exactly three entries. Hashtable.Add throws
            // ArgumentException on a key already present, so a new result added above under an
            // existing name would throw before this return is reached.
            return ht;
        }
    }
}
