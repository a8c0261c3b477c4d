/*
 * Exposes the parameters of the C++ VCToolTask as string properties that a property grid can edit.
 * Each property reads and writes the XML attribute whose name matches a constant below, through
 * the base element's GetAttributeValue and SetAttributeValue, so no state is kept outside the XML
 * node. Category, TypeConverter and Editor attributes control how each value is grouped and edited
 * in the grid. GetOutputParameters reports ExitCode, which has a key constant but no property
 * here.
 */
namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;



using BuildSidekick;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;

using BuildSidekick.DefaultTaskEditors.Editors;


	/// <summary>
	/// Ties this editor to the "VCToolTask" name and its full task type name for
	/// RuntimeVersion.Framework45.
	/// </summary>
	[AssociateAttribute(RuntimeVersion.Framework45, "VCToolTask", "Microsoft.Build.CPPTasks.VCToolTask")]
	public class VCToolTaskElement : TaskElement
	{
		/// <summary>
		/// These strings are the attribute names themselves, so each must match the XML spelling
		/// exactly; a typo would read and write a different attribute without any error.
		/// </summary>
		const string cAdditionalOptions = "AdditionalOptions";
		const string cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
		const string cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
		/// <summary>
		/// Used only as the output parameter key in GetOutputParameters, never as an attribute a
		/// property reads or writes.
		/// </summary>
		const string cExitCode = "ExitCode";
		const string cYieldDuringToolExecution = "YieldDuringToolExecution";
		const string cUseCommandProcessor = "UseCommandProcessor";
		const string cEchoOff = "EchoOff";
		const string cToolExe = "ToolExe";
		const string cToolPath = "ToolPath";
		const string cEnvironmentVariables = "EnvironmentVariables";
		const string cTimeout = "Timeout";
		const string cStandardOutputImportance = "StandardOutputImportance";
		const string cStandardErrorImportance = "StandardErrorImportance";
		const string cLogStandardErrorAsError = "LogStandardErrorAsError";
	
		/// <summary>
		/// Every parameter property is grouped under the same "Input Parameters" category, so they
		/// all appear together in the grid.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string AdditionalOptions
		{
			get { return GetAttributeValue(cAdditionalOptions); }
			set { SetAttributeValue(cAdditionalOptions, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		public string AcceptableNonZeroExitCodes
		{
			get { return GetAttributeValue(cAcceptableNonZeroExitCodes); }
			set { SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		public string ActiveToolSwitchesValues
		{
			get { return GetAttributeValue(cActiveToolSwitchesValues); }
			set { SetAttributeValue(cActiveToolSwitchesValues, value); }
		}
		/// <summary>
		/// The property type stays string with this converter, so the attribute keeps whatever text
		/// is set; the converter only changes how the value is edited.
		/// </summary>
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[System.ComponentModel.Category("Input Parameters")]
		public string YieldDuringToolExecution
		{
			get { return GetAttributeValue(cYieldDuringToolExecution); }
			set { SetAttributeValue(cYieldDuringToolExecution, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		public string UseCommandProcessor
		{
			get { return GetAttributeValue(cUseCommandProcessor); }
			set { SetAttributeValue(cUseCommandProcessor, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		public string EchoOff
		{
			get { return GetAttributeValue(cEchoOff); }
			set { SetAttributeValue(cEchoOff, value); }
		}
		/// <summary>
		/// ToolExe gets a file picker and ToolPath a folder picker, matching an executable name and
		/// a directory.
		/// </summary>
		[System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string ToolExe
		{
			get { return GetAttributeValue(cToolExe); }
			set { SetAttributeValue(cToolExe, value); }
		}
		[System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		public string EnvironmentVariables
		{
			get { return GetAttributeValue(cEnvironmentVariables); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}
		/// <summary>
		/// Stored as raw attribute text; no numeric check is made here.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		public string StandardOutputImportance
		{
			get { return GetAttributeValue(cStandardOutputImportance); }
			set { SetAttributeValue(cStandardOutputImportance, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		public string StandardErrorImportance
		{
			get { return GetAttributeValue(cStandardErrorImportance); }
			set { SetAttributeValue(cStandardErrorImportance, value); }
		}
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[System.ComponentModel.Category("Input Parameters")]
		public string LogStandardErrorAsError
		{
			get { return GetAttributeValue(cLogStandardErrorAsError); }
			set { SetAttributeValue(cLogStandardErrorAsError, value); }
		}

		
		/// <summary>
		/// Passes parent, node and comments straight to the base class and adds no state of its
		/// own.
		/// </summary>
		public VCToolTaskElement(BaseElement parent, XmlNode node, List<XmlComment> comments) 
			:base(parent, node, comments)
		{
			
			
		}


		/// <summary>
		/// Builds a new table on each call, so a caller can change the result without affecting
		/// later calls.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable ht = new Hashtable();
			
			// Hashtable.Add throws on a duplicate key, so each output added here needs its own
			// distinct key.
			ht.Add(cExitCode, false);
			return ht;
		}
	}
	
}
