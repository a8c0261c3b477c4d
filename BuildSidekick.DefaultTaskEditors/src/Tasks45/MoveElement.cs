/*
 * Represents the Move task for the Framework45 runtime as string properties over attributes, each
 * routed through TaskElement by a name constant. The DestinationFiles attribute is exposed twice:
 * DestinationFiles_Output and DestinationFiles read and write the same attribute, so a change made
 * through either appears in both. GetOutputParameters reports DestinationFiles and MovedFiles.
 */
using System.Collections.Generic;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.ComponentModel;
using BuildSidekick.DefaultTaskEditors.Editors;
using System.Xml;
using System.Drawing.Design;
using BuildSidekick.Editors;
using System.Collections;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
  [AssociateAttribute(RuntimeVersion.Framework45,
    "Move",
    "Microsoft.Build.Tasks.Move")]
  public class MoveElement : TaskElement
  {
    #region Constructor
    public MoveElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
      : base(parent, node, comments)
    {
    }
    #endregion
    #region Input parameters
    /// <summary>
    /// SourceFiles is the only [Required] attribute and accepts several files.
    /// </summary>
    private const string cSourceFiles = "SourceFiles";
    [Category("Input Parameters")]
    [Required]
    [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
    public string SourceFiles
    {
      get
      {
        return GetAttributeValue(cSourceFiles);
      }
      set
      {
        SetAttributeValue(cSourceFiles, value);
      }
    }

    private const string cDestinationFolder = "DestinationFolder";
    [Category("Input Parameters")]
    [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
    public string DestinationFolder
    {
      get
      {
        return GetAttributeValue(cDestinationFolder);
      }
      set
      {
        SetAttributeValue(cDestinationFolder, value);
      }
    }

    /// <summary>
    /// OverwriteReadOnlyFiles is a flag-style string with the boolean converter.
    /// </summary>
    private const string cOverwriteReadOnlyFiles = "OverwriteReadOnlyFiles";
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string OverwriteReadOnlyFiles
    {
      get
      {
        return GetAttributeValue(cOverwriteReadOnlyFiles);
      }
      set
      {
        SetAttributeValue(cOverwriteReadOnlyFiles, value);
      }
    }

    /// <summary>
    /// Shown as "DestinationFiles" through DisplayName and marked [Output], this property shares
    /// cDestinationFiles with the input property below. It can use the constant before its
    /// declaration because const fields are in scope across the whole class.
    /// </summary>
    [DisplayName("DestinationFiles")]
    [Output]
    public string DestinationFiles_Output
    {
      get
      {
        return GetAttributeValue(cDestinationFiles);
      }
      set
      {
        SetAttributeValue(cDestinationFiles, value);
      }
    }


    /// <summary>
    /// Both destination properties and the output-table key depend on this one constant, so
    /// renaming it changes all three.
    /// </summary>
    private const string cDestinationFiles = "DestinationFiles";
    [Category("Input Parameters")]
    [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
    public string DestinationFiles
    {
      get
      {
        return GetAttributeValue(cDestinationFiles);
      }
      set
      {
        SetAttributeValue(cDestinationFiles, value);
      }
    }

    /// <summary>
    /// MovedFiles has a setter, but [ReadOnly(true)] stops the grid from editing it; code can still
    /// assign it.
    /// </summary>
    private const string cMovedFiles = "MovedFiles";
    [Category("Input Parameters")]
    [ReadOnly(true)]
    [Output]
    public string MovedFiles
    {
      get
      {
        return GetAttributeValue(cMovedFiles);
      }
      set
      {
        SetAttributeValue(cMovedFiles, value);
      }
    }

    #endregion
    #region Output parameters
    /// <summary>
    /// Builds a new two-key table with both values false. DestinationFiles is added once even
    /// though two properties map to it, so Hashtable.Add sees no duplicate.
    /// </summary>
    public override Hashtable GetOutputParameters()
    {
      Hashtable result = new Hashtable();
      result.Add(cDestinationFiles, false);
      result.Add(cMovedFiles, false);
      return result;
    }
    #endregion
  }
}
