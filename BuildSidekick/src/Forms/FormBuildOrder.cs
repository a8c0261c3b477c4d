/*
 * Shows the projects and targets of a build as rows of a ListView, fed one event at a time through
 * AddEvent. A start or skip event adds a row and records the event in _entries. A start event also
 * pushes its row onto _open, a stack of rows that have not finished. A finish event searches that
 * stack from the top for the matching start and closes that row and every row above it.
 * BuildFinished, SetStopped and Clear end or drop whatever is left. Each row's Tag holds its start
 * event, which is used for durations and for raising EventActivated on double-click or Enter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BuildSidekick.Controls;
using BuildSidekick.Core.Properties;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The Build Order pane (Logs.BuildOrder): the projects and targets of the last build in the
    /// order they ran, as <see cref="BuildOrderLogger"/> reports them. Each row is a project or a
    /// target, indented under the project (or target) it runs in; the end of a project or target
    /// fills in its result and duration. Targets that were skipped are listed greyed. A
    /// double-click (or Enter) on a row raises <see cref="EventActivated"/>.
    /// </summary>
    public class FormBuildOrder : DockContent
    {
        /// <summary>
        /// These keys name the images registered in the constructor and are also the ImageKey of
        /// each row, so the two must match.
        /// </summary>
        private const string cProjectKey = "Project";
        private const string cTargetKey = "Target";
        /// <summary>
        /// One copy is added per nesting level, so an event at Level 2 gets eight spaces before its
        /// name.
        /// </summary>
        private const string cIndent = "    ";

        private ToolStrip toolStripStatus;
        private ToolStripLabel toolStripLabelStatus;
        private ListView listViewOrder;
        private ColumnHeader columnOrder;
        private ColumnHeader columnName;
        private ColumnHeader columnResult;
        private ColumnHeader columnDuration;
        private ColumnHeader columnFile;
        private ImageList imageListKinds;
        private ContextMenuStrip contextMenuOrder;
        private ToolStripMenuItem clearToolStripMenuItem;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The started and skipped events, in order.
        /// </summary>
        private readonly List<BuildOrderLogger.BuildEvent> _entries = new List<BuildOrderLogger.BuildEvent>();

        /// <summary>
        /// The rows of the projects and targets that have started and not finished yet.
        /// </summary>
        private readonly List<ListViewItem> _open = new List<ListViewItem>();

        /// <summary>
        /// Raised when the user activates a row.
        /// </summary>
        public event EventHandler<BuildOrderEventArgs> EventActivated;

        public FormBuildOrder()
        {
            InitializeComponent();
            // The images are added here because imageListKinds only exists once
            // InitializeComponent has run.
            imageListKinds.Images.Add(cProjectKey, Resources.Project);
            imageListKinds.Images.Add(cTargetKey, Resources.Target);
            Icon = Icon.FromHandle(Resources.Targets.GetHicon());
            SetStatus(null);
        }

        /// <summary>
        /// The projects and targets that started or were skipped, in build order.
        /// </summary>
        public IList<BuildOrderLogger.BuildEvent> Entries
        {
            // The read-only wrapper views the live list, so events added later show through it.
            get { return _entries.AsReadOnly(); }
        }

        /// <summary>
        /// The names of the targets that ran, in the order they started.
        /// </summary>
        public List<string> TargetNames
        {
            get
            {
                var names = new List<string>();
                foreach (var e in _entries)
                {
                    // Project and skipped entries are left out; a target that starts twice is
                    // listed twice.
                    if (e.EventType == BuildOrderLogger.BuildEvent.EventTypeT.TargetStarted) names.Add(e.Name);
                }
                return names;
            }
        }

        /// <summary>
        /// The overall result once the build has finished; null before.
        /// </summary>
        public bool? Succeeded { get; private set; }

        /// <summary>
        /// The list (for the other parts of the main window and for tests).
        /// </summary>
        public ListView OrderList
        {
            get { return listViewOrder; }
        }

        public void AddEvent(BuildOrderLogger.BuildEvent e)
        {
            // A null event is ignored, and so is any event type the switch does not handle.
            if (e == null) return;
            switch (e.EventType)
            {
                case BuildOrderLogger.BuildEvent.EventTypeT.ProjectStarted:
                case BuildOrderLogger.BuildEvent.EventTypeT.TargetStarted:
                case BuildOrderLogger.BuildEvent.EventTypeT.TargetSkipped:
                    _entries.Add(e);
                    var item = CreateItem(e);
                    listViewOrder.Items.Add(item);
                    // A skipped target is never finished, so it is not pushed onto _open;
                    // otherwise the build's end would give it a result and a duration.
                    if (e.EventType != BuildOrderLogger.BuildEvent.EventTypeT.TargetSkipped) _open.Add(item);
                    item.EnsureVisible();
                    break;
                case BuildOrderLogger.BuildEvent.EventTypeT.ProjectFinished:
                case BuildOrderLogger.BuildEvent.EventTypeT.TargetFinished:
                    Finish(e);
                    break;
                case BuildOrderLogger.BuildEvent.EventTypeT.BuildFinished:
                    // Whatever is still open ended with the build.
                    CloseFrom(0, e.Succeeded, e.Timestamp);
                    Succeeded = e.Succeeded;
                    SetStatus(e.Succeeded);
                    break;
            }
        }

        /// <summary>
        /// Shows that the build was stopped; rows still open end as failed.
        /// </summary>
        public void SetStopped()
        {
            // The current time is the end of each open row; SetResult clamps a negative difference
            // to zero.
            CloseFrom(0, false, DateTime.Now);
            Succeeded = false;
            toolStripLabelStatus.Text = "Build stopped";
            toolStripLabelStatus.ForeColor = Color.DarkOrange;
        }

        public void Clear()
        {
            _entries.Clear();
            _open.Clear();
            listViewOrder.Items.Clear();
            // Succeeded is null again and the label empties until the next BuildFinished or
            // SetStopped.
            Succeeded = null;
            SetStatus(null);
        }

        /// <summary>
        /// Shows that a build is running.
        /// </summary>
        public void SetRunning()
        {
            toolStripLabelStatus.Text = "Building...";
            toolStripLabelStatus.ForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Raises EventActivated for an entry, as a double-click on its row does.
        /// </summary>
        public void ActivateEvent(BuildOrderLogger.BuildEvent buildEvent)
        {
            // Without subscribers, or for a null entry, nothing happens.
            if (buildEvent != null && EventActivated != null)
            {
                EventActivated(this, new BuildOrderEventArgs(buildEvent));
            }
        }

        private ListViewItem CreateItem(BuildOrderLogger.BuildEvent e)
        {
            bool project = e.EventType == BuildOrderLogger.BuildEvent.EventTypeT.ProjectStarted;
            bool skipped = e.EventType == BuildOrderLogger.BuildEvent.EventTypeT.TargetSkipped;
            string indent = String.Empty;
            for (int i = 0; i < e.Level; i++) indent += cIndent;

            // A project row shows only the file name, and the File column gets the full name.
            string name = project ? SafeFileName(e.Name) : e.Name;
            var item = new ListViewItem(e.Order.ToString());
            item.ImageKey = project ? cProjectKey : cTargetKey;
            item.SubItems.Add(indent + name);
            item.SubItems.Add(skipped ? "Skipped" : String.Empty);
            item.SubItems.Add(String.Empty);
            // For a target, the File column shows Detail if set, else ProjectFile, else nothing.
            item.SubItems.Add(project ? (e.Name ?? String.Empty) : (e.Detail ?? e.ProjectFile ?? String.Empty));
            // Finish, SetResult and ActivateSelectedRow read the start event back from the Tag.
            item.Tag = e;
            item.ToolTipText = e.Message;
            if (skipped) item.ForeColor = SystemColors.GrayText;
            if (project) item.Font = new Font(listViewOrder.Font, FontStyle.Bold);
            return item;
        }

        private void Finish(BuildOrderLogger.BuildEvent e)
        {
            bool project = e.EventType == BuildOrderLogger.BuildEvent.EventTypeT.ProjectFinished;
            // The search runs from the top of the stack so the innermost match wins. With open
            // rows [ProjA, Build, ProjB, Build], TargetFinished "Build" closes only index 3, while
            // ProjectFinished ProjA closes all four with its result. The name comparison ignores
            // case, and a finish with no match changes nothing.
            for (int i = _open.Count - 1; i >= 0; i--)
            {
                var started = (BuildOrderLogger.BuildEvent)_open[i].Tag;
                bool startedProject = started.EventType == BuildOrderLogger.BuildEvent.EventTypeT.ProjectStarted;
                if (startedProject == project && String.Equals(started.Name, e.Name, StringComparison.OrdinalIgnoreCase))
                {
                    // Anything opened inside it and not closed ends with it.
                    CloseFrom(i, e.Succeeded, e.Timestamp);
                    return;
                }
            }
        }

        /// <summary>
        /// Ends the open rows from <paramref name="index"/> on, innermost first.
        /// </summary>
        private void CloseFrom(int index, bool succeeded, DateTime end)
        {
            // Every closed row gets the same result and end time as the event that closed them.
            for (int i = _open.Count - 1; i >= index; i--) SetResult(_open[i], succeeded, end);
            // With Count 5 and index 2, this removes the three rows at 2, 3 and 4.
            _open.RemoveRange(index, _open.Count - index);
        }

        private static void SetResult(ListViewItem item, bool succeeded, DateTime end)
        {
            var started = (BuildOrderLogger.BuildEvent)item.Tag;
            // Sub-item 2 is Result and 3 is Duration, in the order CreateItem adds them after the
            // order number (0) and the name (1).
            item.SubItems[2].Text = succeeded ? "Succeeded" : "Failed";
            if (!succeeded) item.ForeColor = Color.Firebrick;
            var duration = end - started.Timestamp;
            if (duration < TimeSpan.Zero) duration = TimeSpan.Zero;
            // A duration of 2.5 seconds shows as "2.500 s", using the current culture's decimal
            // separator.
            item.SubItems[3].Text = duration.TotalSeconds.ToString("0.000") + " s";
        }

        private void SetStatus(bool? succeeded)
        {
            if (succeeded == null)
            {
                // The colour is left as it was, since empty text shows nothing.
                toolStripLabelStatus.Text = String.Empty;
            }
            else
            {
                toolStripLabelStatus.Text = succeeded.Value ? "Build succeeded" : "Build failed";
                toolStripLabelStatus.ForeColor = succeeded.Value ? Color.DarkGreen : Color.Firebrick;
            }
        }

        private static string SafeFileName(string path)
        {
            if (String.IsNullOrEmpty(path)) return String.Empty;
            try
            {
                // Path.GetFileName can throw ArgumentException for characters it does not allow,
                // so the raw name is shown instead.
                return Path.GetFileName(path);
            }
            catch (ArgumentException)
            {
                return path;
            }
        }

        private void ActivateSelectedRow()
        {
            // MultiSelect is off, so at most one row is selected.
            if (listViewOrder.SelectedItems.Count > 0)
            {
                // A Tag that is not a BuildEvent gives null, which ActivateEvent ignores.
                ActivateEvent(listViewOrder.SelectedItems[0].Tag as BuildOrderLogger.BuildEvent);
            }
        }

        private void ListViewOrder_DoubleClick(object sender, EventArgs e)
        {
            ActivateSelectedRow();
        }

        private void ListViewOrder_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ActivateSelectedRow();
                // Marking the key handled keeps Enter from being processed further by the list.
                e.Handled = true;
            }
        }

        private void ClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the image list and the context menu created in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripStatus = new ToolStrip();
            this.toolStripLabelStatus = new ToolStripLabel();
            this.listViewOrder = new ListView();
            this.columnOrder = new ColumnHeader();
            this.columnName = new ColumnHeader();
            this.columnResult = new ColumnHeader();
            this.columnDuration = new ColumnHeader();
            this.columnFile = new ColumnHeader();
            this.imageListKinds = new ImageList(this.components);
            this.contextMenuOrder = new ContextMenuStrip(this.components);
            this.clearToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripStatus.SuspendLayout();
            this.contextMenuOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripStatus
            // 
            this.toolStripStatus.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripStatus.Items.AddRange(new ToolStripItem[] { this.toolStripLabelStatus });
            this.toolStripStatus.Name = "toolStripStatus";
            this.toolStripLabelStatus.Name = "toolStripLabelStatus";
            // 
            // imageListKinds
            // 
            this.imageListKinds.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListKinds.ImageSize = new Size(16, 16);
            // 
            // columns
            // 
            this.columnOrder.Text = "#";
            this.columnOrder.Width = 50;
            this.columnName.Text = "Project / Target";
            this.columnName.Width = 280;
            this.columnResult.Text = "Result";
            this.columnResult.Width = 90;
            this.columnDuration.Text = "Duration";
            this.columnDuration.Width = 80;
            this.columnFile.Text = "File";
            this.columnFile.Width = 320;
            // 
            // menu
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new EventHandler(this.ClearToolStripMenuItem_Click);
            this.contextMenuOrder.Items.AddRange(new ToolStripItem[] { this.clearToolStripMenuItem });
            this.contextMenuOrder.Name = "contextMenuOrder";
            // 
            // listViewOrder
            // 
            this.listViewOrder.Columns.AddRange(new ColumnHeader[] {
                this.columnOrder, this.columnName, this.columnResult, this.columnDuration, this.columnFile });
            this.listViewOrder.ContextMenuStrip = this.contextMenuOrder;
            this.listViewOrder.Dock = DockStyle.Fill;
            this.listViewOrder.FullRowSelect = true;
            this.listViewOrder.HideSelection = false;
            this.listViewOrder.MultiSelect = false;
            this.listViewOrder.Name = "listViewOrder";
            this.listViewOrder.ShowItemToolTips = true;
            this.listViewOrder.SmallImageList = this.imageListKinds;
            this.listViewOrder.TabIndex = 1;
            this.listViewOrder.View = View.Details;
            this.listViewOrder.DoubleClick += new EventHandler(this.ListViewOrder_DoubleClick);
            this.listViewOrder.KeyDown += new KeyEventHandler(this.ListViewOrder_KeyDown);
            // 
            // FormBuildOrder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 160);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.HideOnClose = true;
            this.DockAreas = DockAreas.DockBottom | DockAreas.DockTop | DockAreas.Document | DockAreas.Float;
            this.Controls.Add(this.listViewOrder);
            this.Controls.Add(this.toolStripStatus);
            this.Name = "FormBuildOrder";
            this.TabText = "Build Order";
            this.Text = "Build Order";
            this.toolStripStatus.ResumeLayout(false);
            this.toolStripStatus.PerformLayout();
            this.contextMenuOrder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Carries one project or target entry of the Build Order pane.
    /// </summary>
    public class BuildOrderEventArgs : EventArgs
    {
        private readonly BuildOrderLogger.BuildEvent _buildEvent;

        /// <summary>
        /// The event is stored as given; ActivateEvent never passes null.
        /// </summary>
        public BuildOrderEventArgs(BuildOrderLogger.BuildEvent buildEvent)
        {
            _buildEvent = buildEvent;
        }

        public BuildOrderLogger.BuildEvent BuildEvent
        {
            get { return _buildEvent; }
        }
    }
}
