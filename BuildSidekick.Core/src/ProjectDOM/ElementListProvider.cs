/*
 * Builds auto-completion name lists by walking the project tree depth-first from
 * Project.ProjectElement, visiting each element before its children. GetElementList collects the
 * names of every element of one type; for properties it then appends names from the build
 * configuration, the global settings, the environment, the project element's own reflected
 * properties and fixed MSBuild names. GetItemMetadataList collects the metadata names declared
 * under items with a given name, then appends the built-in metadata names. Each call builds a new
 * list, and Project.ProjectElement must be set beforehand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Reflection;

using BuildSidekick.Configuration;

namespace BuildSidekick.ProjectDOM
{
    /// <summary>
    /// Builds auto-completion name lists from the current project tree; every list is free of
    /// duplicates, and the case-sensitive Contains check keeps the first spelling seen.
    /// </summary>
    public class ElementListProvider
    {
        private const string cMSBuildBinPath = "MSBuildBinPath";
        private const string cMSBuildToolsPath = "MSBuildToolsPath";
        private const string cMSBuildProjectPrefix = "MSBuildProject";

        /// <summary>
        /// Names come out in tree order, so the first matching element in the document comes first.
        /// For example, property elements named "Out", "OUT" and "Out" give ["Out", "OUT"].
        /// </summary>
        public static List<string> GetElementList(ElementType elementType)
        {
            List<string> result = new List<string>();

            CreateElementsList(elementType, Project.ProjectElement, result);

            if (elementType == ElementType.Property)
            {
                AddSpecialProperties(result);
            }

            return result;
        }

        /// <summary>
        /// The item name must match exactly. An item with no metadata in the project still gets the
        /// eleven built-in names.
        /// </summary>
        public static List<string> GetItemMetadataList(string itemName)
        {
            List<string> result = new List<string>();

            CreateItemMetadataList(itemName, Project.ProjectElement, result);

            AddWellKnownMetadata(result);

            return result;
        }

        private static void AddWellKnownMetadata(List<string> elements)
        {
            // Built-in metadata is added after the project's own, so names defined in the project
            // come first.
            string[] wellKnownMetadata = new string[] { "FullPath", "RootDir", "Filename", "Extension", "RelativeDir", "Directory", "RecursiveDir", "Identity", "ModifiedTime", "CreatedTime", "AccessedTime" };
            foreach(string metadata in wellKnownMetadata)
            {
                // Because the check is case-sensitive, project metadata named "filename" does not
                // suppress "Filename", so both appear.
                if (!elements.Contains(metadata))
                {
                    elements.Add(metadata);
                }
            }
        }

        private static void CreateItemMetadataList(string itemName, BaseElement element, List<string> list)
        {
            if (element.ElementType == ElementType.ItemMetadata)
            {
                string metadataName = element.Name;

                // The metadata name is compared to the item name case-sensitively; a metadata
                // element needs a parent here.
                if ((element.Parent.Name == itemName) && (list.Contains(metadataName) == false))
                {
                    list.Add(metadataName);
                }
            }

            // The walk does not stop at a matching element; every descendant is visited, whether
            // or not it matched.
            foreach (BaseElement childElement in element.Children)
            {
                CreateItemMetadataList(itemName, childElement, list);
            }
        }

        private static void CreateElementsList(ElementType elementType, BaseElement element, List<string> list)
        {
            if (element.ElementType == elementType)
            {
                string named = element.Name;

                // Each Contains call scans the whole list, so building the list takes time
                // quadratic in the number of distinct names.
                if (list.Contains(named) == false)
                {
                    list.Add(named);
                }
            }

            foreach (BaseElement childElement in element.Children)
            {
                CreateElementsList(elementType, childElement, list);
            }
        }

        private static void AddSpecialProperties(List<string> elements)
        {
            string name = string.Empty;

            // The order sets the list order: project tree, project configuration, global,
            // environment, MSBuildProject* properties of the project element, then MSBuildBinPath.
            foreach (PropertyConfiguration property in Project.BuildConfiguration.ProjectProperties)
            {
                name = property.Name;

                if (elements.Contains(name) == false)
                {
                    elements.Add(name);
                }
            }

            foreach (PropertyConfiguration property in BuildSidekickConfiguration.Instance.ApplicationConfiguration.GlobalProperties)
            {
                name = property.Name;

                if (elements.Contains(name) == false)
                {
                    elements.Add(name);
                }
            }

            // Environment names are only offered when the setting is on.
            if (BuildSidekickConfiguration.Instance.ApplicationConfiguration.ShowEnvironmentPropertiesInIntellisense)
            {
                // Only the keys are used, and they are added in the dictionary's enumeration
                // order.
                Dictionary<string, string> environmentProperties = Project.GetEnvironmentProperties();
                foreach (KeyValuePair<string, string> property in environmentProperties)
                {
                    name = property.Key;

                    if (elements.Contains(name) == false)
                    {
                        elements.Add(name);
                    }
                }
            }

            // These are names of the project element's reflected properties, not their values, so
            // this step needs no loaded values.
            PropertyInfo[] browsableProperties = PropertyCache.GetBrowsableProperties(Project.ProjectElement);

            foreach (PropertyInfo property in browsableProperties)
            {
                name = property.Name;

                // StartsWith here is case-sensitive, so only names that begin with exactly
                // "MSBuildProject" are added, such as a property named MSBuildProjectFile.
                if (name.StartsWith(cMSBuildProjectPrefix))
                {
                    if (elements.Contains(name) == false)
                    {
                        elements.Add(name);
                    }
                }
            }

            // MSBuildBinPath is offered whatever the scheme, unlike MSBuildToolsPath below.
            if (elements.Contains(cMSBuildBinPath) == false)
            {
                elements.Add(cMSBuildBinPath);
            }

            // MSBuildToolsPath is added only when IsPre35Scheme is false.
            if (!Project.BuildConfiguration.IsPre35Scheme)
            {
                if (elements.Contains(cMSBuildToolsPath) == false)
                {
                    elements.Add(cMSBuildToolsPath);
                }
            }
        }

    }
}
