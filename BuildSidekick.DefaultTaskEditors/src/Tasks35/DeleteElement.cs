/*
 * Exposes the Delete task's parameters for editing: Files, which is required and picked with a
 * multi-file editor; TreatErrorsAsWarnings, a boolean-like string; and DeletedFiles, an output
 * that GetOutputParameters reports. Every property passes its XML attribute name to the inherited
 * attribute accessors.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    [AssociateAttribute(RuntimeVersion.Framework35, new string[] { "Delete", "Microsoft.Build.Tasks.Delete" })]
    [HelpAttribute("916bb2e3-3017-4828-ae27-c0b5c99bbb48")]
    public class DeleteElement : TaskElement
    {
        private const string cDeletedFilesAttribute = "DeletedFiles";
        private const string cFilesAttribute = "Files";
        private const string cTreatErrorsAsWarningsAttribute = "TreatErrorsAsWarnings";

        // Marked as an output but still given a setter, so the grid lets it be edited, and the
        // written string lands in the DeletedFiles attribute like any input.
        [CategoryAttribute("Input Parameters")]
        [DescriptionAttribute("Set of files that were successfully deleted by the task")]
        [OutputAttribute()]
        public string DeletedFiles
        {
            get
            {
                return GetAttributeValue(cDeletedFilesAttribute);
            }
            set
            {
                SetAttributeValue(cDeletedFilesAttribute, value);
            }
        }
        // RequiredAttribute marks Files as mandatory for the task, and FilesSelectionEditor
        // supplies the grid's picker for a set of files.
        [CategoryAttribute("Input Parameters")]
        [DescriptionAttribute("Set of files to delete")]
        [EditorAttribute(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [RequiredAttribute()]
        public string Files
        {
            get
            {
                return GetAttributeValue(cFilesAttribute);
            }
            set
            {
                SetAttributeValue(cFilesAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [DescriptionAttribute("If set to True, errors in deleting files are considered warnings only and do not fail the task")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string TreatErrorsAsWarnings
        {
            get
            {
                return GetAttributeValue(cTreatErrorsAsWarningsAttribute);
            }
            set
            {
                SetAttributeValue(cTreatErrorsAsWarningsAttribute, value);
            }
        }

        public DeleteElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        // Returns a new table whose only key is DeletedFiles, the one property carrying
        // OutputAttribute; another output property would need its constant added here as well.
        public override Hashtable GetOutputParameters()
        {
            Hashtable rv = new Hashtable();

            rv.Add(cDeletedFilesAttribute, false);

            return rv;
        }
    }
}
