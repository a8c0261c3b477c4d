/*
 * Exposes the attributes of a CallTarget task element as string properties for a property grid.
 * Each getter and setter forwards to GetAttributeValue or SetAttributeValue on the base class with
 * a name constant, and the class keeps no fields, so the element's attributes are the only store.
 * GetOutputParameters reports the one output attribute, TargetOutputs.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using System.Drawing.Design;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
    [Help("bb1fe2c4-4383-436f-8326-c24cc4a46150")]
    [Associate(RuntimeVersion.Framework45, new string[] { "CallTarget", "Microsoft.Build.Tasks.CallTarget" })]
    public class CallTargetElement : TaskElement
    {
        // Exact attribute names; each property passes the same constant to both helpers, so
        // changing a value changes which attribute is read and written.
        private const string cRunEachTargetSeparatelyAttribute = "RunEachTargetSeparately";
        private const string cTargetOutputsAttribute = "TargetOutputs";
        private const string cTargetsAttribute = "Targets";
        private const string cUseResultsCacheAttribute = "UseResultsCache";

        // Kept as a string; BuildSidekickBooleanConverter only shapes how the grid offers and
        // converts the value.
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string RunEachTargetSeparately
        {
            get
            {
                return GetAttributeValue(cRunEachTargetSeparatelyAttribute);
            }
            set
            {
                SetAttributeValue(cRunEachTargetSeparatelyAttribute, value);
            }
        }
        // With no setter and ReadOnly(true), the grid cannot edit this value; it can only be read
        // back.
        [Output]
        [ReadOnly(true)]
        [Category("Input Parameters")]
        public string TargetOutputs
        {
            get
            {
                return GetAttributeValue(cTargetOutputsAttribute);
            }
        }
        // The Editor attribute makes the grid open TargetSelectionEditor rather than plain text
        // entry.
        [Category("Input Parameters")]
        [Editor(typeof(TargetSelectionEditor), typeof(UITypeEditor))]
        [ContainsTargets]
        public string Targets
        {
            get
            {
                return GetAttributeValue(cTargetsAttribute);
            }
            set
            {
                SetAttributeValue(cTargetsAttribute, value);
            }
        }

        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string UseResultsCache
        {
            get
            {
                return GetAttributeValue(cUseResultsCacheAttribute);
            }
            set
            {
                SetAttributeValue(cUseResultsCacheAttribute, value);
            }
        }
        // Only forwards parent, node and comments to TaskElement.
        public CallTargetElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        // Builds a new table on every call, so a caller may change it without affecting later
        // calls.
        public override Hashtable GetOutputParameters()
        {
            Hashtable _Result = new Hashtable();
            // Hashtable.Add throws on a repeated key, so each output name may appear only once.
            _Result.Add(cTargetOutputsAttribute, false);
            return _Result;
        }
    }
}
