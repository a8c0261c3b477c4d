/*
 * Represents the LC task for the Framework45 runtime as string properties, one per attribute, each
 * delegating to TaskElement's GetAttributeValue and SetAttributeValue under a private name
 * constant. Paths and file lists get folder, single-file or multi-file pickers, and flag-like
 * attributes get BuildSidekickBooleanConverter, but every value is kept as text.
 * GetOutputParameters reports only ExitCode and OutputLicense. ExitCode has no setter, while
 * OutputLicense can also be set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using BuildSidekick.Editors;
using System.Xml;
using System.Drawing.Design;
using BuildSidekick.DefaultTaskEditors.Editors;
using System.Collections;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
  [AssociateAttribute(RuntimeVersion.Framework45,
    "LC",
    "Microsoft.Build.Tasks.LC")]
  [Help("d5a53472-6f2a-42b8-a6db-593ca99c9790")]
  public class LCElement : TaskElement
  {
    #region Constructor
    /// <summary>
    /// Passes everything to TaskElement; the element holds no state besides its name constants.
    /// </summary>
    public LCElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
      : base(parent, node, comments)
    {
    }
    #endregion
    #region Input parameters
    /// <summary>
    /// ExitCode has only a getter plus [ReadOnly(true)], so neither code nor the grid can set it
    /// through this class. It shows whatever GetAttributeValue returns for ExitCode.
    /// </summary>
    private const string cExitCode = "ExitCode";
    [Category("Input Parameters")]
    [ReadOnly(true)]
    [Output]
    public string ExitCode
    {
      get
      {
        return GetAttributeValue(cExitCode);
      }
    }

    /// <summary>
    /// LicenseTarget is [Required] and takes a single file through FileSelectionEditor, unlike
    /// Sources, which takes several.
    /// </summary>
    private const string cLicenseTarget = "LicenseTarget";
    [Category("Input Parameters")]
    [Required]
    [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
    public string LicenseTarget
    {
      get
      {
        return GetAttributeValue(cLicenseTarget);
      }
      set
      {
        SetAttributeValue(cLicenseTarget, value);
      }
    }

    /// <summary>
    /// NoLogo stays a string; the converter affects only the grid's editing, and the stored
    /// attribute is the resulting text.
    /// </summary>
    private const string cNoLogo = "NoLogo";
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))] 
    public string NoLogo
    {
      get
      {
        return GetAttributeValue(cNoLogo);
      }
      set
      {
        SetAttributeValue(cNoLogo, value);
      }
    }

    /// <summary>
    /// OutputDirectory is chosen with a folder picker.
    /// </summary>
    private const string cOutputDirectory = "OutputDirectory";
    [Category("Input Parameters")]
    [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
    public string OutputDirectory
    {
      get
      {
        return GetAttributeValue(cOutputDirectory);
      }
      set
      {
        SetAttributeValue(cOutputDirectory, value);
      }
    }

    /// <summary>
    /// OutputLicense is settable and also [Output], and its constant is one of the two keys
    /// returned by GetOutputParameters.
    /// </summary>
    private const string cOutputLicense = "OutputLicense";
    [Category("Input Parameters")]
    [Output]
    public string OutputLicense
    {
      get
      {
        return GetAttributeValue(cOutputLicense);
      }
      set
      {
        SetAttributeValue(cOutputLicense, value);
      }
    }

    /// <summary>
    /// ReferencedAssemblies accepts several files through FilesSelectionEditor and is optional.
    /// </summary>
    private const string cReferencedAssemblies = "ReferencedAssemblies";
    [Category("Input Parameters")]
    [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
    public string ReferencedAssemblies
    {
      get
      {
        return GetAttributeValue(cReferencedAssemblies);
      }
      set
      {
        SetAttributeValue(cReferencedAssemblies, value);
      }
    }

    /// <summary>
    /// Sources is the second [Required] attribute besides LicenseTarget.
    /// </summary>
    private const string cSources = "Sources";
    [Category("Input Parameters")]
    [Required]
    [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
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
    /// Timeout has no converter or editor, so the grid edits it as free text and this class applies
    /// no numeric check.
    /// </summary>
    private const string cTimeout = "Timeout";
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
    /// ToolPath takes a folder picker, while ToolExe below takes a file picker.
    /// </summary>
    private const string cToolPath = "ToolPath";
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

    private const string cToolExeAttribute = "ToolExe";
    [Category("Input Parameters")]
    [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
    public string ToolExe
    {
      get
      {
        return GetAttributeValue(cToolExeAttribute);
      }
      set
      {
        SetAttributeValue(cToolExeAttribute, value);
      }
    }

    /// <summary>
    /// StandardOutputImportance and StandardErrorImportance are plain text, with no importance
    /// converter, unlike MessageElement's Importance.
    /// </summary>
    private const string cStandardOutputImportanceAttribute = "StandardOutputImportance";
    [Category("Input Parameters")]
    public string StandardOutputImportance
    {
      get
      {
        return GetAttributeValue(cStandardOutputImportanceAttribute);
      }
      set
      {
        SetAttributeValue(cStandardOutputImportanceAttribute, value);
      }
    }

    private const string cStandardErrorImportanceAttribute = "StandardErrorImportance";
    [Category("Input Parameters")]
    public string StandardErrorImportance
    {
      get
      {
        return GetAttributeValue(cStandardErrorImportanceAttribute);
      }
      set
      {
        SetAttributeValue(cStandardErrorImportanceAttribute, value);
      }
    }

    /// <summary>
    /// LogStandardErrorAsError uses the same boolean converter as the other flag attributes.
    /// </summary>
    private const string cLogStandardErrorAsErrorAttribute = "LogStandardErrorAsError";
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string LogStandardErrorAsError
    {
      get
      {
        return GetAttributeValue(cLogStandardErrorAsErrorAttribute);
      }
      set
      {
        SetAttributeValue(cLogStandardErrorAsErrorAttribute, value);
      }
    }

    /// <summary>
    /// SdkToolsPath is picked as a folder, like ToolPath.
    /// </summary>
    private const string cSdkToolsPath = "SdkToolsPath";
    [Category("Input Parameters")]
    [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
    public string SdkToolsPath
    {
      get
      {
        return GetAttributeValue(cSdkToolsPath);
      }
      set
      {
        SetAttributeValue(cSdkToolsPath, value);
      }
    }

    /// <summary>
    /// YieldDuringToolExecution, UseCommandProcessor and EchoOff below are all flag-style string
    /// properties with the boolean converter.
    /// </summary>
    private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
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

    private const string cUseCommandProcessor = "UseCommandProcessor";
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

    private const string cEchoOff = "EchoOff";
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

    /// <summary>
    /// EnvironmentVariables is held as one string attribute; this class does not parse or split it.
    /// </summary>
    private const string cEnvironmentVariables = "EnvironmentVariables";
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
    #endregion
    #region Output parameters
    /// <summary>
    /// Builds a new table with ExitCode and OutputLicense mapped to false. No other property of
    /// this class is listed as an output.
    /// </summary>
    public override Hashtable GetOutputParameters()
    {
      Hashtable result= new Hashtable();
      result.Add(cExitCode, false);
      result.Add(cOutputLicense, false);
      return result;
    }
    #endregion

  }
}
