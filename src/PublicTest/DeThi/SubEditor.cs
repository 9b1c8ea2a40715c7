/*
 * Shows a dialog that adds a new row to the Subject table or edits an existing one. The caller
 * sets SubjectID before the form loads; an empty value means a new subject. On load, the whole
 * table is filled into mData, one row is picked or prepared, a BindingSource is filtered down to
 * that row, and the edit controls are bound to it. Saving validates the input and then writes
 * through DbConnect SQL calls. A new subject also gets a folder, a proc_CopySubject run and
 * default template, header and footer IDs; a renamed existing subject updates references and
 * deletes derived doc files. On success it sets PublicVars.CurSubject, returns DialogResult.Yes
 * and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using PmtSoft.Utilities;

namespace SelvaRa.Lists
{
	public class SubEditor: FormBase
	{
		private PmtLabel pmtLabel1;
		private PmtTextBox txtNbr;
		private PmtLabel pmtLabel2;
		private PmtTextBox txtDescr;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand oleDbUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set at load to true when SubjectID came in non-empty. It selects the edit path over the
        /// insert path and locks the code box.
        /// </summary>
        private bool bExists;
        /// <summary>
        /// Holds the ID of the last loaded row before that row is reused for a new subject. It is
        /// only set when the table had rows and is passed as the source to proc_CopySubject.
        /// </summary>
        private Guid subjectIDCopy;
        private System.Windows.Forms.BindingSource mySource;
        private PmtLabel pmtLabel3;
        private NumericUpDown nNoOfAnswers;
        private PmtLabel pmtLabel4;
        private GroupBox groupBox1;
        private RadioButton rad3;
        private RadioButton rad2;
        private RadioButton rad1;
        private RadioButton rad0;
        private NumericUpDown nNoOfQuestions;
        private PmtLabel pmtLabel5;
        private NumericUpDown nNo1;
        private PmtLabel pmtLabel6;
        private NumericUpDown nFrom1;
        private PmtLabel pmtLabel7;
        private NumericUpDown nNo2;
        private PmtLabel pmtLabel8;
        private NumericUpDown nFrom2;
        private PmtLabel pmtLabel9;
        private PmtLabel pmtLabel10;
        private GroupBox groupBox2;
        private RadioButton R1;
        private RadioButton R2;
        private RadioButton R3;
        private RadioButton R4;
        private RadioButton R5;
        /// <summary>
        /// An empty string means a new subject. The text is spliced as-is into the filter
        /// expression and the SQL strings.
        /// </summary>
        public string SubjectID="";
        /// <summary>
        /// Holds the subject code as loaded when editing, and stays null for a new subject; at save
        /// it is compared with the box to detect a change of code.
        /// </summary>
        private string mSubjectNbr=null;
        private GroupBox groupBox3;
        private System.Data.DataTable mData = new System.Data.DataTable();

        public SubEditor()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Maps the five mutually exclusive buttons R1–R5 to 1–5. The getter falls through to 5
        /// when none of R1–R4 is checked, and the setter sends any value outside 1–4 (e.g. 0 or 7)
        /// to R5.
        /// </summary>
        private int MarkOpt
        {
            get {
                if (R1.Checked) return 1;
                else if (R2.Checked) return 2;
                else if (R3.Checked) return 3;
                else if (R4.Checked) return 4;
                else return 5;
            }
            set {
                switch (value)
                {
                    case 1:
                        R1.Checked = true;
                        break;
                    case 2:
                        R2.Checked = true;
                        break;
                    case 3:
                        R3.Checked = true;
                        break;
                    case 4:
                        R4.Checked = true;
                        break;
                    default:
                        R5.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// The order matters here. The fill comes before the BindingSource is built, and the filter
        /// is set before the bindings so that every control binds to the single chosen row.
        /// </summary>
        private void SubForm_Load(object sender, System.EventArgs e)
		{
            oleDbSelectCommand1.Connection = oleDbConnection;
            oleDbInsertCommand1.Connection = oleDbConnection;
            oleDbUpdateCommand1.Connection = oleDbConnection;
            oleDbDataAdapter1.Fill(mData);
            // Must be computed before SubjectID is replaced by a generated GUID below, or every
            // new subject would be treated as existing.
            bExists = (SubjectID != "");
            mySource =new System.Windows.Forms.BindingSource(mData, mData.TableName);
            if (SubjectID == "")
            {
                SubjectID = PubFuncs.GetNewGUID();
                // An empty table gets a fresh row carrying only the new ID.
                if (mData.Rows.Count == 0)
                {
                    System.Data.DataRow newRow = mData.NewRow();
                    newRow["SubjectID"] = SubjectID;
                    mData.Rows.Add(newRow);
                }
                else
                {
                    // Otherwise the last loaded row is reused in memory: its other columns stay as
                    // starting values while its ID, code and name are replaced. The cast assumes
                    // the column holds a Guid.
                    subjectIDCopy = (Guid)mData.Rows[mData.Rows.Count - 1]["SubjectID"];
                    mData.Rows[mData.Rows.Count - 1]["SubjectID"] = SubjectID;
                    mData.Rows[mData.Rows.Count - 1]["SubjectNbr"] = "";
                    mData.Rows[mData.Rows.Count - 1]["Descr"] = "";
                }
            }
            // Converts the string back to a Guid so the view compares like types and shows only
            // this subject's row.
            mySource.Filter = "[SubjectID]=Convert('" + SubjectID + "','System.Guid')";
            if (bExists)
            {
                // Any failure here, such as a DBNull in RoundMode or MarkOpt, is swallowed and
                // leaves the designer defaults rad3 and R1. RoundMode maps 1 to rad0, 10 to rad1
                // and 4 to rad2; any other value, e.g. 2, maps to rad3.
                try
                {
                    mSubjectNbr= ((System.Data.DataRowView)mySource.Current)["SubjectNbr"].ToString();
                    int mod = Convert.ToInt16(((System.Data.DataRowView)mySource.Current)["RoundMode"]);
                    if (mod == 1) rad0.Checked = true;
                    else if (mod == 10) rad1.Checked = true;
                    else if (mod == 4) rad2.Checked = true;
                    else rad3.Checked = true;
                    MarkOpt =Convert.ToInt16(((System.Data.DataRowView)mySource.Current)["MarkOpt"]);
                }
                catch { }
                // The code of an existing subject cannot be edited.
                txtNbr.Enabled = false;
            }
            // With OnValidation, each value reaches the row when its control validates; EndEdit in
            // RunCmdDefault commits the edit.
            txtNbr.DataBindings.Add("Text", mySource, "SubjectNbr",true,DataSourceUpdateMode.OnValidation); 
            txtDescr.DataBindings.Add("Text", mySource, "Descr", true, DataSourceUpdateMode.OnValidation);
            nNoOfQuestions.DataBindings.Add("Value", mySource, "NoOfQuestions",true,DataSourceUpdateMode.OnValidation);
            nFrom1.DataBindings.Add("Value", mySource, "From1", true, DataSourceUpdateMode.OnValidation);
            nNo1.DataBindings.Add("Value", mySource, "NoQuest1", true, DataSourceUpdateMode.OnValidation);
            nFrom2.DataBindings.Add("Value", mySource, "From2", true, DataSourceUpdateMode.OnValidation);
            nNo2.DataBindings.Add("Value", mySource, "NoQuest2", true, DataSourceUpdateMode.OnValidation);

        }

        /// <summary>
        /// Checks run in order: non-empty code, no duplicate code for new subjects, non-empty name,
        /// then CheckRange. Each failure shows a message, focuses the field and returns with the
        /// form still open.
        /// </summary>
        protected override void RunCmdDefault()
        {
            // Writes the trimmed code back so the bound row, the duplicate check and the SQL all
            // see the same value.
            txtNbr.Text = txtNbr.Text.Trim();
            if (txtNbr.Text.Trim() == "")
            {
                MsgBox.Show("Mã môn không rỗng!");
                txtNbr.Focus();
                return;
            }

            if (!bExists)
            {
                if (PubFuncs.CheckNbrExist(txtNbr.Text,"Subject","SubjectNbr"))
                {
                    MsgBox.Show("Mã môn đã có rồi!");
                    txtNbr.Focus();
                    return;
                }
            }
            if (txtDescr.Text.Trim() == "")
            {
                MsgBox.Show("Tên môn không rỗng!");
                txtDescr.Focus();
                return;
            }
            if (!CheckRange()) return;
            int mod = 2;
            if (rad0.Checked) mod = 1;
            else if (rad1.Checked) mod = 10;
            else if (rad2.Checked) mod = 4;
            else mod = 2;

            // Keeps a reference to the row view so its SubjectID can be read after EndEdit.
            System.Data.DataRowView curRow = (System.Data.DataRowView)mySource.Current;
            mySource.EndEdit();
            
            if (bExists)
            {
                // For an existing subject, only Descr and NoOfQuestions are written.
                DbConnect.ExecSql("Update Subject Set Descr=?,NoOfQuestions=" + nNoOfQuestions.Value.ToString() +
                    " Where SubjectID=" +SubjectID, new System.Data.OleDb.OleDbParameter[] {
                    new System.Data.OleDb.OleDbParameter("@Descr", txtDescr.Text.Trim()) });
            }
            else
            {
                // Creates a folder named by the code under ExamDir; any failure is ignored.
                try  { System.IO.Directory.CreateDirectory(PublicVars.ExamDir + "\\" +
                    txtNbr.Text.Trim()); }
                catch { }
                DbConnect.ExecSql("Insert Into Subject(SubjectID,SubjectNbr,Descr,NoOfQuestions) Values(" + SubjectID +
                    ",?,?," + nNoOfQuestions.Value.ToString() +
                    ")", new System.Data.OleDb.OleDbParameter[] {
                    new System.Data.OleDb.OleDbParameter("@SubjectNbr", txtNbr.Text.Trim()),
                    new System.Data.OleDb.OleDbParameter("@Descr", txtDescr.Text.Trim()) });
                // Copies data from subjectIDCopy to the new ID, then re-reads the row by code and
                // fills any empty TemplateID, HeaderID or FooterID with the defaults. Errors are
                // swallowed, so the insert above stays even when this step fails.
                try
                {
                    System.Data.OleDb.OleDbParameter subjDest = new System.Data.OleDb.OleDbParameter(
                        "@subDest", System.Data.OleDb.OleDbType.Guid);
                    subjDest.Value = (Guid)curRow["SubjectID"];
                    System.Data.OleDb.OleDbParameter subjSource = new System.Data.OleDb.OleDbParameter(
                        "@subSource", System.Data.OleDb.OleDbType.Guid);

                    subjSource.Value = subjectIDCopy;
                    DbConnect.ExecSql("proc_CopySubject", System.Data.CommandType.StoredProcedure, new System.Data.OleDb.OleDbParameter[] { subjDest, subjSource });

                    System.Data.DataRow dr = DbConnect.Select("Select * From Subject Where SubjectNbr=?", new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("@SubjectNbr", txtNbr.Text) }).Rows[0];
                    // DBNull.ToString() yields an empty string, so a null column passes this test.
                    if (string.IsNullOrEmpty(dr["TemplateID"].ToString()))
                    {
                        DbConnect.ExecSql("Update Subject Set TemplateID=" + PublicVars.DefaultTemplate + " Where SubjectID=" + SubjectID, new System.Data.OleDb.OleDbParameter[] { });
                    }
                    if (string.IsNullOrEmpty(dr["HeaderID"].ToString()))
                    {
                        DbConnect.ExecSql("Update Subject Set HeaderID=" + PublicVars.DefaultHeader + " Where SubjectID=" + SubjectID, new System.Data.OleDb.OleDbParameter[] { });
                    }
                    if (string.IsNullOrEmpty(dr["FooterID"].ToString()))
                    {
                        DbConnect.ExecSql("Update Subject Set FooterID=" + PublicVars.DefaultFooter + " Where SubjectID=" + SubjectID, new System.Data.OleDb.OleDbParameter[] { });
                    }
                }
                catch { }
            }
            if (bExists)
            {
                if(mSubjectNbr == PublicVars.CurSubject.ToLower())
                {
                    PublicVars.CurSubject = txtNbr.Text;
                }
                // When the code differs from the loaded one, every dethi and hoanvi row with the
                // old code is moved to the new code.
                if (mSubjectNbr != txtNbr.Text)
                {
                    DbConnect.ExecSql("Update dethi set mamon=? Where mamon=?", new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("@NewNbr", txtNbr.Text),
                        new System.Data.OleDb.OleDbParameter("@OldNbr", mSubjectNbr ?? "") });
                    DbConnect.ExecSql("Update hoanvi set mamon=? Where mamon=?", new System.Data.OleDb.OleDbParameter[] {
                        new System.Data.OleDb.OleDbParameter("@NewNbr", txtNbr.Text),
                        new System.Data.OleDb.OleDbParameter("@OldNbr", mSubjectNbr ?? "") });
                    // Path prefix is ExamDir + "_" + code + "_". If either doc exists, both
                    // deletes are attempted independently and the user is told the documents must
                    // be printed again.
                    string docTemp = PublicVars.ExamDir + "_" + PublicVars.CurSubject + "_";
                    if (System.IO.File.Exists(docTemp+"degoc.doc") ||
                        System.IO.File.Exists(docTemp +"dechuan.doc"))
                    {
                        try { System.IO.File.Delete(docTemp+"degoc.doc"); } catch { }
                        try { System.IO.File.Delete(docTemp+"dechuan.doc"); } catch { }
                        MsgBox.Show(
"Mã môn thi thay đổi, các file đề thi gốc và đề thi chuẩn đã hủy.\nCần in lại đề thi gốc và đề thi chuẩn (với mã đề thi mới).");
                    }
                }
            }
            // Reached on every successful save, new or edit.
            PublicVars.CurSubject = txtNbr.Text;
            this.DialogResult = DialogResult.Yes;
            Close();
        }
        /// <summary>
        /// Runs only when either count is above zero. Both start numbers must then be non-zero, and
        /// each range [From, From+No-1] must end at or before NoOfQuestions. Example with 40
        /// questions: 1+20-1=20 passes, while 30+20-1=49 fails.
        /// </summary>
        private bool CheckRange()
        {
            if (nNo1.Value > 0 || nNo2.Value > 0)
            {
                if (nFrom1.Value == 0)
                {
                    MsgBox.Show("Tùy chọn 1 không đúng!\nPhải nhập số lớn hơn 0.");
                    nFrom1.Focus(); return false;
                }
                if (nFrom2.Value == 0)
                {
                    MsgBox.Show("Tùy chọn 2 không đúng!\nPhải nhập số lớn hơn 0.");
                    nFrom2.Focus(); return false;
                }
                if (nFrom1.Value + nNo1.Value - 1 > nNoOfQuestions.Value)
                {
                    MsgBox.Show("Tùy chọn 1 không đúng!\nPhải nhập 'từ câu'+'số câu'<" + nNoOfQuestions.Value.ToString());
                    nFrom1.Focus(); return false;
                }
                if (nFrom2.Value + nNo2.Value - 1 > nNoOfQuestions.Value)
                {
                    MsgBox.Show("Tùy chọn 2 không đúng!\nPhải nhập 'từ câu'+'số câu'<" + nNoOfQuestions.Value.ToString());
                    nFrom2.Focus(); return false;
                }
                // Flags an overlap when an end of either range lies inside the other. Example:
                // 1..20 and 21..40 pass, but 1..20 and 20..39 fail because 20 lies in both.
                if ((nFrom1.Value <= nFrom2.Value && nFrom2.Value <= nFrom1.Value + nNo1.Value - 1)
                    || (nFrom1.Value <= nFrom2.Value + nNo2.Value - 1 && nFrom2.Value + nNo2.Value - 1 <= nFrom1.Value + nNo1.Value - 1)
                    || (nFrom2.Value <= nFrom1.Value && nFrom1.Value <= nFrom2.Value + nNo2.Value - 1)
                    || (nFrom2.Value <= nFrom1.Value + nNo1.Value - 1 && nFrom1.Value + nNo1.Value - 1 <= nFrom2.Value + nNo2.Value - 1)
                    )
                {
                    MsgBox.Show("Các khoảng tùy chọn không được chồng nhau!");
                    nFrom1.Focus(); return false;
                    
                }
            }
            return true;
        }
        /// <summary>
        /// The OK button runs the same path as the default command.
        /// </summary>
        private void bnOK_Click(object sender, System.EventArgs e)
		{
            RunCmdDefault();
		}

		/// <summary>
		/// Closes without saving and without setting DialogResult to Yes.
		/// </summary>
		private void bnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Disposes the designer's components container before the base form.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubEditor));
            this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txtNbr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txtDescr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
            this.mySource = new System.Windows.Forms.BindingSource(this.components);
            this.pmtLabel3 = new PmtSoft.Windows.Forms.PmtLabel();
            this.nNoOfAnswers = new System.Windows.Forms.NumericUpDown();
            this.pmtLabel4 = new PmtSoft.Windows.Forms.PmtLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rad3 = new System.Windows.Forms.RadioButton();
            this.rad2 = new System.Windows.Forms.RadioButton();
            this.rad1 = new System.Windows.Forms.RadioButton();
            this.rad0 = new System.Windows.Forms.RadioButton();
            this.nNoOfQuestions = new System.Windows.Forms.NumericUpDown();
            this.pmtLabel5 = new PmtSoft.Windows.Forms.PmtLabel();
            this.nNo1 = new System.Windows.Forms.NumericUpDown();
            this.pmtLabel6 = new PmtSoft.Windows.Forms.PmtLabel();
            this.nFrom1 = new System.Windows.Forms.NumericUpDown();
            this.pmtLabel7 = new PmtSoft.Windows.Forms.PmtLabel();
            this.nNo2 = new System.Windows.Forms.NumericUpDown();
            this.pmtLabel8 = new PmtSoft.Windows.Forms.PmtLabel();
            this.nFrom2 = new System.Windows.Forms.NumericUpDown();
            this.pmtLabel9 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel10 = new PmtSoft.Windows.Forms.PmtLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.R5 = new System.Windows.Forms.RadioButton();
            this.R4 = new System.Windows.Forms.RadioButton();
            this.R3 = new System.Windows.Forms.RadioButton();
            this.R2 = new System.Windows.Forms.RadioButton();
            this.R1 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mySource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNoOfAnswers)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nNoOfQuestions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nFrom1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNo2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nFrom2)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-13, 194);
            this.LineLabel.Size = new System.Drawing.Size(651, 2);
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(435, 20);
            this.shadow.Text = "Thêm/Sửa Môn Thi";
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
            this.bnOK1.Location = new System.Drawing.Point(259, 229);
            this.bnOK1.TabIndex = 4;
            this.bnOK1.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(337, 229);
            this.bnExit1.TabIndex = 5;
            this.bnExit1.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(445, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 278);
            this.stInfo.Size = new System.Drawing.Size(445, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 325;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(435, 20);
            this.lblTitle.Text = "Thêm/Sửa Môn Thi";
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel1.Location = new System.Drawing.Point(31, 66);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new System.Drawing.Size(51, 13);
            this.pmtLabel1.TabIndex = 2;
            this.pmtLabel1.Text = "Mã môn";
            // 
            // txtNbr
            // 
            this.txtNbr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNbr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtNbr.ForeColor = System.Drawing.Color.Navy;
            this.txtNbr.Location = new System.Drawing.Point(128, 63);
            this.txtNbr.Name = "txtNbr";
            this.txtNbr.Size = new System.Drawing.Size(109, 20);
            this.txtNbr.TabIndex = 1;
            // 
            // pmtLabel2
            // 
            this.pmtLabel2.AutoSize = true;
            this.pmtLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel2.Location = new System.Drawing.Point(31, 100);
            this.pmtLabel2.Name = "pmtLabel2";
            this.pmtLabel2.Size = new System.Drawing.Size(56, 13);
            this.pmtLabel2.TabIndex = 7;
            this.pmtLabel2.Text = "Tên môn";
            // 
            // txtDescr
            // 
            this.txtDescr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtDescr.ForeColor = System.Drawing.Color.Navy;
            this.txtDescr.Location = new System.Drawing.Point(128, 97);
            this.txtDescr.Name = "txtDescr";
            this.txtDescr.Size = new System.Drawing.Size(281, 20);
            this.txtDescr.TabIndex = 2;
            // 
            // oleDbSelectCommand1
            // 
            this.oleDbSelectCommand1.CommandText = "Select * From Subject";
            // 
            // oleDbInsertCommand1
            // 
            this.oleDbInsertCommand1.CommandText = "INSERT INTO [Subject] ([SubjectID], [SubjectNbr], [Descr]) VALUES (?, ?, ?)";
            this.oleDbInsertCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("SubjectID", System.Data.OleDb.OleDbType.Guid, 0, "SubjectID"),
            new System.Data.OleDb.OleDbParameter("SubjectNbr", System.Data.OleDb.OleDbType.VarChar, 0, "SubjectNbr"),
            new System.Data.OleDb.OleDbParameter("Descr", System.Data.OleDb.OleDbType.VarWChar, 0, "Descr")});
            // 
            // oleDbUpdateCommand1
            // 
            this.oleDbUpdateCommand1.CommandText = "UPDATE [Subject] SET [SubjectID] = ?, [SubjectNbr] = ?, [Descr] = ? WHERE ([SubjectID] = ?)";
            this.oleDbUpdateCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("SubjectID", System.Data.OleDb.OleDbType.Guid, 0, "SubjectID"),
            new System.Data.OleDb.OleDbParameter("SubjectNbr", System.Data.OleDb.OleDbType.VarChar, 0, "SubjectNbr"),
            new System.Data.OleDb.OleDbParameter("Descr", System.Data.OleDb.OleDbType.VarWChar, 0, "Descr"),
            new System.Data.OleDb.OleDbParameter("Original_SubjectID", System.Data.OleDb.OleDbType.Guid, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "SubjectID", System.Data.DataRowVersion.Original, null)});
            // 
            // oleDbDeleteCommand1
            // 
            this.oleDbDeleteCommand1.CommandText = "DELETE FROM [Subject] WHERE ([SubjectID] = Original_SubjectID)";
            this.oleDbDeleteCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("Original_SubjectID", System.Data.OleDb.OleDbType.Guid, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "SubjectID", System.Data.DataRowVersion.Original, null)});
            // 
            // oleDbDataAdapter1
            // 
            this.oleDbDataAdapter1.DeleteCommand = this.oleDbDeleteCommand1;
            this.oleDbDataAdapter1.InsertCommand = this.oleDbInsertCommand1;
            this.oleDbDataAdapter1.SelectCommand = this.oleDbSelectCommand1;
            this.oleDbDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Subject", new System.Data.Common.DataColumnMapping[] {
            new System.Data.Common.DataColumnMapping("SubjectID", "SubjectID"),
            new System.Data.Common.DataColumnMapping("SubjectNbr", "SubjectNbr"),
            new System.Data.Common.DataColumnMapping("Descr", "Descr"),
            new System.Data.Common.DataColumnMapping("Prefix", "Prefix"),
            new System.Data.Common.DataColumnMapping("NoOfAnswersMin", "NoOfAnswersMin"),
            new System.Data.Common.DataColumnMapping("NoOfAnswersMax", "NoOfAnswersMax"),
            new System.Data.Common.DataColumnMapping("CrtdDate", "CrtdDate"),
            new System.Data.Common.DataColumnMapping("CrtdUser", "CrtdUser"),
            new System.Data.Common.DataColumnMapping("CrtdPC", "CrtdPC"),
            new System.Data.Common.DataColumnMapping("CrtdProg", "CrtdProg"),
            new System.Data.Common.DataColumnMapping("LUpdProg", "LUpdProg"),
            new System.Data.Common.DataColumnMapping("LUpdDate", "LUpdDate"),
            new System.Data.Common.DataColumnMapping("LUpdUser", "LUpdUser"),
            new System.Data.Common.DataColumnMapping("LUpdPC", "LUpdPC"),
            new System.Data.Common.DataColumnMapping("f_comucdo", "f_comucdo")})});
            this.oleDbDataAdapter1.UpdateCommand = this.oleDbUpdateCommand1;
            // 
            // pmtLabel3
            // 
            this.pmtLabel3.AutoSize = true;
            this.pmtLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel3.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel3.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel3.Location = new System.Drawing.Point(146, 57);
            this.pmtLabel3.Name = "pmtLabel3";
            this.pmtLabel3.Size = new System.Drawing.Size(75, 13);
            this.pmtLabel3.TabIndex = 71;
            this.pmtLabel3.Text = "Số lựa chọn";
            // 
            // nNoOfAnswers
            // 
            this.nNoOfAnswers.ForeColor = System.Drawing.Color.Navy;
            this.nNoOfAnswers.Location = new System.Drawing.Point(233, 55);
            this.nNoOfAnswers.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nNoOfAnswers.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nNoOfAnswers.Name = "nNoOfAnswers";
            this.nNoOfAnswers.Size = new System.Drawing.Size(109, 20);
            this.nNoOfAnswers.TabIndex = 72;
            this.nNoOfAnswers.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // pmtLabel4
            // 
            this.pmtLabel4.AutoSize = true;
            this.pmtLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel4.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel4.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel4.Location = new System.Drawing.Point(14, 125);
            this.pmtLabel4.Name = "pmtLabel4";
            this.pmtLabel4.Size = new System.Drawing.Size(113, 13);
            this.pmtLabel4.TabIndex = 73;
            this.pmtLabel4.Text = "Làm tròn điểm đến";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rad3);
            this.groupBox1.Controls.Add(this.rad2);
            this.groupBox1.Controls.Add(this.rad1);
            this.groupBox1.Controls.Add(this.rad0);
            this.groupBox1.Location = new System.Drawing.Point(49, 137);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(281, 49);
            this.groupBox1.TabIndex = 74;
            this.groupBox1.TabStop = false;
            // 
            // rad3
            // 
            this.rad3.AutoSize = true;
            this.rad3.Checked = true;
            this.rad3.ForeColor = System.Drawing.Color.Navy;
            this.rad3.Location = new System.Drawing.Point(224, 21);
            this.rad3.Name = "rad3";
            this.rad3.Size = new System.Drawing.Size(40, 17);
            this.rad3.TabIndex = 3;
            this.rad3.TabStop = true;
            this.rad3.Text = "0.5";
            this.rad3.UseVisualStyleBackColor = true;
            // 
            // rad2
            // 
            this.rad2.AutoSize = true;
            this.rad2.ForeColor = System.Drawing.Color.Navy;
            this.rad2.Location = new System.Drawing.Point(157, 21);
            this.rad2.Name = "rad2";
            this.rad2.Size = new System.Drawing.Size(46, 17);
            this.rad2.TabIndex = 2;
            this.rad2.TabStop = true;
            this.rad2.Text = "0.25";
            this.rad2.UseVisualStyleBackColor = true;
            // 
            // rad1
            // 
            this.rad1.AutoSize = true;
            this.rad1.ForeColor = System.Drawing.Color.Navy;
            this.rad1.Location = new System.Drawing.Point(98, 21);
            this.rad1.Name = "rad1";
            this.rad1.Size = new System.Drawing.Size(40, 17);
            this.rad1.TabIndex = 1;
            this.rad1.TabStop = true;
            this.rad1.Text = "0.1";
            this.rad1.UseVisualStyleBackColor = true;
            // 
            // rad0
            // 
            this.rad0.AutoSize = true;
            this.rad0.ForeColor = System.Drawing.Color.Navy;
            this.rad0.Location = new System.Drawing.Point(6, 19);
            this.rad0.Name = "rad0";
            this.rad0.Size = new System.Drawing.Size(81, 17);
            this.rad0.TabIndex = 0;
            this.rad0.TabStop = true;
            this.rad0.Text = "Không số lẻ";
            this.rad0.UseVisualStyleBackColor = true;
            // 
            // nNoOfQuestions
            // 
            this.nNoOfQuestions.ForeColor = System.Drawing.Color.Navy;
            this.nNoOfQuestions.Location = new System.Drawing.Point(128, 132);
            this.nNoOfQuestions.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nNoOfQuestions.Name = "nNoOfQuestions";
            this.nNoOfQuestions.Size = new System.Drawing.Size(54, 20);
            this.nNoOfQuestions.TabIndex = 3;
            // 
            // pmtLabel5
            // 
            this.pmtLabel5.AutoSize = true;
            this.pmtLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel5.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel5.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel5.Location = new System.Drawing.Point(31, 135);
            this.pmtLabel5.Name = "pmtLabel5";
            this.pmtLabel5.Size = new System.Drawing.Size(68, 13);
            this.pmtLabel5.TabIndex = 75;
            this.pmtLabel5.Text = "Số câu hỏi";
            // 
            // nNo1
            // 
            this.nNo1.ForeColor = System.Drawing.Color.Navy;
            this.nNo1.Location = new System.Drawing.Point(175, 37);
            this.nNo1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nNo1.Name = "nNo1";
            this.nNo1.Size = new System.Drawing.Size(52, 20);
            this.nNo1.TabIndex = 80;
            // 
            // pmtLabel6
            // 
            this.pmtLabel6.AutoSize = true;
            this.pmtLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel6.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel6.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel6.Location = new System.Drawing.Point(107, 16);
            this.pmtLabel6.Name = "pmtLabel6";
            this.pmtLabel6.Size = new System.Drawing.Size(47, 13);
            this.pmtLabel6.TabIndex = 79;
            this.pmtLabel6.Text = "Từ câu";
            // 
            // nFrom1
            // 
            this.nFrom1.ForeColor = System.Drawing.Color.Navy;
            this.nFrom1.Location = new System.Drawing.Point(101, 37);
            this.nFrom1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nFrom1.Name = "nFrom1";
            this.nFrom1.Size = new System.Drawing.Size(53, 20);
            this.nFrom1.TabIndex = 78;
            // 
            // pmtLabel7
            // 
            this.pmtLabel7.AutoSize = true;
            this.pmtLabel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel7.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel7.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel7.Location = new System.Drawing.Point(14, 39);
            this.pmtLabel7.Name = "pmtLabel7";
            this.pmtLabel7.Size = new System.Drawing.Size(71, 13);
            this.pmtLabel7.TabIndex = 77;
            this.pmtLabel7.Text = "Tùy chọn 1";
            // 
            // nNo2
            // 
            this.nNo2.ForeColor = System.Drawing.Color.Navy;
            this.nNo2.Location = new System.Drawing.Point(175, 78);
            this.nNo2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nNo2.Name = "nNo2";
            this.nNo2.Size = new System.Drawing.Size(52, 20);
            this.nNo2.TabIndex = 84;
            // 
            // pmtLabel8
            // 
            this.pmtLabel8.AutoSize = true;
            this.pmtLabel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel8.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel8.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel8.Location = new System.Drawing.Point(180, 16);
            this.pmtLabel8.Name = "pmtLabel8";
            this.pmtLabel8.Size = new System.Drawing.Size(47, 13);
            this.pmtLabel8.TabIndex = 83;
            this.pmtLabel8.Text = "Số câu";
            // 
            // nFrom2
            // 
            this.nFrom2.ForeColor = System.Drawing.Color.Navy;
            this.nFrom2.Location = new System.Drawing.Point(101, 78);
            this.nFrom2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nFrom2.Name = "nFrom2";
            this.nFrom2.Size = new System.Drawing.Size(53, 20);
            this.nFrom2.TabIndex = 82;
            // 
            // pmtLabel9
            // 
            this.pmtLabel9.AutoSize = true;
            this.pmtLabel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel9.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel9.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel9.Location = new System.Drawing.Point(14, 80);
            this.pmtLabel9.Name = "pmtLabel9";
            this.pmtLabel9.Size = new System.Drawing.Size(71, 13);
            this.pmtLabel9.TabIndex = 81;
            this.pmtLabel9.Text = "Tùy chọn 2";
            // 
            // pmtLabel10
            // 
            this.pmtLabel10.AutoSize = true;
            this.pmtLabel10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pmtLabel10.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel10.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel10.Location = new System.Drawing.Point(322, 16);
            this.pmtLabel10.Name = "pmtLabel10";
            this.pmtLabel10.Size = new System.Drawing.Size(179, 13);
            this.pmtLabel10.TabIndex = 85;
            this.pmtLabel10.Text = "Xử lý bài thi làm cả 2 lựa chọn";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.R5);
            this.groupBox2.Controls.Add(this.R4);
            this.groupBox2.Controls.Add(this.R3);
            this.groupBox2.Controls.Add(this.R2);
            this.groupBox2.Controls.Add(this.R1);
            this.groupBox2.Location = new System.Drawing.Point(351, 32);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(205, 132);
            this.groupBox2.TabIndex = 86;
            this.groupBox2.TabStop = false;
            // 
            // R5
            // 
            this.R5.AutoSize = true;
            this.R5.ForeColor = System.Drawing.Color.Navy;
            this.R5.Location = new System.Drawing.Point(6, 105);
            this.R5.Name = "R5";
            this.R5.Size = new System.Drawing.Size(116, 17);
            this.R5.TabIndex = 4;
            this.R5.Text = "Cho điểm (0) bài thi";
            this.R5.UseVisualStyleBackColor = true;
            // 
            // R4
            // 
            this.R4.AutoSize = true;
            this.R4.ForeColor = System.Drawing.Color.Navy;
            this.R4.Location = new System.Drawing.Point(6, 82);
            this.R4.Name = "R4";
            this.R4.Size = new System.Drawing.Size(100, 17);
            this.R4.TabIndex = 3;
            this.R4.Text = "Chấm nhiệm ý 2";
            this.R4.UseVisualStyleBackColor = true;
            // 
            // R3
            // 
            this.R3.AutoSize = true;
            this.R3.ForeColor = System.Drawing.Color.Navy;
            this.R3.Location = new System.Drawing.Point(6, 59);
            this.R3.Name = "R3";
            this.R3.Size = new System.Drawing.Size(100, 17);
            this.R3.TabIndex = 2;
            this.R3.Text = "Chấm nhiệm ý 1";
            this.R3.UseVisualStyleBackColor = true;
            // 
            // R2
            // 
            this.R2.AutoSize = true;
            this.R2.ForeColor = System.Drawing.Color.Navy;
            this.R2.Location = new System.Drawing.Point(6, 36);
            this.R2.Name = "R2";
            this.R2.Size = new System.Drawing.Size(151, 17);
            this.R2.TabIndex = 1;
            this.R2.Text = "Không chấm phần nhiệm ý";
            this.R2.UseVisualStyleBackColor = true;
            // 
            // R1
            // 
            this.R1.AutoSize = true;
            this.R1.Checked = true;
            this.R1.ForeColor = System.Drawing.Color.Navy;
            this.R1.Location = new System.Drawing.Point(6, 13);
            this.R1.Name = "R1";
            this.R1.Size = new System.Drawing.Size(151, 17);
            this.R1.TabIndex = 0;
            this.R1.TabStop = true;
            this.R1.Text = "Chọn nhiệm ý có điểm cao";
            this.R1.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pmtLabel6);
            this.groupBox3.Controls.Add(this.pmtLabel10);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.nNoOfAnswers);
            this.groupBox3.Controls.Add(this.pmtLabel3);
            this.groupBox3.Controls.Add(this.nNo2);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.pmtLabel8);
            this.groupBox3.Controls.Add(this.pmtLabel4);
            this.groupBox3.Controls.Add(this.nFrom2);
            this.groupBox3.Controls.Add(this.pmtLabel7);
            this.groupBox3.Controls.Add(this.pmtLabel9);
            this.groupBox3.Controls.Add(this.nFrom1);
            this.groupBox3.Controls.Add(this.nNo1);
            this.groupBox3.Location = new System.Drawing.Point(305, 31);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(295, 121);
            this.groupBox3.TabIndex = 87;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "groupBox3";
            this.groupBox3.Visible = false;
            // 
            // SubEditor
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(445, 278);
            this.Controls.Add(this.txtDescr);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pmtLabel1);
            this.Controls.Add(this.nNoOfQuestions);
            this.Controls.Add(this.txtNbr);
            this.Controls.Add(this.pmtLabel2);
            this.Controls.Add(this.pmtLabel5);
            this.Name = "SubEditor";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.Load += new System.EventHandler(this.SubForm_Load);
            this.Controls.SetChildIndex(this.pmtLabel5, 0);
            this.Controls.SetChildIndex(this.pmtLabel2, 0);
            this.Controls.SetChildIndex(this.txtNbr, 0);
            this.Controls.SetChildIndex(this.nNoOfQuestions, 0);
            this.Controls.SetChildIndex(this.pmtLabel1, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.txtDescr, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mySource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNoOfAnswers)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nNoOfQuestions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nFrom1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNo2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nFrom2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
