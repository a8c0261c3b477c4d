/*
 * Shows a list of names in a dialog, narrows it as the filter text changes, and returns the chosen
 * names when OK is clicked or a row is double-clicked. The constructor copies the names into
 * _items, builds the controls, sets the selection mode and fills the list once. Every filter edit
 * refills the list from _items through FillList, which also refreshes the OK button. Accept copies
 * the selection into SelectedItems before it sets DialogResult, so SelectedItems holds the choice
 * only after an OK close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// A small picker: a list of names narrowed by a filter box; OK (or a double-click) returns the
    /// selected names. Used by the Options dialog for the assemblies of the GAC and for the loggers
    /// of an assembly.
    /// </summary>
    public class FormPickList : BaseDialog
    {
        /// <summary>
        /// A copy of the names passed in, in their given order. The filter never changes it, so
        /// clearing the filter brings back every name.
        /// </summary>
        private readonly List<string> _items;

        private Label labelPrompt;
        private Label labelFilter;
        private TextBox textBoxFilter;
        private ListBox listBoxItems;
        private Button buttonOK;
        private Button buttonCancel;

        public FormPickList(string title, string prompt, IEnumerable<string> items, bool multiSelect)
        {
            _items = new List<string>(items);
            InitializeComponent();
            Text = title;
            labelPrompt.Text = prompt;
            // MultiExtended lets Shift and Ctrl pick several rows. One allows a single name, so
            // SelectedItems then holds at most one entry.
            listBoxItems.SelectionMode = multiSelect ? SelectionMode.MultiExtended : SelectionMode.One;
            FillList();
        }

        /// <summary>
        /// The names selected when the dialog closed with OK.
        /// </summary>
        public string[] SelectedItems { get; private set; } = new string[0];

        /// <summary>
        /// The names shown (those that match the filter).
        /// </summary>
        internal ListBox List
        {
            get { return listBoxItems; }
        }

        internal TextBox Filter
        {
            get { return textBoxFilter; }
        }

        private void FillList()
        {
            // The filter is trimmed, so a filter of spaces only shows everything. Matching is a
            // case-insensitive substring test: the filter "log" keeps both "FileLogger" and
            // "LogViewer".
            string filter = textBoxFilter.Text.Trim();
            listBoxItems.BeginUpdate();
            try
            {
                // Clearing the list also drops the selection, so a refill starts with nothing
                // selected unless exactly one name remains.
                listBoxItems.Items.Clear();
                foreach (string item in _items)
                {
                    if (filter.Length == 0 || item.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        listBoxItems.Items.Add(item);
                    }
                }
            }
            finally
            {
                listBoxItems.EndUpdate();
            }
            // A single match is preselected, so OK or Enter can accept it at once.
            if (listBoxItems.Items.Count == 1)
            {
                listBoxItems.SelectedIndex = 0;
            }
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            buttonOK.Enabled = listBoxItems.SelectedIndices.Count > 0;
        }

        private void Accept()
        {
            // A double-click on an empty list reaches this point with nothing selected. Returning
            // leaves the dialog open and SelectedItems unchanged.
            if (listBoxItems.SelectedIndices.Count == 0)
            {
                return;
            }
            List<string> selected = new List<string>();
            foreach (object item in listBoxItems.SelectedItems)
            {
                selected.Add((string)item);
            }
            SelectedItems = selected.ToArray();
            // Setting DialogResult closes the modal dialog. SelectedItems is filled first, so the
            // caller can read it after ShowDialog returns.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            labelPrompt = new Label();
            labelFilter = new Label();
            textBoxFilter = new TextBox();
            listBoxItems = new ListBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();

            labelPrompt.AutoSize = true;
            labelPrompt.Location = new Point(12, 9);
            labelPrompt.Name = "labelPrompt";

            labelFilter.AutoSize = true;
            labelFilter.Location = new Point(12, 33);
            labelFilter.Name = "labelFilter";
            labelFilter.Text = "&Filter:";

            textBoxFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxFilter.Location = new Point(60, 30);
            textBoxFilter.Name = "textBoxFilter";
            textBoxFilter.Size = new Size(412, 20);
            textBoxFilter.TabIndex = 0;
            textBoxFilter.TextChanged += (sender, e) => FillList();
            textBoxFilter.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Down && listBoxItems.Items.Count > 0)
                {
                    listBoxItems.Focus();
                    if (listBoxItems.SelectedIndices.Count == 0)
                    {
                        listBoxItems.SelectedIndex = 0;
                    }
                    e.Handled = true;
                }
            };

            listBoxItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listBoxItems.IntegralHeight = false;
            listBoxItems.Location = new Point(12, 56);
            listBoxItems.Name = "listBoxItems";
            listBoxItems.Size = new Size(460, 262);
            listBoxItems.Sorted = false;
            listBoxItems.TabIndex = 1;
            listBoxItems.SelectedIndexChanged += (sender, e) => UpdateButtons();
            listBoxItems.DoubleClick += (sender, e) => Accept();

            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Location = new Point(316, 328);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 2;
            buttonOK.Text = "OK";
            buttonOK.Click += (sender, e) => Accept();

            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(397, 328);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "Cancel";

            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(484, 361);
            Controls.Add(labelPrompt);
            Controls.Add(labelFilter);
            Controls.Add(textBoxFilter);
            Controls.Add(listBoxItems);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimumSize = new Size(300, 250);
            Name = "FormPickList";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
