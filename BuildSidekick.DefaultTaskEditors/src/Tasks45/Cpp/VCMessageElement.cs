/*
 * Exposes the VCMessage task, registered for RuntimeVersion.Framework45 under VCMessage and
 * Microsoft.Build.CPPTasks.VCMessage, as three string properties backed by the inherited
 * GetAttributeValue and SetAttributeValue. It does not override GetOutputParameters, so whatever
 * TaskElement provides applies.
 */
namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Xml;

	using Microsoft.Build.Framework;

	using BuildSidekick.ProjectDOM;
	using BuildSidekick.Editors;
	using BuildSidekick.DefaultTaskEditors.Editors;

	/// <summary>
	/// VCMessageElement
	/// </summary>
	[Associate(RuntimeVersion.Framework45, new[] { "VCMessage", "Microsoft.Build.CPPTasks.VCMessage" })]
	public class VCMessageElement : TaskElement
	{
		private const String cCode = "Code";
		private const String cType = "Type";
		private const String cArguments = "Arguments";

		#region Parameters
		// Code is the only Required parameter. Type and Arguments are optional plain text with no
		// converter or editor.
		[Required]
		[CategoryAttribute("Input Parameters")]
		public String Code
		{
			get { return GetAttributeValue(cCode); }
			set { SetAttributeValue(cCode, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String Type
		{
			get { return GetAttributeValue(cType); }
			set { SetAttributeValue(cType, value); }
		}

		[CategoryAttribute("Input Parameters")]
		public String Arguments
		{
			get { return GetAttributeValue(cArguments); }
			set { SetAttributeValue(cArguments, value); }
		}
		#endregion

		#region Constructor
		// Forwards its arguments unchanged to TaskElement and adds no state of its own.
		public VCMessageElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :base(parent, node, comments) { }
		#endregion
	}
}
