/*
 * A dialog with upper-case From and To text boxes. OK calls RunCmdDefault, which is empty here,
 * and Exit closes the form. kTonTai reports whether DbTableName holds a row whose number column
 * equals a given value.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel;
using System.Windows.Forms;
using PmtSoft.Utilities.FontConvert;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Question
{
    /// <summary>
    /// Summary description for QPrint.
    /// </summary>
    public class QPrint : FormBase
    {


        /// <summary>
        /// Spliced into the kTonTai query as the table name, so it must be set before that call.
        /// </summary>
        public string DbTableName;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel2;
        private PmtSoft.Windows.Forms.PmtLabel pmtLabel1;
        public PmtSoft.Windows.Forms.PmtTextBox txtTo;
        public PmtSoft.Windows.Forms.PmtTextBox txtFrom;
        /// <summary>
        /// When empty, kTonTai sets it to DbTableName + "Nbr" and keeps it, so later calls use that
        /// column.
        /// </summary>
        public string NbrName = "";

        #region Contructors and destructors


        public QPrint()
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
        #endregion

        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QPrint));
            this.txtTo = new PmtSoft.Windows.Forms.PmtTextBox();
            this.txtFrom = new PmtSoft.Windows.Forms.PmtTextBox();
            this.pmtLabel2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-8, 197);
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(408, 20);
            this.shadow.Text = "In Ngân Hàng";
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
            this.bnExit1.Location = new System.Drawing.Point(349, 205);
            this.bnExit1.Click += new System.EventHandler(this.bnExit1_Click);
            // 
            // bnOK1
            // 
            this.bnOK1.Location = new System.Drawing.Point(286, 205);
            this.bnOK1.Click += new System.EventHandler(this.bnOK1_Click);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(418, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 213);
            this.stInfo.Size = new System.Drawing.Size(418, 24);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 298;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(408, 20);
            this.lblTitle.Text = "In Ngân Hàng";
            // 
            // txtTo
            // 
            this.txtTo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtTo.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtTo.ForeColor = System.Drawing.Color.Navy;
            this.txtTo.Location = new System.Drawing.Point(167, 116);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(151, 22);
            this.txtTo.TabIndex = 9;
            // 
            // txtFrom
            // 
            this.txtFrom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFrom.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtFrom.ForeColor = System.Drawing.Color.Navy;
            this.txtFrom.Location = new System.Drawing.Point(167, 66);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(151, 22);
            this.txtFrom.TabIndex = 8;
            // 
            // pmtLabel2
            // 
            this.pmtLabel2.AutoSize = true;
            this.pmtLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.pmtLabel2.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel2.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel2.Location = new System.Drawing.Point(64, 120);
            this.pmtLabel2.Name = "pmtLabel2";
            this.pmtLabel2.Size = new System.Drawing.Size(47, 13);
            this.pmtLabel2.TabIndex = 7;
            this.pmtLabel2.Text = "Đến câu";
            // 
            // pmtLabel1
            // 
            this.pmtLabel1.AutoSize = true;
            this.pmtLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.pmtLabel1.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel1.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel1.Location = new System.Drawing.Point(64, 70);
            this.pmtLabel1.Name = "pmtLabel1";
            this.pmtLabel1.Size = new System.Drawing.Size(40, 13);
            this.pmtLabel1.TabIndex = 6;
            this.pmtLabel1.Text = "Từ câu";
            // 
            // QPrint
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(418, 237);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.txtFrom);
            this.Controls.Add(this.pmtLabel2);
            this.Controls.Add(this.pmtLabel1);
            this.Name = "QPrint";
            this.Load += new System.EventHandler(this.QPrint_Load);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.pmtLabel1, 0);
            this.Controls.SetChildIndex(this.pmtLabel2, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.txtFrom, 0);
            this.Controls.SetChildIndex(this.txtTo, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void QPrint_Load(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// For example, DbTableName "Question" checks column QuestionNbr. A null value is sent as
        /// "", and the result is true when any row matches.
        /// </summary>
        private bool kTonTai(string NbrValue)
        {
            NbrName = NbrName == "" ? DbTableName + "Nbr" : NbrName;
            DataTable kQ = DbConnect.Select("Select 1 From " + DbTableName + " Where " + NbrName + "=?", new OleDbParameter("?", NbrValue ?? ""));
            return kQ.Rows.Count > 0;
        }
        /// <summary>
        /// Empty override, so clicking OK performs no action in this class.
        /// </summary>
        protected override void RunCmdDefault()
        {
        }
        private void bnOK1_Click(object sender, System.EventArgs e)
        {
            RunCmdDefault();
        }

        private void bnExit1_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
