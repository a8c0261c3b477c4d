/*
 * Presents the attributes of an MSBuild VCBuild task element, for the 2.0 runtime, as string
 * properties that a property grid can edit. Each property reads its XML attribute through
 * GetAttributeValue and writes it through SetAttributeValue, both inherited from TaskElement, so
 * the element's node is the only storage and the class holds no state of its own. Attributes on
 * the properties pick the grid category, file and folder pickers, and boolean or platform
 * converters. GetOutputParameters names ExitCode as the one output the element exposes.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using Microsoft.Build.Framework;

using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
    [HelpAttribute("0dba862c-ccd9-41ac-8f22-bbaec18661fc")]
    [Associate(RuntimeVersion.Framework20,"VCBuild","Microsoft.Build.Tasks.VCBuild")]
    public class VCBuildElement:TaskElement
    {
        /// <summary>
        /// Each constant is the exact XML attribute name its property reads and writes, so changing
        /// the text changes which attribute is stored in the project file.
        /// </summary>
        private const string cAdditionalLibPaths = "AdditionalLibPaths";
        private const string cAdditionalOptions =  "AdditionalOptions";
        private const string cClean =              "Clean";
        private const string cConfiguration =      "Configuration";
        private const string cExitCode =           "ExitCode";
        private const string cOverride =           "Override";
        private const string cPlatform =           "Platform";
        private const string cProjects =           "Projects";
        private const string cRebuild =            "Rebuild";
        private const string cSolutionFile =       "SolutionFile";
        private const string cTimeout          =   "Timeout";
        private const string cToolPath =           "ToolPath";
        private const string cUserEnvironment =    "UserEnvironment";


	    /// <summary>
	    /// Path-like values get a folder picker; the result is still stored as the plain string the
	    /// editor returns.
	    /// </summary>
	    [Category("Input Parameters")]
	    [Editor(typeof(FolderSelectionEditor),typeof(UITypeEditor))]
	    public string AdditionalLibPaths
	    {
		    get {return GetAttributeValue(cAdditionalLibPaths);}
		    set {SetAttributeValue(cAdditionalLibPaths,value);}
	    }

	    [Category("Input Parameters")]
	    public string AdditionalOptions
	    {
		    get {return GetAttributeValue(cAdditionalOptions);}
		    set {SetAttributeValue(cAdditionalOptions,value);}
	    }

	    /// <summary>
	    /// Boolean-style options stay typed as string, so the attribute keeps whatever text was
	    /// written; the converter only shapes how the grid offers the value.
	    /// </summary>
	    [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
	    public string Clean
	    {
		    get {return GetAttributeValue(cClean);}
		    set {SetAttributeValue(cClean,value);}
	    }

	    [Category("Input Parameters")]
	    public string Configuration
	    {
		    get {return GetAttributeValue(cConfiguration);}
		    set {SetAttributeValue(cConfiguration,value);}
	    }

	    /// <summary>
	    /// ExitCode has no setter, so the grid shows it read-only; it is also the only key returned
	    /// by GetOutputParameters.
	    /// </summary>
	    [Category("Input Parameters")]
	    [Output]
	    public string ExitCode
	    {
		    get {return GetAttributeValue(cExitCode);}
	    }

	    [Category("Input Parameters")]
	    public string Override
	    {
		    get {return GetAttributeValue(cOverride);}
		    set {SetAttributeValue(cOverride,value);}
	    }

	    [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
        public string Platform
        {
            get 
            { 
                // A missing or empty attribute reads as the AnyCPU enum name, e.g. no Platform
                // attribute gives "AnyCPU"; the default is not written back unless the setter is
                // called.
                String s =GetAttributeValue(cPlatform);
                return (String.IsNullOrEmpty(s))?PlatformType.AnyCPU.ToString():s;
            }
            set {SetAttributeValue(cPlatform,value);}
        }

	    /// <summary>
	    /// Projects is the only property marked Required here and uses the multi-file picker, so
	    /// one attribute can hold several paths.
	    /// </summary>
	    [Category("Input Parameters")]
	    [Required]
	    [Editor(typeof(FilesSelectionEditor),typeof(UITypeEditor))]
	    public string Projects
	    {
		    get {return GetAttributeValue(cProjects);}
		    set {SetAttributeValue(cProjects,value);}
	    }

	    [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Rebuild
	    {
		    get {return GetAttributeValue(cRebuild);}
		    set {SetAttributeValue(cRebuild,value);}
	    }

	    [Category("Input Parameters")]
	    [Editor(typeof(FileSelectionEditor),typeof(UITypeEditor))]
	    public string SolutionFile
	    {
		    get {return GetAttributeValue(cSolutionFile);}
		    set {SetAttributeValue(cSolutionFile,value);}
	    }

	    [Category("Input Parameters")]
	    public string Timeout
	    {
		    get {return GetAttributeValue(cTimeout);}
		    set {SetAttributeValue(cTimeout,value);}
	    }

	    [Category("Input Parameters")]
	    [Editor(typeof(FolderSelectionEditor),typeof(UITypeEditor))]
	    public string ToolPath
	    {
		    get {return GetAttributeValue(cToolPath);}
		    set {SetAttributeValue(cToolPath,value);}
	    }

	    [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
	    public string UserEnvironment
	    {
		    get {return GetAttributeValue(cUserEnvironment);}
		    set {SetAttributeValue(cUserEnvironment,value);}
	    }
        //-------------------------------------------------------------
        public VCBuildElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }
        //-------------------------------------------------------------
        public override Hashtable GetOutputParameters()
        {
            // Keys are output parameter names for this task; ExitCode is the only entry.
            Hashtable table = new Hashtable();
            table.Add(cExitCode, false);
            return table;
        }
    }
}
