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
  [Associate(RuntimeVersion.Framework45, associatedElementNames:new string[] {"GetOutputFileName", "Microsoft.Build.CPPTasks.GetOutputFileName"})]
  public class GetOutputFileNameElement : TaskElement
  {
    #region Constants
    // These are attribute names matched exactly to the task parameters. The output name is also
    // the key in the output table.
    private const string cSourceFile = "SourceFile";
    private const string cOutputPath = "OutputPath";
    private const string cOutputExtension = "OutputExtension";
    private const string cOutputFile = "OutputFile";
    #endregion

    #region Properties

    /// <summary>Auto-generated property.</summary>
    [Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor))]
    [Category("Input Parameters")]
    [Required]
    public string SourceFile
    {
      // This is required and uses the single-file picker. The grid flags it when empty, but the
      // getter still returns the stored value.
      get
      {
        return GetAttributeValue(cSourceFile);
      }

      set
      {
        SetAttributeValue(cSourceFile, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor))]
    [Category("Input Parameters")]
    public string OutputPath
    {
      // This is optional and uses a folder picker. The stored string may be a path or a property
      // reference.
      get
      {
        return GetAttributeValue(cOutputPath);
      }

      set
      {
        SetAttributeValue(cOutputPath, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Required]
    public string OutputExtension
    {
      // This is required but has no picker. The extension text is stored exactly as typed, with or
      // without a leading dot.
      get
      {
        return GetAttributeValue(cOutputExtension);
      }

      set
      {
        SetAttributeValue(cOutputExtension, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Output]
    public string OutputFile
    {
      // This is shown as [Output] and read from its own attribute name. The output table gives it
      // to consumers as an item.
      get
      {
        return GetAttributeValue(cOutputFile);
      }

      set
      {
        SetAttributeValue(cOutputFile, value);
      }
    }

    #endregion



    /// <summary>
    /// Default constructor.
    /// </summary>
    public GetOutputFileNameElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }



    /// <summary>
    /// Returns a list of output parameters.
    /// <para>Tasks and project DOM cannot know what kind of data each output parameter expresses.</para>
    /// <para>The value is true if the output parameter should be treated as a property or false
    /// if it needs to be treated as an item.</para>
    /// </summary>
    public override Hashtable GetOutputParameters()
    {
      // The key must match the output constant. The value false means the result is captured as an
      // item, not a property.
      return new Hashtable()
      {
        {cOutputFile,    false},
      };
    }
  }
}
