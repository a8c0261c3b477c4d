/*
 * Presents the attributes of a ResolveComReference task element as string properties for a
 * property grid. Each property sends a private attribute-name constant to the base element's
 * GetAttributeValue or SetAttributeValue. Attributes on each property steer the grid, with a
 * yes/no converter for flags and file or folder pickers for paths. GetOutputParameters returns a
 * new table whose keys are three of those constants. Unlike the ResolveAssemblyReference editor,
 * every property here has a setter, including those marked Output.
 */
using System.Collections.Generic;
using System.Drawing.Design;
using BuildSidekick.ProjectDOM;
using System.ComponentModel;
using Microsoft.Build.Framework;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	/// <summary>
	/// Binds this editor to the ResolveComReference task under the 4.5 runtime. The element
	/// name and the full type name must match the task exactly.
	/// </summary>
	[Associate(RuntimeVersion.Framework45, "ResolveComReference", "Microsoft.Build.Tasks.ResolveComReference")]
	[Help("c9bf5fcf-6453-40ea-b50f-a212adc3e9b5")]
	public class ResolveComReferenceElement : TaskElement
	{
		#region Attributes

		/// <summary>
		/// These are the exact attribute names on the task's XML element. Changing a value makes
		/// the matching property read or write a different attribute.
		/// </summary>
		private const string cDelaySign = "DelaySign";
		/// <summary>
		/// KeyFile and KeyContainer are separate attributes. Setting one through the grid leaves
		/// the other unchanged.
		/// </summary>
		private const string cKeyFile = "KeyFile";
		private const string cKeyContainer = "KeyContainer";
		private const string cNoClassMembers = "NoClassMembers";
		private const string cResolvedAssemblyReferences = "ResolvedAssemblyReferences";
		private const string cResolvedFiles = "ResolvedFiles";
		private const string cResolvedModules = "ResolvedModules";
		private const string cStateFile = "StateFile";
		private const string cTypeLibFiles = "TypeLibFiles";
		private const string cTypeLibNames = "TypeLibNames";
		private const string cWrapperOutputDirectory = "WrapperOutputDirectory";
		/// <summary>
		/// Kept as one free-form string, so whatever list syntax the script uses is stored
		/// unchanged.
		/// </summary>
		private const string cEnvironmentVariables = "EnvironmentVariables";
		private const string cIncludeVersionInInteropName = "IncludeVersionInInteropName";
		private const string cTargetProcessorArchitecture = "TargetProcessorArchitecture";
		private const string cExecuteAsTool = "ExecuteAsTool";
		private const string cSdkToolsPath = "SdkToolsPath";
		private const string cTargetFrameworkVersion = "TargetFrameworkVersion";

		//---------------------------------------
		[Category("Input Parameters")]
		public string EnvironmentVariables
		{
			// EnvironmentVariables has no editor or converter, so the grid gives it a single text
			// box.
			get { return GetAttributeValue(cEnvironmentVariables); }
			set { SetAttributeValue(cEnvironmentVariables, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string IncludeVersionInInteropName
		{
			get { return GetAttributeValue(cIncludeVersionInInteropName); }
			set { SetAttributeValue(cIncludeVersionInInteropName, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		public string TargetProcessorArchitecture
		{
			// TargetProcessorArchitecture is plain text, with no list of allowed values in this
			// class.
			get { return GetAttributeValue(cTargetProcessorArchitecture); }
			set { SetAttributeValue(cTargetProcessorArchitecture, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string ExecuteAsTool
		{
			get { return GetAttributeValue(cExecuteAsTool); }
			set { SetAttributeValue(cExecuteAsTool, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string SdkToolsPath
		{
			// SdkToolsPath uses the folder picker, which is found through the using directive for
			// BuildSidekick.DefaultTaskEditors.Editors. The boolean converter elsewhere is written
			// with its full namespace instead.
			get { return GetAttributeValue(cSdkToolsPath); }
			set { SetAttributeValue(cSdkToolsPath, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		public string TargetFrameworkVersion
		{
			get { return GetAttributeValue(cTargetFrameworkVersion); }
			set { SetAttributeValue(cTargetFrameworkVersion, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string DelaySign
		{
			// The yes/no picker only changes how the value is entered. The attribute itself is
			// still stored as text.
			get { return GetAttributeValue(cDelaySign); }
			set { SetAttributeValue(cDelaySign, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string KeyFile
		{
			// KeyFile uses the single-file picker, the same editor that StateFile uses.
			get { return GetAttributeValue(cKeyFile); }
			set { SetAttributeValue(cKeyFile, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		public string KeyContainer
		{
			get { return GetAttributeValue(cKeyContainer); }
			set { SetAttributeValue(cKeyContainer, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string NoClassMembers
		{
			get { return GetAttributeValue(cNoClassMembers); }
			set { SetAttributeValue(cNoClassMembers, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Output]
		public string ResolvedAssemblyReferences
		{
			// This output keeps a setter and has no ReadOnly attribute, so the grid lets the user
			// edit it. ResolvedFiles and ResolvedModules work the same way.
			get { return GetAttributeValue(cResolvedAssemblyReferences); }
			set { SetAttributeValue(cResolvedAssemblyReferences, value); }
		}

		//---------------------------------------
		[Output]
		[Category("Input Parameters")]
		public string ResolvedFiles
		{
			get { return GetAttributeValue(cResolvedFiles); }
			set { SetAttributeValue(cResolvedFiles, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Output]
		public string ResolvedModules
		{
			get { return GetAttributeValue(cResolvedModules); }
			set { SetAttributeValue(cResolvedModules, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string StateFile
		{
			get { return GetAttributeValue(cStateFile); }
			set { SetAttributeValue(cStateFile, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		public string TypeLibFiles
		{
			// TypeLibFiles is not marked Output here and is not among the keys that
			// GetOutputParameters adds.
			get { return GetAttributeValue(cTypeLibFiles); }
			set { SetAttributeValue(cTypeLibFiles, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		public string TypeLibNames
		{
			get { return GetAttributeValue(cTypeLibNames); }
			set { SetAttributeValue(cTypeLibNames, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string WrapperOutputDirectory
		{
			get { return GetAttributeValue(cWrapperOutputDirectory); }
			set { SetAttributeValue(cWrapperOutputDirectory, value); }
		}

		#endregion Attributes

		/// <summary>
		/// The base element keeps the XML node and its leading comments, and all properties read
		/// and write through that node.
		/// </summary>
		public ResolveComReferenceElement(BaseElement parent, System.Xml.XmlNode node, System.Collections.Generic.List<System.Xml.XmlComment> comments)
		  : base(parent, node, comments) { }

		/// <summary>
		/// ResolvedAssemblyReferences, ResolvedModules and ResolvedFiles are reported as outputs,
		/// each mapped to false. Adding a name twice would make Hashtable.Add throw.
		/// </summary>
		public override System.Collections.Hashtable GetOutputParameters()
		{
			// A fresh table is made on every call, so the caller owns the result.
			System.Collections.Hashtable lParameters = new System.Collections.Hashtable();

			// Hashtable does not keep insertion order, so the order of these three adds does not
			// matter to anyone reading the keys.
			lParameters.Add(cResolvedAssemblyReferences, false);
			lParameters.Add(cResolvedModules, false);
			lParameters.Add(cResolvedFiles, false);

			return lParameters;
		}

	}
}
