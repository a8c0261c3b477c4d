using System;
using System.Windows.Forms;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// Base of the nodes of the project tree. Its children are reached through the typed Nodes
    /// collection (INodesContainer), as the tree's own are. A node says which document tabs go with
    /// it (VisibleTabs).
    /// </summary>
    public abstract class TreeListNode : TreeNode, INodesContainer
    {
        private TreeListNodeCollection _nodes;

        protected TreeListNode()
        {
        }

        /// <summary>
        /// The child nodes.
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
        /// The parent node, or null for a root node.
        /// </summary>
        public new TreeListNode Parent
        {
            get { return base.Parent as TreeListNode; }
        }

        /// <summary>
        /// The tree holding the node, or null while the node is detached.
        /// </summary>
        public ProjectTreeView ProjectTree
        {
            get { return TreeView as ProjectTreeView; }
        }

        /// <summary>
        /// The element the node stands for; null for nodes that group elements (category nodes).
        /// </summary>
        public virtual BaseElement Element
        {
            get { return null; }
        }

        /// <summary>
        /// The document tabs shown while this node is selected.
        /// </summary>
        public abstract VisibleTabs VisibleTabs { get; }

        /// <summary>
        /// Refreshes the caption, tool tip and icons from the element.
        /// </summary>
        public abstract void UpdateCaption();

        /// <summary>
        /// Stops listening to the element of this node and of every node below it. Called when the
        /// node leaves the tree.
        /// </summary>
        protected internal virtual void Detach()
        {
            foreach (TreeNode child in base.Nodes)
            {
                TreeListNode node = child as TreeListNode;
                if (node != null)
                {
                    node.Detach();
                }
            }
        }
    }
}
