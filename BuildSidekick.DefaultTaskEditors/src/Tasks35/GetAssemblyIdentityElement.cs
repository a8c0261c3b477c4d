/*
 * Exposes the GetAssemblyIdentity task's two parameters: AssemblyFiles, the required input picked
 * with a multi-file editor, and Assemblies, marked as an output. Both pass their attribute names
 * to the inherited accessors, and the class overrides neither GetOutputParameters nor
 * ValidateAttributes, so TaskElement's versions apply.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    [AssociateAttribute(RuntimeVersion.Framework35, new string[] { "GetAssemblyIdentity", "Microsoft.Build.Tasks.GetAssemblyIdentity" })]
    [HelpAttribute("a977e072-37ad-4941-84a6-32a4483be55d")]
    public class GetAssemblyIdentityElement : TaskElement
    {
        private const string cAssembliesAttribute = "Assemblies";
        private const string cAssemblyFilesAttribute = "AssemblyFiles";
        // Carries OutputAttribute yet keeps a setter, so it stays editable in the grid; no
        // override here lists it as an output parameter.
        [CategoryAttribute("Input Parameters")]
        [OutputAttribute()]
        public string Assemblies{
            get
            {
                return GetAttributeValue(cAssembliesAttribute);
            }
            set
            {
                SetAttributeValue(cAssembliesAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [EditorAttribute(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [RequiredAttribute()]
        public string AssemblyFiles{
            get
            {
                return GetAttributeValue(cAssemblyFilesAttribute);
            }
            set
            {
                SetAttributeValue(cAssemblyFilesAttribute, value);
            }
        }
        public GetAssemblyIdentityElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }
    }
}
