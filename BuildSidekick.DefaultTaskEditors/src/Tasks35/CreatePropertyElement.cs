/*
 * Presents the CreateProperty task's parameters for editing. Value is reachable through two
 * properties that share one XML attribute, and GetOutputParameters reports both Value and
 * ValueSetByTask as outputs.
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
    [AssociateAttribute(RuntimeVersion.Framework35, new string[] { "CreateProperty", "Microsoft.Build.Tasks.CreateProperty" })]
    [HelpAttribute("fbc31a88-62d4-43d2-b739-68ef3fac38f5")]
    public class CreatePropertyElement : TaskElement
    {
        private const string cValueAttribute = "Value";
        private const string cValueSetByTaskAttribute = "ValueSetByTask";

        [CategoryAttribute("Input Parameters")]
        [DescriptionAttribute("Value to assign to newly created property")]
        public string Value
        {
            get
            {
                return GetAttributeValue(cValueAttribute);
            }
            set
            {
                SetAttributeValue(cValueAttribute, value);
            }
        }
        // Reads and writes the same Value attribute as the Value property, so an edit through
        // either changes both; DisplayName shows it as Value, and with no CategoryAttribute the
        // grid places it in its default category, while OutputAttribute marks the output side.
        [DisplayNameAttribute("Value")]
        [DescriptionAttribute("Specifies the name of the property to create")]
        [OutputAttribute()]
        public string Value_Output
        {
            get
            {
                return GetAttributeValue(cValueAttribute);
            }
            set
            {
                SetAttributeValue(cValueAttribute, value);
            }
        }
        // Read-only output with no setter, shown for display only.
        [CategoryAttribute("Input Parameters")]
        [OutputAttribute()]
        [ReadOnlyAttribute(true)]
        public string ValueSetByTask
        {
            get
            {
                return GetAttributeValue(cValueSetByTaskAttribute);
            }
        }

        public CreatePropertyElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }
        public override Hashtable GetOutputParameters()
        {
            Hashtable rv = new Hashtable();

            // Value appears once even though two properties map to it, since both use the same
            // constant; adding the key twice would make Hashtable.Add throw.
            rv.Add(cValueAttribute, false);
            rv.Add(cValueSetByTaskAttribute, false);

            return rv;
        }
    }
}
