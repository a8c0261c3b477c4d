using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Configuration;
using System.Threading;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.Forms;
using BuildSidekick.ProjectDOM;
using Xunit;
using static BuildSidekick.Tests.WindowHelpers;

namespace MSBuild.ExtensionPack
{
    /// <summary>
    /// The attribute AssemblyBrowser.GetTaskHelpUrl reads (by its full name) from a task class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class HelpUrlAttribute : Attribute
    {
        private readonly string _url;

        public HelpUrlAttribute(string url)
        {
            _url = url;
        }

        public string Url
        {
            get { return _url; }
        }
    }
}

namespace BuildSidekick.Tests
{
    /// <summary>
    /// A task no task editor claims, carrying a help address.
    /// </summary>
    [MSBuild.ExtensionPack.HelpUrl(HelpTests.HelpedTaskUrl)]
    public class HelpedTask : Microsoft.Build.Utilities.Task
    {
        public string Text { get; set; }

        public override bool Execute()
        {
            return true;
        }
    }

    /// <summary>
    /// stubs/MtpsServer, started with mono from the test's output folder (the test project copies
    /// it there) on a folder of &lt;content id&gt;.xml documents, at a free loopback port that the
    /// program's client endpoint (in the test assembly's own configuration) is pointed at. Its log
    /// (standard error) is kept; Dispose kills it, and so does the end of the test run.
    /// </summary>
    internal sealed class MtpsServerProcess : IDisposable
    {
        private readonly Process _process = new Process();
        private readonly List<string> _log = new List<string>();

        /// <summary>The folder of the documents it serves.</summary>
        public readonly string Folder = TestEnvironment.NewFolder();

        public MtpsServerProcess(IDictionary<string, string> documents)
        {
            foreach (KeyValuePair<string, string> document in documents)
            {
                File.WriteAllText(Path.Combine(Folder, document.Key + ".xml"), document.Value);
            }
            // The folder the tests were built into (the test host runs a shadow copy of them).
            string executable = Path.Combine(Path.GetDirectoryName(new Uri(typeof(MtpsServerProcess).Assembly.CodeBase).LocalPath), "MtpsServer.exe");
            Assert.True(File.Exists(executable), executable + " was not built beside the tests.");
            Uri address = PointClientAtFreePort();

            _process.StartInfo = new ProcessStartInfo("mono", "\"" + executable + "\" \"" + Folder + "\" " + address);
            _process.StartInfo.UseShellExecute = false;
            _process.StartInfo.RedirectStandardOutput = true;
            _process.StartInfo.RedirectStandardError = true;
            ManualResetEvent listening = new ManualResetEvent(false);
            _process.OutputDataReceived += (sender, e) =>
            {
                if (e.Data != null && e.Data.StartsWith("MtpsServer listening at", StringComparison.Ordinal))
                {
                    listening.Set();
                }
            };
            _process.ErrorDataReceived += (sender, e) =>
            {
                if (e.Data != null)
                {
                    lock (_log)
                    {
                        _log.Add(e.Data);
                    }
                }
            };
            _process.Start();
            AppDomain.CurrentDomain.DomainUnload += Kill;
            AppDomain.CurrentDomain.ProcessExit += Kill;
            try
            {
                _process.BeginOutputReadLine();
                _process.BeginErrorReadLine();
                Stopwatch watch = Stopwatch.StartNew();
                while (!listening.WaitOne(100))
                {
                    if (_process.HasExited || watch.Elapsed > TimeSpan.FromSeconds(60))
                    {
                        throw new InvalidOperationException("MtpsServer did not start at " + address + ": " + Log);
                    }
                }
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Sets the address of the client endpoint to a loopback port that is free now.
        /// </summary>
        private static Uri PointClientAtFreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Uri address = new Uri("http://127.0.0.1:" + port + "/ContentService");
            // Mono's loaded sections can be written to, and its client reads the endpoint from there.
            ((ClientSection)ConfigurationManager.GetSection("system.serviceModel/client")).Endpoints[0].Address = address;
            return address;
        }

        /// <summary>
        /// What the server wrote to standard error (one line per request and per fault).
        /// </summary>
        public string Log
        {
            get
            {
                lock (_log)
                {
                    return String.Join("\n", _log);
                }
            }
        }

        /// <summary>
        /// The content ids GetContent was asked for, in the order asked.
        /// </summary>
        public List<string> RequestedIds
        {
            get
            {
                lock (_log)
                {
                    return _log.Select(line => line.Split(' ')).Where(words => words.Length > 2 && words[1] == "GetContent").Select(words => words[2]).ToList();
                }
            }
        }

        private void Kill(object sender, EventArgs e)
        {
            try
            {
                if (!_process.HasExited)
                {
                    _process.Kill();
                }
                _process.WaitForExit(10000);
            }
            catch (Exception)
            {
                // Gone already.
            }
        }

        public void Dispose()
        {
            AppDomain.CurrentDomain.DomainUnload -= Kill;
            AppDomain.CurrentDomain.ProcessExit -= Kill;
            Kill(null, EventArgs.Empty);
            _process.Dispose();
        }
    }

    /// <summary>
    /// The Help tab and Tools.MtpsService against stubs/MtpsServer.
    /// </summary>
    [Collection(ProjectDomCollection.Name)]
    public class HelpTests
    {
        internal const string HelpedTaskUrl = "http://help.example/tasks/HelpedTask.html";

        /// <summary>
        /// The content id of the Copy task's [Help] (Tasks20/40/45 CopyElement).
        /// </summary>
        private const string cCopyId = "a46ba9da-3e4e-4890-b4ea-09a099b6bc40";

        private const string cBody = @"
  <Target Name=""Build"">
    <Copy SourceFiles=""a.cs"" DestinationFolder=""out"" />
    <Exec Command=""echo"" />
  </Target>";

        public HelpTests()
        {
            TestEnvironment.Ensure();
        }

        #region Helpers

        private static TaskElement Task(string name)
        {
            return TestEnvironment.Target("Build").Children.OfType<TaskElement>().Single(t => t.Name == name);
        }

        private static string HelpId(BaseElement element)
        {
            return element.GetType().GetCustomAttributes(typeof(HelpAttribute), false).Cast<HelpAttribute>().Single().ID;
        }

        /// <summary>
        /// Where Tools.MtpsService caches the page of an id.
        /// </summary>
        private static string CacheFile(string id)
        {
            return Path.GetFullPath(Path.Combine(Tools.MtpsService.GetCacheFolder(), id + ".htm"));
        }

        /// <summary>
        /// Removes a cached page, so that the next GetContent asks the service again.
        /// </summary>
        private static void DropCachedPage(string id)
        {
            string file = CacheFile(id);
            if (File.Exists(file))
            {
                File.Delete(file);
            }
        }

        private static string Document(string heading, string marker)
        {
            return "<div xmlns=\"http://www.w3.org/1999/xhtml\" class=\"topic\"><h1>" + heading + "</h1>" +
                "<p>Copies files on the file system to a new location. " + marker + "</p>" +
                "<table><tr><th>Parameter</th><th>Description</th></tr><tr><td><code>SourceFiles</code></td><td>The files to copy.</td></tr></table>" +
                "<script>alert('x');</script></div>";
        }

        /// <summary>
        /// Waits until the tab has shown the help of the project node that a window selects when it
        /// opens a project (the server has none), and returns the project's content id.
        /// </summary>
        private static string ProjectHelpShown(FormMain form)
        {
            Assert.True(PumpUntil(() => form.HelpPane.State != HelpTabState.Loading));
            Assert.Same(Project.ProjectElement, form.HelpPane.Element);
            return HelpId(Project.ProjectElement);
        }

        private static void AssertNoHelp(FormHelp pane, BaseElement element, string description)
        {
            Assert.Same(element, pane.Element);
            Assert.Equal(HelpTabState.NoHelp, pane.State);
            Assert.Equal("No help is available for " + description + ".", pane.MessageText);
            Assert.Contains("No help is available for " + description + ".", pane.DocumentText);
            Assert.Null(pane.PagePath);
            Assert.Null(pane.Url);
        }

        #endregion

        [Fact]
        public void GetContent_CachesThePageBuiltFromTheDocument_AndFailuresGiveTheEmptyResult()
        {
            DropCachedPage(cCopyId);
            using (new MtpsServerProcess(new Dictionary<string, string> { { cCopyId, Document("Copy Task", String.Empty) } }))
            {
                string path = new Tools.MtpsService().GetContent(cCopyId, FormMain.cHelpLocale, "VS.100");
                Assert.Equal(CacheFile(cCopyId), path);
                string page = File.ReadAllText(path);
                Assert.Contains("<title>Copy Task</title>", page);
                Assert.Contains("<td><code>SourceFiles</code></td>", page);
                Assert.DoesNotContain("xmlns", page);
                Assert.DoesNotContain("alert", page);
            }

            // The server stopped: the empty result (the cached page is still served from the cache).
            Assert.Equal(String.Empty, new Tools.MtpsService().GetContent(Guid.NewGuid().ToString(), FormMain.cHelpLocale, "VS.100"));
            Assert.Equal(CacheFile(cCopyId), new Tools.MtpsService().GetContent(cCopyId, FormMain.cHelpLocale, "VS.100"));
        }

        [Fact]
        public void SelectCopyTask_HelpTabNavigatesToTheCachedPage_OtherElementsSayNoHelp()
        {
            string marker = Guid.NewGuid().ToString("N");
            DropCachedPage(cCopyId);
            using (MtpsServerProcess server = new MtpsServerProcess(new Dictionary<string, string> { { cCopyId, Document("Copy Task", marker) } }))
            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.No))
            {
                FormMain form = ShowMain(TestEnvironment.NewProject(cBody));
                try
                {
                    FormHelp pane = form.HelpPane;
                    // The project node shows the tab; nothing of it is asserted here.
                    TaskElement copy = Task("Copy");
                    Assert.Equal(cCopyId, HelpId(copy));

                    Assert.True(form.SelectElement(copy));
                    Assert.False(pane.IsHidden);
                    Assert.True(PumpUntil(() => pane.State != HelpTabState.Loading));
                    Assert.Same(copy, pane.Element);
                    Assert.Equal(HelpTabState.Page, pane.State);
                    Assert.Equal(CacheFile(cCopyId), pane.PagePath);
                    Assert.Equal(new Uri(CacheFile(cCopyId)).AbsoluteUri, pane.Url);
                    Assert.Equal("Help for Copy (Task)", pane.StatusText);
                    string page = File.ReadAllText(pane.PagePath);
                    Assert.Contains(marker, page);
                    Assert.Contains("<h1>Copy Task</h1>", page);
                    Assert.Contains("GetContent " + cCopyId + " locale=en-us version=", server.Log);

                    // Exec has an id the server does not have.
                    TaskElement exec = Task("Exec");
                    string execId = HelpId(exec);
                    DropCachedPage(execId);
                    Assert.True(form.SelectElement(exec));
                    Assert.True(PumpUntil(() => pane.State != HelpTabState.Loading));
                    AssertNoHelp(pane, exec, "Exec (Task)");
                    Assert.Contains("No content with the identifier '" + execId + "'", server.Log);

                    // A target carries no [Help]: no request at all.
                    int requests = server.RequestedIds.Count;
                    TargetElement build = TestEnvironment.Target("Build");
                    Assert.True(form.SelectElement(build));
                    AssertNoHelp(pane, build, "Build (Target)");
                    Pump(300);
                    Assert.Equal(requests, server.RequestedIds.Count);

                    // Back on Copy: the cached page again; the Help command brings the tab forward.
                    Assert.True(form.SelectElement(copy));
                    Assert.True(PumpUntil(() => pane.State == HelpTabState.Page));
                    Assert.Equal(CacheFile(cCopyId), pane.PagePath);
                    ToolStripMenuItem command = form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "helpToolStripMenuItem")
                        .DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Name == "helpTabToolStripMenuItem");
                    Assert.Equal(Keys.F1, command.ShortcutKeys);
                    Assert.True(command.Enabled);
                    command.PerformClick();
                    Assert.Same(pane, pane.Pane.ActiveContent);

                    // A category-less node (no selection) hides the tab and clears it.
                    form.CloseCurrentProject();
                    Assert.True(pane.IsHidden);
                    Assert.Equal(HelpTabState.Empty, pane.State);
                    Assert.False(command.Enabled);
                }
                finally
                {
                    CloseMain(form);
                }
                Assert.Empty(answerer.Messages);
            }
        }

        [Fact]
        public void LocalHelpSource_TheTabSaysHelp2IsNotAvailable()
        {
            MtpsServerProcess server = new MtpsServerProcess(new Dictionary<string, string>());
            FormMain form = ShowMain(TestEnvironment.NewProject(cBody));
            // The window loads the settings anew.
            ApplicationConfiguration settings = BuildSidekickConfiguration.Instance.ApplicationConfiguration;
            try
            {
                string projectId = ProjectHelpShown(form);
                settings.MsdnHelpSource = MsdnHelpSource.Local;

                TaskElement copy = Task("Copy");
                Assert.True(form.SelectElement(copy));
                FormHelp pane = form.HelpPane;
                Assert.Same(copy, pane.Element);
                Assert.Equal(HelpTabState.SourceUnavailable, pane.State);
                Assert.Contains("local MSDN library (Help 2), which is not available on this machine", pane.MessageText);
                Assert.Contains("Copy (Task)", pane.MessageText);
                Assert.Contains("Help 2", pane.DocumentText);
                Pump(200);
                Assert.Equal(new[] { projectId }, server.RequestedIds);

                // Back to Internet: the next selection asks the service.
                settings.MsdnHelpSource = MsdnHelpSource.Internet;
                Assert.True(form.SelectElement(Task("Exec")));
                Assert.True(PumpUntil(() => pane.State != HelpTabState.Loading));
                AssertNoHelp(pane, Task("Exec"), "Exec (Task)");
                Assert.True(PumpUntil(() => server.RequestedIds.Count > 1));
                Assert.Equal(new[] { projectId, HelpId(Task("Exec")) }, server.RequestedIds);
            }
            finally
            {
                settings.MsdnHelpSource = MsdnHelpSource.Internet;
                CloseMain(form);
                server.Dispose();
            }
        }

        [Fact]
        public void ResultOfAnElementLeftBehind_IsDropped_AndARequestOvertakenIsNotSent()
        {
            DropCachedPage(cCopyId);
            MtpsServerProcess server = new MtpsServerProcess(new Dictionary<string, string>());
            // The Copy document is a named pipe: the server's answer waits until the test writes it.
            string copyDocument = Path.Combine(server.Folder, cCopyId + ".xml");
            Process.Start("mkfifo", "\"" + copyDocument + "\"").WaitForExit();
            Thread answer = new Thread(() => File.WriteAllText(copyDocument, Document("Copy Task", "left behind")));
            answer.IsBackground = true;
            FormMain form = ShowMain(TestEnvironment.NewProject(cBody));
            try
            {
                string projectId = ProjectHelpShown(form);
                FormHelp pane = form.HelpPane;
                TaskElement exec = Task("Exec");
                TargetElement build = TestEnvironment.Target("Build");
                Assert.True(form.SelectElement(Task("Copy")));
                // Without pumping: the window takes no answer before the next selections.
                Stopwatch watch = Stopwatch.StartNew();
                while (!server.RequestedIds.Contains(cCopyId) && watch.ElapsedMilliseconds < 30000)
                {
                    Thread.Sleep(10);
                }
                Assert.Equal(new[] { projectId, cCopyId }, server.RequestedIds);

                // Exec waits its turn behind Copy, and is overtaken by Build before it comes.
                Assert.True(form.SelectElement(exec));
                Assert.Same(exec, pane.Element);
                Assert.Equal(HelpTabState.Loading, pane.State);
                Assert.True(form.SelectElement(build));
                AssertNoHelp(pane, build, "Build (Target)");

                answer.Start();
                Assert.True(answer.Join(30000), "the server did not read the Copy document");
                Assert.True(PumpUntil(() => File.Exists(CacheFile(cCopyId))));
                Pump(300);
                AssertNoHelp(pane, build, "Build (Target)");
                Assert.Equal(new[] { projectId, cCopyId }, server.RequestedIds);
            }
            finally
            {
                CloseMain(form);
                server.Dispose();
            }
        }

        [Fact]
        public void TaskNoClassClaims_ShowsTheHelpUrlOfItsTaskClass()
        {
            string assembly = typeof(HelpedTask).Assembly.Location;
            string body = "<UsingTask TaskName=\"" + typeof(HelpedTask).FullName + "\" AssemblyFile=\"" + assembly + "\" />\r\n" +
                "<Target Name=\"Build\">\r\n<HelpedTask Text=\"x\" />\r\n<Unknown />\r\n</Target>";
            FormMain form = ShowMain(TestEnvironment.NewProject(body));
            try
            {
                FormHelp pane = form.HelpPane;

                TaskElement helped = Task("HelpedTask");
                Assert.IsType<ParametrizedTaskElement>(helped);
                Assert.True(form.SelectElement(helped));
                Assert.Equal(HelpTabState.Page, pane.State);
                Assert.Equal(HelpedTaskUrl, pane.Url);
                Assert.Null(pane.PagePath);
                Assert.Equal("Help for HelpedTask (Task): " + HelpedTaskUrl, pane.StatusText);

                // A task found nowhere has no help (and nothing is fetched: the tab is not Loading).
                TaskElement unknown = Task("Unknown");
                Assert.IsType<ParametrizedTaskElement>(unknown);
                Assert.True(form.SelectElement(unknown));
                AssertNoHelp(pane, unknown, "Unknown (Task)");
            }
            finally
            {
                CloseMain(form);
            }
        }
    }
}
