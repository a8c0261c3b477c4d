/*
 * Exposes an XmlPoke task node as four string properties for a property grid. Each getter and
 * setter forwards to the base class attribute helpers, using the constant that matches the
 * property name. Value is the only property marked Required.
 */
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
    /// <summary>
    /// The short and the fully qualified task names both pair this class with the task under
    /// RuntimeVersion.Framework45.
    /// </summary>
    [Associate(RuntimeVersion.Framework45, new string[] { "XmlPoke", "Microsoft.Build.Tasks.XmlPoke" })]
    public class XmlPokeElement : TaskElement
    {
        #region Constants

        // These keys select which attribute each property reads and writes through the base
        // helpers.
        private const string cXmlInputPath = "XmlInputPath";
        private const string cQuery = "Query";
        private const string cValue = "Value";
        private const string cNamespaces = "Namespaces";

        #endregion

        #region Properties

        // XmlInputPath is the only property here with a file selection editor; Query and
        // Namespaces are plain text.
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

        [Required]
        [Category("Input Parameters")]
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

        #endregion

        #region Constructor

        public XmlPokeElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }

        #endregion
    }
}
