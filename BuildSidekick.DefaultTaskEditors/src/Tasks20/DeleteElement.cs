/*
 * Maps the MSBuild Delete task on the 2.0 runtime to a property-grid model. Each property reads
 * and writes one attribute of the task's XML node through GetAttributeValue and SetAttributeValue,
 * so the grid edits the build file directly and the class stores no values of its own.
 * GetOutputParameters names DeletedFiles as the task's single output.
 */
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Xml;

using System.Drawing.Design;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    [Help("916bb2e3-3017-4828-ae27-c0b5c99bbb48")]
    [Associate(RuntimeVersion.Framework20, "Delete", "Microsoft.Build.Tasks.Delete")]
    public class DeleteElement : TaskElement
    {
        private const string cDeletedFilesAttribute = "DeletedFiles";
        /// <summary>
        /// Marked [Output] and also reported by GetOutputParameters under the same constant, so
        /// renaming the attribute means changing both places.
        /// </summary>
        [Output]
        [global::System.ComponentModel.Category("Input Parameters")]
        [Description("Set of files that were successfully deleted by the task")]
        public string DeletedFiles
        {
            get { return GetAttributeValue(cDeletedFilesAttribute); }
            set { SetAttributeValue(cDeletedFilesAttribute, value); }
        }
        private const string cFilesAttribute = "Files";
        /// <summary>
        /// Files is the one property here marked [Required], and it uses the multi-file picker
        /// rather than a plain text box.
        /// </summary>
        [Required]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [global::System.ComponentModel.Category("Input Parameters")]
        [Description("Set of files to delete")]
        public string Files
        {
            get { return GetAttributeValue(cFilesAttribute); }
            set { SetAttributeValue(cFilesAttribute, value); }
        }
        private const string cTreatErrorsAsWarningsAttribute = "TreatErrorsAsWarnings";
        /// <summary>
        /// The value stays raw attribute text; the boolean converter only shapes the choices
        /// offered in the grid.
        /// </summary>
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        [global::System.ComponentModel.Category("Input Parameters")]
        [Description("If set to True, errors in deleting files are considered warnings only and do not fail the task")]
        public string TreatErrorsAsWarnings
        {
            get { return GetAttributeValue(cTreatErrorsAsWarningsAttribute); }
            set { SetAttributeValue(cTreatErrorsAsWarningsAttribute, value); }
        }

        public DeleteElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Keys are attribute names paired with false. Hashtable.Add throws if an output is listed
        /// twice.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable lhash = new Hashtable();
            lhash.Add(cDeletedFilesAttribute, false);
            return lhash;
        }
    }
}
