// Replacement for the Aga.Controls.Tree library (PMT's customised build), written from the program's calls:
// the data side of the tree. A TreeModel holds the top-level data Nodes; every Node holds its children in Nodes,
// whose Add/Insert/Remove set and clear Parent, take a node away from its old parent first, and tell the tree
// that shows the model. Top-level nodes have Parent == null.
using System.Collections.ObjectModel;
using System.Drawing;

namespace Aga.Controls.Tree
{
    public class Node
    {
        private readonly NodeCollection nodes;
        internal Node parent;
        internal TreeModel model;

        public Node()
        {
            nodes = new NodeCollection(this);
            Text = "";
        }

        public Node(string id)
            : this()
        {
            Id = id;
        }

        public string Id { get; set; }

        public string Text { get; set; }

        public Color TextColor { get; set; }

        public Color BgColor { get; set; }

        public Collection<Node> Nodes
        {
            get { return nodes; }
        }

        public Node Parent
        {
            get { return (parent == null || parent.model != null) ? null : parent; }
        }

        public int Index
        {
            get { return parent == null ? -1 : parent.nodes.IndexOf(this); }
        }

        internal TreeViewAdv FindTree()
        {
            Node n = this;
            while (n.parent != null)
                n = n.parent;
            return n.model == null ? null : n.model.Tree;
        }
    }

    internal class NodeCollection : Collection<Node>
    {
        private readonly Node owner;

        public NodeCollection(Node owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Node item)
        {
            if (item.parent != null)
            {
                if (item.parent == owner && IndexOf(item) < index)
                    index--;
                item.parent.Nodes.Remove(item);
            }
            base.InsertItem(index, item);
            item.parent = owner;
            TreeViewAdv tree = owner.FindTree();
            if (tree != null)
                tree.OnNodeInserted(owner, index, item);
        }

        protected override void RemoveItem(int index)
        {
            Node item = this[index];
            base.RemoveItem(index);
            item.parent = null;
            TreeViewAdv tree = owner.FindTree();
            if (tree != null)
                tree.OnNodeRemoved(item);
        }

        protected override void ClearItems()
        {
            foreach (Node n in this)
                n.parent = null;
            base.ClearItems();
            TreeViewAdv tree = owner.FindTree();
            if (tree != null)
                tree.OnNodesCleared(owner);
        }
    }

    public class TreeModel
    {
        private readonly Node root = new Node();

        internal TreeViewAdv Tree;

        public TreeModel()
        {
            root.model = this;
        }

        public Collection<Node> Nodes
        {
            get { return root.Nodes; }
        }

        internal Node Root
        {
            get { return root; }
        }
    }
}
