/*
 * Base form that hosts a Word control for printing. A subclass sets TemplateFile and navigates to
 * it in its own Load handler. Once the form is shown, LoadContent runs, but only if a Word
 * document actually opened. The stop and exit buttons share the bnExitClick handler, and the OK
 * button is hidden.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using SelvaRa.WordApp;

namespace SelvaRa.Print
{
    /// <summary>
    /// Form in đề thi vào Word: lớp con mở tài liệu trong Load, form gọi LoadContent() khi tài liệu đã mở.
    /// </summary>
    public class PrintForm : FormBase
    {
        public bool ShowMessage = true;
        public bool CloseWhenLoaded = false;
        public int NumPages = 1;

        /// <summary>
        /// Name of the document that subclasses pass to oWeb.Navigate.
        /// </summary>
        protected string TemplateFile = "";
        protected SelvaRa.WordApp.WordControl oWeb;
        protected System.Windows.Forms.ProgressBar progressBar;
        protected PmtSoft.Windows.Forms.PmtMenuButton bnStopPrint;
        private System.ComponentModel.IContainer components = null;

        public PrintForm()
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

        /// <summary>
        /// Does nothing here; subclasses override it to fill oWeb.oWordDoc.
        /// </summary>
        public virtual void LoadContent()
        {
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Skipped when Word opened no document, so overrides may assume oWordDoc is set.
            if (oWeb.oWordDoc != null)
                LoadContent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.oWeb = new SelvaRa.WordApp.WordControl(this.components);
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.bnStopPrint = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "In Đề Thi";
            // 
            // bnOK1
            // 
            this.bnOK1.Visible = false;
            // 
            // bnExit1
            // 
            this.bnExit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnExit1.Location = new System.Drawing.Point(554, 424);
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
            this.oWeb.Size = new System.Drawing.Size(634, 391);
            this.oWeb.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(8, 428);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(430, 18);
            this.progressBar.TabIndex = 1;
            // 
            // bnStopPrint
            // 
            this.bnStopPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bnStopPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnStopPrint.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnStopPrint.ForeColor = System.Drawing.Color.Navy;
            this.bnStopPrint.Location = new System.Drawing.Point(470, 424);
            this.bnStopPrint.Name = "bnStopPrint";
            this.bnStopPrint.Size = new System.Drawing.Size(76, 26);
            this.bnStopPrint.TabIndex = 2;
            this.bnStopPrint.Text = "Dừng in";
            this.bnStopPrint.Click += new System.EventHandler(this.bnExitClick);
            // 
            // PrintForm
            // 
            this.ClientSize = new System.Drawing.Size(634, 455);
            this.Controls.Add(this.oWeb);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.bnStopPrint);
            this.Name = "PrintForm";
            this.Controls.SetChildIndex(this.oWeb, 0);
            this.Controls.SetChildIndex(this.progressBar, 0);
            this.Controls.SetChildIndex(this.bnStopPrint, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
