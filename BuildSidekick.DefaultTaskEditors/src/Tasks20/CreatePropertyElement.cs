/*
 * Exposes the parameters of the CreateProperty build task to a property grid. Value and
 * Value_Output read and write the same named value, so one setting appears in both an input role
 * and an output role. ValueSetByTask has no setter. GetOutputParameters lists both output names in
 * a fresh table.
 */
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    [AssociateAttribute(RuntimeVersion.Framework20, "CreateProperty", "Microsoft.Build.Tasks.CreateProperty")]
    [HelpAttribute("fbc31a88-62d4-43d2-b739-68ef3fac38f5")]
    public class CreatePropertyElement : TaskElement
    {
        #region Constants
        private const string cValueAttribute = "Value";
        private const string cValueSetByTaskAttribute = "ValueSetByTask";
        #endregion
        #region Properties
        [DescriptionAttribute(@"Value to assign to newly created property")]
        [CategoryAttribute("Input Parameters")]
        public string Value
        {
            get
            {
                return this.GetAttributeValue(cValueAttribute);
            }
            set
            {
                this.SetAttributeValue(cValueAttribute, value);
            }
        }

        /// <summary>
        /// Shares cValueAttribute with Value, so a change made through either property shows in
        /// both; DisplayName labels this one Value in the grid.
        /// </summary>
        [DescriptionAttribute(@"Specifies the name of the property to create")]
        [OutputAttribute]
        [DisplayName("Value")]
        public string Value_Output
        {
            get
            {
                return this.GetAttributeValue(cValueAttribute);
            }
            set
            {
                this.SetAttributeValue(cValueAttribute, value);
            }
        }

        /// <summary>
        /// With no setter and ReadOnly(true), the grid can display this value but cannot change it.
        /// </summary>
        [OutputAttribute]
        [ReadOnly(true)]
        [CategoryAttribute("Input Parameters")]
        public string ValueSetByTask
        {
            get
            {
                return this.GetAttributeValue(cValueSetByTaskAttribute);
            }
        }
        #endregion
        #region Constructors
        public CreatePropertyElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }
        #endregion
        #region Methods
        /// <summary>
        /// Builds a new two-entry table on every call, mapping the keys Value and ValueSetByTask
        /// each to false. The keys come from distinct constants, so Hashtable.Add never meets a
        /// duplicate.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable aTable = new Hashtable();
            aTable.Add(cValueAttribute, false);
            aTable.Add(cValueSetByTaskAttribute, false);
            return aTable;
        }
        #endregion
    }
}
