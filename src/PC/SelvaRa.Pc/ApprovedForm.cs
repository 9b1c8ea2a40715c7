/*
 * Confirmation dialog: the OK button, labelled "Duyệt", returns DialogResult.Yes, and the exit
 * button goes through bnExitClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaRa
{
    /// <summary>
    /// Xác nhận duyệt các đề thi đã chọn. Trả về DialogResult.Yes khi đồng ý duyệt.
    /// </summary>
    public class ApprovedForm : FormBase
    {
        private Label lblMessage;

        public ApprovedForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Text = "Duyệt đề thi";
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 40);
            this.lblMessage.Size = new Size(316, 40);
            this.lblMessage.Text = "Duyệt các đề thi đã chọn?";
            // 
            // LineLabel, bnOK1, bnExit1
            // 
            this.LineLabel.Location = new Point(-1, 90);
            this.bnOK1.Location = new Point(176, 100);
            this.bnOK1.Text = "Duyệt";
            this.bnOK1.DialogResult = DialogResult.Yes;
            this.bnExit1.Location = new Point(256, 100);
            this.bnExit1.Click += new EventHandler(this.bnExitClick);
            // 
            // ApprovedForm
            // 
            this.AllowSizing = false;
            this.ClientSize = new Size(340, 135);
            this.Controls.Add(this.lblMessage);
            this.Name = "ApprovedForm";
            this.ResumeLayout(false);
        }
    }
}
