/*
 * Exposes the parameters of the CPPClean build task as editable string properties, each read from
 * and written to a same-named attribute of the task's XML node through the base TaskElement
 * accessors. The Associate attribute ties this class to that task name and task type under the
 * .NET Framework 4.0 runtime, and the ComponentModel attributes group and edit the properties in a
 * property grid. GetOutputParameters reports DeletedFiles as the task's only output.
 */
using System.Collections;
using System.Collections.Generic;
using BuildSidekick.ProjectDOM;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
	[Associate(RuntimeVersion.Framework40, "CPPClean", "Microsoft.Build.CPPTasks.CPPClean")]
	public class CPPCleanElement : TaskElement
	{
		/// <summary>
		/// These constants are the XML attribute names, so renaming one changes which attribute its
		/// property reads and writes.
		/// </summary>
		private const string cFoldersToClean = "FoldersToClean";
		private const string cFilesExcludedFromClean = "FilesExcludedFromClean";
		private const string cDoDelete = "DoDelete";
		private const string cFilePatternsToDeleteOnClean = "FilePatternsToDeleteOnClean";
		private const string cDeletedFiles = "DeletedFiles";

		#region Public properties
		[System.ComponentModel.Category("Input Parameters")]
		[Microsoft.Build.Framework.Required()]
		public string FoldersToClean
		{
			get { return base.GetAttributeValue(cFoldersToClean); }
			set { base.SetAttributeValue(cFoldersToClean, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string FilesExcludedFromClean
		{
			get { return base.GetAttributeValue(cFilesExcludedFromClean); }
			set { base.SetAttributeValue(cFilesExcludedFromClean, value); }
		}

		/// <summary>
		/// DoDelete is kept as text like the other properties; the converter shapes how the grid
		/// edits the value, while the stored value stays a string.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string DoDelete
		{
			get { return base.GetAttributeValue(cDoDelete); }
			set { base.SetAttributeValue(cDoDelete, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		[Microsoft.Build.Framework.Required()]
		public string FilePatternsToDeleteOnClean
		{
			get { return base.GetAttributeValue(cFilePatternsToDeleteOnClean); }
			set { base.SetAttributeValue(cFilePatternsToDeleteOnClean, value); }
		}

		[Microsoft.Build.Framework.Output()]
		[System.ComponentModel.Category("Input Parameters")]
		public string DeletedFiles
		{
			get { return base.GetAttributeValue(cDeletedFiles); }
			set { base.SetAttributeValue(cDeletedFiles, value); }
		}
		#endregion

		public CPPCleanElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

		/// <summary>
		/// Builds a fresh table on each call with a single entry, keyed by the output parameter
		/// name and holding false, so callers never share one instance.
		/// </summary>
		public override System.Collections.Hashtable GetOutputParameters()
		{
			Hashtable parameters = new Hashtable();
			parameters.Add(cDeletedFiles, false);
			return parameters;
		}
	}
}
