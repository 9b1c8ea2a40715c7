/*
 * Lets the user edit two question ranges (start and count) plus a check box for the subject in
 * PublicVars.CurSubjectID, and saves them to the Subject table. On load, all Subject rows are
 * filled into a local table, a binding source filtered to that ID feeds the four numeric boxes and
 * the check box, and OK validates the ranges before one UPDATE keyed by subject number. The check
 * box value is also copied to DbTools.SkipSwapCheck.
 */
namespace SelvaRa.Marker
{
	/// <summary>
	/// Tùy chọn sửa bài thi 
	/// </summary>
	public class ExamSubOptions : FormBase
	{
		#region  Windows Form Designer generated code 
		private System.Data.OleDb.OleDbCommand sqlSelectCommand2;
		private System.Data.OleDb.OleDbCommand sqlInsertCommand1;
		private System.Data.OleDb.OleDbCommand sqlUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand2;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		private System.Windows.Forms.BindingSource bindingSource1;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel6;
		private System.Windows.Forms.NumericUpDown nNo2;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel8;
		private System.Windows.Forms.NumericUpDown nFrom2;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel7;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel9;
		private System.Windows.Forms.NumericUpDown nFrom1;
		private System.Windows.Forms.NumericUpDown nNo1;

		private PmtSoft.Windows.Forms.PmtLabel pmtLabel3;

		private PmtSoft.Windows.Forms.PmtLabel pmtLabel1;

		private PmtSoft.Windows.Forms.PmtCheckBox chkSkipSwapCheck;

		/// <summary>
		/// clean up any resources being used
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		
		#region Code initialize form designer
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExamSubOptions));
			this.sqlSelectCommand2 = new System.Data.OleDb.OleDbCommand();
			this.sqlInsertCommand1 = new System.Data.OleDb.OleDbCommand();
			this.sqlUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
			this.oleDbDeleteCommand2 = new System.Data.OleDb.OleDbCommand();
			this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.pmtLabel6 = new PmtSoft.Windows.Forms.PmtLabel();
			this.nNo2 = new System.Windows.Forms.NumericUpDown();
			this.pmtLabel8 = new PmtSoft.Windows.Forms.PmtLabel();
			this.nFrom2 = new System.Windows.Forms.NumericUpDown();
			this.pmtLabel7 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel9 = new PmtSoft.Windows.Forms.PmtLabel();
			this.nFrom1 = new System.Windows.Forms.NumericUpDown();
			this.nNo1 = new System.Windows.Forms.NumericUpDown();
			this.pmtLabel3 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
			this.chkSkipSwapCheck = new PmtSoft.Windows.Forms.PmtCheckBox();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.lblTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nNo2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nFrom2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nFrom1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nNo1)).BeginInit();
			this.SuspendLayout();
			// 
			// LineLabel
			// 
			this.LineLabel.Location = new System.Drawing.Point(-13, 285);
			this.LineLabel.Size = new System.Drawing.Size(435, 2);
			// 
			// shadow
			// 
			this.shadow.ForeColor = System.Drawing.Color.Blue;
			this.shadow.Size = new System.Drawing.Size(358, 20);
			this.shadow.Text = "Tùy Chọn Sửa Bài Thi/Chấm Thi";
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
			this.bnOK1.Location = new System.Drawing.Point(202, 301);
			this.bnOK1.Click += new System.EventHandler(this.bnOK1_Click);
			// 
			// bnExit1
			// 
			this.bnExit1.FlatAppearance.BorderSize = 0;
			this.bnExit1.Location = new System.Drawing.Point(280, 300);
			this.bnExit1.Click += new System.EventHandler(this.bnExit1_Click);
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size(368, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 337);
			this.stInfo.Size = new System.Drawing.Size(368, 0);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 248;
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(358, 20);
			this.lblTitle.Text = "Tùy Chọn Sửa Bài Thi";
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = "Select * From Subject";
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = resources.GetString("sqlInsertCommand1.CommandText");
			this.sqlInsertCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("SubjectID", System.Data.OleDb.OleDbType.Guid, 0, "SubjectID"),
            new System.Data.OleDb.OleDbParameter("SubjectNbr", System.Data.OleDb.OleDbType.VarChar, 0, "SubjectNbr"),
            new System.Data.OleDb.OleDbParameter("Descr", System.Data.OleDb.OleDbType.VarWChar, 0, "Descr"),
            new System.Data.OleDb.OleDbParameter("Prefix", System.Data.OleDb.OleDbType.VarChar, 0, "Prefix"),
            new System.Data.OleDb.OleDbParameter("NoOfAnswersMin", System.Data.OleDb.OleDbType.Integer, 0, "NoOfAnswersMin"),
            new System.Data.OleDb.OleDbParameter("NoOfAnswersMax", System.Data.OleDb.OleDbType.Integer, 0, "NoOfAnswersMax"),
            new System.Data.OleDb.OleDbParameter("CrtdDate", System.Data.OleDb.OleDbType.Date, 0, "CrtdDate"),
            new System.Data.OleDb.OleDbParameter("CrtdUser", System.Data.OleDb.OleDbType.VarChar, 0, "CrtdUser"),
            new System.Data.OleDb.OleDbParameter("CrtdPC", System.Data.OleDb.OleDbType.VarChar, 0, "CrtdPC"),
            new System.Data.OleDb.OleDbParameter("CrtdProg", System.Data.OleDb.OleDbType.VarChar, 0, "CrtdProg"),
            new System.Data.OleDb.OleDbParameter("LUpdProg", System.Data.OleDb.OleDbType.VarChar, 0, "LUpdProg"),
            new System.Data.OleDb.OleDbParameter("LUpdDate", System.Data.OleDb.OleDbType.Date, 0, "LUpdDate"),
            new System.Data.OleDb.OleDbParameter("LUpdUser", System.Data.OleDb.OleDbType.VarChar, 0, "LUpdUser"),
            new System.Data.OleDb.OleDbParameter("LUpdPC", System.Data.OleDb.OleDbType.VarChar, 0, "LUpdPC"),
            new System.Data.OleDb.OleDbParameter("f_comucdo", System.Data.OleDb.OleDbType.Boolean, 0, "f_comucdo")});
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = resources.GetString("sqlUpdateCommand1.CommandText");
			this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("SubjectID", System.Data.OleDb.OleDbType.Guid, 0, "SubjectID"),
            new System.Data.OleDb.OleDbParameter("SubjectNbr", System.Data.OleDb.OleDbType.VarChar, 0, "SubjectNbr"),
            new System.Data.OleDb.OleDbParameter("Descr", System.Data.OleDb.OleDbType.VarWChar, 0, "Descr"),
            new System.Data.OleDb.OleDbParameter("Prefix", System.Data.OleDb.OleDbType.VarChar, 0, "Prefix"),
            new System.Data.OleDb.OleDbParameter("NoOfAnswersMin", System.Data.OleDb.OleDbType.Integer, 0, "NoOfAnswersMin"),
            new System.Data.OleDb.OleDbParameter("NoOfAnswersMax", System.Data.OleDb.OleDbType.Integer, 0, "NoOfAnswersMax"),
            new System.Data.OleDb.OleDbParameter("CrtdDate", System.Data.OleDb.OleDbType.Date, 0, "CrtdDate"),
            new System.Data.OleDb.OleDbParameter("CrtdUser", System.Data.OleDb.OleDbType.VarChar, 0, "CrtdUser"),
            new System.Data.OleDb.OleDbParameter("CrtdPC", System.Data.OleDb.OleDbType.VarChar, 0, "CrtdPC"),
            new System.Data.OleDb.OleDbParameter("CrtdProg", System.Data.OleDb.OleDbType.VarChar, 0, "CrtdProg"),
            new System.Data.OleDb.OleDbParameter("LUpdProg", System.Data.OleDb.OleDbType.VarChar, 0, "LUpdProg"),
            new System.Data.OleDb.OleDbParameter("LUpdDate", System.Data.OleDb.OleDbType.Date, 0, "LUpdDate"),
            new System.Data.OleDb.OleDbParameter("LUpdUser", System.Data.OleDb.OleDbType.VarChar, 0, "LUpdUser"),
            new System.Data.OleDb.OleDbParameter("LUpdPC", System.Data.OleDb.OleDbType.VarChar, 0, "LUpdPC"),
            new System.Data.OleDb.OleDbParameter("f_comucdo", System.Data.OleDb.OleDbType.Boolean, 0, "f_comucdo"),
            new System.Data.OleDb.OleDbParameter("Original_SubjectID", System.Data.OleDb.OleDbType.Guid, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "SubjectID", System.Data.DataRowVersion.Original, null)});
			// 
			// oleDbDeleteCommand2
			// 
			this.oleDbDeleteCommand2.CommandText = "DELETE FROM [Subject] WHERE ([SubjectID] = Original_SubjectID)";
			this.oleDbDeleteCommand2.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("Original_SubjectID", System.Data.OleDb.OleDbType.Guid, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "SubjectID", System.Data.DataRowVersion.Original, null)});
			// 
			// oleDbDataAdapter1
			// 
			this.oleDbDataAdapter1.DeleteCommand = this.oleDbDeleteCommand2;
			this.oleDbDataAdapter1.InsertCommand = this.sqlInsertCommand1;
			this.oleDbDataAdapter1.SelectCommand = this.sqlSelectCommand2;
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
			this.oleDbDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// pmtLabel6
			// 
			this.pmtLabel6.AutoSize = true;
			this.pmtLabel6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel6.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel6.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel6.Location = new System.Drawing.Point(174, 83);
			this.pmtLabel6.Name = "pmtLabel6";
			this.pmtLabel6.Size = new System.Drawing.Size(46, 14);
			this.pmtLabel6.TabIndex = 94;
			this.pmtLabel6.Text = "Từ câu";
			// 
			// nNo2
			// 
			this.nNo2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nNo2.ForeColor = System.Drawing.Color.Navy;
			this.nNo2.Location = new System.Drawing.Point(242, 161);
			this.nNo2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nNo2.Name = "nNo2";
			this.nNo2.Size = new System.Drawing.Size(52, 22);
			this.nNo2.TabIndex = 99;
			// 
			// pmtLabel8
			// 
			this.pmtLabel8.AutoSize = true;
			this.pmtLabel8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel8.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel8.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel8.Location = new System.Drawing.Point(247, 83);
			this.pmtLabel8.Name = "pmtLabel8";
			this.pmtLabel8.Size = new System.Drawing.Size(44, 14);
			this.pmtLabel8.TabIndex = 98;
			this.pmtLabel8.Text = "Số câu";
			// 
			// nFrom2
			// 
			this.nFrom2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nFrom2.ForeColor = System.Drawing.Color.Navy;
			this.nFrom2.Location = new System.Drawing.Point(168, 161);
			this.nFrom2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nFrom2.Name = "nFrom2";
			this.nFrom2.Size = new System.Drawing.Size(53, 22);
			this.nFrom2.TabIndex = 97;
			// 
			// pmtLabel7
			// 
			this.pmtLabel7.AutoSize = true;
			this.pmtLabel7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel7.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel7.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel7.Location = new System.Drawing.Point(81, 122);
			this.pmtLabel7.Name = "pmtLabel7";
			this.pmtLabel7.Size = new System.Drawing.Size(70, 14);
			this.pmtLabel7.TabIndex = 92;
			this.pmtLabel7.Text = "Tùy chọn 1";
			// 
			// pmtLabel9
			// 
			this.pmtLabel9.AutoSize = true;
			this.pmtLabel9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel9.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel9.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel9.Location = new System.Drawing.Point(81, 163);
			this.pmtLabel9.Name = "pmtLabel9";
			this.pmtLabel9.Size = new System.Drawing.Size(70, 14);
			this.pmtLabel9.TabIndex = 96;
			this.pmtLabel9.Text = "Tùy chọn 2";
			// 
			// nFrom1
			// 
			this.nFrom1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nFrom1.ForeColor = System.Drawing.Color.Navy;
			this.nFrom1.Location = new System.Drawing.Point(168, 120);
			this.nFrom1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nFrom1.Name = "nFrom1";
			this.nFrom1.Size = new System.Drawing.Size(53, 22);
			this.nFrom1.TabIndex = 93;
			// 
			// nNo1
			// 
			this.nNo1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nNo1.ForeColor = System.Drawing.Color.Navy;
			this.nNo1.Location = new System.Drawing.Point(242, 120);
			this.nNo1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.nNo1.Name = "nNo1";
			this.nNo1.Size = new System.Drawing.Size(52, 22);
			this.nNo1.TabIndex = 95;
			// 
			// pmtLabel3
			// 
			this.pmtLabel3.AutoSize = true;
			this.pmtLabel3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel3.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel3.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel3.Location = new System.Drawing.Point(35, 52);
			this.pmtLabel3.Name = "pmtLabel3";
			this.pmtLabel3.Size = new System.Drawing.Size(151, 14);
			this.pmtLabel3.TabIndex = 107;
			this.pmtLabel3.Text = "Phần lựa chọn của thí sinh";
			// 
			// pmtLabel1
			// 
			this.pmtLabel1.AutoSize = true;
			this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel1.Location = new System.Drawing.Point(35, 205);
			this.pmtLabel1.Name = "pmtLabel1";
			this.pmtLabel1.Size = new System.Drawing.Size(125, 14);
			this.pmtLabel1.TabIndex = 108;
			this.pmtLabel1.Text = "Phần tùy chọn mã đề";
			// 
			// chkSkipSwapCheck
			// 
			this.chkSkipSwapCheck.AutoSize = true;
			this.chkSkipSwapCheck.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkSkipSwapCheck.ForeColor = System.Drawing.Color.DarkBlue;
			this.chkSkipSwapCheck.Location = new System.Drawing.Point(84, 242);
			this.chkSkipSwapCheck.Name = "chkSkipSwapCheck";
			this.chkSkipSwapCheck.Size = new System.Drawing.Size(147, 18);
			this.chkSkipSwapCheck.TabIndex = 109;
			this.chkSkipSwapCheck.Text = "Không kiểm tra mã đề";
			this.chkSkipSwapCheck.UseVisualStyleBackColor = true;
			// 
			// ExamSubOptions
			// 
			this.AllowSizing = false;
			this.ClientSize = new System.Drawing.Size(368, 337);
			this.Controls.Add(this.chkSkipSwapCheck);
			this.Controls.Add(this.pmtLabel1);
			this.Controls.Add(this.pmtLabel3);
			this.Controls.Add(this.pmtLabel6);
			this.Controls.Add(this.nNo2);
			this.Controls.Add(this.nFrom1);
			this.Controls.Add(this.nNo1);
			this.Controls.Add(this.pmtLabel8);
			this.Controls.Add(this.pmtLabel9);
			this.Controls.Add(this.nFrom2);
			this.Controls.Add(this.pmtLabel7);
			this.Name = "ExamSubOptions";
			this.ShowInTaskbar = true;
			this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
			this.Load += new System.EventHandler(this.ExamSubOptions_Load);
			this.Controls.SetChildIndex(this.pmtLabel7, 0);
			this.Controls.SetChildIndex(this.nFrom2, 0);
			this.Controls.SetChildIndex(this.pmtLabel9, 0);
			this.Controls.SetChildIndex(this.pmtLabel8, 0);
			this.Controls.SetChildIndex(this.nNo1, 0);
			this.Controls.SetChildIndex(this.nFrom1, 0);
			this.Controls.SetChildIndex(this.nNo2, 0);
			this.Controls.SetChildIndex(this.pmtLabel6, 0);
			this.Controls.SetChildIndex(this.bnOK1, 0);
			this.Controls.SetChildIndex(this.pmtLabel3, 0);
			this.Controls.SetChildIndex(this.bnExit1, 0);
			this.Controls.SetChildIndex(this.LineLabel, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.Controls.SetChildIndex(this.pmtLabel1, 0);
			this.Controls.SetChildIndex(this.chkSkipSwapCheck, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.lblTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nNo2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nFrom2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nFrom1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nNo1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
			
		}
		
		#endregion
		#endregion
		/// <summary>
		/// Owns the designer-created binding source and is disposed with the form.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// ID của môn
		/// </summary>
		public string SubjectID = "";
		/// <summary>
		/// Khởi tạo
		/// </summary>
		public ExamSubOptions() {
			InitializeComponent();
		}
		/// <summary>
		/// Tải dữ liệu
		/// </summary>
		private void ExamSubOptions_Load(object sender, System.EventArgs e) {
			// The commands get the inherited connection here, at load time, before Fill runs the
			// select command.
			sqlSelectCommand2.Connection = oleDbConnection;
			sqlInsertCommand1.Connection = oleDbConnection;
			sqlUpdateCommand1.Connection = oleDbConnection;
			
			this.oleDbDataAdapter1.Fill(this.tblSubject);
			// Replaces the designer-created binding source, so the controls below bind to this
			// instance over tblSubject.
			this.bindingSource1 = new System.Windows.Forms.BindingSource(this.tblSubject, this.tblSubject.TableName);

			SubjectID = PublicVars.CurSubjectID;
			
			// The ID text is converted to Guid so it can be compared with the Guid SubjectID
			// column.
			bindingSource1.Filter = "[SubjectID]=Convert('" + SubjectID + "','System.Guid')";
			
			// With OnValidation, edits reach the bound row only when a control validates.
			// RunCmdDefault reads the control values directly.
			nFrom1.DataBindings.Add("Value", this.bindingSource1, "From1", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
			nNo1.DataBindings.Add("Value", this.bindingSource1, "NoQuest1", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
			nFrom2.DataBindings.Add("Value", this.bindingSource1, "From2", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
			nNo2.DataBindings.Add("Value", this.bindingSource1, "NoQuest2", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
			chkSkipSwapCheck.DataBindings.Add("Checked", this.bindingSource1, "SkipSwap", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation);
		}
		/// <summary>
		/// Field initializers run before the constructor, so the table exists when Load fills it.
		/// </summary>
		private System.Data.DataTable tblSubject = new System.Data.DataTable();
		/// <summary>
		/// Nhấn nút OK
		/// </summary>
		protected override void RunCmdDefault() {
			// On failure the offending box already has focus and the dialog stays open.
			if (!ValidateInput()) return;
			// The numbers and the flag are written into the SQL text. A bool prints as True or
			// False. Only the subject number goes in as a parameter, with null sent as "".
			DbConnect.ExecSql("Update Subject Set SkipSwap=" + chkSkipSwapCheck.Checked.ToString() + ",From1=" + nFrom1.Value.ToString() 
			                  + ",NoQuest1=" + nNo1.Value.ToString() + ",From2=" + nFrom2.Value.ToString() 
			                  + ",NoQuest2=" + nNo2.Value.ToString() + " Where SubjectNbr=?",
			                  new System.Data.OleDb.OleDbParameter[] { new System.Data.OleDb.OleDbParameter("SubjectNbr", (object)PublicVars.CurSubject ?? "") });
			DbTools.SkipSwapCheck = chkSkipSwapCheck.Checked;
			// Yes tells the caller that the values were saved.
			DialogResult = System.Windows.Forms.DialogResult.Yes;
			Close();
		}
		/// <summary>
		/// Kiểm tra tính hợp lệ của dữ liệu
		/// </summary>
		private bool ValidateInput() {
			// If both counts are zero, none of the range checks run.
			if (nNo1.Value > 0 || nNo2.Value > 0) {
				if (nFrom1.Value == 0) {
					PmtSoft.Windows.Forms.MsgBox.Show("Tùy chọn 1 không đúng!\nPhải nhập số lớn hơn 0.");
					nFrom1.Focus();
					return false;
				}
				if (nFrom2.Value == 0) {
					PmtSoft.Windows.Forms.MsgBox.Show("Tùy chọn 2 không đúng!\nPhải nhập số lớn hơn 0.");
					nFrom2.Focus();
					return false;
				}
				// The last question of a range is from + count - 1. For example, from 5 with count
				// 10 ends at 14, which fails when NumOfQuests is 12.
				if (nFrom1.Value + nNo1.Value - 1 > PublicVars.NumOfQuests) {
					PmtSoft.Windows.Forms.MsgBox.Show("Tùy chọn 1 không đúng!\nPhải nhập 'từ câu'+'số câu'<" + PublicVars.NumOfQuests.ToString());
					nFrom1.Focus();
					return false;
				}
				if (nFrom2.Value + nNo2.Value - 1 > PublicVars.NumOfQuests) {
					PmtSoft.Windows.Forms.MsgBox.Show("Tùy chọn 2 không đúng!\nPhải nhập 'từ câu'+'số câu'<" + PublicVars.NumOfQuests.ToString());
					nFrom2.Focus();
					return false;
				}
				// Two ranges overlap if either one's start or end lies inside the other. For
				// example, 1..5 (from 1, count 5) and 4..6 (from 4, count 3) fail the first test,
				// since 1 <= 4 <= 5.
				if ((nFrom1.Value <= nFrom2.Value && nFrom2.Value <= nFrom1.Value + nNo1.Value - 1)
				    || (nFrom1.Value <= nFrom2.Value + nNo2.Value - 1 && nFrom2.Value + nNo2.Value - 1 <= nFrom1.Value + nNo1.Value - 1)
				    || (nFrom2.Value <= nFrom1.Value && nFrom1.Value <= nFrom2.Value + nNo2.Value - 1)
				    || (nFrom2.Value <= nFrom1.Value + nNo1.Value - 1 && nFrom1.Value + nNo1.Value - 1 <= nFrom2.Value + nNo2.Value - 1))
				{
					PmtSoft.Windows.Forms.MsgBox.Show("Các khoảng tùy chọn không được chồng nhau!");
					nFrom1.Focus();
					return false;
				}
			}
			return true;
		}
		private void bnOK1_Click(object sender, System.EventArgs e) {
			RunCmdDefault();
		}
		private void bnExit1_Click(object sender, System.EventArgs e) {
			// Closes without saving and without setting DialogResult.
			Close();
		}
	}
}
