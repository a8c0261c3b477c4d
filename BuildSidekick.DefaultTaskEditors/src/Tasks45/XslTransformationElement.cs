/*
 * Exposes an XslTransformation task node as seven string properties for a property grid. Each
 * property forwards to the base class attribute helpers, keyed by the constants below, so the
 * class adds no state beyond TaskElement. Input can be given as paths or as inline content for
 * both the XML and the stylesheet, and OutputPaths is the only parameter marked Required.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
    /// <summary>
    /// Both names are listed so either spelling of the task is paired with this class for
    /// RuntimeVersion.Framework45.
    /// </summary>
    [Associate(RuntimeVersion.Framework45, new string[] { "XslTransformation", "Microsoft.Build.Tasks.XslTransformation" })]
    public class XslTransformationElement : TaskElement
    {
        #region Constants

        // Each constant is the attribute key for the property of the same name; renaming one makes
        // that property read and write a different attribute.
        private const string cXmlInputPaths = "XmlInputPaths";
        private const string cXmlContent = "XmlContent";
        private const string cXslInputPath = "XslInputPath";
        private const string cXslContent = "XslContent";
        private const string cXslCompiledDllPath = "XslCompiledDllPath";
        private const string cOutputPaths = "OutputPaths";
        private const string cParameters = "Parameters";

        #endregion

        #region Properties

        // XmlInputPaths and OutputPaths use FilesSelectionEditor, while XslInputPath and
        // XslCompiledDllPath use FileSelectionEditor.
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        public string XmlInputPaths
        {
            get { return GetAttributeValue(cXmlInputPaths); }
            set { SetAttributeValue(cXmlInputPaths, value); }
        }

        // XmlContent and XslContent have no editor attached, so they are entered as free text.
        [Category("Input Parameters")]
        public string XmlContent
        {
            get { return GetAttributeValue(cXmlContent); }
            set { SetAttributeValue(cXmlContent, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string XslInputPath
        {
            get { return GetAttributeValue(cXslInputPath); }
            set { SetAttributeValue(cXslInputPath, value); }
        }

        [Category("Input Parameters")]
        public string XslContent
        {
            get { return GetAttributeValue(cXslContent); }
            set { SetAttributeValue(cXslContent, value); }
        }

        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string XslCompiledDllPath
        {
            get { return GetAttributeValue(cXslCompiledDllPath); }
            set { SetAttributeValue(cXslCompiledDllPath, value); }
        }

        // OutputPaths is the only Required parameter; all the input properties may be left unset.
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Required]
        [Category("Input Parameters")]
        public string OutputPaths
        {
            get { return GetAttributeValue(cOutputPaths); }
            set { SetAttributeValue(cOutputPaths, value); }
        }

        // Parameters has no editor or converter, so it is entered as plain text.
        [Category("Input Parameters")]
        public string Parameters
        {
            get { return GetAttributeValue(cParameters); }
            set { SetAttributeValue(cParameters, value); }
        }


        #endregion

        #region Constructor

        public XslTransformationElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }

        #endregion
    }
}
