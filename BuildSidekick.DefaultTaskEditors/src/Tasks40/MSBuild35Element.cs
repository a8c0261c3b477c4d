/*
 * Exposes the MSBuild task for RuntimeVersion.Framework40 as string properties, each reading and
 * writing the attribute named by its constant through the base accessors. The boolean switches
 * share BuildSidekickBooleanConverter, ToolsVersion uses BuildSidekickToolsVersionConverter,
 * Projects uses a multi-file picker and Targets a target picker. Several properties also carry
 * Description text for the editor. TargetOutputs is the only output: it has no setter, and
 * GetOutputParameters maps it to true, where most other elements in this folder use false.
 */
using System.Collections.Generic;

using BuildSidekick.DefaultTaskEditors.Editors;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;

using Microsoft.Build.Framework;

using System.ComponentModel;
using System.Xml;

namespace BuildSidekick.DefaultTaskEditors.Tasks40
{
	[Help("76577f6c-7669-44ad-a840-363e37a04d34"),
	 Associate(RuntimeVersion.Framework40, "MSBuild", "Microsoft.Build.Tasks.MSBuild")]
	public class MSBuild35Element : TaskElement
	{
		#region Private

		/// <summary>
		/// Fourteen attribute names, one per property; TargetOutputs is the only one that is also
		/// an output key.
		/// </summary>
		private const string cProjects = "Projects";
		private const string cProperties = "Properties";
		private const string cRebaseOutputs = "RebaseOutputs";
		private const string cRunEachTargetSeparately = "RunEachTargetSeparately";
		private const string cStopOnFirstFailure = "StopOnFirstFailure";
		private const string cTargetOutputs = "TargetOutputs";
		private const string cTargets = "Targets";
		private const string cSkipNonexistentProjects = "SkipNonexistentProjects";
		private const string cTargetAndPropertyListSeparators = "TargetAndPropertyListSeparators";
		private const string cToolsVersion = "ToolsVersion";
		private const string cUnloadProjectsOnCompletion = "UnloadProjectsOnCompletion";
		private const string cUseResultsCache = "UseResultsCache";
		private const string cBuildInParallel = "BuildInParallel";
		private const string cRemoveProperties = "RemoveProperties";

		#endregion

		#region Constructors

		/// <summary>
		/// Holds no state; the arguments go straight to the TaskElement constructor.
		/// </summary>
		public MSBuild35Element(BaseElement parent, XmlNode node, List<XmlComment> comments)
			: base(parent, node, comments)
		{
		}

		#endregion 

		#region Properties

		/// <summary>
		/// Plain text with no editor or converter, stored exactly as typed.
		/// </summary>
		[Category(cCategoryInputParameters)]
		public string RemoveProperties
		{
			get { return GetAttributeValue(cRemoveProperties); }
			set { SetAttributeValue(cRemoveProperties, value); }
		}

		/// <summary>
		/// Like the other switch properties, this is a string edited through
		/// BuildSidekickBooleanConverter, so the attribute holds the converter's text.
		/// </summary>
		[Category(cCategoryInputParameters),
		 TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string BuildInParallel
		{
			get { return GetAttributeValue(cBuildInParallel); }
			set { SetAttributeValue(cBuildInParallel, value); }
		}

		[Category(cCategoryInputParameters),
		 TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string SkipNonexistentProjects
		{
			get { return GetAttributeValue(cSkipNonexistentProjects); }
			set { SetAttributeValue(cSkipNonexistentProjects, value); }
		}

		/// <summary>
		/// Free text; nothing here checks which separator characters are given.
		/// </summary>
		[Category(cCategoryInputParameters)]
		public string TargetAndPropertyListSeparators
		{
			get { return GetAttributeValue(cTargetAndPropertyListSeparators); }
			set { SetAttributeValue(cTargetAndPropertyListSeparators, value); }
		}

		/// <summary>
		/// The converter only shapes editing; the attribute still stores the chosen text as a
		/// string.
		/// </summary>
		[Category(cCategoryInputParameters), TypeConverter(typeof(BuildSidekickToolsVersionConverter))]
		public string ToolsVersion
		{
			get { return GetAttributeValue(cToolsVersion); }
			set { SetAttributeValue(cToolsVersion, value); }
		}

		[Category(cCategoryInputParameters), 
		 TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string UnloadProjectsOnCompletion
		{
			get { return GetAttributeValue(cUnloadProjectsOnCompletion); }
			set { SetAttributeValue(cUnloadProjectsOnCompletion, value); }
		}

		[Category(cCategoryInputParameters),
		 TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string UseResultsCache
		{
			get { return GetAttributeValue(cUseResultsCache); }
			set { SetAttributeValue(cUseResultsCache, value); }
		}

		/// <summary>
		/// The only Required property here; the multi-file editor writes the selected files into
		/// one attribute string.
		/// </summary>
		[Category(cCategoryInputParameters),
		 Description("Set of MSBuild project files to build"),
		 Editor(typeof(BuildSidekick.Editors.FilesSelectionEditor), typeof(System.Drawing.Design.UITypeEditor)), Required]
		public string Projects
		{
			get { return GetAttributeValue(cProjects); }
			set { SetAttributeValue(cProjects, value); }
		}

		/// <summary>
		/// The string is stored as typed; nothing here splits or checks the name=value pairs, so
		/// "A=1;B" is kept unchanged.
		/// </summary>
		[Category(cCategoryInputParameters),
		 Description("Semicolon-delimited properties to be passed to the projects being built (every property should be in format propertyname=propertyvalue)")]
		public string Properties
		{
			get { return GetAttributeValue(cProperties); }
			set { SetAttributeValue(cProperties, value); }
		}

		[Category(cCategoryInputParameters),
		 TypeConverter(typeof(BuildSidekickBooleanConverter)),
		 Description("If set to True, relative paths in TargetOutputs will be adjusted relatively to the calling project")]
		public string RebaseOutputs
		{
			get { return GetAttributeValue(cRebaseOutputs); }
			set { SetAttributeValue(cRebaseOutputs, value); }
		}

		[Category(cCategoryInputParameters),
		 Description("If set to True, every target within the project will be built separately, regardless of success/failure of previous targets"),
		 TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string RunEachTargetSeparately
		{
			get { return GetAttributeValue(cRunEachTargetSeparately); }
			set { SetAttributeValue(cRunEachTargetSeparately, value); }
		}

		[Category(cCategoryInputParameters),
		 Description("If set to True, error in one of the projects stops building the remaining ones"),
		 TypeConverter(typeof(BuildSidekickBooleanConverter))]
		public string StopOnFirstFailure
		{
			get { return GetAttributeValue(cStopOnFirstFailure); }
			set { SetAttributeValue(cStopOnFirstFailure, value); }
		}

		/// <summary>
		/// Getter only and ReadOnly(true), so the value can be read from an existing attribute but
		/// never written through this element.
		/// </summary>
		[Category(cCategoryInputParameters),
		 Description("Set of output items returned from built projects"),
		 ReadOnly(true), Output]
		public string TargetOutputs
		{
			get { return GetAttributeValue(cTargetOutputs); }
		}

		/// <summary>
		/// Uses the target-selection editor; the chosen names are stored as a single attribute
		/// string.
		/// </summary>
		[Category(cCategoryInputParameters),
		 Description("Semicolon-delimited targets to be build in the projects"),
		 Editor(typeof(BuildSidekick.Editors.TargetSelectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Targets
		{
			get { return GetAttributeValue(cTargets); }
			set { SetAttributeValue(cTargets, value); }
		}

		#endregion

		#region Methods

		/// <summary>
		/// A new table per call, so changes a caller makes do not carry over to later calls.
		/// </summary>
		public override System.Collections.Hashtable GetOutputParameters()
		{
			System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
			// TargetOutputs is the single entry and is mapped to true.
			hashtable.Add(cTargetOutputs, true);
			return hashtable;
		}

		#endregion 
	}
}
