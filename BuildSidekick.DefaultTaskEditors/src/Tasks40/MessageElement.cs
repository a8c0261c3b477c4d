/*
 * Edits the Message task for RuntimeVersion.Framework40 and adds validation on top of the base
 * TaskElement checks. Text and Importance read and write attributes through the base accessors,
 * and Importance reads as "normal" when unset. Validate sends Importance values to
 * ValidateImportance and every other property to the base. ValidateAttributes hands the lists of
 * required and optional attribute names to the base overload.
 */
using System;
using System.Collections.Generic;

using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.ProjectDOM;

using Microsoft.Build.Framework;

using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	[Associate(RuntimeVersion.Framework40, "Message", "Microsoft.Build.Tasks.Message"),
	 Help("2293309d-42b6-46dc-9684-8c146f66bc28")]
	public class MessageElement : TaskElement
	{
		#region Private

		private const string cTextAttribute = "Text";
		private const string cImportanceAttribute = "Importance";

		#endregion

		#region Constructors

		public MessageElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}

		#endregion 

		#region Properties

		[Category(cCategoryInputParameters),
		 Description("Text of the message")]
		public string Text
		{
			get { return GetAttributeValue(cTextAttribute); }
			set { SetAttributeValue(cTextAttribute, value); }
		}

		[Category(cCategoryInputParameters),
		 Description("Importance of the message. The setting also affects the color of the message as it appears in the console log"),
		 TypeConverter(typeof(BuildSidekickImportanceConverter)),
		 DisplayName("Importance")]
		public string Importance
		{
			// An absent or empty attribute reads as the enum member's name, "normal", so the
			// editor shows a value even though nothing is written to the XML.
			get { string temp = GetAttributeValue(cImportanceAttribute); return (string.IsNullOrEmpty(temp) ? MessageImportance.normal.ToString() : temp); }
			set { SetAttributeValue(cImportanceAttribute, value); }
		}

		#endregion 

		#region Validation

		/// <summary>
		/// Checks run in order: a value accepted by CheckForPropertyItemItemMetadata passes, then
		/// null or empty passes, then any name Enum.Parse matches ignoring case. For example,
		/// "HIGH" passes and "urgent" fails; a digit string such as "5" also parses.
		/// </summary>
		bool ValidateImportance(string propertyValue)
		{
			if (CheckForPropertyItemItemMetadata(propertyValue))
			{
				return true;
			}

			// Must come before the parse, because Enum.Parse throws on null or empty input, and
			// that would be reported as a failure.
			if (string.IsNullOrEmpty(propertyValue))
			{
				return true;
			}

			try
			{
				Enum.Parse(typeof(MessageImportance), propertyValue, true);
			}
			catch
			{
				// Reports the failure with an empty message list and the attribute name, then
				// rejects the value.
				NotifyTypeValidationFailed(new List<LogMessage>(), MessageElement.cImportanceAttribute);

				return false;
			}

			return true;
		}

		public override bool Validate(string propertyName, string propertyValue)
		{
			// The property name is compared with the attribute constant; this works because both
			// are named "Importance".
			if (propertyName == MessageElement.cImportanceAttribute)
			{
				return ValidateImportance(propertyValue);
			}

			return base.Validate(propertyName, propertyValue);
		}

		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			List<string> optional = new List<string>();
			List<string> required = new List<string>();

			// Text is required, while Condition, Importance and ContinueOnError are optional.
			required.AddRange(new string[] { cTextAttribute });
			optional.AddRange(new string[] { "Condition", cImportanceAttribute, "ContinueOnError" });

			// Attributes outside both lists are left to the base overload to judge.
			return base.ValidateAttributes(optional, required, messages);
		}

		#endregion 
	}
}
