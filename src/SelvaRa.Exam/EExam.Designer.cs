using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Exam
{
    partial class EExam
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EExam));
            this.dbeDescr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.dbeExamNbr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.dbmmoNotes = new PmtSoft.Windows.Forms.PmtRichTextBox();
            this.pmtLabel16 = new PmtSoft.Windows.Forms.PmtLabel();
            this.sqlSelectCommand1 = new System.Data.OleDb.OleDbCommand();
            this.sqlInsertCommand1 = new System.Data.OleDb.OleDbCommand();
            this.sqlUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
            this.sqlDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
            this.taExam = new System.Data.OleDb.OleDbDataAdapter();
            this.bindsqlMain = new System.Windows.Forms.BindingSource(this.components);
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindsqlMain)).BeginInit();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-9, 254);
            this.LineLabel.Size = new System.Drawing.Size(593, 2);
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(476, 20);
            this.shadow.Text = "Thêm/Sửa Kỳ Thi";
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
            this.bnOK1.Location = new System.Drawing.Point(292, 283);
            this.bnOK1.Click += new System.EventHandler(this.bnOK1_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(370, 283);
            this.bnExit1.Click += new System.EventHandler(this.bnExit1_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(486, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 330);
            this.stInfo.Size = new System.Drawing.Size(486, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 366;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(476, 20);
            this.lblTitle.Text = "Thêm/Sửa Kỳ Thi";
            // 
            // dbeDescr
            // 
            this.dbeDescr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dbeDescr.ForeColor = System.Drawing.Color.Navy;
            this.dbeDescr.Location = new System.Drawing.Point(127, 78);
            this.dbeDescr.Name = "dbeDescr";
            this.dbeDescr.Size = new System.Drawing.Size(315, 20);
            this.dbeDescr.TabIndex = 23;
            // 
            // dbeExamNbr
            // 
            this.dbeExamNbr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.dbeExamNbr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.dbeExamNbr.ForeColor = System.Drawing.Color.Navy;
            this.dbeExamNbr.Location = new System.Drawing.Point(127, 52);
            this.dbeExamNbr.Name = "dbeExamNbr";
            this.dbeExamNbr.Size = new System.Drawing.Size(86, 20);
            this.dbeExamNbr.TabIndex = 22;
            // 
            // pmtLabel2
            // 
            this.pmtLabel2.AutoSize = true;
            this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel2.Location = new System.Drawing.Point(43, 81);
            this.pmtLabel2.Name = "pmtLabel2";
            this.pmtLabel2.Size = new System.Drawing.Size(63, 13);
            this.pmtLabel2.TabIndex = 21;
            this.pmtLabel2.Text = "Tên kỳ thi";
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel1.Location = new System.Drawing.Point(43, 55);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new System.Drawing.Size(59, 13);
            this.pmtLabel1.TabIndex = 20;
            this.pmtLabel1.Text = "Mã kỳ thi";
            // 
            // dbmmoNotes
            // 
            this.dbmmoNotes.ForeColor = System.Drawing.Color.Navy;
            this.dbmmoNotes.Location = new System.Drawing.Point(127, 125);
            this.dbmmoNotes.Name = "dbmmoNotes";
            this.dbmmoNotes.Size = new System.Drawing.Size(315, 94);
            this.dbmmoNotes.TabIndex = 46;
            this.dbmmoNotes.Text = "";
            // 
            // pmtLabel16
            // 
            this.pmtLabel16.AutoSize = true;
            this.pmtLabel16.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.pmtLabel16.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel16.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel16.Location = new System.Drawing.Point(43, 125);
            this.pmtLabel16.Name = "pmtLabel16";
            this.pmtLabel16.Size = new System.Drawing.Size(48, 13);
            this.pmtLabel16.TabIndex = 45;
            this.pmtLabel16.Text = "Ghi chú";
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "Select * From Exam";
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "INSERT INTO [Exam] ([ExamID], [ExamNbr], [Descr], [FirstExecuteDate], [ManagerName" +
    "], [SecretaryName], [OptPaperCaption], [UsingGroupYN], [Status], [Notes]) VALUES" +
    " (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("ExamID", System.Data.OleDb.OleDbType.Guid, 0, "ExamID"),
            new System.Data.OleDb.OleDbParameter("ExamNbr", System.Data.OleDb.OleDbType.VarChar, 0, "ExamNbr"),
            new System.Data.OleDb.OleDbParameter("Descr", System.Data.OleDb.OleDbType.VarWChar, 0, "Descr"),
            new System.Data.OleDb.OleDbParameter("FirstExecuteDate", System.Data.OleDb.OleDbType.Date, 0, "FirstExecuteDate"),
            new System.Data.OleDb.OleDbParameter("ManagerName", System.Data.OleDb.OleDbType.VarWChar, 0, "ManagerName"),
            new System.Data.OleDb.OleDbParameter("SecretaryName", System.Data.OleDb.OleDbType.VarWChar, 0, "SecretaryName"),
            new System.Data.OleDb.OleDbParameter("OptPaperCaption", System.Data.OleDb.OleDbType.VarWChar, 0, "OptPaperCaption"),
            new System.Data.OleDb.OleDbParameter("UsingGroupYN", System.Data.OleDb.OleDbType.Boolean, 0, "UsingGroupYN"),
            new System.Data.OleDb.OleDbParameter("Status", System.Data.OleDb.OleDbType.Char, 0, "Status"),
            new System.Data.OleDb.OleDbParameter("Notes", System.Data.OleDb.OleDbType.LongVarWChar, 0, "Notes")});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = resources.GetString("sqlUpdateCommand1.CommandText");
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("ExamID", System.Data.OleDb.OleDbType.Guid, 0, "ExamID"),
            new System.Data.OleDb.OleDbParameter("ExamNbr", System.Data.OleDb.OleDbType.VarChar, 0, "ExamNbr"),
            new System.Data.OleDb.OleDbParameter("Descr", System.Data.OleDb.OleDbType.VarWChar, 0, "Descr"),
            new System.Data.OleDb.OleDbParameter("FirstExecuteDate", System.Data.OleDb.OleDbType.Date, 0, "FirstExecuteDate"),
            new System.Data.OleDb.OleDbParameter("ManagerName", System.Data.OleDb.OleDbType.VarWChar, 0, "ManagerName"),
            new System.Data.OleDb.OleDbParameter("SecretaryName", System.Data.OleDb.OleDbType.VarWChar, 0, "SecretaryName"),
            new System.Data.OleDb.OleDbParameter("OptPaperCaption", System.Data.OleDb.OleDbType.VarWChar, 0, "OptPaperCaption"),
            new System.Data.OleDb.OleDbParameter("UsingGroupYN", System.Data.OleDb.OleDbType.Boolean, 0, "UsingGroupYN"),
            new System.Data.OleDb.OleDbParameter("Status", System.Data.OleDb.OleDbType.Char, 0, "Status"),
            new System.Data.OleDb.OleDbParameter("Notes", System.Data.OleDb.OleDbType.LongVarWChar, 0, "Notes"),
            new System.Data.OleDb.OleDbParameter("Original_ExamID", System.Data.OleDb.OleDbType.Guid, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ExamID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "DELETE FROM [Exam] WHERE ([ExamID] = Original_ExamID)";
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("Original_ExamID", System.Data.OleDb.OleDbType.Guid, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ExamID", System.Data.DataRowVersion.Original, null)});
            // 
            // taExam
            // 
            this.taExam.DeleteCommand = this.sqlDeleteCommand1;
            this.taExam.InsertCommand = this.sqlInsertCommand1;
            this.taExam.SelectCommand = this.sqlSelectCommand1;
            this.taExam.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Exam", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ExamID", "ExamID"),
                        new System.Data.Common.DataColumnMapping("ExamNbr", "ExamNbr"),
                        new System.Data.Common.DataColumnMapping("Descr", "Descr"),
                        new System.Data.Common.DataColumnMapping("FirstExecuteDate", "FirstExecuteDate"),
                        new System.Data.Common.DataColumnMapping("ManagerName", "ManagerName"),
                        new System.Data.Common.DataColumnMapping("SecretaryName", "SecretaryName"),
                        new System.Data.Common.DataColumnMapping("OptPaperCaption", "OptPaperCaption"),
                        new System.Data.Common.DataColumnMapping("UsingGroupYN", "UsingGroupYN"),
                        new System.Data.Common.DataColumnMapping("Status", "Status"),
                        new System.Data.Common.DataColumnMapping("Notes", "Notes")})});
            this.taExam.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // EExam
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(486, 330);
            this.Controls.Add(this.pmtLabel1);
            this.Controls.Add(this.pmtLabel2);
            this.Controls.Add(this.dbeExamNbr);
            this.Controls.Add(this.dbeDescr);
            this.Controls.Add(this.dbmmoNotes);
            this.Controls.Add(this.pmtLabel16);
            this.Name = "EExam";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.Load += new System.EventHandler(this.EExam_Load);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.pmtLabel16, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.dbmmoNotes, 0);
            this.Controls.SetChildIndex(this.dbeDescr, 0);
            this.Controls.SetChildIndex(this.dbeExamNbr, 0);
            this.Controls.SetChildIndex(this.pmtLabel2, 0);
            this.Controls.SetChildIndex(this.pmtLabel1, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindsqlMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
