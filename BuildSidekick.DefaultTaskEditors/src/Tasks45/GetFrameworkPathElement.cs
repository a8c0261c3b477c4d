/*
 * Maps the GetFrameworkPath task onto eight string properties, one per path attribute. Each
 * property reads and writes through TaskElement's GetAttributeValue and SetAttributeValue under a
 * private name constant. The same constants are the keys of the table built by
 * GetOutputParameters, so a new framework version path needs both a property and a table entry to
 * be reported as an output. All eight properties carry [Output] even though the grid groups them
 * as input parameters.
 */
using System.Collections.Generic;
using Microsoft.Build.Framework;
using BuildSidekick.ProjectDOM;
using System.ComponentModel;
using System.Xml;
using BuildSidekick.Editors;
using System.Collections;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
  [AssociateAttribute(RuntimeVersion.Framework45, "GetFrameworkPath", "Microsoft.Build.Tasks.GetFrameworkPath")]
  [Help("5b7bcdd7-d4a0-442d-af29-8aadb3b10598")]
  public class GetFrameworkPathElement : TaskElement
  {
    #region Constructor
    /// <summary>
    /// Forwards construction to TaskElement unchanged; the class keeps no fields beyond its name
    /// constants.
    /// </summary>
    public GetFrameworkPathElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
      : base(parent, node, comments)
    {
    }
    #endregion
    #region Input parameters
    /// <summary>
    /// Path is the general path attribute, and its constant is reused as a key in
    /// GetOutputParameters.
    /// </summary>
    private const string cPathAttribute = "Path";
    [Category("Input Parameters")]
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

    /// <summary>
    /// Each versioned path below repeats one shape: a constant naming the attribute, [Output], and
    /// a getter and setter that pass that name to the base.
    /// </summary>
    private const string cFrameworkVersion11PathAttribute = "FrameworkVersion11Path";
    [Category("Input Parameters")]
    [Output]
    public string FrameworkVersion11Path
    {
      get
      {
        return GetAttributeValue(cFrameworkVersion11PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkVersion11PathAttribute, value);
      }
    }

    private const string cFrameworkVersion20PathAttribute = "FrameworkVersion20Path";
    [Category("Input Parameters")]
    [Output]
    public string FrameworkVersion20Path
    {
      get
      {
        return GetAttributeValue(cFrameworkVersion20PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkVersion20PathAttribute, value);
      }
    }

    private const string cFrameworkVersion30PathAttribute = "FrameworkVersion30Path";
    [Category("Input Parameters")]
    [Output]
    public string FrameworkVersion30Path
    {
      get
      {
        return GetAttributeValue(cFrameworkVersion30PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkVersion30PathAttribute, value);
      }
    }

    private const string cFrameworkVersion35PathAttribute = "FrameworkVersion35Path";
    [Category("Input Parameters")]
    [Output]
    public string FrameworkVersion35Path
    {
      get
      {
        return GetAttributeValue(cFrameworkVersion35PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkVersion35PathAttribute, value);
      }
    }

    private const string cFrameworkVersion40PathAttribute = "FrameworkVersion40Path";
    [Category("Input Parameters")]
    [Output]
    public string FrameworkVersion40Path
    {
      get
      {
        return GetAttributeValue(cFrameworkVersion40PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkVersion40PathAttribute, value);
      }
    }

    private const string cFrameworkVersion45PathAttribute = "FrameworkVersion45Path";
    [Category("Input Parameters")]
    [Output]
    public string FrameworkVersion45Path
    {
      get
      {
        return GetAttributeValue(cFrameworkVersion45PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkVersion45PathAttribute, value);
      }
    }

    /// <summary>
    /// FrameworkVersion451Path is the last version path, and its constant is the last key added to
    /// the output table.
    /// </summary>
    private const string cFrameworkVersion451PathAttribute = "FrameworkVersion451Path";
    [Category("Input Parameters")]
    [Output]
    public string FrameworkVersion451Path
    {
      get
      {
        return GetAttributeValue(cFrameworkVersion451PathAttribute);
      }
      set
      {
        SetAttributeValue(cFrameworkVersion451PathAttribute, value);
      }
    }
    #endregion
    #region Output parameters
    /// <summary>
    /// Builds a fresh Hashtable on each call, with one key per path constant and every value false,
    /// so callers always get eight keys. Hashtable.Add throws ArgumentException on a duplicate key,
    /// so two constants holding the same string would make this method throw.
    /// </summary>
    public override Hashtable GetOutputParameters()
    {
      Hashtable result= new Hashtable();
      result.Add(cPathAttribute, false);
      result.Add(cFrameworkVersion11PathAttribute, false);
      result.Add(cFrameworkVersion20PathAttribute, false);
      result.Add(cFrameworkVersion30PathAttribute, false);
      result.Add(cFrameworkVersion35PathAttribute, false);
      result.Add(cFrameworkVersion40PathAttribute, false);
      result.Add(cFrameworkVersion45PathAttribute, false);
      result.Add(cFrameworkVersion451PathAttribute, false);
      return result;
    }
    #endregion
  }
}
