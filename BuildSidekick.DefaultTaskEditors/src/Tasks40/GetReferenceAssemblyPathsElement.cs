/*
 * Wraps the GetReferenceAssemblyPaths task for RuntimeVersion.Framework40. Four properties read
 * and write same-named attributes through the base accessors, with a folder picker for RootPath
 * and BuildSidekickBooleanConverter for BypassFrameworkInstallChecks. GetOutputParameters reports
 * three output names, two of which have constants here but no property.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Build.Framework;
using BuildSidekick.ProjectDOM;
using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	[Associate(RuntimeVersion.Framework40, "GetReferenceAssemblyPaths", "Microsoft.Build.Tasks.GetReferenceAssemblyPaths")]
	public class GetReferenceAssemblyPathsElement : TaskElement
	{
		#region Private

		/// <summary>
		/// ReferenceAssemblyPaths and FullFrameworkReferenceAssemblyPaths are used only as keys in
		/// the output table; no accessor reads them.
		/// </summary>
		private const string cReferenceAssemblyPaths = "ReferenceAssemblyPaths";
		private const string cFullFrameworkReferenceAssemblyPaths = "FullFrameworkReferenceAssemblyPaths";
		private const string cTargetFrameworkMoniker = "TargetFrameworkMoniker";
		private const string cRootPath = "RootPath";
		private const string cBypassFrameworkInstallChecks = "BypassFrameworkInstallChecks";
		private const string cTargetFrameworkMonikerDisplayName = "TargetFrameworkMonikerDisplayName";

		#endregion 

		#region Properties

		[Category(cCategoryInputParameters)]
		public string TargetFrameworkMoniker
		{
			get { return GetAttributeValue(cTargetFrameworkMoniker); }
			set { SetAttributeValue(cTargetFrameworkMoniker, value); }
		}

		/// <summary>
		/// Picked with the folder editor, but the stored value is plain text, so a typed path is
		/// kept as entered.
		/// </summary>
		[Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
		 Category(cCategoryInputParameters)]
		public string RootPath
		{
			get { return GetAttributeValue(cRootPath); }
			set { SetAttributeValue(cRootPath, value); }
		}

		/// <summary>
		/// The property stays a string, so whatever text the converter produces is written to the
		/// attribute unchanged.
		/// </summary>
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)), 
		 Category(cCategoryInputParameters)]
		public string BypassFrameworkInstallChecks
		{
			get { return GetAttributeValue(cBypassFrameworkInstallChecks); }
			set { SetAttributeValue(cBypassFrameworkInstallChecks, value); }
		}

		/// <summary>
		/// Marked Output yet settable, so assigning it writes the attribute like an input.
		/// </summary>
		[Output, Category(cCategoryInputParameters)]
		public string TargetFrameworkMonikerDisplayName
		{
			get { return GetAttributeValue(cTargetFrameworkMonikerDisplayName); }
			set { SetAttributeValue(cTargetFrameworkMonikerDisplayName, value); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// No state of its own; all arguments go straight to TaskElement.
		/// </summary>
		public GetReferenceAssemblyPathsElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}

		#endregion 

		#region Methods

		public override System.Collections.Hashtable GetOutputParameters()
		{
			// Every call returns a new table with three names, all mapped to false;
			// TargetFrameworkMonikerDisplayName is the only one of them backed by a property.
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			hashtable.Add(cReferenceAssemblyPaths, false);
			hashtable.Add(cFullFrameworkReferenceAssemblyPaths, false);
			hashtable.Add(cTargetFrameworkMonikerDisplayName, false);
			return hashtable;
		}

		#endregion 
	}
}
