/*
 * Wraps an XslTransformation task element for property-grid editing under the Framework40 runtime
 * value. Its seven string properties each pass one name constant to the base class's
 * GetAttributeValue and SetAttributeValue, so renaming a constant changes which attribute the
 * property edits. OutputPaths is the only property marked [Required].
 */
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    [AssociateAttribute(RuntimeVersion.Framework40, "XslTransformation", "Microsoft.Build.Tasks.XslTransformation")]
    public class XslTransformationElement : TaskElement
    {
        /// <summary>
        /// Each constant is the attribute name handed to the base helpers and matches the name of
        /// the property that uses it.
        /// </summary>
        const string cXmlInputPaths = "XmlInputPaths";
        const string cXmlContent = "XmlContent";
        const string cXslInputPath = "XslInputPath";
        const string cXslContent = "XslContent";
        const string cXslCompiledDllPath = "XslCompiledDllPath";
        const string cOutputPaths = "OutputPaths";
        const string cParameters = "Parameters";

        public XslTransformationElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// XmlInputPaths and OutputPaths use the multi-file picker, while XslInputPath and
        /// XslCompiledDllPath use the single-file one.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string XmlInputPaths
        {
            get { return GetAttributeValue(cXmlInputPaths); }
            set { SetAttributeValue(cXmlInputPaths, value); }
        }

        /// <summary>
        /// XmlContent and XslContent have no editor, so their text is entered directly in the grid.
        /// </summary>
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

        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Required]
        public string OutputPaths
        {
            get { return GetAttributeValue(cOutputPaths); }
            set { SetAttributeValue(cOutputPaths, value); }
        }

        /// <summary>
        /// Parameters has no editor and is passed to SetAttributeValue as typed.
        /// </summary>
        [Category("Input Parameters")]
        public string Parameters
        {
            get { return GetAttributeValue(cParameters); }
            set { SetAttributeValue(cParameters, value); }
        }
    }
}
