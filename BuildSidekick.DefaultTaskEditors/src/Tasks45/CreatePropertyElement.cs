/*
 * Models a CreateProperty task element. Value and Value_Output both read and write the "Value"
 * attribute, so the input and the Output-marked copy always show the same text. ValueSetByTask can
 * only be read, and GetOutputParameters lists it together with Value.
 */
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Xml;
using System.Drawing.Design;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
    [Help("fbc31a88-62d4-43d2-b739-68ef3fac38f5")]
    [Associate(RuntimeVersion.Framework45, "CreateProperty", "Microsoft.Build.Tasks.CreateProperty")]
    public class CreatePropertyElement : TaskElement
    {
        private const string cValueAttribute = "Value";
        private const string cValueSetByTaskAttribute = "ValueSetByTask";

        [Description("Value to assign to newly created property")]
        [Category("Input Parameters")]
        public string Value
        {
            get { return GetAttributeValue(cValueAttribute); }
            set { SetAttributeValue(cValueAttribute, value); }
        }
                
        [DisplayName("Value")]
        [Description("Specifies the name of the property to create")]
        [Output]
        public string Value_Output
        {
            get { return GetAttributeValue(cValueAttribute); }
            set { SetAttributeValue(cValueAttribute, value); }
        }

        /// <summary>
        /// No setter and ReadOnly(true), so neither this class nor a property grid changes it; it
        /// only reads whatever the attribute holds.
        /// </summary>
        [Category("Input Parameters")]
        [ReadOnly(true)]
        [Output]
        public string ValueSetByTask
        {
            get { return GetAttributeValue(cValueSetByTaskAttribute); }
        }
        

        public CreatePropertyElement( BaseElement parent, XmlNode node, List<XmlComment> comments ) : base( parent, node, comments )
        {
        }

        /// <summary>
        /// Returns a new table with two entries, Value and ValueSetByTask, each mapped to false.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable parameters = new Hashtable();

            parameters.Add(cValueAttribute, false);
            parameters.Add(cValueSetByTaskAttribute, false);

            return parameters;
        }

    }
}
