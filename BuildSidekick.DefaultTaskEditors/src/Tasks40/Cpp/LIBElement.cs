/*
 * Exposes the parameters of the LIB build task as string properties of an element that wraps one
 * XML task node, so that a property grid can show and edit them. Every property getter calls
 * GetAttributeValue and every setter calls SetAttributeValue, each with the matching name
 * constant, so the XML attributes are the only state the class keeps. The attributes on each
 * property choose how the grid shows it: a file, multi-file or folder picker, a boolean converter,
 * or a category. Required and Output come from the MSBuild framework namespace.
 * GetOutputParameters separately reports which names the task can return.
 */
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design; // Needed by editors' declarations
using Microsoft.Build.Framework; // Needed by Required and Output declarations
using BuildSidekick.ProjectDOM; // Needed by all task elements
using BuildSidekick.Editors; // Needed by editors' declarations

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
	/// <summary>
	/// Ties this element class to the Framework40 runtime, the element name "LIB" and the full task
	/// type name "Microsoft.Build.CPPTasks.LIB". Keep these strings in line with the task that the
	/// element describes.
	/// </summary>
	[ BuildSidekick.ProjectDOM.AssociateAttribute( BuildSidekick.ProjectDOM.RuntimeVersion.Framework40, "LIB", "Microsoft.Build.CPPTasks.LIB" ) ]
	public class LIBElement : BuildSidekick.ProjectDOM.TaskElement
	{
		#region Declarations

		// For a list of attributes (parameters and output values), please see an external source.
		
		// Attributes	
		const string cOutputFile = "OutputFile";
		/// <summary>
		/// Each constant is the exact XML attribute name that one property reads and writes. A
		/// property's getter and setter pass the same constant, so editing one of these strings
		/// changes which attribute both sides of that property use.
		/// </summary>
		const string cAdditionalDependencies = "AdditionalDependencies";
		const string cAdditionalLibraryDirectories = "AdditionalLibraryDirectories";
		const string cSuppressStartupBanner = "SuppressStartupBanner";
		const string cModuleDefinitionFile = "ModuleDefinitionFile";
		const string cIgnoreAllDefaultLibraries = "IgnoreAllDefaultLibraries";
		const string cIgnoreSpecificDefaultLibraries = "IgnoreSpecificDefaultLibraries";
		const string cExportNamedFunctions = "ExportNamedFunctions";
		const string cForceSymbolReferences = "ForceSymbolReferences";
		const string cUseUnicodeResponseFiles = "UseUnicodeResponseFiles";
		const string cLinkLibraryDependencies = "LinkLibraryDependencies";
		const string cErrorReporting = "ErrorReporting";
		const string cDisplayLibrary = "DisplayLibrary";
		const string cTreatLibWarningAsErrors = "TreatLibWarningAsErrors";
		const string cTargetMachine = "TargetMachine";
		const string cSubSystem = "SubSystem";
		const string cRemoveObjects = "RemoveObjects";
		const string cVerbose = "Verbose";
		/// <summary>
		/// The attribute name stays "Name" even though the property that uses it is called
		/// Name_Input.
		/// </summary>
		const string cName = "Name";
		const string cLinkTimeCodeGeneration = "LinkTimeCodeGeneration";
		const string cSources = "Sources";
		const string cTrackerLogDirectory = "TrackerLogDirectory";
		const string cMinimumRequiredVersion = "MinimumRequiredVersion";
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
		const string cAdditionalOptions = "AdditionalOptions";
		const string cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
		const string cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
		/// <summary>
		/// No property uses cExitCode; it appears only as a key in GetOutputParameters.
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

		#endregion

		#region Properties
		/// <summary>
		/// FileSelectionEditor comes from the DefaultTaskEditors.Editors namespace and is used here
		/// for single-path values. The multi-file properties further down use FilesSelectionEditor
		/// from BuildSidekick.Editors instead.
		/// </summary>
		[
		Editor( typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor) ),
		CategoryAttribute( "Input Parameters" )
		]
		public string OutputFile
		{
			// The getter passes the attribute name to the base class and returns its string
			// unchanged. This file does no parsing or defaulting of its own, so callers see
			// exactly what the base class returns for this attribute.
			get{ return GetAttributeValue( cOutputFile ); }
			set{ SetAttributeValue( cOutputFile, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string AdditionalDependencies
		{
			get{ return GetAttributeValue( cAdditionalDependencies ); }
			set{ SetAttributeValue( cAdditionalDependencies, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string AdditionalLibraryDirectories
		{
			get{ return GetAttributeValue( cAdditionalLibraryDirectories ); }
			set{ SetAttributeValue( cAdditionalLibraryDirectories, value ); }
		}

		/// <summary>
		/// BuildSidekickBooleanConverter only changes how the grid edits the value. The property
		/// and the stored attribute remain strings, so text typed directly into the XML is still
		/// read back as-is.
		/// </summary>
		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string SuppressStartupBanner
		{
			get{ return GetAttributeValue( cSuppressStartupBanner ); }
			set{ SetAttributeValue( cSuppressStartupBanner, value ); }
		}

		[
		Editor( typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor) ),
		CategoryAttribute( "Input Parameters" )
		]
		public string ModuleDefinitionFile
		{
			get{ return GetAttributeValue( cModuleDefinitionFile ); }
			set{ SetAttributeValue( cModuleDefinitionFile, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string IgnoreAllDefaultLibraries
		{
			get{ return GetAttributeValue( cIgnoreAllDefaultLibraries ); }
			set{ SetAttributeValue( cIgnoreAllDefaultLibraries, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string IgnoreSpecificDefaultLibraries
		{
			get{ return GetAttributeValue( cIgnoreSpecificDefaultLibraries ); }
			set{ SetAttributeValue( cIgnoreSpecificDefaultLibraries, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string ExportNamedFunctions
		{
			get{ return GetAttributeValue( cExportNamedFunctions ); }
			set{ SetAttributeValue( cExportNamedFunctions, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string ForceSymbolReferences
		{
			get{ return GetAttributeValue( cForceSymbolReferences ); }
			set{ SetAttributeValue( cForceSymbolReferences, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string UseUnicodeResponseFiles
		{
			get{ return GetAttributeValue( cUseUnicodeResponseFiles ); }
			set{ SetAttributeValue( cUseUnicodeResponseFiles, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string LinkLibraryDependencies
		{
			get{ return GetAttributeValue( cLinkLibraryDependencies ); }
			set{ SetAttributeValue( cLinkLibraryDependencies, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string ErrorReporting
		{
			get{ return GetAttributeValue( cErrorReporting ); }
			set{ SetAttributeValue( cErrorReporting, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string DisplayLibrary
		{
			get{ return GetAttributeValue( cDisplayLibrary ); }
			set{ SetAttributeValue( cDisplayLibrary, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string TreatLibWarningAsErrors
		{
			get{ return GetAttributeValue( cTreatLibWarningAsErrors ); }
			set{ SetAttributeValue( cTreatLibWarningAsErrors, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string TargetMachine
		{
			get{ return GetAttributeValue( cTargetMachine ); }
			set{ SetAttributeValue( cTargetMachine, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string SubSystem
		{
			get{ return GetAttributeValue( cSubSystem ); }
			set{ SetAttributeValue( cSubSystem, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string RemoveObjects
		{
			get{ return GetAttributeValue( cRemoveObjects ); }
			set{ SetAttributeValue( cRemoveObjects, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string Verbose
		{
			get{ return GetAttributeValue( cVerbose ); }
			set{ SetAttributeValue( cVerbose, value ); }
		}

		/// <summary>
		/// DisplayName makes the grid label this property "Name", while the member itself keeps the
		/// name Name_Input.
		/// </summary>
		[
		DisplayName("Name"),
		CategoryAttribute( "Input Parameters" )
		]
		public string Name_Input
		{
			// Reads and writes the "Name" attribute through cName, not an attribute called
			// Name_Input.
			get{ return GetAttributeValue( cName ); }
			set{ SetAttributeValue( cName, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string LinkTimeCodeGeneration
		{
			get{ return GetAttributeValue( cLinkTimeCodeGeneration ); }
			set{ SetAttributeValue( cLinkTimeCodeGeneration, value ); }
		}

		/// <summary>
		/// Required is the only such mark in this class, so Sources is the single parameter flagged
		/// as mandatory. The setter still accepts any string, because nothing in this file checks
		/// the flag.
		/// </summary>
		[
		CategoryAttribute( "Input Parameters" ),
		Required
		]
		public string Sources
		{
			get{ return GetAttributeValue( cSources ); }
			set{ SetAttributeValue( cSources, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string TrackerLogDirectory
		{
			get{ return GetAttributeValue( cTrackerLogDirectory ); }
			set{ SetAttributeValue( cTrackerLogDirectory, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string MinimumRequiredVersion
		{
			get{ return GetAttributeValue( cMinimumRequiredVersion ); }
			set{ SetAttributeValue( cMinimumRequiredVersion, value ); }
		}

		/// <summary>
		/// SkippedExecution carries the Output attribute and the boolean converter, and it is also
		/// in the Input Parameters category. It can therefore be edited like the other properties.
		/// It is one of the three keys that GetOutputParameters reports.
		/// </summary>
		[
		Output,
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string SkippedExecution
		{
			get{ return GetAttributeValue( cSkippedExecution ); }
			set{ SetAttributeValue( cSkippedExecution, value ); }
		}

		/// <summary>
		/// TLogReadFiles and TLogWriteFiles use the plural FilesSelectionEditor, so the grid offers
		/// a picker for more than one file. TLogCommandFile, just below, uses the single-file
		/// editor.
		/// </summary>
		[
		Editor( typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor) ),
		CategoryAttribute( "Input Parameters" )
		]
		public string TLogReadFiles
		{
			get{ return GetAttributeValue( cTLogReadFiles ); }
			set{ SetAttributeValue( cTLogReadFiles, value ); }
		}

		[
		Editor( typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor) ),
		CategoryAttribute( "Input Parameters" )
		]
		public string TLogWriteFiles
		{
			get{ return GetAttributeValue( cTLogWriteFiles ); }
			set{ SetAttributeValue( cTLogWriteFiles, value ); }
		}

		[
		Editor( typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor) ),
		CategoryAttribute( "Input Parameters" )
		]
		public string TLogCommandFile
		{
			get{ return GetAttributeValue( cTLogCommandFile ); }
			set{ SetAttributeValue( cTLogCommandFile, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string TrackFileAccess
		{
			get{ return GetAttributeValue( cTrackFileAccess ); }
			set{ SetAttributeValue( cTrackFileAccess, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string MinimalRebuildFromTracking
		{
			get{ return GetAttributeValue( cMinimalRebuildFromTracking ); }
			set{ SetAttributeValue( cMinimalRebuildFromTracking, value ); }
		}

		/// <summary>
		/// SourcesCompiled is marked Output and has no editor or converter, so it is edited as
		/// plain text. It is also reported by GetOutputParameters.
		/// </summary>
		[
		Output,
		CategoryAttribute( "Input Parameters" )
		]
		public string SourcesCompiled
		{
			get{ return GetAttributeValue( cSourcesCompiled ); }
			set{ SetAttributeValue( cSourcesCompiled, value ); }
		}

		/// <summary>
		/// TrackedOutputFilesToIgnore has no editor and is edited as plain text.
		/// TrackedInputFilesToIgnore, just below, gets the multi-file picker.
		/// </summary>
		[
		CategoryAttribute( "Input Parameters" )
		]
		public string TrackedOutputFilesToIgnore
		{
			get{ return GetAttributeValue( cTrackedOutputFilesToIgnore ); }
			set{ SetAttributeValue( cTrackedOutputFilesToIgnore, value ); }
		}

		[
		Editor( typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor) ),
		CategoryAttribute( "Input Parameters" )
		]
		public string TrackedInputFilesToIgnore
		{
			get{ return GetAttributeValue( cTrackedInputFilesToIgnore ); }
			set{ SetAttributeValue( cTrackedInputFilesToIgnore, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string ToolArchitecture
		{
			get{ return GetAttributeValue( cToolArchitecture ); }
			set{ SetAttributeValue( cToolArchitecture, value ); }
		}

		/// <summary>
		/// FolderSelectionEditor gives the grid a folder picker for TrackerFrameworkPath and
		/// TrackerSdkPath. ToolPath further down uses the same editor.
		/// </summary>
		[
		Editor( typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor) ),
		CategoryAttribute( "Input Parameters" )
		]
		public string TrackerFrameworkPath
		{
			get{ return GetAttributeValue( cTrackerFrameworkPath ); }
			set{ SetAttributeValue( cTrackerFrameworkPath, value ); }
		}

		[
		Editor( typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor) ),
		CategoryAttribute( "Input Parameters" )
		]
		public string TrackerSdkPath
		{
			get{ return GetAttributeValue( cTrackerSdkPath ); }
			set{ SetAttributeValue( cTrackerSdkPath, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string ExcludedInputPaths
		{
			get{ return GetAttributeValue( cExcludedInputPaths ); }
			set{ SetAttributeValue( cExcludedInputPaths, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string PathOverride
		{
			get{ return GetAttributeValue( cPathOverride ); }
			set{ SetAttributeValue( cPathOverride, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string AdditionalOptions
		{
			get{ return GetAttributeValue( cAdditionalOptions ); }
			set{ SetAttributeValue( cAdditionalOptions, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string AcceptableNonZeroExitCodes
		{
			get{ return GetAttributeValue( cAcceptableNonZeroExitCodes ); }
			set{ SetAttributeValue( cAcceptableNonZeroExitCodes, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string ActiveToolSwitchesValues
		{
			get{ return GetAttributeValue( cActiveToolSwitchesValues ); }
			set{ SetAttributeValue( cActiveToolSwitchesValues, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string YieldDuringToolExecution
		{
			get{ return GetAttributeValue( cYieldDuringToolExecution ); }
			set{ SetAttributeValue( cYieldDuringToolExecution, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string UseCommandProcessor
		{
			get{ return GetAttributeValue( cUseCommandProcessor ); }
			set{ SetAttributeValue( cUseCommandProcessor, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string EchoOff
		{
			get{ return GetAttributeValue( cEchoOff ); }
			set{ SetAttributeValue( cEchoOff, value ); }
		}

		/// <summary>
		/// ToolExe takes a single-file picker while ToolPath takes a folder picker. The two values
		/// are stored as separate attributes and are not combined anywhere in this class.
		/// </summary>
		[
		Editor( typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor) ),
		CategoryAttribute( "Input Parameters" )
		]
		public string ToolExe
		{
			get{ return GetAttributeValue( cToolExe ); }
			set{ SetAttributeValue( cToolExe, value ); }
		}

		[
		Editor( typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor) ),
		CategoryAttribute( "Input Parameters" )
		]
		public string ToolPath
		{
			get{ return GetAttributeValue( cToolPath ); }
			set{ SetAttributeValue( cToolPath, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string EnvironmentVariables
		{
			get{ return GetAttributeValue( cEnvironmentVariables ); }
			set{ SetAttributeValue( cEnvironmentVariables, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string Timeout
		{
			// Timeout is stored as free text. No converter or numeric check is applied here, so a
			// non-numeric value reaches the XML unchanged.
			get{ return GetAttributeValue( cTimeout ); }
			set{ SetAttributeValue( cTimeout, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string StandardOutputImportance
		{
			get{ return GetAttributeValue( cStandardOutputImportance ); }
			set{ SetAttributeValue( cStandardOutputImportance, value ); }
		}

		[
		CategoryAttribute( "Input Parameters" )
		]
		public string StandardErrorImportance
		{
			get{ return GetAttributeValue( cStandardErrorImportance ); }
			set{ SetAttributeValue( cStandardErrorImportance, value ); }
		}

		[
		TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)),
		CategoryAttribute( "Input Parameters" )
		]
		public string LogStandardErrorAsError
		{
			get{ return GetAttributeValue( cLogStandardErrorAsError ); }
			set{ SetAttributeValue( cLogStandardErrorAsError, value ); }
		}

		#endregion

		#region Fields
		#endregion

		#region Constructors
		/// <summary>
		/// The constructor only forwards parent, node and comments to TaskElement. The Fields
		/// region is empty, so every property read or write goes through the base class's attribute
		/// accessors and nothing is cached in this object.
		/// </summary>
		public LIBElement( BaseElement parent, XmlNode node, List<XmlComment> comments ) : base( parent, node, comments ){}
		#endregion

		#region Methods

		#region GetOutputParameters
		/// <summary>
		/// Builds a new Hashtable on each call, so a caller can change the result without affecting
		/// later calls. It holds three keys: SkippedExecution, SourcesCompiled and ExitCode, each
		/// mapped to the boxed value false. The key set is fixed in this method and does not depend
		/// on which attributes the XML node has. Hashtable.Add throws ArgumentException on a
		/// repeated key, so any new output added here needs a name that is not already present.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable outputParameters = new Hashtable();
			// The keys are the same constants the properties use. Renaming an attribute constant
			// therefore also renames the output key reported here.
			outputParameters.Add( cSkippedExecution, false );
			outputParameters.Add( cSourcesCompiled, false );
			// ExitCode is the only reported output with no matching property on this class, so it
			// cannot be viewed or edited through the grid.
			outputParameters.Add( cExitCode, false );
			return outputParameters;
		}
		#endregion

		#endregion

	}
}
