namespace SelvaRa.Common
{
    partial class SubjectList
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox1;
            Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox2;
            Aga.Controls.Tree.TreeModel treeModel1 = new Aga.Controls.Tree.TreeModel();
            Aga.Controls.Tree.TreeModel treeModel2 = new Aga.Controls.Tree.TreeModel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvLeft = new Aga.Controls.Tree.PmtTree();
            this.tvMain = new Aga.Controls.Tree.PmtTree();
            nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nodeTextBox1
            // 
            nodeTextBox1.DataPropertyName = "Descr";
            nodeTextBox1.MaskedTexBox = null;
            // 
            // nodeTextBox2
            // 
            nodeTextBox2.DataPropertyName = "Descr";
            nodeTextBox2.MaskedTexBox = null;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvLeft);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tvMain);
            this.splitContainer1.Size = new System.Drawing.Size(346, 272);
            this.splitContainer1.SplitterDistance = 162;
            this.splitContainer1.SplitterWidth = 10;
            this.splitContainer1.TabIndex = 0;
            // 
            // tvLeft
            // 
            this.tvLeft.AllowDrop = true;
            this.tvLeft.BackColor = System.Drawing.SystemColors.Window;
            this.tvLeft.BgHeaderColor = System.Drawing.SystemColors.Control;
            this.tvLeft.ColumnHeaderHeight = 0;
            this.tvLeft.ColumnTextColor = System.Drawing.SystemColors.WindowText;
            this.tvLeft.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tvLeft.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvLeft.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvLeft.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvLeft.ForeColor = System.Drawing.Color.Navy;
            this.tvLeft.FullRowSelect = true;
            this.tvLeft.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvLeft.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvLeft.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvLeft.Location = new System.Drawing.Point(0, 0);
            this.tvLeft.Model = treeModel1;
            this.tvLeft.Name = "tvLeft";
            this.tvLeft.NodeControls.Add(nodeTextBox1);
            this.tvLeft.SelectedNode = null;
            this.tvLeft.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.Multi;
            this.tvLeft.ShowColumnHeader = true;
            this.tvLeft.ShowGrid = false;
            this.tvLeft.ShowLines = false;
            this.tvLeft.Size = new System.Drawing.Size(162, 272);
            this.tvLeft.TabIndex = 1;
            this.tvLeft.Text = "pmtTree2";
            this.tvLeft.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvLeft_DragDrop);
            this.tvLeft.DragOver += new System.Windows.Forms.DragEventHandler(this.tvLeft_DragOver);
            this.tvLeft.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvLeft_ItemDrag);
            // 
            // tvMain
            // 
            this.tvMain.AllowDrop = true;
            this.tvMain.BackColor = System.Drawing.SystemColors.Window;
            this.tvMain.BgHeaderColor = System.Drawing.SystemColors.Control;
            this.tvMain.ColumnHeaderHeight = 0;
            this.tvMain.ColumnTextColor = System.Drawing.SystemColors.WindowText;
            this.tvMain.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tvMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvMain.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMain.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvMain.ForeColor = System.Drawing.Color.Navy;
            this.tvMain.FullRowSelect = true;
            this.tvMain.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvMain.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvMain.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvMain.Location = new System.Drawing.Point(0, 0);
            this.tvMain.Model = treeModel2;
            this.tvMain.Name = "tvMain";
            this.tvMain.NodeControls.Add(nodeTextBox2);
            this.tvMain.SelectedNode = null;
            this.tvMain.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.Multi;
            this.tvMain.ShowColumnHeader = true;
            this.tvMain.ShowGrid = false;
            this.tvMain.ShowLines = false;
            this.tvMain.Size = new System.Drawing.Size(174, 272);
            this.tvMain.TabIndex = 0;
            this.tvMain.Text = "pmtTree1";
            this.tvMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvMain_DragDrop);
            this.tvMain.DragOver += new System.Windows.Forms.DragEventHandler(this.tvMain_DragOver);
            this.tvMain.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvMain_ItemDrag);
            // 
            // SubjectList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SubjectList";
            this.Size = new System.Drawing.Size(346, 272);
            this.Load += new System.EventHandler(this.SubjectList_Load);
            this.Resize += new System.EventHandler(this.SubjectList_Resize);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Aga.Controls.Tree.PmtTree tvLeft;
        public Aga.Controls.Tree.PmtTree tvMain;
    }
}
