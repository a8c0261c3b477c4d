/*
 * Presents the Move task for RuntimeVersion.Framework40 as string properties over XML attributes,
 * using the base accessors. DestinationFiles appears twice: once as an input with a multi-file
 * picker, and once as DestinationFiles_Output, an Output property shown under the same display
 * name. Both read and write the same attribute. GetOutputParameters lists DestinationFiles and
 * MovedFiles, each mapped to false.
 */
using System.Collections.Generic;

using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;

using Microsoft.Build.Framework;

using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	[Associate(RuntimeVersion.Framework40, "Move", "Microsoft.Build.Tasks.Move")]
	public class MoveElement : TaskElement
	{
		#region Private

		/// <summary>
		/// cDestinationFiles backs two properties; the other constants each back one.
		/// </summary>
		private const string cSourceFiles = "SourceFiles";
		private const string cDestinationFolder = "DestinationFolder";
		private const string cOverwriteReadOnlyFiles = "OverwriteReadOnlyFiles";
		private const string cDestinationFiles = "DestinationFiles";
		private const string cMovedFiles = "MovedFiles";

		#endregion 

		#region Properties

		/// <summary>
		/// Required; the multi-file editor stores the chosen files as one attribute string.
		/// </summary>
		[Category(cCategoryInputParameters),
		 Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
		 Required]
		public string SourceFiles
		{
			get { return GetAttributeValue(cSourceFiles); }
			set { SetAttributeValue(cSourceFiles, value); }
		}

		[Category(cCategoryInputParameters),
		 Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string DestinationFolder
		{
			get { return GetAttributeValue(cDestinationFolder); }
			set { SetAttributeValue(cDestinationFolder, value); }
		}

		/// <summary>
		/// A string edited through BuildSidekickBooleanConverter and stored as the converter's
		/// text.
		/// </summary>
		[Category(cCategoryInputParameters),
		 TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string OverwriteReadOnlyFiles
		{
			get { return GetAttributeValue(cOverwriteReadOnlyFiles); }
			set { SetAttributeValue(cOverwriteReadOnlyFiles, value); }
		}

		/// <summary>
		/// Shares the DestinationFiles attribute with the input property below, so a write through
		/// either is seen by the other; DisplayName keeps the suffix out of the editor.
		/// </summary>
		[DisplayName("DestinationFiles")]
		[Output]
		public string DestinationFiles_Output
		{
			get { return GetAttributeValue(cDestinationFiles); }
			set { SetAttributeValue(cDestinationFiles, value); }
		}

		[Category(cCategoryInputParameters),
		 Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string DestinationFiles
		{
			get { return GetAttributeValue(cDestinationFiles); }
			set { SetAttributeValue(cDestinationFiles, value); }
		}

		/// <summary>
		/// ReadOnly(true) blocks editing in the property grid, but the setter still writes the
		/// attribute when called from code.
		/// </summary>
		[Category(cCategoryInputParameters),
		 ReadOnly(true),
		 Output]
		public string MovedFiles
		{
			get { return GetAttributeValue(cMovedFiles); }
			set { SetAttributeValue(cMovedFiles, value); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Adds no state; the arguments go unchanged to TaskElement.
		/// </summary>
		public MoveElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}

		#endregion 

		#region Methods

		public override System.Collections.Hashtable GetOutputParameters()
		{
			// A new table per call; DestinationFiles is listed once even though two properties
			// expose it.
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			hashtable.Add(cDestinationFiles, false);
			hashtable.Add(cMovedFiles, false);
			return hashtable;
		}

		#endregion 
	}
}
