/*
 * Shows build properties or items in a read-only docked grid, chosen in a combo box and narrowed
 * by a name-prefix filter. Callers pass fresh tables to SetProperties or SetItems. SetData copies
 * each table, puts rows unmatched in the previous table first, and records them so the cell
 * painter draws them red. UpdateContent binds the chosen table, then sizes columns and filters,
 * and ClearWatches empties everything and refreshes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using WeifenLuo.WinFormsUI.Docking;

using BuildSidekick.Core.Properties;

namespace BuildSidekick.Forms
{
	public class FormWatch : DockContent
    {
        /// <summary>
        /// Private copies built by SetData; they stay null until first set or after ClearWatches,
        /// which leaves the grid unbound.
        /// </summary>
        private DataTable _properties;
        private DataTable _items;

        /// <summary>
        /// Rows that had no match in the previous table; the painter tests membership by reference,
        /// so these must be the very rows added to the stored tables.
        /// </summary>
        private List<DataRow> _newProperties;
        private List<DataRow> _newItems;

        #region Nested classes

        public enum WatchT
        {
            Properties,
            Items
        }

        /// <summary>
        /// Combo box entry pairing a watch kind with its label; ToString supplies the text the
        /// combo box displays.
        /// </summary>
        public class WatchFilterItem
        {
            KeyValuePair<WatchT, string> _item;

            public WatchT Key { get { return _item.Key; } }
            public string Value { get { return _item.Value; } }

            public WatchFilterItem(WatchT key, string value)
            {
                _item = new KeyValuePair<WatchT, string>(key, value);
            }

            public override string ToString()
            {
                return _item.Value;
            }
        }

        #endregion

        #region Public methods

        public void SetProperties(DataTable properties, bool highlightNew)
        {
            _newProperties = SetData(ref _properties, properties, highlightNew);
        }

        public void SetItems(DataTable items, bool highlightNew)
        {
            _newItems = SetData(ref _items, items, highlightNew);
        }

        /// <summary>
        /// The constructor selects index 0, so a selection exists once the form is built.
        /// </summary>
        public WatchT Watch
        {
            get 
            {
                var item = cbWatchesFilter.SelectedItem as WatchFilterItem;

                return item.Key; 
            }
        }

        #endregion

        // NOTE: stops the window from stealing focus when it is first displayed
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public FormWatch()
        {
            InitializeComponent();

            dataGridWatches.ColumnAdded += DataGridWatches_ColumnAdded;

            Icon = Icon.FromHandle(Resources.watches.GetHicon());

            cbWatchesFilter.Items.AddRange(new object[]
                {
                    new WatchFilterItem(WatchT.Properties, "Properties"),
                    new WatchFilterItem(WatchT.Items, "Items")
                });

            cbWatchesFilter.SelectedIndex = 0;

            _newProperties = new List<DataRow>();
            _newItems = new List<DataRow>();
        }

        #region Implementation

        /// <summary>
        /// Disables header sorting so the grid keeps the order SetData built, with new rows on top.
        /// </summary>
        private void DataGridWatches_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// Example: previous row (OutDir, bin) and incoming row (OutDir, obj) differ in column 1;
        /// if no other previous row matches, the copy goes to the new list and shows first, in red.
        /// When data is null or searchForNew is false, matchesOldRow stays at its initial true, so
        /// every row counts as old.
        /// </summary>
        List<DataRow> SetData(ref DataTable data, DataTable value, bool searchForNew)
        {
            // Clone copies only the schema; values are copied into rows of this table, so the
            // caller's table is not kept.
            var newData = value.Clone();
            newData.Rows.Clear();

            var newList = new List<DataRow>();
            var oldList = new List<DataRow>();

            bool matchesOldRow = true;
            foreach (DataRow newDataRow in value.Rows)
            {
                if (data != null)
                {
                    if(searchForNew)
                    {
                        foreach (DataRow oldDataRow in data.Rows)
                        {
                            matchesOldRow = true;
                            // Compares text forms over the previous row's width; any differing
                            // column clears the match.
                            for (int col = 0; col < oldDataRow.ItemArray.Length; col++)
                            {
                                if (newDataRow[col].ToString() != oldDataRow[col].ToString())
                                    matchesOldRow = false;
                            }

                            if (matchesOldRow)
                                break;
                        }
                    }
                }

                var workingRow = newData.NewRow();
                for (int col = 0; col < newDataRow.ItemArray.Length; col++)
                {
                    workingRow[col] = newDataRow[col];
                }

                if (matchesOldRow)
                    oldList.Add(workingRow);
                else
                    newList.Add(workingRow);
            }

            // Case-insensitive order on the first column, so "alpha" sorts before "Beta".
            Comparison<DataRow> comparor = delegate(DataRow x, DataRow y) { return string.Compare(x[0].ToString(), y[0].ToString(), true); };

            newList.Sort(comparor);
            oldList.Sort(comparor);

            foreach (var row in newList)
            {
                newData.Rows.Add(row);
            }

            foreach (var row in oldList)
            {
                newData.Rows.Add(row);
            }

            // Replaces the caller's field through the ref parameter; the returned list holds rows
            // that now belong to this table.
            data = newData;

            return newList;
        }

        public void UpdateContent()
        {
            // Binding must come first: ResizeColumns reads the generated columns and Filter reads
            // the DataSource.
            switch (Watch)
            {
                case WatchT.Properties:
                    ShowProperties();
                    break;

                default:
                case WatchT.Items:
                    ShowItems();
                    break;
            }

            ResizeColumns();
            Filter();
        }

        public void ClearWatches()
        {
            // Fresh empty lists rather than null, because the cell painter calls Contains on both.
            _properties = _items = null;
            _newProperties = new List<DataRow>();
            _newItems = new List<DataRow>();

            UpdateContent();
        }

        void ShowItems()
        {
            dataGridWatches.DataSource = _items;
        }

        void ShowProperties()
        {
            dataGridWatches.DataSource = _properties;
        }

        void ResizeColumns()
        {
            var columnCount = dataGridWatches.Columns.Count;
            // An unbound grid has no columns, and the last-column index below would be -1.
            if (columnCount == 0)
                return;

            // All but the last column fit their content; the last fills the remaining width.
            for (int col = 0; col < columnCount - 1; col++)
                dataGridWatches.Columns[col].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            dataGridWatches.Columns[columnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        void CbWatchesFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateContent();
        }
 
        void TextBoxFilter_TextChanged(object sender, EventArgs e)
        {
            Filter();
        }

        void Filter()
        {
            var table = dataGridWatches.DataSource as DataTable;
            if (table != null)
            {
                // Keeps rows whose Name starts with the typed text, e.g. Out gives Name LIKE
                // 'Out%'.
                table.DefaultView.RowFilter = string.Format("Name LIKE '{0}%'", EscapeFilterString(textBoxFilter.Text));
            }
        }

        /// <summary>
        /// Makes the text literal inside a LIKE pattern: wildcards and brackets are wrapped in
        /// brackets and quotes doubled, so 50% becomes 50[%] and it's becomes it''s.
        /// </summary>
        string EscapeFilterString(string filter)
        {
            var sb = new StringBuilder();
            foreach(var c in filter)
            {
                switch(c)
                {
                    case '[':    sb.Append("[[]"); break;
                    case ']':    sb.Append("[]]"); break;
                    case '\'':   sb.Append("''"); break;
                    case '*':    sb.Append("[*]"); break;
                    case '%':    sb.Append("[%]"); break;
                    default: sb.Append(c); break;
                }
            }

            return sb.ToString();
        }
            
        void DataGridWatches_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            var table = dataGridWatches.DataSource as DataTable;
            if (table == null)
                return;
            
            // The row index counts rows of the filtered view, so the underlying row is fetched
            // through DefaultView before the reference test against both new lists.
            if (e.RowIndex >= 0 && e.RowIndex < table.DefaultView.Count)
            {
                var row = table.DefaultView[e.RowIndex].Row;

                if (_newProperties.Contains(row) || _newItems.Contains(row))
                    e.CellStyle.ForeColor = Color.Red;
            }
        }
        #endregion

        #region Designer code
        
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it also wires the combo, text box and cell-painting handlers that drive
        /// refresh, filtering and highlighting.
        /// </summary>
        void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.labelShowWhat = new System.Windows.Forms.ToolStripLabel();
            this.cbWatchesFilter = new System.Windows.Forms.ToolStripComboBox();
            this.labelFilter = new System.Windows.Forms.ToolStripLabel();
            this.textBoxFilter = new System.Windows.Forms.ToolStripTextBox();
            this.dataGridWatches = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridWatches)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelShowWhat,
            this.cbWatchesFilter,
            this.labelFilter,
            this.textBoxFilter});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(556, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // labelShowWhat
            // 
            this.labelShowWhat.Name = "labelShowWhat";
            this.labelShowWhat.Size = new System.Drawing.Size(37, 22);
            this.labelShowWhat.Text = "Show:";
            // 
            // cbWatchesFilter
            // 
            this.cbWatchesFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWatchesFilter.Name = "cbWatchesFilter";
            this.cbWatchesFilter.Size = new System.Drawing.Size(121, 25);
            this.cbWatchesFilter.SelectedIndexChanged += new System.EventHandler(this.CbWatchesFilter_SelectedIndexChanged);
            // 
            // labelFilter
            // 
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.Size = new System.Drawing.Size(35, 22);
            this.labelFilter.Text = "Filter:";
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Size = new System.Drawing.Size(100, 25);
            this.textBoxFilter.TextChanged += new System.EventHandler(this.TextBoxFilter_TextChanged);
            // 
            // dataGridWatches
            // 
            this.dataGridWatches.AllowUserToAddRows = false;
            this.dataGridWatches.AllowUserToDeleteRows = false;
            this.dataGridWatches.AllowUserToResizeRows = false;
            this.dataGridWatches.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridWatches.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridWatches.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridWatches.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridWatches.Location = new System.Drawing.Point(0, 25);
            this.dataGridWatches.Name = "dataGridWatches";
            this.dataGridWatches.ReadOnly = true;
            this.dataGridWatches.RowHeadersVisible = false;
            this.dataGridWatches.RowTemplate.Height = 18;
            this.dataGridWatches.RowTemplate.ReadOnly = true;
            this.dataGridWatches.Size = new System.Drawing.Size(556, 246);
            this.dataGridWatches.TabIndex = 1;
            this.dataGridWatches.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.DataGridWatches_CellPainting);
            // 
            // FormWatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 271);
            this.Controls.Add(this.dataGridWatches);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormWatch";
            this.TabText = "Globals";
            this.Text = "Globals";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridWatches)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel labelShowWhat;
        private System.Windows.Forms.ToolStripComboBox cbWatchesFilter;
        private System.Windows.Forms.DataGridView dataGridWatches;
        private System.Windows.Forms.ToolStripLabel labelFilter;
        private System.Windows.Forms.ToolStripTextBox textBoxFilter;

        #endregion
    }
}
