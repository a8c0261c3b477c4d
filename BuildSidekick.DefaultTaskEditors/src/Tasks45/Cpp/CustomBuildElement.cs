/*
 * Exposes the parameters of the CustomBuild task, named in the Associate attribute, as string
 * properties that a property grid can edit for a task element in the project DOM. Every property
 * reads and writes through the inherited GetAttributeValue and SetAttributeValue, keyed by one of
 * the private name constants, so each constant's text is the attribute name in the project XML.
 * Attributes on each property choose the grid category, a file or folder picker, or a boolean
 * converter, or mark the parameter as Required or Output. GetOutputParameters reports three names
 * as item-valued outputs, and the constructor only passes the parent, XML node and comments on to
 * TaskElement.
 */
using System.Xml;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using BuildSidekick;
using BuildSidekick.ProjectDOM;

using Microsoft.Build;
using Microsoft.Build.Framework;

using FileSelectionEditor = BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor;
using FolderSelectionEditor = BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor;

namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
  /// <summary>
  /// This class was auto-generated.
  /// <para>Associated with Tasks version 4.5.1.0</para>
  /// </summary>
  [Associate(RuntimeVersion.Framework45, associatedElementNames:new string[] {"CustomBuild", "Microsoft.Build.CPPTasks.CustomBuild"})]
  public class CustomBuildElement : TaskElement
  {
    #region Constants
    // Each constant's value is the exact attribute name handed to the base accessors. Changing the
    // text changes which XML attribute a property reads and writes. Renaming only the identifier
    // changes nothing in the XML.
    private const string cTrackerLogDirectory = "TrackerLogDirectory";
    private const string cSources = "Sources";
    private const string cBuildSuffix = "BuildSuffix";
    // SkippedExecution is both a property marked Output and a key in the table returned by
    // GetOutputParameters, so the two must use the same constant.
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
    // ExitCode has no property in this class. The constant is used only as a key in the output
    // table built by GetOutputParameters.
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
    #endregion

    #region Properties

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor))]
    public string TrackerLogDirectory
    {
      // Returns whatever the base accessor yields for the TrackerLogDirectory attribute. Every
      // getter below repeats this pattern with its own constant.
      get
      {
        return GetAttributeValue(cTrackerLogDirectory);
      }

      set
      {
        // Uses the same key as the getter, so both halves of the property stay paired on one
        // attribute name.
        SetAttributeValue(cTrackerLogDirectory, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Required]
    public string Sources
    {
      get
      {
        // Sources is the only property in this class marked Required.
        return GetAttributeValue(cSources);
      }

      set
      {
        SetAttributeValue(cSources, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    public string BuildSuffix
    {
      get
      {
        return GetAttributeValue(cBuildSuffix);
      }

      set
      {
        SetAttributeValue(cBuildSuffix, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
    [Output]
    public string SkippedExecution
    {
      get
      {
        // Although it is marked Output and has a boolean converter, the value stays a string. Like
        // every property here, it sits under the Input Parameters category.
        return GetAttributeValue(cSkippedExecution);
      }

      set
      {
        SetAttributeValue(cSkippedExecution, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
    [Category("Input Parameters")]
    public string TLogReadFiles
    {
      get
      {
        // TLogReadFiles, TLogWriteFiles and TrackedInputFilesToIgnore use the multi-file
        // FilesSelectionEditor from BuildSidekick.Editors. TLogCommandFile and ToolExe use the
        // single-file FileSelectionEditor instead.
        return GetAttributeValue(cTLogReadFiles);
      }

      set
      {
        SetAttributeValue(cTLogReadFiles, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor))]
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
    public string TrackFileAccess
    {
      get
      {
        // Boolean-like parameters keep the string type, so the converter only affects how a
        // property grid shows and parses the value. This class returns the attribute text without
        // changing it.
        return GetAttributeValue(cTrackFileAccess);
      }

      set
      {
        SetAttributeValue(cTrackFileAccess, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Output]
    public string SourcesCompiled
    {
      get
      {
        // SourcesCompiled is marked Output and appears in GetOutputParameters with false, so under
        // that method's contract it is treated as an item rather than a property.
        return GetAttributeValue(cSourcesCompiled);
      }

      set
      {
        SetAttributeValue(cSourcesCompiled, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    public string TrackedOutputFilesToIgnore
    {
      get
      {
        // Unlike TrackedInputFilesToIgnore, this property has no Editor attribute, so the grid
        // edits it as plain text.
        return GetAttributeValue(cTrackedOutputFilesToIgnore);
      }

      set
      {
        SetAttributeValue(cTrackedOutputFilesToIgnore, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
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

    /// <summary>Auto-generated property.</summary>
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor))]
    public string TrackerFrameworkPath
    {
      get
      {
        // TrackerFrameworkPath, TrackerSdkPath, TrackerLogDirectory and ToolPath all use the
        // folder picker, named here by its fully qualified FolderSelectionEditor type.
        return GetAttributeValue(cTrackerFrameworkPath);
      }

      set
      {
        SetAttributeValue(cTrackerFrameworkPath, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor))]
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

    /// <summary>Auto-generated property.</summary>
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

    /// <summary>Auto-generated property.</summary>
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

    /// <summary>Auto-generated property.</summary>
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    public string AcceptableNonZeroExitCodes
    {
      get
      {
        // Kept as free text. This class neither parses nor validates the listed codes, so any
        // format is passed on to the attribute.
        return GetAttributeValue(cAcceptableNonZeroExitCodes);
      }

      set
      {
        SetAttributeValue(cAcceptableNonZeroExitCodes, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor))]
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor))]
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

    /// <summary>Auto-generated property.</summary>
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    public string Timeout
    {
      get
      {
        // Timeout is a string like every property here. No numeric range or unit is checked at
        // this layer, so a value such as 5000 reaches GetAttributeValue and SetAttributeValue
        // exactly as written.
        return GetAttributeValue(cTimeout);
      }

      set
      {
        SetAttributeValue(cTimeout, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    public string StandardOutputImportance
    {
      get
      {
        // StandardOutputImportance and StandardErrorImportance are free text. This class enforces
        // no set of allowed importance values.
        return GetAttributeValue(cStandardOutputImportance);
      }

      set
      {
        SetAttributeValue(cStandardOutputImportance, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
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

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
    public string LogStandardErrorAsError
    {
      get
      {
        return GetAttributeValue(cLogStandardErrorAsError);
      }

      set
      {
        // Like every setter in this class, it forwards the value without checking it, so null or
        // empty input reaches SetAttributeValue unchanged.
        SetAttributeValue(cLogStandardErrorAsError, value);
      }
    }

    #endregion



    /// <summary>
    /// Default constructor.
    /// </summary>
    public CustomBuildElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }



    /// <summary>
    /// Returns a list of output parameters.
    /// <para>Tasks and project DOM cannot know what kind of data each output parameter expresses.</para>
    /// <para>The value is true if the output parameter should be treated as a property or false
    /// if it needs to be treated as an item.</para>
    /// </summary>
    public override Hashtable GetOutputParameters()
    {
      // A new Hashtable is built on each call, so callers may modify it without affecting later
      // calls. All three keys map to false, which marks each output as item-valued. A duplicated
      // key here would make the collection initializer's Add throw ArgumentException.
      return new Hashtable()
      {
        {cSkippedExecution,    false},
        {cSourcesCompiled,    false},
        {cExitCode,    false},
      };
    }
  }
}
