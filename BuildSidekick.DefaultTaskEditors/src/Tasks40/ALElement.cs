/*
 * Presents the AL task's parameters as string properties for a property grid, each reading and
 * writing one XML attribute through the base class's GetAttributeValue and SetAttributeValue, so
 * the node held by TaskElement is the only state. Attributes on each property pick the grid
 * editor: folder, single-file or multi-file pickers, or boolean and platform converters; the other
 * properties are plain text. Platform supplies a display default, ExitCode has no setter, and
 * GetOutputParameters lists the two properties marked Output, each with its own flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
    /// <summary>
    /// Represents the AL task.
    /// </summary>
    [Associate(RuntimeVersion.Framework40, new string[] { "AL", "Microsoft.Build.Tasks.AL" })]
    [Help("2ddefbf2-5662-4d55-99a6-ac383bf44560")]
    public class ALElement : TaskElement
    {
        #region Constants

		// Attribute names must match the AL task parameters exactly, because each one is written
		// as an XML attribute name.
		private const string cOutputAssemblyAttribute       = "OutputAssembly";
        // ExitCode's getter and the output table both use this constant, so a rename here changes
        // the attribute read and the output key together.
        private const string cExitCodeAttribute             = "ExitCode";
		private const string cWin32ResourceAttribute        = "Win32Resource";
		private const string cWin32IconAttribute            = "Win32Icon";
		// Version, FileVersion and ProductVersion are plain text rows; no version format is
		// checked before the value is stored.
		private const string cVersionAttribute              = "Version";
		private const string cTrademarkAttribute            = "Trademark";
		private const string cToolPathAttribute             = "ToolPath";
		private const string cTitleAttribute                = "Title";
		private const string cTimeoutAttribute              = "Timeout";
		private const string cTemplateFileAttribute         = "TemplateFile";
		private const string cTargetTypeAttribute           = "TargetType";
		private const string cSourceModulesAttribute        = "SourceModules";
		private const string cResponseFilesAttribute        = "ResponseFiles";
		private const string cProductVersionAttribute       = "ProductVersion";
		private const string cProductNameAttribute          = "ProductName";
		private const string cPlatformAttribute             = "Platform";
		private const string cMainEntryPointAttribute       = "MainEntryPoint";
		private const string cLinkResourcesAttribute        = "LinkResources";
		private const string cKeyFileAttribute              = "KeyFile";
		private const string cKeyContainerAttribute         = "KeyContainer";
		private const string cGenerateFullPathsAttribute    = "GenerateFullPaths";
		private const string cFlagsAttribute                = "Flags";
		private const string cFileVersionAttribute          = "FileVersion";
		private const string cEvidenceFileAttribute         = "EvidenceFile";
		private const string cEmbedResourcesAttribute       = "EmbedResources";
		private const string cDescriptionAttribute          = "Description";
		private const string cDelaySignAttribute            = "DelaySign";
		private const string cCultureAttribute              = "Culture";
		private const string cCopyrightAttribute            = "Copyright";
		private const string cConfigurationAttribute        = "Configuration";
		private const string cCompanyNameAttribute          = "CompanyName";
		private const string cBaseAddressAttribute          = "BaseAddress";
		private const string cAlgorithmIDAttribute          = "AlgorithmID";
        // The last five constants drop the Attribute suffix, but they name XML attributes in the
        // same way as the rest.
        private const string cSdkToolsPath                  = "SdkToolsPath";
        private const string cYieldDuringToolExecution      = "YieldDuringToolExecution";
        private const string cUseCommandProcessor           = "UseCommandProcessor";
        private const string cEchoOff                       = "EchoOff";
        private const string cEnvironmentVariables          = "EnvironmentVariables";

		#endregion

		#region Properties

        // SdkToolsPath and ToolPath use a folder picker, because they name directories rather than
        // files.
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Input Parameters")]
        public string SdkToolsPath
        {
            // Each getter returns whatever GetAttributeValue yields for its name; this class keeps
            // no copy, so a change made to the node elsewhere shows on the next read.
            get { return GetAttributeValue(cSdkToolsPath); }
            // Each setter hands the grid's text straight to SetAttributeValue; nothing in this
            // class parses, trims or checks it.
            set { SetAttributeValue(cSdkToolsPath, value); }
        }

        // Boolean-like parameters stay strings so that script expressions are kept; the converter
        // only supplies the choices shown in the grid.
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string YieldDuringToolExecution
        {
            get { return GetAttributeValue(cYieldDuringToolExecution); }
            set { SetAttributeValue(cYieldDuringToolExecution, value); }
        }

        // UseCommandProcessor and EchoOff use the same boolean converter as
        // YieldDuringToolExecution; attribute order on a property does not change how the grid
        // shows it.
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string UseCommandProcessor
        {
            get { return GetAttributeValue(cUseCommandProcessor); }
            set { SetAttributeValue(cUseCommandProcessor, value); }
        }

        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string EchoOff
        {
            get { return GetAttributeValue(cEchoOff); }
            set { SetAttributeValue(cEchoOff, value); }
        }

        // EnvironmentVariables is stored as raw text and is not split or checked here.
        [Category("Input Parameters")]
        public string EnvironmentVariables
        {
            // Whatever separators the user types are kept as part of the single attribute string.
            get { return GetAttributeValue(cEnvironmentVariables); }
            set { SetAttributeValue(cEnvironmentVariables, value); }
        }

        // Win32Resource and Win32Icon have no picker, unlike KeyFile and EvidenceFile, so their
        // paths must be typed in by hand.
        [Category("Input Parameters")]
		public string Win32Resource
		{
			get { return GetAttributeValue(cWin32ResourceAttribute); }
			set { SetAttributeValue(cWin32ResourceAttribute, value); }
		}

        [Category("Input Parameters")]
		public string Win32Icon
		{
			get { return GetAttributeValue(cWin32IconAttribute); }
			set { SetAttributeValue(cWin32IconAttribute, value); }
		}

        [Category("Input Parameters")]
		public string Version
		{
			get { return GetAttributeValue(cVersionAttribute); }
			set { SetAttributeValue(cVersionAttribute, value); }
		}

        [Category("Input Parameters")]
		public string Trademark
		{
			get { return GetAttributeValue(cTrademarkAttribute); }
			set { SetAttributeValue(cTrademarkAttribute, value); }
		}

        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ToolPath
		{
			get { return GetAttributeValue(cToolPathAttribute); }
			set { SetAttributeValue(cToolPathAttribute, value); }
		}

        [Category("Input Parameters")]
		public string Title
		{
			get { return GetAttributeValue(cTitleAttribute); }
			set { SetAttributeValue(cTitleAttribute, value); }
		}

        // Timeout is kept as free text, so a non-numeric value is written unchanged.
        [Category("Input Parameters")]
		public string Timeout
		{
			get { return GetAttributeValue(cTimeoutAttribute); }
			set { SetAttributeValue(cTimeoutAttribute, value); }
		}

        [Category("Input Parameters")]
		public string TemplateFile
		{
			get { return GetAttributeValue(cTemplateFileAttribute); }
			set { SetAttributeValue(cTemplateFileAttribute, value); }
		}

        [Category("Input Parameters")]
		public string TargetType
		{
			get { return GetAttributeValue(cTargetTypeAttribute); }
			set { SetAttributeValue(cTargetTypeAttribute, value); }
		}

        // SourceModules is plain text, while LinkResources, EmbedResources and ResponseFiles open
        // the multi-file picker.
        [Category("Input Parameters")]
		public string SourceModules
		{
			get { return GetAttributeValue(cSourceModulesAttribute); }
			set { SetAttributeValue(cSourceModulesAttribute, value); }
		}

		// The multi-file picker lets several files be chosen, and the selection is stored as one
		// attribute string, replacing the earlier text.
		[Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Input Parameters")]
		public string ResponseFiles
		{
			get { return GetAttributeValue(cResponseFilesAttribute); }
			set { SetAttributeValue(cResponseFilesAttribute, value); }
		}

        [Category("Input Parameters")]
		public string ProductVersion
		{
			get { return GetAttributeValue(cProductVersionAttribute); }
			set { SetAttributeValue(cProductVersionAttribute, value); }
		}

        [Category("Input Parameters")]
		public string ProductName
		{
			get { return GetAttributeValue(cProductNameAttribute); }
			set { SetAttributeValue(cProductNameAttribute, value); }
		}

		// The platform converter supplies the choices, but any string can still be stored in the
		// attribute.
		[TypeConverter(typeof(BuildSidekick.DefaultTaskEditors.Editors.BuildSidekickPlatformTypeConverter))]
		[Category("Input Parameters")]
		public string Platform
		{
			get 
            {
                // A missing or empty attribute is shown as AnyCPU. This default is for display
                // only: reading never writes it back, so the XML stays without the attribute.
                string s = GetAttributeValue(cPlatformAttribute);
                if (string.IsNullOrEmpty(s))
                {
                    // The default text comes from the enum member name through ToString, so
                    // renaming the member changes the text shown for an unset Platform.
                    return PlatformType.AnyCPU.ToString();
                }
                // A non-empty value is returned as stored, even if the converter's list does not
                // offer it.
                return s;
            }
			// The setter is the only path that writes Platform into the node, so the AnyCPU
			// default appears in the file only once the user sets it.
			set { SetAttributeValue(cPlatformAttribute, value); }
		}

        // OutputAssembly is both editable and an output; GetOutputParameters reports it with the
        // flag true.
        [Output]
        [Category("Input Parameters")]
		public string OutputAssembly
		{
			// The same attribute serves as input and output, so editing it here changes the value
			// the output table refers to by name.
			get { return GetAttributeValue(cOutputAssemblyAttribute); }
			set { SetAttributeValue(cOutputAssemblyAttribute, value); }
		}

        [Category("Input Parameters")]
		public string MainEntryPoint
		{
			get { return GetAttributeValue(cMainEntryPointAttribute); }
			set { SetAttributeValue(cMainEntryPointAttribute, value); }
		}

		[Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Input Parameters")]
		public string LinkResources
		{
			get { return GetAttributeValue(cLinkResourcesAttribute); }
			set { SetAttributeValue(cLinkResourcesAttribute, value); }
		}

		// KeyFile uses the single-file picker, while KeyContainer beside it is plain text, so a
		// chosen file replaces the whole attribute.
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Input Parameters")]
		public string KeyFile
		{
			get { return GetAttributeValue(cKeyFileAttribute); }
			set { SetAttributeValue(cKeyFileAttribute, value); }
		}

        [Category("Input Parameters")]
		public string KeyContainer
		{
			get { return GetAttributeValue(cKeyContainerAttribute); }
			set { SetAttributeValue(cKeyContainerAttribute, value); }
		}

        // GenerateFullPaths and DelaySign keep string values under the boolean converter, so text
        // already in the attribute reads back unchanged.
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
		public string GenerateFullPaths
		{
			get { return GetAttributeValue(cGenerateFullPathsAttribute); }
			set { SetAttributeValue(cGenerateFullPathsAttribute, value); }
		}

        // Flags is stored as free text; no format is applied before it is written.
        [Category("Input Parameters")]
		public string Flags
		{
			get { return GetAttributeValue(cFlagsAttribute); }
			set { SetAttributeValue(cFlagsAttribute, value); }
		}

        [Category("Input Parameters")]
		public string FileVersion
		{
			get { return GetAttributeValue(cFileVersionAttribute); }
			set { SetAttributeValue(cFileVersionAttribute, value); }
		}

        // ExitCode has no setter and is marked read-only, because it is only ever produced by the
        // task and never supplied as input.
        [Category("Input Parameters")]
        [ReadOnly(true)]
		[Output]
		public string ExitCode
		{
			// With only a getter the grid cannot change ExitCode; it shows whatever attribute text
			// the node already holds, or the getter's result when there is none.
			get { return GetAttributeValue(cExitCodeAttribute); }
		}

		// EvidenceFile uses the single-file picker, so one path is stored and a new pick replaces
		// it.
		[Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Input Parameters")]
		public string EvidenceFile
		{
			get { return GetAttributeValue(cEvidenceFileAttribute); }
			set { SetAttributeValue(cEvidenceFileAttribute, value); }
		}

		[Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Input Parameters")]
		public string EmbedResources
		{
			get { return GetAttributeValue(cEmbedResourcesAttribute); }
			set { SetAttributeValue(cEmbedResourcesAttribute, value); }
		}

        [Category("Input Parameters")]
		public string Description
		{
			get { return GetAttributeValue(cDescriptionAttribute); }
			set { SetAttributeValue(cDescriptionAttribute, value); }
		}

        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
		public string DelaySign
		{
			get { return GetAttributeValue(cDelaySignAttribute); }
			set { SetAttributeValue(cDelaySignAttribute, value); }
		}

        [Category("Input Parameters")]
		public string Culture
		{
			get { return GetAttributeValue(cCultureAttribute); }
			set { SetAttributeValue(cCultureAttribute, value); }
		}

        [Category("Input Parameters")]
		public string Copyright
		{
			get { return GetAttributeValue(cCopyrightAttribute); }
			set { SetAttributeValue(cCopyrightAttribute, value); }
		}

        [Category("Input Parameters")]
		public string Configuration
		{
			get { return GetAttributeValue(cConfigurationAttribute); }
			set { SetAttributeValue(cConfigurationAttribute, value); }
		}

        [Category("Input Parameters")]
		public string CompanyName
		{
			get { return GetAttributeValue(cCompanyNameAttribute); }
			set { SetAttributeValue(cCompanyNameAttribute, value); }
		}

        [Category("Input Parameters")]
		public string BaseAddress
		{
			get { return GetAttributeValue(cBaseAddressAttribute); }
			set { SetAttributeValue(cBaseAddressAttribute, value); }
		}

        // AlgorithmID is plain text and is written exactly as typed.
        [Category("Input Parameters")]
		public string AlgorithmID
		{
			get { return GetAttributeValue(cAlgorithmIDAttribute); }
			set { SetAttributeValue(cAlgorithmIDAttribute, value); }
		}

		#endregion

        #region Constructor

        // The constructor adds nothing; parent, node and comments go straight to the base, and
        // every property then works on that node.
        public ALElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

		#endregion

        // Lists each output parameter of the task with a flag. OutputAssembly gets true and
        // ExitCode gets false, which matches the one being editable and the other read-only.
        public override System.Collections.Hashtable GetOutputParameters()
        {
            // A new table is built on each call, so callers may change the one they receive
            // without affecting later calls.
            Hashtable outputs = new Hashtable();
            // Keys reuse the attribute constants, so the reported output names always match the
            // attributes the properties read and write.
            outputs.Add(cOutputAssemblyAttribute, true);
            outputs.Add(cExitCodeAttribute, false);
            // The table holds exactly two entries, which are the only two properties in this class
            // marked Output; another Output property needs its own Add here to be listed.
            return outputs;
        }
	}
}
