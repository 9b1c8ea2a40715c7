// Replacement for the Aga.Controls.Tree library (PMT's customised build), written from the program's calls:
// the view-side small types: TreeNodeAdv (one shown row, Tag = its data Node), TreeColumn, TreeSelectionMode,
// DropPosition, the event argument classes and the tool-tip provider interface.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
    public enum TreeSelectionMode
    {
        Single,
        Multi,
        MultiSameParent
    }

    public interface IToolTipProvider
    {
        string GetToolTip(TreeNodeAdv node);
    }

    /// <summary>
    /// Carries no data here, unlike Aga's TreePathEventArgs, which holds the affected TreePath in
    /// its Path property.
    /// </summary>
    public class TreePathEventArgs : EventArgs
    {
    }

    public class TreeNodeAdvMouseEventArgs : MouseEventArgs
    {
        internal TreeNodeAdvMouseEventArgs(MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            ModifierKeys = Control.ModifierKeys;
        }

        public Keys ModifierKeys { get; private set; }
    }

    /// <summary>
    /// Keeps only the target node; Aga's DropPosition also tells whether the drop falls before,
    /// inside or after that node.
    /// </summary>
    public struct DropPosition
    {
        public TreeNodeAdv Node { get; set; }
    }

    public class TreeNodeAdv
    {
        private readonly TreeViewAdv tree;
        internal readonly List<TreeNodeAdv> Children = new List<TreeNodeAdv>();
        internal bool expanded;

        internal TreeNodeAdv(TreeViewAdv tree, Node tag)
        {
            this.tree = tree;
            Tag = tag;
            Nodes = Children.AsReadOnly();
        }

        public object Tag { get; private set; }

        public TreeNodeAdv Parent { get; internal set; }

        public ReadOnlyCollection<TreeNodeAdv> Nodes { get; private set; }

        public bool IsExpanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                    return;
                expanded = value;
                tree.OnRowsChanged();
            }
        }

        public bool IsSelected
        {
            get { return tree.selection.Contains(this); }
            set { tree.SetSelected(this, value); }
        }

        internal int Index
        {
            get { return Parent.Children.IndexOf(this); }
        }

        internal int Level
        {
            get { return Parent == null ? -1 : Parent.Level + 1; }
        }
    }

    public class TreeColumn
    {
        internal TreeViewAdv Owner;
        private bool isVisible = true;

        public TreeColumn()
        {
            Width = 50;
        }

        public string Header { get; set; }

        public int Width { get; set; }

        public Color BgColor { get; set; }

        public HorizontalAlignment TextAlign { get; set; }

        // shown or hidden at run time by the screens, so the tree is painted again
        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                if (Owner != null)
                    Owner.Invalidate();
            }
        }
    }
}
