/*
 * Exposes the attributes of a FindUnderPath task element as string properties over the element's
 * XML attributes, each property reading and writing the attribute named by its constant. The class
 * attributes bind it to the task's short and fully qualified names for Framework35. Path is the
 * required folder input and Files takes several files; InPath and OutOfPath are the outputs, kept
 * editable, and are the two names GetOutputParameters reports.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    /// <summary>
    /// Binds this editor to the FindUnderPath task under both its short and fully qualified names.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework35, new string[] {"FindUnderPath", "Microsoft.Build.Tasks.FindUnderPath" })]
    [HelpAttribute("3c6d58b0-36e8-47aa-bfca-b73dd2045d91")]
    public class FindUnderPathElement : TaskElement
    {
        // These constants are the exact XML attribute names; each property and the output table
        // must use the same constant, or they would address different attributes.
        private const string cFilesAttribute = "Files";
        private const string cInPathAttribute = "InPath";
        private const string cOutOfPathAttribute = "OutOfPath";
        private const string cPathAttribute = "Path";
        private const string cUpdateToAbsolutePathsAttribute = "UpdateToAbsolutePaths";
        // UpdateToAbsolutePaths stays a string in the XML; the boolean converter only shapes how
        // the grid shows and accepts it.
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string UpdateToAbsolutePaths{
            get
            {
                return GetAttributeValue(cUpdateToAbsolutePathsAttribute);
            }
            set
            {
                SetAttributeValue(cUpdateToAbsolutePathsAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [EditorAttribute(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string Files{
            get
            {
                return GetAttributeValue(cFilesAttribute);
            }
            set
            {
                SetAttributeValue(cFilesAttribute, value);
            }
        }
        // InPath is marked Output but keeps a setter, so its value can be typed in the grid as
        // well as listed by GetOutputParameters; OutOfPath follows the same pattern.
        [CategoryAttribute("Input Parameters")]
        [OutputAttribute()]
        public string InPath{
            get
            {
                return GetAttributeValue(cInPathAttribute);
            }
            set
            {
                SetAttributeValue(cInPathAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [OutputAttribute()]
        public string OutOfPath{
            get
            {
                return GetAttributeValue(cOutOfPathAttribute);
            }
            set
            {
                SetAttributeValue(cOutOfPathAttribute, value);
            }
        }
        // Path is the only required input and uses a folder picker, unlike Files which takes
        // several files.
        [CategoryAttribute("Input Parameters")]
        [EditorAttribute(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [RequiredAttribute()]
        public string Path{
            get
            {
                return GetAttributeValue(cPathAttribute);
            }
            set
            {
                SetAttributeValue(cPathAttribute, value);
            }
        }
        // The constructor only forwards its arguments to the base and adds no state of its own.
        public FindUnderPathElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments){
        }
        // InPath and OutOfPath are the outputs; their keys must match the properties marked as
        // outputs.
        public override Hashtable GetOutputParameters()
        {
            Hashtable rv = new Hashtable();

            rv.Add(cInPathAttribute, false);
            rv.Add(cOutOfPathAttribute, false);

            return rv;
        }
    }
}
