using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.Core.Properties;
using BuildSidekick.Editors;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// The OnError element of a target: the targets to run when a task of the target fails. It
	/// takes no children.
	/// </summary>
	public class OnErrorElement : TaskElement
	{
		#region Constants
		private const string cExecuteTargets = "ExecuteTargets";
		#endregion

		#region Properties
		[Category(Categories.cCategoryTaskSpecific),
		ContainsTargets,
		Editor(typeof(TargetSelectionEditor), typeof(UITypeEditor))]
		public string ExecuteTargets
		{
			get { return GetAttributeValue(cExecuteTargets); }
			set { SetAttributeValue(cExecuteTargets, value); }
		}
		#endregion

		#region Constructors
		public OnErrorElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}
		#endregion

		#region Methods
		public override bool CanAddChild(ElementType elementType, ref string message)
		{
			message = Resources.MessageElementNotAllowedHere;
			return false;
		}

		/// <summary>
		/// ExecuteTargets is required, Condition is allowed.
		/// </summary>
		protected override bool ValidateAttributes(List<LogMessage> messages)
		{
			return ValidateAttributes(new List<string>(new string[] { cCondition }), new List<string>(new string[] { cExecuteTargets }), messages);
		}
		#endregion
	}
}
