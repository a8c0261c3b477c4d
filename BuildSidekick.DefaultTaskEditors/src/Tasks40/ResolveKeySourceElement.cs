namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Xml;
    using System.Collections.Generic;
    using BuildSidekick.ProjectDOM;
    using BuildSidekick.Editors;
    using BuildSidekick.DefaultTaskEditors.Editors;
    using Microsoft.Build.Framework;

    /// <summary>
    /// Represents a strongly-typed element in the project DOM.
    /// Available 4.0 properties and methods for <code>ResolveKeySource</code> task element:<br/>
    /// 
    /// <table>
    /// <tr><th>Available Constraints</th></tr>
    /// <tr><td>RuntimeVersionConstraint</td></tr>
    /// <tr><td>OSPlatformConstraint</td></tr>
    /// </table>
    /// 
    /// <table>
    /// <tr><th>Properties</th></tr>
    /// <tr><td>AutoClosePasswordPromptShow</td></tr>
    /// <tr><td>AutoClosePasswordPromptTimeout</td></tr>
    /// <tr><td>CertificateFile</td></tr>
    /// <tr><td>CertificateThumbprint</td></tr>
    /// <tr><td>KeyFile</td></tr>
    /// <tr><td>ResolvedKeyContainer</td></tr>
    /// <tr><td>ResolvedKeyFile</td></tr>
    /// <tr><td>ResolvedThumbprint</td></tr>
    /// <tr><td>SuppressAutoClosePasswordPrompt</td></tr>
    /// <tr><td>ShowImportDialogDespitePreviousFailures</td></tr>
    /// </table>
    /// 
    /// <table>
    /// <tr><th>Methods</th></tr>
    /// </table>
    /// </summary>
    [Help("449f06c2-e9aa-4236-ab1e-c45c25452b2e")]
    [AssociateAttribute(RuntimeVersion.Framework40, "ResolveKeySource", "Microsoft.Build.Tasks.ResolveKeySource")]
    public class ResolveKeySourceElement : TaskElement
    {
        /// <summary>
        /// Each constant is the exact XML attribute name written into the task element, so it must
        /// match the task parameter's spelling and case. Renaming a constant's value changes which
        /// attribute is read and written.
        /// </summary>
        const string cAutoClosePasswordPromptShow = "AutoClosePasswordPromptShow";
        const string cAutoClosePasswordPromptTimeout = "AutoClosePasswordPromptTimeout";
        const string cCertificateFile = "CertificateFile";
        const string cCertificateThumbprint = "CertificateThumbprint";
        const string cKeyFile = "KeyFile";
        const string cResolvedKeyContainer = "ResolvedKeyContainer";
        const string cResolvedKeyFile = "ResolvedKeyFile";
        const string cResolvedThumbprint = "ResolvedThumbprint";
        const string cSuppressAutoClosePasswordPrompt = "SuppressAutoClosePasswordPrompt";
        const string cShowImportDialogDespitePreviousFailures = "ShowImportDialogDespitePreviousFailures";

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
        public ResolveKeySourceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :
			base(parent, node, comments)
		{
		}

		#endregion

        #region Properties

    	/// <summary>
    	/// The <code>AutoClosePasswordPromptShow</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
    	public string AutoClosePasswordPromptShow
	    {
		    // The value is kept as the raw attribute string, so property references and other
		    // unevaluated text round-trip unchanged.
		    get { return GetAttributeValue(cAutoClosePasswordPromptShow); }
    		set { SetAttributeValue(cAutoClosePasswordPromptShow, value); }
	    }
    	
	    /// <summary>
    	/// The <code>AutoClosePasswordPromptTimeout</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
    	public string AutoClosePasswordPromptTimeout
	    {
		    // Stored as text rather than a number, so a timeout given as a property reference is
		    // kept as written.
		    get { return GetAttributeValue(cAutoClosePasswordPromptTimeout); }
    		set { SetAttributeValue(cAutoClosePasswordPromptTimeout, value); }
	    }
    	
	    /// <summary>
    	/// The <code>CertificateFile</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
    	public string CertificateFile
	    {
		    // The file picker only helps fill in the text; any path or expression typed by hand is
		    // stored as given.
		    get { return GetAttributeValue(cCertificateFile); }
    		set { SetAttributeValue(cCertificateFile, value); }
	    }

    	/// <summary>
    	/// The <code>CertificateThumbprint</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
    	public string CertificateThumbprint
	    {
		    get { return GetAttributeValue(cCertificateThumbprint); }
    		set { SetAttributeValue(cCertificateThumbprint, value); }
	    }

    	/// <summary>
    	/// The <code>KeyFile</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
    	public string KeyFile
	    {
		    get { return GetAttributeValue(cKeyFile); }
    		set { SetAttributeValue(cKeyFile, value); }
	    }

    	/// <summary>
    	/// The <code>ResolvedKeyContainer</code> output property as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Output]
    	public string ResolvedKeyContainer
	    {
		    // Marked as an output, so the editor treats it as a value the task produces rather
		    // than one the script supplies. It still reads and writes an attribute of the same
		    // name.
		    get { return GetAttributeValue(cResolvedKeyContainer); }
    		set { SetAttributeValue(cResolvedKeyContainer, value); }
	    }

    	/// <summary>
    	/// The <code>ResolvedKeyFile</code> output property as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Output]
    	public string ResolvedKeyFile
	    {
		    // Output parameter; it is also listed in GetOutputParameters, and the two must stay in
		    // step when parameters are added or renamed.
		    get { return GetAttributeValue(cResolvedKeyFile); }
    		set { SetAttributeValue(cResolvedKeyFile, value); }
	    }

    	/// <summary>
    	/// The <code>ResolvedThumbprint</code> output property as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Output]
    	public string ResolvedThumbprint
	    {
		    get { return GetAttributeValue(cResolvedThumbprint); }
    		set { SetAttributeValue(cResolvedThumbprint, value); }
	    }

    	/// <summary>
    	/// The <code>SuppressAutoClosePasswordPrompt</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
    	public string SuppressAutoClosePasswordPrompt
	    {
		    // The boolean converter offers a true/false choice in the grid, but the stored value
		    // is still a string, so text other than true or false can remain in the attribute.
		    get { return GetAttributeValue(cSuppressAutoClosePasswordPrompt); }
    		set { SetAttributeValue(cSuppressAutoClosePasswordPrompt, value); }
	    }

    	/// <summary>
    	/// The <code>ShowImportDialogDespitePreviousFailures</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
    	public string ShowImportDialogDespitePreviousFailures
	    {
		    get { return GetAttributeValue(cShowImportDialogDespitePreviousFailures); }
    		set { SetAttributeValue(cShowImportDialogDespitePreviousFailures, value); }
	    }

	    #endregion

        #region Standard methods

        /// <summary>
        /// Returns the names and input/output types of this element's parameters.
        /// </summary>
        /// <returns>A hashtable with parameter names as keys and input/output flags as values.</returns>
        public override Hashtable GetOutputParameters()
        {
            // A new table is built on each call, so callers may change the result without
            // affecting this element. Keys are the attribute-name constants. Here every output
            // maps to true, while the other elements map theirs to false, so callers reading the
            // flag see a different value for this task.
            Hashtable hashtable = new Hashtable();
            // Hashtable.Add throws on a duplicate key, so each output name may appear only once.
            hashtable.Add(cResolvedKeyContainer, true);
            hashtable.Add(cResolvedKeyFile, true);
            hashtable.Add(cResolvedThumbprint, true);
            return hashtable;
        }

        #endregion
    }
}
