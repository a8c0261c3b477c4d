using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BuildSidekick.Configuration;
using BuildSidekick.Controls;
using BuildSidekick.Core.Forms;
using BuildSidekick.Editors;
using BuildSidekick.ProjectDOM;
using CoreResources = BuildSidekick.Core.Properties.Resources;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// The editing part of the main window: the Edit menu, the same commands in the context menu
    /// of the project tree, the commands of the Item list grid, and drag and drop within the tree.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Add offers the child types the selected element accepts (<see cref="BaseElement.CanAddChild"/>),
    /// and also the types it refuses for a reason of its own (a second ProjectExtensions, a second
    /// Otherwise): choosing one of those shows the reason. On an imported element Add shows why
    /// nothing can be added. A category node adds to its project (the Properties and Items
    /// categories add to the last property or item group of the project, made when there is
    /// none). An Import always names a file: Add Import asks for one as Insert Import does.
    /// </para>
    /// <para>
    /// Insert Target, Import, UsingTask and inline UsingTask go into the project (an Import into
    /// the selected ImportGroup), after the selected element when it sits there, else last.
    /// Insert Import takes a file (the file dialog, or one of the custom imports and the safe
    /// imports of the settings); Insert UsingTask takes the tasks of an assembly (one of the custom
    /// using-task assemblies, or a file) picked from the tasks the assembly exports.
    /// </para>
    /// <para>
    /// Delete removes the element (or the Item list rows) after the dependency search agrees when
    /// AutoDependenciesSearch is on: the references found are listed, and the element goes only on
    /// OK; when nothing refers to it the user is asked to confirm. With the search off the element
    /// goes at once. Move Up/Down swap the element with the neighbour shown in the tree (in the
    /// categorized tree, the previous or next element of the same category).
    /// </para>
    /// <para>
    /// Drag and drop: an element dropped on a node whose element accepts it
    /// (<see cref="BaseElement.IsAcceptElement"/>) goes into it, last; dropped on an element of
    /// its own type it takes that element's place among its siblings. Between parents the element
    /// is recreated from its XML under the new parent (a DOM element cannot change parent).
    /// </para>
    /// <para>
    /// After every command the tree is brought up to date at once, the new or moved element is
    /// selected (after a delete, the neighbour), and the title shows the dirty mark.
    /// </para>
    /// </remarks>
    public partial class FormMain
    {
        #region Constants

        private const string cMessageNothingToAdd = "{0} takes no child elements.";
        private const string cMessageNotInSchema = "{0} is not available in the schema version of this project.";
        private const string cMessageCannotChangeImported = "\"{0}\" belongs to an imported file and cannot be changed here.";
        private const string cMessageCannotDeleteProject = "The project element cannot be deleted.";
        private const string cMessageEditFailed = "The project could not be changed.";
        private const string cMessageAssemblyNotLoaded = "The assembly {0} could not be loaded.";
        private const string cMessageNoTasks = "The assembly {0} contains no MSBuild tasks.";
        private const string cMessageMoveFailed = "\"{0}\" could not be moved there.";
        private const string cImportFilter = "MSBuild project files (*.targets;*.props;*.proj)|*.targets;*.props;*.proj|All files (*.*)|*.*";
        private const string cAssemblyFilter = "Assemblies (*.dll;*.exe)|*.dll;*.exe|All files (*.*)|*.*";
        private const string cImportDialogTitle = "Insert Import";
        private const string cAssemblyDialogTitle = "Insert UsingTask: Task Assembly";
        private const string cPickTasksTitle = "Insert UsingTask";
        private const string cPickTasksPrompt = "Tasks of {0}:";
        private const string cDragFormat = "BuildSidekick.ProjectDOM.BaseElement";

        private const string cMenuAdd = "&Add";
        private const string cMenuAddRowFormat = "&Add {0}";
        private const string cMenuInsertTarget = "Insert &Target";
        private const string cMenuInsertImport = "Insert &Import";
        private const string cMenuInsertImportFile = "&File...";
        private const string cMenuInsertUsingTask = "Insert &UsingTask";
        private const string cMenuInsertUsingTaskFile = "Assembly &File...";
        private const string cMenuInsertInlineUsingTask = "Insert In&line UsingTask";
        private const string cMenuDelete = "&Delete";
        private const string cMenuMoveUp = "Move &Up";
        private const string cMenuMoveDown = "Move Do&wn";

        /// <summary>
        /// The child types Add offers, in menu order.
        /// </summary>
        private static readonly ElementType[] AddableTypes = new ElementType[]
        {
            ElementType.Property, ElementType.Item, ElementType.ItemMetadata, ElementType.Task, ElementType.Output,
            ElementType.When, ElementType.Otherwise,
            ElementType.PropertyGroup, ElementType.ItemGroup, ElementType.ItemDefinitionGroup, ElementType.Choose,
            ElementType.Target, ElementType.Import, ElementType.ImportGroup,
            ElementType.UsingTask, ElementType.UsingTaskWithInlineTask, ElementType.ProjectExtensions
        };

        #endregion

        #region Fields

        private EditCommandItems _editMenuItems;
        private EditCommandItems _treeMenuItems;
        private ContextMenuStrip _treeContextMenu;
        private ContextMenuStrip _itemListContextMenu;
        private ToolStripMenuItem _itemListAddItem;
        private ToolStripMenuItem _itemListDeleteItem;
        private ToolStripMenuItem _itemListMoveUpItem;
        private ToolStripMenuItem _itemListMoveDownItem;

        private BaseElement _draggedElement;
        private TreeNode _dropHighlight;

        #endregion

        #region Types

        /// <summary>
        /// The command items of one menu (the Edit menu, the tree's context menu).
        /// </summary>
        private sealed class EditCommandItems
        {
            public ToolStripMenuItem Add;
            public ToolStripMenuItem InsertTarget;
            public ToolStripMenuItem InsertImport;
            public ToolStripMenuItem InsertUsingTask;
            public ToolStripMenuItem InsertInlineUsingTask;
            public ToolStripMenuItem Delete;
            public ToolStripMenuItem MoveUp;
            public ToolStripMenuItem MoveDown;
            public ToolStripItem[] All;
        }

        /// <summary>
        /// What an Add entry adds: a child of Type to Parent, or, with GroupType set, to the last
        /// group of that type under the project Parent.
        /// </summary>
        private sealed class AddRequest
        {
            public BaseElement Parent;
            public ElementType Type;
            public ElementType? GroupType;
        }

        /// <summary>
        /// Moving an element recreates it from its XML under the new parent: no rename and no
        /// delete happens, so nothing is searched.
        /// </summary>
        private sealed class MoveDependencyFinder : IDependencyFinder
        {
            public void Initialize(IEnumerable<BaseElement> checkingElements)
            {
            }

            public bool Delete(bool quiet)
            {
                return true;
            }

            public bool Refactor(string newName)
            {
                return true;
            }
        }

        #endregion

        #region Parts of the window (for tests)

        internal ToolStripMenuItem EditMenu
        {
            get { return editToolStripMenuItem; }
        }

        internal ContextMenuStrip TreeContextMenu
        {
            get { return _treeContextMenu; }
        }

        internal ContextMenuStrip ItemListContextMenu
        {
            get { return _itemListContextMenu; }
        }

        #endregion

        #region Set-up

        partial void InitializeEditing()
        {
            _editMenuItems = CreateEditCommandItems("");
            for (int i = 0; i < _editMenuItems.All.Length; i++)
            {
                editToolStripMenuItem.DropDownItems.Insert(i, _editMenuItems.All[i]);
            }
            editToolStripMenuItem.DropDownOpening += delegate { UpdateEditCommandItems(_editMenuItems, true); };

            _treeContextMenu = new ContextMenuStrip();
            _treeContextMenu.Name = "treeContextMenu";
            _treeMenuItems = CreateEditCommandItems("tree");
            _treeContextMenu.Items.AddRange(_treeMenuItems.All);
            _treeContextMenu.Opening += TreeContextMenu_Opening;
            ProjectTree.ContextMenuStrip = _treeContextMenu;
            ProjectTree.MouseDown += ProjectTree_MouseDown;
            ProjectTree.CommandKeyDown += ProjectTree_KeyDown;

            ProjectTree.AllowDrop = true;
            ProjectTree.ItemDrag += ProjectTree_ItemDrag;
            ProjectTree.DragEnter += ProjectTree_DragOver;
            ProjectTree.DragOver += ProjectTree_DragOver;
            ProjectTree.DragLeave += ProjectTree_DragLeave;
            ProjectTree.DragDrop += ProjectTree_DragDrop;

            _itemListContextMenu = new ContextMenuStrip();
            _itemListContextMenu.Name = "itemListContextMenu";
            _itemListAddItem = new ToolStripMenuItem(String.Format(cMenuAddRowFormat, "Row"), null, delegate { AddListRow(); });
            _itemListAddItem.Name = "itemListAddToolStripMenuItem";
            _itemListAddItem.ShortcutKeyDisplayString = "Ins";
            _itemListDeleteItem = new ToolStripMenuItem(cMenuDelete, null, delegate { DeleteElements(_formItemList.SelectedElements); });
            _itemListDeleteItem.Name = "itemListDeleteToolStripMenuItem";
            _itemListDeleteItem.ShortcutKeyDisplayString = "Del";
            _itemListMoveUpItem = new ToolStripMenuItem(cMenuMoveUp, null, delegate { MoveListRow(true); });
            _itemListMoveUpItem.Name = "itemListMoveUpToolStripMenuItem";
            _itemListMoveUpItem.ShortcutKeyDisplayString = "Ctrl+Up";
            _itemListMoveDownItem = new ToolStripMenuItem(cMenuMoveDown, null, delegate { MoveListRow(false); });
            _itemListMoveDownItem.Name = "itemListMoveDownToolStripMenuItem";
            _itemListMoveDownItem.ShortcutKeyDisplayString = "Ctrl+Down";
            _itemListContextMenu.Items.AddRange(new ToolStripItem[] {
                _itemListAddItem, _itemListDeleteItem, new ToolStripSeparator(), _itemListMoveUpItem, _itemListMoveDownItem });
            _itemListContextMenu.Opening += ItemListContextMenu_Opening;
            _formItemList.Grid.ContextMenuStrip = _itemListContextMenu;
            _formItemList.Grid.CommandKeyDown += ItemListGrid_KeyDown;
            _formItemList.Grid.CellMouseDown += ItemListGrid_CellMouseDown;
        }

        private EditCommandItems CreateEditCommandItems(string namePrefix)
        {
            EditCommandItems items = new EditCommandItems();
            items.Add = NewCommandItem(namePrefix, "add", cMenuAdd, AddToolStripMenuItem_Click);
            items.InsertTarget = NewCommandItem(namePrefix, "insertTarget", cMenuInsertTarget, delegate { InsertTarget(); });
            items.InsertImport = NewCommandItem(namePrefix, "insertImport", cMenuInsertImport, null);
            items.InsertUsingTask = NewCommandItem(namePrefix, "insertUsingTask", cMenuInsertUsingTask, null);
            items.InsertInlineUsingTask = NewCommandItem(namePrefix, "insertInlineUsingTask", cMenuInsertInlineUsingTask, delegate { InsertInlineUsingTask(); });
            items.Delete = NewCommandItem(namePrefix, "delete", cMenuDelete, delegate { DeleteCommand(items == _editMenuItems); });
            items.Delete.ShortcutKeyDisplayString = "Del";
            items.MoveUp = NewCommandItem(namePrefix, "moveUp", cMenuMoveUp, delegate { MoveCommand(true, items == _editMenuItems); });
            items.MoveUp.ShortcutKeyDisplayString = "Ctrl+Up";
            items.MoveDown = NewCommandItem(namePrefix, "moveDown", cMenuMoveDown, delegate { MoveCommand(false, items == _editMenuItems); });
            items.MoveDown.ShortcutKeyDisplayString = "Ctrl+Down";

            // The sub-menus get their entries each time their menu opens; one entry each until then
            // (Mono opens no empty drop-down).
            items.InsertImport.DropDownItems.Add(NewImportFileItem());
            items.InsertUsingTask.DropDownItems.Add(NewUsingTaskFileItem());

            ToolStripSeparator separator1 = new ToolStripSeparator();
            separator1.Name = namePrefix + "EditSeparator1";
            ToolStripSeparator separator2 = new ToolStripSeparator();
            separator2.Name = namePrefix + "EditSeparator2";
            items.All = new ToolStripItem[] {
                items.Add, items.InsertTarget, items.InsertImport, items.InsertUsingTask, items.InsertInlineUsingTask,
                separator1, items.Delete, separator2, items.MoveUp, items.MoveDown };
            return items;
        }

        private static ToolStripMenuItem NewCommandItem(string namePrefix, string name, string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, null, click);
            item.Name = (namePrefix.Length == 0 ? name : namePrefix + Char.ToUpperInvariant(name[0]) + name.Substring(1)) + "ToolStripMenuItem";
            return item;
        }

        private ToolStripMenuItem NewImportFileItem()
        {
            return new ToolStripMenuItem(cMenuInsertImportFile, null, delegate { InsertImportFromFile(GetImportContainer()); });
        }

        private ToolStripMenuItem NewUsingTaskFileItem()
        {
            return new ToolStripMenuItem(cMenuInsertUsingTaskFile, null, delegate { InsertUsingTaskFromFile(); });
        }

        #endregion

        #region Menus

        private void TreeContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ProjectOpen)
            {
                e.Cancel = true;
                return;
            }
            UpdateEditCommandItems(_treeMenuItems, false);
        }

        /// <summary>
        /// Fills the sub-menus for the current selection and enables what applies to it. The Edit
        /// menu acts on the selected Item list rows while the Item list is the active pane; the
        /// tree's menu always on the tree's selection.
        /// </summary>
        private void UpdateEditCommandItems(EditCommandItems items, bool editMenu)
        {
            bool open = ProjectOpen;
            FillAddItem(items.Add, open ? ProjectTree.SelectedListNode : null);

            items.InsertTarget.Enabled = open;
            items.InsertInlineUsingTask.Enabled = open;
            items.InsertImport.Enabled = open;
            items.InsertUsingTask.Enabled = open;
            FillInsertImportItem(items.InsertImport);
            FillInsertUsingTaskItem(items.InsertUsingTask);

            List<BaseElement> targets = open ? GetCommandElements(editMenu) : new List<BaseElement>();
            bool deletable = targets.Count > 0;
            foreach (BaseElement element in targets)
            {
                deletable &= element.Parent != null;
            }
            items.Delete.Enabled = deletable;
            items.MoveUp.Enabled = targets.Count == 1 && CanMove(targets[0], true);
            items.MoveDown.Enabled = targets.Count == 1 && CanMove(targets[0], false);
        }

        /// <summary>
        /// The elements Delete and Move act on: the Item list rows while the Item list is active
        /// (Edit menu only), else the tree's selected element.
        /// </summary>
        private List<BaseElement> GetCommandElements(bool editMenu)
        {
            if (editMenu && _formItemList.ContainsFocus && !_formItemList.IsHidden)
            {
                List<BaseElement> rows = _formItemList.SelectedElements;
                if (rows.Count > 0)
                {
                    return rows;
                }
            }
            List<BaseElement> elements = new List<BaseElement>();
            if (ProjectTree.SelectedElement != null)
            {
                elements.Add(ProjectTree.SelectedElement);
            }
            return elements;
        }

        private void FillAddItem(ToolStripMenuItem add, TreeListNode node)
        {
            ClearDropDown(add);
            add.Tag = null;
            add.ToolTipText = null;

            string refusal;
            List<AddRequest> requests = GetAddRequests(node, out refusal);
            foreach (AddRequest request in requests)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(GetTypeCaption(request.Type), null, AddTypeToolStripMenuItem_Click);
                item.Name = "add" + request.Type + "ToolStripMenuItem";
                item.Tag = request;
                add.DropDownItems.Add(item);
            }
            if (requests.Count > 0)
            {
                add.Enabled = true;
                return;
            }
            // Nothing to offer: on an imported element the entry says why when chosen; an element
            // that takes no children leaves it disabled.
            add.Tag = refusal;
            add.Enabled = refusal != null;
            if (node != null && node.Element != null && refusal == null)
            {
                add.ToolTipText = String.Format(cMessageNothingToAdd, node.Element.Name);
            }
        }

        private void FillInsertImportItem(ToolStripMenuItem insertImport)
        {
            List<string> imports = new List<string>();
            if (Settings.CustomImports != null)
            {
                foreach (string entry in Settings.CustomImports)
                {
                    AddDistinct(imports, entry);
                }
            }
            foreach (string entry in GetSafeImports())
            {
                AddDistinct(imports, entry);
            }
            FillEntryItems(insertImport, NewImportFileItem(), imports, String.Empty,
                delegate(string path) { InsertImport(GetImportContainer(), path); });
        }

        private void FillInsertUsingTaskItem(ToolStripMenuItem insertUsingTask)
        {
            List<string> assemblies = new List<string>();
            if (Settings.CustomUsingTasks != null)
            {
                foreach (string entry in Settings.CustomUsingTasks)
                {
                    AddDistinct(assemblies, entry);
                }
            }
            FillEntryItems(insertUsingTask, NewUsingTaskFileItem(), assemblies, "...",
                delegate(string assembly) { InsertUsingTaskFromAssembly(assembly); });
        }

        /// <summary>
        /// Refills a sub-menu: its file entry first, then one entry per path (tagged with it) that
        /// inserts it.
        /// </summary>
        private static void FillEntryItems(ToolStripMenuItem menu, ToolStripMenuItem fileItem, List<string> entries, string textSuffix, Action<string> insert)
        {
            ClearDropDown(menu);
            menu.DropDownItems.Add(fileItem);
            if (entries.Count > 0)
            {
                menu.DropDownItems.Add(new ToolStripSeparator());
            }
            foreach (string entry in entries)
            {
                string path = entry;
                ToolStripMenuItem item = new ToolStripMenuItem(EscapeMenuText(path) + textSuffix, null, delegate { insert(path); });
                item.Tag = path;
                menu.DropDownItems.Add(item);
            }
        }

        private static void ClearDropDown(ToolStripMenuItem item)
        {
            List<ToolStripItem> old = new List<ToolStripItem>();
            foreach (ToolStripItem child in item.DropDownItems)
            {
                old.Add(child);
            }
            item.DropDownItems.Clear();
            foreach (ToolStripItem child in old)
            {
                child.Dispose();
            }
        }

        private static void AddDistinct(List<string> list, string entry)
        {
            if (String.IsNullOrEmpty(entry) || entry.Trim().Length == 0)
            {
                return;
            }
            foreach (string present in list)
            {
                if (String.Equals(present, entry, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
            }
            list.Add(entry);
        }

        /// <summary>
        /// An ampersand in a path is shown, not taken for a mnemonic.
        /// </summary>
        private static string EscapeMenuText(string text)
        {
            return text.Replace("&", "&&");
        }

        /// <summary>
        /// The safe imports of the settings (registry); none where the registry cannot be read.
        /// </summary>
        private static IEnumerable<string> GetSafeImports()
        {
            try
            {
                return new List<string>(Settings.GetSafeImports());
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Warning, e.Message);
                return new string[0];
            }
        }

        private static string GetTypeCaption(ElementType type)
        {
            switch (type)
            {
                case ElementType.ItemMetadata: return "Item Metadata";
                case ElementType.Task: return "Task";
                case ElementType.PropertyGroup: return "Property Group";
                case ElementType.ItemGroup: return "Item Group";
                case ElementType.ItemDefinitionGroup: return "Item Definition Group";
                case ElementType.Import: return "Import...";
                case ElementType.ImportGroup: return "Import Group";
                case ElementType.UsingTaskWithInlineTask: return "UsingTask with Inline Task";
                case ElementType.ProjectExtensions: return "Project Extensions";
                default: return type.ToString();
            }
        }

        private void AddToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem add = (ToolStripMenuItem)sender;
            string refusal = add.Tag as string;
            if (add.DropDownItems.Count == 0 && refusal != null)
            {
                MessageBoxUtils.ShowWarningMessage(refusal);
            }
        }

        private void AddTypeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddRequest request = (AddRequest)((ToolStripItem)sender).Tag;
            BaseElement child = AddChild(request);
            if (child != null)
            {
                SelectAndShow(child);
            }
        }

        #endregion

        #region Add

        /// <summary>
        /// The Add entries for a node. refusal is the message to show when there are none and the
        /// element refuses every child for one reason (it is imported).
        /// </summary>
        private List<AddRequest> GetAddRequests(TreeListNode node, out string refusal)
        {
            refusal = null;
            List<AddRequest> requests = new List<AddRequest>();
            if (node == null)
            {
                return requests;
            }

            CategoryTreeNode category = node as CategoryTreeNode;
            if (category != null)
            {
                ElementType? groupType = category.ListGroupType;
                foreach (ElementType type in GetCategoryTypes(category))
                {
                    AddRequest request = new AddRequest();
                    request.Parent = category.Project;
                    request.Type = type;
                    request.GroupType = groupType;
                    if (groupType == null && !Offers(category.Project, type, ref refusal))
                    {
                        continue;
                    }
                    if (groupType != null && category.Project.Imported)
                    {
                        refusal = CoreResources.MessageCannotAddChildToImported;
                        continue;
                    }
                    requests.Add(request);
                }
                return requests;
            }

            BaseElement parent = node.Element;
            if (parent == null)
            {
                return requests;
            }
            foreach (ElementType type in AddableTypes)
            {
                if (Offers(parent, type, ref refusal))
                {
                    AddRequest request = new AddRequest();
                    request.Parent = parent;
                    request.Type = type;
                    requests.Add(request);
                }
            }
            return requests;
        }

        /// <summary>
        /// True when Add offers the type: the element accepts it, or refuses it for a reason of its
        /// own (which is shown when it is chosen). A refusal because the element is imported is
        /// kept in refusal.
        /// </summary>
        private static bool Offers(BaseElement parent, ElementType type, ref string refusal)
        {
            string message = null;
            if (parent.CanAddChild(type, ref message))
            {
                return true;
            }
            if (message == CoreResources.MessageCannotAddChildToImported)
            {
                refusal = message;
                return false;
            }
            return message != null && message != CoreResources.MessageElementNotAllowedHere;
        }

        /// <summary>
        /// The types Add offers on a category node: the category's child type, and for Imports
        /// and Using Tasks the second kind the category lists.
        /// </summary>
        private static IEnumerable<ElementType> GetCategoryTypes(CategoryTreeNode category)
        {
            switch (category.Category)
            {
                case CategoryType.ImportsTreeNode: return new ElementType[] { ElementType.Import, ElementType.ImportGroup };
                case CategoryType.UsingTaskTreeNode: return new ElementType[] { ElementType.UsingTask, ElementType.UsingTaskWithInlineTask };
            }
            ElementType type = category.ChildElementType;
            return type == ElementType.Custom ? new ElementType[0] : new ElementType[] { type };
        }

        /// <summary>
        /// Adds a child of a type to an element, as Add does: the refusal of the element is shown,
        /// an Import asks for its file. Returns the new element, or null. The tree is up to date
        /// when it returns; the new element is not selected (the caller decides).
        /// </summary>
        internal BaseElement AddChild(BaseElement parent, ElementType type)
        {
            AddRequest request = new AddRequest();
            request.Parent = parent;
            request.Type = type;
            return AddChild(request);
        }

        private BaseElement AddChild(AddRequest request)
        {
            if (!BeginEdit())
            {
                return null;
            }
            BaseElement parent = request.Parent;
            if (request.GroupType != null)
            {
                parent = GetOrAddGroup((ProjectElement)request.Parent, request.GroupType.Value);
                if (parent == null)
                {
                    return null;
                }
            }

            if (request.Type == ElementType.Import)
            {
                // Only the project and ImportGroups hold imports; for any other element CanAdd
                // shows its refusal.
                IImportElementContainer container = parent as IImportElementContainer;
                if (container == null)
                {
                    CanAdd(parent, ElementType.Import, true);
                    return null;
                }
                return InsertImportFromFile(container);
            }
            return AddChildAt(parent, request.Type, Project.cDefaultPosition);
        }

        /// <summary>
        /// The last group of a type directly under the project, added when there is none.
        /// </summary>
        private BaseElement GetOrAddGroup(ProjectElement project, ElementType groupType)
        {
            for (int i = project.Children.Count - 1; i >= 0; i--)
            {
                if (project.Children[i].ElementType == groupType)
                {
                    return project.Children[i];
                }
            }
            return AddChildAt(project, groupType, Project.cDefaultPosition);
        }

        /// <summary>
        /// Creates a child through the DOM at a position (-1: where AddChild puts it), after
        /// CanAddChild agreed; its refusal is shown. Returns the child or null.
        /// </summary>
        private BaseElement AddChildAt(BaseElement parent, ElementType type, int position)
        {
            if (!CanAdd(parent, type, true))
            {
                return null;
            }
            BaseElement child;
            try
            {
                child = position < 0 ? parent.AddChild(type) : parent.InsertChild(position, type);
            }
            catch (ProjectDOMException e)
            {
                MessageBoxUtils.ShowWarningMessage(e.Message);
                return null;
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Error, e.ToString());
                MessageBoxUtils.ShowErrorMessage(this, cMessageEditFailed, e);
                return null;
            }
            EndEdit();
            return child;
        }

        private static bool CanAdd(BaseElement parent, ElementType type, bool showRefusal)
        {
            string message = null;
            if (parent.CanAddChild(type, ref message))
            {
                return true;
            }
            if (showRefusal)
            {
                MessageBoxUtils.ShowWarningMessage(message ?? String.Format(cMessageNotInSchema, GetTypeCaption(type).TrimEnd('.')));
            }
            return false;
        }

        #endregion

        #region Insert

        /// <summary>
        /// The position after the selected element when it is a child of the container, else -1
        /// (last).
        /// </summary>
        private int GetInsertPosition(BaseElement container)
        {
            BaseElement selected = ProjectTree.SelectedElement;
            if (selected != null && selected.Parent == container)
            {
                return container.Children.IndexOf(selected) + 1;
            }
            return -1;
        }

        /// <summary>
        /// Where Insert Import puts the import: the selected ImportGroup (or the group of the
        /// selected import), else the project.
        /// </summary>
        private IImportElementContainer GetImportContainer()
        {
            BaseElement selected = ProjectTree.SelectedElement;
            if (selected != null && !selected.Imported)
            {
                if (selected is ImportGroupElement)
                {
                    return (ImportGroupElement)selected;
                }
                if (selected is ImportElement && selected.Parent is ImportGroupElement)
                {
                    return (ImportGroupElement)selected.Parent;
                }
            }
            return Project.ProjectElement;
        }

        /// <summary>
        /// Inserts a new target (Target1, Target2, …: the first free name) into the project.
        /// </summary>
        internal TargetElement InsertTarget()
        {
            if (!BeginEdit())
            {
                return null;
            }
            ProjectElement project = Project.ProjectElement;
            if (!CanAdd(project, ElementType.Target, true))
            {
                return null;
            }
            TargetElement target = project.InsertTarget(GetInsertPosition(project), true);
            EndEdit();
            SelectAndShow(target);
            return target;
        }

        /// <summary>
        /// Inserts an inline UsingTask (a code task factory with its placeholder task) into the
        /// project; the project's schema has to be 4.0 or later.
        /// </summary>
        internal BaseElement InsertInlineUsingTask()
        {
            if (!BeginEdit())
            {
                return null;
            }
            ProjectElement project = Project.ProjectElement;
            BaseElement usingTask = AddChildAt(project, ElementType.UsingTaskWithInlineTask, GetInsertPosition(project));
            if (usingTask != null)
            {
                SelectAndShow(usingTask);
            }
            return usingTask;
        }

        /// <summary>
        /// Asks for a project file and imports it into the container.
        /// </summary>
        private ImportElement InsertImportFromFile(IImportElementContainer container)
        {
            if (!ProjectOpen || container == null)
            {
                return null;
            }
            if (!CanAdd((BaseElement)container, ElementType.Import, true))
            {
                return null;
            }
            string file;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = cImportFilter;
                dialog.Title = cImportDialogTitle;
                string projectPath = ProjectPath;
                if (projectPath != null)
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(projectPath);
                }
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return null;
                }
                file = dialog.FileName;
            }
            return InsertImport(container, MakeRelativeToProject(file));
        }

        /// <summary>
        /// Inserts an Import of a project file into the container (the project or an
        /// ImportGroup) and loads the imported file, so that the tree shows it under the import.
        /// The load messages go to Project Output.
        /// </summary>
        internal ImportElement InsertImport(IImportElementContainer container, string importedProject)
        {
            if (!BeginEdit() || container == null)
            {
                return null;
            }
            BaseElement containerElement = (BaseElement)container;
            if (!CanAdd(containerElement, ElementType.Import, true))
            {
                return null;
            }
            int messageCount = Project.Messages.Count;
            ImportElement import;
            try
            {
                import = container.InsertImport(importedProject, GetInsertPosition(containerElement));
                Project.ParseImports(import);
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Error, e.ToString());
                MessageBoxUtils.ShowErrorMessage(this, cMessageEditFailed, e);
                EndEdit();
                return null;
            }
            ReportNewMessages(messageCount);
            EndEdit();
            // ParseImports hangs the imported project under the import without an event.
            ElementTreeNode node = ProjectTree.FindNode(import);
            if (node != null && node.Nodes.Count != import.Children.Count)
            {
                ProjectTree.RebuildChildren(node);
            }
            SelectAndShow(import);
            return import;
        }

        private void InsertUsingTaskFromFile()
        {
            if (!ProjectOpen || !CanAdd(Project.ProjectElement, ElementType.UsingTask, true))
            {
                return;
            }
            string file;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = cAssemblyFilter;
                dialog.Title = cAssemblyDialogTitle;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                file = dialog.FileName;
            }
            InsertUsingTaskFromAssembly(file, MakeRelativeToProject(file));
        }

        private void InsertUsingTaskFromAssembly(string assembly)
        {
            InsertUsingTaskFromAssembly(assembly, assembly);
        }

        /// <summary>
        /// Lists the tasks of an assembly (a file or an assembly name) and inserts a UsingTask for
        /// each task the user picks. written is the assembly as the UsingTask names it.
        /// </summary>
        private void InsertUsingTaskFromAssembly(string assembly, string written)
        {
            if (!ProjectOpen || !CanAdd(Project.ProjectElement, ElementType.UsingTask, true))
            {
                return;
            }
            List<string> tasks = GetAssemblyTasks(assembly);
            if (tasks == null)
            {
                return;
            }
            string[] chosen;
            using (FormPickList picker = new FormPickList(cPickTasksTitle, String.Format(cPickTasksPrompt, assembly), tasks, true))
            {
                if (picker.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                chosen = picker.SelectedItems;
            }
            InsertUsingTasks(written, chosen);
        }

        /// <summary>
        /// The tasks an assembly exports (AssemblyBrowser.GetAssemblyTasks), sorted; null, after a
        /// message, when it cannot be loaded or has none.
        /// </summary>
        internal static List<string> GetAssemblyTasks(string assembly)
        {
            bool isFile = CustomUsingTasks.IsFile(assembly);
            AssemblyBrowser browser = new AssemblyBrowser();
            if (!browser.Load(isFile ? null : assembly, isFile ? ResolveProjectPath(assembly) : null))
            {
                MessageBoxUtils.ShowWarningMessage(String.Format(cMessageAssemblyNotLoaded, assembly));
                return null;
            }
            List<string> tasks = browser.GetAssemblyTasks();
            if (tasks.Count == 0)
            {
                MessageBoxUtils.ShowWarningMessage(String.Format(cMessageNoTasks, assembly));
                return null;
            }
            tasks.Sort(StringComparer.OrdinalIgnoreCase);
            return tasks;
        }

        /// <summary>
        /// Inserts a UsingTask for each task of an assembly (written as AssemblyFile for a file,
        /// else as AssemblyName) into the project, and loads the assembly as a project load does.
        /// Returns the last one inserted.
        /// </summary>
        internal UsingTaskElement InsertUsingTasks(string assembly, IEnumerable<string> taskNames)
        {
            if (!BeginEdit())
            {
                return null;
            }
            ProjectElement project = Project.ProjectElement;
            if (!CanAdd(project, ElementType.UsingTask, true))
            {
                return null;
            }
            bool isFile = CustomUsingTasks.IsFile(assembly);
            int position = GetInsertPosition(project);
            int messageCount = Project.Messages.Count;
            UsingTaskElement last = null;
            foreach (string taskName in taskNames)
            {
                UsingTaskElement usingTask = project.InsertUsingTask(isFile ? assembly : null, isFile ? null : assembly, taskName, position);
                if (position >= 0)
                {
                    position++;
                }
                if (!String.IsNullOrEmpty(usingTask.AssemblyFile))
                {
                    usingTask.ResolvedPath = Project.ProcessPath(usingTask, usingTask.AssemblyFile);
                }
                try
                {
                    Project.TryLoadUsingTask(usingTask);
                }
                catch (Exception e)
                {
                    Logger.TraceEvent(TraceEventType.Warning, e.ToString());
                }
                last = usingTask;
            }
            ReportNewMessages(messageCount);
            EndEdit();
            if (last != null)
            {
                SelectAndShow(last);
            }
            return last;
        }

        /// <summary>
        /// A path relative to the project's folder when the file lies below it, else the full path.
        /// </summary>
        private static string MakeRelativeToProject(string file)
        {
            return ProjectPaths.MakeRelative(Path.GetFullPath(file), ProjectPaths.GetProjectDirectory());
        }

        private static string ResolveProjectPath(string path)
        {
            return ProjectOpen ? Project.ProcessPath(Project.ProjectElement, path) : path;
        }

        /// <summary>
        /// The messages a DOM call added to Project.Messages go to Project Output, which comes to
        /// the front for a warning or an error.
        /// </summary>
        private void ReportNewMessages(int countBefore)
        {
            List<LogMessage> messages = Project.Messages;
            if (messages.Count <= countBefore)
            {
                return;
            }
            List<LogMessage> added = messages.GetRange(countBefore, messages.Count - countBefore);
            AddMessages(added);
            ShowOutputOnProblems(added);
        }

        #endregion

        #region Delete

        private void DeleteCommand(bool editMenu)
        {
            DeleteElements(GetCommandElements(editMenu));
        }

        /// <summary>
        /// Deletes elements (the tree's selection or Item list rows). With AutoDependenciesSearch
        /// on, the dependency search lists what refers to them and they go only when the user
        /// agrees; otherwise they go at once. False when nothing was deleted.
        /// </summary>
        internal bool DeleteElements(IList<BaseElement> elements)
        {
            List<BaseElement> doomed = new List<BaseElement>();
            foreach (BaseElement element in elements)
            {
                if (element == null || doomed.Contains(element))
                {
                    continue;
                }
                if (element.Parent == null)
                {
                    MessageBoxUtils.ShowWarningMessage(cMessageCannotDeleteProject);
                    return false;
                }
                if (element.IsReadOnly)
                {
                    MessageBoxUtils.ShowWarningMessage(String.Format(cMessageCannotChangeImported, element.GetShortName()));
                    return false;
                }
                doomed.Add(element);
            }
            // An element below another one being deleted goes with it.
            doomed.RemoveAll(element => HasAncestorIn(element, doomed));
            if (doomed.Count == 0 || !BeginEdit())
            {
                return false;
            }

            if (Settings.AutoDependenciesSearch)
            {
                // The dialogs of the search have no owner: the keyboard goes back to where it was,
                // so that Del can be pressed again.
                Control focused = ProjectTree.Focused ? (Control)ProjectTree : _formItemList.Grid.Focused ? _formItemList.Grid : null;
                try
                {
                    using (FormSearchingProgress finder = new FormSearchingProgress())
                    {
                        finder.Initialize(new List<BaseElement>(doomed));
                        if (!finder.Delete(false))
                        {
                            return false;
                        }
                    }
                }
                finally
                {
                    if (focused != null && !focused.IsDisposed && focused.CanFocus)
                    {
                        focused.Focus();
                    }
                }
            }

            // The selection moves to the neighbour of a deleted element it showed.
            object neighbour = null;
            BaseElement selected = ProjectTree.SelectedElement;
            if (selected != null && (doomed.Contains(selected) || HasAncestorIn(selected, doomed)))
            {
                neighbour = GetNeighbourKey(ProjectTree.SelectedListNode, doomed);
            }

            try
            {
                foreach (BaseElement element in doomed)
                {
                    BaseElement parent = element.Parent;
                    if (!parent.Children.Contains(element))
                    {
                        continue;
                    }
                    parent.RemoveChild(element);
                    // Project frees the paths of a deleted Import; imports further down go here.
                    if (!(element is ImportElement))
                    {
                        BaseElement.FreeImports(element);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Error, e.ToString());
                MessageBoxUtils.ShowErrorMessage(this, cMessageEditFailed, e);
            }
            EndEdit();

            if (neighbour != null || ProjectTree.SelectedListNode == null || ProjectTree.SelectedListNode.TreeView == null)
            {
                SelectNodeByKey(neighbour);
            }
            return true;
        }

        /// <summary>
        /// True while the element is still a child of its parent.
        /// </summary>
        private static bool IsInProject(BaseElement element)
        {
            return element.Parent != null && element.Parent.Children.Contains(element);
        }

        private static bool HasAncestorIn(BaseElement element, List<BaseElement> elements)
        {
            for (BaseElement parent = element.Parent; parent != null; parent = parent.Parent)
            {
                if (elements.Contains(parent))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// What to select once the node's element is gone: the next node, else the previous one,
        /// else the parent, skipping nodes being deleted. An element, or a category node's key.
        /// </summary>
        private static object GetNeighbourKey(TreeListNode node, List<BaseElement> doomed)
        {
            if (node == null)
            {
                return null;
            }
            // The selected node may sit below the deleted one: start from the deleted one's node.
            while (node.Parent != null && node.Element != null && !doomed.Contains(node.Element))
            {
                node = node.Parent;
            }
            foreach (TreeNode candidate in new TreeNode[] { node.NextNode, node.PrevNode, node.Parent })
            {
                TreeListNode listNode = candidate as TreeListNode;
                if (listNode == null || (listNode.Element != null && doomed.Contains(listNode.Element)))
                {
                    continue;
                }
                return ProjectTreeView.GetNodeKey(listNode);
            }
            return null;
        }

        private void SelectNodeByKey(object key)
        {
            TreeListNode found = key == null ? null : ProjectTree.FindNodeByKey(key);
            if (found == null && ProjectTree.Nodes.Count > 0)
            {
                found = ProjectTree.Nodes[0];
            }
            if (found != null && ProjectTree.SelectedNode != found)
            {
                ProjectTree.SelectedNode = found;
                found.EnsureVisible();
            }
            else
            {
                // The panes may still show what was deleted.
                ShowNode(ProjectTree.SelectedListNode);
            }
        }

        #endregion

        #region Move

        private void MoveCommand(bool up, bool editMenu)
        {
            List<BaseElement> elements = GetCommandElements(editMenu);
            MoveSingle(elements, up, elements.Count == 1 && elements[0] != ProjectTree.SelectedElement);
        }

        private void MoveListRow(bool up)
        {
            MoveSingle(_formItemList.SelectedElements, up, true);
        }

        /// <summary>
        /// Moves the element when it is the only one; a row of the Item list stays current in the
        /// list.
        /// </summary>
        private void MoveSingle(List<BaseElement> elements, bool up, bool row)
        {
            if (elements.Count == 1 && MoveElement(elements[0], up) && row)
            {
                _formItemList.RefreshList();
                _formItemList.SelectRow(elements[0], false);
            }
        }

        /// <summary>
        /// The sibling a move swaps the element with: the neighbour node shown in the tree when it
        /// stands for a sibling (in the categorized tree, the previous or next element of the same
        /// category), else the neighbour in the parent's children. Null when there is none.
        /// </summary>
        private BaseElement GetMoveNeighbour(BaseElement element, bool up)
        {
            BaseElement parent = element.Parent;
            if (parent == null || element.IsReadOnly)
            {
                return null;
            }
            ElementTreeNode node = ProjectTree.FindNode(element);
            if (node != null && node.Parent != null && node.Parent.Element != parent)
            {
                // Under a category node: the next element of the category.
                TreeListNode sibling = (up ? node.PrevNode : node.NextNode) as TreeListNode;
                if (sibling != null && sibling.Element != null && sibling.Element.Parent == parent)
                {
                    return sibling.Element;
                }
                return null;
            }
            int index = parent.Children.IndexOf(element);
            int other = up ? index - 1 : index + 1;
            if (index < 0 || other < 0 || other >= parent.Children.Count)
            {
                return null;
            }
            return parent.Children[other];
        }

        private bool CanMove(BaseElement element, bool up)
        {
            return element != null && GetMoveNeighbour(element, up) != null;
        }

        /// <summary>
        /// Moves an element one place up or down (MoveElementUpDown) and keeps it selected.
        /// False when it cannot move that way.
        /// </summary>
        internal bool MoveElement(BaseElement element, bool up)
        {
            // The raw XML applied first may have replaced the element.
            if (element == null || !BeginEdit() || !IsInProject(element))
            {
                return false;
            }
            BaseElement neighbour = GetMoveNeighbour(element, up);
            if (neighbour == null)
            {
                return false;
            }
            bool wasSelected = ProjectTree.SelectedElement == element;
            bool moved = MoveWithinParent(element, element.Parent.Children.IndexOf(neighbour));
            EndEdit();
            if (wasSelected)
            {
                ReselectElement(element);
            }
            return moved;
        }

        /// <summary>
        /// Moves an element among its siblings to an index (-1: last), one MoveElementUpDown at a
        /// time; the parent may refuse a step (an Otherwise stays last). True when it moved.
        /// </summary>
        private static bool MoveWithinParent(BaseElement element, int targetIndex)
        {
            BaseElement parent = element.Parent;
            List<BaseElement> children = parent.Children;
            if (targetIndex < 0 || targetIndex >= children.Count)
            {
                targetIndex = children.Count - 1;
            }
            int start = children.IndexOf(element);
            while (true)
            {
                int index = children.IndexOf(element);
                if (index == targetIndex)
                {
                    break;
                }
                parent.MoveElementUpDown(element, targetIndex < index);
                if (children.IndexOf(element) == index)
                {
                    break;
                }
            }
            return children.IndexOf(element) != start;
        }

        #endregion

        #region Drag and drop

        /// <summary>
        /// Where a dragged element would go when dropped on a node: the new parent and the position
        /// in it (-1: last), or null when the node does not accept it. A category node stands for
        /// its project.
        /// </summary>
        internal static BaseElement GetDropParent(BaseElement dragged, TreeListNode targetNode, out int position)
        {
            position = -1;
            if (dragged == null || targetNode == null || dragged.Parent == null || dragged.IsReadOnly)
            {
                return null;
            }
            BaseElement target = targetNode.Element;
            CategoryTreeNode category = targetNode as CategoryTreeNode;
            if (category != null && !category.IsListOnly)
            {
                target = category.Project;
            }
            if (target == null || target == dragged || target.IsReadOnly)
            {
                return null;
            }
            for (BaseElement ancestor = target.Parent; ancestor != null; ancestor = ancestor.Parent)
            {
                if (ancestor == dragged)
                {
                    return null;
                }
            }
            if (target.ElementType != dragged.ElementType && !target.IsAcceptElement(dragged))
            {
                return null;
            }

            BaseElement parent;
            if (target.ElementType == dragged.ElementType && target.Parent != null)
            {
                // Dropped on one of its kind: it takes that element's place among its siblings.
                parent = target.Parent;
                position = parent.Children.IndexOf(target);
                if (parent.IsReadOnly)
                {
                    return null;
                }
            }
            else
            {
                parent = target;
            }

            if (parent == dragged.Parent)
            {
                int index = parent.Children.IndexOf(dragged);
                int last = parent.Children.Count - 1;
                if (index == (position < 0 ? last : position))
                {
                    return null;
                }
                return parent;
            }
            string message = null;
            return parent.CanAddChild(dragged.ElementType, ref message) ? parent : null;
        }

        /// <summary>
        /// Drops an element on a node: it moves among its siblings, or goes under the node's
        /// element (recreated there from its XML). Returns the element at its new place (a new
        /// object after a change of parent), or null when nothing moved.
        /// </summary>
        internal BaseElement DropElement(BaseElement dragged, TreeListNode targetNode)
        {
            int position;
            if (GetDropParent(dragged, targetNode, out position) == null || !BeginEdit())
            {
                return null;
            }
            // The raw XML applied first may have replaced the element or rebuilt the node.
            BaseElement parent = targetNode.TreeView == ProjectTree && IsInProject(dragged) ? GetDropParent(dragged, targetNode, out position) : null;
            if (parent == null)
            {
                return null;
            }

            BaseElement moved = null;
            if (parent == dragged.Parent)
            {
                if (MoveWithinParent(dragged, position))
                {
                    moved = dragged;
                }
            }
            else
            {
                moved = MoveToParent(dragged, parent, position);
                if (moved == null)
                {
                    MessageBoxUtils.ShowWarningMessage(String.Format(cMessageMoveFailed, dragged.GetShortName()));
                }
            }
            EndEdit();
            if (moved != null)
            {
                ReselectElement(moved);
            }
            return moved;
        }

        /// <summary>
        /// An element cannot change parent, so it is recreated under the new one: a child of its
        /// type is added there and takes the element's XML (a task through ReplaceTask, so that it
        /// gets its typed editor), then the old one goes. On failure the old one is put back.
        /// </summary>
        private BaseElement MoveToParent(BaseElement element, BaseElement newParent, int position)
        {
            BaseElement oldParent = element.Parent;
            int oldIndex = oldParent.Children.IndexOf(element);
            string xml = element.GetXml();
            UsingTaskElement oldUsingTask = element as UsingTaskElement;
            int messageCount = Project.Messages.Count;

            // The old element goes first, so that an import's file is free to be loaded again.
            oldParent.RemoveChild(element);
            if (!(element is ImportElement))
            {
                BaseElement.FreeImports(element);
            }

            BaseElement placeholder = null;
            BaseElement moved = null;
            try
            {
                placeholder = position < 0 ? newParent.AddChild(element.ElementType) : newParent.InsertChild(position, element.ElementType);
                TaskElement task = placeholder as TaskElement;
                if (task != null)
                {
                    List<LogMessage> messages = new List<LogMessage>();
                    moved = ((TargetElement)newParent).ReplaceTask(task, xml, null, messages);
                    AddMessages(messages);
                }
                else if (placeholder != null && placeholder.SetXml(xml, new MoveDependencyFinder()))
                {
                    moved = placeholder;
                    ImportElement import = moved as ImportElement;
                    if (import != null && import.Children.Count == 0)
                    {
                        Project.ParseImports(import);
                    }
                    UsingTaskElement usingTask = moved as UsingTaskElement;
                    if (usingTask != null && oldUsingTask != null)
                    {
                        usingTask.ResolvedPath = oldUsingTask.ResolvedPath;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.TraceEvent(TraceEventType.Warning, e.ToString());
                moved = null;
            }

            if (moved == null)
            {
                if (placeholder != null && placeholder.Parent != null && placeholder.Parent.Children.Contains(placeholder))
                {
                    placeholder.Parent.RemoveChild(placeholder);
                }
                oldParent.InsertChild(oldIndex, element);
                ImportElement import = element as ImportElement;
                if (import != null)
                {
                    // Its file was freed with it: load it again.
                    import.Children.Clear();
                    Project.ParseImports(import);
                }
            }
            ReportNewMessages(messageCount);
            return moved;
        }

        private void ProjectTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeListNode node = e.Item as TreeListNode;
            BaseElement element = node == null ? null : node.Element;
            if (e.Button != MouseButtons.Left || element == null || element.Parent == null || element.IsReadOnly || !ProjectOpen)
            {
                return;
            }
            _draggedElement = element;
            // A node tool tip that opens under the pointer during the drag takes it (Mono), and the drop is lost.
            ProjectTree.ShowNodeToolTips = false;
            try
            {
                DataObject data = new DataObject();
                data.SetData(cDragFormat, element);
                ProjectTree.DoDragDrop(data, DragDropEffects.Move);
            }
            finally
            {
                ProjectTree.ShowNodeToolTips = true;
                _draggedElement = null;
                SetDropHighlight(null);
            }
        }

        private BaseElement GetDraggedElement(IDataObject data)
        {
            BaseElement element = null;
            if (data != null && data.GetDataPresent(cDragFormat))
            {
                element = data.GetData(cDragFormat) as BaseElement;
            }
            return element ?? _draggedElement;
        }

        private TreeListNode GetDropNode(DragEventArgs e)
        {
            Point point = ProjectTree.PointToClient(new Point(e.X, e.Y));
            return ProjectTree.GetNodeAt(point) as TreeListNode;
        }

        private void ProjectTree_DragOver(object sender, DragEventArgs e)
        {
            BaseElement dragged = GetDraggedElement(e.Data);
            TreeListNode node = GetDropNode(e);
            int position;
            bool accepted = dragged != null && GetDropParent(dragged, node, out position) != null;
            e.Effect = accepted ? DragDropEffects.Move : DragDropEffects.None;
            SetDropHighlight(accepted ? node : null);

            // Near the top or bottom edge the tree scrolls.
            if (node != null)
            {
                Point point = ProjectTree.PointToClient(new Point(e.X, e.Y));
                if (point.Y < node.Bounds.Height && node.PrevVisibleNode != null)
                {
                    node.PrevVisibleNode.EnsureVisible();
                }
                else if (point.Y > ProjectTree.ClientSize.Height - node.Bounds.Height && node.NextVisibleNode != null)
                {
                    node.NextVisibleNode.EnsureVisible();
                }
            }
        }

        private void ProjectTree_DragLeave(object sender, EventArgs e)
        {
            SetDropHighlight(null);
        }

        private void ProjectTree_DragDrop(object sender, DragEventArgs e)
        {
            SetDropHighlight(null);
            BaseElement dragged = GetDraggedElement(e.Data);
            TreeListNode node = GetDropNode(e);
            if (dragged == null || node == null)
            {
                return;
            }
            // Done once the drag loop is over: the drop rebuilds nodes and may show messages.
            BeginInvoke(new MethodInvoker(delegate { DropElement(dragged, node); }));
        }

        private void SetDropHighlight(TreeNode node)
        {
            if (_dropHighlight == node)
            {
                return;
            }
            if (_dropHighlight != null)
            {
                _dropHighlight.BackColor = Color.Empty;
                _dropHighlight.ForeColor = Color.Empty;
            }
            _dropHighlight = node;
            if (node != null)
            {
                node.BackColor = SystemColors.Highlight;
                // Mono draws the selected node in its own colours but takes the text colour from
                // the node: the selected node keeps its text colour, or its text would vanish.
                if (node != ProjectTree.SelectedNode)
                {
                    node.ForeColor = SystemColors.HighlightText;
                }
            }
        }

        #endregion

        #region Tree and Item list input

        private void ProjectTree_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click selects the node under the mouse, so that the context menu acts on it.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            TreeNode node = ProjectTree.GetNodeAt(e.X, e.Y);
            if (node != null && ProjectTree.SelectedNode != node)
            {
                ProjectTree.SelectedNode = node;
            }
        }

        private void ProjectTree_KeyDown(object sender, KeyEventArgs e)
        {
            if (!ProjectOpen)
            {
                return;
            }
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                DeleteCommand(false);
            }
            else if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && e.Modifiers == Keys.Control)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                BaseElement element = ProjectTree.SelectedElement;
                if (element != null)
                {
                    MoveElement(element, e.KeyCode == Keys.Up);
                }
            }
        }

        private void ItemListContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            IListTreeNode list = _formItemList.ListNode;
            if (!ProjectOpen || list == null)
            {
                e.Cancel = true;
                return;
            }
            BaseElement parent;
            ElementType type;
            bool canAdd = GetListAddTarget(list, out parent, out type);
            _itemListAddItem.Text = String.Format(cMenuAddRowFormat, GetTypeCaption(type).TrimEnd('.')) + (type == ElementType.Import ? "..." : String.Empty);
            _itemListAddItem.Enabled = canAdd;
            List<BaseElement> rows = _formItemList.SelectedElements;
            bool deletable = rows.Count > 0;
            foreach (BaseElement row in rows)
            {
                deletable &= !row.IsReadOnly && row.Parent != null;
            }
            _itemListDeleteItem.Enabled = deletable;
            _itemListMoveUpItem.Enabled = rows.Count == 1 && CanMove(rows[0], true);
            _itemListMoveDownItem.Enabled = rows.Count == 1 && CanMove(rows[0], false);
        }

        private void ItemListGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click on a row that is not selected selects it alone.
            DataGridView grid = _formItemList.Grid;
            if (e.Button != MouseButtons.Right || e.RowIndex < 0 || e.RowIndex >= grid.Rows.Count || grid.Rows[e.RowIndex].Selected)
            {
                return;
            }
            if (grid.IsCurrentCellInEditMode)
            {
                grid.EndEdit();
            }
            grid.ClearSelection();
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[Math.Max(e.ColumnIndex, 0)];
            grid.Rows[e.RowIndex].Selected = true;
        }

        private void ItemListGrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (!ProjectOpen || _formItemList.Grid.IsCurrentCellInEditMode)
            {
                return;
            }
            if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None)
            {
                e.Handled = true;
                DeleteElements(_formItemList.SelectedElements);
            }
            else if (e.KeyCode == Keys.Insert && e.Modifiers == Keys.None)
            {
                e.Handled = true;
                AddListRow();
            }
            else if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && e.Modifiers == Keys.Control)
            {
                e.Handled = true;
                MoveListRow(e.KeyCode == Keys.Up);
            }
        }

        /// <summary>
        /// Where a new row of the Item list goes: the group of a group node, the project of a
        /// category node, or the last group of the project for the Properties and Items
        /// categories. False when the list cannot take a row.
        /// </summary>
        private static bool GetListAddTarget(IListTreeNode list, out BaseElement parent, out ElementType type)
        {
            type = list.ChildElementType;
            parent = null;
            CategoryTreeNode category = list as CategoryTreeNode;
            if (category != null)
            {
                parent = category.Project;
                if (category.IsListOnly)
                {
                    return !category.Project.Imported;
                }
            }
            else
            {
                parent = ((TreeListNode)list).Element;
            }
            string refusal = null;
            return parent != null && Offers(parent, type, ref refusal);
        }

        /// <summary>
        /// Adds a row to the Item list: a child of the list's type to its group (an Import asks
        /// for its file), and starts editing its first cell. Returns the new element, or null.
        /// </summary>
        internal BaseElement AddListRow()
        {
            IListTreeNode list = _formItemList.ListNode;
            if (!ProjectOpen || list == null)
            {
                return null;
            }
            BaseElement parent;
            ElementType type;
            GetListAddTarget(list, out parent, out type);
            if (parent == null)
            {
                return null;
            }
            AddRequest request = new AddRequest();
            request.Parent = parent;
            request.Type = type;
            CategoryTreeNode category = list as CategoryTreeNode;
            if (category != null)
            {
                request.GroupType = category.ListGroupType;
            }
            BaseElement child = AddChild(request);
            if (child == null)
            {
                return null;
            }
            if (ProjectTree.SelectedElement == child)
            {
                // An Import selects itself (it shows its imported file).
                return child;
            }
            _formItemList.RefreshList();
            _formItemList.SelectRow(child, true);
            return child;
        }

        #endregion

        #region Common steps

        /// <summary>
        /// Before a change: a project is open, and unsaved raw XML of the selected element was
        /// applied or dropped (false when the user cancelled).
        /// </summary>
        private bool BeginEdit()
        {
            if (!ProjectOpen)
            {
                return false;
            }
            return !_formRawXml.CancelXmlChanges();
        }

        /// <summary>
        /// After a change: the tree shows it now (not only once the queued refresh runs), and the
        /// title has the dirty mark.
        /// </summary>
        private void EndEdit()
        {
            ProjectTree.CheckModifiedNodes();
            // A rebuilt node may leave the tree holding the old one as its selection: the new node
            // of the same element (or category) takes it over.
            TreeListNode selected = ProjectTree.SelectedListNode;
            if (selected != null && selected.TreeView != ProjectTree)
            {
                TreeListNode node = ProjectTree.FindNodeByKey(ProjectTreeView.GetNodeKey(selected));
                if (node != null)
                {
                    ProjectTree.SelectedNode = node;
                }
            }
            UpdateTitle();
        }

        /// <summary>
        /// Selects the node of an element again after its node was rebuilt: the tree may still
        /// hold the old node, taken out of it, as its selection.
        /// </summary>
        private void ReselectElement(BaseElement element)
        {
            TreeListNode selected = ProjectTree.SelectedListNode;
            if (selected != null && selected.TreeView == ProjectTree && selected.Element == element)
            {
                return;
            }
            ProjectTree.SelectElement(element);
        }

        /// <summary>
        /// Selects a new element in the tree and brings the Properties tab to the front, where it
        /// is named.
        /// </summary>
        private void SelectAndShow(BaseElement element)
        {
            if (SelectElement(element))
            {
                ShowPane(_formProperties);
            }
        }

        #endregion
    }
}
