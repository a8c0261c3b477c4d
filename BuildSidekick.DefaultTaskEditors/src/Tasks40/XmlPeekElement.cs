/*
 * Wraps an XmlPeek task element for property-grid editing under the Framework40 runtime value.
 * Each of its five string properties forwards to the base class's GetAttributeValue and
 * SetAttributeValue with a name constant, and none is marked [Required].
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
    [AssociateAttribute(RuntimeVersion.Framework40, "XmlPeek", "Microsoft.Build.Tasks.XmlPeek")]
    public class XmlPeekElement : TaskElement
    {
        const string cXmlInputPath = "XmlInputPath";
        const string cXmlContent = "XmlContent";
        const string cQuery = "Query";
        const string cResult = "Result";
        const string cNamespaces = "Namespaces";

        public XmlPeekElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Only XmlInputPath has an editor, a single-file picker; XmlContent, Query and Namespaces
        /// are typed as plain text.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string XmlInputPath
        {
            get { return GetAttributeValue(cXmlInputPath); }
            set { SetAttributeValue(cXmlInputPath, value); }
        }

        [Category("Input Parameters")]
        public string XmlContent
        {
            get { return GetAttributeValue(cXmlContent); }
            set { SetAttributeValue(cXmlContent, value); }
        }

        [Category("Input Parameters")]
        public string Query
        {
            get { return GetAttributeValue(cQuery); }
            set { SetAttributeValue(cQuery, value); }
        }

        /// <summary>
        /// Result carries [Output] but is listed under Input Parameters and keeps a setter, so it
        /// can be edited like the inputs.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string Result
        {
            get { return GetAttributeValue(cResult); }
            set { SetAttributeValue(cResult, value); }
        }

        [Category("Input Parameters")]
        public string Namespaces
        {
            get { return GetAttributeValue(cNamespaces); }
            set { SetAttributeValue(cNamespaces, value); }
        }
    }
}
