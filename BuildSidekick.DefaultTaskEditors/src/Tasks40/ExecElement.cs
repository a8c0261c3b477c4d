using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml;

using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    /// <summary>
    /// Binds this editor to the Exec task for the 4.0 runtime; the class name given here must match
    /// the task that MSBuild loads, or the designer will not pick this editor.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, "Exec", "Microsoft.Build.Tasks.Exec")]
    [Help("c9b7525a-b1c9-40fc-8bce-77a5b8f960d8")]
    public class ExecElement : TaskElement
    {
        // This class makes the following assumptions:
        //   * Attribute names are the same as public PropertyNames
        //   * Attribute names are correctly capitalized
        //   * Each attribute has an associated public property sharing the attribute name
        // Since MSBuild is case insensitive, these assumptions don't have to hold true for the Task to function properly.
        // However, BuildSidekick doesn't know that, so it's up to the you (Task-creator) to ensure that these assumptions hold true.


        // Attribute names
        private const string cCommandAttribute = "Command";
        /// <summary>
        /// Each constant must match the property name that shares it, including capitalisation,
        /// because the designer compares property and attribute names directly.
        /// </summary>
        private const string cExitCodeAttribute = "ExitCode";
        private const string cIgnoreExitCodeAttribute = "IgnoreExitCode";
        private const string cOutputsAttribute = "Outputs";
        private const string cStdErrEncodingAttribute = "StdErrEncoding";
        private const string cStdOutEncodingAttribute = "StdOutEncoding";
        private const string cTimeoutAttribute = "Timeout";
        private const string cToolPathAttribute = "ToolPath";
        private const string cWorkingDirectoryAttribute = "WorkingDirectory";
        private const string cCustomErrorRegularExpressionAttribute = "CustomErrorRegularExpression";
        private const string cCustomWarningRegularExpressionAttribute = "CustomWarningRegularExpression";
        private const string cIgnoreStandardErrorWarningFormatAttribute = "IgnoreStandardErrorWarningFormat";
        /// <summary>
        /// These four constants have no "Attribute" suffix but are used the same way as the others.
        /// </summary>
        private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
        private const string cUseCommandProcessor = "UseCommandProcessor";
        private const string cEchoOff = "EchoOff";
        private const string cEnvironmentVariables = "EnvironmentVariables";

        // Attribute Accessors
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string YieldDuringToolExecution
        {
            // The value is kept as the raw attribute string, so a property reference or an empty
            // value stays as written; nothing here parses it as a boolean.
            get { return this.GetAttributeValue(cYieldDuringToolExecution); }
            set { this.SetAttributeValue(cYieldDuringToolExecution, value); }

        }

        /// <summary>
        /// The boolean converter only offers choices in the grid; the stored value is still a
        /// string, and any text the user types is written unchanged.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseCommandProcessor
        {
            get { return this.GetAttributeValue(cUseCommandProcessor); }
            set { this.SetAttributeValue(cUseCommandProcessor, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string EchoOff
        {
            get { return this.GetAttributeValue(cEchoOff); }
            set { this.SetAttributeValue(cEchoOff, value); }
        }

        /// <summary>
        /// This is a free-text value passed straight through to the attribute, with no check of its
        /// format.
        /// </summary>
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            get { return this.GetAttributeValue(cEnvironmentVariables); }
            set { this.SetAttributeValue(cEnvironmentVariables, value); }
        }

        /// <summary>
        /// The command to execute
        /// </summary>
        [Category("Input Parameters")]
        [Required()]
        [Description("The command to execute")]
        public string Command
        {
            // Marked Required, but the setter still accepts an empty or null value; enforcing the
            // requirement is left to whatever reads the Required attribute.
            get { return this.GetAttributeValue(cCommandAttribute); }
            set { this.SetAttributeValue(cCommandAttribute, value); }
        }

        /// <summary>
        /// The exit code of the command
        /// </summary>
        [Category("Input Parameters")]
        [ReadOnly(true)]
        [Output()]
        [Description("The exit code set by the command after it is finished")]
        public string ExitCode
        {
            // There is no setter, and ReadOnly stops the grid from editing it, so the only way
            // this value gets a stored variable is through GetOutputParameters.
            get { return this.GetAttributeValue(cExitCodeAttribute); }
        }

        /// <summary>
        /// Ignore exit code
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Description("If set to True, exit code set by command is ignored")]
        public string IgnoreExitCode
        {
            get { return this.GetAttributeValue(cIgnoreExitCodeAttribute); }
            set { this.SetAttributeValue(cIgnoreExitCodeAttribute, value); }
        }

        /// <summary>
        /// Set of files or items or whatever
        /// </summary>
        [Category("Input Parameters")]
        [Output()]
        [Description("Set of items set in the task after command execution is finished; the items are set by script and not by the command")]
        public string Outputs
        {
            // Unlike ExitCode, this output can also be set as an input, so it keeps a setter.
            get { return this.GetAttributeValue(cOutputsAttribute); }
            set { this.SetAttributeValue(cOutputsAttribute, value); }
        }

        /// <summary>
        /// The encoding used by the text captured from the standard error stream
        /// </summary>
        [Category("Input Parameters")]
        [Output()]
        public string StdErrEncoding
        {
            // This is flagged as an output yet stays editable in the grid; it is listed with the
            // outputs in GetOutputParameters below.
            get { return this.GetAttributeValue(cStdErrEncodingAttribute); }
            set { this.SetAttributeValue(cStdErrEncodingAttribute, value); }
        }

        /// <summary>
        /// The encoding used by the text captured from the standard output stream
        /// </summary>
        [Category("Input Parameters")]
        [Output()]
        public string StdOutEncoding
        {
            get { return this.GetAttributeValue(cStdOutEncodingAttribute); }
            set { this.SetAttributeValue(cStdOutEncodingAttribute, value); }
        }

        /// <summary>
        /// Timeout in milliseconds
        /// </summary>
        [Category("Input Parameters")]
        [Description("The time in milliseconds after which the task will be terminated if not finished successfully beforehand")]
        public string Timeout
        {
            // The value is stored as text, so a non-numeric timeout is not rejected here.
            get { return this.GetAttributeValue(cTimeoutAttribute); }
            set { this.SetAttributeValue(cTimeoutAttribute, value); }
        }

        /// <summary>
        /// Specifies the path to the tool to run, if different from the default
        /// </summary>
        [Category("Input Parameters")]
        [Description("The path to load the command executable from")]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ToolPath
        {
            // The folder editor only helps the user pick a path; the chosen path is stored as
            // plain text without being checked.
            get { return this.GetAttributeValue(cToolPathAttribute); }
            set { this.SetAttributeValue(cToolPathAttribute, value); }
        }

        /// <summary>
        /// Working directory for the process to be executed.
        /// </summary>
        [Category("Input Parameters")]
        [Description("The working folder for the command execution")]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string WorkingDirectory
        {
            get { return this.GetAttributeValue(cWorkingDirectoryAttribute); }
            set { this.SetAttributeValue(cWorkingDirectoryAttribute, value); }
        }

        /// <summary>
        /// The regular expression is stored as written and is never compiled or validated here.
        /// </summary>
        [Category("Input Parameters")]
        public string CustomErrorRegularExpression
        {
            get { return this.GetAttributeValue(cCustomErrorRegularExpressionAttribute); }
            set { this.SetAttributeValue(cCustomErrorRegularExpressionAttribute, value); }
        }

        [Category("Input Parameters")]
        public string CustomWarningRegularExpression
        {
            get { return this.GetAttributeValue(cCustomWarningRegularExpressionAttribute); }
            set { this.SetAttributeValue(cCustomWarningRegularExpressionAttribute, value); }
        }

        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string IgnoreStandardErrorWarningFormat
        {
            get { return this.GetAttributeValue(cIgnoreStandardErrorWarningFormatAttribute); }
            set { this.SetAttributeValue(cIgnoreStandardErrorWarningFormatAttribute, value); }
        }

        /// <summary>
        /// ExecElement Constructor
        /// </summary>
        public ExecElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Get list of "Task Outputs" that are to be stored as variables
        /// </summary>
        /// <returns>Hashtable of output parameter info</returns>
        public override Hashtable GetOutputParameters()
        {
            // Every key here must match a property marked Output, or the variable offered for it
            // will not map back to a task parameter. Adding a key that is already present makes
            // Hashtable.Add throw.
            Hashtable variables = new Hashtable();

            // The value false is what the designer expects for each entry; it is the same for
            // every output in these editors.
            variables.Add(cExitCodeAttribute, false);
            variables.Add(cOutputsAttribute, false);
            variables.Add(cStdErrEncodingAttribute, false);
            variables.Add(cStdOutEncodingAttribute, false);

            return variables;
        }
    }
}
