/*
 * Exposes the parameters of the XDCMake task as string properties for a property grid. Each
 * property passes a constant parameter name to the inherited GetAttributeValue or
 * SetAttributeValue on every access, so the class holds no state beyond what TaskElement keeps.
 * The constructor only forwards the parent element, XML node and preceding comments to the base
 * class. Alongside the XDCMake-specific inputs, the class declares its own copies of the tool
 * settings that VCToolTaskElement also exposes, since both derive from TaskElement rather than one
 * from the other. GetOutputParameters reports the three output names SkippedExecution,
 * SourcesCompiled and ExitCode.
 */
namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
    using BuildSidekick.DefaultTaskEditors.Editors;
    using BuildSidekick.Editors;
    using BuildSidekick.ProjectDOM;
    using Microsoft.Build.Framework;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Xml;

    /// <summary>
    /// Represents a Microsoft.Build.CPPTasks.XDCMake property.
    /// Please see MSDN help on the properties and their semantics.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, @"XDCMake", @"Microsoft.Build.CPPTasks.XDCMake")]
    public class XDCMakeElement : TaskElement
    {
        /// <summary>
        /// Each constant is the key a property hands to GetAttributeValue and SetAttributeValue, so
        /// its text must match the task's parameter name exactly; two properties sharing a key
        /// would read and write the same value.
        /// </summary>
        private const string cSlashOld = "SlashOld";
        private const string cProjectName = "ProjectName";
        private const string cSuppressStartupBanner = "SuppressStartupBanner";
        private const string cAdditionalDocumentFile = "AdditionalDocumentFile";
        private const string cOutputFile = "OutputFile";
        private const string cDocumentLibraryDependencies = "DocumentLibraryDependencies";
        private const string cSources = "Sources";
        private const string cTrackerLogDirectory = "TrackerLogDirectory";
        /// <summary>
        /// SkippedExecution and SourcesCompiled serve both as property keys and as keys in
        /// GetOutputParameters, so renaming either constant changes both uses at once.
        /// </summary>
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
        /// <summary>
        /// From here on the names repeat those declared in VCToolTaskElement; they are separate
        /// constants, so a change in one class does not carry over to the other.
        /// </summary>
        private const string cAdditionalOptions = "AdditionalOptions";
        private const string cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
        private const string cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
        
        /// <summary>
        /// ExitCode backs no property and is used only as a key in GetOutputParameters.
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

        #region Task parameter properties
        
        /// <summary>
        /// Flag-like parameters such as SlashOld remain string properties; the TypeConverter
        /// attribute only routes the grid's display and input through
        /// BuildSidekickBooleanConverter, and the getter and setter still pass text.
        /// </summary>
        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string SlashOld
        {
            get { return this.GetAttributeValue(cSlashOld); }
            set { this.SetAttributeValue(cSlashOld, value); }
        }
        
        /// <summary>
        /// Properties without an Editor or TypeConverter attribute, like ProjectName, are edited as
        /// plain text in the grid.
        /// </summary>
        [Category("Input Parameters")]
        public string ProjectName
        {
            get { return this.GetAttributeValue(cProjectName); }
            set { this.SetAttributeValue(cProjectName, value); }
        }
        
        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string SuppressStartupBanner
        {
            get { return this.GetAttributeValue(cSuppressStartupBanner); }
            set { this.SetAttributeValue(cSuppressStartupBanner, value); }
        }

        /// <summary>
        /// FileSelectionEditor is the UITypeEditor attached here and on OutputFile, TLogCommandFile
        /// and ToolExe. TLogReadFiles, TLogWriteFiles and TrackedInputFilesToIgnore use
        /// FilesSelectionEditor, and TrackerLogDirectory, TrackerFrameworkPath, TrackerSdkPath and
        /// ToolPath use FolderSelectionEditor.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string AdditionalDocumentFile
        {
            get { return this.GetAttributeValue(cAdditionalDocumentFile); }
            set { this.SetAttributeValue(cAdditionalDocumentFile, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string OutputFile
        {
            get { return this.GetAttributeValue(cOutputFile); }
            set { this.SetAttributeValue(cOutputFile, value); }
        }
        
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string DocumentLibraryDependencies
        {
            get { return this.GetAttributeValue(cDocumentLibraryDependencies); }
            set { this.SetAttributeValue(cDocumentLibraryDependencies, value); }
        }
        
        /// <summary>
        /// Sources is the only property here carrying MSBuild's Required attribute, which marks it
        /// as a parameter the task needs.
        /// </summary>
        [Category(@"Input Parameters")]
        [Required]
        public string Sources
        {
            get { return this.GetAttributeValue(cSources); }
            set { this.SetAttributeValue(cSources, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerLogDirectory
        {
            get { return this.GetAttributeValue(cTrackerLogDirectory); }
            set { this.SetAttributeValue(cTrackerLogDirectory, value); }
        }
        
        /// <summary>
        /// SkippedExecution is marked with MSBuild's Output attribute and appears in
        /// GetOutputParameters, yet it still has a setter and the same category as the inputs, so
        /// the grid lists and edits it among them.
        /// </summary>
        [Category(@"Input Parameters")]
        [Output]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string SkippedExecution
        {
            get { return this.GetAttributeValue(cSkippedExecution); }
            set { this.SetAttributeValue(cSkippedExecution, value); }
        }

        /// <summary>
        /// Like every other property, TLogReadFiles holds its value as one string; the string
        /// passed to SetAttributeValue is whatever FilesSelectionEditor returns to the grid.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string TLogReadFiles
        {
            get { return this.GetAttributeValue(cTLogReadFiles); }
            set { this.SetAttributeValue(cTLogReadFiles, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string TLogWriteFiles
        {
            get { return this.GetAttributeValue(cTLogWriteFiles); }
            set { this.SetAttributeValue(cTLogWriteFiles, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string TLogCommandFile
        {
            get { return this.GetAttributeValue(cTLogCommandFile); }
            set { this.SetAttributeValue(cTLogCommandFile, value); }
        }

        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string TrackFileAccess
        {
            get { return this.GetAttributeValue(cTrackFileAccess); }
            set { this.SetAttributeValue(cTrackFileAccess, value); }
        }
        
        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string MinimalRebuildFromTracking
        {
            get { return this.GetAttributeValue(cMinimalRebuildFromTracking); }
            set { this.SetAttributeValue(cMinimalRebuildFromTracking, value); }
        }

        /// <summary>
        /// SourcesCompiled is the second property with the Output attribute and the second such key
        /// in GetOutputParameters; it has no TypeConverter or Editor, so it is edited as plain
        /// text.
        /// </summary>
        [Category(@"Input Parameters")]
        [Output]
        public string SourcesCompiled
        {
            get { return this.GetAttributeValue(cSourcesCompiled); }
            set { this.SetAttributeValue(cSourcesCompiled, value); }
        }
        /// <summary>
        /// TrackedOutputFilesToIgnore has no Editor attribute and is edited as plain text, whereas
        /// TrackedInputFilesToIgnore below uses FilesSelectionEditor.
        /// </summary>
        [Category("Input Parameters")]
        public string TrackedOutputFilesToIgnore
        {
            get { return this.GetAttributeValue(cTrackedOutputFilesToIgnore); }
            set { this.SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string TrackedInputFilesToIgnore
        {
            get { return this.GetAttributeValue(cTrackedInputFilesToIgnore); }
            set { this.SetAttributeValue(cTrackedInputFilesToIgnore, value); }
        }
        
        /// <summary>
        /// ToolArchitecture, ExcludedInputPaths and PathOverride take free text; like every setter
        /// here, each passes the value, including null or empty text, to SetAttributeValue without
        /// checking it.
        /// </summary>
        [Category("Input Parameters")]
        public string ToolArchitecture
        {
            get { return this.GetAttributeValue(cToolArchitecture); }
            set { this.SetAttributeValue(cToolArchitecture, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerFrameworkPath
        {
            get { return this.GetAttributeValue(cTrackerFrameworkPath); }
            set { this.SetAttributeValue(cTrackerFrameworkPath, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TrackerSdkPath
        {
            get { return this.GetAttributeValue(cTrackerSdkPath); }
            set { this.SetAttributeValue(cTrackerSdkPath, value); }
        }
        
        [Category("Input Parameters")]
        public string ExcludedInputPaths
        {
            get { return this.GetAttributeValue(cExcludedInputPaths); }
            set { this.SetAttributeValue(cExcludedInputPaths, value); }
        }

        [Category("Input Parameters")]
        public string PathOverride
        {
            get { return this.GetAttributeValue(cPathOverride); }
            set { this.SetAttributeValue(cPathOverride, value); }
        }
        
        /// <summary>
        /// AdditionalOptions through LogStandardErrorAsError mirror the same-named properties of
        /// VCToolTaskElement, with the same attributes and keys.
        /// </summary>
        [Category("Input Parameters")]
        public string AdditionalOptions
        {
            get { return this.GetAttributeValue(cAdditionalOptions); }
            set { this.SetAttributeValue(cAdditionalOptions, value); }
        }
        
        [Category("Input Parameters")]
        public string AcceptableNonZeroExitCodes
        {
            get { return this.GetAttributeValue(cAcceptableNonZeroExitCodes); }
            set { this.SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
        }
        
        [Category("Input Parameters")]
        public string ActiveToolSwitchesValues
        {
            get { return this.GetAttributeValue(cActiveToolSwitchesValues); }
            set { this.SetAttributeValue(cActiveToolSwitchesValues, value); }
        }
        
        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string YieldDuringToolExecution
        {
            get { return this.GetAttributeValue(cYieldDuringToolExecution); }
            set { this.SetAttributeValue(cYieldDuringToolExecution, value); }
        }
        
        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseCommandProcessor
        {
            get { return this.GetAttributeValue(cUseCommandProcessor); }
            set { this.SetAttributeValue(cUseCommandProcessor, value); }
        }
        
        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string EchoOff
        {
            get { return this.GetAttributeValue(cEchoOff); }
            set { this.SetAttributeValue(cEchoOff, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string ToolExe
        {
            get { return this.GetAttributeValue(cToolExe); }
            set { this.SetAttributeValue(cToolExe, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string ToolPath
        {
            get { return this.GetAttributeValue(cToolPath); }
            set { this.SetAttributeValue(cToolPath, value); }
        }
        
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            get { return this.GetAttributeValue(cEnvironmentVariables); }
            set { this.SetAttributeValue(cEnvironmentVariables, value); }
        }
        
        [Category("Input Parameters")]
        public string Timeout
        {
            get { return this.GetAttributeValue(cTimeout); }
            set { this.SetAttributeValue(cTimeout, value); }
        }
        
        [Category(@"Input Parameters")]
        public string StandardOutputImportance
        {
            get { return this.GetAttributeValue(cStandardOutputImportance); }
            set { this.SetAttributeValue(cStandardOutputImportance, value); }
        }
        
        [Category(@"Input Parameters")]
        public string StandardErrorImportance
        {
            get { return this.GetAttributeValue(cStandardErrorImportance); }
            set { this.SetAttributeValue(cStandardErrorImportance, value); }
        }
        
        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string LogStandardErrorAsError
        {
            get { return this.GetAttributeValue(cLogStandardErrorAsError); }
            set { this.SetAttributeValue(cLogStandardErrorAsError, value); }
        }
        
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="node">XML node</param>
        /// <param name="comments">List of XML comments which are placed before node.</param>
        public XDCMakeElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        #endregion

        #region Public members

        /// <summary>
        /// A new Hashtable is built on each call, so callers may change the result without
        /// affecting later calls. The outputs are added under their constant names with false as
        /// every value: the result holds SkippedExecution, SourcesCompiled and ExitCode, each
        /// mapped to false, and, as with any Hashtable, enumeration order need not match insertion
        /// order.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable result = new Hashtable();
            
            // These two names are the properties marked with the Output attribute; the table is
            // filled by hand, so marking another property as Output does not add it here.
            result.Add(cSkippedExecution, false);
            result.Add(cSourcesCompiled, false);
            
            // ExitCode has no property in this class; Hashtable.Add would throw ArgumentException
            // if any name were added twice, so each key must stay distinct.
            result.Add(cExitCode, false);

            return result;
        }
        #endregion
    }
}
