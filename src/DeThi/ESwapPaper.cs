/*
 * Creates or renumbers a SwapPaper record. On load it fills the whole SwapPaper table, adds a row
 * when no PaperID was given, and binds the text box to that one row through a filter. Saving
 * checks that the number is unique within the subject and writes the table back. For a new paper
 * it then seeds question rows and dethi/hoanvi entries; for a changed number it rewrites those
 * entries instead. Closing after saving a new paper opens its editor.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
namespace SelvaRa.Exam
{
	public class ESwapPaper:FormBase
	{
		private System.ComponentModel.IContainer components=null;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel1;
		private PmtSoft.Windows.Forms.PmtTextBox txtNbr;
		private System.Windows.Forms.Button bnOK;
		private System.Windows.Forms.Button bnExit;
		private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
		private System.Data.OleDb.OleDbCommand oleDbInsertCommand1;
		private System.Data.OleDb.OleDbCommand sqlUpdateCommand1;
		private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
		private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
		private System.Windows.Forms.BindingSource bindingSource1;

		/// <summary>
		/// Empty means a new paper is created on load. Set it before showing the form to edit an
		/// existing paper.
		/// </summary>
		public string PaperID="";		
		public string StdPaperID="";		//Mã gốc
		DataTable dt=new DataTable();
		bool Existed=false;
		/// <summary>
		/// Number as first loaded. Compared with the text box to detect renumbering, and used as
		/// the old key when rewriting dethi and hoanvi.
		/// </summary>
		string PaperNbr="";
		public ESwapPaper()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ESwapPaper));
            this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txtNbr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.bnOK = new System.Windows.Forms.Button();
            this.bnExit = new System.Windows.Forms.Button();
            this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbInsertCommand1 = new System.Data.OleDb.OleDbCommand();
            this.sqlUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-93, 171);
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(349, 20);
            this.shadow.Text = "Đổi Mã Đề Thi";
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
            this.panelHeader.Size = new System.Drawing.Size(359, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 195);
            this.stInfo.Size = new System.Drawing.Size(359, 24);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 239;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(349, 20);
            this.lblTitle.Text = "Đổi Mã Đề Thi";
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel1.Location = new System.Drawing.Point(109, 99);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new System.Drawing.Size(51, 13);
            this.pmtLabel1.TabIndex = 2;
            this.pmtLabel1.Text = "Mã đề thi";
            // 
            // txtNbr
            // 
            this.txtNbr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtNbr.ForeColor = System.Drawing.Color.Navy;
            this.txtNbr.Location = new System.Drawing.Point(166, 96);
            this.txtNbr.Name = "txtNbr";
            this.txtNbr.Size = new System.Drawing.Size(60, 20);
            this.txtNbr.TabIndex = 3;
            // 
            // bnOK
            // 
            this.bnOK.ForeColor = System.Drawing.Color.Navy;
            this.bnOK.Location = new System.Drawing.Point(166, 184);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(75, 23);
            this.bnOK.TabIndex = 10;
            this.bnOK.Text = "Lưu";
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnExit
            // 
            this.bnExit.ForeColor = System.Drawing.Color.Navy;
            this.bnExit.Location = new System.Drawing.Point(247, 184);
            this.bnExit.Name = "bnExit";
            this.bnExit.Size = new System.Drawing.Size(75, 23);
            this.bnExit.TabIndex = 11;
            this.bnExit.Text = "Thoát";
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // oleDbSelectCommand1
            // 
            this.oleDbSelectCommand1.CommandText = "Select * From SwapPaper";
            // 
            // oleDbInsertCommand1
            // 
            this.oleDbInsertCommand1.CommandText = "INSERT INTO [SwapPaper] ([PaperID], [PaperNbr], [SubjectID], [Content], [LockedDa" +
                "te], [LockedBy], [LockedYN], [HeaderID], [FooterID], [TemplateID], [StdPaperID]) VALUES (?, ?, " +
                "?, ?, ?, ?, ?, ?, ?, ?, ?)";
            this.oleDbInsertCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("PaperID", System.Data.OleDb.OleDbType.Guid, 0, "PaperID"),
            new System.Data.OleDb.OleDbParameter("PaperNbr", System.Data.OleDb.OleDbType.VarChar, 0, "PaperNbr"),
            new System.Data.OleDb.OleDbParameter("SubjectID", System.Data.OleDb.OleDbType.Guid, 0, "SubjectID"),
            new System.Data.OleDb.OleDbParameter("Content", System.Data.OleDb.OleDbType.VarBinary, 0, "Content"),
            new System.Data.OleDb.OleDbParameter("LockedDate", System.Data.OleDb.OleDbType.Date, 0, "LockedDate"),
            new System.Data.OleDb.OleDbParameter("LockedBy", System.Data.OleDb.OleDbType.VarWChar, 0, "LockedBy"),
            new System.Data.OleDb.OleDbParameter("LockedYN", System.Data.OleDb.OleDbType.Boolean, 0, "LockedYN"),
            new System.Data.OleDb.OleDbParameter("HeaderID", System.Data.OleDb.OleDbType.Guid, 0, "HeaderID"),
            new System.Data.OleDb.OleDbParameter("FooterID", System.Data.OleDb.OleDbType.Guid, 0, "FooterID"),
            new System.Data.OleDb.OleDbParameter("TemplateID", System.Data.OleDb.OleDbType.Guid, 0, "TemplateID"),
            new System.Data.OleDb.OleDbParameter("StdPaperID", System.Data.OleDb.OleDbType.Guid, 0, "StdPaperID")});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = resources.GetString("sqlUpdateCommand1.CommandText");
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("PaperID", System.Data.OleDb.OleDbType.Guid, 0, "PaperID"),
            new System.Data.OleDb.OleDbParameter("PaperNbr", System.Data.OleDb.OleDbType.VarChar, 0, "PaperNbr"),
            new System.Data.OleDb.OleDbParameter("SubjectID", System.Data.OleDb.OleDbType.Guid, 0, "SubjectID"),
            new System.Data.OleDb.OleDbParameter("Content", System.Data.OleDb.OleDbType.VarBinary, 0, "Content"),
            new System.Data.OleDb.OleDbParameter("LockedDate", System.Data.OleDb.OleDbType.Date, 0, "LockedDate"),
            new System.Data.OleDb.OleDbParameter("LockedBy", System.Data.OleDb.OleDbType.VarWChar, 0, "LockedBy"),
            new System.Data.OleDb.OleDbParameter("LockedYN", System.Data.OleDb.OleDbType.Boolean, 0, "LockedYN"),
            new System.Data.OleDb.OleDbParameter("HeaderID", System.Data.OleDb.OleDbType.Guid, 0, "HeaderID"),
            new System.Data.OleDb.OleDbParameter("FooterID", System.Data.OleDb.OleDbType.Guid, 0, "FooterID"),
            new System.Data.OleDb.OleDbParameter("TemplateID", System.Data.OleDb.OleDbType.Guid, 0, "TemplateID"),
            new System.Data.OleDb.OleDbParameter("Original_PaperID", System.Data.OleDb.OleDbType.Guid, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "PaperID", System.Data.DataRowVersion.Original, null)});
            // 
            // oleDbDeleteCommand1
            // 
            this.oleDbDeleteCommand1.CommandText = "DELETE FROM [SwapPaper] WHERE ([PaperID] = Original_PaperID)";
            this.oleDbDeleteCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("Original_PaperID", System.Data.OleDb.OleDbType.Guid, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "PaperID", System.Data.DataRowVersion.Original, null)});
            // 
            // oleDbDataAdapter1
            // 
            this.oleDbDataAdapter1.DeleteCommand = this.oleDbDeleteCommand1;
            this.oleDbDataAdapter1.InsertCommand = this.oleDbInsertCommand1;
            this.oleDbDataAdapter1.SelectCommand = this.oleDbSelectCommand1;
            this.oleDbDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "SwapPaper", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("PaperID", "PaperID"),
                        new System.Data.Common.DataColumnMapping("PaperNbr", "PaperNbr"),
                        new System.Data.Common.DataColumnMapping("SubjectID", "SubjectID"),
                        new System.Data.Common.DataColumnMapping("Content", "Content"),
                        new System.Data.Common.DataColumnMapping("LockedDate", "LockedDate"),
                        new System.Data.Common.DataColumnMapping("LockedBy", "LockedBy"),
                        new System.Data.Common.DataColumnMapping("LockedYN", "LockedYN"),
                        new System.Data.Common.DataColumnMapping("HeaderID", "HeaderID"),
                        new System.Data.Common.DataColumnMapping("FooterID", "FooterID"),
                        new System.Data.Common.DataColumnMapping("TemplateID", "TemplateID")})});
            this.oleDbDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // ESwapPaper
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(359, 219);
            this.Controls.Add(this.pmtLabel1);
            this.Controls.Add(this.txtNbr);
            this.Controls.Add(this.bnExit);
            this.Controls.Add(this.bnOK);
            this.Name = "ESwapPaper";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.Load += new System.EventHandler(this.EPaper_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExamPaper_FormClosed);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.bnOK, 0);
            this.Controls.SetChildIndex(this.bnExit, 0);
            this.Controls.SetChildIndex(this.txtNbr, 0);
            this.Controls.SetChildIndex(this.pmtLabel1, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void EPaper_Load(object sender, EventArgs e)
		{
			oleDbSelectCommand1.Connection=oleDbConnection;
			oleDbInsertCommand1.Connection=oleDbConnection;
			sqlUpdateCommand1.Connection=oleDbConnection;
			// Must be worked out before PaperID is filled in below, or a new paper would count as
			// existing.
			Existed=(PaperID!="");

			oleDbDataAdapter1.Fill(dt);		
			bindingSource1=new BindingSource(dt,dt.TableName);
			if(PaperID=="")
			{
				PaperID=PubFuncs.GetNewGUID();
				DataRow p=dt.NewRow();
				p["PaperID"]=PaperID;
				p["StdPaperID"]=StdPaperID;
				p["SubjectID"]=PublicVars.CurSubjectID;
				p["PaperNbr"]=Sample.RandCode.getmade().ToString();
				dt.Rows.Add(p);				
			}
			// Convert turns the string into a Guid so the filter can match the Guid column. This
			// leaves the binding on only this paper's row.
			bindingSource1.Filter="PaperID=Convert('" + PaperID + "','System.Guid')" ;
			txtNbr.DataBindings.Add("Text",bindingSource1,"PaperNbr",false,DataSourceUpdateMode.OnValidation);
			// Read after binding, so it holds the stored number or the generated one.
			PaperNbr=txtNbr.Text;
		}

		private void bnExit_Click(object sender, EventArgs e)
		{
			Close();			
		}

		private static string SqlQuote(string s)
		{
			// Doubles single quotes for the string-built Exec calls. For example, O'Neil becomes
			// O''Neil, and null becomes empty.
			return s==null?"":s.Replace("'","''");
		}

		protected override void RunCmdDefault()
		{
			txtNbr.Text=txtNbr.Text.Trim();
			if(txtNbr.Text.Trim()=="")
			{
				MsgBox.Show("Chưa nhập mã đề thi!");
				txtNbr.Focus();
				return;
			}
			if(!Existed || PaperNbr!=txtNbr.Text.Trim())
			{
				// Subject id and number are compared as one string. The second parameter excludes
				// this paper's own old key; for a new paper it is the subject id alone.
				DataTable d=DbConnect.Select("Select * From SwapPaper Where CStr(SubjectID)+PaperNbr=? And CStr(SubjectID)+PaperNbr<>?",new OleDbParameter[]{new OleDbParameter("p1",PubFuncs.ToGuid(PublicVars.CurSubjectID)+txtNbr.Text),new OleDbParameter("p2",PubFuncs.ToGuid(PublicVars.CurSubjectID)+(Existed?PaperNbr:""))});
				if (d.Rows.Count>0)
				{
					MsgBox.Show("Mã đề thi có rồi!");		
					txtNbr.Focus();
					return;
				}
			}
			// The binding only updates on validation, so this pushes the text box value into the
			// row before Update writes it.
			bindingSource1.EndEdit();
			oleDbDataAdapter1.Update(dt);
			if(!Existed)
			{
				CreateSwapPaper(PaperID,StdPaperID);
				DbConnect.ExecSql("Exec proc_HoanviDel '"+SqlQuote(PublicVars.CurSubject)+"','"+SqlQuote(txtNbr.Text)+"'");
				// Any failure of this insert is ignored, so proc_HoanviAdd still runs.
				try
				{
					DbConnect.ExecSql("Insert Into dethi values(?,?)",new OleDbParameter[]{new OleDbParameter("p1",PublicVars.CurSubject),new OleDbParameter("p2",txtNbr.Text)});				
				}
				catch{}
				DbConnect.ExecSql("Exec proc_HoanviAdd '"+SqlQuote(PublicVars.CurSubject)+"','"+SqlQuote(txtNbr.Text)+"'");	
			}
			else
			{
				if(txtNbr.Text!=PaperNbr)
				{
					DbConnect.ExecSql("Update dethi set made=? Where mamon=? And made=?",new OleDbParameter[]{new OleDbParameter("p1",txtNbr.Text),new OleDbParameter("p2",PublicVars.CurSubject),new OleDbParameter("p3",PaperNbr)});
					DbConnect.ExecSql("Update hoanvi set made=? Where mamon=? And made=?",new OleDbParameter[]{new OleDbParameter("p1",txtNbr.Text),new OleDbParameter("p2",PublicVars.CurSubject),new OleDbParameter("p3",PaperNbr)});
					// For exam HK1, subject TOAN and old number 101, this gives
					// ExamDir\HK1_TOAN_101.doc.
					string fName=PublicVars.ExamDir+"\\"+PublicVars.CurExam+"_"+PublicVars.CurSubject+"_"+PaperNbr+".doc";
					if(System.IO.File.Exists(fName))
					{
						try
						{
							System.IO.File.Delete(fName);
						}
						catch
						{
						}
						// Shown whenever the file existed, even if the delete failed, because
						// errors are swallowed.
						MsgBox.Show("Mã đề thi thay đổi, file đề thi cũ đã hủy.\nCần in lại đề thi (với mã đề thi mới).");
					}	
				}
			}
			// Set before Close so ExamPaper_FormClosed sees Yes.
			DialogResult=DialogResult.Yes;
			Close();
		}

		private void bnOK_Click(object sender, EventArgs e)
		{
			RunCmdDefault();
		}

		private void ExamPaper_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Only a newly created paper that was saved opens the editor, on its new PaperID.
			if(!Existed && DialogResult==DialogResult.Yes)
			{				
				ESwapEditor f=new ESwapEditor();				
				f.PaperID=this.PaperID;
				f.ShowDialog(Owner);	
			}
		}

		/// <summary>
		/// Adds one SwapPaperQuestion row per Question row whose SubjectID equals subid. OrderNo
		/// comes from TestOrderNo, and the answers are kept in order 1 to 5. Each question takes
		/// its own ExecSql call.
		/// </summary>
		public static void CreateSwapPaper(string PaperID,string subid)
		{
			DataTable t=DbConnect.Select("Select QuestionID, TestOrderNo FROM Question Where SubjectID="+PubFuncs.ToGuid(subid));
			foreach(DataRow r in t.Rows)
			{
				DbConnect.ExecSql("INSERT INTO SwapPaperQuestion(PaperID,QuestionID,OrderNo,Answer1,Answer2,Answer3,Answer4,Answer5) VALUES("+PubFuncs.ToGuid(PaperID)+","+PubFuncs.ToGuid(r["QuestionID"])+","+r["TestOrderNo"]+",1,2,3,4,5)");
			}
		}
	}
}
