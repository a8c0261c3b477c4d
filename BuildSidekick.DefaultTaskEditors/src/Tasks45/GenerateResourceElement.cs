/*
 * Presents the attributes of a GenerateResource task element as string properties for a property
 * grid. Every get and set goes through the base TaskElement's GetAttributeValue and
 * SetAttributeValue, so the XML node held by the base is the only state. Most properties are
 * editable inputs with a category, a picker or a boolean converter. FilesWritten, TLogReadFiles,
 * TLogWriteFiles and Sources_Output have getters only and are marked [Output]. GetOutputParameters
 * returns four output names, and no getter here substitutes a default for an empty attribute.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using BuildSidekick;
using BuildSidekick.ProjectDOM;
using BuildSidekick.DefaultTaskEditors;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	/// <summary>
	/// The Associate list holds the short and the namespace-qualified task names for the 4.5
	/// runtime.
	/// </summary>
	[Associate(RuntimeVersion.Framework45, new string[]
	{
		"GenerateResource",
		"Microsoft.Build.Tasks.GenerateResource"
	}), Help("c0aff32f-f2cc-46f6-9c3e-a5c9f8f912b1")]
	public class GenerateResourceElement : TaskElement
	{
		private const string cFilesWrittenAttribute = "FilesWritten";

		private const string cOutputResourcesAttribute = "OutputResources";

		private const string cNeverLockTypeAssembliesAttribute = "NeverLockTypeAssemblies";

		private const string cReferencesAttribute = "References";

		private const string cPublicClassAttribute = "PublicClass";

		private const string cSourcesAttribute = "Sources";

		private const string cStateFileAttribute = "StateFile";

		private const string cStronglyTypedClassNameAttribute = "StronglyTypedClassName";

		private const string cStronglyTypedFilenameAttribute = "StronglyTypedFilename";

		private const string cStronglyTypedLanguageAttribute = "StronglyTypedLanguage";

		private const string cStronglyTypedNamespaceAttribute = "StronglyTypedNamespace";

		private const string cUseSourcePathAttribute = "UseSourcePath";

		private const string cAdditionalInputsAttribute = "AdditionalInputs";

		private const string cStronglyTypedManifestPrefixAttribute = "StronglyTypedManifestPrefix";

		private const string cSdkToolsPath = "SdkToolsPath";

		private const string cExecuteAsTool = "ExecuteAsTool";

		private const string cEnvironmentVariables = "EnvironmentVariables";

		private const string cExcludedInputPaths = "ExcludedInputPaths";

		private const string cMinimalRebuildFromTracking = "MinimalRebuildFromTracking";

		private const string cTrackFileAccess = "TrackFileAccess";

		private const string cTrackerLogDirectory = "TrackerLogDirectory";

		private const string cToolArchitecture = "ToolArchitecture";

		private const string cTrackerFrameworkPath = "TrackerFrameworkPath";

		private const string cTrackerSdkPath = "TrackerSdkPath";

		private const string cExtractResWFiles = "ExtractResWFiles";

		private const string cTLogReadFiles = "TLogReadFiles";

		private const string cTLogWriteFiles = "TLogWriteFiles";

		private const string cOutputDirectory = "OutputDirectory";

		// Folder picker, as for the three Tracker path properties. StateFile uses the single-file
		// picker and Sources uses the multi-file picker.
		[Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string SdkToolsPath
		{
			get
			{
				return base.GetAttributeValue("SdkToolsPath");
			}
			set
			{
				base.SetAttributeValue("SdkToolsPath", value);
			}
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter)), Category("Input Parameters")]
		public string ExecuteAsTool
		{
			get
			{
				return base.GetAttributeValue("ExecuteAsTool");
			}
			set
			{
				base.SetAttributeValue("ExecuteAsTool", value);
			}
		}

		// Stored as one raw string; the accessors neither split it into variables nor validate it.
		[Category("Input Parameters")]
		public string EnvironmentVariables
		{
			get
			{
				return base.GetAttributeValue("EnvironmentVariables");
			}
			set
			{
				base.SetAttributeValue("EnvironmentVariables", value);
			}
		}

		[Category("Input Parameters")]
		public string ExcludedInputPaths
		{
			get
			{
				return base.GetAttributeValue("ExcludedInputPaths");
			}
			set
			{
				base.SetAttributeValue("ExcludedInputPaths", value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string MinimalRebuildFromTracking
		{
			get
			{
				return base.GetAttributeValue("MinimalRebuildFromTracking");
			}
			set
			{
				base.SetAttributeValue("MinimalRebuildFromTracking", value);
			}
		}

		[TypeConverter(typeof(BuildSidekickBooleanConverter)), Category("Input Parameters")]
		public string TrackFileAccess
		{
			get
			{
				return base.GetAttributeValue("TrackFileAccess");
			}
			set
			{
				base.SetAttributeValue("TrackFileAccess", value);
			}
		}

		[Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TrackerLogDirectory
		{
			get
			{
				return base.GetAttributeValue("TrackerLogDirectory");
			}
			set
			{
				base.SetAttributeValue("TrackerLogDirectory", value);
			}
		}

		// Plain text with no converter, so any value typed is written unchanged.
		[Category("Input Parameters")]
		public string ToolArchitecture
		{
			get
			{
				return base.GetAttributeValue("ToolArchitecture");
			}
			set
			{
				base.SetAttributeValue("ToolArchitecture", value);
			}
		}

		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor)), Category("Input Parameters")]
		public string TrackerFrameworkPath
		{
			get
			{
				return base.GetAttributeValue("TrackerFrameworkPath");
			}
			set
			{
				base.SetAttributeValue("TrackerFrameworkPath", value);
			}
		}

		[Category("Input Parameters"), Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TrackerSdkPath
		{
			get
			{
				return base.GetAttributeValue("TrackerSdkPath");
			}
			set
			{
				base.SetAttributeValue("TrackerSdkPath", value);
			}
		}

		[Category("Input Parameters")]
		public string AdditionalInputs
		{
			get
			{
				return base.GetAttributeValue("AdditionalInputs");
			}
			set
			{
				base.SetAttributeValue("AdditionalInputs", value);
			}
		}

		[Category("Input Parameters")]
		public string StronglyTypedManifestPrefix
		{
			get
			{
				return base.GetAttributeValue("StronglyTypedManifestPrefix");
			}
			set
			{
				base.SetAttributeValue("StronglyTypedManifestPrefix", value);
			}
		}

		// Has no setter and carries ReadOnly(true), so the grid shows the value but cannot change
		// it, and this class offers no way to write the attribute.
		[Category("Input Parameters"), Output, ReadOnly(true)]
		public string FilesWritten
		{
			get
			{
				return base.GetAttributeValue("FilesWritten");
			}
		}

		// Unlike FilesWritten, this output keeps a setter, so it is edited as an input and is also
		// listed by GetOutputParameters.
		[Output, Category("Input Parameters")]
		public string OutputResources
		{
			get
			{
				return base.GetAttributeValue("OutputResources");
			}
			set
			{
				base.SetAttributeValue("OutputResources", value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string NeverLockTypeAssemblies
		{
			get
			{
				return base.GetAttributeValue("NeverLockTypeAssemblies");
			}
			set
			{
				base.SetAttributeValue("NeverLockTypeAssemblies", value);
			}
		}

		[Category("Input Parameters")]
		public string References
		{
			get
			{
				return base.GetAttributeValue("References");
			}
			set
			{
				base.SetAttributeValue("References", value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string PublicClass
		{
			get
			{
				return base.GetAttributeValue("PublicClass");
			}
			set
			{
				base.SetAttributeValue("PublicClass", value);
			}
		}

		// Marked with the build framework's Required attribute, but the setter does not enforce
		// it; an empty value is written as given.
		[Required, Category("Input Parameters"), Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string Sources
		{
			get
			{
				return base.GetAttributeValue("Sources");
			}
			set
			{
				base.SetAttributeValue("Sources", value);
			}
		}

		// A second, get-only view of the same Sources attribute, shown under the name Sources. It
		// has no Category, so it falls into the grid's default group. Editing Sources above
		// changes what this returns. It is not among the names GetOutputParameters returns.
		[Output, DisplayName("Sources")]
		public string Sources_Output
		{
			get
			{
				return base.GetAttributeValue("Sources");
			}
		}

		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor)), Category("Input Parameters")]
		public string StateFile
		{
			get
			{
				return base.GetAttributeValue("StateFile");
			}
			set
			{
				base.SetAttributeValue("StateFile", value);
			}
		}

		[Category("Input Parameters")]
		public string StronglyTypedClassName
		{
			get
			{
				return base.GetAttributeValue("StronglyTypedClassName");
			}
			set
			{
				base.SetAttributeValue("StronglyTypedClassName", value);
			}
		}

		[Category("Input Parameters")]
		public string StronglyTypedFilename
		{
			get
			{
				return base.GetAttributeValue("StronglyTypedFilename");
			}
			set
			{
				base.SetAttributeValue("StronglyTypedFilename", value);
			}
		}

		[Category("Input Parameters")]
		public string StronglyTypedLanguage
		{
			get
			{
				return base.GetAttributeValue("StronglyTypedLanguage");
			}
			set
			{
				base.SetAttributeValue("StronglyTypedLanguage", value);
			}
		}

		[Category("Input Parameters")]
		public string StronglyTypedNamespace
		{
			get
			{
				return base.GetAttributeValue("StronglyTypedNamespace");
			}
			set
			{
				base.SetAttributeValue("StronglyTypedNamespace", value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string UseSourcePath
		{
			get
			{
				return base.GetAttributeValue("UseSourcePath");
			}
			set
			{
				base.SetAttributeValue("UseSourcePath", value);
			}
		}

		[Category("Input Parameters"), TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string ExtractResWFiles
		{
			get
			{
				return base.GetAttributeValue("ExtractResWFiles");
			}
			set
			{
				base.SetAttributeValue("ExtractResWFiles", value);
			}
		}

		// Edited as plain text, unlike the folder-picked path properties above.
		[Category("Input Parameters")]
		public string OutputDirectory
		{
			get
			{
				return base.GetAttributeValue("OutputDirectory");
			}
			set
			{
				base.SetAttributeValue("OutputDirectory", value);
			}
		}

		// Get-only like TLogWriteFiles, so the grid shows it as read-only. The display name
		// repeats the property name.
		[DisplayName("TLogReadFiles"), Output]
		public string TLogReadFiles
		{
			get
			{
				return base.GetAttributeValue("TLogReadFiles");
			}
		}

		[Output, DisplayName("TLogWriteFiles")]
		public string TLogWriteFiles
		{
			get
			{
				return base.GetAttributeValue("TLogWriteFiles");
			}
		}

		// Holds no state of its own; all three arguments go to the base, which owns the XML node
		// the accessors use.
		public GenerateResourceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

		public override Hashtable GetOutputParameters()
		{
			// A fresh table is built on each call, so callers may change it freely. Its four keys
			// are FilesWritten, OutputResources and the two TLog names, each with the value false.
			// Three of them are read-only in the grid, and Sources_Output is not listed although
			// it is marked [Output].
			Hashtable hashtable = new Hashtable();
			hashtable.Add("FilesWritten", false);
			hashtable.Add("OutputResources", false);
			hashtable.Add("TLogReadFiles", false);
			hashtable.Add("TLogWriteFiles", false);
			return hashtable;
		}
	}
}
