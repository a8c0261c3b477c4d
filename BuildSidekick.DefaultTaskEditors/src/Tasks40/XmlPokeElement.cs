/*
 * Lets a property grid edit an XmlPoke task element through four string properties. Each getter
 * reads, and each setter writes, the element attribute named by the matching constant through the
 * TaskElement base methods, so the element itself holds every value.
 */
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    /// <summary>
    /// Maps the VS2010 XmlPoke task; among its inputs only Value is marked required.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework40, "XmlPoke", "Microsoft.Build.Tasks.XmlPoke")]
    public class XmlPokeElement : TaskElement
    {
        /// <summary>
        /// The four names must match the attribute names exactly, since each property finds its
        /// attribute by this string.
        /// </summary>
        const string cXmlInputPath = "XmlInputPath";
        const string cQuery = "Query";
        const string cValue = "Value";
        const string cNamespaces = "Namespaces";

        /// <summary>
        /// Only forwards to the base constructor; this class adds no fields of its own.
        /// </summary>
        public XmlPokeElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// XmlInputPath alone gets the single-file picker; Query, Value and Namespaces are plain
        /// text typed into the grid.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string XmlInputPath
        {
            get { return GetAttributeValue(cXmlInputPath); }
            set { SetAttributeValue(cXmlInputPath, value); }
        }

        [Category("Input Parameters")]
        public string Query
        {
            get { return GetAttributeValue(cQuery); }
            set { SetAttributeValue(cQuery, value); }
        }

        /// <summary>
        /// Value is the only required input; XmlInputPath and Query may be left blank in the
        /// editor.
        /// </summary>
        [Category("Input Parameters")]
        [Required]
        public string Value
        {
            get { return GetAttributeValue(cValue); }
            set { SetAttributeValue(cValue, value); }
        }

        [Category("Input Parameters")]
        public string Namespaces
        {
            get { return GetAttributeValue(cNamespaces); }
            set { SetAttributeValue(cNamespaces, value); }
        }
    }
}
