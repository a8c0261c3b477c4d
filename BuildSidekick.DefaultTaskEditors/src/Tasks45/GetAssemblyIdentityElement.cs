/*
 * Exposes the GetAssemblyIdentity task's attributes to a property grid as string properties, for
 * the Framework45 runtime. Each property reads and writes one attribute through TaskElement by a
 * name constant. Unlike most sibling elements, it does not override GetOutputParameters.
 */
using System.Collections.Generic;
using Microsoft.Build.Framework;
using BuildSidekick.ProjectDOM;
using System.ComponentModel;
using System.Xml;
using BuildSidekick.Editors;
using System.Drawing.Design;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
  [AssociateAttribute(RuntimeVersion.Framework45, "GetAssemblyIdentity", "Microsoft.Build.Tasks.GetAssemblyIdentity")]
  [Help("a977e072-37ad-4941-84a6-32a4483be55d")]
  public class GetAssemblyIdentityElement : TaskElement
  {
    #region Constructor
    /// <summary>
    /// Hands the parent, XML node and comment list straight to TaskElement and sets up no state of
    /// its own.
    /// </summary>
    public GetAssemblyIdentityElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
      : base(parent, node, comments)
    {
    }
    #endregion
    #region Input parameters
    private const string cAssembliesAttribute = "Assemblies";
    /// <summary>
    /// Assemblies is marked [Output] but grouped under Input Parameters, so the grid shows it among
    /// the inputs.
    /// </summary>
    [Category("Input Parameters")]
    [Output]
    public string Assemblies
    {
      get
      {
        return GetAttributeValue(cAssembliesAttribute);
      }
      set
      {
        SetAttributeValue(cAssembliesAttribute, value);
      }
    }
    private const string cAssemblyFilesAttribute = "AssemblyFiles";
    /// <summary>
    /// AssemblyFiles is the one required attribute here, and FilesSelectionEditor provides its
    /// multi-file picker.
    /// </summary>
    [Category("Input Parameters")]
    [Required]
    [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
    public string AssemblyFiles
    {
      get
      {
        return GetAttributeValue(cAssemblyFilesAttribute);
      }
      set
      {
        SetAttributeValue(cAssemblyFilesAttribute, value);
      }
    }
    #endregion
  }
}
