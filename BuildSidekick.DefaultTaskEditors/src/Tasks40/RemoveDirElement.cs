using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	/// <summary>
	/// Removes the specified directories and their content metadata. </para>
	/// </summary>
	/// 
	/// <property name="Directories">Required String\. Gets or sets the set of folders to remove. </property>
	/// 
	/// <property name="RemovedDirectories">[Output] String\. Gets or sets the set of folders successfully removed by the task. </property>
    /// 
	[Associate(RuntimeVersion.Framework40, new string[] { "RemoveDir", "Microsoft.Build.Tasks.RemoveDir" })]
    [Help("7ab214be-26b2-4bcd-9de8-c1b2091c0b74")]
	public class RemoveDirElement : TaskElement
	{
		// Attribute names on the task's XML element; they must match the RemoveDir parameter names
		// exactly, because the property accessors use them as the attribute key.
		private const string cDirectories = "Directories";
		private const string cRemovedDirectories = "RemovedDirectories";

		// Only forwards to the base element, which owns the XML node.
		public RemoveDirElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

        /// <summary>Required String\. Gets or sets the set of folders to remove. </summary>
        [Category("Input Parameters")]
        [Description("Set of folders to remove")]
        [Required()]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string Directories
		{
			// One string for the whole set of folders, read raw from the attribute.
			get { return base.GetAttributeValue(cDirectories); }
			// Written as plain text, so a list or an item reference picked in the folder editor is
			// stored unchanged.
			set { base.SetAttributeValue(cDirectories, value); }
		}

        ///<summary>[Output] String\. Gets or sets the set of folders successfully removed by the task. </summary>
        [Output()]
        [Category("Input Parameters")]
        [Description("Set of folders successfully removed by the task")]
		public string RemovedDirectories
		{
			// Output parameter, but with a setter, so the grid treats it as editable.
			get { return base.GetAttributeValue(cRemovedDirectories); }
			set { base.SetAttributeValue(cRemovedDirectories, value); }
		}

        /// <summary>
        /// Gets the list of parameters of this Task element that are outputs.
        /// </summary>
        /// <returns>The table of this element's output parameters.</returns>
        public override Hashtable GetOutputParameters()
        {
            // A new table on every call; Hashtable.Add throws on a duplicate key.
            Hashtable Parameters = new Hashtable();
            // Uses the same constant as the RemovedDirectories property, so the output entry and
            // the attribute name always agree.
            Parameters.Add(cRemovedDirectories, true);
            return Parameters;
        }
	}
}
