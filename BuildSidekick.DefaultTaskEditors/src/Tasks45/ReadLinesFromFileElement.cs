/*
 * Presents the ReadLinesFromFile task for Framework45 as two string properties, File and Lines,
 * each bound through the base class's attribute helpers to the XML attribute of the same name.
 * GetOutputParameters reports Lines as the output.
 */
namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	using System.Drawing.Design;
	using System.ComponentModel;

	using System.Collections.Generic;
	using System.Collections;
	using System.Xml;

	using Microsoft.Build.Framework;
	
	using BuildSidekick;
	using BuildSidekick.ProjectDOM;
	using BuildSidekick.DefaultTaskEditors.Editors;

	[Help("a18af929-b53a-4d9e-b7bf-e3d3737ee85f")]
	[Associate( RuntimeVersion.Framework45, "ReadLinesFromFile", "Microsoft.Build.Tasks.ReadLinesFromFile" )]
	public class ReadLinesFromFileElement : TaskElement
	{
		private const string cFile		= "File";
		private const string cLines		= "Lines";

		public ReadLinesFromFileElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			:
			base(parent, node, comments)
		{
		}

		[Category( "Input Parameters" )]
		[Required]
		[Editor( typeof( FileSelectionEditor ), typeof( UITypeEditor ) )]
		public string File
		{
			get { return GetAttributeValue( cFile ); }
			set { SetAttributeValue( cFile, value ); }
		}
		/// <summary>
		/// Lines keeps a setter, so it stays editable in the grid even though Output marks it as
		/// the task's result.
		/// </summary>
		[Output]
		[Category( "Input Parameters" )]
		public string Lines
		{
			get { return GetAttributeValue( cLines ); }
			set { SetAttributeValue( cLines, value ); }
		}

		/// <summary>
		/// Returns a new table whose only entry maps the Lines attribute name to true.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable ht = new Hashtable();
			ht.Add( cLines, true );

			return ht;
		}

	}
}
