/*
 * Exposes the Delete task element for the 4.5 runtime as an editable object. Each public property
 * reads or writes one attribute of the underlying XML node through the base class accessors, keyed
 * by the constants below. Attribute metadata controls how the properties are described, grouped
 * and edited. GetOutputParameters reports which attribute the task produces as output.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using System.ComponentModel;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
  [Help("916bb2e3-3017-4828-ae27-c0b5c99bbb48")]
  [Associate(RuntimeVersion.Framework45, "Delete", "Microsoft.Build.Tasks.Delete")]
  public class DeleteElement : TaskElement
  {
    /// <summary>
    /// These strings are the literal attribute names in the project XML, so renaming one changes
    /// which attribute its property reads and writes.
    /// </summary>
    private const string cDeletedFilesAttribute = "DeletedFiles";
    private const string cFilesAttribute = "Files";
    private const string cTreatErrorsAsWarningsAttribute = "TreatErrorsAsWarnings";

    [Description("Set of files that were successfully deleted by the task")]
    [Category("Input Parameters")]
    [Output]
    public string DeletedFiles
    {
      get { return GetAttributeValue(cDeletedFilesAttribute); }
      set { SetAttributeValue(cDeletedFilesAttribute, value); }
    }

    [Description("Set of files to delete")]
    [Category("Input Parameters")]
    [Required]
    [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string Files
    {
      get { return GetAttributeValue(cFilesAttribute); }
      set { SetAttributeValue(cFilesAttribute, value); }
    }

    /// <summary>
    /// The value stays a string in the XML; the boolean converter only shapes how it is shown and
    /// chosen in the editor.
    /// </summary>
    [Description("If set to True, errors in deleting files are considered warnings only and do not fail the task")]
    [Category("Input Parameters")]
    [TypeConverter(typeof(BuildSidekickBooleanConverter))]
    public string TreatErrorsAsWarnings
    {
      get { return GetAttributeValue(cTreatErrorsAsWarningsAttribute); }
      set { SetAttributeValue(cTreatErrorsAsWarningsAttribute, value); }
    }

    public DeleteElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
      : base(parent, node, comments)
    {
    }

    public override Hashtable GetOutputParameters()
    {
      Hashtable lReturn = new Hashtable();

      // A new table is built on each call, holding one entry keyed by the attribute name with
      // false as its value.
      lReturn.Add(cDeletedFilesAttribute, false);

      return lReturn;
    }
  }
}
