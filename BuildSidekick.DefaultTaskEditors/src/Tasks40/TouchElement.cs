namespace BuildSidekick.DefaultTaskEditors.Tasks40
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
    /// Available 4.0 properties and methods for <code>Touch</code> task element:<br/>
    /// 
    /// <table>
    /// <tr><th>Available Constraints</th></tr>
    /// <tr><td>RuntimeVersionConstraint</td></tr>
    /// <tr><td>OSPlatformConstraint</td></tr>
    /// </table>
    /// 
    /// <table>
    /// <tr><th>Properties</th></tr>
    /// <tr><td>AlwaysCreate</td></tr>
    /// <tr><td>Files</td></tr>
    /// <tr><td>ForceTouch</td></tr>
    /// <tr><td>TouchedFiles</td></tr>
    /// <tr><td>Time</td></tr>
    /// </table>
    /// 
    /// <table>
    /// <tr><th>Methods</th></tr>
    /// </table>
    /// </summary>
    [Help("8a978645-1393-4904-ae69-42afabd8c109")]
	[AssociateAttribute(RuntimeVersion.Framework40, "Touch", "Microsoft.Build.Tasks.Touch")]
	public class TouchElement : TaskElement
    {
        /// <summary>
        /// Same attribute set as the 2.0 Touch element; this class differs only in the runtime
        /// version it is associated with.
        /// </summary>
        private const string cAlwaysCreate = "AlwaysCreate";
        private const string cFiles = "Files";
        private const string cForceTouch = "ForceTouch";
        private const string cTouchedFiles = "TouchedFiles";
        private const string cTime = "Time";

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
        public TouchElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :
			base(parent, node, comments)
		{
		}

		#endregion

        #region Standard methods

        /// <summary>
        /// Returns the names and input/output types of this element's parameters.
        /// </summary>
        /// <returns>A hashtable with parameter names as keys and input/output flags as values.</returns>
        public override Hashtable GetOutputParameters()
        {
            // Only TouchedFiles is reported as an output, flagged false as in the 2.0 version.
            Hashtable hashtable = new Hashtable();
            hashtable.Add(cTouchedFiles, false);
            return hashtable;
        }

        #endregion

        #region Input Parameters

        /// <summary>
        /// If set to True, the task will create empty file for any file that does not exist
        /// </summary>
        [Category("Input Parameters")]
        [Description("If set to True, the task will create empty file for any file that does not exist")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string AlwaysCreate
        {
            // A string-typed boolean; the converter limits the grid choices, but the stored
            // attribute may hold any text.
            get { return GetAttributeValue(cAlwaysCreate); }
            set { SetAttributeValue(cAlwaysCreate, value); }
        }

        /// <summary>
        /// Set of files to touch
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
        [Description("Set of files to touch")]
        public string Files
        {
            // Multi-file editor; the selected files are joined into this one attribute.
            get { return GetAttributeValue(cFiles); }
            set { SetAttributeValue(cFiles, value); }
        }

        /// <summary>
        /// If set to True, forces touch even on read-only files
        /// </summary>
        [Category("Input Parameters")]
        [Description("If set to True, forces touch even on read-only files")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ForceTouch
        {
            get { return GetAttributeValue(cForceTouch); }
            set { SetAttributeValue(cForceTouch, value); }
        }

        /// <summary>
        /// Time to set on touched files (only if different from current time is required)
        /// </summary>
        [Category("Input Parameters")]
        [Description("Time to set on touched files (only if different from current time is required)")]
        public string Time
        {
            // Stored verbatim; no check that the text is a valid time.
            get { return GetAttributeValue(cTime); }
            set { SetAttributeValue(cTime, value); }
        }

        #endregion

        #region Output Parameters

        /// <summary>
        /// Set of files successfully touched by the task
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        [Description("Set of files successfully touched by the task")]

        public string TouchedFiles
        {
            // Output property; keep it in step with GetOutputParameters.
            get { return GetAttributeValue(cTouchedFiles); }
            set { SetAttributeValue(cTouchedFiles, value); }
        }

        #endregion
    }
}
