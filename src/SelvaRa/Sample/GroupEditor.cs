/*
 * Edits the shared lead-in text of one question group, stored in SamplePaperGroup.Content for the
 * PaperID and GroupNo row. Load sets the title and opens a blank Word document. When Word reports
 * it is running, the stored content is read and written into the document. Saving trims the
 * document, writes it back through an OleDb parameter, returns Yes and closes. Callers must set
 * PaperID and GroupNo before showing the form.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using SelvaRa.WordApp;

namespace SelvaRa.Sample
{
    /// <summary>
    /// Sửa nội dung (câu dẫn) của một nhóm câu hỏi: SamplePaperGroup.Content của (PaperID, GroupNo).
    /// </summary>
    public class GroupEditor : FormBase
    {
        public string PaperID = "";
        /// <summary>
        /// Pasted unquoted into the SQL text, unlike PaperID, which goes through PubFuncs.ToGuid.
        /// </summary>
        public string GroupNo = "";

        private SelvaRa.WordApp.WordControl oWeb;
        private System.ComponentModel.IContainer components = null;

        public GroupEditor()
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

        private void GroupEditor_Load(object sender, EventArgs e)
        {
            // Appends the group number and subject description to the designer's title text.
            lblTitle.Text += " " + GroupNo + " - " + PublicVars.CurSubjectDescr;
            oWeb.Navigate("NewQuestion.doc");
        }

        /// <summary>
        /// Runs only after Word is ready, so the content is loaded after the Navigate in the Load
        /// handler has finished.
        /// </summary>
        private void oWeb_AfterRunWord(object sender, EventArgs e)
        {
            object content = DbConnect.ReadImage("Select Content From SamplePaperGroup Where PaperID=" + PubFuncs.ToGuid(PaperID) +
                " And GroupNo=" + GroupNo, "Content");
            WordCommon.WriteToWord(oWeb.oWordDoc.Content, content);
        }

        protected override void RunCmdDefault()
        {
            // The document content is trimmed before it is read back, so the trimmed range is what
            // gets stored.
            WordCommon.TrimRange(oWeb.oWordDoc.Content, "");
            // The content travels as the positional ? parameter; the key columns are part of the
            // SQL text.
            DbConnect.ExecSql("Update SamplePaperGroup Set Content=? Where PaperID=" + PubFuncs.ToGuid(PaperID) + " And GroupNo=" + GroupNo,
                new OleDbParameter("Content", WordCommon.ReadFromWord(oWeb.oWordDoc.Content)));
            // Yes tells the caller that the group text was saved.
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// The OK button and the form's default command share one save path.
        /// </summary>
        private void bnOK1_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.oWeb = new SelvaRa.WordApp.WordControl(this.components);
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Nội Dung Nhóm";
            // 
            // LineLabel
            // 
            this.LineLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.LineLabel.Location = new System.Drawing.Point(0, 318);
            this.LineLabel.Size = new System.Drawing.Size(600, 2);
            // 
            // bnOK1
            // 
            this.bnOK1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnOK1.Location = new System.Drawing.Point(436, 326);
            this.bnOK1.Click += new System.EventHandler(this.bnOK1_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnExit1.Location = new System.Drawing.Point(516, 326);
            this.bnExit1.Click += new System.EventHandler(this.bnExitClick);
            // 
            // oWeb
            // 
            this.oWeb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.oWeb.BackColor = System.Drawing.Color.White;
            this.oWeb.Location = new System.Drawing.Point(0, 26);
            this.oWeb.Name = "oWeb";
            this.oWeb.Size = new System.Drawing.Size(600, 288);
            this.oWeb.TabIndex = 0;
            this.oWeb.AfterRunWord += new System.EventHandler(this.oWeb_AfterRunWord);
            // 
            // GroupEditor
            // 
            this.ClientSize = new System.Drawing.Size(600, 360);
            this.Controls.Add(this.oWeb);
            this.Name = "GroupEditor";
            this.Load += new System.EventHandler(this.GroupEditor_Load);
            this.Controls.SetChildIndex(this.oWeb, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
