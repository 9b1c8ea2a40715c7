/*
 * Form for changing the number of question groups for the current subject. On load it reads the
 * subject row, shows the count of non-group questions, fills the controls and records the stored
 * group count. If any SwapPaper rows exist for the subject, the group-count input is disabled. On
 * OK with a changed count, SaveQuestions renumbers questions and reassigns their groups, SavePaper
 * then rewrites the group rows, and the form closes with DialogResult.Yes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Exam
{
	public class EStdPaper : FormBase 
	{
		private PmtSoft.Windows.Forms.PmtCustomPicker dbeExecDate;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel9;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel11;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel17;
		private	PmtSoft.Windows.Forms.PmtNumericUpDown dbeExecTimeAmt;
		private	PmtSoft.Windows.Forms.PmtNumericUpDown execH;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel21;
		private	PmtSoft.Windows.Forms.PmtNumericUpDown execM;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel4;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel3;
		private PmtSoft.Windows.Forms.PmtLabel pmtLabel5;
		private PmtSoft.Windows.Forms.PmtLabel lblNoOfQuest;
		public PmtSoft.Windows.Forms.PmtNumericUpDown dbeGroupCount;
		private System.Windows.Forms.GroupBox groupBox1;

        private System.ComponentModel.IContainer components = null;
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{ components.Dispose(); }
				
			base.Dispose( disposing );
		}

		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EStdPaper));
			this.dbeExecDate = new PmtSoft.Windows.Forms.PmtCustomPicker();
			this.pmtLabel9 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel11 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel17 = new PmtSoft.Windows.Forms.PmtLabel();
			this.dbeExecTimeAmt = new PmtSoft.Windows.Forms.PmtNumericUpDown();
			this.execH = new PmtSoft.Windows.Forms.PmtNumericUpDown();
			this.pmtLabel21 = new PmtSoft.Windows.Forms.PmtLabel();
			this.execM = new PmtSoft.Windows.Forms.PmtNumericUpDown();
			this.dbeGroupCount = new PmtSoft.Windows.Forms.PmtNumericUpDown();
			this.pmtLabel4 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel3 = new PmtSoft.Windows.Forms.PmtLabel();
			this.pmtLabel5 = new PmtSoft.Windows.Forms.PmtLabel();
			this.lblNoOfQuest = new PmtSoft.Windows.Forms.PmtLabel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.lblTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dbeExecTimeAmt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.execH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.execM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dbeGroupCount)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// LineLabel
			// 
			this.LineLabel.Location = new System.Drawing.Point(-8, 194);
			this.LineLabel.Size = new System.Drawing.Size(580, 2);
			// 
			// shadow
			// 
			this.shadow.Size = new System.Drawing.Size(321, 20);
			this.shadow.Text = "Sửa Số Nhóm";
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
			this.bnExit1.Location = new System.Drawing.Point(254, 213);
			this.bnExit1.Click += new System.EventHandler(this.bnExit1_Click);
			// 
			// bnOK1
			// 
			this.bnOK1.Location = new System.Drawing.Point(191, 213);
			this.bnOK1.Click += new System.EventHandler(this.bnOK1_Click);
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size(331, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 229);
			this.stInfo.Size = new System.Drawing.Size(331, 24);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 211;
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(321, 20);
			this.lblTitle.Text = "Sửa Số Nhóm";
			// 
			// dbeExecDate
			// 
			this.dbeExecDate.CustomFormat = "dd/MM/yyyy";
			this.dbeExecDate.CustomText = "";
			this.dbeExecDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dbeExecDate.Location = new System.Drawing.Point(135, 102);
			this.dbeExecDate.Name = "dbeExecDate";
			this.dbeExecDate.Size = new System.Drawing.Size(129, 20);
			this.dbeExecDate.TabIndex = 4;
			// 
			// pmtLabel9
			// 
			this.pmtLabel9.AutoSize = true;
			this.pmtLabel9.Font = new System.Drawing.Font("Tahoma", 8F);
			this.pmtLabel9.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel9.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel9.Location = new System.Drawing.Point(6, 108);
			this.pmtLabel9.Name = "pmtLabel9";
			this.pmtLabel9.Size = new System.Drawing.Size(47, 13);
			this.pmtLabel9.TabIndex = 79;
			this.pmtLabel9.Text = "Ngày thi";
			// 
			// pmtLabel11
			// 
			this.pmtLabel11.AutoSize = true;
			this.pmtLabel11.Font = new System.Drawing.Font("Tahoma", 8F);
			this.pmtLabel11.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel11.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel11.Location = new System.Drawing.Point(6, 157);
			this.pmtLabel11.Name = "pmtLabel11";
			this.pmtLabel11.Size = new System.Drawing.Size(37, 13);
			this.pmtLabel11.TabIndex = 81;
			this.pmtLabel11.Text = "Giờ thi";
			// 
			// pmtLabel17
			// 
			this.pmtLabel17.AutoSize = true;
			this.pmtLabel17.Font = new System.Drawing.Font("Tahoma", 8F);
			this.pmtLabel17.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel17.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel17.Location = new System.Drawing.Point(6, 197);
			this.pmtLabel17.Name = "pmtLabel17";
			this.pmtLabel17.Size = new System.Drawing.Size(86, 13);
			this.pmtLabel17.TabIndex = 85;
			this.pmtLabel17.Text = "Thời gian làm bài";
			// 
			// dbeExecTimeAmt
			// 
			this.dbeExecTimeAmt.ForeColor = System.Drawing.Color.Navy;
			this.dbeExecTimeAmt.Location = new System.Drawing.Point(135, 195);
			this.dbeExecTimeAmt.Name = "dbeExecTimeAmt";
			this.dbeExecTimeAmt.Size = new System.Drawing.Size(65, 20);
			this.dbeExecTimeAmt.TabIndex = 7;
			// 
			// execH
			// 
			this.execH.ForeColor = System.Drawing.Color.Navy;
			this.execH.Location = new System.Drawing.Point(135, 150);
			this.execH.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
			this.execH.Name = "execH";
			this.execH.Size = new System.Drawing.Size(53, 20);
			this.execH.TabIndex = 5;
			// 
			// pmtLabel21
			// 
			this.pmtLabel21.AutoSize = true;
			this.pmtLabel21.Font = new System.Drawing.Font("Tahoma", 8F);
			this.pmtLabel21.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel21.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel21.Location = new System.Drawing.Point(188, 154);
			this.pmtLabel21.Name = "pmtLabel21";
			this.pmtLabel21.Size = new System.Drawing.Size(21, 13);
			this.pmtLabel21.TabIndex = 98;
			this.pmtLabel21.Text = "giờ";
			// 
			// execM
			// 
			this.execM.ForeColor = System.Drawing.Color.Navy;
			this.execM.Location = new System.Drawing.Point(211, 150);
			this.execM.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
			this.execM.Name = "execM";
			this.execM.Size = new System.Drawing.Size(53, 20);
			this.execM.TabIndex = 6;
			// 
			// dbeGroupCount
			// 
			this.dbeGroupCount.ForeColor = System.Drawing.Color.Navy;
			this.dbeGroupCount.Location = new System.Drawing.Point(162, 105);
			this.dbeGroupCount.Name = "dbeGroupCount";
			this.dbeGroupCount.Size = new System.Drawing.Size(53, 20);
			this.dbeGroupCount.TabIndex = 3;
			// 
			// pmtLabel4
			// 
			this.pmtLabel4.AutoSize = true;
			this.pmtLabel4.Font = new System.Drawing.Font("Tahoma", 8F);
			this.pmtLabel4.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel4.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel4.Location = new System.Drawing.Point(88, 107);
			this.pmtLabel4.Name = "pmtLabel4";
			this.pmtLabel4.Size = new System.Drawing.Size(48, 13);
			this.pmtLabel4.TabIndex = 100;
			this.pmtLabel4.Text = "Số nhóm";
			// 
			// pmtLabel3
			// 
			this.pmtLabel3.AutoSize = true;
			this.pmtLabel3.Font = new System.Drawing.Font("Tahoma", 8F);
			this.pmtLabel3.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel3.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel3.Location = new System.Drawing.Point(264, 154);
			this.pmtLabel3.Name = "pmtLabel3";
			this.pmtLabel3.Size = new System.Drawing.Size(29, 13);
			this.pmtLabel3.TabIndex = 106;
			this.pmtLabel3.Text = "phút";
			// 
			// pmtLabel5
			// 
			this.pmtLabel5.AutoSize = true;
			this.pmtLabel5.Font = new System.Drawing.Font("Tahoma", 8F);
			this.pmtLabel5.FontShadow = System.Drawing.Color.Transparent;
			this.pmtLabel5.ForeColor = System.Drawing.Color.Navy;
			this.pmtLabel5.Location = new System.Drawing.Point(6, 16);
			this.pmtLabel5.Name = "pmtLabel5";
			this.pmtLabel5.Size = new System.Drawing.Size(56, 13);
			this.pmtLabel5.TabIndex = 102;
			this.pmtLabel5.Text = "Số câu hỏi";
			// 
			// lblNoOfQuest
			// 
			this.lblNoOfQuest.BackColor = System.Drawing.Color.White;
			this.lblNoOfQuest.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblNoOfQuest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblNoOfQuest.FontShadow = System.Drawing.Color.Transparent;
			this.lblNoOfQuest.ForeColor = System.Drawing.Color.Navy;
			this.lblNoOfQuest.Location = new System.Drawing.Point(135, 14);
			this.lblNoOfQuest.Name = "lblNoOfQuest";
			this.lblNoOfQuest.Size = new System.Drawing.Size(129, 22);
			this.lblNoOfQuest.TabIndex = 103;
			this.lblNoOfQuest.Text = " ";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.pmtLabel5);
			this.groupBox1.Controls.Add(this.pmtLabel3);
			this.groupBox1.Controls.Add(this.execM);
			this.groupBox1.Controls.Add(this.execH);
			this.groupBox1.Controls.Add(this.pmtLabel21);
			this.groupBox1.Controls.Add(this.lblNoOfQuest);
			this.groupBox1.Controls.Add(this.pmtLabel11);
			this.groupBox1.Controls.Add(this.pmtLabel17);
			this.groupBox1.Controls.Add(this.dbeExecTimeAmt);
			this.groupBox1.Controls.Add(this.dbeExecDate);
			this.groupBox1.Controls.Add(this.pmtLabel9);
			this.groupBox1.Location = new System.Drawing.Point(18, 26);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 37);
			this.groupBox1.TabIndex = 107;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "groupBox1";
			this.groupBox1.Visible = false;
			// 
			// EStdPaper
			// 
			this.AllowSizing = false;
			this.ClientSize = new System.Drawing.Size(331, 253);
			this.Controls.Add(this.pmtLabel4);
			this.Controls.Add(this.dbeGroupCount);
			this.Controls.Add(this.groupBox1);
			this.Name = "EStdPaper";
			this.ShowInTaskbar = true;
			this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
			this.Load += new System.EventHandler(this.EStdPaper_Load);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.bnOK1, 0);
			this.Controls.SetChildIndex(this.bnExit1, 0);
			this.Controls.SetChildIndex(this.dbeGroupCount, 0);
			this.Controls.SetChildIndex(this.pmtLabel4, 0);
			this.Controls.SetChildIndex(this.LineLabel, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.lblTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dbeExecTimeAmt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.execH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.execM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dbeGroupCount)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		
		#region Main's methods	
		/// <summary>
		/// Returned as the form's DialogResult on close; it stays No unless a group-count change
		/// was saved.
		/// </summary>
		System.Windows.Forms.DialogResult result = System.Windows.Forms.DialogResult.No;
		/// <summary>
		/// Group count as loaded; RunCmdDefault compares the input against it to detect a change.
		/// </summary>
		int oldGroupCount = 0;
		DataTable subjectTable = new DataTable();


		public EStdPaper()
		{
			InitializeComponent();
		}
		
		private void PopulateData(DataRow pDr)
		{
				#region Paper GroupCount
				// Conversion failures such as a DBNull GroupCount are swallowed, which leaves the
				// control at its default and oldGroupCount at 0.
				try
				{
					dbeGroupCount.Value = Convert.ToInt16(pDr["GroupCount"]);
					oldGroupCount = (int)dbeGroupCount.Value;
				}
				catch{}
					
				#endregion
				#region Paper ExecuteDate
				if (pDr["ExecuteDate"] != DBNull.Value)
				{
					dbeExecDate.Value = (DateTime)pDr["ExecuteDate"];
				}
				#endregion 
				#region Paper ExecuteTime
				if ((pDr["ExecuteTime"] != DBNull.Value))
				{
							// Only the hour and minute of ExecuteTime are shown.
							DateTime v_t = (DateTime)pDr["ExecuteTime"];
							execH.Value = v_t.Hour;
							execM.Value = v_t.Minute;
				}
				#endregion 

            DataTable v_dt = DbConnect.Select("Select * From SwapPaper Where SubjectID=" + PublicVars.CurSubjectID);
            if (v_dt.Rows.Count > 0)
                dbeGroupCount.Enabled = false;
		}
		#endregion



		private void EStdPaper_Load(object sender, System.EventArgs e)
		{
            // The label is set from the cached count and then overwritten by a fresh count of
            // non-group questions. If no subject matches, Rows[0] throws.
            subjectTable = DbConnect.Select("Select * From Subject Where SubjectNbr=?", new OleDbParameter("SubjectNbr", PublicVars.CurSubject));
            lblNoOfQuest.Text = PublicVars.RealNumOfQuests.ToString();

            int v_count = (int)DbConnect.Select("Select count(questionnbr) From Question Where SubjectID=" + PublicVars.CurSubjectID + " And GroupYN=false").Rows[0][0];
            lblNoOfQuest.Text = v_count.ToString();


			PopulateData(subjectTable.Rows[0]); // Populate data
		}

        protected override void RunCmdDefault()
        {
            // Nothing is saved unless the input is enabled and its value differs from the loaded
            // count.
            if (dbeGroupCount.Enabled && oldGroupCount != (int)dbeGroupCount.Value) // Thay đổi số nhóm
            {
                // Confirmation is asked only when both the old and new counts are positive, so a
                // change from or to 0 goes ahead without asking.
                if (oldGroupCount != (int)dbeGroupCount.Value && oldGroupCount > 0 && 0 < (int)dbeGroupCount.Value)
                {
                    if (MsgBox.Show("Số nhóm đã thay đổi.\nSố nhóm cũ: " + oldGroupCount.ToString() + ".\nSố nhóm mới: " + dbeGroupCount.Value.ToString() + ".\nTiếp tục tạo?"
                        , PublicVars.msgTitle, MsgBoxButton.YesNo, MsgBoxIcon.Question) != DialogResult.Yes)
                        return;
                }

                // If the count grew from a nonzero value, "" leaves question GroupNo untouched; 0
                // moves every question to group 0. Any other value pulls higher, zero and null
                // groups into the new last group. For example, going from 3 to 2 calls
                // SaveQuestions("2"), which moves group-3 questions into group 2.
                if (dbeGroupCount.Value > oldGroupCount && oldGroupCount > 0)
                    SaveQuestions("");
                else if (dbeGroupCount.Value == 0)
                    SaveQuestions("0");
                else
                    SaveQuestions(dbeGroupCount.Value.ToString());
                SavePaper(Convert.ToInt16(dbeGroupCount.Value), PublicVars.CurSubjectID);
                
                result = DialogResult.Yes;
            }
            // Reached on every path except a declined confirmation, which returns without closing.
            bnExit1_Click(null, null);
        }

        private void bnOK1_Click(object sender, System.EventArgs e)
        {
            RunCmdDefault();
        }

        private void bnExit1_Click(object sender, System.EventArgs e)
        {
            DialogResult = result;
            Close();
        }
      

        private void SavePaper(int pgroupCount, string SubjectID)
        {
            // Counts the group rows that exist before any deletion; the insert loop below starts
            // after this count.
            DataTable v_dt = DbConnect.Select("Select count(*) as sl From SamplePaperGroup Where PaperID=" + PubFuncs.ToGuid(SubjectID));
            int v_counter = (int)v_dt.Rows[0][0];
            // A count below 2 is stored as 0, which matches LoadSamplePaper treating one or zero
            // group rows as a flat paper.
            if (pgroupCount < 2)
                pgroupCount = 0;

            DbConnect.ExecSql("Delete From SamplePaperGroup Where PaperID=" + PubFuncs.ToGuid(SubjectID) + " And GroupNo>" + pgroupCount);
            DbConnect.ExecSql("Update Subject Set GroupCount=" + pgroupCount + " Where SubjectID=" + PubFuncs.ToGuid(SubjectID));



            // Adds the missing group numbers. For example, with 2 existing rows and a new count of
            // 4, rows 3 and 4 are inserted; when shrinking, the loop does not run.
            for (int i = v_counter + 1; i <= pgroupCount; i++)
            {
                DbConnect.ExecSql("Insert Into SamplePaperGroup (PaperID, GroupNo)" +
                        "Values(" + PubFuncs.ToGuid(SubjectID) + "," + i + ")");
            }
        }        
        
        /// <summary>
        /// Renumbers the top-level questions in steps of 100. A group parent's children get the
        /// parent's number plus their ChildOrderNo, and the counter advances 100 per child. For
        /// example, a plain question gets 100, a following group parent with 3 children gets 200,
        /// its children get 200 plus ChildOrderNo, and the next question gets 500.
        /// </summary>
        public static void SaveQuestions(string pGroup)
        {

            DataTable v_dt = DbConnect.Select("Select * From Question Where SubjectID=" + PubFuncs.ToGuid(PublicVars.CurSubjectID) + " And ChildYN=false Order By TestOrderNo");
            DataTable v_dt2 = null;

            int counter = 100;
            foreach (DataRow dr in v_dt.Rows)
            {
                DbConnect.ExecSql("Update Question Set TestOrderNo=" + counter + " Where QuestionID=" + PubFuncs.ToGuid(dr["QuestionID"]));
                if (dr["GroupYN"].ToString() == "True")
                {
                    v_dt2 = DbConnect.Select("Select * From Question Where ParentID=" + PubFuncs.ToGuid(dr["QuestionID"]) + " And GroupYN=False Order By ChildOrderNo");
                    foreach (DataRow dr2 in v_dt2.Rows)
                    {
                        DbConnect.ExecSql("Update Question Set TestOrderNo=" + (counter + (int)dr2["ChildOrderNo"]) + " Where QuestionID=" + PubFuncs.ToGuid(dr2["QuestionID"]));
                    }
                    if (v_dt2.Rows.Count > 0)
                        counter += (v_dt2.Rows.Count - 1) * 100;
                }
                counter += 100;
            }

            // With an empty argument, group assignments are left unchanged.
            if (pGroup != "")
                DbConnect.ExecSql("Update Question Set GroupNo=" + pGroup + " Where SubjectID=" + PublicVars.CurSubjectID + " And (GroupNo>" + pGroup + " Or GroupNo = 0 Or GroupNo Is Null)");

            
            // Refreshes the cached question count after the renumbering.
            PublicVars.RealNumOfQuests = PublicVars.CountQuestions(PublicVars.CurSubjectID);
        }


        /// <summary>
        /// Collects the numbers of top-level questions whose TheAnswer is outside 1 to 5. It also
        /// adds the distinct parent numbers of child questions with such an answer. Each number
        /// becomes one tab-indented line, and the result is an empty string when none are found.
        /// </summary>
        string GetInvalidAnswerQuestionNbrs(string pID)
        {
            ArrayList v_nos = new ArrayList();
            DataTable v_dt2;
            DataTable v_dt = DbConnect.Select("Select QuestionNbr From Question Where SubjectID=" + 
                        PubFuncs.ToGuid(pID) + " And GroupYN=False And ChildYN=False And (TheAnswer<1 Or TheAnswer>5)");
            foreach (DataRow dr in v_dt.Rows)
            {
                v_nos.Add(dr[0].ToString());
            }

            v_dt2 = DbConnect.Select("Select Distinct QuestionNbr From Question Where QuestionID in (Select ParentID From Question Where ChildYN=True And (TheAnswer<1 Or TheAnswer>5)" +
                "And SubjectID=" + PubFuncs.ToGuid(pID) + ")");
            foreach (DataRow dr in v_dt2.Rows)
            {
                v_nos.Add(dr[0].ToString());
            }

            string v_errorNbr = "";
            foreach (Object o in v_nos)
            {
                v_errorNbr += "\t\t" + o.ToString() + "\n";
            }

            return v_errorNbr;
        }


    }
}
