/*
 * Exposes the ReadLinesFromFile task's required File input and its Lines output as grid properties
 * stored as XML attributes. Lines is listed as the output parameter for the base class.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using BuildSidekick.ProjectDOM;
using System.Xml;
using Microsoft.Build.Framework;
using BuildSidekick.DefaultTaskEditors.Editors;



namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    [AssociateAttribute(RuntimeVersion.Framework35, "ReadLinesFromFile", "Microsoft.Build.Tasks.ReadLinesFromFile")]
    [HelpAttribute("a18af929-b53a-4d9e-b7bf-e3d3737ee85f")]
    public class ReadLinesFromFileElement : TaskElement
    {
        #region PropertyConstants
        const string cFile = "File";
        const string cLines = "Lines";

        #endregion //PropertyConstants

        #region Constructors
        public ReadLinesFromFileElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        #endregion Constructors
        #region Properties


        /// <summary>
        /// File uses the single-file editor, and Required marks it as mandatory.
        /// </summary>
        [Required]
        [Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Input Parameters")]
        public string File
        {
            get { return GetAttributeValue(cFile); }
            set { SetAttributeValue(cFile, value); }
        }

        /// <summary>
        /// Lines is marked Output but still has a setter, so the grid lets it be edited.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        public string Lines
        {
            get { return GetAttributeValue(cLines); }
            set { SetAttributeValue(cLines, value); }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Builds a new table on each call with the single entry Lines mapped to true.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {

            Hashtable outputs = new Hashtable();

            outputs.Add(cLines, true);

            return outputs;

        }
        #endregion
    }
}
