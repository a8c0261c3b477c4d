/*
 * Represents the MakeDir task for the Framework45 runtime with one required input, Directories,
 * and one output, DirectoriesCreated, both stored as attributes through TaskElement.
 * GetOutputParameters lists only DirectoriesCreated.
 */
using System.Collections.Generic;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.ComponentModel;
using System.Xml;
using System.Drawing.Design;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using System.Collections;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
  [AssociateAttribute(RuntimeVersion.Framework45,
    "MakeDir",
    "Microsoft.Build.Tasks.MakeDir")]
  [Help("bc951577-1bfb-4100-b1f1-bc8278c45bf7")]
  public class MakeDirElement : TaskElement
  {
    #region Constructor
    /// <summary>
    /// Forwards to TaskElement unchanged.
    /// </summary>
    public MakeDirElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
      : base(parent, node, comments)
    {
    }
    #endregion
    #region Input parameters
    /// <summary>
    /// Directories uses a folder picker but is still stored as one string attribute.
    /// </summary>
    private const string cDirectories = "Directories";
    [Category("Input Parameters")]
    [Description("Set of folders to create")]
    [Required]
    [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
    public string Directories
    {
      get
      {
        return GetAttributeValue(cDirectories);
      }
      set
      {
        SetAttributeValue(cDirectories, value);
      }
    }

    /// <summary>
    /// DirectoriesCreated has only a getter, so it shows whatever GetAttributeValue returns and
    /// cannot be written through this class.
    /// </summary>
    private const string cDirectoriesCreated = "DirectoriesCreated";
    [Category("Input Parameters")]
    [Description("Set of folders successfully created by the task")]
    [Output]
    public string DirectoriesCreated
    {
      get
      {
        return GetAttributeValue(cDirectoriesCreated);
      }
    }
    #endregion
    #region Output parameters
    /// <summary>
    /// Maps DirectoriesCreated to true, while every other output table in these elements uses
    /// false. The meaning of that flag lies with whoever calls GetOutputParameters.
    /// </summary>
    public override Hashtable GetOutputParameters()
    {
      Hashtable result = new Hashtable();
      result.Add(cDirectoriesCreated, true);
      return result;
    }
    #endregion
  }
}
