/*
 * Describes the UnregisterAssembly task for an editor, with Assemblies and AssemblyListFile as
 * inputs and TypeLibFiles as the one output. Each is a string property reading and writing,
 * through the base accessors, the attribute named by its constant. No parameter is marked
 * required.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Microsoft.Build.Framework;

using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
	[Help("04f549dd-3591-4dda-9c3a-cf6ede9df2c3")]
	[Associate(RuntimeVersion.Framework35,"UnregisterAssembly","Microsoft.Build.Tasks.UnregisterAssembly")]
	public class UnregisterAssemblyElement: TaskElement
	{
		private const String cAssemblies = "Assemblies";
		private const String cAssemblyListFile = "AssemblyListFile";
		private const String cTypeLibFiles = "TypeLibFiles";

		#region Constructors
		public UnregisterAssemblyElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent,node,comments)
		{
		}
		#endregion

		#region Properties
		/// <summary>
		/// Assemblies takes several paths through the multi-file editor, while AssemblyListFile has
		/// no editor and is entered as plain text.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string Assemblies
		{
			get { return GetAttributeValue(cAssemblies); }
			set { SetAttributeValue(cAssemblies, value); }
		}
		[Category("Input Parameters")]
		public string AssemblyListFile
		{
			get { return GetAttributeValue(cAssemblyListFile); }
			set { SetAttributeValue(cAssemblyListFile, value); }
		}
		[Category("Input Parameters")]
		[Output]
		public string TypeLibFiles
		{
			get { return GetAttributeValue(cTypeLibFiles); }
			set {SetAttributeValue(cTypeLibFiles, value); }
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Builds a new table on each call with TypeLibFiles mapped to false, matching the single
		/// [Output] property above.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable parameters = new Hashtable();
			parameters.Add(cTypeLibFiles, false);
			return parameters;
		}
		#endregion
	}
}
