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
    /// Available 4.0 properties and methods for <code>SGen</code> task element:<br/>
    /// 
    /// <table>
    /// <tr><th>Available Constraints</th></tr>
    /// <tr><td>RuntimeVersionConstraint</td></tr>
    /// <tr><td>OSPlatformConstraint</td></tr>
    /// </table>
    /// 
    /// <table>
    /// <tr><th>Properties</th></tr>
    /// <tr><td>SdkToolsPath</td></tr>
    /// <tr><td>Platform</td></tr>
    /// <tr><td>Types</td></tr>
    /// <tr><td>YieldDuringToolExecution</td></tr>
    /// <tr><td>UseCommandProcessor</td></tr>
    /// <tr><td>EchoOff</td></tr>
    /// <tr><td>EnvironmentVariables</td></tr>
    /// <tr><td>BuildAssemblyName</td></tr>
    /// <tr><td>BuildAssemblyPath</td></tr>
    /// <tr><td>DelaySign</td></tr>
    /// <tr><td>ExitCode</td></tr>
    /// <tr><td>KeyContainer</td></tr>
    /// <tr><td>KeyFile</td></tr>
    /// <tr><td>References</td></tr>
    /// <tr><td>SerializationAssembly</td></tr>
    /// <tr><td>SerializationAssemblyName</td></tr>
    /// <tr><td>ShouldGenerateSerializer</td></tr>
    /// <tr><td>Timeout</td></tr>
    /// <tr><td>ToolPath</td></tr>
    /// <tr><td>UseProxyTypes</td></tr>
    /// </table>
    /// 
    /// <table>
    /// <tr><th>Methods</th></tr>
    /// </table>
    /// </summary>
    [Help("22c5ade4-4159-4667-b891-0c1aa06f4df5")]
    [AssociateAttribute(RuntimeVersion.Framework40, "SGen", "Microsoft.Build.Tasks.SGen")]
    public class SGenElement : TaskElement
    {
        /// <summary>
        /// The constants are not in the same order as the properties, but each must still match its
        /// task parameter name exactly.
        /// </summary>
        const string cBuildAssemblyName = "BuildAssemblyName";
        const string cBuildAssemblyPath = "BuildAssemblyPath";
        const string cDelaySign = "DelaySign";
        const string cExitCode = "ExitCode";
        const string cKeyContainer = "KeyContainer";
        const string cKeyFile = "KeyFile";
        const string cReferences = "References";
        const string cSerializationAssembly = "SerializationAssembly";
        const string cSerializationAssemblyName = "SerializationAssemblyName";
        const string cShouldGenerateSerializer = "ShouldGenerateSerializer";
        const string cTimeout = "Timeout";
        const string cToolPath = "ToolPath";
        const string cUseProxyTypes = "UseProxyTypes";
        const string cSdkToolsPath = "SdkToolsPath";
        const string cPlatform = "Platform";
        const string cTypes = "Types";
        const string cYieldDuringToolExecution = "YieldDuringToolExecution";
        const string cUseCommandProcessor = "UseCommandProcessor";
        const string cEchoOff = "EchoOff";
        const string cEnvironmentVariables = "EnvironmentVariables";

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
        public SGenElement(BaseElement parent, XmlNode node, List<XmlComment> comments) :
			base(parent, node, comments)
		{
		}

		#endregion

        #region Properties

    	/// <summary>
    	/// The <code>SdkToolsPath</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
    	public string SdkToolsPath
	    {
		    // SDK tools folder as stored text; the picker chooses a directory, not the tool
		    // executable.
		    get { return GetAttributeValue(cSdkToolsPath); }
    		set { SetAttributeValue(cSdkToolsPath, value); }
	    }
    	
	    /// <summary>
    	/// The <code>Platform</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
    	public string Platform
	    {
		    get { return GetAttributeValue(cPlatform); }
    		set { SetAttributeValue(cPlatform, value); }
	    }
    	
	    /// <summary>
    	/// The <code>Types</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
    	public string Types
	    {
		    get { return GetAttributeValue(cTypes); }
    		set { SetAttributeValue(cTypes, value); }
	    }

    	/// <summary>
    	/// The <code>YieldDuringToolExecution</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
    	public string YieldDuringToolExecution
	    {
		    // The boolean converter only shapes the grid editor; the attribute stays a string and
		    // may hold an expression instead of true or false.
		    get { return GetAttributeValue(cYieldDuringToolExecution); }
    		set { SetAttributeValue(cYieldDuringToolExecution, value); }
	    }

    	/// <summary>
    	/// The <code>UseCommandProcessor</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
    	public string UseCommandProcessor
	    {
		    get { return GetAttributeValue(cUseCommandProcessor); }
    		set { SetAttributeValue(cUseCommandProcessor, value); }
	    }

    	/// <summary>
    	/// The <code>EchoOff</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
    	public string EchoOff
	    {
		    get { return GetAttributeValue(cEchoOff); }
    		set { SetAttributeValue(cEchoOff, value); }
	    }

    	/// <summary>
    	/// The <code>EnvironmentVariables</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
    	public string EnvironmentVariables
	    {
		    // Free text; several variables must be packed into this single attribute string, since
		    // no list editor is attached.
		    get { return GetAttributeValue(cEnvironmentVariables); }
    		set { SetAttributeValue(cEnvironmentVariables, value); }
	    }

    	/// <summary>
    	/// The <code>BuildAssemblyName</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Required]
    	public string BuildAssemblyName
	    {
		    // Required, together with BuildAssemblyPath and ShouldGenerateSerializer; the editor
		    // can treat the element as incomplete until all three are set.
		    get { return GetAttributeValue(cBuildAssemblyName); }
    		set { SetAttributeValue(cBuildAssemblyName, value); }
	    }

    	/// <summary>
    	/// The <code>BuildAssemblyPath</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Required]
    	public string BuildAssemblyPath
	    {
		    // Folder picker because this is the directory that holds the assembly; the assembly's
		    // name goes in BuildAssemblyName.
		    get { return GetAttributeValue(cBuildAssemblyPath); }
    		set { SetAttributeValue(cBuildAssemblyPath, value); }
	    }

    	/// <summary>
    	/// The <code>DelaySign</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
    	public string DelaySign
	    {
		    get { return GetAttributeValue(cDelaySign); }
    		set { SetAttributeValue(cDelaySign, value); }
	    }

    	/// <summary>
    	/// The <code>ExitCode</code> output property as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Output]
    	public string ExitCode
	    {
		    // Exit code of the tool run, reported as an output and stored as a string like every
		    // other value.
		    get { return GetAttributeValue(cExitCode); }
    		set { SetAttributeValue(cExitCode, value); }
	    }
    	
	    /// <summary>
    	/// The <code>KeyContainer</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
    	public string KeyContainer
	    {
		    get { return GetAttributeValue(cKeyContainer); }
    		set { SetAttributeValue(cKeyContainer, value); }
	    }

    	/// <summary>
    	/// The <code>KeyFile</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
    	public string KeyFile
	    {
		    // Single key file picker, unlike the multi-file editor used for file lists elsewhere.
		    get { return GetAttributeValue(cKeyFile); }
    		set { SetAttributeValue(cKeyFile, value); }
	    }

    	/// <summary>
    	/// The <code>References</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
    	public string References
	    {
		    get { return GetAttributeValue(cReferences); }
    		set { SetAttributeValue(cReferences, value); }
	    }

    	/// <summary>
    	/// The <code>SerializationAssembly</code> output property as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Output]
    	public string SerializationAssembly
	    {
		    // Output; it must also appear in GetOutputParameters for the editor to list it.
		    get { return GetAttributeValue(cSerializationAssembly); }
    		set { SetAttributeValue(cSerializationAssembly, value); }
	    }

    	/// <summary>
    	/// The <code>SerializationAssemblyName</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
    	public string SerializationAssemblyName
	    {
		    get { return GetAttributeValue(cSerializationAssemblyName); }
    		set { SetAttributeValue(cSerializationAssemblyName, value); }
	    }

    	/// <summary>
    	/// The <code>ShouldGenerateSerializer</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Required]
    	public string ShouldGenerateSerializer
	    {
		    // Required boolean; an empty value still counts as unset even though the converter
		    // offers true and false.
		    get { return GetAttributeValue(cShouldGenerateSerializer); }
    		set { SetAttributeValue(cShouldGenerateSerializer, value); }
	    }

    	/// <summary>
    	/// The <code>Timeout</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
    	public string Timeout
	    {
		    // Kept as text, so no range or unit check happens here.
		    get { return GetAttributeValue(cTimeout); }
    		set { SetAttributeValue(cTimeout, value); }
	    }

    	/// <summary>
    	/// The <code>ToolPath</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
    	public string ToolPath
	    {
		    // Folder picker; the tool path names a directory, not an executable file.
		    get { return GetAttributeValue(cToolPath); }
    		set { SetAttributeValue(cToolPath, value); }
	    }

    	/// <summary>
    	/// The <code>UseProxyTypes</code> input parameter as a string.
    	/// </summary>
	    [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
    	public string UseProxyTypes
	    {
		    get { return GetAttributeValue(cUseProxyTypes); }
    		set { SetAttributeValue(cUseProxyTypes, value); }
	    }

	    #endregion

        #region Standard methods

        /// <summary>
        /// Returns the names and input/output types of this element's parameters.
        /// </summary>
        /// <returns>A hashtable with parameter names as keys and input/output flags as values.</returns>
        public override Hashtable GetOutputParameters()
        {
            // Only ExitCode and SerializationAssembly are outputs. Both carry the flag false,
            // matching the other elements except ResolveKeySource.
            Hashtable hashtable = new Hashtable();
            hashtable.Add(cExitCode, false);
            hashtable.Add(cSerializationAssembly, false);
            return hashtable;
        }

        #endregion
    }
}
