using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	/// <summary>
	/// The object model wrapper for a 'FindInList' task element
	/// </summary>
	[Help("d49b9f84-52a2-4242-9269-b741a7a7e9f7")]
	[Associate(RuntimeVersion.Framework45, "FindInList", "Microsoft.Build.Tasks.FindInList")]
	public class FindInListElement : TaskElement
	{
		#region Local data members
		// Attribute name 'CaseSensitive'
		private const string cCaseSensitiveAttribute = "CaseSensitive";
		// Attribute name 'FindLastMatch'
		private const string cFindLastMatchAttribute = "FindLastMatch";
		// Attribute name 'ItemFound'
		private const string cItemFoundAttribute = "ItemFound";
		// Attribute name 'ItemSpecToFind'
		private const string cItemSpecToFindAttribute = "ItemSpecToFind";
        // Attribute name 'List'
        private const string cListAttribute = "List";
        // Attribute name "MatchFileNameOnly"
        private const string cMatchFileNameOnlyAttribute = "MatchFileNameOnly";
		#endregion

        #region Public properties
		/// <summary>
		/// Flag to control is the matching should be case sensitive
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string CaseSensitive
		{
			// Yes/no flag kept as the attribute's raw string, like all parameters here.
			get { return GetAttributeValue(cCaseSensitiveAttribute); }
			set { SetAttributeValue(cCaseSensitiveAttribute, value); }
		}
		/// <summary>
		/// Flag to control is the search for the List file should find the first or last match
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string FindLastMatch
		{
			get { return GetAttributeValue(cFindLastMatchAttribute); }
			set { SetAttributeValue(cFindLastMatchAttribute, value); }
		}
		/// <summary>
		/// *Output* The matching item, if found
		/// </summary>
		[Category("Input Parameters")]
		[Output]
		[ReadOnly(true)]
		public string ItemFound
		{
			// Read-only with no setter: the grid shows the value but cannot write it.
			get { return GetAttributeValue(cItemFoundAttribute); }
		}
		/// <summary>
		/// *Required* The file to search for in the list
		/// </summary>
		[Category("Input Parameters")]
		[Required]
		public string ItemSpecToFind
		{
			// Required, but an absent attribute is still returned as found rather than rejected
			// here.
			get { return GetAttributeValue(cItemSpecToFindAttribute); }
			set { SetAttributeValue(cItemSpecToFindAttribute, value); }
		}
		/// <summary>
		/// *Required* The file list that is searched within
		/// </summary>
		[Category("Input Parameters")]
		[Required]
		public string List
		{
			// Required, and edited as plain text rather than through a picker.
			get { return GetAttributeValue(cListAttribute); }
			set { SetAttributeValue(cListAttribute, value); }
		}
        /// <summary>
        /// Flag to control if only the file name (minus path and extension) is matched on or the whole path
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string MatchFileNameOnly
        {
          // Yes/no flag shown through the boolean converter but stored as text.
          get { return GetAttributeValue(cMatchFileNameOnlyAttribute); }
          set { SetAttributeValue(cMatchFileNameOnlyAttribute, value); }
        }
        #endregion
        /// <summary>
		/// Override used to explicitly define certain output parameters that can accept item groups
		/// </summary>
		/// <returns>A <see cref="Hashtable"/> containing parameter names for keys, and a Boolean indicating whether they 
		/// are collectibles for values</returns>
        public override Hashtable GetOutputParameters()
        {
            Hashtable returnValue = new Hashtable();
            // ItemFound is the only output listed, so it is the single parameter offered for
            // capture from this task.
            returnValue.Add(cItemFoundAttribute, false);
            return returnValue;
        }
        /// <summary>
		/// Standard constructor, takes parent and node
		/// </summary>
        public FindInListElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
          : base(parent, node, comments)
        { }
    }
}
