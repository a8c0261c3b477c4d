/*
 * Presents the parameters of a Vbc task element in a project's XML as string properties for a
 * property grid. Every property reads and writes the XML attribute whose name is held in its
 * matching constant, through the base class's GetAttributeValue and SetAttributeValue, so the
 * class keeps no state of its own and each edit goes straight to the element. The Category,
 * TypeConverter and Editor attributes only decide how the grid groups, shows and edits each value.
 * DebugType, ErrorReport and Platform are the only getters that supply a display value when the
 * attribute is null or empty. GetOutputParameters reports the two parameters that are also marked
 * as outputs.
 */
using System.Xml;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Build.Framework;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks35
{
	/// <summary>
	/// Associate ties this class to RuntimeVersion.Framework35 and to the task names "Vbc" and
	/// "Microsoft.Build.Tasks.Vbc"; Help carries an identifier that is passed on unchanged.
	/// </summary>
	[Help("595278b1-2782-4577-b1ba-b4b5ab5625a3")]
	[Associate(RuntimeVersion.Framework35, "Vbc", "Microsoft.Build.Tasks.Vbc")]
	public class Vbc35Element
		: TaskElement
	{
		#region VERY IMPORTANT:   The constant property names MUST match those in the task DLL (Microsoft.Build.Tasks.v3.5.dll)


		/// <summary>
		/// Each constant is the exact attribute name a property hands to the base accessors, and
		/// GetOutputParameters uses two of them as keys. Changing a value, even its letter case,
		/// makes the property read and write a different attribute.
		/// </summary>
		const string cAdditionalLibPaths = "AdditionalLibPaths";
		const string cAddModules = "AddModules";
		const string cBaseAddress = "BaseAddress";
		const string cCodePage = "CodePage";
		const string cDebugType = "DebugType";
		const string cDefineConstants = "DefineConstants";
		const string cDelaySign = "DelaySign";
		const string cDisabledWarnings = "DisabledWarnings";
		const string cDocumentationFile = "DocumentationFile";
		const string cEmitDebugInformation = "EmitDebugInformation";
		const string cErrorReport = "ErrorReport";
		const string cExitCode = "ExitCode";
		const string cFileAlignment = "FileAlignment";
		const string cGenerateDocumentation = "GenerateDocumentation";
		const string cImports = "Imports";
		const string cKeyContainer = "KeyContainer";
		const string cKeyFile = "KeyFile";
		const string cLinkResources = "LinkResources";
		const string cMainEntryPoint = "MainEntryPoint";
		const string cNoLogo = "NoLogo";
		const string cNoConfig = "NoConfig";
		const string cNoStandardLib = "NoStandardLib";
		const string cNoWarnings = "NoWarnings";
		const string cOptimize = "Optimize";
		const string cOptionCompare = "OptionCompare";
		const string cOptionExplicit = "OptionExplicit";
		const string cOptionStrict = "OptionStrict";
		const string cOutputAssembly = "OutputAssembly";
		const string cPlatform = "Platform";
		const string cReferences = "References";
		const string cRemoveIntegerChecks = "RemoveIntegerChecks";
		const string cResources = "Resources";
		const string cResponseFiles = "ResponseFiles";
		const string cRootNamespace = "RootNamespace";
		const string cSdkPath = "SdkPath";
		const string cSources = "Sources";
		const string cTargetCompactFramework = "TargetCompactFramework";
		const string cTargetType = "TargetType";
		const string cTimeout = "Timeout";
		const string cToolPath = "ToolPath";
		const string cTreatWarningsAsErrors = "TreatWarningsAsErrors";
		const string cUseHostCompilerIfAvailable = "UseHostCompilerIfAvailable";
		const string cUtf8Output = "Utf8Output";
		const string cVerbosity = "Verbosity";
		const string cWarningsAsErrors = "WarningsAsErrors";
		const string cWarningsNotAsErrors = "WarningsNotAsErrors";
		const string cWin32Icon = "Win32Icon";
		const string cWin32Resources = "Win32Resources";
		/// <summary>
		/// These three constants back the properties declared first in the class. Lookups go by
		/// name, so where a constant or property sits in the file has no effect.
		/// </summary>
		const string cModuleAssemblyName = "ModuleAssemblyName";
		const string cNoVBRuntimeReference = "NoVBRuntimeReference";
		const string cOptionInfer = "OptionInfer";




		#endregion


		/// <summary>
		/// A plain pass-through with no editor or converter, so the grid shows it as free text.
		/// </summary>
		[Category("Input Parameters")]
		public string ModuleAssemblyName
		{
			get { return GetAttributeValue(cModuleAssemblyName); }
			set { SetAttributeValue(cModuleAssemblyName, value); }
		}

		/// <summary>
		/// The Boolean converter only affects how the grid shows and offers the value. The property
		/// still passes the string through unchanged, and the same holds for every other property
		/// carrying this converter.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string NoVBRuntimeReference
		{
			get { return GetAttributeValue(cNoVBRuntimeReference); }
			set { SetAttributeValue(cNoVBRuntimeReference, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string OptionInfer
		{
			get { return GetAttributeValue(cOptionInfer); }
			set { SetAttributeValue(cOptionInfer, value); }
		}


		/// <summary>
		/// FolderSelectionEditor is also used by SdkPath and ToolPath. Whatever the editor returns
		/// is stored as one string.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string AdditionalLibPaths
		{
			get { return GetAttributeValue(cAdditionalLibPaths); }
			set { SetAttributeValue(cAdditionalLibPaths, value); }
		}

		[Category("Input Parameters")]
		public string AddModules
		{
			get { return GetAttributeValue(cAddModules); }
			set { SetAttributeValue(cAddModules, value); }
		}

		[Category("Input Parameters")]
		public string BaseAddress
		{
			get { return GetAttributeValue(cBaseAddress); }
			set { SetAttributeValue(cBaseAddress, value); }
		}

		[Category("Input Parameters")]
		public string CodePage
		{
			get { return GetAttributeValue(cCodePage); }
			set { SetAttributeValue(cCodePage, value); }
		}

		/// <summary>
		/// The converter here governs the grid's choices, but the getter below still supplies a
		/// value when nothing is stored.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickDebugTypeConverter))]
		public string DebugType
		{
			get
			{
				// A missing attribute and an empty one are handled alike, because
				// string.IsNullOrEmpty tests for both.
				string s = GetAttributeValue(cDebugType);
				if (string.IsNullOrEmpty(s))
				{
					// The type is written with its full namespace because, inside this class, the
					// bare name DebugType means this property and not the enum. For example, when
					// no attribute is stored the grid shows "full", but the XML stays unchanged
					// until the setter runs.
					return BuildSidekick.DefaultTaskEditors.DebugType.full.ToString();
				}
				return s;
			}
			// The setter does not apply the default, so a value read back as "full" is not written
			// unless the user sets it.
			set { SetAttributeValue(cDebugType, value); }
		}

		[Category("Input Parameters")]
		public string DefineConstants
		{
			get { return GetAttributeValue(cDefineConstants); }
			set { SetAttributeValue(cDefineConstants, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string DelaySign
		{
			get { return GetAttributeValue(cDelaySign); }
			set { SetAttributeValue(cDelaySign, value); }
		}

		[Category("Input Parameters")]
		public string DisabledWarnings
		{
			get { return GetAttributeValue(cDisabledWarnings); }
			set { SetAttributeValue(cDisabledWarnings, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string DocumentationFile
		{
			get { return GetAttributeValue(cDocumentationFile); }
			set { SetAttributeValue(cDocumentationFile, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string EmitDebugInformation
		{
			get { return GetAttributeValue(cEmitDebugInformation); }
			set { SetAttributeValue(cEmitDebugInformation, value); }
		}

		/// <summary>
		/// Unlike DebugType and Platform, this property has no converter, so the grid offers no
		/// list of choices even though the getter supplies a default.
		/// </summary>
		[Category("Input Parameters")]
		public string ErrorReport
		{
			get
			{
				string s = GetAttributeValue(cErrorReport);
				if (string.IsNullOrEmpty(s))
				{
					// With no attribute or an empty one, the grid shows the name of
					// ErrorReportType.none. The document is left without the attribute.
					return ErrorReportType.none.ToString();
				}
				return s;
			}
			set { SetAttributeValue(cErrorReport, value); }
		}

		/// <summary>
		/// Output comes from Microsoft.Build.Framework. This parameter is also one of the two keys
		/// returned by GetOutputParameters, so the two places should change together.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		public string ExitCode
		{
			get { return GetAttributeValue(cExitCode); }
			set { SetAttributeValue(cExitCode, value); }
		}

		[Category("Input Parameters")]
		public string FileAlignment
		{
			get { return GetAttributeValue(cFileAlignment); }
			set { SetAttributeValue(cFileAlignment, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string GenerateDocumentation
		{
			get { return GetAttributeValue(cGenerateDocumentation); }
			set { SetAttributeValue(cGenerateDocumentation, value); }
		}

		[Category("Input Parameters")]
		public string Imports
		{
			get { return GetAttributeValue(cImports); }
			set { SetAttributeValue(cImports, value); }
		}

		[Category("Input Parameters")]
		public string KeyContainer
		{
			get { return GetAttributeValue(cKeyContainer); }
			set { SetAttributeValue(cKeyContainer, value); }
		}

		/// <summary>
		/// KeyFile takes a single file through FileSelectionEditor, the same editor used by
		/// DocumentationFile and ResponseFiles.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string KeyFile
		{
			get { return GetAttributeValue(cKeyFile); }
			set { SetAttributeValue(cKeyFile, value); }
		}

		/// <summary>
		/// FilesSelectionEditor is a different editor type from the one on KeyFile and is also used
		/// by Sources.
		/// </summary>
		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string LinkResources
		{
			get { return GetAttributeValue(cLinkResources); }
			set { SetAttributeValue(cLinkResources, value); }
		}

		[Category("Input Parameters")]
		public string MainEntryPoint
		{
			get { return GetAttributeValue(cMainEntryPoint); }
			set { SetAttributeValue(cMainEntryPoint, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string NoConfig
		{
			get { return GetAttributeValue(cNoConfig); }
			set { SetAttributeValue(cNoConfig, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string NoLogo
		{
			get { return GetAttributeValue(cNoLogo); }
			set { SetAttributeValue(cNoLogo, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string NoStandardLib
		{
			get { return GetAttributeValue(cNoStandardLib); }
			set { SetAttributeValue(cNoStandardLib, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string NoWarnings
		{
			get { return GetAttributeValue(cNoWarnings); }
			set { SetAttributeValue(cNoWarnings, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string Optimize
		{
			get { return GetAttributeValue(cOptimize); }
			set { SetAttributeValue(cOptimize, value); }
		}

		/// <summary>
		/// OptionCompare has no converter, unlike OptionExplicit and OptionStrict around it, so its
		/// value is typed in as free text.
		/// </summary>
		[Category("Input Parameters")]
		public string OptionCompare
		{
			get { return GetAttributeValue(cOptionCompare); }
			set { SetAttributeValue(cOptionCompare, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string OptionExplicit
		{
			get { return GetAttributeValue(cOptionExplicit); }
			set { SetAttributeValue(cOptionExplicit, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string OptionStrict
		{
			get { return GetAttributeValue(cOptionStrict); }
			set { SetAttributeValue(cOptionStrict, value); }
		}

		/// <summary>
		/// The second parameter marked as an output. It matches the cOutputAssembly key in
		/// GetOutputParameters.
		/// </summary>
		[Output]
		[Category("Input Parameters")]
		public string OutputAssembly
		{
			get { return GetAttributeValue(cOutputAssembly); }
			set { SetAttributeValue(cOutputAssembly, value); }
		}

		/// <summary>
		/// The platform converter governs the grid's choices, and the getter below supplies the
		/// value shown when nothing is stored.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickPlatformTypeConverter))]
		public string Platform
		{
			get
			{
				string s = GetAttributeValue(cPlatform);
				// Null and empty are treated alike, so an attribute written as "" also shows the
				// default.
				if (string.IsNullOrEmpty(s))
				{
					// With nothing stored, the getter returns the name of PlatformType.AnyCPU. The
					// XML itself is not changed by reading.
					return PlatformType.AnyCPU.ToString();
				}
				return s;
			}
			set { SetAttributeValue(cPlatform, value); }
		}

		[Category("Input Parameters")]
		public string References
		{
			get { return GetAttributeValue(cReferences); }
			set { SetAttributeValue(cReferences, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string RemoveIntegerChecks
		{
			get { return GetAttributeValue(cRemoveIntegerChecks); }
			set { SetAttributeValue(cRemoveIntegerChecks, value); }
		}

		[Category("Input Parameters")]
		public string Resources
		{
			get { return GetAttributeValue(cResources); }
			set { SetAttributeValue(cResources, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string ResponseFiles
		{
			get { return GetAttributeValue(cResponseFiles); }
			set { SetAttributeValue(cResponseFiles, value); }
		}

		[Category("Input Parameters")]
		public string RootNamespace
		{
			get { return GetAttributeValue(cRootNamespace); }
			set { SetAttributeValue(cRootNamespace, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string SdkPath
		{
			get { return GetAttributeValue(cSdkPath); }
			set { SetAttributeValue(cSdkPath, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string Sources
		{
			get { return GetAttributeValue(cSources); }
			set { SetAttributeValue(cSources, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string TargetCompactFramework
		{
			get { return GetAttributeValue(cTargetCompactFramework); }
			set { SetAttributeValue(cTargetCompactFramework, value); }
		}

		/// <summary>
		/// TargetType and Verbosity are free-text strings here. Nothing in this class checks their
		/// values.
		/// </summary>
		[Category("Input Parameters")]
		public string TargetType
		{
			get { return GetAttributeValue(cTargetType); }
			set { SetAttributeValue(cTargetType, value); }
		}

		/// <summary>
		/// Timeout is kept as a string like every other property, so a non-numeric value is stored
		/// as typed.
		/// </summary>
		[Category("Input Parameters")]
		public string Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string TreatWarningsAsErrors
		{
			get { return GetAttributeValue(cTreatWarningsAsErrors); }
			set { SetAttributeValue(cTreatWarningsAsErrors, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string UseHostCompilerIfAvailable
		{
			get { return GetAttributeValue(cUseHostCompilerIfAvailable); }
			set { SetAttributeValue(cUseHostCompilerIfAvailable, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string Utf8Output
		{
			get { return GetAttributeValue(cUtf8Output); }
			set { SetAttributeValue(cUtf8Output, value); }
		}

		[Category("Input Parameters")]
		public string Verbosity
		{
			get { return GetAttributeValue(cVerbosity); }
			set { SetAttributeValue(cVerbosity, value); }
		}

		[Category("Input Parameters")]
		public string WarningsAsErrors
		{
			get { return GetAttributeValue(cWarningsAsErrors); }
			set { SetAttributeValue(cWarningsAsErrors, value); }
		}

		[Category("Input Parameters")]
		public string WarningsNotAsErrors
		{
			get { return GetAttributeValue(cWarningsNotAsErrors); }
			set { SetAttributeValue(cWarningsNotAsErrors, value); }
		}

		[Category("Input Parameters")]
		public string Win32Icon
		{
			get { return GetAttributeValue(cWin32Icon); }
			set { SetAttributeValue(cWin32Icon, value); }
		}

		/// <summary>
		/// The last property is a plain pass-through like most of the others. Properties with
		/// defaults are only DebugType, ErrorReport and Platform.
		/// </summary>
		[Category("Input Parameters")]
		public string Win32Resources
		{
			get { return GetAttributeValue(cWin32Resources); }
			set { SetAttributeValue(cWin32Resources, value); }
		}


		/// <summary>
		/// All three arguments go straight to TaskElement. This class adds no setup of its own, so
		/// the element's attribute access depends wholly on what the base builds from node.
		/// </summary>
		public Vbc35Element(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}


		/// <summary>
		/// Builds a new Hashtable on every call, so a caller can change the returned table without
		/// affecting later calls.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{

			// Hashtable.Add throws when a key is already present, so the keys added below must
			// stay distinct.
			Hashtable output = new Hashtable();

			// Each output parameter name is added with the value false. The keys are the same
			// constants the properties use, which keeps them in step with the attribute names.
			output.Add(cExitCode, false);
			output.Add(cOutputAssembly, false);

			// The table always holds exactly two entries, ExitCode and OutputAssembly, matching
			// the two properties marked [Output].
			return output;

		}

	}

}
