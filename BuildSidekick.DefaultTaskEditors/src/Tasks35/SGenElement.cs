/*
 * Describes the SGen build task for an editor. Each task parameter is a string property that reads
 * and writes an attribute of the underlying node through the base class accessors, keyed by the
 * name constants declared first. Component-model attributes on each property pick its grid
 * category, editor and type converter, and Microsoft.Build.Framework attributes mark the required
 * and output parameters. GetOutputParameters lists the output names a second time, so the [Output]
 * markings and that table must be kept in step by hand.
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
	/// <summary>
	/// The Help and Associate attributes tie the class to a help entry and to the framework
	/// version, element name and task type string passed to them. The constructor signature is the
	/// same one every task element class in this document uses.
	/// </summary>
	[Help("22c5ade4-4159-4667-b891-0c1aa06f4df5")]
	[Associate(RuntimeVersion.Framework35,"SGen","Microsoft.Build.Tasks.SGen")]
	public class SGenElement: TaskElement
	{
		/// <summary>
		/// Each constant is the exact attribute name handed to GetAttributeValue and
		/// SetAttributeValue. Changing a string here changes which attribute a property reads and
		/// writes, and also which keys GetOutputParameters returns.
		/// </summary>
		private const String cBuildAssemblyName       = "BuildAssemblyName";
		private const String cBuildAssemblyPath       = "BuildAssemblyPath";
		private const String cDelaySign               = "DelaySign";
		private const String cExitCode                = "ExitCode";
		private const String cKeyContainer            = "KeyContainer";
		private const String cKeyFile                 = "KeyFile";
		private const String cReferences              = "References";
		private const String cSerializationAssembly   = "SerializationAssembly";
		private const String cSerializationAssemblyName = "SerializationAssemblyName";
		private const String cShouldGenerateSerializer  = "ShouldGenerateSerializer";
		private const String cTimeout                 = "Timeout";
		private const String cToolPath                = "ToolPath";
		private const String cUseProxyTypes           = "UseProxyTypes";

		#region Properties
		/// <summary>
		/// ShouldGenerateSerializer, UseProxyTypes and DelaySign use the Boolean converter but are
		/// declared as string, so the attribute text is stored as given rather than parsed to a
		/// bool by this class.
		/// </summary>
		[Category("Input Parameters")]
		[Required]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string ShouldGenerateSerializer
		{
			get { return GetAttributeValue(cShouldGenerateSerializer); }
			set { SetAttributeValue(cShouldGenerateSerializer, value); }
		}
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string UseProxyTypes
		{
			get { return GetAttributeValue(cUseProxyTypes); }
			set { SetAttributeValue(cUseProxyTypes, value); }
		}
		/// <summary>
		/// BuildAssemblyPath and ToolPath use the folder picker, while KeyFile further down uses
		/// the single-file picker.
		/// </summary>
		[Category("Input Parameters")]
		[Required]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string BuildAssemblyPath
		{
			get { return GetAttributeValue(cBuildAssemblyPath); }
			set { SetAttributeValue(cBuildAssemblyPath, value); }
		}
		[Category("Input Parameters")]
		[Required]
		public string BuildAssemblyName
		{
			get { return GetAttributeValue(cBuildAssemblyName); }
			set { SetAttributeValue(cBuildAssemblyName, value); }
		}
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}
		[Category("Input Parameters")]
		public string Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}
		[Category("Input Parameters")]
		public string References
		{
			get { return GetAttributeValue(cReferences); }
			set { SetAttributeValue(cReferences, value); }
		}
		[Category("Input Parameters")]
		public string KeyContainer
		{
			get { return GetAttributeValue(cKeyContainer); }
			set { SetAttributeValue(cKeyContainer, value); }
		}
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string KeyFile
		{
			get { return GetAttributeValue(cKeyFile); }
			set { SetAttributeValue(cKeyFile, value); }
		}
		/// <summary>
		/// ExitCode and SerializationAssembly carry [Output] and are the only two names
		/// GetOutputParameters reports.
		/// </summary>
		[Category("Input Parameters")]
		[Output]
		public string ExitCode
		{
			get { return GetAttributeValue(cExitCode); }
			set { SetAttributeValue(cExitCode, value); }
		}
		[Category("Input Parameters")]
		[Output]
		public string SerializationAssembly
		{
			get { return GetAttributeValue(cSerializationAssembly); }
			set { SetAttributeValue(cSerializationAssembly, value); }
		}
		[Category("Input Parameters")]
		public string SerializationAssemblyName
		{
			get { return GetAttributeValue(cSerializationAssemblyName); }
			set { SetAttributeValue(cSerializationAssemblyName, value); }
		}
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string DelaySign
		{
			get { return GetAttributeValue(cDelaySign); }
			set { SetAttributeValue(cDelaySign, value); }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Passes parent, node and comments straight to TaskElement; the class keeps no state of
		/// its own beyond the name constants.
		/// </summary>
		public SGenElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent,node,comments)
		{
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Builds a fresh table on each call, mapping each output parameter name to false.
		/// Hashtable.Add throws ArgumentException on a duplicate key, so each name may be added
		/// only once.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable parameters = new Hashtable();
			parameters.Add(cExitCode, false);
			parameters.Add(cSerializationAssembly, false);
			return parameters;		
		}
		#endregion
	}
}
