using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using System.Windows.Forms;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    /// <summary>
    /// Binds this element to the "Delete" task for runtime version Two.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework40, "Delete", "Microsoft.Build.Tasks.Delete")]
    [HelpAttribute("916bb2e3-3017-4828-ae27-c0b5c99bbb48")]
    public class DeleteElement : BuildSidekick.ProjectDOM.TaskElement
    {
        private const string cDeletedFilesAttribute = "DeletedFiles";
        private const string cFilesAttribute = "Files";
        private const string cTreatErrorsAsWarningsAttribute = "TreatErrorsAsWarnings";

        /// <summary>
        /// DeletedFiles is an output of the task, yet it keeps a setter, so it can still be edited
        /// in the grid.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        [Description("Set of files that were successfully deleted by the task")]
        public string DeletedFiles
        {
            get { return GetAttributeValue(cDeletedFilesAttribute); }
            set { SetAttributeValue(cDeletedFilesAttribute, value); }
        }

        /// <summary>
        /// Required marks Files as a parameter the task must be given.
        /// </summary>
        [Required]
        [Category("Input Parameters")]
        [Description("Set of files to delete")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string Files
        {
            get { return GetAttributeValue(cFilesAttribute); }
            set { SetAttributeValue(cFilesAttribute, value); }
        }

        [Category("Input Parameters")]
        [Description("If set to True, errors in deleting files are considered warnings only and do not fail the task")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string TreatErrorsAsWarnings
        {
            get { return GetAttributeValue(cTreatErrorsAsWarningsAttribute); }
            set { SetAttributeValue(cTreatErrorsAsWarningsAttribute, value); }
        }

        public DeleteElement(BuildSidekick.ProjectDOM.BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Only DeletedFiles is reported as an output. The key must equal the attribute constant,
        /// and a new table is returned on each call.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable ht = new Hashtable();

            ht.Add(cDeletedFilesAttribute, false);

            return ht;
        }
    }
}
