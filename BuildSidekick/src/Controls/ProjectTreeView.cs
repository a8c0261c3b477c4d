using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// The project tree. Ordered mode shows the elements in document order; Categorized mode puts
    /// the elements directly under each project (the root and every imported one) under a node per
    /// CategoryType (an imported project shows only the categories it has). Imported projects hang
    /// under their Import elements. Nodes follow their elements' ElementModified: captions and
    /// icons are refreshed, and a node whose element's children changed gets its child nodes
    /// rebuilt.
    /// </summary>
    public class ProjectTreeView : TreeView, INodesContainer
    {
        private ProjectTreeViewMode _viewMode = ProjectTreeViewMode.Ordered;
        private ProjectElement _project;
        private TreeListNodeCollection _nodes;
        private readonly HashSet<ElementTreeNode> _pendingChecks = new HashSet<ElementTreeNode>();
        private bool _checkScheduled;

        /// <summary>
        /// Raised after the element of a node was modified and the node was refreshed.
        /// </summary>
        public event EventHandler<ElementEventArgs> ElementModified;

        /// <summary>
        /// Raised when the element of a node refused a value, with the messages saying why.
        /// </summary>
        public event EventHandler<ValidationEventArgs> ValidationFailed;

        /// <summary>
        /// Raised for a key before the tree acts on it (Mono's TreeView moves the selection on
        /// the arrow keys before it raises KeyDown); a handler that sets Handled keeps the key
        /// from the tree.
        /// </summary>
        public event KeyEventHandler CommandKeyDown;

        public ProjectTreeView()
        {
            HideSelection = false;
            ShowNodeToolTips = true;
            ImageList = ImageListProvider.ImageList;
            StateImageList = ImageListProvider.StateImageList;
        }

        /// <summary>
        /// The root nodes (the project node).
        /// </summary>
        public new TreeListNodeCollection Nodes
        {
            get
            {
                if (_nodes == null)
                {
                    _nodes = new TreeListNodeCollection(base.Nodes);
                }
                return _nodes;
            }
        }

        /// <summary>
        /// The project shown, or null.
        /// </summary>
        public ProjectElement Project
        {
            get { return _project; }
        }

        public ProjectTreeViewMode ViewMode
        {
            get { return _viewMode; }
            set
            {
                if (_viewMode == value)
                {
                    return;
                }
                _viewMode = value;
                RefreshTree();
            }
        }

        public TreeListNode SelectedListNode
        {
            get { return SelectedNode as TreeListNode; }
        }

        /// <summary>
        /// The element of the selected node, or null (no selection, or a category node).
        /// </summary>
        public BaseElement SelectedElement
        {
            get
            {
                TreeListNode node = SelectedListNode;
                return node == null ? null : node.Element;
            }
        }

        /// <summary>
        /// Shows a project (null empties the tree). The project node is expanded.
        /// </summary>
        public void LoadProject(ProjectElement project)
        {
            BeginUpdate();
            try
            {
                Nodes.Clear();
                _project = project;
                if (_project != null)
                {
                    TreeListNode root = CreateNode(_project);
                    Nodes.Add(root);
                    root.Expand();
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Rebuilds every node from the project, keeping the expanded nodes and the selection where
        /// their elements still exist.
        /// </summary>
        public void RefreshTree()
        {
            if (_project == null)
            {
                LoadProject(null);
                return;
            }

            HashSet<object> expanded = GetExpandedKeys(GetAllNodes());
            object selectedKey = SelectedListNode == null ? null : GetNodeKey(SelectedListNode);

            BeginUpdate();
            try
            {
                Nodes.Clear();
                TreeListNode root = CreateNode(_project);
                Nodes.Add(root);
                RestoreExpansion(root, expanded);
                root.Expand();
                if (selectedKey != null)
                {
                    // A node that is gone (a category in Ordered mode) leaves the project selected.
                    SelectedNode = FindNodeByKey(selectedKey) ?? root;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Points a node at a (possibly new) element and rebuilds its children.
        /// </summary>
        public void ReplaceNodeElement(ElementTreeNode node, BaseElement element)
        {
            node.SetElement(element);
            RebuildChildren(node);
        }

        /// <summary>
        /// Rebuilds the child nodes of a node from its element, keeping their expansion.
        /// </summary>
        public void RebuildChildren(TreeListNode node)
        {
            HashSet<object> expanded = GetExpandedKeys(GetAllNodes(node.Nodes));

            BeginUpdate();
            try
            {
                node.Nodes.Clear();
                AddChildNodes(node);
                foreach (TreeListNode child in node.Nodes)
                {
                    RestoreExpansion(child, expanded);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// The first node (in tree order) showing the element, or null.
        /// </summary>
        public ElementTreeNode FindNode(BaseElement element)
        {
            if (element == null)
            {
                return null;
            }
            foreach (TreeListNode node in GetAllNodes())
            {
                if (ReferenceEquals(node.Element, element))
                {
                    return node as ElementTreeNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Selects the node of an element and scrolls it into view. False when no node shows it.
        /// </summary>
        public bool SelectElement(BaseElement element)
        {
            ElementTreeNode node = FindNode(element);
            if (node == null)
            {
                return false;
            }
            SelectedNode = node;
            node.EnsureVisible();
            return SelectedNode == node;
        }

        /// <summary>
        /// Every node, depth first in tree order.
        /// </summary>
        public IEnumerable<TreeListNode> GetAllNodes()
        {
            return GetAllNodes(Nodes);
        }

        private static IEnumerable<TreeListNode> GetAllNodes(TreeListNodeCollection nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                foreach (TreeListNode child in GetAllNodes(node.Nodes))
                {
                    yield return child;
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (CommandKeyDown != null)
            {
                CommandKeyDown(this, e);
                if (e.Handled)
                {
                    return;
                }
            }
            base.OnKeyDown(e);
        }

        internal void OnNodeValidationFailed(ValidationEventArgs e)
        {
            if (ValidationFailed != null)
            {
                ValidationFailed(this, e);
            }
        }

        internal void OnNodeElementModified(ElementTreeNode node)
        {
            node.UpdateCaption();

            // The child nodes are compared with the element's children once the change is over:
            // a change comes as several events (the element, then each ancestor), and some
            // changes are completed by their caller after the event (raw XML replacing a task
            // repoints the task's node).
            _pendingChecks.Add(node);
            if (!_checkScheduled)
            {
                _checkScheduled = true;
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(CheckModifiedNodes));
                }
                else
                {
                    CheckModifiedNodes();
                }
            }

            if (ElementModified != null)
            {
                ElementModified(this, new ElementEventArgs(node.Element));
            }
        }

        /// <summary>
        /// Rebuilds the child nodes of the modified nodes whose elements' children changed.
        /// </summary>
        public void CheckModifiedNodes()
        {
            _checkScheduled = false;
            List<ElementTreeNode> nodes = new List<ElementTreeNode>(_pendingChecks);
            _pendingChecks.Clear();
            if (IsDisposed)
            {
                return;
            }
            // Parents first: rebuilding a parent detaches the old nodes below it.
            nodes.Sort(delegate(ElementTreeNode a, ElementTreeNode b) { return a.Level.CompareTo(b.Level); });
            foreach (ElementTreeNode node in nodes)
            {
                if (node.TreeView == this && !ChildNodesMatch(node))
                {
                    RebuildChildren(node);
                }
            }
        }

        #region Building

        private TreeListNode CreateNode(BaseElement element)
        {
            ElementTreeNode node = ElementListTreeNode.IsListElement(element)
                ? new ElementListTreeNode(element)
                : new ElementTreeNode(element);
            AddChildNodes(node);
            return node;
        }

        private void AddChildNodes(TreeListNode node)
        {
            CategoryTreeNode category = node as CategoryTreeNode;
            if (category != null)
            {
                foreach (BaseElement element in category.GetCategoryElements())
                {
                    node.Nodes.Add(CreateNode(element));
                }
                return;
            }

            BaseElement parent = node.Element;
            if (parent == null)
            {
                return;
            }

            ProjectElement project = parent as ProjectElement;
            if (project != null && _viewMode == ProjectTreeViewMode.Categorized)
            {
                foreach (CategoryType type in Enum.GetValues(typeof(CategoryType)))
                {
                    CategoryTreeNode categoryNode = new CategoryTreeNode(project, type);
                    AddChildNodes(categoryNode);
                    // An imported project cannot be edited, so its empty categories are left out.
                    if (project.Imported && categoryNode.Nodes.Count == 0 && categoryNode.GetElementList().Count == 0)
                    {
                        continue;
                    }
                    node.Nodes.Add(categoryNode);
                }
                // Elements that no category lists stay directly under the project.
                foreach (BaseElement child in project.Children)
                {
                    if (!child.BelongsToCategory)
                    {
                        node.Nodes.Add(CreateNode(child));
                    }
                }
                return;
            }

            foreach (BaseElement child in parent.Children)
            {
                node.Nodes.Add(CreateNode(child));
            }
        }

        /// <summary>
        /// True when the child nodes show exactly what AddChildNodes would build now.
        /// </summary>
        private bool ChildNodesMatch(TreeListNode node)
        {
            List<BaseElement> expected = new List<BaseElement>();
            List<BaseElement> actual = new List<BaseElement>();
            BaseElement parent = node.Element;
            if (parent == null)
            {
                return true;
            }

            ProjectElement project = parent as ProjectElement;
            if (project != null && _viewMode == ProjectTreeViewMode.Categorized)
            {
                foreach (TreeListNode child in node.Nodes)
                {
                    CategoryTreeNode category = child as CategoryTreeNode;
                    if (category != null)
                    {
                        expected.AddRange(category.GetCategoryElements());
                        foreach (TreeListNode grandChild in category.Nodes)
                        {
                            actual.Add(grandChild.Element);
                        }
                    }
                    else
                    {
                        actual.Add(child.Element);
                    }
                }
                foreach (BaseElement child in project.Children)
                {
                    if (!child.BelongsToCategory)
                    {
                        expected.Add(child);
                    }
                }
            }
            else
            {
                expected.AddRange(parent.Children);
                foreach (TreeListNode child in node.Nodes)
                {
                    actual.Add(child.Element);
                }
            }

            if (expected.Count != actual.Count)
            {
                return false;
            }
            for (int i = 0; i < expected.Count; i++)
            {
                if (!ReferenceEquals(expected[i], actual[i]))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Expansion state

        /// <summary>
        /// Identifies a node across rebuilds: its element, or its project and category.
        /// </summary>
        internal static object GetNodeKey(TreeListNode node)
        {
            CategoryTreeNode category = node as CategoryTreeNode;
            if (category != null)
            {
                return new KeyValuePair<ProjectElement, CategoryType>(category.Project, category.Category);
            }
            return node.Element;
        }

        private static HashSet<object> GetExpandedKeys(IEnumerable<TreeListNode> nodes)
        {
            HashSet<object> expanded = new HashSet<object>();
            foreach (TreeListNode node in nodes)
            {
                if (node.IsExpanded)
                {
                    expanded.Add(GetNodeKey(node));
                }
            }
            return expanded;
        }

        private static void RestoreExpansion(TreeListNode node, HashSet<object> expanded)
        {
            foreach (TreeListNode child in node.Nodes)
            {
                RestoreExpansion(child, expanded);
            }
            object key = GetNodeKey(node);
            if (key != null && expanded.Contains(key))
            {
                node.Expand();
            }
        }

        /// <summary>
        /// The first node (in tree order) with that key (GetNodeKey), or null.
        /// </summary>
        internal TreeListNode FindNodeByKey(object key)
        {
            foreach (TreeListNode node in GetAllNodes())
            {
                if (Equals(GetNodeKey(node), key))
                {
                    return node;
                }
            }
            return null;
        }

        #endregion
    }
}
