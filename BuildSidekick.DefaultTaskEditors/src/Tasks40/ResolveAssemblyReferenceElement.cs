using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	/// <summary>
	/// Maps assembly names to paths of assemblies on disk by resolving assembly dependencies. </para>
	/// </summary>
	/// 
	/// <property name="AllowedAssemblyExtensions">String\. Specifies the set of allowed assembly extensions. </property>
	/// 
	/// <property name="AllowedRelatedFileExtensions">String\. Specifies the set of related file extensions. </property>
	/// 
	/// <property name="AppConfigFile">String\. Specifies the configuration file. </property>
	/// 
	/// <property name="Assemblies">String\.Specifies the set of primary assemblies, corresponding 
	/// to the `Reference` metadata element in Visual Studio XML .csproj files. This items have 
	/// the metadata that is used to resolve the reference items to their actual target paths; these 
	/// may be items including `ProjectReferences` and `ContolReferences` types, or flat strings. </property>
	/// 
	/// <property name="AssemblyFiles">String\. Gets or sets the set of explicit assembly files. </property>
	/// 
	/// <property name="AutoUnify">Boolean\. Specifies whether to automatically unify conflicts within simple 
	/// names.  If true, when resolving assembly names, the most recent resolved reference wins in the 
	/// case of a simple name conflict, and there is a suggested redirect created. </property>
	/// 
	/// <property name="CandidateAssemblyFiles">String\. Gets or sets the set of explicit assembly files.  </property>
	/// 
	/// <property name="CopyLocalFiles">[Output] String\. Gets or sets the set of files that are copied locally. </property>
	/// 
	/// <property name="FilesWritten">[Output] String\.  Gets or sets the full path of all caching
	/// and logging outputs written by the RAR verb of the task. These are opt-in, and some will be 
	/// written with Copy Local only and some with FindDependencies only. </property>
	/// 
	/// <property name="FindDependencies">Boolean\. Specifies whether to find all dependencies (that is, 
	/// all the assemblies that these assemblies depend on). </property>
	/// 
	/// <property name="FindRelatedFiles">Boolean\. Specifies whether to find all related files for 
	/// the resolved files.  Related files are always in the same location as the resolved files.  Related 
	/// files initially include .pdb and .xml, but these are configurable. </property>
	/// 
	/// <property name="FindSatellites">Boolean\. Specifies whether to find all satellite assemblies. </property>
	/// 
	/// <property name="FindSerializationAssemblies">Boolean\. Specifies whether to find all serialization 
	/// assemblies.  If true, this tries to find a serialization assembly for each resolved assembly. </property>
	/// 
	/// <property name="FullFrameworkAssemblyTables">String\. Specifies the location where the 
	/// multitargeting for the target framework is installed. </property>
	/// 
	/// <property name="FullFrameworkFolders">String\. Specifies the locations where the multitargeting 
	/// for the full framework is installed. </property>
	/// 
	/// <property name="IgnoreDefaultInstalledAssemblySubsetTables">Boolean\. Specifies whether default 
	/// assembly subset tables should be ignored. </property>
	/// 
	/// <property name="IgnoreDefaultInstalledAssemblyTables">Boolean\. Specifies whether default assembly
	/// tables should be ignored. </property>
	/// 
	/// <property name="InstalledAssemblySubsetTables">String\. Specifies the set of installed
	/// assembly subset tables on disk. Normally this parameter is not specified. The item
	/// will include the metadata 'SubsetName' and 'Version', and have the ItemSpec set to
	/// the location of the assembly table in the subset. </property>
	/// 
	/// <property name="InstalledAssemblyTables">String\. Specifies the set of installed assembly 
	/// tables on disk.  Normally this parameter is not specified. </property>
	/// 
	/// <property name="LatestTargetFrameworkDirectories">String\. Specifies a list of the path(s)
	/// to search for the targetted framework's assemblies. These are the paths for the highest 
	/// framework version. </property>
	/// 
	/// <property name="ProfileName">String\. The Item should contain the following metadata. Identity,
	/// PrerequisiteOf, DisplayName, Hidden, HasPPA, HasSYM, PublicKeyToken. These items will be used to fill
	/// out which assemblies may be referenced according to the profile. When using Cider/RAR, this
	/// will be filled out on the MSBuild side and passed into RAR. </property>
	/// 
	/// <property name="TargetedRuntimeVersion">String\. Gets or sets the targeted version of the CLR. </property>
	/// 
	/// <property name="TargetFrameworkDirectories">String\. Specifies the location where the 
	/// framework that the project is targeting is installed.  The path
	/// is provided by the GetReferenceAssemblyPaths task. </property>
	/// 
	/// <property name="TargetFrameworkMoniker">String\. Specifies the identifier of the 
	/// framework that the project is targeting. </property>
	/// 
	/// <property name="TargetFrameworkMonikerDisplayName">String\. Specifies the display name 
	/// for the frameowrk moniker that the project is targeting. </property>
	/// 
	/// <property name="TargetFrameworkSubsets">String\. Gets or sets a list of the path(s) to search
	/// for the targetted framework's framework subsets.  </property>
	/// 
	/// <property name="FullTargetFrameworkSubsetNames">String\. Gets or sets a list of the path(s)
	/// of the target framework subsets' assemblies.</property>
	/// 
	/// <property name="TargetFrameworkVersion">String\. Specifies the version of the framework
	/// that the project is targeting. This version must be less than or equal to the target
	/// framework directory version, as specified in the TargetFrameworkDirectory properties. 
	/// The TargetFrameworkVersion is used to prevent the resolution of assemblies that have a 
	/// higher version than the targeted framework. </property>
	/// 
	/// <property name="CopyLocalDependenciesWhenParentReferenceInGac">Boolean\. Specifies whether
	/// to allow the copying transitive references locally when the parent has been found in the 
	/// GAC, which is normally the remote scenario, if CopyLocal is set recursively for the source
	/// item group entry. </property>
	/// 
	/// <property name="Silent">Boolean\. Specifies whether to omit the dialog for @(SuggestedRedirects) UI. </property>
	/// 
	/// <property name="StateFile">String\. Specifies the file that stores assembly dependency information.
	/// This file is read, if there is no error and the resolved assembly reference inputs are unchanged,
	/// then this method does nothing. If there are any errors reading this file, it will be deleted. If the
	/// task runs, the file is rewritten at the end of successful execution. </property>
	/// 
	/// <property name="SuggestedRedirects">[Output] String\. Gets or sets the suggested binding redirects. </property>
	/// 
	/// <property name="SearchPaths">Required String\. Specifies the search path to find assemblies. 
	/// May include the special {TargetFrameworkDirectory} and {RawFileName} regions. </property>
	/// 
	/// <property name="SerializationAssemblyFiles">[Output] String\. Gets or sets the serialization
	/// assembly files. These files are copied locally when CopyLocal is true.  </property>
	/// 
	/// <property name="SilentExplanations">String\. Specifies whether or not to suppress the wordy 
	/// messages displayed for UI. For VSIP engine use only.  I.e. If a user wants to suppress the
	/// wordy messages from a C# .targets file, this is the way to do it. Setting to true turns off
	/// suppresses. </property>
	/// 
	/// <property name="TargetProcessorArchitecture">String\. Specifies the processor architecture 
	/// being targeted by this build. This is used to determine whether or not a dependency found
	/// that doesn't exactly match this processor architecture  should be flagged as a conflict. For 
	/// example, a dependency that's found that targets x86 when the TargetProcessorArchitecture is x64 
	/// would be flagged as a conflict. Conversely, a  dependency that targets MSIL would not be 
	/// flagged as a conflict, and a dependency that targets neutral would not be flagged as a
	/// conflict.  Allowed values are x86, x64, arm, IA64 or an empty string.  An empty string means
	/// "don't check" and is the default. </property>
	/// 
	/// <property name="SatelliteFiles">[Output] String\. Gets or sets the satellite assembly files. </property>
	/// 
	/// <property name="ScatterFiles">[Output] String\. Gets or sets the set of scattered files. These are files like the .pdb or
	/// .xml that are dependent on and must be copied with the files.  </property>
	/// 
	/// <property name="ResolvedDependencyFiles">[Output] String\. Gets or sets the dependent assembly files. </property>
	/// 
	/// <property name="ResolvedFiles">[Output] String\.  Gets or sets the primary files.  </property>
	/// 
	/// <property name="RelatedFiles">[Output] String\.  Gets or sets the related files. </property>
    /// 
	[Associate(RuntimeVersion.Framework40, new string[] { "ResolveAssemblyReference", "Microsoft.Build.Tasks.ResolveAssemblyReference" })]
    [Help("4d56d848-b29b-4dff-86a2-0a96c9e4a170")]
	public class ResolveAssemblyReferenceElement : TaskElement
	{
		// Attribute names for the ResolveAssemblyReference task element. Each string must match
		// the task's parameter name exactly, since the accessors use it as the XML attribute key;
		// a misspelling would store the value where the task never reads it.
		private const string cAllowedAssemblyExtensions = "AllowedAssemblyExtensions";
		private const string cAppConfigFile = "AppConfigFile";
		private const string cAssemblies = "Assemblies";
		private const string cAssemblyFiles = "AssemblyFiles";
		private const string cAutoUnify = "AutoUnify";
		private const string cCandidateAssemblyFiles = "CandidateAssemblyFiles";
		// The constants from here to SerializationAssemblyFiles include the output names that
		// GetOutputParameters lists; renaming one changes both the attribute and the output entry.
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
		private const string cLatestTargetFrameworkDirectories = "LatestTargetFrameworkDirectories";
		private const string cFullFrameworkAssemblyTables = "FullFrameworkAssemblyTables";
		private const string cTargetedRuntimeVersion = "TargetedRuntimeVersion";
		private const string cCopyLocalDependenciesWhenParentReferenceInGac = "CopyLocalDependenciesWhenParentReferenceInGac";
		private const string cTargetFrameworkMoniker = "TargetFrameworkMoniker";
		private const string cTargetFrameworkMonikerDisplayName = "TargetFrameworkMonikerDisplayName";
		private const string cProfileName = "ProfileName";
		private const string cFullFrameworkFolders = "FullFrameworkFolders";
		private const string cTargetFrameworkSubsets = "TargetFrameworkSubsets";
		// The declaration order here has no effect; each property chooses its constant by name.
		private const string cFullTargetFrameworkSubsetNames = "FullTargetFrameworkSubsetNames";
   
        /// <summary>Specifies the list of paths the task uses as sources for frameworkSubsets.xml files
        /// and supersetframeworkswithoutdesign.db file. The paths are expected to be in priority
        /// order in this list, where the first location encountered containing the above files is
        /// the one that is used rather than using additive subsets.  This property only applies when AppConfigFile
        /// is set to UseFrameworkSubsets.</summary>
        [Category("Input Parameters")]
        public string TargetFrameworkSubsets
        {
            // Raw attribute text; a list of several paths stays as one string.
            get { return base.GetAttributeValue(cTargetFrameworkSubsets); }
            set { base.SetAttributeValue(cTargetFrameworkSubsets, value); }
        }

        /// <summary>A list of full target framework subset names for which to resolve
        /// dependent assemblies.  This property only applies when AppConfigFile
        /// is set to UseFrameworkSubsets.</summary>
        [Category("Input Parameters")]
        public string FullTargetFrameworkSubsetNames
        {
            // Read and written as plain text, with no list handling in this class.
            get { return base.GetAttributeValue(cFullTargetFrameworkSubsetNames); }
            set { base.SetAttributeValue(cFullTargetFrameworkSubsetNames, value); }
        }

        /// <summary>LatestTargetFrameworkDirectories is used to determine the location of the L1
        /// or L2 assemblies that were used during the more componentized (post-L1/L2) assembly
        /// building process.
        /// </summary>
        [Category("Input Parameters")]
        public string LatestTargetFrameworkDirectories
        {
            // Plain text with no folder picker, so paths are typed or given as property
            // references.
            get { return base.GetAttributeValue(cLatestTargetFrameworkDirectories); }
            set { base.SetAttributeValue(cLatestTargetFrameworkDirectories, value); }
        }

         /// <summary>
        /// Some tables are located under the Full Framework directory structure and not under the regular
        /// targeted framework directory structure. Since these files are installed into a known location we
        /// can now look there when trying to resolve the assembly.
        /// </summary>
        [Category("Input Parameters")]
        public string FullFrameworkAssemblyTables
        {
            // Stored as the raw attribute text.
            get { return base.GetAttributeValue(cFullFrameworkAssemblyTables); }
            set { base.SetAttributeValue(cFullFrameworkAssemblyTables, value); }
        }

       /// <summary>
       /// Gets or sets the Targeted RuntimeVersion
       /// </summary>
        [Category("Input Parameters")]
        public string TargetedRuntimeVersion
        {
            // Free text; this class does not check the version format.
            get { return base.GetAttributeValue(cTargetedRuntimeVersion); }
            set { base.SetAttributeValue(cTargetedRuntimeVersion, value); }
        }
        
        /// <summary>
        /// Specifies whether to allow the copying transitive references locally when the parent has been
        /// found in the GAC, which is normally the remote scenario, if CopyLocal is set recursively for
        /// the source item group entry.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string CopyLocalDependenciesWhenParentReferenceInGac
        {
            // Kept as a string under the boolean converter, so the attribute can hold either
            // true/false or a property reference.
            get { return base.GetAttributeValue(cCopyLocalDependenciesWhenParentReferenceInGac); }
            set { base.SetAttributeValue(cCopyLocalDependenciesWhenParentReferenceInGac, value); }
        }

        /// <summary>
        /// Specifies the identifier of the framework that the project is targeting.
        /// </summary>
        [Category("Input Parameters")]
        public string TargetFrameworkMoniker
        {
            // Free text; this class does not check the moniker format.
            get { return base.GetAttributeValue(cTargetFrameworkMoniker); }
            set { base.SetAttributeValue(cTargetFrameworkMoniker, value); }
        }

        /// <summary>
        /// Specifies the display name for the frameowrk moniker that the project is targeting.
        /// </summary>
        [Category("Input Parameters")]
        public string TargetFrameworkMonikerDisplayName
        {
            // Display text only, stored as written.
            get { return base.GetAttributeValue(cTargetFrameworkMonikerDisplayName); }
            set { base.SetAttributeValue(cTargetFrameworkMonikerDisplayName, value); }
        }

        /// <summary>The Item should contain the following metadata. Identity, PrerequisiteOf,
        /// DisplayName, Hidden, HasPPA, HasSYM, PublicKeyToken. These items will be used to fill
        /// out which assemblies may be referenced according to the profile. When using Cider/RAR, this
        /// will be filled out on the MSBuild side and passed into RAR.
        /// </summary>
        [Category("Input Parameters")]
        public string ProfileName
        {
            // Stored as the raw attribute string.
            get { return base.GetAttributeValue(cProfileName); }
            set { base.SetAttributeValue(cProfileName, value); }
        }

        /// <summary>When resolved assemblies are found to be candidates for CopyLocal we normally check to make sure
        /// the files we are copying are not part of the target framework (e.g. the GAC), this property
        /// specifies yet another code path which represents the locations where the full framework structure is located.
        /// This allows us to copy the setup structure into the right location while copying CopyLocal items.
        /// </summary>
        [Category("Input Parameters")]
        public string FullFrameworkFolders
        {
            // Raw attribute text; several folders are kept in one string.
            get { return base.GetAttributeValue(cFullFrameworkFolders); }
            set { base.SetAttributeValue(cFullFrameworkFolders, value); }
        }

		// Only forwards to the base element, which holds the XML node behind every property.
		public ResolveAssemblyReferenceElement(BaseElement parent, XmlNode node, List<XmlComment> comments) : base(parent, node, comments)
		{
		}

        /// <summary>String\. Specifies the set of related file extensions. </summary>
        [Category("Input Parameters")]
        public string AllowedRelatedFileExtensions
		{
			// Plain text list of extensions, stored as written.
			get { return base.GetAttributeValue(cAllowedRelatedFileExtensions); }
			set { base.SetAttributeValue(cAllowedRelatedFileExtensions, value); }
		}

        /// <summary>
        /// Boolean\. Specifies whether default assembly tables should be ignored.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string IgnoreDefaultInstalledAssemblyTables
        {
            // A string under the boolean converter, so an empty value leaves the attribute's
            // meaning to the task's default.
            get { return base.GetAttributeValue(cIgnoreDefaultInstalledAssemblyTables); }
            set { base.SetAttributeValue(cIgnoreDefaultInstalledAssemblyTables, value); }
        }

        /// <summary>
        /// Boolean\. Specifies whether default assembly subset tables should be ignored.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string IgnoreDefaultInstalledAssemblySubsetTables
        {
            // Same string-backed boolean pattern as the table flag above.
            get { return base.GetAttributeValue(cIgnoreDefaultInstalledAssemblySubsetTables); }
            set { base.SetAttributeValue(cIgnoreDefaultInstalledAssemblySubsetTables, value); }
        }

        /// <summary>String\. Specifies the version of the framework that the project is targeting.
        /// This version must be less than or equal to the target framework directory version, as specified
        /// in the TargetFrameworkDirectory properties. The TargetFrameworkVersion is used to prevent the
        /// resolution of assemblies that have a higher version than the targeted framework
        /// </summary>
        [Category("Input Parameters")]
        public string TargetFrameworkVersion
        {
            // Free text; the version rule in the summary is not enforced here.
            get { return base.GetAttributeValue(cTargetFrameworkVersion); }
            set { base.SetAttributeValue(cTargetFrameworkVersion, value); }
        }

        /// <summary>
        /// String\. Specifies the set of allowed assembly extensions. Limit reference resolution to assemblies
        /// with extensions of this set, as well as files without extension.
        /// This is important for NGEN'd builds, which produce .ni.dll files.  We don't want those .ni.dll files to
        /// be resolved as references, because they are dynamically NGEN'd anyway.
        /// If this parameter is not specified, then we will try all extensions.
        /// </summary>
        [Category("Input Parameters")]
        public string AllowedAssemblyExtensions
        {
            // Stored as written; leaving it empty is allowed and nothing here fills in a default.
            get { return base.GetAttributeValue(cAllowedAssemblyExtensions); }
            set { base.SetAttributeValue(cAllowedAssemblyExtensions, value); }
        }

        /// <summary>String\. Specifies the configuration file. </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string AppConfigFile
		{
			// The file picker only helps pick a path; the stored value is whatever text ends up in
			// the attribute.
			get { return base.GetAttributeValue(cAppConfigFile); }
			set { base.SetAttributeValue(cAppConfigFile, value); }
		}

        /// <summary>
        /// String\.Specifies the set of primary assemblies, corresponding to the `Reference`
        /// metadata element in Visual Studio XML .csproj files. This items have the metadata 
        /// that is used to resolve the reference items to their actual target paths; these may be items 
        /// including `ProjectReferences` and `ContolReferences` types, or flat strings.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string Assemblies
		{
			// Uses the same attribute name as RegisterAssembly's Assemblies, but on a different
			// element, so the two never clash.
			get { return base.GetAttributeValue(cAssemblies); }
			set { base.SetAttributeValue(cAssemblies, value); }
		}

        /// <summary>
        /// String\. Gets or sets the set of explicit assembly files.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string AssemblyFiles
		{
			// Multi-file picker; the chosen files are kept together as one attribute string.
			get { return base.GetAttributeValue(cAssemblyFiles); }
			set { base.SetAttributeValue(cAssemblyFiles, value); }
		}

        /// <summary>
        /// Boolean\. Specifies whether to automatically unify conflicts within simple names.
        /// If true, when resolving assembly names, the most recent resolved reference
        /// wins in the case of a simple name conflict, and there is a suggested
        /// redirect created.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string AutoUnify
		{
			// A string under the boolean converter, so a property reference can stand in for
			// true/false.
			get { return base.GetAttributeValue(cAutoUnify); }
			set { base.SetAttributeValue(cAutoUnify, value); }
		}

        /// <summary>
        /// String\. Gets or sets the set of explicit assembly files. 
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FilesSelectionEditor), typeof(UITypeEditor))]
		public string CandidateAssemblyFiles
		{
			// Multi-file picker; the result is stored as a single string.
			get { return base.GetAttributeValue(cCandidateAssemblyFiles); }
			set { base.SetAttributeValue(cCandidateAssemblyFiles, value); }
		}

        /// <summary>[Output] String\. Gets or sets the set of files that are copied locally. </summary>
        [ReadOnly(true)]
        [Output()]
        [Category("Input Parameters")]
		public string CopyLocalFiles
		{
			// Getter only, together with ReadOnly, so the grid shows the value but cannot change
			// it; the value can only come from the XML itself.
			get { return base.GetAttributeValue(cCopyLocalFiles); }
		}

        ///<summary>[Output] String\.  Gets or sets the full path of all caching
        ///and logging outputs written by the RAR verb of the task. These are opt-in, and some will be 
        ///written with Copy Local only and some with FindDependencies only. </summary>
        [Output()]
        [Category("Input Parameters")]
		public string FilesWritten
		{
			// Unlike the other outputs in this class, this one has a setter and no ReadOnly mark,
			// so it can be edited in the grid.
			get { return base.GetAttributeValue(cFilesWritten); }
			set { base.SetAttributeValue(cFilesWritten, value); }
		}

        /// <summary>
        /// Boolean\. Specifies whether to find all dependencies (that is, 
        /// all the assemblies that these assemblies depend on).
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string FindDependencies
		{
			// String-backed boolean, so the attribute text is passed through unchanged.
			get { return base.GetAttributeValue(cFindDependencies); }
			set { base.SetAttributeValue(cFindDependencies, value); }
		}

        /// <summary>
        /// Boolean\. Specifies whether to find all related files for the
        /// resolved files.  Related files are always in the same location as the
        /// resolved files.  Related files initially include .pdb and .xml, but these
        /// are configurable.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string FindRelatedFiles
		{
			// String-backed boolean; the extension list it relies on is the
			// AllowedRelatedFileExtensions attribute.
			get { return base.GetAttributeValue(cFindRelatedFiles); }
			set { base.SetAttributeValue(cFindRelatedFiles, value); }
		}

        /// <summary>
        /// Boolean\. Specifies whether to find all satellite assemblies.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string FindSatellites
		{
			// String-backed boolean, stored as written.
			get { return base.GetAttributeValue(cFindSatellites); }
			set { base.SetAttributeValue(cFindSatellites, value); }
		}

        /// <summary>
        /// Boolean\. Specifies whether to find all serialization assemblies.
        /// If true, this tries to find a serialization assembly for each resolved assembly.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string FindSerializationAssemblies
		{
			// String-backed boolean, stored as written.
			get { return base.GetAttributeValue(cFindSerializationAssemblies); }
			set { base.SetAttributeValue(cFindSerializationAssemblies, value); }
		}

        /// <summary>
        /// String\. Specifies the set of installed assembly tables on disk. 
        /// Normally this parameter is not specified.
        /// </summary>
        [Category("Input Parameters")]
        public string InstalledAssemblyTables
		{
			// Raw attribute text; item metadata is not read here.
			get { return base.GetAttributeValue(cInstalledAssemblyTables); }
			set { base.SetAttributeValue(cInstalledAssemblyTables, value); }
		}

        /// <summary>
        /// String\. Specifies the set of installed assembly subset tables on disk.
        /// Normally this parameter is not specified. The item can include the metadata
        /// 'SubsetName' and 'Version', but they are optional. This item can also be the 
        /// path to the folder that contains all the subset in the framework in the case when
        /// the project is targeting a full CLR framework. The name of the folder is assumed to be 
        /// the name of the framework with any white spaces removed. For example if the 
        /// target framework is .NET Framework 4 Client Profile the folder name in the full framework 
        /// install will be â.NETFramework,Version=v4.0,Profile=Clientâ. If this folder name is used 
        /// for the item specified as the ItemSpec for an item the task will look for assemblies in 
        /// the path item spec\FrameworkName\subset.xml. If that path does not exist, then RAR will 
        /// search for the assemblies in under the target framework directory. 
        /// </summary>
        [Category("Input Parameters")]
        public string InstalledAssemblySubsetTables
        {
            // Raw attribute text; the folder-name rules in the summary are not checked here.
            get { return base.GetAttributeValue(cInstalledAssemblySubsetTables); }
            set { base.SetAttributeValue(cInstalledAssemblySubsetTables, value); }
        }

        /// <summary>[Output] String\.  Gets or sets the primary files.  </summary>
        [ReadOnly(true)]
        [Output()]
        [Category("Input Parameters")]
		public string ResolvedFiles
		{
			// Getter only: a read-only output that is shown but cannot be set through this class.
			get { return base.GetAttributeValue(cResolvedFiles); }
		}

        /// <summary>[Output] String\.  Gets or sets the related files. </summary>
        [Category("Input Parameters")]
        [ReadOnly(true)]
        [Output()]
        public string RelatedFiles
        {
            // Getter only: a read-only output.
            get { return base.GetAttributeValue(cRelatedFiles); }
        }

        /// <summary>[Output] String\. Gets or sets the dependent assembly files. </summary>
        [Category("Input Parameters")]
        [ReadOnly(true)]
        [Output()]
        public string ResolvedDependencyFiles
		{
			// Getter only: a read-only output.
			get { return base.GetAttributeValue(cResolvedDependencyFiles); }
		}

        /// <summary>[Output] String\. Gets or sets the satellite assembly files. </summary>
        [Category("Input Parameters")]
        [ReadOnly(true)]
        [Output()]
        public string SatelliteFiles
		{
			// Getter only: a read-only output.
			get { return base.GetAttributeValue(cSatelliteFiles); }
		}

        /// <summary>
        /// [Output] String\. Gets or sets the set of scattered files. These are files like the .pdb or
        /// .xml that are dependent on and must be copied with the files. 
        /// </summary>
        [Category("Input Parameters")]
        [ReadOnly(true)]
        [Output()]
        public string ScatterFiles
		{
			// Getter only: a read-only output.
			get { return base.GetAttributeValue(cScatterFiles); }
		}

        /// <summary>
        /// Required String\. Specifies the search path to find assemblies. May include the special
        /// {TargetFrameworkDirectory} and {RawFileName} regions.
        /// </summary>
        [Category("Input Parameters")]
        [Required()]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string SearchPaths
		{
			// Folder picker for convenience; the special regions in braces must be typed in and
			// are stored unchanged.
			get { return base.GetAttributeValue(cSearchPaths); }
			set { base.SetAttributeValue(cSearchPaths, value); }
		}

        /// <summary>
        /// [Output] String\. Gets or sets the serialization assembly files. These files are copied
        /// locally when CopyLocal is true. 
        /// </summary>
        [Category("Input Parameters")]
        [Output()]
        public string SerializationAssemblyFiles
		{
			// Getter only, so nothing can be assigned to it through this class even though it has
			// no ReadOnly mark.
			get { return base.GetAttributeValue(cSerializationAssemblyFiles); }
		}

        /// <summary>
        /// Boolean\. Specifies whether to omit the dialog for @(SuggestedRedirects) UI.
        /// </summary>
        [Category("Input Parameters")]
        [TypeConverter(typeof(BuildSidekickBooleanConverter))]
        public string Silent
		{
			// String-backed boolean, stored as written.
			get { return base.GetAttributeValue(cSilent); }
			set { base.SetAttributeValue(cSilent, value); }
		}

        /// <summary>
        /// String\. Specifies the file that stores assembly dependency information.
        /// This file is read, if there is no error and the resolved assembly reference
        /// inputs are unchanged, then this method does nothing. If there are any errors
        /// reading this file, it will be deleted. If the task runs, the file is rewritten at the
        /// end of successful execution.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FileSelectionEditor), typeof(UITypeEditor))]
		public string StateFile
		{
			// The file picker only helps pick a path; this class never reads or deletes the state
			// file itself.
			get { return base.GetAttributeValue(cStateFile); }
			set { base.SetAttributeValue(cStateFile, value); }
		}

        /// <summary>[Output] String\. Gets or sets the suggested binding redirects. </summary>
        [ReadOnly(true)]
        [Output()]
        [Category("Input Parameters")]
		public string SuggestedRedirects
		{
			// Getter only: a read-only output.
			get { return base.GetAttributeValue(cSuggestedRedirects); }
		}

        /// <summary>
        /// String\. Specifies the location where the framework that the project is targeting is
        /// installed. The path is provided by the GetReferenceAssemblyPaths task.
        /// </summary>
        [Category("Input Parameters")]
        [Editor(typeof(FolderSelectionEditor), typeof(UITypeEditor))]
        public string TargetFrameworkDirectories
		{
			// Folder picker; several directories are kept in one string.
			get { return base.GetAttributeValue(cTargetFrameworkDirectories); }
			set { base.SetAttributeValue(cTargetFrameworkDirectories, value); }
		}

        /// <summary>
        /// String\. Specifies the processor architecture being targeted by this build. This is
        /// used to determine whether or not a dependency found that doesn't
        /// exactly match this processor architecture  should be flagged
        /// as a conflict. For example, a dependency that's found that targets x86 when
        /// the TargetProcessorArchitecture is x64 would be flagged as a conflict. Conversely,
        /// a  dependency that targets MSIL would not be flagged as a conflict, and a dependency
        /// that targets neutral would not be flagged as a conflict.  Allowed values are 
        /// x86, x64, arm, IA64 or an empty string.  An empty string means "don't check"
        /// and is the default.
        /// </summary>
        [Category("Input Parameters")]
        public string TargetProcessorArchitecture
		{
			// Free text; the allowed values in the summary are not checked, and an empty value is
			// stored as it is.
			get { return base.GetAttributeValue(cTargetProcessorArchitecture); }
			set { base.SetAttributeValue(cTargetProcessorArchitecture, value); }
		}

        /// <summary>
        /// Gets the list of parameters of this Task element that are outputs.
        /// </summary>
        /// <returns>The table of this element's output parameters.</returns>
        public override Hashtable GetOutputParameters()
        {
            // A new table on every call. Hashtable.Add throws on a duplicate key, so each output
            // name appears exactly once.
            Hashtable Parameters = new Hashtable();
            // Lists eight outputs with false. FilesWritten has an Output mark but is not listed
            // here, so it is not part of this table.
            Parameters.Add(cCopyLocalFiles, false);
            Parameters.Add(cRelatedFiles, false);
            Parameters.Add(cResolvedDependencyFiles, false);
            Parameters.Add(cResolvedFiles, false);
            Parameters.Add(cSatelliteFiles, false);
            Parameters.Add(cScatterFiles, false);
            Parameters.Add(cSuggestedRedirects, false);
            Parameters.Add(cSerializationAssemblyFiles, false);
            return Parameters;
        }
	}
}
