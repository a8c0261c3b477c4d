/*
 * Models a CreateItem task element, with string properties that read and write the attributes
 * named by the constants through the inherited accessors. Include is shown twice: once as an
 * editable input and once, as Include_Output, marked Output. Both read and write the same
 * "Include" attribute. GetOutputParameters reports Include as the only output.
 */
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Xml;
using System.Drawing.Design;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
    [Help("c4311f38-979e-4324-b524-9e8c1cbdc41a")]
    [Associate(RuntimeVersion.Framework45, "CreateItem", "Microsoft.Build.Tasks.CreateItem")]
    public class CreateItemElement : TaskElement
    {
        private const string cAdditionalMetadataAttribute = "AdditionalMetadata";
        private const string cExcludeAttribute = "Exclude";
        private const string cIncludeAttribute = "Include";
        private const string cPreserveExistingMetadataAttribute = "PreserveExistingMetadata";

        [Category("Input Parameters")]
        [Description("Additional metadata to include in created items (in the form metadataname=metadatavalue)")]
        public string AdditionalMetadata
        {
            get { return GetAttributeValue(cAdditionalMetadataAttribute); }
            set { SetAttributeValue(cAdditionalMetadataAttribute, value); }
        }
        
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Description("Set of items to exclude from newly created item (exclusion from items specified in Include parameter)")]
        [Category("Input Parameters")]
        public string Exclude
        {
            get { return GetAttributeValue(cExcludeAttribute); }
            set { SetAttributeValue(cExcludeAttribute, value); }
        }
                
        /// <summary>
        /// Include_Output and Include both use the "Include" attribute, so setting either one
        /// changes what the other shows; DisplayName makes both appear as "Include".
        /// </summary>
        [DisplayName("Include")]
        [Description("Specifies the name of item to create")]
        [Output]
        public string Include_Output
        {
            get { return GetAttributeValue(cIncludeAttribute); }
            set { SetAttributeValue(cIncludeAttribute, value); }
        }

        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Description("Set of items to include in newly created item")]
        [Category("Input Parameters")]
        public string Include
        {
            get { return GetAttributeValue(cIncludeAttribute); }
            set { SetAttributeValue(cIncludeAttribute, value); }
        }
        
        /// <summary>
        /// Stored as a string even though it is a flag; the converter only affects how the value is
        /// edited.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string PreserveExistingMetadata
        {
            get { return GetAttributeValue(cPreserveExistingMetadataAttribute); }
            set { SetAttributeValue(cPreserveExistingMetadataAttribute, value); }
        }
        

        public CreateItemElement( BaseElement parent, XmlNode node, List<XmlComment> comments ) : base( parent, node, comments )
        {
        }

        /// <summary>
        /// Returns a new table with one entry, Include mapped to false.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable parameters = new Hashtable();

            parameters.Add(cIncludeAttribute, false);

            return parameters;
        }

    }
}
