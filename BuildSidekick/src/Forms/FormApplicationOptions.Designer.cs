namespace BuildSidekick.Forms
{
    partial class FormApplicationOptions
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormApplicationOptions));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Application Configuration", 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Custom Imports", 1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Custom Using Tasks", 2);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Custom Task Editors", 3);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("Global Properties", 4);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("Loggers", 5);
            this.imageList = new System.Windows.Forms.ImageList();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel = new System.Windows.Forms.Panel();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.customTaskEditorsControl = new BuildSidekick.Controls.CustomTaskEditors();
            this.customUsingTasksControl = new BuildSidekick.Controls.CustomUsingTasks();
            this.customImportsControl = new BuildSidekick.Controls.CustomImports();
            this.loggersListControl = new BuildSidekick.Controls.LoggersListControl();
            this.propertiesEditor = new BuildSidekick.Controls.PropertiesEditor();
            this.toolPropertiesControl = new BuildSidekick.Controls.ToolPropertiesControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listView = new System.Windows.Forms.ListView();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "application_properties_large.bmp");
            this.imageList.Images.SetKeyName(1, "custom_imports.bmp");
            this.imageList.Images.SetKeyName(2, "custom_using_tasks.bmp");
            this.imageList.Images.SetKeyName(3, "custom_task_editors.bmp");
            this.imageList.Images.SetKeyName(4, "properties.bmp");
            this.imageList.Images.SetKeyName(5, "Loggers.gif");
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(427, 435);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 22);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel.Controls.Add(this.propertyGrid);
            this.panel.Controls.Add(this.customTaskEditorsControl);
            this.panel.Controls.Add(this.customUsingTasksControl);
            this.panel.Controls.Add(this.customImportsControl);
            this.panel.Controls.Add(this.loggersListControl);
            this.panel.Controls.Add(this.propertiesEditor);
            this.panel.Controls.Add(this.toolPropertiesControl);
            this.panel.Location = new System.Drawing.Point(102, 12);
            this.panel.Margin = new System.Windows.Forms.Padding(0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(400, 415);
            this.panel.TabIndex = 7;
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(400, 415);
            this.propertyGrid.TabIndex = 1;
            this.propertyGrid.TabStop = false;
            this.propertyGrid.Visible = false;
            // 
            // customTaskEditorsControl
            // 
            this.customTaskEditorsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customTaskEditorsControl.Location = new System.Drawing.Point(0, 0);
            this.customTaskEditorsControl.Name = "customTaskEditorsControl";
            this.customTaskEditorsControl.Size = new System.Drawing.Size(400, 415);
            this.customTaskEditorsControl.TabIndex = 1;
            // 
            // customUsingTasksControl
            // 
            this.customUsingTasksControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customUsingTasksControl.Location = new System.Drawing.Point(0, 0);
            this.customUsingTasksControl.Name = "customUsingTasksControl";
            this.customUsingTasksControl.Size = new System.Drawing.Size(400, 415);
            this.customUsingTasksControl.TabIndex = 1;
            // 
            // customImportsControl
            // 
            this.customImportsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customImportsControl.Location = new System.Drawing.Point(0, 0);
            this.customImportsControl.Name = "customImportsControl";
            this.customImportsControl.Size = new System.Drawing.Size(400, 415);
            this.customImportsControl.TabIndex = 1;
            this.customImportsControl.Visible = false;
            // 
            // loggersListControl
            // 
            this.loggersListControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loggersListControl.Location = new System.Drawing.Point(0, 0);
            this.loggersListControl.Name = "loggersListControl";
            this.loggersListControl.Size = new System.Drawing.Size(400, 415);
            this.loggersListControl.TabIndex = 1;
            this.loggersListControl.Visible = false;
            // 
            // propertiesEditor
            // 
            this.propertiesEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesEditor.Location = new System.Drawing.Point(0, 0);
            this.propertiesEditor.Margin = new System.Windows.Forms.Padding(0);
            this.propertiesEditor.Name = "propertiesEditor";
            this.propertiesEditor.Size = new System.Drawing.Size(400, 415);
            this.propertiesEditor.TabIndex = 1;
            this.propertiesEditor.Visible = false;
            // 
            // toolPropertiesControl
            // 
            this.toolPropertiesControl.ApplicationConfiguration = null;
            this.toolPropertiesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolPropertiesControl.Location = new System.Drawing.Point(0, 0);
            this.toolPropertiesControl.Name = "toolPropertiesControl";
            this.toolPropertiesControl.Size = new System.Drawing.Size(400, 415);
            this.toolPropertiesControl.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.listView);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(79, 415);
            this.panel1.TabIndex = 8;
            // 
            // listView
            // 
            this.listView.AutoArrange = false;
            this.listView.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView.HideSelection = false;
            listViewItem1.StateImageIndex = 0;
            this.listView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6});
            this.listView.LargeImageList = this.imageList;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Margin = new System.Windows.Forms.Padding(0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(75, 411);
            this.listView.TabIndex = 0;
            this.listView.TileSize = new System.Drawing.Size(32, 32);
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.ListView_SelectedIndexChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(346, 435);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 22);
            this.buttonOK.TabIndex = 9;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // FormApplicationOptions
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(511, 469);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(408, 484);
            this.Name = "FormApplicationOptions";
            this.Text = "Application Options";
            this.Load += new System.EventHandler(this.FormApplicationOptions_Load);
            this.panel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private BuildSidekick.Configuration.ApplicationConfiguration _applicationConfiguration;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panel;
        private BuildSidekick.Controls.CustomTaskEditors customTaskEditorsControl;
        private BuildSidekick.Controls.CustomUsingTasks customUsingTasksControl;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private BuildSidekick.Controls.CustomImports customImportsControl;
        private BuildSidekick.Controls.LoggersListControl loggersListControl;
        private BuildSidekick.Controls.PropertiesEditor propertiesEditor;
        private BuildSidekick.Controls.ToolPropertiesControl toolPropertiesControl;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.ListView listView;
        public System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button buttonOK;
    }
}
