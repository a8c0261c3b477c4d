/*
 * Exposes the attributes of an Exec task element as editable string properties, each reading and
 * writing the XML attribute named by its paired constant through the base GetAttributeValue and
 * SetAttributeValue helpers. The class attributes bind the editor to the Exec task by short and
 * fully qualified name for the Framework35 runtime and attach a help identifier. Property
 * attributes steer the grid: Required marks Command, Output marks four properties, ReadOnly goes
 * with the getter-only ExitCode, and converters or folder pickers shape entry. GetOutputParameters
 * reports those same four output names.
 */
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Xml;
using System.Resources;
using BuildSidekick.ProjectDOM;
using System.Drawing.Design;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
    [Help("c9b7525a-b1c9-40fc-8bce-77a5b8f960d8")]
    [Associate(RuntimeVersion.Framework35, "Exec", "Microsoft.Build.Tasks.Exec")]
    public class ExecElement : TaskElement
    {
        /// <summary>
        /// Each constant holds the exact XML attribute name and sits just above the property that
        /// uses it; changing a constant changes which attribute is read and written.
        /// </summary>
        private const string cCommandAttribute = "Command";
        /// <summary>
        /// Command is the only property here marked Required.
        /// </summary>
        [Required]
        [Description("The command to execute")]
        [Category("Input Parameters")]
        public string Command
        {
            get { return GetAttributeValue(cCommandAttribute); }
            set { SetAttributeValue(cCommandAttribute, value); }
        }
        private const string cExitCodeAttribute = "ExitCode";
        /// <summary>
        /// ExitCode has only a getter and is marked ReadOnly, so the grid shows it but offers no
        /// way to type a value.
        /// </summary>
        [Output]
        [ReadOnly(true)]
        [Description("The exit code set by the command after it is finished")]
        [Category("Input Parameters")]
        public string ExitCode
        {
            get { return GetAttributeValue(cExitCodeAttribute); }
        }
        private const string cIgnoreExitCodeAttribute = "IgnoreExitCode";
        /// <summary>
        /// The value is stored as a string; the boolean converter only shapes how the grid shows
        /// and accepts it.
        /// </summary>
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        [Description("If set to True, exit code set by command is ignored")]
        [Category("Input Parameters")]
        public string IgnoreExitCode
        {
            get { return GetAttributeValue(cIgnoreExitCodeAttribute); }
            set { SetAttributeValue(cIgnoreExitCodeAttribute, value); }
        }
        private const string cOutputsAttribute = "Outputs";
        /// <summary>
        /// Outputs is marked Output yet keeps a setter, unlike ExitCode, so it can be edited in the
        /// grid as well as reported by GetOutputParameters.
        /// </summary>
        [Output]
        [Description("Set of items set in the task after command execution is finished; the items are set by script and not by the command")]
        [Category("Input Parameters")]
        public string Outputs
        {
            get { return GetAttributeValue(cOutputsAttribute); }
            set { SetAttributeValue(cOutputsAttribute, value); }
        }

        /// <summary>
        /// StdErrEncoding and StdOutEncoding carry the Output marker and appear among the output
        /// keys, and like Outputs they keep a setter.
        /// </summary>
        private const string cStdErrEncodingAttribute = "StdErrEncoding";
        [Output]
        [Category("Input Parameters")]
        public string StdErrEncoding
        {
            get { return GetAttributeValue(cStdErrEncodingAttribute); }
            set { SetAttributeValue(cStdErrEncodingAttribute, value); }
        }
        private const string cStdOutEncodingAttribute = "StdOutEncoding";
        [Output]
        [Category("Input Parameters")]
        public string StdOutEncoding
        {
            get { return GetAttributeValue(cStdOutEncodingAttribute); }
            set { SetAttributeValue(cStdOutEncodingAttribute, value); }
        }
        /// <summary>
        /// Timeout is kept as free text; nothing in this class checks that it parses as a number of
        /// milliseconds.
        /// </summary>
        private const string cTimeoutAttribute = "Timeout";
        [Description("The time in milliseconds after which the task will be terminated if not finished successfully beforehand")]
        [Category("Input Parameters")]
        public string Timeout
        {
            get { return GetAttributeValue(cTimeoutAttribute); }
            set { SetAttributeValue(cTimeoutAttribute, value); }
        }
        /// <summary>
        /// ToolPath and WorkingDirectory both use the folder picker, so the grid offers directory
        /// selection rather than a file.
        /// </summary>
        private const string cToolPathAttribute = "ToolPath";
        [Category("Input Parameters")]
        [Description("The path to load the command executable from")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string ToolPath
        {
            get { return GetAttributeValue(cToolPathAttribute); }
            set { SetAttributeValue(cToolPathAttribute, value); }
        }
        private const string cWorkingDirectoryAttribute = "WorkingDirectory";
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        [Category("Input Parameters")]
        [Description("The working folder for the command execution")]
        public string WorkingDirectory
        {
            get { return GetAttributeValue(cWorkingDirectoryAttribute); }
            set { SetAttributeValue(cWorkingDirectoryAttribute, value); }
        }
        /// <summary>
        /// The two regular expression properties are plain text with no editor or description
        /// attached.
        /// </summary>
        private const string cCustomErrorRegularExpressionAttribute = "CustomErrorRegularExpression";
        [Category("Input Parameters")]
        public string CustomErrorRegularExpression
        {
            get { return GetAttributeValue(cCustomErrorRegularExpressionAttribute); }
            set { SetAttributeValue(cCustomErrorRegularExpressionAttribute, value); }
        }
        private const string cCustomWarningRegularExpressionAttribute = "CustomWarningRegularExpression";
        [Category("Input Parameters")]
        public string CustomWarningRegularExpression
        {
            get { return GetAttributeValue(cCustomWarningRegularExpressionAttribute); }
            set { SetAttributeValue(cCustomWarningRegularExpressionAttribute, value); }
        }
        private const string cIgnoreStandardErrorWarningFormatAttribute = "IgnoreStandardErrorWarningFormat";
        [TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string IgnoreStandardErrorWarningFormat
        {
            get { return GetAttributeValue(cIgnoreStandardErrorWarningFormatAttribute); }
            set { SetAttributeValue(cIgnoreStandardErrorWarningFormatAttribute, value); }
        }

        public ExecElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Builds a fresh table on every call, keyed by the four output attribute names, each
        /// mapped to false; the keys must stay in step with the properties marked Output, and
        /// Hashtable.Add would throw on a repeated key.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            Hashtable lhash = new Hashtable();
            lhash.Add(cExitCodeAttribute, false);
            lhash.Add(cOutputsAttribute, false);
            lhash.Add(cStdErrEncodingAttribute, false);
            lhash.Add(cStdOutEncodingAttribute, false);
            return lhash;
        }
    }
}
