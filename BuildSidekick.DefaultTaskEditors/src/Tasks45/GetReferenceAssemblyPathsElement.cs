/*
 * Describes the GetReferenceAssemblyPaths task for the Framework45 runtime: three plain inputs,
 * one property marked [Output], and two outputs that exist only as keys in GetOutputParameters.
 * The grid therefore has no property for ReferenceAssemblyPaths or
 * FullFrameworkReferenceAssemblyPaths. TargetFrameworkMonikerDisplayName is both a property and an
 * output key. No Help attribute is applied here.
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
  [AssociateAttribute(RuntimeVersion.Framework45, "GetReferenceAssemblyPaths", "Microsoft.Build.Tasks.GetReferenceAssemblyPaths")]
  public class GetReferenceAssemblyPathsElement : TaskElement
  {
    #region Constructor
    public GetReferenceAssemblyPathsElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
      : base(parent, node, comments)
    {
    }
    #endregion
    #region Input parameters
    /// <summary>
    /// Constant names here drop the Attribute suffix used in some sibling classes; each still holds
    /// the attribute name the property reads and writes.
    /// </summary>
    private const string cTargetFrameworkMoniker = "TargetFrameworkMoniker";
    [Category("Input Parameters")]
    public string TargetFrameworkMoniker
    {
      get
      {
        return GetAttributeValue(cTargetFrameworkMoniker);
      }
      set
      {
        SetAttributeValue(cTargetFrameworkMoniker, value);
      }
    }

    private const string cRootPath = "RootPath";
    /// <summary>
    /// RootPath gets a folder picker in the grid, while the property itself just stores whatever
    /// string is set.
    /// </summary>
    [Category("Input Parameters")]
    [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
    public string RootPath
    {
      get
      {
        return GetAttributeValue(cRootPath);
      }
      set
      {
        SetAttributeValue(cRootPath, value);
      }
    }

    private const string cBypassFrameworkInstallChecks = "BypassFrameworkInstallChecks";
    /// <summary>
    /// BypassFrameworkInstallChecks stays a string property; the type converter only governs how
    /// the grid converts its value.
    /// </summary>
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))] 
    public string BypassFrameworkInstallChecks
    {
      get
      {
        return GetAttributeValue(cBypassFrameworkInstallChecks);
      }
      set
      {
        SetAttributeValue(cBypassFrameworkInstallChecks, value);
      }
    }

    private const string cTargetFrameworkMonikerDisplayName = "TargetFrameworkMonikerDisplayName";
    [Category("Input Parameters")]
    [Output]
    public string TargetFrameworkMonikerDisplayName
    {
      get
      {
        return GetAttributeValue(cTargetFrameworkMonikerDisplayName);
      }
      set
      {
        SetAttributeValue(cTargetFrameworkMonikerDisplayName, value);
      }
    }
    #endregion
    #region Output parameters
    /// <summary>
    /// These two output names have no property, getter or setter, so they are referenced only as
    /// keys in the output table.
    /// </summary>
    private const string cReferenceAssemblyPaths = "ReferenceAssemblyPaths";
    private const string cFullFrameworkReferenceAssemblyPaths = "FullFrameworkReferenceAssemblyPaths";

    /// <summary>
    /// Returns a new three-key table with all values false. TargetFrameworkMonikerDisplayName
    /// shares its constant with the property, so renaming that constant changes both at once.
    /// </summary>
    public override Hashtable GetOutputParameters()
    {
      Hashtable result= new Hashtable();
      result.Add(cReferenceAssemblyPaths, false);
      result.Add(cFullFrameworkReferenceAssemblyPaths, false);
      result.Add(cTargetFrameworkMonikerDisplayName, false);
      return result;
    }
    #endregion
  }
}
