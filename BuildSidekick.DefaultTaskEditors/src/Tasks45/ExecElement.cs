using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	/// <summary>
	/// The object model wrapper for a 'Exec' task element
	/// </summary>
	[Associate(RuntimeVersion.Framework45, "Exec", "Microsoft.Build.Tasks.Exec")]
    [Help("c9b7525a-b1c9-40fc-8bce-77a5b8f960d8")]
    public class ExecElement : TaskElement
	{
		#region Local data members
		// Attribute name 'Command'
		private const string cCommandAttribute = "Command";
		// Attribute name 'ExitCode'
		private const string cExitCodeAttribute = "ExitCode";
		// Attribute name 'IgnoreExitCode'
		private const string cIgnoreExitCodeAttribute = "IgnoreExitCode";
		// Attribute name 'Outputs'
		private const string cOutputsAttribute = "Outputs";
		// Attribute name 'StdErrEncoding'
		private const string cStdErrEncodingAttribute = "StdErrEncoding";
		// Attribute name 'StdOutEncoding'
		private const string cStdOutEncodingAttribute = "StdOutEncoding";
		// Attribute name 'Timeout'
		private const string cTimeoutAttribute = "Timeout";
		// Attribute name 'ToolPath'
		private const string cToolPathAttribute = "ToolPath";
		// Attribute name 'WorkingDirectory'
		private const string cWorkingDirectoryAttribute = "WorkingDirectory";
		// Attribute name 'CustomErrorRegularExpression'
		private const string cCustomErrorRegularExpressionAttribute = "CustomErrorRegularExpression";
		// Attribute name 'CustomWarningRegularExpression'
		private const string cCustomWarningRegularExpressionAttribute = "CustomWarningRegularExpression";
		// Attribute name 'IgnoreStandardErrorWarningFormat'
		private const string cIgnoreStandardErrorWarningFormatAttribute = "IgnoreStandardErrorWarningFormat";
		// Attribute name 'ToolExe'
		private const string cToolExeAttribute = "ToolExe";
		// Attribute name 'StandardOutputImportance'
		private const string cStandardOutputImportanceAttribute = "StandardOutputImportance";
		// Attribute name 'StandardErrorImportance'
		private const string cStandardErrorImportanceAttribute = "StandardErrorImportance";
		// Attribute name 'LogStandardErrorAsError'
		private const string cLogStandardErrorAsErrorAttribute = "LogStandardErrorAsError";
		// Attribute name 'ConsoleToMSBuild'
		private const string cConsoleToMSBuildAttribute = "ConsoleToMSBuild";
        // Attribute name "YieldDuringToolExecution"
        private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
        // Attribute name "UseCommandProcessor"
        private const string cUseCommandProcessor = "UseCommandProcessor";
        // Attribute name "EchoOff"
        private const string cEchoOff = "EchoOff";
        // Attribute name "EnvironmentVariables"
        private const string cEnvironmentVariables = "EnvironmentVariables";
        #endregion

        #region Public properties
        /// <summary>
        /// Shown as a yes/no choice through the boolean converter, but stored in the element as the
        /// raw attribute string, so any text already in the script round-trips unchanged.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string YieldDuringToolExecution
        {
            // Every getter reads the attribute straight from the underlying element; nothing is
            // cached, so edits made elsewhere to the same node show up on the next read.
            get { return GetAttributeValue(cYieldDuringToolExecution); }
            // Every setter writes straight back to the element under the same attribute name the
            // getter reads; the constant must match the task parameter name exactly or the
            // attribute becomes a different parameter.
            set { SetAttributeValue(cYieldDuringToolExecution, value); }
        }

        /// <summary>
        /// Boolean specifying whether the command is executed via the command line processor shell or executed as an application 
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string UseCommandProcessor
        {
            // Stored as text like the other flags; the converter only shapes what the grid offers.
            get { return GetAttributeValue(cUseCommandProcessor); }
            set { SetAttributeValue(cUseCommandProcessor, value); }
        }

        /// <summary>
        /// Another yes/no flag kept as the attribute's raw string.
        /// </summary>
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string EchoOff
        {
            get { return GetAttributeValue(cEchoOff); }
            set { SetAttributeValue(cEchoOff, value); }
        }

        /// <summary>
        /// Edited as plain text; no picker or converter is attached, so the value is passed through
        /// exactly as typed.
        /// </summary>
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            get { return GetAttributeValue(cEnvironmentVariables); }
            set { SetAttributeValue(cEnvironmentVariables, value); }
        }

      /// <summary>
      /// *Required* The command to execute
      /// </summary>
      [Category("Input Parameters")]
      [Required]
      [Description("The command to execute")]
      public string Command
      {
        // Marked Required, so this is the one parameter the element is expected to carry; the
        // getter still simply returns whatever the attribute holds, including nothing.
        get { return GetAttributeValue(cCommandAttribute); }
        set { SetAttributeValue(cCommandAttribute, value); }
      }
        /// <summary>
        /// *Output-only parameter* The exit code set by the command after it is finished
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        [Description("The exit code set by the command after it is finished")]
        [ReadOnly(true)]
        public string ExitCode
        {
            // There is no setter and the grid marks it read-only, so the grid cannot write this
            // value; it is also listed in GetOutputParameters so it can be offered as an output.
            get { return GetAttributeValue(cExitCodeAttribute); }
        }
        /// <summary>
        /// If set to True, exit code set by command is ignored
        /// </summary>
        [Category("Input Parameters")]
        [Description("If set to True, exit code set by command is ignored")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string IgnoreExitCode
        {
            get { return GetAttributeValue(cIgnoreExitCodeAttribute); }
            set { SetAttributeValue(cIgnoreExitCodeAttribute, value); }
        }
        /// <summary>
        /// *Mixed or Output parameter* Set of items set in the task after command execution is finished; the items are set by 
        /// script and not by the command
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        [Description("Set of items set in the task after command execution is finished; the items are set by script and not by the command")]
        public string Outputs
        {
            // Unlike ExitCode this output keeps a setter, so it stays editable as an input as well
            // as being listed as an output.
            get { return GetAttributeValue(cOutputsAttribute); }
            set { SetAttributeValue(cOutputsAttribute, value); }
        }
        /// <summary>
        /// *Output parameter* Standard error encoding of the exec process
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string StdErrEncoding
        {
            // Has a setter and is also listed among the outputs, so it can be edited and captured.
            get { return GetAttributeValue(cStdErrEncodingAttribute); }
            set { SetAttributeValue(cStdErrEncodingAttribute, value); }
        }
        /// <summary>
        /// *Output parameter* Standard output encoding of the exec process
        /// </summary>
        [Category("Input Parameters")]
        [Output]
        public string StdOutEncoding
        {
            get { return GetAttributeValue(cStdOutEncodingAttribute); }
            set { SetAttributeValue(cStdOutEncodingAttribute, value); }
        }
        /// <summary>
        /// The time in milliseconds after which the task will be terminated if not finished successfully beforehand
        /// </summary>
        [Category("Input Parameters")]
        [Description("The time in milliseconds after which the task will be terminated if not finished successfully beforehand")]
        public string Timeout
        {
            // Held as free text; no numeric check is made here, so a non-number is stored as
            // given.
            get { return GetAttributeValue(cTimeoutAttribute); }
            set { SetAttributeValue(cTimeoutAttribute, value); }
        }
        /// <summary>
        /// The path to load the command executable from
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Description("The path to load the command executable from")]
        public string ToolPath
        {
            // Uses the folder picker, so the chosen value is a folder rather than a file.
            get { return GetAttributeValue(cToolPathAttribute); }
            set { SetAttributeValue(cToolPathAttribute, value); }
        }
        /// <summary>
        /// The working folder for the command execution
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Description("The working folder for the command execution")]
        public string WorkingDirectory
        {
            get { return GetAttributeValue(cWorkingDirectoryAttribute); }
            set { SetAttributeValue(cWorkingDirectoryAttribute, value); }
        }

        /// <summary>
        /// Entered as free text; the pattern is stored without being checked here.
        /// </summary>
        [Category("Input Parameters")]
        public string CustomErrorRegularExpression
        {
          get { return GetAttributeValue(cCustomErrorRegularExpressionAttribute); }
          set { SetAttributeValue(cCustomErrorRegularExpressionAttribute, value); }
        }
        [Category("Input Parameters")]
        public string CustomWarningRegularExpression
        {
          get { return GetAttributeValue(cCustomWarningRegularExpressionAttribute); }
          set { SetAttributeValue(cCustomWarningRegularExpressionAttribute, value); }
        }
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string IgnoreStandardErrorWarningFormat
        {
          get { return GetAttributeValue(cIgnoreStandardErrorWarningFormatAttribute); }
          set { SetAttributeValue(cIgnoreStandardErrorWarningFormatAttribute, value); }
        }
        /// <summary>
        /// Uses the single-file picker, unlike ToolPath which takes a folder.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
        public string ToolExe
        {
          get { return GetAttributeValue(cToolExeAttribute); }
          set { SetAttributeValue(cToolExeAttribute, value); }
        }
        /// <summary>
        /// Free text; no converter limits the choices offered in the grid.
        /// </summary>
        [Category("Input Parameters")]
        public string StandardOutputImportance
        {
          get { return GetAttributeValue(cStandardOutputImportanceAttribute); }
          set { SetAttributeValue(cStandardOutputImportanceAttribute, value); }
        }
        [Category("Input Parameters")]
        public string StandardErrorImportance
        {
          get { return GetAttributeValue(cStandardErrorImportanceAttribute); }
          set { SetAttributeValue(cStandardErrorImportanceAttribute, value); }
        }
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string LogStandardErrorAsError
        {
          get { return GetAttributeValue(cLogStandardErrorAsErrorAttribute); }
          set { SetAttributeValue(cLogStandardErrorAsErrorAttribute, value); }
        }
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string ConsoleToMSBuild
        {
          get { return GetAttributeValue(cConsoleToMSBuildAttribute); }
          set { SetAttributeValue(cConsoleToMSBuildAttribute, value); }
        }
        #endregion
        /// <summary>
		/// Override used to explicitly define certain output parameters that can accept item groups
		/// </summary>
		/// <returns>A <see cref="Hashtable"/> containing parameter names for keys, and a Boolean indicating whether they 
		/// are collectibles for values</returns>
        public override Hashtable GetOutputParameters()
        {
            // Keys must be the attribute names used by the properties so each listed output lines
            // up with its property; every value is false, so none is marked as a collectible here.
            Hashtable returnValue = new Hashtable();
            // Hashtable.Add throws on a duplicate key, so each name may be listed only once.
            returnValue.Add(cExitCodeAttribute, false);
            returnValue.Add(cOutputsAttribute, false);
            returnValue.Add(cStdErrEncodingAttribute, false);
            returnValue.Add(cStdOutEncodingAttribute, false);
            return returnValue;
        }
        /// <summary>
		/// Standard constructor, takes parent and node
		/// </summary>
        public ExecElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
          : base(parent, node, comments)
        { }
    }
}
