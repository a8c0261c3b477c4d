using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BuildSidekick.Controls
{
    /// <summary>
    /// The children of a project tree or of one of its nodes (INodesContainer.Nodes). It is a typed
    /// view over the underlying TreeNodeCollection, so the tree control and its nodes give the same
    /// access to their children. Removing nodes through it detaches them from their elements'
    /// events.
    /// </summary>
    public class TreeListNodeCollection : IEnumerable<TreeListNode>
    {
        private readonly TreeNodeCollection _nodes;

        internal TreeListNodeCollection(TreeNodeCollection nodes)
        {
            if (nodes == null)
            {
                throw new ArgumentNullException("nodes");
            }
            _nodes = nodes;
        }

        public int Count
        {
            get { return _nodes.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return (TreeListNode)_nodes[index]; }
        }

        public TreeListNode Add(TreeListNode node)
        {
            _nodes.Add(node);
            return node;
        }

        public void Insert(int index, TreeListNode node)
        {
            _nodes.Insert(index, node);
        }

        public void Remove(TreeListNode node)
        {
            node.Detach();
            _nodes.Remove(node);
        }

        public void Clear()
        {
            foreach (TreeListNode node in this)
            {
                node.Detach();
            }
            _nodes.Clear();
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            // A copy, so that a caller may change the collection while it walks it.
            List<TreeListNode> nodes = new List<TreeListNode>(_nodes.Count);
            foreach (TreeNode node in _nodes)
            {
                TreeListNode listNode = node as TreeListNode;
                if (listNode != null)
                {
                    nodes.Add(listNode);
                }
            }
            return nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
