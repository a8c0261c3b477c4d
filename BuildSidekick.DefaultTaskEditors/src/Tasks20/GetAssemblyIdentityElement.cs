using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    /// <summary>
    /// Provides properties for the GetAssemblyIdentity Task element.
    /// Allows AssemblyFiles to use FilesSelectionEditor.
    /// </summary>
    /// <remarks>
	/// <para>
	/// This task is used to retrieve information about the given assembly file.
	/// </para>
    /// </remarks>
    [Associate(RuntimeVersion.Framework20, "GetAssemblyIdentity", "Microsoft.Build.Tasks.GetAssemblyIdentity")]
    [Help("a977e072-37ad-4941-84a6-32a4483be55d")]
    public class GetAssemblyIdentityElement : TaskElement
    {
        /// <summary>
        /// These strings are the exact attribute names on the task's XML node.
        /// </summary>
        private const string cAssembliesAttribute = "Assemblies";

        private const string cAssemblyFilesAttribute = "AssemblyFiles";

        /// <summary>
        /// Output-marked but not listed in any output table here, so it is edited like an ordinary
        /// input.
        /// </summary>
        [Category("Input Parameters")]
        [Microsoft.Build.Framework.Output]
        public string Assemblies
        {
            get
            {
                return GetAttributeValue(cAssembliesAttribute);
            }
            set
            {
                SetAttributeValue(cAssembliesAttribute, value);
            }
        }

        /// <summary>
        /// Required; the multi-file picker writes all chosen files into the one attribute.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Microsoft.Build.Framework.Required]
        public string AssemblyFiles
        {
            get
            {
                return GetAttributeValue(cAssemblyFilesAttribute);
            }
            set
            {
                SetAttributeValue(cAssemblyFilesAttribute, value);
            }
        }

        /// <summary>
        /// Instantiates a new GetAssemblyIdentityElement element.
        /// </summary>
        /// <param name="parent">The element's parent.</param>
        /// <param name="node">The element's node</param>
        /// <param name="comments">Any comments that preceed the element. (Can be null)</param>
        /// <returns>A new instance of GetAssemblyIdentityElement.</returns>
        public GetAssemblyIdentityElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }
    }
}
