/*
 * Keeps one MSBuild project in static state for the whole process and builds a typed element tree
 * from its XML. Load reads a project file or converts a solution, then wraps the root in a
 * ProjectElement. AddChildrenElements then walks the XML recursively: CreateElement and the
 * Create* helpers pick an element class for each node, ParseImports loads imported files into the
 * tree, and SchemaValidation checks each element. Problems become LogMessage entries in Messages
 * and bits in _appMode, and AddApplicationModeDetails turns the bits into one closing summary
 * message. Load or CreateInstance must set up the shared document, path list, configuration and
 * message list before tree building, import handling or saving, and CloseProject releases them.
 * _initialXml holds a snapshot of the document so CheckDirty can tell whether it changed since the
 * load or the last WriteProject.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Reflection;

using Microsoft.Build.Evaluation;
using Microsoft.Build.Execution;
using BuildSidekick.Configuration;
using BuildSidekick.Core.Properties;
using BuildSidekick.Versions;

namespace BuildSidekick.ProjectDOM
{
	/// <summary>
    /// Represents the MSBuild project.
    /// </summary>
	public static class Project
	{		
		#region Public attributes
        
        public const int cDefaultPosition = -1;
        
        #endregion
        
		#region Private attributes

		private const string cProjectElement = "Project";
		private const string cPropertyGroupElement = "PropertyGroup";
		private const string cItemGroupElement = "ItemGroup";
		private const string cItemDefinitionGroupElement = "ItemDefinitionGroup";
		private const string cUsingTaskElement = "UsingTask";
		private const string cTargetElement = "Target";
		private const string cProjectExtensionsElement = "ProjectExtensions";
		private const string cImportElement = "Import";
		private const string cImportGroupElement = "ImportGroup";
		private const string cChooseElement = "Choose";
		private const string cWhenElement = "When";
		private const string cOtherwiseElement = "Otherwise";
		private const string cErrorElement = "Error";
		private const string cErrorElementFullNamespace = "Microsoft.Build.Tasks.Error";
		private const string cMessageElement = "Message";
		private const string cMessageElementFullNamespace = "Microsoft.Build.Tasks.Message";
		private const string cWarningElement = "Warning";
		private const string cWarningElementFullNamespace = "Microsoft.Build.Tasks.Warning";
		private const string cOnErrorElement = "OnError";

		/// <summary>
		/// Namespace given to the root Project element that CreateInstance builds for a new, empty
		/// project.
		/// </summary>
		private const string cProjectSchemaNamespace = "http://schemas.microsoft.com/developer/msbuild/2003";		
		private const string cEnvironmentPropertiesProperty = "EnvironmentProperties";
		/// <summary>
		/// Shared "quoted subject: detail" format used for trace and warning text; a path p.targets
		/// and detail T give "p.targets" in quotes, then a colon, a space and T.
		/// </summary>
		private const string cWarningFormat = "\"{0}\": {1}";
		/// <summary>
		/// The leading space is part of the text, so removing it in GetXml leaves no double space
		/// inside the start tag.
		/// </summary>
		private const string cXmlnsAttributeEmpty = " xmlns=\"\"";
		private const string cSolutionFileExtension = ".sln";

		/// <summary>
		/// Snapshot of InnerXml taken at creation, at load and after each WriteProject; CheckDirty
		/// compares the live document against it. It is set to empty for a converted solution.
		/// </summary>
		private static string _initialXml = null;
		private static XmlDocument _xmlDocument = null;
		/// <summary>
		/// True after CreateInstance or after a load that raised no ProjectDOMException; false
		/// after CloseProject or a failed load.
		/// </summary>
		private static bool _loaded = false;
		/// <summary>
		/// Paths of the root file and of every loaded import in this session.
		/// CheckCircularReference refuses any path already listed here, and ImportDelete removes
		/// entries when an import leaves the tree.
		/// </summary>
		private static List<string> _importedProjectsPaths = null;
		private static BuildConfiguration _buildConfiguration = null;
		/// <summary>
		/// Failure bits are OR'ed in while a project loads; Load and CreateInstance reset it to
		/// SuccessLoad.
		/// </summary>
		private static ApplicationMode _appMode = ApplicationMode.SuccessLoad;
		private static string _solutionPath = null;
		private static List<LogMessage> _messages = null;
		private static ProjectElement _projectElement = null;
		/// <summary>
		/// Filled on the first call to GetEnvironmentProperties and kept across CloseProject.
		/// </summary>
		private static Dictionary<string, string> _environmentProperties = null;
		/// <summary>
		/// Filled lazily by GetProjectToolset or GetToolsetPropertyValue, whichever runs first, and
		/// kept across CloseProject.
		/// </summary>
		private static IEnumerable<Toolset> _toolsets = null;

		/// <summary>
		/// SuccessLoad is zero, so it means no bit is set and is tested with equality, while the
		/// other values are tested with masks; for example, a failed import plus a failed
		/// validation gives 0x1 | 0x4 = 0x5.
		/// </summary>
		[Flags]
		private enum ApplicationMode
		{
			SuccessLoad = 0x0,
			ImportsLoadFailed = 0x1,
			UsingTasksLoadFailed = 0x2,
			SchemaValidationFailed = 0x4
		}

        #endregion
        
        #region Public Properties
        
        /// <summary>
        /// Set only when Load opens a solution file; it stays null for plain project files and for
        /// new projects.
        /// </summary>
        public static string SolutionPath
		{
			get { return _solutionPath; }
		}

		public static BuildConfiguration BuildConfiguration
		{
			get { return _buildConfiguration; }
			set { _buildConfiguration = value; }
		}

		public static ProjectElement ProjectElement
        {
			get { return _projectElement; }
			set { _projectElement = value; }
        }

		/// <summary>
		/// The private setter swaps the whole list: Load and CreateInstance assign a new one and
		/// CloseProject sets it to null, so a caller holding an old reference does not see later
		/// messages.
		/// </summary>
		public static List<LogMessage> Messages
        {
			get { return _messages; }
			private set { _messages = value; }
        }
		
		public static bool Loaded
		{
            get { return _loaded; }
		}

		#endregion		

		/// <summary>
		/// Creates a new empty project.
		/// </summary>
		public static void CreateInstance()
		{
			_appMode = ApplicationMode.SuccessLoad;
			_loaded = true;
			Messages = new List<LogMessage>();			
			
			_importedProjectsPaths = new List<string>();
			_buildConfiguration = new BuildConfiguration();
            _solutionPath = null;

			// Gives CreateInstance the same fresh state Load sets up, with a new document whose
			// only node is a Project root in the schema namespace.
			_xmlDocument = new XmlDocument();
            XmlNode projectNode = _xmlDocument.CreateElement(cProjectElement, cProjectSchemaNamespace);
			_xmlDocument.AppendChild(projectNode);

            ProjectElement = CreateProjectElement(_xmlDocument, false);
            // Subscribing here keeps _importedProjectsPaths in step when an import is later
            // deleted from the tree.
            ProjectElement.ChildDeleted += new EventHandler<BaseElementEventArgs>(ProjectElement_ChildDeleted);
            
			// The snapshot is taken after the root exists, so a brand-new project does not count
			// as dirty.
			_initialXml = _xmlDocument.InnerXml;
		}

		[Conditional("DEBUG")]
		private static void ObjectInvariant()
		{
		}

		#region Public Methods

		/// <summary>
		/// Only import deletions matter here: removing their paths lets the same file be imported
		/// again later without CheckCircularReference refusing it.
		/// </summary>
		static void ProjectElement_ChildDeleted(object sender, BaseElementEventArgs e)
		{
			if (e == null || e.Element == null || e.Element.ElementType != ElementType.Import)
				return;

			FreeImportsPaths(e.Element as ImportElement);
		}

		/// <summary>
		/// Frees resources associated with the project element that is to be either deleted as part of total project end of use, or move/copied (removed and then added again).
		/// </summary>
		/// <param name="import">Import element to be removed from XML.</param>
		public static void FreeImportsPaths(ImportElement import)
		{
			// The import's own files are freed first, then the imports nested inside the projects
			// it loaded. FindChildImports also returns this import again when it loaded something,
			// but List.Remove does nothing for a path that is already gone.
			ImportDelete(import);

			// Ensure all other children imports are properly freed in the base project list.
			List<ImportElement> childDependentImports = FindChildImports(import);
			foreach (ImportElement childDependentImport in childDependentImports)
			{
				if (childDependentImport != null)
				{
					ImportDelete(childDependentImport);
				}
			}
		}

		private static void ImportDelete(ImportElement import)
		{
			// Parse and see if there is a real path we need to clean up
			string path = ProcessPath(import, import.ImportedProject);
			if (CheckEmptyPath(path, import))
				return;

			foreach (string file in GetFiles(path))
			{
				// Check for self reference, which we never add and do not need to clean up
				if (file.Equals(ProjectElement.MSBuildProjectFullPath))
					continue;

				_importedProjectsPaths.Remove(file);
			}

		}

		/// <summary>
		/// Depth-first walk that collects every ImportElement which loaded at least one project,
		/// the parent included. Because an import's children are the imported ProjectElements, the
		/// walk reaches imports several files deep; imports that loaded nothing are left out.
		/// </summary>
		private static List<ImportElement> FindChildImports(BaseElement parent)
		{
			List<ImportElement> dependentImports = new List<ImportElement>();

			if (parent.ElementType == ElementType.Import)
			{
				ImportElement parentImport = (ImportElement)parent;
				if (parentImport.Children.Count != 0)
				{
					dependentImports.Add(parentImport);
				}
			}

			foreach (BaseElement child in parent.Children)
			{
				dependentImports.AddRange(FindChildImports(child));
			}

			return dependentImports;
		}

		/// <summary>
		/// Determines if the given file is a Visual Studio Solution.
		/// </summary>
		/// <param name="fileName">File name to determine if it is a solution.</param>
		/// <returns>When false, the file is assumed to be a normal project .proj or .csproj.</returns>
		public static bool CheckSolution(string fileName)
		{
			FileInfo fileInfo = new FileInfo(fileName);
			// The comparison ignores case, so "App.SLN" counts as a solution; a name with no
			// extension gives an empty Extension and returns false.
			return fileInfo.Extension.ToLower().Equals(cSolutionFileExtension.ToLower());
		}

		/// <summary>
		/// Loads an MSBuild project or a Visual Studio solution.
		/// </summary>
		/// <param name="projectFileName">The name of the document file to load.</param>
		public static void Load(string projectFileName)
		{
            // Per-project state is reset before anything is read; LoadRSP below writes into the
            // fresh Messages list and _buildConfiguration, so these assignments must come first.
            _appMode = ApplicationMode.SuccessLoad;
			Messages = new List<LogMessage>();
			_importedProjectsPaths = new List<string>();
			_buildConfiguration = new BuildConfiguration();
            _solutionPath = null;
			_xmlDocument = null;
            // Runs before the XML is parsed. Its failures only add a warning, and loading carries
            // on.
            LoadRSP(projectFileName);
			// On failure an error is already in Messages and Loaded is false; the early return
			// also skips the summary message.
			if (!LoadProjectElement(projectFileName))
				return;

            ProjectElement.ChildDeleted += new EventHandler<BaseElementEventArgs>(ProjectElement_ChildDeleted);
            
            // A solution has no project file of its own, so its path goes to SolutionPath instead
            // of the root element.
            if (!CheckSolution(projectFileName))
            {
	            ProjectElement.SetPath(projectFileName);
            }
            else
            {
	            _solutionPath = projectFileName;
            }
            
			// Registering the root file before children are parsed means an import that points
			// back at it is refused as circular.
			_importedProjectsPaths.Add(projectFileName);

			// Builds the whole tree, including imported projects and the validation of each child
			// element.
			AddChildrenElements(ProjectElement, _xmlDocument.DocumentElement);

			List<LogMessage> schemaMessages = new List<LogMessage>();
			// The root is validated here because AddChildrenElements validates only the children
			// it creates.
			if (!ProjectElement.ElementValidation(schemaMessages))
			{
				_appMode |= ApplicationMode.SchemaValidationFailed;
				Messages.AddRange(schemaMessages);
			}

			// Called only once the full tree, imports included, has been built.
			_buildConfiguration.SetTargetsBuildOrder();

            Logger.TraceEvent(TraceEventType.Information, String.Format(Resources.MessageProjectLoaded, projectFileName));

			// Add project load messages.
			AddApplicationModeDetails(projectFileName);
		}

		private static bool LoadProjectElement(string projectFileName)
		{
			// Set before the attempt and cleared only when a ProjectDOMException is caught; any
			// other exception type propagates and leaves it true.
			_loaded = true;

			try
			{
				if (CheckSolution(projectFileName))
				{
					_xmlDocument = SolutionConverter.Convert(projectFileName);
					// With an empty snapshot, CheckDirty reports a converted solution as changed
					// until it is written with WriteProject.
					_initialXml = String.Empty;
				}
				else
				{
					_xmlDocument = ReadProjectXml(projectFileName);
					_initialXml = _xmlDocument.InnerXml;
				}

				// imported is false, which marks this element as the root project rather than an
				// imported one.
				ProjectElement = CreateProjectElement(_xmlDocument, false);
			}
			catch (ProjectDOMException e)
			{
				Logger.TraceEvent(System.Diagnostics.TraceEventType.Critical, e.Message);
				Messages.Add(new LogMessage(
						LogViewSeverity.Error,
						Resources.ExceptionProjectLoadFailed,
						e,
						projectFileName,
						null));
				_loaded = false;
			}

			return _loaded;
		}

		private static void LoadRSP(string projectFileName)
        {
            try
            {
	            // A failure here becomes a Warning that carries the inner exception; the project
	            // still loads.
	            _buildConfiguration.LoadRSP(projectFileName);
            }
            catch (ProjectDOMException e)
            {
	            Messages.Add(new LogMessage(
					LogViewSeverity.Warning,
					e.Message,
					e.InnerException,
					projectFileName,
					null));
            }
        }
        
		/// <summary>
		/// Adds exactly one summary message per Load: either a success notice or a warning notice
		/// whose text names each failed area.
		/// </summary>
		private static void AddApplicationModeDetails(string projectFileName)
		{
            string description = String.Empty;
            
			if (_appMode == ApplicationMode.SuccessLoad)
			{
				description = Resources.AppModeSuccessLoad;
				Messages.Add(new LogMessage(
						LogViewSeverity.Information,
						Resources.MessageSuccessProjectLoad,
						description,
						projectFileName,
						null));
				return;
			}

			// Each set bit appends its description in a fixed order (imports, using tasks,
			// schema); for _appMode 0x5 the text is the imports description followed by the schema
			// description.
			if ((_appMode & ApplicationMode.ImportsLoadFailed) == ApplicationMode.ImportsLoadFailed)
				description += Resources.AppModeImportsLoadFailed;
			if ((_appMode & ApplicationMode.UsingTasksLoadFailed) == ApplicationMode.UsingTasksLoadFailed)
				description += Resources.AppModeUsingTasksLoadFailed;
			if ((_appMode & ApplicationMode.SchemaValidationFailed) == ApplicationMode.SchemaValidationFailed)
				description += Resources.AppModeSchemaValidationFailed;

			Messages.Add(new LogMessage(
					LogViewSeverity.Information,
					Resources.MessageProjectLoadedWithWarnings,
					description,
					projectFileName,
					null));
		}

		/// <summary>
		/// Clears all variables related to property and project loading.
		/// </summary>
		public static void CloseProject()
        {
            // Drops all per-project state. _toolsets, _environmentProperties and _appMode keep
            // their values.
            _xmlDocument = null;
            ProjectElement = null;
            
            _solutionPath = null;
            
            if (_importedProjectsPaths != null)
            {
	            _importedProjectsPaths.Clear();
	            _importedProjectsPaths = null;
            }
            
            _initialXml = null;
			_buildConfiguration = null;
			
			if (Messages != null)
			{
				Messages.Clear();
				Messages = null;
			}
            _loaded = false;
        }

		public static void ClearImportedProjectsPaths()
		{
			// Clearing this list means later imports of any file, the root included, are no longer
			// refused as circular.
			_importedProjectsPaths.Clear();
		}

		public static string GetXml()
		{
			string outerXml = _xmlDocument.OuterXml;
			// Line endings become CRLF: stripping every carriage return first and then expanding
			// each line feed turns both "a\r\nb" and "a\nb" into "a\r\nb", with no doubled
			// carriage returns.
			outerXml = outerXml.Replace("\r", String.Empty);
			outerXml = outerXml.Replace("\n", "\r\n");
			// Remove all XML namespace default attributes different than the Project schema element.
			outerXml = outerXml.Replace(cXmlnsAttributeEmpty, String.Empty);

			return outerXml;
		}

		/// <summary>
		/// Retrieves all environment properties from environment.
		/// </summary>
		/// <returns></returns>
		public static Dictionary<string, string> GetEnvironmentProperties()
		{
            // Every call returns the same dictionary instance, so a change made by one caller is
            // seen by all later callers.
            if (_environmentProperties != null)
                return _environmentProperties;

			_environmentProperties = new Dictionary<string, string>();

			// The table comes from MSBuild's public BuildParameters, which every MSBuild host
			// (including Mono's) provides. The result is cached for the life of the process, so
			// later environment changes are not seen.
			foreach (KeyValuePair<string, string> prop in new BuildParameters().EnvironmentProperties)
				_environmentProperties[prop.Key] = prop.Value;

			return _environmentProperties;
		}

		/// <summary>
		/// Returns the full path of the verson of MSBuild that has to be used.
		/// </summary>
		/// <returns></returns>
		public static string GetMSBuildBinPath()
		{
			// Returns exactly what GetMSBuildToolsPath returns.
			return GetMSBuildToolsPath();
		}

		/// <summary>
		/// Returns the full path of the verson of MSBuild that has to be used.
		/// </summary>
		/// <returns></returns>
		public static string GetMSBuildToolsPath()
		{
			// An empty string comes back when no toolset is found.
			Toolset toolset = GetProjectToolset();
			if (toolset != null)
			{
				return toolset.ToolsPath;
			}

			return String.Empty;
		}

		/// <summary>
		/// Toolsets are read once from the configuration file and the registry and then cached. An
		/// exact match on the loaded project's ToolsVersion wins; with no project or no match, the
		/// single V20 toolset is used, and Single throws InvalidOperationException if no toolset,
		/// or more than one, has that version.
		/// </summary>
		private static Toolset GetProjectToolset()
		{
			if (_toolsets == null)
			{
				ProjectCollection projectCollection = new ProjectCollection(
						ToolsetDefinitionLocations.ConfigurationFile |
						ToolsetDefinitionLocations.Registry);
				_toolsets = projectCollection.Toolsets;
			}

            // Check for exact toolset version match.
            if (ProjectElement != null)
            {
				Toolset toolset = _toolsets.FirstOrDefault(t =>
						t.ToolsVersion == ProjectElement.ToolsVersion);
				if (toolset != null)
				{
					return toolset;
				}
            }
            // Make sure at least V2 exists, otherwise kaboom later.
            return _toolsets.Single(t =>
					t.ToolsVersion == ToolsVersions.V20);
		}

		/// <summary>
		/// Returns the MSBuild version that has to be used.
		/// </summary>
		/// <returns></returns>
		public static string GetMSBuildToolsVersion()
		{
			// Returns the version of the same toolset GetProjectToolset picks, and V20 only if
			// that method returns null.
			Toolset toolset = GetProjectToolset();
			if (toolset != null)
			{
				return toolset.ToolsVersion;
			}

			return ToolsVersions.V20;
		}

		/// <summary>
		/// Returns the evaluated value of a property of the toolset the project uses.
		/// </summary>
		/// <returns></returns>
		public static string GetToolsetPropertyValue(string propertyName)
		{
			// Shares the lazy toolset cache with GetProjectToolset. Unlike that method there is no
			// fallback: if no toolset has the project's ToolsVersion, FirstOrDefault yields null
			// and the method returns null.
			if (_toolsets == null)
			{
				ProjectCollection projectCollection = new ProjectCollection(
						ToolsetDefinitionLocations.ConfigurationFile |
						ToolsetDefinitionLocations.Registry);
				_toolsets = projectCollection.Toolsets;
			}
			// V20 and an empty VisualStudioVersion are used when no project is loaded or its
			// ToolsVersion is empty.
			string toolsVersion = ToolsVersions.V20;
			string visualStudioVersion = "";
			if (ProjectElement != null && !String.IsNullOrEmpty(ProjectElement.ToolsVersion))
			{
				toolsVersion = ProjectElement.ToolsVersion;
				visualStudioVersion = ProjectElement.VisualStudioVersion;
			}

			Toolset toolset = _toolsets.FirstOrDefault(t =>
					t.ToolsVersion == toolsVersion);

			if (toolset != null && toolset.Properties != null)
			{
				if (visualStudioVersion == "")
				{
					// Fixed sub-toolset key used when the project names no VisualStudioVersion.
					visualStudioVersion = "11.0";
				}
				ProjectPropertyInstance propertyInstance;
				// Favor subtoolset properties over regular ones
				if (toolset.SubToolsets != null &&
						toolset.SubToolsets.ContainsKey(visualStudioVersion) &&
						toolset.SubToolsets[visualStudioVersion].Properties.TryGetValue(propertyName, out propertyInstance) &&
						propertyInstance != null)
				{
					return propertyInstance.EvaluatedValue;
				}

				if (toolset.Properties.TryGetValue(propertyName, out propertyInstance) &&
						propertyInstance != null)
				{
					return propertyInstance.EvaluatedValue;
				}
			}

			return null;
		}

		/// <summary>
		/// Creates an element from an xml node based on the parent it will be inserted in.
		/// </summary>
		/// <param name="node"></param>
		/// <param name="parent"></param>
		/// <returns></returns>
		public static BaseElement CreateElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
		{
			// A null parent means the node's document root becomes a new, non-imported
			// ProjectElement. Otherwise the parent's type decides which element class wraps the
			// node, and a parent type without a case throws ProjectDOMException, which
			// TryCreateElement reports as a warning.
			if (parent == null)
				return CreateProjectElement(node.OwnerDocument, false);

			switch (parent.ElementType)
			{
				case ElementType.Project: 
						return CreateProjectSubElement(parent, node, comments);
				case ElementType.PropertyGroup: 
						return new PropertyElement(parent, node, comments);
				case ElementType.ItemGroup: 
						return new ItemElement(parent, node, comments);
				// Definitions inside an ItemDefinitionGroup use ItemElement, the same class as
				// items in an ItemGroup.
				case ElementType.ItemDefinitionGroup: 
						return new ItemElement(parent, node, comments);
				case ElementType.Target: 
						return CreateTargetSubElement(parent, node, comments);
				case ElementType.Choose: 
						return CreateChooseCondition(parent, node, comments);
				case ElementType.When:
				case ElementType.Otherwise: 
						return CreateChooseConditionSubElement(parent, node, comments);
				case ElementType.Task:
						// Every child of a task is wrapped as an output element.
						return new OutputElement(parent, node, comments);
				case ElementType.Item:
						return new ItemMetadataElement(parent, node, comments);
				case ElementType.ImportGroup:
						// Every child of an ImportGroup is wrapped as an import, whatever its tag.
						return new ImportElement(parent, node, comments);
				default: 
						throw (new ProjectDOMException(
								String.Format(cWarningFormat,
								node.Name,
								Resources.ExceptionUndefinedProjectSchemaElement)));
			}
			
		}
		
		private static BaseElement CreateTargetSubElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
		{
			// GetNodeType throws for any tag it does not map, such as a task name, and the pre-3.5
			// checks throw on purpose; the empty catch sends both cases to CreateTask. So under a
			// pre-3.5 scheme a PropertyGroup or ItemGroup inside a target becomes a task element.
			try
			{
				switch (GetNodeType(node))
				{
					case ElementType.PropertyGroup:
							if (BuildConfiguration.IsPre35Scheme)
								throw (new ProjectDOMException(String.Empty));
							return new PropertyGroupElement(parent, node, comments);
					case ElementType.ItemGroup:
							if (BuildConfiguration.IsPre35Scheme)
								throw (new ProjectDOMException(String.Empty));
							return new ItemGroupElement(parent, node, comments);
					default:
							break;
				}
			}
			catch (ProjectDOMException) {}

			return CreateTask(parent, node, comments);
		}

		/// <summary>
		/// Reads and wraps one imported file with imported set to true. On ProjectDOMException,
		/// which ReadProjectXml raises for all its failures, both outputs stay null, a warning is
		/// filed against the importing project's path and ImportsLoadFailed is set.
		/// </summary>
		private static bool ProcessImportedProject(string path, ImportElement import, out XmlDocument xmlDocument, out ProjectElement importedProject)
		{
			xmlDocument = null;
			importedProject = null;

			try
			{
				xmlDocument = ReadProjectXml(path);
				importedProject = CreateProjectElement(xmlDocument, true);
			}
			catch (ProjectDOMException e)
			{				
				Logger.TraceEvent(TraceEventType.Warning, String.Format(cWarningFormat, path, e.Message));
				Messages.Add(new LogMessage(
						LogViewSeverity.Warning,
						Resources.ExceptionImportedProjectLoadFailed,
						e,
						import.Project.MSBuildProjectFullPath,
						import));
				_appMode |= ApplicationMode.ImportsLoadFailed;

				return false;
			}

			return true;
		}

		private static void NotifyConditionedImport(string path, ImportElement import)
		{
			// ParseImports loads files without evaluating the Condition attribute, so any
			// non-empty condition gets an informational note that the import was loaded anyway.
			if (!String.IsNullOrEmpty(import.Condition))
			{
				Logger.TraceEvent(TraceEventType.Information,
						String.Format(cWarningFormat, path, Resources.MessageImportLoadedRegardlessCondition));
				Messages.Add(new LogMessage(
						LogViewSeverity.Information,
						Resources.MessageImportLoaded,
						Resources.MessageImportLoadedRegardlessCondition,
						path,
						import));
			}
		}

		/// <summary>
		/// Expands wildcards in an import path into matching files. For a rooted "C:\a\b.targets"
		/// the root is "C:\" and the search pattern is "a\b.targets"; GetFilesRecursive finds
		/// directory "a" and then files named "b.targets" inside it. When nothing matches or no
		/// root is known, the original path comes back as the only entry.
		/// </summary>
		private static IList<string> GetFiles(string path)
		{
			string constructedRootDir = String.Empty;
			string relativePath = path;
            
			// If the path is absolute, determine the cache and construct the search based off it.
			if (Path.IsPathRooted(path))
			{
				constructedRootDir = Path.GetPathRoot(path);
                
				if (constructedRootDir.Length <= path.Length)
				{
					relativePath = path.Substring(constructedRootDir.Length);
				}
            }
            // Using current project as root
            else if (ProjectElement.MSBuildProjectFullPath != null)
            {
	            constructedRootDir = ProjectElement.MSBuildProjectDirectory;
            }

			if (!String.IsNullOrEmpty(constructedRootDir))
			{
				IList<string> files = GetFilesRecursive(constructedRootDir, relativePath);
				if (files.Count == 0)
				{
					return new [] { path };
				}

				return files;
			}

			return new [] { path };
		}

		/// <summary>
		/// Each call consumes the first path token: the last token is a file pattern, and each
		/// earlier token is a directory pattern, ".", ".." or "**".
		/// </summary>
		private static IList<string> GetFilesRecursive(string root, string relativePath)
		{
			try
			{
				// Both separators split the path, so "a/b\c.targets" gives ["a", "b",
				// "c.targets"]. A trailing separator leaves an empty last token, and the method
				// then returns an empty list.
				string[] tokens = relativePath.Trim().Split(new [] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });
				if (tokens.Length > 0 &&
						tokens.Last() != null &&
						tokens.Last().Length > 0)
				{
					string currentPathToken = tokens.First();
                    
					if (tokens.Length == 1)
					{
						// With one token left, it is matched as a file pattern in root only.
						return Directory.GetFiles(root, currentPathToken, SearchOption.TopDirectoryOnly).ToList();
					}
                    
					if (currentPathToken == ".." || currentPathToken == ".")
					{
						// "." and ".." are folded into root through GetFullPath, so they never
						// reach GetDirectories as search patterns.
						string newRootDir = Path.GetFullPath(Path.Combine(root, currentPathToken));
						return GetFilesRecursive(newRootDir, String.Join(Path.DirectorySeparatorChar.ToString(), tokens, 1, tokens.Length - 1));
					}

					List<string> files = new List<string>();
					if (currentPathToken == "**")
					{
						files.AddRange(Directory.GetFiles(root, tokens.Last(), SearchOption.TopDirectoryOnly));
						currentPathToken = "*";
					}


					// Any other token is used as a directory-name pattern, so wildcards such as
					// "v*" match several directories.
					string[] directories = Directory.GetDirectories(root, currentPathToken, SearchOption.TopDirectoryOnly);
					foreach (string directory in directories)
					{
						if (directory != null)
						{
							files.AddRange(GetFilesRecursive(directory, String.Join(Path.DirectorySeparatorChar.ToString(), tokens, 1, tokens.Length - 1)));
						}
					}

					return files;
				}				
			}
            catch {}

			// Reached when the last token is empty or an exception is thrown, such as a missing
			// directory or an invalid pattern; GetFiles then falls back to the original path.
			return new List<string>();
		}

		/// <summary>
		/// Loads an imported project.
		/// </summary>
		/// <param name="import">The ImportElement already created and added to the current imports.</param>
		public static bool ParseImports(ImportElement import)
		{
			// Empty or already-loaded files set ImportsLoadFailed and are skipped. A file that
			// fails to parse stops the loop and returns false, so later matches stay unloaded.
			// When a wildcard matches several files, ResolvedPath ends up as the last one loaded.
			string path = ProcessPath(import, import.ImportedProject);
			IList<string> files = GetFiles(path);
			
			foreach (string file in files)
			{
				if (CheckEmptyPath(file, import) ||
				    CheckCircularReference(file, import))
				{
					_appMode |= ApplicationMode.ImportsLoadFailed;
					continue;
				}

				XmlDocument xmlDocument = null;
				ProjectElement importedProject = null;
				if (!ProcessImportedProject(file, import, out xmlDocument, out importedProject))
					return false;

				import.ResolvedPath = file;
				// The path is set before the children are parsed, because nested imports and using
				// tasks resolve relative paths through ProcessPath against their own project.
				importedProject.SetPath(file);

				// Registering the file before its children are parsed makes a nested import back
				// to it count as circular.
				_importedProjectsPaths.Add(file);

				NotifyConditionedImport(file, import);

				// The imported project is filled first and only then attached under the import,
				// which is the link FindChildImports later follows.
				AddChildrenElements(importedProject, xmlDocument.DocumentElement);
				import.Children.Add(importedProject);
			}

			return true;
		}

		/// <summary>
		/// Turns a ProjectDOMException into a warning filed against the parent project's path, sets
		/// SchemaValidationFailed, and returns null so the caller skips the node and its whole
		/// subtree.
		/// </summary>
		private static BaseElement TryCreateElement(
				BaseElement parent,
				XmlNode childNode,
				List<XmlComment> comments)
		{
			BaseElement child = null;
			try
			{
				child = CreateElement(parent, childNode, comments);
			}
			catch (ProjectDOMException e)
			{
				Logger.TraceEvent(TraceEventType.Warning, e.Message);
				Messages.Add(new LogMessage(
						LogViewSeverity.Warning,
						Resources.ExceptionElementCreationFailed,
						e,
						parent.Project.MSBuildProjectFullPath,
						null));
				_appMode |= ApplicationMode.SchemaValidationFailed;

				return null;
			}

			return child;
		}

		public static void AddChildrenElements(BaseElement parent, XmlNode node)
		{
			// Comments collected since the last created element are handed to the next one and
			// then cleared. When creation fails the list is not cleared, so those comments pass to
			// the following element.
			List<XmlComment> comments = new List<XmlComment>();
			BaseElement child = null;
			// An inline-task UsingTask keeps its body unparsed.
			if (parent.ElementType == ElementType.UsingTaskWithInlineTask)
				return;

			foreach (XmlNode childNode in node.ChildNodes)
			{
				if (childNode == null)
					continue;

				switch (childNode.NodeType)
				{
					case XmlNodeType.Text:
					case XmlNodeType.Whitespace: continue;
					case XmlNodeType.Comment:
						comments.Add(childNode as XmlComment);
						continue;
				}

				// Child nodes of Property and ItemMetadata elements never become elements of their
				// own.
				if (parent.ElementType == ElementType.Property ||
				    parent.ElementType == ElementType.ItemMetadata)
					continue;
  				
				child = TryCreateElement(parent, childNode, comments);

				if (child == null)
					continue;

				parent.Children.Add(child);

				// The subtree is built before import parsing and validation, so each element is
				// validated with its children already present.
				if (child.HasChildren)
				{
					AddChildrenElements(child, childNode);
				}

				// Try to load imported projects
				if (child.ElementType == ElementType.Import)
				{
					// The result is ignored because failures are already recorded in Messages and
					// _appMode.
					ParseImports((ImportElement)child);
				}

				SchemaValidation(child);
  				
				comments.Clear();
			}
        }

        /// <summary>
        /// Tries to check child element against MSBuild schema.
        /// </summary>
        /// <param name="element"></param>
		private static void SchemaValidation(BaseElement element)
        {          
			// Any messages the element reports go into Messages, and SchemaValidationFailed is set
			// so the summary mentions them.
			List<LogMessage> schemaMessages = new List<LogMessage>();
			if (!element.ElementValidation(schemaMessages))
			{
				_appMode |= ApplicationMode.SchemaValidationFailed;
				Messages.AddRange(schemaMessages);
			}
        }

		/// <summary>
		/// Writes member XmlDocument to a file.
		/// </summary>
		/// <param name="fileName">File name to write XML contents to.</param>
		public static void WriteProject(string fileName)
		{
			// Writes the GetXml output (CRLF line endings, empty xmlns removed), not the raw
			// InnerXml. The root's path then moves to the new file, and the snapshot is reset so
			// CheckDirty reports the project as clean.
			TextWriter file = new StreamWriter(fileName);
            file.Write(Project.GetXml());
			ProjectElement.SetPath(fileName);
			file.Close();
            _initialXml = _xmlDocument.InnerXml;
		}

		public static bool CheckDirty()
		{
			// Compares the whole InnerXml text, so any change counts, including whitespace kept by
			// ReadProjectXml.
			return !_initialXml.Equals(_xmlDocument.InnerXml);
		}
        #endregion

		#region Private Methods

		private static XmlDocument ReadProjectXml(string projectFileName)
		{
			// Whitespace is preserved, so InnerXml and any saved file keep the file's original
			// layout. Every exception is wrapped in ProjectDOMException with a resource message,
			// so callers only need to catch that one type; the stream is closed in finally on
			// every path.
			XmlDocument xmlDocument = new XmlDocument();
			XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
			xmlReaderSettings.ConformanceLevel = ConformanceLevel.Auto;
			xmlReaderSettings.CheckCharacters = true;
			xmlReaderSettings.IgnoreWhitespace = false;
			xmlDocument.PreserveWhitespace = true;

			FileStream fileStream = null;
			try
			{
				fileStream = new FileStream(projectFileName, FileMode.Open, FileAccess.Read);
				XmlReader xmlReader = XmlReader.Create(fileStream, xmlReaderSettings);

				xmlDocument.Load(xmlReader);

				return xmlDocument;
			}
			catch (System.Xml.XmlException e)
			{
				throw (new ProjectDOMException(Resources.ExceptionProjectXmlLoadFailed, e));
			}
			catch (System.Security.SecurityException e)
			{
				throw (new ProjectDOMException(Resources.ExceptionSecurity, e));
			}
			catch (IOException e)
			{
				throw (new ProjectDOMException(Resources.ExceptionIO, e));
			}
			catch (UnauthorizedAccessException e)
			{
				throw (new ProjectDOMException(Resources.ExceptionUnauthorizedAccess, e));
			}
			catch (InvalidOperationException e)
			{
				throw (new ProjectDOMException(Resources.ExceptionProjectLoadFailed, e));
			}
			catch (ArgumentException e)
			{
				throw (new ProjectDOMException(Resources.ExceptionProjectLoadFailed, e));
			}
			catch (Exception e)
			{
				throw (new ProjectDOMException(Resources.ExceptionProjectLoadFailed, e));
			}
			finally
			{
				if (fileStream != null)
					fileStream.Close();
			}
		}

		/// <summary>
		/// Skips whitespace and the XML declaration and collects comments; any other top-level node
		/// must be the Project element, or ProjectDOMException is thrown. A document with no
		/// Project element also throws.
		/// </summary>
		private static ProjectElement CreateProjectElement(XmlDocument xmlDocument, bool imported)
		{
			ProjectElement projectElement = null;
			List<XmlComment> comments = new List<XmlComment>();
            
			if (xmlDocument.ChildNodes == null)
				throw (new ProjectDOMException(Resources.ExceptionAbsentProjectElement));

			foreach (XmlNode childNode in xmlDocument.ChildNodes)
			{
				if (childNode == null)
					continue;

				switch (childNode.NodeType)
				{
					case XmlNodeType.Whitespace: continue;
					case XmlNodeType.XmlDeclaration: continue;
					case XmlNodeType.Comment:
						comments.Add(childNode as XmlComment);
						continue;
				}
                
				// Name includes any prefix, so a root written as p:Project is rejected.
				if (!childNode.Name.Equals(cProjectElement))
				{
						throw (new ProjectDOMException(
								Resources.ExceptionAbsentProjectElement));
                }

				// Comments that appear before the root are attached to it.
				projectElement = new ProjectElement(childNode, comments, imported);
				comments.Clear();
				
			}

			if (projectElement == null)
			{
				throw (new ProjectDOMException(Resources.ExceptionAbsentProjectElement));
			}

			return projectElement;
		}

		/// <summary>
		/// A null element means paths resolve against the current root project. An empty or null
		/// path comes back unchanged.
		/// </summary>
		public static string ProcessPath(BaseElement element, string path)
		{
			ProjectElement project = element != null ? element.Project : ProjectElement;
			
			if (String.IsNullOrEmpty(path))
			{
				return path;
			}

			// Replace all the properties and their values into the path.
			if (path.IndexOf('$') != -1)
			{
				string newPath = path;
				// Matches only simple property references such as $(Dir); names containing a dot,
				// and item or metadata references, are left as written.
				Regex variablesRegExp = new Regex(@"(\$\(\w+\))");
				foreach (Match match in variablesRegExp.Matches(path))
				{
					if (match != null)
					{
						string value = Resolver.GetValue(project, match.Value, element);
						// A reference that Resolver cannot resolve (null) stays in the path as
						// written.
						if (value != null && match.Value.Length > 0)
						{
							newPath = newPath.Replace(match.Value, value);
						}
					}
				}
				path = newPath;
			}

			if (!Path.IsPathRooted(path))
			{
				// Relative paths are assumed to be relative to the current project being loaded.
				if (project.MSBuildProjectFullPath == null ||
				    String.IsNullOrEmpty(project.MSBuildProjectDirectory))
				{
					// If we do not know where we are, we should not touch the path and instead use it the way it is.
					return path;
				}
				// A relative "sub\a.targets" in a project whose directory is C:\p becomes
				// C:\p\sub\a.targets.
				return Path.Combine(project.MSBuildProjectDirectory, path);
			}
			
			return path;
		}

		/// <summary>
		/// Returns true for an empty path, which tells the caller to skip it, and logs why.
		/// </summary>
		private static bool CheckEmptyPath(string path, ImportElement import)
		{
			// Check for empty path
			if (!path.Equals(String.Empty))
				return false;
            
			// If the Project attribute had text that evaluated to empty, the message quotes that
			// text; if the attribute itself is empty, a plain "empty import" message is used.
			string pathCheckDescription = !import.ImportedProject.Equals(String.Empty)
			                              ? String.Format(
					                              cWarningFormat,
					                              import.ImportedProject,
					                              Resources.ExceptionImportProjectEvalutedEmpty)
			                              : Resources.ExceptionImportProjectEmpty;

			Logger.TraceEvent(TraceEventType.Warning, String.Format(
						cWarningFormat,
						import.Project.MSBuildProjectFullPath,
						pathCheckDescription));
			Messages.Add(new LogMessage(
					LogViewSeverity.Warning,
					Resources.ExceptionImportedProjectLoadFailed,
					pathCheckDescription,
					import.Project.MSBuildProjectFullPath,
					import));

			return true;
		}
        
        /// <summary>
        /// Exact string equality against every path loaded in this session, so a file reached twice
        /// by any route is refused, not only a real cycle.
        /// </summary>
        private static bool CheckCircularReference(string path, ImportElement import)
		{
			// Check for circular references
			if (!_importedProjectsPaths.Contains(path))
				return false;

			Logger.TraceEvent(TraceEventType.Warning, String.Format(
						cWarningFormat,
						path,
						Resources.ExceptionCircularReference));
			Messages.Add(new LogMessage(
					LogViewSeverity.Warning,
					Resources.ExceptionImportedProjectLoadFailed,
					String.Format(
							Resources.ExceptionCircularReference,
							path),
					import.Project.MSBuildProjectFullPath,
					import));

			return true;
		}

		/// <summary>
		/// Maps a direct child of a Project to its element class. ItemDefinitionGroup needs at
		/// least a 3.5 scheme, and inline UsingTask and ImportGroup need at least 4.0; otherwise
		/// they throw like unknown tags.
		/// </summary>
		private static BaseElement CreateProjectSubElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
		{
			ElementType nodeType = GetNodeType(node);

			switch (nodeType)
			{
				case ElementType.PropertyGroup: return new PropertyGroupElement(parent, node, comments);
				case ElementType.ItemGroup: return new ItemGroupElement(parent, node, comments);
				case ElementType.ItemDefinitionGroup: 
						if (BuildConfiguration.IsPre35Scheme)
							throw (new ProjectDOMException(
									String.Format(cWarningFormat,
									node.Name,
									Resources.ExceptionUndefinedProjectSchemaElement)));
						return new ItemDefinitionGroupElement(parent, node, comments);
				case ElementType.Choose: return new ChooseElement(parent, node, comments);
				case ElementType.ProjectExtensions: return new ProjectExtensionsElement(parent, node, comments);
				case ElementType.Target: return new TargetElement(parent, node, comments);
				case ElementType.Import: return new ImportElement(parent, node, comments);
				case ElementType.UsingTask:
						UsingTaskElement usingTask = new UsingTaskElement(parent, node, comments);
						// Resolve the assembly path if not weak-named
						if (!String.IsNullOrEmpty(usingTask.AssemblyFile))
						{
							usingTask.ResolvedPath = ProcessPath(usingTask, usingTask.AssemblyFile);
						}
						// A failed assembly load only sets UsingTasksLoadFailed; the element stays
						// in the tree.
						if (!TryLoadUsingTask(usingTask))
						{
							_appMode |= ApplicationMode.UsingTasksLoadFailed;
						}
						return usingTask;
				case ElementType.UsingTaskWithInlineTask:
						if (BuildConfiguration.IsPre40Scheme)
							throw (new ProjectDOMException(
									String.Format(cWarningFormat,
									node.Name,
									Resources.ExceptionUndefinedProjectSchemaElement)));
						UsingTaskWithInlineTaskElement usingTaskWithInlineTask = new UsingTaskWithInlineTaskElement(parent, node, comments);
						// Resolve the assembly path if not weak-named
						if (!String.IsNullOrEmpty(usingTaskWithInlineTask.AssemblyFile))
						{
							usingTaskWithInlineTask.ResolvedPath = ProcessPath(usingTaskWithInlineTask, usingTaskWithInlineTask.AssemblyFile);
						}
						if (!TryLoadUsingTaskWithInlineTask(usingTaskWithInlineTask))
						{
							_appMode |= ApplicationMode.UsingTasksLoadFailed;
						}
						return usingTaskWithInlineTask;
				case ElementType.ImportGroup: 
						if (BuildConfiguration.IsPre40Scheme)
							throw (new ProjectDOMException(
							           String.Format(cWarningFormat,
							                         node.Name,
							                         Resources.ExceptionUndefinedProjectSchemaElement)));
                        return new ImportGroupElement(parent, node, comments);
				default:
						throw (new ProjectDOMException(
								String.Format(cWarningFormat,
								node.Name,
								Resources.ExceptionUndefinedProjectSchemaElement)));
			}
		}

		public static bool TryLoadUsingTask(UsingTaskElement usingTask)
		{
			// AssemblyName is expanded through Resolver; ResolvedPath was set only when
			// AssemblyFile is non-empty.
			string expandedAssemblyName = Resolver.ResolveAll(usingTask.Project, usingTask.AssemblyName, usingTask);
			if (!AssemblyBrowserProxy.AssemblyBrowser.Load(expandedAssemblyName, usingTask.ResolvedPath))
			{
				Messages.Add(new LogMessage(
						LogViewSeverity.Warning,
						Resources.ExceptionUsingTaskLoadFailed,
						Resources.MessageAssemblyNotLoaded,
						usingTask.Project.MSBuildProjectFullPath,
						usingTask));

				return false;
			}

			return true;
		}

		public static bool TryLoadUsingTaskWithInlineTask(UsingTaskWithInlineTaskElement usingTask)
		{
			// The assembly must load first, and the task lookup runs only after that load succeeds
			// and only when no TaskFactory is named.
			if (!TryLoadUsingTask(usingTask))
			{
				return false;
			}

			if (String.IsNullOrEmpty(usingTask.TaskFactory))
			{
				// Check that the task can be found in the specified assembly
				bool found = AssemblyBrowserProxy.AssemblyBrowser.FindTask(usingTask.TaskName);
				if(!found)
				{
					Messages.Add(new LogMessage(
							LogViewSeverity.Warning,
							Resources.MessageTaskClassNotFound,
							Resources.MessageTaskNotFoundInLoadedAssembly,
							usingTask.Project.MSBuildProjectFullPath,
							usingTask));

					return false;
				}
			}

			return true;
		}

		private static BaseElement CreateTask(BaseElement parent, XmlNode node, List<XmlComment> comments)
		{
			// Known task wrappers come first, then OnError, and any other tag becomes a generic
			// ParametrizedTaskElement, so this method never throws for an unknown name.
			TaskElement taskElement = TaskWrappersFactory.GetTaskWrapper(parent, node, comments);
			
			if (taskElement != null)
			{
				return taskElement;
			}
             
			switch (node.Name)
			{
				case cOnErrorElement: return new OnErrorElement(parent, node, comments);
			}

			return new ParametrizedTaskElement(parent, node, comments);
		}

		private static BaseElement CreateChooseCondition(
				BaseElement parent,
				XmlNode node,
				List<XmlComment> comments)
		{
			// A Choose accepts only When and Otherwise children; anything else throws.
			ElementType nodeType = GetNodeType(node);

			switch (nodeType)
			{
				case ElementType.When: return new WhenElement(parent, node, comments);
				case ElementType.Otherwise: return new OtherwiseElement(parent, node, comments);				
				default:
						throw (new ProjectDOMException(
								String.Format(cWarningFormat,
								node.Name,
								Resources.ExceptionUndefinedProjectSchemaElement)));
			}
		}

		private static BaseElement CreateChooseConditionSubElement(BaseElement parent, XmlNode node, List<XmlComment> comments)
		{
			// When and Otherwise may hold PropertyGroup, ItemGroup and nested Choose elements
			// only.
			ElementType nodeType = GetNodeType(node);

			switch (nodeType)
			{
				case ElementType.PropertyGroup: return new PropertyGroupElement(parent, node, comments);
				case ElementType.ItemGroup: return new ItemGroupElement(parent, node, comments);
				case ElementType.Choose: return new ChooseElement(parent, node, comments);
				default:
						throw (new ProjectDOMException(
								String.Format(cWarningFormat,
								node.Name,
								Resources.ExceptionUndefinedProjectSchemaElement)));
            }
		}

		/// <summary>
		/// Unknown tags throw ProjectDOMException; CreateTargetSubElement relies on that to route
		/// task names to CreateTask.
		/// </summary>
		private static ElementType GetNodeType(XmlNode node)
		{
			// Maps tag names to element types.
			switch (node.Name)
			{
				case cProjectElement: return ElementType.Project;
				case cPropertyGroupElement: return ElementType.PropertyGroup;
				case cItemGroupElement: return ElementType.ItemGroup;
				case cItemDefinitionGroupElement: return ElementType.ItemDefinitionGroup;
				// A UsingTask counts as inline only when it has a Task child in its own namespace;
				// a Task child in another namespace leaves it a plain UsingTask.
				case cUsingTaskElement:
						// Do inline checking if using task has task with it
						if (node.HasChildNodes &&
								node.ChildNodes.OfType<XmlNode>().FirstOrDefault(
										child => child.Name == "Task" &&
										child.NamespaceURI == node.NamespaceURI) != null)
						{
							return ElementType.UsingTaskWithInlineTask;
						}
						return ElementType.UsingTask;
				case cTargetElement: return ElementType.Target;
				case cProjectExtensionsElement: return ElementType.ProjectExtensions;
				case cImportElement: return ElementType.Import;
				case cChooseElement: return ElementType.Choose;
				case cWhenElement: return ElementType.When;
				case cOtherwiseElement: return ElementType.Otherwise;
				case cImportGroupElement: return ElementType.ImportGroup;
				default:
						throw (new ProjectDOMException(
								String.Format(cWarningFormat,
								node.Name,
								Resources.ExceptionUndefinedProjectSchemaElement)));
			}
		}
        #endregion

	}

}
