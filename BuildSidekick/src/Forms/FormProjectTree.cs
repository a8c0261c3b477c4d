/*
 * Hosts a ProjectTreeView that fills a dockable pane, which docks left or right or floats and
 * hides instead of closing. ProjectTree hands the control to the owner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BuildSidekick.Controls;
using BuildSidekick.Core.Properties;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// Dockable pane holding the project tree.
    /// </summary>
    public class FormProjectTree : DockContent
    {
        private ProjectTreeView treeViewProject;

        public FormProjectTree()
        {
            InitializeComponent();
            Icon = Icon.FromHandle(Resources.Project.GetHicon());
        }

        /// <summary>
        /// The tree control.
        /// </summary>
        public ProjectTreeView ProjectTree
        {
            get { return treeViewProject; }
        }

        private void InitializeComponent()
        {
            this.treeViewProject = new ProjectTreeView();
            this.SuspendLayout();
            // 
            // treeViewProject
            // 
            this.treeViewProject.Dock = DockStyle.Fill;
            this.treeViewProject.Location = new Point(0, 0);
            this.treeViewProject.Name = "treeViewProject";
            this.treeViewProject.Size = new Size(250, 500);
            this.treeViewProject.TabIndex = 0;
            // 
            // FormProjectTree
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(250, 500);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.HideOnClose = true;
            this.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.Float;
            this.Controls.Add(this.treeViewProject);
            this.Name = "FormProjectTree";
            this.TabText = "Project";
            this.Text = "Project";
            this.ResumeLayout(false);
        }
    }
}
