/*
 * Docked pane that lists LogMessage objects as rows of a details-view list, and each row keeps its
 * message in Tag. AddMessages appends rows in one batch and scrolls to the last one. Clear empties
 * the list and is also reachable from the context menu. Messages rebuilds a list of messages from
 * the rows' tags. A double-click or Enter on the selected row, or a direct call to
 * ActivateMessage, raises MessageActivated with that row's message for the owner to handle.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BuildSidekick.ProjectDOM;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The Project Output pane (Logs.ProjectOutput): load, validation and raw-XML messages, one row
    /// per LogMessage with its severity, message, details and file. A double-click (or Enter) on a
    /// row raises MessageActivated, so the main window can select the row's element.
    /// </summary>
    public class FormProjectOutput : DockContent
    {
        /// <summary>
        /// These are the keys of the severity icons in imageListSeverity. GetImageKey maps each
        /// severity to one of them, so the keys must match on both sides or rows show no icon.
        /// </summary>
        private const string cInformationKey = "Information";
        private const string cWarningKey = "Warning";
        private const string cErrorKey = "Error";

        private ListView listViewMessages;
        private ColumnHeader columnSeverity;
        private ColumnHeader columnMessage;
        private ColumnHeader columnDescription;
        private ColumnHeader columnFile;
        private ImageList imageListSeverity;
        private ContextMenuStrip contextMenuOutput;
        private ToolStripMenuItem clearToolStripMenuItem;

        /// <summary>
        /// Raised when the user activates a row.
        /// </summary>
        public event EventHandler<LogMessageEventArgs> MessageActivated;

        public FormProjectOutput()
        {
            InitializeComponent();

            // The icons are added after InitializeComponent because the image list must exist
            // first.
            imageListSeverity.Images.Add(cInformationKey, SystemIcons.Information.ToBitmap());
            imageListSeverity.Images.Add(cWarningKey, SystemIcons.Warning.ToBitmap());
            imageListSeverity.Images.Add(cErrorKey, SystemIcons.Error.ToBitmap());
            Icon = SystemIcons.Information;
        }

        /// <summary>
        /// The messages shown, in row order.
        /// </summary>
        public List<LogMessage> Messages
        {
            get
            {
                // The list is built anew from the rows on every read, so changes to the returned
                // list do not affect the pane.
                List<LogMessage> messages = new List<LogMessage>();
                foreach (ListViewItem item in listViewMessages.Items)
                {
                    messages.Add((LogMessage)item.Tag);
                }
                return messages;
            }
        }

        /// <summary>
        /// The list control (for the other parts of the main window and for tests).
        /// </summary>
        public ListView MessageList
        {
            get { return listViewMessages; }
        }

        public void AddMessages(IEnumerable<LogMessage> messages)
        {
            // A null sequence adds nothing, and null entries inside the sequence are skipped.
            if (messages == null)
            {
                return;
            }

            // BeginUpdate and EndUpdate inside try/finally suspend redrawing while rows are added,
            // and redrawing is restored even if adding a row throws.
            listViewMessages.BeginUpdate();
            try
            {
                ListViewItem last = null;
                foreach (LogMessage message in messages)
                {
                    if (message != null)
                    {
                        last = listViewMessages.Items.Add(CreateItem(message));
                    }
                }
                // Only the last added row is scrolled into view. If nothing was added, the scroll
                // position stays where it was.
                if (last != null)
                {
                    last.EnsureVisible();
                }
            }
            finally
            {
                listViewMessages.EndUpdate();
            }
        }

        public void Clear()
        {
            listViewMessages.Items.Clear();
        }

        /// <summary>
        /// Raises MessageActivated for the row of a message, as a double-click on it does.
        /// </summary>
        public void ActivateMessage(LogMessage message)
        {
            // With no message or no subscriber, nothing happens.
            if (message != null && MessageActivated != null)
            {
                MessageActivated(this, new LogMessageEventArgs(message));
            }
        }

        private ListViewItem CreateItem(LogMessage message)
        {
            // Sub-items follow the column order: severity text, message, details, file. A null
            // file name shows as an empty cell.
            ListViewItem item = new ListViewItem(message.Severity.ToString());
            item.ImageKey = GetImageKey(message.Severity);
            item.SubItems.Add(OneLine(message.Message));
            item.SubItems.Add(OneLine(message.Description));
            item.SubItems.Add(message.FileName ?? String.Empty);
            item.Tag = message;
            // The tooltip keeps the full text with its line breaks, which the one-line cells drop.
            // The details are added on a new line only when there are any.
            item.ToolTipText = String.IsNullOrEmpty(message.Description)
                ? message.Message
                : message.Message + Environment.NewLine + message.Description;
            return item;
        }

        /// <summary>
        /// The text on one line, for a list row (also the Errors/Warnings pane's).
        /// </summary>
        internal static string OneLine(string text)
        {
            if (String.IsNullOrEmpty(text))
            {
                return String.Empty;
            }
            // CRLF is replaced first so that it becomes one space rather than two: "a\r\nb" gives
            // "a b".
            return text.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
        }

        private static string GetImageKey(LogViewSeverity severity)
        {
            switch (severity)
            {
                case LogViewSeverity.Error: return cErrorKey;
                case LogViewSeverity.Warning: return cWarningKey;
                // Any severity other than Error and Warning gets the information icon.
                default: return cInformationKey;
            }
        }

        private void ActivateSelectedRow()
        {
            if (listViewMessages.SelectedItems.Count > 0)
            {
                // MultiSelect is off, so at most one row is selected. The as-cast yields null for
                // a tag that is not a LogMessage, and ActivateMessage ignores null.
                ActivateMessage(listViewMessages.SelectedItems[0].Tag as LogMessage);
            }
        }

        private void ListViewMessages_DoubleClick(object sender, EventArgs e)
        {
            ActivateSelectedRow();
        }

        private void ListViewMessages_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ActivateSelectedRow();
                // Handled stops any further processing of this Enter key.
                e.Handled = true;
            }
        }

        private void ClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// The close button is off and HideOnClose hides the pane instead of disposing it, so its
        /// rows survive being hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.listViewMessages = new ListView();
            this.columnSeverity = new ColumnHeader();
            this.columnMessage = new ColumnHeader();
            this.columnDescription = new ColumnHeader();
            this.columnFile = new ColumnHeader();
            this.imageListSeverity = new ImageList();
            this.contextMenuOutput = new ContextMenuStrip();
            this.clearToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListSeverity
            // 
            this.imageListSeverity.ColorDepth = ColorDepth.Depth32Bit;
            this.imageListSeverity.ImageSize = new Size(16, 16);
            // 
            // columns
            // 
            this.columnSeverity.Text = "Severity";
            this.columnSeverity.Width = 90;
            this.columnMessage.Text = "Message";
            this.columnMessage.Width = 300;
            this.columnDescription.Text = "Details";
            this.columnDescription.Width = 360;
            this.columnFile.Text = "File";
            this.columnFile.Width = 300;
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new EventHandler(this.ClearToolStripMenuItem_Click);
            // 
            // contextMenuOutput
            // 
            this.contextMenuOutput.Items.AddRange(new ToolStripItem[] { this.clearToolStripMenuItem });
            this.contextMenuOutput.Name = "contextMenuOutput";
            // 
            // listViewMessages
            // 
            this.listViewMessages.Columns.AddRange(new ColumnHeader[] {
                this.columnSeverity, this.columnMessage, this.columnDescription, this.columnFile });
            this.listViewMessages.ContextMenuStrip = this.contextMenuOutput;
            this.listViewMessages.Dock = DockStyle.Fill;
            this.listViewMessages.FullRowSelect = true;
            this.listViewMessages.HideSelection = false;
            this.listViewMessages.MultiSelect = false;
            this.listViewMessages.Name = "listViewMessages";
            this.listViewMessages.ShowItemToolTips = true;
            this.listViewMessages.SmallImageList = this.imageListSeverity;
            this.listViewMessages.TabIndex = 0;
            this.listViewMessages.View = View.Details;
            this.listViewMessages.DoubleClick += new EventHandler(this.ListViewMessages_DoubleClick);
            this.listViewMessages.KeyDown += new KeyEventHandler(this.ListViewMessages_KeyDown);
            // 
            // FormProjectOutput
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 160);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.HideOnClose = true;
            this.DockAreas = DockAreas.DockBottom | DockAreas.DockTop | DockAreas.Document | DockAreas.Float;
            this.Controls.Add(this.listViewMessages);
            this.Name = "FormProjectOutput";
            this.TabText = "Project Output";
            this.Text = "Project Output";
            this.contextMenuOutput.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Carries one log message.
    /// </summary>
    public class LogMessageEventArgs : EventArgs
    {
        private readonly LogMessage _message;

        /// <summary>
        /// The message is stored as given. ActivateMessage never passes null.
        /// </summary>
        public LogMessageEventArgs(LogMessage message)
        {
            _message = message;
        }

        public LogMessage Message
        {
            get { return _message; }
        }
    }
}
