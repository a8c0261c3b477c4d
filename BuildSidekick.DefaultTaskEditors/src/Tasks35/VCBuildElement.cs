/*
 * Exposes the VCBuild task's XML attributes as string properties for a property grid. Each getter
 * and setter passes one constant attribute name to the base class's GetAttributeValue or
 * SetAttributeValue, so the XML node held by TaskElement is the only state. Attributes on each
 * property choose what the grid shows: folder and file pickers, or boolean and platform
 * converters. Platform adds a display default, and GetOutputParameters reports ExitCode as the
 * task's output.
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
	/// Editable VCBuild task element; ExitCode is the only output it reports.
	/// </summary>
	[Help("0dba862c-ccd9-41ac-8f22-bbaec18661fc")]
	[Associate(RuntimeVersion.Framework35,"VCBuild","Microsoft.Build.Tasks.VCBuild")]
	public class VCBuildElement : TaskElement
	{
#region Properties
		/// <summary>
		/// Each constant is the attribute name read and written on the task's XML node, so changing
		/// its text changes which attribute a property reaches, while the property name only labels
		/// the grid row.
		/// </summary>
		private const String cAdditionalLibPaths = "AdditionalLibPaths";
		private const String cAdditionalOptions = "AdditionalOptions";
		private const String cClean = "Clean";
		private const String cConfiguration = "Configuration";
		/// <summary>
		/// ExitCode's getter and the output table in GetOutputParameters both use this one
		/// constant, so the property and the reported output always name the same attribute.
		/// </summary>
		private const String cExitCode = "ExitCode";
		private const String cOverride = "Override";
		private const String cPlatform = "Platform";
		private const String cProjects = "Projects";
		private const String cRebuild = "Rebuild";
		private const String cSolutionFile = "SolutionFile";
		private const String cTimeout = "Timeout";
		private const String cToolPath = "ToolPath";
		private const String cUserEnvironment = "UserEnvironment";

		/// <summary>
		/// Uses the folder picker, so a chosen folder replaces the whole attribute text.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string AdditionalLibPaths
		{
			// The folder picker's result goes through the same setter as typed text, so a picked
			// folder replaces any earlier list held in this attribute.
			get { return GetAttributeValue(cAdditionalLibPaths); }
			set { SetAttributeValue(cAdditionalLibPaths, value); }
		}
		[Category("Input Parameters")]
		public string AdditionalOptions
		{
			get { return GetAttributeValue(cAdditionalOptions); }
			set { SetAttributeValue(cAdditionalOptions, value); }
		}
		/// <summary>
		/// Clean, Rebuild and UserEnvironment keep string values under a boolean converter, so the
		/// grid offers a choice while any other text already in the attribute reads back as stored.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string Clean
		{
			get { return GetAttributeValue(cClean); }
			set { SetAttributeValue(cClean, value); }
		}
		[Category("Input Parameters")]
		public string Configuration
		{
			get { return GetAttributeValue(cConfiguration); }
			set { SetAttributeValue(cConfiguration, value); }
		}
		/// <summary>
		/// Read-only: with no setter the grid cannot write ExitCode, unlike the ExitCode property
		/// of SGen.
		/// </summary>
		[Category("Input Parameters")]
		[Output]
		public string ExitCode
		{
			get { return GetAttributeValue(cExitCode); }
		}
		[Category("Input Parameters")]
		public string Override
		{
			get { return GetAttributeValue(cOverride); }
			set { SetAttributeValue(cOverride, value); }
		}
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.DefaultTaskEditors.Editors.BuildSidekickPlatformTypeConverter))]
		public string Platform
		{
			// When the attribute is missing or empty the getter shows AnyCPU, but nothing is
			// written back, so the file keeps no Platform attribute until the user sets one.
			get 
			{
				String s = GetAttributeValue(cPlatform);
				// IsNullOrEmpty treats a missing attribute and an empty one the same way, so both
				// read back as AnyCPU.
				if (String.IsNullOrEmpty(s))
					return PlatformType.AnyCPU.ToString();
				// Any non-empty text, including a value outside the converter's list, is returned
				// exactly as stored.
				return s;
			}
			// Only this setter writes Platform to the node; the AnyCPU shown by the getter is
			// never stored by reading.
			set { SetAttributeValue(cPlatform, value); }
		}
		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		[Required]
		public string Projects
		{
			// Projects is marked Required and uses the multi-file picker, so several chosen files
			// end up in this one attribute string.
			get { return GetAttributeValue(cProjects); }
			set { SetAttributeValue(cProjects, value); }
		}
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string Rebuild
		{
			get { return GetAttributeValue(cRebuild); }
			set { SetAttributeValue(cRebuild, value); }
		}
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string SolutionFile
		{
			get { return GetAttributeValue(cSolutionFile); }
			set { SetAttributeValue(cSolutionFile, value); }
		}
		[Category("Input Parameters")]
		public string Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string UserEnvironment
		{
			get { return GetAttributeValue(cUserEnvironment); }
			set { SetAttributeValue(cUserEnvironment, value); }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// The constructor adds no state; parent, node and comments go straight to the base, which
		/// holds the node every property reads.
		/// </summary>
		public VCBuildElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent,node,comments)
		{
		}
		#endregion


		#region Overrides
		/// <summary>
		/// Only ExitCode is listed, in a new table on each call, matching the one property marked
		/// Output.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable parameters = new Hashtable();
			// The key is the attribute constant and the flag given for ExitCode is false;
			// ALElement gives true for OutputAssembly, so the flag is set per output.
			parameters.Add(cExitCode, false);
			return parameters;
		}

		#endregion
	}
}
