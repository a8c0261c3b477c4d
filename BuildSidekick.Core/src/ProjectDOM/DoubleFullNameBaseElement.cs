namespace BuildSidekick.ProjectDOM {
	using System.Collections.Generic;
	using System.Xml;

	/// <summary>
	/// This the base for all major MSBuild elements.
	/// Contains all attributes available for any element that is not a root element.
	/// </summary>
	public abstract class DoubleFullNameBaseElement : BaseElement {

		/// <summary>
		/// This value limits displaying of the long value of the XML element's attributes in the property window.
		/// </summary>
		protected readonly int cMaxValueLength = 20;

		/// <summary>
		/// Default construtor - linking this element to the specified parent element.
		/// </summary>
		public DoubleFullNameBaseElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :
			base(parent, node, comments) {
		}

		/// <summary>
		/// Constructor for external elements.
		/// </summary>
		protected DoubleFullNameBaseElement(XmlNode node, List<XmlComment> comments, bool imported) : base(node, comments, imported) {
		}

		/// <summary>
		/// Returns the expanded name of the element together with the specified value.
		/// </summary>
		public string GetFullName(string value) {
			if( string.IsNullOrEmpty(value) ) {
				return Name;
			} else {
				return string.Format(cFullTextFormat, Name, value);
			}
		}

		/// <summary>
		/// Returns the short method of the name of this element - with '...' following the
		/// name of the element.  This can be used in the tree view caption to save space.
		/// </summary>
		public string GetShortName(string value) {
			// Values up to cMaxValueLength characters are shown whole; longer ones are cut to that
			// length and followed by cMultiDots.
			if( string.IsNullOrEmpty(value) ) {
				return Name;
			} else if( value.Length <= this.cMaxValueLength ) {
				return string.Format(cFullTextFormat, Name, value);
			} else {
				// With the limit of 20, a 30-character value keeps its first 20 characters, and
				// cMultiDots is added after them.
				return string.Format(cFullTextFormat, Name, string.Format(cTextFormat, value.Substring(0, this.cMaxValueLength), cMultiDots));
			}
		}

		/// <summary>
		/// Get the maximum length of the name of the element.
		/// We can consider values that are longer than the cMaxValueLength shortened.
		/// </summary>
		/// <returns></returns>
		public override int GetMaxLength() {
			// This is the caption length when a value is at the limit: the formatted name with an
			// empty value, plus cMaxValueLength. The length of cMultiDots is not added.
			return cMaxValueLength +
				string.Format(cFullTextFormat, Name, string.Empty).Length;
		}
	}
}
