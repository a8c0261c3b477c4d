using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.DefaultTaskEditors;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using Microsoft.Build.Framework;
using BuildSidekick.DefaultTaskEditors.Tasks20;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
	/// <summary>
	/// <c>MessageElement</c> class provides methods and properties to work with &lt;Message&gt; task elements.
	/// </summary>
	[Help("2293309d-42b6-46dc-9684-8c146f66bc28" )]
	[Associate( RuntimeVersion.Framework20, "Message", "Microsoft.Build.Tasks.Message" )]
	public class MessageElement : TaskElement
	{
		#region attribute names
		/// <summary>
		/// Text and Importance are the attribute names written to the Message element.
		/// </summary>
		private const string cTextAttribute = "Text";
		private const string cImportanceAttribute = "Importance";
		#endregion

		#region properties

		/// <summary>
		/// Gets or sets <c>Text</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Description( "Text of the message" )]
		[Category( "Input Parameters" )]
		public string Text
		{
			get
			{
				return GetAttributeValue( cTextAttribute );
			}

			set
			{
				SetAttributeValue( cTextAttribute, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>Importance</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[TypeConverter( typeof( BuildSidekickImportanceConverter ) )]
		[DisplayName( "Importance" )]
		[Description( "Importance of the message. The setting also affects the color of the message as it appears in the console log" )]
		[Category( "Input Parameters" )]
		public string Importance
		{
			get
			{
				// A missing or empty attribute reads as normal, so the grid shows the default
				// instead of a blank, and nothing is written back.
				string value = GetAttributeValue( cImportanceAttribute );
				if ( string.IsNullOrEmpty( value ) ) 
				{
					return MessageImportance.normal.ToString();
				}

				return value;
			}

			set
			{
				SetAttributeValue( cImportanceAttribute, value );
			}
		}
		#endregion

		#region constructors
		/// <summary>
		/// Creates Message element
		/// </summary>
		/// <param name="parent">Parent node</param>
		/// <param name="node">BuildSidekick node</param>
		/// <param name="comments">Generated task comments</param>
		public MessageElement( BaseElement parent, XmlNode node, List<XmlComment> comments ):
			base( parent, node, comments )
		{
		}

		#endregion

		#region validation
		/// <summary>
		/// Accepts property, item or metadata references, empty values and any MessageImportance
		/// name in any case; anything else triggers a type-validation notice and returns false.
		/// </summary>
		private bool ValidateImportance( string propertyValue )
		{
			// References are checked first because their text is only known at build time and
			// would never parse as an enum name.
			if ( CheckForPropertyItemItemMetadata( propertyValue ) )
				return true;

			//can be null
			if ( String.IsNullOrEmpty( propertyValue ) )
				return true;

			// Enum.Parse throws on an unknown name, so the catch is what turns bad input into a
			// false result.
			try
			{
				Enum.Parse( typeof( MessageImportance ), propertyValue, true );
			}
			catch
			{
				// An empty message list is passed, so only the attribute name identifies the
				// failure.
				NotifyTypeValidationFailed( new List<LogMessage>(), cImportanceAttribute );
				return false;
			}

			return true;
		}
		/// <summary>
		///Overrides value validation method.
		/// </summary>
		/// <param name="propertyName">Property name</param>
		/// <param name="propertyValue">Property value</param>
		/// <returns>True if property value type matches the property value type, false if not.</returns>
		public override bool Validate( string propertyName, string propertyValue )
		{
			// Only Importance has its own check; every other attribute goes through the base
			// rules.
			if ( propertyName == cImportanceAttribute )
			{
				return ValidateImportance( propertyValue );
			}

			return base.Validate( propertyName, propertyValue );
		}
		/// <summary>
		/// Validates attributes on task element after save
		/// </summary>
		/// <param name="messages">Validation messages</param>
		/// <returns>True if everything is ok, false if not</returns>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			// Text is required, while Condition, Importance and ContinueOnError are optional, so
			// the base check leaves an unset Importance alone.
			List<string> optional = new List<string>();
			List<string> required = new List<string>();
			required.AddRange(new string[] { cTextAttribute });
			optional.AddRange(new string[] { "Condition", cImportanceAttribute, "ContinueOnError" });
			return base.ValidateAttributes(optional, required, messages);
		}


		#endregion
	}

}
