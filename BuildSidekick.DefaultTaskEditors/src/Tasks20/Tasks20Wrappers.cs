/*
 * Exposes MSBuild task elements as TaskElement subclasses whose string properties each read and
 * write one XML attribute of the wrapped node through GetAttributeValue and SetAttributeValue,
 * keyed by a private name constant. [Associate] ties each class to a runtime version, a task
 * element name and a task type name. Component-model attributes (Category, Description, ReadOnly,
 * Editor, TypeConverter) decide how a property grid shows and edits each value, while Required and
 * Output mark task parameters. Output names are reported through GetOutputParameters, and
 * ErrorElement instead overrides ValidateAttributes to declare which attributes its element may
 * and must carry.
 */
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using BuildSidekick.ProjectDOM;
using System.ComponentModel;
using System.Windows.Forms.Design;
using Microsoft.Build.Utilities;
using Microsoft.Build.Tasks;
using Microsoft.Build.Framework;
using System.Drawing.Design;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    /// <summary>
    /// Wraps an Exec task element. The class keeps no state beyond name constants, and the
    /// constructor only hands parent, node and comments to TaskElement, so every property value
    /// goes through the base attribute accessors.
    /// </summary>
    [Associate(RuntimeVersion.Framework20, "Exec", "Microsoft.Build.Tasks.Exec")]
    [Help("c9b7525a-b1c9-40fc-8bce-77a5b8f960d8")]
    public class ExecElement : TaskElement
    {
        /// <summary>
        /// Attribute names shared by the properties and by GetOutputParameters, so changing one
        /// string renames the attribute in both places.
        /// </summary>
        private const string cCommandAttribute = "Command";
        private const string cExitCodeAttribute = "ExitCode";
        private const string cIgnoreExitCodeAttribute = "IgnoreExitCode";
        private const string cOutputsAttribute = "Outputs";
        private const string cStdErrEncodingAttribute = "StdErrEncoding";
        private const string cStdOutEncodingAttribute = "StdOutEncoding";
        private const string cTimeoutAttribute = "Timeout";
        private const string cToolPathAttribute = "ToolPath";
        private const string cWorkingDirectoryAttribute = "WorkingDirectory";

        public ExecElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        { }

        /// <summary>
        /// Marked Required as a task parameter; nothing in this class checks that the attribute is
        /// present.
        /// </summary>
        [Required]
        [Category(cCategoryInput)]
        [Description("The command to execute")]
        public string Command
        {
            get { return GetAttributeValue(cCommandAttribute); }
            set { SetAttributeValue(cCommandAttribute, value); }
        }

        /// <summary>
        /// Getter only, so the grid cannot change it; the value can only come from the wrapped
        /// element's ExitCode attribute.
        /// </summary>
        [Category(cCategoryInput)]
        [Description("The exit code set by the command after it is finished")]
        [Output]
        [ReadOnly(true)]
        public string ExitCode
        {
            get { return GetAttributeValue(cExitCodeAttribute); }
        }

        /// <summary>
        /// The property keeps the string type; the attached BuildSidekickBooleanConverter governs
        /// how the grid offers and converts the value.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category(cCategoryInput)]
        [Description("If set to True, exit code set by command is ignored")]
        public string IgnoreExitCode
        {
            get { return GetAttributeValue(cIgnoreExitCodeAttribute); }
            set { SetAttributeValue(cIgnoreExitCodeAttribute, value); }
        }

        /// <summary>
        /// Unlike ExitCode this output also has a setter, so it stays editable in the grid.
        /// </summary>
        [Category(cCategoryInput)]
        [Description("Set of items set in the task after command execution is finished; the items are set by script and not by the command")]
        [Output]
        public string Outputs
        {
            get { return GetAttributeValue(cOutputsAttribute); }
            set { SetAttributeValue(cOutputsAttribute, value); }
        }

        /// <summary>
        /// Marked Output and reported by GetOutputParameters, yet writable like Outputs and without
        /// a Description.
        /// </summary>
        [Category(cCategoryInput)]
        [Output]
        public string StdErrEncoding
        {
            get { return GetAttributeValue(cStdErrEncodingAttribute); }
            set { SetAttributeValue(cStdErrEncodingAttribute, value); }
        }

        [Category(cCategoryInput)]
        [Output]
        public string StdOutEncoding
        {
            get { return GetAttributeValue(cStdOutEncodingAttribute); }
            set { SetAttributeValue(cStdOutEncodingAttribute, value); }
        }

        [Category(cCategoryInput)]
        [Description("The time in milliseconds after which the task will be terminated if not finished successfully beforehand")]
        public string Timeout
        {
            get { return GetAttributeValue(cTimeoutAttribute); }
            set { SetAttributeValue(cTimeoutAttribute, value); }
        }

        /// <summary>
        /// [Editor] makes the grid use FolderSelectionEditor as the UITypeEditor for this value
        /// instead of plain text entry only.
        /// </summary>
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Category(cCategoryInput)]
        [Description("The path to load the command executable from")]
        public string ToolPath
        {
            get { return GetAttributeValue(cToolPathAttribute); }
            set { SetAttributeValue(cToolPathAttribute, value); }
        }

        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Category(cCategoryInput)]
        [Description("The working folder for the command execution")]
        public string WorkingDirectory
        {
            get { return GetAttributeValue(cWorkingDirectoryAttribute); }
            set { SetAttributeValue(cWorkingDirectoryAttribute, value); }
        }

        /// <summary>
        /// Builds a new table on each call, keyed by the four Output-marked attribute names, each
        /// mapped to false. Hashtable.Add throws ArgumentException on a repeated key, so these
        /// constants must stay distinct.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable outputParameters = new Hashtable();
            outputParameters.Add(cExitCodeAttribute, false);
            outputParameters.Add(cOutputsAttribute, false);
            outputParameters.Add(cStdErrEncodingAttribute, false);
            outputParameters.Add(cStdOutEncodingAttribute, false);
            return outputParameters;
        }
    }

    /// <summary>
    /// Wraps a FindUnderPath task element. Path is its only Required property, and InPath and
    /// OutOfPath are the two outputs that GetOutputParameters reports.
    /// </summary>
    [Associate(RuntimeVersion.Framework20, "FindUnderPath", "Microsoft.Build.Tasks.FindUnderPath")]
    [Help("3c6d58b0-36e8-47aa-bfca-b73dd2045d91")]
    public class FindUnderPathElement : TaskElement
    {
        private const string cFilesAttribute = "Files";
        private const string cInPathAttribute = "InPath";
        private const string cOutOfPathAttribute = "OutOfPath";
        private const string cPathAttribute = "Path";
        private const string cUpdateToAbsolutePathsAttribute = "UpdateToAbsolutePaths";

        /// <summary>
        /// Boolean choice offered through BuildSidekickBooleanConverter, while the stored value
        /// stays attribute text.
        /// </summary>
        [Category(cCategoryInput)]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UpdateToAbsolutePaths
        {
            get { return GetAttributeValue(cUpdateToAbsolutePathsAttribute); }
            set { SetAttributeValue(cUpdateToAbsolutePathsAttribute, value); }
        }

        /// <summary>
        /// Edited through FilesSelectionEditor; whatever that editor returns is stored as one
        /// attribute string.
        /// </summary>
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Category(cCategoryInput)]
        public string Files
        {
            get { return GetAttributeValue(cFilesAttribute); }
            set { SetAttributeValue(cFilesAttribute, value); }
        }

        /// <summary>
        /// An output with a setter, so unlike getter-only outputs it can be typed into.
        /// </summary>
        [Category(cCategoryInput)]
        [Output]
        public string InPath
        {
            get { return GetAttributeValue(cInPathAttribute); }
            set { SetAttributeValue(cInPathAttribute, value); }
        }

        [Category(cCategoryInput)]
        [Output]
        public string OutOfPath
        {
            get { return GetAttributeValue(cOutOfPathAttribute); }
            set { SetAttributeValue(cOutOfPathAttribute, value); }
        }

        /// <summary>
        /// Required, and edited through FolderSelectionEditor like ToolPath in ExecElement.
        /// </summary>
        [Required]
        [Category(cCategoryInput)]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string Path
        {
            get { return GetAttributeValue(cPathAttribute); }
            set { SetAttributeValue(cPathAttribute, value); }
        }

        public FindUnderPathElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        { }

        /// <summary>
        /// Two keys, InPath and OutOfPath, both mapped to false. A new table is made per call, so a
        /// caller that changes it does not affect later calls.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable outputParameters = new Hashtable();
            outputParameters.Add(cInPathAttribute, false);
            outputParameters.Add(cOutOfPathAttribute, false);
            return outputParameters;
        }
    }

    /// <summary>
    /// Wraps a ResolveNativeReference task element with two Required inputs, AdditionalSearchPaths
    /// and NativeReferences, and six outputs.
    /// </summary>
    [Help("56acd101-de77-4eec-92c6-f5c6d2187579")]
    [Associate(RuntimeVersion.Framework20, "ResolveNativeReference", "Microsoft.Build.Tasks.ResolveNativeReference")]
    public class ResolveNativeReferenceElement : TaskElement
    {
        /// <summary>
        /// These constants drop the Attribute suffix used in the other classes but play the same
        /// role as XML attribute names.
        /// </summary>
        private const string cAdditionalSearchPaths = "AdditionalSearchPaths";
        private const string cContainedComComponents = "ContainedComComponents";
        private const string cContainedLooseEtcFiles = "ContainedLooseEtcFiles";
        private const string cContainedLooseTlbFiles = "ContainedLooseTlbFiles";
        private const string cContainedNetAssemblies = "ContainedNetAssemblies";
        private const string cContainedTypeLibraries = "ContainedTypeLibraries";
        private const string cContainingReferenceFiles = "ContainingReferenceFiles";
        private const string cNativeReferences = "NativeReferences";

        /// <summary>
        /// Required and edited with FolderSelectionEditor; the text comes from and goes to the
        /// AdditionalSearchPaths attribute.
        /// </summary>
        [Required]
        [Category(cCategoryInput)]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string AdditionalSearchPaths
        {
            get { return GetAttributeValue(cAdditionalSearchPaths); }
            set { SetAttributeValue(cAdditionalSearchPaths, value); }
        }

        /// <summary>
        /// This and the next five properties are writable outputs, and they are exactly the keys
        /// GetOutputParameters returns.
        /// </summary>
        [Category(cCategoryInput)]
        [Output]
        public string ContainedComComponents
        {
            get { return GetAttributeValue(cContainedComComponents); }
            set { SetAttributeValue(cContainedComComponents, value); }
        }

        [Category(cCategoryInput)]
        [Output]
        public string ContainedLooseEtcFiles
        {
            get { return GetAttributeValue(cContainedLooseEtcFiles); }
            set { SetAttributeValue(cContainedLooseEtcFiles, value); }
        }

        [Category(cCategoryInput)]
        [Output]
        public string ContainedLooseTlbFiles
        {
            get { return GetAttributeValue(cContainedLooseTlbFiles); }
            set { SetAttributeValue(cContainedLooseTlbFiles, value); }
        }

        [Category(cCategoryInput)]
        [Output]
        public string ContainedNetAssemblies
        {
            get { return GetAttributeValue(cContainedNetAssemblies); }
            set { SetAttributeValue(cContainedNetAssemblies, value); }
        }

        [Category(cCategoryInput)]
        [Output]
        public string ContainedTypeLibraries
        {
            get { return GetAttributeValue(cContainedTypeLibraries); }
            set { SetAttributeValue(cContainedTypeLibraries, value); }
        }

        [Category(cCategoryInput)]
        [Output]
        public string ContainingReferenceFiles
        {
            get { return GetAttributeValue(cContainingReferenceFiles); }
            set { SetAttributeValue(cContainingReferenceFiles, value); }
        }

        /// <summary>
        /// Required but has no Editor or TypeConverter, so the grid edits it as plain text.
        /// </summary>
        [Category(cCategoryInput)]
        [Required]
        public string NativeReferences
        {
            get { return GetAttributeValue(cNativeReferences); }
            set { SetAttributeValue(cNativeReferences, value); }
        }

        public ResolveNativeReferenceElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        { }

        /// <summary>
        /// Six output names mapped to false. The order of the Add calls has no effect, because a
        /// Hashtable keeps no insertion order.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable outputParameters = new Hashtable();
            outputParameters.Add(cContainedComComponents, false);
            outputParameters.Add(cContainedLooseEtcFiles, false);
            outputParameters.Add(cContainedLooseTlbFiles, false);
            outputParameters.Add(cContainedNetAssemblies, false);
            outputParameters.Add(cContainedTypeLibraries, false);
            outputParameters.Add(cContainingReferenceFiles, false);
            return outputParameters;
        }
    }

    /// <summary>
    /// Wraps an Error task element. Unlike the other wrappers here it has no Output properties and
    /// does not override GetOutputParameters; instead it overrides ValidateAttributes.
    /// </summary>
    [Help("e96a90ee-a8ae-4e5b-8ef2-b5cf5fedd8b2")]
    [Associate(RuntimeVersion.Framework20, "Error", "Microsoft.Build.Tasks.Error")]
    public class ErrorElement : TaskElement
    {
        private const string cTextAttribute = "Text";
        private const string cCodeAttribute = "Code";
        private const string cHelpKeywordAttribute = "HelpKeyword";

        public ErrorElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        { }
        
        /// <summary>
        /// ValidateAttributes lists Text as required, though the property itself carries no
        /// [Required] mark.
        /// </summary>
        [Description("Specifies text that will appear in the log")]
        [Category(cCategoryInput)]
        public string Text
        {
            get { return GetAttributeValue(cTextAttribute); }
            set { SetAttributeValue(cTextAttribute, value); }
        }

        /// <summary>
        /// Allowed but optional according to ValidateAttributes.
        /// </summary>
        [Description("Specifies error code value")]
        [Category(cCategoryInput)]
        public string Code
        {
            get { return GetAttributeValue(cCodeAttribute); }
            set { SetAttributeValue(cCodeAttribute, value); }
        }

        [Description("Specifies help keyword relevant for the error")]
        [Category(cCategoryInput)]
        public string HelpKeyword
        {
            get { return GetAttributeValue(cHelpKeywordAttribute); }
            set { SetAttributeValue(cHelpKeywordAttribute, value); }
        }

        /// <summary>
        /// Builds a required list holding only Text and an allowed list holding Condition,
        /// ContinueOnError, Code and HelpKeyword, then defers to the base overload with the
        /// caller's messages list. That overload decides which attributes count as missing or
        /// unexpected, and whether required names also count as allowed.
        /// </summary>
        protected override bool ValidateAttributes(List<LogMessage> messages)
        {
            // New lists are built on every call, so each validation starts from the same rules.
            List<string> allowedAttributes = new List<string>();
            List<string> requiredAttributes = new List<string>();
            requiredAttributes.AddRange(new string[] { cTextAttribute});
            // Condition and ContinueOnError are written as literals because this class has no
            // constants for them.
            allowedAttributes.AddRange(new string[] {"Condition", "ContinueOnError", cCodeAttribute, cHelpKeywordAttribute });
            return ValidateAttributes(allowedAttributes, requiredAttributes, messages);
        }
    }
}

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    /// <summary>
    /// Wraps a ResolveAssemblyReference task element for the 3.5 runtime, declared in the Tasks35
    /// namespace. It mixes writable inputs, getter-only outputs and writable outputs.
    /// </summary>
    [Help("4d56d848-b29b-4dff-86a2-0a96c9e4a170")]
    [Associate(RuntimeVersion.Framework35, "ResolveAssemblyReference", "Microsoft.Build.Tasks.ResolveAssemblyReference")]
    public class ResolveAssemblyReferenceElement : TaskElement
    {
        /// <summary>
        /// Thirty attribute-name constants; each property uses one, and eight of them reappear as
        /// keys in GetOutputParameters.
        /// </summary>
        private const string cAllowedAssemblyExtensions = "AllowedAssemblyExtensions";
        private const string cAppConfigFile = "AppConfigFile";
        private const string cAssemblies = "Assemblies";
        private const string cAssemblyFiles = "AssemblyFiles";
        private const string cAutoUnify = "AutoUnify";
        private const string cCandidateAssemblyFiles = "CandidateAssemblyFiles";
        private const string cCopyLocalFiles = "CopyLocalFiles";
        private const string cFilesWritten = "FilesWritten";
        private const string cFindDependencies = "FindDependencies";
        private const string cFindRelatedFiles = "FindRelatedFiles";
        private const string cFindSatellites = "FindSatellites";
        private const string cFindSerializationAssemblies = "FindSerializationAssemblies";
        private const string cInstalledAssemblyTables = "InstalledAssemblyTables";
        private const string cInstalledAssemblySubsetTables = "InstalledAssemblySubsetTables";
        private const string cRelatedFiles = "RelatedFiles";
        private const string cResolvedDependencyFiles = "ResolvedDependencyFiles";
        private const string cResolvedFiles = "ResolvedFiles";
        private const string cSatelliteFiles = "SatelliteFiles";
        private const string cScatterFiles = "ScatterFiles";
        private const string cSearchPaths = "SearchPaths";
        private const string cSerializationAssemblyFiles = "SerializationAssemblyFiles";
        private const string cSilent = "Silent";
        private const string cStateFile = "StateFile";
        private const string cSuggestedRedirects = "SuggestedRedirects";
        private const string cTargetFrameworkDirectories = "TargetFrameworkDirectories";
        private const string cTargetProcessorArchitecture = "TargetProcessorArchitecture";
        private const string cIgnoreDefaultInstalledAssemblyTables = "IgnoreDefaultInstalledAssemblyTables";
        private const string cIgnoreDefaultInstalledAssemblySubsetTables = "IgnoreDefaultInstalledAssemblySubsetTables";
        private const string cTargetFrameworkVersion = "TargetFrameworkVersion";
        private const string cAllowedRelatedFileExtensions = "AllowedRelatedFileExtensions";

        public ResolveAssemblyReferenceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        /// <summary>
        /// No Editor or TypeConverter, so the grid edits it as plain text.
        /// </summary>
        [Category(cCategoryInput)]
        public string AllowedRelatedFileExtensions
        {
            get { return GetAttributeValue(cAllowedRelatedFileExtensions); }
            set { SetAttributeValue(cAllowedRelatedFileExtensions, value); }
        }

        /// <summary>
        /// Boolean choice through BuildSidekickBooleanConverter; the value is still stored as a
        /// string attribute.
        /// </summary>
        [Category(cCategoryInput)]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string IgnoreDefaultInstalledAssemblyTables
        {
            get { return GetAttributeValue(cIgnoreDefaultInstalledAssemblyTables); }
            set { SetAttributeValue(cIgnoreDefaultInstalledAssemblyTables, value); }
        }

        [Category(cCategoryInput)]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string IgnoreDefaultInstalledAssemblySubsetTables
        {
            get { return GetAttributeValue(cIgnoreDefaultInstalledAssemblySubsetTables); }
            set { SetAttributeValue(cIgnoreDefaultInstalledAssemblySubsetTables, value); }
        }

        [Category(cCategoryInput)]
        public string TargetFrameworkVersion
        {
            get { return GetAttributeValue(cTargetFrameworkVersion); }
            set { SetAttributeValue(cTargetFrameworkVersion, value); }
        }

        [Category(cCategoryInput)]
        public string AllowedAssemblyExtensions
        {
            get { return GetAttributeValue(cAllowedAssemblyExtensions); }
            set { SetAttributeValue(cAllowedAssemblyExtensions, value); }
        }

        /// <summary>
        /// Edited with the single-file FileSelectionEditor, unlike Assemblies, which uses
        /// FilesSelectionEditor.
        /// </summary>
        [Category(cCategoryInput)]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string AppConfigFile
        {
            get { return GetAttributeValue(cAppConfigFile); }
            set { SetAttributeValue(cAppConfigFile, value); }
        }

        [Category(cCategoryInput)]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string Assemblies
        {
            get { return GetAttributeValue(cAssemblies); }
            set { SetAttributeValue(cAssemblies, value); }
        }

        [Category(cCategoryInput)]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string AssemblyFiles
        {
            get { return GetAttributeValue(cAssemblyFiles); }
            set { SetAttributeValue(cAssemblyFiles, value); }
        }

        [Category(cCategoryInput)]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string AutoUnify
        {
            get { return GetAttributeValue(cAutoUnify); }
            set { SetAttributeValue(cAutoUnify, value); }
        }

        [Category(cCategoryInput)]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string CandidateAssemblyFiles
        {
            get { return GetAttributeValue(cCandidateAssemblyFiles); }
            set { SetAttributeValue(cCandidateAssemblyFiles, value); }
        }

        /// <summary>
        /// Getter only plus ReadOnly(true), so the grid shows the value but it can change only
        /// through the wrapped XML.
        /// </summary>
        [Category(cCategoryInput)]
        [Output, ReadOnly(true)]
        public string CopyLocalFiles
        {
            get { return GetAttributeValue(cCopyLocalFiles); ; }
        }

        [Category(cCategoryInput)]
        [Output]
        public string FilesWritten
        {
            get { return GetAttributeValue(cFilesWritten); }
            set { SetAttributeValue(cFilesWritten, value); }
        }

        /// <summary>
        /// The converter here only shapes how the grid offers and converts the value; the attribute
        /// text itself is returned as GetAttributeValue gives it.
        /// </summary>
        [Category(cCategoryInput)]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string FindDependencies
        {
            get { return GetAttributeValue(cFindDependencies); }
            set { SetAttributeValue(cFindDependencies, value); }
        }

        [Category(cCategoryInput)]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string FindRelatedFiles
        {
            get { return GetAttributeValue(cFindRelatedFiles); }
            set { SetAttributeValue(cFindRelatedFiles, value); }
        }

        [Category(cCategoryInput)]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string FindSatellites
        {
            get { return GetAttributeValue(cFindSatellites); }
            set { SetAttributeValue(cFindSatellites, value); }
        }

        [Category(cCategoryInput)]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string FindSerializationAssemblies
        {
            get { return GetAttributeValue(cFindSerializationAssemblies); }
            set { SetAttributeValue(cFindSerializationAssemblies, value); }
        }

        /// <summary>
        /// Plain text input with no editor, even though it holds table references.
        /// </summary>
        [Category(cCategoryInput)]
        public string InstalledAssemblyTables
        {
            get { return GetAttributeValue(cInstalledAssemblyTables); }
            set { SetAttributeValue(cInstalledAssemblyTables, value); }
        }

        [Category(cCategoryInput)]
        public string InstalledAssemblySubsetTables
        {
            get { return GetAttributeValue(cInstalledAssemblySubsetTables); }
            set { SetAttributeValue(cInstalledAssemblySubsetTables, value); }
        }

        /// <summary>
        /// This and the next four properties follow the CopyLocalFiles pattern: getter-only,
        /// ReadOnly outputs.
        /// </summary>
        [Category(cCategoryInput)]
        [Output, ReadOnly(true)]
        public string ResolvedFiles
        {
            get { return GetAttributeValue(cResolvedFiles); ; }
        }

        [Category(cCategoryInput)]
        [Output, ReadOnly(true)]
        public string RelatedFiles
        {
            get { return GetAttributeValue(cRelatedFiles); ; }
        }

        [Category(cCategoryInput)]
        [Output, ReadOnly(true)]
        public string ResolvedDependencyFiles
        {
            get { return GetAttributeValue(cResolvedDependencyFiles); ; }
        }

        [Category(cCategoryInput)]
        [Output, ReadOnly(true)]
        public string SatelliteFiles
        {
            get { return GetAttributeValue(cSatelliteFiles); ; }
        }

        [Category(cCategoryInput)]
        [Output, ReadOnly(true)]
        public string ScatterFiles
        {
            get { return GetAttributeValue(cScatterFiles); ; }
        }

        /// <summary>
        /// The only Required property of this element; edited through FolderSelectionEditor.
        /// </summary>
        [Category(cCategoryInput)]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Required]
        public string SearchPaths
        {
            get { return GetAttributeValue(cSearchPaths); }
            set { SetAttributeValue(cSearchPaths, value); }
        }

        /// <summary>
        /// Getter only like the ReadOnly outputs, though without ReadOnly(true); having no setter
        /// is enough for the grid to treat it as read-only.
        /// </summary>
        [Category(cCategoryInput)]
        [Output]
        public string SerializationAssemblyFiles
        {
            get { return GetAttributeValue(cSerializationAssemblyFiles); }
        }

        [Category(cCategoryInput)]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Silent
        {
            get { return GetAttributeValue(cSilent); }
            set { SetAttributeValue(cSilent, value); }
        }

        [Category(cCategoryInput)]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string StateFile
        {
            get { return GetAttributeValue(cStateFile); }
            set { SetAttributeValue(cStateFile, value); }
        }

        /// <summary>
        /// Getter-only output, also listed as a key by GetOutputParameters.
        /// </summary>
        [Category(cCategoryInput)]
        [Output]
        [ReadOnly(true)]
        public string SuggestedRedirects
        {
            get { return GetAttributeValue(cSuggestedRedirects); }
        }

        /// <summary>
        /// Edited through FolderSelectionEditor; the chosen text is stored in the
        /// TargetFrameworkDirectories attribute.
        /// </summary>
        [Category(cCategoryInput)]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TargetFrameworkDirectories
        {
            get { return GetAttributeValue(cTargetFrameworkDirectories); }
            set { SetAttributeValue(cTargetFrameworkDirectories, value); }
        }

        /// <summary>
        /// Plain text with no converter, so any architecture string is accepted unchanged by this
        /// class.
        /// </summary>
        [Category(cCategoryInput)]
        public string TargetProcessorArchitecture
        {
            get { return GetAttributeValue(cTargetProcessorArchitecture); }
            set { SetAttributeValue(cTargetProcessorArchitecture, value); }
        }

        /// <summary>
        /// Eight output names mapped to false in a new table each call. Getter-only outputs such as
        /// ResolvedFiles are listed just like the writable ones, and adding a name twice would
        /// throw ArgumentException.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable outputParameters = new Hashtable();
            outputParameters.Add(cCopyLocalFiles, false);
            outputParameters.Add(cRelatedFiles, false);
            outputParameters.Add(cResolvedDependencyFiles, false);
            outputParameters.Add(cResolvedFiles, false);
            outputParameters.Add(cSatelliteFiles, false);
            outputParameters.Add(cScatterFiles, false);
            outputParameters.Add(cSuggestedRedirects, false);
            outputParameters.Add(cSerializationAssemblyFiles, false);
            return outputParameters;
        }
    }
}
