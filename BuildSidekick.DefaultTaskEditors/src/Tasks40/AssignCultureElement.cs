using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	/// <summary>
	/// Provides a programming object model for the AssignCulture task contained in msbuild
	/// </summary>
	/// <remarks>
	/// This class was automatically generated.
	/// <para/>
	/// The original task documentation is as follows:
	/// <para/>
	/// Assigns a "Culture" metadata to a specified file.
	/// <para/>
	/// <para>
	/// Task Parameters</para>
	/// <table><tr><td>Parameter</td>
	/// <td>Description</td>
	/// </tr><tr><td>AssignedFiles</td>
	/// <td>Output parameter, the item list of files with the Culture metadata set.</td>
	/// </tr><tr><td>AssignedFilesWithCulture</td>
	/// <td>Output parameter, the item list of files with the Culture metadata set and set
	/// to a non-empty culture.</td>
	/// </tr><tr><td>AssignedFilesWithNoCulture</td>
	/// <td>Output parameter, the item list of which files with the Culture metadata set
	/// and set to an empty string.</td>
	/// </tr><tr><td>CultureNeutralAssignedFiles</td>
	/// <td>Output ITaskItem[], list of the CultureNeutral files. Only available in MSBuild
	/// 4.0.</td>
	/// </tr><tr><td>Files</td>
	/// <td>Required ITaskItem[] parameter, the item list of files to set the Culture
	/// on.</td>
	/// </tr></table>
	/// </remarks>
	[AssociateAttribute(RuntimeVersion.Framework40, "AssignCulture", "Microsoft.Build.Tasks.AssignCulture")]
	[Help("8f8314cc-82a6-4f16-a62d-b9f0d1d5e274")]
	public class AssignCultureElement : TaskElement
	{
		#region private attribute constants

		/// <summary>
		/// These constants are the attribute names on the task element. The four output names are
		/// also used as keys in GetOutputParameters, so both uses change together.
		/// </summary>
		private const String cAssignedFilesAttribute = "AssignedFiles";
		private const String cAssignedFilesWithCultureAttribute = "AssignedFilesWithCulture";
		private const String cAssignedFilesWithNoCultureAttribute = "AssignedFilesWithNoCulture";
		private const String cCultureNeutralAssignedFilesAttribute = "CultureNeutralAssignedFiles";
		private const String cFilesAttribute = "Files";

		#endregion
        
		#region public properties

		/// <summary>
		/// Optional parameter AssignedFiles of type items
		/// </summary>
		/// <remarks>Output parameter, the item list of files with the Culture metadata set.</remarks>
		[Category("Input Parameters")]
		[Output]
		public string AssignedFiles
		{
			// Unlike ExitCode in the other task models, these output properties keep a setter and
			// are not marked ReadOnly. The grid therefore lets the user edit them.
			get { return GetAttributeValue(cAssignedFilesAttribute); }
			set { SetAttributeValue(cAssignedFilesAttribute, value); }
		}

		/// <summary>
		/// Optional parameter AssignedFilesWithCulture of type items
		/// </summary>
		/// <remarks>Output parameter, the item list of files with the Culture metadata set and set to a non-empty culture.</remarks>
		[Category("Input Parameters")]
		[Output]
		public string AssignedFilesWithCulture
		{
			get { return GetAttributeValue(cAssignedFilesWithCultureAttribute); }
			set { SetAttributeValue(cAssignedFilesWithCultureAttribute, value); }
		}

		/// <summary>
		/// Optional parameter AssignedFilesWithNoCulture of type items
		/// </summary>
		/// <remarks>Output parameter, the item list of which files with the Culture metadata set and set to an empty string.</remarks>
		[Category("Input Parameters")]
		[Output]
		public string AssignedFilesWithNoCulture
		{
			get { return GetAttributeValue(cAssignedFilesWithNoCultureAttribute); }
			set { SetAttributeValue(cAssignedFilesWithNoCultureAttribute, value); }
		}

		/// <summary>
		/// Optional parameter CultureNeutralAssignedFiles of type string
		/// </summary>
		/// <remarks>Output ITaskItem[], list of the CultureNeutral files. Only available in MSBuild 4.0.</remarks>
		[Category("Input Parameters")]
		[Output]
		public string CultureNeutralAssignedFiles
		{
			// The summary calls this a string while the remarks say ITaskItem[]. Either way the
			// value is held as attribute text.
			get { return GetAttributeValue(cCultureNeutralAssignedFilesAttribute); }
			set { SetAttributeValue(cCultureNeutralAssignedFilesAttribute, value); }
		}

		/// <summary>
		/// Required parameter Files of type items
		/// </summary>
		/// <remarks>Required ITaskItem[] parameter, the item list of files to set the Culture on.</remarks>
		[Category("Input Parameters")]
		[Required]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string Files
		{
			// Required only marks the parameter in the grid. The getter and setter here do not
			// reject an empty value.
			get { return GetAttributeValue(cFilesAttribute); }
			set { SetAttributeValue(cFilesAttribute, value); }
		}

		#endregion
        
		#region constructors

		/// <summary>
		/// Create a new instance of this task using the specified <paramref name="parent"/>, <paramref name="node"/> and <paramref name="comments"/>.
		/// </summary>
		public AssignCultureElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

		#endregion

		#region GetOutputParameters implementation

		/// <summary>
		/// Returns a hashtable of names of output parameters for the AssignCulture task as keys and their values as Open/Closed states.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			// This builds a new table on each call.
			Hashtable oHashtable = new Hashtable();
			// There is one entry per Output-marked property, all reported with the state false. If
			// an output property is added, it needs an entry here too.
			oHashtable.Add(cAssignedFilesAttribute, false);
			oHashtable.Add(cAssignedFilesWithCultureAttribute, false);
			oHashtable.Add(cAssignedFilesWithNoCultureAttribute, false);
			oHashtable.Add(cCultureNeutralAssignedFilesAttribute, false);
			return oHashtable;
		}

		#endregion
	}
}
