using System;
using System.IO;

using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Editors
{
    /// <summary>
    /// Paths as the file and folder pickers of the property grid (here and in the task editors)
    /// read and write them: relative to the folder of the open project.
    /// </summary>
    public static class ProjectPaths
    {
        /// <summary>
        /// The folder of the open project file, or null.
        /// </summary>
        public static string GetProjectDirectory()
        {
            try
            {
                if (Project.ProjectElement != null && !string.IsNullOrEmpty(Project.ProjectElement.MSBuildProjectFullPath))
                {
                    return Project.ProjectElement.MSBuildProjectDirectory;
                }
            }
            catch (ArgumentException)
            {
            }
            return null;
        }

        /// <summary>
        /// The full path of a typed value, or null when it is empty, holds a reference such as
        /// $(Prop), or is not a valid path.
        /// </summary>
        public static string ResolvePath(string path, string directory)
        {
            if (string.IsNullOrEmpty(path) || path.IndexOfAny(new char[] { '$', '@', '%', ';' }) >= 0)
            {
                return null;
            }
            try
            {
                if (!Path.IsPathRooted(path))
                {
                    if (string.IsNullOrEmpty(directory))
                    {
                        return null;
                    }
                    path = Path.Combine(directory, path);
                }
                return Path.GetFullPath(path);
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (NotSupportedException)
            {
                return null;
            }
        }

        /// <summary>
        /// The path relative to the directory when it lies under it, else the path as it is.
        /// </summary>
        public static string MakeRelative(string path, string directory)
        {
            if (string.IsNullOrEmpty(directory))
            {
                return path;
            }
            string prefix = directory.EndsWith(Path.DirectorySeparatorChar.ToString()) ? directory : directory + Path.DirectorySeparatorChar;
            StringComparison comparison = Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            if (path.StartsWith(prefix, comparison))
            {
                return path.Substring(prefix.Length);
            }
            return path;
        }
    }
}
