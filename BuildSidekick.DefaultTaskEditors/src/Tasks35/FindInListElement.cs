/*
 * Exposes the attributes of a FindInList task element as string properties that read and write the
 * matching XML attribute through the base helpers, with the class attributes binding it to the
 * task's short and fully qualified names for Framework35. ItemSpecToFind and List are marked
 * Required, three switches use the boolean converter, and ItemFound is the single read-only output
 * that GetOutputParameters reports.
 */
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Xml;

using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    [Help("d49b9f84-52a2-4242-9269-b741a7a7e9f7")]
    [Associate(RuntimeVersion.Framework35, "FindInList", "Microsoft.Build.Tasks.FindInList")]
    public class FindInListElement : TaskElement
    {
        public FindInListElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// CaseSensitive, FindLastMatch and MatchFileNameOnly stay strings in the XML; their grid
        /// entry is shaped by the boolean converter.
        /// </summary>
        private const string cCaseSensitiveAttribute = "CaseSensitive";
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string CaseSensitive
        {
            get { return GetAttributeValue(cCaseSensitiveAttribute); }
            set { SetAttributeValue(cCaseSensitiveAttribute, value); }
        }
        private const string cFindLastMatchAttribute = "FindLastMatch";
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string FindLastMatch
        {
            get { return GetAttributeValue(cFindLastMatchAttribute); }
            set { SetAttributeValue(cFindLastMatchAttribute, value); }
        }
        /// <summary>
        /// ItemFound is produced by the task, so it has only a getter and is shown read-only.
        /// </summary>
        private const string cItemFoundAttribute = "ItemFound";
        [Output]
        [ReadOnly(true)]
        [Category("Input Parameters")]
        public string ItemFound
        {
            get { return GetAttributeValue(cItemFoundAttribute); }
        }
        /// <summary>
        /// ItemSpecToFind and List are the two properties in this class marked Required.
        /// </summary>
        private const string cItemSpecToFindAttribute = "ItemSpecToFind";
        [Category("Input Parameters")]
        [Required]
        public string ItemSpecToFind
        {
            get { return GetAttributeValue(cItemSpecToFindAttribute); }
            set { SetAttributeValue(cItemSpecToFindAttribute, value); }
        }
        private const string cListAttribute = "List";
        [Category("Input Parameters")]
        [Required]
        public string List
        {
            get { return GetAttributeValue(cListAttribute); }
            set { SetAttributeValue(cListAttribute, value); }
        }
        private const string cMatchFileNameOnlyAttribute = "MatchFileNameOnly";
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string MatchFileNameOnly
        {
            get { return GetAttributeValue(cMatchFileNameOnlyAttribute); }
            set { SetAttributeValue(cMatchFileNameOnlyAttribute, value); }
        }

        /// <summary>
        /// Returns a new table with ItemFound as its only key, mapped to false, matching the one
        /// property marked Output.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable lhash = new Hashtable();
            lhash.Add(cItemFoundAttribute, false);
            return lhash;
        }
    }
}
