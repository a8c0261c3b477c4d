/*
 * Describes the WriteLinesToFile task for an editor: File, Lines and Overwrite are string
 * properties that read and write, through the base accessors, the attribute named by the matching
 * constant. Only File is marked required, and no output parameters are declared.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Microsoft.Build.Framework;

using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
	[Help("9c8862ac-8da5-4437-9430-ecc30421f1c9")]
	[Associate(RuntimeVersion.Framework35,"WriteLinesToFile","Microsoft.Build.Tasks.WriteLinesToFile")]
	public class WriteLinesToFileElement: TaskElement
	{

		#region Properties
		private const String cFile = "File";
		private const String cLines = "Lines";
		private const String cOverwrite = "Overwrite";

		[Category("Input Parameters")]
		[Required]
		[Editor(typeof(FileSelectionEditor),typeof(UITypeEditor))]
		public string File
		{
			get { return GetAttributeValue(cFile); }
			set { SetAttributeValue(cFile,value); }
		}
		/// <summary>
		/// Lines uses the multi-file selection editor. Overwrite uses the Boolean converter yet is
		/// declared as string, so this class does not parse its attribute text.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor),typeof(UITypeEditor))]
		public string Lines
		{
			get { return GetAttributeValue(cLines); }
			set { SetAttributeValue(cLines,value); }
		}
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string Overwrite
		{
			get { return GetAttributeValue(cOverwrite); }
			set { SetAttributeValue(cOverwrite,value); }
		}
		#endregion

		#region Constructors
		public WriteLinesToFileElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent,node,comments)
		{
		}
		#endregion
	}
}
