/*
 * Exposes the attributes of a Warning task's XML node as editable string properties. Each property
 * reads and writes the same-named attribute through the base attribute helpers, so no values are
 * kept in fields. ValidateAttributes sorts the accepted attribute names into required and optional
 * lists and hands them, with the message list, to the base overload.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Build.Framework;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.DefaultTaskEditors;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	/// <summary>
	/// Represents Warning task.
	/// </summary>
	/// <example>
	/// <!--Warning-->
	/// <Warning
	/// Text="Text (Required)"
	/// Code="Value"
	/// HelpKeyword="Value"
	/// File="Value"
	/// />
	/// </example>
	[Help( "96ba5507-8b43-4f54-a1d7-9b15644dd56c" )]
	[Associate( RuntimeVersion.Framework45, "Warning", "Microsoft.Build.Tasks.Warning" )]
	public class WarningElement : TaskElement
	{
		// Constants
		private const string cTextAttribute = "Text";
		/// <summary>
		/// Each constant is used by both its property and the validation lists, so it must match
		/// the XML attribute name exactly.
		/// </summary>
		private const string cCodeAttribute = "Code";
		private const string cHelpKeywordAttribute = "HelpKeyword";
		private const string cFile = "File";
		
		// Constructors
		#region
		public WarningElement( BaseElement parent, XmlNode node, List<XmlComment> comments ) : base( parent, node, comments ) { }
		#endregion
		// Properties
		#region
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Input Parameters")]		
		public string File
		{
			// The value is read from and written to the underlying XML node.
			get { return GetAttributeValue( cFile ); }
			set { SetAttributeValue( cFile, value ); }
		}

		/// <summary>
		/// Specifies warning code value
		/// </summary>
		[Category("Input Parameters")]
		[Description( "Specifies warning code value" )]
		public string Code
		{
			get { return GetAttributeValue( cCodeAttribute ); }
			set { SetAttributeValue( cCodeAttribute, value ); }
		}

		/// <summary>
		/// Specifies help keyword relevant for the warning
		/// </summary>
		[Category("Input Parameters")]
		[Description( "Specifies help keyword relevant for the warning" )]
		public string HelpKeyword
		{
			get { return GetAttributeValue( cHelpKeywordAttribute ); }
			set { SetAttributeValue( cHelpKeywordAttribute, value ); }
		}
		
		/// <summary>
		/// Specifies text that will appear in the log
		/// </summary>
		[Category("Input Parameters")]
		[Description( "Specifies text that will appear in the log" )]
		[Required]
		public string Text
		{
			get { return GetAttributeValue( cTextAttribute ); }
			set { SetAttributeValue( cTextAttribute, value ); }
		}
		#endregion
		// Overriden methods
		#region
		protected override bool ValidateAttributes( List<LogMessage> messages )
		{
			// Text is the only required attribute. Condition and ContinueOnError are added as
			// literals because they have no constants here; they sit alongside the three optional
			// task attributes.
			List<string> optionalAttributes = new List<string>();
			List<string> requiredAttributes = new List<string>();

			requiredAttributes.AddRange( new string[] { cTextAttribute } );
			optionalAttributes.AddRange( new string[] { "Condition", "ContinueOnError", cCodeAttribute, cHelpKeywordAttribute, cFile } );

			// The base overload receives both lists and adds any findings to messages; its result
			// is returned unchanged.
			return ValidateAttributes( optionalAttributes, requiredAttributes, messages );
		}
		#endregion
	}
}
