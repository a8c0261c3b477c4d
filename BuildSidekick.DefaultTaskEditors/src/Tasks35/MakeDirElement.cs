/*
 * Exposes the MakeDir task's Directories input and DirectoriesCreated output as grid properties
 * backed by XML attributes through the base accessors. GetOutputParameters reports the output to
 * the base class.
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
    [HelpAttribute("bc951577-1bfb-4100-b1f1-bc8278c45bf7")]
    [AssociateAttribute(RuntimeVersion.Framework35, "MakeDir", "Microsoft.Build.Tasks.MakeDir")]
    public class MakeDirElement : TaskElement
    {
        #region PropertyConstants
        const string cDirectories = "Directories";
        const string cDirectoriesCreated = "DirectoriesCreated";
        #endregion //PropertyConstants

        #region Constructors
        public MakeDirElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        #endregion Constructors

        #region Properties
        /// <summary>
        /// Required flags this as a mandatory input, and the folder editor is used to pick the
        /// value.
        /// </summary>
        [Required]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Input Parameters")]
        [Description("Set of folders to create")]
        public string Directories
        {
            get { return GetAttributeValue(cDirectories); }
            set { SetAttributeValue(cDirectories, value); }
        }


        /// <summary>
        /// This property has no setter, so the grid shows the created folders without letting them
        /// be edited.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        [Description("Set of folders successfully created by the task")]
        public string DirectoriesCreated
        {
            get { return GetAttributeValue(cDirectoriesCreated); }
        }



        /// <summary>
        /// Returns a new single-entry table on every call, mapping DirectoriesCreated to true,
        /// whereas LC maps its outputs to false.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable outputs = new Hashtable();

            outputs.Add(cDirectoriesCreated, true);

            return outputs;
        }

        #endregion
    }
}
