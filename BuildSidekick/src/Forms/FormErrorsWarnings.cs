/*
 * Keeps the errors and warnings of a build in a dockable grid pane and lets the user filter and
 * open them. AddEvent appends each event to a private list and adds a grid row whose Tag holds
 * that event. The list and the rows stay parallel, and Clear empties both. Row visibility comes
 * from the checked state of the two tool strip buttons, both when a row is added and again in
 * ApplyFilter. The button counts are recounted from the list after every change. A double-click,
 * the Enter key or a direct ActivateEvent call raises EventActivated with the event wrapped in
 * ErrorWarningEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BuildSidekick.Controls;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The Errors/Warnings pane (Logs.ErrorWarning): a grid of the errors and warnings of the last
    /// build, one row per <see cref="ErrorWarningLogger.BuildEvent"/> with its type, message, file,
    /// line and column. The two buttons of the tool strip show the counts and filter the rows. A
    /// double-click (or Enter) on a row raises <see cref="EventActivated"/>, so the main window
    /// can select the element the row points at.
    /// </summary>
    public class FormErrorsWarnings : DockContent
    {
        /// <summary>
        /// These are the texts of the Type column. The copied line uses its own lowercase words
        /// instead.
        /// </summary>
        private const string cErrorKey = "Error";
        private const string cWarningKey = "Warning";

        private ToolStrip toolStripFilter;
        private ToolStripButton toolStripButtonErrors;
        private ToolStripButton toolStripButtonWarnings;
        private DataGridView dataGridViewEvents;
        private DataGridViewImageColumn columnIcon;
        private DataGridViewTextBoxColumn columnType;
        private DataGridViewTextBoxColumn columnMessage;
        private DataGridViewTextBoxColumn columnFile;
        private DataGridViewTextBoxColumn columnLine;
        private DataGridViewTextBoxColumn columnColumn;
        private ContextMenuStrip contextMenuGrid;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem clearToolStripMenuItem;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds every event whether or not its row is hidden, so hidden rows still count in
        /// ErrorCount and WarningCount.
        /// </summary>
        private readonly List<ErrorWarningLogger.BuildEvent> _events = new List<ErrorWarningLogger.BuildEvent>();
        /// <summary>
        /// Each bitmap is made once and shared by every row's icon cell and by its tool strip
        /// button.
        /// </summary>
        private readonly Bitmap _errorImage = SystemIcons.Error.ToBitmap();
        private readonly Bitmap _warningImage = SystemIcons.Warning.ToBitmap();

        /// <summary>
        /// Raised when the user activates a row.
        /// </summary>
        public event EventHandler<ErrorWarningEventArgs> EventActivated;

        public FormErrorsWarnings()
        {
            // Must run before UpdateCounts, because the buttons whose text it sets are created
            // here.
            InitializeComponent();
            Icon = SystemIcons.Warning;
            UpdateCounts();
        }

        /// <summary>
        /// All the events of the last build, in the order they came, filtered or not.
        /// </summary>
        public IList<ErrorWarningLogger.BuildEvent> Events
        {
            // A read-only wrapper over the live list: callers cannot add to it, but they see later
            // additions and Clear.
            get { return _events.AsReadOnly(); }
        }

        public int ErrorCount
        {
            // Scans the whole list on each call, and UpdateCounts calls it after every single
            // AddEvent.
            get { return _events.FindAll(e => e.eventType == ErrorWarningLogger.BuildEvent.EventType.Error).Count; }
        }

        public int WarningCount
        {
            get { return _events.FindAll(e => e.eventType == ErrorWarningLogger.BuildEvent.EventType.Warning).Count; }
        }

        /// <summary>
        /// The grid (for the other parts of the main window and for tests).
        /// </summary>
        public DataGridView Grid
        {
            get { return dataGridViewEvents; }
        }

        public void AddEvent(ErrorWarningLogger.BuildEvent buildEvent)
        {
            // A null event is dropped silently and leaves the list, the grid and the counts
            // unchanged.
            if (buildEvent == null) return;
            _events.Add(buildEvent);
            int index = dataGridViewEvents.Rows.Add(CreateCells(buildEvent));
            var row = dataGridViewEvents.Rows[index];
            // The Tag links the row back to its event; filtering, activation and Copy all read it
            // back from here.
            row.Tag = buildEvent;
            // Uses the filter as it stands now, so a warning added while warnings are unchecked
            // arrives hidden.
            row.Visible = IsShown(buildEvent);
            UpdateCounts();
        }

        public void Clear()
        {
            _events.Clear();
            dataGridViewEvents.Rows.Clear();
            UpdateCounts();
        }

        /// <summary>
        /// Raises EventActivated for an event, as a double-click on its row does.
        /// </summary>
        public void ActivateEvent(ErrorWarningLogger.BuildEvent buildEvent)
        {
            // With no subscriber, or with a row whose Tag is not an event, nothing is raised.
            if (buildEvent != null && EventActivated != null)
            {
                EventActivated(this, new ErrorWarningEventArgs(buildEvent));
            }
        }

        private object[] CreateCells(ErrorWarningLogger.BuildEvent e)
        {
            // Any type other than Error is shown with the warning icon and text. The array order
            // must match the column order set in InitializeComponent.
            bool error = e.eventType == ErrorWarningLogger.BuildEvent.EventType.Error;
            return new object[]
            {
                error ? _errorImage : _warningImage,
                error ? cErrorKey : cWarningKey,
                FormProjectOutput.OneLine(e.Message),
                e.File ?? String.Empty,
                // MSBuild gives 0 for "no position"; an empty cell says so better.
                e.LineNumber > 0 ? (object)e.LineNumber : null,
                e.ColumnNumber > 0 ? (object)e.ColumnNumber : null
            };
        }

        private bool IsShown(ErrorWarningLogger.BuildEvent e)
        {
            // Uses the same rule as CreateCells: a non-Error event follows the warnings button.
            return e.eventType == ErrorWarningLogger.BuildEvent.EventType.Error
                ? toolStripButtonErrors.Checked
                : toolStripButtonWarnings.Checked;
        }

        private void ApplyFilter()
        {
            // The current cell cannot be hidden, so it is cleared first.
            dataGridViewEvents.CurrentCell = null;
            foreach (DataGridViewRow row in dataGridViewEvents.Rows)
            {
                var e = row.Tag as ErrorWarningLogger.BuildEvent;
                // Rows without an event Tag keep whatever visibility they had.
                if (e != null) row.Visible = IsShown(e);
            }
        }

        private void UpdateCounts()
        {
            int errors = ErrorCount, warnings = WarningCount;
            // For example, 1 gives "1 Error" and 0 gives "0 Errors".
            toolStripButtonErrors.Text = String.Format(errors == 1 ? "{0} Error" : "{0} Errors", errors);
            toolStripButtonWarnings.Text = String.Format(warnings == 1 ? "{0} Warning" : "{0} Warnings", warnings);
        }

        private void ActivateCurrentRow()
        {
            var row = dataGridViewEvents.CurrentRow;
            if (row != null)
            {
                ActivateEvent(row.Tag as ErrorWarningLogger.BuildEvent);
            }
        }

        private void DataGridViewEvents_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header reports RowIndex -1.
            if (e.RowIndex < 0) return;
            ActivateEvent(dataGridViewEvents.Rows[e.RowIndex].Tag as ErrorWarningLogger.BuildEvent);
        }

        private void DataGridViewEvents_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ActivateCurrentRow();
                // Marked handled so the grid does not also act on Enter after the row is
                // activated.
                e.Handled = true;
            }
        }

        private void ToolStripButtonFilter_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked by the time Click fires, so the filter
            // reads the new state.
            ApplyFilter();
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var row = dataGridViewEvents.CurrentRow;
            var be = row == null ? null : row.Tag as ErrorWarningLogger.BuildEvent;
            if (be == null) return;
            string position = be.LineNumber > 0 ? String.Format("({0},{1})", be.LineNumber, be.ColumnNumber) : String.Empty;
            Clipboard.SetText(String.Format("{0}{1}: {2}: {3}", be.File, position,
                be.eventType == ErrorWarningLogger.BuildEvent.EventType.Error ? "error" : "warning", be.Message));
        }

        private void ClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns the context menu, so disposing it frees the menu too.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both filter buttons start checked, so every row starts visible. The pane has no close
        /// button, and HideOnClose hides it rather than disposing it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripFilter = new ToolStrip();
            this.toolStripButtonErrors = new ToolStripButton();
            this.toolStripButtonWarnings = new ToolStripButton();
            this.dataGridViewEvents = new DataGridView();
            this.columnIcon = new DataGridViewImageColumn();
            this.columnType = new DataGridViewTextBoxColumn();
            this.columnMessage = new DataGridViewTextBoxColumn();
            this.columnFile = new DataGridViewTextBoxColumn();
            this.columnLine = new DataGridViewTextBoxColumn();
            this.columnColumn = new DataGridViewTextBoxColumn();
            this.contextMenuGrid = new ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.clearToolStripMenuItem = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).BeginInit();
            this.toolStripFilter.SuspendLayout();
            this.contextMenuGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripButtonErrors / toolStripButtonWarnings
            // 
            this.toolStripButtonErrors.CheckOnClick = true;
            this.toolStripButtonErrors.Checked = true;
            this.toolStripButtonErrors.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonErrors.Image = _errorImage;
            this.toolStripButtonErrors.Name = "toolStripButtonErrors";
            this.toolStripButtonErrors.ToolTipText = "Show errors";
            this.toolStripButtonErrors.Click += new EventHandler(this.ToolStripButtonFilter_Click);
            this.toolStripButtonWarnings.CheckOnClick = true;
            this.toolStripButtonWarnings.Checked = true;
            this.toolStripButtonWarnings.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            this.toolStripButtonWarnings.Image = _warningImage;
            this.toolStripButtonWarnings.Name = "toolStripButtonWarnings";
            this.toolStripButtonWarnings.ToolTipText = "Show warnings";
            this.toolStripButtonWarnings.Click += new EventHandler(this.ToolStripButtonFilter_Click);
            // 
            // toolStripFilter
            // 
            this.toolStripFilter.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripFilter.Items.AddRange(new ToolStripItem[] {
                this.toolStripButtonErrors, new ToolStripSeparator(), this.toolStripButtonWarnings });
            this.toolStripFilter.Name = "toolStripFilter";
            // 
            // columns
            // 
            this.columnIcon.HeaderText = "";
            this.columnIcon.Name = "columnIcon";
            this.columnIcon.Width = 24;
            this.columnIcon.Resizable = DataGridViewTriState.False;
            this.columnIcon.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.columnType.HeaderText = "Type";
            this.columnType.Name = "columnType";
            this.columnType.Width = 70;
            this.columnMessage.HeaderText = "Message";
            this.columnMessage.Name = "columnMessage";
            this.columnMessage.Width = 420;
            this.columnMessage.MinimumWidth = 150;
            this.columnMessage.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnFile.HeaderText = "File";
            this.columnFile.Name = "columnFile";
            this.columnFile.Width = 260;
            this.columnLine.HeaderText = "Line";
            this.columnLine.Name = "columnLine";
            this.columnLine.Width = 50;
            this.columnColumn.HeaderText = "Column";
            this.columnColumn.Name = "columnColumn";
            this.columnColumn.Width = 55;
            // 
            // menu
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new EventHandler(this.CopyToolStripMenuItem_Click);
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new EventHandler(this.ClearToolStripMenuItem_Click);
            this.contextMenuGrid.Items.AddRange(new ToolStripItem[] { this.copyToolStripMenuItem, this.clearToolStripMenuItem });
            this.contextMenuGrid.Name = "contextMenuGrid";
            // 
            // dataGridViewEvents
            // 
            this.dataGridViewEvents.AllowUserToAddRows = false;
            this.dataGridViewEvents.AllowUserToDeleteRows = false;
            this.dataGridViewEvents.AllowUserToResizeRows = false;
            this.dataGridViewEvents.BackgroundColor = SystemColors.Window;
            this.dataGridViewEvents.BorderStyle = BorderStyle.None;
            this.dataGridViewEvents.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewEvents.Columns.AddRange(new DataGridViewColumn[] {
                this.columnIcon, this.columnType, this.columnMessage, this.columnFile, this.columnLine, this.columnColumn });
            this.dataGridViewEvents.ContextMenuStrip = this.contextMenuGrid;
            this.dataGridViewEvents.Dock = DockStyle.Fill;
            this.dataGridViewEvents.MultiSelect = false;
            this.dataGridViewEvents.Name = "dataGridViewEvents";
            this.dataGridViewEvents.ReadOnly = true;
            this.dataGridViewEvents.RowHeadersVisible = false;
            this.dataGridViewEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEvents.TabIndex = 1;
            this.dataGridViewEvents.CellDoubleClick += new DataGridViewCellEventHandler(this.DataGridViewEvents_CellDoubleClick);
            this.dataGridViewEvents.KeyDown += new KeyEventHandler(this.DataGridViewEvents_KeyDown);
            // 
            // FormErrorsWarnings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 160);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.HideOnClose = true;
            this.DockAreas = DockAreas.DockBottom | DockAreas.DockTop | DockAreas.Document | DockAreas.Float;
            this.Controls.Add(this.dataGridViewEvents);
            this.Controls.Add(this.toolStripFilter);
            this.Name = "FormErrorsWarnings";
            this.TabText = "Errors/Warnings";
            this.Text = "Errors/Warnings";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).EndInit();
            this.toolStripFilter.ResumeLayout(false);
            this.toolStripFilter.PerformLayout();
            this.contextMenuGrid.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Carries one error or warning of a build.
    /// </summary>
    public class ErrorWarningEventArgs : EventArgs
    {
        private readonly ErrorWarningLogger.BuildEvent _buildEvent;

        public ErrorWarningEventArgs(ErrorWarningLogger.BuildEvent buildEvent)
        {
            // The event is stored as given, with no null check; ActivateEvent never passes null
            // here.
            _buildEvent = buildEvent;
        }

        public ErrorWarningLogger.BuildEvent BuildEvent
        {
            get { return _buildEvent; }
        }
    }
}
