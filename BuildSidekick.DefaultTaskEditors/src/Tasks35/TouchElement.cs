/*
 * Describes the Touch task for an editor, where five string properties map, through the base
 * accessors, to attributes named by the constants. Each property also carries a Description shown
 * with it. Files picks several paths through the multi-file editor, and AlwaysCreate and
 * ForceTouch use the Boolean converter. TouchedFiles is the single [Output] parameter and the one
 * name GetOutputParameters reports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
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
	[Help("8a978645-1393-4904-ae69-42afabd8c109")]
	[Associate(RuntimeVersion.Framework35,"Touch","Microsoft.Build.Tasks.Touch")]
	public class TouchElement: TaskElement
	{
		/// <summary>
		/// These are the attribute names passed to the base accessors; cTouchedFiles also serves as
		/// the key in the output table.
		/// </summary>
		private const String cAlwaysCreate = "AlwaysCreate";
		private const String cFiles = "Files";
		private const String cForceTouch = "ForceTouch";
		private const String cTouchedFiles = "TouchedFiles";
		private const String cTime = "Time";

		#region Constructors
		public TouchElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent,node,comments)
		{
		}
		#endregion


		#region Properties
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		[Description("If set to True, the task will create empty file for any file that does not exist")]
		public string AlwaysCreate
		{
			get { return GetAttributeValue(cAlwaysCreate); }
			set { SetAttributeValue(cAlwaysCreate, value); }
		}
		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		[Description("Set of files to touch")]
		public string Files
		{
			get { return GetAttributeValue(cFiles); }
			set { SetAttributeValue(cFiles, value); }
		}
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		[Description("If set to True, forces touch even on read-only files")]
		public string ForceTouch
		{
			get { return GetAttributeValue(cForceTouch); }
			set { SetAttributeValue(cForceTouch, value); }
		}
		/// <summary>
		/// Time is a plain string with no converter or editor, so this class checks no date or time
		/// format.
		/// </summary>
		[Category("Input Parameters")]
		[Description("Time to set on touched files (only if different from current time is required)")]
		public string Time
		{
			get { return GetAttributeValue(cTime); }
			set { SetAttributeValue(cTime, value); }
		}
		[Category("Input Parameters")]
		[Output]
		[Description("Set of files successfully touched by the task")]
		public string TouchedFiles
		{
			get { return GetAttributeValue(cTouchedFiles); }
			set { SetAttributeValue(cTouchedFiles, value); }
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Returns a new table on each call, holding only TouchedFiles mapped to false. A property
		/// newly marked [Output] does not appear here unless it is added by hand.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable parameters = new Hashtable();
			parameters.Add(cTouchedFiles, false);
			return parameters;
		}
		#endregion
	}
}
