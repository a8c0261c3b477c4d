/*
 * Edits two lists that the owner hands in: custom loggers in a checkable list view with verbosity
 * and parameter fields below it, and standard logger settings in a property grid for the entry
 * picked in a list box. The owner assigns the lists through the setters and then calls
 * FillLoggerList to build the views. Each list view item keeps its LoggerConfiguration in Tag, so
 * user edits and additions change the owner's objects and list directly. The _filling flag
 * silences the change handlers while code sets control values, so only user edits reach the
 * configurations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Build.Framework;
using BuildSidekick.Configuration;
using BuildSidekick.Forms;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// Options page "Loggers". Custom loggers: each an ILogger class of an assembly (found with
    /// AssemblyBrowser.GetAssemblyLoggers), attached to the builds while checked (Active), with its
    /// verbosity and parameters. Standard loggers: the settings of the program's own loggers (the
    /// console logger's verbosity and options) in a property grid. Both lists are edited in place.
    /// </summary>
    public class LoggersListControl : UserControl
    {
        private const string cFilter = "Assemblies (*.dll;*.exe)|*.dll;*.exe|All files (*.*)|*.*";
        private const string cTitle = "Add Logger";
        private const string cPickTitle = "Add Logger";
        /// <summary>
        /// {0} receives only the file name of the assembly, while the two messages below receive
        /// its full path.
        /// </summary>
        private const string cPickPrompt = "Loggers in {0}:";
        private const string cMessageNotLoaded = "The assembly {0} could not be loaded.";
        private const string cMessageNoLoggers = "The assembly {0} contains no MSBuild loggers that can be created (public classes implementing ILogger with a public parameterless constructor).";

        /// <summary>
        /// Null leaves the custom list empty and makes AddLoggersFrom return false without opening
        /// anything.
        /// </summary>
        private List<LoggerConfiguration> _loggers;
        private List<StandartLoggerConfiguration> _standartLoggers;
        /// <summary>
        /// True while code fills the list or the detail controls; the checked, verbosity and
        /// parameters handlers return at once so those assignments are not copied back into a
        /// configuration.
        /// </summary>
        private bool _filling;

        private GroupBox groupBoxCustom;
        private ListView listViewLoggers;
        private ColumnHeader columnName;
        private ColumnHeader columnVerbosity;
        private ColumnHeader columnParameters;
        private ColumnHeader columnAssembly;
        private FlowLayoutPanel panelButtons;
        private Button buttonAdd;
        private Button buttonRemove;
        private TableLayoutPanel panelDetails;
        private Label labelVerbosity;
        private ComboBox comboBoxVerbosity;
        private Label labelParameters;
        private TextBox textBoxParameters;
        private GroupBox groupBoxStandard;
        private ListBox listBoxStandard;
        private PropertyGrid propertyGridStandard;

        public LoggersListControl()
        {
            InitializeComponent();
        }

        /// <summary>The custom loggers (edited in place).</summary>
        public List<LoggerConfiguration> LoggerList
        {
            // Assigning does not refresh the view; FillLoggerList has to be called afterwards.
            set { _loggers = value; }
        }

        /// <summary>The standard loggers (edited in place).</summary>
        public List<StandartLoggerConfiguration> StandartLoggersList
        {
            set { _standartLoggers = value; }
        }

        /// <summary>
        /// These accessors expose the child controls to other code in the assembly.
        /// </summary>
        internal ListView CustomList
        {
            get { return listViewLoggers; }
        }

        internal ComboBox VerbosityBox
        {
            get { return comboBoxVerbosity; }
        }

        internal TextBox ParametersBox
        {
            get { return textBoxParameters; }
        }

        internal ListBox StandardList
        {
            get { return listBoxStandard; }
        }

        internal PropertyGrid StandardGrid
        {
            get { return propertyGridStandard; }
        }

        /// <summary>
        /// Shows both lists.
        /// </summary>
        public void FillLoggerList()
        {
            // Adding items whose Checked is set can raise ItemChecked; the flag keeps that handler
            // from writing Active back.
            _filling = true;
            try
            {
                listViewLoggers.BeginUpdate();
                listViewLoggers.Items.Clear();
                if (_loggers != null)
                {
                    foreach (LoggerConfiguration logger in _loggers)
                    {
                        if (logger != null)
                        {
                            listViewLoggers.Items.Add(CreateItem(logger));
                        }
                    }
                }
                listViewLoggers.EndUpdate();

                listBoxStandard.Items.Clear();
                if (_standartLoggers != null)
                {
                    foreach (StandartLoggerConfiguration logger in _standartLoggers)
                    {
                        if (logger != null)
                        {
                            listBoxStandard.Items.Add(new StandardItem(logger));
                        }
                    }
                }
            }
            finally
            {
                _filling = false;
            }
            // Selecting the first standard entry raises SelectedIndexChanged, which puts it in the
            // grid; an empty list raises no event, so the grid is cleared here.
            if (listBoxStandard.Items.Count > 0)
            {
                listBoxStandard.SelectedIndex = 0;
            }
            else
            {
                propertyGridStandard.SelectedObject = null;
            }
            // The refilled custom list has no selection, so this clears and disables the detail
            // fields and the Remove button.
            ShowSelectedLogger();
        }

        /// <summary>
        /// Lists the loggers of an assembly file: the only one, or those the user picks. False
        /// when none was added.
        /// </summary>
        internal bool AddLoggersFrom(string path)
        {
            if (_loggers == null)
            {
                return false;
            }
            AssemblyBrowser browser = new AssemblyBrowser();
            // An assembly that cannot be loaded gives a warning and adds nothing.
            if (!browser.Load(null, path))
            {
                MessageBoxUtils.ShowWarningMessage(String.Format(cMessageNotLoaded, path));
                return false;
            }

            // Only the loggers the build can create (Builder calls the parameterless constructor).
            List<string> names = new List<string>();
            foreach (string name in browser.GetAssemblyLoggers())
            {
                Type type = browser.GetAssemblyLogger(name);
                // Keeps non-abstract classes without open generic parameters that have a public
                // parameterless constructor, and drops repeated names.
                if (type != null && type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters &&
                    type.GetConstructor(Type.EmptyTypes) != null && !names.Contains(name))
                {
                    names.Add(name);
                }
            }
            if (names.Count == 0)
            {
                MessageBoxUtils.ShowWarningMessage(String.Format(cMessageNoLoggers, path));
                return false;
            }

            // With a single creatable logger the picker is skipped and that logger is taken as is.
            string[] chosen = names.ToArray();
            if (names.Count > 1)
            {
                // The sort is case-insensitive and affects only the order in the picker; for
                // example "b" and "A" are shown as A, then b.
                names.Sort(StringComparer.OrdinalIgnoreCase);
                using (FormPickList picker = new FormPickList(cPickTitle, String.Format(cPickPrompt, System.IO.Path.GetFileName(path)), names, true))
                {
                    if (picker.ShowDialog(this) != DialogResult.OK)
                    {
                        return false;
                    }
                    chosen = picker.SelectedItems;
                }
            }

            ListViewItem last = null;
            foreach (string name in chosen)
            {
                // A logger already listed (same name, path compared ignoring case) is not added
                // twice, but it still becomes the one to select, and the method still returns
                // true.
                ListViewItem existing = FindItem(name, path);
                if (existing != null)
                {
                    last = existing;
                    continue;
                }
                // A new logger starts active, at Normal verbosity, with empty parameters.
                LoggerConfiguration logger = new LoggerConfiguration(name, true, String.Empty, LoggerVerbosity.Normal, path);
                _loggers.Add(logger);
                last = listViewLoggers.Items.Add(CreateItem(logger));
            }
            if (last != null)
            {
                // Only the last chosen logger stays selected, so the detail fields show that one.
                listViewLoggers.SelectedItems.Clear();
                last.Selected = true;
                last.Focused = true;
                last.EnsureVisible();
            }
            ShowSelectedLogger();
            return true;
        }

        /// <summary>
        /// The name is compared case-sensitively and the path ignoring case; each item's Tag must
        /// be a LoggerConfiguration.
        /// </summary>
        private ListViewItem FindItem(string name, string path)
        {
            foreach (ListViewItem item in listViewLoggers.Items)
            {
                LoggerConfiguration logger = (LoggerConfiguration)item.Tag;
                if (logger.Name == name && String.Equals(logger.Path, path, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The subitem order is name, verbosity, parameters, assembly; UpdateItem depends on
        /// indexes 1 and 2.
        /// </summary>
        private static ListViewItem CreateItem(LoggerConfiguration logger)
        {
            ListViewItem item = new ListViewItem(logger.Name);
            item.SubItems.Add(logger.Verbosity.ToString());
            item.SubItems.Add(logger.Parameters ?? String.Empty);
            item.SubItems.Add(logger.Path ?? String.Empty);
            item.Checked = logger.Active;
            item.Tag = logger;
            item.ToolTipText = logger.Path;
            return item;
        }

        /// <summary>
        /// Only verbosity and parameters are refreshed, because these are the only fields the
        /// control edits after an item is added.
        /// </summary>
        private static void UpdateItem(ListViewItem item)
        {
            LoggerConfiguration logger = (LoggerConfiguration)item.Tag;
            item.SubItems[1].Text = logger.Verbosity.ToString();
            item.SubItems[2].Text = logger.Parameters ?? String.Empty;
        }

        /// <summary>
        /// The detail fields edit one logger at a time, so this returns null when none or several
        /// items are selected.
        /// </summary>
        private LoggerConfiguration SelectedLogger
        {
            get { return listViewLoggers.SelectedItems.Count == 1 ? (LoggerConfiguration)listViewLoggers.SelectedItems[0].Tag : null; }
        }

        private void ShowSelectedLogger()
        {
            LoggerConfiguration logger = SelectedLogger;
            // Assigning SelectedItem and Text raises the change handlers; the flag keeps them from
            // storing these values, such as the empty text shown when nothing is selected.
            _filling = true;
            try
            {
                comboBoxVerbosity.SelectedItem = logger != null ? (object)logger.Verbosity : null;
                textBoxParameters.Text = logger != null ? logger.Parameters ?? String.Empty : String.Empty;
            }
            finally
            {
                _filling = false;
            }
            comboBoxVerbosity.Enabled = logger != null;
            textBoxParameters.Enabled = logger != null;
            // Remove works on a multi-selection, so it is enabled for any selection, unlike the
            // detail fields.
            buttonRemove.Enabled = listViewLoggers.SelectedItems.Count > 0;
        }

        private void RemoveSelected()
        {
            // The selection is copied first because removing items changes SelectedItems while it
            // would be enumerated.
            List<ListViewItem> selected = new List<ListViewItem>();
            foreach (ListViewItem item in listViewLoggers.SelectedItems)
            {
                selected.Add(item);
            }
            foreach (ListViewItem item in selected)
            {
                // The configuration is found through Tag, so the same object leaves the owner's
                // list.
                _loggers.Remove((LoggerConfiguration)item.Tag);
                listViewLoggers.Items.Remove(item);
            }
            ShowSelectedLogger();
        }

        #region Event handlers

        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            string file;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = cTitle;
                dialog.Filter = cFilter;
                dialog.CheckFileExists = true;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                file = dialog.FileName;
            }
            // The result is ignored; AddLoggersFrom has already shown any warning.
            AddLoggersFrom(file);
        }

        private void ListViewLoggers_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_filling)
            {
                return;
            }
            // The 'as' cast makes an item without a configuration in Tag do nothing.
            LoggerConfiguration logger = e.Item.Tag as LoggerConfiguration;
            if (logger != null)
            {
                logger.Active = e.Item.Checked;
            }
        }

        private void ComboBoxVerbosity_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoggerConfiguration logger = SelectedLogger;
            if (_filling || logger == null || comboBoxVerbosity.SelectedItem == null)
            {
                return;
            }
            // The combo holds only boxed LoggerVerbosity values added in InitializeComponent, so
            // this cast holds.
            logger.Verbosity = (LoggerVerbosity)comboBoxVerbosity.SelectedItem;
            // A non-null SelectedLogger means exactly one item is selected, so index 0 is that
            // logger's item.
            UpdateItem(listViewLoggers.SelectedItems[0]);
        }

        private void TextBoxParameters_TextChanged(object sender, EventArgs e)
        {
            LoggerConfiguration logger = SelectedLogger;
            if (_filling || logger == null)
            {
                return;
            }
            // The text is stored on every change, with no separate confirm step.
            logger.Parameters = textBoxParameters.Text;
            UpdateItem(listViewLoggers.SelectedItems[0]);
        }

        private void ListBoxStandard_SelectedIndexChanged(object sender, EventArgs e)
        {
            StandardItem item = listBoxStandard.SelectedItem as StandardItem;
            // The grid edits the StandartLoggerConfiguration object itself, so the change is in
            // the owner's list at once.
            propertyGridStandard.SelectedObject = item != null ? item.Logger : null;
        }

        #endregion

        /// <summary>A standard logger in the list, shown by its name.</summary>
        private sealed class StandardItem
        {
            public StandardItem(StandartLoggerConfiguration logger)
            {
                Logger = logger;
            }

            public StandartLoggerConfiguration Logger { get; private set; }

            public override string ToString()
            {
                // An unnamed logger is shown by its type name, so its entry is never blank.
                return String.IsNullOrEmpty(Logger.Name) ? Logger.GetType().Name : Logger.Name;
            }
        }

        /// <summary>
        /// Wires a selection change in the custom list to refresh the detail fields, maps the
        /// Delete key to removing the selection, and fills the verbosity combo with every
        /// LoggerVerbosity value in enum order.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxCustom = new GroupBox();
            listViewLoggers = new ListView();
            columnName = new ColumnHeader();
            columnVerbosity = new ColumnHeader();
            columnParameters = new ColumnHeader();
            columnAssembly = new ColumnHeader();
            panelButtons = new FlowLayoutPanel();
            buttonAdd = new Button();
            buttonRemove = new Button();
            panelDetails = new TableLayoutPanel();
            labelVerbosity = new Label();
            comboBoxVerbosity = new ComboBox();
            labelParameters = new Label();
            textBoxParameters = new TextBox();
            groupBoxStandard = new GroupBox();
            listBoxStandard = new ListBox();
            propertyGridStandard = new PropertyGrid();
            SuspendLayout();

            // Custom loggers
            columnName.Text = "Logger";
            columnName.Width = 110;
            columnVerbosity.Text = "Verbosity";
            columnVerbosity.Width = 70;
            columnParameters.Text = "Parameters";
            columnParameters.Width = 80;
            columnAssembly.Text = "Assembly";
            columnAssembly.Width = 200;

            listViewLoggers.Dock = DockStyle.Fill;
            listViewLoggers.Name = "listViewLoggers";
            listViewLoggers.View = View.Details;
            listViewLoggers.CheckBoxes = true;
            listViewLoggers.FullRowSelect = true;
            listViewLoggers.HideSelection = false;
            listViewLoggers.MultiSelect = true;
            listViewLoggers.ShowItemToolTips = true;
            listViewLoggers.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listViewLoggers.Columns.AddRange(new ColumnHeader[] { columnName, columnVerbosity, columnParameters, columnAssembly });
            listViewLoggers.ItemChecked += ListViewLoggers_ItemChecked;
            listViewLoggers.SelectedIndexChanged += (sender, e) => ShowSelectedLogger();
            listViewLoggers.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Delete)
                {
                    RemoveSelected();
                    e.Handled = true;
                }
            };

            buttonAdd.Name = "buttonAdd";
            buttonAdd.Text = "&Add...";
            buttonAdd.Size = new Size(80, 23);
            buttonAdd.Click += ButtonAdd_Click;

            buttonRemove.Name = "buttonRemove";
            buttonRemove.Text = "&Remove";
            buttonRemove.Size = new Size(80, 23);
            buttonRemove.Click += (sender, e) => RemoveSelected();

            panelButtons.Dock = DockStyle.Right;
            panelButtons.FlowDirection = FlowDirection.TopDown;
            panelButtons.Width = 90;
            panelButtons.Padding = new Padding(4, 0, 0, 0);
            panelButtons.Name = "panelButtons";
            panelButtons.Controls.Add(buttonAdd);
            panelButtons.Controls.Add(buttonRemove);

            labelVerbosity.AutoSize = true;
            labelVerbosity.Anchor = AnchorStyles.Left;
            labelVerbosity.Text = "&Verbosity:";
            comboBoxVerbosity.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxVerbosity.Name = "comboBoxVerbosity";
            comboBoxVerbosity.Width = 120;
            foreach (LoggerVerbosity verbosity in Enum.GetValues(typeof(LoggerVerbosity)))
            {
                comboBoxVerbosity.Items.Add(verbosity);
            }
            comboBoxVerbosity.SelectedIndexChanged += ComboBoxVerbosity_SelectedIndexChanged;
            labelParameters.AutoSize = true;
            labelParameters.Anchor = AnchorStyles.Left;
            labelParameters.Text = "&Parameters:";
            textBoxParameters.Name = "textBoxParameters";
            textBoxParameters.Dock = DockStyle.Fill;
            textBoxParameters.TextChanged += TextBoxParameters_TextChanged;

            panelDetails.Dock = DockStyle.Bottom;
            panelDetails.Height = 58;
            panelDetails.ColumnCount = 2;
            panelDetails.RowCount = 2;
            panelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            panelDetails.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            panelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            panelDetails.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            panelDetails.Controls.Add(labelVerbosity, 0, 0);
            panelDetails.Controls.Add(comboBoxVerbosity, 1, 0);
            panelDetails.Controls.Add(labelParameters, 0, 1);
            panelDetails.Controls.Add(textBoxParameters, 1, 1);
            panelDetails.Name = "panelDetails";

            groupBoxCustom.Dock = DockStyle.Fill;
            groupBoxCustom.Text = "Custom loggers (checked ones are attached to builds)";
            groupBoxCustom.Name = "groupBoxCustom";
            groupBoxCustom.Padding = new Padding(6);
            groupBoxCustom.Controls.Add(listViewLoggers);
            groupBoxCustom.Controls.Add(panelButtons);
            groupBoxCustom.Controls.Add(panelDetails);

            // Standard loggers
            listBoxStandard.Dock = DockStyle.Top;
            listBoxStandard.Height = 44;
            listBoxStandard.IntegralHeight = false;
            listBoxStandard.Name = "listBoxStandard";
            listBoxStandard.SelectedIndexChanged += ListBoxStandard_SelectedIndexChanged;

            propertyGridStandard.Dock = DockStyle.Fill;
            propertyGridStandard.Name = "propertyGridStandard";
            propertyGridStandard.ToolbarVisible = false;
            propertyGridStandard.HelpVisible = false;
            propertyGridStandard.PropertySort = PropertySort.Alphabetical;

            groupBoxStandard.Dock = DockStyle.Bottom;
            groupBoxStandard.Height = 180;
            groupBoxStandard.Text = "Standard loggers";
            groupBoxStandard.Name = "groupBoxStandard";
            groupBoxStandard.Padding = new Padding(6);
            groupBoxStandard.Controls.Add(propertyGridStandard);
            groupBoxStandard.Controls.Add(listBoxStandard);

            Controls.Add(groupBoxCustom);
            Controls.Add(groupBoxStandard);
            Name = "LoggersListControl";
            Size = new Size(400, 415);
            ResumeLayout(false);
        }
    }
}
