using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// The common page of the Options dialog for a list of files kept in a StringCollection of the
    /// settings (custom imports, using-task assemblies, task-editor assemblies): a description, the
    /// list, and Add / Remove buttons. Add opens a file dialog and keeps each chosen file that
    /// <see cref="AcceptFile"/> accepts; the collection is edited in place. An entry whose file is
    /// missing is shown greyed.
    /// </summary>
    public abstract class FileListControl : UserControl
    {
        private const string cMissingToolTip = "The file does not exist.";

        private readonly string _fileFilter;
        private readonly string _fileDialogTitle;
        private StringCollection _entries;

        protected readonly Label labelDescription;
        protected readonly ListView listViewEntries;
        protected readonly ColumnHeader columnEntry;
        protected readonly Button buttonAdd;
        protected readonly Button buttonRemove;
        protected readonly FlowLayoutPanel panelButtons;

        /// <param name="description">The text above the list.</param>
        /// <param name="entryColumn">The header of the list's column.</param>
        /// <param name="fileFilter">The filter of the file dialog.</param>
        /// <param name="fileDialogTitle">The title of the file dialog.</param>
        protected FileListControl(string description, string entryColumn, string fileFilter, string fileDialogTitle)
        {
            _fileFilter = fileFilter;
            _fileDialogTitle = fileDialogTitle;
            labelDescription = new Label();
            listViewEntries = new ListView();
            columnEntry = new ColumnHeader();
            buttonAdd = new Button();
            buttonRemove = new Button();
            panelButtons = new FlowLayoutPanel();
            SuspendLayout();

            labelDescription.Dock = DockStyle.Top;
            labelDescription.Name = "labelDescription";
            labelDescription.Height = 36;
            labelDescription.Padding = new Padding(0, 0, 0, 4);
            labelDescription.Text = description;

            columnEntry.Text = entryColumn;
            columnEntry.Width = 380;

            listViewEntries.Dock = DockStyle.Fill;
            listViewEntries.Name = "listViewEntries";
            listViewEntries.View = View.Details;
            listViewEntries.FullRowSelect = true;
            listViewEntries.HideSelection = false;
            listViewEntries.MultiSelect = true;
            listViewEntries.ShowItemToolTips = true;
            listViewEntries.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewEntries.Columns.Add(columnEntry);
            listViewEntries.SelectedIndexChanged += (sender, e) => UpdateButtons();
            listViewEntries.KeyDown += ListViewEntries_KeyDown;
            listViewEntries.Resize += (sender, e) => FitColumn();

            buttonAdd.Name = "buttonAdd";
            buttonAdd.Text = "&Add...";
            buttonAdd.Size = new Size(90, 23);
            buttonAdd.Click += ButtonAdd_Click;

            buttonRemove.Name = "buttonRemove";
            buttonRemove.Text = "&Remove";
            buttonRemove.Size = new Size(90, 23);
            buttonRemove.Click += (sender, e) => RemoveSelected();

            panelButtons.Dock = DockStyle.Right;
            panelButtons.FlowDirection = FlowDirection.TopDown;
            panelButtons.Width = 100;
            panelButtons.Padding = new Padding(6, 0, 0, 0);
            panelButtons.Name = "panelButtons";
            panelButtons.Controls.Add(buttonAdd);
            panelButtons.Controls.Add(buttonRemove);

            Controls.Add(listViewEntries);
            Controls.Add(panelButtons);
            Controls.Add(labelDescription);
            Name = "FileListControl";
            Size = new Size(400, 415);
            ResumeLayout(false);
            UpdateButtons();
        }

        /// <summary>
        /// Whether the chosen file may be listed; a refusal tells the user why.
        /// </summary>
        protected abstract bool AcceptFile(string path);

        /// <summary>
        /// The collection edited (in place).
        /// </summary>
        protected StringCollection Entries
        {
            get { return _entries; }
            set { _entries = value; }
        }

        /// <summary>
        /// The entries shown, in order (for tests and the dialog).
        /// </summary>
        internal List<string> ShownEntries
        {
            get
            {
                List<string> shown = new List<string>();
                foreach (ListViewItem item in listViewEntries.Items)
                {
                    shown.Add((string)item.Tag);
                }
                return shown;
            }
        }

        /// <summary>
        /// Shows the collection.
        /// </summary>
        protected void FillList()
        {
            listViewEntries.BeginUpdate();
            try
            {
                listViewEntries.Items.Clear();
                if (_entries != null)
                {
                    foreach (string entry in _entries)
                    {
                        listViewEntries.Items.Add(CreateItem(entry));
                    }
                }
            }
            finally
            {
                listViewEntries.EndUpdate();
            }
            FitColumn();
            UpdateButtons();
        }

        /// <summary>
        /// Lists an entry unless it is there already (compared as full paths for a file, as text
        /// otherwise); either way it ends up selected. False when it was there already.
        /// </summary>
        protected bool AddEntry(string entry)
        {
            if (_entries == null || String.IsNullOrEmpty(entry))
            {
                return false;
            }

            foreach (ListViewItem item in listViewEntries.Items)
            {
                if (String.Equals(Normalize((string)item.Tag), Normalize(entry), StringComparison.OrdinalIgnoreCase))
                {
                    SelectOnly(item);
                    return false;
                }
            }

            _entries.Add(entry);
            ListViewItem added = listViewEntries.Items.Add(CreateItem(entry));
            SelectOnly(added);
            FitColumn();
            return true;
        }

        /// <summary>
        /// Removes the selected entries from the list and the collection.
        /// </summary>
        protected void RemoveSelected()
        {
            if (_entries == null)
            {
                return;
            }
            List<ListViewItem> selected = new List<ListViewItem>();
            foreach (ListViewItem item in listViewEntries.SelectedItems)
            {
                selected.Add(item);
            }
            if (selected.Count == 0)
            {
                return;
            }
            int index = selected[0].Index;
            foreach (ListViewItem item in selected)
            {
                _entries.Remove((string)item.Tag);
                listViewEntries.Items.Remove(item);
            }
            if (listViewEntries.Items.Count > 0)
            {
                SelectOnly(listViewEntries.Items[Math.Min(index, listViewEntries.Items.Count - 1)]);
            }
            UpdateButtons();
        }

        /// <summary>
        /// A file that exists, or an entry that is no file name (an assembly name).
        /// </summary>
        protected virtual bool EntryExists(string entry)
        {
            return File.Exists(ResolvePath(entry));
        }

        /// <summary>
        /// The file an entry names: a relative entry is taken beside the program.
        /// </summary>
        protected static string ResolvePath(string entry)
        {
            try
            {
                return Path.IsPathRooted(entry) ? entry : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, entry);
            }
            catch (ArgumentException)
            {
                return entry;
            }
        }

        protected virtual string Normalize(string entry)
        {
            try
            {
                return Path.GetFullPath(ResolvePath(entry));
            }
            catch (Exception)
            {
                return entry;
            }
        }

        private ListViewItem CreateItem(string entry)
        {
            ListViewItem item = new ListViewItem(entry);
            item.Tag = entry;
            if (!EntryExists(entry))
            {
                item.ForeColor = SystemColors.GrayText;
                item.ToolTipText = cMissingToolTip;
            }
            else
            {
                item.ToolTipText = entry;
            }
            return item;
        }

        private void SelectOnly(ListViewItem item)
        {
            listViewEntries.SelectedItems.Clear();
            item.Selected = true;
            item.Focused = true;
            item.EnsureVisible();
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            buttonRemove.Enabled = listViewEntries.SelectedItems.Count > 0;
        }

        private void FitColumn()
        {
            int width = listViewEntries.ClientSize.Width - 4;
            if (width > 50)
            {
                columnEntry.Width = width;
            }
        }

        private void ListViewEntries_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                RemoveSelected();
                e.Handled = true;
            }
        }

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            string[] files;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = _fileDialogTitle;
                dialog.Filter = _fileFilter;
                dialog.Multiselect = true;
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                files = dialog.FileNames;
            }

            foreach (string file in files)
            {
                if (AcceptFile(file))
                {
                    AddEntry(file);
                }
            }
        }
    }
}
