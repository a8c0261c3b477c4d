/*
 * Exposes the parameters of a Csc task node as string properties for a property grid, each tied to
 * one XML attribute named by a private constant. Every getter passes its constant to
 * GetAttributeValue on the TaskElement base and every setter passes it to SetAttributeValue, so
 * the XML node is the only state and no value is cached here. The Category, Editor and
 * TypeConverter attributes decide how the grid groups and edits each row. The four enum-backed
 * getters (DebugType, ErrorReport, Platform, TargetType) put a default name in place of a null or
 * empty value. GetOutputParameters names the two Output-marked parameters, ExitCode and
 * OutputAssembly.
 */
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using System.Windows.Forms;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    /// <summary>
    /// The help id and the association attribute together tie this element to the "Csc" task for
    /// runtime version Two, so that a Csc node in a project file is shown with this property sheet.
    /// </summary>
    [HelpAttribute("d8c19b36-f5ca-484b-afa6-8ff3b90e103a")]
    [AssociateAttribute(RuntimeVersion.Framework40, "Csc", "Microsoft.Build.Tasks.Csc")]
    public class Csc35Element : BuildSidekick.ProjectDOM.TaskElement
    {
        /// <summary>
        /// Every constant must match the task parameter name exactly, because it is used as the XML
        /// attribute name when reading and writing the task node.
        /// </summary>
        private const string cAdditionalLibPathsAttribute = "AdditionalLibPaths";
        private const string cAddModulesAttribute = "AddModules";
        private const string cAllowUnsafeBlocksAttribute = "AllowUnsafeBlocks";
        private const string cBaseAddressAttribute = "BaseAddress";
        private const string cCheckForOverflowUnderflowAttribute = "CheckForOverflowUnderflow";
        private const string cCodePageAttribute = "CodePage";
        /// <summary>
        /// DebugType's getter reads this name before it applies its fallback, so renaming it would
        /// make every node show "full" even when a value is set.
        /// </summary>
        private const string cDebugTypeAttribute = "DebugType";
        private const string cDefineConstantsAttribute = "DefineConstants";
        private const string cDelaySignAttribute = "DelaySign";
        private const string cDisabledWarningsAttribute = "DisabledWarnings";
        private const string cDocumentationFileAttribute = "DocumentationFile";
        private const string cEmitDebugInformationAttribute = "EmitDebugInformation";
        private const string cErrorReportAttribute = "ErrorReport";
        /// <summary>
        /// The read-only ExitCode property and GetOutputParameters both use this constant, so they
        /// always refer to the same attribute.
        /// </summary>
        private const string cExitCodeAttribute = "ExitCode";
        private const string cFileAlignmentAttribute = "FileAlignment";
        private const string cGenerateFullPathsAttribute = "GenerateFullPaths";
        private const string cKeyContainerAttribute = "KeyContainer";
        private const string cKeyFileAttribute = "KeyFile";
        private const string cLangVersionAttribute = "LangVersion";
        private const string cLinkResourcesAttribute = "LinkResources";
        private const string cMainEntryPointAttribute = "MainEntryPoint";
        private const string cModuleAssemblyNameAttribute = "ModuleAssemblyName";
        private const string cNoConfigAttribute = "NoConfig";
        private const string cNoLogoAttribute = "NoLogo";
        private const string cNoStandardLibAttribute = "NoStandardLib";
        private const string cOptimizeAttribute = "Optimize";
        /// <summary>
        /// OutputAssembly's property and the output table share this name. Changing it in one place
        /// changes both, which keeps the input row and the listed output in step.
        /// </summary>
        private const string cOutputAssemblyAttribute = "OutputAssembly";
        private const string cPdbFileAttribute = "PdbFile";
        private const string cPlatformAttribute = "Platform";
        private const string cReferencesAttribute = "References";
        private const string cResourcesAttribute = "Resources";
        private const string cResponseFilesAttribute = "ResponseFiles";
        private const string cSourcesAttribute = "Sources";
        private const string cTargetTypeAttribute = "TargetType";
        private const string cTimeoutAttribute = "Timeout";
        private const string cToolPathAttribute = "ToolPath";
        private const string cTreatWarningsAsErrorsAttribute = "TreatWarningsAsErrors";
        private const string cUseHostCompilerIfAvailableAttribute = "UseHostCompilerIfAvailable";
        private const string cUtf8OutputAttribute = "Utf8Output";
        private const string cWarningLevelAttribute = "WarningLevel";
        private const string cWarningsAsErrorsAttribute = "WarningsAsErrors";
        private const string cWarningsNotAsErrorsAttribute = "WarningsNotAsErrors";
        private const string cWin32IconAttribute = "Win32Icon";
        private const string cWin32ResourceAttribute = "Win32Resource";
        /// <summary>
        /// These three constants come after the alphabetical block, but they are used exactly like
        /// the others; their properties sit near the top of the class.
        /// </summary>
        private const string cNoWin32ManifestAttribute = "NoWin32Manifest";
        private const string cToolExeAttribute = "ToolExe";
        private const string cWin32ManifestAttribute = "Win32Manifest";
        /// <summary>
        /// The constants from here on have no "Attribute" suffix but are used the same way, as XML
        /// attribute names.
        /// </summary>
        private const string cApplicationConfiguration = "ApplicationConfiguration";
        /// <summary>
        /// The first three of these are on/off switches and get the boolean converter below;
        /// EnvironmentVariables has no converter and is edited as plain text.
        /// </summary>
        private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
        private const string cUseCommandProcessor = "UseCommandProcessor";
        private const string cEchoOff = "EchoOff";
        private const string cEnvironmentVariables = "EnvironmentVariables";

        /// <summary>
        /// Each property reads and writes the attribute of the same name on the task node, always
        /// as a string, so any value the user types is stored unchanged.
        /// </summary>
        [Category("Input Parameters")]
        public string ApplicationConfiguration
        {
            // No default is substituted here, so whatever GetAttributeValue returns for an absent
            // attribute reaches the grid unchanged, unlike the DebugType-style getters.
            get { return GetAttributeValue(cApplicationConfiguration); }
            // The grid's text goes straight to the base setter with no trimming or validation.
            set { SetAttributeValue(cApplicationConfiguration, value); }
        }

        /// <summary>
        /// The boolean converter only changes how the value is picked in the grid; the stored
        /// attribute stays a string.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string YieldDuringToolExecution
        {
            get { return GetAttributeValue(cYieldDuringToolExecution); }
            set { SetAttributeValue(cYieldDuringToolExecution, value); }
        }

        /// <summary>
        /// Like YieldDuringToolExecution, this pairs a boolean picker with string storage, so a
        /// hand-written value that is neither true nor false is still returned as it is.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseCommandProcessor
        {
            get { return GetAttributeValue(cUseCommandProcessor); }
            set { SetAttributeValue(cUseCommandProcessor, value); }
        }

        /// <summary>
        /// EchoOff follows the same boolean-converter pattern; its getter does nothing to the
        /// stored text.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string EchoOff
        {
            get { return GetAttributeValue(cEchoOff); }
            set { SetAttributeValue(cEchoOff, value); }
        }

        /// <summary>
        /// Having neither a converter nor an editor, this row is one free-text field, so several
        /// variables have to be typed into that single string by hand.
        /// </summary>
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            // The whole attribute is returned as a single string; nothing here splits it into
            // separate variables.
            get { return GetAttributeValue(cEnvironmentVariables); }
            set { SetAttributeValue(cEnvironmentVariables, value); }
        }

        /// <summary>
        /// This row has no TypeConverter, so unlike the other switches it is edited as free text
        /// rather than chosen from a list.
        /// </summary>
        [Category("Input Parameters")]
        public string NoWin32Manifest
        {
            get { return GetAttributeValue(cNoWin32ManifestAttribute); }
            set { SetAttributeValue(cNoWin32ManifestAttribute, value); }
        }

        /// <summary>
        /// ToolExe is stored as plain text; it is not joined with ToolPath here.
        /// </summary>
        [Category("Input Parameters")]
        public string ToolExe
        {
            get { return GetAttributeValue(cToolExeAttribute); }
            set { SetAttributeValue(cToolExeAttribute, value); }
        }

        /// <summary>
        /// No file editor is attached, so the manifest path is typed rather than picked.
        /// </summary>
        [Category("Input Parameters")]
        public string Win32Manifest
        {
            get { return GetAttributeValue(cWin32ManifestAttribute); }
            set { SetAttributeValue(cWin32ManifestAttribute, value); }
        }

        /// <summary>
        /// The parent, the XML node and its comments go unchanged to the task element base.
        /// </summary>
        public Csc35Element(BuildSidekick.ProjectDOM.BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// The folder picker fills the text; the value is still stored as a plain string.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string AdditionalLibPaths
        {
            // The getter is a plain pass-through, so several folders typed into one string come
            // back exactly as entered.
            get { return GetAttributeValue(cAdditionalLibPathsAttribute); }
            set { SetAttributeValue(cAdditionalLibPathsAttribute, value); }
        }

        /// <summary>
        /// A multi-file picker fills this value with several paths in a single string.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string AddModules
        {
            // The paths chosen in the picker come back as one attribute value; this getter does
            // not split or check them.
            get { return GetAttributeValue(cAddModulesAttribute); }
            set { SetAttributeValue(cAddModulesAttribute, value); }
        }

        /// <summary>
        /// The boolean converter only affects how the value is picked; the attribute text is what
        /// is saved.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string AllowUnsafeBlocks
        {
            get { return GetAttributeValue(cAllowUnsafeBlocksAttribute); }
            set { SetAttributeValue(cAllowUnsafeBlocksAttribute, value); }
        }

        /// <summary>
        /// No numeric parsing happens, so a value written in hexadecimal or decimal, or even text
        /// that is not a number, is stored unchanged.
        /// </summary>
        [Category("Input Parameters")]
        public string BaseAddress
        {
            get { return GetAttributeValue(cBaseAddressAttribute); }
            set { SetAttributeValue(cBaseAddressAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string CheckForOverflowUnderflow
        {
            get { return GetAttributeValue(cCheckForOverflowUnderflowAttribute); }
            set { SetAttributeValue(cCheckForOverflowUnderflowAttribute, value); }
        }

        /// <summary>
        /// The code page is kept as text with no range check, so a number that is out of range is
        /// not caught here.
        /// </summary>
        [Category("Input Parameters")]
        public string CodePage
        {
            get { return GetAttributeValue(cCodePageAttribute); }
            set { SetAttributeValue(cCodePageAttribute, value); }
        }

        /// <summary>
        /// When the attribute is missing or empty, the grid shows the default but nothing is
        /// written. For example, a node without DebugType reads back as "full" until the user sets
        /// a value.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickDebugTypeConverter))]
        public string DebugType
        {
            get
            {
                // Reading alone never adds the attribute, so project files are only changed by an
                // explicit set.
                string value = GetAttributeValue(cDebugTypeAttribute);

                // Null and an empty string are treated alike, so an attribute written as
                // DebugType="" also shows the default.
                if (string.IsNullOrEmpty(value))
                    return BuildSidekick.DefaultTaskEditors.DebugType.full.ToString();

                // A non-empty value comes back exactly as stored, even one that is not a DebugType
                // enum name, so a hand-edited value survives being shown in the grid.
                return value;
            }
            // Once the user picks "full" the attribute exists on the node, and later reads return
            // it from there instead of from the fallback, although the grid shows the same text.
            set { SetAttributeValue(cDebugTypeAttribute, value); }
        }

        /// <summary>
        /// Several constants typed into this field stay one string; it is not split into separate
        /// symbols here.
        /// </summary>
        [Category("Input Parameters")]
        public string DefineConstants
        {
            get { return GetAttributeValue(cDefineConstantsAttribute); }
            set { SetAttributeValue(cDefineConstantsAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string DelaySign
        {
            get { return GetAttributeValue(cDelaySignAttribute); }
            set { SetAttributeValue(cDelaySignAttribute, value); }
        }

        [Category("Input Parameters")]
        public string DisabledWarnings
        {
            get { return GetAttributeValue(cDisabledWarningsAttribute); }
            set { SetAttributeValue(cDisabledWarningsAttribute, value); }
        }

        /// <summary>
        /// This uses the single-file editor, not the multi-file one used for AddModules and
        /// Sources, because the parameter names one file.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string DocumentationFile
        {
            get { return GetAttributeValue(cDocumentationFileAttribute); }
            set { SetAttributeValue(cDocumentationFileAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string EmitDebugInformation
        {
            get { return GetAttributeValue(cEmitDebugInformationAttribute); }
            set { SetAttributeValue(cEmitDebugInformationAttribute, value); }
        }

        /// <summary>
        /// As with DebugType, an absent or empty value is shown as "none" without being stored.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickErrorReportTypeConverter))]
        public string ErrorReport
        {
            get
            {
                // This reads the node's attribute; as in DebugType, the getter never writes to the
                // node.
                string value = GetAttributeValue(cErrorReportAttribute);

                // For example, ErrorReport="" gives null-or-empty true, so the grid shows "none".
                // A stored "prompt" fails the test and is returned at the next line.
                if (string.IsNullOrEmpty(value))
                    return ErrorReportType.none.ToString();

                // Any stored text is passed through, whether or not it is an ErrorReportType name.
                return value;
            }
            set { SetAttributeValue(cErrorReportAttribute, value); }
        }

        /// <summary>
        /// The Output attribute marks this as a value the task produces. With no setter and
        /// ReadOnly(true), it can be read in the grid but never edited there.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        [ReadOnly(true)]
        public string ExitCode
        {
            // With no setter here, the grid has no way to write this attribute, but a value
            // already present in the XML is still shown.
            get { return GetAttributeValue(cExitCodeAttribute); }
        }

        /// <summary>
        /// Alignment is kept as text, so a value that is not a number is not rejected here.
        /// </summary>
        [Category("Input Parameters")]
        public string FileAlignment
        {
            get { return GetAttributeValue(cFileAlignmentAttribute); }
            set { SetAttributeValue(cFileAlignmentAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string GenerateFullPaths
        {
            get { return GetAttributeValue(cGenerateFullPathsAttribute); }
            set { SetAttributeValue(cGenerateFullPathsAttribute, value); }
        }

        /// <summary>
        /// The container name is free text; it is not checked against KeyFile, so both can be set
        /// at once.
        /// </summary>
        [Category("Input Parameters")]
        public string KeyContainer
        {
            get { return GetAttributeValue(cKeyContainerAttribute); }
            set { SetAttributeValue(cKeyContainerAttribute, value); }
        }

        /// <summary>
        /// The file picker supplies one path, which is stored exactly as the editor returns it.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string KeyFile
        {
            get { return GetAttributeValue(cKeyFileAttribute); }
            set { SetAttributeValue(cKeyFileAttribute, value); }
        }

        /// <summary>
        /// No list of versions is offered, so any text typed in is written to the attribute.
        /// </summary>
        [Category("Input Parameters")]
        public string LangVersion
        {
            get { return GetAttributeValue(cLangVersionAttribute); }
            set { SetAttributeValue(cLangVersionAttribute, value); }
        }

        /// <summary>
        /// Several resource files chosen together end up in this one attribute value.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string LinkResources
        {
            get { return GetAttributeValue(cLinkResourcesAttribute); }
            set { SetAttributeValue(cLinkResourcesAttribute, value); }
        }

        [Category("Input Parameters")]
        public string MainEntryPoint
        {
            get { return GetAttributeValue(cMainEntryPointAttribute); }
            set { SetAttributeValue(cMainEntryPointAttribute, value); }
        }

        [Category("Input Parameters")]
        public string ModuleAssemblyName
        {
            get { return GetAttributeValue(cModuleAssemblyNameAttribute); }
            set { SetAttributeValue(cModuleAssemblyNameAttribute, value); }
        }

        /// <summary>
        /// NoConfig uses the same boolean picker as the other switches, with string storage.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoConfig
        {
            get { return GetAttributeValue(cNoConfigAttribute); }
            set { SetAttributeValue(cNoConfigAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoLogo
        {
            get { return GetAttributeValue(cNoLogoAttribute); }
            set { SetAttributeValue(cNoLogoAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoStandardLib
        {
            get { return GetAttributeValue(cNoStandardLibAttribute); }
            set { SetAttributeValue(cNoStandardLibAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Optimize
        {
            get { return GetAttributeValue(cOptimizeAttribute); }
            set { SetAttributeValue(cOptimizeAttribute, value); }
        }

        /// <summary>
        /// This parameter is both an input and an output, so unlike ExitCode it keeps a setter.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        public string OutputAssembly
        {
            // The key for this value in GetOutputParameters is this same constant, so the output
            // listing and the grid row stay in step.
            get { return GetAttributeValue(cOutputAssemblyAttribute); }
            set { SetAttributeValue(cOutputAssemblyAttribute, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string PdbFile
        {
            // PdbFile uses the single-file picker; the chosen path is stored as given.
            get { return GetAttributeValue(cPdbFileAttribute); }
            set { SetAttributeValue(cPdbFileAttribute, value); }
        }

        /// <summary>
        /// An empty or missing Platform is shown as AnyCPU; the attribute stays absent until the
        /// user sets it.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
        public string Platform
        {
            // The same null-or-empty fallback as DebugType applies, so a missing attribute and
            // Platform="" both show AnyCPU.
            get
            {
                string value = GetAttributeValue(cPlatformAttribute);

                if (string.IsNullOrEmpty(value))
                    return PlatformType.AnyCPU.ToString();

                // A stored value such as "x86" fails the empty test and is returned here
                // unchanged.
                return value;
            }
            // Setting AnyCPU explicitly writes the attribute, while leaving it unset shows the
            // same text without storing it.
            set { SetAttributeValue(cPlatformAttribute, value); }
        }

        /// <summary>
        /// References has no file editor, unlike Sources, so it is edited as plain text.
        /// </summary>
        [Category("Input Parameters")]
        public string References
        {
            get { return GetAttributeValue(cReferencesAttribute); }
            set { SetAttributeValue(cReferencesAttribute, value); }
        }

        [Category("Input Parameters")]
        public string Resources
        {
            get { return GetAttributeValue(cResourcesAttribute); }
            set { SetAttributeValue(cResourcesAttribute, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string ResponseFiles
        {
            // Response files are chosen with the multi-file picker and kept in one string.
            get { return GetAttributeValue(cResponseFilesAttribute); }
            set { SetAttributeValue(cResponseFilesAttribute, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string Sources
        {
            get { return GetAttributeValue(cSourcesAttribute); }
            set { SetAttributeValue(cSourcesAttribute, value); }
        }

        /// <summary>
        /// An empty or missing TargetType is shown as "library", not stored. Setting the same text
        /// explicitly writes the attribute.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickTargetTypeConverter))]
        public string TargetType
        {
            get
            {
                // The getter only reads the attribute, so showing the grid leaves the XML
                // untouched.
                string value = GetAttributeValue(cTargetTypeAttribute);

                // For example, a node without TargetType returns "library" here, while
                // TargetType="exe" skips this branch and comes back as "exe".
                if (string.IsNullOrEmpty(value))
                    return BuildSidekick.DefaultTaskEditors.TargetType.library.ToString();

                return value;
            }
            set { SetAttributeValue(cTargetTypeAttribute, value); }
        }

        /// <summary>
        /// The timeout is plain text with no numeric check, so a value such as "abc" is stored
        /// unchanged.
        /// </summary>
        [Category("Input Parameters")]
        public string Timeout
        {
            get { return GetAttributeValue(cTimeoutAttribute); }
            set { SetAttributeValue(cTimeoutAttribute, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string ToolPath
        {
            // The folder picker fills this with one directory path.
            get { return GetAttributeValue(cToolPathAttribute); }
            set { SetAttributeValue(cToolPathAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string TreatWarningsAsErrors
        {
            // The boolean converter here shapes only the grid editing; the attribute keeps
            // whatever string is set.
            get { return GetAttributeValue(cTreatWarningsAsErrorsAttribute); }
            set { SetAttributeValue(cTreatWarningsAsErrorsAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseHostCompilerIfAvailable
        {
            get { return GetAttributeValue(cUseHostCompilerIfAvailableAttribute); }
            set { SetAttributeValue(cUseHostCompilerIfAvailableAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Utf8Output
        {
            get { return GetAttributeValue(cUtf8OutputAttribute); }
            set { SetAttributeValue(cUtf8OutputAttribute, value); }
        }

        /// <summary>
        /// No range check is applied, so a level outside the range the compiler accepts is still
        /// written to the attribute.
        /// </summary>
        [Category("Input Parameters")]
        public string WarningLevel
        {
            get { return GetAttributeValue(cWarningLevelAttribute); }
            set { SetAttributeValue(cWarningLevelAttribute, value); }
        }

        /// <summary>
        /// The warning list is one string and is not parsed into separate numbers here.
        /// </summary>
        [Category("Input Parameters")]
        public string WarningsAsErrors
        {
            get { return GetAttributeValue(cWarningsAsErrorsAttribute); }
            set { SetAttributeValue(cWarningsAsErrorsAttribute, value); }
        }

        [Category("Input Parameters")]
        public string WarningsNotAsErrors
        {
            get { return GetAttributeValue(cWarningsNotAsErrorsAttribute); }
            set { SetAttributeValue(cWarningsNotAsErrorsAttribute, value); }
        }

        [Category("Input Parameters")]
        public string Win32Icon
        {
            // The icon path is typed in, because no file editor is attached to this row.
            get { return GetAttributeValue(cWin32IconAttribute); }
            set { SetAttributeValue(cWin32IconAttribute, value); }
        }
        /// <summary>
        /// The blank line below does not detach this attribute: C# binds an attribute to the next
        /// declaration, so Win32Resource is still put under Input Parameters.
        /// </summary>
        [Category("Input Parameters")]

        public string Win32Resource
        {
            // Like Win32Icon, this path is plain text with no picker.
            get { return GetAttributeValue(cWin32ResourceAttribute); }
            set { SetAttributeValue(cWin32ResourceAttribute, value); }
        }

        /// <summary>
        /// Lists the outputs this task offers as keys that must match the attribute constants. A
        /// fresh table is built on every call, so callers may change it freely. Every value is
        /// false here.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable ht = new Hashtable();

            // Hashtable.Add throws on a duplicate key, so each output name may appear only once.
            ht.Add(cExitCodeAttribute, false);
            // A Hashtable keeps no insertion order, so callers cannot depend on ExitCode being
            // listed before OutputAssembly.
            ht.Add(cOutputAssemblyAttribute, false);

            // Exactly two entries are returned, matching the two Output-marked properties in this
            // class.
            return ht;
        }
    }
}
