using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.Controls;
using BuildSidekick.Editors;
using BuildSidekick.Forms;
using BuildSidekick.GAC;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using Xunit;
using CoreResources = BuildSidekick.Core.Properties.Resources;

namespace BuildSidekick.Tests
{
    /// <summary>
    /// A logger for the Loggers page to find in this test assembly.
    /// </summary>
    public class OptionsTestLogger : ILogger
    {
        public LoggerVerbosity Verbosity { get; set; }
        public string Parameters { get; set; }

        public void Initialize(IEventSource eventSource)
        {
        }

        public void Shutdown()
        {
        }
    }

    /// <summary>
    /// Answers the modal dialogs that open while it is alive, from a WinForms timer on the test
    /// thread (it ticks inside their modal loops). Each step, in order, waits for a dialog it
    /// matches and acts on it. A message box no step matches is recorded and closed with OK (Mono
    /// shows MessageBox.Show as a form of its own, text in its field msgbox_text); any other
    /// dialog no step claims within a few seconds is recorded and cancelled, so nothing blocks.
    /// </summary>
    internal sealed class DialogDriver : IDisposable
    {
        private const int cGiveUpMilliseconds = 5000;

        private readonly Timer _timer;
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> _steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly Dictionary<Form, Stopwatch> _waiting = new Dictionary<Form, Stopwatch>();

        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Unexpected = new List<string>();
        public readonly List<string> Failures = new List<string>();

        /// <summary>How many drivers are at work.</summary>
        public static int Active { get; private set; }

        public DialogDriver()
        {
            Active++;
            _timer = new Timer();
            _timer.Interval = 50;
            _timer.Tick += Timer_Tick;
            _timer.Start();
        }

        public int PendingSteps
        {
            get { return _steps.Count; }
        }

        /// <summary>
        /// Adds a step: the next open dialog that <paramref name="match"/> accepts gets
        /// <paramref name="act"/>, which must close it (and must not open another dialog itself).
        /// </summary>
        public DialogDriver Then(Func<Form, bool> match, Action<Form> act)
        {
            _steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
            return this;
        }

        public DialogDriver ThenDialog<T>(Action<T> act) where T : Form
        {
            return Then(form => form is T, form => act((T)form));
        }

        /// <summary>
        /// The next file dialog gets the path typed into its file name box and Open clicked.
        /// </summary>
        public DialogDriver ThenOpenFile(string path)
        {
            return Then(IsFileDialog, form =>
            {
                ComboBox fileName = All(form).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                fileName.Text = path;
                All(form).OfType<Button>().Single(b => b.Text.Replace("&", "") == "Open").PerformClick();
            });
        }

        public static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        public static bool IsFileDialog(Form form)
        {
            return form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" &&
                   All(form).OfType<ComboBox>().Any(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
        }

        public static string MessageText(Form form)
        {
            FieldInfo textField = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return textField == null ? form.Text : (string)textField.GetValue(form);
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !f.IsDisposed).ToList();
            foreach (Form form in open)
            {
                if (_steps.Count > 0 && _steps.Peek().Key(form))
                {
                    KeyValuePair<Func<Form, bool>, Action<Form>> step = _steps.Dequeue();
                    _waiting.Remove(form);
                    try
                    {
                        step.Value(form);
                    }
                    catch (Exception exception)
                    {
                        Failures.Add(exception.ToString());
                        form.DialogResult = DialogResult.Cancel;
                    }
                    return;
                }
                if (IsMessageBox(form))
                {
                    Messages.Add(MessageText(form));
                    form.DialogResult = DialogResult.OK;
                    return;
                }
                Stopwatch watch;
                if (!_waiting.TryGetValue(form, out watch))
                {
                    _waiting[form] = Stopwatch.StartNew();
                }
                else if (watch.ElapsedMilliseconds > cGiveUpMilliseconds)
                {
                    Unexpected.Add(form.GetType().FullName + ": " + form.Text);
                    _waiting.Remove(form);
                    form.DialogResult = DialogResult.Cancel;
                }
            }
        }

        public void Dispose()
        {
            Active--;
            _timer.Stop();
            _timer.Dispose();
        }
    }

    /// <summary>
    /// Tools > Options: FormApplicationOptions and its six pages, driven as the user does, with the
    /// settings in the throw-away HOME; each test puts the settings file back as it found it.
    /// </summary>
    [Collection(ProjectDomCollection.Name)]
    public class OptionsTests : IDisposable
    {
        private const int cPageSettings = 0;
        private const int cPageImports = 1;
        private const int cPageUsingTasks = 2;
        private const int cPageTaskEditors = 3;
        private const int cPageProperties = 4;
        private const int cPageLoggers = 5;

        private readonly string _settingsFile;
        private readonly string _savedSettings;
        private FormApplicationOptions _form;

        public OptionsTests()
        {
            TestEnvironment.Ensure();
            BuildSidekickConfiguration.Load();
            _settingsFile = Path.Combine(BuildSidekickConfiguration.GetConfigFolder(), "user.config");
            _savedSettings = File.ReadAllText(_settingsFile);
        }

        public void Dispose()
        {
            if (_form != null && !_form.IsDisposed)
            {
                _form.Dispose();
            }
            if (Project.Loaded)
            {
                Project.CloseProject();
            }
            File.WriteAllText(_settingsFile, _savedSettings);
            BuildSidekickConfiguration.Load();
            TaskWrappersFactory.Reset();
        }

        #region Helpers

        private static ApplicationConfiguration Settings
        {
            get { return BuildSidekickConfiguration.Instance.ApplicationConfiguration; }
        }

        private static void Pump(int milliseconds = 100)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (watch.ElapsedMilliseconds < milliseconds);
        }

        /// <summary>
        /// The settings as the next start reads them: a fresh object from user.config.
        /// </summary>
        private static ApplicationConfiguration Restart()
        {
            BuildSidekickConfiguration.Instance.ApplicationConfiguration = new ApplicationConfiguration();
            BuildSidekickConfiguration.Load();
            return Settings;
        }

        private FormApplicationOptions OpenOptions()
        {
            _form = new FormApplicationOptions();
            _form.Show();
            Pump();
            return _form;
        }

        private static T Page<T>(FormApplicationOptions form, int index) where T : Control
        {
            form.listView.Items[index].Selected = true;
            Pump(50);
            T page = DialogDriver.All(form).OfType<T>().Single();
            Assert.True(page.Visible, typeof(T).Name + " is not shown");
            return page;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks a button; with no DialogDriver at work, under one of its own, so that a message
        /// box it raises never blocks (and fails the test).
        /// </summary>
        private static void Click(Control parent, string buttonName)
        {
            Button button = Find<Button>(parent, buttonName);
            Assert.True(button.Enabled, buttonName + " is disabled");
            if (DialogDriver.Active > 0)
            {
                button.PerformClick();
                Pump(50);
                return;
            }
            using (DialogDriver driver = new DialogDriver())
            {
                button.PerformClick();
                Pump(50);
                Assert.Empty(driver.Messages);
                Assert.Empty(driver.Unexpected);
            }
        }

        /// <summary>
        /// Commits a value in the settings grid as the grid does after an edit: the value is set
        /// through the row's property descriptor, then the grid raises PropertyValueChanged.
        /// </summary>
        private static void EditSetting(ToolPropertiesControl page, string propertyName, object value)
        {
            GridItem item = page.FindItem(propertyName);
            Assert.NotNull(item);
            Assert.False(item.PropertyDescriptor.IsReadOnly, propertyName + " is read-only");
            item.Select();
            object old = item.Value;
            item.PropertyDescriptor.SetValue(page.Grid.SelectedObject, value);
            MethodInfo raise = typeof(PropertyGrid).GetMethod("OnPropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic);
            raise.Invoke(page.Grid, new object[] { new PropertyValueChangedEventArgs(item, old) });
            Pump(50);
        }

        private static bool IsReadOnlyInGrid(ToolPropertiesControl page, string propertyName)
        {
            GridItem item = page.FindItem(propertyName);
            Assert.NotNull(item);
            return item.PropertyDescriptor.IsReadOnly;
        }

        private static void SelectOnly(ListView list, string text)
        {
            list.SelectedItems.Clear();
            ListViewItem item = list.Items.Cast<ListViewItem>().Single(i => i.Text == text);
            item.Selected = true;
            Pump(50);
        }

        /// <summary>
        /// This assembly in the output folder (the test host runs a shadow copy of it).
        /// </summary>
        private static string ThisAssemblyPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(typeof(OptionsTests).Assembly.Location)); }
        }

        /// <summary>
        /// An assembly with neither tasks, loggers nor task editors.
        /// </summary>
        private static string NoTasksPath
        {
            get { return typeof(System.Xml.XmlDocument).Assembly.Location; }
        }

        #endregion

        [Fact]
        public void ChangedSetting_OK_IsInUserConfigAfterARestart()
        {
            FormApplicationOptions form = OpenOptions();
            ToolPropertiesControl page = Page<ToolPropertiesControl>(form, cPageSettings);
            EditSetting(page, "AutoCheckForUpdates", true);
            Assert.False(IsReadOnlyInGrid(page, "DaysBetweenChecks"));
            EditSetting(page, "DaysBetweenChecks", (ushort)9);

            EditSetting(page, "AutoCheckForUpdates", false);
            // The grid asked the converter again: the period now follows the switch.
            Assert.True(IsReadOnlyInGrid(page, "DaysBetweenChecks"));
            EditSetting(page, "FontSize", 14);
            EditSetting(page, "UseProxy", true);
            EditSetting(page, "ProxyHost", "proxy.local");

            using (DialogDriver driver = new DialogDriver())
            {
                Click(form, "buttonOK");
                Assert.Empty(driver.Messages);
            }
            Assert.True(form.IsDisposed);
            Assert.Contains("<FontSize>14</FontSize>", File.ReadAllText(_settingsFile));

            ApplicationConfiguration read = Restart();
            Assert.Equal(14, read.FontSize);
            Assert.False(read.AutoCheckForUpdates);
            Assert.Equal(9, read.DaysBetweenChecks);
            Assert.True(read.UseProxy);
            Assert.Equal("proxy.local", read.ProxyHost);
        }

        [Fact]
        public void Cancel_LeavesTheSettingsAndTheFile()
        {
            int fontSize = Settings.FontSize;
            int globals = Settings.GlobalProperties.Count;
            int imports = Settings.CustomImports.Count;
            string file = File.ReadAllText(_settingsFile);

            FormApplicationOptions form = OpenOptions();
            EditSetting(Page<ToolPropertiesControl>(form, cPageSettings), "FontSize", fontSize + 7);
            Page<PropertiesEditor>(form, cPageProperties).Grid.Rows.Add("Cancelled", "1");
            string import = TestEnvironment.WriteProject(TestEnvironment.NewFolder(), "cancelled.targets", "");
            CustomImports importsPage = Page<CustomImports>(form, cPageImports);
            using (DialogDriver driver = new DialogDriver().ThenOpenFile(import))
            {
                Click(importsPage, "buttonAdd");
                Assert.Equal(0, driver.PendingSteps);
            }
            Assert.Contains(import, importsPage.ShownEntries);

            Click(form, "buttonCancel");
            Pump();

            Assert.Equal(fontSize, Settings.FontSize);
            Assert.Equal(globals, Settings.GlobalProperties.Count);
            Assert.Equal(imports, Settings.CustomImports.Count);
            Assert.Equal(file, File.ReadAllText(_settingsFile));

            // Opened again, the dialog shows the saved settings, not the cancelled edits.
            form.Dispose();
            form = OpenOptions();
            Assert.Equal(fontSize, Page<ToolPropertiesControl>(form, cPageSettings).ApplicationConfiguration.FontSize);
            Assert.DoesNotContain(import, Page<CustomImports>(form, cPageImports).ShownEntries);
        }

        [Fact]
        public void DuplicateGlobalPropertyName_IsRefusedWithItsMessage()
        {
            FormApplicationOptions form = OpenOptions();
            PropertiesEditor page = Page<PropertiesEditor>(form, cPageProperties);
            page.Grid.Rows.Add("Configuration", "Debug");
            page.Grid.Rows.Add("OutDir", "bin");
            page.Grid.Rows.Add("configuration", "Release");
            Assert.NotEqual(String.Empty, page.Grid.Rows[0].ErrorText);
            Assert.Equal(String.Empty, page.Grid.Rows[1].ErrorText);
            // The edits are in the dialog's copy only.
            Assert.DoesNotContain(Settings.GlobalProperties, p => p.Name == "OutDir");

            // Away from the page, OK brings the user back to it.
            Page<ToolPropertiesControl>(form, cPageSettings);
            using (DialogDriver driver = new DialogDriver())
            {
                Click(form, "buttonOK");
                Assert.Equal(new[] { String.Format(CoreResources.ErrorDuplicatePropertyNameFormat, "configuration") }, driver.Messages);
            }
            Assert.False(form.IsDisposed);
            Assert.True(page.Visible);
            Assert.DoesNotContain(Settings.GlobalProperties, p => p.Name == "OutDir");

            // With the duplicate row removed, OK saves the rest.
            page.Grid.CurrentCell = page.Grid.Rows[2].Cells[0];
            Click(page, "buttonRemove");
            Assert.Equal(String.Empty, page.Grid.Rows[0].ErrorText);
            using (DialogDriver driver = new DialogDriver())
            {
                Click(form, "buttonOK");
                Assert.Empty(driver.Messages);
            }
            Assert.True(form.IsDisposed);
            List<PropertyConfiguration> read = Restart().GlobalProperties;
            Assert.Equal(new[] { "Configuration=Debug", "OutDir=bin" }, read.Select(p => p.Name + "=" + p.Value));
        }

        [Fact]
        public void GlobalPropertyNamedLikeAProjectProperty_IsRefusedWithItsMessage()
        {
            Project.Load(TestEnvironment.WriteProject(TestEnvironment.NewFolder(), "props.proj", "<Target Name=\"Build\" />"));
            Assert.NotNull(Project.BuildConfiguration);
            Project.BuildConfiguration.ProjectProperties.Add(new PropertyConfiguration("Platform", "x86"));

            FormApplicationOptions form = OpenOptions();
            Page<PropertiesEditor>(form, cPageProperties).Grid.Rows.Add("PLATFORM", "AnyCPU");
            using (DialogDriver driver = new DialogDriver())
            {
                Click(form, "buttonOK");
                Assert.Equal(new[] { String.Format(CoreResources.ErrorDuplicatePropertyNameFormat, "platform") }, driver.Messages);
            }
            Assert.False(form.IsDisposed);
            Assert.DoesNotContain(Settings.GlobalProperties, p => p.Name == "PLATFORM");
        }

        [Fact]
        public void RawXmlFontSizeOf1_IsRefused()
        {
            int fontSize = Settings.FontSize;
            FormApplicationOptions form = OpenOptions();
            ToolPropertiesControl page = Page<ToolPropertiesControl>(form, cPageSettings);
            EditSetting(page, "FontSize", 1);
            Page<LoggersListControl>(form, cPageLoggers);

            using (DialogDriver driver = new DialogDriver())
            {
                Click(form, "buttonOK");
                Assert.Equal(new[] { CoreResources.ErrorRawXmlSize }, driver.Messages);
            }
            Assert.False(form.IsDisposed);
            Assert.True(page.Visible);
            Assert.Equal(fontSize, Settings.FontSize);
            Assert.Equal(fontSize, Restart().FontSize);

            EditSetting(page, "FontSize", 2);
            using (DialogDriver driver = new DialogDriver())
            {
                Click(form, "buttonOK");
                Assert.Empty(driver.Messages);
            }
            Assert.True(form.IsDisposed);
            Assert.Equal(2, Restart().FontSize);
        }

        [Fact]
        public void DependentSettings_FollowTheSettingTheyDependOn()
        {
            FormApplicationOptions form = OpenOptions();
            ToolPropertiesControl page = Page<ToolPropertiesControl>(form, cPageSettings);
            EditSetting(page, "AutoCheckForUpdates", true);
            EditSetting(page, "UseProxy", false);
            Assert.True(IsReadOnlyInGrid(page, "ProxyHost"));
            Assert.True(IsReadOnlyInGrid(page, "ProxyPort"));
            // The period depends on the update switch, not on the proxy listed before it.
            Assert.False(IsReadOnlyInGrid(page, "DaysBetweenChecks"));

            EditSetting(page, "UseProxy", true);
            EditSetting(page, "AutoCheckForUpdates", false);
            Assert.False(IsReadOnlyInGrid(page, "ProxyPort"));
            Assert.True(IsReadOnlyInGrid(page, "DaysBetweenChecks"));

            EditSetting(page, "AutoDependenciesSearch", false);
            Assert.True(IsReadOnlyInGrid(page, "AutoDependenciesSearchForRawXml"));
        }

        [Fact]
        public void LocalHelpSource_OffersTheLocalCollectionsWithoutHelp2_AnEmptyList()
        {
            FormApplicationOptions form = OpenOptions();
            ToolPropertiesControl page = Page<ToolPropertiesControl>(form, cPageSettings);
            EditSetting(page, "MsdnHelpSource", MsdnHelpSource.Internet);
            Assert.True(IsReadOnlyInGrid(page, "LocalMsdnCollection"));

            EditSetting(page, "MsdnHelpSource", MsdnHelpSource.Local);
            Assert.False(IsReadOnlyInGrid(page, "LocalMsdnCollection"));
            GridItem collection = page.FindItem("LocalMsdnCollection");
            collection.Select();
            Pump();
            TypeConverter converter = collection.PropertyDescriptor.Converter;
            Assert.IsType<LocalMsdnCollectionConverter>(converter);
            Assert.True(converter.GetStandardValuesSupported(null));
            Assert.Empty(converter.GetStandardValues(null));
            // Free text is still taken.
            EditSetting(page, "LocalMsdnCollection", "MS.NETDEVFX.v20.en");

            using (DialogDriver driver = new DialogDriver())
            {
                Click(form, "buttonOK");
                Assert.Empty(driver.Messages);
            }
            ApplicationConfiguration read = Restart();
            Assert.Equal(MsdnHelpSource.Local, read.MsdnHelpSource);
            Assert.Equal("MS.NETDEVFX.v20.en", read.LocalMsdnCollection);
        }

        [Fact]
        public void CustomLogger_AddedFromAnAssembly_IsSavedWithItsSettings()
        {
            FormApplicationOptions form = OpenOptions();
            LoggersListControl page = Page<LoggersListControl>(form, cPageLoggers);
            Assert.Contains(page.StandardList.Items.Cast<object>(), item => item.ToString() == CoreResources.DefaultConsoleLoggerName);

            using (DialogDriver driver = new DialogDriver().ThenOpenFile(ThisAssemblyPath))
            {
                Click(page, "buttonAdd");
                Assert.Equal(0, driver.PendingSteps);
                Assert.Empty(driver.Messages);
                Assert.Empty(driver.Unexpected);
            }
            ListViewItem added = page.CustomList.Items.Cast<ListViewItem>().Single();
            Assert.Equal("OptionsTestLogger", added.Text);
            Assert.True(added.Checked);

            // The user adjusts it: verbosity, parameters, and unticks it.
            Assert.True(added.Selected);
            page.VerbosityBox.SelectedItem = LoggerVerbosity.Diagnostic;
            page.ParametersBox.Text = "logfile=build.log";
            added.Checked = false;
            Pump();

            // The standard console logger's options.
            ConsoleLoggerConfiguration console = (ConsoleLoggerConfiguration)page.StandardGrid.SelectedObject;
            console.NoSummary = true;

            using (DialogDriver driver = new DialogDriver())
            {
                Click(form, "buttonOK");
                Assert.Empty(driver.Messages);
            }

            ApplicationConfiguration read = Restart();
            LoggerConfiguration logger = read.Loggers.Single();
            Assert.Equal("OptionsTestLogger", logger.Name);
            Assert.Equal(ThisAssemblyPath, logger.Path);
            Assert.False(logger.Active);
            Assert.Equal(LoggerVerbosity.Diagnostic, logger.Verbosity);
            Assert.Equal("logfile=build.log", logger.Parameters);
            Assert.True(read.StandartLoggers.OfType<ConsoleLoggerConfiguration>().Single().NoSummary);

            // The build creates it from what was saved.
            AssemblyBrowser browser = new AssemblyBrowser();
            Assert.True(browser.Load(null, logger.Path));
            Assert.Equal(typeof(OptionsTestLogger).FullName, browser.GetAssemblyLogger(logger.Name).FullName);

            // Removed again.
            form = OpenOptions();
            page = Page<LoggersListControl>(form, cPageLoggers);
            SelectOnly(page.CustomList, "OptionsTestLogger");
            Click(page, "buttonRemove");
            Assert.Empty(page.CustomList.Items);
            Click(form, "buttonOK");
            Assert.Empty(Restart().Loggers);
        }

        [Fact]
        public void AssemblyWithoutLoggers_IsRefusedWithAMessage()
        {
            string path = NoTasksPath;
            FormApplicationOptions form = OpenOptions();
            LoggersListControl page = Page<LoggersListControl>(form, cPageLoggers);
            using (DialogDriver driver = new DialogDriver().ThenOpenFile(path))
            {
                Click(page, "buttonAdd");
                Assert.Single(driver.Messages);
                Assert.Contains(path, driver.Messages[0]);
                Assert.Contains("no MSBuild loggers", driver.Messages[0]);
            }
            Assert.Empty(page.CustomList.Items);
        }

        [Fact]
        public void Fusion_ListsTheGacOfTheRunningRuntime()
        {
            // Mono's mscorlib has no Fusion; the stand-in is compiled into the program, where
            // GacBrowser's Type.GetType (calling assembly, then mscorlib) finds it.
            Assert.Null(typeof(object).Assembly.GetType("Microsoft.Win32.Fusion", false));
            Assert.NotNull(typeof(GacBrowser).Assembly.GetType("Microsoft.Win32.Fusion", false));

            ArrayList gac = GacBrowser.ReadGAC();
            List<string> names = gac.Cast<string>().ToList();
            string system = typeof(Uri).Assembly.FullName;
            Assert.Contains(system, names);
            Assert.Contains(typeof(ITask).Assembly.FullName, names);
            Assert.Equal(names.Count, names.Distinct().Count());
            // Each entry is an assembly name the runtime loads.
            Assert.Equal(system, System.Reflection.Assembly.Load(names.Single(n => n == system)).FullName);
        }

        [Fact]
        public void CustomUsingTask_AddedFromTheGacList_IsSaved()
        {
            string tasks = GacName("Microsoft.Build.Tasks.v4.0");
            FormApplicationOptions form = OpenOptions();
            CustomUsingTasks page = Page<CustomUsingTasks>(form, cPageUsingTasks);
            int before = page.ShownEntries.Count;

            List<string> offered = null;
            using (DialogDriver driver = new DialogDriver().ThenDialog<FormPickList>(picker =>
                {
                    offered = picker.List.Items.Cast<string>().ToList();
                    picker.Filter.Text = "Microsoft.Build.Tasks.v4";
                    Assert.Equal(tasks, Assert.Single(picker.List.Items.Cast<string>()));
                    picker.List.SelectedIndex = 0;
                    Find<Button>(picker, "buttonOK").PerformClick();
                }))
            {
                Click(page, "buttonAddFromGac");
                Assert.Equal(0, driver.PendingSteps);
                Assert.Empty(driver.Failures);
                Assert.Empty(driver.Messages);
            }
            Assert.Contains(typeof(Uri).Assembly.FullName, offered);
            Assert.Equal(before + 1, page.ShownEntries.Count);
            Assert.Equal(tasks, page.ShownEntries.Last());

            // An assembly of the GAC without tasks is refused.
            string xml = typeof(System.Xml.XmlDocument).Assembly.FullName;
            using (DialogDriver driver = new DialogDriver().ThenDialog<FormPickList>(picker =>
                {
                    picker.Filter.Text = "System.Xml, ";
                    picker.List.SelectedItem = xml;
                    Find<Button>(picker, "buttonOK").PerformClick();
                }))
            {
                Click(page, "buttonAddFromGac");
                Assert.Single(driver.Messages);
                Assert.Contains("contains no MSBuild tasks", driver.Messages[0]);
            }
            Assert.Equal(before + 1, page.ShownEntries.Count);

            Click(form, "buttonOK");
            Assert.Contains(tasks, Restart().CustomUsingTasks.Cast<string>());
        }

        private static string GacName(string simpleName)
        {
            ArrayList found = new ArrayList();
            typeof(GacBrowser).Assembly.GetType("Microsoft.Win32.Fusion", true)
                .GetMethod("ReadCache", BindingFlags.Static | BindingFlags.Public)
                .Invoke(null, new object[] { found, simpleName, 2u });
            return (string)Assert.Single(found.ToArray());
        }

        [Fact]
        public void CustomUsingTask_FileWithTasks_IsAdded_AndOneWithoutIsRefused()
        {
            string tasks = System.Reflection.Assembly.Load(GacName("Microsoft.Build.Tasks.v4.0")).Location;
            FormApplicationOptions form = OpenOptions();
            CustomUsingTasks page = Page<CustomUsingTasks>(form, cPageUsingTasks);

            using (DialogDriver driver = new DialogDriver().ThenOpenFile(tasks).ThenOpenFile(NoTasksPath))
            {
                Click(page, "buttonAdd");
                Click(page, "buttonAdd");
                Assert.Equal(0, driver.PendingSteps);
                Assert.Single(driver.Messages);
                Assert.Contains("contains no MSBuild tasks", driver.Messages[0]);
            }
            Assert.Contains(tasks, page.ShownEntries);
            Assert.DoesNotContain(NoTasksPath, page.ShownEntries);
        }

        [Fact]
        public void CustomImport_AddedAndRemoved()
        {
            string folder = TestEnvironment.NewFolder();
            string import = TestEnvironment.WriteProject(folder, "common.targets", "<Target Name=\"Shared\" />");
            string notAProject = Path.Combine(folder, "notes.xml");
            File.WriteAllText(notAProject, "<Notes />");

            FormApplicationOptions form = OpenOptions();
            CustomImports page = Page<CustomImports>(form, cPageImports);
            using (DialogDriver driver = new DialogDriver().ThenOpenFile(import).ThenOpenFile(notAProject).ThenOpenFile(import))
            {
                Click(page, "buttonAdd");
                Click(page, "buttonAdd");
                // The same file twice is listed once.
                Click(page, "buttonAdd");
                Assert.Equal(0, driver.PendingSteps);
                Assert.Single(driver.Messages);
                Assert.Contains("not an MSBuild project file", driver.Messages[0]);
            }
            Assert.Equal(new[] { import }, page.ShownEntries);
            Click(form, "buttonOK");
            Assert.Equal(new[] { import }, Restart().CustomImports.Cast<string>());

            form = OpenOptions();
            page = Page<CustomImports>(form, cPageImports);
            ListView list = Find<ListView>(page, "listViewEntries");
            SelectOnly(list, import);
            Click(page, "buttonRemove");
            Assert.Empty(page.ShownEntries);
            Assert.False(Find<Button>(page, "buttonRemove").Enabled);
            Click(form, "buttonOK");
            Assert.Empty(Restart().CustomImports);
        }

        [Fact]
        public void TaskEditorAssembly_RemovedAndAddedBack_AndOneWithoutEditorsIsRefused()
        {
            const string cDefault = "BuildSidekick.DefaultTaskEditors.dll";
            string editors = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, cDefault);
            Assert.True(File.Exists(editors));

            FormApplicationOptions form = OpenOptions();
            CustomTaskEditors page = Page<CustomTaskEditors>(form, cPageTaskEditors);
            Assert.Contains(cDefault, page.ShownEntries);
            ListView list = Find<ListView>(page, "listViewEntries");
            SelectOnly(list, cDefault);
            Click(page, "buttonRemove");
            Assert.DoesNotContain(cDefault, page.ShownEntries);
            Click(form, "buttonOK");
            Assert.DoesNotContain(cDefault, Restart().CustomTaskEditors.Cast<string>());

            form = OpenOptions();
            page = Page<CustomTaskEditors>(form, cPageTaskEditors);
            using (DialogDriver driver = new DialogDriver().ThenOpenFile(NoTasksPath).ThenOpenFile(editors))
            {
                Click(page, "buttonAdd");
                Click(page, "buttonAdd");
                Assert.Equal(0, driver.PendingSteps);
                Assert.Single(driver.Messages);
                Assert.Contains("contains no task editors", driver.Messages[0]);
            }
            Assert.Equal(new[] { editors }, page.ShownEntries);
            Click(form, "buttonOK");
            Assert.Equal(new[] { editors }, Restart().CustomTaskEditors.Cast<string>());
        }

        [Fact]
        public void MainWindow_ToolsOptions_AppliesTheFontAndTheTaskEditors()
        {
            const string cDefault = "BuildSidekick.DefaultTaskEditors.dll";
            string project = TestEnvironment.WriteProject(TestEnvironment.NewFolder(), "copy.proj", "<Target Name=\"Build\"><Copy SourceFiles=\"a\" DestinationFolder=\"b\" /></Target>");
            Settings.AutoCheckForUpdates = false;
            BuildSidekickConfiguration.Instance.Save();

            FormMain main = new FormMain();
            main.ProjectForOpening = project;
            try
            {
                main.Show();
                Pump(300);
                Assert.True(Project.Loaded);
                Assert.NotEqual(typeof(ParametrizedTaskElement), Project.ProjectElement.Children.OfType<TargetElement>().Single().Children.Single().GetType());
                Assert.Contains(main.OptionsMenuItem, main.ToolsMenu.DropDownItems.Cast<ToolStripItem>());

                int messages = main.ProjectOutputPane.Messages.Count;
                using (DialogDriver driver = new DialogDriver().ThenDialog<FormApplicationOptions>(options =>
                    {
                        EditSetting(Page<ToolPropertiesControl>(options, cPageSettings), "FontSize", 17);
                        CustomTaskEditors page = Page<CustomTaskEditors>(options, cPageTaskEditors);
                        SelectOnly(Find<ListView>(page, "listViewEntries"), cDefault);
                        Click(page, "buttonRemove");
                        Find<Button>(options, "buttonOK").PerformClick();
                    }))
                {
                    main.OptionsMenuItem.PerformClick();
                    Assert.Equal(0, driver.PendingSteps);
                    Assert.Empty(driver.Failures);
                    Assert.Empty(driver.Messages);
                }

                Assert.Equal(17, Settings.FontSize);
                Assert.Equal(17f, main.RawXmlPane.RawXmlFont.Size);
                // The open project keeps its editors, and says how to get the new ones.
                Assert.Contains(main.ProjectOutputPane.Messages.Skip(messages), m => m.Message.Contains("task editors"));
                Project.Load(project);
                Assert.Equal(typeof(ParametrizedTaskElement), Project.ProjectElement.Children.OfType<TargetElement>().Single().Children.Single().GetType());
            }
            finally
            {
                main.Dispose();
            }
        }
    }
}
