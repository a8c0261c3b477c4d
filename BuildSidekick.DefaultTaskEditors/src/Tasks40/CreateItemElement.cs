/*
 * Exposes a CreateItem task element from the project DOM as editable string properties. Each
 * getter and setter passes an attribute-name constant to the base TaskElement's GetAttributeValue
 * or SetAttributeValue. GetOutputParameters reports outputs as a Hashtable keyed by attribute
 * name, here only Include, mapped to false. Include and Include_Output read and write the same
 * Include attribute, so a change made through one shows through the other. The second is shown
 * under the name Include and carries the MSBuild Output attribute. The class holds no state of its
 * own beyond what the base constructor receives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Drawing.Design;

using BuildSidekick.ProjectDOM;

using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	/// <summary>
	/// Associate ties this class to the CreateItem task under Framework40, naming its full type
	/// Microsoft.Build.Tasks.CreateItem.
	/// </summary>
	[Help ("c4311f38-979e-4324-b524-9e8c1cbdc41a")]
    [Associate (RuntimeVersion.Framework40, "CreateItem", "Microsoft.Build.Tasks.CreateItem")]
	public class CreateItemElement : TaskElement
	{
        /// <summary>
        /// Hands parent, node and comments unchanged to the base constructor and does no setup of
        /// its own.
        /// </summary>
        public CreateItemElement (BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base (parent, node, comments)
		{
		}


        public override Hashtable GetOutputParameters()
        {
            Hashtable outputs = new Hashtable ();
            // The key is the same constant the Include and Include_Output properties use, so the
            // listed output names an attribute this class exposes.
            outputs.Add(cIncludeAttribute, false);

            return outputs;
        }

        const String cAdditionalMetadataAttribute = "AdditionalMetadata";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Description("Additional metadata to include in created items (in the form metadataname=metadatavalue)")]
        public String AdditionalMetadata
        {
			get {return this.GetAttributeValue (cAdditionalMetadataAttribute);}
			set {this.SetAttributeValue (cAdditionalMetadataAttribute, value);}
        }

        /// <summary>
        /// Exclude and Include both name FilesSelectionEditor as their UITypeEditor, while
        /// AdditionalMetadata is edited as plain text.
        /// </summary>
        const String cExcludeAttribute = "Exclude";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Description("Set of items to exclude from newly created item (exclusion from items specified in Include parameter)")]
        public String Exclude
        {
			get {return this.GetAttributeValue (cExcludeAttribute);}
			set {this.SetAttributeValue (cExcludeAttribute, value);}
        }

        const String cIncludeAttribute = "Include";
        [System.ComponentModel.DisplayName("Include")]
        [System.ComponentModel.Description("Specifies the name of item to create")]
        [Microsoft.Build.Framework.Output()]
        public String Include_Output
        {
			get {return this.GetAttributeValue (cIncludeAttribute);}
			set {this.SetAttributeValue (cIncludeAttribute, value);}
        }

        [System.ComponentModel.Description("Set of items to include in newly created item")]
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public String Include
        {
            get {return this.GetAttributeValue (cIncludeAttribute);}
            set {this.SetAttributeValue (cIncludeAttribute, value);}
        }

        /// <summary>
        /// Kept as a string like the other attributes, with BuildSidekickBooleanConverter named as
        /// its TypeConverter.
        /// </summary>
        const String cPreserveExistingMetadataAttribute = "PreserveExistingMetadata";
        [System.ComponentModel.Category("Input Parameters")]
        [System.ComponentModel.TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public String PreserveExistingMetadata
        {
			get {return this.GetAttributeValue (cPreserveExistingMetadataAttribute);}
			set {this.SetAttributeValue (cPreserveExistingMetadataAttribute, value);}
        }
	}
}
