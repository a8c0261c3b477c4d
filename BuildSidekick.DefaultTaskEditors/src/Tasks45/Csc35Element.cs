/*
 * Exposes the parameters of a Csc task step as string properties for a property grid. Each getter
 * passes one attribute-name constant to the base class's GetAttributeValue, and each setter passes
 * the same constant and the new text to SetAttributeValue, so the node is the only state and
 * nothing is cached between calls. Four getters (DebugType, ErrorReport, Platform, TargetType)
 * replace an empty result with an enum member name for display only. ExitCode has no setter.
 * GetOutputParameters reports the two output names, ExitCode and OutputAssembly, by the same
 * constants the properties use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using System.ComponentModel;
using Microsoft.Build.Framework;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
  /// <summary>
  /// Property-grid editor for a Csc task step. Every property is a string read from and written
  /// back to the attribute of the same name on the step's XML node, so values such as
  /// "$(Configuration)" or "true" pass through unparsed.
  /// </summary>
  [Help("d8c19b36-f5ca-484b-afa6-8ff3b90e103a")]
  [Associate(RuntimeVersion.Framework45, "Csc", "Microsoft.Build.Tasks.Csc")]
  public class Csc35Element : TaskElement
  {
    /// <summary>
    /// Each constant is the exact XML attribute name; renaming one changes which attribute is read
    /// and written, so existing project files would no longer show their values.
    /// </summary>
    private const string cAdditionalLibPathsAttribute = "AdditionalLibPaths";
    /// <summary>
    /// Several of these names (Timeout, ToolPath, ToolExe, StandardOutputImportance,
    /// StandardErrorImportance, LogStandardErrorAsError) match the attribute names XSDElement
    /// declares, so both editors read and write identically named attributes, each on its own task
    /// node.
    /// </summary>
    private const string cAddModulesAttribute = "AddModules";
    private const string cAllowUnsafeBlocksAttribute = "AllowUnsafeBlocks";
    private const string cBaseAddressAttribute = "BaseAddress";
    private const string cCheckForOverflowUnderflowAttribute = "CheckForOverflowUnderflow";
    private const string cCodePageAttribute = "CodePage";
    /// <summary>
    /// The DebugType getter is the only reader of this name that substitutes a default, so changing
    /// it alters both the stored attribute and the one that is tested for emptiness.
    /// </summary>
    private const string cDebugTypeAttribute = "DebugType";
    private const string cDefineConstantsAttribute = "DefineConstants";
    private const string cDelaySignAttribute = "DelaySign";
    private const string cDisabledWarningsAttribute = "DisabledWarnings";
    private const string cDocumentationFileAttribute = "DocumentationFile";
    private const string cEmitDebugInformationAttribute = "EmitDebugInformation";
    /// <summary>
    /// Read by the ErrorReport getter, which tests the result for emptiness before falling back to
    /// a display default.
    /// </summary>
    private const string cErrorReportAttribute = "ErrorReport";
    /// <summary>
    /// Used twice: by the read-only ExitCode property and as a key in GetOutputParameters, so both
    /// places stay in step only while they share this one constant.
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
    /// Shared by the OutputAssembly property and GetOutputParameters; the output list and the
    /// [Output] property agree because both use this constant.
    /// </summary>
    private const string cOutputAssemblyAttribute = "OutputAssembly";
    private const string cPdbFileAttribute = "PdbFile";
    /// <summary>
    /// The Platform getter reads this name and shows a default when the result is null or empty.
    /// </summary>
    private const string cPlatformAttribute = "Platform";
    private const string cReferencesAttribute = "References";
    private const string cResourcesAttribute = "Resources";
    private const string cResponseFilesAttribute = "ResponseFiles";
    private const string cSourcesAttribute = "Sources";
    /// <summary>
    /// The TargetType getter reads this name and shows a default when the result is null or empty.
    /// </summary>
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
    /// Its property below has no type converter, so unlike Prefer32Bit the grid shows a plain text
    /// box for this value.
    /// </summary>
    private const string cNoWin32ManifestAttribute = "NoWin32Manifest";
    private const string cToolExeAttribute = "ToolExe";
    private const string cWin32ManifestAttribute = "Win32Manifest";
    private const string cPrefer32BitAttribute = "Prefer32Bit";
    private const string cStandardOutputImportanceAttribute = "StandardOutputImportance";
    private const string cStandardErrorImportanceAttribute = "StandardErrorImportance";
    private const string cLogStandardErrorAsErrorAttribute = "LogStandardErrorAsError";
    private const string cErrorEndLocationAttribute = "ErrorEndLocation";
    private const string cPreferredUILangAttribute = "PreferredUILang";
    private const string cHighEntropyVAAttribute = "HighEntropyVA";
    private const string cSubsystemVersionAttribute = "SubsystemVersion";
    /// <summary>
    /// Unlike the constants above, these names lack the "Attribute" suffix but serve the same
    /// purpose.
    /// </summary>
    private const string cApplicationConfiguration = "ApplicationConfiguration";
    /// <summary>
    /// These four back the first four properties of the class; they are used nowhere else in this
    /// file.
    /// </summary>
    private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
    private const string cUseCommandProcessor = "UseCommandProcessor";
    private const string cEchoOff = "EchoOff";
    private const string cEnvironmentVariables = "EnvironmentVariables";

    /// <summary>
    /// Shown as plain text with no file picker, so a configuration file path must be typed in.
    /// </summary>
    [Category("Input Parameters")]
    public string ApplicationConfiguration
    {
      // Returns whatever GetAttributeValue yields, with no default substitution, so an absent
      // attribute shows as that raw result.
      get { return GetAttributeValue(cApplicationConfiguration); }
      set { SetAttributeValue(cApplicationConfiguration, value); }
    }

    /// <summary>
    /// The boolean converter gives the grid a value picker, yet the stored value stays a string, so
    /// a property reference can still be typed in.
    /// </summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string YieldDuringToolExecution
    {
      // No fallback here: an empty attribute is displayed as empty, not as false.
      get { return GetAttributeValue(cYieldDuringToolExecution); }
      // The text from the grid is written unchanged, so "true" and a property reference are stored
      // alike.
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

    [Category("Input Parameters")]
    public string EnvironmentVariables
    {
      get { return GetAttributeValue(cEnvironmentVariables); }
      set { SetAttributeValue(cEnvironmentVariables, value); }
    }

    /// <summary>
    /// Stored verbatim; no check limits it to true or false.
    /// </summary>
    [Category("Input Parameters")]
    public string NoWin32Manifest
    {
      get { return GetAttributeValue(cNoWin32ManifestAttribute); }
      set { SetAttributeValue(cNoWin32ManifestAttribute, value); }
    }

    [Category("Input Parameters")]
    public string ToolExe
    {
      get { return GetAttributeValue(cToolExeAttribute); }
      set { SetAttributeValue(cToolExeAttribute, value); }
    }

    [Category("Input Parameters")]
    public string Win32Manifest
    {
      get { return GetAttributeValue(cWin32ManifestAttribute); }
      set { SetAttributeValue(cWin32ManifestAttribute, value); }
    }

    /// <summary>
    /// A folder picker, since the value names library directories rather than files.
    /// </summary>
    [Category("Input Parameters")]
    [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string AdditionalLibPaths
    {
      get { return GetAttributeValue(cAdditionalLibPathsAttribute); }
      set { SetAttributeValue(cAdditionalLibPathsAttribute, value); }
    }

    /// <summary>
    /// Uses the multi-file picker because several modules may be listed.
    /// </summary>
    [Category("Input Parameters")]
    [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string AddModules
    {
      get { return GetAttributeValue(cAddModulesAttribute); }
      set { SetAttributeValue(cAddModulesAttribute, value); }
    }

    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string AllowUnsafeBlocks
    {
      get { return GetAttributeValue(cAllowUnsafeBlocksAttribute); }
      set { SetAttributeValue(cAllowUnsafeBlocksAttribute, value); }
    }

    /// <summary>
    /// Kept as typed text; a value such as "$(BaseAddress)" is written without being parsed as a
    /// number.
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
    /// Plain text; nothing here checks that the value is numeric.
    /// </summary>
    [Category("Input Parameters")]
    public string CodePage
    {
      get { return GetAttributeValue(cCodePageAttribute); }
      set { SetAttributeValue(cCodePageAttribute, value); }
    }

    /// <summary>
    /// When the attribute is absent or empty, the getter reports "full" but writes nothing, so the
    /// XML stays unchanged until the user sets a value.
    /// </summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickDebugTypeConverter))]
    public string DebugType
    {
      // The getter is the only place the default appears; the setter never writes it.
      get
      {
        // The raw attribute text is read on every get, so an outside change to the node shows up
        // at the next refresh.
        string lTemp = GetAttributeValue(cDebugTypeAttribute);
        // The display default comes from the DebugType enum's member name, so renaming that member
        // changes the text shown here.
        if (String.IsNullOrEmpty(lTemp)) return BuildSidekick.DefaultTaskEditors.DebugType.full.ToString();
        // Any non-empty text is returned unchanged, including whitespace: " " is not null or
        // empty, so it is shown as " " rather than the default. With DebugType="pdbonly" on the
        // node, "pdbonly" comes back.
        return lTemp;
      }
      // Once a value is written, the getter returns it instead of the default, since the attribute
      // is no longer empty.
      set { SetAttributeValue(cDebugTypeAttribute, value); }
    }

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
    /// A single-file picker, because the parameter names one output file.
    /// </summary>
    [Category("Input Parameters")]
    [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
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
    /// An absent or empty attribute displays as "none", the ErrorReportType member name, without
    /// being written back.
    /// </summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickErrorReportTypeConverter))]
    public string ErrorReport
    {
      // Works the same way as the DebugType getter, with a different enum and default.
      get
      {
        // Read fresh on each get; nothing is cached between calls.
        string lTemp = GetAttributeValue(cErrorReportAttribute);
        // Only null or "" triggers the default; ErrorReport="prompt" is returned as "prompt".
        if (String.IsNullOrEmpty(lTemp)) return ErrorReportType.none.ToString();
        return lTemp;
      }
      // The setter does not compare against the displayed default, so choosing "none" in the grid
      // writes "none" into the XML.
      set { SetAttributeValue(cErrorReportAttribute, value); }
    }

    /// <summary>
    /// Declared as an output and read-only: there is no setter, so the grid cannot edit it, and it
    /// only reflects whatever the attribute already holds.
    /// </summary>
    [Category("Input Parameters")]
    [ReadOnly(true)]
    [Output]
    public string ExitCode
    {
      // Returns the attribute text as stored; nothing in this class writes it.
      get { return GetAttributeValue(cExitCodeAttribute); }
    }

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

    [Category("Input Parameters")]
    public string KeyContainer
    {
      get { return GetAttributeValue(cKeyContainerAttribute); }
      set { SetAttributeValue(cKeyContainerAttribute, value); }
    }

    /// <summary>
    /// A single-file picker, since one key file is named.
    /// </summary>
    [Category("Input Parameters")]
    [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string KeyFile
    {
      get { return GetAttributeValue(cKeyFileAttribute); }
      set { SetAttributeValue(cKeyFileAttribute, value); }
    }

    [Category("Input Parameters")]
    public string LangVersion
    {
      get { return GetAttributeValue(cLangVersionAttribute); }
      set { SetAttributeValue(cLangVersionAttribute, value); }
    }

    [Category("Input Parameters")]
    [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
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
    /// Marked as an output but still editable, because the assembly path is also an input to the
    /// compile step.
    /// </summary>
    [Category("Input Parameters")]
    [Output]
    public string OutputAssembly
    {
      // Unlike ExitCode, this output has a setter, so the grid can edit it like any input.
      get { return GetAttributeValue(cOutputAssemblyAttribute); }
      // Changing this text also changes what GetOutputParameters refers to, because both use the
      // same attribute name.
      set { SetAttributeValue(cOutputAssemblyAttribute, value); }
    }

    /// <summary>
    /// A single-file picker for the one symbol file path.
    /// </summary>
    [Category("Input Parameters")]
    [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string PdbFile
    {
      get { return GetAttributeValue(cPdbFileAttribute); }
      set { SetAttributeValue(cPdbFileAttribute, value); }
    }

    /// <summary>
    /// An absent or empty attribute displays as "AnyCPU", taken from the PlatformType enum, and the
    /// XML is left untouched.
    /// </summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
    public string Platform
    {
      // Follows the same pattern as DebugType and ErrorReport: the display default is never
      // written.
      get
      {
        // The attribute is read on each call.
        string lTemp = GetAttributeValue(cPlatformAttribute);
        // For Platform="x86" the getter returns "x86"; for a missing attribute or Platform="" it
        // returns the enum name AnyCPU.
        if (String.IsNullOrEmpty(lTemp)) return PlatformType.AnyCPU.ToString();
        return lTemp;
      }
      // Writes the chosen text directly; after that the default no longer appears.
      set { SetAttributeValue(cPlatformAttribute, value); }
    }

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

    /// <summary>
    /// The multi-file picker allows several response files.
    /// </summary>
    [Category("Input Parameters")]
    [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string ResponseFiles
    {
      get { return GetAttributeValue(cResponseFilesAttribute); }
      set { SetAttributeValue(cResponseFilesAttribute, value); }
    }

    /// <summary>
    /// Not marked [Required], unlike Sources in XSDElement, so the grid does not flag an empty
    /// value here.
    /// </summary>
    [Category("Input Parameters")]
    [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string Sources
    {
      get { return GetAttributeValue(cSourcesAttribute); }
      set { SetAttributeValue(cSourcesAttribute, value); }
    }

    /// <summary>
    /// An absent or empty attribute displays as "library", taken from the TargetType enum; the XML
    /// only gains the attribute once the user sets it.
    /// </summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickTargetTypeConverter))]
    public string TargetType
    {
      // The fourth and last getter in this class with a display default.
      get
      {
        // Fetched fresh each time.
        string lTemp = GetAttributeValue(cTargetTypeAttribute);
        // TargetType="exe" is returned as "exe"; an absent or empty attribute shows as library.
        if (String.IsNullOrEmpty(lTemp)) return BuildSidekick.DefaultTaskEditors.TargetType.library.ToString();
        return lTemp;
      }
      // Writing any value, even "library", puts the attribute into the XML.
      set { SetAttributeValue(cTargetTypeAttribute, value); }
    }

    [Category("Input Parameters")]
    public string Timeout
    {
      get { return GetAttributeValue(cTimeoutAttribute); }
      set { SetAttributeValue(cTimeoutAttribute, value); }
    }

    /// <summary>
    /// A folder picker, because the value names a directory holding the compiler.
    /// </summary>
    [Category("Input Parameters")]
    [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string ToolPath
    {
      get { return GetAttributeValue(cToolPathAttribute); }
      set { SetAttributeValue(cToolPathAttribute, value); }
    }

    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string TreatWarningsAsErrors
    {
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
    /// Free text with no converter, so any level string is accepted as typed.
    /// </summary>
    [Category("Input Parameters")]
    public string WarningLevel
    {
      get { return GetAttributeValue(cWarningLevelAttribute); }
      set { SetAttributeValue(cWarningLevelAttribute, value); }
    }

    /// <summary>
    /// Holds a list of warning identifiers as one unparsed string.
    /// </summary>
    [Category("Input Parameters")]
    public string WarningsAsErrors
    {
      get { return GetAttributeValue(cWarningsAsErrorsAttribute); }
      set { SetAttributeValue(cWarningsAsErrorsAttribute, value); }
    }

    /// <summary>
    /// Also a single unparsed string, kept apart from WarningsAsErrors in its own attribute.
    /// </summary>
    [Category("Input Parameters")]
    public string WarningsNotAsErrors
    {
      get { return GetAttributeValue(cWarningsNotAsErrorsAttribute); }
      set { SetAttributeValue(cWarningsNotAsErrorsAttribute, value); }
    }

    [Category("Input Parameters")]
    public string Win32Icon
    {
      get { return GetAttributeValue(cWin32IconAttribute); }
      set { SetAttributeValue(cWin32IconAttribute, value); }
    }

    [Category("Input Parameters")]
    public string Win32Resource
    {
      get { return GetAttributeValue(cWin32ResourceAttribute); }
      set { SetAttributeValue(cWin32ResourceAttribute, value); }
    }

    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string Prefer32Bit
    {
      get { return GetAttributeValue(cPrefer32BitAttribute); }
      set { SetAttributeValue(cPrefer32BitAttribute, value); }
    }

    /// <summary>
    /// Plain text; no converter limits the importance values offered.
    /// </summary>
    [Category("Input Parameters")]
    public string StandardOutputImportance
    {
      get { return GetAttributeValue(cStandardOutputImportanceAttribute); }
      set { SetAttributeValue(cStandardOutputImportanceAttribute, value); }
    }

    [Category("Input Parameters")]
    public string StandardErrorImportance
    {
      get { return GetAttributeValue(cStandardErrorImportanceAttribute); }
      set { SetAttributeValue(cStandardErrorImportanceAttribute, value); }
    }

    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string LogStandardErrorAsError
    {
      get { return GetAttributeValue(cLogStandardErrorAsErrorAttribute); }
      set { SetAttributeValue(cLogStandardErrorAsErrorAttribute, value); }
    }

    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string ErrorEndLocation
    {
      get { return GetAttributeValue(cErrorEndLocationAttribute); }
      set { SetAttributeValue(cErrorEndLocationAttribute, value); }
    }

    [Category("Input Parameters")]
    public string PreferredUILang
    {
      get { return GetAttributeValue(cPreferredUILangAttribute); }
      set { SetAttributeValue(cPreferredUILangAttribute, value); }
    }

    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string HighEntropyVA
    {
      get { return GetAttributeValue(cHighEntropyVAAttribute); }
      set { SetAttributeValue(cHighEntropyVAAttribute, value); }
    }

    [Category("Input Parameters")]
    public string SubsystemVersion
    {
      get { return GetAttributeValue(cSubsystemVersionAttribute); }
      set { SetAttributeValue(cSubsystemVersionAttribute, value); }
    }

    /// <summary>
    /// All state lives in the XML node handed to the base class; this type keeps no fields of its
    /// own.
    /// </summary>
    public Csc35Element(BaseElement parent, XmlNode node, List<XmlComment> comments)
      : base(parent, node, comments)
    {
    }

    /// <summary>
    /// Lists the parameters this step can publish as outputs: ExitCode and OutputAssembly, matching
    /// the properties marked with the Output attribute. Each key must match an attribute constant
    /// exactly. A new table is built on every call, so callers may change it freely.
    /// </summary>
    public override Hashtable GetOutputParameters()
    {
      // A fresh table per call, so a caller changing it cannot affect later calls.
      Hashtable lReturn = new Hashtable();

      // Hashtable.Add throws on a duplicate key, so each output name may be listed only once.
      lReturn.Add(cExitCodeAttribute, false);
      // Each value is false, as with the first entry; adding a third output needs another Add here
      // and a matching [Output] property above.
      lReturn.Add(cOutputAssemblyAttribute, false);

      // The table holds exactly two entries, keyed by the ExitCode and OutputAssembly attribute
      // names.
      return lReturn;
    }
  }
}
