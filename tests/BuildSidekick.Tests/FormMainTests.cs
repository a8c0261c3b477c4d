using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.Controls;
using BuildSidekick.Forms;
using BuildSidekick.ProjectDOM;
using Xunit;
using CoreResources = BuildSidekick.Core.Properties.Resources;

namespace BuildSidekick.Tests
{
    /// <summary>
    /// Answers the message boxes that open while it is alive: a WinForms timer on the test thread
    /// ticks inside the modal loop of the box, records its text and closes it with the answer the
    /// test gives. Mono shows MessageBox.Show as a form of its own (MessageBox+MessageBoxForm,
    /// text in the field msgbox_text). Any other modal dialog (a file dialog) is cancelled, or
    /// given to answerForm when the test passes one: it returns the dialog's result (after
    /// clicking a button of the dialog itself, if it likes), or None to leave the dialog open (a
    /// progress box) and be asked again at the next tick.
    /// </summary>
    internal sealed class ModalAnswerer : IDisposable
    {
        private readonly Timer _timer;
        private readonly Func<string, DialogResult> _answer;
        private readonly Func<Form, DialogResult> _answerForm;
        private readonly HashSet<Form> _answeredForms = new HashSet<Form>();

        public readonly List<string> Messages = new List<string>();

        public ModalAnswerer(Func<string, DialogResult> answer)
        {
            _answer = answer;
            _timer = new Timer();
            _timer.Interval = 100;
            _timer.Tick += Timer_Tick;
            _timer.Start();
        }

        public ModalAnswerer(DialogResult answer)
            : this(text => answer)
        {
        }

        public ModalAnswerer(Func<string, DialogResult> answer, Func<Form, DialogResult> answerForm)
            : this(answer)
        {
            _answerForm = answerForm;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible)
                {
                    continue;
                }
                if (form.GetType().Name == "MessageBoxForm")
                {
                    FieldInfo textField = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    string text = textField == null ? form.Text : (string)textField.GetValue(form);
                    Messages.Add(text);
                    form.DialogResult = _answer(text);
                }
                else if (_answerForm == null)
                {
                    form.DialogResult = DialogResult.Cancel;
                }
                else if (!_answeredForms.Contains(form))
                {
                    DialogResult result = _answerForm(form);
                    if (result != DialogResult.None)
                    {
                        _answeredForms.Add(form);
                        form.DialogResult = result;
                    }
                }
            }
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }

    /// <summary>
    /// The main window, created directly (behind the licence check, which Program.Main runs).
    /// </summary>
    [Collection(ProjectDomCollection.Name)]
    public class FormMainTests
    {
        private const string cBody = @"
  <PropertyGroup>
    <Configuration Condition=""'$(Configuration)' == ''"">Debug</Configuration>
    <OutDir>bin\</OutDir>
  </PropertyGroup>
  <ItemGroup>
    <Compile Include=""a.cs"" />
    <Compile Include=""b.cs"" Exclude=""c.cs"" />
  </ItemGroup>
  <Target Name=""Build"" DependsOnTargets=""Prepare"">
    <Message Text=""$(OutDir)"" />
  </Target>
  <Target Name=""Prepare"" />";

        public FormMainTests()
        {
            TestEnvironment.Ensure();
        }

        #region Helpers

        private static void Pump(int milliseconds = 200)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (watch.ElapsedMilliseconds < milliseconds);
        }

        private static bool PumpUntil(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        private static string WriteProject(string body = cBody)
        {
            return TestEnvironment.WriteProject(TestEnvironment.NewFolder(), "p.proj", body);
        }

        private static FormMain ShowMain(string project)
        {
            FormMain form = new FormMain();
            form.ProjectForOpening = project;
            Assert.NotEqual(IntPtr.Zero, form.Handle);
            form.Show();
            Pump();
            return form;
        }

        /// <summary>
        /// Closes the window, saying No to any question about unsaved changes.
        /// </summary>
        private static List<string> CloseMain(FormMain form)
        {
            List<string> questions;
            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.No))
            {
                form.Close();
                Pump(100);
                questions = answerer.Messages;
            }
            form.Dispose();
            if (Project.Loaded)
            {
                Project.CloseProject();
            }
            return questions;
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        private static T Find<T>(Control parent) where T : Control
        {
            return AllControls(parent).OfType<T>().First();
        }

        private static TargetElement Target(string name)
        {
            return Project.ProjectElement.Children.OfType<TargetElement>().Single(t => t.Name == name);
        }

        #endregion

        [Fact]
        public void StartWithProject_TreeShowsIt_InBothModes()
        {
            string path = WriteProject();
            FormMain form = ShowMain(path);
            try
            {
                ProjectTreeView tree = form.ProjectTree;
                Assert.Single(tree.Nodes);
                TreeListNode root = tree.Nodes[0];
                Assert.Same(Project.ProjectElement, root.Element);
                Assert.Contains("p.proj", root.Text);
                Assert.Contains("p.proj", form.Text);
                Assert.Equal(new[] { ElementType.PropertyGroup, ElementType.ItemGroup, ElementType.Target, ElementType.Target },
                    root.Nodes.Select(n => n.Element.ElementType).ToArray());
                Assert.Equal(ImageListProvider.cPropertyGroupImageKey, root.Nodes[0].ImageKey);
                Assert.Equal("Configuration", root.Nodes[0].Nodes[0].Text);

                form.SetTreeViewMode(ProjectTreeViewMode.Categorized);
                root = tree.Nodes[0];
                List<CategoryTreeNode> categories = root.Nodes.OfType<CategoryTreeNode>().ToList();
                Assert.Equal(Enum.GetValues(typeof(CategoryType)).Length, categories.Count);
                CategoryTreeNode targets = categories.Single(c => c.Category == CategoryType.TargetsTreeNode);
                Assert.Equal(new[] { "Build", "Prepare" }, targets.Nodes.Select(n => n.Element.Name).ToArray());
                Assert.Equal(ImageListProvider.cTargetsImageKey, targets.ImageKey);
                CategoryTreeNode groups = categories.Single(c => c.Category == CategoryType.PropertyGroupsTreeNode);
                Assert.Equal(ImageListProvider.cPropertyGroupsImageKey, groups.ImageKey);
                Assert.Single(groups.Nodes);

                form.SetTreeViewMode(ProjectTreeViewMode.Ordered);
                Assert.Empty(tree.Nodes[0].Nodes.OfType<CategoryTreeNode>());
                Assert.Equal(4, tree.Nodes[0].Nodes.Count);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void ImageListProvider_HasTheCategoryImages()
        {
            ImageList images = ImageListProvider.ImageList;
            Assert.True(images.Images.ContainsKey(ImageListProvider.cPropertyGroupsImageKey));
            Assert.True(images.Images.ContainsKey(ImageListProvider.cItemGroupsImageKey));
            Assert.True(images.Images.ContainsKey(ImageListProvider.cTargetsImportedImageKey));
        }

        [Fact]
        public void DesignerResources_HoldTheImageLists()
        {
            ResourceManager resources = new ResourceManager("BuildSidekick.Forms.FormApplicationOptions", typeof(FormMain).Assembly);
            ImageList imageList = new ImageList();
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            Assert.Equal(6, imageList.Images.Count);

            resources = new ResourceManager("BuildSidekick.Forms.FormProperties", typeof(FormMain).Assembly);
            imageList = new ImageList();
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            Assert.Equal(2, imageList.Images.Count);
        }

        [Fact]
        public void BlockedStart_ShowsTheMessage_AndCloses()
        {
            Program.AppMode = AppMode.Blocked;
            FormMain form = null;
            try
            {
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.No))
                {
                    form = new FormMain();
                    form.ProjectForOpening = WriteProject();
                    form.Show();
                    Assert.True(PumpUntil(() => form.IsDisposed || !form.Visible));
                    Assert.Single(answerer.Messages);
                    Assert.Contains("evaluation period", answerer.Messages[0]);
                }
                // The project was not opened.
                Assert.False(Project.Loaded);
            }
            finally
            {
                Program.AppMode = AppMode.Trial;
                if (form != null)
                {
                    form.Dispose();
                }
            }
        }

        [Fact]
        public void TwoCommandLineArguments_GiveTheCommandLineError()
        {
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            try
            {
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK))
                {
                    main.Invoke(null, new object[] { new[] { "a.proj", "b.proj" } });
                    Assert.Equal(new[] { CoreResources.ErrorWrongCommandLineParameter }, answerer.Messages);
                }
            }
            finally
            {
                // Main started the licence check; wait for it, then put back the mode a window made
                // without Program.Main sees.
                AppMode decided = Program.AppMode;
                Program.AppMode = AppMode.Trial;
            }
        }

        [Fact]
        public void SelectProperty_ShowsItInTheGrid_SetsConditions_AndJumpsToTarget()
        {
            FormMain form = ShowMain(WriteProject());
            try
            {
                PropertyElement outDir = Project.ProjectElement.Children.OfType<PropertyGroupElement>().First()
                    .Children.OfType<PropertyElement>().Single(p => p.Name == "OutDir");
                Assert.True(form.SelectElement(outDir));
                Assert.Same(outDir, form.ProjectTree.SelectedElement);
                Assert.Same(outDir, form.PropertiesPane.Element);
                PropertyGrid grid = Find<PropertyGrid>(form.PropertiesPane);
                Assert.Same(outDir, grid.SelectedObject);

                ToolStrip toolStrip = Find<ToolStrip>(grid);
                ToolStripItem emptyButton = toolStrip.Items.Cast<ToolStripItem>().Single(i => i.ToolTipText == CoreResources.ButtonCheckEmptyValueText);
                ToolStripItem fileButton = toolStrip.Items.Cast<ToolStripItem>().Single(i => i.ToolTipText == CoreResources.ButtonCheckFileExistsText);
                emptyButton.PerformClick();
                Assert.Equal(String.Format(CoreResources.ConditionPropertyValueEmpty, "OutDir"), outDir.Condition);
                fileButton.PerformClick();
                Assert.Equal(String.Format(CoreResources.ConditionFileExists, "OutDir"), outDir.Condition);
                Pump();
                Assert.Contains("p.proj*", form.Text);

                // Jump-To stays on the toolbar; the property-pages button (just before it) is hidden.
                ToolStripSplitButton jumpTo = toolStrip.Items.OfType<ToolStripSplitButton>().Single();
                Assert.True(jumpTo.Available);
                Assert.False(toolStrip.Items[toolStrip.Items.IndexOf(jumpTo) - 1].Available);

                TargetElement build = Target("Build");
                Assert.True(form.SelectElement(build));
                Assert.True(jumpTo.Enabled);
                ToolStripItem prepare = jumpTo.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Prepare");
                prepare.PerformClick();
                Assert.Same(Target("Prepare"), form.ProjectTree.SelectedElement);
                Assert.Same(Target("Prepare"), form.PropertiesPane.Element);

                // Closing asks about the unsaved condition.
                List<string> questions = CloseMain(form);
                form = null;
                Assert.Single(questions);
                Assert.Contains("unsaved changes", questions[0]);
            }
            finally
            {
                if (form != null)
                {
                    CloseMain(form);
                }
            }
        }

        [Fact]
        public void RawXmlTab_ShowsTheSelectedElement()
        {
            FormMain form = ShowMain(WriteProject());
            try
            {
                TargetElement build = Target("Build");
                Assert.True(form.SelectElement(build));
                Assert.Same(build, form.RawXmlPane.Element);
                Assert.False(form.RawXmlPane.IsHidden);
                ActiproSoftware.SyntaxEditor.SyntaxEditor editor = Find<ActiproSoftware.SyntaxEditor.SyntaxEditor>(form.RawXmlPane);
                Assert.Equal(build.GetXml(), editor.Text);
                Assert.Contains("<Message Text=\"$(OutDir)\" />", editor.Text);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void ItemList_ShowsTheItemsOfAGroup()
        {
            FormMain form = ShowMain(WriteProject());
            try
            {
                ItemGroupElement group = Project.ProjectElement.Children.OfType<ItemGroupElement>().Single();
                Assert.True(form.SelectElement(group));
                Assert.False(form.ItemListPane.IsHidden);
                Assert.Equal(group.Children, form.ItemListPane.Elements);

                DataGridView grid = form.ItemListPane.Grid;
                Assert.Equal(2, grid.Rows.Count);
                List<string> headers = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToList();
                Assert.Equal(new[] { "Name", "Include", "Exclude", "Condition" }, headers);
                Assert.Equal("Compile", grid.Rows[1].Cells[0].Value);
                Assert.Equal("b.cs", grid.Rows[1].Cells[1].Value);
                Assert.Equal("c.cs", grid.Rows[1].Cells[2].Value);

                // A target has no item list.
                Assert.True(form.SelectElement(Target("Build")));
                Assert.True(form.ItemListPane.IsHidden);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void New_SaveAs_AndReopenFromRecent()
        {
            FormMain form = ShowMain(null);
            try
            {
                Assert.True(form.NewProject());
                Assert.Single(form.ProjectTree.Nodes);
                Assert.Contains("Untitled", form.Text);

                string path = Path.Combine(TestEnvironment.NewFolder(), "new.proj");
                Assert.True(form.SaveProjectAs(path));
                Assert.True(File.Exists(path));
                Assert.Contains("<Project", File.ReadAllText(path));
                Assert.Contains("new.proj", form.Text);
                Assert.Equal(path, BuildSidekickConfiguration.Instance.ApplicationConfiguration.RecentProjects[0]);

                Assert.True(form.CloseCurrentProject());
                Assert.Empty(form.ProjectTree.Nodes);

                ToolStripItem recent = form.RecentProjectsMenu.DropDownItems[0];
                Assert.Equal(path, recent.Tag);
                recent.PerformClick();
                Assert.True(Project.Loaded);
                Assert.Equal(path, Project.ProjectElement.MSBuildProjectFullPath);
                Assert.Same(Project.ProjectElement, form.ProjectTree.Nodes[0].Element);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void RawXmlSave_OfATask_PointsItsNodeAtTheNewTask()
        {
            FormMain form = ShowMain(WriteProject());
            try
            {
                TargetElement build = Target("Build");
                TaskElement message = build.Children.OfType<TaskElement>().Single();
                Assert.True(form.SelectElement(message));
                TreeListNode node = form.ProjectTree.SelectedListNode;

                ActiproSoftware.SyntaxEditor.SyntaxEditor editor = Find<ActiproSoftware.SyntaxEditor.SyntaxEditor>(form.RawXmlPane);
                editor.Text = "<Message Text=\"changed\" />";
                Assert.True(form.RawXmlPane.XmlChanged);
                ToolStripButton save = (ToolStripButton)typeof(FormRawXml)
                    .GetField("buttonSaveXml", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form.RawXmlPane);
                save.PerformClick();
                Pump();

                TaskElement replaced = build.Children.OfType<TaskElement>().Single();
                Assert.NotSame(message, replaced);
                Assert.Same(replaced, node.Element);
                Assert.Same(node, form.ProjectTree.SelectedListNode);
                Assert.Same(replaced, form.PropertiesPane.Element);
                Assert.Same(replaced, form.RawXmlPane.Element);
                Assert.Contains("p.proj*", form.Text);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void Layout_IsSavedOnClose_AndRestoredAtTheNextStart()
        {
            System.Xml.XmlDocument original = BuildSidekickConfiguration.Instance.ApplicationConfiguration.FormsLayout;
            FormMain form = ShowMain(null);
            try
            {
                Assert.Equal(WeifenLuo.WinFormsUI.Docking.DockState.DockLeft, form.ProjectTreePane.DockState);
                form.ProjectOutputPane.DockState = WeifenLuo.WinFormsUI.Docking.DockState.DockTop;
                CloseMain(form);
                Assert.NotNull(BuildSidekickConfiguration.Instance.ApplicationConfiguration.FormsLayout.DocumentElement);

                form = ShowMain(null);
                Assert.Equal(WeifenLuo.WinFormsUI.Docking.DockState.DockTop, form.ProjectOutputPane.DockState);
                Assert.Equal(WeifenLuo.WinFormsUI.Docking.DockState.DockLeft, form.ProjectTreePane.DockState);
                Assert.Equal(WeifenLuo.WinFormsUI.Docking.DockState.Document, form.PropertiesPane.DockState);
                CloseMain(form);
            }
            finally
            {
                if (!form.IsDisposed)
                {
                    CloseMain(form);
                }
                // The other tests start from the layout they had.
                BuildSidekickConfiguration.Instance.ApplicationConfiguration.FormsLayout = original;
                BuildSidekickConfiguration.Instance.Save();
            }
        }

        [Fact]
        public void ExternalEditor_FromTheSettings_IsStartedWithTheFile()
        {
            string path = WriteProject();
            string folder = TestEnvironment.NewFolder();
            string marker = Path.Combine(folder, "marker.txt");
            string script = Path.Combine(folder, "editor.sh");
            File.WriteAllText(script, "echo \"$1\" > '" + marker + "'\n");

            FormMain form = ShowMain(path);
            try
            {
                BuildSidekickConfiguration.Instance.ApplicationConfiguration.ExternalEditors.Add(
                    new ExternalEditor("Marker", "/bin/sh", "'" + script + "' #directory#/#filename#"));
                form.UpdateExternalEditorsMenu();
                ToolStripItem item = form.ToolsMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Open in Marker");
                Assert.True(item.Enabled);
                item.PerformClick();

                Assert.True(PumpUntil(() => File.Exists(marker) && File.ReadAllText(marker).Length > 0));
                Assert.Equal(path, File.ReadAllText(marker).Trim());
            }
            finally
            {
                BuildSidekickConfiguration.Instance.ApplicationConfiguration.ExternalEditors.Clear();
                CloseMain(form);
            }
        }

        [Fact]
        public void BrokenImport_IsListedInProjectOutput_AndDoubleClickSelectsTheImport()
        {
            string folder = TestEnvironment.NewFolder();
            File.WriteAllText(Path.Combine(folder, "broken.targets"), "<Project><Target Name=\"X\">");
            string path = TestEnvironment.WriteProject(folder, "p.proj", cBody + "\r\n  <Import Project=\"broken.targets\" />");
            FormMain form = ShowMain(path);
            try
            {
                ImportElement import = Project.ProjectElement.Children.OfType<ImportElement>().Single();
                LogMessage warning = form.ProjectOutputPane.Messages.Single(m => m.Element == import);
                Assert.Equal(LogViewSeverity.Warning, warning.Severity);
                Assert.Equal(CoreResources.ExceptionImportedProjectLoadFailed, warning.Message);

                ListView list = form.ProjectOutputPane.MessageList;
                ListViewItem row = list.Items.Cast<ListViewItem>().Single(i => i.Tag == warning);
                Assert.Equal("Warning", row.Text);
                Assert.Equal(path, row.SubItems[3].Text);
                row.Selected = true;
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(list, new object[] { EventArgs.Empty });
                Assert.Same(import, form.ProjectTree.SelectedElement);
                Assert.Same(import, form.PropertiesPane.Element);
            }
            finally
            {
                CloseMain(form);
            }
        }
    }
}
