/*
 * Lists the headers, footers or print templates chosen by IsHeader and returns the picked item's
 * ID and description. Set IsHeader before the form loads, because the load handler reads it to
 * pick the query and the title. OK and a double-click both go through RunCmdDefault.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaRa
{
    /// <summary>
    /// Chọn Header (IsHeader=1), Footer (0) hoặc Template (2) trong System.dat.
    /// Trả về DialogResult.Yes với HFFTID, Descr của mục đã chọn.
    /// </summary>
    public class HFFTSelect : FormBase
    {
        /// <summary>
        /// 2 selects templates, 1 selects headers, and any other value selects footers.
        /// </summary>
        public int IsHeader = 1;
        public string HFFTID = "";
        public string Descr = "";
        private ListBox lstItems;

        public HFFTSelect()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lstItems = new ListBox();
            this.SuspendLayout();
            // 
            // lstItems
            // 
            this.lstItems.Location = new Point(12, 32);
            this.lstItems.Size = new Size(336, 238);
            this.lstItems.TabIndex = 0;
            this.lstItems.DoubleClick += new EventHandler(this.bnOK1_Click);
            // 
            // LineLabel, bnOK1, bnExit1
            // 
            this.LineLabel.Location = new Point(-1, 280);
            this.bnOK1.Location = new Point(196, 290);
            this.bnOK1.Text = "Chọn";
            this.bnOK1.Click += new EventHandler(this.bnOK1_Click);
            this.bnExit1.Location = new Point(276, 290);
            this.bnExit1.Click += new EventHandler(this.bnExitClick);
            // 
            // HFFTSelect
            // 
            this.AllowSizing = false;
            this.ClientSize = new Size(360, 325);
            this.Controls.Add(this.lstItems);
            this.Name = "HFFTSelect";
            this.Load += new EventHandler(this.HFFTSelect_Load);
            this.ResumeLayout(false);
        }

        private void HFFTSelect_Load(object sender, EventArgs e)
        {
            DataTable tab;
            if (IsHeader == 2)
            {
                lblTitle.Text = "Chọn Template";
                tab = DbConnect.Select("Select TemplateID As ID, Descr From PrintTemplate Order By Descr", DbConnect.CnMain);
            }
            else
            {
                lblTitle.Text = IsHeader == 1 ? "Chọn Header" : "Chọn Footer";
                // The boolean is written into the SQL as True or False, so headers match
                // HeaderYN=True and footers match HeaderYN=False.
                tab = DbConnect.Select("Select HFFTID As ID, Descr From HFFT Where HeaderYN=" + (IsHeader == 1).ToString() + " Order By Descr", DbConnect.CnMain);
            }
            lstItems.DataSource = tab;
            lstItems.DisplayMember = "Descr";
            lstItems.ValueMember = "ID";
        }

        protected override void RunCmdDefault()
        {
            // With nothing selected, the dialog stays open and HFFTID and Descr keep their earlier
            // values.
            if (lstItems.SelectedIndex < 0) return;
            HFFTID = lstItems.SelectedValue.ToString();
            // Text returns the shown Descr of the selected item, while SelectedValue returns its
            // ID.
            Descr = lstItems.Text;
            this.DialogResult = DialogResult.Yes;
            Close();
        }

        private void bnOK1_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }
    }
}
