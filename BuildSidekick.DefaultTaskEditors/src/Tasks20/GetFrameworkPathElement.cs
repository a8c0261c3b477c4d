using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    /// <summary>
    /// Provides properties for the GetFrameworkPath Task element.
    /// </summary>
    /// <remarks>
	/// <para>
	/// This task is used to return the installation path of the targeted framework.
 	/// </para>
    /// </remarks>
    [Associate(RuntimeVersion.Framework20, "GetFrameworkPath", "Microsoft.Build.Tasks.GetFrameworkPath")]
    [Help("5b7bcdd7-d4a0-442d-af29-8aadb3b10598")]
    public class GetFrameworkPathElement : TaskElement
    {
        /// <summary>
        /// The same name serves both the attribute and the output parameter entry.
        /// </summary>
        private const string cPathAttribute = "Path";

        /// <summary>
        /// Output-only in the task, but it keeps a setter so the attribute can still be edited in
        /// the grid.
        /// </summary>
        [Category("Input Parameters")]
        [Microsoft.Build.Framework.Output]
        public string Path
        {
            get
            {
                return GetAttributeValue(cPathAttribute);
            }
            set
            {
                SetAttributeValue(cPathAttribute, value);
            }
        }

        /// <summary>
        /// Instantiates a new GetFrameworkPathElement element.
        /// </summary>
        /// <param name="parent">The element's parent.</param>
        /// <param name="node">The element's node</param>
        /// <param name="comments">Any comments that preceed the element. (Can be null)</param>
        /// <returns>A new instance of GetFrameworkPathElement.</returns>
        public GetFrameworkPathElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Gets a Hashtable the provides the default output parameter names along
        /// with a boolean value that indicates whether the output parameter is required
        /// or not.
        /// </summary>
        /// <returns>
        /// Hashtable containing the names of the the output parameters and a boolean value
        /// to indicate whether they are required.
        /// </returns>
        public override Hashtable GetOutputParameters()
        {
            Hashtable items = new Hashtable();
            // The single output is optional (false); adding it twice would make Hashtable.Add
            // throw.
            items.Add(cPathAttribute, false);
            return items;
        }
    }
}
