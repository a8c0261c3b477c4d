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
  [Associate(RuntimeVersion.Framework45, associatedElementNames:new string[] {"IsAssembly", "Microsoft.Build.CPPTasks.IsAssembly"})]
  public class IsAssemblyElement : TaskElement
  {
    #region Constants
    // These are attribute names that must match the task parameters exactly. The output name is
    // reused as the output table key.
    private const string cAssemblyFiles = "AssemblyFiles";
    private const string cAssemblies = "Assemblies";
    #endregion

    #region Properties

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Required]
    [Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
    public string AssemblyFiles
    {
      // This is required and uses the multi-file editor, which stores all chosen files in this one
      // attribute string.
      get
      {
        return GetAttributeValue(cAssemblyFiles);
      }

      set
      {
        SetAttributeValue(cAssemblyFiles, value);
      }
    }

    /// <summary>Auto-generated property.</summary>
    [Category("Input Parameters")]
    [Output]
    public string Assemblies
    {
      // This is an [Output] value read from its own attribute. It is captured as an item according
      // to the table below.
      get
      {
        return GetAttributeValue(cAssemblies);
      }

      set
      {
        SetAttributeValue(cAssemblies, value);
      }
    }

    #endregion



    /// <summary>
    /// Default constructor.
    /// </summary>
    public IsAssemblyElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }



    /// <summary>
    /// Returns a list of output parameters.
    /// <para>Tasks and project DOM cannot know what kind of data each output parameter expresses.</para>
    /// <para>The value is true if the output parameter should be treated as a property or false
    /// if it needs to be treated as an item.</para>
    /// </summary>
    public override Hashtable GetOutputParameters()
    {
      // There is a single output, treated as an item (false). Its key must be the same constant
      // the property uses.
      return new Hashtable()
      {
        {cAssemblies,    false},
      };
    }
  }
}
