/*
 * Exposes the parameters of the VCToolTask task as string properties that a property grid can show
 * and edit. Each property reads and writes its value through the inherited GetAttributeValue and
 * SetAttributeValue calls, keyed by a constant parameter name. The class keeps no state of its
 * own: the constructor hands the parent element, XML node and preceding comments straight to
 * TaskElement, and every property access goes back to the base class. GetOutputParameters reports
 * one output name, ExitCode, which has no property here.
 */
namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
    using BuildSidekick.DefaultTaskEditors.Editors;
    using BuildSidekick.Editors;
    using BuildSidekick.ProjectDOM;
    using Microsoft.Build.Framework;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Xml;

    /// <summary>
    /// Represents a Microsoft.Build.CPPTasks.VCToolTask property.
    /// Please see MSDN help on the properties and their semantics.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, @"VCToolTask", @"Microsoft.Build.CPPTasks.VCToolTask")]
    public class VCToolTaskElement : TaskElement
    {
        /// <summary>
        /// These strings are the keys handed to GetAttributeValue and SetAttributeValue, so each
        /// must match the task's parameter name exactly; renaming a constant changes which value
        /// the matching property reads and writes.
        /// </summary>
        private const string cAdditionalOptions = "AdditionalOptions";
        private const string cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
        private const string cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
        
        /// <summary>
        /// ExitCode backs no property; it is used only as the key in GetOutputParameters.
        /// </summary>
        private const string cExitCode = "ExitCode";

        private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
        private const string cUseCommandProcessor = "UseCommandProcessor";
        private const string cEchoOff = "EchoOff";

        private const string cToolExe = "ToolExe";
        private const string cToolPath = "ToolPath";
        private const string cEnvironmentVariables = "EnvironmentVariables";
        private const string cTimeout = "Timeout";
        private const string cStandardOutputImportance = "StandardOutputImportance";
        private const string cStandardErrorImportance = "StandardErrorImportance";
        private const string cLogStandardErrorAsError = "LogStandardErrorAsError";

        #region Task parameter properties
        /// <summary>
        /// Each property below follows one pattern: the getter passes its constant to
        /// GetAttributeValue on every read, and the setter passes the same constant and the new
        /// value, unchecked and including null, to SetAttributeValue, so nothing is cached in this
        /// class. The Category attribute puts all of them under one heading in a PropertyGrid.
        /// </summary>
        [Category("Input Parameters")]
        public string AdditionalOptions
        {
            get { return this.GetAttributeValue(cAdditionalOptions); }
            set { this.SetAttributeValue(cAdditionalOptions, value); }
        }
        
        [Category("Input Parameters")]
        public string AcceptableNonZeroExitCodes
        {
            get { return this.GetAttributeValue(cAcceptableNonZeroExitCodes); }
            set { this.SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
        }
        
        [Category("Input Parameters")]
        public string ActiveToolSwitchesValues
        {
            get { return this.GetAttributeValue(cActiveToolSwitchesValues); }
            set { this.SetAttributeValue(cActiveToolSwitchesValues, value); }
        }
        
        /// <summary>
        /// Flag-like parameters are still string properties; the TypeConverter attribute only tells
        /// the grid to convert the shown value through BuildSidekickBooleanConverter, while the
        /// getter and setter pass plain text as for every other parameter.
        /// </summary>
        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string YieldDuringToolExecution
        {
            get { return this.GetAttributeValue(cYieldDuringToolExecution); }
            set { this.SetAttributeValue(cYieldDuringToolExecution, value); }
        }
        
        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseCommandProcessor
        {
            get { return this.GetAttributeValue(cUseCommandProcessor); }
            set { this.SetAttributeValue(cUseCommandProcessor, value); }
        }
        
        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string EchoOff
        {
            get { return this.GetAttributeValue(cEchoOff); }
            set { this.SetAttributeValue(cEchoOff, value); }
        }

        /// <summary>
        /// The Editor attribute makes the grid use FileSelectionEditor, a UITypeEditor, for this
        /// value; ToolPath below uses FolderSelectionEditor instead, and parameters without the
        /// attribute are edited as plain text.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string ToolExe
        {
            get { return this.GetAttributeValue(cToolExe); }
            set { this.SetAttributeValue(cToolExe, value); }
        }
        
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string ToolPath
        {
            get { return this.GetAttributeValue(cToolPath); }
            set { this.SetAttributeValue(cToolPath, value); }
        }
        
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            get { return this.GetAttributeValue(cEnvironmentVariables); }
            set { this.SetAttributeValue(cEnvironmentVariables, value); }
        }
        
        [Category("Input Parameters")]
        public string Timeout
        {
            get { return this.GetAttributeValue(cTimeout); }
            set { this.SetAttributeValue(cTimeout, value); }
        }
        
        [Category(@"Input Parameters")]
        public string StandardOutputImportance
        {
            get { return this.GetAttributeValue(cStandardOutputImportance); }
            set { this.SetAttributeValue(cStandardOutputImportance, value); }
        }
        
        [Category(@"Input Parameters")]
        public string StandardErrorImportance
        {
            get { return this.GetAttributeValue(cStandardErrorImportance); }
            set { this.SetAttributeValue(cStandardErrorImportance, value); }
        }
        
        [Category(@"Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string LogStandardErrorAsError
        {
            get { return this.GetAttributeValue(cLogStandardErrorAsError); }
            set { this.SetAttributeValue(cLogStandardErrorAsError, value); }
        }
        
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Parent element</param>
        /// <param name="node">XML node</param>
        /// <param name="comments">List of XML comments which are placed before node.</param>
        public VCToolTaskElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        #endregion

        #region Public members

        /// <summary>
        /// A new Hashtable is built on each call, so a caller may change the returned table without
        /// affecting later calls. Keys are output parameter names and every value is false; for
        /// this task the result is the single entry ExitCode mapped to false.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable result = new Hashtable();
            
            // Hashtable.Add throws ArgumentException on a repeated key, so each output name may be
            // added only once.
            result.Add(cExitCode, false);

            return result;
        }
        #endregion
    }
}
