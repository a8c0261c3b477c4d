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
  [Associate(RuntimeVersion.Framework45, associatedElementNames:new string[] {"CPPClean", "Microsoft.Build.CPPTasks.CPPClean"})]
  public class CPPCleanElement : TaskElement
  {
    #region Constants
    // Each constant is the exact XML attribute name written on the task element, so it must match
    // the task parameter name character for character. Renaming a constant changes what is read
    // from and saved to the project file.
    private const string cFoldersToClean = "FoldersToClean";
    private const string cFilesExcludedFromClean = "FilesExcludedFromClean";
    private const string cDoDelete = "DoDelete";
    private const string cFilePatternsToDeleteOnClean = "FilePatternsToDeleteOnClean";
    private const string cDeletedFiles = "DeletedFiles";
    #endregion

    #region Properties

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Required]
    public string FoldersToClean
    {
      // The value is returned as stored, so text such as a property reference or item list reaches
      // the editor unchanged.
      get
      {
        return GetAttributeValue(cFoldersToClean);
      }

      // The value is stored as the raw attribute string. Nothing here validates or splits it.
      set
      {
        SetAttributeValue(cFoldersToClean, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
    [Category("Input Parameters")]
    public string FilesExcludedFromClean
    {
      // This is a single attribute string even though the editor picks several files. The
      // multi-file editor is responsible for joining them.
      get
      {
        return GetAttributeValue(cFilesExcludedFromClean);
      }

      set
      {
        SetAttributeValue(cFilesExcludedFromClean, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
    public string DoDelete
    {
      // The boolean converter offers a yes/no dropdown, but the value is still kept as a string,
      // so hand-typed text is kept as well.
      get
      {
        return GetAttributeValue(cDoDelete);
      }

      set
      {
        SetAttributeValue(cDoDelete, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Required]
    public string FilePatternsToDeleteOnClean
    {
      get
      {
        return GetAttributeValue(cFilePatternsToDeleteOnClean);
      }

      set
      {
        SetAttributeValue(cFilePatternsToDeleteOnClean, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Output]
    public string DeletedFiles
    {
      // This is marked [Output] so the grid shows it as a task result. It is still read through
      // the same attribute name as the inputs.
      get
      {
        return GetAttributeValue(cDeletedFiles);
      }

      set
      {
        SetAttributeValue(cDeletedFiles, value);
      }
    }

    #endregion



    /// <summary>
    /// Default constructor.
    /// </summary>
    public CPPCleanElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }



    /// <summary>
    /// Returns a list of output parameters.
    /// <para>Tasks and project DOM cannot know what kind of data each output parameter expresses.</para>
    /// <para>The value is true if the output parameter should be treated as a property or false
    /// if it needs to be treated as an item.</para>
    /// </summary>
    public override Hashtable GetOutputParameters()
    {
      // The key must be the same constant used by the property, or the output is not recognised.
      // The value false means it is treated as an item, not a property.
      return new Hashtable()
      {
        {cDeletedFiles,    false},
      };
    }
  }
}
