using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	/// <summary>
	/// Registers or unregisters assemblies for use from unmanaged code. The Task bases the 
	/// registration on information in the assembly code itself - it looks for certain attributes 
	/// such as GuidAttribute and RegistrationAttribute. All of these are optional. </para>
	/// </summary>
	/// 
	/// <property name="Assemblies">Required String\. Specifies the collection of assemblies to register. </property>
	/// 
	/// <property name="AssemblyListFile">String\. Specifies the text file that contains the list of assemblies, 
	/// one assembly name per line. </property>
	/// 
	/// <property name="CreateCodeBase">Boolean\.
	/// Specifies whether or not to create a codebase during registration. 
	/// If true, this creates a codebase for each assembly being registered. The codebase 
	/// is given the name of the assembly, plus any extension that is configured, plus 
	/// Path.GetExtension(assembly). The created codebase is located in the same folder 
	/// as the assembly itself. 
	/// </property>
	/// 
	/// <property name="TypeLibFiles">[Output] String\. Gets or sets the names of the TLB files. </property>
    /// 
	[Associate(RuntimeVersion.Framework40, new string[] { "RegisterAssembly", "Microsoft.Build.Tasks.RegisterAssembly" })]
    [Help("ba5f19ac-6764-4d28-9b79-a86de58f8987")]
	public class RegisterAssemblyElement : TaskElement
	{
		// Attribute names on the task's XML element. They must match the RegisterAssembly
		// parameter names exactly, because the getters and setters below use them as the attribute
		// key.
		private const string cAssemblies = "Assemblies";
		private const string cAssemblyListFile = "AssemblyListFile";
		private const string cCreateCodeBase = "CreateCodeBase";
		private const string cTypeLibFiles = "TypeLibFiles";

		// Only forwards to the base element, which holds the XML node behind every property.
		public RegisterAssemblyElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

        /// <summary>Required String\. Specifies the collection of assemblies to register. </summary>
        [Required()]
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string Assemblies
		{
			// Reads the raw attribute text. A list of several assemblies is held as one string,
			// not split here.
			get { return base.GetAttributeValue(cAssemblies); }
			set { base.SetAttributeValue(cAssemblies, value); }
		}

        /// <summary>String\. Specifies the text file that contains the list of assemblies, one assembly name per line. </summary>
        [Category("Input Parameters")]
		public string AssemblyListFile
		{
			// Plain text with no picker, so any path or property reference typed in the grid is
			// stored as written.
			get { return base.GetAttributeValue(cAssemblyListFile); }
			set { base.SetAttributeValue(cAssemblyListFile, value); }
		}

		/// <summary>
		/// Boolean\. Specifies whether or not to create a codebase during registration. 
		/// If true, this creates a codebase for each assembly being registered. The codebase 
		/// is given the name of the assembly, plus any extension that is configured, plus 
		/// Path.GetExtension(assembly). The created codebase is located in the same folder 
		/// as the assembly itself.
		/// </summary>
		[Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string CreateCodeBase
		{
			// Stored as a string rather than a bool, so the grid's boolean converter can offer
			// true and false while the attribute can still hold a property reference.
			get { return base.GetAttributeValue(cCreateCodeBase); }
			// Writes the text as given; any check that it is a valid boolean is left to the
			// converter and the build engine.
			set { base.SetAttributeValue(cCreateCodeBase, value); }
		}

		/// <summary>[Output] String\. Gets or sets the names of the TLB files. </summary>
        [Output()]
        [Category("Input Parameters")]
		public string TypeLibFiles
		{
			// Output parameter. It is still settable here, so the grid can edit it like the
			// inputs.
			get { return base.GetAttributeValue(cTypeLibFiles); }
			set { base.SetAttributeValue(cTypeLibFiles, value); }
		}

        /// <summary>
        /// Gets the list of parameters of this Task element that are outputs.
        /// </summary>
        /// <returns>The table of this element's output parameters.</returns>
        public override Hashtable GetOutputParameters()
        {
            // A new table on every call; Hashtable.Add throws on a duplicate key, so each output
            // name may be added only once.
            Hashtable Parameters = new Hashtable();
            // Key is the same constant as the TypeLibFiles property, keeping the output list and
            // the attribute name in step.
            Parameters.Add(cTypeLibFiles, true);
            return Parameters;
        }
	}
}
