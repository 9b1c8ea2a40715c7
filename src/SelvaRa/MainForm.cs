/*
 * Main window of a multiple-choice exam mixing program. The left tree lists exams from the main
 * database, and the right tree lists the subjects of the selected exam. Buttons and context menus
 * open dialogs for editing, papers, scanning, tasks and scoring. Selecting an exam stores its
 * number in PublicVars.CurExam, resets DbConnect and rebuilds the subject tree. Selecting a
 * subject stores its number in PublicVars.CurSubject and enables buttons depending on whether
 * Baithi has rows for it. MainForm_Load starts this chain by calling LoadExam, whose selection
 * raises both handlers in turn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using SelvaRa.Exam;
using SelvaRa.Lists;
using SelvaRa.Question;
using SelvaRa.TreeHelper;
using PmtSoft.Windows.Forms;

namespace SelvaRa
{
    /// <summary>
    /// Inherits from FormBase, which supplies the header panel, status bar, image list and the
    /// OK/Exit buttons that InitializeComponent hides.
    /// </summary>
    public class MainFormMix : FormBase
    {
        /// <summary>
        /// Right-hand subject tree, named "tvSubject" at runtime; its nodes are SubjectNode objects
        /// built by LoadSubject.
        /// </summary>
        private PmtTree treeSubject;
        /// <summary>
        /// Context menu of the subject tree; SetSubjectButton toggles every menu item except the
        /// first.
        /// </summary>
        private ContextMenuStrip barSubject;
        private ToolStripMenuItem mnuSubAdd;
        private ToolStripMenuItem mnuSubDelete;
        private ToolStripMenuItem mnuSubEdit;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuSubPaper;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuSubScanner;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem mnuSubTask;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem mnuSubMarker;
        /// <summary>
        /// Left-hand exam tree holding ExamNode objects built by LoadExam.
        /// </summary>
        private PmtTree tvExam;
        private Label lblExam;
        private Label label1;
        private Button bnExamEdit;
        private Button bnAbout;
        private Button bnHelp;
        private Button bnExamDelete;
        private Button bnExamAdd;
        private Button bnSubDelete;
        private Button bnSubAdd;
        private Button bnBank;
        private Button bnSubEdit;
        private Button bnQuit;
        private Button bnMarker;
        private Button bnEditTask;
        private Button bnScanner;
        /// <summary>
        /// Context menu of the exam tree; contextMenu_Opening adjusts it each time it opens.
        /// </summary>
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem mnuExamAdd;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem mnuExamDelete;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem mnuExamEdit;
        /// <summary>
        /// Separator and item below are shown only while no exam numbered SAMPLE is in the tree.
        /// </summary>
        private ToolStripSeparator mnuExamRestoreSep;
        private ToolStripMenuItem mnuExamRestore;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private Label label2;
        private Label lblSubject;
        private Button bnTemplate;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuOpenFile;
        private IContainer components = null;

        #region Form initialization

        /// <summary>
        /// Disposes the container that owns both context menus before the base form releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both trees with multi-selection and column headers; each NodeTextBox reads the
        /// node property named in DataPropertyName and draws it in the column given by Column.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormMix));
            NodeTextBox nodeTextBox1, nodeTextBox2, nodeTextBox3, nodeTextBox4, nodeTextBox5, nodeTextBox6, nodeTextBox7;
            TreeColumn trcolIndex = new TreeColumn();
            TreeColumn trcolExamNbr = new TreeColumn();
            TreeColumn trcolExamTitle = new TreeColumn();
            TreeModel treeModel1 = new TreeModel();
            TreeColumn trcolSubIndex = new TreeColumn();
            TreeColumn trcolSubNbr = new TreeColumn();
            TreeColumn trcolSubTitle = new TreeColumn();
            TreeColumn trcolSubNoOfQuestion = new TreeColumn();
            TreeModel treeModel2 = new TreeModel();
            this.lblExam = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tvExam = new Aga.Controls.Tree.PmtTree();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuExamAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExamDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExamEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExamRestoreSep = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExamRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.bnHelp = new System.Windows.Forms.Button();
            this.bnAbout = new System.Windows.Forms.Button();
            this.bnExamDelete = new System.Windows.Forms.Button();
            this.bnExamEdit = new System.Windows.Forms.Button();
            this.bnExamAdd = new System.Windows.Forms.Button();
            this.lblSubject = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.treeSubject = new Aga.Controls.Tree.PmtTree();
            this.barSubject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSubAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubPaper = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubScanner = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubTask = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSubMarker = new System.Windows.Forms.ToolStripMenuItem();
            this.bnSubEdit = new System.Windows.Forms.Button();
            this.bnQuit = new System.Windows.Forms.Button();
            this.bnMarker = new System.Windows.Forms.Button();
            this.bnEditTask = new System.Windows.Forms.Button();
            this.bnScanner = new System.Windows.Forms.Button();
            this.bnSubDelete = new System.Windows.Forms.Button();
            this.bnSubAdd = new System.Windows.Forms.Button();
            this.bnBank = new System.Windows.Forms.Button();
            this.bnTemplate = new System.Windows.Forms.Button();
            nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeTextBox3 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeTextBox4 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeTextBox5 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeTextBox6 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nodeTextBox7 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.barSubject.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-1, 581);
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(784, 20);
            this.shadow.Text = "Chọn Kỳ Thi - Môn Thi Xử Lý";
            // 
            // bnExit1
            // 
            this.bnExit1.Location = new System.Drawing.Point(406, 581);
            this.bnExit1.Visible = false;
            // 
            // bnOK1
            // 
            this.bnOK1.Location = new System.Drawing.Point(343, 581);
            this.bnOK1.Visible = false;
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
            this.lblTitle.Text = "Chọn Kỳ Thi - Môn Thi Xử Lý";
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
            nodeTextBox3.Column = 2;
            nodeTextBox3.DataPropertyName = "Descr";
            nodeTextBox3.MaskedTexBox = null;
            // 
            // nodeTextBox4
            // 
            nodeTextBox4.DataPropertyName = "NullString";
            nodeTextBox4.MaskedTexBox = null;
            // 
            // nodeTextBox5
            // 
            nodeTextBox5.Column = 1;
            nodeTextBox5.DataPropertyName = "Nbr";
            nodeTextBox5.MaskedTexBox = null;
            // 
            // nodeTextBox6
            // 
            nodeTextBox6.Column = 2;
            nodeTextBox6.DataPropertyName = "Descr";
            nodeTextBox6.MaskedTexBox = null;
            // 
            // nodeTextBox7
            // 
            nodeTextBox7.Column = 3;
            nodeTextBox7.DataPropertyName = "NoOfQuestion";
            nodeTextBox7.MaskedTexBox = null;
            nodeTextBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblExam
            // 
            this.lblExam.BackColor = System.Drawing.Color.White;
            this.lblExam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblExam.ForeColor = System.Drawing.Color.Red;
            this.lblExam.Location = new System.Drawing.Point(12, 46);
            this.lblExam.Name = "lblExam";
            this.lblExam.Size = new System.Drawing.Size(278, 22);
            this.lblExam.TabIndex = 1;
            this.lblExam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Kỳ thi đang xử lý";
            // 
            // tvExam
            // 
            this.tvExam.BackColor = System.Drawing.SystemColors.Window;
            this.tvExam.BgHeaderColor = System.Drawing.SystemColors.Control;
            // 
            // trcolIndex
            // 
            trcolIndex.BgColor = System.Drawing.Color.White;
            trcolIndex.Header = "";
            trcolIndex.Width = 10;
            // 
            // trcolExamNbr
            // 
            trcolExamNbr.BgColor = System.Drawing.Color.White;
            trcolExamNbr.Header = "Mã kỳ thi";
            trcolExamNbr.Width = 100;
            // 
            // trcolExamTitle
            // 
            trcolExamTitle.BgColor = System.Drawing.Color.White;
            trcolExamTitle.Header = "Tên kỳ thi";
            trcolExamTitle.Width = 250;
            this.tvExam.Columns.Add(trcolIndex);
            this.tvExam.Columns.Add(trcolExamNbr);
            this.tvExam.Columns.Add(trcolExamTitle);
            this.tvExam.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvExam.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tvExam.ContextMenuStrip = this.contextMenu;
            this.tvExam.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvExam.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvExam.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvExam.ForeColor = System.Drawing.Color.Navy;
            this.tvExam.FullRowSelect = true;
            this.tvExam.GridLineColor = System.Drawing.Color.LightGray;
            this.tvExam.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvExam.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvExam.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvExam.Location = new System.Drawing.Point(12, 71);
            this.tvExam.Model = treeModel1;
            this.tvExam.Name = "tvExam";
            this.tvExam.NodeControls.Add(nodeTextBox1);
            this.tvExam.NodeControls.Add(nodeTextBox2);
            this.tvExam.NodeControls.Add(nodeTextBox3);
            this.tvExam.SelectedNode = null;
            this.tvExam.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.Multi;
            this.tvExam.ShowColumnHeader = true;
            this.tvExam.ShowGrid = true;
            this.tvExam.ShowLines = false;
            this.tvExam.Size = new System.Drawing.Size(278, 400);
            this.tvExam.TabIndex = 1;
            this.tvExam.TabStop = false;
            this.tvExam.UnselectWhenNullRow = false;
            this.tvExam.UseColumns = true;
            this.tvExam.SelectionChanged += new System.EventHandler(this.tvExam_SelectionChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuExamAdd,
            this.toolStripSeparator9,
            this.mnuExamDelete,
            this.toolStripSeparator10,
            this.mnuExamEdit,
            this.mnuExamRestoreSep,
            this.mnuExamRestore});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(185, 110);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            // 
            // mnuExamAdd
            // 
            this.mnuExamAdd.Name = "mnuExamAdd";
            this.mnuExamAdd.Size = new System.Drawing.Size(184, 22);
            this.mnuExamAdd.Text = "Thêm kỳ thi";
            this.mnuExamAdd.Click += new System.EventHandler(this.bnExamAdd_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuExamDelete
            // 
            this.mnuExamDelete.Name = "mnuExamDelete";
            this.mnuExamDelete.Size = new System.Drawing.Size(184, 22);
            this.mnuExamDelete.Text = "Hủy kỳ thi";
            this.mnuExamDelete.Click += new System.EventHandler(this.bnExamDelete_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuExamEdit
            // 
            this.mnuExamEdit.Name = "mnuExamEdit";
            this.mnuExamEdit.Size = new System.Drawing.Size(184, 22);
            this.mnuExamEdit.Text = "Sửa thông tin kỳ thi";
            this.mnuExamEdit.Click += new System.EventHandler(this.bnExamEdit_Click);
            // 
            // mnuExamRestoreSep
            // 
            this.mnuExamRestoreSep.Name = "mnuExamRestoreSep";
            this.mnuExamRestoreSep.Size = new System.Drawing.Size(181, 6);
            // 
            // mnuExamRestore
            // 
            this.mnuExamRestore.Name = "mnuExamRestore";
            this.mnuExamRestore.Size = new System.Drawing.Size(184, 22);
            this.mnuExamRestore.Text = "Phục hồi kỳ thi mẫu";
            this.mnuExamRestore.Click += new System.EventHandler(this.bnRestoreDemo_Click);
            // 
            // bnHelp
            // 
            this.bnHelp.Location = new System.Drawing.Point(285, 532);
            this.bnHelp.Name = "bnHelp";
            this.bnHelp.Size = new System.Drawing.Size(114, 26);
            this.bnHelp.TabIndex = 4;
            this.bnHelp.Text = "Hướng dẫn";
            this.bnHelp.UseVisualStyleBackColor = true;
            this.bnHelp.Click += new System.EventHandler(this.bnHelp_Click);
            // 
            // bnAbout
            // 
            this.bnAbout.Location = new System.Drawing.Point(151, 532);
            this.bnAbout.Name = "bnAbout";
            this.bnAbout.Size = new System.Drawing.Size(111, 26);
            this.bnAbout.TabIndex = 3;
            this.bnAbout.Text = "TT Sản phẩm";
            this.bnAbout.UseVisualStyleBackColor = true;
            this.bnAbout.Click += new System.EventHandler(this.bnAbout_Click);
            // 
            // bnExamDelete
            // 
            this.bnExamDelete.Location = new System.Drawing.Point(204, 477);
            this.bnExamDelete.Name = "bnExamDelete";
            this.bnExamDelete.Size = new System.Drawing.Size(86, 26);
            this.bnExamDelete.TabIndex = 2;
            this.bnExamDelete.Text = "Hủy";
            this.bnExamDelete.UseVisualStyleBackColor = true;
            this.bnExamDelete.Click += new System.EventHandler(this.bnExamDelete_Click);
            // 
            // bnExamEdit
            // 
            this.bnExamEdit.Location = new System.Drawing.Point(107, 477);
            this.bnExamEdit.Name = "bnExamEdit";
            this.bnExamEdit.Size = new System.Drawing.Size(86, 26);
            this.bnExamEdit.TabIndex = 1;
            this.bnExamEdit.Text = "Sửa";
            this.bnExamEdit.UseVisualStyleBackColor = true;
            this.bnExamEdit.Click += new System.EventHandler(this.bnExamEdit_Click);
            // 
            // bnExamAdd
            // 
            this.bnExamAdd.Location = new System.Drawing.Point(12, 477);
            this.bnExamAdd.Name = "bnExamAdd";
            this.bnExamAdd.Size = new System.Drawing.Size(84, 26);
            this.bnExamAdd.TabIndex = 0;
            this.bnExamAdd.Text = "Thêm";
            this.bnExamAdd.UseVisualStyleBackColor = true;
            this.bnExamAdd.Click += new System.EventHandler(this.bnExamAdd_Click);
            // 
            // lblSubject
            // 
            this.lblSubject.BackColor = System.Drawing.Color.White;
            this.lblSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSubject.ForeColor = System.Drawing.Color.Red;
            this.lblSubject.Location = new System.Drawing.Point(308, 46);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(474, 22);
            this.lblSubject.TabIndex = 2;
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(305, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Môn thi đang xử lý";
            // 
            // treeSubject
            // 
            this.treeSubject.BackColor = System.Drawing.SystemColors.Window;
            this.treeSubject.BgHeaderColor = System.Drawing.SystemColors.Control;
            // 
            // trcolSubIndex
            // 
            trcolSubIndex.BgColor = System.Drawing.Color.White;
            trcolSubIndex.Header = "";
            trcolSubIndex.Width = 10;
            // 
            // trcolSubNbr
            // 
            trcolSubNbr.BgColor = System.Drawing.Color.White;
            trcolSubNbr.Header = "Mã môn thi";
            trcolSubNbr.Width = 120;
            // 
            // trcolSubTitle
            // 
            trcolSubTitle.BgColor = System.Drawing.Color.White;
            trcolSubTitle.Header = "Tên môn thi";
            trcolSubTitle.Width = 250;
            // 
            // trcolSubNoOfQuestion
            // 
            trcolSubNoOfQuestion.BgColor = System.Drawing.Color.White;
            trcolSubNoOfQuestion.Header = "Số câu hỏi";
            trcolSubNoOfQuestion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            trcolSubNoOfQuestion.Width = 65;
            this.treeSubject.Columns.Add(trcolSubIndex);
            this.treeSubject.Columns.Add(trcolSubNbr);
            this.treeSubject.Columns.Add(trcolSubTitle);
            this.treeSubject.Columns.Add(trcolSubNoOfQuestion);
            this.treeSubject.ColumnTextColor = System.Drawing.Color.Navy;
            this.treeSubject.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.treeSubject.ContextMenuStrip = this.barSubject;
            this.treeSubject.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeSubject.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.treeSubject.DragDropMarkColor = System.Drawing.Color.Black;
            this.treeSubject.ForeColor = System.Drawing.Color.Navy;
            this.treeSubject.FullRowSelect = true;
            this.treeSubject.GridLineColor = System.Drawing.Color.LightGray;
            this.treeSubject.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.treeSubject.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.treeSubject.LineColor = System.Drawing.SystemColors.ControlDark;
            this.treeSubject.Location = new System.Drawing.Point(308, 71);
            this.treeSubject.Model = treeModel2;
            this.treeSubject.Name = "tvSubject";
            this.treeSubject.NodeControls.Add(nodeTextBox4);
            this.treeSubject.NodeControls.Add(nodeTextBox5);
            this.treeSubject.NodeControls.Add(nodeTextBox6);
            this.treeSubject.NodeControls.Add(nodeTextBox7);
            this.treeSubject.SelectedNode = null;
            this.treeSubject.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.Multi;
            this.treeSubject.ShowColumnHeader = true;
            this.treeSubject.ShowGrid = true;
            this.treeSubject.ShowLines = false;
            this.treeSubject.Size = new System.Drawing.Size(474, 400);
            this.treeSubject.TabIndex = 0;
            this.treeSubject.TabStop = false;
            this.treeSubject.UnselectWhenNullRow = false;
            this.treeSubject.UseColumns = true;
            this.treeSubject.SelectionChanged += new System.EventHandler(this.treeSubject_SelectionChanged);
            // 
            // barSubject
            // 
            this.barSubject.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barSubject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSubAdd,
            this.toolStripSeparator2,
            this.mnuSubDelete,
            this.toolStripSeparator3,
            this.mnuSubEdit,
            this.toolStripMenuItem1,
            this.mnuSubPaper,
            this.toolStripSeparator1,
            this.mnuOpenFile,
            this.toolStripMenuItem3,
            this.mnuSubScanner,
            this.toolStripMenuItem5,
            this.mnuSubTask,
            this.toolStripMenuItem6,
            this.mnuSubMarker});
            this.barSubject.Name = "contextMenu";
            this.barSubject.Size = new System.Drawing.Size(197, 244);
            this.barSubject.Opening += new System.ComponentModel.CancelEventHandler(this.barSubject_Opening);
            // 
            // mnuSubAdd
            // 
            this.mnuSubAdd.Name = "mnuSubAdd";
            this.mnuSubAdd.Size = new System.Drawing.Size(196, 22);
            this.mnuSubAdd.Text = "Thêm môn thi";
            this.mnuSubAdd.Click += new System.EventHandler(this.bnSubAdd_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuSubDelete
            // 
            this.mnuSubDelete.Name = "mnuSubDelete";
            this.mnuSubDelete.Size = new System.Drawing.Size(196, 22);
            this.mnuSubDelete.Text = "Hủy môn thi";
            this.mnuSubDelete.Click += new System.EventHandler(this.bnSubDelete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuSubEdit
            // 
            this.mnuSubEdit.Name = "mnuSubEdit";
            this.mnuSubEdit.Size = new System.Drawing.Size(196, 22);
            this.mnuSubEdit.Text = "Sửa thông tin môn thi";
            this.mnuSubEdit.Click += new System.EventHandler(this.bnSubEdit_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuSubPaper
            // 
            this.mnuSubPaper.Name = "mnuSubPaper";
            this.mnuSubPaper.Size = new System.Drawing.Size(196, 22);
            this.mnuSubPaper.Text = "Tạo && In đề thi";
            this.mnuSubPaper.Click += new System.EventHandler(this.bnBank_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuOpenFile
            // 
            this.mnuOpenFile.Name = "mnuOpenFile";
            this.mnuOpenFile.Size = new System.Drawing.Size(196, 22);
            this.mnuOpenFile.Text = "Mở file đề thi";
            this.mnuOpenFile.Click += new System.EventHandler(this.mnuOpenFile_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuSubScanner
            // 
            this.mnuSubScanner.Name = "mnuSubScanner";
            this.mnuSubScanner.Size = new System.Drawing.Size(196, 22);
            this.mnuSubScanner.Text = "Nhận dạng bài làm";
            this.mnuSubScanner.Click += new System.EventHandler(this.bnScanner_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuSubTask
            // 
            this.mnuSubTask.Name = "mnuSubTask";
            this.mnuSubTask.Size = new System.Drawing.Size(196, 22);
            this.mnuSubTask.Text = "Xử lý bài thi";
            this.mnuSubTask.Click += new System.EventHandler(this.bnEditTask_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(193, 6);
            // 
            // mnuSubMarker
            // 
            this.mnuSubMarker.Name = "mnuSubMarker";
            this.mnuSubMarker.Size = new System.Drawing.Size(196, 22);
            this.mnuSubMarker.Text = "Chấm thi";
            this.mnuSubMarker.Click += new System.EventHandler(this.bnMarker_Click);
            // 
            // bnSubEdit
            // 
            this.bnSubEdit.Location = new System.Drawing.Point(365, 477);
            this.bnSubEdit.Name = "bnSubEdit";
            this.bnSubEdit.Size = new System.Drawing.Size(51, 26);
            this.bnSubEdit.TabIndex = 6;
            this.bnSubEdit.Text = "Sửa";
            this.bnSubEdit.UseVisualStyleBackColor = true;
            this.bnSubEdit.Click += new System.EventHandler(this.bnSubEdit_Click);
            // 
            // bnQuit
            // 
            this.bnQuit.Location = new System.Drawing.Point(713, 532);
            this.bnQuit.Name = "bnQuit";
            this.bnQuit.Size = new System.Drawing.Size(69, 26);
            this.bnQuit.TabIndex = 12;
            this.bnQuit.Text = "Thoát";
            this.bnQuit.UseVisualStyleBackColor = true;
            this.bnQuit.Click += new System.EventHandler(this.bnQuit_Click_1);
            // 
            // bnMarker
            // 
            this.bnMarker.Location = new System.Drawing.Point(714, 477);
            this.bnMarker.Name = "bnMarker";
            this.bnMarker.Size = new System.Drawing.Size(68, 26);
            this.bnMarker.TabIndex = 11;
            this.bnMarker.Text = "Chấm thi";
            this.bnMarker.UseVisualStyleBackColor = true;
            this.bnMarker.Click += new System.EventHandler(this.bnMarker_Click);
            // 
            // bnEditTask
            // 
            this.bnEditTask.Location = new System.Drawing.Point(640, 477);
            this.bnEditTask.Name = "bnEditTask";
            this.bnEditTask.Size = new System.Drawing.Size(68, 26);
            this.bnEditTask.TabIndex = 10;
            this.bnEditTask.Text = "Xử lý";
            this.bnEditTask.UseVisualStyleBackColor = true;
            this.bnEditTask.Click += new System.EventHandler(this.bnEditTask_Click);
            // 
            // bnScanner
            // 
            this.bnScanner.Location = new System.Drawing.Point(566, 477);
            this.bnScanner.Name = "bnScanner";
            this.bnScanner.Size = new System.Drawing.Size(68, 26);
            this.bnScanner.TabIndex = 89;
            this.bnScanner.Text = "Nhận dạng";
            this.bnScanner.UseVisualStyleBackColor = true;
            this.bnScanner.Click += new System.EventHandler(this.bnScanner_Click);
            // 
            // bnSubDelete
            // 
            this.bnSubDelete.Location = new System.Drawing.Point(422, 477);
            this.bnSubDelete.Name = "bnSubDelete";
            this.bnSubDelete.Size = new System.Drawing.Size(51, 26);
            this.bnSubDelete.TabIndex = 7;
            this.bnSubDelete.Text = "Hủy";
            this.bnSubDelete.UseVisualStyleBackColor = true;
            this.bnSubDelete.Click += new System.EventHandler(this.bnSubDelete_Click);
            // 
            // bnSubAdd
            // 
            this.bnSubAdd.Location = new System.Drawing.Point(308, 477);
            this.bnSubAdd.Name = "bnSubAdd";
            this.bnSubAdd.Size = new System.Drawing.Size(51, 26);
            this.bnSubAdd.TabIndex = 5;
            this.bnSubAdd.Text = "Thêm";
            this.bnSubAdd.UseVisualStyleBackColor = true;
            this.bnSubAdd.Click += new System.EventHandler(this.bnSubAdd_Click);
            // 
            // bnBank
            // 
            this.bnBank.Location = new System.Drawing.Point(495, 477);
            this.bnBank.Name = "bnBank";
            this.bnBank.Size = new System.Drawing.Size(65, 26);
            this.bnBank.TabIndex = 3;
            this.bnBank.Text = "Đề thi";
            this.bnBank.UseVisualStyleBackColor = true;
            this.bnBank.Click += new System.EventHandler(this.bnBank_Click);
            // 
            // bnTemplate
            // 
            this.bnTemplate.Location = new System.Drawing.Point(12, 532);
            this.bnTemplate.Name = "bnTemplate";
            this.bnTemplate.Size = new System.Drawing.Size(124, 26);
            this.bnTemplate.TabIndex = 90;
            this.bnTemplate.Text = "Định dạng trang in";
            this.bnTemplate.UseVisualStyleBackColor = true;
            this.bnTemplate.Click += new System.EventHandler(this.bnTemplate_Click);
            // 
            // MainForm
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(794, 575);
            this.Controls.Add(this.bnTemplate);
            this.Controls.Add(this.bnSubEdit);
            this.Controls.Add(this.bnQuit);
            this.Controls.Add(this.lblSubject);
            this.Controls.Add(this.bnMarker);
            this.Controls.Add(this.bnHelp);
            this.Controls.Add(this.bnEditTask);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.bnScanner);
            this.Controls.Add(this.bnSubDelete);
            this.Controls.Add(this.bnSubAdd);
            this.Controls.Add(this.treeSubject);
            this.Controls.Add(this.bnBank);
            this.Controls.Add(this.lblExam);
            this.Controls.Add(this.tvExam);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bnExamAdd);
            this.Controls.Add(this.bnExamDelete);
            this.Controls.Add(this.bnExamEdit);
            this.Controls.Add(this.bnAbout);
            this.Name = "MainForm";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Controls.SetChildIndex(this.bnAbout, 0);
            this.Controls.SetChildIndex(this.bnExamEdit, 0);
            this.Controls.SetChildIndex(this.bnExamDelete, 0);
            this.Controls.SetChildIndex(this.bnExamAdd, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.tvExam, 0);
            this.Controls.SetChildIndex(this.lblExam, 0);
            this.Controls.SetChildIndex(this.bnBank, 0);
            this.Controls.SetChildIndex(this.treeSubject, 0);
            this.Controls.SetChildIndex(this.bnSubAdd, 0);
            this.Controls.SetChildIndex(this.bnSubDelete, 0);
            this.Controls.SetChildIndex(this.bnScanner, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.bnEditTask, 0);
            this.Controls.SetChildIndex(this.bnHelp, 0);
            this.Controls.SetChildIndex(this.bnMarker, 0);
            this.Controls.SetChildIndex(this.lblSubject, 0);
            this.Controls.SetChildIndex(this.bnQuit, 0);
            this.Controls.SetChildIndex(this.bnSubEdit, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.bnTemplate, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.barSubject.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Events

        /// <summary>
        /// No data is loaded here; MainForm_Load fills the trees once the form is created.
        /// </summary>
        public MainFormMix()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        private void bnQuit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion Events

        #region Functions

        /// <summary>
        /// Nạp lại các môn thi
        /// </summary>
        private void LoadSubject()
        {
            // Unlike LoadExam, this query passes no connection, so it reads from DbConnect's
            // current connection, which tvExam_SelectionChanged resets for the selected exam
            // before calling this.
            DataTable dataTable = DbConnect.Select("Select * From Subject Order by SubjectNbr");
            SubjectNode node;
            // Read before Clear so the earlier selection can be restored after the nodes are
            // rebuilt.
            string subj = PublicVars.CurSubjectID;
            treeSubject.DataNodes.Clear();
            foreach (DataRow row in dataTable.Rows)
            {
                node = new SubjectNode();
                node.Id = PubFuncs.ToGuid(row["SubjectID"].ToString());
                node.Nbr = row["SubjectNbr"].ToString();
                node.Descr = row["Descr"].ToString();
                // Kept as text because it is only displayed, right-aligned in the fourth column.
                node.NoOfQuestion = row["NoOfQuestions"].ToString();
                treeSubject.DataNodes.Add(node);
            }
            // If the remembered subject no longer exists, SelectDataNode swallows the failure and
            // nothing is selected.
            if (subj != "") SelectDataNode(treeSubject, subj);
        }

        /// <summary>
        /// Nạp lại các kỳ thi
        /// </summary>
        private void LoadExam()
        {
            // Exams always come from the main connection, independent of which exam is selected.
            DataTable dataTable = DbConnect.Select("Select * From Exam Order by ExamNbr", DbConnect.CnMain);
            ExamNode node;
            string exam = PublicVars.CurExamID;
            tvExam.DataNodes.Clear();
            foreach (DataRow row in dataTable.Rows)
            {
                node = new ExamNode();
                node.Id = PubFuncs.ToGuid(row["ExamID"].ToString());
                node.Nbr = row["ExamNbr"].ToString();
                node.Descr = row["Descr"].ToString();
                tvExam.DataNodes.Add(node);
            }
            // Reselects the remembered exam, which raises tvExam_SelectionChanged and reloads
            // subjects.
            if (exam != "")
            {
                SelectDataNode(tvExam, exam);
            }
            // Falls back to the first exam; with an empty Exam table Nodes[0] throws, and the
            // catch clears both current exam and subject.
            if (tvExam.SelectedNode == null)
            {
                try
                {
                    tvExam.Root.Nodes[0].IsSelected = true;
                }
                catch
                {
                    PublicVars.CurExam = "";
                    PublicVars.CurSubject = "";
                }
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Loading exams first lets the selection handlers fill the subject tree before the key
            // check runs.
            LoadExam();
            Scanner.Common.LoadCommonParams();
            string hexStr = Config.RandString();
            // Compares Config.ToCmp of a fresh random string with Config.FVXv3 of "MCTESTLITE" and
            // the same string; a mismatch opens the Register dialog.
            Config.CheckedKey = (Config.ToCmp(hexStr).Equals(Config.FVXv3("MCTESTLITE", hexStr)));
            if (!Config.CheckedKey)
            {
                Register regForm = new Register();
                regForm.ShowDialog();
            }
            // Repeats the comparison after Register closes, so a key accepted there counts; if it
            // still fails the title is marked as a trial build.
            hexStr = Config.RandString();
            Config.CheckedKey = (Config.ToCmp(hexStr).Equals(Config.FVXv3("MCTESTLITE", hexStr)));
            if (!Config.CheckedKey) this.Text += "*****Bản Chạy Thử*****";
        }

        private void dateTimePanel_TextChanged(object sender, EventArgs e)
        {
        }

        private void dateTimePanel_Click(object sender, EventArgs e)
        {
        }

        private void bnSubDelete_Click_1(object sender, EventArgs e)
        {
            string s = treeSubject.SelectedNodes.Count > 1 ? "các " : "";
            if (MsgBox.Show("Hủy " + s + "các mục đã chọn?", "", MsgBoxButton.YesNo) != DialogResult.Yes) return;
            if (!CanDelSingeSub())
            {
                MsgBox.Show("Môn thi đã có câu hỏi, không thể hủy!");
                return;
            }
            foreach (TreeNodeAdv node in treeSubject.SelectedNodes)
            {
                DbConnect.ExecSql("Delete From Subject Where SubjectID=" + PubFuncs.ToGuid(((Node)node.Tag).Id));
                if (((SubjectNode)node.Tag).Nbr == PublicVars.CurSubject)
                {
                    PublicVars.CurSubject = "";
                }
            }
            LoadSubject();
        }

        private bool CanDelSingeSub()
        {
            return CanDelSingeSub("SubjectID");
        }

        /// <summary>
        /// Stops at the first selected subject other than SAMPLE that has at least one Question row
        /// whose column sLoc matches its id. An empty selection returns true. Example: SAMPLE plus
        /// a subject with three questions selected gives false.
        /// </summary>
        private bool CanDelSingeSub(string sLoc)
        {
            DataTable dataTable;
            foreach (TreeNodeAdv node in treeSubject.SelectedNodes)
            {
                if (((SubjectNode)node.Tag).Nbr != "SAMPLE")
                {
                    dataTable = DbConnect.Select("Select 1 From Question Where " + sLoc + "=" + PubFuncs.ToGuid(((Node)node.Tag).Id));
                    if (dataTable.Rows.Count > 0) return false;
                }
            }
            return true;
        }

        private void bnQuit_Click_1(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void bnAbout_Click(object sender, EventArgs e)
        {
            Scanner.About frm = new Scanner.About();
            frm.ShowDialog(this);
        }

        private void bnHelp_Click(object sender, EventArgs e)
        {
            // Shows a message when the guide is absent; otherwise Process.Start opens the .mht
            // through the shell's associated viewer.
            if (!File.Exists(PublicVars.CurDir + "\\Docs\\HuongDan_mcMIX.mht"))
            {
                MsgBox.Show("Không tìm thấy file: " + PublicVars.CurDir + "\\Docs\\HuongDan_mcMIX.mht!");
            }
            else
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = @"Docs\HuongDan_mcMIX.mht";
                process.Start();
            }
        }

        /// <summary>
        /// Enabled/Disabled các nút cập nhật kỳ thi
        /// </summary>
        /// <param name="bEnabled"></param>
        private void SetExamButton(bool bEnabled)
        {
            bnExamDelete.Enabled = bEnabled;
            bnExamEdit.Enabled = bEnabled;
            mnuExamDelete.Enabled = bEnabled;
            mnuExamEdit.Enabled = bEnabled;
        }

        private void tvExam_SelectionChanged(object sender, EventArgs e)
        {
            string bankid = "";
            // No selected exam gives an empty bankid, which disables the exam and add-subject
            // controls below.
            if (tvExam.SelectedDataNode == null)
            {
                lblExam.Text = "(Chưa chọn)";
            }
            else
            {
                bankid = ((ExamNode)tvExam.SelectedDataNode).Nbr;
                lblExam.Text = ((ExamNode)tvExam.SelectedDataNode).Descr.ToUpper();
            }
            PublicVars.CurExam = bankid;
            // Cleared before any database work so subjects of the previous exam never remain on
            // screen.
            treeSubject.DataNodes.Clear();
            if (bankid != "")
            {
                // A null Connection after the reset means the selected exam's data could not be
                // opened.
                DbConnect.ResetConnecttion();
                if (DbConnect.Connection == null)
                {
                    // Kỳ thi không có
                    if (((ExamNode)tvExam.SelectedDataNode).Nbr != "SAMPLE")
                    {
                        MsgBox.Show("Kỳ thi không có.", PublicVars.msgTitle);
                        ExamDelete(false);
                        return;
                    }
                    // For SAMPLE the data file is rebuilt from the bundled copy, after the user
                    // confirms.
                    restoreSAMLPE(true);
                    if (tvExam.SelectedDataNode == null)
                    {
                        ExamDelete(false);
                    }
                    else
                    {
                        // Retries the connection now that the sample file may exist; if it is
                        // still null, the handler returns with an empty subject tree.
                        DbConnect.ResetConnecttion();
                    }
                    if (DbConnect.Connection == null)
                    {
                        return;
                    }
                }
                LoadSubject();
                // Auto-selects the first subject. With no subjects no SelectionChanged event would
                // fire, so the handler is called directly to show "(Chưa chọn)" and disable the
                // subject buttons.
                if (treeSubject.DataNodes.Count > 0 && treeSubject.SelectedDataNode == null)
                {
                    treeSubject.Root.Nodes[0].IsSelected = true;
                }
                else if (treeSubject.SelectedDataNode == null)
                {
                    treeSubject_SelectionChanged(treeSubject, EventArgs.Empty);
                }
                SetExamButton(true);
                bnSubAdd.Enabled = true;
                mnuSubAdd.Enabled = true;
            }
            else
            {
                SetExamButton(false);
                bnSubAdd.Enabled = false;
                mnuSubAdd.Enabled = false;
            }
        }

        /// <summary>
        /// Enabled/Disabled các nút cập nhật môn thi
        /// </summary>
        /// <param name="bEnabled"></param>
        private void SetSubjectButton(bool bEnabled)
        {
            bnScanner.Enabled = bEnabled;
            bnBank.Enabled = bEnabled;
            bnEditTask.Enabled = bEnabled;
            bnMarker.Enabled = bEnabled;
            bnSubDelete.Enabled = bEnabled;
            bnSubEdit.Enabled = bEnabled;
            // Index 0 is mnuSubAdd, which depends on the exam selection instead; separators fail
            // the type check and are left alone.
            foreach (ToolStripItem item in barSubject.Items)
            {
                if (item is ToolStripMenuItem && barSubject.Items.IndexOf(item) > 0) item.Enabled = bEnabled;
            }
        }

        private void treeSubject_SelectionChanged(object sender, EventArgs e)
        {
            string bankid = "";
            if (treeSubject.SelectedDataNode == null)
            {
                lblSubject.Text = "(Chưa chọn)";
            }
            else
            {
                bankid = ((SubjectNode)treeSubject.SelectedDataNode).Nbr;
                lblSubject.Text = ((SubjectNode)treeSubject.SelectedDataNode).Descr.ToUpper();
            }
            PublicVars.CurSubject = bankid;
            if (bankid == "")
            {
                SetSubjectButton(false);
            }
            else
            {
                SetSubjectButton(true);
            }
            // Runs even when bankid is empty and overrides the task and marker states set just
            // above. Example: a subject with no Baithi rows keeps scanner, papers, edit and delete
            // enabled, but task and scoring are disabled.
            DataTable dataTable = DbConnect.Select("Select top 1 * From Baithi Where mamon=?", new OleDbParameter("@mamon", bankid));
            if (dataTable.Rows.Count == 0)
            {
                bnEditTask.Enabled = false;
                bnMarker.Enabled = false;
                mnuSubTask.Enabled = false;
                mnuSubMarker.Enabled = false;
            }
            else
            {
                bnEditTask.Enabled = true;
                bnMarker.Enabled = true;
                mnuSubTask.Enabled = true;
                mnuSubMarker.Enabled = true;
            }
        }

        /// <summary>
        /// Any exception from the lookup or the assignment is swallowed, leaving the current
        /// selection as it was.
        /// </summary>
        private void SelectDataNode(PmtTree tree, string id)
        {
            try
            {
                tree.FindNodeAdv(id).IsSelected = true;
            }
            catch { }
        }

        #region Xử lý Exam tree
        private void bnExamAdd_Click(object sender, EventArgs e)
        {
            EExam f = new EExam();
            // The list is reloaded only when the dialog returns Yes; any other result leaves the
            // tree untouched.
            if (f.ShowDialog(this) == DialogResult.Yes)
            {
                LoadExam();
            }
        }

        private void bnExamEdit_Click(object sender, EventArgs e)
        {
            EExam f = new EExam();
            // Relies on SetExamButton having disabled this action while no exam is selected.
            f.ExamID = tvExam.SelectedDataNode.Id;
            if (f.ShowDialog(this) == DialogResult.Yes)
            {
                LoadExam();
            }
        }

        /// <summary>
        /// Xóa Kỳ thi, nếu confirm=true thì hiện thông báo
        /// </summary>
        /// <param name="confirm"></param>
        private void ExamDelete(bool confirm)
        {
            // The null check covers the empty tree; confirm=false is used when
            // tvExam_SelectionChanged removes an exam whose data is missing.
            if (tvExam.SelectedDataNode == null) return;
            if (confirm && MsgBox.Show("Hủy các kỳ thi được chọn?", PublicVars.msgTitle, MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes) return;
            foreach (TreeNodeAdv node in tvExam.SelectedNodes)
            {
                // SAMPLE is never deleted, and a message appears for each selected SAMPLE node;
                // other exams lose only their Exam row in the main database.
                if (((ExamNode)node.Tag).Nbr != "SAMPLE")
                {
                    DbConnect.ExecSql("Delete From Exam Where ExamID=" + PubFuncs.ToGuid(((ExamNode)node.Tag).Id), DbConnect.CnMain);
                }
                else
                {
                    MsgBox.Show("Kỳ thi SAMPLE là kỳ thi mẫu của hệ thống, không thể hủy.");
                }
            }
            // Reloading selects the first remaining exam, which also refreshes the subject tree.
            LoadExam();
        }

        private void bnExamDelete_Click(object sender, EventArgs e)
        {
            ExamDelete(true);
        }

        #endregion Xử lý Exam tree

        #region Subjec tree
        private void bnSubAdd_Click(object sender, EventArgs e)
        {
            SubEditor f = new SubEditor();
            if (f.ShowDialog(this) == DialogResult.Yes)
            {
                LoadSubject();
            }
        }

        private void bnSubEdit_Click(object sender, EventArgs e)
        {
            SubEditor f = new SubEditor();
            f.SubjectID = treeSubject.SelectedDataNode.Id;
            DialogResult result = f.ShowDialog(this);
            if (result == DialogResult.Yes)
            {
                LoadSubject();
            }
        }

        /// <summary>
        /// Xóa môn thi
        /// </summary>
        private void bnSubDelete_Click(object sender, EventArgs e)
        {
            // Questions are checked before asking, so the user is not asked to confirm a delete
            // that would be refused.
            if (treeSubject.SelectedDataNode == null) return;
            if (!CanDelSingeSub())
            {
                MsgBox.Show("Môn thi đã có câu hỏi, không thể hủy!");
                return;
            }
            string s = treeSubject.SelectedNodes.Count > 1 ? "các " : "";
            if (MsgBox.Show("Hủy " + s + "các môn thi đã chọn?", "", MsgBoxButton.YesNo) != DialogResult.Yes) return;
            foreach (TreeNodeAdv node in treeSubject.SelectedNodes)
            {
                DbConnect.ExecSql("Delete From Subject Where SubjectID=" + PubFuncs.ToGuid(((Node)node.Tag).Id));
            }
            // Cleared because any of the deleted subjects may have been the current one.
            PublicVars.CurSubject = "";
            LoadSubject();
        }

        private void bnBank_Click(object sender, EventArgs e)
        {
            QBank f = new QBank();
            f.ShowDialog(this);
        }

        private void bnScanner_Click(object sender, EventArgs e)
        {
            Scanner.MainForm f = new Scanner.MainForm();
            f.ShowDialog(this);
        }

        private void bnEditTask_Click(object sender, EventArgs e)
        {
            Marker.TaskList f = new Marker.TaskList();
            f.ShowDialog(this);
        }

        private void bnMarker_Click(object sender, EventArgs e)
        {
            Marker.MakeScore f = new Marker.MakeScore();
            f.ShowDialog(this);
        }

        private void bnTemplate_Click(object sender, EventArgs e)
        {
            THFFMain f = new THFFMain();
            f.ShowDialog(this);
        }

        private void mnuOpenFile_Click(object sender, EventArgs e)
        {
            // Declared as Object because Word's Documents.Open takes the file name by ref object.
            // Example: exam K1 and subject TOAN give K1_TOAN_DEGOC.doc, with K1_TOAN_DECHUAN.doc
            // tried next.
            Object file = PublicVars.ExamDir + "\\" + PublicVars.CurExam + "_" + PublicVars.CurSubject + "_DEGOC.doc";
            if (!File.Exists(file.ToString())) file = file.ToString().Replace("_DEGOC.doc", "_DECHUAN.doc");
            if (!File.Exists(file.ToString()))
            {
                MsgBox.Show("Chưa in đề thi.", PublicVars.msgTitle);
                return;
            }
            // Starts a visible Word instance and opens the file, passing wdFormatDocument as the
            // format argument and Missing for every other optional argument.
            Microsoft.Office.Interop.Word.ApplicationClass doc = new Microsoft.Office.Interop.Word.ApplicationClass();
            doc.Visible = true;
            Object oFileType = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
            Object oMissing = System.Reflection.Missing.Value;
            doc.Documents.Open(ref file,
              ref oMissing, ref oMissing,
              ref oMissing, ref oMissing, ref oMissing,
              ref oMissing, ref oMissing, ref oMissing, ref oFileType,
              ref oMissing, ref oMissing, ref oMissing,
              ref oMissing, ref oMissing, ref oMissing);
        }

        private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Editing is offered only when exactly one exam is selected; with nothing selected,
            // the state set by SetExamButton stays as is.
            if (tvExam.SelectedNode != null)
            {
                mnuExamEdit.Enabled = tvExam.SelectedNodes.Count == 1;
            }
            mnuExamRestoreSep.Visible = true;
            mnuExamRestore.Visible = true;
            // Hides the restore entry once any exam numbered SAMPLE is listed.
            foreach (Node node in tvExam.DataNodes)
            {
                if (((ExamNode)node).Nbr == "SAMPLE")
                {
                    mnuExamRestoreSep.Visible = false;
                    mnuExamRestore.Visible = false;
                }
            }
        }

        private void barSubject_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Editing a subject and opening its paper both need exactly one selected subject.
            mnuSubEdit.Enabled = treeSubject.SelectedNodes.Count == 1;
            mnuOpenFile.Enabled = treeSubject.SelectedNodes.Count == 1;
        }
        /// <summary>
        /// Phục hồi lại dữ liệu demo
        /// </summary>
        /// <param name="confirm">Có hỏi không</param>
        private void restoreSAMLPE(bool confirm)
        {
            if (confirm)
            {
                // Answering No leaves files and database unchanged; the caller still continues.
                if (MsgBox.Show("Phục hồi lại dữ liệu demo. Tiếp tục?", PublicVars.msgTitle, MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.No) return;
            }
            if (!Directory.Exists(PublicVars.CurDir + "\\Data\\Sample"))
            {
                Directory.CreateDirectory(PublicVars.CurDir + "\\Data\\SAMPLE");
            }
            try
            {
                // Prefers SampleData.dat and otherwise uses Data.dat, overwriting
                // Data\SAMPLE\Data.dat. A copy failure, such as another machine holding the file
                // open, shows a message and returns.
                string source = PublicVars.CurDir + (File.Exists(PublicVars.CurDir + "\\SampleData.dat") ? "\\SampleData.dat" : "\\Data.dat");
                File.Copy(source, PublicVars.CurDir + "\\Data\\SAMPLE\\Data.dat", true);
            }
            catch
            {
                MsgBox.Show("Lỗi copy file, yêu cầu tắt các máy đang sử dụng chương trình.", PublicVars.msgTitle);
                return;
            }
            // The Exam row is added to the main database only when missing. ExamID and Descr come
            // from the copied file, which must contain an Exam row numbered SAMPLE, or Rows[0]
            // throws; Version is set to PublicVars.ProductVersion.
            if (DbConnect.Select("Select 1 From Exam Where ExamNbr='SAMPLE'", DbConnect.CnMain).Rows.Count == 0)
            {
                DataRow row = DbConnect.Select("Select * From Exam Where ExamNbr='SAMPLE'", new OleDbConnection("PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" + PublicVars.CurDir + "\\Data\\SAMPLE\\Data.dat")).Rows[0];
                DbConnect.ExecSql("Insert Into Exam(ExamID,ExamNbr,Descr,Version) Values(" + PubFuncs.ToGuid(row["ExamID"]) + ",'SAMPLE',?,?)", DbConnect.CnMain,
                    new OleDbParameter("@Descr", row["Descr"].ToString()), new OleDbParameter("@Version", PublicVars.ProductVersion));
            }
            MsgBox.Show("Đã phục hồi xong!", PublicVars.msgTitle);
        }

        private void bnRestoreDemo_Click(object sender, EventArgs e)
        {
            restoreSAMLPE(true);
            // Reloads the exam list so a newly inserted SAMPLE row appears and the restore menu
            // entry is hidden.
            LoadExam();
        }

        #endregion Subject tree
        #endregion Functions
    }
}
