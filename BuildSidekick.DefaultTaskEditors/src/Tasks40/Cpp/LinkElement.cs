/*
 * Exposes the linker task's parameters as string properties for a property grid. Each property
 * reads and writes one XML attribute of the task node through the base element's GetAttributeValue
 * and SetAttributeValue. Private string constants hold the attribute names, and each getter and
 * setter passes its own constant, so that constant is the only link between a grid row and the
 * project file. Attributes on the properties choose the grid category, a yes/no converter, a file
 * or folder picker, or MSBuild's Required and Output markers, while storage always goes through
 * the two base calls. GetOutputParameters builds a fresh table keyed by the output names, reusing
 * the same constants.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40.Cpp
{
    /// <summary>
    /// Editor for the Link task, bound to RuntimeVersion.Framework40; the last argument is the
    /// task's full type name. The class has no fields besides constants. Every value therefore goes
    /// through GetAttributeValue and SetAttributeValue of the base element, and the XML node is the
    /// only place a setting lives.
    /// </summary>
    [AssociateAttribute(RuntimeVersion.Framework40, "Link", "Microsoft.Build.CPPTasks.Link")]
    public class LinkElement : TaskElement
    {
        #region declarations
        /// <summary>
        /// Each string is written as an attribute name into the project file, and MSBuild matches
        /// it to the task parameter of that name. Renaming a constant changes which attribute is
        /// read and written, not just a label. A project that already holds the old spelling would
        /// then show an empty value for that property.
        /// </summary>
        private const string cOutputFile = "OutputFile";
		/// <summary>
		/// From here down, each constant repeats its identifier without the leading c. The grid
		/// label, which is the property name, and the XML attribute name therefore read the same.
		/// They are kept in two places, so changing only one of them leaves the label and the
		/// stored attribute out of step.
		/// </summary>
		private const string cShowProgress =  "ShowProgress";
		private const string cVersion =  "Version";
		private const string cLinkIncremental =  "LinkIncremental";
		private const string cSuppressStartupBanner =  "SuppressStartupBanner";
		private const string cIgnoreImportLibrary =  "IgnoreImportLibrary";
		private const string cRegisterOutput =  "RegisterOutput";
		private const string cPerUserRedirection =  "PerUserRedirection";
		private const string cAdditionalLibraryDirectories =  "AdditionalLibraryDirectories";
		private const string cLinkLibraryDependencies =  "LinkLibraryDependencies";
		private const string cUseLibraryDependencyInputs =  "UseLibraryDependencyInputs";
		private const string cLinkStatus =  "LinkStatus";
		private const string cPreventDllBinding =  "PreventDllBinding";
		/// <summary>
		/// Spelled with "Warning" singular and "Errors" plural. XML compares attribute names
		/// exactly, so the text must match the task parameter letter for letter.
		/// </summary>
		private const string cTreatLinkerWarningAsErrors =  "TreatLinkerWarningAsErrors";
		private const string cForceFileOutput =  "ForceFileOutput";
		private const string cCreateHotPatchableImage =  "CreateHotPatchableImage";
		private const string cSpecifySectionAttributes =  "SpecifySectionAttributes";
		private const string cMSDOSStubFileName =  "MSDOSStubFileName";
		private const string cTrackerLogDirectory =  "TrackerLogDirectory";
		private const string cAdditionalDependencies =  "AdditionalDependencies";
		private const string cIgnoreAllDefaultLibraries =  "IgnoreAllDefaultLibraries";
		private const string cIgnoreSpecificDefaultLibraries =  "IgnoreSpecificDefaultLibraries";
		private const string cModuleDefinitionFile =  "ModuleDefinitionFile";
		private const string cAddModuleNamesToAssembly =  "AddModuleNamesToAssembly";
		private const string cEmbedManagedResourceFile =  "EmbedManagedResourceFile";
		private const string cForceSymbolReferences =  "ForceSymbolReferences";
		private const string cDelayLoadDLLs =  "DelayLoadDLLs";
		private const string cAssemblyLinkResource =  "AssemblyLinkResource";
		private const string cGenerateManifest =  "GenerateManifest";
		private const string cManifestFile =  "ManifestFile";
		private const string cAdditionalManifestDependencies =  "AdditionalManifestDependencies";
		private const string cAllowIsolation =  "AllowIsolation";
		private const string cEnableUAC =  "EnableUAC";
		private const string cGenerateDebugInformation =  "GenerateDebugInformation";
		private const string cProgramDatabaseFile =  "ProgramDatabaseFile";
		private const string cStripPrivateSymbols =  "StripPrivateSymbols";
		private const string cGenerateMapFile =  "GenerateMapFile";
		private const string cMapExports =  "MapExports";
		private const string cAssemblyDebug =  "AssemblyDebug";
		/// <summary>
		/// The capital S in the middle matters: XML treats attribute names case-sensitively, so
		/// "Subsystem" would be a different attribute in the file.
		/// </summary>
		private const string cSubSystem =  "SubSystem";
		private const string cHeapReserveSize =  "HeapReserveSize";
		private const string cStackReserveSize =  "StackReserveSize";
		private const string cLargeAddressAware =  "LargeAddressAware";
		private const string cTerminalServerAware =  "TerminalServerAware";
		private const string cSwapRunFromCD =  "SwapRunFromCD";
		private const string cSwapRunFromNET =  "SwapRunFromNET";
		private const string cDriver =  "Driver";
		private const string cOptimizeReferences =  "OptimizeReferences";
		private const string cEnableCOMDATFolding =  "EnableCOMDATFolding";
		private const string cFunctionOrder =  "FunctionOrder";
		private const string cProfileGuidedDatabase =  "ProfileGuidedDatabase";
		private const string cLinkTimeCodeGeneration =  "LinkTimeCodeGeneration";
		private const string cMidlCommandFile =  "MidlCommandFile";
		private const string cIgnoreEmbeddedIDL =  "IgnoreEmbeddedIDL";
		private const string cMergedIDLBaseFileName =  "MergedIDLBaseFileName";
		private const string cTypeLibraryFile =  "TypeLibraryFile";
		private const string cTypeLibraryResourceID =  "TypeLibraryResourceID";
		private const string cEntryPointSymbol =  "EntryPointSymbol";
		private const string cNoEntryPoint =  "NoEntryPoint";
		private const string cSetChecksum =  "SetChecksum";
		private const string cBaseAddress =  "BaseAddress";
		private const string cRandomizedBaseAddress =  "RandomizedBaseAddress";
		private const string cFixedBaseAddress =  "FixedBaseAddress";
		private const string cDataExecutionPrevention =  "DataExecutionPrevention";
		private const string cTurnOffAssemblyGeneration =  "TurnOffAssemblyGeneration";
		private const string cSupportUnloadOfDelayLoadedDLL =  "SupportUnloadOfDelayLoadedDLL";
		/// <summary>
		/// Nobind keeps a lower-case b. As with every constant here, a change of case produces a
		/// different attribute name in the XML.
		/// </summary>
		private const string cSupportNobindOfDelayLoadedDLL =  "SupportNobindOfDelayLoadedDLL";
		private const string cImportLibrary =  "ImportLibrary";
		private const string cMergeSections =  "MergeSections";
		private const string cTargetMachine =  "TargetMachine";
		private const string cProfile =  "Profile";
		private const string cCLRThreadAttribute =  "CLRThreadAttribute";
		private const string cCLRImageType =  "CLRImageType";
		private const string cKeyFile =  "KeyFile";
		private const string cKeyContainer =  "KeyContainer";
		private const string cDelaySign =  "DelaySign";
		private const string cCLRUnmanagedCodeCheck =  "CLRUnmanagedCodeCheck";
		private const string cLinkErrorReporting =  "LinkErrorReporting";
		private const string cSectionAlignment =  "SectionAlignment";
		private const string cCLRSupportLastError =  "CLRSupportLastError";
		private const string cImageHasSafeExceptionHandlers =  "ImageHasSafeExceptionHandlers";
		private const string cLinkDLL =  "LinkDLL";
		private const string cSources =  "Sources";
		private const string cBuildingInIDE =  "BuildingInIDE";
		private const string cUACExecutionLevel =  "UACExecutionLevel";
		private const string cUACUIAccess =  "UACUIAccess";
		private const string cMapFileName =  "MapFileName";
		private const string cMinimumRequiredVersion =  "MinimumRequiredVersion";
		private const string cHeapCommitSize =  "HeapCommitSize";
		private const string cStackCommitSize =  "StackCommitSize";
		private const string cAttributeFileTracking =  "AttributeFileTracking";
		private const string cObjectFiles =  "ObjectFiles";
		private const string cPreprocessOutput =  "PreprocessOutput";
		private const string cSkippedExecution =  "SkippedExecution";
		/// <summary>
		/// These three tracking-log names are edited two different ways below: the read and write
		/// lists use the multi-file picker, and the command file uses the single-file picker.
		/// </summary>
		private const string cTLogReadFiles =  "TLogReadFiles";
		private const string cTLogWriteFiles =  "TLogWriteFiles";
		private const string cTLogCommandFile =  "TLogCommandFile";
		private const string cTrackFileAccess =  "TrackFileAccess";
		private const string cMinimalRebuildFromTracking =  "MinimalRebuildFromTracking";
		private const string cSourcesCompiled =  "SourcesCompiled";
		private const string cTrackedOutputFilesToIgnore =  "TrackedOutputFilesToIgnore";
		private const string cTrackedInputFilesToIgnore =  "TrackedInputFilesToIgnore";
		private const string cToolArchitecture =  "ToolArchitecture";
		private const string cTrackerFrameworkPath =  "TrackerFrameworkPath";
		private const string cTrackerSdkPath =  "TrackerSdkPath";
		private const string cExcludedInputPaths =  "ExcludedInputPaths";
		private const string cPathOverride =  "PathOverride";
		private const string cAdditionalOptions =  "AdditionalOptions";
		private const string cAcceptableNonZeroExitCodes =  "AcceptableNonZeroExitCodes";
		private const string cActiveToolSwitchesValues =  "ActiveToolSwitchesValues";
		/// <summary>
		/// Used only as a key in GetOutputParameters; no property reads or writes it.
		/// </summary>
		private const string cExitCode =  "ExitCode";
		private const string cYieldDuringToolExecution =  "YieldDuringToolExecution";
		private const string cUseCommandProcessor =  "UseCommandProcessor";
		private const string cEchoOff =  "EchoOff";
		private const string cToolExe =  "ToolExe";
		private const string cToolPath =  "ToolPath";
		private const string cEnvironmentVariables =  "EnvironmentVariables";
		private const string cTimeout =  "Timeout";
		private const string cStandardOutputImportance =  "StandardOutputImportance";
		private const string cStandardErrorImportance =  "StandardErrorImportance";
		private const string cLogStandardErrorAsError =  "LogStandardErrorAsError";
		#endregion

		#region properties
		/// <summary>
		/// FileSelectionEditor attaches a single-file picker to the grid row. The property itself
		/// stores whatever text it receives, picked or typed.
		/// </summary>
		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string OutputFile
		{
			get
			{
				// No conversion is added here: the attribute text comes back as the base element
				// returns it.
				return GetAttributeValue(cOutputFile);
			}

			set
			{
				// The text goes to the base element unchanged. Nothing here checks that the path
				// exists or is well formed.
				SetAttributeValue(cOutputFile, value);
			}
		}

		/// <summary>
		/// Stored as plain text with no converter, so the grid neither offers choices nor rejects
		/// anything typed. MSBuild reads the text only when the task runs.
		/// </summary>
		[Category("Input Parameters")]
		public string ShowProgress
		{
			get
			{
				return GetAttributeValue(cShowProgress);
			}

			set
			{
				SetAttributeValue(cShowProgress, value);
			}
		}

		/// <summary>
		/// Whatever is typed, such as "5.0", is written as those three characters. No version
		/// parsing or normalisation happens here.
		/// </summary>
		[Category("Input Parameters")]
		public string Version
		{
			get
			{
				return GetAttributeValue(cVersion);
			}

			set
			{
				SetAttributeValue(cVersion, value);
			}
		}

		/// <summary>
		/// The value stays a string rather than bool, so the attribute can keep whatever text the
		/// project file already holds. BuildSidekickBooleanConverter supplies the yes/no choice in
		/// the grid.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string LinkIncremental
		{
			get
			{
				// No bool parsing happens in this getter. Text such as "True" or "$(UseIncr)"
				// reaches the converter exactly as the base element returns it.
				return GetAttributeValue(cLinkIncremental);
			}

			set
			{
				SetAttributeValue(cLinkIncremental, value);
			}
		}

		/// <summary>
		/// As with every yes/no row here, an unparsable value is not caught in the editor. MSBuild
		/// converts the text to bool when the task runs and reports a failure then if it cannot.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string SuppressStartupBanner
		{
			get
			{
				return GetAttributeValue(cSuppressStartupBanner);
			}

			set
			{
				SetAttributeValue(cSuppressStartupBanner, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string IgnoreImportLibrary
		{
			get
			{
				return GetAttributeValue(cIgnoreImportLibrary);
			}

			set
			{
				SetAttributeValue(cIgnoreImportLibrary, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string RegisterOutput
		{
			get
			{
				return GetAttributeValue(cRegisterOutput);
			}

			set
			{
				SetAttributeValue(cRegisterOutput, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string PerUserRedirection
		{
			get
			{
				return GetAttributeValue(cPerUserRedirection);
			}

			set
			{
				SetAttributeValue(cPerUserRedirection, value);
			}
		}

		/// <summary>
		/// Free text rather than a folder picker. A list of directories goes in as one attribute
		/// string, and MSBuild splits it on semicolons when it fills an array parameter, for
		/// example "lib;..\\ext\\lib" becomes two entries.
		/// </summary>
		[Category("Input Parameters")]
		public string AdditionalLibraryDirectories
		{
			get
			{
				// Returns the whole list as one string. Splitting it into directories happens only
				// in MSBuild, not in this class.
				return GetAttributeValue(cAdditionalLibraryDirectories);
			}

			set
			{
				SetAttributeValue(cAdditionalLibraryDirectories, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string LinkLibraryDependencies
		{
			get
			{
				return GetAttributeValue(cLinkLibraryDependencies);
			}

			set
			{
				SetAttributeValue(cLinkLibraryDependencies, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string UseLibraryDependencyInputs
		{
			get
			{
				return GetAttributeValue(cUseLibraryDependencyInputs);
			}

			set
			{
				SetAttributeValue(cUseLibraryDependencyInputs, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string LinkStatus
		{
			get
			{
				return GetAttributeValue(cLinkStatus);
			}

			set
			{
				SetAttributeValue(cLinkStatus, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string PreventDllBinding
		{
			get
			{
				return GetAttributeValue(cPreventDllBinding);
			}

			set
			{
				SetAttributeValue(cPreventDllBinding, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string TreatLinkerWarningAsErrors
		{
			get
			{
				return GetAttributeValue(cTreatLinkerWarningAsErrors);
			}

			set
			{
				SetAttributeValue(cTreatLinkerWarningAsErrors, value);
			}
		}

		/// <summary>
		/// Plain text, not a yes/no choice, despite the wording of the name.
		/// </summary>
		[Category("Input Parameters")]
		public string ForceFileOutput
		{
			get
			{
				return GetAttributeValue(cForceFileOutput);
			}

			set
			{
				SetAttributeValue(cForceFileOutput, value);
			}
		}

		/// <summary>
		/// No converter is attached, so this row is free text even though many neighbouring rows
		/// offer yes/no.
		/// </summary>
		[Category("Input Parameters")]
		public string CreateHotPatchableImage
		{
			get
			{
				return GetAttributeValue(cCreateHotPatchableImage);
			}

			set
			{
				SetAttributeValue(cCreateHotPatchableImage, value);
			}
		}

		/// <summary>
		/// Free text stored verbatim; the editor does not interpret the section specification.
		/// </summary>
		[Category("Input Parameters")]
		public string SpecifySectionAttributes
		{
			get
			{
				return GetAttributeValue(cSpecifySectionAttributes);
			}

			set
			{
				SetAttributeValue(cSpecifySectionAttributes, value);
			}
		}

		/// <summary>
		/// The picker fills in a path, but the row can also be typed. A value such as
		/// "$(SolutionDir)stub.exe" is therefore kept as written and expanded only by MSBuild at
		/// build time.
		/// </summary>
		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string MSDOSStubFileName
		{
			get
			{
				return GetAttributeValue(cMSDOSStubFileName);
			}

			set
			{
				SetAttributeValue(cMSDOSStubFileName, value);
			}
		}

		/// <summary>
		/// FolderSelectionEditor attaches a folder picker, not a file picker.
		/// </summary>
		[Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TrackerLogDirectory
		{
			get
			{
				return GetAttributeValue(cTrackerLogDirectory);
			}

			set
			{
				SetAttributeValue(cTrackerLogDirectory, value);
			}
		}

		/// <summary>
		/// One string that may hold several library names separated by semicolons; nothing here
		/// splits or checks them.
		/// </summary>
		[Category("Input Parameters")]
		public string AdditionalDependencies
		{
			// Example: "a.lib;b.lib" is stored and returned as one eleven-character string. A task
			// parameter typed as an array would receive two items after MSBuild splits it.
			get
			{
				return GetAttributeValue(cAdditionalDependencies);
			}

			set
			{
				SetAttributeValue(cAdditionalDependencies, value);
			}
		}

		/// <summary>
		/// This setter passes only its own attribute name to the base element.
		/// IgnoreSpecificDefaultLibraries below keeps whatever text it already has when this row
		/// changes.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string IgnoreAllDefaultLibraries
		{
			get
			{
				return GetAttributeValue(cIgnoreAllDefaultLibraries);
			}

			set
			{
				SetAttributeValue(cIgnoreAllDefaultLibraries, value);
			}
		}

		/// <summary>
		/// Free text, not a file picker; several library names go in as one string.
		/// </summary>
		[Category("Input Parameters")]
		public string IgnoreSpecificDefaultLibraries
		{
			get
			{
				return GetAttributeValue(cIgnoreSpecificDefaultLibraries);
			}

			set
			{
				SetAttributeValue(cIgnoreSpecificDefaultLibraries, value);
			}
		}

		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string ModuleDefinitionFile
		{
			get
			{
				return GetAttributeValue(cModuleDefinitionFile);
			}

			set
			{
				SetAttributeValue(cModuleDefinitionFile, value);
			}
		}

		/// <summary>
		/// Plain text row; any list of module names is kept as one string.
		/// </summary>
		[Category("Input Parameters")]
		public string AddModuleNamesToAssembly
		{
			get
			{
				return GetAttributeValue(cAddModuleNamesToAssembly);
			}

			set
			{
				SetAttributeValue(cAddModuleNamesToAssembly, value);
			}
		}

		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string EmbedManagedResourceFile
		{
			get
			{
				return GetAttributeValue(cEmbedManagedResourceFile);
			}

			set
			{
				SetAttributeValue(cEmbedManagedResourceFile, value);
			}
		}

		[Category("Input Parameters")]
		public string ForceSymbolReferences
		{
			get
			{
				return GetAttributeValue(cForceSymbolReferences);
			}

			set
			{
				SetAttributeValue(cForceSymbolReferences, value);
			}
		}

		/// <summary>
		/// Plain text. DLL names entered with semicolons between them, as in "a.dll;b.dll", stay
		/// one attribute value.
		/// </summary>
		[Category("Input Parameters")]
		public string DelayLoadDLLs
		{
			get
			{
				return GetAttributeValue(cDelayLoadDLLs);
			}

			set
			{
				SetAttributeValue(cDelayLoadDLLs, value);
			}
		}

		[Category("Input Parameters")]
		public string AssemblyLinkResource
		{
			get
			{
				return GetAttributeValue(cAssemblyLinkResource);
			}

			set
			{
				SetAttributeValue(cAssemblyLinkResource, value);
			}
		}

		/// <summary>
		/// This yes/no row does not enable or disable ManifestFile or
		/// AdditionalManifestDependencies. Every row stays editable whatever this one holds.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string GenerateManifest
		{
			get
			{
				return GetAttributeValue(cGenerateManifest);
			}

			set
			{
				SetAttributeValue(cGenerateManifest, value);
			}
		}

		/// <summary>
		/// Single-file picker. The path is kept and written even if GenerateManifest is set to no.
		/// </summary>
		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string ManifestFile
		{
			get
			{
				return GetAttributeValue(cManifestFile);
			}

			set
			{
				SetAttributeValue(cManifestFile, value);
			}
		}

		[Category("Input Parameters")]
		public string AdditionalManifestDependencies
		{
			get
			{
				return GetAttributeValue(cAdditionalManifestDependencies);
			}

			set
			{
				SetAttributeValue(cAdditionalManifestDependencies, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string AllowIsolation
		{
			get
			{
				return GetAttributeValue(cAllowIsolation);
			}

			set
			{
				SetAttributeValue(cAllowIsolation, value);
			}
		}

		/// <summary>
		/// EnableUAC, UACExecutionLevel and UACUIAccess are three separate attributes. Nothing in
		/// this class hides or clears the other two when this one is set to no.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string EnableUAC
		{
			get
			{
				return GetAttributeValue(cEnableUAC);
			}

			set
			{
				SetAttributeValue(cEnableUAC, value);
			}
		}

		/// <summary>
		/// ProgramDatabaseFile below stays editable and is written whatever this row holds; the
		/// class couples no rows.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string GenerateDebugInformation
		{
			get
			{
				return GetAttributeValue(cGenerateDebugInformation);
			}

			set
			{
				SetAttributeValue(cGenerateDebugInformation, value);
			}
		}

		/// <summary>
		/// Single-file picker for the database path. Picked or typed text goes straight to the base
		/// element.
		/// </summary>
		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string ProgramDatabaseFile
		{
			get
			{
				return GetAttributeValue(cProgramDatabaseFile);
			}

			set
			{
				SetAttributeValue(cProgramDatabaseFile, value);
			}
		}

		/// <summary>
		/// Plain text, though it sits among picker rows. A path typed here is written unchanged.
		/// </summary>
		[Category("Input Parameters")]
		public string StripPrivateSymbols
		{
			get
			{
				return GetAttributeValue(cStripPrivateSymbols);
			}

			set
			{
				SetAttributeValue(cStripPrivateSymbols, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string GenerateMapFile
		{
			get
			{
				return GetAttributeValue(cGenerateMapFile);
			}

			set
			{
				SetAttributeValue(cGenerateMapFile, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string MapExports
		{
			get
			{
				return GetAttributeValue(cMapExports);
			}

			set
			{
				SetAttributeValue(cMapExports, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string AssemblyDebug
		{
			get
			{
				return GetAttributeValue(cAssemblyDebug);
			}

			set
			{
				SetAttributeValue(cAssemblyDebug, value);
			}
		}

		/// <summary>
		/// Free text with no list of allowed values. Any word is written, and only MSBuild judges
		/// it.
		/// </summary>
		[Category("Input Parameters")]
		public string SubSystem
		{
			get
			{
				return GetAttributeValue(cSubSystem);
			}

			set
			{
				SetAttributeValue(cSubSystem, value);
			}
		}

		/// <summary>
		/// The size stays text and is not parsed here. An entry of "1048576" is stored as those
		/// seven characters, and a non-numeric entry is stored just the same.
		/// </summary>
		[Category("Input Parameters")]
		public string HeapReserveSize
		{
			get
			{
				return GetAttributeValue(cHeapReserveSize);
			}

			set
			{
				SetAttributeValue(cHeapReserveSize, value);
			}
		}

		/// <summary>
		/// Example: "0x100000" is stored as those eight characters. No conversion to decimal and no
		/// check against StackCommitSize happens here.
		/// </summary>
		[Category("Input Parameters")]
		public string StackReserveSize
		{
			get
			{
				return GetAttributeValue(cStackReserveSize);
			}

			set
			{
				SetAttributeValue(cStackReserveSize, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string LargeAddressAware
		{
			get
			{
				return GetAttributeValue(cLargeAddressAware);
			}

			set
			{
				SetAttributeValue(cLargeAddressAware, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string TerminalServerAware
		{
			get
			{
				return GetAttributeValue(cTerminalServerAware);
			}

			set
			{
				SetAttributeValue(cTerminalServerAware, value);
			}
		}

		/// <summary>
		/// SwapRunFromCD and SwapRunFromNET are separate yes/no attributes with no link between
		/// them in this class.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string SwapRunFromCD
		{
			get
			{
				return GetAttributeValue(cSwapRunFromCD);
			}

			set
			{
				SetAttributeValue(cSwapRunFromCD, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string SwapRunFromNET
		{
			get
			{
				return GetAttributeValue(cSwapRunFromNET);
			}

			set
			{
				SetAttributeValue(cSwapRunFromNET, value);
			}
		}

		/// <summary>
		/// Plain text rather than a yes/no row. The task parameter's own type decides what MSBuild
		/// accepts when it runs.
		/// </summary>
		[Category("Input Parameters")]
		public string Driver
		{
			get
			{
				return GetAttributeValue(cDriver);
			}

			set
			{
				SetAttributeValue(cDriver, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string OptimizeReferences
		{
			get
			{
				return GetAttributeValue(cOptimizeReferences);
			}

			set
			{
				SetAttributeValue(cOptimizeReferences, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string EnableCOMDATFolding
		{
			get
			{
				return GetAttributeValue(cEnableCOMDATFolding);
			}

			set
			{
				SetAttributeValue(cEnableCOMDATFolding, value);
			}
		}

		[Category("Input Parameters")]
		public string FunctionOrder
		{
			get
			{
				return GetAttributeValue(cFunctionOrder);
			}

			set
			{
				SetAttributeValue(cFunctionOrder, value);
			}
		}

		[Category("Input Parameters")]
		public string ProfileGuidedDatabase
		{
			get
			{
				return GetAttributeValue(cProfileGuidedDatabase);
			}

			set
			{
				SetAttributeValue(cProfileGuidedDatabase, value);
			}
		}

		/// <summary>
		/// Free text, not a yes/no row, so values other than true and false can be entered and are
		/// written unchanged.
		/// </summary>
		[Category("Input Parameters")]
		public string LinkTimeCodeGeneration
		{
			get
			{
				return GetAttributeValue(cLinkTimeCodeGeneration);
			}

			set
			{
				SetAttributeValue(cLinkTimeCodeGeneration, value);
			}
		}

		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string MidlCommandFile
		{
			get
			{
				return GetAttributeValue(cMidlCommandFile);
			}

			set
			{
				SetAttributeValue(cMidlCommandFile, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string IgnoreEmbeddedIDL
		{
			get
			{
				return GetAttributeValue(cIgnoreEmbeddedIDL);
			}

			set
			{
				SetAttributeValue(cIgnoreEmbeddedIDL, value);
			}
		}

		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string MergedIDLBaseFileName
		{
			get
			{
				return GetAttributeValue(cMergedIDLBaseFileName);
			}

			set
			{
				SetAttributeValue(cMergedIDLBaseFileName, value);
			}
		}

		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string TypeLibraryFile
		{
			get
			{
				return GetAttributeValue(cTypeLibraryFile);
			}

			set
			{
				SetAttributeValue(cTypeLibraryFile, value);
			}
		}

		/// <summary>
		/// The ID stays text. "1" is written as the single character 1, and a non-numeric entry is
		/// written the same way.
		/// </summary>
		[Category("Input Parameters")]
		public string TypeLibraryResourceID
		{
			get
			{
				return GetAttributeValue(cTypeLibraryResourceID);
			}

			set
			{
				SetAttributeValue(cTypeLibraryResourceID, value);
			}
		}

		[Category("Input Parameters")]
		public string EntryPointSymbol
		{
			get
			{
				return GetAttributeValue(cEntryPointSymbol);
			}

			set
			{
				SetAttributeValue(cEntryPointSymbol, value);
			}
		}

		/// <summary>
		/// NoEntryPoint and EntryPointSymbol are independent. Both can hold values at once, and
		/// nothing here resolves the pair.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string NoEntryPoint
		{
			get
			{
				return GetAttributeValue(cNoEntryPoint);
			}

			set
			{
				SetAttributeValue(cNoEntryPoint, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string SetChecksum
		{
			get
			{
				return GetAttributeValue(cSetChecksum);
			}

			set
			{
				SetAttributeValue(cSetChecksum, value);
			}
		}

		/// <summary>
		/// Address text is stored as entered; no hex or range check is made here.
		/// </summary>
		[Category("Input Parameters")]
		public string BaseAddress
		{
			get
			{
				return GetAttributeValue(cBaseAddress);
			}

			set
			{
				SetAttributeValue(cBaseAddress, value);
			}
		}

		/// <summary>
		/// RandomizedBaseAddress and FixedBaseAddress are independent attributes. Setting one does
		/// not change the other.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string RandomizedBaseAddress
		{
			get
			{
				return GetAttributeValue(cRandomizedBaseAddress);
			}

			set
			{
				SetAttributeValue(cRandomizedBaseAddress, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string FixedBaseAddress
		{
			get
			{
				return GetAttributeValue(cFixedBaseAddress);
			}

			set
			{
				SetAttributeValue(cFixedBaseAddress, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string DataExecutionPrevention
		{
			get
			{
				return GetAttributeValue(cDataExecutionPrevention);
			}

			set
			{
				SetAttributeValue(cDataExecutionPrevention, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string TurnOffAssemblyGeneration
		{
			get
			{
				return GetAttributeValue(cTurnOffAssemblyGeneration);
			}

			set
			{
				SetAttributeValue(cTurnOffAssemblyGeneration, value);
			}
		}

		/// <summary>
		/// This row and SupportNobindOfDelayLoadedDLL are stored independently of DelayLoadDLLs, so
		/// either can be set while that list is empty.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string SupportUnloadOfDelayLoadedDLL
		{
			get
			{
				return GetAttributeValue(cSupportUnloadOfDelayLoadedDLL);
			}

			set
			{
				SetAttributeValue(cSupportUnloadOfDelayLoadedDLL, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string SupportNobindOfDelayLoadedDLL
		{
			get
			{
				return GetAttributeValue(cSupportNobindOfDelayLoadedDLL);
			}

			set
			{
				SetAttributeValue(cSupportNobindOfDelayLoadedDLL, value);
			}
		}

		/// <summary>
		/// Plain text, unlike the other path settings that carry a file picker.
		/// </summary>
		[Category("Input Parameters")]
		public string ImportLibrary
		{
			get
			{
				return GetAttributeValue(cImportLibrary);
			}

			set
			{
				SetAttributeValue(cImportLibrary, value);
			}
		}

		/// <summary>
		/// Free text; the section mapping is kept as typed, with no syntax check.
		/// </summary>
		[Category("Input Parameters")]
		public string MergeSections
		{
			get
			{
				return GetAttributeValue(cMergeSections);
			}

			set
			{
				SetAttributeValue(cMergeSections, value);
			}
		}

		/// <summary>
		/// Free text with no choice list. The accepted spellings are checked only by MSBuild and
		/// the tool.
		/// </summary>
		[Category("Input Parameters")]
		public string TargetMachine
		{
			get
			{
				return GetAttributeValue(cTargetMachine);
			}

			set
			{
				SetAttributeValue(cTargetMachine, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string Profile
		{
			get
			{
				return GetAttributeValue(cProfile);
			}

			set
			{
				SetAttributeValue(cProfile, value);
			}
		}

		/// <summary>
		/// Plain text; no list of values is offered.
		/// </summary>
		[Category("Input Parameters")]
		public string CLRThreadAttribute
		{
			get
			{
				return GetAttributeValue(cCLRThreadAttribute);
			}

			set
			{
				SetAttributeValue(cCLRThreadAttribute, value);
			}
		}

		[Category("Input Parameters")]
		public string CLRImageType
		{
			get
			{
				return GetAttributeValue(cCLRImageType);
			}

			set
			{
				SetAttributeValue(cCLRImageType, value);
			}
		}

		/// <summary>
		/// KeyFile and KeyContainer are separate attributes. Nothing here stops both from being set
		/// at once.
		/// </summary>
		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string KeyFile
		{
			get
			{
				return GetAttributeValue(cKeyFile);
			}

			set
			{
				SetAttributeValue(cKeyFile, value);
			}
		}

		/// <summary>
		/// A container name typed as text, with no picker, unlike KeyFile above.
		/// </summary>
		[Category("Input Parameters")]
		public string KeyContainer
		{
			get
			{
				return GetAttributeValue(cKeyContainer);
			}

			set
			{
				SetAttributeValue(cKeyContainer, value);
			}
		}

		/// <summary>
		/// Stored without regard to whether KeyFile or KeyContainer holds anything.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string DelaySign
		{
			get
			{
				return GetAttributeValue(cDelaySign);
			}

			set
			{
				SetAttributeValue(cDelaySign, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string CLRUnmanagedCodeCheck
		{
			get
			{
				return GetAttributeValue(cCLRUnmanagedCodeCheck);
			}

			set
			{
				SetAttributeValue(cCLRUnmanagedCodeCheck, value);
			}
		}

		/// <summary>
		/// Plain text; no choice list is offered.
		/// </summary>
		[Category("Input Parameters")]
		public string LinkErrorReporting
		{
			get
			{
				return GetAttributeValue(cLinkErrorReporting);
			}

			set
			{
				SetAttributeValue(cLinkErrorReporting, value);
			}
		}

		/// <summary>
		/// Alignment stays text. "4096" is written as four characters, and no power-of-two check is
		/// made here.
		/// </summary>
		[Category("Input Parameters")]
		public string SectionAlignment
		{
			get
			{
				return GetAttributeValue(cSectionAlignment);
			}

			set
			{
				SetAttributeValue(cSectionAlignment, value);
			}
		}

		/// <summary>
		/// Plain text rather than yes/no, so values other than true and false can be written.
		/// </summary>
		[Category("Input Parameters")]
		public string CLRSupportLastError
		{
			get
			{
				return GetAttributeValue(cCLRSupportLastError);
			}

			set
			{
				SetAttributeValue(cCLRSupportLastError, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string ImageHasSafeExceptionHandlers
		{
			get
			{
				return GetAttributeValue(cImageHasSafeExceptionHandlers);
			}

			set
			{
				SetAttributeValue(cImageHasSafeExceptionHandlers, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string LinkDLL
		{
			get
			{
				return GetAttributeValue(cLinkDLL);
			}

			set
			{
				SetAttributeValue(cLinkDLL, value);
			}
		}

		/// <summary>
		/// Required is MSBuild's RequiredAttribute, mirroring that the task cannot run without
		/// Sources. This class does not check that the attribute is present before the project is
		/// saved.
		/// </summary>
		[Category("Input Parameters"), Required]
		public string Sources
		{
			// This getter adds no check of its own for an empty or absent Sources value; it
			// returns whatever the base element gives.
			get
			{
				return GetAttributeValue(cSources);
			}

			set
			{
				SetAttributeValue(cSources, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string BuildingInIDE
		{
			get
			{
				return GetAttributeValue(cBuildingInIDE);
			}

			set
			{
				SetAttributeValue(cBuildingInIDE, value);
			}
		}

		/// <summary>
		/// Free text; the level name is written as typed.
		/// </summary>
		[Category("Input Parameters")]
		public string UACExecutionLevel
		{
			get
			{
				return GetAttributeValue(cUACExecutionLevel);
			}

			set
			{
				SetAttributeValue(cUACExecutionLevel, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string UACUIAccess
		{
			get
			{
				return GetAttributeValue(cUACUIAccess);
			}

			set
			{
				SetAttributeValue(cUACUIAccess, value);
			}
		}

		/// <summary>
		/// Plain text; GenerateMapFile is the yes/no setting that goes with it.
		/// </summary>
		[Category("Input Parameters")]
		public string MapFileName
		{
			get
			{
				return GetAttributeValue(cMapFileName);
			}

			set
			{
				SetAttributeValue(cMapFileName, value);
			}
		}

		/// <summary>
		/// Example: "6.01" is written as four characters. No version comparison or format check is
		/// made here.
		/// </summary>
		[Category("Input Parameters")]
		public string MinimumRequiredVersion
		{
			get
			{
				return GetAttributeValue(cMinimumRequiredVersion);
			}

			set
			{
				SetAttributeValue(cMinimumRequiredVersion, value);
			}
		}

		/// <summary>
		/// Commit and reserve sizes are separate attributes. Nothing in this class compares them,
		/// so a commit larger than its reserve is written as entered.
		/// </summary>
		[Category("Input Parameters")]
		public string HeapCommitSize
		{
			get
			{
				return GetAttributeValue(cHeapCommitSize);
			}

			set
			{
				SetAttributeValue(cHeapCommitSize, value);
			}
		}

		[Category("Input Parameters")]
		public string StackCommitSize
		{
			get
			{
				return GetAttributeValue(cStackCommitSize);
			}

			set
			{
				SetAttributeValue(cStackCommitSize, value);
			}
		}

		/// <summary>
		/// Output is MSBuild's OutputAttribute, mirroring a value the task hands back. The property
		/// still sits under "Input Parameters" and still has a setter, so it can be written like
		/// any input. Its name is also listed in GetOutputParameters.
		/// </summary>
		[Category("Input Parameters"), Output]
		public string ObjectFiles
		{
			get
			{
				return GetAttributeValue(cObjectFiles);
			}

			set
			{
				SetAttributeValue(cObjectFiles, value);
			}
		}

		/// <summary>
		/// Unlike SkippedExecution, this Output row has no converter or picker, so its text is
		/// edited freely.
		/// </summary>
		[Category("Input Parameters"), Output]
		public string PreprocessOutput
		{
			get
			{
				return GetAttributeValue(cPreprocessOutput);
			}

			set
			{
				SetAttributeValue(cPreprocessOutput, value);
			}
		}

		/// <summary>
		/// Carries both the yes/no converter and Output; it is also listed in GetOutputParameters.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter)), Output]
		public string SkippedExecution
		{
			get
			{
				return GetAttributeValue(cSkippedExecution);
			}

			// A value written here is stored in the node like any input, even though the same name
			// is also an output key.
			set
			{
				SetAttributeValue(cSkippedExecution, value);
			}
		}

		/// <summary>
		/// Uses FilesSelectionEditor, whose name differs from the FileSelectionEditor used by
		/// TLogCommandFile. Keep the two apart when copying a row.
		/// </summary>
		[Category("Input Parameters"), Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string TLogReadFiles
		{
			get
			{
				return GetAttributeValue(cTLogReadFiles);
			}

			set
			{
				SetAttributeValue(cTLogReadFiles, value);
			}
		}

		/// <summary>
		/// Uses the same multi-file picker as TLogReadFiles. Whatever the picker yields ends up as
		/// one string attribute, separate from the read list.
		/// </summary>
		[Category("Input Parameters"), Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string TLogWriteFiles
		{
			get
			{
				return GetAttributeValue(cTLogWriteFiles);
			}

			set
			{
				SetAttributeValue(cTLogWriteFiles, value);
			}
		}

		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string TLogCommandFile
		{
			get
			{
				return GetAttributeValue(cTLogCommandFile);
			}

			set
			{
				SetAttributeValue(cTLogCommandFile, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string TrackFileAccess
		{
			get
			{
				return GetAttributeValue(cTrackFileAccess);
			}

			set
			{
				SetAttributeValue(cTrackFileAccess, value);
			}
		}

		/// <summary>
		/// Stored even when TrackFileAccess holds no or false; this class does not tie the two.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string MinimalRebuildFromTracking
		{
			get
			{
				return GetAttributeValue(cMinimalRebuildFromTracking);
			}

			set
			{
				SetAttributeValue(cMinimalRebuildFromTracking, value);
			}
		}

		/// <summary>
		/// Output without a converter; its name is also listed in GetOutputParameters.
		/// </summary>
		[Category("Input Parameters"), Output]
		public string SourcesCompiled
		{
			get
			{
				return GetAttributeValue(cSourcesCompiled);
			}

			set
			{
				SetAttributeValue(cSourcesCompiled, value);
			}
		}

		/// <summary>
		/// Plain text list. The output and input ignore lists are independent attributes.
		/// </summary>
		[Category("Input Parameters")]
		public string TrackedOutputFilesToIgnore
		{
			get
			{
				return GetAttributeValue(cTrackedOutputFilesToIgnore);
			}

			set
			{
				SetAttributeValue(cTrackedOutputFilesToIgnore, value);
			}
		}

		[Category("Input Parameters")]
		public string TrackedInputFilesToIgnore
		{
			get
			{
				return GetAttributeValue(cTrackedInputFilesToIgnore);
			}

			set
			{
				SetAttributeValue(cTrackedInputFilesToIgnore, value);
			}
		}

		/// <summary>
		/// Free text with no choice list.
		/// </summary>
		[Category("Input Parameters")]
		public string ToolArchitecture
		{
			get
			{
				return GetAttributeValue(cToolArchitecture);
			}

			set
			{
				SetAttributeValue(cToolArchitecture, value);
			}
		}

		/// <summary>
		/// Folder picker, like TrackerSdkPath. Each path is stored as its own attribute.
		/// </summary>
		[Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TrackerFrameworkPath
		{
			get
			{
				return GetAttributeValue(cTrackerFrameworkPath);
			}

			set
			{
				SetAttributeValue(cTrackerFrameworkPath, value);
			}
		}

		[Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TrackerSdkPath
		{
			get
			{
				return GetAttributeValue(cTrackerSdkPath);
			}

			set
			{
				SetAttributeValue(cTrackerSdkPath, value);
			}
		}

		[Category("Input Parameters")]
		public string ExcludedInputPaths
		{
			get
			{
				return GetAttributeValue(cExcludedInputPaths);
			}

			set
			{
				SetAttributeValue(cExcludedInputPaths, value);
			}
		}

		/// <summary>
		/// Plain text with no folder picker, unlike ToolPath and the tracker paths.
		/// </summary>
		[Category("Input Parameters")]
		public string PathOverride
		{
			get
			{
				return GetAttributeValue(cPathOverride);
			}

			set
			{
				SetAttributeValue(cPathOverride, value);
			}
		}

		/// <summary>
		/// Stored as one string with its spaces included. Nothing here splits or quotes the
		/// options.
		/// </summary>
		[Category("Input Parameters")]
		public string AdditionalOptions
		{
			get
			{
				return GetAttributeValue(cAdditionalOptions);
			}

			set
			{
				SetAttributeValue(cAdditionalOptions, value);
			}
		}

		/// <summary>
		/// The codes go in as one string; MSBuild splits an array parameter on semicolons, so "1;2"
		/// gives two codes.
		/// </summary>
		[Category("Input Parameters")]
		public string AcceptableNonZeroExitCodes
		{
			get
			{
				return GetAttributeValue(cAcceptableNonZeroExitCodes);
			}

			set
			{
				SetAttributeValue(cAcceptableNonZeroExitCodes, value);
			}
		}

		/// <summary>
		/// Plain text; whatever the project holds passes through unchanged.
		/// </summary>
		[Category("Input Parameters")]
		public string ActiveToolSwitchesValues
		{
			get
			{
				return GetAttributeValue(cActiveToolSwitchesValues);
			}

			set
			{
				SetAttributeValue(cActiveToolSwitchesValues, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string YieldDuringToolExecution
		{
			get
			{
				return GetAttributeValue(cYieldDuringToolExecution);
			}

			set
			{
				SetAttributeValue(cYieldDuringToolExecution, value);
			}
		}

		/// <summary>
		/// UseCommandProcessor and EchoOff are separate yes/no attributes; this class sets neither
		/// from the other.
		/// </summary>
		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string UseCommandProcessor
		{
			get
			{
				return GetAttributeValue(cUseCommandProcessor);
			}

			set
			{
				SetAttributeValue(cUseCommandProcessor, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string EchoOff
		{
			get
			{
				return GetAttributeValue(cEchoOff);
			}

			set
			{
				SetAttributeValue(cEchoOff, value);
			}
		}

		/// <summary>
		/// ToolExe and ToolPath are separate attributes: a file picker here and a folder picker on
		/// ToolPath.
		/// </summary>
		[Category("Input Parameters"), Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string ToolExe
		{
			get
			{
				return GetAttributeValue(cToolExe);
			}

			set
			{
				SetAttributeValue(cToolExe, value);
			}
		}

		[Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string ToolPath
		{
			get
			{
				return GetAttributeValue(cToolPath);
			}

			set
			{
				SetAttributeValue(cToolPath, value);
			}
		}

		/// <summary>
		/// One string; MSBuild splits it on semicolons into entries of the form name=value, so
		/// "A=1;B=2" sets two variables.
		/// </summary>
		[Category("Input Parameters")]
		public string EnvironmentVariables
		{
			// Returns the single stored string. The split into name=value pairs is done by
			// MSBuild, not here.
			get
			{
				return GetAttributeValue(cEnvironmentVariables);
			}

			set
			{
				SetAttributeValue(cEnvironmentVariables, value);
			}
		}

		/// <summary>
		/// The timeout stays text. Nothing here checks that it is a number.
		/// </summary>
		[Category("Input Parameters")]
		public string Timeout
		{
			get
			{
				return GetAttributeValue(cTimeout);
			}

			set
			{
				SetAttributeValue(cTimeout, value);
			}
		}

		/// <summary>
		/// Free text with no list of importance levels, so any word is stored and MSBuild judges it
		/// when the task runs.
		/// </summary>
		[Category("Input Parameters")]
		public string StandardOutputImportance
		{
			get
			{
				return GetAttributeValue(cStandardOutputImportance);
			}

			set
			{
				SetAttributeValue(cStandardOutputImportance, value);
			}
		}

		[Category("Input Parameters")]
		public string StandardErrorImportance
		{
			get
			{
				return GetAttributeValue(cStandardErrorImportance);
			}

			set
			{
				SetAttributeValue(cStandardErrorImportance, value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string LogStandardErrorAsError
		{
			get
			{
				return GetAttributeValue(cLogStandardErrorAsError);
			}

			// As with every setter in the class, only this property's constant is passed, so this
			// code touches no other attribute on the node.
			set
			{
				SetAttributeValue(cLogStandardErrorAsError, value);
			}
		}
        #endregion

		/// <summary>
		/// Passes parent, node and comments through unchanged. The class adds no state, so there is
		/// nothing else to set up.
		/// </summary>
		public LinkElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
            : base(parent, node, comments)
        {
        }

        /// <summary>
        /// Builds the names of the values this step produces, each mapped to false. A new table is
        /// made on every call, so a caller may change it without affecting later calls.
        /// Hashtable.Add throws ArgumentException on a duplicate key, so each name may appear only
        /// once. Hashtable does not keep insertion order, so whoever walks the table must not rely
        /// on the order of the Add calls below.
        /// </summary>
        public override Hashtable GetOutputParameters()
        {
            // The table is an untyped Hashtable, so each value comes back as a boxed bool that a
            // caller must cast.
            Hashtable output = new Hashtable();
            // The keys are the same constants used for the attributes. A property that carries
            // Output should also be listed here, and the other way round; keep the two in step
            // when one is added or removed.
            output.Add(cObjectFiles, false);
            output.Add(cPreprocessOutput, false);
            output.Add(cSkippedExecution, false);
            output.Add(cSourcesCompiled, false);
            // Four of the five keys match properties marked Output above. The key set and the
            // Output properties therefore differ by exactly this one name.
            output.Add(cExitCode, false);
            // Every entry's value is false, and the table carries no other data per name, so the
            // keys are the whole result.
            return (output);
        }
    }
}
