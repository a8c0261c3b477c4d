using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    /// <summary>
    /// Provides properties for the GetFrameworkSdkPath Task element.
    /// </summary>
    /// <remarks>
	/// <para>
	/// This task is used to return the installation path for the SDK associated
 	/// with the targeted framework version.
 	/// </para>
    /// </remarks>
    [Associate(RuntimeVersion.Framework20, "GetFrameworkSdkPath", "Microsoft.Build.Tasks.GetFrameworkSdkPath")]
    [Help("2ef82b98-02b6-40cf-a9b5-f0e882fb5064")]
    public class GetFrameworkSdkPathElement : TaskElement
    {
        /// <summary>
        /// The same name serves both the attribute and the output parameter entry.
        /// </summary>
        private const string cPathAttribute = "Path";

        /// <summary>
        /// Output-marked property that can still be set through the grid.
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
        /// Instantiates a new GetFrameworkSdkPathElement element.
        /// </summary>
        /// <param name="parent">The element's parent.</param>
        /// <param name="node">The element's node</param>
        /// <param name="comments">Any comments that preceed the element. (Can be null)</param>
        /// <returns>A new instance of GetFrameworkSdkPathElement.</returns>
        public GetFrameworkSdkPathElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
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
            // The single optional output; a duplicate key would make Hashtable.Add throw.
            items.Add(cPathAttribute, false);
            return items;
        }
    }
}
