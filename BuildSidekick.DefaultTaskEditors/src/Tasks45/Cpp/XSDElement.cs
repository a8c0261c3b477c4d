/*
 * Exposes the parameters of the XSD task element as string properties, each of which reads and
 * writes the XML attribute named by one of the constants below through the inherited
 * GetAttributeValue and SetAttributeValue. The class holds no state beyond those name constants,
 * so every value lives wherever the base accessors keep it. System.ComponentModel attributes put
 * every property in one "Input Parameters" category and choose converters and folder or file
 * editors for a property grid. Microsoft.Build.Framework's Required and Output attributes mark
 * Sources as required and SkippedExecution and SourcesCompiled as outputs. The constructor hands
 * its arguments straight to TaskElement, and GetOutputParameters names the outputs separately,
 * including ExitCode, which has no property here.
 */
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Xml;
using System.Drawing.Design;

namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
	[Associate(RuntimeVersion.Framework45, "XSD", "Microsoft.Build.CPPTasks.XSD")]
	public class XSDElement : TaskElement
	{
		/// <summary>
		/// Each constant is the exact attribute name its property reads and writes, so a typo in
		/// one string silently points that property at a different attribute.
		/// </summary>
		private const string cSuppressStartupBanner = "SuppressStartupBanner";
		private const string cNamespace = "Namespace";
		private const string cLanguage = "Language";
		private const string cGenerateFromSchema = "GenerateFromSchema";
		private const string cSources = "Sources";
		private const string cTrackerLogDirectory = "TrackerLogDirectory";
		private const string cSkippedExecution = "SkippedExecution";
		private const string cTLogReadFiles = "TLogReadFiles";
		private const string cTLogWriteFiles = "TLogWriteFiles";
		private const string cTLogCommandFile = "TLogCommandFile";
		private const string cTrackFileAccess = "TrackFileAccess";
		private const string cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
		private const string cAttributeFileTracking = "AttributeFileTracking";
		private const string cSourcesCompiled = "SourcesCompiled";
		private const string cTrackedOutputFilesToIgnore = "TrackedOutputFilesToIgnore";
		private const string cTrackedInputFilesToIgnore = "TrackedInputFilesToIgnore";
		private const string cToolArchitecture = "ToolArchitecture";
		private const string cTrackerFrameworkPath = "TrackerFrameworkPath";
		private const string cTrackerSdkPath = "TrackerSdkPath";
		private const string cExcludedInputPaths = "ExcludedInputPaths";
		private const string cPathOverride = "PathOverride";
		private const string cAdditionalOptions = "AdditionalOptions";
		private const string cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
		private const string cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
		/// <summary>
		/// ExitCode has no property of its own and is used only as a key in GetOutputParameters.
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

		/// <summary>
		/// Typed as string even though it is a flag: the converter only shapes how the value is
		/// edited, and the setter hands whatever text it gets to SetAttributeValue unchanged.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string SuppressStartupBanner
		{
			get { return GetAttributeValue(cSuppressStartupBanner); }
			set { SetAttributeValue(cSuppressStartupBanner, value); }
		}
		
		[Category("Input Parameters")]
		public string Namespace
		{
			get { return GetAttributeValue(cNamespace); }
			set { SetAttributeValue(cNamespace, value); }
		}
		
		[Category("Input Parameters")]
		public string Language
		{
			get { return GetAttributeValue(cLanguage); }
			set { SetAttributeValue(cLanguage, value); }
		}
		
		[Category("Input Parameters")]
		public string GenerateFromSchema
		{
			get { return GetAttributeValue(cGenerateFromSchema); }
			set { SetAttributeValue(cGenerateFromSchema, value); }
		}
		
		/// <summary>
		/// Sources is the only property in this class marked Required.
		/// </summary>
		[Category("Input Parameters")]
		[Required]
		public string Sources
		{
			get { return GetAttributeValue(cSources); }
			set { SetAttributeValue(cSources, value); }
		}
		
		/// <summary>
		/// The folder editor only helps pick a path; the chosen folder is still stored as plain
		/// text in the attribute.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TrackerLogDirectory
		{
			get { return GetAttributeValue(cTrackerLogDirectory); }
			set { SetAttributeValue(cTrackerLogDirectory, value); }
		}
		
		/// <summary>
		/// SkippedExecution is marked Output yet sits under "Input Parameters" and keeps a setter,
		/// so it can be edited like an input; its name is also a key in GetOutputParameters.
		/// </summary>
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		[Output]
		public string SkippedExecution
		{
			get { return GetAttributeValue(cSkippedExecution); }
			set { SetAttributeValue(cSkippedExecution, value); }
		}
		
		/// <summary>
		/// Uses FilesSelectionEditor, as TLogWriteFiles and TrackedInputFilesToIgnore do, while
		/// TLogCommandFile and ToolExe use FileSelectionEditor.
		/// </summary>
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string TLogReadFiles
		{
			get { return GetAttributeValue(cTLogReadFiles); }
			set { SetAttributeValue(cTLogReadFiles, value); }
		}
		
		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string TLogWriteFiles
		{
			get { return GetAttributeValue(cTLogWriteFiles); }
			set { SetAttributeValue(cTLogWriteFiles, value); }
		}
		
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string TLogCommandFile
		{
			get { return GetAttributeValue(cTLogCommandFile); }
			set { SetAttributeValue(cTLogCommandFile, value); }
		}
		
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string TrackFileAccess
		{
			get { return GetAttributeValue(cTrackFileAccess); }
			set { SetAttributeValue(cTrackFileAccess, value); }
		}
		
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string MinimalRebuildFromTracking
		{
			get { return GetAttributeValue(cMinimalRebuildFromTracking); }
			set { SetAttributeValue(cMinimalRebuildFromTracking, value); }
		}
		
		/// <summary>
		/// SourcesCompiled has no converter or editor, so it is edited as free text, and its name
		/// is also a key in GetOutputParameters.
		/// </summary>
		[Category("Input Parameters")]
		[Output]
		public string SourcesCompiled
		{
			get { return GetAttributeValue(cSourcesCompiled); }
			set { SetAttributeValue(cSourcesCompiled, value); }
		}
		
		[Category("Input Parameters")]
		public string TrackedOutputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedOutputFilesToIgnore); }
			set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
		}
		
		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string TrackedInputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedInputFilesToIgnore); }
			set { SetAttributeValue(cTrackedInputFilesToIgnore, value); }
		}
		
		[Category("Input Parameters")]
		public string ToolArchitecture
		{
			get { return GetAttributeValue(cToolArchitecture); }
			set { SetAttributeValue(cToolArchitecture, value); }
		}
		
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TrackerFrameworkPath
		{
			get { return GetAttributeValue(cTrackerFrameworkPath); }
			set { SetAttributeValue(cTrackerFrameworkPath, value); }
		}
		
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TrackerSdkPath
		{
			get { return GetAttributeValue(cTrackerSdkPath); }
			set { SetAttributeValue(cTrackerSdkPath, value); }
		}
		
		[Category("Input Parameters")]
		public string ExcludedInputPaths
		{
			get { return GetAttributeValue(cExcludedInputPaths); }
			set { SetAttributeValue(cExcludedInputPaths, value); }
		}
		
		[Category("Input Parameters")]
		public string PathOverride
		{
			get { return GetAttributeValue(cPathOverride); }
			set { SetAttributeValue(cPathOverride, value); }
		}
		
		[Category("Input Parameters")]
		public string AdditionalOptions
		{
			get { return GetAttributeValue(cAdditionalOptions); }
			set { SetAttributeValue(cAdditionalOptions, value); }
		}
		
		[Category("Input Parameters")]
		public string AcceptableNonZeroExitCodes
		{
			get { return GetAttributeValue(cAcceptableNonZeroExitCodes); }
			set { SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
		}
		
		[Category("Input Parameters")]
		public string ActiveToolSwitchesValues
		{
			get { return GetAttributeValue(cActiveToolSwitchesValues); }
			set { SetAttributeValue(cActiveToolSwitchesValues, value); }
		}
		
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string YieldDuringToolExecution
		{
			get { return GetAttributeValue(cYieldDuringToolExecution); }
			set { SetAttributeValue(cYieldDuringToolExecution, value); }
		}
		
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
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
		
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string ToolExe
		{
			get { return GetAttributeValue(cToolExe); }
			set { SetAttributeValue(cToolExe, value); }
		}
		
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}
		
		[Category("Input Parameters")]
		public string EnvironmentVariables
		{
			get { return GetAttributeValue(cEnvironmentVariables); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}
		
		/// <summary>
		/// Timeout is kept as raw text; nothing here parses it as a number, so this class accepts
		/// any string.
		/// </summary>
		[Category("Input Parameters")]
		public string Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}
		
		[Category("Input Parameters")]
		public string StandardOutputImportance
		{
			get { return GetAttributeValue(cStandardOutputImportance); }
			set { SetAttributeValue(cStandardOutputImportance, value); }
		}
		
		[Category("Input Parameters")]
		public string StandardErrorImportance
		{
			get { return GetAttributeValue(cStandardErrorImportance); }
			set { SetAttributeValue(cStandardErrorImportance, value); }
		}
		
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string LogStandardErrorAsError
		{
			get { return GetAttributeValue(cLogStandardErrorAsError); }
			set { SetAttributeValue(cLogStandardErrorAsError, value); }
		}
		

		/// <summary>
		/// Adds no setup of its own; parent, node and comments go to TaskElement unchanged.
		/// </summary>
		public XSDElement( BaseElement parent, XmlNode node, List<XmlComment> comments ) : base( parent, node, comments )
		{
		}

		/// <summary>
		/// Builds a new Hashtable on every call, keyed by attribute name with false as each value,
		/// so callers may change the table without affecting later calls; here it holds three keys:
		/// SkippedExecution, SourcesCompiled and ExitCode.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable parameters = new Hashtable();

			// Hashtable.Add throws ArgumentException on a duplicate key, so each output name must
			// be added only once.
			parameters.Add(cSkippedExecution, false);
			parameters.Add(cSourcesCompiled, false);
			parameters.Add(cExitCode, false);

			return parameters;
		}

	}

}
