/*
 * Adds or edits one header or footer template in the HFFT table on the main connection. The name
 * is typed in a text box, and the content is edited in an embedded Word control. On load, an
 * existing record is read and the control is pointed at a blank file. Stored content is written
 * into the document only in AfterRunWord, once Word is running. Saving reads the document back as
 * bytes, then either inserts a record with a new GUID or updates the existing one, and closes with
 * DialogResult.Yes.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using SelvaRa.WordApp;

namespace SelvaRa.Lists
{
    /// <summary>
    /// Thêm/sửa một Header hoặc Footer (bảng HFFT của System.dat), nội dung soạn trong Word.
    /// </summary>
    public class HfftEditor : FormBase
    {
        /// <summary>
        /// An empty value means a new template. After an insert it holds the new id, so the caller
        /// can read it.
        /// </summary>
        public string HfftID = "";
        /// <summary>
        /// Sets the title text and the HeaderYN value written on insert.
        /// </summary>
        public bool IsHeader = true;
        /// <summary>
        /// Stays null for a new template, so AfterRunWord has nothing to load.
        /// </summary>
        DataTable dt;

        private System.ComponentModel.IContainer components = null;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel2;
        private PmtSoft.Windows.Forms.PmtTextBox txtDescr;
        private SelvaRa.WordApp.WordControl oWeb;

        public HfftEditor()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void HfftEditor_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "Nội Dung " + (IsHeader ? "Header" : "Footer");
            if (HfftID != "")
            {
                // The id is placed into the SQL through PubFuncs.ToGuid rather than passed as a
                // parameter.
                dt = DbConnect.Select("Select * From HFFT Where HFFTID=" + PubFuncs.ToGuid(HfftID), DbConnect.CnMain);
                if (dt.Rows.Count > 0)
                    txtDescr.Text = dt.Rows[0]["Descr"].ToString();
            }
            //Không cho sửa tên mẫu mặc định
            if (PubFuncs.ToGuid(HfftID) == PublicVars.DefaultHeader || PubFuncs.ToGuid(HfftID) == PublicVars.DefaultFooter)
                txtDescr.Enabled = false;
            // Opens the blank file to start Word. Loading the saved content waits for
            // AfterRunWord.
            oWeb.Navigate(WordCommon.BlankFileName);
        }

        private void oWeb_AfterRunWord(object sender, EventArgs e)
        {
            // Checks both null and empty results, since an id that matches no row leaves the table
            // empty.
            if (dt != null && dt.Rows.Count > 0)
                WordCommon.WriteToWord(oWeb.oWordDoc.Content, dt.Rows[0]["Content"]);
        }

        protected override void RunCmdDefault()
        {
            // An empty name is rejected before the Word content is read.
            if (txtDescr.Text.Trim() == "")
            {
                MsgBox.Show("Tên không thể rỗng!");
                txtDescr.Focus();
                return;
            }
            byte[] content = WordCommon.ReadFromWord(oWeb.oWordDoc.Content);
            if (HfftID == "")
            {
                HfftID = PubFuncs.GetNewGUID();
                // IsHeader.ToString() puts True or False into the SQL text as a literal.
                DbConnect.ExecSql("Insert Into HFFT (HFFTID, Descr, HeaderYN, Content) Values(" + HfftID + ",?," + IsHeader.ToString() + ",?)", DbConnect.CnMain,
                    new OleDbParameter("Descr", txtDescr.Text.Trim()),
                    new OleDbParameter("Content", content));
            }
            else
            {
                DbConnect.ExecSql("Update HFFT Set Descr=?, Content=? Where HFFTID=" + PubFuncs.ToGuid(HfftID), DbConnect.CnMain,
                    new OleDbParameter("Descr", txtDescr.Text.Trim()),
                    new OleDbParameter("Content", content));
            }
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void bnOK1_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.txtDescr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.oWeb = new SelvaRa.WordApp.WordControl(this.components);
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-1, 470);
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(634, 20);
            this.shadow.Text = "Nội Dung Header";
            // 
            // bnOK1
            // 
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Location = new System.Drawing.Point(480, 482);
            this.bnOK1.Click += new System.EventHandler(this.bnOK1_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(558, 482);
            this.bnExit1.Click += new System.EventHandler(this.bnExitClick);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(644, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 520);
            this.stInfo.Size = new System.Drawing.Size(644, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 524;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(634, 20);
            this.lblTitle.Text = "Nội Dung Header";
            // 
            // pmtLabel2
            // 
            this.pmtLabel2.AutoSize = true;
            this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel2.Location = new System.Drawing.Point(12, 40);
            this.pmtLabel2.Name = "pmtLabel2";
            this.pmtLabel2.Size = new System.Drawing.Size(28, 13);
            this.pmtLabel2.TabIndex = 0;
            this.pmtLabel2.Text = "Tên";
            // 
            // txtDescr
            // 
            this.txtDescr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtDescr.ForeColor = System.Drawing.Color.Navy;
            this.txtDescr.Location = new System.Drawing.Point(60, 37);
            this.txtDescr.Name = "txtDescr";
            this.txtDescr.Size = new System.Drawing.Size(300, 20);
            this.txtDescr.TabIndex = 1;
            // 
            // oWeb
            // 
            this.oWeb.BackColor = System.Drawing.Color.White;
            this.oWeb.Location = new System.Drawing.Point(12, 66);
            this.oWeb.Name = "oWeb";
            this.oWeb.Size = new System.Drawing.Size(620, 396);
            this.oWeb.TabIndex = 2;
            this.oWeb.AfterRunWord += new System.EventHandler(this.oWeb_AfterRunWord);
            // 
            // HfftEditor
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(644, 520);
            this.Controls.Add(this.oWeb);
            this.Controls.Add(this.txtDescr);
            this.Controls.Add(this.pmtLabel2);
            this.Name = "HfftEditor";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.Load += new System.EventHandler(this.HfftEditor_Load);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.pmtLabel2, 0);
            this.Controls.SetChildIndex(this.txtDescr, 0);
            this.Controls.SetChildIndex(this.oWeb, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
