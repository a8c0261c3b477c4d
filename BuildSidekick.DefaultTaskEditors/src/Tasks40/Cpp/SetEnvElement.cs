/*
 * SetEnvElement edits the "SetEnv" task's Name, Value, Prefix and Target parameters as strings,
 * stored in same-named attributes through the inherited attribute accessors. Its
 * GetOutputParameters lists OutputEnvironmentVariable as the single output name.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;


using System.Drawing.Design;

using BuildSidekick;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
	[AssociateAttribute(RuntimeVersion.Framework40, "SetEnv", "Microsoft.Build.CPPTasks.SetEnv")]
	public class SetEnvElement : TaskElement
	{

		private const string cName = "Name";
		private const string cValue = "Value";
		private const string cPrefix = "Prefix";
		private const string cTarget = "Target";
		private const string cOutputEnvironmentVariable = "OutputEnvironmentVariable";

        #region Input Parameters

        /// <summary>
        /// The C# property is Name_Input, but DisplayName shows it as "Name" and cName makes it
        /// read and write the attribute "Name", so the property's own name never reaches the XML.
        /// </summary>
        [DisplayName("Name")]
        [Microsoft.Build.Framework.Required]
        [Category("Input Parameters")]
        public string Name_Input
        {
            get { return GetAttributeValue(cName); }
            set { SetAttributeValue(cName, value); }
        }
        [Category("Input Parameters")]
        public string Value
        {
            get { return GetAttributeValue(cValue); }
            set { SetAttributeValue(cValue, value); }
        }

        /// <summary>
        /// Prefix is Required and uses the boolean converter, yet its stored value is still a
        /// string.
        /// </summary>
        [Microsoft.Build.Framework.Required]
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        public string Prefix
        {
            get { return GetAttributeValue(cPrefix); }
            set { SetAttributeValue(cPrefix, value); }
        }
        [Category("Input Parameters")]
        public string Target
        {
            get { return GetAttributeValue(cTarget); }
            set { SetAttributeValue(cTarget, value); }
        }

        #endregion

        #region Methods

		public SetEnvElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

		/// <summary>
		/// Returns a new table whose single key, OutputEnvironmentVariable, maps to false. That
		/// name has no property in this class.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable ht_return = new Hashtable();
			ht_return.Add(cOutputEnvironmentVariable, false);
			return ht_return;
		}

		#endregion
	}
}
