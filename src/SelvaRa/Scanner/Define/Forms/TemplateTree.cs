/*
 * Shows the document as a tree: a root node tagged with the document, its pages below, and each
 * page's controls nested by container. UpdateTool rebuilds or resyncs the nodes and selects the
 * node of the designer's current selection. Choosing a node sets the designer selection and brings
 * the object into view. The updatingTree flag keeps code-driven node selection from feeding back
 * into the designer. Updates arriving while hidden are skipped and replayed once the control
 * becomes visible.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SelvaRa.Scanner.Define.Forms;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;
using IContainerControl = SelvaRa.Scanner.Define.Objects.IContainerControl;

namespace SelvaRa.Scanner.Define.Forms
{
	[ToolboxBitmap(typeof(TemplateTree)), System.ComponentModel.ToolboxItem(true)]
	public class TemplateTree : MainToolControl
	{
		private System.ComponentModel.IContainer components;
	    /// <summary>
	    /// Remembers that an Init request came while hidden, so VisibleChangedHandler replays it as
	    /// an Init.
	    /// </summary>
	    private bool refreshImageList;
        private ControlLocalizer localizer;
        private GroupBox documentTreeGroupBox;
        private TreeView treeView;
        private ImageList imageList;
        private bool updatingTree;

		public TemplateTree()
		{
		    updatingTree = false;
		    refreshImageList = false;
		    InitializeComponent();
            AfterInitializeComponent();
		}

        [DefaultValue("Document Tree")]
	    public string Caption
        {
            get { return documentTreeGroupBox.Text; }
            set { documentTreeGroupBox.Text = value; }
        }

	    private void VisibleChangedHandler(object sender, EventArgs e)
        {
            if (!Visible || Designer == null) return;
            MainToolArgs args = new MainToolArgs();
            args.DocumentChanged = true;
            args.SelectionChange = true;
            args.Init |= refreshImageList;
            refreshImageList = false;
            UpdateTool(args);
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Depth-first search comparing Tag by reference; returns null when nothing under node
        /// carries tag.
        /// </summary>
        private TreeNode GetTreeNodeFromTag(TreeNode node, object tag)
        {
            if (node.Tag == tag)
                return node;
            TreeNode result;
            foreach (TreeNode subNode in node.Nodes)
            {
                result = GetTreeNodeFromTag(subNode, tag);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// Unlike GetTreeNodeFromTag, this looks at direct children only.
        /// </summary>
        private TreeNode GetTreeNodeForObject(TreeNode node, McControl control)
        {
            foreach (TreeNode subNode in node.Nodes)
                if (subNode.Tag == control)
                    return subNode;
            return null;
        }

        /// <summary>
        /// Appends each control type's toolbox bitmap, treating white as transparent, after the two
        /// images from the resource stream. The first control type therefore lands at index 2,
        /// which matches UpdateTreeNode's position-in-ControlTypes plus 2. Types without a bitmap
        /// add no image.
        /// </summary>
        private void AfterInitializeComponent()
        {
            object[] attributes;
            ToolboxBitmapAttribute bitmapAttribute;
            Image image;
            int idx;
            foreach (Type type in McControl.ControlTypes)
            {
                attributes = type.GetCustomAttributes(typeof(ToolboxBitmapAttribute), true);
                if (attributes.Length != 0)
                {
                    bitmapAttribute = (ToolboxBitmapAttribute)attributes[0];
                    image = bitmapAttribute.GetImage(type);
					if (image==null)continue;
                    idx = imageList.Images.Add(image, Color.White);
                }
            }
            UpdateDocumentTree();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (TemplateTree));
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.documentTreeGroupBox = new System.Windows.Forms.GroupBox();
            this.localizer = new SelvaRa.Scanner.Tools.ControlLocalizer(this.components);
            this.documentTreeGroupBox.SuspendLayout();
            this.SuspendLayout();
            //
            // treeView
            //
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList;
            this.treeView.Location = new System.Drawing.Point(3, 16);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.Size = new System.Drawing.Size(162, 197);
            this.treeView.TabIndex = 0;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeViewAfterSelect);
            this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TreeViewKeyDown);
            //
            // imageList
            //
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            //
            // documentTreeGroupBox
            //
            this.documentTreeGroupBox.Controls.Add(this.treeView);
            this.documentTreeGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.documentTreeGroupBox.Location = new System.Drawing.Point(0, 0);
            this.documentTreeGroupBox.Name = "documentTreeGroupBox";
            this.documentTreeGroupBox.Size = new System.Drawing.Size(168, 216);
            this.documentTreeGroupBox.TabIndex = 1;
            this.documentTreeGroupBox.TabStop = false;
            this.documentTreeGroupBox.Text = "Cây Cấu Trúc Mẫu";
            //
            // localizer
            //
            this.localizer.Control = this;
            this.localizer.Section = "DesignerDocumentTree";
            //
            // DesignerDocumentTree
            //
            this.Controls.Add(this.documentTreeGroupBox);
            this.Name = "DesignerDocumentTree";
            this.Size = new System.Drawing.Size(168, 216);
            this.VisibleChanged += new System.EventHandler(this.VisibleChangedHandler);
            this.documentTreeGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

	    private void UpdateDocumentTree()
	    {
	        treeView.Nodes.Clear();
	        if (Designer == null || Designer.Document == null)
	            return;
            // The root gets no image (index -1); UpdateTreeNode fills in its children later.
            TreeNode node = new TreeNode("+", -1, -1);
	        node.Tag = Designer.Document;
            int i = treeView.Nodes.Add(node);
	    }

	    private void SelectTreeNodeForTag(object tagObject)
        {
            if (treeView.Nodes == null || treeView.Nodes.Count<=0)
                return;
            // node is null when the object has no node, which clears the tree selection. Assigning
            // only on change avoids a redundant AfterSelect.
            TreeNode node = GetTreeNodeFromTag(treeView.Nodes[0], tagObject);
            if (treeView.SelectedNode != node)
                treeView.SelectedNode = node;
        }

        private void TreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
			// Acts only on user choices: it is skipped during UpdateTool and when the node already
			// holds the main selection. Pages also switch the shown page, controls are scrolled
			// into view, and the root selects the document.
			if (updatingTree==false && treeView.SelectedNode != null && Designer.Selection.Main != treeView.SelectedNode.Tag)
            {
                Designer.Selection.SelectedObject = treeView.SelectedNode.Tag;
                if (treeView.SelectedNode.Tag is McPage)
                    Designer.PageNumber = Designer.Document.Pages.IndexOf(treeView.SelectedNode.Tag as McPage);
                else if (treeView.SelectedNode.Tag is McControl)
                    Designer.ViewController.EnsureVisible(treeView.SelectedNode.Tag as McControl);
                else
                    Designer.Selection.SelectedObject = Designer.Document;
            }
        }

        private void TreeViewKeyDown(object sender, KeyEventArgs e)
        {
            // Deletes the designer's whole current selection, which may hold more objects than the
            // chosen node.
            if (e.KeyCode == Keys.Delete && treeView.SelectedNode != null &&
                !Designer.Selection.IsEmpty)
                Designer.DeleteSelectedObjects();
        }

        private void UpdateTreeNode(TreeNode node)
        {
            // Pages are labelled PageOrder plus one, so PageOrder 0 reads as page 1; fields are
            // labelled by their Text. Other controls keep the Name given when their node was made.
            if (node.Tag is McPage) node.Text = "Trang " + ((node.Tag as McPage).PageOrder+1);
            if (node.Tag is McField) node.Text = "Vùng: " + (node.Tag as McField).Text;
            IList nodeList = null;
            if (node.Tag is McTemplate)
                nodeList = (node.Tag as McTemplate).Pages;
            else if (node.Tag is IContainerControl)
                nodeList = (node.Tag as IContainerControl).Controls;

            if (nodeList == null)
                return;

            // Stale nodes are collected first and removed afterwards, because removing from Nodes
            // while enumerating it would break the loop.
            ArrayList remove = new ArrayList();
			int nIdx;
            foreach (TreeNode subNode in node.Nodes)
            {
                if (!nodeList.Contains(subNode.Tag))
                    nIdx = remove.Add(subNode);
            }
            foreach (TreeNode subNode in remove)
                node.Nodes.Remove(subNode);

			TreeNode nod;
            // Visiting nodeList in order and placing each node at its list index keeps children in
            // list order. With list [A, B] and nodes [B, A], A moves from 1 to 0 and B is already
            // at 1. Each child is then synced recursively.
            foreach (McControl control in nodeList)
            {
                nod = GetTreeNodeForObject(node, control);
                if (nod == null)
                {
                    nod = new TreeNode(control.Name);
                    nod.Tag = control;
                    if (!(control is McPage))
                        nod.ImageIndex = McControl.ControlTypes.IndexOf(control.GetType()) + 2;
                    else
                        nod.ImageIndex = 1;
                    nod.SelectedImageIndex = nod.ImageIndex;
                    node.Nodes.Insert(nodeList.IndexOf(control), nod);
                }
                else // exists...
                {
                    if (node.Nodes.IndexOf(nod) != nodeList.IndexOf(control))
                    {
                        node.Nodes.Remove(nod);
                        node.Nodes.Insert(nodeList.IndexOf(control), nod);
                    }
                }
                UpdateTreeNode(nod);
            }
        }

		public override void UpdateTool(MainToolArgs args)
		{
		    if (Visible==false) 
			{
				// Only Init is remembered; VisibleChangedHandler already requests document and
				// selection updates.
				refreshImageList |= args.Init;
				return;
			}
			treeView.BeginUpdate();
			// Set so that node selections made here are ignored by TreeViewAfterSelect;
			// BeginUpdate holds redraws until EndUpdate.
			updatingTree = true;
			if (args.DocumentChanged || args.Init)
			{
				// The root is rebuilt only when missing or on Init; otherwise the existing nodes
				// are resynced in place.
				if (treeView.Nodes.Count == 0 || args.Init)
					UpdateDocumentTree();
				if (Designer.Document != null) UpdateTreeNode(treeView.Nodes[0]);
				if (Designer.Selection.SelectedObject != null)
					SelectTreeNodeForTag(Designer.Selection.SelectedObject);
			}
			if (args.SelectionChange)
				if (Designer.Selection.SelectedObject != null)
				SelectTreeNodeForTag(Designer.Selection.SelectedObject);
			updatingTree = false;
			treeView.EndUpdate();
		}
	}
}
