using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

using BuildSidekick.Editors;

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
            string projectDirectory = ProjectPaths.GetProjectDirectory();
            string current = value == null ? string.Empty : value.ToString().Trim();

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Multiselect = false;
                openFileDialog.CheckFileExists = false;
                openFileDialog.Filter = cFilter;

                // Start where the current file is, if it can be found; else in the project folder.
                string currentPath = ProjectPaths.ResolvePath(current, projectDirectory);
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

                return ProjectPaths.MakeRelative(openFileDialog.FileName, projectDirectory);
            }
        }
    }
}
