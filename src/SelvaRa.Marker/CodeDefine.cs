/*
 * Edits the candidate-number settings of the current subject in table ttlo. The row with
 * thieu=false holds the valid range, and the rows with thieu=true hold the ranges left out, shown
 * in the grid. Saving deletes all of the subject's rows and inserts them again, so the form always
 * writes the full set.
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
    /// Số báo danh của môn thi (bảng ttlo): khoảng số báo danh hợp lệ (thieu=false) và các khoảng số báo danh bị loại (thieu=true).
    /// </summary>
    public class CodeDefine : FormBase
    {
        private PmtLabel lblMin;
        private NumericUpDown nMin;
        private PmtLabel lblMax;
        private NumericUpDown nMax;
        private PmtLabel lblThieu;
        private DataGridView grid;
        private DataGridViewTextBoxColumn sbdmin;
        private DataGridViewTextBoxColumn sbdmax;

        public CodeDefine()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMin = new PmtLabel();
            this.nMin = new NumericUpDown();
            this.lblMax = new PmtLabel();
            this.nMax = new NumericUpDown();
            this.lblThieu = new PmtLabel();
            this.grid = new DataGridView();
            this.sbdmin = new DataGridViewTextBoxColumn();
            this.sbdmax = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.nMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new Point(20, 44);
            this.lblMin.Text = "Số báo danh từ";
            // 
            // nMin
            // 
            this.nMin.Location = new Point(120, 42);
            this.nMin.Maximum = 999999999;
            this.nMin.Size = new Size(90, 20);
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new Point(220, 44);
            this.lblMax.Text = "đến";
            // 
            // nMax
            // 
            this.nMax.Location = new Point(254, 42);
            this.nMax.Maximum = 999999999;
            this.nMax.Size = new Size(90, 20);
            // 
            // lblThieu
            // 
            this.lblThieu.AutoSize = true;
            this.lblThieu.Location = new Point(20, 74);
            this.lblThieu.Text = "Các khoảng số báo danh không có (vắng, bỏ)";
            // 
            // sbdmin
            // 
            this.sbdmin.DataPropertyName = "sbdmin";
            this.sbdmin.HeaderText = "Từ số";
            this.sbdmin.Name = "sbdmin";
            this.sbdmin.Width = 120;
            // 
            // sbdmax
            // 
            this.sbdmax.DataPropertyName = "sbdmax";
            this.sbdmax.HeaderText = "Đến số";
            this.sbdmax.Name = "sbdmax";
            this.sbdmax.Width = 120;
            // 
            // grid
            // 
            this.grid.AutoGenerateColumns = false;
            this.grid.Columns.AddRange(new DataGridViewColumn[] { this.sbdmin, this.sbdmax });
            this.grid.Location = new Point(20, 92);
            this.grid.Size = new Size(324, 170);
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new Point(-1, 272);
            this.LineLabel.Size = new Size(366, 2);
            // 
            // bnOK1
            // 
            this.bnOK1.Location = new Point(194, 282);
            this.bnOK1.Click += new EventHandler(this.bnOK1_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.Location = new Point(272, 282);
            this.bnExit1.Click += new EventHandler(this.bnExitClick);
            // 
            // CodeDefine
            // 
            this.AllowSizing = false;
            this.ClientSize = new Size(364, 318);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.nMin);
            this.Controls.Add(this.lblMax);
            this.Controls.Add(this.nMax);
            this.Controls.Add(this.lblThieu);
            this.Controls.Add(this.grid);
            this.Name = "CodeDefine";
            this.lblTitle.Text = "Số báo danh";
            this.Load += new EventHandler(this.CodeDefine_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }

        private void CodeDefine_Load(object sender, EventArgs e)
        {
            DataTable dt = DbConnect.Select("Select * From ttlo Where mamon=?",
                new OleDbParameter("mamon", PublicVars.CurSubject));
            // Only the first valid-range row is read. A stored -1, which means no limit, is
            // clamped to 0 because the spin boxes start at 0.
            DataRow[] rows = dt.Select("thieu=false");
            if (rows.Length > 0)
            {
                nMin.Value = Math.Max(0, Convert.ToInt32(rows[0]["sbdmin"]));
                nMax.Value = Math.Max(0, Convert.ToInt32(rows[0]["sbdmax"]));
            }
            DataTable tblThieu = new DataTable();
            tblThieu.Columns.Add("sbdmin", typeof(int));
            tblThieu.Columns.Add("sbdmax", typeof(int));
            // The excluded ranges are copied into a separate table with int columns, so edits in
            // the grid do not change dt.
            foreach (DataRow row in dt.Select("thieu=true"))
            {
                tblThieu.Rows.Add(row["sbdmin"], row["sbdmax"]);
            }
            grid.DataSource = tblThieu;
        }

        protected override void RunCmdDefault()
        {
            // A maximum of 0 means no upper limit and is not checked. For example, a range from
            // 100 to 50 is refused, while a range from 100 to 0 is saved as 100 to -1.
            if (nMax.Value > 0 && nMax.Value < nMin.Value)
            {
                MsgBox.Show("Số báo danh đến phải lớn hơn số báo danh từ!", PublicVars.msgTitle);
                nMax.Focus();
                return;
            }
            // Commits a cell that is still being edited, so its value is included in the loop
            // below.
            grid.EndEdit();
            // The OleDb parameters are positional, so each list must follow the order of the ?
            // marks.
            DbConnect.ExecSql("Delete From ttlo Where mamon=?",
                new OleDbParameter("mamon", PublicVars.CurSubject));
            DbConnect.ExecSql("Insert Into ttlo(mamon,sbdmin,sbdmax,thieu) Values(?,?,?,False)",
                new OleDbParameter("mamon", PublicVars.CurSubject),
                new OleDbParameter("sbdmin", nMin.Value > 0 ? (int)nMin.Value : -1),
                new OleDbParameter("sbdmax", nMax.Value > 0 ? (int)nMax.Value : -1));
            foreach (DataGridViewRow row in grid.Rows)
            {
                object min = row.Cells[0].Value, max = row.Cells[1].Value;
                // Rows with no start number are skipped.
                if (row.IsNewRow || min == null || min == DBNull.Value) continue;
                DbConnect.ExecSql("Insert Into ttlo(mamon,sbdmin,sbdmax,thieu) Values(?,?,?,True)",
                    new OleDbParameter("mamon", PublicVars.CurSubject),
                    new OleDbParameter("sbdmin", Convert.ToInt32(min)),
                    new OleDbParameter("sbdmax", Convert.ToInt32(max == null || max == DBNull.Value ? min : max)));
            }
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void bnOK1_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }
    }
}
