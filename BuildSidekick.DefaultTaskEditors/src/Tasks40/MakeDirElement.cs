/*
 * Binds the MakeDir task for RuntimeVersion.Framework40 to two attributes through the base
 * accessors: Directories, a required input chosen with the folder editor, and DirectoriesCreated,
 * a get-only output. GetOutputParameters lists DirectoriesCreated with the flag true.
 */
using System.Collections.Generic;

using BuildSidekick.ProjectDOM;

using Microsoft.Build.Framework;

using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	[Help("bc951577-1bfb-4100-b1f1-bc8278c45bf7"),
	 Associate(RuntimeVersion.Framework40, "MakeDir", "Microsoft.Build.Tasks.MakeDir")]
	public class MakeDirElement : TaskElement
	{
		#region Private

		private const string cDirectories = "Directories";
		private const string cDirectoriesCreated = "DirectoriesCreated";

		#endregion 

		#region Properties

		[Category(cCategoryInputParameters),
		Description("Set of folders to create"),
		Required,
		Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Directories
		{
			get { return GetAttributeValue(cDirectories); }
			set { SetAttributeValue(cDirectories, value); }
		}

		/// <summary>
		/// Has no setter, so the element only reads this attribute and offers no way to write it.
		/// </summary>
		[Category(cCategoryInputParameters), 
		 Description("Set of folders successfully created by the task"), 
		 Output]
		public string DirectoriesCreated
		{
			get { return GetAttributeValue(cDirectoriesCreated); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// No state of its own; the arguments pass unchanged to TaskElement.
		/// </summary>
		public MakeDirElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}

		#endregion 

		#region Methods

		public override System.Collections.Hashtable GetOutputParameters()
		{
			// A new table per call holding one entry, DirectoriesCreated mapped to true.
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			hashtable.Add(cDirectoriesCreated, true);
			return hashtable;
		}

		#endregion 
	}
}
