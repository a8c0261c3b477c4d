/*
 * Exposes the GetOutputFileName build task's parameters as string properties backed by same-named
 * attributes on the task's XML node, and the Associate attribute binds the class to that task
 * under the Framework 4.0 runtime. SourceFile and OutputPath get file and folder pickers in the
 * property grid, and OutputFile is the only parameter GetOutputParameters reports.
 */
using System.Collections;
using System.Collections.Generic;
using BuildSidekick.ProjectDOM;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
	[Associate(RuntimeVersion.Framework40, "GetOutputFileName", "Microsoft.Build.CPPTasks.GetOutputFileName")]
	public class GetOutputFileNameElement : TaskElement
	{
		// Public Properties

		[System.ComponentModel.Category("Input Parameters")]
		[Microsoft.Build.Framework.Required()]
		[System.ComponentModel.Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string SourceFile
		{
			// cSourceFile and the other keys are constants declared at the end of the class; C#
			// allows them to be used before their declaration.
			get { return base.GetAttributeValue(cSourceFile); }
			set { base.SetAttributeValue(cSourceFile, value); }
		}

		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string OutputPath
		{
			get { return base.GetAttributeValue(cOutputPath); }
			set { base.SetAttributeValue(cOutputPath, value); }
		}

		[Microsoft.Build.Framework.Required()]
		[System.ComponentModel.Category("Input Parameters")]
		public string OutputExtension
		{
			get { return base.GetAttributeValue(cOutputExtension); }
			set { base.SetAttributeValue(cOutputExtension, value); }
		}

		[Microsoft.Build.Framework.Output()]
		[System.ComponentModel.Category("Input Parameters")]
		public string OutputFile
		{
			get { return base.GetAttributeValue(cOutputFile); }
			set { base.SetAttributeValue(cOutputFile, value); }
		}

		public GetOutputFileNameElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

		/// <summary>
		/// Returns a new one-entry table that maps OutputFile's attribute name to false.
		/// </summary>
		public override System.Collections.Hashtable GetOutputParameters()
		{
			Hashtable parameters = new Hashtable();
			parameters.Add(cOutputFile, false);
			return parameters;
		}

		// Data

		private const string cSourceFile = "SourceFile";
		/// <summary>
		/// Each constant is the attribute name looked up on the XML node, so it has to match the
		/// name used there.
		/// </summary>
		private const string cOutputPath = "OutputPath";
		private const string cOutputExtension = "OutputExtension";
		private const string cOutputFile = "OutputFile";
	}
}
