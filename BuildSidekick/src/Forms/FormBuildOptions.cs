/*
 * A dialog that edits the open project's build options: which targets are checked and their order,
 * the project properties, and the schema version. The target list is filled from the project
 * element tree. Properties and schema version come from the build configuration, or from the
 * application's initial schema version when there is none. Each list item's Tag is the same
 * DependentTarget row kept in _targets. _filling mutes the ItemChecked handler while code reorders
 * or re-checks items, and UpdateDependencies then runs once. Accept validates the grid before
 * ApplyOptions writes anything, so a refused grid leaves the project untouched.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.Controls;
using BuildSidekick.Core.Properties;
using BuildSidekick.Core.Tools;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The build options of the open project, kept in its per-user response file
    /// (<see cref="BuildConfiguration"/>): the targets to build and their order
    /// (<see cref="TargetElement.BuildOrder"/>), the schema version (<see cref="EngineProperties"/>)
    /// and the project properties given to the build. Shown before each build when
    /// <see cref="ApplicationConfiguration.ShowOptionsBeforeBuild"/> is on, else from the Build
    /// menu. Nothing changes until OK (or Build); a property name given twice is refused, because
    /// the Builder puts the global, environment and project properties in one dictionary.
    /// </summary>
    public class FormBuildOptions : BaseDialog
    {
        /// <summary>
        /// The property grid edits this object directly. Its SchemaVersion reaches the build
        /// configuration only in ApplyOptions, so Cancel discards the change.
        /// </summary>
        private readonly EngineProperties _engineProperties;
        /// <summary>
        /// Kept in fill order and never reordered by moves. Each row is also the Tag of one list
        /// item, so IsDependent set through an item is seen here too.
        /// </summary>
        private readonly List<DependentTarget> _targets = new List<DependentTarget>();
        /// <summary>
        /// While true, ListViewTargets_ItemChecked returns at once. Each block that sets it clears
        /// it in a finally and then refreshes dependencies or buttons itself.
        /// </summary>
        private bool _filling;

        private TabControl tabControl;
        private TabPage tabPageTargets;
        private TabPage tabPageProperties;
        private TabPage tabPageEngine;
        private ListView listViewTargets;
        private ColumnHeader columnTarget;
        private ColumnHeader columnDependsOn;
        private ColumnHeader columnNote;
        private Button buttonUp;
        private Button buttonDown;
        private Button buttonClearTargets;
        private Label labelTargets;
        private DataGridView dataGridViewProperties;
        private DataGridViewTextBoxColumn columnName;
        private DataGridViewTextBoxColumn columnValue;
        private Label labelProperties;
        private PropertyGrid propertyGridEngine;
        private CheckBox checkBoxShowBeforeBuild;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// Creates the dialog on the open project.
        /// </summary>
        /// <param name="beforeBuild">True when shown as the first step of a build: the OK
        /// button then reads "Build".</param>
        public FormBuildOptions(bool beforeBuild)
        {
            InitializeComponent();
            buttonOK.Text = beforeBuild ? "&Build" : "OK";
            Text = beforeBuild ? "Build" : "Build Options";

            // May be null. Then the schema version comes from the application options, and
            // ApplyOptions later stores only target order and the checkbox.
            var configuration = Project.BuildConfiguration;
            _engineProperties = new EngineProperties(configuration != null
                ? configuration.SchemaVersion
                : BuildSidekickConfiguration.Instance.ApplicationConfiguration.InitialSchemaVersion);
            propertyGridEngine.SelectedObject = _engineProperties;
            checkBoxShowBeforeBuild.Checked = BuildSidekickConfiguration.Instance.ApplicationConfiguration.ShowOptionsBeforeBuild;

            FillTargets();
            FillProperties(configuration);
        }

        #region Public members (the main window and tests)

        /// <summary>
        /// The target list: checked targets are built, in list order.
        /// </summary>
        public ListView TargetList
        {
            get { return listViewTargets; }
        }

        /// <summary>
        /// The name/value grid of the project properties.
        /// </summary>
        public DataGridView PropertiesGrid
        {
            get { return dataGridViewProperties; }
        }

        /// <summary>
        /// The schema version shown in the property grid.
        /// </summary>
        public EngineProperties EngineProperties
        {
            get { return _engineProperties; }
        }

        /// <summary>
        /// The names of the checked targets, in build order.
        /// </summary>
        public List<string> CheckedTargets
        {
            get
            {
                // Reads the list, not _targets, so moves made with the Up/Down buttons are
                // reflected in the order returned.
                return listViewTargets.Items.Cast<ListViewItem>()
                    .Where(i => i.Checked)
                    .Select(i => ((DependentTarget)i.Tag).Target.Name)
                    .ToList();
            }
        }

        /// <summary>
        /// Checks exactly the named targets, in the given order, as the user would.
        /// </summary>
        public void SetCheckedTargets(params string[] names)
        {
            // Example: list [A,B,C,D] and names ("C","A","X"). ordered becomes [C,A] because X
            // matches nothing. B and D are appended in their old order, giving [C,A,B,D] with only
            // C and A checked. With no names, all are unchecked and the order is kept.
            _filling = true;
            try
            {
                var items = listViewTargets.Items.Cast<ListViewItem>().ToList();
                var ordered = new List<ListViewItem>();
                foreach (var name in names)
                {
                    // The name match is exact and case-sensitive. The !ordered.Contains test lets
                    // a repeated name pick a second item with that name, or nothing.
                    var item = items.FirstOrDefault(i => !ordered.Contains(i) && ((DependentTarget)i.Tag).Target.Name == name);
                    if (item != null) ordered.Add(item);
                }
                foreach (var item in items) item.Checked = ordered.Contains(item);
                ordered.AddRange(items.Where(i => !ordered.Contains(i)));
                listViewTargets.BeginUpdate();
                // Clearing and re-adding the items may raise ItemChecked. _filling keeps the
                // handler from moving items meanwhile.
                listViewTargets.Items.Clear();
                listViewTargets.Items.AddRange(ordered.ToArray());
                listViewTargets.EndUpdate();
            }
            finally
            {
                _filling = false;
            }
            UpdateDependencies();
        }

        /// <summary>
        /// The targets pulled in through DependsOnTargets of the checked ones, by name.
        /// </summary>
        public List<string> DependentTargets
        {
            // The flags are those set by the last UpdateDependencies, listed in _targets (fill)
            // order.
            get { return _targets.Where(t => t.IsDependent).Select(t => t.Target.Name).ToList(); }
        }

        /// <summary>
        /// Checks the options and, when they pass, writes them to the project's build
        /// configuration and closes with OK; this is what the OK (Build) button does. Returns
        /// false, having told the user why, when they do not pass.
        /// </summary>
        public bool Accept()
        {
            List<PropertyConfiguration> properties;
            // On failure DialogResult is not set, so the dialog stays open with nothing written.
            if (!ValidateProperties(out properties)) return false;
            ApplyOptions(properties);
            // For a modal dialog, setting DialogResult already ends ShowDialog.
            DialogResult = DialogResult.OK;
            return true;
        }

        #endregion

        #region Targets

        private void FillTargets()
        {
            _filling = true;
            try
            {
                _targets.Clear();
                listViewTargets.Items.Clear();
                // With no project element this returns before the label text is set and before
                // UpdateDependencies runs.
                if (Project.ProjectElement == null) return;

                var all = new List<TargetElement>();
                // Walks every child depth-first in document order, so targets at any nesting depth
                // are found.
                CollectTargets(Project.ProjectElement, all);
                // The project's own targets come before the imported ones; each part keeps the
                // document order. The checked ones go first, in build order.
                var ordered = all.Where(t => t.BuildOrder != -1).ToList();
                // BuildOrder -1 marks a target that is not checked. Only the checked ones are
                // sorted with the comparer.
                ordered.Sort(new TargetBuildOrderComparer());
                ordered.AddRange(all.Where(t => t.BuildOrder == -1 && !t.Imported));
                ordered.AddRange(all.Where(t => t.BuildOrder == -1 && t.Imported));

                foreach (var target in ordered)
                {
                    // One row object goes both into _targets and into item.Tag.
                    var row = new DependentTarget(target, false);
                    _targets.Add(row);
                    var item = new ListViewItem(target.Name);
                    // Column 1 shows the raw DependsOnTargets text. Column 2 is the Note column,
                    // rewritten by UpdateDependencies.
                    item.SubItems.Add(target.DependsOnTargets ?? String.Empty);
                    item.SubItems.Add(String.Empty);
                    item.Tag = row;
                    // The initial checks come from the saved BuildOrder. Because _filling is set,
                    // they do not trigger reordering.
                    item.Checked = target.BuildOrder != -1;
                    item.ImageKey = target.Imported ? ImageListProvider.cTargetImportedImageKey : ImageListProvider.cTargetImageKey;
                    listViewTargets.Items.Add(item);
                }

                string defaults = Project.ProjectElement.DefaultTargets;
                // Example: with DefaultTargets empty, the label ends "built (the first target)."
                labelTargets.Text = "Checked targets are built, top to bottom. With none checked, the project's default targets are built"
                    + (String.IsNullOrEmpty(defaults) ? " (the first target)." : ": " + defaults + ".");
            }
            finally
            {
                _filling = false;
            }
            UpdateDependencies();
        }

        private static void CollectTargets(BaseElement element, List<TargetElement> targets)
        {
            foreach (var child in element.Children)
            {
                if (child == null) continue;
                var target = child as TargetElement;
                if (target != null) targets.Add(target);
                CollectTargets(child, targets);
            }
        }

        /// <summary>
        /// Marks the targets that the checked ones pull in through DependsOnTargets (transitively),
        /// and says in the Note column which checked target needs them.
        /// </summary>
        private void UpdateDependencies()
        {
            // MSBuild uses the last definition of a target name, so the last one wins here too.
            var byName = new Dictionary<string, DependentTarget>(StringComparer.OrdinalIgnoreCase);
            // Example: rows "Build" and later "build" in _targets both map to one key, so the
            // later row is kept.
            foreach (var t in _targets) byName[t.Target.Name] = t;

            // Maps each pulled-in row to the checked root that first reached it. Items are walked
            // top to bottom, so the topmost checked target is named.
            var reason = new Dictionary<DependentTarget, string>();
            foreach (ListViewItem item in listViewTargets.Items)
            {
                if (!item.Checked) continue;
                var root = (DependentTarget)item.Tag;
                var stack = new Stack<DependentTarget>();
                // seen is per root. It stops cycles: if A depends on B and B on A, B is pushed
                // once and A is never revisited.
                var seen = new HashSet<DependentTarget> { root };
                stack.Push(root);
                while (stack.Count > 0)
                {
                    var current = stack.Pop();
                    // Entries that need evaluation ($(…), @(…)) cannot be followed here and are left out.
                    foreach (var name in FormDiagram.SplitTargetList(current.Target.DependsOnTargets))
                    {
                        DependentTarget dependency;
                        // Names with no matching target, and rows this root already reached, are
                        // skipped.
                        if (!byName.TryGetValue(name, out dependency) || !seen.Add(dependency)) continue;
                        if (!reason.ContainsKey(dependency)) reason[dependency] = root.Target.Name;
                        stack.Push(dependency);
                    }
                }
            }

            listViewTargets.BeginUpdate();
            foreach (ListViewItem item in listViewTargets.Items)
            {
                var row = (DependentTarget)item.Tag;
                string because;
                // Checked rows are never marked dependent, even when another checked target needs
                // them. Example: Build is checked with DependsOnTargets "Compile" and Compile is
                // unchecked. Compile turns grey with "Pulled in by Build (DependsOnTargets)".
                row.IsDependent = !item.Checked && reason.TryGetValue(row, out because);
                if (row.IsDependent)
                {
                    item.SubItems[2].Text = "Pulled in by " + reason[row] + " (DependsOnTargets)";
                    item.ForeColor = SystemColors.GrayText;
                }
                else
                {
                    item.SubItems[2].Text = row.Target.Imported ? "Imported" : String.Empty;
                    item.ForeColor = SystemColors.WindowText;
                }
            }
            listViewTargets.EndUpdate();
            // Button states depend on the checks just changed.
            UpdateButtons();
        }

        private void ListViewTargets_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_filling) return;
            _filling = true;
            try
            {
                // Checked targets stay together at the top: a newly checked one joins the end of
                // that block, an unchecked one leaves it.
                var item = e.Item;
                // Relies on checked items forming one block at the top. Example: [A✓,B✓,C,D] and D
                // is checked. lastChecked is 1, so D moves to index 2, giving [A,B,D,C]. If A is
                // unchecked instead, target is 1: after removal [B,C,D], A is inserted at 1,
                // giving [B,A,C,D].
                int lastChecked = -1;
                foreach (ListViewItem other in listViewTargets.Items)
                {
                    if (other != item && other.Checked) lastChecked = Math.Max(lastChecked, other.Index);
                }
                int target = item.Checked ? lastChecked + 1 : lastChecked;
                // Unchecking the only checked item gives -1, which is clamped to the top.
                if (target < 0) target = 0;
                if (target != item.Index)
                {
                    MoveItem(item, target);
                }
            }
            finally
            {
                _filling = false;
            }
            UpdateDependencies();
        }

        private void MoveItem(ListViewItem item, int index)
        {
            listViewTargets.BeginUpdate();
            // Removing the item drops its selection, so it is saved and restored after the insert.
            bool selected = item.Selected;
            listViewTargets.Items.Remove(item);
            // Keeps Insert within range once the item is out of the list.
            if (index > listViewTargets.Items.Count) index = listViewTargets.Items.Count;
            listViewTargets.Items.Insert(index, item);
            item.Selected = selected;
            listViewTargets.EndUpdate();
            item.EnsureVisible();
        }

        private void ButtonUp_Click(object sender, EventArgs e)
        {
            MoveSelected(-1);
        }

        private void ButtonDown_Click(object sender, EventArgs e)
        {
            MoveSelected(1);
        }

        private void MoveSelected(int delta)
        {
            if (listViewTargets.SelectedItems.Count != 1) return;
            var item = listViewTargets.SelectedItems[0];
            int index = item.Index + delta;
            // Moves only between two checked items, which keeps the checked block contiguous. The
            // same rule drives UpdateButtons.
            if (!item.Checked || index < 0 || index >= listViewTargets.Items.Count || !listViewTargets.Items[index].Checked) return;
            _filling = true;
            try
            {
                MoveItem(item, index);
                item.Selected = true;
                item.Focused = true;
            }
            finally
            {
                _filling = false;
            }
            UpdateButtons();
        }

        private void ButtonClearTargets_Click(object sender, EventArgs e)
        {
            // With no names every target is unchecked and the order is kept, so the build falls
            // back to the project's default targets.
            SetCheckedTargets();
        }

        private void ListViewTargets_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            var item = listViewTargets.SelectedItems.Count == 1 ? listViewTargets.SelectedItems[0] : null;
            // Up is enabled only when the item above is also checked. Down mirrors this for the
            // item below.
            buttonUp.Enabled = item != null && item.Checked && item.Index > 0 && listViewTargets.Items[item.Index - 1].Checked;
            buttonDown.Enabled = item != null && item.Checked && item.Index + 1 < listViewTargets.Items.Count && listViewTargets.Items[item.Index + 1].Checked;
        }

        #endregion

        #region Properties

        private void FillProperties(BuildConfiguration configuration)
        {
            dataGridViewProperties.Rows.Clear();
            // A missing configuration or property list leaves the grid empty.
            if (configuration == null || configuration.ProjectProperties == null) return;
            foreach (var property in configuration.ProjectProperties)
            {
                if (property == null) continue;
                dataGridViewProperties.Rows.Add(property.Name, property.Value);
            }
        }

        /// <summary>
        /// Reads the grid. A row without a name is left out, unless it has a value. A name given
        /// twice in the grid, or one that is also a global property (application options) or an
        /// environment property of the response file, is refused: the Builder adds all three
        /// lists to one dictionary.
        /// </summary>
        private bool ValidateProperties(out List<PropertyConfiguration> properties)
        {
            // Commits a cell still being edited so its text is read below.
            dataGridViewProperties.EndEdit();
            properties = new List<PropertyConfiguration>();
            foreach (DataGridViewRow row in dataGridViewProperties.Rows)
            {
                if (row.IsNewRow) continue;
                // Only the name is trimmed. Example: a row ("", "") is skipped, while ("  ", "x")
                // is refused for having no name.
                string name = Convert.ToString(row.Cells[0].Value ?? String.Empty).Trim();
                string value = Convert.ToString(row.Cells[1].Value ?? String.Empty);
                if (name.Length == 0)
                {
                    if (value.Length == 0) continue;
                    RefuseProperty(row, "A property value needs a name.");
                    return false;
                }
                properties.Add(new PropertyConfiguration(name, value));
            }

            string duplicate;
            if (FindDuplicateProperty(Project.BuildConfiguration,
                BuildSidekickConfiguration.Instance.ApplicationConfiguration.GlobalProperties, properties, out duplicate))
            {
                // Selects the last grid row whose trimmed name matches without regard to case. If
                // the clash involves no grid row, this is null and RefuseProperty only switches
                // tabs.
                DataGridViewRow offending = dataGridViewProperties.Rows.Cast<DataGridViewRow>()
                    .Where(r => !r.IsNewRow)
                    .LastOrDefault(r => String.Equals(Convert.ToString(r.Cells[0].Value ?? String.Empty).Trim(), duplicate, StringComparison.OrdinalIgnoreCase));
                RefuseProperty(offending, String.Format(Resources.ErrorDuplicatePropertyNameFormat, duplicate));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finds a property name given twice among the global properties, the environment
        /// properties (the /property: lines of the project's response file) and the project
        /// properties, which the Builder adds to one dictionary. The name found is in lower case.
        /// </summary>
        internal static bool FindDuplicateProperty(BuildConfiguration configuration, List<PropertyConfiguration> global,
            List<PropertyConfiguration> project, out string duplicate)
        {
            // Global is first checked against project. Then the environment lines are checked
            // against global and project together.
            if (BuildConfiguration.DuplicatePropertyNamesExists(global, project, out duplicate)) return true;
            if (configuration == null || configuration.PropertyConfigurationInfo == null) return false;
            var environment = configuration.PropertyConfigurationInfo.Select(p => new PropertyConfiguration(p.Key, p.Value));
            return BuildConfiguration.DuplicatePropertyNamesExists(environment,
                (global ?? new List<PropertyConfiguration>()).Concat(project), out duplicate);
        }

        private void RefuseProperty(DataGridViewRow row, string message)
        {
            // The Properties tab is shown first so the user sees the grid behind the message.
            tabControl.SelectedTab = tabPageProperties;
            if (row != null)
            {
                dataGridViewProperties.CurrentCell = row.Cells[0];
            }
            MessageBoxUtils.ShowErrorMessage(message);
        }

        #endregion

        private void ApplyOptions(List<PropertyConfiguration> properties)
        {
            // Without a configuration, the properties and schema version are not stored.
            var configuration = Project.BuildConfiguration;
            if (configuration != null)
            {
                configuration.ProjectProperties = properties;
                configuration.SchemaVersion = _engineProperties.SchemaVersion;
            }

            // Example: list [C✓,A✓,B,D] gives C=0 and A=1, while B and D get -1. The values are
            // written to the TargetElement objects themselves.
            int order = 0;
            foreach (ListViewItem item in listViewTargets.Items)
            {
                ((DependentTarget)item.Tag).Target.BuildOrder = item.Checked ? order++ : -1;
            }

            var application = BuildSidekickConfiguration.Instance.ApplicationConfiguration;
            // Saves the application configuration only when the checkbox actually changed.
            if (application.ShowOptionsBeforeBuild != checkBoxShowBeforeBuild.Checked)
            {
                application.ShowOptionsBeforeBuild = checkBoxShowBeforeBuild.Checked;
                try
                {
                    BuildSidekickConfiguration.Instance.Save();
                }
                catch (Exception ex)
                {
                    // The setting still holds for this session.
                    Logger.TraceEvent(System.Diagnostics.TraceEventType.Warning, ex.Message);
                }
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // When Accept refuses, the dialog stays open for correction.
            if (Accept())
            {
                Close();
            }
        }

        /// <summary>
        /// Builds and wires the controls: the list's ItemChecked and SelectedIndexChanged handlers
        /// and the button clicks. Enter triggers buttonOK through AcceptButton. buttonOK has no
        /// DialogResult, so it closes only through Accept. Cancel has DialogResult.Cancel and is
        /// the CancelButton, so it and Esc close without calling ApplyOptions.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.tabPageTargets = new TabPage();
            this.tabPageProperties = new TabPage();
            this.tabPageEngine = new TabPage();
            this.listViewTargets = new ListView();
            this.columnTarget = new ColumnHeader();
            this.columnDependsOn = new ColumnHeader();
            this.columnNote = new ColumnHeader();
            this.buttonUp = new Button();
            this.buttonDown = new Button();
            this.buttonClearTargets = new Button();
            this.labelTargets = new Label();
            this.dataGridViewProperties = new DataGridView();
            this.columnName = new DataGridViewTextBoxColumn();
            this.columnValue = new DataGridViewTextBoxColumn();
            this.labelProperties = new Label();
            this.propertyGridEngine = new PropertyGrid();
            this.checkBoxShowBeforeBuild = new CheckBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProperties)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageTargets.SuspendLayout();
            this.tabPageProperties.SuspendLayout();
            this.tabPageEngine.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTargets
            // 
            this.labelTargets.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelTargets.Location = new Point(6, 6);
            this.labelTargets.Name = "labelTargets";
            this.labelTargets.Size = new Size(470, 30);
            // 
            // listViewTargets
            // 
            this.listViewTargets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewTargets.CheckBoxes = true;
            this.listViewTargets.Columns.AddRange(new ColumnHeader[] { this.columnTarget, this.columnDependsOn, this.columnNote });
            this.listViewTargets.FullRowSelect = true;
            this.listViewTargets.HideSelection = false;
            this.listViewTargets.Location = new Point(6, 40);
            this.listViewTargets.MultiSelect = false;
            this.listViewTargets.Name = "listViewTargets";
            this.listViewTargets.Size = new Size(470, 300);
            this.listViewTargets.TabIndex = 0;
            this.listViewTargets.View = View.Details;
            this.listViewTargets.SmallImageList = ImageListProvider.ImageList;
            this.listViewTargets.ItemChecked += new ItemCheckedEventHandler(this.ListViewTargets_ItemChecked);
            this.listViewTargets.SelectedIndexChanged += new EventHandler(this.ListViewTargets_SelectedIndexChanged);
            this.columnTarget.Text = "Target";
            this.columnTarget.Width = 150;
            this.columnDependsOn.Text = "Depends On";
            this.columnDependsOn.Width = 130;
            this.columnNote.Text = "Note";
            this.columnNote.Width = 180;
            // 
            // buttonUp / buttonDown / buttonClearTargets
            // 
            this.buttonUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonUp.Location = new Point(482, 40);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new Size(80, 23);
            this.buttonUp.TabIndex = 1;
            this.buttonUp.Text = "Move &Up";
            this.buttonUp.Click += new EventHandler(this.ButtonUp_Click);
            this.buttonDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonDown.Location = new Point(482, 69);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new Size(80, 23);
            this.buttonDown.TabIndex = 2;
            this.buttonDown.Text = "Move &Down";
            this.buttonDown.Click += new EventHandler(this.ButtonDown_Click);
            this.buttonClearTargets.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClearTargets.Location = new Point(482, 108);
            this.buttonClearTargets.Name = "buttonClearTargets";
            this.buttonClearTargets.Size = new Size(80, 23);
            this.buttonClearTargets.TabIndex = 3;
            this.buttonClearTargets.Text = "De&faults";
            this.buttonClearTargets.Click += new EventHandler(this.ButtonClearTargets_Click);
            // 
            // tabPageTargets
            // 
            this.tabPageTargets.Controls.Add(this.labelTargets);
            this.tabPageTargets.Controls.Add(this.listViewTargets);
            this.tabPageTargets.Controls.Add(this.buttonUp);
            this.tabPageTargets.Controls.Add(this.buttonDown);
            this.tabPageTargets.Controls.Add(this.buttonClearTargets);
            this.tabPageTargets.Name = "tabPageTargets";
            this.tabPageTargets.Padding = new Padding(3);
            this.tabPageTargets.Size = new Size(568, 346);
            this.tabPageTargets.Text = "Targets";
            this.tabPageTargets.UseVisualStyleBackColor = true;
            // 
            // labelProperties
            // 
            this.labelProperties.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelProperties.Location = new Point(6, 6);
            this.labelProperties.Name = "labelProperties";
            this.labelProperties.Size = new Size(556, 30);
            this.labelProperties.Text = "Properties given to the build of this project, besides the global properties of the application options.";
            // 
            // dataGridViewProperties
            // 
            this.dataGridViewProperties.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridViewProperties.AllowUserToAddRows = true;
            this.dataGridViewProperties.AllowUserToDeleteRows = true;
            this.dataGridViewProperties.BackgroundColor = SystemColors.Window;
            this.dataGridViewProperties.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewProperties.Columns.AddRange(new DataGridViewColumn[] { this.columnName, this.columnValue });
            this.dataGridViewProperties.Location = new Point(6, 40);
            this.dataGridViewProperties.Name = "dataGridViewProperties";
            this.dataGridViewProperties.Size = new Size(556, 300);
            this.dataGridViewProperties.TabIndex = 0;
            this.columnName.HeaderText = "Name";
            this.columnName.Name = "columnName";
            this.columnName.Width = 200;
            this.columnValue.HeaderText = "Value";
            this.columnValue.Name = "columnValue";
            this.columnValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // 
            // tabPageProperties
            // 
            this.tabPageProperties.Controls.Add(this.labelProperties);
            this.tabPageProperties.Controls.Add(this.dataGridViewProperties);
            this.tabPageProperties.Name = "tabPageProperties";
            this.tabPageProperties.Padding = new Padding(3);
            this.tabPageProperties.Size = new Size(568, 346);
            this.tabPageProperties.Text = "Properties";
            this.tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // propertyGridEngine
            // 
            this.propertyGridEngine.Dock = DockStyle.Fill;
            this.propertyGridEngine.HelpVisible = false;
            this.propertyGridEngine.Name = "propertyGridEngine";
            this.propertyGridEngine.PropertySort = PropertySort.NoSort;
            this.propertyGridEngine.ToolbarVisible = false;
            // 
            // tabPageEngine
            // 
            this.tabPageEngine.Controls.Add(this.propertyGridEngine);
            this.tabPageEngine.Name = "tabPageEngine";
            this.tabPageEngine.Padding = new Padding(3);
            this.tabPageEngine.Size = new Size(568, 346);
            this.tabPageEngine.Text = "Schema";
            this.tabPageEngine.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl.Controls.Add(this.tabPageTargets);
            this.tabControl.Controls.Add(this.tabPageProperties);
            this.tabControl.Controls.Add(this.tabPageEngine);
            this.tabControl.Location = new Point(8, 8);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(576, 372);
            this.tabControl.TabIndex = 0;
            // 
            // checkBoxShowBeforeBuild
            // 
            this.checkBoxShowBeforeBuild.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxShowBeforeBuild.AutoSize = true;
            this.checkBoxShowBeforeBuild.Location = new Point(10, 392);
            this.checkBoxShowBeforeBuild.Name = "checkBoxShowBeforeBuild";
            this.checkBoxShowBeforeBuild.TabIndex = 1;
            this.checkBoxShowBeforeBuild.Text = "&Show these options before each build";
            // 
            // buttonOK / buttonCancel
            // 
            this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOK.Location = new Point(428, 388);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.ButtonOK_Click);
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(509, 388);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            // 
            // FormBuildOptions
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(592, 420);
            this.MinimumSize = new Size(480, 360);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.checkBoxShowBeforeBuild);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "FormBuildOptions";
            this.Text = "Build Options";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProperties)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageTargets.ResumeLayout(false);
            this.tabPageProperties.ResumeLayout(false);
            this.tabPageEngine.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
