/*
 * Defines property-grid wrappers for six MSBuild 4.5 tasks: ResolveKeySource,
 * ResolveNativeReference, SGen, SignFile, Touch and UnregisterAssembly. Each class derives from
 * TaskElement and passes its parent element, XmlNode and comment list straight to the base
 * constructor. Each task parameter is a string property that passes a constant name to the
 * inherited GetAttributeValue or SetAttributeValue. System.ComponentModel attributes set grouping,
 * editors, converters and help text in a PropertyGrid, while Required and Output from
 * Microsoft.Build.Framework mark mandatory parameters and produced values. Five classes override
 * GetOutputParameters to list their Output properties in a Hashtable; SignFile has no outputs and
 * no override.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Xml;
using Microsoft.Build.Framework;
using System.ComponentModel.Design;
using System.Drawing.Design;
namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
    /// <summary>
    /// HelpAttribute carries an identifier string, and Associate links the class to
    /// RuntimeVersion.Framework45 under both the short task name and the fully qualified
    /// Microsoft.Build.Tasks name; every class in this file opens with this same pair.
    /// </summary>
    [BuildSidekick.ProjectDOM.HelpAttribute("449f06c2-e9aa-4236-ab1e-c45c25452b2e")]
    [BuildSidekick.ProjectDOM.Associate(BuildSidekick.ProjectDOM.RuntimeVersion.Framework45, new string[] { "ResolveKeySource", "Microsoft.Build.Tasks.ResolveKeySource" })]
	public class ResolveKeySourceElement: BuildSidekick.ProjectDOM.TaskElement
	{
		//Properties (Inputs)-------
		const string cAutoClosePasswordPromptShow = "AutoClosePasswordPromptShow";
		// Each constant is the name handed to GetAttributeValue and SetAttributeValue, so changing
		// its text changes which value the property reads and writes; output constants are also
		// the keys in GetOutputParameters, so both uses must stay in step.
		const string cAutoClosePasswordPromptTimeout = "AutoClosePasswordPromptTimeout";
		const string cCertificateFile = "CertificateFile";
		const string cCertificateThumbprint = "CertificateThumbprint";
		const string cKeyFile = "KeyFile";
		const string cResolvedKeyContainer = "ResolvedKeyContainer";
		const string cResolvedKeyFile = "ResolvedKeyFile";
		const string cResolvedThumbprint = "ResolvedThumbprint";
		const string cSuppressAutoClosePasswordPrompt = "SuppressAutoClosePasswordPrompt";
		const string cShowImportDialogDespitePreviousFailures = "ShowImportDialogDespitePreviousFailures";

		// The property keeps no field of its own; each get and set goes through the inherited
		// helpers, so the value lives wherever the base element stores it.
		[Category("Input Parameters")]
		public string AutoClosePasswordPromptShow
		{
			get { return GetAttributeValue(cAutoClosePasswordPromptShow); }
			set { SetAttributeValue(cAutoClosePasswordPromptShow, value); }
		}

		[Category("Input Parameters")]
		public string AutoClosePasswordPromptTimeout
		{
			get { return GetAttributeValue(cAutoClosePasswordPromptTimeout); }
			set { SetAttributeValue(cAutoClosePasswordPromptTimeout, value); }
		}

		// The Editor attribute makes a PropertyGrid open FileSelectionEditor for this value;
		// whatever the editor returns still arrives as a plain string through the setter.
		[Category("Input Parameters")]
		[Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor))]
		public string CertificateFile
		{
			get { return GetAttributeValue(cCertificateFile); }
			set { SetAttributeValue(cCertificateFile, value); }
		}

		[Category("Input Parameters")]
		public string CertificateThumbprint
		{
			get { return GetAttributeValue(cCertificateThumbprint); }
			set { SetAttributeValue(cCertificateThumbprint, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor))]
		public string KeyFile
		{
			get { return GetAttributeValue(cKeyFile); }
			set { SetAttributeValue(cKeyFile, value); }
		}

		// Output marks a value the task produces, yet the property stays settable like an input;
		// each Output property here also appears as a key in GetOutputParameters, so adding or
		// removing one means editing that table too.
		[Category("Input Parameters")]
		[Output]
		public string ResolvedKeyContainer
		{
			get { return GetAttributeValue(cResolvedKeyContainer); }
			set { SetAttributeValue(cResolvedKeyContainer, value); }
		}

		[Category("Input Parameters")]
		[Output]
		public string ResolvedKeyFile
		{
			get { return GetAttributeValue(cResolvedKeyFile); }
			set { SetAttributeValue(cResolvedKeyFile, value); }
		}

		[Category("Input Parameters")]
		[Output]
		public string ResolvedThumbprint
		{
			get { return GetAttributeValue(cResolvedThumbprint); }
			set { SetAttributeValue(cResolvedThumbprint, value); }
		}

		// Kept as a string rather than bool, so the stored text is whatever the setter receives;
		// in a PropertyGrid, turning displayed choices into that text is left to
		// BuildSidekickBooleanConverter.
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string SuppressAutoClosePasswordPrompt
		{
			get { return GetAttributeValue(cSuppressAutoClosePasswordPrompt); }
			set { SetAttributeValue(cSuppressAutoClosePasswordPrompt, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string ShowImportDialogDespitePreviousFailures
		{
			get { return GetAttributeValue(cShowImportDialogDespitePreviousFailures); }
			set { SetAttributeValue(cShowImportDialogDespitePreviousFailures, value); }
		}

        // Adds no state beyond the base, so the properties above depend only on what the base
        // builds from these three arguments.
        public ResolveKeySourceElement(BuildSidekick.ProjectDOM.BaseElement parent, XmlNode node, List<XmlComment> comments)
            :base(parent, node, comments) { }

		// Builds a table keyed by the three Output constants; each value here is true, while every
		// other override in this file stores false for all of its keys.
		public override System.Collections.Hashtable GetOutputParameters()
		{
			// A new table on every call, so a caller that changes the result does not change what
			// later calls return.
			Hashtable ht = new Hashtable();
			
			// Hashtable.Add throws ArgumentException on a repeated key, so each output name may be
			// added only once.
			ht.Add(cResolvedKeyContainer, true);
			ht.Add(cResolvedKeyFile, true);
			ht.Add(cResolvedThumbprint, true);

			return ht;
		}
    }

	/// <summary>
	/// Wraps ResolveNativeReference: two Required inputs and seven Output properties, all strings.
	/// </summary>
	[BuildSidekick.ProjectDOM.HelpAttribute("56acd101-de77-4eec-92c6-f5c6d2187579")]
    [BuildSidekick.ProjectDOM.Associate(BuildSidekick.ProjectDOM.RuntimeVersion.Framework45, new string[] { "ResolveNativeReference", "Microsoft.Build.Tasks.ResolveNativeReference" })]
	public class ResolveNativeReferenceElement: BuildSidekick.ProjectDOM.TaskElement
	{
		//Properties (Inputs)-------
		const string cAdditionalSearchPaths = "AdditionalSearchPaths";
		//Properties (Receivers)-------
		const string cContainedComComponents = "ContainedComComponents";
		const string cContainedLooseEtcFiles = "ContainedLooseEtcFiles";
		const string cContainedLooseTlbFiles = "ContainedLooseTlbFiles";
		const string cContainedNetAssemblies = "ContainedNetAssemblies";
		const string cContainedTypeLibraries = "ContainedTypeLibraries";
		const string cContainingReferenceFiles = "ContainingReferenceFiles";
		// cNativeReferences backs a Required input rather than an output, so GetOutputParameters
		// leaves it out even though it sits among the receiver constants.
		const string cNativeReferences = "NativeReferences";
		const string cContainedPrerequisiteAssemblies = "ContainedPrerequisiteAssemblies";

		// Required and FolderSelectionEditor together: the grid offers a folder picker, and the
		// Required mark flags the value as mandatory for the task.
		[Category("Input Parameters")]
		[Required]
		[Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor))]
		public string AdditionalSearchPaths
		{
			get { return GetAttributeValue(cAdditionalSearchPaths); }
			set { SetAttributeValue(cAdditionalSearchPaths, value); }
		}

		// First of seven Output properties; each one follows the same get/set pattern and each is
		// matched by a key in GetOutputParameters.
		[Category("Input Parameters")]
		[Output]
		public string ContainedComComponents
		{
			get { return GetAttributeValue(cContainedComComponents); }
			set { SetAttributeValue(cContainedComComponents, value); }
		}


		[Category("Input Parameters")]
		[Output]
		public string ContainedLooseEtcFiles
		{
			get { return GetAttributeValue(cContainedLooseEtcFiles); }
			set { SetAttributeValue(cContainedLooseEtcFiles, value); }
		}


		[Category("Input Parameters")]
		[Output]
		public string ContainedLooseTlbFiles
		{
			get { return GetAttributeValue(cContainedLooseTlbFiles); }
			set { SetAttributeValue(cContainedLooseTlbFiles, value); }
		}


		[Category("Input Parameters")]
		[Output]
		public string ContainedNetAssemblies
		{
			get { return GetAttributeValue(cContainedNetAssemblies); }
			set { SetAttributeValue(cContainedNetAssemblies, value); }
		}


		[Category("Input Parameters")]
		[Output]
		public string ContainedTypeLibraries
		{
			get { return GetAttributeValue(cContainedTypeLibraries); }
			set { SetAttributeValue(cContainedTypeLibraries, value); }
		}


		[Category("Input Parameters")]
		[Output]
		public string ContainingReferenceFiles
		{
			get { return GetAttributeValue(cContainingReferenceFiles); }
			set { SetAttributeValue(cContainingReferenceFiles, value); }
		}


		// NativeReferences has no editor attribute, so the grid edits it as free text.
		[Category("Input Parameters")]
		[Required]
		public string NativeReferences
		{
			get { return GetAttributeValue(cNativeReferences); }
			set { SetAttributeValue(cNativeReferences, value); }
		}


		[Category("Input Parameters")]
		[Output]
		public string ContainedPrerequisiteAssemblies
		{
			get { return GetAttributeValue(cContainedPrerequisiteAssemblies); }
			set { SetAttributeValue(cContainedPrerequisiteAssemblies, value); }
		}

        public ResolveNativeReferenceElement(BuildSidekick.ProjectDOM.BaseElement parent, XmlNode node, List<XmlComment> comments)
            :base(parent, node, comments) { }

		// Adds seven keys, one per Output property, each mapped to false, so the table's Count is
		// 7; the two Required inputs are not included.
		public override System.Collections.Hashtable GetOutputParameters()
		{
			Hashtable ht = new Hashtable();
			
			ht.Add(cContainedComComponents, false);
			ht.Add(cContainedLooseEtcFiles, false);
			ht.Add(cContainedLooseTlbFiles, false);
			ht.Add(cContainedNetAssemblies, false);
			ht.Add(cContainedTypeLibraries, false);
			ht.Add(cContainingReferenceFiles, false);
			ht.Add(cContainedPrerequisiteAssemblies, false);

			return ht;
		}
    }

	/// <summary>
	/// Wraps SGen; 25 constants back 25 properties, of which only ExitCode and
	/// SerializationAssembly carry Output.
	/// </summary>
	[BuildSidekick.ProjectDOM.HelpAttribute("22c5ade4-4159-4667-b891-0c1aa06f4df5")]
    [BuildSidekick.ProjectDOM.Associate(BuildSidekick.ProjectDOM.RuntimeVersion.Framework45,
		new string[] { "SGen", "Microsoft.Build.Tasks.SGen" })]
	public class SGenElement: BuildSidekick.ProjectDOM.TaskElement
	{
		// The constants and properties are not in the same order; this has no effect because each
		// value is looked up by name, not by position.
		const string cBuildAssemblyName = "BuildAssemblyName";
		const string cBuildAssemblyPath = "BuildAssemblyPath";
		const string cDelaySign = "DelaySign";
		const string cExitCode = "ExitCode";
		const string cKeyContainer = "KeyContainer";
		const string cKeyFile = "KeyFile";
		const string cReferences = "References";
		const string cSerializationAssembly = "SerializationAssembly";
		const string cSerializationAssemblyName = "SerializationAssemblyName";
		const string cShouldGenerateSerializer = "ShouldGenerateSerializer";
		const string cTimeout = "Timeout";
		const string cToolPath = "ToolPath";
		const string cUseProxyTypes = "UseProxyTypes";
		// The four constants ending in Attribute work like the rest; the name in use is the string
		// value, such as "ToolExe", without the suffix.
		const string cToolExeAttribute = "ToolExe";
		const string cStandardOutputImportanceAttribute = "StandardOutputImportance";
		const string cStandardErrorImportanceAttribute = "StandardErrorImportance";
		const string cLogStandardErrorAsErrorAttribute = "LogStandardErrorAsError";
		const string cUseKeepAttribute = "UseKeep";
		const string cSdkToolsPath = "SdkToolsPath";
		const string cPlatform = "Platform";
		const string cTypes = "Types";
		const string cYieldDuringToolExecution = "YieldDuringToolExecution";
		const string cUseCommandProcessor = "UseCommandProcessor";
		const string cEchoOff = "EchoOff";
		const string cEnvironmentVariables = "EnvironmentVariables";

		// SdkToolsPath uses the folder picker, so the grid offers a directory rather than a file.
		[Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string SdkToolsPath
		{
			get { return GetAttributeValue(cSdkToolsPath); }
			set { SetAttributeValue(cSdkToolsPath, value); }
		}

		[Category("Input Parameters")]
		public string Platform
		{
			get { return GetAttributeValue(cPlatform); }
			set { SetAttributeValue(cPlatform, value); }
		}

		[Category("Input Parameters")]
		public string Types
		{
			get { return GetAttributeValue(cTypes); }
			set { SetAttributeValue(cTypes, value); }
		}

		// YieldDuringToolExecution, UseCommandProcessor and EchoOff below all use the same
		// string-plus-converter pattern as the other flags.
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string YieldDuringToolExecution
		{
			get { return GetAttributeValue(cYieldDuringToolExecution); }
			set { SetAttributeValue(cYieldDuringToolExecution, value); }
		}

		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string UseCommandProcessor
		{
			get { return GetAttributeValue(cUseCommandProcessor); }
			set { SetAttributeValue(cUseCommandProcessor, value); }
		}

		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string EchoOff
		{
			get { return GetAttributeValue(cEchoOff); }
			set { SetAttributeValue(cEchoOff, value); }
		}

		[Category("Input Parameters")]
		public string EnvironmentVariables
		{
			get { return GetAttributeValue(cEnvironmentVariables); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}

		// BuildAssemblyName, BuildAssemblyPath and ShouldGenerateSerializer are the three Required
		// properties of this class; nothing here checks that they are set.
		[Required]
		[Category("Input Parameters")]
		public string BuildAssemblyName
		{
			get { return GetAttributeValue(cBuildAssemblyName); }
			set { SetAttributeValue(cBuildAssemblyName, value); }
		}

		[Required]
		[Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string BuildAssemblyPath
		{
			get { return GetAttributeValue(cBuildAssemblyPath); }
			set { SetAttributeValue(cBuildAssemblyPath, value); }
		}

		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string DelaySign
		{
			get { return GetAttributeValue(cDelaySign); }
			set { SetAttributeValue(cDelaySign, value); }
		}

		// ExitCode is one of the two outputs listed by GetOutputParameters.
		[Category("Input Parameters")]
		[Output]
		public string ExitCode
		{
			get { return GetAttributeValue(cExitCode); }
			set { SetAttributeValue(cExitCode, value); }
		}

		[Category("Input Parameters")]
		public string KeyContainer
		{
			get { return GetAttributeValue(cKeyContainer); }
			set { SetAttributeValue(cKeyContainer, value); }
		}

		[Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string KeyFile
		{
			get { return GetAttributeValue(cKeyFile); }
			set { SetAttributeValue(cKeyFile, value); }
		}

		[Category("Input Parameters")]
		public string References
		{
			get { return GetAttributeValue(cReferences); }
			set { SetAttributeValue(cReferences, value); }
		}

		// SerializationAssembly is an output, while SerializationAssemblyName below is an input,
		// so only the first appears in the output table.
		[Category("Input Parameters")]
		[Output]
		public string SerializationAssembly
		{
			get { return GetAttributeValue(cSerializationAssembly); }
			set { SetAttributeValue(cSerializationAssembly, value); }
		}

		[Category("Input Parameters")]
		public string SerializationAssemblyName
		{
			get { return GetAttributeValue(cSerializationAssemblyName); }
			set { SetAttributeValue(cSerializationAssemblyName, value); }
		}

		// Combines Required with the boolean converter, so the mandatory flag is still stored as
		// text.
		[Required]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string ShouldGenerateSerializer
		{
			get { return GetAttributeValue(cShouldGenerateSerializer); }
			set { SetAttributeValue(cShouldGenerateSerializer, value); }
		}

		[Category("Input Parameters")]
		public string Timeout
		{
			get { return GetAttributeValue(cTimeout); }
			set { SetAttributeValue(cTimeout, value); }
		}

		// ToolPath pairs with a folder picker, and ToolExe further down pairs with a file picker.
		[Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FolderSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string ToolPath
		{
			get { return GetAttributeValue(cToolPath); }
			set { SetAttributeValue(cToolPath, value); }
		}

		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		[Category("Input Parameters")]
		public string UseProxyTypes
		{
			get { return GetAttributeValue(cUseProxyTypes); }
			set { SetAttributeValue(cUseProxyTypes, value); }
		}

		[Editor(typeof(BuildSidekick.DefaultTaskEditors.Editors.FileSelectionEditor), typeof(UITypeEditor))]
		[Category("Input Parameters")]
		public string ToolExe
		{
			get { return GetAttributeValue(cToolExeAttribute); }
			set { SetAttributeValue(cToolExeAttribute, value); }
		}

		// StandardOutputImportance and StandardErrorImportance have no converter or editor and are
		// stored exactly as typed.
		[Category("Input Parameters")]
		public string StandardOutputImportance
		{
			get { return GetAttributeValue(cStandardOutputImportanceAttribute); }
			set { SetAttributeValue(cStandardOutputImportanceAttribute, value); }
		}

		[Category("Input Parameters")]
		public string StandardErrorImportance
		{
			get { return GetAttributeValue(cStandardErrorImportanceAttribute); }
			set { SetAttributeValue(cStandardErrorImportanceAttribute, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string LogStandardErrorAsError
		{
			get { return GetAttributeValue(cLogStandardErrorAsErrorAttribute); }
			set { SetAttributeValue(cLogStandardErrorAsErrorAttribute, value); }
		}

		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string UseKeep
		{
			get { return GetAttributeValue(cUseKeepAttribute); }
			set { SetAttributeValue(cUseKeepAttribute, value); }
		}



        public SGenElement(BuildSidekick.ProjectDOM.BaseElement parent, XmlNode node, List<XmlComment> comments)
            :base(parent, node, comments) { }

		// Two keys, ExitCode and SerializationAssembly, both false; the table's Count is 2,
		// matching the two Output properties.
		public override System.Collections.Hashtable GetOutputParameters()
		{
			Hashtable ht = new Hashtable();

			ht.Add(cExitCode, false);
			ht.Add(cSerializationAssembly, false);

			return ht;
		}
	}

	/// <summary>
	/// Wraps SignFile; it has no Output property and so does not override GetOutputParameters,
	/// leaving the base version in place.
	/// </summary>
	[BuildSidekick.ProjectDOM.HelpAttribute("edef1819-ddeb-4e09-95de-fc7063ba9388")]
    [BuildSidekick.ProjectDOM.Associate(BuildSidekick.ProjectDOM.RuntimeVersion.Framework45, new string[] { "SignFile", "Microsoft.Build.Tasks.SignFile" })]
	public class SignFileElement: BuildSidekick.ProjectDOM.TaskElement
	{
		//Properties (Inputs)-------
		const string cCertificateThumbprint = "CertificateThumbprint";
		const string cSigningTarget = "SigningTarget";
		const string cTimestampUrl = "TimestampUrl";

        // The constructor comes before the properties here, unlike in the classes above; member
        // order has no effect.
        public SignFileElement(BuildSidekick.ProjectDOM.BaseElement parent, XmlNode node, List<XmlComment> comments)
            :base(parent, node, comments) { }

		[Category("Input Parameters")]
		[Required]
		public string CertificateThumbprint
		{
			get { return GetAttributeValue(cCertificateThumbprint); }
			set { SetAttributeValue(cCertificateThumbprint, value); }
		}

		// Uses FilesSelectionEditor from BuildSidekick.Editors, a different type from the
		// FileSelectionEditor in this assembly's Editors namespace used by the earlier classes.
		[Category("Input Parameters")]
		[Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
		[Required]
		public string SigningTarget
		{
			get { return GetAttributeValue(cSigningTarget); }
			set { SetAttributeValue(cSigningTarget, value); }
		}

		// TimestampUrl is free text; nothing here checks it as a URL.
		[Category("Input Parameters")]
		public string TimestampUrl
		{
			get { return GetAttributeValue(cTimestampUrl); }
			set { SetAttributeValue(cTimestampUrl, value); }
		}

	}

	/// <summary>
	/// Wraps Touch; this class alone adds Description attributes, whose text a PropertyGrid shows
	/// in its help pane.
	/// </summary>
	[BuildSidekick.ProjectDOM.HelpAttribute("8a978645-1393-4904-ae69-42afabd8c109")]
    [BuildSidekick.ProjectDOM.Associate(BuildSidekick.ProjectDOM.RuntimeVersion.Framework45, new string[] { "Touch", "Microsoft.Build.Tasks.Touch" })]
	public class TouchElement: BuildSidekick.ProjectDOM.TaskElement
	{
		//Properties (Inputs)-------
		const string cAlwaysCreate = "AlwaysCreate";
		const string cFiles = "Files";
		const string cForceTouch = "ForceTouch";
		const string cTouchedFiles = "TouchedFiles";
		const string cTime = "Time";

        public TouchElement(BuildSidekick.ProjectDOM.BaseElement parent, XmlNode node, List<XmlComment> comments)
            :base(parent, node, comments) { }

		// The Description says what the task does with this flag; the property itself only stores
		// the string.
		[Description("If set to True, the task will create empty file for any file that does not exist")]
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string AlwaysCreate
		{
			get { return GetAttributeValue(cAlwaysCreate); }
			set { SetAttributeValue(cAlwaysCreate, value); }
		}

		[Category("Input Parameters")]
		[Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
		[Description("Set of files to touch")]
		public string Files
		{
			get { return GetAttributeValue(cFiles); }
			set { SetAttributeValue(cFiles, value); }
		}

		[Description("If set to True, forces touch even on read-only files")]
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string ForceTouch
		{
			get { return GetAttributeValue(cForceTouch); }
			set { SetAttributeValue(cForceTouch, value); }
		}

		// Time is stored as typed; no converter or parsing is attached, so any format check
		// happens outside this class.
		[Description("Time to set on touched files (only if different from current time is required)")]
		[Category("Input Parameters")]
		public string Time
		{
			get { return GetAttributeValue(cTime); }
			set { SetAttributeValue(cTime, value); }
		}

		// TouchedFiles is the only Output here and the only key in GetOutputParameters.
		[Description("Set of files successfully touched by the task")]
		[Category("Input Parameters")]
		[Output]
		public string TouchedFiles
		{
			get { return GetAttributeValue(cTouchedFiles); }
			set { SetAttributeValue(cTouchedFiles, value); }
		}

		// Returns a one-entry table mapping TouchedFiles to false, so its Count is 1.
		public override System.Collections.Hashtable GetOutputParameters()
		{
			Hashtable ht = new Hashtable();

			ht.Add(cTouchedFiles, false);

			return ht;
		}
	}


	/// <summary>
	/// Wraps UnregisterAssembly: two optional inputs and one output.
	/// </summary>
	[BuildSidekick.ProjectDOM.HelpAttribute("04f549dd-3591-4dda-9c3a-cf6ede9df2c3")]
    [BuildSidekick.ProjectDOM.Associate(BuildSidekick.ProjectDOM.RuntimeVersion.Framework45, new string[] { "UnregisterAssembly", "Microsoft.Build.Tasks.UnregisterAssembly" })]
	public class UnregisterAssemblyElement: BuildSidekick.ProjectDOM.TaskElement
	{
		//Properties (Inputs)-------
		const string cAssemblies = "Assemblies";
		const string cAssemblyListFile = "AssemblyListFile";
		const string cTypeLibFiles = "TypeLibFiles";

        public UnregisterAssemblyElement(BuildSidekick.ProjectDOM.BaseElement parent, XmlNode node, List<XmlComment> comments)
            :base(parent, node, comments) { }

		// Assemblies gets the multi-file picker, while AssemblyListFile below has no editor and is
		// entered as text.
		[Category("Input Parameters")]
		[Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
		public string Assemblies
		{
			get { return GetAttributeValue(cAssemblies); }
			set { SetAttributeValue(cAssemblies, value); }
		}

		[Category("Input Parameters")]
		public string AssemblyListFile
		{
			get { return GetAttributeValue(cAssemblyListFile); }
			set { SetAttributeValue(cAssemblyListFile, value); }
		}

		// TypeLibFiles carries Output and is the single key returned by GetOutputParameters.
		[Category("Input Parameters")]
		[Output]
		public string TypeLibFiles
		{
			get { return GetAttributeValue(cTypeLibFiles); }
			set { SetAttributeValue(cTypeLibFiles, value); }
		}

		// Returns a one-entry table mapping TypeLibFiles to false; Assemblies and AssemblyListFile
		// are inputs and are not listed.
		public override System.Collections.Hashtable GetOutputParameters()
		{
			Hashtable ht = new Hashtable();

			ht.Add(cTypeLibFiles, false);

			return ht;
		}
	}
}
