/*
 * Presents the attributes of an MSBuild Vbc task element as string properties for a property grid,
 * tied by Associate to the task for the 4.0 runtime. Every property is a thin wrapper that reads
 * and writes one XML attribute through the TaskElement helpers, so the XML node is the only store
 * and edits land in the project file at once. Grid behaviour comes from attributes: a category, a
 * file, files or folder picker, or a converter for booleans, debug type or platform. Three getters
 * substitute a default when their attribute is missing or empty. GetOutputParameters lists
 * ExitCode and OutputAssembly as the task's outputs.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using Microsoft.Build.Framework;

using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    [HelpAttribute("595278b1-2782-4577-b1ba-b4b5ab5625a3")]
    [Associate(RuntimeVersion.Framework40, "Vbc", "Microsoft.Build.Tasks.Vbc")]
    public class Vbc35Element : TaskElement
    {
        /// <summary>
        /// Each constant is the literal XML attribute name its property uses; a typo here would
        /// make the property read and write a different attribute without any error.
        /// </summary>
        private const string cAdditionalLibPaths = "AdditionalLibPaths";
        private const string cAddModules = "AddModules";
        private const string cBaseAddress = "BaseAddress";
        private const string cCodePage = "CodePage";
        private const string cDebugType = "DebugType";
        private const string cDefineConstants = "DefineConstants";
        private const string cDelaySign = "DelaySign";
        private const string cDisabledWarnings = "DisabledWarnings";
        private const string cDocumentationFile = "DocumentationFile";
        private const string cEmitDebugInformation = "EmitDebugInformation";
        private const string cErrorReport = "ErrorReport";
        private const string cExitCode = "ExitCode";
        private const string cFileAlignment = "FileAlignment";
        private const string cGenerateDocumentation = "GenerateDocumentation";
        private const string cImports = "Imports";
        private const string cKeyContainer = "KeyContainer";
        private const string cKeyFile = "KeyFile";
        private const string cLinkResources = "LinkResources";
        private const string cMainEntryPoint = "MainEntryPoint";
        private const string cNoLogo = "NoLogo";
        private const string cNoConfig = "NoConfig";
        private const string cNoStandardLib = "NoStandardLib";
        private const string cNoWarnings = "NoWarnings";
        private const string cOptimize = "Optimize";
        private const string cOptionCompare = "OptionCompare";
        private const string cOptionExplicit = "OptionExplicit";
        private const string cOptionStrict = "OptionStrict";
        private const string cOutputAssembly = "OutputAssembly";
        private const string cPlatform = "Platform";
        private const string cReferences = "References";
        private const string cRemoveIntegerChecks = "RemoveIntegerChecks";
        private const string cResources = "Resources";
        private const string cResponseFiles = "ResponseFiles";
        private const string cRootNamespace = "RootNamespace";
        private const string cSdkPath = "SdkPath";
        private const string cSources = "Sources";
        private const string cTargetCompactFramework = "TargetCompactFramework";
        private const string cTargetType = "TargetType";
        private const string cTimeout = "Timeout";
        private const string cToolPath = "ToolPath";
        private const string cTreatWarningsAsErrors = "TreatWarningsAsErrors";
        private const string cUseHostCompilerIfAvailable = "UseHostCompilerIfAvailable";
        private const string cUtf8Output = "Utf8Output";
        private const string cVerbosity = "Verbosity";
        private const string cWarningsAsErrors = "WarningsAsErrors";
        private const string cWarningsNotAsErrors = "WarningsNotAsErrors";
        private const string cWin32Icon = "Win32Icon";
        private const string cWin32Resources = "Win32Resources";
        private const string cModuleAssemblyName = "ModuleAssemblyName";
        private const string cNoVBRuntimeReference = "NoVBRuntimeReference";
        private const string cOptionInfer = "OptionInfer";
        private const string cLangVersion = "LangVersion";
        private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
        private const string cUseCommandProcessor = "UseCommandProcessor";
        private const string cEchoOff = "EchoOff";
        private const string cEnvironmentVariables = "EnvironmentVariables";

        /// <summary>
        /// LangVersion has no converter or editor, so the grid accepts any text and stores it as
        /// typed.
        /// </summary>
        [Category("Input Parameters")]
        public string LangVersion
        {
            get { return GetAttributeValue(cLangVersion); }
            set { SetAttributeValue(cLangVersion, value); }
        }

        /// <summary>
        /// The boolean converter governs how the grid offers the value, but the property type stays
        /// string, so the attribute holds exactly the text that was set.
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
        /// The whole environment list is held in a single attribute string; nothing here splits or
        /// checks it.
        /// </summary>
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            get { return GetAttributeValue(cEnvironmentVariables); }
            set { SetAttributeValue(cEnvironmentVariables, value); }
        }

        [Category("Input Parameters")]
        public string ModuleAssemblyName
        {
            get { return GetAttributeValue(cModuleAssemblyName); }
            set { SetAttributeValue(cModuleAssemblyName, value); }
        }

        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string NoVBRuntimeReference
        {
            get { return GetAttributeValue(cNoVBRuntimeReference); }
            set { SetAttributeValue(cNoVBRuntimeReference, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string OptionInfer
        {
            get { return GetAttributeValue(cOptionInfer); }
            set { SetAttributeValue(cOptionInfer, value); }
        }

        /// <summary>
        /// The folder picker fills in the path, which is then stored like any other string.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string AdditionalLibPaths
        {
            get { return GetAttributeValue(cAdditionalLibPaths); }
            set { SetAttributeValue(cAdditionalLibPaths, value); }
        }

        [Category("Input Parameters")]
        public string AddModules
        {
            get { return GetAttributeValue(cAddModules); }
            set { SetAttributeValue(cAddModules, value); }
        }

        [Category("Input Parameters")]
        public string BaseAddress
        {
            get { return GetAttributeValue(cBaseAddress); }
            set { SetAttributeValue(cBaseAddress, value); }
        }

        /// <summary>
        /// CodePage is free text; no number parsing or range check happens here.
        /// </summary>
        [Category("Input Parameters")]
        public string CodePage
        {
            get { return GetAttributeValue(cCodePage); }
            set { SetAttributeValue(cCodePage, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickDebugTypeConverter))]
        public string DebugType
        {
            // The type is written in full because inside this class the simple name DebugType
            // binds to this string property, not to the enum.
            get 
            { 
                // A missing or empty attribute reads as the enum name full; like the other
                // defaults it is only shown, not written, until a value is set.
                string s = GetAttributeValue(cDebugType);
                return (string.IsNullOrEmpty(s)) ? BuildSidekick.DefaultTaskEditors.DebugType.full.ToString() : s; 
            }
            set { SetAttributeValue(cDebugType, value); }
        }

        [Category("Input Parameters")]
        public string DefineConstants
        {
            get { return GetAttributeValue(cDefineConstants); }
            set { SetAttributeValue(cDefineConstants, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string DelaySign
        {
            get { return GetAttributeValue(cDelaySign); }
            set { SetAttributeValue(cDelaySign, value); }
        }

        [Category("Input Parameters")]
        public string DisabledWarnings
        {
            get { return GetAttributeValue(cDisabledWarnings); }
            set { SetAttributeValue(cDisabledWarnings, value); }
        }

        /// <summary>
        /// DocumentationFile uses the single-file picker, while Sources and LinkResources use the
        /// multi-file one.
        /// </summary>
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string DocumentationFile
        {
            get { return GetAttributeValue(cDocumentationFile); }
            set { SetAttributeValue(cDocumentationFile, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string EmitDebugInformation
        {
            get { return GetAttributeValue(cEmitDebugInformation); }
            set {SetAttributeValue(cEmitDebugInformation,value); }
        }

        /// <summary>
        /// ErrorReport has no converter, so the grid edits it as free text even though the getter
        /// falls back to an enum name.
        /// </summary>
        [Category("Input Parameters")]
        public string ErrorReport
        {
            get 
            { 
                // Missing or empty gives the name of ErrorReportType.none, e.g. an element with no
                // ErrorReport attribute reads as "none".
                String s = GetAttributeValue(cErrorReport);
                return (String.IsNullOrEmpty(s))?ErrorReportType.none.ToString():s;
            }
            set { SetAttributeValue(cErrorReport, value); }
        }

        /// <summary>
        /// ExitCode is marked as an output and has a setter, so the grid can write an ExitCode
        /// attribute; it is also returned by GetOutputParameters.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        public string ExitCode
        {
            get { return GetAttributeValue(cExitCode); }
            set { SetAttributeValue(cExitCode, value); }
        }

        [Category("Input Parameters")]
        public string FileAlignment
        {
            get { return GetAttributeValue(cFileAlignment); }
            set { SetAttributeValue(cFileAlignment, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string GenerateDocumentation
        {
            get { return GetAttributeValue(cGenerateDocumentation); }
            set {SetAttributeValue(cGenerateDocumentation,value);}
        }

        [Category("Input Parameters")]
        public string Imports
        {
            get { return GetAttributeValue(cImports); }
            set { SetAttributeValue(cImports, value); }
        }

        /// <summary>
        /// KeyContainer is plain text, whereas KeyFile below gets the file picker.
        /// </summary>
        [Category("Input Parameters")]
        public string KeyContainer
        {
            get { return GetAttributeValue(cKeyContainer); }
            set { SetAttributeValue(cKeyContainer, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string KeyFile
        {
            get { return GetAttributeValue(cKeyFile); }
            set { SetAttributeValue(cKeyFile, value); }
        }

        /// <summary>
        /// The multi-file picker lets one attribute hold several resource paths.
        /// </summary>
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string LinkResources
        {
            get { return GetAttributeValue(cLinkResources); }
            set { SetAttributeValue(cLinkResources, value); }
        }

        [Category("Input Parameters")]
        public string MainEntryPoint
        {
            get { return GetAttributeValue(cMainEntryPoint); }
            set { SetAttributeValue(cMainEntryPoint, value); }
        }

        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string NoConfig
        {
            get { return GetAttributeValue(cNoConfig); }
            set {SetAttributeValue(cNoConfig,value);}
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoLogo
        {
            get { return GetAttributeValue(cNoLogo); }
            set { SetAttributeValue(cNoLogo, value);}
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string NoStandardLib
        {
            get { return GetAttributeValue(cNoStandardLib); }
            set { SetAttributeValue(cNoStandardLib, value); }
        }

        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string NoWarnings
        {
            get { return GetAttributeValue(cNoWarnings); }
            set {SetAttributeValue(cNoWarnings, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Optimize
        {
            get { return GetAttributeValue(cOptimize); }
            set { SetAttributeValue(cOptimize, value); }
        }

        /// <summary>
        /// OptionCompare is free text, unlike OptionExplicit and OptionStrict, which use the
        /// boolean converter.
        /// </summary>
        [Category("Input Parameters")]
        public string OptionCompare
        {
            get { return GetAttributeValue(cOptionCompare); }
            set { SetAttributeValue(cOptionCompare, value); }
        }

        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string OptionExplicit
        {
            get { return GetAttributeValue(cOptionExplicit); }
            set { SetAttributeValue(cOptionExplicit, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string OptionStrict
        {
            get { return GetAttributeValue(cOptionStrict); }
            set { SetAttributeValue(cOptionStrict, value); }
        }

        /// <summary>
        /// OutputAssembly is marked as an output but still has a setter, so it can be edited as an
        /// input and is also listed in GetOutputParameters.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        public string OutputAssembly
        {
            get { return GetAttributeValue(cOutputAssembly); }
            set { SetAttributeValue(cOutputAssembly, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
        public string Platform
        {
            get 
            { 
                // A missing or empty Platform reads as "AnyCPU", the name of PlatformType.AnyCPU,
                // and is shown through the platform converter.
                String s = GetAttributeValue(cPlatform);
                return (String.IsNullOrEmpty(s))?PlatformType.AnyCPU.ToString():s;
            }
            set { SetAttributeValue(cPlatform, value); }
        }

        [Category("Input Parameters")]
        public string References
        {
            get { return GetAttributeValue(cReferences); }
            set { SetAttributeValue(cReferences, value); }
        }

        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string RemoveIntegerChecks
        {
            get { return GetAttributeValue(cRemoveIntegerChecks); }
            set { SetAttributeValue(cRemoveIntegerChecks, value); }
        }

        [Category("Input Parameters")]
        public string Resources
        {
            get { return GetAttributeValue(cResources); }
            set { SetAttributeValue(cResources, value); }
        }

        /// <summary>
        /// ResponseFiles uses the single-file picker, so the grid offers one path at a time even
        /// though the attribute can hold more text.
        /// </summary>
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string ResponseFiles
        {
            get { return GetAttributeValue(cResponseFiles); }
            set { SetAttributeValue(cResponseFiles, value); }
        }

        [Category("Input Parameters")]
        public string RootNamespace
        {
            get { return GetAttributeValue(cRootNamespace); }
            set { SetAttributeValue(cRootNamespace, value); }
        }

        /// <summary>
        /// SdkPath and ToolPath both take a folder, not a file, in the grid.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string SdkPath
        {
            get { return GetAttributeValue(cSdkPath); }
            set { SetAttributeValue(cSdkPath, value); }
        }

        /// <summary>
        /// Sources uses the multi-file picker, so several source paths end up in one attribute
        /// string.
        /// </summary>
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string Sources
        {
            get { return GetAttributeValue(cSources); }
            set { SetAttributeValue(cSources, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string TargetCompactFramework
        {
            get { return GetAttributeValue(cTargetCompactFramework); }
            set {SetAttributeValue(cTargetCompactFramework,value);}
        }

        /// <summary>
        /// TargetType is plain text with no converter or default.
        /// </summary>
        [Category("Input Parameters")]
        public string TargetType
        {
            get { return GetAttributeValue(cTargetType); }
            set { SetAttributeValue(cTargetType, value); }
        }

        /// <summary>
        /// Timeout is kept as a string; no numeric conversion or limit is applied here.
        /// </summary>
        [Category("Input Parameters")]
        public string Timeout
        {
            get { return GetAttributeValue(cTimeout); }
            set {SetAttributeValue(cTimeout,value); }
        }

        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string ToolPath
        {
            get { return GetAttributeValue(cToolPath); }
            set { SetAttributeValue(cToolPath, value); }
        }

        /// <summary>
        /// TreatWarningsAsErrors is a boolean switch, while WarningsAsErrors and
        /// WarningsNotAsErrors below are free-text lists.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string TreatWarningsAsErrors
        {
            get { return GetAttributeValue(cTreatWarningsAsErrors); }
            set {SetAttributeValue(cTreatWarningsAsErrors, value);}
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseHostCompilerIfAvailable
        {
            get { return GetAttributeValue(cUseHostCompilerIfAvailable); }
            set { SetAttributeValue(cUseHostCompilerIfAvailable, value); }
        }

        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string Utf8Output
        {
            get { return GetAttributeValue(cUtf8Output); }
            set { SetAttributeValue(cUtf8Output, value); }
        }

        [Category("Input Parameters")]
        public string Verbosity
        {
            get { return GetAttributeValue(cVerbosity); }
            set { SetAttributeValue(cVerbosity, value); }
        }

        [Category("Input Parameters")]
        public string WarningsAsErrors
        {
            get { return GetAttributeValue(cWarningsAsErrors); }
            set { SetAttributeValue(cWarningsAsErrors, value); }
        }

        [Category("Input Parameters")]
        public string WarningsNotAsErrors
        {
            get { return GetAttributeValue(cWarningsNotAsErrors); }
            set { SetAttributeValue(cWarningsNotAsErrors, value); }
        }

        /// <summary>
        /// Win32Icon has no file picker, unlike KeyFile, so the path must be typed in.
        /// </summary>
        [Category("Input Parameters")]
        public string Win32Icon
        {
            get { return GetAttributeValue(cWin32Icon); }
            set { SetAttributeValue(cWin32Icon, value); }
        }

        [Category("Input Parameters")]
        public string Win32Resources
        {
            get { return GetAttributeValue(cWin32Resources); }
            set { SetAttributeValue(cWin32Resources, value); }
        }

        //-------------------------------------------------------------
        public Vbc35Element(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }
        //-------------------------------------------------------------
        public override Hashtable GetOutputParameters()
        {
            // Keys name this task's outputs, in this case ExitCode and OutputAssembly; the two
            // property names above must match these constants for the lookup to line up.
            Hashtable table = new Hashtable();
            table.Add(cExitCode, false);
            table.Add(cOutputAssembly, false);
            return table;
        }
    }
}
