/*
 * Tests that drive the main window's editing commands on a small project written to a new folder
 * for each test. The project has a property group, an item group, a Build target whose Message and
 * Copy tasks use $(Greeting), $(OutDir) and @(Compile), an import of common.targets and a
 * ProjectExtensions element. Each test opens the window through ShowMain and acts through menus,
 * key events, grids or FormMain's public methods. It then checks the DOM under
 * Project.ProjectElement, the project XML, the tree nodes, the panes and the "*" in the title.
 * ModalAnswerer scopes answer the dialogs, record their texts and drive FormDependenciesCheck and
 * FormPickList. Settings a test changes are restored, and the window is closed, in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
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
    /// The editing commands of the main window (FormMain.Editing.cs), each through the window's
    /// menus, the Item list grid or the Properties grid on a loaded project.
    /// </summary>
    [Collection(ProjectDomCollection.Name)]
    public class EditingTests
    {
        /// <summary>
        /// Project body that every test starts from, and each part has a test that depends on it.
        /// Copy's DestinationFolder uses OutDir, so deleting OutDir lists one dependency. Message's
        /// Text uses Greeting, so renaming Greeting rewrites that Text. The single Compile item
        /// feeds Copy's SourceFiles. The import brings in an imported Prepare target. The existing
        /// ProjectExtensions makes adding a second one fail.
        /// </summary>
        private const string cBody = @"
  <PropertyGroup>
    <OutDir>bin\</OutDir>
    <Greeting>Hello</Greeting>
  </PropertyGroup>
  <ItemGroup>
    <Compile Include=""a.cs"" />
  </ItemGroup>
  <Target Name=""Build"">
    <Message Text=""$(Greeting) world"" />
    <Copy SourceFiles=""@(Compile)"" DestinationFolder=""$(OutDir)"" />
  </Target>
  <Import Project=""common.targets"" />
  <ProjectExtensions />";

        /// <summary>
        /// Content of the file imported by cBody; its Prepare target is the imported element that
        /// the refusal and drag tests try to edit, delete or drop.
        /// </summary>
        private const string cCommonBody = @"
  <Target Name=""Prepare"" />";

        /// <summary>
        /// Written next to p.proj but not imported by it, so the insert test can offer it as a
        /// custom import and then find its Extra target under the new Import node.
        /// </summary>
        private const string cExtraBody = @"
  <Target Name=""Extra"" />";

        /// <summary>
        /// Folder holding the current test's three files, set by ShowMain; the insert test builds
        /// the full path of extra.targets from it.
        /// </summary>
        private string _folder;

        public EditingTests()
        {
            // xUnit builds a new instance of the class for each test, so this runs before every
            // test.
            TestEnvironment.Ensure();
        }

        #region Helpers

        private FormMain ShowMain()
        {
            // The three files go into a new folder so edits made by one test never reach the files
            // another test loads.
            _folder = NewFolder();
            WriteProject(_folder, "common.targets", cCommonBody);
            WriteProject(_folder, "extra.targets", cExtraBody);
            FormMain form = WindowHelpers.ShowMain(WriteProject(_folder, "p.proj", cBody));
            // The title starts without "*", so later checks for "p.proj*" show that the edit under
            // test marked the project as changed, and checks for no "*" show that a cancelled or
            // refused command left it clean.
            Assert.DoesNotContain("*", form.Text);
            // Set after the window has opened, because the window loads the settings when it
            // opens. Tests that switch the dependency search off set it back in their finally
            // block.
            BuildSidekickConfiguration.Instance.ApplicationConfiguration.AutoDependenciesSearch = true;
            return form;
        }

        private static PropertyGroupElement Group()
        {
            // Looked up again on every call, so it follows the current DOM. The cBody group holds
            // OutDir and Greeting.
            return Project.ProjectElement.Children.OfType<PropertyGroupElement>().First();
        }

        private static PropertyElement Property(string name)
        {
            // Returns null once the property has been deleted, which the delete test checks. It
            // throws if two properties in the group share the name.
            return Group().Children.OfType<PropertyElement>().SingleOrDefault(p => p.Name == name);
        }

        /// <summary>
        /// Opens the Edit menu (its items follow the selection as it opens).
        /// </summary>
        private static ToolStripMenuItem OpenEditMenu(FormMain form)
        {
            // The Edit menu's items are refreshed for the current selection when it opens, so it
            // is shown and pumped before any item is read.
            form.EditMenu.ShowDropDown();
            Pump(50);
            return form.EditMenu;
        }

        private static ToolStripMenuItem Item(ToolStripItem parent, string name)
        {
            ToolStripMenuItem menu = (ToolStripMenuItem)parent;
            // Only direct ToolStripMenuItem children are searched, so separators and other item
            // kinds never match. The cast above throws if the parent is not a menu item.
            ToolStripMenuItem item = menu.DropDownItems.OfType<ToolStripMenuItem>().SingleOrDefault(i => i.Name == name);
            // On failure the message lists every drop-down entry as Name/Text, which shows what
            // the menu actually offered.
            Assert.True(item != null, "No menu item " + name + " in " + menu.Name + ": " +
                String.Join(", ", menu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Name + "/" + i.Text)));
            return item;
        }

        /// <summary>
        /// Clicks an entry of the Edit menu (or of one of its sub-menus) and closes the menu.
        /// </summary>
        private static void ClickEdit(FormMain form, params string[] path)
        {
            // Starts at the Edit menu itself, and each name in path goes one level down. With a
            // single name the click lands on that Edit entry, even if the entry has a sub-menu, as
            // the refusal test does with "addToolStripMenuItem".
            ToolStripItem item = OpenEditMenu(form);
            foreach (string name in path)
            {
                item = Item(item, name);
            }
            // A disabled command fails the test by name here rather than through later, less clear
            // asserts.
            Assert.True(item.Enabled, item.Name + " is disabled");
            // The drop-down is hidden before the click, so the command runs with the menu closed,
            // as it does after a user's click.
            form.EditMenu.HideDropDown();
            item.PerformClick();
            Pump();
        }

        /// <summary>
        /// The rows of the dependencies dialog's list, each as the texts of its columns.
        /// </summary>
        private static IEnumerable<string[]> Dependencies(Form dialog)
        {
            // The dialog must hold exactly one ListView. SubItems begins with the item's own text,
            // so index 0 of each array is the first column; the tests read column 0 as the task
            // name, 2 as the attribute and 3 as the value.
            return All(dialog).OfType<ListView>().Single().Items.Cast<ListViewItem>()
                .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
        }

        private static Button Button(Form dialog, string name)
        {
            // Single throws when no button, or more than one, has the name, so a renamed button
            // fails loudly.
            return All(dialog).OfType<Button>().Single(b => b.Name == name);
        }

        #endregion

        [Fact]
        public void AddProperty_ThroughTheTreeContextMenu_AppearsInTreeAndPanes()
        {
            FormMain form = ShowMain();
            try
            {
                PropertyGroupElement group = Group();
                // Selecting the group first makes the context menu, built for the selection, offer
                // the group's children.
                Assert.True(form.SelectElement(group));
                TreeListNode groupNode = form.ProjectTree.SelectedListNode;

                ContextMenuStrip menu = form.TreeContextMenu;
                Assert.Same(menu, form.ProjectTree.ContextMenuStrip);
                // Shown at the selected group's node, as a right-click on that node would show it.
                menu.Show(form.ProjectTree, groupNode.Bounds.Location);
                Pump(50);
                ToolStripMenuItem add = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "treeAddToolStripMenuItem");
                // A property group takes properties only.
                Assert.Equal(new[] { "addPropertyToolStripMenuItem" }, add.DropDownItems.Cast<ToolStripItem>().Select(i => i.Name).ToArray());
                ToolStripItem addProperty = add.DropDownItems[0];
                // Closed before the click so the command runs with no open menu.
                menu.Close();
                addProperty.PerformClick();
                Pump();

                // The group held OutDir and Greeting, so the new property is the third child, at
                // index 2.
                Assert.Equal(3, group.Children.Count);
                PropertyElement added = (PropertyElement)group.Children[2];
                // Property1 is the first default name not yet used; the next add below gets
                // Property2.
                Assert.Equal("Property1", added.Name);
                Assert.Same(added, form.ProjectTree.SelectedElement);
                Assert.Same(added, form.PropertiesPane.Element);
                Assert.Same(added, form.RawXmlPane.Element);
                // The group's node is looked up again so its captions come from the tree as it is
                // now.
                TreeListNode groupNodeNow = form.ProjectTree.FindNode(group);
                Assert.Equal(new[] { "OutDir", "Greeting", "Property1" }, groupNodeNow.Nodes.Select(n => n.Text).ToArray());
                Assert.Contains("p.proj*", form.Text);
                Assert.Contains("<Property1", Project.GetXml());

                // The Properties category of the categorized tree adds a row to the last property
                // group of the project.
                form.SetTreeViewMode(ProjectTreeViewMode.Categorized);
                // The categories hang under the first root node; the Properties category lists the
                // properties of the whole project.
                CategoryTreeNode properties = form.ProjectTree.Nodes[0].Nodes.OfType<CategoryTreeNode>().Single(c => c.Category == CategoryType.PropertiesTreeNode);
                form.ProjectTree.SelectedNode = properties;
                Pump();
                Assert.Same(properties, form.ItemListPane.ListNode);
                // With only one property group in the project, the "last property group" is
                // Group(). The row is added there while the category stays selected.
                BaseElement row = form.AddListRow();
                Assert.Equal("Property2", row.Name);
                Assert.Same(group, row.Parent);
                Assert.Same(properties, form.ProjectTree.SelectedNode);
                // Four rows: OutDir, Greeting, Property1 and the new Property2, whose element is
                // in the Tag of the row at index 3.
                Assert.Equal(4, form.ItemListPane.Grid.Rows.Count);
                Assert.Same(row, form.ItemListPane.Grid.Rows[3].Tag);

                // The ordered tree has no categories: the project is selected instead.
                form.SetTreeViewMode(ProjectTreeViewMode.Ordered);
                // The selected category has no place in the ordered tree, so the selection falls
                // back to the project element and the Item list is hidden.
                Assert.Same(Project.ProjectElement, form.ProjectTree.SelectedElement);
                Assert.True(form.ItemListPane.IsHidden);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void AddChangeAndRemoveItemRows_ThroughTheItemList()
        {
            FormMain form = ShowMain();
            try
            {
                ItemGroupElement group = Project.ProjectElement.Children.OfType<ItemGroupElement>().Single();
                Assert.True(form.SelectElement(group));
                DataGridView grid = form.ItemListPane.Grid;
                Assert.False(grid.ReadOnly);
                // One row, for the a.cs Compile item.
                Assert.Equal(1, grid.Rows.Count);

                // Add: the context menu of the grid adds an item and starts editing its row.
                form.ItemListContextMenu.Show(grid, new System.Drawing.Point(10, 10));
                Pump(50);
                ToolStripMenuItem add = form.ItemListContextMenu.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "itemListAddToolStripMenuItem");
                Assert.Equal("&Add Item", add.Text);
                Assert.True(add.Enabled);
                form.ItemListContextMenu.Close();
                add.PerformClick();
                Pump();
                // The new item follows a.cs, at index 1 of the group and of the grid.
                Assert.Equal(2, group.Children.Count);
                ItemElement added = (ItemElement)group.Children[1];
                Assert.Equal(2, grid.Rows.Count);
                Assert.Same(added, grid.Rows[1].Tag);
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                // The new row may open in edit mode. The open edit is cancelled and closed so that
                // the direct Value assignments below are not mixed with an open editor.
                if (grid.IsCurrentCellInEditMode)
                {
                    grid.CancelEdit();
                    grid.EndEdit();
                }

                // Change: cells are written to the element.
                grid.Rows[1].Cells["Name"].Value = "Compile";
                Pump();
                grid.Rows[1].Cells["Include"].Value = "b.cs";
                Pump();
                Assert.Equal("Compile", added.Name);
                Assert.Equal("b.cs", added.Include);
                grid.Rows[0].Cells["Include"].Value = "c.cs";
                Pump();
                ItemElement first = (ItemElement)group.Children[0];
                Assert.Equal("c.cs", first.Include);
                Assert.Contains("<Compile Include=\"b.cs\" />", Project.GetXml());
                // Tree captions have the form "Type (Include)", so both rows of the group show
                // their new values.
                Assert.Equal(new[] { "Compile (c.cs)", "Compile (b.cs)" }, form.ProjectTree.FindNode(group).Nodes.Select(n => n.Text).ToArray());
                Assert.Contains("p.proj*", form.Text);

                // Ctrl+Up and Ctrl+Down move the current row (Mono's grid takes these keys before
                // KeyDown: the grid raises them first).
                grid.ClearSelection();
                grid.CurrentCell = grid.Rows[1].Cells[1];
                grid.Rows[1].Selected = true;
                Assert.True(Press(grid, Keys.Control | Keys.Up));
                Pump();
                // Moving up swaps the two children, and the grid row and current cell go with the
                // moved item to index 0.
                Assert.Equal(new BaseElement[] { added, first }, group.Children);
                Assert.Same(added, grid.Rows[0].Tag);
                Assert.Equal(0, grid.CurrentCell.RowIndex);
                // The Edit menu acts on the rows while the Item list holds the focus.
                form.ItemListPane.Activate();
                grid.Focus();
                ClickEdit(form, "moveDownToolStripMenuItem");
                Assert.Equal(new BaseElement[] { first, added }, group.Children);
                // The rows are reordered inside the same group; no new group replaces it.
                Assert.Same(group, Project.ProjectElement.Children.OfType<ItemGroupElement>().Single());
                Assert.Same(added, grid.Rows[1].Tag);

                // A value the element refuses (an empty item type) stays as it was.
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK))
                {
                    grid.Rows[1].Cells["Name"].Value = "";
                    Pump();
                }
                Assert.Equal("Compile", added.Name);
                // The cell shows the kept value again, so grid and element agree.
                Assert.Equal("Compile", grid.Rows[1].Cells["Name"].Value);

                // Remove: another Compile item is left, so nothing depends on this one alone; the
                // user confirms.
                grid.ClearSelection();
                grid.CurrentCell = grid.Rows[1].Cells[0];
                grid.Rows[1].Selected = true;
                Assert.Equal(new BaseElement[] { added }, form.ItemListPane.SelectedElements);
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.Yes))
                {
                    form.ItemListContextMenu.Show(grid, new System.Drawing.Point(10, 10));
                    Pump(50);
                    ToolStripMenuItem delete = form.ItemListContextMenu.Items.OfType<ToolStripMenuItem>().Single(i => i.Name == "itemListDeleteToolStripMenuItem");
                    Assert.True(delete.Enabled);
                    form.ItemListContextMenu.Close();
                    delete.PerformClick();
                    Pump();
                    // The confirmation is the only message box, and no dependencies dialog came
                    // up.
                    Assert.Equal(new[] { CoreResources.ConfirmationDeleteElement }, answerer.Messages);
                }
                Assert.Equal(new BaseElement[] { first }, group.Children);
                Assert.Equal(1, grid.Rows.Count);
                // After the last-but-one item goes, the group itself is selected in the tree.
                Assert.Same(group, form.ProjectTree.SelectedElement);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void InsertTarget_Import_AndUsingTask_FromTheEditMenu()
        {
            FormMain form = ShowMain();
            // The window loads the settings: they are read after it.
            ApplicationConfiguration settings = BuildSidekickConfiguration.Instance.ApplicationConfiguration;
            StringCollection customImports = settings.CustomImports;
            StringCollection customUsingTasks = settings.CustomUsingTasks;
            try
            {
                string extra = Path.Combine(_folder, "extra.targets");
                // The task assembly is the test assembly, which exports GreetTask and EchoTask.
                string taskAssembly = typeof(GreetTask).Assembly.Location;
                settings.CustomImports = new StringCollection { extra };
                settings.CustomUsingTasks = new StringCollection { taskAssembly };

                // Target: after the selected target, with the first free name.
                Assert.True(form.SelectElement(Target("Build")));
                ClickEdit(form, "insertTargetToolStripMenuItem");
                TargetElement target1 = Target("Target1");
                // Target1 sits at Build's index plus one in the project's children.
                Assert.Equal(Project.ProjectElement.Children.IndexOf(Target("Build")) + 1, Project.ProjectElement.Children.IndexOf(target1));
                Assert.Same(target1, form.ProjectTree.SelectedElement);
                Assert.Same(target1, form.PropertiesPane.Element);
                Assert.NotNull(form.ProjectTree.FindNode(target1));
                Assert.Contains("p.proj*", form.Text);

                // Import: one of the custom imports; the imported file hangs under it in the tree.
                ToolStripMenuItem insertImport = Item(OpenEditMenu(form), "insertImportToolStripMenuItem");
                ToolStripItem importEntry = insertImport.DropDownItems.Cast<ToolStripItem>().Single(i => extra.Equals(i.Tag));
                form.EditMenu.HideDropDown();
                importEntry.PerformClick();
                Pump();
                // The import's ImportedProject is the full path that was offered.
                ImportElement import = Project.ProjectElement.Children.OfType<ImportElement>().Single(i => i.ImportedProject == extra);
                Assert.Same(import, form.ProjectTree.SelectedElement);
                // The import loads the file as one child ProjectElement, and its only target is
                // Extra.
                ProjectElement imported = (ProjectElement)Assert.Single(import.Children);
                Assert.Equal("Extra", imported.Children.OfType<TargetElement>().Single().Name);
                TreeListNode importNode = form.ProjectTree.FindNode(import);
                // The tree nests three levels: the import node, the imported project's node, and
                // the Extra target node.
                Assert.Same(imported, Assert.Single(importNode.Nodes).Element);
                Assert.Equal("Extra", Assert.Single(importNode.Nodes[0].Nodes).Text);
                Assert.Contains("<Import Project=\"" + extra + "\" />", Project.GetXml());

                // UsingTask: a task picked from those the custom task assembly exports.
                List<string> offered = null;
                // Message boxes are answered OK. Any other dialog except the picker is cancelled.
                // The picker's list is recorded, GreetTask is chosen and OK is clicked.
                using (ModalAnswerer answerer = new ModalAnswerer(text => DialogResult.OK, dialog =>
                {
                    FormPickList picker = dialog as FormPickList;
                    if (picker == null)
                    {
                        return DialogResult.Cancel;
                    }
                    offered = picker.List.Items.Cast<string>().ToList();
                    picker.List.SelectedItem = typeof(GreetTask).FullName;
                    Button(picker, "buttonOK").PerformClick();
                    return DialogResult.OK;
                }))
                {
                    ToolStripMenuItem insertUsingTask = Item(OpenEditMenu(form), "insertUsingTaskToolStripMenuItem");
                    ToolStripItem assemblyEntry = insertUsingTask.DropDownItems.Cast<ToolStripItem>().Single(i => taskAssembly.Equals(i.Tag));
                    form.EditMenu.HideDropDown();
                    assemblyEntry.PerformClick();
                    Pump();
                    // No message box came up, so the assembly loaded and the pick went through.
                    Assert.Empty(answerer.Messages);
                }
                // The picker offered every task type of the assembly, GreetTask and EchoTask among
                // them.
                Assert.Contains(typeof(GreetTask).FullName, offered);
                Assert.Contains(typeof(EchoTask).FullName, offered);
                UsingTaskElement usingTask = Project.ProjectElement.Children.OfType<UsingTaskElement>().Single();
                Assert.Equal(typeof(GreetTask).FullName, usingTask.TaskName);
                Assert.Equal(taskAssembly, usingTask.AssemblyFile);
                // ResolvedPath equals the absolute path given as AssemblyFile.
                Assert.Equal(taskAssembly, usingTask.ResolvedPath);
                Assert.Same(usingTask, form.ProjectTree.SelectedElement);
                // The tree caption of the new element includes the task name.
                Assert.Contains(typeof(GreetTask).FullName, form.ProjectTree.SelectedListNode.Text);

                // Inline UsingTask: from the 4.0 schema on; before it the user is told.
                SchemaVersion schemaVersion = Project.BuildConfiguration.SchemaVersion;
                try
                {
                    // Under the 3.5 schema the command shows one message mentioning the schema and
                    // adds nothing.
                    Project.BuildConfiguration.SchemaVersion = SchemaVersion.Framework35;
                    using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK))
                    {
                        ClickEdit(form, "insertInlineUsingTaskToolStripMenuItem");
                        Assert.Single(answerer.Messages);
                        Assert.Contains("schema", answerer.Messages[0]);
                    }
                    Assert.Empty(Project.ProjectElement.Children.OfType<UsingTaskWithInlineTaskElement>());

                    // Under 4.0 the inline task goes right after the selected UsingTask, with
                    // CodeTaskFactory as its factory.
                    Project.BuildConfiguration.SchemaVersion = SchemaVersion.Framework40;
                    ClickEdit(form, "insertInlineUsingTaskToolStripMenuItem");
                    UsingTaskWithInlineTaskElement inline = Project.ProjectElement.Children.OfType<UsingTaskWithInlineTaskElement>().Single();
                    Assert.Same(inline, form.ProjectTree.SelectedElement);
                    Assert.Equal(Project.ProjectElement.Children.IndexOf(usingTask) + 1, Project.ProjectElement.Children.IndexOf(inline));
                    Assert.Contains("TaskFactory=\"CodeTaskFactory\"", inline.GetXml());
                }
                finally
                {
                    Project.BuildConfiguration.SchemaVersion = schemaVersion;
                }
            }
            finally
            {
                // Restored before the window closes, together with the custom lists.
                settings.CustomImports = customImports;
                settings.CustomUsingTasks = customUsingTasks;
                CloseMain(form);
            }
        }

        [Fact]
        public void DeletePropertyUsedByATask_ListsTheTask_CancelKeepsIt_OkDeletesIt()
        {
            FormMain form = ShowMain();
            try
            {
                PropertyElement outDir = Property("OutDir");
                Assert.True(form.SelectElement(outDir));

                List<string[]> listed = new List<string[]>();
                // Given the result wanted for the dependencies dialog, this returns a dialog
                // handler. The handler records the dialog's rows and clicks OK when the result is
                // OK. Returning None leaves every other dialog alone.
                Func<DialogResult, Func<Form, DialogResult>> answer = result => dialog =>
                {
                    if (dialog is FormDependenciesCheck)
                    {
                        listed.AddRange(Dependencies(dialog));
                        if (result == DialogResult.OK)
                        {
                            Button(dialog, "buttonOK").PerformClick();
                        }
                        return result;
                    }
                    // The search progress box (shown when the search is slow) is left to finish.
                    return DialogResult.None;
                };

                // Message boxes are answered No, and none is expected: with a dependency found,
                // the dependencies dialog takes the place of the confirmation.
                using (ModalAnswerer answerer = new ModalAnswerer(text => DialogResult.No, answer(DialogResult.Cancel)))
                {
                    ClickEdit(form, "deleteToolStripMenuItem");
                    Assert.Empty(answerer.Messages);
                }
                // Exactly one use is listed: the Copy task, its DestinationFolder attribute and
                // the value $(OutDir).
                string[] copy = Assert.Single(listed);
                Assert.Equal("Copy", copy[0]);
                Assert.Contains("DestinationFolder", copy[2]);
                Assert.Equal("$(OutDir)", copy[3]);
                // Cancel keeps the same element, keeps it selected and leaves the title clean.
                Assert.Same(outDir, Property("OutDir"));
                Assert.Same(outDir, form.ProjectTree.SelectedElement);
                Assert.DoesNotContain("*", form.Text);

                listed.Clear();
                using (ModalAnswerer answerer = new ModalAnswerer(text => DialogResult.No, answer(DialogResult.OK)))
                {
                    // The Del key of the tree runs the same command.
                    form.ProjectTree.Focus();
                    // The key goes through the tree's OnKeyDown, as a key press would, and the
                    // dialog is answered OK this time.
                    Raise(form.ProjectTree, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                    Pump();
                    Assert.Empty(answerer.Messages);
                }
                Assert.Single(listed);
                // Gone from the DOM, from the XML and from the tree.
                Assert.Null(Property("OutDir"));
                Assert.DoesNotContain("<OutDir>", Project.GetXml());
                Assert.Null(form.ProjectTree.FindNode(outDir));
                // The neighbour is selected and shown.
                Assert.Same(Property("Greeting"), form.ProjectTree.SelectedElement);
                Assert.Same(Property("Greeting"), form.PropertiesPane.Element);
                Assert.Contains("p.proj*", form.Text);

                // Nothing refers to Greeting's neighbour-to-be: deleting asks for a confirmation.
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.No))
                {
                    // DeleteElements returns false when the user answers No to the confirmation.
                    Assert.False(form.DeleteElements(new BaseElement[] { Project.ProjectElement.Children.OfType<ProjectExtensionsElement>().Single() }));
                    Assert.Equal(new[] { CoreResources.ConfirmationDeleteElement }, answerer.Messages);
                }
                Assert.Single(Project.ProjectElement.Children.OfType<ProjectExtensionsElement>());

                // With the dependency search off, an element goes at once.
                BuildSidekickConfiguration.Instance.ApplicationConfiguration.AutoDependenciesSearch = false;
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.No))
                {
                    // True means the element was deleted.
                    Assert.True(form.DeleteElements(new BaseElement[] { Property("Greeting") }));
                    Assert.Empty(answerer.Messages);
                }
                // The group is empty now, yet the $(Greeting) use in Message stays, since no
                // search ran to list it.
                Assert.Empty(Group().Children);
                Assert.Contains("$(Greeting)", Project.GetXml());
                // With no neighbour left, the parent group is selected.
                Assert.Same(Group(), form.ProjectTree.SelectedElement);
            }
            finally
            {
                // Put back for later tests, because the setting is shared through the
                // configuration instance.
                BuildSidekickConfiguration.Instance.ApplicationConfiguration.AutoDependenciesSearch = true;
                CloseMain(form);
            }
        }

        [Fact]
        public void RenameProperty_InThePropertiesGrid_RewritesItsUses()
        {
            FormMain form = ShowMain();
            try
            {
                PropertyElement greeting = Property("Greeting");
                Assert.True(form.SelectElement(greeting));
                // The first PropertyGrid in the pane, whose SelectedObject is the element itself.
                PropertyGrid grid = All(form.PropertiesPane).OfType<PropertyGrid>().First();
                Assert.Same(greeting, grid.SelectedObject);
                // The Name row of the grid's selected object.
                Func<GridItem> nameRow = () =>
                {
                    GridItem root = grid.SelectedGridItem;
                    while (root.Parent != null)
                    {
                        root = root.Parent;
                    }
                    return AllGridItems(root).Single(i => i.PropertyDescriptor != null && i.PropertyDescriptor.Name == "Name");
                };
                GridItem name = nameRow();

                // A name the property cannot take is refused before any search, and said in
                // Project Output.
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK))
                {
                    // Set through the descriptor, as the grid does when a user edits the row.
                    name.PropertyDescriptor.SetValue(grid.SelectedObject, "");
                    Pump();
                    // No other dialog, such as the dependencies check, was opened for the refused
                    // name.
                    Assert.Empty(answerer.Others);
                }
                Assert.Equal("Greeting", greeting.Name);
                // The refusal is written to Project Output, tied to the element, with "Name" in
                // quotes.
                Assert.Contains(form.ProjectOutputPane.Messages, m => m.Element == greeting && m.Description.Contains("\"Name\""));

                List<string[]> listed = new List<string[]>();
                // Renames through the descriptor. Message boxes are answered OK, the dependencies
                // dialog is confirmed and its rows are added to listed.
                Action<string> rename = newName =>
                {
                    using (ModalAnswerer answerer = new ModalAnswerer(text => DialogResult.OK, dialog =>
                    {
                        if (!(dialog is FormDependenciesCheck))
                        {
                            return DialogResult.None;
                        }
                        listed.AddRange(Dependencies(dialog));
                        Button(dialog, "buttonOK").PerformClick();
                        return DialogResult.OK;
                    }))
                    {
                        // What the grid does when the user types the new name.
                        name.PropertyDescriptor.SetValue(grid.SelectedObject, newName);
                        // The grid is refreshed and pumped so the rename and its rewrites finish
                        // before the checks.
                        grid.Refresh();
                        Pump();
                        Assert.Empty(answerer.Messages);
                    }
                };
                rename("Salutation");

                // One use was listed: the Message task, whose Text held $(Greeting).
                string[] message = Assert.Single(listed);
                Assert.Equal("Message", message[0]);
                Assert.Equal("Salutation", greeting.Name);
                // Message is still the first task of Build, since this test moves no task.
                TaskElement messageTask = Target("Build").Children.OfType<TaskElement>().First();
                Assert.Contains("Text=\"$(Salutation) world\"", messageTask.GetXml());
                Assert.DoesNotContain("$(Greeting)", Project.GetXml());

                // The window follows: tree caption, panes and title.
                Assert.Equal("Salutation", form.ProjectTree.FindNode(greeting).Text);
                Assert.Same(greeting, form.ProjectTree.SelectedElement);
                Assert.Same(greeting, form.PropertiesPane.Element);
                // The raw XML pane's editor shows the renamed element's XML.
                ActiproSoftware.SyntaxEditor.SyntaxEditor editor = All(form.RawXmlPane).OfType<ActiproSoftware.SyntaxEditor.SyntaxEditor>().First();
                Assert.Contains("<Salutation>Hello</Salutation>", editor.Text);
                Assert.Contains("p.proj*", form.Text);

                // A comment typed in the Comments box is written when another node is selected.
                TextBox comments = All(form.PropertiesPane).OfType<TextBox>().Single(t => t.Name == "textBoxComments");
                // Setting Text in code clears a TextBox's Modified flag, so the flag is set
                // afterwards to look like typed text.
                comments.Text = "says hello";
                comments.Modified = true;
                // Selecting OutDir writes the pending comment to Greeting, then clears the box for
                // OutDir, which has none.
                Assert.True(form.SelectElement(Property("OutDir")));
                Assert.Equal("says hello", greeting.CommentsString);
                Assert.Equal("", comments.Text);

                // An item used in two forms in one attribute has each form rewritten.
                messageTask.GetType().GetProperty("Text").SetValue(messageTask, "@(Compile) %(Compile.Identity)", null);
                // The project's single item, a.cs of type Compile.
                ItemElement compile = Project.ProjectElement.Children.OfType<ItemGroupElement>().Single().Children.OfType<ItemElement>().Single();
                Assert.True(form.SelectElement(compile));
                // The Name row is fetched again for the newly selected item.
                name = nameRow();
                rename("Sources");
                // Both @(Compile) and %(Compile.Identity) now read Sources.
                Assert.Contains("Text=\"@(Sources) %(Sources.Identity)\"", messageTask.GetXml());
            }
            finally
            {
                CloseMain(form);
            }
        }

        /// <summary>
        /// Yields the given row first, then each child's subtree in order. This depth-first walk
        /// covers the whole grid from the root row.
        /// </summary>
        private static IEnumerable<GridItem> AllGridItems(GridItem item)
        {
            yield return item;
            foreach (GridItem child in item.GridItems)
            {
                foreach (GridItem descendant in AllGridItems(child))
                {
                    yield return descendant;
                }
            }
        }

        [Fact]
        public void MoveTaskUp_FromTheEditMenu()
        {
            FormMain form = ShowMain();
            try
            {
                TargetElement build = Target("Build");
                TaskElement copy = build.Children.OfType<TaskElement>().Single(t => t.Name == "Copy");
                Assert.True(form.SelectElement(copy));

                ToolStripMenuItem edit = OpenEditMenu(form);
                // Copy is the last of Build's two tasks, so only Move Up is enabled.
                Assert.True(Item(edit, "moveUpToolStripMenuItem").Enabled);
                Assert.False(Item(edit, "moveDownToolStripMenuItem").Enabled);
                form.EditMenu.HideDropDown();
                ClickEdit(form, "moveUpToolStripMenuItem");

                Assert.Equal(new[] { "Copy", "Message" }, build.Children.Select(c => c.Name).ToArray());
                // The XML follows the DOM order: Copy now comes before Message.
                Assert.True(Project.GetXml().IndexOf("<Copy") < Project.GetXml().IndexOf("<Message"));
                Assert.Equal(new[] { "Copy", "Message" }, form.ProjectTree.FindNode(build).Nodes.Select(n => n.Element.Name).ToArray());
                // The moved task stays selected on its own tree node.
                Assert.Same(copy, form.ProjectTree.SelectedElement);
                Assert.Same(form.ProjectTree.FindNode(copy), form.ProjectTree.SelectedNode);
                Assert.Contains("p.proj*", form.Text);

                edit = OpenEditMenu(form);
                // Copy is now first, so the enabled states swap.
                Assert.False(Item(edit, "moveUpToolStripMenuItem").Enabled);
                Assert.True(Item(edit, "moveDownToolStripMenuItem").Enabled);
                form.EditMenu.HideDropDown();

                // Ctrl+Down in the tree moves it back.
                form.ProjectTree.Focus();
                // Ctrl+Down goes through the tree's OnKeyDown, like a key press, with Copy
                // selected.
                Raise(form.ProjectTree, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Down));
                Pump();
                Assert.Equal(new[] { "Message", "Copy" }, build.Children.Select(c => c.Name).ToArray());
                Assert.Same(form.ProjectTree.FindNode(copy), form.ProjectTree.SelectedNode);

                // In the categorized tree a target swaps with the target next to it, past the
                // other elements of the project.
                form.SetTreeViewMode(ProjectTreeViewMode.Categorized);
                // With the project selected, InsertTarget appends the new target as the project's
                // last child.
                Assert.True(form.SelectElement(Project.ProjectElement));
                TargetElement target1 = form.InsertTarget();
                Assert.Same(Project.ProjectElement.Children.Last(), target1);
                // True moves up. Target1 lands just before Build, skipping the import and
                // ProjectExtensions that lie between them.
                Assert.True(form.MoveElement(target1, true));
                Assert.Equal(Project.ProjectElement.Children.IndexOf(build) - 1, Project.ProjectElement.Children.IndexOf(target1));
                CategoryTreeNode targets = form.ProjectTree.Nodes[0].Nodes.OfType<CategoryTreeNode>().Single(c => c.Category == CategoryType.TargetsTreeNode);
                // The Targets category lists the project's own targets in their new order, with
                // the moved target selected.
                Assert.Equal(new[] { "Target1", "Build" }, targets.Nodes.Select(n => n.Text).ToArray());
                Assert.Same(targets.Nodes[0], form.ProjectTree.SelectedNode);
                // Target1 is now first in the category, so another move up returns false.
                Assert.False(form.MoveElement(target1, true));
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void RefusedAdd_ShowsTheElementsMessage()
        {
            FormMain form = ShowMain();
            try
            {
                // The project already has its one ProjectExtensions: Add offers it and says why not.
                Assert.True(form.SelectElement(Project.ProjectElement));
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK))
                {
                    ToolStripMenuItem add = Item(OpenEditMenu(form), "addToolStripMenuItem");
                    // With the project selected, Add offers project-level elements such as Target
                    // and PropertyGroup but not Property.
                    List<string> offered = add.DropDownItems.Cast<ToolStripItem>().Select(i => i.Name).ToList();
                    Assert.Contains("addTargetToolStripMenuItem", offered);
                    Assert.Contains("addPropertyGroupToolStripMenuItem", offered);
                    Assert.DoesNotContain("addPropertyToolStripMenuItem", offered);
                    ToolStripItem extensions = add.DropDownItems.Cast<ToolStripItem>().Single(i => i.Name == "addProjectExtensionsToolStripMenuItem");
                    form.EditMenu.HideDropDown();
                    extensions.PerformClick();
                    Pump();
                    // Clicking ProjectExtensions shows the one message saying the project already
                    // has one, and adds nothing.
                    Assert.Equal(new[] { CoreResources.MessageProjectContainsProjectExtensions }, answerer.Messages);
                }
                Assert.Single(Project.ProjectElement.Children.OfType<ProjectExtensionsElement>());

                // An element of the DOM refuses a type it does not take.
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK))
                {
                    // AddChild returns null and shows one message when the parent refuses the
                    // type: a property group takes no target.
                    Assert.Null(form.AddChild(Group(), ElementType.Target));
                    Assert.Equal(new[] { CoreResources.MessageElementNotAllowedHere }, answerer.Messages);
                }

                // An imported target takes nothing and cannot be deleted.
                ImportElement import = Project.ProjectElement.Children.OfType<ImportElement>().Single();
                // Prepare comes from common.targets, under the import's single child project.
                TargetElement prepare = ((ProjectElement)import.Children.Single()).Children.OfType<TargetElement>().Single();
                Assert.True(form.SelectElement(prepare));
                using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.OK))
                {
                    // Each command shows its own message: first Add, which takes no child, then
                    // Delete, which mentions "imported".
                    ClickEdit(form, "addToolStripMenuItem");
                    ClickEdit(form, "deleteToolStripMenuItem");
                    Assert.Equal(2, answerer.Messages.Count);
                    Assert.Equal(CoreResources.MessageCannotAddChildToImported, answerer.Messages[0]);
                    Assert.Contains("imported", answerer.Messages[1]);
                }
                Assert.Same(prepare, ((ProjectElement)import.Children.Single()).Children.OfType<TargetElement>().Single());
                // Both refusals leave Prepare in place and the title clean.
                Assert.DoesNotContain("*", form.Text);
            }
            finally
            {
                CloseMain(form);
            }
        }

        [Fact]
        public void DragAndDrop_MovesWhereTheElementAccepts()
        {
            FormMain form = ShowMain();
            try
            {
                ProjectTreeView tree = form.ProjectTree;
                Assert.True(tree.AllowDrop);
                TargetElement build = Target("Build");
                TaskElement copy = build.Children.OfType<TaskElement>().Single(t => t.Name == "Copy");
                TaskElement message = build.Children.OfType<TaskElement>().Single(t => t.Name == "Message");
                int position;

                // A property onto a property of its group: it takes that place.
                PropertyElement greeting = Property("Greeting");
                // GetDropParent returns the parent that would take the dragged element and the
                // index it gets. Dropping onto OutDir, at index 0, gives the group and 0.
                Assert.Same(Group(), FormMain.GetDropParent(greeting, tree.FindNode(Property("OutDir")), out position));
                Assert.Equal(0, position);
                // A move inside the same group returns the same element, now first.
                Assert.Same(greeting, form.DropElement(greeting, tree.FindNode(Property("OutDir"))));
                Assert.Equal(new[] { "Greeting", "OutDir" }, Group().Children.Select(c => c.Name).ToArray());
                Assert.Same(greeting, tree.SelectedElement);

                // Refused: a task onto a property, a target into itself, an imported element.
                Assert.Null(FormMain.GetDropParent(copy, tree.FindNode(greeting), out position));
                Assert.Null(FormMain.GetDropParent(build, tree.FindNode(copy), out position));
                ImportElement import = Project.ProjectElement.Children.OfType<ImportElement>().Single();
                TargetElement prepare = ((ProjectElement)import.Children.Single()).Children.OfType<TargetElement>().Single();
                Assert.Null(FormMain.GetDropParent(prepare, tree.FindNode(Project.ProjectElement), out position));
                Assert.Null(FormMain.GetDropParent(copy, tree.FindNode(prepare), out position));

                // A task onto another target: recreated there, with its attributes.
                Assert.True(form.SelectElement(Project.ProjectElement));
                // A new target to drop onto. InsertTarget returns it and appends it, because the
                // project is selected.
                TargetElement target1 = form.InsertTarget();
                // The drop returns a new element under Target1, and Build keeps only Message.
                BaseElement moved = form.DropElement(copy, tree.FindNode(target1));
                Assert.NotNull(moved);
                Assert.Same(target1, moved.Parent);
                Assert.Equal(new[] { "Message" }, build.Children.Select(c => c.Name).ToArray());
                // The recreated task keeps its attributes, such as DestinationFolder.
                Assert.Contains("DestinationFolder=\"$(OutDir)\"", moved.GetXml());
                Assert.Same(moved, tree.SelectedElement);
                Assert.Equal("Copy", Assert.Single(tree.FindNode(target1).Nodes).Text);
                Assert.Contains("p.proj*", form.Text);

                // A task onto its own target: it goes last.
                Assert.NotNull(form.AddChild(build, ElementType.Task));
                Assert.Same(message, form.DropElement(message, tree.FindNode(build)));
                Assert.Same(message, build.Children.Last());

                // A task onto a task of its target: it takes that task's place.
                Assert.Same(message, form.DropElement(message, tree.FindNode(build.Children[0])));
                Assert.Same(message, build.Children[0]);
            }
            finally
            {
                CloseMain(form);
            }
        }
    }
}
