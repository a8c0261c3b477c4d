/*
 * Exposes the parameters of the MSBuild AL task as editable string properties on a project-tree
 * element, so that a property grid can show and change them. Each property reads and writes one
 * XML attribute of the task's node through the base class's GetAttributeValue and
 * SetAttributeValue, keyed by one of the constants below. The class keeps no state of its own:
 * everything lives in the node handed to the constructor. GetOutputParameters separately reports
 * which attributes the task can emit as outputs, and which of those are required.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using Microsoft.Build.Framework;

using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks20 {
	
	/// <summary>
	/// Associate links this class to the task named "AL" and to its full type name for the
	/// Framework20 runtime; the Help value is passed through as an opaque identifier.
	/// </summary>
	[Help("2ddefbf2-5662-4d55-99a6-ac383bf44560")]
	[Associate(RuntimeVersion.Framework20, "AL", "Microsoft.Build.Tasks.AL")]
	public class ALElement : TaskElement {
		
		/// <summary>
		/// Each constant is both the XML attribute name written to the project file and the key a
		/// property's getter and setter share. Renaming one changes what is saved, and for
		/// OutputAssembly and ExitCode it also changes the keys that GetOutputParameters returns.
		/// </summary>
		private const string cOutputAssemblyAttribute = "OutputAssembly";
		/// <summary>
		/// This is used only by the read-only ExitCode property and by the output table in
		/// GetOutputParameters.
		/// </summary>
		private const string cExitCodeAttribute = "ExitCode";
		private const string cWin32ResourceAttribute = "Win32Resource";
		private const string cWin32IconAttribute = "Win32Icon";
		private const string cVersionAttribute = "Version";
		private const string cTrademarkAttribute = "Trademark";
		private const string cToolPathAttribute = "ToolPath";
		private const string cTitleAttribute = "Title";
		private const string cTimeoutAttribute = "Timeout";
		private const string cTemplateFileAttribute = "TemplateFile";
		private const string cTargetTypeAttribute = "TargetType";
		private const string cSourceModulesAttribute = "SourceModules";
		private const string cResponseFilesAttribute = "ResponseFiles";
		private const string cProductVersionAttribute = "ProductVersion";
		private const string cProductNameAttribute = "ProductName";
		private const string cPlatformAttribute = "Platform";
		private const string cMainEntryPointAttribute = "MainEntryPoint";
		private const string cLinkResourcesAttribute = "LinkResources";
		private const string cKeyFileAttribute = "KeyFile";
		private const string cKeyContainerAttribute = "KeyContainer";
		private const string cGenerateFullPathsAttribute = "GenerateFullPaths";
		private const string cFlagsAttribute = "Flags";
		private const string cFileVersionAttribute = "FileVersion";
		private const string cEvidenceFileAttribute = "EvidenceFile";
		private const string cEmbedResourcesAttribute = "EmbedResources";
		private const string cDescriptionAttribute = "Description";
		private const string cDelaySignAttribute = "DelaySign";
		private const string cCultureAttribute = "Culture";
		private const string cCopyrightAttribute = "Copyright";
		private const string cConfigurationAttribute = "Configuration";
		private const string cCompanyNameAttribute = "CompanyName";
		private const string cBaseAddressAttribute = "BaseAddress";
		private const string cAlgorithmIDAttribute = "AlgorithmID";

		#region Properties
        
		/// <summary>
		/// Every property here sits in the "Input Parameters" category, including the two marked
		/// [Output], so the grid lists them together.
		/// </summary>
		[Category ("Input Parameters")]
		public string Win32Resource {
			// The getter hands back whatever the base class reads for this attribute name, and the
			// setter passes the value through unchanged; almost every property below repeats this
			// pair with its own constant.
			get { return GetAttributeValue(cWin32ResourceAttribute); }
			set { SetAttributeValue(cWin32ResourceAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string Win32Icon {
			get { return GetAttributeValue(cWin32IconAttribute); }
			set { SetAttributeValue(cWin32IconAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string Version {
			get { return GetAttributeValue(cVersionAttribute); }
			set { SetAttributeValue(cVersionAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string Trademark {
			get { return GetAttributeValue(cTrademarkAttribute); }
			set { SetAttributeValue(cTrademarkAttribute, value); }
		}
		
		/// <summary>
		/// The Editor attribute tells the property grid to use FolderSelectionEditor as the
		/// UITypeEditor for this string, instead of plain text entry.
		/// </summary>
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string ToolPath {
			get { return GetAttributeValue(cToolPathAttribute); }
			set { SetAttributeValue(cToolPathAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string Title {
			get { return GetAttributeValue(cTitleAttribute); }
			set { SetAttributeValue(cTitleAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string Timeout {
			get { return GetAttributeValue(cTimeoutAttribute); }
			set { SetAttributeValue(cTimeoutAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string TemplateFile {
			get { return GetAttributeValue(cTemplateFileAttribute); }
			set { SetAttributeValue(cTemplateFileAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string TargetType {
			get { return GetAttributeValue(cTargetTypeAttribute); }
			set { SetAttributeValue(cTargetTypeAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string SourceModules {
			get { return GetAttributeValue(cSourceModulesAttribute); }
			set { SetAttributeValue(cSourceModulesAttribute, value); }
		}

		/// <summary>
		/// ResponseFiles, LinkResources and EmbedResources use the plural FilesSelectionEditor,
		/// while KeyFile and EvidenceFile use FileSelectionEditor.
		/// </summary>
		[Editor (typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string ResponseFiles {
			get { return GetAttributeValue(cResponseFilesAttribute); }
			set { SetAttributeValue(cResponseFilesAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string ProductVersion {
			get { return GetAttributeValue(cProductVersionAttribute); }
			set { SetAttributeValue(cProductVersionAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string ProductName {
			get { return GetAttributeValue(cProductNameAttribute); }
			set { SetAttributeValue(cProductNameAttribute, value); }
		}

		/// <summary>
		/// The grid converts and offers values for Platform through this converter, but the stored
		/// value stays a plain string attribute.
		/// </summary>
		[Category ("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.DefaultTaskEditors.Editors.BuildSidekickPlatformTypeConverter))]
		public string Platform {
			get {
				// The getter does not call SetAttributeValue, so reading the default leaves the
				// node untouched. For example, a node with no Platform attribute reads as the text
				// of PlatformType.AnyCPU, yet gains no attribute until something calls the setter.
				string s = GetAttributeValue(cPlatformAttribute);
				
				// A null value and an empty value are treated alike, so an attribute present but
				// blank also reads as the AnyCPU default.
				if (string.IsNullOrEmpty(s)) {
					return PlatformType.AnyCPU.ToString();
				} else {
					return s;
				}
			}
			
			set { SetAttributeValue(cPlatformAttribute, value); }
		}

		/// <summary>
		/// [Output] marks this as a value the task produces. The same name is listed as required in
		/// GetOutputParameters, so the two lists agree.
		/// </summary>
		[Output]
		[Category ("Input Parameters")]
		public string OutputAssembly {
			get { return GetAttributeValue(cOutputAssemblyAttribute); }
			set { SetAttributeValue(cOutputAssemblyAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string MainEntryPoint {
			get { return GetAttributeValue(cMainEntryPointAttribute); }
			set { SetAttributeValue(cMainEntryPointAttribute, value); }
		}

		[Category ("Input Parameters")]
		[Editor (typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string LinkResources {
			get { return GetAttributeValue(cLinkResourcesAttribute); }
			set { SetAttributeValue(cLinkResourcesAttribute, value); }
		}

		[Editor (typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string KeyFile {
			get { return GetAttributeValue(cKeyFileAttribute); }
			set { SetAttributeValue(cKeyFileAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string KeyContainer {
			get { return GetAttributeValue(cKeyContainerAttribute); }
			set { SetAttributeValue(cKeyContainerAttribute, value); }
		}

		/// <summary>
		/// Boolean-style parameters are still typed as string. The attached converter is what the
		/// grid uses to convert the text it shows and accepts.
		/// </summary>
		[Category ("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string GenerateFullPaths {
			get { return GetAttributeValue(cGenerateFullPathsAttribute); }
			set { SetAttributeValue(cGenerateFullPathsAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string Flags {
			get { return GetAttributeValue(cFlagsAttribute); }
			set { SetAttributeValue(cFlagsAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string FileVersion {
			get { return GetAttributeValue(cFileVersionAttribute); }
			set { SetAttributeValue(cFileVersionAttribute, value); }
		}

		/// <summary>
		/// ExitCode has no setter and is marked ReadOnly, so the grid shows it but cannot change
		/// it. Its value can come only from the node's existing attribute.
		/// </summary>
		[Output]
		[Category ("Input Parameters")]
		[ReadOnly(true)]
		public string ExitCode {
			get { return GetAttributeValue(cExitCodeAttribute); }
		}

		[Editor (typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string EvidenceFile {
			get { return GetAttributeValue(cEvidenceFileAttribute); }
			set { SetAttributeValue(cEvidenceFileAttribute, value); }
		}

		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string EmbedResources {
			get { return GetAttributeValue(cEmbedResourcesAttribute); }
			set { SetAttributeValue(cEmbedResourcesAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string Description {
			get { return GetAttributeValue(cDescriptionAttribute); }
			set { SetAttributeValue(cDescriptionAttribute, value); }
		}

		[Category ("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string DelaySign {
			get { return GetAttributeValue(cDelaySignAttribute); }
			set { SetAttributeValue(cDelaySignAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string Culture {
			get { return GetAttributeValue(cCultureAttribute); }
			set { SetAttributeValue(cCultureAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string Copyright {
			get { return GetAttributeValue(cCopyrightAttribute); }
			set { SetAttributeValue(cCopyrightAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string Configuration {
			get { return GetAttributeValue(cConfigurationAttribute); }
			set { SetAttributeValue(cConfigurationAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string CompanyName {
			get { return GetAttributeValue(cCompanyNameAttribute); }
			set { SetAttributeValue(cCompanyNameAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string BaseAddress {
			get { return GetAttributeValue(cBaseAddressAttribute); }
			set { SetAttributeValue(cBaseAddressAttribute, value); }
		}

		[Category ("Input Parameters")]
		public string AlgorithmID {
			get { return GetAttributeValue(cAlgorithmIDAttribute); }
			set { SetAttributeValue(cAlgorithmIDAttribute, value); }
		}

		#endregion



		/// <summary>
		/// The constructor forwards the parent, the XML node and the comment list unchanged to
		/// TaskElement; attribute access later works on that node.
		/// </summary>
		public ALElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) {
		}
		
		
		/// <summary>
		/// Gets a collection of output parameters.
		/// </summary>
		/// <returns>A <see cref="Hashtable" /> object whose keys are the supported output parameter names and whose boolean values 
		/// determine if the parameter is a required output parameter.</returns>
		public override Hashtable GetOutputParameters() {
            // A new table is built on every call, so a caller that changes the result does not
            // affect later calls. Hashtable.Add throws on a repeated key.
            Hashtable h = new Hashtable();

			// OutputAssembly maps to true, marking it a required output, and ExitCode maps to
			// false, marking it optional. A caller looking up "ExitCode" therefore gets false.
			h.Add (cOutputAssemblyAttribute, true);
			h.Add (cExitCodeAttribute, false);

			return h;
		}
	}
}
