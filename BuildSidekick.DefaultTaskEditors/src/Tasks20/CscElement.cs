/*
 * Exposes the attributes of one Csc task element in a project file as string properties for a
 * property grid. Each property reads and writes a single named attribute through the base
 * element's GetAttributeValue and SetAttributeValue, and no values are held in fields of the
 * class. Grid attributes on each property choose its category, a type converter that offers fixed
 * choices, or a file or folder picker editor. Four getters (DebugType, ErrorReport, Platform and
 * TargetType) show a default when the stored value is null or empty. GetOutputParameters names the
 * same two attributes whose properties carry OutputAttribute.
 */
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    /// <summary>
    /// Binds this editor to the MSBuild Csc task for the 2.0 runtime.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework20, "Csc", "Microsoft.Build.Tasks.Csc")]
    [HelpAttribute("d8c19b36-f5ca-484b-afa6-8ff3b90e103a")]
    public class CscElement : TaskElement
    {
        #region Constants
        /// <summary>
        /// Attribute names are written verbatim to the Csc element and must match the task
        /// parameters exactly.
        /// </summary>
        private const string cAdditionalLibPathsAttribute = "AdditionalLibPaths";
        /// <summary>
        /// Each constant is the single key used by both the getter and the setter of its property.
        /// A typo here would break reading and writing of that attribute together, and nothing in
        /// the class would report it.
        /// </summary>
        private const string cAddModulesAttribute = "AddModules";
        private const string cAllowUnsafeBlocksAttribute = "AllowUnsafeBlocks";
        private const string cBaseAddressAttribute = "BaseAddress";
        private const string cCheckForOverflowUnderflowAttribute = "CheckForOverflowUnderflow";
        private const string cCodePageAttribute = "CodePage";
        /// <summary>
        /// Used by DebugType's getter and setter, which both go through this key even when the
        /// getter returns its display default.
        /// </summary>
        private const string cDebugTypeAttribute = "DebugType";
        private const string cDefineConstantsAttribute = "DefineConstants";
        private const string cDelaySignAttribute = "DelaySign";
        private const string cDisabledWarningsAttribute = "DisabledWarnings";
        private const string cDocumentationFileAttribute = "DocumentationFile";
        private const string cEmitDebugInformationAttribute = "EmitDebugInformation";
        private const string cErrorReportAttribute = "ErrorReport";
        /// <summary>
        /// Shared by the ExitCode getter and GetOutputParameters, so the attribute that is read and
        /// the output key reported for it are always the same string.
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
        /// Shared by the OutputAssembly property and GetOutputParameters, keeping the output key
        /// identical to the attribute the property edits.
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
        #endregion
        #region Properties
        /// <summary>
        /// Folder picker even though the task may take several paths; any further paths have to be
        /// typed by hand.
        /// </summary>
        [EditorAttribute(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [CategoryAttribute("Input Parameters")]
        public string AdditionalLibPaths
        {
            // Returns whatever GetAttributeValue gives, with no default substituted, so a null or
            // empty result reaches the grid as it is.
            get
            {
                return this.GetAttributeValue(cAdditionalLibPathsAttribute);
            }
            set
            {
                // The text is stored as it arrives; if several folders are typed into one string,
                // they are passed through without being split or validated here.
                this.SetAttributeValue(cAdditionalLibPathsAttribute, value);
            }
        }
        /// <summary>
        /// Uses the multi-file picker, but the property holds one string, so whatever string the
        /// editor returns is written as the whole attribute value.
        /// </summary>
        [EditorAttribute(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [CategoryAttribute("Input Parameters")]
        public string AddModules
        {
            get
            {
                return this.GetAttributeValue(cAddModulesAttribute);
            }
            set
            {
                this.SetAttributeValue(cAddModulesAttribute, value);
            }
        }
        /// <summary>
        /// The boolean converter only shapes the choices offered in the grid; the property stays a
        /// string, so SetAttributeValue receives text and never a parsed bool.
        /// </summary>
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string AllowUnsafeBlocks
        {
            get
            {
                return this.GetAttributeValue(cAllowUnsafeBlocksAttribute);
            }
            set
            {
                this.SetAttributeValue(cAllowUnsafeBlocksAttribute, value);
            }
        }
        /// <summary>
        /// No converter or editor is attached, so the grid accepts any text, and the value is not
        /// checked as a number before it is written.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string BaseAddress
        {
            get
            {
                return this.GetAttributeValue(cBaseAddressAttribute);
            }
            set
            {
                this.SetAttributeValue(cBaseAddressAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string CheckForOverflowUnderflow
        {
            get
            {
                return this.GetAttributeValue(cCheckForOverflowUnderflowAttribute);
            }
            set
            {
                this.SetAttributeValue(cCheckForOverflowUnderflowAttribute, value);
            }
        }
        /// <summary>
        /// Plain text with no converter; a non-numeric entry is stored as typed.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string CodePage
        {
            get
            {
                return this.GetAttributeValue(cCodePageAttribute);
            }
            set
            {
                this.SetAttributeValue(cCodePageAttribute, value);
            }
        }
        /// <summary>
        /// The debug-type converter supplies the list of choices, while the getter below supplies
        /// the value shown when nothing is stored.
        /// </summary>
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickDebugTypeConverter))]
        public string DebugType
        {
            get
            {
                // When the attribute is missing or empty, the getter reports "full" without
                // writing anything, so the XML stays unchanged until the user sets a value.
                string aValue = this.GetAttributeValue(cDebugTypeAttribute);
                // IsNullOrEmpty treats a null return and an empty string alike, so an attribute
                // that is present but empty also displays "full".
                if (String.IsNullOrEmpty(aValue))
                {
                    // The enum member name becomes the displayed text, so renaming DebugType.full
                    // changes the text shown.
                    return BuildSidekick.DefaultTaskEditors.DebugType.full.ToString();
                }
                // A stored value is returned unchanged, even when it is not one of the converter's
                // choices.
                return aValue;
                
            }
            set
            {
                // Choosing the displayed default explicitly writes it to the XML, so afterwards
                // the attribute is present even though the grid shows the same text as before.
                this.SetAttributeValue(cDebugTypeAttribute, value);
            }
        }
        /// <summary>
        /// Free text; several constants in one string are stored exactly as entered, with no
        /// parsing of separators here.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string DefineConstants
        {
            get
            {
                return this.GetAttributeValue(cDefineConstantsAttribute);
            }
            set
            {
                this.SetAttributeValue(cDefineConstantsAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string DelaySign
        {
            get
            {
                return this.GetAttributeValue(cDelaySignAttribute);
            }
            set
            {
                this.SetAttributeValue(cDelaySignAttribute, value);
            }
        }
        /// <summary>
        /// Free text, with no check that the entries are valid warning numbers.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string DisabledWarnings
        {
            get
            {
                return this.GetAttributeValue(cDisabledWarningsAttribute);
            }
            set
            {
                this.SetAttributeValue(cDisabledWarningsAttribute, value);
            }
        }
        /// <summary>
        /// Uses the single-file picker rather than the multi-file one, because the documentation
        /// output is one path.
        /// </summary>
        [CategoryAttribute("Input Parameters"), EditorAttribute(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string DocumentationFile
        {
            get
            {
                return this.GetAttributeValue(cDocumentationFileAttribute);
            }
            set
            {
                this.SetAttributeValue(cDocumentationFileAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string EmitDebugInformation
        {
            get
            {
                return this.GetAttributeValue(cEmitDebugInformationAttribute);
            }
            set
            {
                this.SetAttributeValue(cEmitDebugInformationAttribute, value);
            }
        }
        /// <summary>
        /// The error-report converter offers the choices; the getter provides "none" for display
        /// only.
        /// </summary>
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickErrorReportTypeConverter))]
        public string ErrorReport
        {
            get
            {
                // A missing or empty attribute shows as "none". The file is not changed; the value
                // only appears in the grid.
                string aValue = this.GetAttributeValue(cErrorReportAttribute);
                // The same null-or-empty rule as DebugType, so an empty attribute also shows the
                // default.
                if (String.IsNullOrEmpty(aValue))
                {
                    return BuildSidekick.DefaultTaskEditors.ErrorReportType.none.ToString();
                }
                // Any other stored text, including a value outside the converter's list, is shown
                // as is.
                return aValue;
                
            }
            set
            {
                // Writing "none" explicitly adds the attribute even though the grid showed "none"
                // before.
                this.SetAttributeValue(cErrorReportAttribute, value);
            }
        }
        /// <summary>
        /// Read-only output, so the grid cannot edit it.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        [ReadOnly(true)]
        [OutputAttribute]
        public string ExitCode
        {
            // There is no setter, so neither the grid nor code can assign ExitCode through this
            // property; the value comes only from what the node already holds.
            get
            {
                return this.GetAttributeValue(cExitCodeAttribute);
            }
        }
        /// <summary>
        /// No converter, so the alignment is not restricted to particular numbers before it is
        /// stored.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string FileAlignment
        {
            get
            {
                return this.GetAttributeValue(cFileAlignmentAttribute);
            }
            set
            {
                this.SetAttributeValue(cFileAlignmentAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string GenerateFullPaths
        {
            get
            {
                return this.GetAttributeValue(cGenerateFullPathsAttribute);
            }
            set
            {
                this.SetAttributeValue(cGenerateFullPathsAttribute, value);
            }
        }
        /// <summary>
        /// Plain text, unlike KeyFile, which gets a file picker.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string KeyContainer
        {
            get
            {
                return this.GetAttributeValue(cKeyContainerAttribute);
            }
            set
            {
                this.SetAttributeValue(cKeyContainerAttribute, value);
            }
        }
        /// <summary>
        /// The single-file picker fills in one path; the text is stored without checking that the
        /// file exists.
        /// </summary>
        [CategoryAttribute("Input Parameters"), EditorAttribute(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string KeyFile
        {
            get
            {
                return this.GetAttributeValue(cKeyFileAttribute);
            }
            set
            {
                this.SetAttributeValue(cKeyFileAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string LangVersion
        {
            get
            {
                return this.GetAttributeValue(cLangVersionAttribute);
            }
            set
            {
                this.SetAttributeValue(cLangVersionAttribute, value);
            }
        }
        /// <summary>
        /// Uses the multi-file picker; the editor's result string becomes the whole attribute
        /// value.
        /// </summary>
        [CategoryAttribute("Input Parameters"), EditorAttribute(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string LinkResources
        {
            get
            {
                return this.GetAttributeValue(cLinkResourcesAttribute);
            }
            set
            {
                this.SetAttributeValue(cLinkResourcesAttribute, value);
            }
        }
        /// <summary>
        /// Plain text, with no lookup of type names.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string MainEntryPoint
        {
            get
            {
                return this.GetAttributeValue(cMainEntryPointAttribute);
            }
            set
            {
                this.SetAttributeValue(cMainEntryPointAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string ModuleAssemblyName
        {
            get
            {
                return this.GetAttributeValue(cModuleAssemblyNameAttribute);
            }
            set
            {
                this.SetAttributeValue(cModuleAssemblyNameAttribute, value);
            }
        }
        /// <summary>
        /// Uses the same boolean converter as the other flags, with the value still stored as text.
        /// </summary>
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoConfig
        {
            get
            {
                return this.GetAttributeValue(cNoConfigAttribute);
            }
            set
            {
                this.SetAttributeValue(cNoConfigAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoLogo
        {
            get
            {
                return this.GetAttributeValue(cNoLogoAttribute);
            }
            set
            {
                this.SetAttributeValue(cNoLogoAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoStandardLib
        {
            get
            {
                return this.GetAttributeValue(cNoStandardLibAttribute);
            }
            set
            {
                this.SetAttributeValue(cNoStandardLibAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Optimize
        {
            get
            {
                return this.GetAttributeValue(cOptimizeAttribute);
            }
            set
            {
                this.SetAttributeValue(cOptimizeAttribute, value);
            }
        }
        /// <summary>
        /// OutputAssembly is both editable and an output; it is listed in GetOutputParameters as
        /// well.
        /// </summary>
        [CategoryAttribute("Input Parameters"), OutputAttribute]
        public string OutputAssembly
        {
            // Read like an ordinary input, and also reported as an output key by
            // GetOutputParameters.
            get
            {
                return this.GetAttributeValue(cOutputAssemblyAttribute);
            }
            set
            {
                // Remains editable despite OutputAttribute, unlike ExitCode, which has no setter.
                this.SetAttributeValue(cOutputAssemblyAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters"), EditorAttribute(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PdbFile
        {
            get
            {
                return this.GetAttributeValue(cPdbFileAttribute);
            }
            set
            {
                this.SetAttributeValue(cPdbFileAttribute, value);
            }
        }
        /// <summary>
        /// The platform converter supplies the choices; an empty value displays AnyCPU.
        /// </summary>
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
        public string Platform
        {
            get
            {
                // A missing or empty Platform shows as AnyCPU, taken from the PlatformType enum
                // member name; nothing is written back.
                string aValue = this.GetAttributeValue(cPlatformAttribute);
                // A null or empty attribute yields the enum member name, so the shown text follows
                // PlatformType.AnyCPU's identifier.
                if (String.IsNullOrEmpty(aValue))
                {
                    return BuildSidekick.DefaultTaskEditors.PlatformType.AnyCPU.ToString();
                }
                // Stored platform text is passed back unchanged, even if the converter does not
                // list it.
                return aValue;
                
            }
            set
            {
                this.SetAttributeValue(cPlatformAttribute, value);
            }
        }
        /// <summary>
        /// No editor is attached here, unlike Sources and ResponseFiles, so references are entered
        /// as text.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string References
        {
            get
            {
                return this.GetAttributeValue(cReferencesAttribute);
            }
            set
            {
                this.SetAttributeValue(cReferencesAttribute, value);
            }
        }
        /// <summary>
        /// Plain text with no picker, although the value may name files.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string Resources
        {
            get
            {
                return this.GetAttributeValue(cResourcesAttribute);
            }
            set
            {
                this.SetAttributeValue(cResourcesAttribute, value);
            }
        }
        /// <summary>
        /// The multi-file picker returns one string, which is written as the attribute.
        /// </summary>
        [EditorAttribute(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [CategoryAttribute("Input Parameters")]
        public string ResponseFiles
        {
            get
            {
                return this.GetAttributeValue(cResponseFilesAttribute);
            }
            set
            {
                this.SetAttributeValue(cResponseFilesAttribute, value);
            }
        }
        /// <summary>
        /// The editor's combined string replaces the whole Sources value rather than adding to it.
        /// </summary>
        [EditorAttribute(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [CategoryAttribute("Input Parameters")]
        public string Sources
        {
            get
            {
                return this.GetAttributeValue(cSourcesAttribute);
            }
            set
            {
                this.SetAttributeValue(cSourcesAttribute, value);
            }
        }
        /// <summary>
        /// The target-type converter gives the choices; the getter shows "library" when nothing is
        /// stored.
        /// </summary>
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickTargetTypeConverter))]
        public string TargetType
        {
            get
            {
                // A missing or empty TargetType shows as "library". A user who accepts this shown
                // value without editing leaves the attribute absent.
                string aValue = this.GetAttributeValue(cTargetTypeAttribute);
                // Empty and null are both treated as unset, so an empty attribute shows "library"
                // too.
                if (String.IsNullOrEmpty(aValue))
                {
                    return BuildSidekick.DefaultTaskEditors.TargetType.library.ToString();
                }
                // Existing values are returned as stored, whether or not the converter lists them.
                return aValue;

            }
            set
            {
                // Setting "library" explicitly writes the attribute, which the displayed default
                // alone never does.
                this.SetAttributeValue(cTargetTypeAttribute, value);
            }
        }
        /// <summary>
        /// Free text, not validated as a number here.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string Timeout
        {
            get
            {
                return this.GetAttributeValue(cTimeoutAttribute);
            }
            set
            {
                this.SetAttributeValue(cTimeoutAttribute, value);
            }
        }
        /// <summary>
        /// The folder picker returns one folder path, which is stored as the attribute.
        /// </summary>
        [CategoryAttribute("Input Parameters"), EditorAttribute(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolPath
        {
            get
            {
                return this.GetAttributeValue(cToolPathAttribute);
            }
            set
            {
                this.SetAttributeValue(cToolPathAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string TreatWarningsAsErrors
        {
            get
            {
                return this.GetAttributeValue(cTreatWarningsAsErrorsAttribute);
            }
            set
            {
                this.SetAttributeValue(cTreatWarningsAsErrorsAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseHostCompilerIfAvailable
        {
            get
            {
                return this.GetAttributeValue(cUseHostCompilerIfAvailableAttribute);
            }
            set
            {
                this.SetAttributeValue(cUseHostCompilerIfAvailableAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Utf8Output
        {
            get
            {
                return this.GetAttributeValue(cUtf8OutputAttribute);
            }
            set
            {
                this.SetAttributeValue(cUtf8OutputAttribute, value);
            }
        }
        /// <summary>
        /// Free text with no range check on the level.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string WarningLevel
        {
            get
            {
                return this.GetAttributeValue(cWarningLevelAttribute);
            }
            set
            {
                this.SetAttributeValue(cWarningLevelAttribute, value);
            }
        }
        /// <summary>
        /// Free text; a list of warning numbers is stored as entered.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string WarningsAsErrors
        {
            get
            {
                return this.GetAttributeValue(cWarningsAsErrorsAttribute);
            }
            set
            {
                this.SetAttributeValue(cWarningsAsErrorsAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string WarningsNotAsErrors
        {
            get
            {
                return this.GetAttributeValue(cWarningsNotAsErrorsAttribute);
            }
            set
            {
                this.SetAttributeValue(cWarningsNotAsErrorsAttribute, value);
            }
        }
        /// <summary>
        /// Plain text with no file picker, unlike KeyFile and PdbFile.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string Win32Icon
        {
            get
            {
                return this.GetAttributeValue(cWin32IconAttribute);
            }
            set
            {
                this.SetAttributeValue(cWin32IconAttribute, value);
            }
        }
        /// <summary>
        /// Plain text; the path is not checked before it is written.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        public string Win32Resource
        {
            get
            {
                return this.GetAttributeValue(cWin32ResourceAttribute);
            }
            set
            {
                this.SetAttributeValue(cWin32ResourceAttribute, value);
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// All values live on the XML node; the constructor only forwards to the base element.
        /// </summary>
        public CscElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// The keys must be the attribute names of the output properties; ExitCode and
        /// OutputAssembly are the two marked as outputs.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            // A new table is built on every call, so a caller that changes it does not affect
            // later calls.
            Hashtable aTable = new Hashtable();
            // Hashtable.Add throws on a duplicate key, so each output attribute can appear only
            // once; the value stored for each key is false.
            aTable.Add(cExitCodeAttribute, false);
            aTable.Add(cOutputAssemblyAttribute, false);
            // Exactly two entries are returned, matching the two properties that carry
            // OutputAttribute.
            return aTable;
        }
        #endregion
    }
}
