/*
 * Exposes the IsAssembly build task's two parameters, the required AssemblyFiles input and the
 * Assemblies output, as string properties stored in same-named attributes of the task's XML node,
 * and registers the class for that task under the Framework 4.0 runtime.
 */
using System.Collections;
using System.Collections.Generic;
using BuildSidekick.ProjectDOM;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
	[Associate(RuntimeVersion.Framework40, "IsAssembly", "Microsoft.Build.CPPTasks.IsAssembly")]
	public class IsAssemblyElement : TaskElement
	{
		// Public Properties
		[Microsoft.Build.Framework.Required()]
		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string AssemblyFiles
		{
			get { return base.GetAttributeValue(cAssemblyFiles); }
			set { base.SetAttributeValue(cAssemblyFiles, value); }
		}

		[Microsoft.Build.Framework.Output()]
		[System.ComponentModel.Category("Input Parameters")]
		public string Assemblies
		{
			get { return base.GetAttributeValue(cAssemblies); }
			set { base.SetAttributeValue(cAssemblies, value); }
		}

		public IsAssemblyElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

		/// <summary>
		/// Builds a new table naming Assemblies as the sole output parameter, with the value false.
		/// </summary>
		public override System.Collections.Hashtable GetOutputParameters()
		{
			Hashtable parameters = new Hashtable();
			parameters.Add(cAssemblies, false);
			return parameters;
		}


		// Data

		private const string cAssemblyFiles = "AssemblyFiles";
		/// <summary>
		/// Changing either string changes which XML attribute its property reads and writes.
		/// </summary>
		private const string cAssemblies = "Assemblies";
	}
}
