/*
 * Exposes every parameter of the MSBuild C++ Link task as a string property so that a property
 * grid can edit the matching attribute on one task's XML node. Each getter passes its name
 * constant to GetAttributeValue. Each setter passes the constant and the new value to
 * SetAttributeValue. Both methods come from TaskElement, so the node given to the constructor is
 * the only state the class shares with its base. Attributes on each property pick its grid
 * category, its editor (a file, files or folder picker) or its yes/no converter. The Associate
 * attribute ties the class to RuntimeVersion.Framework45 and to the Link task name and type name.
 * GetOutputParameters builds a table of the reported parameter names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using BuildSidekick.Editors;
using Microsoft.Build.Framework;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.DefaultTaskEditors.Tasks45.Cpp
{
    /// <summary>
    /// Represents the Cpp LinkElement task in version 4.5 of the .NET Framework.
    /// </summary>
    [Associate(RuntimeVersion.Framework45, "Link", "Microsoft.Build.CPPTasks.Link")]
    public class LinkElement : TaskElement
    {

		#region Private Variables
		
        /// <summary>
        /// Each constant is the exact attribute name that the matching property reads and writes on
        /// the task's XML node. Changing a value changes which attribute gets edited, so each one
        /// must stay equal to the Link task's parameter name. The same constant also serves as the
        /// key in GetOutputParameters, which keeps the property and the reported name in step.
        /// </summary>
        private const string cOutputFile = "OutputFile";
        /// <summary>
        /// XML attribute names are case-sensitive, so each value here must match the task parameter
        /// exactly, letter case included. "showprogress" would name a different attribute from
        /// "ShowProgress".
        /// </summary>
        private const string cShowProgress = "ShowProgress";
        private const string cVersion = "Version";
        private const string cLinkIncremental = "LinkIncremental";
        private const string cSuppressStartupBanner = "SuppressStartupBanner";
        private const string cIgnoreImportLibrary = "IgnoreImportLibrary";
        private const string cRegisterOutput = "RegisterOutput";
        private const string cPerUserRedirection = "PerUserRedirection";
        private const string cAdditionalLibraryDirectories = "AdditionalLibraryDirectories";
        private const string cLinkLibraryDependencies = "LinkLibraryDependencies";
        private const string cUseLibraryDependencyInputs = "UseLibraryDependencyInputs";
        /// <summary>
        /// The names are declared in roughly the order of the properties below, but nothing depends
        /// on that order; each property refers to its constant by identifier.
        /// </summary>
        private const string cLinkStatus = "LinkStatus";
        private const string cPreventDllBinding = "PreventDllBinding";
        private const string cTreatLinkerWarningAsErrors = "TreatLinkerWarningAsErrors";
        private const string cForceFileOutput = "ForceFileOutput";
        private const string cCreateHotPatchableImage = "CreateHotPatchableImage";
        private const string cSpecifySectionAttributes = "SpecifySectionAttributes";
        /// <summary>
        /// The value keeps the task's own spelling, "MSDOSStubFileName", even though the property
        /// name reads oddly. Renaming the constant is harmless; changing its text is not.
        /// </summary>
        private const string cMSDOSStubFileName = "MSDOSStubFileName";
        private const string cTrackerLogDirectory = "TrackerLogDirectory";
        private const string cAdditionalDependencies = "AdditionalDependencies";
        private const string cIgnoreAllDefaultLibraries = "IgnoreAllDefaultLibraries";
        private const string cIgnoreSpecificDefaultLibraries = "IgnoreSpecificDefaultLibraries";
        private const string cModuleDefinitionFile = "ModuleDefinitionFile";
        private const string cAddModuleNamesToAssembly = "AddModuleNamesToAssembly";
        private const string cEmbedManagedResourceFile = "EmbedManagedResourceFile";
        private const string cForceSymbolReferences = "ForceSymbolReferences";
        private const string cDelayLoadDLLs = "DelayLoadDLLs";
        private const string cAssemblyLinkResource = "AssemblyLinkResource";
        private const string cGenerateManifest = "GenerateManifest";
        private const string cManifestFile = "ManifestFile";
        private const string cAdditionalManifestDependencies = "AdditionalManifestDependencies";
        private const string cAllowIsolation = "AllowIsolation";
        private const string cEnableUAC = "EnableUAC";
        /// <summary>
        /// Several names from here on are boolean switches in the grid, but the constant is only
        /// the attribute name; the yes/no behaviour comes from the property's TypeConverter.
        /// </summary>
        private const string cGenerateDebugInformation = "GenerateDebugInformation";
        private const string cProgramDatabaseFile = "ProgramDatabaseFile";
        private const string cStripPrivateSymbols = "StripPrivateSymbols";
        private const string cGenerateMapFile = "GenerateMapFile";
        private const string cMapExports = "MapExports";
        private const string cAssemblyDebug = "AssemblyDebug";
        private const string cSubSystem = "SubSystem";
        /// <summary>
        /// HeapReserveSize, StackReserveSize and the later commit sizes are all stored as text, so
        /// no constant or property here limits their range.
        /// </summary>
        private const string cHeapReserveSize = "HeapReserveSize";
        private const string cStackReserveSize = "StackReserveSize";
        private const string cLargeAddressAware = "LargeAddressAware";
        private const string cTerminalServerAware = "TerminalServerAware";
        private const string cSwapRunFromCD = "SwapRunFromCD";
        private const string cSwapRunFromNET = "SwapRunFromNET";
        private const string cDriver = "Driver";
        private const string cOptimizeReferences = "OptimizeReferences";
        private const string cEnableCOMDATFolding = "EnableCOMDATFolding";
        private const string cFunctionOrder = "FunctionOrder";
        private const string cProfileGuidedDatabase = "ProfileGuidedDatabase";
        private const string cLinkTimeCodeGeneration = "LinkTimeCodeGeneration";
        private const string cMidlCommandFile = "MidlCommandFile";
        private const string cIgnoreEmbeddedIDL = "IgnoreEmbeddedIDL";
        private const string cMergedIDLBaseFileName = "MergedIDLBaseFileName";
        private const string cTypeLibraryFile = "TypeLibraryFile";
        private const string cTypeLibraryResourceID = "TypeLibraryResourceID";
        private const string cEntryPointSymbol = "EntryPointSymbol";
        private const string cNoEntryPoint = "NoEntryPoint";
        private const string cSetChecksum = "SetChecksum";
        private const string cBaseAddress = "BaseAddress";
        private const string cRandomizedBaseAddress = "RandomizedBaseAddress";
        private const string cFixedBaseAddress = "FixedBaseAddress";
        private const string cDataExecutionPrevention = "DataExecutionPrevention";
        private const string cTurnOffAssemblyGeneration = "TurnOffAssemblyGeneration";
        private const string cSupportUnloadOfDelayLoadedDLL = "SupportUnloadOfDelayLoadedDLL";
        private const string cSupportNobindOfDelayLoadedDLL = "SupportNobindOfDelayLoadedDLL";
        private const string cImportLibrary = "ImportLibrary";
        private const string cMergeSections = "MergeSections";
        private const string cTargetMachine = "TargetMachine";
        private const string cProfile = "Profile";
        private const string cCLRThreadAttribute = "CLRThreadAttribute";
        private const string cCLRImageType = "CLRImageType";
        private const string cKeyFile = "KeyFile";
        private const string cKeyContainer = "KeyContainer";
        private const string cDelaySign = "DelaySign";
        private const string cCLRUnmanagedCodeCheck = "CLRUnmanagedCodeCheck";
        private const string cLinkErrorReporting = "LinkErrorReporting";
        /// <summary>
        /// SectionAlignment is a free-text setting like the size names; its property has no
        /// converter that would reject a value.
        /// </summary>
        private const string cSectionAlignment = "SectionAlignment";
        private const string cCLRSupportLastError = "CLRSupportLastError";
        private const string cImageHasSafeExceptionHandlers = "ImageHasSafeExceptionHandlers";
        private const string cLinkDLL = "LinkDLL";
        /// <summary>
        /// This is the only constant whose property carries [Required], so it is the one name the
        /// task cannot leave unset.
        /// </summary>
        private const string cSources = "Sources";
        private const string cBuildingInIDE = "BuildingInIDE";
        private const string cUACExecutionLevel = "UACExecutionLevel";
        private const string cUACUIAccess = "UACUIAccess";
        private const string cMapFileName = "MapFileName";
        private const string cMinimumRequiredVersion = "MinimumRequiredVersion";
        private const string cHeapCommitSize = "HeapCommitSize";
        private const string cStackCommitSize = "StackCommitSize";
        private const string cAttributeFileTracking = "AttributeFileTracking";
        /// <summary>
        /// cObjectFiles is used twice: by the ObjectFiles property and as a key in
        /// GetOutputParameters. Changing its value moves both together.
        /// </summary>
        private const string cObjectFiles = "ObjectFiles";
        private const string cPreprocessOutput = "PreprocessOutput";
        private const string cSkippedExecution = "SkippedExecution";
        /// <summary>
        /// The three TLog names belong to file properties; the two plural ones get a multi-file
        /// picker, and the command file gets a single-file picker.
        /// </summary>
        private const string cTLogReadFiles = "TLogReadFiles";
        private const string cTLogWriteFiles = "TLogWriteFiles";
        private const string cTLogCommandFile = "TLogCommandFile";
        private const string cTrackFileAccess = "TrackFileAccess";
        private const string cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";
        /// <summary>
        /// cSourcesCompiled, like cObjectFiles, keys both a property and an entry in the output
        /// table.
        /// </summary>
        private const string cSourcesCompiled = "SourcesCompiled";
        private const string cTrackedOutputFilesToIgnore = "TrackedOutputFilesToIgnore";
        private const string cTrackedInputFilesToIgnore = "TrackedInputFilesToIgnore";
        private const string cToolArchitecture = "ToolArchitecture";
        private const string cTrackerFrameworkPath = "TrackerFrameworkPath";
        private const string cTrackerSdkPath = "TrackerSdkPath";
        private const string cExcludedInputPaths = "ExcludedInputPaths";
        private const string cPathOverride = "PathOverride";
        /// <summary>
        /// AdditionalOptions and the names after it are generic tool-runner settings rather than
        /// linker switches, but they are handled exactly like the rest.
        /// </summary>
        private const string cAdditionalOptions = "AdditionalOptions";
        private const string cAcceptableNonZeroExitCodes = "AcceptableNonZeroExitCodes";
        private const string cActiveToolSwitchesValues = "ActiveToolSwitchesValues";
        /// <summary>
        /// Used only as a key in GetOutputParameters; no property is bound to this name.
        /// </summary>
        private const string cExitCode = "ExitCode";
        /// <summary>
        /// From here to the end of the list, each constant again backs one property of the same
        /// name. cExitCode, just above, is the only constant without one.
        /// </summary>
        private const string cYieldDuringToolExecution = "YieldDuringToolExecution";
        private const string cUseCommandProcessor = "UseCommandProcessor";
        private const string cEchoOff = "EchoOff";
        private const string cToolExe = "ToolExe";
        private const string cToolPath = "ToolPath";
        private const string cEnvironmentVariables = "EnvironmentVariables";
        private const string cTimeout = "Timeout";
        private const string cStandardOutputImportance = "StandardOutputImportance";
        private const string cStandardErrorImportance = "StandardErrorImportance";
        /// <summary>
        /// This is the last constant. A new Link parameter needs a constant here, a property below,
        /// and, if it is reported back, an entry in GetOutputParameters.
        /// </summary>
        private const string cLogStandardErrorAsError = "LogStandardErrorAsError";
		
		#endregion

		/// <summary>
		/// Every property here follows one pattern. The getter reads its attribute by name and the
		/// setter writes it back, with no checks and no conversion, so whatever text the user
		/// enters reaches the project file as typed. Category, Editor and TypeConverter only shape
		/// how the property grid offers the value.
		/// </summary>
		[Category("Input Parameters")]
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
        public string OutputFile
		{
			// Whatever GetAttributeValue gives back for an absent attribute is decided in the base
			// class; this getter adds no default of its own.
			get
			{
				return GetAttributeValue(cOutputFile);
			}
			// value goes through untouched, so a relative path, an empty string or a path with
			// spaces is stored exactly as the grid supplied it.
			set
			{
				SetAttributeValue(cOutputFile, value);
			}
		}
        /// <summary>
        /// Without an Editor or TypeConverter attribute, the grid shows a plain text box for this
        /// string.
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
        /// This reads the task's Version attribute on the node. It is unrelated to the Framework45
        /// version in the class's Associate attribute.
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
        /// Typed as string like every other setting, so the attribute text is stored as typed.
        /// BuildSidekickBooleanConverter only supplies the yes/no choice in the grid.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        public string LinkIncremental
		{
			// The converter only changes how the grid presents the choice; the getter still
			// returns the raw attribute text.
			get
			{
				return GetAttributeValue(cLinkIncremental);
			}
			set
			{
				// When the user picks an option through the boolean converter, the text the
				// converter produces is what gets stored here.
				SetAttributeValue(cLinkIncremental, value);
			}
		}
        /// <summary>
        /// Attribute order differs from the property above, but C# treats the attribute list the
        /// same in any order, so the grid behaves alike.
        /// </summary>
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        /// This takes a list of directories in one string. No folder picker is attached, so the
        /// user types the whole list, separators included.
        /// </summary>
        [Category("Input Parameters")]
        public string AdditionalLibraryDirectories
		{
			get
			{
				// The string is returned whole; this class does not split it into separate
				// directories.
				return GetAttributeValue(cAdditionalLibraryDirectories);
			}
			set
			{
				SetAttributeValue(cAdditionalLibraryDirectories, value);
			}
		}
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        /// ForceFileOutput gets no boolean converter, so any text the user types is accepted.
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
        /// CreateHotPatchableImage is also left as free text rather than a yes/no choice.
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
        /// FileSelectionEditor gives this property a single-file picker; the path it returns is
        /// stored as the attribute text.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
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
        /// FolderSelectionEditor offers a folder picker for this path, where the file paths use
        /// FileSelectionEditor.
        /// </summary>
        [Editor(typeof (FolderSelectionEditor), typeof (UITypeEditor))]
        [Category("Input Parameters")]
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
        /// AdditionalDependencies is one string with no list editor, so several libraries must be
        /// typed into it together.
        /// </summary>
        [Category("Input Parameters")]
        public string AdditionalDependencies
		{
			get
			{
				return GetAttributeValue(cAdditionalDependencies);
			}
			set
			{
				SetAttributeValue(cAdditionalDependencies, value);
			}
		}
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        /// Unlike IgnoreAllDefaultLibraries above, this one is free text, because it names
        /// libraries rather than switching a behaviour.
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
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
        [Category("Input Parameters")]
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
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
        [Category("Input Parameters")]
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
        /// DelayLoadDLLs is stored as a single typed string; this class does not interpret the DLL
        /// names in it.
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        /// The picker helps choose a path, but the setter still writes whatever text results, so a
        /// later manual edit in the grid is stored as typed.
        /// </summary>
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
        [Category("Input Parameters")]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [Category("Input Parameters")]
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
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
        /// StripPrivateSymbols has no editor, so it is a text box even though the value is a path.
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        /// SubSystem is free text; the grid offers no fixed list of subsystems, so a misspelled
        /// value is only caught when the task runs.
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
        /// The value is not parsed, so a hex text like "0x100000" and a decimal text are stored
        /// exactly as written.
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
        /// StackReserveSize follows the same rule as HeapReserveSize: it is text with no numeric
        /// check.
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        /// Driver is a plain text setting; no converter limits it to yes or no.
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        /// <summary>
        /// FunctionOrder has no file picker, even though it names a file, so the path must be
        /// typed.
        /// </summary>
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
        /// LinkTimeCodeGeneration is free text rather than a boolean, so the grid lets the user
        /// type any mode name.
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
        [Category("Input Parameters")]
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
        [Category("Input Parameters")]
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
        [Category("Input Parameters")]
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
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
        /// The ID is stored as text; the class does not check that it is a number.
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        /// BaseAddress is kept as text, so an address or a symbolic form is stored unchanged.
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
        /// RandomizedBaseAddress and FixedBaseAddress are separate attributes. Setting one does not
        /// change the other, and nothing here checks that they agree.
        /// </summary>
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        /// TargetMachine is free text with no list of machine types.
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        /// CLRThreadAttribute and CLRImageType are free text, while neighbouring CLR settings use
        /// the boolean converter.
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
        /// KeyFile uses a file picker, while KeyContainer below is plain text because it names a
        /// container rather than a file.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        /// LinkErrorReporting is stored as typed; the grid gives no fixed list of modes.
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
        /// CLRSupportLastError has no boolean converter, so it accepts any text.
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        /// [Required] is the MSBuild attribute that marks a task parameter which must be set.
        /// Sources is the only one marked so in this class.
        /// </summary>
        [Required]
        [Category("Input Parameters")]
        public string Sources
		{
			// [Required] is metadata only; this getter does not check whether the attribute is
			// present.
			get
			{
				return GetAttributeValue(cSources);
			}
			set
			{
				// The setter accepts an empty value too; nothing here enforces the Required rule
				// when the value is written.
				SetAttributeValue(cSources, value);
			}
		}
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        /// UACExecutionLevel is free text, while UACUIAccess below is a yes/no choice.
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        /// MapFileName is plain text, although FileSelectionEditor is used on other file names.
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
        /// MinimumRequiredVersion is stored as typed; no version format is checked here.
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
        /// HeapCommitSize, like HeapReserveSize, is text. The class does not compare a commit size
        /// with its reserve size.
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
        /// <summary>
        /// StackCommitSize is also left unchecked against StackReserveSize.
        /// </summary>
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
        /// [Output] marks a value the Link step reports back. Keep it listed in
        /// GetOutputParameters, which names the same four [Output] properties plus ExitCode.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        public string ObjectFiles
		{
			// Although the property is an output, it can still be read and written like any input,
			// through the same attribute.
			get
			{
				return GetAttributeValue(cObjectFiles);
			}
			set
			{
				// Writing an [Output] property stores an attribute like any other. This class
				// treats inputs and outputs the same way.
				SetAttributeValue(cObjectFiles, value);
			}
		}
        /// <summary>
        /// PreprocessOutput is grouped under "Input Parameters" in the grid even though it is
        /// marked [Output]; the category only affects where it is shown.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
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
        /// Both an output and a yes/no value, so it carries [Output] and the boolean converter
        /// together.
        /// </summary>
        [Output]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string SkippedExecution
		{
			// The getter returns the stored attribute text; the converter shapes the yes/no
			// display only.
			get
			{
				return GetAttributeValue(cSkippedExecution);
			}
			set
			{
				SetAttributeValue(cSkippedExecution, value);
			}
		}
        /// <summary>
        /// The name is plural, and it uses FilesSelectionEditor where the single-path properties
        /// use FileSelectionEditor.
        /// </summary>
        [Editor(typeof (FilesSelectionEditor), typeof (UITypeEditor))]
        [Category("Input Parameters")]
        public string TLogReadFiles
		{
			// The files picker fills one string; the attribute holds the whole selection as a
			// single value.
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
        /// Uses FilesSelectionEditor for the same reason as TLogReadFiles.
        /// </summary>
        [Editor(typeof (FilesSelectionEditor), typeof (UITypeEditor))]
        [Category("Input Parameters")]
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
        /// <summary>
        /// TLogCommandFile names a single file, so it uses the single-file picker, unlike the two
        /// TLog list properties above.
        /// </summary>
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
        [Category("Input Parameters")]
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
        /// <summary>
        /// TrackFileAccess and MinimalRebuildFromTracking are separate yes/no attributes, stored
        /// independently.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        /// Reported back like ObjectFiles, so it is also a key in GetOutputParameters.
        /// </summary>
        [Output]
        [Category("Input Parameters")]
        public string SourcesCompiled
		{
			// Read and written like any other attribute; being listed in GetOutputParameters does
			// not change how this property works.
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
        /// The two ignore lists are typed as one string each, with no picker attached.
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
        /// ToolArchitecture is free text; no list of architectures is offered.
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
        /// TrackerFrameworkPath and TrackerSdkPath use the folder picker, because each names a
        /// directory.
        /// </summary>
        [Editor(typeof (FolderSelectionEditor), typeof (UITypeEditor))]
        [Category("Input Parameters")]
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
        [Editor(typeof (FolderSelectionEditor), typeof (UITypeEditor))]
        [Category("Input Parameters")]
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
        /// <summary>
        /// ExcludedInputPaths is one string with no editor, so several paths must be typed
        /// together.
        /// </summary>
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
        /// PathOverride is stored as typed; the class does not join or check the paths in it.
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
        /// AdditionalOptions goes into the attribute verbatim, so any switches typed here reach the
        /// project file unchanged.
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
        /// AcceptableNonZeroExitCodes is text, so the codes are not parsed or checked as numbers
        /// here.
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
        /// ActiveToolSwitchesValues is free text like the other tool-runner settings.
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
        /// <summary>
        /// YieldDuringToolExecution, UseCommandProcessor and EchoOff each get the boolean
        /// converter, so the grid offers a choice for each.
        /// </summary>
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        [Category("Input Parameters")]
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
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
        /// ToolExe names a file and uses the file picker, while ToolPath below names a folder and
        /// uses the folder picker.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof (FileSelectionEditor), typeof (UITypeEditor))]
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
        /// <summary>
        /// The folder picker returns a directory path, which is then stored as attribute text like
        /// every other value.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof (FolderSelectionEditor), typeof (UITypeEditor))]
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
        /// EnvironmentVariables is held as one string; this class does not split it into name and
        /// value pairs.
        /// </summary>
        [Category("Input Parameters")]
        public string EnvironmentVariables
		{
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
        /// Timeout is stored as text; no conversion to a number and no range check happen in this
        /// class.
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
        /// StandardOutputImportance and StandardErrorImportance are free text; no list of
        /// importance levels is supplied.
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
        /// <summary>
        /// LogStandardErrorAsError is the last property and follows the same get and set pattern
        /// through its constant.
        /// </summary>
        [TypeConverter(typeof (BuildSidekickBooleanConverter))]
        [Category("Input Parameters")]
        public string LogStandardErrorAsError
		{
			// Like every getter above, this one only reads; it has no side effect on the node.
			get
			{
				return GetAttributeValue(cLogStandardErrorAsError);
			}
			// Like every setter above, this one writes value through with no check, so the value
			// is stored as given.
			set
			{
				SetAttributeValue(cLogStandardErrorAsError, value);
			}
		}

		#region Constructors

		/// <summary>
		/// Holds no state of its own. Every property goes through the attributes of node, so the
		/// XML holds the only copy of each setting.
		/// </summary>
		public LinkElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

		#endregion

		/// <summary>
		/// Lists the values the Link step reports back, keyed by attribute name. The table holds
		/// five keys: the four properties marked [Output] in this class, plus ExitCode, which has
		/// no property of its own and appears only here. Each key is paired with false, and the
		/// caller decides what that flag means. A new table is built on every call, so one caller
		/// can change the result without affecting another.
		/// </summary>
		public override System.Collections.Hashtable GetOutputParameters()
		{
			// A plain Hashtable compares keys by case, so a lookup must use the exact spelling of
			// the constants, for example "ObjectFiles" and not "objectfiles".
			Hashtable ret = new Hashtable();
			// Hashtable.Add throws ArgumentException on a duplicate key, so each name may appear
			// only once in this list.
			ret.Add(cObjectFiles, false);
			// PreprocessOutput carries [Output] as well, so it is listed here with the same false
			// flag.
			ret.Add(cPreprocessOutput, false);
			// Only the name SkippedExecution matters here; its boolean converter plays no part in
			// this table.
			ret.Add(cSkippedExecution, false);
			// SourcesCompiled is the fourth and last [Output] property, so it completes the
			// property-backed keys before ExitCode.
			ret.Add(cSourcesCompiled, false);
			// ExitCode is reported but never edited, because no property reads or writes
			// cExitCode.
			ret.Add(cExitCode, false);
			// ret is not stored in any field, so once it is returned the caller holds the only
			// reference to it.
			return ret;
		}
    }
}
