namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Xml;
    using System.Collections.Generic;
    using BuildSidekick.ProjectDOM;
    using BuildSidekick.DefaultTaskEditors.Editors;
    using Microsoft.Build.Framework;

    /// <summary>
    /// Represents a strongly-typed element in the project DOM.
    /// Available 4.0 properties and methods for <code>ResolveNativeReference</code> task element:<br/>
    /// 
    /// <table>
    /// <tr><th>Available Constraints</th></tr>
    /// <tr><td>RuntimeVersionConstraint</td></tr>
    /// <tr><td>OSPlatformConstraint</td></tr>
    /// </table>
    /// 
    /// <table>
    /// <tr><th>Properties</th></tr>
    /// <tr><td>AdditionalSearchPaths</td></tr>
    /// <tr><td>ContainedComComponents</td></tr>
    /// <tr><td>ContainedLooseEtcFiles</td></tr>
    /// <tr><td>ContainedLooseTlbFiles</td></tr>
    /// <tr><td>ContainedNetAssemblies</td></tr>
    /// <tr><td>ContainedTypeLibraries</td></tr>
    /// <tr><td>ContainingReferenceFiles</td></tr>
    /// <tr><td>NativeReferences</td></tr>
    /// </table>
    /// 
    /// <table>
    /// <tr><th>Methods</th></tr>
    /// </table>
    /// </summary>
    [Help("56acd101-de77-4eec-92c6-f5c6d2187579")]
    [AssociateAttribute(RuntimeVersion.Framework40, "ResolveNativeReference", "Microsoft.Build.Tasks.ResolveNativeReference")]
    public class ResolveNativeReferenceElement : TaskElement
    {
        /// <summary>
        /// Attribute names exactly as the task declares them; the constants double as keys in
        /// GetOutputParameters.
        /// </summary>
        const string cAdditionalSearchPaths = "AdditionalSearchPaths";
        const string cContainedComComponents = "ContainedComComponents";
        const string cContainedLooseEtcFiles = "ContainedLooseEtcFiles";
        const string cContainedLooseTlbFiles = "ContainedLooseTlbFiles";
        const string cContainedNetAssemblies = "ContainedNetAssemblies";
        const string cContainedTypeLibraries = "ContainedTypeLibraries";
        const string cContainingReferenceFiles = "ContainingReferenceFiles";
        const string cNativeReferences = "NativeReferences";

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
        public ResolveNativeReferenceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :
			base(parent, node, comments)
		{
		}

		#endregion

        #region Properties

    	/// <summary>
    	/// The <code>AdditionalSearchPaths</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Required]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
    	public string AdditionalSearchPaths
	    {
		    // Marked Required, so the editor can flag the element while this attribute is unset.
		    // The folder picker fills in a single folder; a list of paths has to be typed by hand.
		    get { return GetAttributeValue(cAdditionalSearchPaths); }
    		set { SetAttributeValue(cAdditionalSearchPaths, value); }
	    }
    	
	    /// <summary>
    	/// The <code>ContainedComComponents</code> output property as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Output]
    	public string ContainedComComponents
	    {
		    // Output parameter that shares the "Input Parameters" grid category with the inputs;
		    // only the Output attribute distinguishes it.
		    get { return GetAttributeValue(cContainedComComponents); }
    		set { SetAttributeValue(cContainedComComponents, value); }
	    }
    	
	    /// <summary>
    	/// The <code>ContainedLooseEtcFiles</code> output property as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Output]
    	public string ContainedLooseEtcFiles
	    {
		    get { return GetAttributeValue(cContainedLooseEtcFiles); }
    		set { SetAttributeValue(cContainedLooseEtcFiles, value); }
	    }

    	/// <summary>
    	/// The <code>ContainedLooseTlbFiles</code> output property as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Output]
    	public string ContainedLooseTlbFiles
	    {
		    get { return GetAttributeValue(cContainedLooseTlbFiles); }
    		set { SetAttributeValue(cContainedLooseTlbFiles, value); }
	    }

    	/// <summary>
    	/// The <code>ContainedNetAssemblies</code> output property as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Output]
    	public string ContainedNetAssemblies
	    {
		    get { return GetAttributeValue(cContainedNetAssemblies); }
    		set { SetAttributeValue(cContainedNetAssemblies, value); }
	    }

    	/// <summary>
    	/// The <code>ContainedTypeLibraries</code> output property as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Output]
    	public string ContainedTypeLibraries
	    {
		    get { return GetAttributeValue(cContainedTypeLibraries); }
    		set { SetAttributeValue(cContainedTypeLibraries, value); }
	    }

    	/// <summary>
    	/// The <code>ContainingReferenceFiles</code> output property as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Output]
    	public string ContainingReferenceFiles
	    {
		    get { return GetAttributeValue(cContainingReferenceFiles); }
    		set { SetAttributeValue(cContainingReferenceFiles, value); }
	    }
    	
	    /// <summary>
    	/// The <code>NativeReferences</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Required]
    	public string NativeReferences
	    {
		    // Required input with no picker; the references are entered as free text, for example
		    // an item list reference.
		    get { return GetAttributeValue(cNativeReferences); }
    		set { SetAttributeValue(cNativeReferences, value); }
	    }

	    #endregion

        #region Standard methods

        /// <summary>
        /// Returns the names and input/output types of this element's parameters.
        /// </summary>
        /// <returns>A hashtable with parameter names as keys and input/output flags as values.</returns>
        public override Hashtable GetOutputParameters()
        {
            // Lists the six outputs in the order they are declared, each flagged false. Hashtable
            // gives no ordering guarantee, so callers must not rely on this order.
            Hashtable hashtable = new Hashtable();
            // A duplicate key would make Add throw, so each output name appears once.
            hashtable.Add(cContainedComComponents, false);
            hashtable.Add(cContainedLooseEtcFiles, false);
            hashtable.Add(cContainedLooseTlbFiles, false);
            hashtable.Add(cContainedNetAssemblies, false);
            hashtable.Add(cContainedTypeLibraries, false);
            hashtable.Add(cContainingReferenceFiles, false);
            return hashtable;
        }

        #endregion
    }
}
