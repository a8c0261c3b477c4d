/*
 * Keeps a caller's property list in step with a Name/Value grid. FillPropertiesList copies the
 * list into rows. After that, each grid change calls StoreRows, which rebuilds the whole list from
 * the rows and then flags repeated names on the rows. The Remove button is enabled only while
 * GetRowsToRemove finds a row that is not the new row. RestoreFocus gives the keyboard focus back
 * to the grid when nothing in the window holds it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BuildSidekick.Configuration;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// A Name / Value grid over a list of properties (the global properties passed to every
    /// build), edited in place: after each change the list holds the rows that have a name, in
    /// order. Values offer $( @( %( completion from the open project. Duplicate names are left to
    /// the dialog's check on OK; the grid marks them meanwhile.
    /// </summary>
    public class PropertiesEditor : UserControl
    {
        private const string cDescription = "Global properties, passed to every build (like /p:Name=Value).";
        private const string cDuplicateError = "This name is used more than once.";

        /// <summary>
        /// The caller's list, supplied through PropertiesList and rewritten by StoreRows; while it
        /// is null the grid starts empty and edits are not written anywhere.
        /// </summary>
        private List<PropertyConfiguration> _properties;
        /// <summary>
        /// True while FillPropertiesList adds rows. Each Rows.Add raises RowsAdded, and without
        /// this guard StoreRows would clear _properties while the fill loop is still enumerating
        /// it.
        /// </summary>
        private bool _filling;

        private Label labelDescription;
        private DataGridViewIntelliSense gridProperties;
        private DataGridViewTextBoxColumn columnName;
        private DataGridViewTextBoxColumn columnValue;
        private FlowLayoutPanel panelButtons;
        private Button buttonRemove;

        public PropertiesEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The list edited (in place).
        /// </summary>
        public List<PropertyConfiguration> PropertiesList
        {
            set { _properties = value; }
        }

        /// <summary>
        /// The grid (for tests).
        /// </summary>
        internal DataGridView Grid
        {
            get { return gridProperties; }
        }

        /// <summary>
        /// Shows the list.
        /// </summary>
        public void FillPropertiesList()
        {
            _filling = true;
            try
            {
                gridProperties.Rows.Clear();
                if (_properties != null)
                {
                    foreach (PropertyConfiguration property in _properties)
                    {
                        if (property != null)
                        {
                            gridProperties.Rows.Add(property.Name, property.Value);
                        }
                    }
                }
            }
            finally
            {
                _filling = false;
            }
            // Duplicates are marked after the guard is lifted, since StoreRows, which also marks
            // them, was skipped during the fill.
            MarkDuplicates();
            UpdateButtons();
        }

        /// <summary>
        /// Writes the rows back into the list: each row with a name, trimmed, in order.
        /// </summary>
        private void StoreRows()
        {
            if (_filling || _properties == null)
            {
                return;
            }
            // The list is rebuilt from scratch on every change. Rows "A", "  " and " B " give the
            // list A, B; names are trimmed but values are kept as typed.
            _properties.Clear();
            foreach (DataGridViewRow row in gridProperties.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                // A cell that was never filled holds null, which Convert.ToString turns into an
                // empty string, so such a row counts as blank.
                string name = Convert.ToString(row.Cells[columnName.Index].Value).Trim();
                if (name.Length == 0)
                {
                    continue;
                }
                string value = Convert.ToString(row.Cells[columnValue.Index].Value);
                _properties.Add(new PropertyConfiguration(name, value));
            }
            MarkDuplicates();
        }

        private void MarkDuplicates()
        {
            // Names are counted ignoring case, so "Config" and "config" make a count of 2 and both
            // rows get the error text.
            Dictionary<string, int> counts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            foreach (DataGridViewRow row in gridProperties.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                string name = Convert.ToString(row.Cells[columnName.Index].Value).Trim();
                if (name.Length > 0)
                {
                    int count;
                    counts.TryGetValue(name, out count);
                    counts[name] = count + 1;
                }
            }
            foreach (DataGridViewRow row in gridProperties.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                string name = Convert.ToString(row.Cells[columnName.Index].Value).Trim();
                int count;
                // Blank rows and rows whose name occurs once have their error text cleared, so an
                // earlier mark goes away once the clash is gone.
                row.ErrorText = name.Length > 0 && counts.TryGetValue(name, out count) && count > 1 ? cDuplicateError : String.Empty;
            }
        }

        private void UpdateButtons()
        {
            buttonRemove.Enabled = GetRowsToRemove().Count > 0;
        }

        /// <summary>
        /// The selected rows, or the row of the current cell; never the new row.
        /// </summary>
        private List<DataGridViewRow> GetRowsToRemove()
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in gridProperties.SelectedRows)
            {
                if (!row.IsNewRow)
                {
                    rows.Add(row);
                }
            }
            // With cell selection, whole rows are often not selected, so the row of the current
            // cell is used instead.
            if (rows.Count == 0 && gridProperties.CurrentCell != null)
            {
                DataGridViewRow row = gridProperties.Rows[gridProperties.CurrentCell.RowIndex];
                if (!row.IsNewRow)
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// Removes the selected rows, or the row of the current cell.
        /// </summary>
        private void RemoveSelectedRows()
        {
            List<DataGridViewRow> rows = GetRowsToRemove();
            if (rows.Count == 0)
            {
                return;
            }
            // Any pending cell text is dropped and edit mode is closed before rows are taken out,
            // so no removed row is still being edited.
            gridProperties.CancelEdit();
            gridProperties.EndEdit();
            foreach (DataGridViewRow row in rows)
            {
                gridProperties.Rows.Remove(row);
            }
            // Removing rows from code does not raise UserDeletedRow, so the list is stored here
            // instead.
            StoreRows();
            UpdateButtons();
        }

        /// <summary>
        /// Focuses the grid when nothing in the window has the focus.
        /// </summary>
        private void RestoreFocus()
        {
            // This can run later through BeginInvoke, after the control is gone or hidden; in
            // those cases, or when the grid already has the focus, nothing is done.
            if (IsDisposed || !gridProperties.Visible || gridProperties.ContainsFocus)
            {
                return;
            }
            Form form = FindForm();
            // If another control in the form holds the focus, the user moved there on purpose, so
            // the focus is not pulled back.
            if (form != null && HasFocusedControl(form))
            {
                return;
            }
            gridProperties.Focus();
        }

        private static bool HasFocusedControl(Control parent)
        {
            // Focused is true only for the control itself, so the whole tree is searched
            // recursively.
            foreach (Control child in parent.Controls)
            {
                if (child.Focused || HasFocusedControl(child))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Value changes, added rows and rows the user deletes all call StoreRows, which keeps the
        /// list current after every edit.
        /// </summary>
        private void InitializeComponent()
        {
            labelDescription = new Label();
            gridProperties = new DataGridViewIntelliSense();
            columnName = new DataGridViewTextBoxColumn();
            columnValue = new DataGridViewTextBoxColumn();
            panelButtons = new FlowLayoutPanel();
            buttonRemove = new Button();
            ((System.ComponentModel.ISupportInitialize)gridProperties).BeginInit();
            SuspendLayout();

            labelDescription.Dock = DockStyle.Top;
            labelDescription.Height = 22;
            labelDescription.Name = "labelDescription";
            labelDescription.Text = cDescription;

            columnName.HeaderText = "Name";
            columnName.Name = "columnName";
            columnName.Width = 130;
            columnName.SortMode = DataGridViewColumnSortMode.NotSortable;

            columnValue.HeaderText = "Value";
            columnValue.Name = "columnValue";
            columnValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            columnValue.SortMode = DataGridViewColumnSortMode.NotSortable;

            gridProperties.Dock = DockStyle.Fill;
            gridProperties.Name = "gridProperties";
            gridProperties.AllowUserToAddRows = true;
            gridProperties.AllowUserToDeleteRows = true;
            gridProperties.AllowUserToResizeRows = false;
            gridProperties.RowHeadersWidth = 24;
            gridProperties.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gridProperties.BackgroundColor = SystemColors.Window;
            gridProperties.Columns.Add(columnName);
            gridProperties.Columns.Add(columnValue);
            gridProperties.CellValueChanged += (sender, e) => StoreRows();
            gridProperties.RowsAdded += (sender, e) => StoreRows();
            gridProperties.UserDeletedRow += (sender, e) => { StoreRows(); UpdateButtons(); };
            gridProperties.CurrentCellChanged += (sender, e) => UpdateButtons();
            gridProperties.SelectionChanged += (sender, e) => UpdateButtons();
            // A value typed into a cell counts even when OK is clicked straight away.
            gridProperties.Leave += (sender, e) => gridProperties.EndEdit();
            // Mono's grid drops the keyboard focus when an edit ends with Esc (the edit box goes
            // away with the focus) and a click on a cell does not take it back: take it back.
            gridProperties.CellEndEdit += (sender, e) => BeginInvoke(new MethodInvoker(RestoreFocus));
            gridProperties.MouseDown += (sender, e) => RestoreFocus();

            buttonRemove.Name = "buttonRemove";
            buttonRemove.Text = "&Remove";
            buttonRemove.Size = new Size(90, 23);
            buttonRemove.Click += (sender, e) => RemoveSelectedRows();

            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Height = 31;
            panelButtons.Padding = new Padding(0, 4, 0, 0);
            panelButtons.Name = "panelButtons";
            panelButtons.Controls.Add(buttonRemove);

            Controls.Add(gridProperties);
            Controls.Add(panelButtons);
            Controls.Add(labelDescription);
            Name = "PropertiesEditor";
            Size = new Size(400, 415);
            ((System.ComponentModel.ISupportInitialize)gridProperties).EndInit();
            ResumeLayout(false);
        }
    }
}
