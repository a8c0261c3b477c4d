/*
 * Presents the RemoveDir task for Framework45, with Directories as its required input and
 * RemovedDirectories as its output. Both properties read and write their XML attributes through
 * the base class's helpers.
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

	[Help("7ab214be-26b2-4bcd-9de8-c1b2091c0b74")]
	[Associate( RuntimeVersion.Framework45, "RemoveDir", "Microsoft.Build.Tasks.RemoveDir" )]
	public class RemoveDirElement : TaskElement
	{
		/// <summary>
		/// These strings are the literal attribute names in the XML; cRemovedDirectories is also
		/// the key that GetOutputParameters returns.
		/// </summary>
		private const string cDirectories			= "Directories";
		private const string cRemovedDirectories	= "RemovedDirectories";

		public RemoveDirElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			:
			base(parent, node, comments)
		{
		}

		/// <summary>
		/// FolderSelectionEditor supplies the pop-up for choosing the folders to remove.
		/// </summary>
		[Category( "Input Parameters" )]
		[Description( "Set of folders to remove" )]
		[Required]
		[Editor( typeof( FolderSelectionEditor ), typeof( UITypeEditor ) )]
		public string Directories
		{
			get { return GetAttributeValue( cDirectories ); }
			set { SetAttributeValue( cDirectories, value ); }
		}
		[Category( "Input Parameters" )]
		[Description( "Set of folders successfully removed by the task" )]
		[Output]
		public string RemovedDirectories
		{
			get { return GetAttributeValue( cRemovedDirectories ); }
			set { SetAttributeValue( cRemovedDirectories, value ); }
		}

		/// <summary>
		/// Creates a new Hashtable on each call holding RemovedDirectories mapped to true, so
		/// callers can alter it without affecting later calls.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable ht = new Hashtable();
			ht.Add( cRemovedDirectories, true );
			
			return ht;
		}
	}
}
