/*
 * Exposes the parameters of the CreateItem build task to a property grid, each property reading
 * and writing a named value through the base element's attribute helpers. Include appears twice,
 * once as an input and once as an output labelled Include, and both use the same name. Editing
 * either one therefore changes what the other shows. GetOutputParameters builds a table keyed by
 * that name for callers that ask which parameters the task produces.
 */
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    [AssociateAttribute(RuntimeVersion.Framework20, "CreateItem", "Microsoft.Build.Tasks.CreateItem")]
    [HelpAttribute("c4311f38-979e-4324-b524-9e8c1cbdc41a")]
    public class CreateItemElement : TaskElement
    {
        #region Constants
        private const string cAdditionalMetadataAttribute = "AdditionalMetadata";
        private const string cExcludeAttribute = "Exclude";
        private const string cIncludeAttribute = "Include";
        #endregion
        #region Properties
        /// <summary>
        /// The metadata text is stored unparsed; the metadataname=metadatavalue form given in the
        /// description is not enforced here.
        /// </summary>
        [DescriptionAttribute(@"Additional metadata to include in created items (in the form metadataname=metadatavalue)")]
        [CategoryAttribute("Input Parameters")]
        public string AdditionalMetadata
        {
            get
            {
                return this.GetAttributeValue(cAdditionalMetadataAttribute);
            }
            set
            {
                this.SetAttributeValue(cAdditionalMetadataAttribute, value);
            }
        }
        [DescriptionAttribute(@"Set of items to exclude from newly created item (exclusion from items specified in Include parameter)")]
        [EditorAttribute(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [CategoryAttribute("Input Parameters")]
        public string Exclude
        {
            get
            {
                return this.GetAttributeValue(cExcludeAttribute);
            }
            set
            {
                this.SetAttributeValue(cExcludeAttribute, value);
            }
        }

        /// <summary>
        /// DisplayName makes the grid label this property Include, and it has no CategoryAttribute.
        /// It shares cIncludeAttribute with the Include property below, so both are views of one
        /// stored value.
        /// </summary>
        [DescriptionAttribute(@"Specifies the name of item to create")]
        [DisplayName("Include")]
        [OutputAttribute]
        public string Include_Output
        {
            get
            {
                return this.GetAttributeValue(cIncludeAttribute);
            }
            set
            {
                this.SetAttributeValue(cIncludeAttribute, value);
            }
        }

        [DescriptionAttribute(@"Set of items to include in newly created item")]
        [EditorAttribute(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [CategoryAttribute("Input Parameters")]
        public string Include
        {
            get
            {
                return this.GetAttributeValue(cIncludeAttribute);
            }
            set
            {
                this.SetAttributeValue(cIncludeAttribute, value);
            }
        }
        #endregion
        #region Constructors
        public CreateItemElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Builds a new Hashtable on every call, so callers never share or alter a common table. It
        /// holds a single entry, the key Include mapped to false. Hashtable.Add would throw if the
        /// same key were added twice.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable aTable = new Hashtable();
            aTable.Add(cIncludeAttribute, false);
            return aTable;
        }
        #endregion
    }
}
