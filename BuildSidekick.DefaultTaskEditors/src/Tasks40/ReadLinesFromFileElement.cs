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
	/// Reads string data from the items in an <see cref="T:ITaskItem" /> array, making it possible to work 
	/// with many usual file-formats used in projects. </para>
	/// </summary>
	/// 
	/// <property name="File">Required String\. Gets or sets the name of the text file from which to read. </property>
	/// 
	/// <property name="Lines">[Output] String\. Gets or sets the lines of text read from the file. </property>
    /// 
	[Associate(RuntimeVersion.Framework40, new string[] { "ReadLinesFromFile", "Microsoft.Build.Tasks.ReadLinesFromFile" })]
    [Help("a18af929-b53a-4d9e-b7bf-e3d3737ee85f")]
	public class ReadLinesFromFileElement : TaskElement
	{
		// Attribute names on the task's XML element, so each string must match the MSBuild
		// parameter name exactly or the value is written to an attribute the task does not read.
		private const string cFile = "File";
		private const string cLines = "Lines";

		// Only forwards to the base element, which holds the XML node that every property below
		// reads and writes.
		public ReadLinesFromFileElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

        /// <summary>Required String\. Gets or sets the name of the text file from which to read. </summary>
        [Required()]
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string File
		{
			// Reads the attribute straight from the XML node; nothing is cached here, so edits
			// made elsewhere to the node show up on the next read.
			get { return base.GetAttributeValue(cFile); }
			// Writes straight to the XML node. The value is kept as plain text, so item lists and
			// property references pass through unchanged.
			set { base.SetAttributeValue(cFile, value); }
		}

        ///<summary>[Output] String\. Gets or sets the lines of text read from the file. </summary>
        [Output()]
        [Category("Input Parameters")]
		public string Lines
		{
			get { return base.GetAttributeValue(cLines); }
			set { base.SetAttributeValue(cLines, value); }
		}

        /// <summary>
        /// Gets the list of parameters of this Task element that are outputs.
        /// </summary>
        /// <returns>The table of this element's output parameters.</returns>
        public override Hashtable GetOutputParameters()
        {
            // A new table on every call, so callers may change the result without affecting this
            // element.
            Hashtable Parameters = new Hashtable();
            // Key is the attribute name, the same constant the Lines property uses, so both stay
            // in step if it is renamed.
            Parameters.Add(cLines, true);
            return Parameters;
        }
	}
}
