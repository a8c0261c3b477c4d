using System.Collections.Generic;
using System.Xml;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
	/// Raw XML typed for one element, parsed into nodes of the project document: the element and
	/// the comments written before it.
	/// </summary>
	public class XmlPresentation
	{
		#region Fields
		private XmlElement _element;
		private List<XmlComment> _comments;
		#endregion

		#region Properties
		public XmlElement Element
		{
			get { return _element; }
		}

		public List<XmlComment> Comments
		{
			get { return _comments; }
		}
		#endregion

		#region Constructors
		public XmlPresentation(XmlElement element, List<XmlComment> comments)
		{
			_element = element;
			_comments = comments;
		}
		#endregion
	}
}
