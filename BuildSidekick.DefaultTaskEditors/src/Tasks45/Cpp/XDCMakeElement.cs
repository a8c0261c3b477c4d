/*
 * Presents the settings of an XDCMake build step as properties in a property grid. Each property
 * reads and writes one XML attribute of the step's element through the inherited GetAttributeValue
 * and SetAttributeValue. The class keeps no values of its own: the constructor passes the parent,
 * node and comments to TaskElement, and every accessor calls the base helpers each time instead of
 * caching. Attributes on each property set how the grid shows it: as plain text, a yes/no choice,
 * a single-file or folder picker, or a multi-file picker. GetOutputParameters separately names the
 * values the step returns, and two of these match properties marked Output.
 */
namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

using Microsoft.Build.Framework;

using BuildSidekick;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;

using BuildSidekick.DefaultTaskEditors.Editors;


	/// <summary>
	/// Binds this editor to the "XDCMake" step. This class derives from TaskElement, not
	/// VCToolTaskElement, so the shared tool settings below are declared again here.
	/// </summary>
	[AssociateAttribute(RuntimeVersion.Framework45, "XDCMake", "Microsoft.Build.CPPTasks.XDCMake")]
	public class XDCMakeElement : TaskElement
	{
		/// <summary>
		/// Attribute names for settings that belong to this step only. Each string is matched
		/// exactly against the attribute names on the step's element, so a property shows the value
		/// of an attribute only when its constant matches that attribute's name.
		/// </summary>
		const string cSlashOld = "SlashOld";
		const string cProjectName = "ProjectName";
		const string cSuppressStartupBanner = "SuppressStartupBanner";
		const string cAdditionalDocumentFile = "AdditionalDocumentFile";
		const string cOutputFile = "OutputFile";
		const string cDocumentLibraryDependencies = "DocumentLibraryDependencies";
		const string cSources = "Sources";
		const string cTrackerLogDirectory = "TrackerLogDirectory";
		/// <summary>
		/// SkippedExecution and SourcesCompiled are each used twice: as the attribute behind a
		/// property, and as a key in GetOutputParameters. Renaming either constant changes both
		/// uses at once.
		/// </summary>
		const string cSkippedExecution = "SkippedExecution";
		const string cTLogReadFiles = "TLogReadFiles";
		const string cTLogWriteFiles = "TLogWriteFiles";
		const string cTLogCommandFile = "TLogCommandFile";
		const string cTrackFileAccess = "TrackFileAccess";
		const string cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
		const string cAttributeFileTracking = "AttributeFileTracking";
		const string cSourcesCompiled = "SourcesCompiled";
		const string cTrackedOutputFilesToIgnore = "TrackedOutputFilesToIgnore";
		const string cTrackedInputFilesToIgnore = "TrackedInputFilesToIgnore";
		const string cToolArchitecture = "ToolArchitecture";
		const string cTrackerFrameworkPath = "TrackerFrameworkPath";
		const string cTrackerSdkPath = "TrackerSdkPath";
		const string cExcludedInputPaths = "ExcludedInputPaths";
		const string cPathOverride = "PathOverride";


		/// <summary>
		/// Copy of the attribute names that VCToolTaskElement also declares. Any change to one set
		/// must be made in the other, or the two editors will read and write different attributes
		/// for the same setting.
		/// </summary>
		const string cAdditionalOptions = "AdditionalOptions";
		const string cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
		const string cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
		/// <summary>
		/// ExitCode backs no property in this class. It is used only as a returned-value name in
		/// GetOutputParameters.
		/// </summary>
		const string cExitCode = "ExitCode";
		const string cYieldDuringToolExecution = "YieldDuringToolExecution";
		const string cUseCommandProcessor = "UseCommandProcessor";
		const string cEchoOff = "EchoOff";
		const string cToolExe = "ToolExe";
		const string cToolPath = "ToolPath";
		const string cEnvironmentVariables = "EnvironmentVariables";
		const string cTimeout = "Timeout";
		const string cStandardOutputImportance = "StandardOutputImportance";
		const string cStandardErrorImportance = "StandardErrorImportance";
		const string cLogStandardErrorAsError = "LogStandardErrorAsError";



		/// <summary>
		/// The converter affects only how the grid shows and picks the value. The getter still
		/// returns the attribute's text, so any code that needs SlashOld as a real bool must parse
		/// it.
		/// </summary>
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[System.ComponentModel.Category("Input Parameters")]
		public string SlashOld
		{
			get { return GetAttributeValue(cSlashOld); }
			set { SetAttributeValue(cSlashOld, value); }
		}
		/// <summary>
		/// ProjectName has no converter and no picker, so the grid accepts any text. The text goes
		/// to the attribute as it is.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string ProjectName
		{
			get { return GetAttributeValue(cProjectName); }
			set { SetAttributeValue(cProjectName, value); }
		}
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[System.ComponentModel.Category("Input Parameters")]
		public string SuppressStartupBanner
		{
			get { return GetAttributeValue(cSuppressStartupBanner); }
			set { SetAttributeValue(cSuppressStartupBanner, value); }
		}
		/// <summary>
		/// A single-file picker. The chosen path is stored as a plain attribute string, like any
		/// typed value.
		/// </summary>
		[System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string AdditionalDocumentFile
		{
			get { return GetAttributeValue(cAdditionalDocumentFile); }
			set { SetAttributeValue(cAdditionalDocumentFile, value); }
		}
		/// <summary>
		/// OutputFile uses a file picker and sits under Input Parameters. It is not marked Output
		/// and is not listed in GetOutputParameters.
		/// </summary>
		[System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string OutputFile
		{
			get { return GetAttributeValue(cOutputFile); }
			set { SetAttributeValue(cOutputFile, value); }
		}
		/// <summary>
		/// A yes/no setting shown through the same boolean converter as SlashOld and
		/// SuppressStartupBanner.
		/// </summary>
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[System.ComponentModel.Category("Input Parameters")]
		public string DocumentLibraryDependencies
		{
			get { return GetAttributeValue(cDocumentLibraryDependencies); }
			set { SetAttributeValue(cDocumentLibraryDependencies, value); }
		}
		/// <summary>
		/// Required is the MSBuild framework attribute. Sources is the only setting marked this
		/// way, so a step without it is incomplete.
		/// </summary>
		[Required]
		[System.ComponentModel.Category("Input Parameters")]
		public string Sources
		{
			// Required is only metadata on the property. Neither accessor checks for an empty or
			// missing value.
			get { return GetAttributeValue(cSources); }
			set { SetAttributeValue(cSources, value); }
		}
		/// <summary>
		/// A folder picker. The chosen directory is stored as a string attribute and is not checked
		/// for existence here.
		/// </summary>
		[System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string TrackerLogDirectory
		{
			get { return GetAttributeValue(cTrackerLogDirectory); }
			set { SetAttributeValue(cTrackerLogDirectory, value); }
		}
		/// <summary>
		/// Marked as an MSBuild output and listed in GetOutputParameters, yet still editable like
		/// an input. Keep the Output attribute and the returned-value list in step.
		/// </summary>
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[Output]
		[System.ComponentModel.Category("Input Parameters")]
		public string SkippedExecution
		{
			get { return GetAttributeValue(cSkippedExecution); }
			set { SetAttributeValue(cSkippedExecution, value); }
		}
		/// <summary>
		/// Several files at once are picked here, unlike the single-file picker used for
		/// TLogCommandFile.
		/// </summary>
		[System.ComponentModel.Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string TLogReadFiles
		{
			get { return GetAttributeValue(cTLogReadFiles); }
			set { SetAttributeValue(cTLogReadFiles, value); }
		}
		[System.ComponentModel.Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string TLogWriteFiles
		{
			get { return GetAttributeValue(cTLogWriteFiles); }
			set { SetAttributeValue(cTLogWriteFiles, value); }
		}
		/// <summary>
		/// A single-file picker, because this setting takes one command file rather than a list.
		/// </summary>
		[System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string TLogCommandFile
		{
			get { return GetAttributeValue(cTLogCommandFile); }
			set { SetAttributeValue(cTLogCommandFile, value); }
		}
		/// <summary>
		/// TrackFileAccess and MinimalRebuildFromTracking below are both yes/no settings that use
		/// the boolean converter.
		/// </summary>
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[System.ComponentModel.Category("Input Parameters")]
		public string TrackFileAccess
		{
			get { return GetAttributeValue(cTrackFileAccess); }
			set { SetAttributeValue(cTrackFileAccess, value); }
		}
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[System.ComponentModel.Category("Input Parameters")]
		public string MinimalRebuildFromTracking
		{
			get { return GetAttributeValue(cMinimalRebuildFromTracking); }
			set { SetAttributeValue(cMinimalRebuildFromTracking, value); }
		}
		/// <summary>
		/// Output-only value, also listed in GetOutputParameters. It has no custom editor, so it is
		/// edited as plain text.
		/// </summary>
		[Output]
		[System.ComponentModel.Category("Input Parameters")]
		public string SourcesCompiled
		{
			get { return GetAttributeValue(cSourcesCompiled); }
			set { SetAttributeValue(cSourcesCompiled, value); }
		}
		/// <summary>
		/// Plain text, unlike TrackedInputFilesToIgnore, which uses the multi-file picker.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string TrackedOutputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedOutputFilesToIgnore); }
			set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		[System.ComponentModel.Editor(typeof(FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TrackedInputFilesToIgnore
		{
			get { return GetAttributeValue(cTrackedInputFilesToIgnore); }
			set { SetAttributeValue(cTrackedInputFilesToIgnore, value); }
		}
		/// <summary>
		/// No converter or picker, so any architecture text is accepted unchanged.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string ToolArchitecture
		{
			get { return GetAttributeValue(cToolArchitecture); }
			set { SetAttributeValue(cToolArchitecture, value); }
		}
		/// <summary>
		/// TrackerFrameworkPath and TrackerSdkPath below both use the folder picker, and each
		/// writes the chosen directory to its own attribute.
		/// </summary>
		[System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string TrackerFrameworkPath
		{
			get { return GetAttributeValue(cTrackerFrameworkPath); }
			set { SetAttributeValue(cTrackerFrameworkPath, value); }
		}
		[System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string TrackerSdkPath
		{
			get { return GetAttributeValue(cTrackerSdkPath); }
			set { SetAttributeValue(cTrackerSdkPath, value); }
		}
		/// <summary>
		/// Typed as plain text with no picker, even though the value can name several paths.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string ExcludedInputPaths
		{
			get { return GetAttributeValue(cExcludedInputPaths); }
			set { SetAttributeValue(cExcludedInputPaths, value); }
		}
		/// <summary>
		/// PathOverride is also plain text, written to its attribute as entered.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string PathOverride
		{
			get { return GetAttributeValue(cPathOverride); }
			set { SetAttributeValue(cPathOverride, value); }
		}
		/// <summary>
		/// The properties from AdditionalOptions to LogStandardErrorAsError repeat those in
		/// VCToolTaskElement, with the same converters and pickers, so both editors show a shared
		/// setting the same way.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string AdditionalOptions
		{
			get { return GetAttributeValue(cAdditionalOptions); }
			set { SetAttributeValue(cAdditionalOptions, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		public string AcceptableNonZeroExitCodes
		{
			get { return GetAttributeValue(cAcceptableNonZeroExitCodes); }
			set { SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		public string ActiveToolSwitchesValues
		{
			get { return GetAttributeValue(cActiveToolSwitchesValues); }
			set { SetAttributeValue(cActiveToolSwitchesValues, value); }
		}
		/// <summary>
		/// YieldDuringToolExecution, UseCommandProcessor, EchoOff and LogStandardErrorAsError are
		/// the shared settings that use the boolean converter, as they do in VCToolTaskElement.
		/// </summary>
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[System.ComponentModel.Category("Input Parameters")]
		public string YieldDuringToolExecution
		{
			get { return GetAttributeValue(cYieldDuringToolExecution); }
			set { SetAttributeValue(cYieldDuringToolExecution, value); }
		}
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[System.ComponentModel.Category("Input Parameters")]
		public string UseCommandProcessor
		{
			get { return GetAttributeValue(cUseCommandProcessor); }
			set { SetAttributeValue(cUseCommandProcessor, value); }
		}
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[System.ComponentModel.Category("Input Parameters")]
		public string EchoOff
		{
			get { return GetAttributeValue(cEchoOff); }
			set { SetAttributeValue(cEchoOff, value); }
		}
		[System.ComponentModel.Editor(typeof(FileSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string ToolExe
		{
			get { return GetAttributeValue(cToolExe); }
			set { SetAttributeValue(cToolExe, value); }
		}
		[System.ComponentModel.Editor(typeof(FolderSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.Category("Input Parameters")]
		public string ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		public string EnvironmentVariables
		{
			get { return GetAttributeValue(cEnvironmentVariables); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}
		/// <summary>
		/// No converter is set for Timeout, so the grid accepts any text. No number or range check
		/// is made anywhere in this class.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}
		/// <summary>
		/// StandardOutputImportance and StandardErrorImportance below are free text with no list of
		/// allowed values in this class.
		/// </summary>
		[System.ComponentModel.Category("Input Parameters")]
		public string StandardOutputImportance
		{
			get { return GetAttributeValue(cStandardOutputImportance); }
			set { SetAttributeValue(cStandardOutputImportance, value); }
		}
		[System.ComponentModel.Category("Input Parameters")]
		public string StandardErrorImportance
		{
			get { return GetAttributeValue(cStandardErrorImportance); }
			set { SetAttributeValue(cStandardErrorImportance, value); }
		}
		[TypeConverterAttribute(typeof(BuildSidekickBooleanConverter))]
		[System.ComponentModel.Category("Input Parameters")]
		public string LogStandardErrorAsError
		{
			get { return GetAttributeValue(cLogStandardErrorAsError); }
			set { SetAttributeValue(cLogStandardErrorAsError, value); }
		}

		
		/// <summary>
		/// Does no work beyond the base call. Reading the step's settings happens later, each time
		/// a property accessor runs against the node held by TaskElement.
		/// </summary>
		public XDCMakeElement(BaseElement parent, XmlNode node, List<XmlComment> comments) 
			:base(parent, node, comments)
		{
			
			
		}


		/// <summary>
		/// Lists the values this step returns. The names must match the attribute constants, and
		/// none may repeat, because Hashtable.Add throws on a duplicate key.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			// A new table is built on every call, so a caller that changes the returned table does
			// not change what later calls return.
			Hashtable ht = new Hashtable();
			
			// SkippedExecution and SourcesCompiled mirror the properties marked Output. ExitCode
			// comes from the shared tool settings.
			ht.Add(cSkippedExecution, false);
			// This key must equal the attribute name used by the SourcesCompiled property, because
			// both use the same constant.
			ht.Add(cSourcesCompiled, false);
			// With ExitCode added, the table holds three keys, all mapped to false. None of the
			// names is treated differently from the others here.
			ht.Add(cExitCode, false);
			// The table's order of keys is not fixed, so callers cannot count on ExitCode coming
			// last.
			return ht;
		}
	}
	
}
