/*
 * Dialog that asks for a question code. OK with non-blank text closes it with DialogResult.Yes;
 * blank text shows a message and keeps the dialog open. Exit closes it with DialogResult.No.
 */
using System;
using System.Data.OleDb;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PmtSoft.Windows.Forms;

namespace SelvaRa
{
    public class QFind : SelvaRa.FormBase
    {
        private IContainer components = null;

        /// <summary>
        /// Public, so the caller can read the entered code after a Yes result.
        /// </summary>
        public PmtSoft.Windows.Forms.PmtTextBox txtQNbr;
        private PmtSoft.Windows.Forms.PmtLabel cod;

		public QFind()
		{
			InitializeComponent();
		}

		private void pmtButton1_mcEventClick (object a, System.EventArgs b)
		{
			
		}

		private void bnOK1_mcEventClick (object a, System.EventArgs b)
		{
            // Whitespace-only input counts as empty; DialogResult is not set, so the dialog stays
            // open.
            if (txtQNbr.Text.Trim() == "")
            {
                MsgBox.Show("Nhập mã câu hỏi!", PublicVars.msgTitle, MsgBoxButton.OK, MsgBoxIcon.Information); return;
            }
            else
            {
                // Setting DialogResult on a modal form closes it and returns this value from
                // ShowDialog.
                this.DialogResult = DialogResult.Yes;
            }
		}

		private void bnExit1_mcEventClick (object a, System.EventArgs b)
		{
            this.DialogResult = DialogResult.No;
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QFind));
            this.txtQNbr = new PmtSoft.Windows.Forms.PmtTextBox();
            this.cod = new PmtSoft.Windows.Forms.PmtLabel();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-8, 158);
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(379, 20);
            this.shadow.Text = "Tìm Kiếm Câu Hỏi";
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
            this.bnExit1.Location = new System.Drawing.Point(320, 172);
            this.bnExit1.Click += new System.EventHandler(this.bnExit1_mcEventClick);
            // 
            // bnOK1
            // 
            this.bnOK1.Location = new System.Drawing.Point(257, 172);
            this.bnOK1.Click += new System.EventHandler(this.bnOK1_mcEventClick);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(389, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 207);
            this.stInfo.Size = new System.Drawing.Size(389, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 269;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(379, 20);
            this.lblTitle.Text = "Tìm Kiếm Câu Hỏi";
            // 
            // txtQNbr
            // 
            this.txtQNbr.Font = new System.Drawing.Font("Tahoma", 8F);
            this.txtQNbr.ForeColor = System.Drawing.Color.Navy;
            this.txtQNbr.Location = new System.Drawing.Point(115, 73);
            this.txtQNbr.Name = "txtQNbr";
            this.txtQNbr.Size = new System.Drawing.Size(179, 20);
            this.txtQNbr.TabIndex = 2;
            // 
            // cod
            // 
            this.cod.AutoSize = true;
            this.cod.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cod.FontShadow = System.Drawing.Color.Transparent;
            this.cod.ForeColor = System.Drawing.Color.Navy;
            this.cod.Location = new System.Drawing.Point(41, 76);
            this.cod.Name = "pmtLabel1";
            this.cod.Size = new System.Drawing.Size(58, 13);
            this.cod.TabIndex = 3;
            this.cod.Text = "Mã câu hỏi";
            // 
            // QFind
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(389, 207);
            this.Controls.Add(this.cod);
            this.Controls.Add(this.txtQNbr);
            this.Name = "QFind";
            this.Load += new System.EventHandler(this.pmtButton1_mcEventClick);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.txtQNbr, 0);
            this.Controls.SetChildIndex(this.cod, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
