using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;

namespace BuildSidekick.Editors
{
    /// <summary>
    /// Modal multi-file picker. The picked files are appended to the ';'-separated list already in
    /// the value, which is kept as typed (relative paths, $(Prop) and @(Item) references stay);
    /// files under the project folder are written relative to it.
    /// </summary>
    public class FilesSelectionEditor : UITypeEditor
    {
        private const char cSeparator = ';';
        private const string cFilter = "All files (*.*)|*.*";

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string projectDirectory = ProjectPaths.GetProjectDirectory();

            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Multiselect = true;
                openFileDialog.CheckFileExists = true;
                openFileDialog.Filter = cFilter;
                if (!string.IsNullOrEmpty(projectDirectory) && Directory.Exists(projectDirectory))
                {
                    openFileDialog.InitialDirectory = projectDirectory;
                }

                // A cancelled dialog leaves the value exactly as it was.
                if (openFileDialog.ShowDialog() != DialogResult.OK || openFileDialog.FileNames.Length == 0)
                {
                    return value;
                }

                string text = value == null ? string.Empty : value.ToString();
                return AppendFiles(text, openFileDialog.FileNames, projectDirectory);
            }
        }

        private static string AppendFiles(string text, string[] fileNames, string projectDirectory)
        {
            List<string> entries = new List<string>();
            foreach (string entry in text.Split(cSeparator))
            {
                if (entry.Trim().Length > 0)
                {
                    entries.Add(entry.Trim());
                }
            }

            List<string> added = new List<string>();
            foreach (string fileName in fileNames)
            {
                string path = ProjectPaths.MakeRelative(fileName, projectDirectory);
                if (!entries.Exists(e => string.Equals(e, path, StringComparison.OrdinalIgnoreCase)) &&
                    !added.Exists(e => string.Equals(e, path, StringComparison.OrdinalIgnoreCase)))
                {
                    added.Add(path);
                }
            }

            if (added.Count == 0)
            {
                return text;
            }

            string addedText = string.Join(cSeparator.ToString(), added.ToArray());
            string trimmed = text.TrimEnd();
            if (trimmed.Trim().Length == 0)
            {
                return addedText;
            }
            // The typed text is kept verbatim; only the separator is added when it is missing.
            return trimmed.EndsWith(cSeparator.ToString()) ? trimmed + addedText : trimmed + cSeparator + addedText;
        }
    }
}
