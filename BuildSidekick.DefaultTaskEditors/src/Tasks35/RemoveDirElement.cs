/*
 * Edits a RemoveDir task node in a project document. Each property reads or writes one XML
 * attribute of the same name through the base element, and GetOutputParameters reports which of
 * those attributes are task outputs.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Build.Framework;
using System.Xml;
using System.ComponentModel;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    /// <summary>
    /// The association links this class to the RemoveDir element name and the
    /// Microsoft.Build.Tasks.RemoveDir type for the 3.5 runtime.
    /// </summary>
    [HelpAttribute("7ab214be-26b2-4bcd-9de8-c1b2091c0b74")]
    [AssociateAttribute(RuntimeVersion.Framework35, "RemoveDir", "Microsoft.Build.Tasks.RemoveDir")]
    public class RemoveDirElement : TaskElement
    {
        #region PropertyConstants
        const string cDirectories = "Directories";
        const string cRemovedDirectories = "RemovedDirectories";
        #endregion //PropertyConstants

        #region Constructors
        public RemoveDirElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        #endregion Constructors

        #region Properties
        [Required]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Input Parameters")]
        [Description("Set of folders to remove")]
        public string Directories
        {
            get { return GetAttributeValue(cDirectories); }
            set { SetAttributeValue(cDirectories, value); }
        }


        [Output]
        [Category("Input Parameters")]
        [Description("Set of folders successfully removed by the task")]
        public string RemovedDirectories
        {
            get { return GetAttributeValue(cRemovedDirectories); }
            set { SetAttributeValue(cRemovedDirectories, value); }
        }



        public override Hashtable GetOutputParameters()
        {
            Hashtable outputs = new Hashtable();

            // RemovedDirectories is the only key, and it maps to true. A new table is built on
            // every call, so a caller can change it without affecting later calls.
            outputs.Add(cRemovedDirectories, true);

            return outputs;
        }
        #endregion

    }
}
