using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

using BuildSidekick.ProjectDOM;

namespace BuildSidekick.DefaultTaskEditors.Editors
{
    /// <summary>
    /// Modal single-file picker. The picked path replaces the value (relative to the project
    /// folder when the file lies under it); a cancelled dialog keeps the typed text.
    /// </summary>
    public class FileSelectionEditor : UITypeEditor
    {
        private const string cFilter = "All files (*.*)|*.*";

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string projectDirectory = GetProjectDirectory();
            string current = value == null ? string.Empty : value.ToString().Trim();

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Multiselect = false;
                openFileDialog.CheckFileExists = false;
                openFileDialog.Filter = cFilter;

                // Start where the current file is, if it can be found; else in the project folder.
                string currentPath = ResolvePath(current, projectDirectory);
                if (currentPath != null && Directory.Exists(Path.GetDirectoryName(currentPath)))
                {
                    openFileDialog.InitialDirectory = Path.GetDirectoryName(currentPath);
                    openFileDialog.FileName = Path.GetFileName(currentPath);
                }
                else if (!string.IsNullOrEmpty(projectDirectory) && Directory.Exists(projectDirectory))
                {
                    openFileDialog.InitialDirectory = projectDirectory;
                }

                if (openFileDialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(openFileDialog.FileName))
                {
                    return value;
                }

                return MakeRelative(openFileDialog.FileName, projectDirectory);
            }
        }

        private static string GetProjectDirectory()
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
        private static string ResolvePath(string path, string directory)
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

        private static string MakeRelative(string path, string directory)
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
