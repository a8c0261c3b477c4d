namespace BuildSidekick.ProjectDOM {
	/// <summary>
	/// Names of the property categories.
	/// </summary>
	public class Categories {
		/// <summary>
		/// Category: Automatic Update
		/// All Pages: MSBuild
		/// </summary>
		public const string cCategoryUpdates = "Automatic Update";

		/// <summary>
		/// Category: Dependencies Search
		/// All Pages: MSBuild
		/// </summary>
		public const string cCategoryDependenciesSearch = "Dependencies Search";

		/// <summary>
		/// Category: General
		/// All Pages: MSBuild
		/// </summary>
		public const string cCategoryGeneral = "General";

		/// <summary>
		/// Category: Import Specific
		/// All Pages: MSBuild
		/// </summary>
		public const string cCategoryImportSpecific = "Import Specific";

		/// <summary>
		///  Category: Item Specific
		///  All Pages: MSBuild
		/// </summary>
		public const string cCategoryItemSpecific = "Item Specific";

		/// <summary>
		///  Category: ItemMetadata Specific
		///  All Pages: MSBuild
		/// </summary>
		public const string cCategoryItemMetadataSpecific = "ItemMetadata Specific";

		/// <summary>
		/// Category: Output Specific
		/// </summary>
		public const string cCategoryOutputSpecific = "Output Specific";

		/// <summary>
		/// Category: Project Specific
		/// All Pages: MSBuild
		/// </summary>
		public const string cCategoryProjectSpecific = "Project Specific";

		/// <summary>
		/// Category: System Properties
		/// All Pages: MSBuild
		/// </summary>
		public const string cCategorySystemProperties = "System Properties";

		/// <summary>
		/// Category: ProjectExtensions Specific
		/// All Pages: MSBuild
		/// </summary>
		public const string cCategoryProjectExtensionsSpecific = "ProjectExtensions Specific";

		/// <summary>
		/// Category: Property Specific
		/// All Pages: MSBuild
		/// </summary>
		public const string cCategoryPropertySpecific = "Property Specific";

		/// <summary>
		/// Category: Target Specific
		/// All Pages: MSBuild
		/// </summary>
		public const string cCategoryTargetSpecific = "Target Specific";

		/// <summary>
		/// Category: Task Specific
		/// All Pages: MSBuild
		/// </summary>
		public const string cCategoryTaskSpecific = "Task Specific";

		/// <summary>
		/// Category: UsingTask Specific
		/// All Pages: MSBuild
		/// </summary>
		public const string cCategoryUsingTaskSpecific = "UsingTask Specific";

		/// <summary>
		/// Category: Input Parameters
		/// All Pages: Batch
		/// </summary>
		public const string cCategoryInputParameters = "Input Parameters";

		/// <summary>
		/// Category: Output Parameters
		/// All Pages: Batch
		/// </summary>
		public const string cCategoryOutputParameters = "Output Parameters";

		/// <summary>
		/// Category: Connection
		/// All Pages: Batch
		/// </summary>
		public const string cCategoryConnection = "Connection";

		/// <summary>
		/// Category: MSDN Help
		/// All Pages: Help
		/// </summary>
		public const string cCategoryMsdnHelp = "MSDN Help";

		/// <summary>
		/// Category: Raw XML Editor Font
		/// All Pages: Code Editor
		/// </summary>
		public const string cCategoryRawXmlFont = "Raw XML Editor";
	}
}
