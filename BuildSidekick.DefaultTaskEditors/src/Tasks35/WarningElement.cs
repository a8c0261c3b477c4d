/*
 * Describes the Warning task for an editor, exposing Text, Code and HelpKeyword as string
 * properties over the attributes named by its constants. It also overrides ValidateAttributes,
 * handing the base overload the lists of required and optional attribute names together with the
 * caller's message list.
 */
using System;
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
	[Help("96ba5507-8b43-4f54-a1d7-9b15644dd56c")]
	[Associate(RuntimeVersion.Framework35,"Warning","Microsoft.Build.Tasks.Warning")]
	public class WarningElement : TaskElement
	{
		#region Constants
		/// <summary>
		/// Text and Code are also the names listed in ValidateAttributes, so renaming one changes
		/// both the attribute the property edits and the name that validation checks.
		/// </summary>
		private const String cTextAttribute = "Text";
		private const String cCodeAttribute = "Code";
		private const String cHelpKeywordAttribute = "HelpKeyword";
		#endregion

		#region Constructors
		public WarningElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent,node,comments)
		{}
		#endregion

		#region Properties
		[Category("Input Parameters")]
		[Required]
		[Description("Specifies text that will appear in the log")]
		public String Text
		{
			get { return GetAttributeValue(cTextAttribute); }
			set {SetAttributeValue(cTextAttribute,value); }
		}
		[Category("Input Parameters")]
		[Description("Specifies warning code value")]
		public String Code
		{
			get { return GetAttributeValue(cCodeAttribute); }
			set { SetAttributeValue(cCodeAttribute,value); }
		}
		[Category("Input Parameters")]
		[Description("Specifies help keyword relevant for the warning")]
		public String HelpKeyword
		{
			get { return GetAttributeValue(cHelpKeywordAttribute); }
			set { SetAttributeValue(cHelpKeywordAttribute, value); }
		}
		#endregion

		#region Overrides
		/// <summary>
		/// The required list holds only Text. The optional list holds Condition and ContinueOnError
		/// by literal name, plus Code and HelpKeyword through their constants. Both lists are
		/// rebuilt on each call, and the result is whatever the base overload returns for them.
		/// </summary>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			List<String> optAttributes = new List<string>();
			List<String> reqAttributes = new List<string>();

			reqAttributes.AddRange(new string[] {cTextAttribute});
			optAttributes.AddRange(new string[] { "Condition", "ContinueOnError", cCodeAttribute, cHelpKeywordAttribute});

			return base.ValidateAttributes(optAttributes, reqAttributes, messages);
		}
		#endregion
	}
}
