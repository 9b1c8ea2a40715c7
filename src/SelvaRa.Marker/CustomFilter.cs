/*
 * Loads and saves the free-filter settings of the current subject in table Subject. These are the
 * minimum number of blank answers, the minimum number of multi-choice answers, and whether logic
 * errors are filtered as well. Saving updates the single row for PublicVars.CurSubjectID and
 * returns DialogResult.Yes.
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
    /// Tham số của "Lọc tự do": số câu bỏ trống (cblank), số câu chọn nhiều (cdouble), kèm lọc logic (clogic) của môn thi.
    /// </summary>
    public class CustomFilter : FormBase
    {
        private PmtLabel lblBlank;
        private NumericUpDown nBlank;
        private PmtLabel lblDouble;
        private NumericUpDown nDouble;
        private PmtCheckBox chkLogic;

        public CustomFilter()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblBlank = new PmtLabel();
            this.nBlank = new NumericUpDown();
            this.lblDouble = new PmtLabel();
            this.nDouble = new NumericUpDown();
            this.chkLogic = new PmtCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.nBlank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nDouble)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBlank
            // 
            this.lblBlank.AutoSize = true;
            this.lblBlank.Location = new Point(20, 44);
            this.lblBlank.Text = "Số câu không trả lời từ";
            // 
            // nBlank
            // 
            this.nBlank.Location = new Point(200, 42);
            this.nBlank.Maximum = 1000;
            this.nBlank.Size = new Size(60, 20);
            // 
            // lblDouble
            // 
            this.lblDouble.AutoSize = true;
            this.lblDouble.Location = new Point(20, 74);
            this.lblDouble.Text = "Số câu có nhiều chọn lựa từ";
            // 
            // nDouble
            // 
            this.nDouble.Location = new Point(200, 72);
            this.nDouble.Maximum = 1000;
            this.nDouble.Size = new Size(60, 20);
            // 
            // chkLogic
            // 
            this.chkLogic.AutoSize = true;
            this.chkLogic.Location = new Point(20, 104);
            this.chkLogic.Text = "Lọc cả các lỗi logic (SBD, mã đề, trùng, nhiệm ý)";
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new Point(-1, 136);
            this.LineLabel.Size = new Size(362, 2);
            // 
            // bnOK1
            // 
            this.bnOK1.Location = new Point(196, 146);
            this.bnOK1.Click += new EventHandler(this.bnOK1_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.Location = new Point(274, 146);
            this.bnExit1.Click += new EventHandler(this.bnExitClick);
            // 
            // CustomFilter
            // 
            this.AllowSizing = false;
            this.ClientSize = new Size(360, 182);
            this.Controls.Add(this.lblBlank);
            this.Controls.Add(this.nBlank);
            this.Controls.Add(this.lblDouble);
            this.Controls.Add(this.nDouble);
            this.Controls.Add(this.chkLogic);
            this.Name = "CustomFilter";
            this.lblTitle.Text = "Tham số lọc";
            this.Load += new EventHandler(this.CustomFilter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nBlank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nDouble)).EndInit();
            this.ResumeLayout(false);
        }

        private void CustomFilter_Load(object sender, EventArgs e)
        {
            DataTable dt = DbConnect.Select("Select * From Subject Where SubjectID=?",
                new OleDbParameter("SubjectID", PublicVars.CurSubjectID));
            // A missing row, a null value or a number above the Maximum of 1000 throws here, and
            // the spin box then keeps its default of 0.
            try
            {
                nBlank.Value = Convert.ToInt32(dt.Rows[0]["cblank"]);
            }
            catch { }
            try
            {
                nDouble.Value = Convert.ToInt32(dt.Rows[0]["cdouble"]);
            }
            catch { }
            // Checking Rows.Count first avoids an exception when the subject has no row. Any
            // stored value other than one that prints as True leaves the box unchecked.
            chkLogic.Checked = dt.Rows.Count > 0 && dt.Rows[0]["clogic"].ToString() == "True";
        }

        protected override void RunCmdDefault()
        {
            // clogic is written into the SQL text as True or False. The ? parameters are
            // positional, so cblank, cdouble and SubjectID must be added in this order.
            DbConnect.ExecSql("Update Subject Set cblank=?,cdouble=?,clogic=" + chkLogic.Checked.ToString() + " Where SubjectID=?",
                new OleDbParameter("cblank", (int)nBlank.Value),
                new OleDbParameter("cdouble", (int)nDouble.Value),
                new OleDbParameter("SubjectID", PublicVars.CurSubjectID));
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void bnOK1_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }
    }
}
