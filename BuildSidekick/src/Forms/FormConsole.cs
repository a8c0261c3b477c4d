using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The Console pane (Logs.Console): the text of MSBuild's console logger, in the colours it
    /// sets through ColorSet/ColorReset, on a console-like dark background.
    /// </summary>
    /// <remarks>
    /// The console logger writes many small pieces, each marshalled to the UI thread on its own.
    /// They are queued and appended to the RichTextBox in one go by a short timer (and by
    /// <see cref="Flush"/>), which keeps a long build from flooding the window with repaints.
    /// </remarks>
    public class FormConsole : DockContent
    {
        /// <summary>
        /// The text colour before any ColorSet, and after ColorReset.
        /// </summary>
        private static readonly Color ConsoleForeColor = Color.Gainsboro;
        private static readonly Color ConsoleBackColor = Color.Black;

        private RichTextBox richTextBoxConsole;
        private ContextMenuStrip contextMenuConsole;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem clearToolStripMenuItem;
        private Timer timerFlush;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Text written since the last flush, as runs of one colour.
        /// </summary>
        private readonly List<KeyValuePair<Color, StringBuilder>> _pending = new List<KeyValuePair<Color, StringBuilder>>();

        /// <summary>
        /// The whole text written since the last Clear, kept apart from the control so readers
        /// do not depend on the control's line-end handling.
        /// </summary>
        private readonly StringBuilder _text = new StringBuilder();

        private Color _currentColor = ConsoleForeColor;

        public FormConsole()
        {
            InitializeComponent();
            Icon = SystemIcons.Application;
        }

        /// <summary>
        /// All the text written since the last <see cref="Clear"/>, flushed or not.
        /// </summary>
        public string ConsoleText
        {
            get { return _text.ToString(); }
        }

        /// <summary>
        /// The text control (for the other parts of the main window and for tests).
        /// </summary>
        public RichTextBox TextBox
        {
            get { return richTextBoxConsole; }
        }

        /// <summary>
        /// Appends text in the current colour. The text carries its own line ends.
        /// </summary>
        public void Write(string text)
        {
            if (String.IsNullOrEmpty(text)) return;
            text = text.Replace("\r\n", "\n");
            _text.Append(text);
            if (_pending.Count == 0 || _pending[_pending.Count - 1].Key != _currentColor)
            {
                _pending.Add(new KeyValuePair<Color, StringBuilder>(_currentColor, new StringBuilder()));
            }
            _pending[_pending.Count - 1].Value.Append(text);
            if (!timerFlush.Enabled) timerFlush.Start();
        }

        /// <summary>
        /// Appends a whole line in the given colour, then goes back to the current colour.
        /// </summary>
        public void WriteLine(string text, Color color)
        {
            Color saved = _currentColor;
            _currentColor = color;
            Write((text ?? String.Empty) + "\n");
            _currentColor = saved;
        }

        /// <summary>
        /// Writes the following text in the colour a console shows for <paramref name="color"/>.
        /// </summary>
        public void SetColor(ConsoleColor color)
        {
            _currentColor = ToColor(color);
        }

        /// <summary>
        /// Writes the following text in the default colour.
        /// </summary>
        public void ResetColor()
        {
            _currentColor = ConsoleForeColor;
        }

        /// <summary>
        /// Empties the pane and resets the colour.
        /// </summary>
        public void Clear()
        {
            timerFlush.Stop();
            _pending.Clear();
            _text.Length = 0;
            _currentColor = ConsoleForeColor;
            richTextBoxConsole.Clear();
        }

        /// <summary>
        /// Appends the queued text to the control now.
        /// </summary>
        public void Flush()
        {
            timerFlush.Stop();
            if (_pending.Count == 0 || richTextBoxConsole.IsDisposed) return;
            var runs = _pending.ToArray();
            _pending.Clear();
            foreach (var run in runs)
            {
                // Appending at the end with the selection there gives the run its own colour.
                richTextBoxConsole.SelectionStart = richTextBoxConsole.TextLength;
                richTextBoxConsole.SelectionLength = 0;
                richTextBoxConsole.SelectionColor = run.Key;
                richTextBoxConsole.AppendText(run.Value.ToString());
            }
            richTextBoxConsole.SelectionStart = richTextBoxConsole.TextLength;
            richTextBoxConsole.SelectionLength = 0;
            richTextBoxConsole.ScrollToCaret();
        }

        /// <summary>
        /// The colours of the classic console palette, made a little lighter where the pure
        /// colour is hard to read on black.
        /// </summary>
        public static Color ToColor(ConsoleColor color)
        {
            switch (color)
            {
                case ConsoleColor.Black: return Color.Black;
                case ConsoleColor.DarkBlue: return Color.FromArgb(0, 0, 170);
                case ConsoleColor.DarkGreen: return Color.FromArgb(0, 170, 0);
                case ConsoleColor.DarkCyan: return Color.FromArgb(0, 170, 170);
                case ConsoleColor.DarkRed: return Color.FromArgb(190, 0, 0);
                case ConsoleColor.DarkMagenta: return Color.FromArgb(170, 0, 170);
                case ConsoleColor.DarkYellow: return Color.FromArgb(190, 170, 0);
                case ConsoleColor.Gray: return Color.Silver;
                case ConsoleColor.DarkGray: return Color.Gray;
                case ConsoleColor.Blue: return Color.FromArgb(85, 85, 255);
                case ConsoleColor.Green: return Color.FromArgb(85, 255, 85);
                case ConsoleColor.Cyan: return Color.FromArgb(85, 255, 255);
                case ConsoleColor.Red: return Color.FromArgb(255, 85, 85);
                case ConsoleColor.Magenta: return Color.FromArgb(255, 85, 255);
                case ConsoleColor.Yellow: return Color.FromArgb(255, 255, 85);
                case ConsoleColor.White: return Color.White;
                default: return ConsoleForeColor;
            }
        }

        private void TimerFlush_Tick(object sender, EventArgs e)
        {
            Flush();
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (richTextBoxConsole.SelectionLength > 0)
            {
                Clipboard.SetText(richTextBoxConsole.SelectedText.Replace("\n", Environment.NewLine));
            }
        }

        private void SelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Flush();
            richTextBoxConsole.SelectAll();
        }

        private void ClearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.richTextBoxConsole = new RichTextBox();
            this.contextMenuConsole = new ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new ToolStripMenuItem();
            this.clearToolStripMenuItem = new ToolStripMenuItem();
            this.timerFlush = new Timer(this.components);
            this.contextMenuConsole.SuspendLayout();
            this.SuspendLayout();
            // 
            // menu items
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new EventHandler(this.CopyToolStripMenuItem_Click);
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new EventHandler(this.SelectAllToolStripMenuItem_Click);
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new EventHandler(this.ClearToolStripMenuItem_Click);
            // 
            // contextMenuConsole
            // 
            this.contextMenuConsole.Items.AddRange(new ToolStripItem[] {
                this.copyToolStripMenuItem, this.selectAllToolStripMenuItem,
                new ToolStripSeparator(), this.clearToolStripMenuItem });
            this.contextMenuConsole.Name = "contextMenuConsole";
            // 
            // timerFlush
            // 
            this.timerFlush.Interval = 100;
            this.timerFlush.Tick += new EventHandler(this.TimerFlush_Tick);
            // 
            // richTextBoxConsole
            // 
            this.richTextBoxConsole.BackColor = ConsoleBackColor;
            this.richTextBoxConsole.ForeColor = ConsoleForeColor;
            this.richTextBoxConsole.BorderStyle = BorderStyle.None;
            this.richTextBoxConsole.ContextMenuStrip = this.contextMenuConsole;
            this.richTextBoxConsole.DetectUrls = false;
            this.richTextBoxConsole.Dock = DockStyle.Fill;
            this.richTextBoxConsole.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.richTextBoxConsole.HideSelection = false;
            this.richTextBoxConsole.Name = "richTextBoxConsole";
            this.richTextBoxConsole.ReadOnly = true;
            this.richTextBoxConsole.TabIndex = 0;
            this.richTextBoxConsole.WordWrap = false;
            this.richTextBoxConsole.ScrollBars = RichTextBoxScrollBars.Both;
            // 
            // FormConsole
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 160);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.HideOnClose = true;
            this.DockAreas = DockAreas.DockBottom | DockAreas.DockTop | DockAreas.Document | DockAreas.Float;
            this.Controls.Add(this.richTextBoxConsole);
            this.Name = "FormConsole";
            this.TabText = "Console";
            this.Text = "Console";
            this.contextMenuConsole.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
