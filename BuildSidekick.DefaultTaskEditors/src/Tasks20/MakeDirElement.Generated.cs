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
using BuildSidekick.DefaultTaskEditors.Tasks20;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
	/// <summary>
	/// <c>MakeDirElement</c> class provides methods and properties to work with &lt;MakeDir&gt; task elements.
	/// </summary>
	[Help("bc951577-1bfb-4100-b1f1-bc8278c45bf7" )]
	[Associate( RuntimeVersion.Framework20, "MakeDir", "Microsoft.Build.Tasks.MakeDir" )]
	public class MakeDirElement : TaskElement
	{
		#region attribute names
		/// <summary>
		/// Attribute names are matched against the task element's XML, so they must keep the exact
		/// spelling and case the task uses.
		/// </summary>
		private const string cDirectories = "Directories";
		private const string cDirectoriesCreated = "DirectoriesCreated";
		#endregion

		#region properties

		/// <summary>
		/// Gets or sets <c>Directories</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Editor( typeof( FolderSelectionEditor ), typeof( UITypeEditor ) )]
		[Category( "Input Parameters" )]
		[Required]
		[Description( "Set of folders to create" )]
		public string Directories
		{
			get
			{
				// The value is the raw attribute text, so property, item and metadata references
				// stay unexpanded.
				return GetAttributeValue( cDirectories );
			}

			set
			{
				SetAttributeValue( cDirectories, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>DirectoriesCreated</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[Description( "Set of folders successfully created by the task" )]
		[Output]
		public string DirectoriesCreated
		{
			// Get-only because the task fills this value when it runs; the grid only shows it.
			get
			{
				return GetAttributeValue( cDirectoriesCreated );
			}
		}

		#endregion

		#region constructors
		/// <summary>
		/// Creates MakeDir element
		/// </summary>
		/// <param name="parent">Parent node</param>
		/// <param name="node">BuildSidekick node</param>
		/// <param name="comments">Generated task comments</param>
		public MakeDirElement( BaseElement parent, XmlNode node, List<XmlComment> comments ):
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
			// Only DirectoriesCreated is listed as an output; the flag stored with each name is
			// read by the base class.
			Hashtable parameters = new Hashtable();
			parameters.Add( cDirectoriesCreated, true );
			return parameters;
		}
		#endregion
	}

}
