using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Marker
{
    /// <summary>
    /// Chọn trang (sheet) của file Excel cần import (DbTools.ReadFromExcel).
    /// </summary>
    public class SheetSelect : Form
    {
        public OleDbConnection cnn;
        public ComboBox cboSheets;
        private Label lblSheet;
        private Button bnOK;
        private Button bnCancel;

        public SheetSelect()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblSheet = new Label();
            this.cboSheets = new ComboBox();
            this.bnOK = new Button();
            this.bnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblSheet
            // 
            this.lblSheet.AutoSize = true;
            this.lblSheet.Location = new Point(12, 15);
            this.lblSheet.Text = "Trang dữ liệu";
            // 
            // cboSheets
            // 
            this.cboSheets.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSheets.Location = new Point(100, 12);
            this.cboSheets.Size = new Size(180, 21);
            // 
            // bnOK
            // 
            this.bnOK.DialogResult = DialogResult.Yes;
            this.bnOK.Location = new Point(124, 48);
            this.bnOK.Size = new Size(75, 24);
            this.bnOK.Text = "Đồng ý";
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = DialogResult.Cancel;
            this.bnCancel.Location = new Point(205, 48);
            this.bnCancel.Size = new Size(75, 24);
            this.bnCancel.Text = "Thoát";
            // 
            // SheetSelect
            // 
            this.AcceptButton = this.bnOK;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new Size(294, 84);
            this.Controls.Add(this.lblSheet);
            this.Controls.Add(this.cboSheets);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Chọn trang import";
            this.Load += new EventHandler(this.SheetSelect_Load);
            this.ResumeLayout(false);
        }

        private void SheetSelect_Load(object sender, EventArgs e)
        {
            try
            {
                cnn.Open();
                DataTable dt = cnn.GetSchema("Tables");
                cnn.Close();
                foreach (DataRow row in dt.Rows)
                {
                    cboSheets.Items.Add(row["TABLE_NAME"].ToString());
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message, PublicVars.msgTitle);
            }
            if (cboSheets.Items.Count > 0) cboSheets.SelectedIndex = 0;
            bnOK.Enabled = cboSheets.Items.Count > 0;
        }
    }
}
