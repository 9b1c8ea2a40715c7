/*
 * Edits or adds one answer-sheet record that is bound to a grid row. The load handler fills the
 * number and code boxes from the row and builds one QControl per question in a top-down panel.
 * RunCmdDefault joins the controls' values into a single answer string, writes it to the baithi
 * table and copies the new values back into the bound DataRow. The caller must set CurRow before
 * showing the form, because Row reads it on both the new and edit paths. A successful save closes
 * the form with DialogResult.Yes.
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
    /// Sửa (hoặc thêm) một bài làm: số báo danh, mã đề và một QControl cho mỗi câu.
    /// Bài sửa ghi vào sbd1, made1, traloi1; bài thêm ghi mới với xoa=1 (Hủy sửa đổi sẽ xóa đi).
    /// </summary>
    public class EditorForm : FormBase
    {
        /// <summary>
        /// Must be bound to a DataRowView. Even when IsNew is set, the caller's row receives the
        /// inserted values.
        /// </summary>
        public DataGridViewRow CurRow;
        public bool IsNew = false;

        private PmtLabel lblSbd;
        private PmtTextBox txtSbd;
        private PmtLabel lblMade;
        private PmtTextBox txtMade;
        private FlowLayoutPanel pnlAnswers;

        public EditorForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblSbd = new PmtLabel();
            this.txtSbd = new PmtTextBox();
            this.lblMade = new PmtLabel();
            this.txtMade = new PmtTextBox();
            this.pnlAnswers = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // lblSbd
            // 
            this.lblSbd.AutoSize = true;
            this.lblSbd.Location = new Point(12, 38);
            this.lblSbd.Text = "Số báo danh";
            // 
            // txtSbd
            // 
            this.txtSbd.Location = new Point(90, 35);
            this.txtSbd.Size = new Size(100, 20);
            // 
            // lblMade
            // 
            this.lblMade.AutoSize = true;
            this.lblMade.Location = new Point(210, 38);
            this.lblMade.Text = "Mã đề";
            // 
            // txtMade
            // 
            this.txtMade.Location = new Point(260, 35);
            this.txtMade.Size = new Size(80, 20);
            // 
            // pnlAnswers
            // 
            this.pnlAnswers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlAnswers.AutoScroll = true;
            this.pnlAnswers.BorderStyle = BorderStyle.FixedSingle;
            this.pnlAnswers.FlowDirection = FlowDirection.TopDown;
            this.pnlAnswers.Location = new Point(12, 64);
            this.pnlAnswers.Size = new Size(576, 360);
            // 
            // LineLabel
            // 
            this.LineLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.LineLabel.Location = new Point(-1, 430);
            this.LineLabel.Size = new Size(602, 2);
            // 
            // bnOK1
            // 
            this.bnOK1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bnOK1.Location = new Point(438, 440);
            this.bnOK1.Click += new EventHandler(this.bnOK1_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bnExit1.Location = new Point(516, 440);
            this.bnExit1.Click += new EventHandler(this.bnExitClick);
            // 
            // EditorForm
            // 
            this.ClientSize = new Size(600, 476);
            this.Controls.Add(this.lblSbd);
            this.Controls.Add(this.txtSbd);
            this.Controls.Add(this.lblMade);
            this.Controls.Add(this.txtMade);
            this.Controls.Add(this.pnlAnswers);
            this.Name = "EditorForm";
            this.lblTitle.Text = "Sửa bài làm";
            this.Load += new EventHandler(this.EditorForm_Load);
            this.ResumeLayout(false);
        }

        private DataRow Row
        {
            // The cast fails unless the grid row's bound item is a DataRowView.
            get { return ((DataRowView)CurRow.DataBoundItem).Row; }
        }

        private void EditorForm_Load(object sender, EventArgs e)
        {
            string traloi = "";
            if (IsNew)
            {
                lblTitle.Text = "Thêm bài làm";
            }
            else
            {
                txtSbd.Text = Row["sbd"].ToString();
                txtMade.Text = Row["made"].ToString();
                traloi = Row["traloi"].ToString();
            }

            // Existing answers are never truncated. With NumOfQuests 40 and a stored answer of 45
            // characters, 45 controls are built; with a 30-character answer, questions 31 to 40
            // start as "-".
            int n = Math.Max(PublicVars.NumOfQuests, traloi.Length);
            for (int i = 0; i < n; i++)
            {
                QControl q = new QControl();
                q.NoOfAnswer = PublicVars.NoOfAnswers;
                q.QNumber = i + 1;
                // Each character of the stored answer string belongs to one question, in order.
                q.Value = i < traloi.Length ? traloi[i].ToString() : "-";
                q.BkPaint(false);
                // Enter and Leave switch the background highlight, so only the focused question is
                // painted as active.
                q.Enter += new EventHandler(this.q_Enter);
                q.Leave += new EventHandler(this.q_Leave);
                pnlAnswers.Controls.Add(q);
            }
        }

        private void q_Enter(object sender, EventArgs e)
        {
            ((QControl)sender).BkPaint(true);
        }

        private void q_Leave(object sender, EventArgs e)
        {
            ((QControl)sender).BkPaint(false);
        }

        protected override void RunCmdDefault()
        {
            string traloi = "";
            // Controls come back in the order they were added, which is question order, so the
            // joined string lines up with QNumber.
            foreach (QControl q in pnlAnswers.Controls)
            {
                traloi += q.Value;
            }

            DataRow row = Row;
            if (IsNew)
            {
                int mautin = 0;
                // For a subject with no rows, max returns DBNull and Convert throws. The empty
                // catch then leaves 0, so the first record gets 1. If the max is 12, the new
                // record gets 13.
                try
                {
                    mautin = Convert.ToInt32(DbConnect.Select("Select max(mautin) From baithi Where mamon=?",
                        new OleDbParameter("mamon", PublicVars.CurSubject)).Rows[0][0]);
                }
                catch { }
                mautin++;
                // A new record fills sbdc rather than the sbd1 edit columns, and starts with
                // xoa=1.
                DbConnect.ExecSql("Insert Into baithi(mamon,mautin,sbdc,made,traloi,locham,tenfile,sotrang,xoa) Values(?,?,?,?,?,'','',0,1)",
                    new OleDbParameter("mamon", PublicVars.CurSubject),
                    new OleDbParameter("mautin", mautin),
                    new OleDbParameter("sbdc", txtSbd.Text),
                    new OleDbParameter("made", txtMade.Text),
                    new OleDbParameter("traloi", traloi));
                // Stores mautin on the grid row so that a later edit of the same row updates the
                // record just inserted.
                row["mautin"] = mautin;
                row["locham"] = "";
                row["xoa"] = 1;
            }
            else
            {
                // An edit writes only the sbd1, made1 and traloi1 columns; the record's other
                // columns stay untouched.
                DbConnect.ExecSql("Update baithi Set sbd1=?,made1=?,traloi1=? Where mamon=? And mautin=?",
                    new OleDbParameter("sbd1", txtSbd.Text),
                    new OleDbParameter("made1", txtMade.Text),
                    new OleDbParameter("traloi1", traloi),
                    new OleDbParameter("mamon", PublicVars.CurSubject),
                    new OleDbParameter("mautin", row["mautin"]));
            }
            // Both paths refresh the grid row, so the list shows the edited values without a
            // reload.
            row["sbd"] = txtSbd.Text;
            row["made"] = txtMade.Text;
            row["traloi"] = traloi;
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void bnOK1_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }
    }
}
