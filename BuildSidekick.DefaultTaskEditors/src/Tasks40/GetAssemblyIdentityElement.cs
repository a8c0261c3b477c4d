/*
 * Models a GetAssemblyIdentity task element in a .NET 4.0 project file for property-grid editing.
 * Its two properties read and write the same-named XML attributes through TaskElement's
 * GetAttributeValue and SetAttributeValue. It does not override GetOutputParameters.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;


namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    [Associate(RuntimeVersion.Framework40, new string[] { "GetAssemblyIdentity", "Microsoft.Build.Tasks.GetAssemblyIdentity" }), HelpAttribute("a977e072-37ad-4941-84a6-32a4483be55d")]
    public class GetAssemblyIdentityElement : TaskElement
    {
        #region Constants...

        private const string cAssembliesAttribute = "Assemblies";
        private const string cAssemblyFilesAttribute = "AssemblyFiles";

        #endregion

        #region Parameter Access...

        // Assemblies carries the Output attribute, yet it is kept as a plain attribute string like
        // the inputs.
        [Output, Category("Input Parameters")]
        public string Assemblies
        {
            get { return GetAttributeValue(cAssembliesAttribute); }
            set { SetAttributeValue(cAssembliesAttribute, value); }
        }

        // Required flags this attribute for the editor, and FilesSelectionEditor allows picking
        // several files.
        [Category("Input Parameters"), Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor)), Required]
        public string AssemblyFiles
        {
            get { return GetAttributeValue(cAssemblyFilesAttribute); }
            set { SetAttributeValue(cAssemblyFilesAttribute, value); }
        }       

        #endregion

        #region Methods...

        public GetAssemblyIdentityElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        #endregion

    }
}
