/*
 * Drives the Tools > Options dialog the way a user would and checks what reaches user.config. Each
 * test opens FormApplicationOptions through OpenOptions and switches pages by selecting items in
 * the dialog's list view. It then edits grids, lists and buttons, and uses Restart to read the
 * settings back from disk. ModalAnswerer instances answer the message boxes, file pickers and pick
 * lists that a click raises, and Pump lets queued window messages run. The constructor snapshots
 * user.config, and Dispose writes that snapshot back and reloads it, because the configuration and
 * Project are static state shared by every test in the collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.Controls;
using BuildSidekick.Editors;
using BuildSidekick.Forms;
using BuildSidekick.ProjectDOM;
using Microsoft.Build.Framework;
using Xunit;
using static BuildSidekick.Tests.WindowHelpers;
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

        /// <summary>
        /// Subscribes to no build events. The type exists only so that this assembly contains an
        /// ILogger for the Loggers page to find and for AssemblyBrowser to resolve by name.
        /// </summary>
        public void Initialize(IEventSource eventSource)
        {
        }

        public void Shutdown()
        {
        }
    }

    /// <summary>
    /// Tools > Options: FormApplicationOptions and its six pages, driven as the user does, with the
    /// settings in the throw-away HOME; each test puts the settings file back as it found it. A box
    /// that no answerer of the test takes fails the test.
    /// </summary>
    [Collection(ProjectDomCollection.Name)]
    public class OptionsTests : IDisposable
    {
        /// <summary>
        /// Positions of the pages in form.listView.Items. Page&lt;T&gt; selects by these indexes,
        /// so they must follow the order in which the dialog lists its pages.
        /// </summary>
        private const int cPageSettings = 0;
        private const int cPageImports = 1;
        private const int cPageUsingTasks = 2;
        private const int cPageTaskEditors = 3;
        private const int cPageProperties = 4;
        private const int cPageLoggers = 5;

        /// <summary>
        /// The file restored in Dispose. _savedSettings holds its full text as read in the
        /// constructor.
        /// </summary>
        private readonly string _settingsFile;
        private readonly string _savedSettings;
        /// <summary>
        /// A field initializer, so it is in place before the constructor body runs. Its role is to
        /// collect any box that a test's own answerer does not take, so that Dispose can fail the
        /// test.
        /// </summary>
        private readonly ModalAnswerer _unexpected = ModalAnswerer.Fallback();
        /// <summary>
        /// Only the most recently opened dialog is kept here. Dialogs closed with OK are already
        /// disposed, and the Cancel test disposes its first dialog itself.
        /// </summary>
        private FormApplicationOptions _form;

        public OptionsTests()
        {
            // Must come before Load and GetConfigFolder so both work on the test environment.
            TestEnvironment.Ensure();
            BuildSidekickConfiguration.Load();
            _settingsFile = Path.Combine(BuildSidekickConfiguration.GetConfigFolder(), "user.config");
            // File.ReadAllText throws if user.config does not exist yet, so construction fails
            // rather than a test running without a snapshot to restore.
            _savedSettings = File.ReadAllText(_settingsFile);
        }

        public void Dispose()
        {
            // OK disposes the dialog itself, so only one left open by a failing or cancelled test
            // is disposed here.
            if (_form != null && !_form.IsDisposed)
            {
                _form.Dispose();
            }
            // Some tests load a project, for example to give a project property to collide with.
            if (Project.Loaded)
            {
                Project.CloseProject();
            }
            // The file is written back before Load, so the in-memory configuration matches the
            // restored file for the next test.
            File.WriteAllText(_settingsFile, _savedSettings);
            BuildSidekickConfiguration.Load();
            TaskWrappersFactory.Reset();
            // The fallback answerer stops before its lists are read, so no later box can slip in.
            // The assertion comes last, so a failure here still leaves the settings restored.
            _unexpected.Dispose();
            Assert.Empty(_unexpected.Messages.Concat(_unexpected.Others));
        }

        #region Helpers

        /// <summary>
        /// Read afresh on every access, so after Restart replaces ApplicationConfiguration this
        /// returns the new object.
        /// </summary>
        private static ApplicationConfiguration Settings
        {
            get { return BuildSidekickConfiguration.Instance.ApplicationConfiguration; }
        }

        /// <summary>
        /// The settings as the next start reads them: a fresh object from user.config.
        /// </summary>
        private static ApplicationConfiguration Restart()
        {
            // A new empty object goes in before Load, so a value that was only ever set in memory
            // cannot pass for one read from user.config.
            BuildSidekickConfiguration.Instance.ApplicationConfiguration = new ApplicationConfiguration();
            BuildSidekickConfiguration.Load();
            return Settings;
        }

        private FormApplicationOptions OpenOptions()
        {
            _form = new FormApplicationOptions();
            // Shown non-modally so the test can reach into its controls. The 100 ms pump lets it
            // finish loading and laying out before any lookup.
            _form.Show();
            Pump(100);
            return _form;
        }

        private static T Page<T>(FormApplicationOptions form, int index) where T : Control
        {
            form.listView.Items[index].Selected = true;
            Pump(50);
            // Single() fails if the form's control tree holds no control of type T or more than
            // one. The Visible check proves the selection actually switched to that page.
            T page = All(form).OfType<T>().Single();
            Assert.True(page.Visible, typeof(T).Name + " is not shown");
            return page;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants. Single() throws when the name is missing or used twice.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Click(Control parent, string buttonName)
        {
            Button button = Find<Button>(parent, buttonName);
            // A disabled button fails the test here instead of the test carrying on as if the
            // click had happened.
            Assert.True(button.Enabled, buttonName + " is disabled");
            button.PerformClick();
            Pump(50);
        }

        /// <summary>
        /// Commits a value in the settings grid as the grid does after an edit: the value is set
        /// through the row's property descriptor, then the grid raises PropertyValueChanged.
        /// </summary>
        private static void EditSetting(ToolPropertiesControl page, string propertyName, object value)
        {
            GridItem item = page.FindItem(propertyName);
            Assert.NotNull(item);
            // A setting made read-only by a dependency is refused here. Setting it through the
            // descriptor would otherwise bypass the grid's own refusal.
            Assert.False(item.PropertyDescriptor.IsReadOnly, propertyName + " is read-only");
            item.Select();
            // The old value is taken before the set, so the event carries the real change; for
            // example, FontSize going from 12 to 14 passes 12 as old.
            object old = item.Value;
            item.PropertyDescriptor.SetValue(page.Grid.SelectedObject, value);
            // Raised after the set, as the grid does, so handlers that recompute dependent rows
            // see the new value.
            Raise(page.Grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(item, old));
            Pump(50);
        }

        private static bool IsReadOnlyInGrid(ToolPropertiesControl page, string propertyName)
        {
            GridItem item = page.FindItem(propertyName);
            Assert.NotNull(item);
            // Reads the descriptor as it is now, so the result reflects dependencies recomputed by
            // the last EditSetting.
            return item.PropertyDescriptor.IsReadOnly;
        }

        private static void SelectOnly(ListView list, string text)
        {
            // Clearing first ensures that only this item is selected, so Remove acts on it alone.
            // Single() fails if no item or several items have this text.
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
            // Built from BaseDirectory rather than Location, so it matches the path a user would
            // pick in the output folder and the path the Loggers page saves.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(typeof(OptionsTests).Assembly.Location)); }
        }

        /// <summary>
        /// An assembly with neither tasks, loggers nor task editors.
        /// </summary>
        private static string NoTasksPath
        {
            // The System.Xml assembly, which every page that adds an assembly is expected to
            // refuse.
            get { return typeof(System.Xml.XmlDocument).Assembly.Location; }
        }

        #endregion

        [Fact]
        public void ChangedSetting_OK_IsInUserConfigAfterARestart()
        {
            FormApplicationOptions form = OpenOptions();
            ToolPropertiesControl page = Page<ToolPropertiesControl>(form, cPageSettings);
            EditSetting(page, "FontSize", 14);
            EditSetting(page, "UseProxy", true);
            EditSetting(page, "ProxyHost", "proxy.local");

            // OK saves and closes; IsDisposed confirms the dialog accepted the values.
            Click(form, "buttonOK");
            Assert.True(form.IsDisposed);
            // The raw file is checked as well as a reload, proving the value reached disk.
            Assert.Contains("<FontSize>14</FontSize>", File.ReadAllText(_settingsFile));

            ApplicationConfiguration read = Restart();
            Assert.Equal(14, read.FontSize);
            Assert.True(read.UseProxy);
            Assert.Equal("proxy.local", read.ProxyHost);
        }

        [Fact]
        public void Cancel_LeavesTheSettingsAndTheFile()
        {
            // Snapshots taken before the dialog opens, so they hold the saved values.
            int fontSize = Settings.FontSize;
            int globals = Settings.GlobalProperties.Count;
            int imports = Settings.CustomImports.Count;
            string file = File.ReadAllText(_settingsFile);

            FormApplicationOptions form = OpenOptions();
            EditSetting(Page<ToolPropertiesControl>(form, cPageSettings), "FontSize", fontSize + 7);
            // Rows added straight to the grid stand for the user typing a new global property.
            Page<PropertiesEditor>(form, cPageProperties).Grid.Rows.Add("Cancelled", "1");
            string import = TestEnvironment.WriteProject(TestEnvironment.NewFolder(), "cancelled.targets", "");
            CustomImports importsPage = Page<CustomImports>(form, cPageImports);
            // The answerer hands the file picker this path. FilesLeft of 0 proves the picker was
            // shown and consumed it.
            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK).OpenFiles(import))
            {
                Click(importsPage, "buttonAdd");
                Assert.Equal(0, answerer.FilesLeft);
            }
            Assert.Contains(import, importsPage.ShownEntries);

            // The extra pump after Cancel gives any late save a chance to show up before the
            // checks.
            Click(form, "buttonCancel");
            Pump(100);

            Assert.Equal(fontSize, Settings.FontSize);
            Assert.Equal(globals, Settings.GlobalProperties.Count);
            Assert.Equal(imports, Settings.CustomImports.Count);
            Assert.Equal(file, File.ReadAllText(_settingsFile));

            // Opened again, the dialog shows the saved settings, not the cancelled edits.
            form.Dispose();
            form = OpenOptions();
            // The reopened dialog builds its pages from the saved configuration, so the cancelled
            // font size and import are gone.
            Assert.Equal(fontSize, Page<ToolPropertiesControl>(form, cPageSettings).ApplicationConfiguration.FontSize);
            Assert.DoesNotContain(import, Page<CustomImports>(form, cPageImports).ShownEntries);
        }

        [Fact]
        public void GlobalPropertyNamedTwice_OrLikeAProjectProperty_IsRefusedWithItsMessage()
        {
            Project.Load(TestEnvironment.NewProject("<Target Name=\"Build\" />"));
            // A project property named Platform, so that a global property named PLATFORM clashes
            // with it regardless of case.
            Project.BuildConfiguration.ProjectProperties.Add(new PropertyConfiguration("Platform", "x86"));

            FormApplicationOptions form = OpenOptions();
            PropertiesEditor page = Page<PropertiesEditor>(form, cPageProperties);
            page.Grid.Rows.Add("Configuration", "Debug");
            page.Grid.Rows.Add("OutDir", "bin");
            // Differs from Configuration only in case and is treated as a duplicate, while OutDir
            // is unique.
            page.Grid.Rows.Add("configuration", "Release");
            page.Grid.Rows.Add("PLATFORM", "AnyCPU");
            // The first Configuration row is flagged as soon as its duplicate is added; OutDir
            // stays clean.
            Assert.NotEqual(String.Empty, page.Grid.Rows[0].ErrorText);
            Assert.Equal(String.Empty, page.Grid.Rows[1].ErrorText);

            // Away from the page, OK brings the user back to it; each duplicate in turn is refused.
            Page<ToolPropertiesControl>(form, cPageSettings);
            // Rows start as Configuration, OutDir, configuration, PLATFORM. The first OK names
            // configuration, and removing row 2 moves PLATFORM up to index 2. The second OK names
            // platform, in lower case, and removing row 2 again leaves the two valid rows.
            foreach (string duplicate in new[] { "configuration", "platform" })
            {
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK))
                {
                    Click(form, "buttonOK");
                    Assert.Equal(new[] { String.Format(CoreResources.ErrorDuplicatePropertyNameFormat, duplicate) }, answerer.Messages);
                }
                Assert.False(form.IsDisposed);
                Assert.True(page.Visible);
                // While OK is refused, nothing is saved, not even the valid OutDir.
                Assert.DoesNotContain(Settings.GlobalProperties, p => p.Name == "OutDir");
                page.Grid.CurrentCell = page.Grid.Rows[2].Cells[0];
                Click(page, "buttonRemove");
            }
            // Once the duplicate is gone, the first row's error text clears.
            Assert.Equal(String.Empty, page.Grid.Rows[0].ErrorText);

            // Without the duplicates, OK saves the rest.
            Click(form, "buttonOK");
            Assert.True(form.IsDisposed);
            List<PropertyConfiguration> read = Restart().GlobalProperties;
            Assert.Equal(new[] { "Configuration=Debug", "OutDir=bin" }, read.Select(p => p.Name + "=" + p.Value));
        }

        [Fact]
        public void RawXmlFontSizeOf1_IsRefused()
        {
            int fontSize = Settings.FontSize;
            FormApplicationOptions form = OpenOptions();
            ToolPropertiesControl page = Page<ToolPropertiesControl>(form, cPageSettings);
            EditSetting(page, "FontSize", 1);
            // Switching to another page first lets the test see that the refusal brings the user
            // back to the settings page.
            Page<LoggersListControl>(form, cPageLoggers);

            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK))
            {
                Click(form, "buttonOK");
                Assert.Equal(new[] { CoreResources.ErrorRawXmlSize }, answerer.Messages);
            }
            Assert.False(form.IsDisposed);
            Assert.True(page.Visible);
            // The refused value reaches neither the live settings nor the file.
            Assert.Equal(fontSize, Settings.FontSize);
            Assert.Equal(fontSize, Restart().FontSize);

            // 2 is accepted where 1 was not.
            EditSetting(page, "FontSize", 2);
            Click(form, "buttonOK");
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
            // With UseProxy off, both proxy rows become read-only.
            Assert.True(IsReadOnlyInGrid(page, "ProxyHost"));
            Assert.True(IsReadOnlyInGrid(page, "ProxyPort"));
            // The period depends on the update switch, not on the proxy listed before it.
            Assert.False(IsReadOnlyInGrid(page, "DaysBetweenChecks"));

            // Setting UseProxy before turning updates off shows that each row follows only its own
            // switch.
            EditSetting(page, "UseProxy", true);
            EditSetting(page, "AutoCheckForUpdates", false);
            Assert.False(IsReadOnlyInGrid(page, "ProxyPort"));
            Assert.True(IsReadOnlyInGrid(page, "DaysBetweenChecks"));

            EditSetting(page, "AutoDependenciesSearch", false);
            // Turning dependency search off locks its raw XML variant.
            Assert.True(IsReadOnlyInGrid(page, "AutoDependenciesSearchForRawXml"));
        }

        [Fact]
        public void LocalHelpSource_OffersTheLocalCollectionsWithoutHelp2_AnEmptyList()
        {
            FormApplicationOptions form = OpenOptions();
            ToolPropertiesControl page = Page<ToolPropertiesControl>(form, cPageSettings);
            EditSetting(page, "MsdnHelpSource", MsdnHelpSource.Internet);
            // The collection row is editable only while the help source is Local.
            Assert.True(IsReadOnlyInGrid(page, "LocalMsdnCollection"));

            EditSetting(page, "MsdnHelpSource", MsdnHelpSource.Local);
            Assert.False(IsReadOnlyInGrid(page, "LocalMsdnCollection"));
            GridItem collection = page.FindItem("LocalMsdnCollection");
            collection.Select();
            // The selection and pump let the row's editor and converter come into play as they
            // would for a user.
            Pump(100);
            TypeConverter converter = collection.PropertyDescriptor.Converter;
            Assert.IsType<LocalMsdnCollectionConverter>(converter);
            Assert.True(converter.GetStandardValuesSupported(null));
            // The converter offers a drop-down list, but it is empty here.
            Assert.Empty(converter.GetStandardValues(null));
            // Free text is still taken.
            EditSetting(page, "LocalMsdnCollection", "MS.NETDEVFX.v20.en");

            Click(form, "buttonOK");
            ApplicationConfiguration read = Restart();
            Assert.Equal(MsdnHelpSource.Local, read.MsdnHelpSource);
            // Both the source and the typed collection name survive a restart.
            Assert.Equal("MS.NETDEVFX.v20.en", read.LocalMsdnCollection);
        }

        [Fact]
        public void CustomLogger_AddedFromAnAssembly_IsSavedWithItsSettings_AndOneWithoutLoggersIsRefused()
        {
            FormApplicationOptions form = OpenOptions();
            LoggersListControl page = Page<LoggersListControl>(form, cPageLoggers);
            // The standard list holds the default console logger before any change.
            Assert.Contains(page.StandardList.Items.Cast<object>(), item => item.ToString() == CoreResources.DefaultConsoleLoggerName);

            // Two files are queued in order: the first click offers NoTasksPath and the second
            // offers this assembly. Only the first produces a message.
            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK).OpenFiles(NoTasksPath, ThisAssemblyPath))
            {
                Click(page, "buttonAdd");
                Click(page, "buttonAdd");
                Assert.Equal(0, answerer.FilesLeft);
                string refusal = Assert.Single(answerer.Messages);
                Assert.Contains(NoTasksPath, refusal);
                Assert.Contains("no MSBuild loggers", refusal);
            }
            // Adding this assembly lists exactly one custom logger, named by its type, and ticks
            // it.
            ListViewItem added = page.CustomList.Items.Cast<ListViewItem>().Single();
            Assert.Equal("OptionsTestLogger", added.Text);
            Assert.True(added.Checked);

            // The user adjusts it: verbosity, parameters, and unticks it.
            Assert.True(added.Selected);
            page.VerbosityBox.SelectedItem = LoggerVerbosity.Diagnostic;
            page.ParametersBox.Text = "logfile=build.log";
            added.Checked = false;
            Pump(100);

            // The standard console logger's options.
            ConsoleLoggerConfiguration console = (ConsoleLoggerConfiguration)page.StandardGrid.SelectedObject;
            // The grid's selected object is changed directly; OK saves it with the standard
            // loggers.
            console.NoSummary = true;

            Click(form, "buttonOK");
            ApplicationConfiguration read = Restart();
            LoggerConfiguration logger = read.Loggers.Single();
            Assert.Equal("OptionsTestLogger", logger.Name);
            Assert.Equal(ThisAssemblyPath, logger.Path);
            // The unticked state is saved as Active false, not as removal.
            Assert.False(logger.Active);
            Assert.Equal(LoggerVerbosity.Diagnostic, logger.Verbosity);
            Assert.Equal("logfile=build.log", logger.Parameters);
            Assert.True(read.StandartLoggers.OfType<ConsoleLoggerConfiguration>().Single().NoSummary);

            // The build creates it from what was saved.
            AssemblyBrowser browser = new AssemblyBrowser();
            // Resolves the saved name and path back to the type, as a build would.
            Assert.True(browser.Load(null, logger.Path));
            Assert.Equal(typeof(OptionsTestLogger).FullName, browser.GetAssemblyLogger(logger.Name).FullName);

            // Removed again.
            form = OpenOptions();
            page = Page<LoggersListControl>(form, cPageLoggers);
            // The Loggers page is reopened from the saved settings, so the logger shows up again
            // for removal.
            SelectOnly(page.CustomList, "OptionsTestLogger");
            Click(page, "buttonRemove");
            Assert.Empty(page.CustomList.Items);
            Click(form, "buttonOK");
            Assert.Empty(Restart().Loggers);
        }

        [Fact]
        public void CustomUsingTask_AddedFromTheGacList_IsSaved()
        {
            FormApplicationOptions form = OpenOptions();
            CustomUsingTasks page = Page<CustomUsingTasks>(form, cPageUsingTasks);
            int before = page.ShownEntries.Count;

            // The list is the GAC of the running runtime (stubs/Fusion); the filter narrows it.
            List<string> offered = null;
            string tasks = null;
            // The callback answers the pick list: it records everything offered, narrows the list
            // with the filter, requires exactly one match, and confirms it.
            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK, dialog =>
                {
                    FormPickList picker = (FormPickList)dialog;
                    offered = picker.List.Items.Cast<string>().ToList();
                    picker.Filter.Text = "Microsoft.Build.Tasks.v4";
                    tasks = Assert.Single(picker.List.Items.Cast<string>());
                    picker.List.SelectedIndex = 0;
                    Find<Button>(picker, "buttonOK").PerformClick();
                    return DialogResult.OK;
                }))
            {
                Click(page, "buttonAddFromGac");
                Assert.Empty(answerer.Messages);
            }
            // The assembly of Uri appears in the unfiltered list, so the list is not limited to
            // MSBuild assemblies.
            Assert.Contains(typeof(Uri).Assembly.FullName, offered);
            Assert.StartsWith("Microsoft.Build.Tasks.v4.0, Version=", tasks);
            // The chosen assembly is appended at the end of the shown entries.
            Assert.Equal(before + 1, page.ShownEntries.Count);
            Assert.Equal(tasks, page.ShownEntries.Last());

            // An assembly of the GAC without tasks is refused.
            string xml = typeof(System.Xml.XmlDocument).Assembly.FullName;
            // This time the filter and selection pick System.Xml, which has no tasks.
            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK, dialog =>
                {
                    FormPickList picker = (FormPickList)dialog;
                    picker.Filter.Text = "System.Xml, ";
                    picker.List.SelectedItem = xml;
                    Find<Button>(picker, "buttonOK").PerformClick();
                    return DialogResult.OK;
                }))
            {
                Click(page, "buttonAddFromGac");
                Assert.Contains("contains no MSBuild tasks", Assert.Single(answerer.Messages));
            }
            // The refused assembly leaves the entry count as it was.
            Assert.Equal(before + 1, page.ShownEntries.Count);

            Click(form, "buttonOK");
            Assert.Contains(tasks, Restart().CustomUsingTasks.Cast<string>());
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
            // Three picks are queued: the targets file, a plain XML file, and the targets file
            // again.
            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK).OpenFiles(import, notAProject, import))
            {
                Click(page, "buttonAdd");
                Click(page, "buttonAdd");
                // The same file twice is listed once.
                Click(page, "buttonAdd");
                Assert.Equal(0, answerer.FilesLeft);
                // Only the plain XML file produces a message; the repeated targets file is skipped
                // without one.
                Assert.Contains("not an MSBuild project file", Assert.Single(answerer.Messages));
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
            // With the list empty and nothing selected, Remove is disabled.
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
            // The default editors assembly is listed by bare file name, while one added by hand is
            // listed by full path.
            Assert.Contains(cDefault, page.ShownEntries);
            ListView list = Find<ListView>(page, "listViewEntries");
            SelectOnly(list, cDefault);
            Click(page, "buttonRemove");
            Assert.DoesNotContain(cDefault, page.ShownEntries);
            Click(form, "buttonOK");
            Assert.DoesNotContain(cDefault, Restart().CustomTaskEditors.Cast<string>());

            form = OpenOptions();
            page = Page<CustomTaskEditors>(form, cPageTaskEditors);
            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK).OpenFiles(NoTasksPath, editors))
            {
                // The first pick, NoTasksPath, is refused; the second adds the default editors
                // back under their full path.
                Click(page, "buttonAdd");
                Click(page, "buttonAdd");
                Assert.Equal(0, answerer.FilesLeft);
                Assert.Contains("contains no task editors", Assert.Single(answerer.Messages));
            }
            Assert.Equal(new[] { editors }, page.ShownEntries);
            Click(form, "buttonOK");
            Assert.Equal(new[] { editors }, Restart().CustomTaskEditors.Cast<string>());
        }

        [Fact]
        public void MainWindow_ToolsOptions_AppliesTheFontAndTheTaskEditors()
        {
            const string cDefault = "BuildSidekick.DefaultTaskEditors.dll";
            string project = TestEnvironment.NewProject("<Target Name=\"Build\"><Copy SourceFiles=\"a\" DestinationFolder=\"b\" /></Target>");
            // Opens the main window on a project whose Build target holds one Copy task.
            FormMain main = ShowMain(project);
            try
            {
                // While the default editors are registered, the Copy task's element is some type
                // other than ParametrizedTaskElement.
                Assert.NotEqual(typeof(ParametrizedTaskElement), TestEnvironment.Target("Build").Children.Single().GetType());
                Assert.Contains(main.OptionsMenuItem, main.ToolsMenu.DropDownItems.Cast<ToolStripItem>());

                // Output messages are counted now, so only the ones written after the dialog are
                // searched.
                int messages = main.ProjectOutputPane.Messages.Count;
                // The menu item shows the dialog modally, so the edits happen inside the
                // answerer's callback: font size 17, default editors removed, then OK.
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK, dialog =>
                    {
                        FormApplicationOptions options = (FormApplicationOptions)dialog;
                        EditSetting(Page<ToolPropertiesControl>(options, cPageSettings), "FontSize", 17);
                        CustomTaskEditors page = Page<CustomTaskEditors>(options, cPageTaskEditors);
                        SelectOnly(Find<ListView>(page, "listViewEntries"), cDefault);
                        Click(page, "buttonRemove");
                        Find<Button>(options, "buttonOK").PerformClick();
                        return DialogResult.OK;
                    }))
                {
                    main.OptionsMenuItem.PerformClick();
                    Assert.Empty(answerer.Messages);
                }

                Assert.Equal(17, Settings.FontSize);
                // The new font reaches the raw XML pane at once, without a restart.
                Assert.Equal(17f, main.RawXmlPane.RawXmlFont.Size);
                // The open project keeps its editors, and says how to get the new ones.
                Assert.Contains(main.ProjectOutputPane.Messages.Skip(messages), m => m.Message.Contains("task editors"));
                // Reloading the project picks up the changed editors, so Copy falls back to
                // ParametrizedTaskElement.
                Project.Load(project);
                Assert.Equal(typeof(ParametrizedTaskElement), TestEnvironment.Target("Build").Children.Single().GetType());
            }
            finally
            {
                // In finally so that a failed assertion still closes the main window before
                // Dispose runs.
                CloseMain(main);
            }
        }
    }
}
