/*
 * Describes the LC task for RuntimeVersion.Framework40 as fourteen string properties, each bound
 * to a same-named XML attribute through GetAttributeValue and SetAttributeValue. Attributes on the
 * properties choose the editing aids: single-file and folder pickers, a multi-file picker, and
 * BuildSidekickBooleanConverter for switch-like values. Required marks LicenseTarget and Sources.
 * ExitCode has only a getter, so it can be shown but not assigned. GetOutputParameters names
 * ExitCode and OutputLicense as the outputs.
 */
using System.Collections.Generic;

using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;

using Microsoft.Build.Framework;

using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	[Help("d5a53472-6f2a-42b8-a6db-593ca99c9790"),
	 Associate(RuntimeVersion.Framework40, "LC", "Microsoft.Build.Tasks.LC")]
	public class LCElement : TaskElement
	{
		#region Private

		/// <summary>
		/// Each constant is the attribute key for one property; ExitCode and OutputLicense are also
		/// keys in the output table.
		/// </summary>
		private const string cExitCode = "ExitCode";
		private const string cLicenseTarget = "LicenseTarget";
		private const string cNoLogo = "NoLogo";
		private const string cOutputDirectory = "OutputDirectory";
		private const string cOutputLicense = "OutputLicense";
		private const string cReferencedAssemblies = "ReferencedAssemblies";
		private const string cSources = "Sources";
		private const string cTimeout = "Timeout";
		private const string cToolPath = "ToolPath";

		/// <summary>
		/// The second group is wired the same way as the first; no member treats these five
		/// differently.
		/// </summary>
		private const string cSdkToolsPath = "SdkToolsPath";
		private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
		private const string cUseCommandProcessor = "UseCommandProcessor";
		private const string cEchoOff = "EchoOff";
		private const string cEnvironmentVariables = "EnvironmentVariables";

		#endregion

		#region Constructors

		/// <summary>
		/// Adds no state; the arguments pass unchanged to TaskElement.
		/// </summary>
		public LCElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}

		#endregion 

		#region Properties

		/// <summary>
		/// Getter only, together with ReadOnly(true): an existing attribute value can be read, but
		/// the element offers no way to write it.
		/// </summary>
		[Output, Category(cCategoryInputParameters), ReadOnly(true)]
		public string ExitCode
		{
			get { return GetAttributeValue(cExitCode); }
		}

		/// <summary>
		/// Marked Required like Sources, but it uses the single-file editor where Sources uses the
		/// multi-file one.
		/// </summary>
		[Category(cCategoryInputParameters),
		 Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
		 Required ]
		public string LicenseTarget
		{
			get { return GetAttributeValue(cLicenseTarget); }
			set { SetAttributeValue(cLicenseTarget, value); }
		}

		/// <summary>
		/// Stored as a string, so the converter's output text goes into the attribute as is.
		/// </summary>
		[Category(cCategoryInputParameters),
		 TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string NoLogo
		{
			get { return GetAttributeValue(cNoLogo); }
			set { SetAttributeValue(cNoLogo, value); }
		}

		[Category(cCategoryInputParameters),
		 Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string OutputDirectory
		{
			get { return GetAttributeValue(cOutputDirectory); }
			set { SetAttributeValue(cOutputDirectory, value); }
		}

		/// <summary>
		/// Output-marked but settable, unlike ExitCode, so code can still write this attribute.
		/// </summary>
		[Output, Category(cCategoryInputParameters)]
		public string OutputLicense
		{
			get { return GetAttributeValue(cOutputLicense); }
			set { SetAttributeValue(cOutputLicense, value); }
		}

		/// <summary>
		/// Uses the multi-file editor; the resulting list is stored as one attribute string.
		/// </summary>
		[Category(cCategoryInputParameters),
		 Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ReferencedAssemblies
		{
			get { return GetAttributeValue(cReferencedAssemblies); }
			set { SetAttributeValue(cReferencedAssemblies, value); }
		}

		[Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)),
		 Required,
		 Category(cCategoryInputParameters)]
		public string Sources
		{
			get { return GetAttributeValue(cSources); }
			set { SetAttributeValue(cSources, value); }
		}

		/// <summary>
		/// No converter or editor, so whatever text is entered is stored, with no numeric check
		/// here.
		/// </summary>
		[Category(cCategoryInputParameters)]
		public string Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}

		/// <summary>
		/// ToolPath and SdkToolsPath both use the folder editor and are stored as separate
		/// attributes.
		/// </summary>
		[Category(cCategoryInputParameters),
		 Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}

		[Category(cCategoryInputParameters),
		 Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string SdkToolsPath
		{
			get { return GetAttributeValue(cSdkToolsPath); }
			set { SetAttributeValue(cSdkToolsPath, value); }
		}

		/// <summary>
		/// Like NoLogo, UseCommandProcessor and EchoOff, this is a string edited through
		/// BuildSidekickBooleanConverter.
		/// </summary>
		[Category(cCategoryInputParameters),
		 TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string YieldDuringToolExecution
		{
			get { return GetAttributeValue(cYieldDuringToolExecution); }
			set { SetAttributeValue(cYieldDuringToolExecution, value); }
		}

		[Category(cCategoryInputParameters),
		 TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string UseCommandProcessor
		{
			get { return GetAttributeValue(cUseCommandProcessor); }
			set { SetAttributeValue(cUseCommandProcessor, value); }
		}

		[Category(cCategoryInputParameters),
		 TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string EchoOff
		{
			get { return GetAttributeValue(cEchoOff); }
			set { SetAttributeValue(cEchoOff, value); }
		}

		/// <summary>
		/// Plain text with no editor or converter.
		/// </summary>
		[Category(cCategoryInputParameters)]
		public string EnvironmentVariables
		{
			get { return GetAttributeValue(cEnvironmentVariables); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// A new table is built on each call, so callers may change it freely.
		/// </summary>
		public override System.Collections.Hashtable GetOutputParameters()
		{
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			// ExitCode and OutputLicense are both mapped to false.
			hashtable.Add(cExitCode, false);
			hashtable.Add(cOutputLicense, false);
			return hashtable;
		}

		#endregion 
	}
}
