using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick;
using BuildSidekick.Editors;
using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.DefaultTaskEditors;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using Microsoft.Build.Framework;
using BuildSidekick.DefaultTaskEditors.Tasks20;

namespace BuildSidekick.DefaultTaskEditors.Tasks20
{
	/// <summary>
	/// <c>ResolveAssemblyReferenceElement</c> class provides methods and properties to work with &lt;ResolveAssemblyReference&gt; task elements.
	/// </summary>
	[Help("4d56d848-b29b-4dff-86a2-0a96c9e4a170" )]
	[Associate( RuntimeVersion.Framework20, "ResolveAssemblyReference", "Microsoft.Build.Tasks.ResolveAssemblyReference" )]
	public class ResolveAssemblyReferenceElement : TaskElement
	{
		#region attribute names
		/// <summary>
		/// The order of these constants does not matter; each one just names an XML attribute of
		/// the ResolveAssemblyReference element.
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
		/// <summary>
		/// Listed last, but its property is declared first; grid order comes from the property
		/// grid's sorting, not from this list.
		/// </summary>
		private const string cAllowedRelatedFileExtensions = "AllowedRelatedFileExtensions";
		#endregion

		#region properties

		/// <summary>
		/// Gets or sets <c>AllowedRelatedFileExtensions</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		public string AllowedRelatedFileExtensions
		{
			get
			{
				return GetAttributeValue( cAllowedRelatedFileExtensions );
			}

			set
			{
				SetAttributeValue( cAllowedRelatedFileExtensions, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>AllowedAssemblyExtensions</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		public string AllowedAssemblyExtensions
		{
			get
			{
				return GetAttributeValue( cAllowedAssemblyExtensions );
			}

			set
			{
				SetAttributeValue( cAllowedAssemblyExtensions, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>AppConfigFile</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Editor( typeof( FileSelectionEditor ), typeof( UITypeEditor ) )]
		[Category( "Input Parameters" )]
		public string AppConfigFile
		{
			get
			{
				return GetAttributeValue( cAppConfigFile );
			}

			set
			{
				SetAttributeValue( cAppConfigFile, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>Assemblies</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[Editor( typeof( FilesSelectionEditor ), typeof( UITypeEditor ) )]
		public string Assemblies
		{
			get
			{
				// Assemblies is not marked required here; of all these inputs, only SearchPaths
				// is.
				return GetAttributeValue( cAssemblies );
			}

			set
			{
				SetAttributeValue( cAssemblies, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>AssemblyFiles</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Editor( typeof( FilesSelectionEditor ), typeof( UITypeEditor ) )]
		[Category( "Input Parameters" )]
		public string AssemblyFiles
		{
			get
			{
				return GetAttributeValue( cAssemblyFiles );
			}

			set
			{
				SetAttributeValue( cAssemblyFiles, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>AutoUnify</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string AutoUnify
		{
			get
			{
				return GetAttributeValue( cAutoUnify );
			}

			set
			{
				SetAttributeValue( cAutoUnify, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>CandidateAssemblyFiles</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Editor( typeof( FilesSelectionEditor ), typeof( UITypeEditor ) )]
		[Category( "Input Parameters" )]
		public string CandidateAssemblyFiles
		{
			get
			{
				return GetAttributeValue( cCandidateAssemblyFiles );
			}

			set
			{
				SetAttributeValue( cCandidateAssemblyFiles, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>CopyLocalFiles</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[ReadOnly( true )]
		[Category( "Input Parameters" )]
		[Output]
		public string CopyLocalFiles
		{
			// Read-only outputs have no setter because the task fills them when it runs.
			get
			{
				return GetAttributeValue( cCopyLocalFiles );
			}
		}
		/// <summary>
		/// Gets or sets <c>FilesWritten</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Output]
		[Category( "Input Parameters" )]
		public string FilesWritten
		{
			// FilesWritten is marked as an output but stays editable, and it is left out of
			// GetOutputParameters.
			get
			{
				return GetAttributeValue( cFilesWritten );
			}

			set
			{
				SetAttributeValue( cFilesWritten, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>FindDependencies</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string FindDependencies
		{
			get
			{
				return GetAttributeValue( cFindDependencies );
			}

			set
			{
				SetAttributeValue( cFindDependencies, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>FindRelatedFiles</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string FindRelatedFiles
		{
			get
			{
				return GetAttributeValue( cFindRelatedFiles );
			}

			set
			{
				SetAttributeValue( cFindRelatedFiles, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>FindSatellites</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string FindSatellites
		{
			get
			{
				return GetAttributeValue( cFindSatellites );
			}

			set
			{
				SetAttributeValue( cFindSatellites, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>FindSerializationAssemblies</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		[Category( "Input Parameters" )]
		public string FindSerializationAssemblies
		{
			get
			{
				return GetAttributeValue( cFindSerializationAssemblies );
			}

			set
			{
				SetAttributeValue( cFindSerializationAssemblies, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>InstalledAssemblyTables</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		public string InstalledAssemblyTables
		{
			get
			{
				return GetAttributeValue( cInstalledAssemblyTables );
			}

			set
			{
				SetAttributeValue( cInstalledAssemblyTables, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>ResolvedFiles</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		[ReadOnly( true )]
		[Output]
		public string ResolvedFiles
		{
			get
			{
				return GetAttributeValue( cResolvedFiles );
			}
		}
		/// <summary>
		/// Gets or sets <c>RelatedFiles</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Output]
		[ReadOnly( true )]
		[Category( "Input Parameters" )]
		public string RelatedFiles
		{
			get
			{
				return GetAttributeValue( cRelatedFiles );
			}
		}
		/// <summary>
		/// Gets or sets <c>ResolvedDependencyFiles</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Output]
		[ReadOnly( true )]
		[Category( "Input Parameters" )]
		public string ResolvedDependencyFiles
		{
			get
			{
				return GetAttributeValue( cResolvedDependencyFiles );
			}
		}
		/// <summary>
		/// Gets or sets <c>SatelliteFiles</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Output]
		[ReadOnly( true )]
		[Category( "Input Parameters" )]
		public string SatelliteFiles
		{
			get
			{
				return GetAttributeValue( cSatelliteFiles );
			}
		}
		/// <summary>
		/// Gets or sets <c>ScatterFiles</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Output]
		[Category( "Input Parameters" )]
		[ReadOnly( true )]
		public string ScatterFiles
		{
			get
			{
				return GetAttributeValue( cScatterFiles );
			}
		}
		/// <summary>
		/// Gets or sets <c>SearchPaths</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Required]
		[Category( "Input Parameters" )]
		[Editor( typeof( FolderSelectionEditor ), typeof( UITypeEditor ) )]
		public string SearchPaths
		{
			// SearchPaths is the single required input, so it is what the required-value check
			// enforces for this task.
			get
			{
				return GetAttributeValue( cSearchPaths );
			}

			set
			{
				SetAttributeValue( cSearchPaths, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>SerializationAssemblyFiles</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Output]
		[Category( "Input Parameters" )]
		public string SerializationAssemblyFiles
		{
			// Get-only but without ReadOnly, so the grid shows it as read-only only because it has
			// no setter.
			get
			{
				return GetAttributeValue( cSerializationAssemblyFiles );
			}
		}
		/// <summary>
		/// Gets or sets <c>Silent</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		[Category( "Input Parameters" )]
		public string Silent
		{
			get
			{
				// Booleans stay strings so that property references such as "$(Quiet)" can be
				// stored unchanged.
				return GetAttributeValue( cSilent );
			}

			set
			{
				SetAttributeValue( cSilent, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>StateFile</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Editor( typeof( FileSelectionEditor ), typeof( UITypeEditor ) )]
		[Category( "Input Parameters" )]
		public string StateFile
		{
			get
			{
				return GetAttributeValue( cStateFile );
			}

			set
			{
				SetAttributeValue( cStateFile, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>SuggestedRedirects</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Output]
		[Category( "Input Parameters" )]
		[ReadOnly( true )]
		public string SuggestedRedirects
		{
			get
			{
				return GetAttributeValue( cSuggestedRedirects );
			}
		}
		/// <summary>
		/// Gets or sets <c>TargetFrameworkDirectories</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Editor( typeof( FolderSelectionEditor ), typeof( UITypeEditor ) )]
		[Category( "Input Parameters" )]
		public string TargetFrameworkDirectories
		{
			get
			{
				return GetAttributeValue( cTargetFrameworkDirectories );
			}

			set
			{
				SetAttributeValue( cTargetFrameworkDirectories, value );
			}
		}
		/// <summary>
		/// Gets or sets <c>TargetProcessorArchitecture</c> property value of the associated <c>MSBuild</c> element.
		/// </summary>
		///
		[Category( "Input Parameters" )]
		public string TargetProcessorArchitecture
		{
			// Free text with no editor or converter, so any value is accepted and stored as typed.
			get
			{
				return GetAttributeValue( cTargetProcessorArchitecture );
			}

			set
			{
				SetAttributeValue( cTargetProcessorArchitecture, value );
			}
		}
		#endregion

		#region constructors
		/// <summary>
		/// Creates ResolveAssemblyReference element
		/// </summary>
		/// <param name="parent">Parent node</param>
		/// <param name="node">BuildSidekick node</param>
		/// <param name="comments">Generated task comments</param>
		public ResolveAssemblyReferenceElement( BaseElement parent, XmlNode node, List<XmlComment> comments ):
			base( parent, node, comments )
		{
		}

		#endregion
		#region base element overrides
		/// <summary>
		/// Get output parameters of the task
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			// All eight outputs are listed with a false flag, unlike the other tasks, which use
			// true; the base class decides what the flag means.
			Hashtable parameters = new Hashtable();
			parameters.Add( cCopyLocalFiles, false );
			parameters.Add( cRelatedFiles, false );
			parameters.Add( cResolvedDependencyFiles, false );
			parameters.Add( cResolvedFiles, false );
			parameters.Add( cSatelliteFiles, false );
			parameters.Add( cScatterFiles, false );
			parameters.Add( cSuggestedRedirects, false );
			// FilesWritten is left out of this table even though it is marked as an output.
			parameters.Add( cSerializationAssemblyFiles, false );
			return parameters;
		}
		#endregion
	}

}
