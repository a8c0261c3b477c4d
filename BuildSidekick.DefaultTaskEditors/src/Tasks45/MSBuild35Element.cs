/*
 * Exposes the XML attributes of an MSBuild task element as editable properties for the Framework45
 * runtime. Each property reads and writes one attribute through the base class's GetAttributeValue
 * and SetAttributeValue, keyed by the constant that holds that attribute's name. The class adds no
 * fields, so all of its data sits behind those base helpers. Component-model attributes on each
 * property set its grid category, description, converter and pop-up editor. GetOutputParameters
 * names TargetOutputs as the one output parameter.
 */
namespace BuildSidekick.DefaultTaskEditors.Tasks45
{
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Collections;
	using System.Xml;
	using System.Windows.Forms;

	using Microsoft.Build.Framework;

	using BuildSidekick;
	using BuildSidekick.ProjectDOM;
	using BuildSidekick.Editors;

	/// <summary>
	/// The Associate attribute ties this class to the MSBuild task name and the
	/// Microsoft.Build.Tasks.MSBuild type under Framework45.
	/// </summary>
	[Help("76577f6c-7669-44ad-a840-363e37a04d34")]
	[Associate( RuntimeVersion.Framework45, "MSBuild", "Microsoft.Build.Tasks.MSBuild" )]
	public class MSBuild35Element : TaskElement
	{
		/// <summary>
		/// Each constant is the exact attribute name read and written in the XML, so renaming one
		/// changes which attribute its property touches. cTargetOutputs is also the key that
		/// GetOutputParameters returns.
		/// </summary>
		private const string cProjects							= "Projects";
		private const string cProperties						= "Properties";
		private const string cRebaseOutputs						= "RebaseOutputs";
		private const string cRunEachTargetSeparately			= "RunEachTargetSeparately";
		private const string cStopOnFirstFailure				= "StopOnFirstFailure";
		private const string cTargetOutputs						= "TargetOutputs";
		private const string cTargets							= "Targets";
		private const string cSkipNonexistentProjects			= "SkipNonexistentProjects";
		private const string cTargetAndPropertyListSeparators	= "TargetAndPropertyListSeparators";
		private const string cToolsVersion						= "ToolsVersion";
		private const string cUnloadProjectsOnCompletion		= "UnloadProjectsOnCompletion";
		private const string cUseResultsCache					= "UseResultsCache";
		private const string cBuildInParallel					= "BuildInParallel";
		private const string cRemoveProperties					= "RemoveProperties";
		


		/// <summary>
		/// Only forwards parent, node and comments to TaskElement; with no fields of its own,
		/// nothing else has to be set up before the properties are used.
		/// </summary>
		public MSBuild35Element(BaseElement parent, XmlNode node, List<XmlComment> comments)
			:
			base(parent, node, comments)
		{
		}

		[Category( "Input Parameters" )]
		public string RemoveProperties
		{
			get { return GetAttributeValue( cRemoveProperties ); }
			set { SetAttributeValue( cRemoveProperties, value ); }
		}
		/// <summary>
		/// The property type stays string even though BuildSidekickBooleanConverter presents it as
		/// a boolean in the grid, so the attribute keeps text rather than a parsed bool; the other
		/// boolean-style properties here follow the same pattern.
		/// </summary>
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string BuildInParallel
		{
			get { return GetAttributeValue( cBuildInParallel ); }
			set { SetAttributeValue( cBuildInParallel, value ); }
		}
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string SkipNonexistentProjects
		{
			get { return GetAttributeValue( cSkipNonexistentProjects ); }
			set { SetAttributeValue( cSkipNonexistentProjects, value ); }
		}
		[Category( "Input Parameters" )]
		public string TargetAndPropertyListSeparators
		{
			get { return GetAttributeValue( cTargetAndPropertyListSeparators ); }
			set { SetAttributeValue( cTargetAndPropertyListSeparators, value ); }
		}
		/// <summary>
		/// ToolsVersion uses its own converter in place of the boolean one, so the grid offers
		/// tools-version choices for this value.
		/// </summary>
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickToolsVersionConverter ) )]
		public string ToolsVersion
		{
			get { return GetAttributeValue( cToolsVersion ); }
			set { SetAttributeValue( cToolsVersion, value ); }
		}
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string UnloadProjectsOnCompletion
		{
			get { return GetAttributeValue( cUnloadProjectsOnCompletion ); }
			set { SetAttributeValue( cUnloadProjectsOnCompletion, value ); }
		}
		[Category( "Input Parameters" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string UseResultsCache
		{
			get { return GetAttributeValue( cUseResultsCache ); }
			set { SetAttributeValue( cUseResultsCache, value ); }
		}
		/// <summary>
		/// Projects is the only property in this class marked Required; FilesSelectionEditor
		/// supplies the pop-up for choosing several files.
		/// </summary>
		[Required]
		[Category( "Input Parameters" )]
		[Description( "Set of MSBuild project files to build" )]
		[Editor( typeof( FilesSelectionEditor ), typeof( UITypeEditor ) )]
		public string Projects
		{
			get { return GetAttributeValue( cProjects ); }
			set { SetAttributeValue( cProjects, value ); }
		}
		[Category( "Input Parameters" )]
		[Description( "Semicolon-delimited properties to be passed to the projects being built (every property should be in format propertyname=propertyvalue)" )]
		public string Properties
		{
			get { return GetAttributeValue( cProperties ); }
			set { SetAttributeValue( cProperties, value ); }
		}
		[Category( "Input Parameters" )]
		[Description( "If set to True, relative paths in TargetOutputs will be adjusted relatively to the calling project" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string RebaseOutputs
		{
			get { return GetAttributeValue( cRebaseOutputs ); }
			set { SetAttributeValue( cRebaseOutputs, value ); }
		}
		[Category( "Input Parameters" )]
		[Description( "If set to True, every target within the project will be built separately, regardless of success/failure of previous targets" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string RunEachTargetSeparately
		{
			get { return GetAttributeValue( cRunEachTargetSeparately ); }
			set { SetAttributeValue( cRunEachTargetSeparately, value ); }
		}
		[Category( "Input Parameters" )]
		[Description( "If set to True, error in one of the projects stops building the remaining ones" )]
		[TypeConverter( typeof( BuildSidekickBooleanConverter ) )]
		public string StopOnFirstFailure
		{
			get { return GetAttributeValue( cStopOnFirstFailure ); }
			set { SetAttributeValue( cStopOnFirstFailure, value ); }
		}
		/// <summary>
		/// With no setter and ReadOnly(true), the grid shows TargetOutputs but cannot edit it; the
		/// Output attribute and GetOutputParameters mark it as the task's result.
		/// </summary>
		[Category( "Input Parameters" )]
		[Description( "Set of output items returned from built projects" )]
		[Output]
		[ReadOnly( true )]
		public string TargetOutputs
		{
			get { return GetAttributeValue( cTargetOutputs ); }
		}
		/// <summary>
		/// TargetSelectionEditor gives the pop-up for picking targets, and the chosen targets are
		/// stored together as one string attribute.
		/// </summary>
		[Category( "Input Parameters" )]
		[Description( "Semicolon-delimited targets to be build in the projects" )]
		[Editor( typeof( TargetSelectionEditor ), typeof( UITypeEditor ) )]
		public string Targets
		{
			get { return GetAttributeValue( cTargets ); }
			set { SetAttributeValue( cTargets, value ); }
		}
		
		/// <summary>
		/// Builds a new Hashtable on each call with a single entry, the TargetOutputs attribute
		/// name mapped to true, so a caller that changes the table does not affect later calls.
		/// </summary>
		public override Hashtable GetOutputParameters()
		{
			Hashtable ht = new Hashtable();
			ht.Add( cTargetOutputs, true );

			return ht;
		}
	}
}
