/*
 * Wraps the XML node of an Mt task in a build project, so that each task parameter shows up as an
 * editable string property in a property grid. Every property is a thin pass-through: the getter
 * calls the base class's GetAttributeValue and the setter calls SetAttributeValue, each keyed by
 * one of the name constants, so all state lives in the wrapped node and none is kept here. The
 * Category, TypeConverter and Editor attributes only shape how the grid groups, shows and edits a
 * value. GetOutputParameters separately reports the three parameter names the task can hand back
 * to the build.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing.Design;
using System.ComponentModel;
using Microsoft.Build.Framework;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
	/// <summary>
	/// Ties this class to the framework 4.5 runtime version, the short task name "Mt" and the full
	/// task type name "Microsoft.Build.CPPTasks.Mt", as given in the attribute's arguments.
	/// </summary>
	[Associate(RuntimeVersion.Framework45, "Mt", "Microsoft.Build.CPPTasks.Mt")]
	public class MtElement : TaskElement
	{
		#region Attribute Names

		/// <summary>
		/// Each constant below is the exact text passed as the attribute key to GetAttributeValue
		/// and SetAttributeValue (or used as a key in GetOutputParameters), so its spelling is what
		/// gets read from and written to the project XML; changing a value here changes which
		/// attribute the matching property touches.
		/// </summary>
		private const string cSuppressStartupBanner = "SuppressStartupBanner";
		private const string cVerboseOutput = "VerboseOutput";
		private const string cAssemblyIdentity = "AssemblyIdentity";
		private const string cAdditionalManifestFiles = "AdditionalManifestFiles";
		private const string cInputResourceManifests = "InputResourceManifests";
		private const string cEmbedManifest = "EmbedManifest";
		private const string cOutputManifestFile = "OutputManifestFile";
		private const string cResourceOutputFileName = "ResourceOutputFileName";
		private const string cGenerateCatalogFiles = "GenerateCatalogFiles";
		private const string cDependencyInformationFile = "DependencyInformationFile";
		private const string cOutputResourceManifests = "OutputResourceManifests";
		private const string cManifestFromManagedAssembly = "ManifestFromManagedAssembly";
		private const string cEnableDPIAwareness = "EnableDPIAwareness";
		private const string cTypeLibraryFile = "TypeLibraryFile";
		private const string cRegistrarScriptFile = "RegistrarScriptFile";
		private const string cComponentFileName = "ComponentFileName";
		private const string cReplacementsFile = "ReplacementsFile";
		private const string cUpdateFileHashes = "UpdateFileHashes";
		private const string cSources = "Sources";
		private const string cTrackerLogDirectory = "TrackerLogDirectory";
		private const string cSuppressDependencyElement = "SuppressDependencyElement";
		private const string cGenerateCategoryTags = "GenerateCategoryTags";
		private const string cUpdateFileHashesSearchPath = "UpdateFileHashesSearchPath";
		private const string cManifestToIgnore = "ManifestToIgnore";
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
		/// The only name constant with no matching property on this class; it is used solely as a
		/// key in the table built by GetOutputParameters.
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

		#endregion

		#region Attributes Fields

		/// <summary>
		/// Typed as string rather than bool so that whatever text is in the attribute is returned
		/// and stored unchanged; the named boolean converter only affects how the grid presents and
		/// converts the value while editing.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string SuppressStartupBanner
		{
			get { return (GetAttributeValue(cSuppressStartupBanner)); }
			set { SetAttributeValue(cSuppressStartupBanner, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string VerboseOutput
		{
			get { return (GetAttributeValue(cVerboseOutput)); }
			set { SetAttributeValue(cVerboseOutput, value); }
		}

		/// <summary>
		/// Properties with no converter or editor attribute are edited as free text in the grid,
		/// and the setter passes the typed string straight to SetAttributeValue with no checking in
		/// this class.
		/// </summary>
		[Category("Input Parameters")]
		public string AssemblyIdentity
		{
			get { return (GetAttributeValue(cAssemblyIdentity)); }
			set { SetAttributeValue(cAssemblyIdentity, value); }
		}

		[Category("Input Parameters")]
		public string AdditionalManifestFiles
		{
			get { return (GetAttributeValue(cAdditionalManifestFiles)); }
			set { SetAttributeValue(cAdditionalManifestFiles, value); }
		}

		[Category("Input Parameters")]
		public string InputResourceManifests
		{
			get { return (GetAttributeValue(cInputResourceManifests)); }
			set { SetAttributeValue(cInputResourceManifests, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string EmbedManifest
		{
			get { return (GetAttributeValue(cEmbedManifest)); }
			set { SetAttributeValue(cEmbedManifest, value); }
		}

		/// <summary>
		/// The Editor attribute registers a UITypeEditor for this property, so the grid offers that
		/// editor's picker in addition to typing; whatever the picker yields is still stored
		/// through the same setter as a plain string.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string OutputManifestFile
		{
			get { return (GetAttributeValue(cOutputManifestFile)); }
			set { SetAttributeValue(cOutputManifestFile, value); }
		}

		[Category("Input Parameters")]
		public string ResourceOutputFileName
		{
			get { return (GetAttributeValue(cResourceOutputFileName)); }
			set { SetAttributeValue(cResourceOutputFileName, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string GenerateCatalogFiles
		{
			get { return (GetAttributeValue(cGenerateCatalogFiles)); }
			set { SetAttributeValue(cGenerateCatalogFiles, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string DependencyInformationFile
		{
			get { return (GetAttributeValue(cDependencyInformationFile)); }
			set { SetAttributeValue(cDependencyInformationFile, value); }
		}

		[Category("Input Parameters")]
		public string OutputResourceManifests
		{
			get { return (GetAttributeValue(cOutputResourceManifests)); }
			set { SetAttributeValue(cOutputResourceManifests, value); }
		}

		[Category("Input Parameters")]
		public string ManifestFromManagedAssembly
		{
			get { return (GetAttributeValue(cManifestFromManagedAssembly)); }
			set { SetAttributeValue(cManifestFromManagedAssembly, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string EnableDPIAwareness
		{
			get { return (GetAttributeValue(cEnableDPIAwareness)); }
			set { SetAttributeValue(cEnableDPIAwareness, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string TypeLibraryFile
		{
			get { return (GetAttributeValue(cTypeLibraryFile)); }
			set { SetAttributeValue(cTypeLibraryFile, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string RegistrarScriptFile
		{
			get { return (GetAttributeValue(cRegistrarScriptFile)); }
			set { SetAttributeValue(cRegistrarScriptFile, value); }
		}

		[Category("Input Parameters")]
		public string ComponentFileName
		{
			get { return (GetAttributeValue(cComponentFileName)); }
			set { SetAttributeValue(cComponentFileName, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string ReplacementsFile
		{
			get { return (GetAttributeValue(cReplacementsFile)); }
			set { SetAttributeValue(cReplacementsFile, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string UpdateFileHashes
		{
			get { return (GetAttributeValue(cUpdateFileHashes)); }
			set { SetAttributeValue(cUpdateFileHashes, value); }
		}

		[Category("Input Parameters")]
		public string Sources
		{
			get { return (GetAttributeValue(cSources)); }
			set { SetAttributeValue(cSources, value); }
		}

		/// <summary>
		/// Uses the folder editor rather than the file editor, so the grid's picker for this
		/// property is the one named for folders; the stored value is still a single string
		/// attribute.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TrackerLogDirectory
		{
			get { return (GetAttributeValue(cTrackerLogDirectory)); }
			set { SetAttributeValue(cTrackerLogDirectory, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string SuppressDependencyElement
		{
			get { return (GetAttributeValue(cSuppressDependencyElement)); }
			set { SetAttributeValue(cSuppressDependencyElement, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string GenerateCategoryTags
		{
			get { return (GetAttributeValue(cGenerateCategoryTags)); }
			set { SetAttributeValue(cGenerateCategoryTags, value); }
		}

		[Category("Input Parameters")]
		public string UpdateFileHashesSearchPath
		{
			get { return (GetAttributeValue(cUpdateFileHashesSearchPath)); }
			set { SetAttributeValue(cUpdateFileHashesSearchPath, value); }
		}

		[Category("Input Parameters")]
		public string ManifestToIgnore
		{
			get { return (GetAttributeValue(cManifestToIgnore)); }
			set { SetAttributeValue(cManifestToIgnore, value); }
		}

		/// <summary>
		/// Carries the MSBuild Output attribute as well as an input category, so it can be both
		/// edited as an attribute here and reported as an output; its name is also one of the three
		/// keys returned by GetOutputParameters.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string SkippedExecution
		{
			get { return (GetAttributeValue(cSkippedExecution)); }
			set { SetAttributeValue(cSkippedExecution, value); }
		}

		/// <summary>
		/// Uses the editor named for selecting several files, unlike the single-file editor on
		/// OutputManifestFile; however many entries the editor produces, they end up in one
		/// attribute string.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string TLogReadFiles
		{
			get { return (GetAttributeValue(cTLogReadFiles)); }
			set { SetAttributeValue(cTLogReadFiles, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string TLogWriteFiles
		{
			get { return (GetAttributeValue(cTLogWriteFiles)); }
			set { SetAttributeValue(cTLogWriteFiles, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string TLogCommandFile
		{
			get { return (GetAttributeValue(cTLogCommandFile)); }
			set { SetAttributeValue(cTLogCommandFile, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string TrackFileAccess
		{
			get { return (GetAttributeValue(cTrackFileAccess)); }
			set { SetAttributeValue(cTrackFileAccess, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string MinimalRebuildFromTracking
		{
			get { return (GetAttributeValue(cMinimalRebuildFromTracking)); }
			set { SetAttributeValue(cMinimalRebuildFromTracking, value); }
		}

		/// <summary>
		/// Like SkippedExecution, this is marked as an MSBuild output and also appears as a key in
		/// GetOutputParameters, while still being shown and editable under the input category.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		public string SourcesCompiled
		{
			get { return (GetAttributeValue(cSourcesCompiled)); }
			set { SetAttributeValue(cSourcesCompiled, value); }
		}
		/// <summary>
		/// Edited as free text even though the next property, TrackedInputFilesToIgnore, gets the
		/// multi-file editor; the grid offers no picker here.
		/// </summary>
		[Category("Input Parameters")]
		public string TrackedOutputFilesToIgnore
		{
			get { return (GetAttributeValue(cTrackedOutputFilesToIgnore)); }
			set { SetAttributeValue(cTrackedOutputFilesToIgnore, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string TrackedInputFilesToIgnore
		{
			get { return (GetAttributeValue(cTrackedInputFilesToIgnore)); }
			set { SetAttributeValue(cTrackedInputFilesToIgnore, value); }
		}

		/// <summary>
		/// No converter or editor is attached, so any text is accepted and written as is.
		/// </summary>
		[Category("Input Parameters")]
		public string ToolArchitecture
		{
			get { return (GetAttributeValue(cToolArchitecture)); }
			set { SetAttributeValue(cToolArchitecture, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TrackerFrameworkPath
		{
			get { return (GetAttributeValue(cTrackerFrameworkPath)); }
			set { SetAttributeValue(cTrackerFrameworkPath, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TrackerSdkPath
		{
			get { return (GetAttributeValue(cTrackerSdkPath)); }
			set { SetAttributeValue(cTrackerSdkPath, value); }
		}

		[Category("Input Parameters")]
		public string ExcludedInputPaths
		{
			get { return (GetAttributeValue(cExcludedInputPaths)); }
			set { SetAttributeValue(cExcludedInputPaths, value); }
		}

		[Category("Input Parameters")]
		public string PathOverride
		{
			get { return (GetAttributeValue(cPathOverride)); }
			set { SetAttributeValue(cPathOverride, value); }
		}

		[Category("Input Parameters")]
		public string AdditionalOptions
		{
			get { return (GetAttributeValue(cAdditionalOptions)); }
			set { SetAttributeValue(cAdditionalOptions, value); }
		}

		/// <summary>
		/// Held as one string with no parsing in this class, so the grid does not check the format
		/// of the codes entered.
		/// </summary>
		[Category("Input Parameters")]
		public string AcceptableNonZeroExitCodes
		{
			get { return (GetAttributeValue(cAcceptableNonZeroExitCodes)); }
			set { SetAttributeValue(cAcceptableNonZeroExitCodes, value); }
		}

		[Category("Input Parameters")]
		public string ActiveToolSwitchesValues
		{
			get { return (GetAttributeValue(cActiveToolSwitchesValues)); }
			set { SetAttributeValue(cActiveToolSwitchesValues, value); }
		}

		/// <summary>
		/// Shares the boolean converter with the other switch-like properties; getter and setter
		/// still go only through the attribute keyed by cYieldDuringToolExecution.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string YieldDuringToolExecution
		{
			get { return (GetAttributeValue(cYieldDuringToolExecution)); }
			set { SetAttributeValue(cYieldDuringToolExecution, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string UseCommandProcessor
		{
			get { return (GetAttributeValue(cUseCommandProcessor)); }
			set { SetAttributeValue(cUseCommandProcessor, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string EchoOff
		{
			get { return (GetAttributeValue(cEchoOff)); }
			set { SetAttributeValue(cEchoOff, value); }
		}

		/// <summary>
		/// Uses the single-file editor, while the ToolPath property after it uses the folder
		/// editor; the two are stored as separate attributes and this class does not combine them.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string ToolExe
		{
			get { return (GetAttributeValue(cToolExe)); }
			set { SetAttributeValue(cToolExe, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string ToolPath
		{
			get { return (GetAttributeValue(cToolPath)); }
			set { SetAttributeValue(cToolPath, value); }
		}

		/// <summary>
		/// Stored as a single attribute string; this class does not split or validate the entries.
		/// </summary>
		[Category("Input Parameters")]
		public string EnvironmentVariables
		{
			get { return (GetAttributeValue(cEnvironmentVariables)); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}

		/// <summary>
		/// Though the name suggests a number, the value is kept as a string and no numeric
		/// conversion or range check happens here, so something like "abc" is stored just as "5000"
		/// would be.
		/// </summary>
		[Category("Input Parameters")]
		public string Timeout
		{
			get { return (GetAttributeValue(cTimeout)); }
			set { SetAttributeValue(cTimeout, value); }
		}

		[Category("Input Parameters")]
		public string StandardOutputImportance
		{
			get { return (GetAttributeValue(cStandardOutputImportance)); }
			set { SetAttributeValue(cStandardOutputImportance, value); }
		}

		[Category("Input Parameters")]
		public string StandardErrorImportance
		{
			get { return (GetAttributeValue(cStandardErrorImportance)); }
			set { SetAttributeValue(cStandardErrorImportance, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string LogStandardErrorAsError
		{
			get { return (GetAttributeValue(cLogStandardErrorAsError)); }
			set { SetAttributeValue(cLogStandardErrorAsError, value); }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Passes the parent element, the task's XML node and its comment list straight to
		/// TaskElement; this class does no setup of its own, since every property reads the node on
		/// demand through the base class.
		/// </summary>
		public MtElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Builds the table of output parameter names for this task: one entry each for
		/// SkippedExecution, SourcesCompiled and ExitCode, three in all.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			// A new Hashtable is created on every call, so a caller may change the returned table
			// without affecting later calls.
			Hashtable outputParameters = new Hashtable();
			// Every entry is given the value false; what that flag means is up to the code that
			// reads the table.
			outputParameters.Add(cSkippedExecution, false);
			outputParameters.Add(cSourcesCompiled, false);
			// ExitCode is listed as an output even though this class exposes no ExitCode property,
			// so it can only be named here and not edited in the grid.
			outputParameters.Add(cExitCode, false);
			// Hashtable.Add throws on a duplicate key, so each output name may appear only once in
			// this list.
			return (outputParameters);
		}

		#endregion
	}
}
