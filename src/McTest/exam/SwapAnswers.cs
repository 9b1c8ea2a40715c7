/*
 * Lets the user reorder the choices of one question, where combo i picks which original letter
 * appears at position i. Load fills every combo with the letters A up to NoOfAnswers, hides
 * positions past that count and locks positions that must stay fixed. RunCmdDefault then checks
 * that the picks form a permutation and writes them back into quest's A1 to A5.
 */
using System;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Exam
{
    /// <summary>
    /// Hoán vị câu lựa chọn của một câu hỏi trong đề hoán vị (ESwapEditor, "Hoán vị câu lựa chọn").
    /// Vị trí i hiện câu lựa chọn gốc quest.Ai; câu lựa chọn không được hoán vị (AiSwap=false) giữ nguyên chỗ.
    /// </summary>
    public class SwapAnswers : FormBase
    {
        /// <summary>
        /// Both must be set by the caller before the form loads; quest is changed in place only
        /// when OK is accepted.
        /// </summary>
        public int NoOfAnswers = 0;
        public TreeHelper.QuestionNode quest;

        private System.ComponentModel.IContainer components = null;
        private PmtLabel lblQuest;
        private PmtLabel lbl1;
        private PmtLabel lbl2;
        private PmtLabel lbl3;
        private PmtLabel lbl4;
        private PmtLabel lbl5;
        private ComboBox cbo1;
        private ComboBox cbo2;
        private ComboBox cbo3;
        private ComboBox cbo4;
        private ComboBox cbo5;
        private ComboBox[] cbos;
        private PmtLabel[] lbls;

        public SwapAnswers()
        {
            InitializeComponent();
            // Built after InitializeComponent, because the combos and labels are null until it
            // runs.
            cbos = new ComboBox[] { cbo1, cbo2, cbo3, cbo4, cbo5 };
            lbls = new PmtLabel[] { lbl1, lbl2, lbl3, lbl4, lbl5 };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SwapAnswers_Load(object sender, EventArgs e)
        {
            lblQuest.Text = "Câu hỏi: " + quest.Descr;
            string[] answers = { quest.A1, quest.A2, quest.A3, quest.A4, quest.A5 };
            bool[] swaps = { quest.A1Swap, quest.A2Swap, quest.A3Swap, quest.A4Swap, quest.A5Swap };
            // Combo questions, questions flagged SkipAnswers and the global NoSwapAnswers setting
            // disable every combo and OK, so the form then only displays the order.
            bool canSwap = quest.QuestionType != TreeHelper.QuestionType.qtCombo && !quest.SkipAnswers && !PublicVars.NoSwapAnswers;
            for (int i = 0; i < cbos.Length; i++)
            {
                for (int j = 0; j < NoOfAnswers; j++)
                    cbos[i].Items.Add(((char)('A' + j)).ToString());
                cbos[i].SelectedItem = answers[i];
                cbos[i].Visible = i < NoOfAnswers;
                lbls[i].Visible = i < NoOfAnswers;
                cbos[i].Enabled = canSwap && swaps[i];
            }
            bnOK1.Enabled = canSwap;
        }

        protected override void RunCmdDefault()
        {
            string[] answers = new string[cbos.Length];
            string used = "";
            for (int i = 0; i < NoOfAnswers; i++)
            {
                answers[i] = cbos[i].SelectedItem as string;
                // A missing pick or a letter already seen rejects the order: picks A, C, A find A
                // in the used string AC at the third combo, which gets focus.
                if (answers[i] == null || used.IndexOf(answers[i]) >= 0)
                {
                    MsgBox.Show("Câu lựa chọn bị trùng, chọn lại!", PublicVars.msgTitle);
                    cbos[i].Focus();
                    return;
                }
                used += answers[i];
            }
            // Only the first NoOfAnswers positions are written; the rest of quest keeps its
            // values.
            if (NoOfAnswers > 0) quest.A1 = answers[0];
            if (NoOfAnswers > 1) quest.A2 = answers[1];
            if (NoOfAnswers > 2) quest.A3 = answers[2];
            if (NoOfAnswers > 3) quest.A4 = answers[3];
            if (NoOfAnswers > 4) quest.A5 = answers[4];
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void bnOK1_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }

        private void InitializeComponent()
        {
            this.lblQuest = new PmtSoft.Windows.Forms.PmtLabel();
            this.lbl1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.lbl2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.lbl3 = new PmtSoft.Windows.Forms.PmtLabel();
            this.lbl4 = new PmtSoft.Windows.Forms.PmtLabel();
            this.lbl5 = new PmtSoft.Windows.Forms.PmtLabel();
            this.cbo1 = new System.Windows.Forms.ComboBox();
            this.cbo2 = new System.Windows.Forms.ComboBox();
            this.cbo3 = new System.Windows.Forms.ComboBox();
            this.cbo4 = new System.Windows.Forms.ComboBox();
            this.cbo5 = new System.Windows.Forms.ComboBox();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new System.Drawing.Point(-1, 150);
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(349, 20);
            this.shadow.Text = "Hoán Vị Câu Lựa Chọn";
            // 
            // bnOK1
            // 
            this.bnOK1.Location = new System.Drawing.Point(196, 162);
            this.bnOK1.Click += new System.EventHandler(this.bnOK1_Click);
            // 
            // bnExit1
            // 
            this.bnExit1.Location = new System.Drawing.Point(274, 162);
            this.bnExit1.Click += new System.EventHandler(this.bnExitClick);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(359, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 200);
            this.stInfo.Size = new System.Drawing.Size(359, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 239;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(349, 20);
            this.lblTitle.Text = "Hoán Vị Câu Lựa Chọn";
            // 
            // lblQuest
            // 
            this.lblQuest.AutoSize = true;
            this.lblQuest.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblQuest.FontShadow = System.Drawing.Color.Transparent;
            this.lblQuest.ForeColor = System.Drawing.Color.Navy;
            this.lblQuest.Location = new System.Drawing.Point(30, 45);
            this.lblQuest.Name = "lblQuest";
            this.lblQuest.TabIndex = 0;
            this.lblQuest.Text = "Câu hỏi:";
            // 
            // lbl1..lbl5, cbo1..cbo5
            // 
            PmtLabel[] labels = new PmtLabel[] { this.lbl1, this.lbl2, this.lbl3, this.lbl4, this.lbl5 };
            ComboBox[] cbs = new ComboBox[] { this.cbo1, this.cbo2, this.cbo3, this.cbo4, this.cbo5 };
            for (int i = 0; i < 5; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Font = new System.Drawing.Font("Tahoma", 8F);
                labels[i].FontShadow = System.Drawing.Color.Transparent;
                labels[i].ForeColor = System.Drawing.Color.Navy;
                labels[i].Location = new System.Drawing.Point(45 + i * 60, 80);
                labels[i].Name = "lbl" + (i + 1);
                labels[i].TabIndex = 1 + i * 2;
                labels[i].Text = (i + 1).ToString();
                cbs[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                cbs[i].Font = new System.Drawing.Font("Tahoma", 8F);
                cbs[i].ForeColor = System.Drawing.Color.Navy;
                cbs[i].Location = new System.Drawing.Point(30 + i * 60, 100);
                cbs[i].Name = "cbo" + (i + 1);
                cbs[i].Size = new System.Drawing.Size(45, 21);
                cbs[i].TabIndex = 2 + i * 2;
                this.Controls.Add(labels[i]);
                this.Controls.Add(cbs[i]);
                this.Controls.SetChildIndex(labels[i], 0);
                this.Controls.SetChildIndex(cbs[i], 0);
            }
            // 
            // SwapAnswers
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(359, 200);
            this.Controls.Add(this.lblQuest);
            this.Name = "SwapAnswers";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.Load += new System.EventHandler(this.SwapAnswers_Load);
            this.Controls.SetChildIndex(this.lblQuest, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
