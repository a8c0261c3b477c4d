namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Xml;
    using System.Collections.Generic;
    using BuildSidekick.ProjectDOM;
    using BuildSidekick.Editors;
    using Microsoft.Build.Framework;

    /// <summary>
    /// Represents a strongly-typed element in the project DOM.
    /// Available 2.0 properties and methods for <code>UnregisterAssembly</code> task element:<br/>
    /// 
    /// <table>
    /// <tr><th>Available Constraints</th></tr>
    /// <tr><td>RuntimeVersionConstraint</td></tr>
    /// <tr><td>OSPlatformConstraint</td></tr>
    /// </table>
    /// 
    /// <table>
    /// <tr><th>Properties</th></tr>
    /// <tr><td>Assemblies</td></tr>
    /// <tr><td>AssemblyListFile</td></tr>
    /// <tr><td>TypeLibFiles</td></tr>
    /// </table>
    /// 
    /// <table>
    /// <tr><th>Methods</th></tr>
    /// </table>
    /// </summary>
	[Help("04f549dd-3591-4dda-9c3a-cf6ede9df2c3")]
	[AssociateAttribute(RuntimeVersion.Framework20, "UnregisterAssembly", "Microsoft.Build.Tasks.UnregisterAssembly")]
	public class UnregisterAssemblyElement : TaskElement
    {
        /// <summary>
        /// Attribute names for UnregisterAssembly; TypeLibFiles is the one also used as an output
        /// key.
        /// </summary>
        private const string cAssemblies = "Assemblies";
        private const string cAssemblyListFile = "AssemblyListFile";
		private const string cTypeLibFiles = "TypeLibFiles";


        #region Constructor

        /// <summary>
        /// Creates a new instance of this strongly-typed element.
        /// </summary>
        /// <param name="parent">
        /// The parent node for this element.
        /// <i>parent</i> can be the <see cref="BuildSidekick.ProjectDOM.ProjectElement"/> 
        /// instance for project-level XML nodes or the <see cref="BuildSidekick.ProjectDOM.TargetElement"/> instance for target-level XML nodes.
        /// </param>
        /// <param name="node">The XML node representing this element.</param>
        /// <param name="comments">The list of comments that appear before this XML node.</param>
        public UnregisterAssemblyElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :
			base(parent, node, comments)
		{
		}

		#endregion

		#region Properties

        /// <summary>
        /// Assemblies.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        public string Assemblies
        {
            // Multi-file picker for the assemblies to unregister; the selection is stored as one
            // string.
            get { return GetAttributeValue(cAssemblies); }
            set { SetAttributeValue(cAssemblies, value); }
        }

        /// <summary>
        /// AssemblyListFile.
        /// </summary>
        [Category("Input Parameters")]
        public string AssemblyListFile
        {
            // Entered as plain text, since no file picker is attached.
            get { return GetAttributeValue(cAssemblyListFile); }
            set { SetAttributeValue(cAssemblyListFile, value); }
        }

        /// <summary>
        /// TypeLibFile.
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string TypeLibFiles
		{
            // Marked Output and listed in GetOutputParameters; both must change together if the
            // name changes.
            get { return GetAttributeValue(cTypeLibFiles); }
            set { SetAttributeValue(cTypeLibFiles, value); }
		}


        #endregion
        #region Standard methods

        /// <summary>
        /// Returns the names and input/output types of this element's parameters.
        /// </summary>
        /// <returns>A hashtable with parameter names as keys and input/output flags as values.</returns>
        public override Hashtable GetOutputParameters()
        {
            // A fresh table holding only TypeLibFiles, flagged false.
            Hashtable hashtable = new Hashtable();
            hashtable.Add(cTypeLibFiles, false);
            return hashtable;
        }

        #endregion
    }
}
