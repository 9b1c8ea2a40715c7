/*
 * Edits the processing settings stored in one Subject row: a start position and a count for each
 * of sbd, made, traloi and image, plus one character each for blank and double. On Load the row is
 * read and the spinners are bound to it, while the two text boxes are filled by copying. bnOK and
 * bnSaveAll both run ValidateInput and then SaveOptions. Only the WHERE clause they pass differs.
 * A successful save sets DialogResult to Yes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using System.Data;
using PmtSoft.Windows.Forms;
using SelvaRa.Properties;

namespace SelvaRa.Marker
{
    /// <summary>
    /// Dialog built on FormBase, which supplies bnOK1, bnExit1, the header and the status bar that
    /// InitializeComponent sets up.
    /// </summary>
    public class ImportTaskOption : FormBase
    {
        private PmtLabel lblSbdCount;
        private PmtLabel lblMadeCount;
        public NumericUpDown pnsbd;
        public NumericUpDown pnmade;
        private PmtMenuButton bnSaveAll;
        public NumericUpDown pntraloi;
        private PmtLabel lblTraloiCount;
        public NumericUpDown pnimage;
        private PmtLabel lblImageCount;
        public NumericUpDown pfimage;
        private PmtLabel lblImageStart;
        public NumericUpDown pftraloi;
        private PmtLabel lblTraloiStart;
        public NumericUpDown pfmade;
        public NumericUpDown pfsbd;
        private PmtLabel lblSbdStart;
        private PmtLabel lblMadeStart;
        private PmtLabel lblImage;
        private PmtLabel lblBlank;
        private PmtLabel lblTraloi;
        private PmtLabel lblSbd;
        private PmtLabel lblMade;
        private PmtTextBox txtblank;
        private PmtTextBox txtdouble;
        private PmtLabel lblDouble;
        private System.ComponentModel.IContainer components = null;

        public ImportTaskOption()
        {
            InitializeComponent();
        }

        private void bnExit_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Checks the fields in a fixed order and stops at the first zero or empty one. It shows
        /// that field's message, focuses the control and returns false. pfimage and pnimage are not
        /// checked, so they may be saved as 0.
        /// </summary>
        private bool ValidateInput()
        {
            bool s = true;
            if (pfsbd.Value == 0M)
            {
                MsgBox.Show("Nhập vị trí bắt đầu số báo danh", PublicVars.msgTitle);
                pfsbd.Focus();
                s = false;
            }
            else if (pnsbd.Value == 0M)
            {
                MsgBox.Show("Nhập số lượng ký tự cho số báo danh", PublicVars.msgTitle);
                pnsbd.Focus();
                s = false;
            }
            else if (pfmade.Value == 0M)
            {
                MsgBox.Show("Nhập vị trí bắt đầu mã đề", PublicVars.msgTitle);
                pfmade.Focus();
                s = false;
            }
            else if (pnmade.Value == 0M)
            {
                MsgBox.Show("Nhập số lượng ký tự cho mã đề", PublicVars.msgTitle);
                pnmade.Focus();
                s = false;
            }
            else if (pftraloi.Value == 0M)
            {
                MsgBox.Show("Nhập vị trí bắt đầu bài làm", PublicVars.msgTitle);
                pftraloi.Focus();
                s = false;
            }
            else if (pntraloi.Value == 0M)
            {
                MsgBox.Show("Nhập số lượng ký tự cho bài làm", PublicVars.msgTitle);
                pntraloi.Focus();
                s = false;
            }
            else if (txtblank.Text == "")
            {
                MsgBox.Show("Nhập ký tự không chọn lựa", PublicVars.msgTitle);
                txtblank.Focus();
                s = false;
            }
            else if (txtdouble.Text == "")
            {
                MsgBox.Show("Nhập ký tự nhiều chọn lựa", PublicVars.msgTitle);
                txtdouble.Focus();
                s = false;
            }
            return s;
        }
        private void ImportTaskOption_Load(object sender, EventArgs e)
        {
            // Looks up the row by SubjectNbr, passing PublicVars.CurSubject as a string parameter.
            // At least one row must match, because Rows[0] below throws on an empty table.
            System.Data.DataTable dt=DbConnect.Select("Select * From Subject Where SubjectNbr=?", new OleDbParameter[] { new OleDbParameter("@SubjectNbr", Convert.ToString(PublicVars.CurSubject)) });
            // The bindings write back to dt only when a control validates, but SaveOptions reads
            // the control values directly, so dt is not what gets saved.
            pfsbd.DataBindings.Add("Value", dt, "pfsbd", true, DataSourceUpdateMode.OnValidation);
            pnsbd.DataBindings.Add("Value", dt, "pnsbd", true, DataSourceUpdateMode.OnValidation);
            pfmade.DataBindings.Add("Value", dt, "pfmade", true, DataSourceUpdateMode.OnValidation);
            pnmade.DataBindings.Add("Value", dt, "pnmade", true, DataSourceUpdateMode.OnValidation);
            pftraloi.DataBindings.Add("Value", dt, "pftraloi", true, DataSourceUpdateMode.OnValidation);
            pntraloi.DataBindings.Add("Value", dt, "pntraloi", true, DataSourceUpdateMode.OnValidation);
            pfimage.DataBindings.Add("Value", dt, "pfimage", true, DataSourceUpdateMode.OnValidation);
            pnimage.DataBindings.Add("Value", dt, "pnimage", true, DataSourceUpdateMode.OnValidation);
            // These two are copied rather than bound, so edits to them reach the database only
            // through the parameters in SaveOptions.
            txtblank.Text = dt.Rows[0]["pblank"].ToString();
            txtdouble.Text = dt.Rows[0]["pdouble"].ToString();
        }

        /// <summary>
        /// The eight spinner values are formatted into the SQL text, and pblank and pdouble go in
        /// as positional ? parameters. The array order must match their order in the statement.
        /// whereClause is appended last. For example, with CurSubjectID 5 the statement ends
        /// "pdouble=? Where SubjectID=5".
        /// </summary>
        private void SaveOptions(string whereClause)
        {
            DbConnect.ExecSql(string.Format("Update Subject Set pfsbd={0},pnsbd={1},pfmade={2},pnmade={3},pftraloi={4},pntraloi={5},pfimage={6},pnimage={7},pblank=?,pdouble=? {8}", pfsbd.Value, pnsbd.Value, pfmade.Value, pnmade.Value, pftraloi.Value, pntraloi.Value, pfimage.Value, pnimage.Value, whereClause), new OleDbParameter[] { new OleDbParameter("@pblank", txtblank.Text), new OleDbParameter("@pdouble", txtdouble.Text) });
            // Setting DialogResult on a form shown modally closes it and returns Yes to the
            // caller.
            DialogResult = DialogResult.Yes;
        }
        private void bnSaveAll_Click(object sender, EventArgs e)
        {
            // An empty clause makes the UPDATE apply these settings to every Subject row.
            if (ValidateInput())
                SaveOptions("");
        }
        /// <summary>
        /// Saves only the current subject, chosen by CurSubjectID rather than the SubjectNbr used
        /// on Load.
        /// </summary>
        private void bnOK_Click(object sender, EventArgs e)
        {
            if (ValidateInput())
                SaveOptions("Where SubjectID="+PublicVars.CurSubjectID);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out the controls and limits each spinner to 0–1000 and each text box to one
        /// character. It also wires the Click handlers for bnOK1, bnExit1 and bnSaveAll and the
        /// Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportTaskOption));
            this.pnsbd = new System.Windows.Forms.NumericUpDown();
            this.lblSbdCount = new PmtSoft.Windows.Forms.PmtLabel();
            this.lblMadeCount = new PmtSoft.Windows.Forms.PmtLabel();
            this.pnmade = new System.Windows.Forms.NumericUpDown();
            this.bnSaveAll = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.pntraloi = new System.Windows.Forms.NumericUpDown();
            this.lblTraloiCount = new PmtSoft.Windows.Forms.PmtLabel();
            this.pnimage = new System.Windows.Forms.NumericUpDown();
            this.lblImageCount = new PmtSoft.Windows.Forms.PmtLabel();
            this.pfimage = new System.Windows.Forms.NumericUpDown();
            this.lblImageStart = new PmtSoft.Windows.Forms.PmtLabel();
            this.pftraloi = new System.Windows.Forms.NumericUpDown();
            this.lblTraloiStart = new PmtSoft.Windows.Forms.PmtLabel();
            this.pfmade = new System.Windows.Forms.NumericUpDown();
            this.pfsbd = new System.Windows.Forms.NumericUpDown();
            this.lblSbdStart = new PmtSoft.Windows.Forms.PmtLabel();
            this.lblMadeStart = new PmtSoft.Windows.Forms.PmtLabel();
            this.lblImage = new PmtSoft.Windows.Forms.PmtLabel();
            this.lblBlank = new PmtSoft.Windows.Forms.PmtLabel();
            this.lblTraloi = new PmtSoft.Windows.Forms.PmtLabel();
            this.lblSbd = new PmtSoft.Windows.Forms.PmtLabel();
            this.lblMade = new PmtSoft.Windows.Forms.PmtLabel();
            this.txtblank = new PmtSoft.Windows.Forms.PmtTextBox();
            this.txtdouble = new PmtSoft.Windows.Forms.PmtTextBox();
            this.lblDouble = new PmtSoft.Windows.Forms.PmtLabel();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnsbd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnmade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pntraloi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnimage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pfimage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pftraloi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pfmade)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pfsbd)).BeginInit();
            base.SuspendLayout();
            base.LineLabel.Location = new System.Drawing.Point(-1, 296);
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(434, 20);
            this.shadow.Text = "Thông Số Xử Lý Bài Thi";
            base.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            base.images.Images.SetKeyName(0, "");
            base.images.Images.SetKeyName(1, "");
            base.images.Images.SetKeyName(2, "");
            base.images.Images.SetKeyName(3, "");
            base.images.Images.SetKeyName(4, "");
            base.images.Images.SetKeyName(5, "");
            base.images.Images.SetKeyName(6, "");
            base.images.Images.SetKeyName(7, "");
            base.images.Images.SetKeyName(8, "");
            base.images.Images.SetKeyName(9, "");
            base.images.Images.SetKeyName(10, "");
            base.images.Images.SetKeyName(11, "");
            base.images.Images.SetKeyName(12, "");
            base.images.Images.SetKeyName(13, "");
            base.images.Images.SetKeyName(14, "");
            base.images.Images.SetKeyName(15, "");
            base.images.Images.SetKeyName(16, "");
            base.images.Images.SetKeyName(17, "");
            base.images.Images.SetKeyName(18, "");
            base.images.Images.SetKeyName(19, "");
            base.images.Images.SetKeyName(20, "");
            base.images.Images.SetKeyName(21, "");
            base.images.Images.SetKeyName(22, "");
            base.images.Images.SetKeyName(23, "");
            base.images.Images.SetKeyName(24, "");
            base.images.Images.SetKeyName(25, "");
            base.images.Images.SetKeyName(26, "");
            base.images.Images.SetKeyName(27, "");
            base.images.Images.SetKeyName(28, "");
            base.images.Images.SetKeyName(29, "");
            base.images.Images.SetKeyName(30, "");
            base.images.Images.SetKeyName(31, "");
            base.images.Images.SetKeyName(32, "");
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Location = new System.Drawing.Point(220, 315);
            this.bnOK1.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Normal;
            this.bnOK1.Size = new System.Drawing.Size(101, 26);
            this.bnOK1.TabIndex = 11;
            this.bnOK1.Click += new System.EventHandler(this.bnOK_Click);
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(327, 315);
            this.bnExit1.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Normal;
            this.bnExit1.Size = new System.Drawing.Size(101, 26);
            this.bnExit1.TabIndex = 12;
            this.bnExit1.Click += new System.EventHandler(this.bnExit_Click);
            this.panelHeader.Size = new System.Drawing.Size(444, 20);
            this.stInfo.Location = new System.Drawing.Point(0, 361);
            this.stInfo.Size = new System.Drawing.Size(444, 0);
            this.statusBarPanel2.Width = 324;
            this.lblTitle.Size = new System.Drawing.Size(434, 20);
            this.lblTitle.Text = "Thông Số Xử Lý Bài Thi";
            this.pnsbd.ForeColor = System.Drawing.Color.Navy;
            this.pnsbd.Location = new System.Drawing.Point(346, 70);
            this.pnsbd.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.pnsbd.Name = "pnsbd";
            this.pnsbd.Size = new System.Drawing.Size(58, 20);
            this.pnsbd.TabIndex = 1;
            this.lblSbdCount.AutoSize = true;
            this.lblSbdCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSbdCount.FontShadow = System.Drawing.Color.Transparent;
            this.lblSbdCount.ForeColor = System.Drawing.Color.Navy;
            this.lblSbdCount.Location = new System.Drawing.Point(291, 72);
            this.lblSbdCount.Name = "pmtLabel1";
            this.lblSbdCount.Size = new System.Drawing.Size(49, 13);
            this.lblSbdCount.TabIndex = 74;
            this.lblSbdCount.Text = "Số lượng";
            this.lblMadeCount.AutoSize = true;
            this.lblMadeCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMadeCount.FontShadow = System.Drawing.Color.Transparent;
            this.lblMadeCount.ForeColor = System.Drawing.Color.Navy;
            this.lblMadeCount.Location = new System.Drawing.Point(291, 104);
            this.lblMadeCount.Name = "pmtLabel2";
            this.lblMadeCount.Size = new System.Drawing.Size(49, 13);
            this.lblMadeCount.TabIndex = 75;
            this.lblMadeCount.Text = "Số lượng";
            this.pnmade.ForeColor = System.Drawing.Color.Navy;
            this.pnmade.Location = new System.Drawing.Point(346, 102);
            this.pnmade.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.pnmade.Name = "pnmade";
            this.pnmade.Size = new System.Drawing.Size(58, 20);
            this.pnmade.TabIndex = 3;
            this.bnSaveAll.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.Normal;
            this.bnSaveAll.BackColor = System.Drawing.Color.Transparent;
            this.bnSaveAll.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.bnSaveAll.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.bnSaveAll.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.bnSaveAll.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.bnSaveAll.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.bnSaveAll.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.bnSaveAll.FadingSpeed = 35;
            this.bnSaveAll.FlatAppearance.BorderSize = 0;
            this.bnSaveAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSaveAll.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.none;
            this.bnSaveAll.Image = global::SelvaRa.Properties.Resources.add;
            this.bnSaveAll.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSaveAll.ImageOffset = 0;
            this.bnSaveAll.IsPressed = false;
            this.bnSaveAll.KeepPress = false;
            this.bnSaveAll.Location = new System.Drawing.Point(109, 313);
            this.bnSaveAll.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSaveAll.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSaveAll.Name = "bnSaveAll";
            this.bnSaveAll.Radius = 4;
            this.bnSaveAll.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Normal;
            this.bnSaveAll.Size = new System.Drawing.Size(101, 26);
            this.bnSaveAll.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.none;
            this.bnSaveAll.SplitDistance = 0;
            this.bnSaveAll.TabIndex = 10;
            this.bnSaveAll.Text = "Lưu tất cả";
            this.bnSaveAll.Title = "";
            this.bnSaveAll.UseVisualStyleBackColor = true;
            this.bnSaveAll.Click += new System.EventHandler(this.bnSaveAll_Click);
            this.pntraloi.ForeColor = System.Drawing.Color.Navy;
            this.pntraloi.Location = new System.Drawing.Point(346, 134);
            this.pntraloi.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.pntraloi.Name = "pntraloi";
            this.pntraloi.Size = new System.Drawing.Size(58, 20);
            this.pntraloi.TabIndex = 5;
            this.lblTraloiCount.AutoSize = true;
            this.lblTraloiCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTraloiCount.FontShadow = System.Drawing.Color.Transparent;
            this.lblTraloiCount.ForeColor = System.Drawing.Color.Navy;
            this.lblTraloiCount.Location = new System.Drawing.Point(291, 136);
            this.lblTraloiCount.Name = "pmtLabel3";
            this.lblTraloiCount.Size = new System.Drawing.Size(49, 13);
            this.lblTraloiCount.TabIndex = 91;
            this.lblTraloiCount.Text = "Số lượng";
            this.pnimage.ForeColor = System.Drawing.Color.Navy;
            this.pnimage.Location = new System.Drawing.Point(346, 167);
            this.pnimage.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.pnimage.Name = "pnimage";
            this.pnimage.Size = new System.Drawing.Size(58, 20);
            this.pnimage.TabIndex = 7;
            this.lblImageCount.AutoSize = true;
            this.lblImageCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImageCount.FontShadow = System.Drawing.Color.Transparent;
            this.lblImageCount.ForeColor = System.Drawing.Color.Navy;
            this.lblImageCount.Location = new System.Drawing.Point(291, 169);
            this.lblImageCount.Name = "pmtLabel5";
            this.lblImageCount.Size = new System.Drawing.Size(49, 13);
            this.lblImageCount.TabIndex = 95;
            this.lblImageCount.Text = "Số lượng";
            this.pfimage.ForeColor = System.Drawing.Color.Navy;
            this.pfimage.Location = new System.Drawing.Point(227, 167);
            this.pfimage.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.pfimage.Name = "pfimage";
            this.pfimage.Size = new System.Drawing.Size(58, 20);
            this.pfimage.TabIndex = 6;
            this.lblImageStart.AutoSize = true;
            this.lblImageStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImageStart.FontShadow = System.Drawing.Color.Transparent;
            this.lblImageStart.ForeColor = System.Drawing.Color.Navy;
            this.lblImageStart.Location = new System.Drawing.Point(152, 169);
            this.lblImageStart.Name = "pmtLabel7";
            this.lblImageStart.Size = new System.Drawing.Size(69, 13);
            this.lblImageStart.TabIndex = 107;
            this.lblImageStart.Text = "Vị trí bắt đầu";
            this.pftraloi.ForeColor = System.Drawing.Color.Navy;
            this.pftraloi.Location = new System.Drawing.Point(227, 134);
            this.pftraloi.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.pftraloi.Name = "pftraloi";
            this.pftraloi.Size = new System.Drawing.Size(58, 20);
            this.pftraloi.TabIndex = 4;
            this.lblTraloiStart.AutoSize = true;
            this.lblTraloiStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTraloiStart.FontShadow = System.Drawing.Color.Transparent;
            this.lblTraloiStart.ForeColor = System.Drawing.Color.Navy;
            this.lblTraloiStart.Location = new System.Drawing.Point(152, 136);
            this.lblTraloiStart.Name = "pmtLabel9";
            this.lblTraloiStart.Size = new System.Drawing.Size(69, 13);
            this.lblTraloiStart.TabIndex = 103;
            this.lblTraloiStart.Text = "Vị trí bắt đầu";
            this.pfmade.ForeColor = System.Drawing.Color.Navy;
            this.pfmade.Location = new System.Drawing.Point(227, 102);
            this.pfmade.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.pfmade.Name = "pfmade";
            this.pfmade.Size = new System.Drawing.Size(58, 20);
            this.pfmade.TabIndex = 2;
            this.pfsbd.ForeColor = System.Drawing.Color.Navy;
            this.pfsbd.Location = new System.Drawing.Point(227, 70);
            this.pfsbd.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.pfsbd.Name = "pfsbd";
            this.pfsbd.Size = new System.Drawing.Size(58, 20);
            this.pfsbd.TabIndex = 0;
            this.lblSbdStart.AutoSize = true;
            this.lblSbdStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSbdStart.FontShadow = System.Drawing.Color.Transparent;
            this.lblSbdStart.ForeColor = System.Drawing.Color.Navy;
            this.lblSbdStart.Location = new System.Drawing.Point(152, 72);
            this.lblSbdStart.Name = "pmtLabel11";
            this.lblSbdStart.Size = new System.Drawing.Size(69, 13);
            this.lblSbdStart.TabIndex = 99;
            this.lblSbdStart.Text = "Vị trí bắt đầu";
            this.lblMadeStart.AutoSize = true;
            this.lblMadeStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMadeStart.FontShadow = System.Drawing.Color.Transparent;
            this.lblMadeStart.ForeColor = System.Drawing.Color.Navy;
            this.lblMadeStart.Location = new System.Drawing.Point(152, 104);
            this.lblMadeStart.Name = "pmtLabel12";
            this.lblMadeStart.Size = new System.Drawing.Size(69, 13);
            this.lblMadeStart.TabIndex = 100;
            this.lblMadeStart.Text = "Vị trí bắt đầu";
            this.lblImage.AutoSize = true;
            this.lblImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImage.FontShadow = System.Drawing.Color.Transparent;
            this.lblImage.ForeColor = System.Drawing.Color.Navy;
            this.lblImage.Location = new System.Drawing.Point(48, 169);
            this.lblImage.Name = "pmtLabel13";
            this.lblImage.Size = new System.Drawing.Size(44, 13);
            this.lblImage.TabIndex = 115;
            this.lblImage.Text = "File ảnh";
            this.lblBlank.AutoSize = true;
            this.lblBlank.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBlank.FontShadow = System.Drawing.Color.Transparent;
            this.lblBlank.ForeColor = System.Drawing.Color.Navy;
            this.lblBlank.Location = new System.Drawing.Point(48, 201);
            this.lblBlank.Name = "pmtLabel14";
            this.lblBlank.Size = new System.Drawing.Size(73, 13);
            this.lblBlank.TabIndex = 116;
            this.lblBlank.Text = "Ký tự bỏ trống";
            this.lblTraloi.AutoSize = true;
            this.lblTraloi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTraloi.FontShadow = System.Drawing.Color.Transparent;
            this.lblTraloi.ForeColor = System.Drawing.Color.Navy;
            this.lblTraloi.Location = new System.Drawing.Point(48, 136);
            this.lblTraloi.Name = "pmtLabel15";
            this.lblTraloi.Size = new System.Drawing.Size(41, 13);
            this.lblTraloi.TabIndex = 113;
            this.lblTraloi.Text = "Bài làm";
            this.lblSbd.AutoSize = true;
            this.lblSbd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSbd.FontShadow = System.Drawing.Color.Transparent;
            this.lblSbd.ForeColor = System.Drawing.Color.Navy;
            this.lblSbd.Location = new System.Drawing.Point(48, 72);
            this.lblSbd.Name = "pmtLabel17";
            this.lblSbd.Size = new System.Drawing.Size(68, 13);
            this.lblSbd.TabIndex = 111;
            this.lblSbd.Text = "Số báo danh";
            this.lblMade.AutoSize = true;
            this.lblMade.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMade.FontShadow = System.Drawing.Color.Transparent;
            this.lblMade.ForeColor = System.Drawing.Color.Navy;
            this.lblMade.Location = new System.Drawing.Point(48, 104);
            this.lblMade.Name = "pmtLabel18";
            this.lblMade.Size = new System.Drawing.Size(38, 13);
            this.lblMade.TabIndex = 112;
            this.lblMade.Text = "Mã đề";
            this.txtblank.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtblank.ForeColor = System.Drawing.Color.Black;
            this.txtblank.Location = new System.Drawing.Point(155, 198);
            this.txtblank.MaxLength = 1;
            this.txtblank.Name = "txtblank";
            this.txtblank.Size = new System.Drawing.Size(58, 20);
            this.txtblank.TabIndex = 8;
            this.txtblank.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtdouble.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtdouble.ForeColor = System.Drawing.Color.Black;
            this.txtdouble.Location = new System.Drawing.Point(155, 234);
            this.txtdouble.MaxLength = 1;
            this.txtdouble.Name = "txtdouble";
            this.txtdouble.Size = new System.Drawing.Size(58, 20);
            this.txtdouble.TabIndex = 9;
            this.txtdouble.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lblDouble.AutoSize = true;
            this.lblDouble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDouble.FontShadow = System.Drawing.Color.Transparent;
            this.lblDouble.ForeColor = System.Drawing.Color.Navy;
            this.lblDouble.Location = new System.Drawing.Point(48, 237);
            this.lblDouble.Name = "pmtLabel6";
            this.lblDouble.Size = new System.Drawing.Size(104, 13);
            this.lblDouble.TabIndex = 119;
            this.lblDouble.Text = "Ký tự nhiều chọn lựa";
            base.ClientSize = new System.Drawing.Size(444, 361);
            base.Controls.Add(this.txtdouble);
            base.Controls.Add(this.txtblank);
            base.Controls.Add(this.lblImage);
            base.Controls.Add(this.lblBlank);
            base.Controls.Add(this.lblTraloi);
            base.Controls.Add(this.lblSbd);
            base.Controls.Add(this.lblMade);
            base.Controls.Add(this.pfimage);
            base.Controls.Add(this.lblImageStart);
            base.Controls.Add(this.pftraloi);
            base.Controls.Add(this.lblTraloiStart);
            base.Controls.Add(this.pfmade);
            base.Controls.Add(this.pfsbd);
            base.Controls.Add(this.lblSbdStart);
            base.Controls.Add(this.lblMadeStart);
            base.Controls.Add(this.pnimage);
            base.Controls.Add(this.lblImageCount);
            base.Controls.Add(this.pntraloi);
            base.Controls.Add(this.lblTraloiCount);
            base.Controls.Add(this.bnSaveAll);
            base.Controls.Add(this.pnmade);
            base.Controls.Add(this.pnsbd);
            base.Controls.Add(this.lblSbdCount);
            base.Controls.Add(this.lblMadeCount);
            base.Controls.Add(this.lblDouble);
            base.Name = "ImportTaskOption";
            this.Text = "Chương Trình Quản Lý Thi Trắc Nghiệm (McTest)";
            this.Load += new System.EventHandler(this.ImportTaskOption_Load);
            base.Controls.SetChildIndex(this.lblDouble, 0);
            base.Controls.SetChildIndex(this.panelHeader, 0);
            base.Controls.SetChildIndex(this.stInfo, 0);
            base.Controls.SetChildIndex(this.LineLabel, 0);
            base.Controls.SetChildIndex(this.bnOK1, 0);
            base.Controls.SetChildIndex(this.bnExit1, 0);
            base.Controls.SetChildIndex(this.lblMadeCount, 0);
            base.Controls.SetChildIndex(this.lblSbdCount, 0);
            base.Controls.SetChildIndex(this.pnsbd, 0);
            base.Controls.SetChildIndex(this.pnmade, 0);
            base.Controls.SetChildIndex(this.bnSaveAll, 0);
            base.Controls.SetChildIndex(this.lblTraloiCount, 0);
            base.Controls.SetChildIndex(this.pntraloi, 0);
            base.Controls.SetChildIndex(this.lblImageCount, 0);
            base.Controls.SetChildIndex(this.pnimage, 0);
            base.Controls.SetChildIndex(this.lblMadeStart, 0);
            base.Controls.SetChildIndex(this.lblSbdStart, 0);
            base.Controls.SetChildIndex(this.pfsbd, 0);
            base.Controls.SetChildIndex(this.pfmade, 0);
            base.Controls.SetChildIndex(this.lblTraloiStart, 0);
            base.Controls.SetChildIndex(this.pftraloi, 0);
            base.Controls.SetChildIndex(this.lblImageStart, 0);
            base.Controls.SetChildIndex(this.pfimage, 0);
            base.Controls.SetChildIndex(this.lblMade, 0);
            base.Controls.SetChildIndex(this.lblSbd, 0);
            base.Controls.SetChildIndex(this.lblTraloi, 0);
            base.Controls.SetChildIndex(this.lblBlank, 0);
            base.Controls.SetChildIndex(this.lblImage, 0);
            base.Controls.SetChildIndex(this.txtblank, 0);
            base.Controls.SetChildIndex(this.txtdouble, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnsbd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnmade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pntraloi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnimage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pfimage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pftraloi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pfmade)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pfsbd)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
