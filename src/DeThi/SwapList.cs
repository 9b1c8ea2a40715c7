/*
 * Lists the permuted exam papers of the current subject in a multi-select grid and launches the
 * dialogs that create, edit, renumber, print, report on and delete them. LoadPapers rebuilds the
 * grid from the SwapPaper table and then fixes the button states. Each dialog that can change the
 * data is followed by LoadPapers and, where an ID is known, by SelectPaper to put the selection
 * back. SetEnableButton runs after each reload and each selection change, so Edit and Rename
 * follow the single-selection rule that their click handlers also check.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using PmtSoft.Windows.Forms;
using SelvaRa.Exam;
using SelvaRa.TreeHelper;

namespace SelvaRa.Sample
{
    /// <summary>
    /// Danh sách đề hoán vị của môn thi đang chọn (QBank "Đề hoán vị").
    /// </summary>
    public class SwapList : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        private PmtTree tvSwap;
        private NodeTextBox nodeTextBox1;
        private NodeTextBox nodeTextBox2;
        private Button bnAdd;
        private Button bnEdit;
        private Button bnRename;
        private Button bnPrint;
        private Button bnInfo;
        private Button bnDelete;
        private Button bnExit;

        public SwapList()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Clears the grid before refilling so a reload never duplicates rows; the query returns
        /// the current subject's papers sorted by PaperNbr, and each row becomes one node carrying
        /// Id and Nbr.
        /// </summary>
        private void LoadPapers()
        {
            tvSwap.DataNodes.Clear();
            DataTable dt = DbConnect.Select("Select PaperID, PaperNbr From SwapPaper Where SubjectID=" + PubFuncs.ToGuid(PublicVars.CurSubjectID) + " Order By PaperNbr");
            foreach (DataRow row in dt.Rows)
            {
                SwapPaperNode node = new SwapPaperNode();
                node.Id = PubFuncs.ToGuid(row["PaperID"]);
                node.Nbr = row["PaperNbr"].ToString();
                tvSwap.DataNodes.Add(node);
            }
            // Publishes whether the subject has any permuted paper, then selects the first row so
            // the buttons start enabled; the explicit SetEnableButton call also covers an empty
            // list, where nothing gets selected.
            PublicVars.HasSwapPaper = tvSwap.DataNodes.Count > 0;
            if (tvSwap.DataNodes.Count > 0)
                tvSwap.Root.Nodes[0].IsSelected = true;
            SetEnableButton();
        }

        private void SelectPaper(string id)
        {
            try
            {
                tvSwap.ClearSelection();
                tvSwap.FindNodeAdv(id).IsSelected = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Edit and Rename need exactly one selected paper, Print and Delete need at least one, and
        /// Info only needs a non-empty list because its handler falls back to all papers when the
        /// selection is not a single one.
        /// </summary>
        private void SetEnableButton()
        {
            int n = tvSwap.SelectedNodes.Count;
            bnEdit.Enabled = n == 1;
            bnRename.Enabled = n == 1;
            bnPrint.Enabled = n > 0;
            bnDelete.Enabled = n > 0;
            bnInfo.Enabled = tvSwap.DataNodes.Count > 0;
        }

        private void SwapList_Load(object sender, EventArgs e)
        {
            lblTitle.Text += " - " + PublicVars.CurSubjectDescr;
            LoadPapers();
        }

        private void tvSwap_SelectionChanged(object sender, EventArgs e)
        {
            SetEnableButton();
        }

        /// <summary>
        /// Goes through bnEdit_Click so a double-click obeys the same one-paper check as the
        /// button.
        /// </summary>
        private void tvSwap_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            bnEdit_Click(null, null);
        }

        private void bnAdd_Click(object sender, EventArgs e)
        {
            ESwapPaper frm = new ESwapPaper();
            frm.StdPaperID = PublicVars.CurSubjectID;
            if (ShowForm(frm) == DialogResult.Yes)
            {
                LoadPapers();
                SelectPaper(PubFuncs.ToGuid(frm.PaperID));
            }
        }

        private void bnEdit_Click(object sender, EventArgs e)
        {
            if (tvSwap.SelectedNodes.Count != 1)
                return;
            ESwapEditor frm = new ESwapEditor();
            frm.PaperID = tvSwap.SelectedDataNode.Id;
            ShowForm(frm);
        }

        private void bnRename_Click(object sender, EventArgs e)
        {
            if (tvSwap.SelectedNodes.Count != 1)
                return;
            // The ID is read before LoadPapers rebuilds the nodes, so the same paper can be
            // reselected afterwards.
            string id = tvSwap.SelectedDataNode.Id;
            ESwapPaper frm = new ESwapPaper();
            frm.PaperID = id;
            if (ShowForm(frm) == DialogResult.Yes)
            {
                LoadPapers();
                SelectPaper(id);
            }
        }

        private void bnPrint_Click(object sender, EventArgs e)
        {
            if (tvSwap.SelectedNodes.Count == 0)
                return;
            // Collects the IDs from each selected node's Tag in selection order; three selected
            // papers give three IDs and NumPages 3.
            string[] ids = new string[tvSwap.SelectedNodes.Count];
            for (int i = 0; i < ids.Length; i++)
                ids[i] = (tvSwap.SelectedNodes[i].Tag as Node).Id;
            SelvaRa.Print.PrintStdSwap frm = new SelvaRa.Print.PrintStdSwap();
            frm.PaperIDs = ids;
            frm.NumPages = ids.Length;
            frm.SwapOrStd = "Swap";
            ShowForm(frm);
        }

        private void bnInfo_Click(object sender, EventArgs e)
        {
            Report r = new Report();
            if (tvSwap.SelectedNodes.Count == 1)
                r.ShowTTDeHoanvi(tvSwap.SelectedDataNode.Id);
            else
                r.ShowTTDeHoanvi();
        }

        private void bnDelete_Click(object sender, EventArgs e)
        {
            if (tvSwap.SelectedNodes.Count == 0)
                return;
            if (PubFuncs.DeleteSwap(tvSwap))
                LoadPapers();
        }

        private void InitializeComponent()
        {
            Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn2 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel treeModel1 = new Aga.Controls.Tree.TreeModel();
            this.tvSwap = new Aga.Controls.Tree.PmtTree();
            this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.bnAdd = new System.Windows.Forms.Button();
            this.bnEdit = new System.Windows.Forms.Button();
            this.bnRename = new System.Windows.Forms.Button();
            this.bnPrint = new System.Windows.Forms.Button();
            this.bnInfo = new System.Windows.Forms.Button();
            this.bnDelete = new System.Windows.Forms.Button();
            this.bnExit = new System.Windows.Forms.Button();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-1, 403);
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(474, 20);
            this.shadow.Text = "Danh Sách Đề Hoán Vị";
            // 
            // bnOK1
            // 
            this.bnOK1.Visible = false;
            // 
            // bnExit1
            // 
            this.bnExit1.Visible = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(484, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 445);
            this.stInfo.Size = new System.Drawing.Size(484, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 364;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(474, 20);
            this.lblTitle.Text = "Danh Sách Đề Hoán Vị";
            // 
            // nodeTextBox1
            // 
            this.nodeTextBox1.DataPropertyName = "NullString";
            this.nodeTextBox1.MaskedTexBox = null;
            // 
            // nodeTextBox2
            // 
            this.nodeTextBox2.Column = 1;
            this.nodeTextBox2.DataPropertyName = "Nbr";
            this.nodeTextBox2.MaskedTexBox = null;
            // 
            // tvSwap
            // 
            this.tvSwap.BackColor = System.Drawing.SystemColors.Window;
            this.tvSwap.BgHeaderColor = System.Drawing.SystemColors.Control;
            treeColumn1.BgColor = System.Drawing.Color.White;
            treeColumn1.Header = "";
            treeColumn1.Width = 20;
            treeColumn2.BgColor = System.Drawing.Color.White;
            treeColumn2.Header = "Mã đề thi";
            treeColumn2.Width = 250;
            this.tvSwap.Columns.Add(treeColumn1);
            this.tvSwap.Columns.Add(treeColumn2);
            this.tvSwap.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvSwap.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tvSwap.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvSwap.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvSwap.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvSwap.ForeColor = System.Drawing.Color.Navy;
            this.tvSwap.FullRowSelect = true;
            this.tvSwap.GridLineColor = System.Drawing.Color.LightGray;
            this.tvSwap.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvSwap.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvSwap.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvSwap.Location = new System.Drawing.Point(12, 31);
            this.tvSwap.Model = treeModel1;
            this.tvSwap.Name = "tvSwap";
            this.tvSwap.NodeControls.Add(this.nodeTextBox1);
            this.tvSwap.NodeControls.Add(this.nodeTextBox2);
            this.tvSwap.SelectedNode = null;
            this.tvSwap.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.tvSwap.ShowColumnHeader = true;
            this.tvSwap.ShowGrid = true;
            this.tvSwap.ShowLines = false;
            this.tvSwap.Size = new System.Drawing.Size(300, 360);
            this.tvSwap.TabIndex = 0;
            this.tvSwap.UnselectWhenNullRow = false;
            this.tvSwap.UseColumns = true;
            this.tvSwap.NodeMouseDoubleClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.tvSwap_NodeMouseDoubleClick);
            this.tvSwap.SelectionChanged += new System.EventHandler(this.tvSwap_SelectionChanged);
            // 
            // bnAdd
            // 
            this.bnAdd.ForeColor = System.Drawing.Color.Navy;
            this.bnAdd.Location = new System.Drawing.Point(330, 31);
            this.bnAdd.Name = "bnAdd";
            this.bnAdd.Size = new System.Drawing.Size(140, 23);
            this.bnAdd.TabIndex = 1;
            this.bnAdd.Text = "Tạo đề hoán vị";
            this.bnAdd.UseVisualStyleBackColor = true;
            this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
            // 
            // bnEdit
            // 
            this.bnEdit.ForeColor = System.Drawing.Color.Navy;
            this.bnEdit.Location = new System.Drawing.Point(330, 60);
            this.bnEdit.Name = "bnEdit";
            this.bnEdit.Size = new System.Drawing.Size(140, 23);
            this.bnEdit.TabIndex = 2;
            this.bnEdit.Text = "Hoán vị câu hỏi";
            this.bnEdit.UseVisualStyleBackColor = true;
            this.bnEdit.Click += new System.EventHandler(this.bnEdit_Click);
            // 
            // bnRename
            // 
            this.bnRename.ForeColor = System.Drawing.Color.Navy;
            this.bnRename.Location = new System.Drawing.Point(330, 89);
            this.bnRename.Name = "bnRename";
            this.bnRename.Size = new System.Drawing.Size(140, 23);
            this.bnRename.TabIndex = 3;
            this.bnRename.Text = "Đổi mã đề thi";
            this.bnRename.UseVisualStyleBackColor = true;
            this.bnRename.Click += new System.EventHandler(this.bnRename_Click);
            // 
            // bnPrint
            // 
            this.bnPrint.ForeColor = System.Drawing.Color.Navy;
            this.bnPrint.Location = new System.Drawing.Point(330, 118);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new System.Drawing.Size(140, 23);
            this.bnPrint.TabIndex = 4;
            this.bnPrint.Text = "In đề thi";
            this.bnPrint.UseVisualStyleBackColor = true;
            this.bnPrint.Click += new System.EventHandler(this.bnPrint_Click);
            // 
            // bnInfo
            // 
            this.bnInfo.ForeColor = System.Drawing.Color.Navy;
            this.bnInfo.Location = new System.Drawing.Point(330, 147);
            this.bnInfo.Name = "bnInfo";
            this.bnInfo.Size = new System.Drawing.Size(140, 23);
            this.bnInfo.TabIndex = 5;
            this.bnInfo.Text = "In thông tin hoán vị";
            this.bnInfo.UseVisualStyleBackColor = true;
            this.bnInfo.Click += new System.EventHandler(this.bnInfo_Click);
            // 
            // bnDelete
            // 
            this.bnDelete.ForeColor = System.Drawing.Color.Navy;
            this.bnDelete.Location = new System.Drawing.Point(330, 176);
            this.bnDelete.Name = "bnDelete";
            this.bnDelete.Size = new System.Drawing.Size(140, 23);
            this.bnDelete.TabIndex = 6;
            this.bnDelete.Text = "Hủy đề thi";
            this.bnDelete.UseVisualStyleBackColor = true;
            this.bnDelete.Click += new System.EventHandler(this.bnDelete_Click);
            // 
            // bnExit
            // 
            this.bnExit.ForeColor = System.Drawing.Color.Navy;
            this.bnExit.Location = new System.Drawing.Point(330, 348);
            this.bnExit.Name = "bnExit";
            this.bnExit.Size = new System.Drawing.Size(140, 23);
            this.bnExit.TabIndex = 7;
            this.bnExit.Text = "Thoát";
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new System.EventHandler(this.bnExitClick);
            // 
            // SwapList
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(484, 445);
            this.Controls.Add(this.tvSwap);
            this.Controls.Add(this.bnAdd);
            this.Controls.Add(this.bnEdit);
            this.Controls.Add(this.bnRename);
            this.Controls.Add(this.bnPrint);
            this.Controls.Add(this.bnInfo);
            this.Controls.Add(this.bnDelete);
            this.Controls.Add(this.bnExit);
            this.Name = "SwapList";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.Load += new System.EventHandler(this.SwapList_Load);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
