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
	/// <c>RemoveDirElement</c> class provides methods and properties to work with &lt;RemoveDir&gt; task elements.
	/// </summary>
	[Help("7ab214be-26b2-4bcd-9de8-c1b2091c0b74" )]
	[Associate( RuntimeVersion.Framework20, "RemoveDir", "Microsoft.Build.Tasks.RemoveDir" )]
	public class RemoveDirElement : TaskElement
	{
		#region attribute names
		/// <summary>
		/// Directories is also the MakeDir attribute name; the two classes keep separate constants.
		/// </summary>
		private const string cDirectories = "Directories";
		private const string cRemovedDirectories = "RemovedDirectories";
		#endregion

		#region properties

		/// <summary>
		/// Gets or sets <c>Directories</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[Description( "Set of folders to remove" )]
		[Required]
		[Editor( typeof( FolderSelectionEditor ), typeof( UITypeEditor ) )]
		public string Directories
		{
			get
			{
				return GetAttributeValue( cDirectories );
			}

			set
			{
				SetAttributeValue( cDirectories, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>RemovedDirectories</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Description( "Set of folders successfully removed by the task" )]
		[Category( "Input Parameters" )]
		[Output]
		public string RemovedDirectories
		{
			// RemovedDirectories has a setter, while MakeDir's matching DirectoriesCreated is
			// get-only.
			get
			{
				return GetAttributeValue( cRemovedDirectories );
			}

			set
			{
				SetAttributeValue( cRemovedDirectories, value );
			}
		}
		#endregion

		#region constructors
		/// <summary>
		/// Creates RemoveDir element
		/// </summary>
		/// <param name="parent">Parent node</param>
		/// <param name="node">BuildSidekick node</param>
		/// <param name="comments">Generated task comments</param>
		public RemoveDirElement( BaseElement parent, XmlNode node, List<XmlComment> comments ):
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
			// Only RemovedDirectories is listed as an output, with its flag set to true.
			Hashtable parameters = new Hashtable();
			parameters.Add( cRemovedDirectories, true );
			return parameters;
		}
		#endregion
	}

}
