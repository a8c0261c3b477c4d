using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.DefaultTaskEditors;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using Microsoft.Build.Framework;
using System.IO;
using BuildSidekick.DefaultTaskEditors.Tasks20;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
	/// <summary>
	/// <c>ReadLinesFromFileElement</c> class provides methods and properties to work with &lt;ReadLinesFromFile&gt; task elements.
	/// </summary>
	[Help("a18af929-b53a-4d9e-b7bf-e3d3737ee85f" )]
	[Associate( RuntimeVersion.Framework20, "ReadLinesFromFile", "Microsoft.Build.Tasks.ReadLinesFromFile" )]
	public class ReadLinesFromFileElement : TaskElement
	{
		#region attribute names
		/// <summary>
		/// File is the path the task reads; Lines holds what it returns.
		/// </summary>
		private const string cFile = "File";
		private const string cLines = "Lines";
		#endregion

		#region properties

		/// <summary>
		/// Gets or sets <c>File</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[Required]
		[Editor( typeof( FileSelectionEditor ), typeof( UITypeEditor ) )]
		public string File
		{
			get
			{
				return GetAttributeValue( cFile );
			}

			set
			{
				SetAttributeValue( cFile, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>Lines</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[Output]
		public string Lines
		{
			// Lines is an output, yet it has a setter, so the grid can still edit it.
			get
			{
				return GetAttributeValue( cLines );
			}

			set
			{
				SetAttributeValue( cLines, value );
			}
		}
		#endregion

		#region constructors
		/// <summary>
		/// Creates ReadLinesFromFile element
		/// </summary>
		/// <param name="parent">Parent node</param>
		/// <param name="node">BuildSidekick node</param>
		/// <param name="comments">Generated task comments</param>
		public ReadLinesFromFileElement( BaseElement parent, XmlNode node, List<XmlComment> comments ):
			base( parent, node, comments )
		{
		}

		#endregion
		#region base element overrides
		/// <summary>
		/// Get output parameters of the task
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			// Only Lines is listed as an output, with its flag set to true.
			Hashtable parameters = new Hashtable();
			parameters.Add( cLines, true );
			return parameters;
		}
		#endregion
	}

}
