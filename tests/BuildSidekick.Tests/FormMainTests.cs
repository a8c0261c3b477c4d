/*
 * Drives the main window end to end on projects written to temporary folders. ShowMain opens a
 * form, optionally on a file; the tests act through its tree, Properties grid, menus and panes;
 * CloseMain closes the form and returns the questions asked while closing. ModalAnswerer answers
 * modal message boxes and records their texts. The tests share the static Project, Program.AppMode
 * and BuildSidekickConfiguration.Instance, so the tests that change the mode, the layout or the
 * external editors restore them in a finally block.
 */
using System;
using System.Collections.Generic;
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
    /// The main window, created directly (behind the licence check, which Program.Main runs).
    /// </summary>
    [Collection(ProjectDomCollection.Name)]
    public class FormMainTests
    {
        /// <summary>
        /// The tests rely on this order and these counts: a property group whose first property is
        /// Configuration, two Compile items (the second with an Exclude), and Build depending on
        /// Prepare.
        /// </summary>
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

        [Fact]
        public void StartWithProject_TreeShowsIt_InBothModes()
        {
            string folder = NewFolder();
            WriteProject(folder, "common.targets", "<Target Name=\"Shared\" />");
            // The Import is appended after the two targets, so the tree gets a fifth top-level
            // node in last place.
            FormMain form = ShowMain(WriteProject(folder, "p.proj", cBody + "\r\n  <Import Project=\"common.targets\" />"));
            try
            {
                ProjectTreeView tree = form.ProjectTree;
                TreeListNode root = Assert.Single(tree.Nodes);
                Assert.Same(Project.ProjectElement, root.Element);
                Assert.Contains("p.proj", root.Text);
                Assert.Contains("p.proj", form.Text);
                // In the default mode the children follow document order.
                Assert.Equal(new[] { ElementType.PropertyGroup, ElementType.ItemGroup, ElementType.Target, ElementType.Target, ElementType.Import },
                    root.Nodes.Select(n => n.Element.ElementType).ToArray());
                Assert.Equal(ImageListProvider.cPropertyGroupImageKey, root.Nodes[0].ImageKey);
                Assert.Equal("Configuration", root.Nodes[0].Nodes[0].Text);

                form.SetTreeViewMode(ProjectTreeViewMode.Categorized);
                root = tree.Nodes[0];
                List<CategoryTreeNode> categories = root.Nodes.OfType<CategoryTreeNode>().ToList();
                // Categorized mode adds one CategoryTreeNode per CategoryType value, so the count
                // matches the enum length even where a category is empty.
                Assert.Equal(Enum.GetValues(typeof(CategoryType)).Length, categories.Count);
                CategoryTreeNode targets = categories.Single(c => c.Category == CategoryType.TargetsTreeNode);
                // Only the project's own targets are listed here, in document order; the imported
                // Shared target is not among them.
                Assert.Equal(new[] { "Build", "Prepare" }, targets.Nodes.Select(n => n.Element.Name).ToArray());
                Assert.Single(categories.Single(c => c.Category == CategoryType.PropertyGroupsTreeNode).Nodes);
                // Every node has its icon, down to the imported project's targets (the three keys
                // that ImageListProvider declared without filling are among them).
                List<TreeListNode> nodes = new List<TreeListNode>();
                // A lambda cannot name itself in its own initializer, so the variable is declared
                // first and then assigned the recursive walk.
                Action<TreeListNode> collect = null;
                collect = n => { nodes.Add(n); n.Nodes.ToList().ForEach(collect); };
                collect(root);
                Assert.Contains(nodes, n => n.ImageKey == ImageListProvider.cTargetsImportedImageKey);
                // The failure message names the node's text and its missing key.
                Assert.All(nodes, n => Assert.True(tree.ImageList.Images.ContainsKey(n.ImageKey), n.Text + ": " + n.ImageKey));

                form.SetTreeViewMode(ProjectTreeViewMode.Ordered);
                Assert.Empty(tree.Nodes[0].Nodes.OfType<CategoryTreeNode>());
                // Switching back removes every category node and restores the five top-level
                // nodes.
                Assert.Equal(5, tree.Nodes[0].Nodes.Count);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void BlockedStart_ShowsTheMessage_AndCloses()
        {
            // The mode is set before the form is created; the answerer replies No to the
            // evaluation-period message.
            Program.AppMode = AppMode.Blocked;
            FormMain form = null;
            try
            {
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.No))
                {
                    form = new FormMain();
                    // The project is handed over before Show, so it would be opened at startup;
                    // the blocked check stops that, as the later Project.Loaded check confirms.
                    form.ProjectForOpening = NewProject(cBody);
                    form.Show();
                    // A disposed form and a hidden form both count as closed.
                    Assert.True(PumpUntil(() => form.IsDisposed || !form.Visible));
                    Assert.Single(answerer.Messages);
                    Assert.Contains("evaluation period", answerer.Messages[0]);
                }
                // The project was not opened.
                Assert.False(Project.Loaded);
            }
            finally
            {
                // Trial is the mode under which the other window tests run.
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
            // Main is static and non-public, so reflection reaches it; it is invoked with a
            // two-element argument array.
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            try
            {
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK))
                {
                    main.Invoke(null, new object[] { new[] { "a.proj", "b.proj" } });
                    // The wrong-parameter error from the core resources must be the only message
                    // shown.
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
            FormMain form = ShowMain(NewProject(cBody));
            try
            {
                PropertyElement outDir = Project.ProjectElement.Children.OfType<PropertyGroupElement>().First()
                    .Children.OfType<PropertyElement>().Single(p => p.Name == "OutDir");
                // After the selection, the tree, the Properties pane and its grid must all point
                // at the same element.
                Assert.True(form.SelectElement(outDir));
                Assert.Same(outDir, form.ProjectTree.SelectedElement);
                Assert.Same(outDir, form.PropertiesPane.Element);
                PropertyGrid grid = Find<PropertyGrid>(form.PropertiesPane);
                Assert.Same(outDir, grid.SelectedObject);

                ToolStrip toolStrip = Find<ToolStrip>(grid);
                // The buttons are found by their tooltip texts from the core resources; Single
                // fails if a text is missing or repeated.
                ToolStripItem emptyButton = toolStrip.Items.Cast<ToolStripItem>().Single(i => i.ToolTipText == CoreResources.ButtonCheckEmptyValueText);
                ToolStripItem fileButton = toolStrip.Items.Cast<ToolStripItem>().Single(i => i.ToolTipText == CoreResources.ButtonCheckFileExistsText);
                emptyButton.PerformClick();
                // Each button replaces the condition rather than appending to it, so after the
                // second click only the file-exists condition remains.
                Assert.Equal(String.Format(CoreResources.ConditionPropertyValueEmpty, "OutDir"), outDir.Condition);
                fileButton.PerformClick();
                Assert.Equal(String.Format(CoreResources.ConditionFileExists, "OutDir"), outDir.Condition);
                // Pumping lets the title update; the trailing asterisk marks the project as
                // unsaved.
                Pump();
                Assert.Contains("p.proj*", form.Text);

                // Jump-To stays on the toolbar; the property-pages button (just before it) is hidden.
                ToolStripSplitButton jumpTo = toolStrip.Items.OfType<ToolStripSplitButton>().Single();
                Assert.True(jumpTo.Available);
                // The item directly before Jump-To is the property-pages button, which must not be
                // available.
                Assert.False(toolStrip.Items[toolStrip.Items.IndexOf(jumpTo) - 1].Available);

                TargetElement build = Target("Build");
                Assert.True(form.SelectElement(build));
                // Build depends on Prepare, so Jump-To is enabled and offers Prepare in its
                // drop-down.
                Assert.True(jumpTo.Enabled);
                ToolStripItem prepare = jumpTo.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Prepare");
                prepare.PerformClick();
                Assert.Same(Target("Prepare"), form.ProjectTree.SelectedElement);
                Assert.Same(Target("Prepare"), form.PropertiesPane.Element);

                // Closing asks about the unsaved condition.
                List<string> questions = CloseMain(form);
                // The form is already closed; clearing it keeps the finally block from closing it
                // a second time.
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
        public void ItemList_ShowsTheItemsOfAGroup()
        {
            FormMain form = ShowMain(NewProject(cBody));
            try
            {
                ItemGroupElement group = Project.ProjectElement.Children.OfType<ItemGroupElement>().Single();
                Assert.True(form.SelectElement(group));
                Assert.False(form.ItemListPane.IsHidden);
                // The pane holds the group's own children, in order.
                Assert.Equal(group.Children, form.ItemListPane.Elements);

                DataGridView grid = form.ItemListPane.Grid;
                // There is one row per Compile item, and the columns are fixed; row 1 is b.cs,
                // whose Exclude c.cs fills the third cell.
                Assert.Equal(2, grid.Rows.Count);
                List<string> headers = grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToList();
                Assert.Equal(new[] { "Name", "Include", "Exclude", "Condition" }, headers);
                Assert.Equal("Compile", grid.Rows[1].Cells[0].Value);
                Assert.Equal("b.cs", grid.Rows[1].Cells[1].Value);
                Assert.Equal("c.cs", grid.Rows[1].Cells[2].Value);

                // A target has no item list.
                Assert.True(form.SelectElement(Target("Build")));
                // The item list pane hides itself when a target is selected.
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
            // A null path starts the window with no project open.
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
                // Saving under a new path puts that path at the front of the recent-projects list.
                Assert.Equal(path, BuildSidekickConfiguration.Instance.ApplicationConfiguration.RecentProjects[0]);

                Assert.True(form.CloseCurrentProject());
                Assert.Empty(form.ProjectTree.Nodes);

                // The first recent entry carries its path in Tag, and clicking it reopens that
                // project.
                ToolStripItem recent = form.RecentProjectsMenu.DropDownItems[0];
                Assert.Equal(path, recent.Tag);
                recent.PerformClick();
                Assert.True(Project.Loaded);
                Assert.Equal(path, Project.ProjectElement.MSBuildProjectFullPath);
                Assert.Same(Project.ProjectElement, form.ProjectTree.Nodes[0].Element);

                // Save As takes the build settings along to the new file.
                string copy = Path.Combine(Path.GetDirectoryName(path), "copy2.proj");
                Assert.True(form.SaveProjectAs(copy));
                // The build settings live in a file named after the project plus the user name,
                // such as new.proj.<user>; after Save As, the copy's file must hold the same text.
                Assert.Equal(File.ReadAllText(path + "." + Environment.UserName), File.ReadAllText(copy + "." + Environment.UserName));
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void Layout_IsSavedOnClose_AndRestoredAtTheNextStart()
        {
            // Kept so that the finally block can put the layout back.
            System.Xml.XmlDocument original = BuildSidekickConfiguration.Instance.ApplicationConfiguration.FormsLayout;
            FormMain form = ShowMain(null);
            try
            {
                Assert.Equal(WeifenLuo.WinFormsUI.Docking.DockState.DockLeft, form.ProjectTreePane.DockState);
                // Closing the window saves the changed dock layout into FormsLayout.
                form.ProjectOutputPane.DockState = WeifenLuo.WinFormsUI.Docking.DockState.DockTop;
                CloseMain(form);
                Assert.NotNull(BuildSidekickConfiguration.Instance.ApplicationConfiguration.FormsLayout.DocumentElement);

                form = ShowMain(null);
                // The next window restores the moved pane and leaves the other panes where they
                // were.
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
                // Saving writes the restored layout, so windows opened later do not load the moved
                // pane.
                BuildSidekickConfiguration.Instance.Save();
            }
        }

        [Fact]
        public void ExternalEditor_FromTheSettings_IsStartedWithTheFile()
        {
            string path = NewProject(cBody);
            string folder = TestEnvironment.NewFolder();
            string marker = Path.Combine(folder, "marker.txt");
            string script = Path.Combine(folder, "editor.sh");
            // The script writes its first argument into the marker file.
            File.WriteAllText(script, "echo \"$1\" > '" + marker + "'\n");

            FormMain form = ShowMain(path);
            try
            {
                BuildSidekickConfiguration.Instance.ApplicationConfiguration.ExternalEditors.Add(
                    new ExternalEditor("Marker", "/bin/sh", "'" + script + "' #directory#/#filename#"));
                // The menu is rebuilt after the editor list changes; each entry reads "Open in "
                // followed by the editor name.
                form.UpdateExternalEditorsMenu();
                ToolStripItem item = form.ToolsMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Open in Marker");
                Assert.True(item.Enabled);
                item.PerformClick();

                // The editor runs as a separate process, so the test waits until the marker has
                // content; Trim drops the newline that echo adds.
                Assert.True(PumpUntil(() => File.Exists(marker) && File.ReadAllText(marker).Length > 0));
                Assert.Equal(path, File.ReadAllText(marker).Trim());

                // With no project open there is no file to open.
                Assert.True(form.SelectElement(Target("Build")));
                Assert.True(form.CloseCurrentProject());
                // With the project closed, rebuilding the menu leaves the entry disabled.
                form.UpdateExternalEditorsMenu();
                Assert.False(form.ToolsMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Open in Marker").Enabled);
            }
            finally
            {
                // Emptying the list keeps the extra menu entry out of other tests.
                BuildSidekickConfiguration.Instance.ApplicationConfiguration.ExternalEditors.Clear();
                CloseMain(form);
            }
        }

        [Fact]
        public void BrokenImport_IsListedInProjectOutput_AndDoubleClickSelectsTheImport()
        {
            string folder = TestEnvironment.NewFolder();
            // The unclosed Target element makes this file malformed XML, so loading the import
            // fails.
            File.WriteAllText(Path.Combine(folder, "broken.targets"), "<Project><Target Name=\"X\">");
            string path = WriteProject(folder, "p.proj", cBody + "\r\n  <Import Project=\"broken.targets\" />");
            FormMain form = ShowMain(path);
            try
            {
                ImportElement import = Project.ProjectElement.Children.OfType<ImportElement>().Single();
                // The failure is logged as a warning attached to the Import element, and the
                // project itself still opens.
                LogMessage warning = form.ProjectOutputPane.Messages.Single(m => m.Element == import);
                Assert.Equal(LogViewSeverity.Warning, warning.Severity);
                Assert.Equal(CoreResources.ExceptionImportedProjectLoadFailed, warning.Message);

                ListView list = form.ProjectOutputPane.MessageList;
                // Each row carries its LogMessage in Tag.
                ListViewItem row = list.Items.Cast<ListViewItem>().Single(i => i.Tag == warning);
                Assert.Equal("Warning", row.Text);
                // The fourth column shows the file the message belongs to, here the importing
                // project.
                Assert.Equal(path, row.SubItems[3].Text);
                row.Selected = true;
                // A double click on the selected row moves the tree and Properties pane to the
                // message's element.
                Raise(list, "OnDoubleClick", EventArgs.Empty);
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
