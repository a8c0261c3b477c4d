using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    /// <summary>
    /// Binds this editor to the FindInList task for the 4.0 runtime; the class name must match the
    /// task MSBuild loads.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, "FindInList", "Microsoft.Build.Tasks.FindInList")]
    [Help("d49b9f84-52a2-4242-9269-b741a7a7e9f7")]
    public class FindInListElement : TaskElement
    {
        // This class makes the following assumptions:
        //   * Attribute names are the same as public PropertyNames
        //   * Attribute names are correctly capitalized
        //   * Each attribute has an associated public property sharing the attribute name
        // Since MSBuild is case insensitive, these assumptions don't have to hold true for the Task to function properly.
        // However, BuildSidekick doesn't know that, so it's up to the you (Task-creator) to ensure that these assumptions hold true.


        // Attribute names
        private const string cCaseSensitiveAttribute = "CaseSensitive";
        /// <summary>
        /// Each constant must match its property's name exactly, because the designer pairs them by
        /// name.
        /// </summary>
        private const string cFindLastMatchAttribute = "FindLastMatch";
        private const string cItemFoundAttribute = "ItemFound";
        private const string cItemSpecToFindAttribute = "ItemSpecToFind";
        private const string cListAttribute = "List";
        private const string cMatchFileNameOnlyAttribute = "MatchFileNameOnly";


        // Attribute Accessors
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string CaseSensitive
        {
            // The raw attribute string is returned, so values such as property references are
            // preserved as written.
            get { return this.GetAttributeValue(cCaseSensitiveAttribute); }
            set { this.SetAttributeValue(cCaseSensitiveAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string FindLastMatch
        {
            get { return this.GetAttributeValue(cFindLastMatchAttribute); }
            set { this.SetAttributeValue(cFindLastMatchAttribute, value); }
        }

        /// <summary>
        /// The item that was found in the List
        /// </summary>
        [Category("Input Parameters")]
        [ReadOnly(true)]
        [Output()]
        public string ItemFound
        {
            // This output has no setter and is read-only in the grid, so its variable comes only
            // from GetOutputParameters.
            get { return this.GetAttributeValue(cItemFoundAttribute); }
        }

        /// <summary>
        /// Gets or sets the item to find.
        /// </summary>
        [Category("Input Parameters")]
        [Required()]
        public string ItemSpecToFind
        {
            // Required is declared as metadata only; the setter accepts any value, including an
            // empty one.
            get { return this.GetAttributeValue(cItemSpecToFindAttribute); }
            set { this.SetAttributeValue(cItemSpecToFindAttribute, value); }
        }

        /// <summary>
        /// Gets or sets the list within which to look for the item.
        /// </summary>
        [Category("Input Parameters")]
        [Required()]
        public string List
        {
            // The list is kept as a single attribute string; splitting it into items is left to
            // MSBuild at build time.
            get { return this.GetAttributeValue(cListAttribute); }
            set { this.SetAttributeValue(cListAttribute, value); }
        }

        /// <summary>
        /// If ItemSpec contains paths and this is true, matching can be only on file names
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string MatchFileNameOnly
        {
            get { return this.GetAttributeValue(cMatchFileNameOnlyAttribute); }
            set { this.SetAttributeValue(cMatchFileNameOnlyAttribute, value); }
        }


        /// <summary>
        /// FindInListElement Constructor
        /// </summary>
        public FindInListElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Get list of "Task Outputs" that are to be stored as variables
        /// </summary>
        /// <returns>Hashtable of output parameter info</returns>
        public override Hashtable GetOutputParameters()
        {
            Hashtable variables = new Hashtable();

            // This must stay in step with the properties marked Output; ItemFound is the only one
            // here.
            variables.Add(cItemFoundAttribute, false);

            return variables;
        }
    }
}
