/*
 * Exposes the SetEnv task, registered for RuntimeVersion.Framework45 under SetEnv and
 * Microsoft.Build.CPPTasks.SetEnv, as four string properties that read and write through the
 * inherited GetAttributeValue and SetAttributeValue. GetOutputParameters separately lists
 * OutputEnvironmentVariable, which has no editable property.
 */
namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Xml;

	using Microsoft.Build.Framework;

	using BuildSidekick.ProjectDOM;
	using BuildSidekick.Editors;
	using BuildSidekick.DefaultTaskEditors.Editors;

	/// <summary>
	/// SetEnvElement
	/// </summary>
	[Associate(RuntimeVersion.Framework45, new[] { "SetEnv", "Microsoft.Build.CPPTasks.SetEnv" })]
	public class SetEnvElement : TaskElement
	{
		private const String cName = "Name";
		private const String cValue = "Value";
		private const String cPrefix = "Prefix";
		private const String cTarget = "Target";
		private const String cOutputEnvironmentVariable = "OutputEnvironmentVariable";

		#region Parameters
		// Called Name_Input in code but shown as Name through DisplayName. The stored key is still
		// cName, so the property's code name does not affect which attribute it edits.
		[Required]
		[DisplayName("Name")]
		[CategoryAttribute("Input Parameters")]
		public String Name_Input
		{
			get { return GetAttributeValue(cName); }
			set { SetAttributeValue(cName, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String Value
		{
			get { return GetAttributeValue(cValue); }
			set { SetAttributeValue(cValue, value); }
		}

		// Required and paired with the boolean converter, yet still a String, so the stored value
		// is text.
		[Required]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[CategoryAttribute("Input Parameters")]
		public String Prefix
		{
			get { return GetAttributeValue(cPrefix); }
			set { SetAttributeValue(cPrefix, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String Target
		{
			get { return GetAttributeValue(cTarget); }
			set { SetAttributeValue(cTarget, value); }
		}
		#endregion

		#region Constructor
		public SetEnvElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :base(parent, node, comments) { }
		#endregion
		#region Output Parameters
		// Returns a new one-entry table on each call, with OutputEnvironmentVariable mapped to
		// false.
		public override Hashtable GetOutputParameters()
		{
			Hashtable htOutputs = new Hashtable();
			htOutputs.Add(cOutputEnvironmentVariable, false);
			return htOutputs;
		}
		#endregion
	}
}
