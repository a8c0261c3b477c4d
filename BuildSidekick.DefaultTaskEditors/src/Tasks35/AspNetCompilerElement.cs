/*
 * Exposes the parameters of the AspNetCompiler build task as string properties that a property
 * grid can show and edit on one task element. Each property passes its attribute name, taken from
 * the private constants, to the inherited GetAttributeValue and SetAttributeValue, so this class
 * keeps no state of its own beyond what TaskElement holds for the XML node given to the
 * constructor. Component-model attributes on each property choose the grid category, a boolean
 * converter, or a file or folder picker. GetOutputParameters reports ExitCode as the task's output
 * parameter.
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
    /// Lists the Framework35 runtime together with both the short task name and its fully qualified
    /// Microsoft.Build.Tasks form; HelpAttribute carries a GUID string.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework35, new string[] { "AspNetCompiler", "Microsoft.Build.Tasks.AspNetCompiler" })]
    [HelpAttribute("f811c019-a67b-4d54-82e6-e29549496f6e")]
    public class AspNetCompilerElement : TaskElement
    {
        // Attribute names as written on the task's XML element; renaming a constant changes which
        // XML attribute its property reads and writes, and GetOutputParameters must use the same
        // constant as the property it describes.
        private const string cAllowPartiallyTrustedCallersAttribute = "AllowPartiallyTrustedCallers";
        private const string cCleanAttribute = "Clean";
        private const string cDebugAttribute = "Debug";
        private const string cDelaySignAttribute = "DelaySign";
        private const string cExitCodeAttribute = "ExitCode";
        private const string cFixedNamesAttribute = "FixedNames";
        private const string cForceAttribute = "Force";
        private const string cKeyContainerAttribute = "KeyContainer";
        private const string cKeyFileAttribute = "KeyFile";
        private const string cMetabasePathAttribute = "MetabasePath";
        private const string cPhysicalPathAttribute = "PhysicalPath";
        private const string cTargetPathAttribute = "TargetPath";
        private const string cTimeoutAttribute = "Timeout";
        private const string cToolPathAttribute = "ToolPath";
        private const string cUpdateableAttribute = "Updateable";
        private const string cVirtualPathAttribute = "VirtualPath";

        // Boolean-like parameters stay typed as string, so values such as True, False or an
        // MSBuild expression like $(Flag) pass through unchanged, while the TypeConverter
        // attribute gives the grid BuildSidekickBooleanConverter for offering and converting
        // values; Clean, Debug, DelaySign, FixedNames, Force and Updateable follow the same
        // pattern.
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string AllowPartiallyTrustedCallers
        {
            get
            {
                return GetAttributeValue(cAllowPartiallyTrustedCallersAttribute);
            }
            set
            {
                SetAttributeValue(cAllowPartiallyTrustedCallersAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string Clean
        {
            get
            {
                return GetAttributeValue(cCleanAttribute);
            }
            set
            {
                SetAttributeValue(cCleanAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string Debug
        {
            get
            {
                return GetAttributeValue(cDebugAttribute);
            }
            set
            {
                SetAttributeValue(cDebugAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string DelaySign
        {
            get
            {
                return GetAttributeValue(cDelaySignAttribute);
            }
            set
            {
                SetAttributeValue(cDelaySignAttribute, value);
            }
        }
        // Has no setter, and ReadOnlyAttribute(true) makes the grid show it without allowing
        // edits; OutputAttribute marks it as an MSBuild output parameter, yet it is still read
        // through GetAttributeValue under the ExitCode name.
        [CategoryAttribute("Input Parameters")]
        [OutputAttribute()]
        [ReadOnlyAttribute(true)]
        public string ExitCode
        {
            get
            {
                return GetAttributeValue(cExitCodeAttribute);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string FixedNames
        {
            get
            {
                return GetAttributeValue(cFixedNamesAttribute);
            }
            set
            {
                SetAttributeValue(cFixedNamesAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string Force
        {
            get
            {
                return GetAttributeValue(cForceAttribute);
            }
            set
            {
                SetAttributeValue(cForceAttribute, value);
            }
        }
        // Free-text parameter with no converter or editor, so the grid accepts any string;
        // MetabasePath, Timeout and VirtualPath take the same form, with no numeric check on
        // Timeout in this class.
        [CategoryAttribute("Input Parameters")]
        public string KeyContainer
        {
            get
            {
                return GetAttributeValue(cKeyContainerAttribute);
            }
            set
            {
                SetAttributeValue(cKeyContainerAttribute, value);
            }
        }
        // FileSelectionEditor is registered as the UITypeEditor so the grid can open a file
        // picker; whatever string the editor returns goes through the setter to SetAttributeValue.
        [CategoryAttribute("Input Parameters")]
        [EditorAttribute(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string KeyFile
        {
            get
            {
                return GetAttributeValue(cKeyFileAttribute);
            }
            set
            {
                SetAttributeValue(cKeyFileAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string MetabasePath
        {
            get
            {
                return GetAttributeValue(cMetabasePathAttribute);
            }
            set
            {
                SetAttributeValue(cMetabasePathAttribute, value);
            }
        }
        // PhysicalPath, TargetPath and ToolPath register FolderSelectionEditor instead, so the
        // grid offers a folder picker rather than a file picker.
        [CategoryAttribute("Input Parameters")]
        [EditorAttribute(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string PhysicalPath
        {
            get
            {
                return GetAttributeValue(cPhysicalPathAttribute);
            }
            set
            {
                SetAttributeValue(cPhysicalPathAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [EditorAttribute(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TargetPath
        {
            get
            {
                return GetAttributeValue(cTargetPathAttribute);
            }
            set
            {
                SetAttributeValue(cTargetPathAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string Timeout
        {
            get
            {
                return GetAttributeValue(cTimeoutAttribute);
            }
            set
            {
                SetAttributeValue(cTimeoutAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [EditorAttribute(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string ToolPath
        {
            get
            {
                return GetAttributeValue(cToolPathAttribute);
            }
            set
            {
                SetAttributeValue(cToolPathAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        [TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
        public string Updateable
        {
            get
            {
                return GetAttributeValue(cUpdateableAttribute);
            }
            set
            {
                SetAttributeValue(cUpdateableAttribute, value);
            }
        }
        [CategoryAttribute("Input Parameters")]
        public string VirtualPath
        {
            get
            {
                return GetAttributeValue(cVirtualPathAttribute);
            }
            set
            {
                SetAttributeValue(cVirtualPathAttribute, value);
            }
        }

        // Only forwards the parent element, the XML node and the comment list to TaskElement; no
        // attribute is read or written in this class at construction.
        public AspNetCompilerElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }
        // Builds a fresh Hashtable on each call, keyed by output parameter name; ExitCode is the
        // only entry, matching the one property here marked with OutputAttribute, and the meaning
        // of the false flag belongs to the caller.
        public override Hashtable GetOutputParameters()
        {
            Hashtable rv = new Hashtable();

            // Uses the same constant as the ExitCode property, so the key and the attribute name
            // cannot drift apart.
            rv.Add(cExitCodeAttribute, false);

            return rv;
        }
    }
}
