/*
 * Lets a property grid value be picked with a folder browser. EditValue opens the dialog at the
 * folder the current text resolves to, or else at the project folder. A chosen folder is passed
 * through MakeRelative, which shortens it against the project folder; a cancelled or empty choice
 * hands back the value unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

using BuildSidekick.Editors;

namespace BuildSidekick.DefaultTaskEditors.Editors
{
    /// <summary>
    /// Modal folder picker. The picked folder replaces the value (relative to the project folder
    /// when it lies under it); a cancelled dialog keeps the typed text, and a list of folders has
    /// to be typed by hand.
    /// </summary>
    public class FolderSelectionEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string projectDirectory = ProjectPaths.GetProjectDirectory();
            string current = value == null ? string.Empty : value.ToString().Trim();

            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.ShowNewFolderButton = true;

                string currentPath = ProjectPaths.ResolvePath(current, projectDirectory);
                // Only an existing folder is preselected. Text that resolves to null, or to a
                // folder that is missing, falls back to the project folder; with neither, the
                // dialog opens at its own default.
                if (currentPath != null && Directory.Exists(currentPath))
                {
                    folderBrowserDialog.SelectedPath = currentPath;
                }
                else if (!string.IsNullOrEmpty(projectDirectory) && Directory.Exists(projectDirectory))
                {
                    folderBrowserDialog.SelectedPath = projectDirectory;
                }

                if (folderBrowserDialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(folderBrowserDialog.SelectedPath))
                {
                    // The original object is returned, not the trimmed text, so the value stays
                    // exactly as it was.
                    return value;
                }

                return MakeRelative(folderBrowserDialog.SelectedPath, projectDirectory);
            }
        }

        /// <summary>
        /// The project folder itself becomes "." rather than an empty value.
        /// </summary>
        private static string MakeRelative(string path, string directory)
        {
            // With no project folder there is nothing to be relative to, so the path is kept
            // whole.
            if (string.IsNullOrEmpty(directory))
            {
                return path;
            }
            // Where the separator is a backslash, as on Windows, paths compare case-insensitively;
            // elsewhere they compare ordinally.
            StringComparison comparison = Path.DirectorySeparatorChar == '\\' ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            // Dropping trailing separators makes "C:\proj\" and "C:\proj" compare equal.
            string trimmedDirectory = directory.TrimEnd(Path.DirectorySeparatorChar);
            string trimmedPath = path.TrimEnd(Path.DirectorySeparatorChar);
            if (string.Equals(trimmedPath, trimmedDirectory, comparison))
            {
                return ".";
            }
            // The separator on the prefix stops a sibling such as "C:\projX" from matching
            // "C:\proj". For "C:\proj\src" the prefix "C:\proj\" is cut off, which leaves "src".
            string prefix = trimmedDirectory + Path.DirectorySeparatorChar;
            if (trimmedPath.StartsWith(prefix, comparison))
            {
                return trimmedPath.Substring(prefix.Length);
            }
            // A folder outside the project keeps its full path as given, including any trailing
            // separator.
            return path;
        }
    }
}
