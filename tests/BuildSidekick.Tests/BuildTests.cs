using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.Controls;
using BuildSidekick.Forms;
using BuildSidekick.ProjectDOM;
using Xunit;
using static BuildSidekick.Tests.TestEnvironment;
using static BuildSidekick.Tests.WindowHelpers;
using CoreResources = BuildSidekick.Core.Properties.Resources;

namespace BuildSidekick.Tests
{
    /// <summary>
    /// Builds through the main window's Build menu, on projects the tests write: each build runs
    /// with Mono's MSBuild in an AppDomain of its own and reports to the Console, Errors/Warnings
    /// and Build Order panes; Stop ends a long Exec; the build options choose the targets and the
    /// properties. Builds are asynchronous, so the tests pump the message loop until the window
    /// says the build is over. A box that opens fails the test (ShowMain and CloseMain see to it).
    /// </summary>
    [Collection(ProjectDomCollection.Name)]
    public class BuildTests
    {
        /// <summary>
        /// A build that never reports its end fails after one minute instead of hanging the run.
        /// </summary>
        private const int cBuildTimeoutMs = 60000;

        /// <summary>
        /// Never is not defined, so Skipped's condition is false and it appears as skipped in Build
        /// Order but not among TargetNames. Main depends on Prepare, so Prepare runs first. The
        /// single Warning gives exactly one Errors/Warnings event.
        /// </summary>
        private const string cHelloBody = @"
  <PropertyGroup>
    <Greeting>Hello from the test build</Greeting>
  </PropertyGroup>
  <Target Name=""Prepare"">
    <Message Text=""Preparing now"" Importance=""high"" />
  </Target>
  <Target Name=""Skipped"" Condition=""'$(Never)' == 'true'"" />
  <Target Name=""Main"" DependsOnTargets=""Prepare;Skipped"">
    <Message Text=""$(Greeting)"" Importance=""high"" />
    <Warning Text=""Look at this"" />
  </Target>
  <Target Name=""Other"">
    <Message Text=""Other ran"" Importance=""high"" />
  </Target>";

        public BuildTests()
        {
            TestEnvironment.Ensure();
        }

        #region Helpers

        /// <summary>
        /// Every body written here has a Main target, which is what gets built while no target is
        /// chosen.
        /// </summary>
        private static string WriteProject(string body)
        {
            return NewProject(body, "Main");
        }

        /// <summary>
        /// Clicks Build and waits for the end of the build; returns its outcome.
        /// </summary>
        private static BuildCompletedEventArgs Build(FormMain form)
        {
            // The result is compared by reference with the one held before the click, so the
            // result of an earlier build in the same window cannot end the wait at once.
            BuildCompletedEventArgs before = form.LastBuildResult;
            form.BuildProjectMenuItem.PerformClick();
            // The click must start the build before it returns; an options box or an early failure
            // would leave IsBuilding false here.
            Assert.True(form.IsBuilding, "the build did not start");
            Assert.True(PumpUntil(() => !form.IsBuilding && form.LastBuildResult != before, cBuildTimeoutMs), "the build did not end");
            return form.LastBuildResult;
        }

        /// <summary>
        /// The line of the first line of the built XML that holds the text (1-based).
        /// </summary>
        private static int LineOf(string text)
        {
            // Only '\n' splits lines, so a '\r' may stay at a line's end; Contains still matches.
            // The index is 0-based and MSBuild's line numbers are 1-based, so text on index 2
            // gives 3.
            string[] lines = Project.GetXml().Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Contains(text))
                {
                    return i + 1;
                }
            }
            throw new InvalidOperationException(text + " is not in the project");
        }

        private static void DoubleClickRow(DataGridView grid, int row)
        {
            // Column 2 holds the message text. Raise calls the grid's protected handler as a real
            // double-click would, and the short pump lets the selection reach the tree.
            Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(2, row));
            Pump(50);
        }

        /// <summary>
        /// The processes below this one whose command line holds the text.
        /// </summary>
        private static List<int> ChildProcessesRunning(string commandLinePart)
        {
            // This reads /proc, so it works only on Linux. Processes that exit while it runs are
            // skipped by the empty catches.
            List<int> found = new List<int>();
            int self = Process.GetCurrentProcess().Id;
            Dictionary<int, int> parents = new Dictionary<int, int>();
            foreach (string directory in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(directory), out pid)) continue;
                try
                {
                    string stat = File.ReadAllText(Path.Combine(directory, "stat"));
                    // The name in parentheses may hold spaces, so the fields are taken after the
                    // last ')'. In "123 (a b) S 45 ..." the rest is "S 45 ...", and field 1 gives
                    // the parent, 45.
                    parents[pid] = int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
                }
                catch (Exception)
                {
                }
            }
            foreach (int pid in parents.Keys)
            {
                int ancestor = pid;
                bool below = false;
                // TryGetValue replaces ancestor with its parent at each step. The walk stops at a
                // pid with no known parent, and after 64 steps, so a loop in the table cannot hang
                // it.
                for (int guard = 0; guard < 64 && parents.TryGetValue(ancestor, out ancestor); guard++)
                {
                    if (ancestor == self)
                    {
                        below = true;
                        break;
                    }
                }
                // Only descendants of the test process count, so a matching process started
                // elsewhere on the machine is neither reported nor killed.
                if (!below) continue;
                try
                {
                    // cmdline separates arguments with NUL bytes; turned into spaces, "sleep" and
                    // "30" match "sleep 30".
                    string commandLine = File.ReadAllText("/proc/" + pid + "/cmdline").Replace('\0', ' ');
                    if (commandLine.Contains(commandLinePart)) found.Add(pid);
                }
                catch (Exception)
                {
                }
            }
            return found;
        }

        private static void KillChildProcesses(string commandLinePart)
        {
            foreach (int pid in ChildProcessesRunning(commandLinePart))
            {
                // The process may have ended since it was listed; Kill then throws, and that is
                // ignored.
                try { Process.GetProcessById(pid).Kill(); } catch (Exception) { }
            }
        }

        #endregion

        [Fact]
        public void Build_FillsConsoleErrorsAndBuildOrder_DoubleClickSelectsTheTask_AndBuildsAgain()
        {
            string path = WriteProject(cHelloBody);
            FormMain form = ShowMain(path);
            try
            {
                // The three build panes are docked, and Project Output shares the Console's pane.
                Assert.Contains(form.ConsolePane, form.MainDockPanel.Contents.Cast<object>());
                Assert.Contains(form.ErrorsWarningsPane, form.MainDockPanel.Contents.Cast<object>());
                Assert.Contains(form.BuildOrderPane, form.MainDockPanel.Contents.Cast<object>());
                Assert.Equal(form.ProjectOutputPane.Pane, form.ConsolePane.Pane);

                BuildCompletedEventArgs result = Build(form);
                Assert.True(result.Success, form.ConsolePane.ConsoleText);
                Assert.False(result.Stopped);
                Assert.Null(result.Exception);

                // Console: the messages, each on its own line.
                string console = form.ConsolePane.ConsoleText;
                Assert.Contains("Preparing now\n", console);
                Assert.Contains("Hello from the test build\n", console);
                Assert.Contains("Hello from the test build", form.ConsolePane.TextBox.Text);

                // Errors/Warnings: the warning, with the line of its task.
                ErrorWarningLogger.BuildEvent warning = Assert.Single(form.ErrorsWarningsPane.Events);
                Assert.Equal(ErrorWarningLogger.BuildEvent.EventType.Warning, warning.eventType);
                Assert.Equal("Look at this", warning.Message);
                Assert.Equal(LineOf("<Warning Text=\"Look at this\""), warning.LineNumber);
                Assert.True(warning.ColumnNumber > 0);
                DataGridViewRow row = form.ErrorsWarningsPane.Grid.Rows[0];
                Assert.Equal("Warning", row.Cells[1].Value);
                Assert.Equal("Look at this", row.Cells[2].Value);
                Assert.Equal(warning.LineNumber, row.Cells[4].Value);

                // Build Order: the project, then its targets in the order they ran.
                Assert.Equal(new[] { "Prepare", "Main" }, form.BuildOrderPane.TargetNames.ToArray());
                IList<BuildOrderLogger.BuildEvent> entries = form.BuildOrderPane.Entries;
                // Entry 0 is the project start, so the targets begin at entry 1 and the skipped
                // target is entry 2.
                Assert.Equal(BuildOrderLogger.BuildEvent.EventTypeT.ProjectStarted, entries[0].EventType);
                Assert.Equal(new[] { "Prepare", "Skipped", "Main" },
                    entries.Skip(1).Select(e => e.Name).ToArray());
                Assert.Equal(BuildOrderLogger.BuildEvent.EventTypeT.TargetSkipped, entries[2].EventType);
                Assert.True(form.BuildOrderPane.Succeeded);
                Assert.Equal("Succeeded", form.BuildOrderPane.OrderList.Items[1].SubItems[2].Text);

                // A double-click on the warning selects its task in the tree.
                DoubleClickRow(form.ErrorsWarningsPane.Grid, 0);
                BaseElement selected = form.ProjectTree.SelectedElement;
                Assert.NotNull(selected);
                Assert.Equal(ElementType.Task, selected.ElementType);
                Assert.Equal("Warning", selected.Name);
                Assert.Same(Target("Main"), selected.Parent);

                // A second build in the same run, after an edit that is not saved.
                Target("Other").DependsOnTargets = String.Empty;
                Target("Main").DependsOnTargets = "Prepare;Skipped;Other";
                result = Build(form);
                Assert.True(result.Success, form.ConsolePane.ConsoleText);
                Assert.Equal(new[] { "Prepare", "Other", "Main" }, form.BuildOrderPane.TargetNames.ToArray());
                // The second build's events replace the first's, so there is still only the one
                // warning.
                Assert.Single(form.ErrorsWarningsPane.Events);
                Assert.Contains("Other ran", form.ConsolePane.ConsoleText);
                // Splitting on a text gives one piece more than it has occurrences: two pieces
                // mean "Preparing now" appears once, so the Console was cleared before the second
                // build.
                Assert.Equal(1, form.ConsolePane.ConsoleText.Split(new[] { "Preparing now" }, StringSplitOptions.None).Length - 1);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void ChosenTarget_BuildsOnlyItAndWhatItDependsOn()
        {
            string body = @"
  <Target Name=""Base"">
    <Message Text=""Base ran"" Importance=""high"" />
  </Target>
  <Target Name=""Middle"" DependsOnTargets=""Base"">
    <Message Text=""Middle ran"" Importance=""high"" />
  </Target>
  <Target Name=""Top"" DependsOnTargets=""Middle"">
    <Message Text=""Top ran"" Importance=""high"" />
  </Target>
  <Target Name=""Main"">
    <Message Text=""Main ran"" Importance=""high"" />
  </Target>";
            string path = WriteProject(body);
            FormMain form = ShowMain(path);
            try
            {
                // With no target chosen, the diagram starts at Main.
                Assert.Equal("Main", ((BaseElement)form.DiagramPane.Nodes[0].UserObject).Name);
                using (new ModalAnswerer(DialogResult.OK, dialog =>
                    {
                        FormBuildOptions options = (FormBuildOptions)dialog;
                        Assert.Empty(options.CheckedTargets);
                        options.SetCheckedTargets("Top");
                        Assert.Equal(new[] { "Top" }, options.CheckedTargets.ToArray());
                        // The targets Top depends on come in no fixed order, so they are sorted
                        // before comparing.
                        Assert.Equal(new[] { "Base", "Middle" }, options.DependentTargets.OrderBy(n => n).ToArray());
                        Assert.True(options.Accept());
                        return DialogResult.OK;
                    }))
                {
                    Assert.True(form.ShowBuildOptions());
                }
                // The diagram follows the targets chosen.
                Assert.Equal("Base", ((BaseElement)form.DiagramPane.Nodes[0].UserObject).Name);
                // A chosen target has its place in the build order (0 for the first); a target
                // that is not chosen has -1.
                Assert.Equal(0, Target("Top").BuildOrder);
                Assert.Equal(-1, Target("Main").BuildOrder);
                Assert.Equal(new[] { "Top" }, Project.BuildConfiguration.FillBuildTargets().ToArray());

                BuildCompletedEventArgs result = Build(form);
                Assert.True(result.Success, form.ConsolePane.ConsoleText);
                Assert.Equal(new[] { "Base", "Middle", "Top" }, form.BuildOrderPane.TargetNames.ToArray());
                Assert.Contains("Top ran", form.ConsolePane.ConsoleText);
                Assert.DoesNotContain("Main ran", form.ConsolePane.ConsoleText);

                // Two targets, in the order chosen.
                using (FormBuildOptions options = new FormBuildOptions(false))
                {
                    options.Show(form);
                    Pump(50);
                    Assert.Equal(new[] { "Top" }, options.CheckedTargets.ToArray());
                    options.SetCheckedTargets("Main", "Base");
                    Assert.True(options.Accept());
                }
                result = Build(form);
                Assert.True(result.Success, form.ConsolePane.ConsoleText);
                // The targets run in the order chosen, not in the order of the document.
                Assert.Equal(new[] { "Main", "Base" }, form.BuildOrderPane.TargetNames.ToArray());
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void Stop_EndsATargetThatRunsALongExec()
        {
            string body = @"
  <Target Name=""Main"">
    <Message Text=""Before the long command"" Importance=""high"" />
    <Exec Command=""sleep 30"" />
    <Message Text=""After the long command"" Importance=""high"" />
  </Target>";
            string path = WriteProject(body);
            FormMain form = ShowMain(path);
            try
            {
                BuildCompletedEventArgs before = form.LastBuildResult;
                form.BuildProjectMenuItem.PerformClick();
                Assert.True(form.IsBuilding);
                // Stop is pressed only once the sleep command runs, so it has to end the Exec and
                // not just the start-up. Twenty seconds leave room for starting the AppDomain and
                // MSBuild.
                Assert.True(PumpUntil(() => ChildProcessesRunning("sleep 30").Count > 0, 20000), "the Exec did not start");
                Assert.True(form.IsBuilding);

                Stopwatch watch = Stopwatch.StartNew();
                form.StopBuildMenuItem.PerformClick();
                Assert.True(PumpUntil(() => !form.IsBuilding && form.LastBuildResult != before, 15000), "the build did not stop");
                watch.Stop();

                BuildCompletedEventArgs result = form.LastBuildResult;
                Assert.True(result.Stopped);
                Assert.False(result.Success);
                // Ten seconds is a third of the sleep, so the build must have ended the command
                // and not waited for it.
                Assert.True(watch.ElapsedMilliseconds < 10000, "Stop took " + watch.ElapsedMilliseconds + " ms");
                Assert.Contains("Before the long command", form.ConsolePane.ConsoleText);
                Assert.DoesNotContain("After the long command", form.ConsolePane.ConsoleText);
                Assert.Contains("Build stopped.", form.ConsolePane.ConsoleText);
                Assert.False(form.BuildOrderPane.Succeeded);
                // The build's end is not enough: the sleep process itself must be gone.
                Assert.True(PumpUntil(() => ChildProcessesRunning("sleep 30").Count == 0, 5000), "sleep 30 is still running");

                // The window is ready for the next build (without the long command).
                TaskElement exec = Target("Main").Children.OfType<TaskElement>().Single(t => t.Name == "Exec");
                Target("Main").RemoveChild(exec);
                result = Build(form);
                Assert.True(result.Success, form.ConsolePane.ConsoleText);
                Assert.False(result.Stopped);
                Assert.Contains("After the long command", form.ConsolePane.ConsoleText);
            }
            finally
            {
                // If an assertion failed while the sleep still ran, it is killed here so that
                // later tests do not find it.
                KillChildProcesses("sleep 30");
                CloseMain(form);
            }
        }

        [Fact]
        public void ClosingTheWindow_DuringABuild_EndsTheBuild()
        {
            string body = @"
  <Target Name=""Main"">
    <Exec Command=""sleep 30"" />
  </Target>";
            string path = WriteProject(body);
            // Any box is answered No, and the assertion on Messages then fails the test, so
            // closing during a build must neither ask nor report.
            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.No))
            {
                FormMain form = ShowMain(path);
                try
                {
                    form.BuildProjectMenuItem.PerformClick();
                    Assert.True(PumpUntil(() => ChildProcessesRunning("sleep 30").Count > 0, 20000), "the Exec did not start");

                    Stopwatch watch = Stopwatch.StartNew();
                    form.Close();
                    Pump(100);
                    // Closing may dispose the window or only hide it; both are accepted.
                    Assert.True(form.IsDisposed || !form.Visible);
                    Assert.False(form.IsBuilding);
                    Assert.True(form.LastBuildResult.Stopped);
                    // The build is stopped by the close itself, since nothing is pumped long
                    // enough for the 30 s command to finish.
                    Assert.True(watch.ElapsedMilliseconds < 15000, "closing took " + watch.ElapsedMilliseconds + " ms");
                    Assert.True(PumpUntil(() => ChildProcessesRunning("sleep 30").Count == 0, 5000), "sleep 30 is still running");
                    Assert.Empty(answerer.Messages);
                }
                finally
                {
                    // CloseMain is not used because the window is already closed; the project is
                    // closed here so that the next test starts with none loaded.
                    KillChildProcesses("sleep 30");
                    form.Dispose();
                    if (Project.Loaded)
                    {
                        Project.CloseProject();
                    }
                }
            }
        }

        [Fact]
        public void Build_WithAnError_FailsAndListsTheError()
        {
            string body = @"
  <Target Name=""Main"">
    <Message Text=""Going to fail"" Importance=""high"" />
    <Error Text=""Something is broken"" />
    <Message Text=""Never printed"" Importance=""high"" />
  </Target>";
            string path = WriteProject(body);
            FormMain form = ShowMain(path);
            try
            {
                BuildCompletedEventArgs result = Build(form);
                Assert.False(result.Success);
                Assert.False(result.Stopped);
                Assert.Null(result.Exception);
                // The Error task ends the target, so the Message after it is never printed.
                Assert.Equal(1, result.Errors);

                ErrorWarningLogger.BuildEvent error = Assert.Single(form.ErrorsWarningsPane.Events);
                Assert.Equal(ErrorWarningLogger.BuildEvent.EventType.Error, error.eventType);
                Assert.Equal("Something is broken", error.Message);
                Assert.Equal(LineOf("<Error Text="), error.LineNumber);
                Assert.Equal("Error", form.ErrorsWarningsPane.Grid.Rows[0].Cells[1].Value);
                Assert.DoesNotContain("Never printed", form.ConsolePane.ConsoleText);
                Assert.False(form.BuildOrderPane.Succeeded);
                Assert.Equal("Failed", form.BuildOrderPane.OrderList.Items[1].SubItems[2].Text);

                // The failure is in the Errors/Warnings pane, which comes to the front.
                Assert.Same(form.ErrorsWarningsPane, form.ErrorsWarningsPane.Pane.ActiveContent);

                DoubleClickRow(form.ErrorsWarningsPane.Grid, 0);
                Assert.Equal("Error", form.ProjectTree.SelectedElement.Name);
                // An ordinary failure opens no message box (CloseMain fails on one).
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void BuildOptions_RefuseAPropertyGivenTwice_AndTheBuildGetsTheProperties()
        {
            string body = @"
  <Target Name=""Main"">
    <Message Text=""Flavor is $(Flavor), Shared is $(Shared)"" Importance=""high"" />
  </Target>";
            string path = WriteProject(body);
            ApplicationConfiguration settings = null;
            FormMain form = null;
            try
            {
                form = ShowMain(path);
                settings = BuildSidekickConfiguration.Instance.ApplicationConfiguration;
                // The application settings outlive this test, so the global property is removed
                // again in the finally block.
                settings.GlobalProperties.Add(new PropertyConfiguration("Shared", "from the options"));

                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK))
                using (FormBuildOptions options = new FormBuildOptions(false))
                {
                    options.Show(form);
                    Pump(50);
                    DataGridView grid = options.PropertiesGrid;
                    grid.Rows.Add("Flavor", "sweet");
                    // These two names differ only in case.
                    grid.Rows.Add("flavor", "sour");

                    // Twice in the grid (names compare without case, as in MSBuild).
                    Assert.False(options.Accept());
                    Pump(50);
                    // The message gives the name in lower case, here "flavor", and later "shared"
                    // for "Shared".
                    Assert.Equal(new[] { String.Format(CoreResources.ErrorDuplicatePropertyNameFormat, "flavor") }, answerer.Messages.ToArray());
                    Assert.NotEqual(DialogResult.OK, options.DialogResult);
                    // A refused Accept leaves the project's properties unchanged.
                    Assert.Empty(Project.BuildConfiguration.ProjectProperties);

                    // Also a global property of the application options.
                    grid.Rows.RemoveAt(1);
                    grid.Rows.Add("Shared", "from the project");
                    Assert.False(options.Accept());
                    Pump(50);
                    Assert.Equal(2, answerer.Messages.Count);
                    Assert.Equal(String.Format(CoreResources.ErrorDuplicatePropertyNameFormat, "shared"), answerer.Messages[1]);
                    Assert.Empty(Project.BuildConfiguration.ProjectProperties);

                    // Row 1 is now the Shared row; only Flavor is left.
                    grid.Rows.RemoveAt(1);
                    Assert.True(options.Accept());
                    Assert.Equal(2, answerer.Messages.Count);
                }
                PropertyConfiguration flavor = Assert.Single(Project.BuildConfiguration.ProjectProperties);
                Assert.Equal("Flavor", flavor.Name);
                Assert.Equal("sweet", flavor.Value);

                BuildCompletedEventArgs result = Build(form);
                Assert.True(result.Success, form.ConsolePane.ConsoleText);
                // Shared comes from the application's global properties, and Flavor from the
                // project's.
                Assert.Contains("Flavor is sweet, Shared is from the options", form.ConsolePane.ConsoleText);
            }
            finally
            {
                if (settings != null)
                {
                    settings.GlobalProperties.RemoveAll(p => p.Name == "Shared");
                }
                if (form != null)
                {
                    CloseMain(form);
                }
            }
        }

        [Fact]
        public void OptionsBeforeBuild_AreShown_AndCancellingThemBuildsNothing()
        {
            string path = WriteProject(cHelloBody);
            ApplicationConfiguration settings = null;
            FormMain form = null;
            try
            {
                form = ShowMain(path);
                settings = BuildSidekickConfiguration.Instance.ApplicationConfiguration;
                // This setting is application-wide and is reset in the finally block.
                settings.ShowOptionsBeforeBuild = true;

                List<string> dialogs = new List<string>();
                using (new ModalAnswerer(DialogResult.OK, dialog =>
                    {
                        dialogs.Add(((FormBuildOptions)dialog).Text);
                        return DialogResult.Cancel;
                    }))
                {
                    form.BuildProjectMenuItem.PerformClick();
                }
                Assert.Equal(new[] { "Build" }, dialogs.ToArray());
                Assert.False(form.IsBuilding);
                // A null result means no build ran in this window at all.
                Assert.Null(form.LastBuildResult);
            }
            finally
            {
                if (settings != null)
                {
                    settings.ShowOptionsBeforeBuild = false;
                }
                if (form != null)
                {
                    CloseMain(form);
                }
            }
        }
    }
}
