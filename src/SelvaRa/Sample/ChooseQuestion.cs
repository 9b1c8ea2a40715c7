/*
 * Shows a subject's sample paper as a tree of questions, optionally under group nodes, and saves
 * the order the user arranges back to the Question table. On load it reads subject settings (group
 * count, whether every question already has a TestOrderNo, whether swap papers exist), then fills
 * the tree and renumbers it. Dragging moves selected questions within or between groups; each drop
 * marks the form edited, which disables printing until RunCmdDefault writes TestOrderNo and
 * GroupNo for every question. The context menu and buttons open editors for question content,
 * group titles, group count, the print template and printing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections.ObjectModel;

using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

using PmtSoft.Windows.Forms;
using PMT.Data;

using SelvaRa.Exam;
using SelvaRa.Print;
using SelvaRa.TreeHelper;

namespace SelvaRa.Sample
{
    public class ChooseQuestion: FormBase
    {
        private IContainer components = null;
        /// <summary>
        /// Backing field for IsEdited; it turns true after a drop and false again after a save.
        /// </summary>
        bool isEdited = false;
        /// <summary>
        /// GroupCount from the Subject row; it stays 0 if the lookup fails. When above zero,
        /// DragOver refuses drops that are not over a node.
        /// </summary>
        int groupCount = 0;
        /// <summary>
        /// True when no question of the current subject has a null TestOrderNo.
        /// </summary>
        bool isNotSwap = false;
        /// <summary>
        /// True when at least one SwapPaper row exists for the subject; it locks the group count
        /// field in the EStdPaper dialog.
        /// </summary>
        bool hasSwapPaper = false;

        public bool HasModified = false;

        #region Windows Form Designer generated code
        private NodeTextBox NodeTextBox1;
        private NodeTextBox NodeTextBox2;
        private NodeTextBox NodeTextBox3;
        private NodeTextBox NodeTextBox4;
        private NodeTextBox NodeTextBox5;
        private NodeTextBox NodeTextBox6;
        private NodeTextBox NodeTextBox7;
        private NodeTextBox colOrder;
        private NodeTextBox colContent;
        private NodeTextBox colAnswer;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private Label lblSubject;
        private Label label4;
        private Label label1;
        public PmtTree tvMain;
        private Label lblExam;
        private Button bnPrint;
        private Button bnTemplate;
        private Button bnEdit;
        private Button bnExit;
        private Button bnOK;
        private ContextMenuStrip cmsMain;
        private ToolStripMenuItem mnuQuestEdit;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mnuGroupContent;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem mnuGroupCount;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem mnuTemplate;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem mnuPrint;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseQuestion));
            Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn2 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn treeColumn3 = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel treeModel1 = new Aga.Controls.Tree.TreeModel();
            this.colOrder = new NodeTextBox();
            this.colContent = new NodeTextBox();
            this.colAnswer = new NodeTextBox();
            this.NodeTextBox1 = new NodeTextBox();
            this.NodeTextBox2 = new NodeTextBox();
            this.NodeTextBox3 = new NodeTextBox();
            this.NodeTextBox4 = new NodeTextBox();
            this.NodeTextBox5 = new NodeTextBox();
            this.NodeTextBox6 = new NodeTextBox();
            this.NodeTextBox7 = new NodeTextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblExam = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tvMain = new Aga.Controls.Tree.PmtTree();
            this.bnExit = new System.Windows.Forms.Button();
            this.bnOK = new System.Windows.Forms.Button();
            this.bnPrint = new System.Windows.Forms.Button();
            this.bnTemplate = new System.Windows.Forms.Button();
            this.bnEdit = new System.Windows.Forms.Button();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuQuestEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuGroupContent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuGroupCount = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.cmsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(134, 312);
            this.LineLabel.Size = new System.Drawing.Size(345, 10);
            this.LineLabel.Visible = false;
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(675, 20);
            this.shadow.Text = "Hoán Vị - In Đề Gốc";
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
            // bnExit1
            // 
            this.bnExit1.Visible = false;
            // 
            // bnOK1
            // 
            this.bnOK1.Visible = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(685, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 564);
            this.stInfo.Size = new System.Drawing.Size(685, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 565;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(675, 20);
            this.lblTitle.Text = "Hoán Vị - In Đề Gốc";
            // 
            // colOrder
            // 
            this.colOrder.DataPropertyName = "OrderNo";
            this.colOrder.MaskedTexBox = null;
            this.colOrder.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // colContent
            // 
            this.colContent.Column = 1;
            this.colContent.DataPropertyName = "Nbr";
            this.colContent.MaskedTexBox = null;
            // 
            // colAnswer
            // 
            this.colAnswer.Column = 2;
            this.colAnswer.DataPropertyName = "TheAnswer";
            this.colAnswer.MaskedTexBox = null;
            this.colAnswer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // NodeTextBox1
            // 
            this.NodeTextBox1.DataPropertyName = "Nbr";
            this.NodeTextBox1.MaskedTexBox = null;
            // 
            // NodeTextBox2
            // 
            this.NodeTextBox2.Column = 1;
            this.NodeTextBox2.DataPropertyName = "ClassNbr";
            this.NodeTextBox2.MaskedTexBox = null;
            // 
            // NodeTextBox3
            // 
            this.NodeTextBox3.Column = 2;
            this.NodeTextBox3.DataPropertyName = "Phanban";
            this.NodeTextBox3.MaskedTexBox = null;
            // 
            // NodeTextBox4
            // 
            this.NodeTextBox4.Column = 3;
            this.NodeTextBox4.DataPropertyName = "Mucdo";
            this.NodeTextBox4.MaskedTexBox = null;
            // 
            // NodeTextBox5
            // 
            this.NodeTextBox5.Column = 4;
            this.NodeTextBox5.DataPropertyName = "TheAnswer";
            this.NodeTextBox5.MaskedTexBox = null;
            // 
            // NodeTextBox6
            // 
            this.NodeTextBox6.Column = 5;
            this.NodeTextBox6.DataPropertyName = "NoOfUsedInTest";
            this.NodeTextBox6.MaskedTexBox = null;
            // 
            // NodeTextBox7
            // 
            this.NodeTextBox7.Column = 6;
            this.NodeTextBox7.DataPropertyName = "NoOfUsedInExam";
            this.NodeTextBox7.MaskedTexBox = null;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "split1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.lblExam);
            this.splitContainer1.Panel1.Controls.Add(this.lblSubject);
            this.splitContainer1.Panel1.Controls.Add(this.label4);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(685, 564);
            this.splitContainer1.SplitterDistance = 51;
            this.splitContainer1.TabIndex = 70;
            // 
            // lblExam
            // 
            this.lblExam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExam.ForeColor = System.Drawing.Color.Red;
            this.lblExam.Location = new System.Drawing.Point(42, 28);
            this.lblExam.Name = "lblExam";
            this.lblExam.Size = new System.Drawing.Size(273, 18);
            this.lblExam.TabIndex = 75;
            this.lblExam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSubject
            // 
            this.lblSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubject.ForeColor = System.Drawing.Color.Red;
            this.lblSubject.Location = new System.Drawing.Point(384, 28);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(289, 18);
            this.lblSubject.TabIndex = 74;
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Location = new System.Drawing.Point(3, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(33, 13);
            this.label4.TabIndex = 72;
            this.label4.Text = "Kỳ thi";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(321, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 71;
            this.label1.Text = "Môn thi";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "split2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.tvMain);
            this.splitContainer2.Panel2.Controls.Add(this.bnExit);
            this.splitContainer2.Panel2.Controls.Add(this.bnOK);
            this.splitContainer2.Panel2.Controls.Add(this.bnPrint);
            this.splitContainer2.Panel2.Controls.Add(this.bnTemplate);
            this.splitContainer2.Panel2.Controls.Add(this.bnEdit);
            this.splitContainer2.Size = new System.Drawing.Size(685, 509);
            this.splitContainer2.SplitterDistance = 444;
            this.splitContainer2.TabIndex = 0;
            // 
            // tvMain
            // 
            this.tvMain.AllowDrop = true;
            this.tvMain.BackColor = System.Drawing.Color.White;
            this.tvMain.BgHeaderColor = System.Drawing.SystemColors.Control;
            treeColumn1.BgColor = System.Drawing.Color.Gainsboro;
            treeColumn1.Header = "";
            treeColumn1.Width = 30;
            treeColumn2.BgColor = System.Drawing.Color.White;
            treeColumn2.Header = "Mã câu hỏi";
            treeColumn2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            treeColumn2.Width = 200;
            treeColumn3.BgColor = System.Drawing.Color.White;
            treeColumn3.Header = "Đ.A";
            treeColumn3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tvMain.Columns.Add(treeColumn1);
            this.tvMain.Columns.Add(treeColumn2);
            this.tvMain.Columns.Add(treeColumn3);
            this.tvMain.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvMain.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.tvMain.ContextMenuStrip = this.cmsMain;
            this.tvMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvMain.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMain.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvMain.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvMain.ForeColor = System.Drawing.Color.Navy;
            this.tvMain.FullRowSelect = true;
            this.tvMain.GridLineColor = System.Drawing.Color.LightGray;
            this.tvMain.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvMain.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvMain.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvMain.Location = new System.Drawing.Point(0, 0);
            this.tvMain.MainColumn = 1;
            this.tvMain.Model = treeModel1;
            this.tvMain.Name = "tvMain";
            this.tvMain.NodeControls.Add(this.colOrder);
            this.tvMain.NodeControls.Add(this.colContent);
            this.tvMain.NodeControls.Add(this.colAnswer);
            this.tvMain.SelectedNode = null;
            this.tvMain.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.tvMain.ShowColumnHeader = true;
            this.tvMain.ShowGrid = true;
            this.tvMain.ShowNodeToolTips = true;
            this.tvMain.Size = new System.Drawing.Size(685, 444);
            this.tvMain.TabIndex = 5;
            this.tvMain.Text = "treeViewAdv1";
            this.tvMain.UseColumns = true;
            this.tvMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.SampleTree_DragDrop);
            this.tvMain.DragOver += new System.Windows.Forms.DragEventHandler(this.SampleTree_DragOver);
            this.tvMain.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.SampleTree_ItemDrag);
            this.tvMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SampleTree_MouseDown);
            // 
            // bnExit
            // 
            this.bnExit.Location = new System.Drawing.Point(598, 19);
            this.bnExit.Name = "bnExit";
            this.bnExit.Size = new System.Drawing.Size(75, 30);
            this.bnExit.TabIndex = 24;
            this.bnExit.Text = "Thoát";
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // bnOK
            // 
            this.bnOK.Location = new System.Drawing.Point(517, 19);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(75, 30);
            this.bnOK.TabIndex = 23;
            this.bnOK.Text = "Lưu";
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnPrint
            // 
            this.bnPrint.Location = new System.Drawing.Point(250, 19);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new System.Drawing.Size(116, 30);
            this.bnPrint.TabIndex = 22;
            this.bnPrint.Text = "In đề gốc";
            this.bnPrint.UseVisualStyleBackColor = true;
            this.bnPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // bnTemplate
            // 
            this.bnTemplate.Location = new System.Drawing.Point(128, 19);
            this.bnTemplate.Name = "bnTemplate";
            this.bnTemplate.Size = new System.Drawing.Size(116, 30);
            this.bnTemplate.TabIndex = 21;
            this.bnTemplate.Text = "Định nghĩa trang in";
            this.bnTemplate.UseVisualStyleBackColor = true;
            this.bnTemplate.Click += new System.EventHandler(this.mnuTemplate_Click);
            // 
            // bnEdit
            // 
            this.bnEdit.Location = new System.Drawing.Point(6, 19);
            this.bnEdit.Name = "bnEdit";
            this.bnEdit.Size = new System.Drawing.Size(116, 30);
            this.bnEdit.TabIndex = 20;
            this.bnEdit.Text = "Sửa số nhóm";
            this.bnEdit.UseVisualStyleBackColor = true;
            this.bnEdit.Click += new System.EventHandler(this.mnuGroupCount_Click);
            // 
            // cmsMain
            // 
            this.cmsMain.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuQuestEdit,
            this.toolStripSeparator1,
            this.mnuGroupContent,
            this.toolStripMenuItem1,
            this.mnuGroupCount,
            this.toolStripMenuItem2,
            this.mnuTemplate,
            this.toolStripMenuItem3,
            this.mnuPrint});
            this.cmsMain.Name = "contextMenuStrip1";
            this.cmsMain.Size = new System.Drawing.Size(220, 138);
            this.cmsMain.Opening += new System.ComponentModel.CancelEventHandler(this.cmsMain_Opening);
            // 
            // mnuQuestEdit
            // 
            this.mnuQuestEdit.Name = "mnuQuestEdit";
            this.mnuQuestEdit.Size = new System.Drawing.Size(219, 22);
            this.mnuQuestEdit.Text = "Xem/Sửa nội dung câu hỏi";
            this.mnuQuestEdit.Click += new System.EventHandler(this.mnuQuestEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(216, 6);
            // 
            // mnuGroupContent
            // 
            this.mnuGroupContent.Name = "mnuGroupContent";
            this.mnuGroupContent.Size = new System.Drawing.Size(219, 22);
            this.mnuGroupContent.Text = "Sửa tiêu đề nhóm";
            this.mnuGroupContent.Click += new System.EventHandler(this.mnuGroupContent_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(216, 6);
            // 
            // mnuGroupCount
            // 
            this.mnuGroupCount.Name = "mnuGroupCount";
            this.mnuGroupCount.Size = new System.Drawing.Size(219, 22);
            this.mnuGroupCount.Text = "Sửa số nhóm";
            this.mnuGroupCount.Click += new System.EventHandler(this.mnuGroupCount_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(216, 6);
            // 
            // mnuTemplate
            // 
            this.mnuTemplate.Name = "mnuTemplate";
            this.mnuTemplate.Size = new System.Drawing.Size(219, 22);
            this.mnuTemplate.Text = "Sửa định nghĩa trang in";
            this.mnuTemplate.Click += new System.EventHandler(this.mnuTemplate_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(216, 6);
            // 
            // mnuPrint
            // 
            this.mnuPrint.Name = "mnuPrint";
            this.mnuPrint.Size = new System.Drawing.Size(219, 22);
            this.mnuPrint.Text = "In đề gốc";
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // ChooseQuestion
            // 
            this.ClientSize = new System.Drawing.Size(685, 564);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ChooseQuestion";
            this.Resize += new System.EventHandler(this.EFrmQuestion_Resize);
            this.Load += new System.EventHandler(this.EFrmQuestion_Load);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.cmsMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        public ChooseQuestion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Printing is tied to this flag, so the print button stays disabled while a reordering is
        /// unsaved.
        /// </summary>
        private bool IsEdited
        {
            get { return isEdited; }
            set
            {
                isEdited = value;
                if (isEdited)
                {
                    bnPrint.Enabled = false;
                }
                else
                {
                    bnPrint.Enabled = true;
                }
            }
        }

        /// <summary>
        /// GetSubjectData must run first, because isNotSwap decides whether EStdPaper.SaveQuestions
        /// is called before the tree is filled. The final Resize call places the buttons for the
        /// initial size.
        /// </summary>
        void EFrmQuestion_Load(object sender, EventArgs e)
        {
            IsEdited = false;

            GetSubjectData();
            if (!isNotSwap)
            {
                EStdPaper.SaveQuestions("");
            }

            SampleCommon.LoadSamplePaper(tvMain, PublicVars.CurSubjectID);
            PubFuncs.ReOrderQuest(tvMain);
            NodeTextBox1.ToolTipProvider = new ToolTipProvider();
            colContent.ToolTipProvider = new ToolTipProvider();

            EFrmQuestion_Resize(null, null);
        }

        /// <summary>
        /// Runs three queries on the current subject. If the Subject row is missing or GroupCount
        /// cannot be cast to int, the exception is swallowed and groupCount keeps its previous
        /// value.
        /// </summary>
        private void GetSubjectData()
        {
            DataTable subject_dt = DbConnect.Select("Select * From Subject Where SubjectID=" + (PublicVars.CurSubjectID).ToGuid(), new System.Data.OleDb.OleDbParameter[] { });
            try
            {
                groupCount = (int)subject_dt.Rows[0]["GroupCount"];
            }
            catch { }

            subject_dt = DbConnect.Select("Select Top 1 QuestionNbr From Question Where SubjectID=" + PublicVars.CurSubjectID + " And TestOrderNo Is Null", new System.Data.OleDb.OleDbParameter[] { });
            isNotSwap = subject_dt.Rows.Count == 0;

            subject_dt = DbConnect.Select("Select top 1 PaperNbr From SwapPaper Where SubjectID=" + PublicVars.CurSubjectID, new System.Data.OleDb.OleDbParameter[] { });
            hasSwapPaper = subject_dt.Rows.Count > 0;

            lblExam.Text = PublicVars.CurExamDescr;
            lblSubject.Text = PublicVars.CurSubjectDescr ;
        }

        /// <summary>
        /// Opens the question editor for the selected node's question. Nothing happens when no node
        /// is selected.
        /// </summary>
        private void mnuQuestEdit_Click(object sender, EventArgs e)
        {
            QuestionNode node = null;
            if (tvMain.SelectedNode != null)
            {
                node = (QuestionNode)tvMain.SelectedNode.Tag;
            }

            if(node != null)
            {
                SelvaRa.Question.QEditor frm = new SelvaRa.Question.QEditor();
                frm.IsEdited = true;
                frm.QuestionID = node.Id.ToGuid();
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Dragging starts only when the focused data node is a question whose type is not qtChild.
        /// The whole selection is passed as a TreeNodeAdv array, the type DropNode reads back.
        /// </summary>
        private void StartDrag(PmtTree treeView)
        {
            if (treeView.SelectedDataNode is QuestionNode)
            {
                if ((treeView.SelectedDataNode as QuestionNode).QuestionType != QuestionType.qtChild)
                {
                    TreeNodeAdv[] items = new TreeNodeAdv[treeView.SelectedNodes.Count];
                    treeView.SelectedNodes.CopyTo(items, 0);

                    treeView.DoDragDrop(items, DragDropEffects.Move);
                }
            }
        }

        private void SampleTree_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Reordering is blocked entirely once PublicVars.HasSwapPaper is set.
            if (PublicVars.HasSwapPaper) return;
            StartDrag(tvMain);
        }

        /// <summary>
        /// Dropping into empty space below the tree is allowed only when there are no groups, so
        /// grouped questions always land in or next to a node.
        /// </summary>
        private void SampleTree_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
            if (groupCount > 0)
            {
                if (tvMain.DropPosition.Node == null) e.Effect = DragDropEffects.None;
            }
        }

        private void SampleTree_DragDrop(object sender, DragEventArgs e)
        {
            // IsEdited is set even when DropNode returns without moving anything.
            DropNode(tvMain.DropPosition.Node, e);
            IsEdited = true;
        }

        private void SampleTree_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Dropping on a group appends the dragged nodes to the end of that group. Dropping on a
        /// child question retargets the drop to its parent question. Dropping on a question inserts
        /// the dragged nodes at that question's index in its own collection, which is the tree root
        /// when it has no parent. Either way the tree is renumbered afterwards.
        /// </summary>
        private void DropNode(TreeNodeAdv destNode, DragEventArgs e)
        {
            BaseNode destDataNode = null;

            try
            {
                destDataNode = destNode.Tag as BaseNode;
            }
            catch
            {
            }
            // A drop with no target node, or with a target that is not a BaseNode, is ignored.
            if (destDataNode == null) return;

            TreeNodeAdv[] nodes = (TreeNodeAdv[])e.Data.GetData(typeof(TreeNodeAdv[]));
            if (destDataNode is GroupNode)
            {
                // destination node is group
                Aga.Controls.Tree.Node destGroup = destDataNode;
                foreach (TreeNodeAdv srcNode in nodes)
                {
                    destGroup.Nodes.Add(srcNode.Tag as BaseNode);
                }
                destNode.IsExpanded = true;
            }
            else
            {
                // destination node is question
                if ((destDataNode as QuestionNode).QuestionType == QuestionType.qtChild)
                {
                    destDataNode = destDataNode.Parent as BaseNode;
                    destNode = destNode.Parent;
                }
                
                Collection<Node> nodeCollection;
                if (destDataNode.Parent == null) nodeCollection = tvMain.DataNodes;
                else nodeCollection = destDataNode.Parent.Nodes;

                // chuyển câu hỏi trong cùng nhóm, giữ nguyên vị trí 
                if (destDataNode.Parent == (nodes[0].Tag as Node).Parent)
                {
                    ArrayList nodeList = new ArrayList(nodes);
                    // Does nothing when every sibling is being dragged or when the target is one
                    // of the dragged nodes.
                    if (nodes.Length == nodeCollection.Count || nodeList.Contains(destNode)) return;

                    // Within one collection the sources are removed before the target's index is
                    // read. For example, with A,B,C,D, dragging B onto D leaves A,C,D, D's index
                    // is 2, and inserting there gives A,C,B,D.
                    foreach (TreeNodeAdv srcNode in nodes)
                    {
                        nodeCollection.Remove(srcNode.Tag as Node);
                    }
                }

                tvMain.Invalidate(true);                                       // Refresh screen, if not flickering will be appeared

                // Clamps the insert position to the last slot if the target's index lies beyond
                // the collection.
                int destIndex = (destDataNode.Index < nodeCollection.Count) ? destDataNode.Index : nodeCollection.Count - 1;
                foreach (TreeNodeAdv srcNode in nodes)
                {
                    nodeCollection.Insert(destIndex++, srcNode.Tag as Node);
                }
            }

            // reorder question
            PubFuncs.ReOrderQuest(tvMain);
        }

        /// <summary>
        /// Walks the subtree recursively, so child questions are saved too. Each QuestionNode gets
        /// TestOrderNo from IntOrder and the given GroupNo, and an empty groupNo is stored as
        /// DBNull.
        /// </summary>
        private void UpdateOrderNo(Collection<Node> questList, string groupNo)
        {
            foreach (Node node in questList)
            {
                if (node is QuestionNode)
                {
                    System.Data.OleDb.OleDbParameter gNo = new System.Data.OleDb.OleDbParameter("GroupNo", DbType.Int16);
                    if (groupNo == "") gNo.Value = DBNull.Value;
                    else gNo.Value = groupNo;

                    string updateStr = "Update Question Set TestOrderNo=" + (node as QuestionNode).IntOrder.ToString() + ", GroupNo=? Where QuestionID=" + node.Id.ToGuid();
                    DbConnect.ExecSql(updateStr, new System.Data.OleDb.OleDbParameter[] { gNo });
                }
                UpdateOrderNo(node.Nodes, groupNo);
            }
        }

        /// <summary>
        /// The type of the first root node decides the layout. If it is a question, the paper has
        /// no groups and every GroupNo is cleared. Otherwise every root node is a group whose Id
        /// becomes GroupNo for its questions. An empty tree saves nothing and leaves IsEdited
        /// unchanged.
        /// </summary>
        protected override void RunCmdDefault()
        {
            if (tvMain.DataNodes.Count > 0)
            {
                if (tvMain.DataNodes[0] is QuestionNode)
                {
                    UpdateOrderNo(tvMain.DataNodes, "");
                }
                else
                {
                    foreach (Node groupNode in tvMain.DataNodes)
                    {
                        UpdateOrderNo(groupNode.Nodes, groupNode.Id);
                    }
                }
                IsEdited = false;
            }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }

        private void bnExit_Click(object sender, EventArgs e)
        {
            // The user is asked about saving only when there are unsaved changes. The form closes
            // whichever answer is given.
            if (IsEdited)
            {
                if (MsgBox.Show("Thứ tự câu hỏi thay đổi. Lưu lại?", PublicVars.msgTitle, MsgBoxButton.YesNo, MsgBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    bnOK_Click(null, null);
                }
            }
            Close();
        }

        /// <summary>
        /// The selected node's Id is passed as the group number. The opening handler enables this
        /// item only when a single node that is not a question is selected.
        /// </summary>
        private void mnuGroupContent_Click(object sender, EventArgs e)
        {
            GroupEditor frm = new GroupEditor();
            frm.PaperID = (PublicVars.CurSubjectID).ToGuid();
            frm.GroupNo = tvMain.SelectedDataNode.Id;
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Right-aligns Exit and OK with 16-pixel gaps. For a 685-pixel panel and 75-pixel buttons,
        /// Exit.Left is 685-16-75=594 and OK.Left is 594-75-16=503.
        /// </summary>
        private void EFrmQuestion_Resize(object sender, EventArgs e)
        {
            bnExit.Left = (splitContainer2.Panel2.Width - 16) - bnExit.Width;
            bnOK.Left = bnExit.Left - bnOK.Width - 16;
        }

        /// <summary>
        /// The group count field is locked when swap papers exist. Only a Yes result from the
        /// dialog clears and reloads the tree, and the reload is not followed by ReOrderQuest.
        /// </summary>
        private void mnuGroupCount_Click(object sender, EventArgs e)
        {
            EStdPaper frm = new EStdPaper();
            frm.dbeGroupCount.Enabled = !hasSwapPaper;
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.Yes)
            {
                tvMain.DataNodes.Clear();
                SampleCommon.LoadSamplePaper(tvMain, PublicVars.CurSubjectID);
            }
        }

        private void mnuTemplate_Click(object sender, EventArgs e)
        {
            SelvaRa.Sample.TemplateEdit frm = new TemplateEdit();
            ShowForm(frm);
        }

        /// <summary>
        /// Opens the print dialog in "Std" mode for the current subject alone.
        /// </summary>
        private void mnuPrint_Click(object sender, EventArgs e)
        {
            PrintStdSwap frm = new PrintStdSwap();
            frm.PaperIDs = new string[] { PublicVars.CurSubjectID };

            DataTable sj_dt = DbConnect.Select("Select * From Subject Where SubjectNbr=?", new System.Data.OleDb.OleDbParameter[] { new System.Data.OleDb.OleDbParameter("SubjectNbr", PublicVars.CurSubject + "") });
            frm.SwapOrStd = "Std";

            frm.ShowDialog(this);
        }

        /// <summary>
        /// Both items start disabled on every opening. They are enabled only for a single
        /// selection: question editing for a question that is not qtChild, and group title editing
        /// for any node that is not a question.
        /// </summary>
        private void cmsMain_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mnuGroupContent.Enabled = false;
            mnuQuestEdit.Enabled = false;

            if (tvMain.SelectedNodes.Count != 1) return;

            if (tvMain.SelectedNode != null)
            {
                if (tvMain.SelectedDataNode is QuestionNode)
                {
                    if (!((tvMain.SelectedDataNode as QuestionNode).QuestionType == QuestionType.qtChild)) mnuQuestEdit.Enabled = true;
                }
                else
                {
                    mnuGroupContent.Enabled = true;
                }
            }
        }
    }
}
