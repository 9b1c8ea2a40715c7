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

    public class TreePathEventArgs : EventArgs
    {
    }

    public class TreeNodeAdvMouseEventArgs : MouseEventArgs
    {
        public TreeNodeAdvMouseEventArgs(MouseEventArgs e)
            : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            ModifierKeys = Control.ModifierKeys;
        }

        public Keys ModifierKeys { get; private set; }
    }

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

        public int Index
        {
            get { return Parent == null ? -1 : Parent.Children.IndexOf(this); }
        }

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

        internal int Level
        {
            get { return Parent == null ? -1 : Parent.Level + 1; }
        }
    }

    public class TreeColumn
    {
        internal TreeViewAdv Owner;
        private string header = "";
        private int width = 50;
        private bool isVisible = true;
        private Color bgColor = Color.Empty;
        private HorizontalAlignment textAlign = HorizontalAlignment.Left;

        public string Header
        {
            get { return header; }
            set { header = value; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = value; Changed(); }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; Changed(); }
        }

        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; Changed(); }
        }

        public HorizontalAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; Changed(); }
        }

        private void Changed()
        {
            if (Owner != null)
                Owner.Invalidate();
        }
    }
}
