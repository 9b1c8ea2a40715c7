// Replacement for the Aga.Controls.Tree library (PMT's customised build), written from the program's calls:
// the node controls. Each shows, in column Column of its tree, the value of the data node's property named
// DataPropertyName (read and written by reflection); NodeTextBox/NodeComboBox edit it in place when EditEnabled,
// NodeCheckBox shows and toggles a bool property.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
    public abstract class NodeControl
    {
        public TreeViewAdv Parent { get; internal set; }

        public int Column { get; set; }

        public string DataPropertyName { get; set; }

        public bool EditEnabled { get; set; }

        public IToolTipProvider ToolTipProvider { get; set; }

        private PropertyInfo GetProperty(TreeNodeAdv node)
        {
            if (string.IsNullOrEmpty(DataPropertyName))
                return null;
            return node.Tag.GetType().GetProperty(DataPropertyName);
        }

        internal object GetValue(TreeNodeAdv node)
        {
            PropertyInfo p = GetProperty(node);
            return p == null ? null : p.GetValue(node.Tag, null);
        }

        // false when the node has no such property, or it cannot take the value
        internal bool SetValue(TreeNodeAdv node, object value)
        {
            PropertyInfo p = GetProperty(node);
            if (p == null)
                return false;
            try
            {
                if (value != null && !p.PropertyType.IsInstanceOfType(value))
                    value = Convert.ChangeType(value, p.PropertyType);
                p.SetValue(node.Tag, value, null);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public abstract class EditableControl : NodeControl
    {
        public event CancelEventHandler EditorShowing;

        public HorizontalAlignment TextAlign { get; set; }

        public Font Font { get; set; }

        internal bool OnEditorShowing()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (EditorShowing != null)
                EditorShowing(this, e);
            return !e.Cancel;
        }
    }

    public class NodeTextBox : EditableControl
    {
        public MaskedTextBox MaskedTexBox { get; set; }
    }

    public class NodeComboBox : EditableControl
    {
        public object[] DropDownItems { get; set; }
    }

    public class NodeCheckBox : NodeControl
    {
        public event EventHandler<TreePathEventArgs> CheckStateChanged;

        public NodeCheckBox()
        {
            EditEnabled = true;
        }

        internal void Toggle(TreeNodeAdv node)
        {
            object v = GetValue(node);
            if (v is bool && SetValue(node, !(bool)v) && CheckStateChanged != null)
                CheckStateChanged(this, new TreePathEventArgs());
        }
    }
}
