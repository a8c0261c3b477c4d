/*
 * Exposes the RegisterAssembly task's parameters as string grid properties, each read and written
 * under its constant's attribute key through the base accessors. Assemblies is required and is
 * picked with the multi-file editor, and CreateCodeBase is converted as a boolean. TypeLibFiles is
 * the one output, which GetOutputParameters reports to the base class.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using BuildSidekick.ProjectDOM;
using System.Xml;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    [AssociateAttribute(RuntimeVersion.Framework35, "RegisterAssembly", "Microsoft.Build.Tasks.RegisterAssembly")]
    [HelpAttribute("ba5f19ac-6764-4d28-9b79-a86de58f8987")]
    public class RegisterAssemblyElement : TaskElement
    {
        #region PropertyConstants
        const string cAssemblies = "Assemblies";
        const string cAssemblyListFile = "AssemblyListFile";
        const string cCreateCodeBase = "CreateCodeBase";
        const string cTypeLibFiles = "TypeLibFiles";
        #endregion //PropertyConstants

        #region Constructors
        public RegisterAssemblyElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments) { }

        #endregion Constructors

        #region Properties


        [Required]
        [Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Input Parameters")]
        public string Assemblies
        {
            get { return GetAttributeValue(cAssemblies); }
            set { SetAttributeValue(cAssemblies, value); }
        }



        /// <summary>
        /// AssemblyListFile has no editor attribute, so the path is typed as plain text.
        /// </summary>
        [Category("Input Parameters")]
        public string AssemblyListFile
        {
            get { return GetAttributeValue(cAssemblyListFile); }
            set { SetAttributeValue(cAssemblyListFile, value); }
        }


        /// <summary>
        /// The value stays a string; BuildSidekickBooleanConverter supplies the grid's conversion
        /// for it.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string CreateCodeBase
        {
            get { return GetAttributeValue(cCreateCodeBase); }
            set { SetAttributeValue(cCreateCodeBase, value); }
        }


        /// <summary>
        /// This property is marked Output yet is settable, so the grid keeps it editable.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string TypeLibFiles
        {
            get { return GetAttributeValue(cTypeLibFiles); }
            set { SetAttributeValue(cTypeLibFiles, value); }
        }


        #endregion

        #region Overrides
        /// <summary>
        /// Returns a new table on each call, mapping TypeLibFiles to true; a second Add of the same
        /// key would throw.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {

            Hashtable outputs = new Hashtable();

            outputs.Add(cTypeLibFiles, true);

            return outputs;

        }
        #endregion
    }
}
