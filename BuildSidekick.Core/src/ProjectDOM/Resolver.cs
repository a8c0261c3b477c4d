using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using BuildSidekick.Core.Properties;
using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
	//Does not work for properties like $(PropName)\$(PropName2) 
	//[Notice the \ in between the properties]
	//Known limitations:
	//------------------
	//MSBuildBinPath
	/// <summary>
	/// Resolves properties and item values
	/// </summary>
	public static class Resolver
	{
		private const string cMSBuildProjectPrefix = "MSBuildProject";
		private const string cMSBuildBinPath = "MSBuildBinPath";
		private const string cMSBuildToolsPath = "MSBuildToolsPath";
		private const string cMSBuildToolsVersion = "MSBuildToolsVersion";
		private const string cMessageWarningFormat = "{0}: {1}";
		private const string cMSBuildThisFile = "MSBuildThisFile";
		private const string cMSBuildThisFileName = "MSBuildThisFileName";
		private const string cMSBuildThisFileFullPath = "MSBuildThisFileFullPath";
		private const string cMSBuildThisFileExtension = "MSBuildThisFileExtension";
		private const string cMSBuildThisFileDirectory = "MSBuildThisFileDirectory";
		private const string cMSBuildThisFileDirectoryNoRoot  = "MSBuildThisFileDirectoryNoRoot";
		
		//List of imported projects
		private static List<ProjectElement> _importedProjects;

		/// <summary>
		/// Get the value of a property or an item. Note, the value of a property might not
		/// be it's resolved value and might contain other properties
		/// </summary>
		/// <param name="project">The project that is being tracked</param>
		/// <param name="elementName">Name of the element - format - $(propertyName) or @(itemname)
		/// </param>
		/// <param name="currentElement">The element for which the value needs to be resolved</param>
		/// <returns>Value of the element or null if it is not found</returns>
		public static string GetValue(ProjectElement project, string elementName, BaseElement currentElement)
		{
			// _importedProjects is static and shared, so calls from more than one thread would
			// interfere with each other.
			_importedProjects = new List<ProjectElement>();
			return Resolve(project, elementName, currentElement);
		}
		/// <summary>
		/// Get the complete resolved value of unresolved string containing properties and items
		/// eg. "$(PropertyRoot)\Dir1" = "C:\Dir1" = DIR1
		/// </summary>
		/// <param name="project">Project that is being tracked and that needs to be used for resolution</param>
		/// <param name="unresolvedString">string containing properties and item that require resolution</param>
		/// <param name="currentElement">The element for which the value needs to be resolved</param>
		/// <returns>Resolved string</returns>
		public static string ResolveAll(ProjectElement project, string unresolvedString, BaseElement currentElement)
		{
			_importedProjects = new List<ProjectElement>();
			return ResolveAllFromString(project, unresolvedString, currentElement);
		}

		/// <summary>
		/// Resolves properties and items in the project
		/// </summary>
		/// <param name="_project">Project that is being tracked and that needs to be used for resolution</param>
		/// <param name="_elementName">Name of the parameter - format - $(propertyName) or @(itemname)
		/// </param>
		/// <param name="_currentElement">The element for which the value needs to be resolved</param>
		/// <returns>Value of the element or null if it is not found</returns>
		private static string Resolve(ProjectElement _project, string _elementName, BaseElement _currentElement)
		{
			string value = null;
			// Expects the $(Name) or @(Name) form; the name is taken by dropping two leading and
			// one trailing character, so "$(Abc)" gives "Abc".
			if ((_elementName.Length >= 3) && (_elementName[0] == '$'))
			{
				string propertyName = _elementName.Substring(2, _elementName.Length - 3);
				
				//Check Build Properties
				if ((value = GetPropertyValueFromBuildOptions(propertyName)) != null)
				{
					return value;
				}

				//Check Global Properties
				if ((value = GetGlobalPropertyValue(propertyName)) != null)
				{
					return value;
				}

				//Find in the open project
				if ((value = GetPropertyValue(_project, propertyName, _currentElement)) != null)
				{
					return value;
				}
				
				//Find in Registry project
				if ((value = Project.GetToolsetPropertyValue(propertyName)) != null)
				{
					return value;
				}

				//Check Project Variable
				if (propertyName.ToLower().StartsWith(cMSBuildProjectPrefix.ToLower()))
				{
					if ((value = GetProjectVariableValue(_project, propertyName)) != null)
					{
						return value;
					}
				}
				
				// Check ThisFile variable
				if (propertyName.ToLower().StartsWith(cMSBuildThisFile.ToLower()))
				{
					if ((value = GetMSBuildThisFilePropertyValue(_project, propertyName)) != null)
					{
						return value;
					}
				}
				
				//Check WEL - MSBuildBinPath
				if (propertyName.ToLower().Equals(cMSBuildBinPath.ToLower()))
				{
					return Project.GetMSBuildBinPath();
				}
				
				//Check WEL - MSBuildToolsPath
				if (propertyName.ToLower().Equals(cMSBuildToolsPath.ToLower()))
				{
					return Project.GetMSBuildToolsPath();
				}
				
				//Check WEL - MSBuildToolsVersion
				if (propertyName.ToLower().Equals(cMSBuildToolsVersion.ToLower()))
				{
					return Project.GetMSBuildToolsVersion();
				}

				//Find in the imported elements
				_importedProjects.Clear();
				MakeListOfImportedProjects(_project);

				if ((value = GetPropertyValueFromImportedProjects(propertyName)) != null)
				{
					return value;
				}

				//Find in the environment variables
				if ((value = GetEnvironmentVariableValue(propertyName)) != null)
				{
					return value;
				}
			}
			else if ((_elementName.Length >= 3) && (_elementName[0] == '@'))
			{
				string itemName = _elementName.Substring(2, _elementName.Length - 3);

				//Find in the open project
				if ((value = GetItemValue(_project, itemName, _currentElement)) != null)
				{
					return value;
				}

				//Find in the imported elements
				_importedProjects.Clear();
				MakeListOfImportedProjects(_project);

				if ((value = GetItemValueFromImportedProjects(itemName)) != null)
				{
					return value;
				}
			}
			else
			{
				// null means the syntax was not recognised; string.Empty means valid syntax with
				// no value found. Callers tell the two apart.
				return null;
			}

			//Indicate to the caller that the Value could not be found but was valid syntax
			return string.Empty;
		}

		/// <summary>
		/// Resolves ThisFile properties in the project
		/// </summary>
		/// <param name="project">Project that is being tracked and that needs to be used for resolution</param>
		/// <param name="propertyName">Name of the ThisFile property</param>
		/// <returns>Value of the property or null if it is not found</returns>
		private static string GetMSBuildThisFilePropertyValue(ProjectElement project, string propertyName)
		{
			// Every MSBuildThisFile* name maps to the open project file, even when the reference
			// sits inside an imported file.
			if (propertyName.ToLower().Equals(cMSBuildThisFile.ToLower()))
			{
				return project.MSBuildProjectFile;
			}
			
			if (propertyName.ToLower().Equals(cMSBuildThisFileName.ToLower()))
			{
				return project.MSBuildProjectName;
			}
			
			if (propertyName.ToLower().Equals(cMSBuildThisFileFullPath.ToLower()))
			{
				return project.MSBuildProjectFullPath;
			}
			
			if (propertyName.ToLower().Equals(cMSBuildThisFileExtension.ToLower()))
			{
				return project.MSBuildProjectExtension;
			}
			
			if (propertyName.ToLower().Equals(cMSBuildThisFileDirectory.ToLower()))
			{
				return AddTrailingDirectorySeparator(project.MSBuildProjectDirectory);
			}
			
			if (propertyName.ToLower().Equals(cMSBuildThisFileDirectoryNoRoot.ToLower()))
			{
				string fullDirectory = project.MSBuildProjectDirectory;
				// For C:\Work\Proj the root "C:\" is removed, giving "Work\Proj\".
				int rootLength = Path.GetPathRoot(fullDirectory).Length;

				return RemoveLeadingDirectorySeparator(
					AddTrailingDirectorySeparator(
						fullDirectory.Substring(rootLength)));
			}
			
			return null;
		}

		/// <summary>
		/// Remove a leading directory separator, when there is one.
		/// </summary>
		/// <returns>Path with no leading / separator.</returns>
		private static string RemoveLeadingDirectorySeparator(string path)
		{
			if (path.Length > 0 && IsDirectorySeparator(path[0]))
			{
				path = path.Substring(1);
			}
			return path;
		}

		/// <summary>
		/// Add a trailing directory separator, when there isn't one already.
		/// </summary>
		/// <returns>Path with a trailing / separator.</returns>
		private static string AddTrailingDirectorySeparator(string path)
		{
			// An empty path is returned unchanged, with no separator added.
			if (path.Length > 0 && !EndsWithDirectorySeparator(path))
			{
				path += Path.DirectorySeparatorChar;
			}
			return path;
		}

		/// <summary>
		/// Checks if the provided character is a directory separator.
		/// </summary>
		private static bool IsDirectorySeparator(char c)
		{
			return (c == Path.DirectorySeparatorChar ||
			        c == Path.AltDirectorySeparatorChar);
		}

		/// <summary>
		/// Checks if the provided path ends with a directory separator.
		/// </summary>
		private static bool EndsWithDirectorySeparator(string path)
		{
			return path.Length > 0 &&
				IsDirectorySeparator(path[path.Length - 1]);
		}

		/// <summary>
		/// Resolves each and every property and item found in the string with their resolved values
		/// </summary>
		/// <param name="_project">Project containing the reference</param>
		/// <param name="stringWithProperties">FileOut parameter containing the property and item elements</param>
		/// <param name="_currentElement">The element for which the value needs to be resolved</param>
		/// <returns>The value of the property/item or Property/Item string itself, if it can't be resolved
		/// </returns>
		private static string ResolveAllFromString(ProjectElement _project, string stringWithProperties, BaseElement _currentElement)
		{
			string resolvedString = stringWithProperties;

			//Inspect each regular expression from unresolved string
			Regex r = new Regex(@"(\$\(\w+\))|(\@\(\w+\))");

			// Matches are found in the original string, so values brought in by a replacement are
			// not expanded again. Unresolved or empty references stay as written.
			foreach (Match m in r.Matches(stringWithProperties))
			{
				if (m != null)
				{
					// Resolve is called again for every match, so a property whose value refers to
					// itself would recurse without end.
					string newValue = Resolve(_project, m.Value, _currentElement);
					if (!string.IsNullOrEmpty(newValue))
					{
						// Replace changes every occurrence of the reference at once; later matches
						// of the same text find nothing left to replace.
						resolvedString = resolvedString.Replace(m.Value,newValue);
					}
				}
			}

			return resolvedString;
		}

		/// <summary>
		/// Gets the value of the item element in the given parent element
		/// </summary>
		/// <param name="parent">Parent element where the search would be conducted folder</param>
		/// <param name="itemName">Name of the item whose value needs to be found</param>
		/// <param name="_currentElement">The element for which the value needs to be resolved</param>
		/// <returns>The items value or a null</returns>
		private static string GetItemValue(BaseElement parent, string itemName, BaseElement _currentElement)
		{
			foreach (BaseElement element in parent.Children)
			{
				//Process removes and excludes
				if(_currentElement != null && element != null && element.Equals(_currentElement))
				{
					break;
				}

				//Now process includes
				if (element != null)
				{
					string includeValue = null;
					if (element.ElementType == ElementType.Item && element.Name.Equals(itemName))
					{
						if (!(element is ItemElement))
						{
							continue;
						}

						includeValue = ((ItemElement) element).Include;
						if (includeValue == null)
						{
							continue;
						}

						// The first matching item is returned with its Include resolved against
						// its own project. Later items with the same name are not combined.
						return ResolveAllFromString(element.Project, includeValue, element);
					}

					//Do a depth first search
					includeValue = GetItemValue(element, itemName, _currentElement);

					if (includeValue != null)
					{
						return includeValue;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Gets the value of the item element from the imported projects
		/// </summary>
		/// <param name="itemName">Name of the item whose value needs to be found</param>
		/// <returns>The items value or a null</returns>
		private static string GetItemValueFromImportedProjects(string itemName)
		{
			for (int index = 0; index < _importedProjects.Count; index++)
			{
				if (_importedProjects[index] != null)
				{
					//At this stage imports are being resolved and importedProjects is being populated
					//Hence the variable currentElement has been supplied with a null value
					string value = GetItemValue(_importedProjects[index], itemName, null);
					if (value != null)
					{
						return value;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the value of the property element in the given parent element
		/// </summary>
		/// <param name="parent">Parent element where the search would be conducted folder</param>
		/// <param name="propertyName">Name of the property whose value needs to be fetched</param>
		/// <param name="_currentElement">The element for which the value needs to be resolved</param>
		/// <returns>The value of the property or null</returns>
		private static string GetPropertyValue(BaseElement parent, string propertyName, BaseElement _currentElement)
		{
			string result = null;
			foreach (BaseElement element in parent.Children)
			{
				//Process removes and excludes
				if(_currentElement != null && element != null && element.Equals(_currentElement))
				{
					break;
				}

				//Now process includes
				if (element != null)
				{
					// Property names are compared without regard to case, as in MSBuild; item
					// names above are compared exactly.
					if (element.ElementType == ElementType.Property && element.Name.ToLower().Equals(propertyName.ToLower()))
					{
						if (element.Parent == null || element.Parent.Parent == null)
						{
							continue;
						}

						ElementType parentParentType = element.Parent.Parent.ElementType;
						// A property inside When/Otherwise is still used, with only a warning
						// logged, because which branch applies is not evaluated.
						if (parentParentType == ElementType.When ||
						    parentParentType == ElementType.Otherwise)
						{
							string message = string.Format(cMessageWarningFormat,
							                               propertyName,
							                               BuildSidekick.Core.Properties.Resources.MessagePropertyBelongsToChoose);
							Logger.TraceEvent(
								System.Diagnostics.TraceEventType.Warning, 
								message);
						}

						if (!(element is PropertyElement))
						{
							continue;
						}

						string value = ((PropertyElement) element).Value;
						
						if (value == null)
						{
							continue;
						}

						result = ResolveAllFromString(element.Project, value, element);
					}
					
					// Only group-like containers are searched, so properties inside Target
					// elements are never returned.
					if (element.ElementType == ElementType.PropertyGroup ||
					    element.ElementType == ElementType.Choose ||
					    element.ElementType == ElementType.When ||
					    element.ElementType == ElementType.Otherwise)
					{
						//Do a depth first search
						string value = GetPropertyValue(element, propertyName, _currentElement);

						if (value != null)
						{
							result = value;
						}

						if (_currentElement != null && IsAncestorOf(element, _currentElement))
						{
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Checks if the given element is an ancestor of another element.
		/// </summary>
		private static bool IsAncestorOf(BaseElement ancestor, BaseElement element)
		{
			for (BaseElement current = element.Parent; current != null; current = current.Parent)
			{
				if (current.Equals(ancestor))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Identifies the list of all the imported projects (imported projects cannot be
		/// 100% deterministic due to the conditions specified in the import) and makes
		/// a list of all the import projects for subsequent discovery
		/// </summary>
		/// <param name="parent">The parent element where imports are to be searched</param>
		private static void MakeListOfImportedProjects(BaseElement parent)
		{
			// Walks the whole tree and gathers every nested ProjectElement whatever its import
			// condition, without duplicates, in depth-first order; earlier imports win.
			foreach (BaseElement element in parent.Children)
			{
				if (element != null)
				{
				    ProjectElement importedProject = element as ProjectElement;
					if (importedProject != null)
					{
					    if (!_importedProjects.Contains(importedProject))
					    {
					        _importedProjects.Add(importedProject);
					    }
					}

					//Do a dfs
					MakeListOfImportedProjects(element);
				}
			}
		}

		/// <summary>
		/// Gets the value of the property from the imported projects
		/// </summary>
		/// <param name="propertyName">Name of the property whose value needs to be fetched</param>
		/// <returns>The value of the property or null</returns>
		private static string GetPropertyValueFromImportedProjects(string propertyName)
		{
			for (int index = 0; index < _importedProjects.Count; index++)
			{
				if (_importedProjects[index] != null)
				{
					//At this stage imports are being resolved and importedProjects is being populated
					//Hence the variable currentElement has been supplied with a null value
					string value = GetPropertyValue(_importedProjects[index], propertyName, null);
					if (value != null)
					{
						return value;
					}
				}
			}

			return null;
		}

		//Result is not always deterministic - Its what the value
		//of the property is after its Evaluate method is called - eg. $(MSBuildProjectFile)
		/// <summary>
		/// Get a property value referenced directly by MSbuild under MSBuildProject 
		/// in according to the environment in the project
		/// </summary>
		/// <param name="_project">Root element representing '_Project' which is being tracked</param>
		/// <param name="projectVariableName">Name of the project variable</param>
		/// <returns>The value of the item determined as above.
		/// Null - If can't find the item
		/// </returns>
		private static string GetProjectVariableValue(ProjectElement _project, string projectVariableName)
		{
			// The name is looked up as a property of ProjectElement, so $(MSBuildProjectFile)
			// reads ProjectElement.MSBuildProjectFile. A non-string property gives null.
			PropertyInfo projectVariableProperty = PropertyCache.GetProperty(_project, projectVariableName);
			if (projectVariableProperty == null)
			{
				return null;
			}

			return projectVariableProperty.GetValue(_project, null) as string;
		}

		/// <summary>
		/// Gets the value of the property from the build properties specified in the application options
		/// </summary>
		/// <param name="buildProperty">Name of the property whose value should be looked for</param>
		/// <returns>The value of the property or null</returns>
		private static string GetPropertyValueFromBuildOptions(string buildProperty)
		{
			// Names are compared without regard to case; the first match wins.
			foreach (PropertyConfiguration buildPropertyConfig in Project.BuildConfiguration.ProjectProperties)
			{
				if (buildPropertyConfig != null && 
				    buildPropertyConfig.Name.ToLower().Equals(buildProperty.ToLower()))
				{
					return buildPropertyConfig.Value;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the global property specified in applications options
		/// </summary>
		/// <param name="globalProperty">Global property to search for</param>
		/// <returns>Value of the property or null</returns>
		private static string GetGlobalPropertyValue(string globalProperty)
		{
			foreach (PropertyConfiguration globalPropertyConfig in
			         BuildSidekickConfiguration.Instance.ApplicationConfiguration.GlobalProperties)
			{
				if (globalPropertyConfig != null && 
				    globalPropertyConfig.Name.ToLower().Equals(globalProperty.ToLower()))
				{
					return globalPropertyConfig.Value;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets a property value determined by MSbuild 'from the environment'
		/// </summary>
		/// <param name="environmentVariableName">EnvironmentVariable required by MSbuild in the project</param>
		/// <returns>Returns the value of the environment variable defined by msbuild (i.e to import)
		/// Look for Heading "Environment Variables" in the following link:
		/// http://msdn.microsoft.com/en-us/library/ms171464%28VS.80%29.aspx
		/// Returns Null - If can't find the item
		/// </returns>
		private static string GetEnvironmentVariableValue(string environmentVariableName)
		{
			//Get the Build Options Value
			foreach (KeyValuePair<string, string> propertyValue in 
			         Project.BuildConfiguration.PropertyConfigurationInfo)
			{
				if (propertyValue.Key.ToLower().Equals(environmentVariableName.ToLower()))
				{
					return propertyValue.Value;
				}
			}

			//Get the Predefined properties Value
			Dictionary<string, string> predefinedProperties =
				Project.GetEnvironmentProperties();
			foreach (KeyValuePair<string, string> property in predefinedProperties)
			{
				if (property.Key != null && property.Key.ToLower().Equals(environmentVariableName.ToLower()))
				{
					return property.Value;
				}
			}

			return null;
		}
	}
}
