/*
 * VCMessageElement wraps the "VCMessage" task's Code, Type and Arguments parameters as strings,
 * kept in same-named attributes through GetAttributeValue and SetAttributeValue.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;


using System.Drawing.Design;

using BuildSidekick;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
	[AssociateAttribute(RuntimeVersion.Framework40, "VCMessage", "Microsoft.Build.CPPTasks.VCMessage")]
	public class VCMessageElement : TaskElement
	{
		private const string cCode = "Code";
		private const string cType = "Type";
		private const string cArguments = "Arguments";

        #region Input Parameters
        /// <summary>
        /// Code is the only parameter marked Required, but nothing in this class rejects an empty
        /// value.
        /// </summary>
        [Microsoft.Build.Framework.Required]
        [Category("Input Parameters")]
        public string Code
        {
            get { return GetAttributeValue(cCode); }
            set { SetAttributeValue(cCode, value); }
        }
        [Category("Input Parameters")]
        public string Type
        {
            get { return GetAttributeValue(cType); }
            set { SetAttributeValue(cType, value); }
        }
        /// <summary>
        /// Arguments is held as one string and is not split or checked here.
        /// </summary>
        [Category("Input Parameters")]
        public string Arguments
        {
            get { return GetAttributeValue(cArguments); }
            set { SetAttributeValue(cArguments, value); }
        }
        #endregion

        #region Methods

		/// <summary>
		/// The constructor only forwards to TaskElement. With no GetOutputParameters override, the
		/// class reports whatever outputs the base returns.
		/// </summary>
		public VCMessageElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

		#endregion
	}
}
