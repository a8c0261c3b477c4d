/*
 * Wraps the GetFrameworkSdkPath task for the Framework45 runtime as six [Output] string
 * properties. Each is a thin getter and setter over one attribute through TaskElement. None of
 * them has a Category attribute, so a property grid places them in its default category instead of
 * Input Parameters. The same name constants key the table that GetOutputParameters returns.
 */
using System.Collections.Generic;
using Microsoft.Build.Framework;
using BuildSidekick.ProjectDOM;
using System.Xml;
using BuildSidekick.Editors;
using System.Collections;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
  [AssociateAttribute(RuntimeVersion.Framework45, "GetFrameworkSdkPath", "Microsoft.Build.Tasks.GetFrameworkSdkPath")]
  [Help("2ef82b98-02b6-40cf-a9b5-f0e882fb5064")]
  public class GetFrameworkSdkPath35Element : TaskElement
  {
    #region Constructor
    /// <summary>
    /// Forwards to TaskElement with no extra setup.
    /// </summary>
    public GetFrameworkSdkPath35Element(BaseElement parent, XmlNode node, List<XmlComment> comments)
      : base(parent, node, comments)
    {
    }
    #endregion
    #region Input parameters
    /// <summary>
    /// Path is the unversioned SDK path, and the versioned properties below follow the same pattern
    /// with their own attribute names.
    /// </summary>
    private const string cPathAttribute = "Path";
    [Output]
    public string Path
    {
      get
      {
        return GetAttributeValue(cPathAttribute);
      }
      set
      {
        SetAttributeValue(cPathAttribute, value);
      }
    }

    private const string cFrameworkSdkVersion20PathAttribute = "FrameworkSdkVersion20Path";
    [Output]
    public string FrameworkSdkVersion20Path
    {
      get
      {
        return GetAttributeValue(cFrameworkSdkVersion20PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkSdkVersion20PathAttribute, value);
      }
    }

    private const string cFrameworkSdkVersion35PathAttribute = "FrameworkSdkVersion35Path";
    [Output]
    public string FrameworkSdkVersion35Path
    {
      get
      {
        return GetAttributeValue(cFrameworkSdkVersion35PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkSdkVersion35PathAttribute, value);
      }
    }

    private const string cFrameworkSdkVersion40PathAttribute = "FrameworkSdkVersion40Path";
    [Output]
    public string FrameworkSdkVersion40Path
    {
      get
      {
        return GetAttributeValue(cFrameworkSdkVersion40PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkSdkVersion40PathAttribute, value);
      }
    }

    private const string cFrameworkSdkVersion45PathAttribute = "FrameworkSdkVersion45Path";
    [Output]
    public string FrameworkSdkVersion45Path
    {
      get
      {
        return GetAttributeValue(cFrameworkSdkVersion45PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkSdkVersion45PathAttribute, value);
      }
    }

    /// <summary>
    /// FrameworkSdkVersion451Path is the newest version here; a further version would need a
    /// constant, a property and an Add call below.
    /// </summary>
    private const string cFrameworkSdkVersion451PathAttribute = "FrameworkSdkVersion451Path";
    [Output]
    public string FrameworkSdkVersion451Path
    {
      get
      {
        return GetAttributeValue(cFrameworkSdkVersion451PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkSdkVersion451PathAttribute, value);
      }
    }
    #endregion
    #region Output parameters
    /// <summary>
    /// Every property tagged [Output] is listed here, so Path and the SDK version paths are all
    /// returned as output parameters.
    /// </summary>
    public override Hashtable GetOutputParameters()
    {
      // A new table is created on each call, with six keys all mapped to false. The order of the
      // Add calls has no effect, because Hashtable keeps no key order. A repeated key would throw
      // ArgumentException.
      Hashtable result= new Hashtable();
      result.Add(cPathAttribute, false);
      result.Add(cFrameworkSdkVersion20PathAttribute, false);
      result.Add(cFrameworkSdkVersion35PathAttribute, false);
      result.Add(cFrameworkSdkVersion40PathAttribute, false);
      result.Add(cFrameworkSdkVersion45PathAttribute, false);
      result.Add(cFrameworkSdkVersion451PathAttribute, false);
      return result;
    }
    #endregion
  }
}
