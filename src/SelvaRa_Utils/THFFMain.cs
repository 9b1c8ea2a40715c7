/*
 * Lets the user manage three kinds of print records (templates, headers and footers) through two
 * trees. The left tree, treeViewA, holds three fixed category nodes with ids "1", "2" and "3".
 * Selecting one of them fills the right tree, treeViewB, from the PrintTemplate table or from the
 * Hfft table filtered by headeryn. Add and edit open an editor dialog; on a Yes result they reload
 * the list and reselect the affected record. Delete removes the selected rows unless one of them
 * is the system default, then reloads. Every handler branches on the selected category id, and the
 * selection in treeViewB decides whether edit and delete are enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Aga.Controls.Tree;
using SelvaRa.TreeHelper;
using System.Data;
using Aga.Controls.Tree.NodeControls;
using System.Data.SqlClient;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Lists
{
    /// <summary>
    /// Form with a category tree on the left and a record list on the right, sharing one set of
    /// add, edit and delete buttons and context-menu items.
    /// </summary>
    public class THFFMain : FormBase
    {
        /// <summary>
        /// Category tree; the Id of its selected data node ("1", "2" or "3") picks the table, the
        /// editor and the default record used by every action.
        /// </summary>
        PmtTree treeViewA;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        /// <summary>
        /// Record list that allows several nodes under the same parent to be selected; each node's
        /// Id holds the record's Guid as text.
        /// </summary>
        PmtTree treeViewB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private PmtSoft.Windows.Forms.PmtMenuButton bnQuestDelete;
        private PmtSoft.Windows.Forms.PmtMenuButton bnQuestEdit;
        private PmtSoft.Windows.Forms.PmtMenuButton bnQuestAdd;
        private PmtSoft.Windows.Forms.PmtMenuButton bnExit;
        private PmtSoft.Windows.Forms.PmtMenuButton bnSelectFooter;
        private PmtSoft.Windows.Forms.PmtMenuButton bnSelectHeader;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private PmtSoft.Windows.Forms.PmtMenuButton bnSelectTermplate;
        public THFFMain()
        {
            InitializeComponent();
        }

        #region void ShowListTemplate()
        /// <summary>
        /// The ids "1", "2" and "3" set here are compared literally in the other handlers, so
        /// changing them means changing those comparisons too. Selecting the first node at the end
        /// makes ModelNode_SelectionChanged load the template list on startup.
        /// </summary>
        private void ShowListTemplate()
        {
            treeViewA.DataNodes.Clear();
            BaseNode m_Node = new BaseNode();
            m_Node.Id = "1";
            m_Node.Nbr = "Template";
            treeViewA.DataNodes.Add(m_Node);
            m_Node = new BaseNode();
            m_Node.Id = "2";
            m_Node.Nbr = "Header";
            treeViewA.DataNodes.Add(m_Node);
            m_Node = new BaseNode();
            m_Node.Id = "3";
            m_Node.Nbr = "Footer";
            treeViewA.DataNodes.Add(m_Node);
            treeViewA.Root.Nodes[0].IsSelected = true;
        }
        #endregion void ShowListTemplate()
        #region Event THFFMain_Load
        private void THFFMain_Load(object sender, EventArgs e)
        {
            ShowListTemplate();
        }
        #endregion Event THFFMain_Load
        #region Event btnExit_Click
        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion Event btnExit_Click
        #region void EnableManageButton(Button)
        /// <summary>
        /// Re-enables all three category buttons, then disables only the one for the current
        /// category. It also prefixes the menu texts with that button's caption, so bnSelectHeader
        /// gives mnuAdd the text "Thêm Header".
        /// </summary>
        private void EnableManageButton(Button sender)
        {
            bnSelectTermplate.Enabled = true;
            bnSelectHeader.Enabled = true;
            bnSelectFooter.Enabled = true;
            sender.Enabled = false;

            this.mnuAdd.Text = "Thêm " + sender.Text;
            this.mnuDelete.Text = "Hủy " + sender.Text;
            this.mnuEdit.Text = "Sửa " + sender.Text;
        }
        #endregion void EnableManageButton(Button)
        #region Event ModelNode_SelectionChanged
        private void ModelNode_SelectionChanged(object sender, EventArgs e)
        {
            // The right list is cleared before the check, so it stays empty when no category is
            // selected.
            this.treeViewB.DataNodes.Clear();
            if (this.treeViewA.SelectedNode != null)
                switch (this.treeViewA.SelectedDataNode.Id)
                {
                    case "1":
                        EnableManageButton(bnSelectTermplate);
                        ShowTemplateList();
                        break;
                    case "2":
                        EnableManageButton(bnSelectHeader);
                        ShowHFList(true);
                        break;
                    // Any id other than "1" or "2", including "3", is treated as footer.
                    default:
                        EnableManageButton(bnSelectFooter);
                        ShowHFList(false);
                        break;
                }
        }
        #endregion Event ModelNode_SelectionChanged
        #region void m_EnableButton(bool)
        /// <summary>
        /// Only edit and delete depend on a right-tree selection. Add stays enabled because it
        /// works from the left-tree category alone.
        /// </summary>
        private void m_EnableButton(bool aValue)
        {
            this.bnQuestEdit.Enabled = aValue;
            this.bnQuestDelete.Enabled = aValue;
            this.mnuDelete.Enabled = aValue;
            this.mnuEdit.Enabled = aValue;
        }
        #endregion void m_EnableButton(bool)
        #region Event tvMenu_SelectionChanged
        private void tvMenu_SelectionChanged(object sender, EventArgs e)
        {
            if (treeViewB.SelectedNode == null)
                m_EnableButton(false);
            else
                m_EnableButton(true);
        }
        #endregion Event tvMenu_SelectionChanged
        #region void m_FindNode(PmtTree, string)
        /// <summary>
        /// Selects the node with the given id in the given tree; any exception from the lookup or
        /// the assignment is caught and ignored.
        /// </summary>
        private void m_FindNode(PmtTree aTree, string aNodeId)
        {
            try
            {
                aTree.FindNodeAdv(aNodeId).IsSelected = true;
            }
            catch
            {
            }
        }
        #endregion void m_FindNode(PmtTree, string)
        #region Event btnSelectTemplate_Click
        private void btnSelectTemplate_Click(object sender, EventArgs e)
        {
            // Clearing first means that setting the node selected counts as a new selection, so
            // the category handler runs and reloads the list.
            treeViewA.ClearSelection();
            try
            {
                this.treeViewA.FindNodeAdv("1").IsSelected = true;
            }
            catch
            {
            }
        }
        #endregion Event btnSelectTemplate_Click
        #region Event btnSelectHeader_Click
        private void btnSelectHeader_Click(object sender, EventArgs e)
        {
            treeViewA.ClearSelection();
            try
            {
                this.treeViewA.FindNodeAdv("2").IsSelected = true;
            }
            catch
            {
            }
        }
        #endregion Event btnSelectHeader_Click
        #region Event btnSelectFooter_Click
        private void btnSelectFooter_Click(object sender, EventArgs e)
        {
            treeViewA.ClearSelection();
            try
            {
                this.treeViewA.FindNodeAdv("3").IsSelected = true;
            }
            catch
            {
            }
        }
        #endregion Event btnSelectFooter_Click
        #region Event btnQuestAdd_Click
        /// <summary>
        /// p_nodeId stays empty when the dialog does not return Yes. In that case the list is not
        /// reloaded, but the reselect step still clears treeViewB's selection and tries a lookup of
        /// the empty id, with any exception ignored.
        /// </summary>
        private void btnQuestAdd_Click(object sender, EventArgs e)
        {
            if (this.treeViewA.SelectedNode != null)
            {
                string p_nodeId = "";
                DialogResult dlgResult;
                if (this.treeViewA.SelectedDataNode.Id == "1")
                {
                    TemplateEditor frm = new TemplateEditor();
                    dlgResult = ShowForm(frm);
                    if (dlgResult ==DialogResult.Yes)
                    {
                        p_nodeId = frm.TemplateID;
                        ShowTemplateList();
                    }
                }
                else
                {
                    HfftEditor frm = new HfftEditor();
                    // Only category "2" opens the editor in header mode; every other non-template
                    // category opens it in footer mode.
                    frm.IsHeader = this.treeViewA.SelectedDataNode.Id == "2";
                    dlgResult = ShowForm(frm);
                    if (dlgResult ==DialogResult.Yes)
                    {
                        p_nodeId =frm.HfftID;
                        ShowHFList(frm.IsHeader);
                    }
                }
                try
                {
                    treeViewB.ClearSelection();
                    treeViewB.FindNodeAdv(p_nodeId).IsSelected = true;
                }
                catch
                {
                }
            }
        }
        #endregion Event btnQuestAdd_Click
        #region Event btnQuestEdit_Click
        /// <summary>
        /// Needs a selected record in the right tree. Only SelectedDataNode's Id is passed to the
        /// editor, even when several rows are selected.
        /// </summary>
        private void btnQuestEdit_Click(object sender, EventArgs e)
        {
            if (this.treeViewB.SelectedNode != null)
            {
                string p_nodeId = "";

                DialogResult dlgResult;
                if (this.treeViewA.SelectedDataNode.Id == "1")
                {
                    TemplateEditor frm = new TemplateEditor();
                    frm.TemplateID = this.treeViewB.SelectedDataNode.Id;
                    dlgResult = ShowForm(frm);
                    if (dlgResult ==DialogResult.Yes)
                    {
                        p_nodeId = frm.TemplateID;
                        ShowTemplateList();
                    }
                }
                else
                {
                    HfftEditor frm = new HfftEditor();
                    frm.HfftID = this.treeViewB.SelectedDataNode.Id;
                    frm.IsHeader = this.treeViewA.SelectedDataNode.Id == "2";
                    dlgResult = ShowForm(frm);
                    if (dlgResult ==DialogResult.Yes)
                    {
                        p_nodeId = frm.HfftID;
                        ShowHFList(frm.IsHeader);
                    }
                }
                try
                {
                    treeViewB.ClearSelection();
                    treeViewB.FindNodeAdv(p_nodeId).IsSelected = true;
                }
                catch
                {
                }
            }
        }
        #endregion Event btnQuestEdit_Click
        #region Event btnQuestDelete_Click
        /// <summary>
        /// nam starts as the header default and is replaced for category "1" (template) or "3"
        /// (footer). The default check runs over every selected row before the confirmation prompt,
        /// so one default row aborts the whole delete.
        /// </summary>
        private void btnQuestDelete_Click(object sender, EventArgs e)
        {
            if (this.treeViewB.SelectedNode != null)
            {
                string nam = PublicVars.DefaultHeader;
                if (this.treeViewA.SelectedDataNode.Id == "1")
                    nam = PublicVars.DefaultTemplate;
                if (this.treeViewA.SelectedDataNode.Id == "3")
                    nam = PublicVars.DefaultFooter;

                foreach (TreeNodeAdv tsa in treeViewB.SelectedNodes)
                    if (PubFuncs.ToGuid((tsa.Tag as Node).Id) == nam)
                    {
                        MsgBox.Show("Không thể hủy " + (treeViewA.SelectedDataNode as BaseNode).Nbr + " mặc định của hệ thống!", PublicVars.msgTitle);
                        return;
                    }


                // Adds an extra word to the prompt when more than one row is selected: 2 rows give
                // "Hủy các các mục đã chọn?" and 1 row gives "Hủy các mục đã chọn?".
                string sNhieuMuc = (treeViewB.SelectedNodes.Count > 1 ? "các " : "");
                if (MsgBox.Show("Hủy " + sNhieuMuc + "các mục đã chọn?", "", MsgBoxButton.YesNo) != DialogResult.Yes)
                    return;
                if (this.treeViewA.SelectedDataNode.Id == "1")
                {
                    // Issues one DELETE per selected row. All rows are deleted first, then the
                    // list is reloaded, because the reload clears treeViewB and with it
                    // SelectedNodes.
                    foreach (TreeNodeAdv tsa in treeViewB.SelectedNodes)
                        DbConnect.ExecSql("Delete From PrintTemplate Where TemplateID=" + PubFuncs.ToGuid((tsa.Tag as Node).Id), DbConnect.CnMain);
                    ShowTemplateList();
                }
                else
                {
                    foreach (TreeNodeAdv tsa in treeViewB.SelectedNodes)
                        DbConnect.ExecSql("Delete From Hfft Where HfftID=" + PubFuncs.ToGuid((tsa.Tag as Node).Id), DbConnect.CnMain);
                    ShowHFList(treeViewA.SelectedDataNode.Id == "2");
                }
            }
        }
        #endregion Event btnQuestDelete_Click
        #region void ShowHFList(bool)
        /// <summary>
        /// aValue true lists headers and false lists footers. The filter is built from
        /// bool.ToString(), so the SQL compares headeryn with True or False.
        /// </summary>
        private void ShowHFList(bool aValue)
        {
            // Column index 1 is the wide column whose text box shows Descr; index 0 is the narrow
            // 20-pixel column.
            this.treeViewB.Columns[1].Header = "Danh sách " + ((bool)aValue ? "Header" : "Footer");
            DataTable tblHFFT = DbConnect.Select("Select * From Hfft Where headeryn=" + ((bool)aValue).ToString(), DbConnect.CnMain);
            treeViewB.DataNodes.Clear();
            foreach (DataRow m_Row in tblHFFT.Rows)
            {
                HfftNode m_Node = new HfftNode();
                m_Node.Id = PubFuncs.ToGuid(m_Row["HfftID"].ToString());
                m_Node.Descr = m_Row["Descr"].ToString();
                m_Node.IsHeader = aValue;
                treeViewB.DataNodes.Add(m_Node);
            }
            // Selecting the first row lets tvMenu_SelectionChanged enable edit and delete. An
            // empty list has nothing to select, so those controls are disabled directly here.
            if (treeViewB.DataNodes.Count > 0)
                treeViewB.Root.Nodes[0].IsSelected = true;
            else
                m_EnableButton(false);
        }
        #endregion void ShowHFList(bool)
        #region void ShowTemplateList()
        /// <summary>
        /// Same flow as ShowHFList but unfiltered over PrintTemplate: fills TemplateNode items
        /// keyed by the TemplateID Guid, then selects the first row or disables edit and delete.
        /// </summary>
        private void ShowTemplateList()
        {
            this.treeViewB.Columns[1].Header = "Danh sách Template";
            DataTable m_Data = DbConnect.Select("Select * From PrintTemplate", DbConnect.CnMain);
            treeViewB.DataNodes.Clear();
            foreach (DataRow m_Row in m_Data.Rows)
            {
                TemplateNode m_Node = new TemplateNode();
                m_Node.Id = PubFuncs.ToGuid(m_Row["TemplateID"].ToString());
                m_Node.Descr = m_Row["Descr"].ToString();
                treeViewB.DataNodes.Add(m_Node);
            }
            if (treeViewB.DataNodes.Count > 0) treeViewB.Root.Nodes[0].IsSelected = true; else m_EnableButton(false);
        }
        #endregion void ShowTemplateList()
        #region Event tvMain_NodeMouseDoubleClick
        /// <summary>
        /// Double-clicking a row runs the edit handler; passing null arguments works because that
        /// handler never reads them.
        /// </summary>
        private void tvMain_NodeMouseDoubleClick(object sender,
                                                 TreeNodeAdvMouseEventArgs e)
        {
            btnQuestEdit_Click(null, null);
        }
        #endregion Event tvMain_NodeMouseDoubleClick

        /// <summary>
        /// Disposes the designer's component container, which owns contextMenu, before the base
        /// form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. treeViewA.SelectionChanged goes to
        /// ModelNode_SelectionChanged, and treeViewB's SelectionChanged and double-click go to
        /// tvMenu_SelectionChanged and tvMain_NodeMouseDoubleClick. Each context-menu item shares
        /// its Click handler with the matching add, edit or delete button. The text boxes bind
        /// column 1 to Nbr in treeViewA and to Descr in treeViewB.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(THFFMain));
            Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox1;
            Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox2;
            Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox3;
            Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox4;
            Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn2 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel treeModel1 = new Aga.Controls.Tree.TreeModel();
            Aga.Controls.Tree.TreeColumn treeColumn3 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn4 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel treeModel2 = new Aga.Controls.Tree.TreeModel();
            this.treeViewA = new Aga.Controls.Tree.PmtTree();
            this.treeViewB = new Aga.Controls.Tree.PmtTree();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.bnQuestDelete = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnQuestEdit = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnQuestAdd = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnExit = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnSelectFooter = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnSelectHeader = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnSelectTermplate = new PmtSoft.Windows.Forms.PmtMenuButton();
            nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeTextBox3 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeTextBox4 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-1, 581);
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(784, 20);
            this.shadow.Text = "Định Dạng Trang Mẫu";
            // 
            // images
            // 
            this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            this.images.Images.SetKeyName(0, "");
            this.images.Images.SetKeyName(1, "");
            this.images.Images.SetKeyName(2, "");
            this.images.Images.SetKeyName(3, "");
            this.images.Images.SetKeyName(4, "");
            this.images.Images.SetKeyName(5, "");
            this.images.Images.SetKeyName(6, "");
            this.images.Images.SetKeyName(7, "");
            this.images.Images.SetKeyName(8, "");
            this.images.Images.SetKeyName(9, "");
            this.images.Images.SetKeyName(10, "");
            this.images.Images.SetKeyName(11, "");
            this.images.Images.SetKeyName(12, "");
            this.images.Images.SetKeyName(13, "");
            this.images.Images.SetKeyName(14, "");
            this.images.Images.SetKeyName(15, "");
            this.images.Images.SetKeyName(16, "");
            this.images.Images.SetKeyName(17, "");
            this.images.Images.SetKeyName(18, "");
            this.images.Images.SetKeyName(19, "");
            this.images.Images.SetKeyName(20, "");
            this.images.Images.SetKeyName(21, "");
            this.images.Images.SetKeyName(22, "");
            this.images.Images.SetKeyName(23, "");
            this.images.Images.SetKeyName(24, "");
            this.images.Images.SetKeyName(25, "");
            this.images.Images.SetKeyName(26, "");
            this.images.Images.SetKeyName(27, "");
            this.images.Images.SetKeyName(28, "");
            this.images.Images.SetKeyName(29, "");
            this.images.Images.SetKeyName(30, "");
            this.images.Images.SetKeyName(31, "");
            this.images.Images.SetKeyName(32, "");
            // 
            // bnOK1
            // 
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Location = new System.Drawing.Point(343, 581);
            this.bnOK1.Visible = false;
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(406, 581);
            this.bnExit1.Visible = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(794, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 575);
            this.stInfo.Size = new System.Drawing.Size(794, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 674;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(784, 20);
            this.lblTitle.Text = "Định Dạng Trang Mẫu";
            // 
            // nodeTextBox1
            // 
            nodeTextBox1.DataPropertyName = "NullString";
            nodeTextBox1.MaskedTexBox = null;
            // 
            // nodeTextBox2
            // 
            nodeTextBox2.Column = 1;
            nodeTextBox2.DataPropertyName = "Nbr";
            nodeTextBox2.MaskedTexBox = null;
            // 
            // nodeTextBox3
            // 
            nodeTextBox3.DataPropertyName = "NullString";
            nodeTextBox3.MaskedTexBox = null;
            // 
            // nodeTextBox4
            // 
            nodeTextBox4.Column = 1;
            nodeTextBox4.DataPropertyName = "Descr";
            nodeTextBox4.MaskedTexBox = null;
            // 
            // treeViewA
            // 
            this.treeViewA.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewA.BgHeaderColor = System.Drawing.SystemColors.Control;
            treeColumn1.BgColor = System.Drawing.Color.White;
            treeColumn1.Header = "";
            treeColumn1.Width = 20;
            treeColumn2.BgColor = System.Drawing.Color.White;
            treeColumn2.Header = "Danh mục";
            treeColumn2.Width = 200;
            this.treeViewA.Columns.Add(treeColumn1);
            this.treeViewA.Columns.Add(treeColumn2);
            this.treeViewA.ColumnTextColor = System.Drawing.Color.Navy;
            this.treeViewA.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.treeViewA.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeViewA.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewA.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeViewA.ForeColor = System.Drawing.Color.Navy;
            this.treeViewA.FullRowSelect = true;
            this.treeViewA.GridLineColor = System.Drawing.Color.LightGray;
            this.treeViewA.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.treeViewA.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.treeViewA.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewA.Location = new System.Drawing.Point(18, 31);
            this.treeViewA.Model = treeModel1;
            this.treeViewA.Name = "tvMenu";
            this.treeViewA.NodeControls.Add(nodeTextBox1);
            this.treeViewA.NodeControls.Add(nodeTextBox2);
            this.treeViewA.SelectedNode = null;
            this.treeViewA.ShowColumnHeader = true;
            this.treeViewA.ShowGrid = true;
            this.treeViewA.ShowLines = false;
            this.treeViewA.Size = new System.Drawing.Size(277, 491);
            this.treeViewA.TabIndex = 1;
            this.treeViewA.TabStop = false;
            this.treeViewA.UnselectWhenNullRow = false;
            this.treeViewA.UseColumns = true;
            this.treeViewA.SelectionChanged += new System.EventHandler(this.ModelNode_SelectionChanged);
            // 
            // treeViewB
            // 
            this.treeViewB.BackColor = System.Drawing.SystemColors.Window;
            this.treeViewB.BgHeaderColor = System.Drawing.SystemColors.Control;
            treeColumn3.BgColor = System.Drawing.Color.White;
            treeColumn3.Header = "";
            treeColumn3.Width = 20;
            treeColumn4.BgColor = System.Drawing.Color.White;
            treeColumn4.Header = "List";
            treeColumn4.Width = 300;
            this.treeViewB.Columns.Add(treeColumn3);
            this.treeViewB.Columns.Add(treeColumn4);
            this.treeViewB.ColumnTextColor = System.Drawing.Color.Navy;
            this.treeViewB.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.treeViewB.ContextMenuStrip = this.contextMenu;
            this.treeViewB.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeViewB.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewB.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeViewB.ForeColor = System.Drawing.Color.Navy;
            this.treeViewB.FullRowSelect = true;
            this.treeViewB.GridLineColor = System.Drawing.Color.LightGray;
            this.treeViewB.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.treeViewB.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.treeViewB.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeViewB.Location = new System.Drawing.Point(317, 31);
            this.treeViewB.Model = treeModel2;
            this.treeViewB.Name = "tvMain";
            this.treeViewB.NodeControls.Add(nodeTextBox3);
            this.treeViewB.NodeControls.Add(nodeTextBox4);
            this.treeViewB.SelectedNode = null;
            this.treeViewB.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.treeViewB.ShowColumnHeader = true;
            this.treeViewB.ShowGrid = true;
            this.treeViewB.ShowLines = false;
            this.treeViewB.Size = new System.Drawing.Size(458, 491);
            this.treeViewB.TabIndex = 0;
            this.treeViewB.TabStop = false;
            this.treeViewB.UnselectWhenNullRow = false;
            this.treeViewB.UseColumns = true;
            this.treeViewB.NodeMouseDoubleClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.tvMain_NodeMouseDoubleClick);
            this.treeViewB.SelectionChanged += new System.EventHandler(this.tvMenu_SelectionChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.Font = new System.Drawing.Font("Tahoma", 8F);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdd,
            this.toolStripSeparator2,
            this.mnuDelete,
            this.toolStripSeparator3,
            this.mnuEdit});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(153, 104);
            // 
            // mnuAdd
            // 
            this.mnuAdd.Image = global::SelvaRa.Properties.Resources.@add;
            this.mnuAdd.Name = "mnuAdd";
            this.mnuAdd.Size = new System.Drawing.Size(152, 22);
            this.mnuAdd.Text = "Thêm";
            this.mnuAdd.Click += new System.EventHandler(this.btnQuestAdd_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Image = global::SelvaRa.Properties.Resources.DELETE;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(152, 22);
            this.mnuDelete.Text = "Hủy";
            this.mnuDelete.Click += new System.EventHandler(this.btnQuestDelete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(149, 6);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Image = global::SelvaRa.Properties.Resources.kedit;
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(152, 22);
            this.mnuEdit.Text = "Sửa";
            this.mnuEdit.Click += new System.EventHandler(this.btnQuestEdit_Click);
            // 
            // bnQuestDelete
            // 
            this.bnQuestDelete.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Normal;
            this.bnQuestDelete.BackColor = System.Drawing.Color.Transparent;
            this.bnQuestDelete.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnQuestDelete.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnQuestDelete.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnQuestDelete.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnQuestDelete.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnQuestDelete.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnQuestDelete.FadingSpeed = 35;
            this.bnQuestDelete.FlatAppearance.BorderSize = 0;
            this.bnQuestDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnQuestDelete.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
            this.bnQuestDelete.Image = global::SelvaRa.Properties.Resources.DELETE;
            this.bnQuestDelete.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnQuestDelete.ImageOffset = 0;
            this.bnQuestDelete.IsPressed = false;
            this.bnQuestDelete.KeepPress = false;
            this.bnQuestDelete.Location = new System.Drawing.Point(560, 537);
            this.bnQuestDelete.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnQuestDelete.MenuPos = new System.Drawing.Point(0, 0);
            this.bnQuestDelete.Name = "bnQuestDelete";
            this.bnQuestDelete.Radius = 4;
            this.bnQuestDelete.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.All;
            this.bnQuestDelete.Size = new System.Drawing.Size(79, 26);
            this.bnQuestDelete.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.Normal;
            this.bnQuestDelete.SplitDistance = 0;
            this.bnQuestDelete.TabIndex = 6;
            this.bnQuestDelete.Text = "Hủy";
            this.bnQuestDelete.Title = "";
            this.bnQuestDelete.UseVisualStyleBackColor = true;
            this.bnQuestDelete.Click += new System.EventHandler(this.btnQuestDelete_Click);
            // 
            // bnQuestEdit
            // 
            this.bnQuestEdit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Normal;
            this.bnQuestEdit.BackColor = System.Drawing.Color.Transparent;
            this.bnQuestEdit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnQuestEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnQuestEdit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnQuestEdit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnQuestEdit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnQuestEdit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnQuestEdit.FadingSpeed = 35;
            this.bnQuestEdit.FlatAppearance.BorderSize = 0;
            this.bnQuestEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnQuestEdit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
            this.bnQuestEdit.Image = global::SelvaRa.Properties.Resources.kedit;
            this.bnQuestEdit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnQuestEdit.ImageOffset = 0;
            this.bnQuestEdit.IsPressed = false;
            this.bnQuestEdit.KeepPress = false;
            this.bnQuestEdit.Location = new System.Drawing.Point(440, 537);
            this.bnQuestEdit.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnQuestEdit.MenuPos = new System.Drawing.Point(0, 0);
            this.bnQuestEdit.Name = "bnQuestEdit";
            this.bnQuestEdit.Radius = 4;
            this.bnQuestEdit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.All;
            this.bnQuestEdit.Size = new System.Drawing.Size(79, 26);
            this.bnQuestEdit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.Normal;
            this.bnQuestEdit.SplitDistance = 0;
            this.bnQuestEdit.TabIndex = 5;
            this.bnQuestEdit.Text = "Sửa";
            this.bnQuestEdit.Title = "";
            this.bnQuestEdit.UseVisualStyleBackColor = true;
            this.bnQuestEdit.Click += new System.EventHandler(this.btnQuestEdit_Click);
            // 
            // bnQuestAdd
            // 
            this.bnQuestAdd.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Normal;
            this.bnQuestAdd.BackColor = System.Drawing.Color.Transparent;
            this.bnQuestAdd.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnQuestAdd.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnQuestAdd.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnQuestAdd.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnQuestAdd.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnQuestAdd.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnQuestAdd.FadingSpeed = 35;
            this.bnQuestAdd.FlatAppearance.BorderSize = 0;
            this.bnQuestAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnQuestAdd.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
            this.bnQuestAdd.Image = global::SelvaRa.Properties.Resources.@add;
            this.bnQuestAdd.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnQuestAdd.ImageOffset = 0;
            this.bnQuestAdd.IsPressed = false;
            this.bnQuestAdd.KeepPress = false;
            this.bnQuestAdd.Location = new System.Drawing.Point(317, 537);
            this.bnQuestAdd.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnQuestAdd.MenuPos = new System.Drawing.Point(0, 0);
            this.bnQuestAdd.Name = "bnQuestAdd";
            this.bnQuestAdd.Radius = 4;
            this.bnQuestAdd.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.All;
            this.bnQuestAdd.Size = new System.Drawing.Size(79, 26);
            this.bnQuestAdd.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.Normal;
            this.bnQuestAdd.SplitDistance = 0;
            this.bnQuestAdd.TabIndex = 4;
            this.bnQuestAdd.Text = "Thêm";
            this.bnQuestAdd.Title = "";
            this.bnQuestAdd.UseVisualStyleBackColor = true;
            this.bnQuestAdd.Click += new System.EventHandler(this.btnQuestAdd_Click);
            // 
            // bnExit
            // 
            this.bnExit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Normal;
            this.bnExit.BackColor = System.Drawing.Color.Transparent;
            this.bnExit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnExit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnExit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnExit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnExit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnExit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnExit.FadingSpeed = 35;
            this.bnExit.FlatAppearance.BorderSize = 0;
            this.bnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnExit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
            this.bnExit.Image = global::SelvaRa.Properties.Resources.back;
            this.bnExit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnExit.ImageOffset = 0;
            this.bnExit.IsPressed = false;
            this.bnExit.KeepPress = false;
            this.bnExit.Location = new System.Drawing.Point(696, 537);
            this.bnExit.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnExit.MenuPos = new System.Drawing.Point(0, 0);
            this.bnExit.Name = "bnExit";
            this.bnExit.Radius = 4;
            this.bnExit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.All;
            this.bnExit.Size = new System.Drawing.Size(79, 26);
            this.bnExit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.Normal;
            this.bnExit.SplitDistance = 0;
            this.bnExit.TabIndex = 7;
            this.bnExit.Text = "Trở về";
            this.bnExit.Title = "";
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // bnSelectFooter
            // 
            this.bnSelectFooter.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Normal;
            this.bnSelectFooter.BackColor = System.Drawing.Color.Transparent;
            this.bnSelectFooter.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnSelectFooter.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnSelectFooter.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnSelectFooter.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnSelectFooter.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnSelectFooter.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnSelectFooter.FadingSpeed = 35;
            this.bnSelectFooter.FlatAppearance.BorderSize = 0;
            this.bnSelectFooter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSelectFooter.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
            this.bnSelectFooter.Image = global::SelvaRa.Properties.Resources.footer;
            this.bnSelectFooter.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSelectFooter.ImageOffset = 0;
            this.bnSelectFooter.IsPressed = false;
            this.bnSelectFooter.KeepPress = false;
            this.bnSelectFooter.Location = new System.Drawing.Point(209, 537);
            this.bnSelectFooter.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSelectFooter.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSelectFooter.Name = "bnSelectFooter";
            this.bnSelectFooter.Radius = 4;
            this.bnSelectFooter.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.All;
            this.bnSelectFooter.Size = new System.Drawing.Size(86, 26);
            this.bnSelectFooter.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.Normal;
            this.bnSelectFooter.SplitDistance = 0;
            this.bnSelectFooter.TabIndex = 3;
            this.bnSelectFooter.Text = "Footer";
            this.bnSelectFooter.Title = "";
            this.bnSelectFooter.UseVisualStyleBackColor = true;
            this.bnSelectFooter.Click += new System.EventHandler(this.btnSelectFooter_Click);
            // 
            // bnSelectHeader
            // 
            this.bnSelectHeader.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Normal;
            this.bnSelectHeader.BackColor = System.Drawing.Color.Transparent;
            this.bnSelectHeader.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnSelectHeader.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnSelectHeader.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnSelectHeader.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnSelectHeader.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnSelectHeader.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnSelectHeader.FadingSpeed = 35;
            this.bnSelectHeader.FlatAppearance.BorderSize = 0;
            this.bnSelectHeader.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSelectHeader.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
            this.bnSelectHeader.Image = global::SelvaRa.Properties.Resources.header;
            this.bnSelectHeader.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSelectHeader.ImageOffset = 0;
            this.bnSelectHeader.IsPressed = false;
            this.bnSelectHeader.KeepPress = false;
            this.bnSelectHeader.Location = new System.Drawing.Point(114, 537);
            this.bnSelectHeader.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSelectHeader.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSelectHeader.Name = "bnSelectHeader";
            this.bnSelectHeader.Radius = 4;
            this.bnSelectHeader.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.All;
            this.bnSelectHeader.Size = new System.Drawing.Size(86, 26);
            this.bnSelectHeader.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.Normal;
            this.bnSelectHeader.SplitDistance = 0;
            this.bnSelectHeader.TabIndex = 2;
            this.bnSelectHeader.Text = "Header";
            this.bnSelectHeader.Title = "";
            this.bnSelectHeader.UseVisualStyleBackColor = true;
            this.bnSelectHeader.Click += new System.EventHandler(this.btnSelectHeader_Click);
            // 
            // bnSelectTermplate
            // 
            this.bnSelectTermplate.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Normal;
            this.bnSelectTermplate.BackColor = System.Drawing.Color.Transparent;
            this.bnSelectTermplate.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnSelectTermplate.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnSelectTermplate.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnSelectTermplate.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnSelectTermplate.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnSelectTermplate.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnSelectTermplate.FadingSpeed = 35;
            this.bnSelectTermplate.FlatAppearance.BorderSize = 0;
            this.bnSelectTermplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSelectTermplate.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.Left;
            this.bnSelectTermplate.Image = global::SelvaRa.Properties.Resources.Template;
            this.bnSelectTermplate.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSelectTermplate.ImageOffset = 0;
            this.bnSelectTermplate.IsPressed = false;
            this.bnSelectTermplate.KeepPress = false;
            this.bnSelectTermplate.Location = new System.Drawing.Point(18, 537);
            this.bnSelectTermplate.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSelectTermplate.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSelectTermplate.Name = "bnSelectTemplate";
            this.bnSelectTermplate.Radius = 4;
            this.bnSelectTermplate.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.All;
            this.bnSelectTermplate.Size = new System.Drawing.Size(86, 26);
            this.bnSelectTermplate.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.Normal;
            this.bnSelectTermplate.SplitDistance = 0;
            this.bnSelectTermplate.TabIndex = 1;
            this.bnSelectTermplate.Text = "Template";
            this.bnSelectTermplate.Title = "";
            this.bnSelectTermplate.UseVisualStyleBackColor = true;
            this.bnSelectTermplate.Click += new System.EventHandler(this.btnSelectTemplate_Click);
            // 
            // THFFMain
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(794, 575);
            this.Controls.Add(this.bnSelectFooter);
            this.Controls.Add(this.bnSelectHeader);
            this.Controls.Add(this.bnSelectTermplate);
            this.Controls.Add(this.bnExit);
            this.Controls.Add(this.bnQuestDelete);
            this.Controls.Add(this.bnQuestEdit);
            this.Controls.Add(this.bnQuestAdd);
            this.Controls.Add(this.treeViewA);
            this.Controls.Add(this.treeViewB);
            this.Name = "THFFMain";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (RalvaLio)";
            this.Load += new System.EventHandler(this.THFFMain_Load);
            this.Controls.SetChildIndex(this.treeViewB, 0);
            this.Controls.SetChildIndex(this.treeViewA, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.bnQuestAdd, 0);
            this.Controls.SetChildIndex(this.bnQuestEdit, 0);
            this.Controls.SetChildIndex(this.bnQuestDelete, 0);
            this.Controls.SetChildIndex(this.bnExit, 0);
            this.Controls.SetChildIndex(this.bnSelectTermplate, 0);
            this.Controls.SetChildIndex(this.bnSelectHeader, 0);
            this.Controls.SetChildIndex(this.bnSelectFooter, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
