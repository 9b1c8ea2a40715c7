/*
 * Edits the print settings stored on the current Subject row: exam date, start time, duration,
 * print template, header, footer and five note lines. On load it reads the row matching
 * PublicVars.CurSubject and fills the three combo boxes from PrintTemplate and HFFT. It copies the
 * date and time into their controls by hand, then binds the combos and text boxes to the row's
 * columns. Any combo left unmatched falls back to a default ID from PublicVars. Saving writes
 * every value back with UPDATE statements keyed on the same subject number, then closes with
 * DialogResult.Yes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Sample
{
    /// <summary>
    /// Inherits bnOK1, bnExit1, the title and status controls from FormBase, which
    /// InitializeComponent positions; RunCmdDefault overrides the base save command.
    /// </summary>
    public class TemplateEdit : FormBase
    {
        #region Contructor
        public TemplateEdit()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Khai báo
        /// <summary>
        /// One-row Subject table loaded on Load and used as the binding source; the local tables in
        /// the Get methods are separate objects.
        /// </summary>
        private System.Data.DataTable DT;

        private PmtSoft.Windows.Forms.PmtLabel pmtLabel1;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel2;
        private PmtSoft.Windows.Forms.PmtTextBox txt1;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel12;
        private PmtSoft.Windows.Forms.PmtTextBox txt2;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel13;
        private PmtSoft.Windows.Forms.PmtTextBox txt3;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel14;
        private PmtSoft.Windows.Forms.PmtTextBox txt4;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel15;
        private PmtSoft.Windows.Forms.PmtTextBox txt5;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel16;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel17;
        private System.Windows.Forms.ComboBox cboTemplate;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel3;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel18;
        private System.Windows.Forms.ComboBox cboHeader;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel7;
        private System.Windows.Forms.ComboBox cboFooter;
        private PmtSoft.Windows.Forms.PmtLabel txtSubject;
        private PmtSoft.Windows.Forms.PmtLabel txtExam;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel4;
        private PmtSoft.Windows.Forms.PmtNumericUpDown execM;
        private PmtSoft.Windows.Forms.PmtNumericUpDown execH;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel21;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel11;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel6;
        private PmtSoft.Windows.Forms.PmtNumericUpDown dbeExecTimeAmt;
        private PmtSoft.Windows.Forms.PmtCustomPicker dbeExecDate;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel9;
        private System.Windows.Forms.Button bnUnseleTemp;
        private System.Windows.Forms.Button bnUnseleHead;
        private System.Windows.Forms.Button bnUnseleFoot;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel5;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Các hàm cục bộ
        /// <summary>
        /// Items show Descr and yield TemplateID, the same key stored in Subject.TemplateID, so
        /// binding SelectedValue can match the saved choice.
        /// </summary>
        private void GetTemplate()
        {
            DataTable DT = DbConnect.Select("Select * From PrintTemplate", DbConnect.CnMain);
            this.cboTemplate.DataSource = DT;
            this.cboTemplate.DisplayMember = "Descr";
            this.cboTemplate.ValueMember = "TemplateID";
        }

        private void GetHeader()
        {
            // Headers and footers share the HFFT table, split by headeryn, and both lists are
            // keyed by HFFTID.
            DataTable DT = DbConnect.Select("Select * From HFFT Where headeryn=true", DbConnect.CnMain);
            this.cboHeader.DataSource = DT;
            this.cboHeader.DisplayMember = "Descr";
            this.cboHeader.ValueMember = "HFFTID";
        }

        private void GetFooter()
        {
            DataTable DT = DbConnect.Select("Select * From HFFT Where headeryn=false", DbConnect.CnMain);
            this.cboFooter.DataSource = DT;
            this.cboFooter.DisplayMember = "Descr";
            this.cboFooter.ValueMember = "HFFTID";
        }

        /// <summary>
        /// A null column leaves its control unchanged. ExecuteTime is split into hour and minute,
        /// so 07:30 gives execH 7 and execM 30, within their maximums of 23 and 59.
        /// </summary>
        private void GetExecDateTime(DataRow MyRow)
        {
            if (MyRow["ExecuteDate"]!=System.DBNull.Value)
                this.dbeExecDate.Value = (DateTime)MyRow["ExecuteDate"];
            if (MyRow["ExecuteTime"] != System.DBNull.Value)
            {
                DateTime d = (DateTime)MyRow["ExecuteTime"];
                this.execH.Value = (decimal)d.Hour;
                this.execM.Value = (decimal)d.Minute;
            }
            // The int cast throws if ExecutingTimeAmt is DBNull or another type, and the Value
            // setter throws above 300; either way the catch leaves dbeExecTimeAmt as it was.
            try
            {
                this.dbeExecTimeAmt.Value = (int)MyRow["ExecutingTimeAmt"];
            }
            catch { }

        }
        #endregion

        #region Xử lý sự kiện
        private void TemplateEdit_Load(object sender, EventArgs e)
        {
            // Rows[0] is read below, so loading needs at least one matching subject, or an
            // IndexOutOfRangeException ends the load.
            DT = DbConnect.Select("Select * From Subject Where SubjectNbr=?",
                new OleDbParameter("SubjectNbr", PublicVars.CurSubject));
            // The lists are filled before the bindings are added, so the bound SelectedValue has
            // items to match.
            GetTemplate();
            GetHeader();
            GetFooter();
            GetExecDateTime(DT.Rows[0]);
            this.txtSubject.Text = PublicVars.CurSubjectDescr;
            this.txtExam.Text = PublicVars.CurExamDescr;
            // OnValidation pushes edits into DT as each control validates, but RunCmdDefault reads
            // the controls directly rather than DT.
            this.cboTemplate.DataBindings.Add("SelectedValue", DT, "TemplateID", true
                , DataSourceUpdateMode.OnValidation);
            this.cboHeader.DataBindings.Add("SelectedValue", DT, "HeaderID", true,
                DataSourceUpdateMode.OnValidation);
            this.cboFooter.DataBindings.Add("SelectedValue", DT, "FooterID", true,
                DataSourceUpdateMode.OnValidation);
            this.txt1.DataBindings.Add("Text", DT, "Text1", true,
                DataSourceUpdateMode.OnValidation);
            this.txt2.DataBindings.Add("Text", DT, "Text2", true,
                DataSourceUpdateMode.OnValidation);
            this.txt3.DataBindings.Add("Text", DT, "Text3", true,
                DataSourceUpdateMode.OnValidation);
            this.txt4.DataBindings.Add("Text", DT, "Text4", true,
                DataSourceUpdateMode.OnValidation);
            this.txt5.DataBindings.Add("Text", DT, "Text5", true,
                DataSourceUpdateMode.OnValidation);
            // A negative index after binding means the stored ID was null or not in the list; new
            // Guid throws FormatException if the default string is not a GUID.
            if (this.cboFooter.SelectedIndex < 0)
                this.cboFooter.SelectedValue = new Guid(PublicVars.DefaultFooter);
            if (this.cboHeader.SelectedIndex < 0)
                this.cboHeader.SelectedValue = new Guid(PublicVars.DefaultHeader);
            if (this.cboTemplate.SelectedIndex < 0)
                this.cboTemplate.SelectedValue = new Guid(PublicVars.DefaultTemplate);
        }
        protected override void RunCmdDefault()
        {
            string template,header,footer;
            // An empty CustomText means no date was chosen, so null is written; otherwise the date
            // goes in as a #MM/dd/yyyy# literal with invariant culture, so the result does not
            // depend on locale.
            if (this.dbeExecDate.CustomText != "")
                DbConnect.ExecSql("Update Subject Set ExecuteDate=#" + this.dbeExecDate.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture)
                    + "# Where SubjectNbr=?",
                    new OleDbParameter("SubjectNbr", PublicVars.CurSubject));
            else
                DbConnect.ExecSql("Update Subject Set ExecuteDate=null Where SubjectNbr=?",
                    new OleDbParameter("SubjectNbr", PublicVars.CurSubject));
            // Hour and minute both zero count as no time, so a start of exactly 0:00 is stored as
            // null; hour 7 and minute 5 build the literal #7:5#.
            if (this.execH.Value!=0 || this.execM.Value!=0)
                DbConnect.ExecSql("Update Subject Set ExecuteTime=#" 
                    + this.execH.Value.ToString()+ ":" 
                    + this.execM.Value.ToString()
                    + "# Where SubjectNbr=?",
                    new OleDbParameter("SubjectNbr", PublicVars.CurSubject));
            else
                DbConnect.ExecSql("Update Subject Set ExecuteTime=null Where SubjectNbr=?",
                    new OleDbParameter("SubjectNbr", PublicVars.CurSubject));
            // A cleared combo has a null SelectedValue, which becomes the SQL word null; otherwise
            // PubFuncs.ToGuid turns the value into the text placed in the statement.
            template = this.cboTemplate.SelectedValue == null ? "null"
                : PubFuncs.ToGuid(this.cboTemplate.SelectedValue.ToString());
            header = this.cboHeader.SelectedValue == null ? "null"
                : PubFuncs.ToGuid(this.cboHeader.SelectedValue.ToString());
            footer = this.cboFooter.SelectedValue == null ? "null"
                : PubFuncs.ToGuid(this.cboFooter.SelectedValue.ToString());
            // OleDb matches ? placeholders by position, not by name, so the parameters must stay
            // in the order Text1 to Text5, then SubjectNbr.
            DbConnect.ExecSql("Update Subject Set HeaderID=" + header
                + ",FooterID=" + footer + ",TemplateID=" + template
                + ",Text1=?"
                +",ExecutingTimeAmt=" + this.dbeExecTimeAmt.Value.ToString() + ",Text2=?"
                + ",Text3=?"
                + ",Text4=?"
                + ",Text5=?"
                + " Where SubjectNbr=?",
                new OleDbParameter("Text1", this.txt1.Text),
                new OleDbParameter("Text2", this.txt2.Text),
                new OleDbParameter("Text3", this.txt3.Text),
                new OleDbParameter("Text4", this.txt4.Text),
                new OleDbParameter("Text5", this.txt5.Text),
                new OleDbParameter("SubjectNbr", PublicVars.CurSubject));
            // Yes tells the caller that a save happened; the exit button closes without setting a
            // result.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }
        private void bnOK1_Click(object sender, EventArgs e)
        {
            this.RunCmdDefault();
        }

        private void bnExit1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Index -1 leaves SelectedValue null, so the next save writes null for that column.
        /// </summary>
        private void bnUnseleHead_Click(object sender, EventArgs e)
        {
            this.cboHeader.SelectedIndex = -1;
        }
        private void bnUnseleTemp_Click(object sender, EventArgs e)
        {
            this.cboTemplate.SelectedIndex = -1;
        }
        private void bnUnseleFoot_Click(object sender, EventArgs e)
        {
            this.cboFooter.SelectedIndex = -1;
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: minutes and duration step by 5, with maximums of 59 and 300 minutes,
        /// hours go up to 23, and the date picker shows dd/MM/yyyy with an empty CustomText until a
        /// date is picked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateEdit));
            this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txt1 = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel12 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txt2 = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel13 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txt3 = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel14 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txt4 = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel15 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txt5 = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel16 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel17 = new PmtSoft.Windows.Forms.PmtLabel();
            this.cboTemplate = new System.Windows.Forms.ComboBox();
            this.pmtLabel3 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel18 = new PmtSoft.Windows.Forms.PmtLabel();
            this.cboHeader = new System.Windows.Forms.ComboBox();
            this.pmtLabel7 = new PmtSoft.Windows.Forms.PmtLabel();
            this.cboFooter = new System.Windows.Forms.ComboBox();
            this.txtSubject = new PmtSoft.Windows.Forms.PmtLabel();
            this.txtExam = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel4 = new PmtSoft.Windows.Forms.PmtLabel();
            this.execM = new PmtSoft.Windows.Forms.PmtNumericUpDown();
            this.execH = new PmtSoft.Windows.Forms.PmtNumericUpDown();
            this.pmtLabel21 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel11 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel6 = new PmtSoft.Windows.Forms.PmtLabel();
            this.dbeExecTimeAmt = new PmtSoft.Windows.Forms.PmtNumericUpDown();
            this.dbeExecDate = new PmtSoft.Windows.Forms.PmtCustomPicker();
            this.pmtLabel9 = new PmtSoft.Windows.Forms.PmtLabel();
            this.bnUnseleTemp = new System.Windows.Forms.Button();
            this.bnUnseleHead = new System.Windows.Forms.Button();
            this.bnUnseleFoot = new System.Windows.Forms.Button();
            this.pmtLabel5 = new PmtSoft.Windows.Forms.PmtLabel();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.execM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.execH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbeExecTimeAmt)).BeginInit();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-3, 445);
            this.LineLabel.Size = new System.Drawing.Size(651, 2);
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(589, 20);
            this.shadow.Text = "Định Dạng Trang Đề Thi";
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
            this.bnExit1.Location = new System.Drawing.Point(521, 464);
            this.bnExit1.Click += new System.EventHandler(this.bnExit1_Click);
            // 
            // bnOK1
            // 
            this.bnOK1.Location = new System.Drawing.Point(458, 464);
            this.bnOK1.Click += new System.EventHandler(this.bnOK1_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(599, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 505);
            this.stInfo.Size = new System.Drawing.Size(599, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 479;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(589, 20);
            this.lblTitle.Text = "Định Dạng Trang Đề Thi";
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel1.Location = new System.Drawing.Point(15, 45);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new System.Drawing.Size(39, 13);
            this.pmtLabel1.TabIndex = 2;
            this.pmtLabel1.Text = "Kỳ thi";
            // 
            // pmtLabel2
            // 
            this.pmtLabel2.AutoSize = true;
            this.pmtLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel2.Location = new System.Drawing.Point(278, 45);
            this.pmtLabel2.Name = "pmtLabel2";
            this.pmtLabel2.Size = new System.Drawing.Size(49, 13);
            this.pmtLabel2.TabIndex = 7;
            this.pmtLabel2.Text = "Môn thi";
            // 
            // txt1
            // 
            this.txt1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txt1.ForeColor = System.Drawing.Color.Navy;
            this.txt1.Location = new System.Drawing.Point(158, 303);
            this.txt1.Name = "txt1";
            this.txt1.Size = new System.Drawing.Size(375, 20);
            this.txt1.TabIndex = 91;
            // 
            // pmtLabel12
            // 
            this.pmtLabel12.AutoSize = true;
            this.pmtLabel12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel12.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel12.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel12.Location = new System.Drawing.Point(138, 306);
            this.pmtLabel12.Name = "pmtLabel12";
            this.pmtLabel12.Size = new System.Drawing.Size(13, 13);
            this.pmtLabel12.TabIndex = 90;
            this.pmtLabel12.Text = "1";
            // 
            // txt2
            // 
            this.txt2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txt2.ForeColor = System.Drawing.Color.Navy;
            this.txt2.Location = new System.Drawing.Point(158, 329);
            this.txt2.Name = "txt2";
            this.txt2.Size = new System.Drawing.Size(375, 20);
            this.txt2.TabIndex = 93;
            // 
            // pmtLabel13
            // 
            this.pmtLabel13.AutoSize = true;
            this.pmtLabel13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel13.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel13.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel13.Location = new System.Drawing.Point(138, 332);
            this.pmtLabel13.Name = "pmtLabel13";
            this.pmtLabel13.Size = new System.Drawing.Size(13, 13);
            this.pmtLabel13.TabIndex = 92;
            this.pmtLabel13.Text = "2";
            // 
            // txt3
            // 
            this.txt3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txt3.ForeColor = System.Drawing.Color.Navy;
            this.txt3.Location = new System.Drawing.Point(158, 355);
            this.txt3.Name = "txt3";
            this.txt3.Size = new System.Drawing.Size(375, 20);
            this.txt3.TabIndex = 95;
            // 
            // pmtLabel14
            // 
            this.pmtLabel14.AutoSize = true;
            this.pmtLabel14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel14.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel14.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel14.Location = new System.Drawing.Point(138, 358);
            this.pmtLabel14.Name = "pmtLabel14";
            this.pmtLabel14.Size = new System.Drawing.Size(13, 13);
            this.pmtLabel14.TabIndex = 94;
            this.pmtLabel14.Text = "3";
            // 
            // txt4
            // 
            this.txt4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txt4.ForeColor = System.Drawing.Color.Navy;
            this.txt4.Location = new System.Drawing.Point(158, 381);
            this.txt4.Name = "txt4";
            this.txt4.Size = new System.Drawing.Size(375, 20);
            this.txt4.TabIndex = 97;
            // 
            // pmtLabel15
            // 
            this.pmtLabel15.AutoSize = true;
            this.pmtLabel15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel15.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel15.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel15.Location = new System.Drawing.Point(138, 384);
            this.pmtLabel15.Name = "pmtLabel15";
            this.pmtLabel15.Size = new System.Drawing.Size(13, 13);
            this.pmtLabel15.TabIndex = 96;
            this.pmtLabel15.Text = "4";
            // 
            // txt5
            // 
            this.txt5.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txt5.ForeColor = System.Drawing.Color.Navy;
            this.txt5.Location = new System.Drawing.Point(158, 407);
            this.txt5.Name = "txt5";
            this.txt5.Size = new System.Drawing.Size(375, 20);
            this.txt5.TabIndex = 99;
            // 
            // pmtLabel16
            // 
            this.pmtLabel16.AutoSize = true;
            this.pmtLabel16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel16.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel16.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel16.Location = new System.Drawing.Point(138, 410);
            this.pmtLabel16.Name = "pmtLabel16";
            this.pmtLabel16.Size = new System.Drawing.Size(13, 13);
            this.pmtLabel16.TabIndex = 98;
            this.pmtLabel16.Text = "5";
            // 
            // pmtLabel17
            // 
            this.pmtLabel17.AutoSize = true;
            this.pmtLabel17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel17.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel17.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel17.Location = new System.Drawing.Point(15, 272);
            this.pmtLabel17.Name = "pmtLabel17";
            this.pmtLabel17.Size = new System.Drawing.Size(232, 13);
            this.pmtLabel17.TabIndex = 100;
            this.pmtLabel17.Text = "Các ghi chú môn thi (dùng khi in đề thi)";
            // 
            // cboTemplate
            // 
            this.cboTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTemplate.FormattingEnabled = true;
            this.cboTemplate.Location = new System.Drawing.Point(158, 181);
            this.cboTemplate.Name = "cboTemplate";
            this.cboTemplate.Size = new System.Drawing.Size(261, 21);
            this.cboTemplate.TabIndex = 101;
            // 
            // pmtLabel3
            // 
            this.pmtLabel3.AutoSize = true;
            this.pmtLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel3.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel3.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel3.Location = new System.Drawing.Point(57, 184);
            this.pmtLabel3.Name = "pmtLabel3";
            this.pmtLabel3.Size = new System.Drawing.Size(79, 13);
            this.pmtLabel3.TabIndex = 103;
            this.pmtLabel3.Text = "Chọn Template";
            // 
            // pmtLabel18
            // 
            this.pmtLabel18.AutoSize = true;
            this.pmtLabel18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel18.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel18.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel18.Location = new System.Drawing.Point(57, 211);
            this.pmtLabel18.Name = "pmtLabel18";
            this.pmtLabel18.Size = new System.Drawing.Size(68, 13);
            this.pmtLabel18.TabIndex = 115;
            this.pmtLabel18.Text = "Chọn header";
            // 
            // cboHeader
            // 
            this.cboHeader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHeader.FormattingEnabled = true;
            this.cboHeader.Location = new System.Drawing.Point(158, 208);
            this.cboHeader.Name = "cboHeader";
            this.cboHeader.Size = new System.Drawing.Size(261, 21);
            this.cboHeader.TabIndex = 113;
            // 
            // pmtLabel7
            // 
            this.pmtLabel7.AutoSize = true;
            this.pmtLabel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel7.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel7.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel7.Location = new System.Drawing.Point(57, 238);
            this.pmtLabel7.Name = "pmtLabel7";
            this.pmtLabel7.Size = new System.Drawing.Size(62, 13);
            this.pmtLabel7.TabIndex = 120;
            this.pmtLabel7.Text = "Chọn footer";
            // 
            // cboFooter
            // 
            this.cboFooter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFooter.FormattingEnabled = true;
            this.cboFooter.Location = new System.Drawing.Point(158, 235);
            this.cboFooter.Name = "cboFooter";
            this.cboFooter.Size = new System.Drawing.Size(261, 21);
            this.cboFooter.TabIndex = 118;
            // 
            // txtSubject
            // 
            this.txtSubject.BackColor = System.Drawing.Color.White;
            this.txtSubject.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSubject.FontShadow = System.Drawing.Color.Transparent;
            this.txtSubject.ForeColor = System.Drawing.Color.Navy;
            this.txtSubject.Location = new System.Drawing.Point(333, 40);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(245, 22);
            this.txtSubject.TabIndex = 124;
            this.txtSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtExam
            // 
            this.txtExam.BackColor = System.Drawing.Color.White;
            this.txtExam.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtExam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExam.FontShadow = System.Drawing.Color.Transparent;
            this.txtExam.ForeColor = System.Drawing.Color.Navy;
            this.txtExam.Location = new System.Drawing.Point(60, 40);
            this.txtExam.Name = "txtExam";
            this.txtExam.Size = new System.Drawing.Size(212, 22);
            this.txtExam.TabIndex = 125;
            this.txtExam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pmtLabel4
            // 
            this.pmtLabel4.AutoSize = true;
            this.pmtLabel4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel4.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel4.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel4.Location = new System.Drawing.Point(303, 114);
            this.pmtLabel4.Name = "pmtLabel4";
            this.pmtLabel4.Size = new System.Drawing.Size(29, 13);
            this.pmtLabel4.TabIndex = 136;
            this.pmtLabel4.Text = "phút";
            // 
            // execM
            // 
            this.execM.ForeColor = System.Drawing.Color.Navy;
            this.execM.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.execM.Location = new System.Drawing.Point(244, 110);
            this.execM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.execM.Name = "execM";
            this.execM.Size = new System.Drawing.Size(53, 20);
            this.execM.TabIndex = 128;
            // 
            // execH
            // 
            this.execH.ForeColor = System.Drawing.Color.Navy;
            this.execH.Location = new System.Drawing.Point(158, 110);
            this.execH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.execH.Name = "execH";
            this.execH.Size = new System.Drawing.Size(53, 20);
            this.execH.TabIndex = 127;
            // 
            // pmtLabel21
            // 
            this.pmtLabel21.AutoSize = true;
            this.pmtLabel21.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel21.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel21.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel21.Location = new System.Drawing.Point(217, 112);
            this.pmtLabel21.Name = "pmtLabel21";
            this.pmtLabel21.Size = new System.Drawing.Size(21, 13);
            this.pmtLabel21.TabIndex = 133;
            this.pmtLabel21.Text = "giờ";
            // 
            // pmtLabel11
            // 
            this.pmtLabel11.AutoSize = true;
            this.pmtLabel11.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel11.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel11.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel11.Location = new System.Drawing.Point(57, 114);
            this.pmtLabel11.Name = "pmtLabel11";
            this.pmtLabel11.Size = new System.Drawing.Size(37, 13);
            this.pmtLabel11.TabIndex = 131;
            this.pmtLabel11.Text = "Giờ thi";
            // 
            // pmtLabel6
            // 
            this.pmtLabel6.AutoSize = true;
            this.pmtLabel6.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel6.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel6.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel6.Location = new System.Drawing.Point(57, 143);
            this.pmtLabel6.Name = "pmtLabel6";
            this.pmtLabel6.Size = new System.Drawing.Size(86, 13);
            this.pmtLabel6.TabIndex = 132;
            this.pmtLabel6.Text = "Thời gian làm bài";
            // 
            // dbeExecTimeAmt
            // 
            this.dbeExecTimeAmt.ForeColor = System.Drawing.Color.Navy;
            this.dbeExecTimeAmt.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.dbeExecTimeAmt.Location = new System.Drawing.Point(158, 141);
            this.dbeExecTimeAmt.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.dbeExecTimeAmt.Name = "dbeExecTimeAmt";
            this.dbeExecTimeAmt.Size = new System.Drawing.Size(53, 20);
            this.dbeExecTimeAmt.TabIndex = 129;
            // 
            // dbeExecDate
            // 
            this.dbeExecDate.CustomFormat = "dd/MM/yyyy";
            this.dbeExecDate.CustomText = "";
            this.dbeExecDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dbeExecDate.Location = new System.Drawing.Point(158, 79);
            this.dbeExecDate.Name = "dbeExecDate";
            this.dbeExecDate.Size = new System.Drawing.Size(129, 20);
            this.dbeExecDate.TabIndex = 126;
            // 
            // pmtLabel9
            // 
            this.pmtLabel9.AutoSize = true;
            this.pmtLabel9.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel9.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel9.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel9.Location = new System.Drawing.Point(57, 85);
            this.pmtLabel9.Name = "pmtLabel9";
            this.pmtLabel9.Size = new System.Drawing.Size(47, 13);
            this.pmtLabel9.TabIndex = 130;
            this.pmtLabel9.Text = "Ngày thi";
            // 
            // bnUnseleTemp
            // 
            this.bnUnseleTemp.Location = new System.Drawing.Point(440, 206);
            this.bnUnseleTemp.Name = "bnUnseleTemp";
            this.bnUnseleTemp.Size = new System.Drawing.Size(75, 23);
            this.bnUnseleTemp.TabIndex = 137;
            this.bnUnseleTemp.Text = "Bỏ chọn";
            this.bnUnseleTemp.UseVisualStyleBackColor = true;
            this.bnUnseleTemp.Click += new System.EventHandler(this.bnUnseleHead_Click);
            // 
            // bnUnseleHead
            // 
            this.bnUnseleHead.Location = new System.Drawing.Point(440, 179);
            this.bnUnseleHead.Name = "bnUnseleHead";
            this.bnUnseleHead.Size = new System.Drawing.Size(75, 23);
            this.bnUnseleHead.TabIndex = 138;
            this.bnUnseleHead.Text = "Bỏ chọn";
            this.bnUnseleHead.UseVisualStyleBackColor = true;
            this.bnUnseleHead.Click += new System.EventHandler(this.bnUnseleTemp_Click);
            // 
            // bnUnseleFoot
            // 
            this.bnUnseleFoot.Location = new System.Drawing.Point(440, 233);
            this.bnUnseleFoot.Name = "bnUnseleFoot";
            this.bnUnseleFoot.Size = new System.Drawing.Size(75, 23);
            this.bnUnseleFoot.TabIndex = 139;
            this.bnUnseleFoot.Text = "Bỏ chọn";
            this.bnUnseleFoot.UseVisualStyleBackColor = true;
            this.bnUnseleFoot.Click += new System.EventHandler(this.bnUnseleFoot_Click);
            // 
            // pmtLabel5
            // 
            this.pmtLabel5.AutoSize = true;
            this.pmtLabel5.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel5.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel5.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel5.Location = new System.Drawing.Point(218, 143);
            this.pmtLabel5.Name = "pmtLabel5";
            this.pmtLabel5.Size = new System.Drawing.Size(29, 13);
            this.pmtLabel5.TabIndex = 140;
            this.pmtLabel5.Text = "phút";
            // 
            // TemplateEdit
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(599, 505);
            this.Controls.Add(this.pmtLabel5);
            this.Controls.Add(this.bnUnseleFoot);
            this.Controls.Add(this.bnUnseleHead);
            this.Controls.Add(this.bnUnseleTemp);
            this.Controls.Add(this.pmtLabel4);
            this.Controls.Add(this.execM);
            this.Controls.Add(this.execH);
            this.Controls.Add(this.pmtLabel21);
            this.Controls.Add(this.pmtLabel11);
            this.Controls.Add(this.pmtLabel6);
            this.Controls.Add(this.dbeExecTimeAmt);
            this.Controls.Add(this.dbeExecDate);
            this.Controls.Add(this.pmtLabel9);
            this.Controls.Add(this.txtExam);
            this.Controls.Add(this.txtSubject);
            this.Controls.Add(this.pmtLabel7);
            this.Controls.Add(this.cboFooter);
            this.Controls.Add(this.pmtLabel18);
            this.Controls.Add(this.cboHeader);
            this.Controls.Add(this.pmtLabel3);
            this.Controls.Add(this.cboTemplate);
            this.Controls.Add(this.pmtLabel17);
            this.Controls.Add(this.txt5);
            this.Controls.Add(this.pmtLabel16);
            this.Controls.Add(this.txt4);
            this.Controls.Add(this.pmtLabel15);
            this.Controls.Add(this.txt3);
            this.Controls.Add(this.pmtLabel14);
            this.Controls.Add(this.txt2);
            this.Controls.Add(this.pmtLabel13);
            this.Controls.Add(this.txt1);
            this.Controls.Add(this.pmtLabel12);
            this.Controls.Add(this.pmtLabel1);
            this.Controls.Add(this.pmtLabel2);
            this.Name = "TemplateEdit";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.Load += new System.EventHandler(this.TemplateEdit_Load);
            this.Controls.SetChildIndex(this.pmtLabel2, 0);
            this.Controls.SetChildIndex(this.pmtLabel1, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.pmtLabel12, 0);
            this.Controls.SetChildIndex(this.txt1, 0);
            this.Controls.SetChildIndex(this.pmtLabel13, 0);
            this.Controls.SetChildIndex(this.txt2, 0);
            this.Controls.SetChildIndex(this.pmtLabel14, 0);
            this.Controls.SetChildIndex(this.txt3, 0);
            this.Controls.SetChildIndex(this.pmtLabel15, 0);
            this.Controls.SetChildIndex(this.txt4, 0);
            this.Controls.SetChildIndex(this.pmtLabel16, 0);
            this.Controls.SetChildIndex(this.txt5, 0);
            this.Controls.SetChildIndex(this.pmtLabel17, 0);
            this.Controls.SetChildIndex(this.cboTemplate, 0);
            this.Controls.SetChildIndex(this.pmtLabel3, 0);
            this.Controls.SetChildIndex(this.cboHeader, 0);
            this.Controls.SetChildIndex(this.pmtLabel18, 0);
            this.Controls.SetChildIndex(this.cboFooter, 0);
            this.Controls.SetChildIndex(this.pmtLabel7, 0);
            this.Controls.SetChildIndex(this.txtSubject, 0);
            this.Controls.SetChildIndex(this.txtExam, 0);
            this.Controls.SetChildIndex(this.pmtLabel9, 0);
            this.Controls.SetChildIndex(this.dbeExecDate, 0);
            this.Controls.SetChildIndex(this.dbeExecTimeAmt, 0);
            this.Controls.SetChildIndex(this.pmtLabel6, 0);
            this.Controls.SetChildIndex(this.pmtLabel11, 0);
            this.Controls.SetChildIndex(this.pmtLabel21, 0);
            this.Controls.SetChildIndex(this.execH, 0);
            this.Controls.SetChildIndex(this.execM, 0);
            this.Controls.SetChildIndex(this.pmtLabel4, 0);
            this.Controls.SetChildIndex(this.bnUnseleTemp, 0);
            this.Controls.SetChildIndex(this.bnUnseleHead, 0);
            this.Controls.SetChildIndex(this.bnUnseleFoot, 0);
            this.Controls.SetChildIndex(this.pmtLabel5, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.execM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.execH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbeExecTimeAmt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
