/*
 * Exposes the parameters of the MSBuild SGen task as string properties backed by XML attributes of
 * the task node, for editing in a property grid. Each property's getter and setter pass through
 * the base class's GetAttributeValue and SetAttributeValue, using a constant below as the
 * attribute name. BuildAssemblyName, BuildAssemblyPath and ShouldGenerateSerializer carry
 * MSBuild's [Required] marker. ExitCode and SerializationAssembly are marked [Output], and
 * GetOutputParameters reports both of them as optional.
 */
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
	/// Associate binds this class to the "SGen" task and its full type name for Framework20; the
	/// Help value is an opaque identifier.
	/// </summary>
	[Help("22c5ade4-4159-4667-b891-0c1aa06f4df5")]
	[Associate(RuntimeVersion.Framework20, "SGen", "Microsoft.Build.Tasks.SGen")]
	public class SGenElement : TaskElement {

		/// <summary>
		/// Each constant is the saved attribute name and the key that a property's getter and
		/// setter share. cExitCode and cSerializationAssembly are also reused as keys in
		/// GetOutputParameters.
		/// </summary>
		private const string cBuildAssemblyName = "BuildAssemblyName";
		private const string cBuildAssemblyPath = "BuildAssemblyPath";
		private const string cDelaySign = "DelaySign";
		private const string cExitCode = "ExitCode";
		private const string cKeyContainer = "KeyContainer";
		private const string cKeyFile = "KeyFile";
		private const string cReferences = "References";
		private const string cSerializationAssembly = "SerializationAssembly";
		private const string cSerializationAssemblyName = "SerializationAssemblyName";
		private const string cShouldGenerateSerializer = "ShouldGenerateSerializer";
		private const string cTimeout = "Timeout";
		private const string cToolPath = "ToolPath";
		private const string cUseProxyTypes = "UseProxyTypes";

		/// <summary>
		/// Unlike the other elements, the constructor comes before the properties. It only forwards
		/// the parent, the node and the comments to TaskElement.
		/// </summary>
		public SGenElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) {}
		
		/// <summary>
		/// [Required] comes from Microsoft.Build.Framework and marks BuildAssemblyName as a
		/// parameter the task must be given.
		/// </summary>
		[Category ("Input Parameters")]
		[Required]
		public string BuildAssemblyName {
			get { return GetAttributeValue(cBuildAssemblyName); }
			set { SetAttributeValue(cBuildAssemblyName, value); }
		}

		/// <summary>
		/// BuildAssemblyPath is both required and edited with the folder picker.
		/// </summary>
		[Editor (typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		[Required]
		[Category ("Input Parameters")]
		public string BuildAssemblyPath {
			get { return GetAttributeValue(cBuildAssemblyPath); }
			set { SetAttributeValue(cBuildAssemblyPath, value); }
		}

		[Category ("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string DelaySign {
			get { return GetAttributeValue(cDelaySign); }
			set { SetAttributeValue(cDelaySign, value); }
		}

		/// <summary>
		/// ExitCode here has a setter and no ReadOnly marker, so the grid lets it be edited like
		/// any other attribute.
		/// </summary>
		[Output]
		[Category ("Input Parameters")]
		public string ExitCode {
			get { return GetAttributeValue(cExitCode); }
			set { SetAttributeValue(cExitCode, value); }
		}

		[Category ("Input Parameters")]
		public string KeyContainer {
			get { return GetAttributeValue(cKeyContainer); }
			set { SetAttributeValue(cKeyContainer, value); }
		}

		[Editor (typeof(FileSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string KeyFile {
			get { return GetAttributeValue(cKeyFile); }
			set { SetAttributeValue(cKeyFile, value); }
		}

		[Category ("Input Parameters")]
		public string References {
			get { return GetAttributeValue(cReferences); }
			set { SetAttributeValue(cReferences, value); }
		}

		[Output]
		[Category ("Input Parameters")]
		public string SerializationAssembly {
			get { return GetAttributeValue(cSerializationAssembly); }
			set { SetAttributeValue(cSerializationAssembly, value); }
		}

		[Category ("Input Parameters")]
		public string SerializationAssemblyName {
			get { return GetAttributeValue(cSerializationAssemblyName); }
			set { SetAttributeValue(cSerializationAssemblyName, value); }
		}

		/// <summary>
		/// ShouldGenerateSerializer is required and boolean-style, but it is still stored as text.
		/// </summary>
		[Required]
		[Category ("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string ShouldGenerateSerializer {
			get { return GetAttributeValue(cShouldGenerateSerializer); }
			set { SetAttributeValue(cShouldGenerateSerializer, value); }
		}

		[Category ("Input Parameters")]
		public string Timeout {
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}

		/// <summary>
		/// ToolPath uses the folder picker, as ToolPath does in the AL element.
		/// </summary>
		[Editor (typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		[Category ("Input Parameters")]
		public string ToolPath {
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}

		[Category ("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string UseProxyTypes {
			get { return GetAttributeValue(cUseProxyTypes); }
			set { SetAttributeValue(cUseProxyTypes, value); }
		}

		/// <summary>
		/// Gets a collection of output parameters.
		/// </summary>
		/// <returns>A <see cref="Hashtable" /> object whose keys are the supported output parameter names and whose boolean values 
		/// determine if the parameter is a required output parameter.</returns>
		public override Hashtable GetOutputParameters() {
			// A new table is built on each call, so callers cannot alter the result of a later
			// call.
			Hashtable h = new Hashtable ();
			
			// Both outputs map to false, so neither is required. A lookup of
			// "SerializationAssembly" returns false.
			h.Add (cExitCode, false);
			h.Add (cSerializationAssembly, false);
			
			return h;
		}



	}
}
