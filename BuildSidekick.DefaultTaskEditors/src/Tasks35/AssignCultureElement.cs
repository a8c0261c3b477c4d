/*
 * Presents the AssignCulture task to the property grid as five string properties, each reading and
 * writing one attribute of the task's XML node through the inherited GetAttributeValue and
 * SetAttributeValue. Nothing is cached on the object, so the grid always shows what the node
 * holds. GetOutputParameters returns a table keyed by attribute name for the four [Output]
 * properties and leaves out Files, the input.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    /// <summary>
    /// Binds this editor to the AssignCulture task under both its short and fully qualified names.
    /// </summary>
    [HelpAttribute("8f8314cc-82a6-4f16-a62d-b9f0d1d5e274")]
    [AssociateAttribute(RuntimeVersion.Framework35, new string[] {"AssignCulture", "Microsoft.Build.Tasks.AssignCulture" })]
    public class AssignCultureElement : TaskElement
    {
        // Each constant is the XML attribute name, and the first four are also the keys added in
        // GetOutputParameters. Renaming one changes which attribute is read and which output is
        // reported.
        private const string cAssignedFilesAttribute = "AssignedFiles";
        private const string cAssignedFilesWithCultureAttribute = "AssignedFilesWithCulture";
        private const string cAssignedFilesWithNoCultureAttribute = "AssignedFilesWithNoCulture";
        private const string cCultureNeutralAssignedFilesAttribute = "CultureNeutralAssignedFiles";
        private const string cFilesAttribute = "Files";
        // The four output properties keep setters, unlike read-only outputs in other editors, so
        // their attributes can be edited directly in the grid.
        [CategoryAttribute("Input Parameters")]
        [OutputAttribute()]
        public string AssignedFiles{
            get
            {
                return GetAttributeValue(cAssignedFilesAttribute);
            }
            set
            {
                SetAttributeValue(cAssignedFilesAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [OutputAttribute()]
        public string AssignedFilesWithCulture{
            get
            {
                return GetAttributeValue(cAssignedFilesWithCultureAttribute);
            }
            set
            {
                SetAttributeValue(cAssignedFilesWithCultureAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [OutputAttribute()]
        public string AssignedFilesWithNoCulture{
            get
            {
                return GetAttributeValue(cAssignedFilesWithNoCultureAttribute);
            }
            set
            {
                SetAttributeValue(cAssignedFilesWithNoCultureAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [OutputAttribute()]
        public string CultureNeutralAssignedFiles{
            get
            {
                return GetAttributeValue(cCultureNeutralAssignedFilesAttribute);
            }
            set
            {
                SetAttributeValue(cCultureNeutralAssignedFilesAttribute, value);
            }
        }
        // Files is the one required input and accepts several files through the multi-file picker.
        [CategoryAttribute("Input Parameters")]
        [EditorAttribute(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [RequiredAttribute()]
        public string Files{
            // The getter makes no check of its own. RequiredAttribute only marks the property, so
            // an unset Files comes back exactly as GetAttributeValue gives it.
            get
            {
                return GetAttributeValue(cFilesAttribute);
            }
            set
            {
                SetAttributeValue(cFilesAttribute, value);
            }
        }
        // Only forwards parent, node and comments to TaskElement; the class keeps no state of its
        // own.
        public AssignCultureElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments){
        }
        // Keys must stay in step with the four properties marked as outputs above.
        public override Hashtable GetOutputParameters()
        {
            // A repeated key would make Hashtable.Add throw, so each of the four names must be
            // added only once.
            Hashtable rv = new Hashtable();

            // Every entry carries false. Among the editors here, only ALElement adds an output,
            // OutputAssembly, with true.
            rv.Add(cAssignedFilesAttribute, false);
            rv.Add(cAssignedFilesWithCultureAttribute, false);
            rv.Add(cAssignedFilesWithNoCultureAttribute, false);
            rv.Add(cCultureNeutralAssignedFilesAttribute, false);

            return rv;
        }
    }
}
