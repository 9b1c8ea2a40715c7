/*
 * Hosts the Windows Forms screen for one subject's question bank. On the left is a column tree of
 * groups and questions; on the right is an RTF preview of the selected item, loaded from the
 * database through DbConnect when the form loads. Dragging questions reorders the tree only in
 * memory and sets IsSwapped. That drag order reaches Question.TestOrderNo and GroupNo only through
 * saveSwapPaper, which the add, delete, standard-print, swap-view, Ctrl+Shift+C and closing paths
 * call first. A separate answer-edit mode is entered through StartEditAnswers and left through
 * OnSaveAnswers or OnCancelAnswers; it swaps the visible buttons and makes the answer and swap
 * columns editable. PublicVars.HasSwapPaper gates most edits: when it is set, adding, deleting,
 * dragging and changing the group count are all blocked.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

using System.Drawing.Drawing2D;
namespace SelvaRa.Question
{
    /// <summary>
    /// Uses members declared in FormBase rather than here: ShowForm, which returns the dialog
    /// result that several handlers test, and the images list, header, title and status controls
    /// that InitializeComponent adjusts.
    /// </summary>
    public class QBank:FormBase
    {
        private NodeTextBox ntbDescr;
        private NodeTextBox nodeTextBox1;
        private NodeTextBox nodeTextBox2;
        /// <summary>
        /// Data nodes are GroupNode or QuestionNode objects, and most handlers branch on which type
        /// SelectedDataNode holds before casting it.
        /// </summary>
        private PmtTree tvMain;
        /// <summary>
        /// Shows the stored RTF of the single selected node; txtPreview_KeyDown suppresses every
        /// key so its text cannot be typed over.
        /// </summary>
        private RichTextBox txtPreview;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem mnuQuestAdd;
        private ToolStripMenuItem mnuQuestDelete;
        private ToolStripMenuItem mnuQuestEdit;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuStdEdit;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuInputAnswers;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem mnuFormatTemplate;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem mnuPrintBank;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuStdPrint;
        private NodeTextBox ntbOrderNo;
        private Label lblExam;
        private Label label1;
        private Label lblSubject;
        private Label label2;
        /// <summary>
        /// The five swap checkboxes bind A1Swap through A5Swap in columns 3 to 7. They start
        /// read-only; SetNormalMode enables them only during answer editing and only when there is
        /// no swap paper.
        /// </summary>
        private NodeCheckBox ncbA1Swap;
        private NodeCheckBox ncbA2Swap;
        private NodeCheckBox ncbA3Swap;
        private NodeCheckBox ncbA4Swap;
        private NodeCheckBox ncbA5Swap;
        /// <summary>
        /// Edits TheAnswer in column 2. It is editable only in answer-edit mode, and
        /// tcAnswer_EditorShowing refills its drop-down list for the node being edited.
        /// </summary>
        private NodeComboBox cboTheAnswer;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem mnuOpenFileOrg;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem mnuOpenFileStd;
        private ToolStripSeparator toolStripSeparator5;
        private SplitContainer splitContainer1;
        private PmtMenuButton bnQuestDelete;
        private PmtMenuButton bnQuestEdit;
        private PmtMenuButton bnQuestAdd;
        private PmtMenuButton bnExit;
        private PmtMenuButton bnSwap;
        private PmtMenuButton bnInputAnswers;
        private PmtMenuButton bnStdEdit;
        /// <summary>
        /// The Save and Cancel buttons start hidden and are shown only while SetNormalMode(false)
        /// is in effect.
        /// </summary>
        private PmtMenuButton bnSaveAnswer;
        private PmtMenuButton bnCancelAnswer;
        private PmtMenuButton bnPrintBank;
        private PmtMenuButton bnStdPrint;
        private PmtMenuButton bnFormatTemplate;
        private PmtMenuButton bnPrintOpt;

        /// <summary>
        /// 定义并初始化变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read from Subject.GroupCount on load. A value of 0 means questions sit at the top of the
        /// tree; above 0, they sit under group nodes. This changes the selection made on load, the
        /// drag rules and the GroupNo written back.
        /// </summary>
        private Int32 mGroupCount = 0;
        /// <summary>
        /// True after a drop, meaning the tree order differs from the database until saveSwapPaper
        /// saves it or clears it.
        /// </summary>
        private bool mIsSwapped = false;
        /// <summary>
        /// True while in answer-edit mode and after any swap-checkbox toggle. It makes closing and
        /// cancelling ask about saving, and it blocks Ctrl+Shift+C.
        /// </summary>
        private bool mEditingAnswers = false;
        public QBank()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 重载Dispose，完成资源释放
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
        /// Designer layout with some wiring that matters. Both open-file menu items share
        /// OpenPaperFile, which tells them apart by sender. mnuStdEdit and bnStdEdit both run
        /// OnInputAnswers. The tree uses MultiSameParent selection, so all selected nodes share one
        /// parent, which lets PasteNodes test only the first dragged node's parent. Column indexes
        /// 3 to 7 are the swap columns that DrawSubjectColumns shows or hides.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QBank));
            Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn2 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn3 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn4 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn5 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn6 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn7 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn8 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel treeModel1 = new Aga.Controls.Tree.TreeModel();
            this.lblExam = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tvMain = new Aga.Controls.Tree.PmtTree();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuQuestAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuQuestDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuQuestEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuStdEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuInputAnswers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFormatTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrintBank = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpenFileOrg = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuStdPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpenFileStd = new System.Windows.Forms.ToolStripMenuItem();
            this.ntbOrderNo = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.ntbDescr = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.cboTheAnswer = new Aga.Controls.Tree.NodeControls.NodeComboBox();
            this.ncbA1Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.ncbA2Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.ncbA3Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.ncbA4Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.ncbA5Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPreview = new System.Windows.Forms.RichTextBox();
            this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.bnQuestDelete = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnQuestEdit = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnQuestAdd = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnExit = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnSwap = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnStdEdit = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnInputAnswers = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnSaveAnswer = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnCancelAnswer = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnPrintBank = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnStdPrint = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnFormatTemplate = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnPrintOpt = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-1, 579);
            this.LineLabel.Visible = false;
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(784, 20);
            this.shadow.Text = "Đề Thi Chuẩn";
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
            this.bnOK1.Visible = false;
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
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
            this.lblTitle.Text = "Đề Thi Chuẩn";
            // 
            // lblExam
            // 
            this.lblExam.BackColor = System.Drawing.Color.White;
            this.lblExam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblExam.ForeColor = System.Drawing.Color.Red;
            this.lblExam.Location = new System.Drawing.Point(1, 21);
            this.lblExam.Name = "lblExam";
            this.lblExam.Size = new System.Drawing.Size(316, 25);
            this.lblExam.TabIndex = 3;
            this.lblExam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-2, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Kỳ thi đang xử lý";
            // 
            // tvMain
            // 
            this.tvMain.AllowDrop = true;
            this.tvMain.BackColor = System.Drawing.Color.White;
            this.tvMain.BgHeaderColor = System.Drawing.SystemColors.Control;
            treeColumn1.BgColor = System.Drawing.Color.White;
            treeColumn1.Header = "Câu";
            treeColumn1.Width = 30;
            treeColumn2.BgColor = System.Drawing.Color.White;
            treeColumn2.Header = "Mã câu hỏi";
            treeColumn2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn2.Width = 70;
            treeColumn3.BgColor = System.Drawing.Color.White;
            treeColumn3.Header = "Đáp án";
            treeColumn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn3.Width = 45;
            treeColumn4.BgColor = System.Drawing.Color.White;
            treeColumn4.Header = "Hvị A";
            treeColumn4.Width = 33;
            treeColumn5.BgColor = System.Drawing.Color.White;
            treeColumn5.Header = "Hvị B";
            treeColumn5.Width = 33;
            treeColumn6.BgColor = System.Drawing.Color.White;
            treeColumn6.Header = "Hvị C";
            treeColumn6.Width = 33;
            treeColumn7.BgColor = System.Drawing.Color.White;
            treeColumn7.Header = "Hvị D";
            treeColumn7.Width = 35;
            treeColumn8.BgColor = System.Drawing.Color.White;
            treeColumn8.Header = "Hvị E";
            treeColumn8.Width = 33;
            this.tvMain.Columns.Add(treeColumn1);
            this.tvMain.Columns.Add(treeColumn2);
            this.tvMain.Columns.Add(treeColumn3);
            this.tvMain.Columns.Add(treeColumn4);
            this.tvMain.Columns.Add(treeColumn5);
            this.tvMain.Columns.Add(treeColumn6);
            this.tvMain.Columns.Add(treeColumn7);
            this.tvMain.Columns.Add(treeColumn8);
            this.tvMain.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvMain.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tvMain.ContextMenuStrip = this.contextMenu;
            this.tvMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvMain.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tvMain.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvMain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvMain.ForeColor = System.Drawing.Color.Navy;
            this.tvMain.FullRowSelect = true;
            this.tvMain.GridLineColor = System.Drawing.Color.LightGray;
            this.tvMain.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvMain.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvMain.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvMain.Location = new System.Drawing.Point(0, 59);
            this.tvMain.MainColumn = 1;
            this.tvMain.Model = treeModel1;
            this.tvMain.Name = "tvMain";
            this.tvMain.NodeControls.Add(this.ntbOrderNo);
            this.tvMain.NodeControls.Add(this.ntbDescr);
            this.tvMain.NodeControls.Add(this.cboTheAnswer);
            this.tvMain.NodeControls.Add(this.ncbA1Swap);
            this.tvMain.NodeControls.Add(this.ncbA2Swap);
            this.tvMain.NodeControls.Add(this.ncbA3Swap);
            this.tvMain.NodeControls.Add(this.ncbA4Swap);
            this.tvMain.NodeControls.Add(this.ncbA5Swap);
            this.tvMain.SelectedNode = null;
            this.tvMain.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.tvMain.ShowColumnHeader = true;
            this.tvMain.ShowGrid = true;
            this.tvMain.ShowNodeToolTips = true;
            this.tvMain.Size = new System.Drawing.Size(322, 422);
            this.tvMain.TabIndex = 1;
            this.tvMain.UnselectWhenNullRow = true;
            this.tvMain.UseColumns = true;
            this.tvMain.NodeMouseDoubleClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.OnMouseDoubleClick);
            this.tvMain.Validating += new System.ComponentModel.CancelEventHandler(this.questionTree_Validating);
            this.tvMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.questionTree_DragDrop);
            this.tvMain.SelectionChanged += new System.EventHandler(this.treeBank_SelectionChanged);
            this.tvMain.DragOver += new System.Windows.Forms.DragEventHandler(this.treeBank_DragOver);
            this.tvMain.DeleteKeyDown += new System.EventHandler(this.OnDeleteNodeKeyDown);
            this.tvMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvMain_KeyDown);
            this.tvMain.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeBank_ItemDrag);
            // 
            // contextMenu
            // 
            this.contextMenu.Font = new System.Drawing.Font("Tahoma", 8F);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuQuestAdd,
            this.toolStripSeparator3,
            this.mnuQuestDelete,
            this.toolStripSeparator5,
            this.mnuQuestEdit,
            this.toolStripMenuItem1,
            this.mnuStdEdit,
            this.toolStripMenuItem3,
            this.mnuInputAnswers,
            this.toolStripMenuItem4,
            this.mnuFormatTemplate,
            this.toolStripMenuItem5,
            this.mnuPrintBank,
            this.toolStripSeparator4,
            this.mnuOpenFileOrg,
            this.toolStripSeparator1,
            this.mnuStdPrint,
            this.toolStripMenuItem6,
            this.mnuOpenFileStd});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(183, 300);
            // 
            // mnuQuestAdd
            // 
            this.mnuQuestAdd.Image = SelvaRa.Properties.Resources.add1;
            this.mnuQuestAdd.Name = "mnuQuestAdd";
            this.mnuQuestAdd.Size = new System.Drawing.Size(182, 22);
            this.mnuQuestAdd.Text = "Thêm câu hỏi";
            this.mnuQuestAdd.Click += new System.EventHandler(this.CreateQuest);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuQuestDelete
            // 
            this.mnuQuestDelete.Image = ((System.Drawing.Image)(resources.GetObject("mnuQuestDelete.Image")));
            this.mnuQuestDelete.Name = "mnuQuestDelete";
            this.mnuQuestDelete.Size = new System.Drawing.Size(182, 22);
            this.mnuQuestDelete.Text = "Hủy câu hỏi";
            this.mnuQuestDelete.Click += new System.EventHandler(this.OnDeleteQuest);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuQuestEdit
            // 
            this.mnuQuestEdit.Image = ((System.Drawing.Image)(resources.GetObject("mnuQuestEdit.Image")));
            this.mnuQuestEdit.Name = "mnuQuestEdit";
            this.mnuQuestEdit.Size = new System.Drawing.Size(182, 22);
            this.mnuQuestEdit.Text = "Sửa nội dung";
            this.mnuQuestEdit.Click += new System.EventHandler(this.OnEditQuest);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuStdEdit
            // 
            this.mnuStdEdit.Image = ((System.Drawing.Image)(resources.GetObject("mnuStdEdit.Image")));
            this.mnuStdEdit.Name = "mnuStdEdit";
            this.mnuStdEdit.Size = new System.Drawing.Size(182, 22);
            this.mnuStdEdit.Text = "Sửa số nhóm";
            this.mnuStdEdit.Click += new System.EventHandler(this.OnInputAnswers);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuInputAnswers
            // 
            this.mnuInputAnswers.Image = SelvaRa.Properties.Resources.kedit;
            this.mnuInputAnswers.Name = "mnuInputAnswers";
            this.mnuInputAnswers.Size = new System.Drawing.Size(182, 22);
            this.mnuInputAnswers.Text = "Sửa đáp án";
            this.mnuInputAnswers.Click += new System.EventHandler(this.StartEditAnswers);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuFormatTemplate
            // 
            this.mnuFormatTemplate.Image = SelvaRa.Properties.Resources.Format;
            this.mnuFormatTemplate.Name = "mnuFormatTemplate";
            this.mnuFormatTemplate.Size = new System.Drawing.Size(182, 22);
            this.mnuFormatTemplate.Text = "Định dạng trang đề thi";
            this.mnuFormatTemplate.Click += new System.EventHandler(this.OnFormatTemplate);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuPrintBank
            // 
            this.mnuPrintBank.Image = ((System.Drawing.Image)(resources.GetObject("mnuPrintBank.Image")));
            this.mnuPrintBank.Name = "mnuPrintBank";
            this.mnuPrintBank.Size = new System.Drawing.Size(182, 22);
            this.mnuPrintBank.Text = "In đề gốc";
            this.mnuPrintBank.Click += new System.EventHandler(this.contextPrint_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuOpenFileOrg
            // 
            this.mnuOpenFileOrg.Image = ((System.Drawing.Image)(resources.GetObject("mnuOpenFileOrg.Image")));
            this.mnuOpenFileOrg.Name = "mnuOpenFileOrg";
            this.mnuOpenFileOrg.Size = new System.Drawing.Size(182, 22);
            this.mnuOpenFileOrg.Text = "Mở file đề thi gốc";
            this.mnuOpenFileOrg.Click += new System.EventHandler(this.OpenPaperFile);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuStdPrint
            // 
            this.mnuStdPrint.Image = ((System.Drawing.Image)(resources.GetObject("mnuStdPrint.Image")));
            this.mnuStdPrint.Name = "mnuStdPrint";
            this.mnuStdPrint.Size = new System.Drawing.Size(182, 22);
            this.mnuStdPrint.Text = "In đề chuẩn";
            this.mnuStdPrint.Click += new System.EventHandler(this.PrintStdPaper);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuOpenFileStd
            // 
            this.mnuOpenFileStd.Image = ((System.Drawing.Image)(resources.GetObject("mnuOpenFileStd.Image")));
            this.mnuOpenFileStd.Name = "mnuOpenFileStd";
            this.mnuOpenFileStd.Size = new System.Drawing.Size(182, 22);
            this.mnuOpenFileStd.Text = "Mở file đề thi chuẩn";
            this.mnuOpenFileStd.Click += new System.EventHandler(this.OpenPaperFile);
            // 
            // ntbOrderNo
            // 
            this.ntbOrderNo.DataPropertyName = "OrderNo";
            this.ntbOrderNo.MaskedTexBox = null;
            this.ntbOrderNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ntbDescr
            // 
            this.ntbDescr.Column = 1;
            this.ntbDescr.DataPropertyName = "Descr";
            this.ntbDescr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ntbDescr.MaskedTexBox = null;
            // 
            // cboTheAnswer
            // 
            this.cboTheAnswer.Column = 2;
            this.cboTheAnswer.DataPropertyName = "TheAnswer";
            this.cboTheAnswer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ncbA1Swap
            // 
            this.ncbA1Swap.Column = 3;
            this.ncbA1Swap.DataPropertyName = "A1Swap";
            this.ncbA1Swap.EditEnabled = false;
            // 
            // ncbA2Swap
            // 
            this.ncbA2Swap.Column = 4;
            this.ncbA2Swap.DataPropertyName = "A2Swap";
            this.ncbA2Swap.EditEnabled = false;
            // 
            // ncbA3Swap
            // 
            this.ncbA3Swap.Column = 5;
            this.ncbA3Swap.DataPropertyName = "A3Swap";
            this.ncbA3Swap.EditEnabled = false;
            // 
            // ncbA4Swap
            // 
            this.ncbA4Swap.Column = 6;
            this.ncbA4Swap.DataPropertyName = "A4Swap";
            this.ncbA4Swap.EditEnabled = false;
            // 
            // ncbA5Swap
            // 
            this.ncbA5Swap.Column = 7;
            this.ncbA5Swap.DataPropertyName = "A5Swap";
            this.ncbA5Swap.EditEnabled = false;
            // 
            // lblSubject
            // 
            this.lblSubject.BackColor = System.Drawing.Color.White;
            this.lblSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSubject.ForeColor = System.Drawing.Color.Red;
            this.lblSubject.Location = new System.Drawing.Point(1, 21);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(435, 25);
            this.lblSubject.TabIndex = 4;
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(-2, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Môn thi đang xử lý";
            // 
            // txtPreview
            // 
            this.txtPreview.BackColor = System.Drawing.Color.White;
            this.txtPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtPreview.ForeColor = System.Drawing.Color.Navy;
            this.txtPreview.Location = new System.Drawing.Point(0, 59);
            this.txtPreview.Name = "txtPreview";
            this.txtPreview.Size = new System.Drawing.Size(433, 422);
            this.txtPreview.TabIndex = 2;
            this.txtPreview.Text = "";
            this.txtPreview.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPreview_KeyDown);
            // 
            // nodeTextBox1
            // 
            this.nodeTextBox1.MaskedTexBox = null;
            // 
            // nodeTextBox2
            // 
            this.nodeTextBox2.MaskedTexBox = null;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(17, 26);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvMain);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.lblExam);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.txtPreview);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.lblSubject);
            this.splitContainer1.Size = new System.Drawing.Size(763, 481);
            this.splitContainer1.SplitterDistance = 322;
            this.splitContainer1.SplitterWidth = 8;
            this.splitContainer1.TabIndex = 71;
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            // 
            // bnQuestDelete
            // 
            this.bnQuestDelete.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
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
            this.bnQuestDelete.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnQuestDelete.Image = SelvaRa.Properties.Resources.DELETE;
            this.bnQuestDelete.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnQuestDelete.ImageOffset = 0;
            this.bnQuestDelete.IsPressed = false;
            this.bnQuestDelete.KeepPress = false;
            this.bnQuestDelete.Location = new System.Drawing.Point(244, 513);
            this.bnQuestDelete.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnQuestDelete.MenuPos = new System.Drawing.Point(0, 0);
            this.bnQuestDelete.Name = "bnQuestDelete";
            this.bnQuestDelete.Radius = 4;
            this.bnQuestDelete.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnQuestDelete.Size = new System.Drawing.Size(95, 26);
            this.bnQuestDelete.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnQuestDelete.SplitDistance = 0;
            this.bnQuestDelete.TabIndex = 3;
            this.bnQuestDelete.Text = "Hủy";
            this.bnQuestDelete.Title = "";
            this.bnQuestDelete.UseVisualStyleBackColor = true;
            this.bnQuestDelete.Click += new System.EventHandler(this.OnDeleteQuest);
            // 
            // bnQuestEdit
            // 
            this.bnQuestEdit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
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
            this.bnQuestEdit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnQuestEdit.Image = SelvaRa.Properties.Resources.kedit;
            this.bnQuestEdit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnQuestEdit.ImageOffset = 0;
            this.bnQuestEdit.IsPressed = false;
            this.bnQuestEdit.KeepPress = false;
            this.bnQuestEdit.Location = new System.Drawing.Point(130, 513);
            this.bnQuestEdit.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnQuestEdit.MenuPos = new System.Drawing.Point(0, 0);
            this.bnQuestEdit.Name = "bnQuestEdit";
            this.bnQuestEdit.Radius = 4;
            this.bnQuestEdit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnQuestEdit.Size = new System.Drawing.Size(95, 26);
            this.bnQuestEdit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnQuestEdit.SplitDistance = 0;
            this.bnQuestEdit.TabIndex = 2;
            this.bnQuestEdit.Text = "Sửa câu hỏi";
            this.bnQuestEdit.Title = "";
            this.bnQuestEdit.UseVisualStyleBackColor = true;
            this.bnQuestEdit.Click += new System.EventHandler(this.OnEditQuest);
            // 
            // bnQuestAdd
            // 
            this.bnQuestAdd.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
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
            this.bnQuestAdd.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnQuestAdd.Image = SelvaRa.Properties.Resources.add;
            this.bnQuestAdd.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnQuestAdd.ImageOffset = 0;
            this.bnQuestAdd.IsPressed = false;
            this.bnQuestAdd.KeepPress = false;
            this.bnQuestAdd.Location = new System.Drawing.Point(17, 513);
            this.bnQuestAdd.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnQuestAdd.MenuPos = new System.Drawing.Point(0, 0);
            this.bnQuestAdd.Name = "bnQuestAdd";
            this.bnQuestAdd.Radius = 4;
            this.bnQuestAdd.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnQuestAdd.Size = new System.Drawing.Size(95, 26);
            this.bnQuestAdd.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnQuestAdd.SplitDistance = 0;
            this.bnQuestAdd.TabIndex = 1;
            this.bnQuestAdd.Text = "Thêm";
            this.bnQuestAdd.Title = "";
            this.bnQuestAdd.UseVisualStyleBackColor = true;
            this.bnQuestAdd.Click += new System.EventHandler(this.CreateQuest);
            // 
            // bnExit
            // 
            this.bnExit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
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
            this.bnExit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnExit.Image = SelvaRa.Properties.Resources.back;
            this.bnExit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnExit.ImageOffset = 0;
            this.bnExit.IsPressed = false;
            this.bnExit.KeepPress = false;
            this.bnExit.Location = new System.Drawing.Point(677, 545);
            this.bnExit.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnExit.MenuPos = new System.Drawing.Point(0, 0);
            this.bnExit.Name = "bnExit";
            this.bnExit.Radius = 4;
            this.bnExit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnExit.Size = new System.Drawing.Size(103, 26);
            this.bnExit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnExit.SplitDistance = 0;
            this.bnExit.TabIndex = 11;
            this.bnExit.Text = "Trở về";
            this.bnExit.Title = "";
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new System.EventHandler(this.OnExit);
            // 
            // bnSwap
            // 
            this.bnSwap.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
            this.bnSwap.BackColor = System.Drawing.Color.Transparent;
            this.bnSwap.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnSwap.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnSwap.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnSwap.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnSwap.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnSwap.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnSwap.FadingSpeed = 35;
            this.bnSwap.FlatAppearance.BorderSize = 0;
            this.bnSwap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSwap.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnSwap.Image = SelvaRa.Properties.Resources.hoanvi;
            this.bnSwap.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSwap.ImageOffset = 0;
            this.bnSwap.IsPressed = false;
            this.bnSwap.KeepPress = false;
            this.bnSwap.Location = new System.Drawing.Point(677, 513);
            this.bnSwap.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSwap.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSwap.Name = "bnSwap";
            this.bnSwap.Radius = 4;
            this.bnSwap.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnSwap.Size = new System.Drawing.Size(103, 26);
            this.bnSwap.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnSwap.SplitDistance = 0;
            this.bnSwap.TabIndex = 6;
            this.bnSwap.Text = "Đề hoán vị";
            this.bnSwap.Title = "";
            this.bnSwap.UseVisualStyleBackColor = true;
            this.bnSwap.Click += new System.EventHandler(this.viewSwapPaper);
            // 
            // bnStdEdit
            // 
            this.bnStdEdit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
            this.bnStdEdit.BackColor = System.Drawing.Color.Transparent;
            this.bnStdEdit.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnStdEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnStdEdit.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnStdEdit.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnStdEdit.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnStdEdit.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnStdEdit.FadingSpeed = 35;
            this.bnStdEdit.FlatAppearance.BorderSize = 0;
            this.bnStdEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnStdEdit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnStdEdit.Image = SelvaRa.Properties.Resources.kedit;
            this.bnStdEdit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnStdEdit.ImageOffset = 0;
            this.bnStdEdit.IsPressed = false;
            this.bnStdEdit.KeepPress = false;
            this.bnStdEdit.Location = new System.Drawing.Point(17, 545);
            this.bnStdEdit.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnStdEdit.MenuPos = new System.Drawing.Point(0, 0);
            this.bnStdEdit.Name = "bnStdEdit";
            this.bnStdEdit.Radius = 4;
            this.bnStdEdit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnStdEdit.Size = new System.Drawing.Size(103, 26);
            this.bnStdEdit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnStdEdit.SplitDistance = 0;
            this.bnStdEdit.TabIndex = 7;
            this.bnStdEdit.Text = "Sửa số nhóm";
            this.bnStdEdit.Title = "";
            this.bnStdEdit.UseVisualStyleBackColor = true;
            this.bnStdEdit.Click += new System.EventHandler(this.OnInputAnswers);
            // 
            // bnInputAnswers
            // 
            this.bnInputAnswers.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
            this.bnInputAnswers.BackColor = System.Drawing.Color.Transparent;
            this.bnInputAnswers.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnInputAnswers.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnInputAnswers.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnInputAnswers.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnInputAnswers.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnInputAnswers.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnInputAnswers.FadingSpeed = 35;
            this.bnInputAnswers.FlatAppearance.BorderSize = 0;
            this.bnInputAnswers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnInputAnswers.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnInputAnswers.Image = SelvaRa.Properties.Resources.kedit;
            this.bnInputAnswers.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnInputAnswers.ImageOffset = 0;
            this.bnInputAnswers.IsPressed = false;
            this.bnInputAnswers.KeepPress = false;
            this.bnInputAnswers.Location = new System.Drawing.Point(130, 545);
            this.bnInputAnswers.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnInputAnswers.MenuPos = new System.Drawing.Point(0, 0);
            this.bnInputAnswers.Name = "bnInputAnswers";
            this.bnInputAnswers.Radius = 4;
            this.bnInputAnswers.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnInputAnswers.Size = new System.Drawing.Size(103, 26);
            this.bnInputAnswers.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnInputAnswers.SplitDistance = 0;
            this.bnInputAnswers.TabIndex = 8;
            this.bnInputAnswers.Text = "Sửa đáp án";
            this.bnInputAnswers.Title = "";
            this.bnInputAnswers.UseVisualStyleBackColor = true;
            this.bnInputAnswers.Click += new System.EventHandler(this.StartEditAnswers);
            // 
            // bnSaveAnswer
            // 
            this.bnSaveAnswer.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
            this.bnSaveAnswer.BackColor = System.Drawing.Color.Transparent;
            this.bnSaveAnswer.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnSaveAnswer.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnSaveAnswer.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnSaveAnswer.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnSaveAnswer.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnSaveAnswer.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnSaveAnswer.FadingSpeed = 35;
            this.bnSaveAnswer.FlatAppearance.BorderSize = 0;
            this.bnSaveAnswer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSaveAnswer.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnSaveAnswer.ImageIndex = 12;
            this.bnSaveAnswer.ImageList = this.images;
            this.bnSaveAnswer.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSaveAnswer.ImageOffset = 0;
            this.bnSaveAnswer.IsPressed = false;
            this.bnSaveAnswer.KeepPress = false;
            this.bnSaveAnswer.Location = new System.Drawing.Point(17, 529);
            this.bnSaveAnswer.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSaveAnswer.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSaveAnswer.Name = "bnSaveAnswer";
            this.bnSaveAnswer.Radius = 4;
            this.bnSaveAnswer.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnSaveAnswer.Size = new System.Drawing.Size(79, 26);
            this.bnSaveAnswer.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnSaveAnswer.SplitDistance = 0;
            this.bnSaveAnswer.TabIndex = 12;
            this.bnSaveAnswer.Text = "Lưu";
            this.bnSaveAnswer.Title = "";
            this.bnSaveAnswer.UseVisualStyleBackColor = true;
            this.bnSaveAnswer.Visible = false;
            this.bnSaveAnswer.Click += new System.EventHandler(this.OnSaveAnswers);
            // 
            // bnCancelAnswer
            // 
            this.bnCancelAnswer.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
            this.bnCancelAnswer.BackColor = System.Drawing.Color.Transparent;
            this.bnCancelAnswer.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnCancelAnswer.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnCancelAnswer.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnCancelAnswer.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnCancelAnswer.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnCancelAnswer.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnCancelAnswer.FadingSpeed = 35;
            this.bnCancelAnswer.FlatAppearance.BorderSize = 0;
            this.bnCancelAnswer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnCancelAnswer.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnCancelAnswer.ImageIndex = 1;
            this.bnCancelAnswer.ImageList = this.images;
            this.bnCancelAnswer.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnCancelAnswer.ImageOffset = 0;
            this.bnCancelAnswer.IsPressed = false;
            this.bnCancelAnswer.KeepPress = false;
            this.bnCancelAnswer.Location = new System.Drawing.Point(117, 529);
            this.bnCancelAnswer.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnCancelAnswer.MenuPos = new System.Drawing.Point(0, 0);
            this.bnCancelAnswer.Name = "bnCancelAnswer";
            this.bnCancelAnswer.Radius = 4;
            this.bnCancelAnswer.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnCancelAnswer.Size = new System.Drawing.Size(79, 26);
            this.bnCancelAnswer.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnCancelAnswer.SplitDistance = 0;
            this.bnCancelAnswer.TabIndex = 13;
            this.bnCancelAnswer.Text = "Hủy bỏ";
            this.bnCancelAnswer.Title = "";
            this.bnCancelAnswer.UseVisualStyleBackColor = true;
            this.bnCancelAnswer.Visible = false;
            this.bnCancelAnswer.Click += new System.EventHandler(this.OnCancelAnswers);
            // 
            // bnPrintBank
            // 
            this.bnPrintBank.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
            this.bnPrintBank.BackColor = System.Drawing.Color.Transparent;
            this.bnPrintBank.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnPrintBank.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnPrintBank.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnPrintBank.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnPrintBank.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnPrintBank.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnPrintBank.FadingSpeed = 35;
            this.bnPrintBank.FlatAppearance.BorderSize = 0;
            this.bnPrintBank.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnPrintBank.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnPrintBank.Image = SelvaRa.Properties.Resources.printer;
            this.bnPrintBank.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnPrintBank.ImageOffset = 0;
            this.bnPrintBank.IsPressed = false;
            this.bnPrintBank.KeepPress = false;
            this.bnPrintBank.Location = new System.Drawing.Point(348, 513);
            this.bnPrintBank.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnPrintBank.MenuPos = new System.Drawing.Point(0, 0);
            this.bnPrintBank.Name = "bnPrintBank";
            this.bnPrintBank.Radius = 4;
            this.bnPrintBank.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnPrintBank.Size = new System.Drawing.Size(100, 26);
            this.bnPrintBank.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnPrintBank.SplitDistance = 0;
            this.bnPrintBank.TabIndex = 4;
            this.bnPrintBank.Text = "In đề gốc";
            this.bnPrintBank.Title = "";
            this.bnPrintBank.UseVisualStyleBackColor = true;
            this.bnPrintBank.Click += new System.EventHandler(this.contextPrint_Click);
            // 
            // bnStdPrint
            // 
            this.bnStdPrint.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
            this.bnStdPrint.BackColor = System.Drawing.Color.Transparent;
            this.bnStdPrint.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnStdPrint.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnStdPrint.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnStdPrint.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnStdPrint.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnStdPrint.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnStdPrint.FadingSpeed = 35;
            this.bnStdPrint.FlatAppearance.BorderSize = 0;
            this.bnStdPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnStdPrint.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnStdPrint.Image = SelvaRa.Properties.Resources.printer;
            this.bnStdPrint.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnStdPrint.ImageOffset = 0;
            this.bnStdPrint.IsPressed = false;
            this.bnStdPrint.KeepPress = false;
            this.bnStdPrint.Location = new System.Drawing.Point(454, 513);
            this.bnStdPrint.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnStdPrint.MenuPos = new System.Drawing.Point(0, 0);
            this.bnStdPrint.Name = "bnStdPrint";
            this.bnStdPrint.Radius = 4;
            this.bnStdPrint.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnStdPrint.Size = new System.Drawing.Size(100, 26);
            this.bnStdPrint.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnStdPrint.SplitDistance = 0;
            this.bnStdPrint.TabIndex = 5;
            this.bnStdPrint.Text = "In đề chuẩn";
            this.bnStdPrint.Title = "";
            this.bnStdPrint.UseVisualStyleBackColor = true;
            this.bnStdPrint.Click += new System.EventHandler(this.PrintStdPaper);
            // 
            // bnFormatTemplate
            // 
            this.bnFormatTemplate.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
            this.bnFormatTemplate.BackColor = System.Drawing.Color.Transparent;
            this.bnFormatTemplate.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnFormatTemplate.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnFormatTemplate.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnFormatTemplate.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnFormatTemplate.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnFormatTemplate.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnFormatTemplate.FadingSpeed = 35;
            this.bnFormatTemplate.FlatAppearance.BorderSize = 0;
            this.bnFormatTemplate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnFormatTemplate.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnFormatTemplate.Image = SelvaRa.Properties.Resources.Format;
            this.bnFormatTemplate.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnFormatTemplate.ImageOffset = 0;
            this.bnFormatTemplate.IsPressed = false;
            this.bnFormatTemplate.KeepPress = false;
            this.bnFormatTemplate.Location = new System.Drawing.Point(348, 545);
            this.bnFormatTemplate.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnFormatTemplate.MenuPos = new System.Drawing.Point(0, 0);
            this.bnFormatTemplate.Name = "bnFormatTemplate";
            this.bnFormatTemplate.Radius = 4;
            this.bnFormatTemplate.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnFormatTemplate.Size = new System.Drawing.Size(100, 26);
            this.bnFormatTemplate.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnFormatTemplate.SplitDistance = 0;
            this.bnFormatTemplate.TabIndex = 9;
            this.bnFormatTemplate.Text = "Định dạng";
            this.bnFormatTemplate.Title = "";
            this.bnFormatTemplate.UseVisualStyleBackColor = true;
            this.bnFormatTemplate.Click += new System.EventHandler(this.OnFormatTemplate);
            // 
            // bnPrintOpt
            // 
            this.bnPrintOpt.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.none;
            this.bnPrintOpt.BackColor = System.Drawing.Color.Transparent;
            this.bnPrintOpt.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnPrintOpt.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnPrintOpt.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnPrintOpt.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnPrintOpt.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnPrintOpt.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnPrintOpt.FadingSpeed = 35;
            this.bnPrintOpt.FlatAppearance.BorderSize = 0;
            this.bnPrintOpt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnPrintOpt.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnPrintOpt.ImageIndex = 32;
            this.bnPrintOpt.ImageList = this.images;
            this.bnPrintOpt.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.None;
            this.bnPrintOpt.ImageOffset = 0;
            this.bnPrintOpt.IsPressed = false;
            this.bnPrintOpt.KeepPress = false;
            this.bnPrintOpt.Location = new System.Drawing.Point(560, 545);
            this.bnPrintOpt.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnPrintOpt.MenuPos = new System.Drawing.Point(0, 0);
            this.bnPrintOpt.Name = "bnPrintOpt";
            this.bnPrintOpt.Radius = 4;
            this.bnPrintOpt.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnPrintOpt.Size = new System.Drawing.Size(100, 26);
            this.bnPrintOpt.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnPrintOpt.SplitDistance = 0;
            this.bnPrintOpt.TabIndex = 10;
            this.bnPrintOpt.Text = "Thông số in";
            this.bnPrintOpt.Title = "";
            this.bnPrintOpt.UseVisualStyleBackColor = true;
            this.bnPrintOpt.Visible = false;
            this.bnPrintOpt.Click += new System.EventHandler(this.OnEditOptions);
            // 
            // QBank
            // 
            this.AllowSizing = false;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(794, 575);
            this.Controls.Add(this.bnPrintOpt);
            this.Controls.Add(this.bnFormatTemplate);
            this.Controls.Add(this.bnStdPrint);
            this.Controls.Add(this.bnPrintBank);
            this.Controls.Add(this.bnStdEdit);
            this.Controls.Add(this.bnInputAnswers);
            this.Controls.Add(this.bnExit);
            this.Controls.Add(this.bnSwap);
            this.Controls.Add(this.bnQuestDelete);
            this.Controls.Add(this.bnQuestEdit);
            this.Controls.Add(this.bnQuestAdd);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.bnSaveAnswer);
            this.Controls.Add(this.bnCancelAnswer);
            this.ForeColor = System.Drawing.Color.Navy;
            this.Name = "QBank";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.Load += new System.EventHandler(this.OnLoad);
            this.Controls.SetChildIndex(this.bnCancelAnswer, 0);
            this.Controls.SetChildIndex(this.bnSaveAnswer, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.bnQuestAdd, 0);
            this.Controls.SetChildIndex(this.bnQuestEdit, 0);
            this.Controls.SetChildIndex(this.bnQuestDelete, 0);
            this.Controls.SetChildIndex(this.bnSwap, 0);
            this.Controls.SetChildIndex(this.bnExit, 0);
            this.Controls.SetChildIndex(this.bnInputAnswers, 0);
            this.Controls.SetChildIndex(this.bnStdEdit, 0);
            this.Controls.SetChildIndex(this.bnPrintBank, 0);
            this.Controls.SetChildIndex(this.bnStdPrint, 0);
            this.Controls.SetChildIndex(this.bnFormatTemplate, 0);
            this.Controls.SetChildIndex(this.bnPrintOpt, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 读取题目
        /// </summary>
        private void LoadQuestions()
        {
            // Clearing first means a reload replaces the tree instead of appending to it. It also
            // discards any in-memory drag order, which is how callers drop unsaved swaps.
            tvMain.DataNodes.Clear();
            SelvaRa.Sample.SampleCommon.LoadSamplePaper(tvMain, PublicVars.CurSubjectID);
            // Runs the same PubFuncs.ReOrderQuest pass that PasteNodes runs after moving nodes.
            PubFuncs.ReOrderQuest(tvMain);
        }
        /// <summary>
        /// 机实例化时初始化
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {
            // The selection below depends on mGroupCount, so the group count is read after the
            // tree loads and before anything is selected.
            WaitingForm.DoWaiting();
            lblSubject.Text = PublicVars.CurSubjectDescr;
            lblExam.Text = PublicVars.CurExamDescr;
            LoadQuestions();
            try
            {
                // A missing row, a null, or a value that is not Int32 throws into the empty catch
                // and leaves mGroupCount at 0, so the screen then behaves as ungrouped.
                mGroupCount = (Int32)DbConnect.Select("Select GroupCount From Subject Where SubjectID=" + PublicVars.CurSubjectID,new System.Data.OleDb.OleDbParameter[0]).Rows[0][0];
            }
            catch
            {

            }
            ntbDescr.ToolTipProvider = new SelvaRa.TreeHelper.ToolTipProvider();
            if (tvMain.DataNodes.Count > 0)
            {
                // With groups, the first question of the first group is selected; if that group is
                // empty, nothing is selected.
                if (mGroupCount > 0)
                {
                    if(tvMain.Root.Nodes[0].Nodes.Count >0)
                        tvMain.Root.Nodes[0].Nodes[0].IsSelected = true ;
                }
                else
                {
                    tvMain.Root.Nodes[0].IsSelected = true;
                }
            }
            else
                SetEnableMenu();
            WaitingForm.StopWaiting();
            // An empty bank, meaning no top-level question and no top-level node with children,
            // opens the new-question editor straight away.
            if (!ExistQuestions())
            {
                CreateQuest(null, null);
            }
            // Called directly so the preview and the menu state are set even when no
            // SelectionChanged event has fired.
            treeBank_SelectionChanged(null, null);
            DrawSubjectColumns();
            // Hooked after the first load, so from here on the answer drop-down is rebuilt
            // whenever its editor opens.
            cboTheAnswer.EditorShowing += new CancelEventHandler(tcAnswer_EditorShowing);
        }

        private void DrawSubjectColumns()
        {
            // Columns 4 to 7 hold swaps B to E, while column 3 (swap A) is never hidden. For
            // example, NoOfAnswers = 4 gives i = 5, which hides column 7, and then i = 4, 3, 2,
            // which show columns 6, 5 and 4.
            for (int i = 5; i > 1; i--)
            {
                if (i <= PublicVars.NoOfAnswers)
                    tvMain.Columns[i + 2].IsVisible = true;
                else
                    tvMain.Columns[i + 2].IsVisible = false;
            }
        }

        private void tcAnswer_EditorShowing(object sender, CancelEventArgs e)
        {
            // A non-combo question gets a fresh list sized by NoOfAnswers. A combo question keeps
            // whatever list the combo already holds. Any other node gets no list.
            if (tvMain.SelectedDataNode is SelvaRa.TreeHelper.QuestionNode)
            {
                if (!(((SelvaRa.TreeHelper.QuestionNode)tvMain.SelectedDataNode).QuestionType == SelvaRa.TreeHelper.QuestionType.qtCombo))
                    cboTheAnswer.DropDownItems = QEditor.BuildTheAnswerCombo(PublicVars.NoOfAnswers);
            }
            else
            {
                cboTheAnswer.DropDownItems =null;
            }
        }

        private void ShowStemContent(Node nd)
        {
            try
            {
                byte[] rtf;
                // A question reads Question.Content by its id; a group node reads
                // SamplePaperGroup.Content for the current subject and its group number.
                if (nd is SelvaRa.TreeHelper.QuestionNode)
                    rtf = (byte[])DbConnect.ReadImage("Select * From Question Where QuestionID = " + PubFuncs.ToGuid(nd.Id) + "","Content");
                else
                    rtf = (byte[])DbConnect.ReadImage("Select * From SamplePaperGroup Where PaperID = " + PublicVars.CurSubjectID + " And GroupNo=" + nd.Id,"Content");
                // The blob is decoded as UTF-8 and assigned as RTF. Any failure, including a null
                // blob, is caught and leaves the preview as the caller cleared it.
                char[] chararray = System.Text.Encoding.UTF8.GetChars(rtf);
                string mess = new string(chararray);
                txtPreview.Rtf = mess;
            }
            catch
            {
            }
        }

        private void OnEditQuest(object sender, EventArgs e)
        {
            Node nd = null;
            if (tvMain.SelectedNode != null)
            {
                nd = tvMain.SelectedDataNode;
            }
            // Does nothing when nothing is selected.
            if (nd != null)
            {
                if (nd is SelvaRa.TreeHelper.QuestionNode)
                {
                    // Editing a question is still allowed when a swap paper exists, but only after
                    // the user confirms.
                    if (PublicVars.HasSwapPaper)
                    {
                        if (MsgBox.Show("Môn thi " + PublicVars.CurSubjectDescr + " đã có đề thi hoán vị rồi.\nChỉ được sửa đổi những yếu tố không ảnh hướng đến đề hoán vị." +
                            "\n Tiếp tục không?", PublicVars.msgTitle, MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes) return;
                    }
                    QEditor form = new QEditor();
                    form.IsEdited = true;
                    form.QuestionID = nd.Id ;
                    ShowForm(form);
                    // Reloads after a question edit so changed text, answers or type are shown,
                    // then refreshes the preview and menus. The group branch below does not
                    // reload.
                    LoadQuestions();
                    tvMain.Refresh();
                    treeBank_SelectionChanged(null,null);
                }
                else
                {
                    SelvaRa.Sample.GroupEditor form = new SelvaRa.Sample.GroupEditor() ;
                    form.GroupNo = nd.Id;
                    form.PaperID = PublicVars.CurSubjectID;
                    ShowForm(form);
                }
                // Re-assigning CurSubject to itself runs its setter. The answer count is captured
                // beforehand so that, if NoOfAnswers changes, the swap columns are redrawn.
                int ec = PublicVars.NoOfAnswers;
                PublicVars.CurSubject = PublicVars.CurSubject;
                if (ec != PublicVars.NoOfAnswers)
                {
                    DrawSubjectColumns();
                }
            }
        }

        private void OnDeleteQuest(object sender, EventArgs e)
        {
            // Offers to save pending drag order before deleting, because the reload below would
            // otherwise discard it.
            saveSwapPaper();
            if(MsgBox.Show("Hủy các câu hỏi đang chọn?",PublicVars.msgTitle,MsgBoxButton.YesNo ,MsgBoxIcon.Question ) != DialogResult.Yes )
                return ;
            SelvaRa.TreeHelper.QuestionNode nd;
            foreach (TreeNodeAdv node in tvMain.SelectedNodes)
            {
                // Group nodes in the selection are skipped. For each selected question, the delete
                // also matches rows whose ParentID is that question, which removes its child
                // questions.
                nd = node.Tag as SelvaRa.TreeHelper.QuestionNode;
                if (nd == null)
                    continue;
                DbConnect.ExecSql("Delete From Question Where QuestionID=" + PubFuncs.ToGuid(nd.Id) + " Or ParentID=" + PubFuncs.ToGuid(nd.Id),new System.Data.OleDb.OleDbParameter[0]);
            }
            SelvaRa.Exam.EStdPaper.SaveQuestions("");
            LoadQuestions();
            int ec = PublicVars.NoOfAnswers;
            PublicVars.CurSubject = PublicVars.CurSubject;
            if (ec != PublicVars.NoOfAnswers)
            {
                DrawSubjectColumns();
            }
            SetEnableMenu();
        }

        private void PrintBank(bool swapAll)
        {
            // In selection mode an empty selection ends here. The all-questions branch reads from
            // the database instead of the tree, taking only top-level rows (ChildYN=False) in
            // QuestionNbr order.
            if (tvMain.SelectedNodes.Count == 0 && !swapAll)
                return;
            ICollection<TreeNodeAdv> nodes = tvMain.SelectedNodes;
            SelvaRa.TreeHelper.QuestionNode[] nodelist;
            SelvaRa.TreeHelper.QuestionNode nd;
            if (!swapAll)
            {
                 nodelist = new SelvaRa.TreeHelper.QuestionNode[nodes.Count];
                 Int32 i = 0;
                 foreach (TreeNodeAdv node in nodes)
                 {
                     nd = node.Tag as SelvaRa.TreeHelper.QuestionNode;
                     nodelist[i++] = nd;
                 }
            }
            else
            {
                DataTable dt = DbConnect.Select("Select QuestionID, NoOfChildren,SkipAnswersYN From Question Where SubjectId=" + PublicVars.CurSubjectID + " And ChildYN=False Order By QuestionNbr");
                Int32 i = 0;
                nodelist = new SelvaRa.TreeHelper.QuestionNode[dt.Rows.Count];
                foreach (DataRow dr in dt.Rows)
                {
                    nodelist[i] = new SelvaRa.TreeHelper.QuestionNode(PubFuncs.ToGuid(dr[0]));
                    try
                    {
                        // Each column is read in its own try, so a null or mistyped value leaves
                        // that property at its default without skipping the row.
                        nodelist[i].NoOfChildren = (Int32)dr[1];
                    }
                    catch
                    {
                    }
                    try
                    {
                        nodelist[i].SkipAnswers = dr[2].ToString() == "True";
                    }
                    catch
                    {
                    }
                    i++;
                }
            }
            SelvaRa.Print.PrintBank form = new SelvaRa.Print.PrintBank();
            // The print form receives only the id list and a flag that turns off detail printing.
            form.printDetail = false;
            form.list = nodelist;
            ShowForm(form);
        }
        /// <summary>
        /// 更新序号
        /// </summary>

        public void UpdateQuestions()
        {
            // Targets top-level questions with no order yet (TestOrderNo null or 0), such as one
            // just saved from CreateQuest, and gives each an order number and a group.
            DataTable dt = DbConnect.Select("Select * From Question Where SubjectID=" + PubFuncs.ToGuid(PublicVars.CurSubjectID) + " And ChildYN=false And (TestOrderNo Is Null Or TestOrderNo=0)");
            DataTable dtChild = null;
            // Numbers step by 100 so that child questions can take parent + ChildOrderNo in
            // between. The start is the current maximum plus 100, or plain 100 when the max query
            // throws, for example when it returns null.
            Int32 testNo = 100;
            try
            {
                testNo += (Int32)DbConnect.Select("Select max(TestOrderNo) From Question Where SubjectID=" + PubFuncs.ToGuid(PublicVars.CurSubjectID)).Rows[0][0];
            }
            catch
            {
                
            }
            // By default the group is mGroupCount's own value as text. With more than one group,
            // the selected group is used instead, or the group owning the selected question: its
            // parent for a normal question, its grandparent for a child.
            string nextID = mGroupCount.ToString();
            
            if (mGroupCount > 1)
            {
                if (tvMain.SelectedDataNode is SelvaRa.TreeHelper.GroupNode)
                {
                    nextID = tvMain.SelectedDataNode.Id;
                }
                else if (tvMain.SelectedDataNode != null)
                {
                    if (((SelvaRa.TreeHelper.QuestionNode)tvMain.SelectedDataNode).QuestionType == SelvaRa.TreeHelper.QuestionType.qtChild)
                    {
                        
                        nextID = tvMain.SelectedDataNode.Parent.Parent.Id;
                    }
                    else
                    {
                        nextID = tvMain.SelectedDataNode.Parent.Id;
                    }
                }
            }
            System.Data.OleDb.OleDbParameter param;
            foreach (DataRow dr in dt.Rows)
            {
                param = new System.Data.OleDb.OleDbParameter("GroupNo", System.Data.DbType.Int16);
                DbConnect.ExecSql("Update Question Set TestOrderNo=" + testNo + ", GroupNo=" + nextID + " Where QuestionID=" + PubFuncs.ToGuid(dr["QuestionID"]));
                // Group questions also number their children. With a max of 300, testNo is 400; a
                // group with three children ordered 1 to 3 gets 400 for the parent and 401 to 403
                // for the children. testNo then rises by 200 and by 100, reaching 700 for the next
                // question.
                if (dr["GroupYN"].ToString() == "True")
                {
                    dtChild = DbConnect.Select("Select * From Question Where ParentID=" + PubFuncs.ToGuid(dr["QuestionID"]) + " And GroupYN=False Order By ChildOrderNo");
                    foreach (DataRow dr1 in dtChild.Rows)
                    {
                        DbConnect.ExecSql("Update Question Set TestOrderNo=" + (testNo + (Int32)dr1["ChildOrderNo"]) + ", GroupNo=" + nextID + " Where QuestionID=" + PubFuncs.ToGuid(dr1["QuestionID"]));
                    }
                    if (dtChild.Rows.Count > 0)
                        testNo += (dtChild.Rows.Count - 1) * 100;
                }
                testNo += 100;
            }
            // Refreshes the stored question count after new rows have been numbered.
            PublicVars.RealNumOfQuests = PublicVars.CountQuestions(PublicVars.CurSubjectID);
        }

        /// <summary>
        /// Walks the tree recursively and writes each question's IntOrder as TestOrderNo. With
        /// groups, it also writes the owning group's id (parent, or grandparent for a child) as
        /// GroupNo. Group nodes write nothing themselves, but their children are still visited.
        /// </summary>
        private void saveSwapPaper(ICollection<Node> nodes)
        {
            foreach (Node nd in nodes)
            {
                if (nd is SelvaRa.TreeHelper.QuestionNode)
                {
                    if (mGroupCount == 0)
                    {
                        DbConnect.ExecSql("Update Question Set TestOrderNo=" + ((SelvaRa.TreeHelper.QuestionNode)nd).IntOrder + " Where QuestionID=" + PubFuncs.ToGuid(nd.Id),new System.Data.OleDb.OleDbParameter[0]);
                    }
                    else
                    {
                        Node nextID;
                        if (((SelvaRa.TreeHelper.QuestionNode)nd).QuestionType == SelvaRa.TreeHelper.QuestionType.qtChild)
                        {
                            nextID = nd.Parent.Parent;
                        }
                        else
                        {
                            nextID = nd.Parent;
                        }
                        DbConnect.ExecSql("Update Question Set TestOrderNo=" + ((SelvaRa.TreeHelper.QuestionNode)nd).IntOrder + ",GroupNo=" + nextID.Id + " Where QuestionID=" + PubFuncs.ToGuid(nd.Id),new System.Data.OleDb.OleDbParameter[0]);
                    }
                }
                saveSwapPaper(nd.Nodes);
            }
            // Clears the pending-drag flag and recounts questions; this also happens at the end of
            // each recursive call.
            IsSwapped = false;
            PublicVars.RealNumOfQuests = PublicVars.CountQuestions(PublicVars.CurSubjectID);
        }

        private void CreateQuest(object sender, EventArgs e)
        {
            saveSwapPaper();
            QEditor form = new QEditor() ;
            // The editor gets a new GUID and the next question number. Whatever the dialog
            // returns, UpdateQuestions runs afterwards, and it only changes rows that still lack a
            // TestOrderNo.
            form.QuestionID = PubFuncs.GetNewGUID();
            form.dbedQuestionID.Text = PubFuncs.QGetNextNbr(PublicVars.CurSubjectID);
            form.IsEdited = false;
            DialogResult res = ShowForm(form);
            UpdateQuestions();
            LoadQuestions();
            int ec = PublicVars.NoOfAnswers;

            PublicVars.CurSubject = PublicVars.CurSubject;

            if (ec != PublicVars.NoOfAnswers)
            {
                DrawSubjectColumns();
            }
            SetEnableMenu();
        }

        private void changeNotNullable(object sender, EventArgs e)
        {
        }

        private void txtPreview_KeyDown(object sender, KeyEventArgs e)
        {
            // Suppressing every key makes the preview read-only from the keyboard.
            e.SuppressKeyPress = true;
        }

        private void treeBank_SelectionChanged(object sender, EventArgs e)
        {
            // Cleared first so that a multi-selection, or a content load that fails, leaves the
            // preview empty.
            txtPreview.Text ="";
            SetEnableMenu();
            // Content is shown only when exactly one node is selected.
            if (tvMain.SelectedNodes.Count == 1)
            {
                Node nd = tvMain.SelectedDataNode;
                if (nd != null)
                {
                    ShowStemContent(nd);
                }
            }

        }

        private void OnExit(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Returns true only when drag order was pending and the user chose to save it. The finally
        /// clears IsSwapped in every case, so a declined save drops the pending state; callers then
        /// reload the tree to restore the database order.
        /// </summary>
        private Boolean saveSwapPaper()
        {
            try
            {
                if (IsSwapped)
                {
                    if (MsgBox.Show("Câu hỏi đã được hoán vị, lưu lại?", PublicVars.msgTitle, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.Yes)
                    {
                        saveSwapPaper(tvMain.DataNodes);
                        return true;
                    }
                }
                return false;
            }
            finally
            {
                IsSwapped = false;
            }

        }
        /// <summary>
        /// 打印标准试卷
        /// </summary>
        private void PrintStdPaper(object sender, EventArgs e)
        {
            // A false result means nothing was saved, so the tree is reloaded to match the
            // database before printing.
            if (!saveSwapPaper())
            {
                LoadQuestions();
                SetEnableMenu();
            }
            SelvaRa.Sample.TemplateEdit templFrm = new SelvaRa.Sample.TemplateEdit();
            DialogResult res = ShowForm(templFrm);
            // The standard paper is printed only when the template editor returns Yes.
            if (res != DialogResult.Yes)
                return;
            SelvaRa.Print.PrintStdSwap printForm = new SelvaRa.Print.PrintStdSwap() ;
            // Prints one paper, the current subject's, in standard rather than swapped form.
            printForm.PaperIDs = new string[] { PublicVars.CurSubjectID};
            printForm.NumPages = 1;
            printForm.SwapOrStd = "Std";
            ShowForm(printForm);
        }

        private void viewSwapPaper(object sender, EventArgs e)
        {
            // Same pattern as PrintStdPaper: unsaved drag order is either saved or discarded by
            // reloading before the swap list opens.
            if (!saveSwapPaper())
            {
                LoadQuestions();
            }
            SelvaRa.Sample.SwapList swapForm = new SelvaRa.Sample.SwapList() ;
            ShowForm(swapForm);
            SetEnableMenu();
        }

        private void OnInputAnswers(object sender, EventArgs e)
        {
            // The group-count dialog is not shown at all once a swap paper exists.
            if (!PublicVars.HasSwapPaper)
            {
                SelvaRa.Exam.EStdPaper form = new SelvaRa.Exam.EStdPaper();
                form.dbeGroupCount.Enabled = !PublicVars.HasSwapPaper;
                DialogResult res = ShowForm(form);
                // Reloads only when the dialog returns Yes and the count actually changed. The new
                // count reshapes the tree and the drag rules, so pending swaps are dropped.
                if (res == DialogResult.Yes && (Int32)form.dbeGroupCount.Value != mGroupCount)
                {
                    mGroupCount = (Int32)form.dbeGroupCount.Value;
                    LoadQuestions();
                    IsSwapped = false;
                    SetEnableMenu();
                }
            }
        }

        private void PasteNodes(TreeNodeAdv dest, DragEventArgs e)
        {
            // Resolves the drop target's data node. A drop that lands on no node, or on one with
            // no BaseNode tag, does nothing.
            SelvaRa.TreeHelper.BaseNode destNode = null;
            try
            {
                destNode = dest.Tag as SelvaRa.TreeHelper.BaseNode;
            }
            catch
            {
            }
            if (destNode == null)
                return;

            TreeNodeAdv[] nodes = (TreeNodeAdv[])e.Data.GetData(typeof(TreeNodeAdv[]));
            // Dropping on a group appends the dragged questions to that group's children and
            // expands it.
            if (destNode is SelvaRa.TreeHelper.GroupNode)
            {
                Node nd = destNode;
                foreach (TreeNodeAdv n in nodes)
                {
                        nd.Nodes.Add(n.Tag as SelvaRa.TreeHelper.BaseNode);
                }
                dest.IsExpanded = true;
            }
            else
            {
                Collection<Node> parent;
                // A drop onto a child question is retargeted to its parent question, both the data
                // node and the tree node, so questions move among top-level siblings.
                if (((SelvaRa.TreeHelper.QuestionNode)destNode).QuestionType == SelvaRa.TreeHelper.QuestionType.qtChild)
                {
                    destNode = destNode.Parent as SelvaRa.TreeHelper.BaseNode;
                    dest = dest.Parent;
                }
                if (destNode.Parent == null)
                    parent = tvMain.DataNodes;
                else
                    parent = destNode.Parent.Nodes;
                // When moving within the same parent, a drop onto one of the dragged nodes, or a
                // drag covering every sibling, does nothing. Otherwise the dragged nodes are
                // removed first so they can be reinserted.
                if (destNode.Parent == (nodes[0].Tag as Node).Parent)
                {
                    ArrayList list = new ArrayList(nodes);
                    if (nodes.Length == parent.Count || list.Contains(dest))
                        return;
                    foreach (TreeNodeAdv n in nodes)
                        parent.Remove(n.Tag as Node);
                }
                tvMain.Invalidate(true);
                // Inserts at the target's index after any removal, clamped to the last slot. For
                // example, with siblings A, B, C, D and A dropped on C: removing A gives B, C, D,
                // C's index is 1, and inserting there gives B, A, C, D.
                Int32 pos = destNode.Index < parent.Count ? destNode.Index : parent.Count - 1;
                foreach (TreeNodeAdv n in nodes)
                    parent.Insert(pos++, n.Tag as Node);
            }
            PubFuncs.ReOrderQuest(tvMain);
        }

        /// <summary>
        /// Thin wrapper over mIsSwapped.
        /// </summary>
        private bool IsSwapped
        {
            get { return mIsSwapped; }
            set { mIsSwapped = value; }
        }

        private void questionTree_DragDrop(object sender, DragEventArgs e)
        {
            PasteNodes(tvMain.DropPosition.Node, e);
            // The new order exists only in the tree until saveSwapPaper writes it.
            IsSwapped = true;
        }

        private void treeBank_DragOver(object sender, DragEventArgs e)
        {
            // Move is the default effect; ungrouped banks return here and accept any drop.
            e.Effect = DragDropEffects.Move;

            if (mGroupCount == 0)
                return;
            Node src = tvMain.SelectedDataNode;
            TreeNodeAdv dest = tvMain.DropPosition.Node;
            // With groups, dragging a group node, dropping outside any node, or dragging a child
            // question is refused.
            if (src is SelvaRa.TreeHelper.GroupNode)
            {
                e.Effect = DragDropEffects.None;
            }
            else if (dest == null)
            {
                e.Effect = DragDropEffects.None ;
            }
            else
            {
                if (((SelvaRa.TreeHelper.QuestionNode)src).QuestionType == SelvaRa.TreeHelper.QuestionType.qtChild)
                {
                    e.Effect = DragDropEffects.None;
                }

            }
        }

        private void treeBank_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Drags are blocked entirely once a swap paper exists.
            if (PublicVars.HasSwapPaper)
                return;
            BeginDrag(tvMain);
        }

        /// <summary>
        /// 开始拖动
        /// </summary>
        /// <param name="tree"></param>
        private void BeginDrag(PmtTree tree)
        {
            // Only non-child questions start a drag.
            if (tree.SelectedDataNode is SelvaRa.TreeHelper.QuestionNode)
            {
                if (!(((SelvaRa.TreeHelper.QuestionNode)tree.SelectedDataNode).QuestionType == SelvaRa.TreeHelper.QuestionType.qtChild))
                {
                    TreeNodeAdv[] nodes = new TreeNodeAdv[tree.SelectedNodes.Count];
                    tree.SelectedNodes.CopyTo(nodes, 0);
                    // The payload is the TreeNodeAdv array that PasteNodes reads back with
                    // GetData(typeof(TreeNodeAdv[])).
                    tree.DoDragDrop(nodes, DragDropEffects.Move);
                }
            }

        }

        private void contextPrint_Click(object sender, EventArgs e)
        {
            // The bank-print button and its menu item pass true, so they print every top-level
            // question rather than just the selection.
            PrintBank(true);
        }

        private void OnFormatTemplate(object sender, EventArgs e)
        {
            // Unlike PrintStdPaper, the template editor's result is ignored here.
            SelvaRa.Sample.TemplateEdit templFrm = new SelvaRa.Sample.TemplateEdit();
            ShowForm(templFrm);
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Answer edits are offered for saving before the order is handled below.
            if (mEditingAnswers)
            {
                if (MsgBox.Show("Đang sửa đáp án. Có lưu lại?", PublicVars.msgTitle, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.Yes)
                   SaveAnswers(tvMain.DataNodes);
            }
            WaitingForm.DoWaiting();
            // Pending drag order goes through the save prompt.
            if (IsSwapped)
            {
                saveSwapPaper();
            }
            else if (!IsAnswersExported() && !PublicVars.HasSwapPaper)
            {
                saveSwapPaper(tvMain.DataNodes);
            }
            WaitingForm.StopWaiting();
        }

        /// <summary>
        /// Switches between normal mode (v true) and answer-edit mode (v false): the action buttons
        /// and the context menu are swapped for Save and Cancel.
        /// </summary>
        private void SetNormalMode(bool v)
        {
            bnQuestAdd.Visible = v;
            bnQuestDelete.Visible = v;
            bnQuestEdit.Visible = v;
            bnStdEdit.Visible = v;
            bnInputAnswers.Visible = v;
            bnPrintBank.Visible = v;
            bnStdPrint.Visible = v;
            bnSwap.Visible = v;
            bnFormatTemplate.Visible = v;
            bnExit.Visible = v;
            if (v)
                tvMain.ContextMenuStrip = contextMenu;
            else
                tvMain.ContextMenuStrip = null;
            bnSaveAnswer.Visible = !v;
            bnCancelAnswer.Visible = !v;
            // The answer column is editable only in edit mode. The swap checkboxes also require
            // that no swap paper exists.
            cboTheAnswer.EditEnabled = !v;
            ncbA1Swap.EditEnabled = !v && !PublicVars.HasSwapPaper;
            ncbA2Swap.EditEnabled = !v && !PublicVars.HasSwapPaper;
            ncbA3Swap.EditEnabled = !v && !PublicVars.HasSwapPaper;
            ncbA4Swap.EditEnabled = !v && !PublicVars.HasSwapPaper;
            ncbA5Swap.EditEnabled = !v && !PublicVars.HasSwapPaper;
            // The handler only sets mEditingAnswers, so toggling any swap box marks the edits as
            // unsaved.
            ncbA1Swap.CheckStateChanged += new EventHandler<TreePathEventArgs>(OnSwapCheckChanged);
            ncbA2Swap.CheckStateChanged += new EventHandler<TreePathEventArgs>(OnSwapCheckChanged);
            ncbA3Swap.CheckStateChanged += new EventHandler<TreePathEventArgs>(OnSwapCheckChanged);
            ncbA4Swap.CheckStateChanged += new EventHandler<TreePathEventArgs>(OnSwapCheckChanged);
            ncbA5Swap.CheckStateChanged += new EventHandler<TreePathEventArgs>(OnSwapCheckChanged);
        }

        private void OnSwapCheckChanged(object sender, TreePathEventArgs e)
        {
           mEditingAnswers = true;
        }

        private void StartEditAnswers(object sender, EventArgs e)
        {
            // Set before any change is made, so cancelling or closing asks about saving even if
            // nothing was edited.
            mEditingAnswers = true;
            SetNormalMode(false);
            // With a swap paper the mode is still entered, but SetNormalMode has left the swap
            // checkboxes read-only, so only the answers can change.
            if (PublicVars.HasSwapPaper)
            {
                MsgBox.Show("Môn thi đã tạo đề hoán vị rồi, chỉ sửa đáp án, không cho sửa các hoán vị.\nMuốn sửa các hoán vị, hãy hủy đề hoán vị trước.", PublicVars.msgTitle);
            }
        }

        private void SaveAnswers(ICollection<Node> nodes)
        {
            // Recurses through all nodes, group children included, writing the answer and the five
            // swap flags for each question that is not a combo question.
            foreach (Node nd in nodes)
            {
                if (nd is SelvaRa.TreeHelper.QuestionNode)
                {
                    if (((SelvaRa.TreeHelper.QuestionNode)nd).QuestionType != SelvaRa.TreeHelper.QuestionType.qtCombo)
                    {
                        // TheAnswer goes through QUtils.ChangeToInt before storage; each swap flag
                        // is written from its node property.
                        DbConnect.ExecSql(
                            "Update Question Set TheAnswer=" + QUtils.ChangeToInt(((SelvaRa.TreeHelper.QuestionNode)nd).TheAnswer) + ",Answer1SwapYN=" + ((SelvaRa.TreeHelper.QuestionNode)nd).A1Swap +
                            ",Answer2SwapYN=" + ((SelvaRa.TreeHelper.QuestionNode)nd).A2Swap +
                            ",Answer3SwapYN=" + ((SelvaRa.TreeHelper.QuestionNode)nd).A3Swap +
                            ",Answer4SwapYN=" + ((SelvaRa.TreeHelper.QuestionNode)nd).A4Swap +
                            ",Answer5SwapYN=" + ((SelvaRa.TreeHelper.QuestionNode)nd).A5Swap + " Where QuestionID=" + PubFuncs.ToGuid(nd.Id));
                    }
                }
                SaveAnswers(nd.Nodes);
            }
        }

        private void OnSaveAnswers(object sender, EventArgs e)
        {
            // Writes every edited answer from the tree, then restores normal mode and menu state.
            mEditingAnswers = false;
            SaveAnswers(tvMain.DataNodes);
            SetNormalMode(true);
            SetEnableMenu();
        }

        private void OnCancelAnswers(object sender, EventArgs e)
        {
            if (mEditingAnswers)
            {
                // Choosing Yes goes through OnSaveAnswers, which restores normal mode itself,
                // hence the early return.
                if (MsgBox.Show("Lưu lại đáp án?", PublicVars.msgTitle, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.Yes)
                {
                    OnSaveAnswers(null,null);
                    return;
                }
                // Declining reloads the tree, dropping the in-memory answer edits.
                LoadQuestions();
            }
            mEditingAnswers = false;
            SetNormalMode(true);
            SetEnableMenu();
        }

        private void OpenPaperFile(object sender, EventArgs e)
        {
            Object file;
            // The file name is built from PublicVars. With ExamDir X, CurExam E and CurSubject S,
            // the original paper path is X\E_S_DEGOC.doc; the standard paper ends in _DECHUAN.doc
            // instead.
            file = PublicVars.ExamDir + "\\" + PublicVars.CurExam + "_" + PublicVars.CurSubject;
            if (sender.Equals(mnuOpenFileOrg))
                file += "_DEGOC.doc";
            else
                file += "_DECHUAN.doc";
            if (System.IO.File.Exists(file.ToString()))
            {
                // Starts a visible Word instance through interop and opens the document, choosing
                // Open or OpenOld by Word's version number.
                Microsoft.Office.Interop.Word.ApplicationClass doc = new Microsoft.Office.Interop.Word.ApplicationClass();
                doc.Visible = true;
                Object oFileType = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
                Object oMissing = System.Reflection.Missing.Value;
                if (System.Convert.ToSingle(doc.Version) >= 11)//office 2003 or lastest
                {
                    doc.Documents.Open(ref file,
                      ref oMissing, ref oMissing,
                      ref oMissing, ref oMissing, ref oMissing,
                      ref oMissing, ref oMissing, ref oMissing, ref oFileType,
                      ref oMissing, ref oMissing, ref oMissing,
                      ref oMissing, ref oMissing, ref oMissing);
                }
                else
                {
                    doc.Documents.OpenOld (ref file,
                      ref oMissing, ref oMissing,
                      ref oMissing, ref oMissing, ref oMissing,
                      ref oMissing, ref oMissing, ref oMissing, ref oFileType);
                }
            }
            else
            {
                // A missing file gets a message naming which paper has not been printed yet.
                MsgBox.Show("Chưa in đề thi " + (sender.Equals(mnuOpenFileOrg)?"gốc.":"chuẩn."), PublicVars.msgTitle);
            }
        }

        private void OnDeleteNodeKeyDown(object sender, EventArgs e)
        {
            // The Delete key deletes only non-child questions, and does nothing once a swap paper
            // exists.
            if (PublicVars.HasSwapPaper)
                return;
            if (tvMain.SelectedDataNode is SelvaRa.TreeHelper.QuestionNode)
            {
                if (!(((SelvaRa.TreeHelper.QuestionNode)tvMain.SelectedDataNode).QuestionType == SelvaRa.TreeHelper.QuestionType.qtChild))
                    OnDeleteQuest(null, null);
            }
        }

        private Boolean ExistQuestions()
        {
            // Only top-level nodes are checked: a question, or any node with children, counts.
            // Empty groups alone give false.
            if (tvMain.DataNodes.Count == 0)
                return false;
            foreach (Node nd in tvMain.DataNodes)
            {
                if (nd is SelvaRa.TreeHelper.QuestionNode)
                    return true;
                if (nd.Nodes.Count > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 设置菜单是否可用
        /// </summary>
        private void SetEnableMenu()
        {
            // Starts from a baseline: add, delete and group-count editing depend on the swap
            // paper, and everything else is disabled until the checks below pass.
            bnQuestAdd.Enabled = !PublicVars.HasSwapPaper;
            mnuQuestAdd.Enabled = !PublicVars.HasSwapPaper;
            bnQuestDelete.Enabled = !PublicVars.HasSwapPaper;
            mnuQuestDelete.Enabled = !PublicVars.HasSwapPaper;
            bnStdEdit.Enabled = !PublicVars.HasSwapPaper;
            mnuStdEdit.Enabled = !PublicVars.HasSwapPaper;
            bnQuestEdit.Enabled = false;
            mnuQuestEdit.Enabled = false;
            bnFormatTemplate.Enabled =false ;
            mnuFormatTemplate.Enabled =false;
            bnInputAnswers.Enabled = false;
            mnuInputAnswers.Enabled = false;
            bnPrintBank.Enabled = false;
            mnuPrintBank.Enabled = false;
            bnStdPrint.Enabled = false;
            mnuStdPrint.Enabled = false;
            bnSwap.Enabled = false;
            mnuOpenFileOrg.Enabled = false;
            mnuOpenFileStd.Enabled = false;
            if (ExistQuestions())
            {
                if (tvMain.SelectedNodes.Count == 1)
                {
                    // A single selected group can be edited but not deleted; a single non-child
                    // question can be edited.
                    if (tvMain.SelectedDataNode is SelvaRa.TreeHelper.GroupNode)
                    {
                        bnQuestEdit.Enabled = true;
                        mnuQuestEdit.Enabled = true;
                        mnuQuestDelete.Enabled = false;
                        bnQuestDelete.Enabled = false;
                    }
                    else if (!(((SelvaRa.TreeHelper.QuestionNode)tvMain.SelectedDataNode).QuestionType == SelvaRa.TreeHelper.QuestionType.qtChild))
                    {
                        bnQuestEdit.Enabled = true;
                        mnuQuestEdit.Enabled = true;
                    }
                }
                else if (tvMain.SelectedNode == null)
                {
                    // Delete is disabled when there is no current node.
                    bnQuestDelete.Enabled = false;
                    mnuQuestDelete.Enabled = false;
                }
                
                bnFormatTemplate.Enabled = true;
                mnuFormatTemplate.Enabled = true;
                bnInputAnswers.Enabled = true;
                mnuInputAnswers.Enabled = true;
                bnPrintBank.Enabled = true;
                mnuPrintBank.Enabled = true;
                bnStdPrint.Enabled = true;
                mnuStdPrint.Enabled = true;
                bnSwap.Enabled = true;
                mnuOpenFileOrg.Enabled = true;
                mnuOpenFileStd.Enabled = true;
                // Child questions can never be deleted directly; they go with their parent.
                if (tvMain.SelectedDataNode is SelvaRa.TreeHelper.QuestionNode)
                {
                    if (((SelvaRa.TreeHelper.QuestionNode)tvMain.SelectedDataNode).QuestionType == SelvaRa.TreeHelper.QuestionType.qtChild)
                    {
                        bnQuestDelete.Enabled = false;
                        mnuQuestDelete.Enabled = false;
                    }
                }
            }
            else
            {
                bnQuestDelete.Enabled = false;
                mnuQuestDelete.Enabled = false;
                bnQuestEdit.Enabled = false;
                mnuQuestEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Recursive delete. A question row is removed together with its children, and group nodes
        /// are only descended into.
        /// </summary>
        private void DeleteQuestions(ICollection<Node> nodes)
        {
            foreach (Node nd in nodes)
            {
                if (nd is SelvaRa.TreeHelper.QuestionNode)
                {
                    DbConnect.ExecSql("Delete From Question Where QuestionID=" + PubFuncs.ToGuid(nd.Id) + " Or ParentID=" + PubFuncs.ToGuid(nd.Id),new System.Data.OleDb.OleDbParameter[0]);
                }
                else
                {
                    DeleteQuestions(nd.Nodes);
                }
            }
        }

        private void OnMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            // Double-click edits groups and normal questions, but not child questions.
            if (tvMain.SelectedDataNode is SelvaRa.TreeHelper.QuestionNode)
            {
                if (((SelvaRa.TreeHelper.QuestionNode)tvMain.SelectedDataNode).QuestionType == SelvaRa.TreeHelper.QuestionType.qtChild)
                    return;
            }
            OnEditQuest(null, null);
        }

        private void questionTree_Validating(object sender, CancelEventArgs e)
        {
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Keeps the header labels as wide as the panels below them.
            lblExam.Width = tvMain.Width ;
            lblSubject.Width = txtPreview.Width;
        }

        private void OnEditOptions(object sender, EventArgs e)
        {
            // Opens the print options form; its button starts hidden.
            SelvaRa.Lists.SubPrintOptions form = new SelvaRa.Lists.SubPrintOptions(); 
            ShowForm(form);
        }

        private Boolean IsAnswersExported()
        {
            // Answers count as exported when ____ExportDapan has a row for every question number
            // from 1 to RealNumOfQuests. For example, a count of 3 with rows for questions 1 and 2
            // fails at i = 2 and returns false. A count of 0 returns true.
            DataTable dr = DbConnect.Select("Select * From ____ExportDapan Where mamon=?",
                new System.Data.OleDb.OleDbParameter[] { new System.Data.OleDb.OleDbParameter("mamon", PublicVars.CurSubject) });
            for (Int32 i = 0; i < PublicVars.RealNumOfQuests; i++)
            {
                if (dr.Select("cauhoi=" + (i + 1)).Length == 0)
                    return false;
            }
            return true;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {

        }

        private void tvMain_KeyDown(object sender, KeyEventArgs e)
        {
            // The shortcut is ignored during answer editing.
            if (mEditingAnswers )
                return;
            // Ctrl+Shift+C first settles any pending drag order.
            if (e.Control && e.Shift  && ((Char)e.KeyValue).ToString().ToLower() == "c")
            {
                if (IsSwapped)
                {
                    if (!saveSwapPaper())
                        LoadQuestions();
                }
                if (PublicVars.HasSwapPaper)
                {
                    MsgBox.Show("Đề thi đã có đề hoán vị, không sửa được!", PublicVars.msgTitle);
                }
                else if (MsgBox.Show("Đề thi không cho phép hoán vị lựa chọn?\nLưu ý, khi đồng ý thì không thể phục hồi. Tiếp tục?", PublicVars.msgTitle, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.Yes)
                {
                    // After confirmation, every question of the subject has all five swap flags
                    // cleared in one update, and the tree is reloaded to show it.
                    DbConnect.ExecSql("Update Question Set Answer1SwapYN=False,Answer2SwapYN=False,Answer3SwapYN=False,Answer4SwapYN=False,"+ 
                        "Answer5SwapYN=False Where SubjectID="+PublicVars.CurSubjectID);
                    LoadQuestions();
                }
            }

        }
    }
}
