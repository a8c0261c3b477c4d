/*
 * Presents the CreateItem task to the property grid, storing each parameter as text in an
 * attribute of the task's XML node through GetAttributeValue and SetAttributeValue. The Include
 * attribute is reached through two properties: Include, an input with the multi-file picker, and
 * Include_Output, an [Output] shown under the same display name. An edit through either one
 * changes that single attribute. GetOutputParameters reports the attribute's name as the only
 * output, and the constructor just forwards to TaskElement.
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

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    /// <summary>
    /// Same task as the 2.0 CreateItemElement, registered for the 3.5 runtime; it adds
    /// PreserveExistingMetadata.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework35, "CreateItem", "Microsoft.Build.Tasks.CreateItem")]
    [HelpAttribute("c4311f38-979e-4324-b524-9e8c1cbdc41a")]
    public class CreateItemElement : TaskElement
    {
        #region Constants
        /// <summary>
        /// These names are written to the project file exactly as spelled. cIncludeAttribute is
        /// shared by Include, Include_Output and GetOutputParameters, so changing it moves all
        /// three together.
        /// </summary>
        private const string cAdditionalMetadataAttribute = "AdditionalMetadata";
        private const string cExcludeAttribute = "Exclude";
        private const string cIncludeAttribute = "Include";
        /// <summary>
        /// New in this version; the 2.0 editor does not expose this attribute.
        /// </summary>
        private const string cPreserveExistingMetadataAttribute = "PreserveExistingMetadata";
        #endregion
        #region Properties
        /// <summary>
        /// The name=value form given in the description is not checked, so text such as
        /// Culture=en-US is stored exactly as typed.
        /// </summary>
        [CategoryAttribute("Input Parameters")]
        [DescriptionAttribute(@"Additional metadata to include in created items (in the form metadataname=metadatavalue)")]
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
        /// <summary>
        /// Nothing here relates Exclude to Include; each is kept as its own independent attribute
        /// string.
        /// </summary>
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
        /// Output view of the Include attribute. It reads and writes the same XML attribute as the
        /// Include property, so the two always show the same value.
        /// </summary>
        [OutputAttribute]
        [DescriptionAttribute(@"Specifies the name of item to create")]
        [DisplayName("Include")]
        public string Include_Output
        {
            // Include_Output has no CategoryAttribute, so the grid lists it in its default
            // category rather than under Input Parameters.
            get
            {
                return this.GetAttributeValue(cIncludeAttribute);
            }
            // Writing here replaces the value that Include shows, because both setters target
            // cIncludeAttribute.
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
        /// <summary>
        /// Stored as text so expressions survive; the converter only supplies yes/no choices.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [CategoryAttribute("Input Parameters")]
        public string PreserveExistingMetadata
        {
            get
            {
                return this.GetAttributeValue(cPreserveExistingMetadataAttribute);
            }
            set
            {
                this.SetAttributeValue(cPreserveExistingMetadataAttribute, value);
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
        /// Only Include is reported as an output; PreserveExistingMetadata is input only.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            // The key is the attribute name Include, not the property name Include_Output, so the
            // output list refers to the XML attribute.
            Hashtable aTable = new Hashtable();
            // Include is added with false, the same flag ALElement gives ExitCode, rather than the
            // true it gives OutputAssembly.
            aTable.Add(cIncludeAttribute, false);
            return aTable;
        }
        #endregion
    }
}
