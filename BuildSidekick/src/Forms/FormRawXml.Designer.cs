#pragma warning disable 1591

namespace BuildSidekick.Forms
{
    partial class FormRawXml
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ActiproSoftware.SyntaxEditor.Document document1 = new ActiproSoftware.SyntaxEditor.Document();
            this.toolStripRawXml = new System.Windows.Forms.ToolStrip();
            this.buttonSaveXml = new System.Windows.Forms.ToolStripButton();
            this.buttonUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonWordWrap = new System.Windows.Forms.ToolStripButton();
            this.buttonAutoFormat = new System.Windows.Forms.ToolStripButton();
            this.buttonFind = new System.Windows.Forms.ToolStripButton();
            this.labelReadOnly = new System.Windows.Forms.ToolStripLabel();
            this.editorRawXml = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
            this.toolStripRawXml.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripRawXml
            // 
            this.toolStripRawXml.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripRawXml.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripRawXml.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolStripRawXml.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonSaveXml,
            this.buttonUndo,
            this.toolStripSeparator1,
            this.buttonWordWrap,
            this.buttonAutoFormat,
            this.buttonFind,
            this.labelReadOnly});
            this.toolStripRawXml.Location = new System.Drawing.Point(0, 0);
            this.toolStripRawXml.Name = "toolStripRawXml";
            this.toolStripRawXml.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripRawXml.Size = new System.Drawing.Size(637, 25);
            this.toolStripRawXml.TabIndex = 1;
            // 
            // buttonSaveXml
            // 
            this.buttonSaveXml.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonSaveXml.Enabled = false;
            this.buttonSaveXml.Image = global::BuildSidekick.Core.Properties.Resources.Save;
            this.buttonSaveXml.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonSaveXml.Name = "buttonSaveXml";
            this.buttonSaveXml.Size = new System.Drawing.Size(23, 22);
            this.buttonSaveXml.Text = global::BuildSidekick.Core.Properties.Resources.ButtonSaveXml;
            this.buttonSaveXml.ToolTipText = global::BuildSidekick.Core.Properties.Resources.ButtonSaveXMLTooltipText;
            this.buttonSaveXml.Click += new System.EventHandler(this.ButtonSaveXml_Click);
            // 
            // buttonUndo
            // 
            this.buttonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonUndo.Enabled = false;
            this.buttonUndo.Image = global::BuildSidekick.Core.Properties.Resources.Undo;
            this.buttonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonUndo.Name = "buttonUndo";
            this.buttonUndo.Size = new System.Drawing.Size(23, 22);
            this.buttonUndo.Text = global::BuildSidekick.Core.Properties.Resources.ButtonUndo;
            this.buttonUndo.ToolTipText = global::BuildSidekick.Core.Properties.Resources.ButtonUndoXMLTooltipText;
            this.buttonUndo.Click += new System.EventHandler(this.ButtonUndo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // buttonWordWrap
            // 
            this.buttonWordWrap.CheckOnClick = true;
            this.buttonWordWrap.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonWordWrap.Image = global::BuildSidekick.Core.Properties.Resources.Wordwrap;
            this.buttonWordWrap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonWordWrap.Name = "buttonWordWrap";
            this.buttonWordWrap.Size = new System.Drawing.Size(23, 22);
            this.buttonWordWrap.Text = global::BuildSidekick.Core.Properties.Resources.ButtonWordWrap;
            this.buttonWordWrap.Click += new System.EventHandler(this.ButtonWordWrap_Click);
            // 
            // buttonAutoFormat
            // 
            this.buttonAutoFormat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonAutoFormat.Image = global::BuildSidekick.Core.Properties.Resources.AutoFormat;
            this.buttonAutoFormat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonAutoFormat.Name = "buttonAutoFormat";
            this.buttonAutoFormat.Size = new System.Drawing.Size(23, 22);
            this.buttonAutoFormat.Text = global::BuildSidekick.Core.Properties.Resources.ButtonAutoFormatText;
            this.buttonAutoFormat.ToolTipText = global::BuildSidekick.Core.Properties.Resources.ButtonAutoFormatTooltipText;
            this.buttonAutoFormat.Click += new System.EventHandler(this.ButtonAutoFormat_Click);
            // 
            // buttonFind
            // 
            this.buttonFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonFind.Image = global::BuildSidekick.Core.Properties.Resources.Search;
            this.buttonFind.ImageTransparentColor = System.Drawing.Color.Black;
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(23, 22);
            this.buttonFind.Text = global::BuildSidekick.Core.Properties.Resources.ButtonFindText;
            this.buttonFind.ToolTipText = global::BuildSidekick.Core.Properties.Resources.ButtonFindInXMLTooltipText;
            this.buttonFind.Click += new System.EventHandler(this.ButtonFind_Click);
            // 
            // labelReadOnly
            // 
            this.labelReadOnly.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.labelReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelReadOnly.Name = "labelReadOnly";
            this.labelReadOnly.Size = new System.Drawing.Size(0, 22);
            // 
            // editorRawXml
            // 
            this.editorRawXml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorRawXml.Document = document1;
            this.editorRawXml.Location = new System.Drawing.Point(0, 25);
            this.editorRawXml.Name = "editorRawXml";
            this.editorRawXml.Size = new System.Drawing.Size(637, 407);
            this.editorRawXml.TabIndex = 0;
            // 
            // FormRawXml
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(637, 432);
            this.CloseButton = false;
            this.Controls.Add(this.editorRawXml);
            this.Controls.Add(this.toolStripRawXml);
            this.KeyPreview = true;
            this.Name = "FormRawXml";
            this.TabText = global::BuildSidekick.Core.Properties.Resources.TabRawXml;
            this.Text = global::BuildSidekick.Core.Properties.Resources.TabRawXml;
            this.toolStripRawXml.ResumeLayout(false);
            this.toolStripRawXml.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripRawXml;
        private System.Windows.Forms.ToolStripButton buttonSaveXml;
        private System.Windows.Forms.ToolStripButton buttonUndo;
        private System.Windows.Forms.ToolStripButton buttonWordWrap;
        private System.Windows.Forms.ToolStripButton buttonAutoFormat;
        private System.Windows.Forms.ToolStripButton buttonFind;
        private System.Windows.Forms.ToolStripLabel labelReadOnly;
        private ActiproSoftware.SyntaxEditor.SyntaxEditor editorRawXml;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;


    }
}
