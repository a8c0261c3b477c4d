/*
 * Wraps a CreateProperty task element under Framework40 as string properties. Each getter and
 * setter passes an attribute-name constant to the base GetAttributeValue or SetAttributeValue.
 * GetOutputParameters lists Value and ValueSetByTask as outputs, both mapped to false. Value and
 * Value_Output share the Value attribute, so writing either changes what both return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Drawing.Design;

using BuildSidekick.ProjectDOM;

using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	[Associate (RuntimeVersion.Framework40, "CreateProperty", "Microsoft.Build.Tasks.CreateProperty")]
	[Help ("fbc31a88-62d4-43d2-b739-68ef3fac38f5")]
	public class CreatePropertyElement : TaskElement
	{
        public CreatePropertyElement (BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base (parent, node, comments)
		{
		}


        public override Hashtable GetOutputParameters()
        {
            Hashtable outputs = new Hashtable ();
            // Both keys reuse the property constants, keeping the output names tied to the
            // attributes below.
            outputs.Add(cValueAttribute, false);
            outputs.Add(cValueSetByTaskAttribute, false);

            return outputs;
        }

        const String cValueAttribute = "Value";
        [System.ComponentModel.Description("Value to assign to newly created property")]
        [System.ComponentModel.Category("Input Parameters")]
        public String Value
        {
			get {return this.GetAttributeValue (cValueAttribute);}
			set {this.SetAttributeValue (cValueAttribute, value);}
        }

        /// <summary>
        /// A second view of the Value attribute, displayed as Value and marked with the MSBuild
        /// Output attribute.
        /// </summary>
        [System.ComponentModel.DisplayName("Value")]
        [System.ComponentModel.Description("Specifies the name of the property to create")]
        [Microsoft.Build.Framework.Output()]
        public String Value_Output
        {
			get {return this.GetAttributeValue (cValueAttribute);}
			set {this.SetAttributeValue (cValueAttribute, value);}
        }

        const String cValueSetByTaskAttribute = "ValueSetByTask";
        [System.ComponentModel.Category("Input Parameters")]
        [Microsoft.Build.Framework.Output()]
        [System.ComponentModel.ReadOnlyAttribute(true)]
        public String ValueSetByTask
        {
			// With no setter, ValueSetByTask can only be read through this class, and the ReadOnly
			// attribute marks it the same way for the property grid.
			get {return this.GetAttributeValue (cValueSetByTaskAttribute);}
        }
	}
}
