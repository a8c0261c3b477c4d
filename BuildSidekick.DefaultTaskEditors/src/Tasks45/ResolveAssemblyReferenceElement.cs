/*
 * Presents the attributes of a ResolveAssemblyReference task element as string properties for a
 * property grid. Each property passes a private name constant to the base element's
 * GetAttributeValue or SetAttributeValue, so the constant decides which XML attribute is shown or
 * changed. Attributes on each property steer the grid: Category groups them, the boolean converter
 * adds a yes/no choice, Editor attaches a file or folder picker, and ReadOnly or a missing setter
 * blocks editing of results. GetOutputParameters builds a fresh table naming the result
 * attributes, using the same constants as the matching getters.
 */
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using BuildSidekick.DefaultTaskEditors.Editors;

namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	/// <summary>
	/// Binds this editor to the ResolveAssemblyReference task under the 4.5 runtime. The
	/// second argument is the element name matched in the script, and the third is the task's full
	/// type name.
	/// </summary>
	[Associate(RuntimeVersion.Framework45, "ResolveAssemblyReference", "Microsoft.Build.Tasks.ResolveAssemblyReference")]
	[Help("4d56d848-b29b-4dff-86a2-0a96c9e4a170")]
	public class ResolveAssemblyReferenceElement : TaskElement
	{
		#region Attributes

		/// <summary>
		/// Each constant is the exact attribute name read and written on the task's XML element.
		/// Renaming a constant's value changes which attribute the property edits, and existing
		/// scripts would then show it as empty.
		/// </summary>
		private const string cAllowedAssemblyExtensions = "AllowedAssemblyExtensions";
		private const string cAppConfigFile = "AppConfigFile";
		private const string cAssemblies = "Assemblies";
		private const string cAssemblyFiles = "AssemblyFiles";
		private const string cAutoUnify = "AutoUnify";
		private const string cCandidateAssemblyFiles = "CandidateAssemblyFiles";
		private const string cCopyLocalFiles = "CopyLocalFiles";
		private const string cFilesWritten = "FilesWritten";
		private const string cFindDependencies = "FindDependencies";
		private const string cFindRelatedFiles = "FindRelatedFiles";
		private const string cFindSatellites = "FindSatellites";
		private const string cFindSerializationAssemblies = "FindSerializationAssemblies";
		private const string cInstalledAssemblyTables = "InstalledAssemblyTables";
		private const string cInstalledAssemblySubsetTables = "InstalledAssemblySubsetTables";
		private const string cRelatedFiles = "RelatedFiles";
		private const string cResolvedDependencyFiles = "ResolvedDependencyFiles";
		private const string cResolvedFiles = "ResolvedFiles";
		private const string cSatelliteFiles = "SatelliteFiles";
		private const string cScatterFiles = "ScatterFiles";
		private const string cSearchPaths = "SearchPaths";
		private const string cSerializationAssemblyFiles = "SerializationAssemblyFiles";
		private const string cSilent = "Silent";
		private const string cStateFile = "StateFile";
		private const string cSuggestedRedirects = "SuggestedRedirects";
		private const string cTargetFrameworkDirectories = "TargetFrameworkDirectories";
		private const string cTargetProcessorArchitecture = "TargetProcessorArchitecture";
		private const string cIgnoreDefaultInstalledAssemblyTables = "IgnoreDefaultInstalledAssemblyTables";
		private const string cIgnoreDefaultInstalledAssemblySubsetTables = "IgnoreDefaultInstalledAssemblySubsetTables";
		private const string cTargetFrameworkVersion = "TargetFrameworkVersion";
		private const string cAllowedRelatedFileExtensions = "AllowedRelatedFileExtensions";
		private const string cUnresolveFrameworkAssembliesFromHigherFrameworks = "UnresolveFrameworkAssembliesFromHigherFrameworks";
		private const string cWarnOrErrorOnTargetArchitectureMismatch = "WarnOrErrorOnTargetArchitectureMismatch";
		private const string cIgnoreTargetFrameworkAttributeVersionMismatch = "IgnoreTargetFrameworkAttributeVersionMismatch";
		private const string cResolvedSDKReferences = "ResolvedSDKReferences";
		private const string cIgnoreVersionForFrameworkReferences = "IgnoreVersionForFrameworkReferences";
		private const string cSupportsBindingRedirectGeneration = "SupportsBindingRedirectGeneration";
		private const string cLatestTargetFrameworkDirectories = "LatestTargetFrameworkDirectories";
		private const string cFullFrameworkAssemblyTables = "FullFrameworkAssemblyTables";
		private const string cTargetedRuntimeVersion = "TargetedRuntimeVersion";
		private const string cCopyLocalDependenciesWhenParentReferenceInGac = "CopyLocalDependenciesWhenParentReferenceInGac";
		private const string cTargetFrameworkMoniker = "TargetFrameworkMoniker";
		private const string cTargetFrameworkMonikerDisplayName = "TargetFrameworkMonikerDisplayName";
		private const string cProfileName = "ProfileName";
		private const string cFullFrameworkFolders = "FullFrameworkFolders";
		private const string cTargetFrameworkSubsets = "TargetFrameworkSubsets";
		/// <summary>
		/// The output names below are reused as keys in GetOutputParameters. Because the same
		/// constant serves the getter and the output table, an output's attribute name and its key
		/// there cannot drift apart.
		/// </summary>
		private const string cFullTargetFrameworkSubsetNames = "FullTargetFrameworkSubsetNames";

		/// <summary>
		/// Every parameter is held as a string, even the yes/no and list values. That way an
		/// unevaluated property reference or item list can be stored as written in the script.
		/// </summary>
		[Category("Input Parameters")]
		public string TargetFrameworkSubsets
		{
			// The getter and the setter pass the same constant, so a value set here is read back
			// from that same attribute.
			get { return GetAttributeValue(cTargetFrameworkSubsets); }
			set { SetAttributeValue(cTargetFrameworkSubsets, value); }
		}

		/// <summary>
		/// These properties sit before the constructor and outside the Input region, yet they
		/// behave like the rest. Their place in the source does not affect the grid, because the
		/// Category attribute decides the grouping.
		/// </summary>
		[Category("Input Parameters")]
		public string FullTargetFrameworkSubsetNames
		{
			get { return GetAttributeValue(cFullTargetFrameworkSubsetNames); }
			set { SetAttributeValue(cFullTargetFrameworkSubsetNames, value); }
		}

		/// <summary>
		/// There is no converter or editor here, so the grid gives this string a plain text box.
		/// </summary>
		[Category("Input Parameters")]
		public string LatestTargetFrameworkDirectories
		{
			get { return GetAttributeValue(cLatestTargetFrameworkDirectories); }
			set { SetAttributeValue(cLatestTargetFrameworkDirectories, value); }
		}

		[Category("Input Parameters")]
		public string FullFrameworkAssemblyTables
		{
			get { return GetAttributeValue(cFullFrameworkAssemblyTables); }
			set { SetAttributeValue(cFullFrameworkAssemblyTables, value); }
		}

		/// <summary>
		/// Only this attribute is edited here. TargetFrameworkVersion and TargetFrameworkMoniker
		/// are separate properties with their own constants, and changing one leaves the others as
		/// they are.
		/// </summary>
		[Category("Input Parameters")]
		public string TargetedRuntimeVersion
		{
			get { return GetAttributeValue(cTargetedRuntimeVersion); }
			set { SetAttributeValue(cTargetedRuntimeVersion, value); }
		}

		/// <summary>
		/// The boolean converter only offers a yes/no choice in the grid. The stored value stays a
		/// string, so a typed property expression can still be kept.
		/// </summary>
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string CopyLocalDependenciesWhenParentReferenceInGac
		{
			// Whatever text the grid hands over is passed straight to SetAttributeValue, and this
			// class does not check it.
			get { return GetAttributeValue(cCopyLocalDependenciesWhenParentReferenceInGac); }
			set { SetAttributeValue(cCopyLocalDependenciesWhenParentReferenceInGac, value); }
		}

		/// <summary>
		/// The moniker and its display name are two separate attributes, so setting one does not
		/// fill in the other.
		/// </summary>
		[Category("Input Parameters")]
		public string TargetFrameworkMoniker
		{
			get { return GetAttributeValue(cTargetFrameworkMoniker); }
			set { SetAttributeValue(cTargetFrameworkMoniker, value); }
		}

		[Category("Input Parameters")]
		public string TargetFrameworkMonikerDisplayName
		{
			get { return GetAttributeValue(cTargetFrameworkMonikerDisplayName); }
			set { SetAttributeValue(cTargetFrameworkMonikerDisplayName, value); }
		}

		[Category("Input Parameters")]
		public string ProfileName
		{
			get { return GetAttributeValue(cProfileName); }
			set { SetAttributeValue(cProfileName, value); }
		}

		[Category("Input Parameters")]
		public string FullFrameworkFolders
		{
			get { return GetAttributeValue(cFullFrameworkFolders); }
			// No folder picker is attached here, unlike TargetFrameworkDirectories, so this list
			// of folders can only be typed.
			set { SetAttributeValue(cFullFrameworkFolders, value); }
		}

		/// <summary>
		/// The parent, the XML node and the preceding comments all go to the base element. Getters
		/// and setters therefore act directly on that node's attributes.
		/// </summary>
		public ResolveAssemblyReferenceElement(BaseElement parent, System.Xml.XmlNode node, System.Collections.Generic.List<System.Xml.XmlComment> comments)
		  : base(parent, node, comments) { }

		//---------------------------------------
		#region Input
		//---------------------------------------

		//---------------------------------------
		[Category("Input Parameters")]
		public string AllowedRelatedFileExtensions
		{
			// The Input region below holds the rest of the task's parameters, including the
			// read-only results. Every property in it still carries the same Category, so the grid
			// puts them all in one group.
			get { return GetAttributeValue(cAllowedRelatedFileExtensions); }
			set { SetAttributeValue(cAllowedRelatedFileExtensions, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string IgnoreDefaultInstalledAssemblyTables
		{
			// This and the other properties that use the boolean converter are still plain
			// strings. The converter only adds a choice list, and a typed value is kept as the
			// attribute text.
			get { return GetAttributeValue(cIgnoreDefaultInstalledAssemblyTables); }
			set { SetAttributeValue(cIgnoreDefaultInstalledAssemblyTables, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string IgnoreDefaultInstalledAssemblySubsetTables
		{
			get { return GetAttributeValue(cIgnoreDefaultInstalledAssemblySubsetTables); }
			set { SetAttributeValue(cIgnoreDefaultInstalledAssemblySubsetTables, value); }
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
		public string AllowedAssemblyExtensions
		{
			get { return GetAttributeValue(cAllowedAssemblyExtensions); }
			set { SetAttributeValue(cAllowedAssemblyExtensions, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string AppConfigFile
		{
			// FileSelectionEditor picks a single file and is found through the using directive for
			// BuildSidekick.DefaultTaskEditors.Editors.
			get { return GetAttributeValue(cAppConfigFile); }
			set { SetAttributeValue(cAppConfigFile, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
		public string Assemblies
		{
			// The multi-file picker is named with its full namespace because BuildSidekick.Editors
			// has no using directive in this file. Assemblies, AssemblyFiles and
			// CandidateAssemblyFiles all share it.
			get { return GetAttributeValue(cAssemblies); }
			set { SetAttributeValue(cAssemblies, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
		public string AssemblyFiles
		{
			get { return GetAttributeValue(cAssemblyFiles); }
			set { SetAttributeValue(cAssemblyFiles, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string AutoUnify
		{
			get { return GetAttributeValue(cAutoUnify); }
			set { SetAttributeValue(cAutoUnify, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(UITypeEditor))]
		public string CandidateAssemblyFiles
		{
			get { return GetAttributeValue(cCandidateAssemblyFiles); }
			set { SetAttributeValue(cCandidateAssemblyFiles, value); }
		}

		//---------------------------------------
		[ReadOnly(true)]
		[Output]
		[Category("Input Parameters")]
		public string CopyLocalFiles
		{
			// With no setter, nothing in this class writes this attribute. The grid shows it only
			// when the script's XML already carries it, and ReadOnly(true) disables editing there.
			get { return GetAttributeValue(cCopyLocalFiles); }
		}

		//---------------------------------------
		[Output]
		[Category("Input Parameters")]
		public string FilesWritten
		{
			// Unlike the other outputs, this one keeps a setter and has no ReadOnly attribute, so
			// the grid lets the user edit it.
			get { return GetAttributeValue(cFilesWritten); }
			set { SetAttributeValue(cFilesWritten, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string FindDependencies
		{
			get { return GetAttributeValue(cFindDependencies); }
			set { SetAttributeValue(cFindDependencies, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string FindRelatedFiles
		{
			get { return GetAttributeValue(cFindRelatedFiles); }
			set { SetAttributeValue(cFindRelatedFiles, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string FindSatellites
		{
			get { return GetAttributeValue(cFindSatellites); }
			set { SetAttributeValue(cFindSatellites, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string FindSerializationAssemblies
		{
			get { return GetAttributeValue(cFindSerializationAssemblies); }
			set { SetAttributeValue(cFindSerializationAssemblies, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		public string InstalledAssemblyTables
		{
			get { return GetAttributeValue(cInstalledAssemblyTables); }
			set { SetAttributeValue(cInstalledAssemblyTables, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		public string InstalledAssemblySubsetTables
		{
			get { return GetAttributeValue(cInstalledAssemblySubsetTables); }
			set { SetAttributeValue(cInstalledAssemblySubsetTables, value); }
		}

		//---------------------------------------
		[Output]
		[Category("Input Parameters")]
		[ReadOnly(true)]
		public string ResolvedFiles
		{
			// ResolvedFiles follows the same pattern as CopyLocalFiles, with a getter only and
			// ReadOnly(true), so it can be viewed but not changed.
			get { return GetAttributeValue(cResolvedFiles); }
		}

		//---------------------------------------
		[ReadOnly(true)]
		[Output]
		[Category("Input Parameters")]
		public string RelatedFiles
		{
			get { return GetAttributeValue(cRelatedFiles); }
		}

		//---------------------------------------
		[Output]
		[Category("Input Parameters")]
		[ReadOnly(true)]
		public string ResolvedDependencyFiles
		{
			get { return GetAttributeValue(cResolvedDependencyFiles); }
		}

		//---------------------------------------
		[Output]
		[ReadOnly(true)]
		[Category("Input Parameters")]
		public string SatelliteFiles
		{
			get { return GetAttributeValue(cSatelliteFiles); }
		}

		//---------------------------------------
		[Output]
		[ReadOnly(true)]
		[Category("Input Parameters")]
		public string ScatterFiles
		{
			get { return GetAttributeValue(cScatterFiles); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Required]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string SearchPaths
		{
			// SearchPaths is the only property in this class marked Required. It uses the folder
			// picker because its value is a list of locations to search.
			get { return GetAttributeValue(cSearchPaths); }
			set { SetAttributeValue(cSearchPaths, value); }
		}

		//---------------------------------------
		[Output]
		[Category("Input Parameters")]
		public string SerializationAssemblyFiles
		{
			// Only a getter exists here, with no ReadOnly attribute. The grid still treats the
			// property as read-only, because a property without a set accessor cannot be written
			// through its descriptor.
			get { return GetAttributeValue(cSerializationAssemblyFiles); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string Silent
		{
			get { return GetAttributeValue(cSilent); }
			set { SetAttributeValue(cSilent, value); }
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
		[Output]
		[Category("Input Parameters")]
		[ReadOnly(true)]
		public string SuggestedRedirects
		{
			get { return GetAttributeValue(cSuggestedRedirects); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
		public string TargetFrameworkDirectories
		{
			// TargetFrameworkDirectories uses the same folder picker as SearchPaths but is not
			// marked Required.
			get { return GetAttributeValue(cTargetFrameworkDirectories); }
			set { SetAttributeValue(cTargetFrameworkDirectories, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		public string TargetProcessorArchitecture
		{
			// TargetProcessorArchitecture has no converter or choice list, so any text typed in
			// the grid is stored.
			get { return GetAttributeValue(cTargetProcessorArchitecture); }
			set { SetAttributeValue(cTargetProcessorArchitecture, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string UnresolveFrameworkAssembliesFromHigherFrameworks
		{
			get { return GetAttributeValue(cUnresolveFrameworkAssembliesFromHigherFrameworks); }
			set { SetAttributeValue(cUnresolveFrameworkAssembliesFromHigherFrameworks, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		public string WarnOrErrorOnTargetArchitectureMismatch
		{
			// WarnOrErrorOnTargetArchitectureMismatch has no boolean converter, so the grid offers
			// free text instead of a yes/no choice.
			get { return GetAttributeValue(cWarnOrErrorOnTargetArchitectureMismatch); }
			set { SetAttributeValue(cWarnOrErrorOnTargetArchitectureMismatch, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string IgnoreTargetFrameworkAttributeVersionMismatch
		{
			get { return GetAttributeValue(cIgnoreTargetFrameworkAttributeVersionMismatch); }
			set { SetAttributeValue(cIgnoreTargetFrameworkAttributeVersionMismatch, value); }
		}

		//---------------------------------------
		[Output]
		[Category("Input Parameters")]
		[ReadOnly(true)]
		public string ResolvedSDKReferences
		{
			// ResolvedSDKReferences is a getter-only, read-only output and is the last key added
			// in GetOutputParameters.
			get { return GetAttributeValue(cResolvedSDKReferences); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string IgnoreVersionForFrameworkReferences
		{
			get { return GetAttributeValue(cIgnoreVersionForFrameworkReferences); }
			set { SetAttributeValue(cIgnoreVersionForFrameworkReferences, value); }
		}

		//---------------------------------------
		[Category("Input Parameters")]
		[TypeConverter(typeof(BuildSidekick.Editors.BuildSidekickBooleanConverter))]
		public string SupportsBindingRedirectGeneration
		{
			get { return GetAttributeValue(cSupportsBindingRedirectGeneration); }
			set { SetAttributeValue(cSupportsBindingRedirectGeneration, value); }
		}


		//-----------------------------------------------------------------------------------------------------
		#endregion Input
		//-----------------------------------------------------------------------------------------------------


		//---------------------------------------
		public override System.Collections.Hashtable GetOutputParameters()
		{
			// A new Hashtable is built on every call, so a caller that changes the returned table
			// does not affect later calls.
			System.Collections.Hashtable lParameters = new System.Collections.Hashtable();

			// The nine keys are exactly the nine properties in this class that have no setter, and
			// each maps to false. A Hashtable keyed by strings matches names case-sensitively.
			// Adding the same constant twice would make Add throw an ArgumentException.
			lParameters.Add(cCopyLocalFiles, false);
			lParameters.Add(cRelatedFiles, false);
			lParameters.Add(cResolvedDependencyFiles, false);
			lParameters.Add(cResolvedFiles, false);
			lParameters.Add(cSatelliteFiles, false);
			lParameters.Add(cScatterFiles, false);
			lParameters.Add(cSuggestedRedirects, false);
			lParameters.Add(cSerializationAssemblyFiles, false);
			lParameters.Add(cResolvedSDKReferences, false);

			// The caller gets the table itself, not a copy of it.
			return lParameters;
		}

		//-----------------------------------------------------------------------------------------------------
		#endregion Attributes
		//-----------------------------------------------------------------------------------------------------


	}
}
