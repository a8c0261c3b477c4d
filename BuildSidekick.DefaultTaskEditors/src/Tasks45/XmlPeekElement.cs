/*
 * Exposes an XmlPeek task node as five string properties for a property grid. Every property
 * forwards to the base class attribute helpers, keyed by the constants below, so the values live
 * only in the underlying element. Only XmlInputPath gets a file picker; the rest are edited as
 * text.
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
    /// Both names are given so either spelling of the task is paired with this class for
    /// RuntimeVersion.Framework45.
    /// </summary>
    [Associate(RuntimeVersion.Framework45, new string[] { "XmlPeek", "Microsoft.Build.Tasks.XmlPeek" })]
    public class XmlPeekElement : TaskElement
    {
        #region Constants

        private const string cXmlInputPath = "XmlInputPath";
        private const string cXmlContent = "XmlContent";
        private const string cQuery = "Query";
        private const string cResult = "Result";
        private const string cNamespaces = "Namespaces";

        #endregion

        #region Properties

        // Neither XmlInputPath nor XmlContent is marked Required here, so both may be left unset
        // in the grid.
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

        // Result carries the Output attribute, which marks a value the task hands back, yet it
        // sits in the same category as the inputs.
        [Category("Input Parameters")]
        [Output]
        public string Result
        {
            get { return GetAttributeValue(cResult); }
            set { SetAttributeValue(cResult, value); }
        }

        // With no editor or converter attached, Namespaces is entered as free text.
        [Category("Input Parameters")]
        public string Namespaces
        {
            get { return GetAttributeValue(cNamespaces); }
            set { SetAttributeValue(cNamespaces, value); }
        }

        #endregion

        #region Constructor

        public XmlPeekElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }

        #endregion
    }
}
