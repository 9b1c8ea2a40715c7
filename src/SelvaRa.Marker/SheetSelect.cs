/*
 * Lets the user pick one sheet of an Excel workbook, reached through the cnn connection that the
 * caller must set before the form loads. The load handler reads the table schema and lists each
 * table name. After OK, which returns DialogResult.Yes, the caller reads the choice from
 * cboSheets.
 */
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
    public class SheetSelect : FormBase
    {
        public OleDbConnection cnn;
        public ComboBox cboSheets;
        private PmtLabel lblSheet;

        public SheetSelect()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblSheet = new PmtLabel();
            this.cboSheets = new ComboBox();
            this.SuspendLayout();
            // 
            // lblSheet
            // 
            this.lblSheet.AutoSize = true;
            this.lblSheet.Location = new Point(20, 44);
            this.lblSheet.Text = "Trang dữ liệu";
            // 
            // cboSheets
            // 
            this.cboSheets.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSheets.Location = new Point(110, 41);
            this.cboSheets.Size = new Size(180, 21);
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new Point(-1, 74);
            this.LineLabel.Size = new Size(312, 2);
            // 
            // bnOK1
            // 
            this.bnOK1.DialogResult = DialogResult.Yes;
            this.bnOK1.Location = new Point(140, 84);
            this.bnOK1.Text = "Đồng ý";
            // 
            // bnExit1
            // 
            this.bnExit1.Location = new Point(218, 84);
            this.bnExit1.Click += new EventHandler(this.bnExitClick);
            // 
            // SheetSelect
            // 
            this.AllowSizing = false;
            this.ClientSize = new Size(310, 120);
            this.Controls.Add(this.lblSheet);
            this.Controls.Add(this.cboSheets);
            this.Name = "SheetSelect";
            this.lblTitle.Text = "Chọn trang import";
            this.Load += new EventHandler(this.SheetSelect_Load);
            this.ResumeLayout(false);
        }

        private void SheetSelect_Load(object sender, EventArgs e)
        {
            try
            {
                // The connection is opened only long enough to read the schema.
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
                // On error the message is shown but the dialog still opens, with an empty list.
                MsgBox.Show(ex.Message, PublicVars.msgTitle);
            }
            if (cboSheets.Items.Count > 0) cboSheets.SelectedIndex = 0;
            // OK stays disabled when no sheet was found, so a Yes result always has a selected
            // sheet.
            bnOK1.Enabled = cboSheets.Items.Count > 0;
        }
    }
}
