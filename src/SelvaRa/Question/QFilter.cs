/*
 * A modal dialog that turns the user's question criteria into one SQL SELECT over the Question
 * table. On OK it runs that query and closes only if at least one row matches. The constructor
 * builds the controls, binds the subject combo and resets the base query. GennerateFilterString
 * starts from masterFilter and adds one AND clause for each filled field, then AdditionalFilter.
 * After a DialogResult.Yes, callers read FilterString and ReplaceMode.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Question
{
	public class QFilter : FormBase
	{
        private IContainer components = null;
        private PmtLabel label1;
        private PmtLabel label2;
        private PmtLabel label3;
        private PmtLabel label4;
        private PmtLabel label5;
        private PmtTextBox edQuestIDFrom;
        private PmtTextBox edQuestIDTo;
        private PmtLabel pmtLabel24;
        private PmtLabel pmtLabel25;
        private PmtNumericUpDown edNoOfAnswers;
        private PmtCustomPicker edInputDateFrom;
        private PmtGroupBox chkResult;
        private PmtRadioButton pmtRadioButton2;
        private PmtRadioButton pmtRadioButton1;
        private Button btnClearAll;
        private PmtCustomPicker edInputDateTo;
        
        public PmtComboBox cboSubj;
        public PmtComboBox cboTheAnswer;
        
        public string PaperID = "";
        public string FilterString;
        public string AdditionalFilter;
        public string SortBy;
        public bool ReplaceMode;
        private string masterFilter;
        /// <summary>
        /// Every clause is appended with a leading " AND", so this base text must already end in a
        /// complete WHERE condition.
        /// </summary>
        private const string INIT_MASTER_FILTER = "SELECT * FROM Question Where ChildYN=False ";
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager res = new System.ComponentModel.ComponentResourceManager( typeof( QFilter ) );
            
            this.label1 = new PmtSoft.Windows.Forms.PmtLabel();
            this.label2 = new PmtSoft.Windows.Forms.PmtLabel();
            this.label3 = new PmtSoft.Windows.Forms.PmtLabel();
            this.label4 = new PmtSoft.Windows.Forms.PmtLabel();
            this.cboSubj = new PmtSoft.Windows.Forms.PmtComboBox();
            this.label5 = new PmtSoft.Windows.Forms.PmtLabel();
            this.edQuestIDFrom = new PmtSoft.Windows.Forms.PmtTextBox();
            this.edQuestIDTo = new PmtSoft.Windows.Forms.PmtTextBox();
            this.cboTheAnswer = new PmtSoft.Windows.Forms.PmtComboBox();
            this.pmtLabel24 = new PmtSoft.Windows.Forms.PmtLabel();
            this.pmtLabel25 = new PmtSoft.Windows.Forms.PmtLabel();
            this.edNoOfAnswers = new PmtSoft.Windows.Forms.PmtNumericUpDown();
            this.edInputDateFrom = new PmtSoft.Windows.Forms.PmtCustomPicker();
            this.chkResult = new PmtSoft.Windows.Forms.PmtGroupBox();
            this.pmtRadioButton2 = new PmtSoft.Windows.Forms.PmtRadioButton();
            this.pmtRadioButton1 = new PmtSoft.Windows.Forms.PmtRadioButton();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.edInputDateTo = new PmtSoft.Windows.Forms.PmtCustomPicker();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.edNoOfAnswers)).BeginInit();
            this.chkResult.SuspendLayout();
            this.SuspendLayout();

            this.LineLabel.Location = new System.Drawing.Point(-8, 520);
            this.LineLabel.Size = new System.Drawing.Size(704, 2);
            this.shadow.Size = new System.Drawing.Size(680, 20);
            this.shadow.Text = "Lọc Câu Hỏi";
            this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer) (res.GetObject("images.ImageStream")));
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
            this.bnExit1.Location = new System.Drawing.Point(621, 533);
            this.bnExit1.Click += new System.EventHandler(this.bnCancel_Click);
            this.bnOK1.Location = new System.Drawing.Point(558, 533);
            this.bnOK1.Click += new System.EventHandler(this.bnOK_Click);
            this.panelHeader.Size = new System.Drawing.Size(690, 20);
            this.stInfo.Location = new System.Drawing.Point(0, 568);
            this.stInfo.Size = new System.Drawing.Size(690, 0);
            this.statusBarPanel2.Width = 570;
            this.lblTitle.Size = new System.Drawing.Size(680, 20);
            this.lblTitle.Text = "Lọc Câu Hỏi";
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label1.FontShadow = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Navy;
            this.label1.Location = new System.Drawing.Point(33, 51);
            this.label1.Name = "pmtLabel1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Môn thi";
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label2.FontShadow = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(33, 162);
            this.label2.Name = "pmtLabel7";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Mã câu hỏi";
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label3.FontShadow = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Navy;
            this.label3.Location = new System.Drawing.Point(33, 188);
            this.label3.Name = "pmtLabel8";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Ngày nhập";
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label4.FontShadow = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Navy;
            this.label4.Location = new System.Drawing.Point(368, 188);
            this.label4.Name = "pmtLabel9";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Đáp án";
            this.cboSubj.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cboSubj.ForeColor = System.Drawing.Color.Navy;
            this.cboSubj.FormattingEnabled = true;
            this.cboSubj.LimitToList = true;
            this.cboSubj.Location = new System.Drawing.Point(160, 48);
            this.cboSubj.Name = "cboSubj";
            this.cboSubj.Size = new System.Drawing.Size(191, 21);
            this.cboSubj.TabIndex = 21;
            this.cboSubj.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cbo_MouseDoubleClick);
            this.cboSubj.SelectedIndexChanged += new System.EventHandler(this.cboSubj_SelectedIndexChanged);
            this.cboSubj.TextChanged += new System.EventHandler(this.cbo_TextChanged);
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F);
            this.label5.FontShadow = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Navy;
            this.label5.Location = new System.Drawing.Point(368, 162);
            this.label5.Name = "pmtLabel20";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "Số lựa chọn";
            this.edQuestIDFrom.Font = new System.Drawing.Font("Tahoma", 8F);
            this.edQuestIDFrom.ForeColor = System.Drawing.Color.Navy;
            this.edQuestIDFrom.Location = new System.Drawing.Point(160, 159);
            this.edQuestIDFrom.Name = "edQuestIDFrom";
            this.edQuestIDFrom.Size = new System.Drawing.Size(89, 20);
            this.edQuestIDFrom.TabIndex = 32;
            this.edQuestIDTo.Font = new System.Drawing.Font("Tahoma", 8F);
            this.edQuestIDTo.ForeColor = System.Drawing.Color.Navy;
            this.edQuestIDTo.Location = new System.Drawing.Point(262, 159);
            this.edQuestIDTo.Name = "edQuestIDTo";
            this.edQuestIDTo.Size = new System.Drawing.Size(89, 20);
            this.edQuestIDTo.TabIndex = 33;
            this.cboTheAnswer.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cboTheAnswer.ForeColor = System.Drawing.Color.Navy;
            this.cboTheAnswer.FormattingEnabled = true;
            this.cboTheAnswer.Items.AddRange(new object[]
                {
                    "Có",
                    "Không"
                }
            );
            this.cboTheAnswer.LimitToList = true;
            this.cboTheAnswer.Location = new System.Drawing.Point(508, 185);
            this.cboTheAnswer.Name = "cboTheAnswer";
            this.cboTheAnswer.Size = new System.Drawing.Size(71, 21);
            this.cboTheAnswer.TabIndex = 34;
            this.cboTheAnswer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.cbo_MouseDoubleClick);
            this.cboTheAnswer.TextChanged += new System.EventHandler(this.cbo_TextChanged);
            this.pmtLabel24.AutoSize = true;
            this.pmtLabel24.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.pmtLabel24.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel24.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel24.Location = new System.Drawing.Point(157, 143);
            this.pmtLabel24.Name = "pmtLabel24";
            this.pmtLabel24.Size = new System.Drawing.Size(22, 13);
            this.pmtLabel24.TabIndex = 47;
            this.pmtLabel24.Text = "Từ";
            this.pmtLabel25.AutoSize = true;
            this.pmtLabel25.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.pmtLabel25.FontShadow = System.Drawing.Color.Transparent;
            this.pmtLabel25.ForeColor = System.Drawing.Color.Navy;
            this.pmtLabel25.Location = new System.Drawing.Point(259, 143);
            this.pmtLabel25.Name = "pmtLabel25";
            this.pmtLabel25.Size = new System.Drawing.Size(30, 13);
            this.pmtLabel25.TabIndex = 48;
            this.pmtLabel25.Text = "Đến";
            this.edNoOfAnswers.ForeColor = System.Drawing.Color.Navy;
            this.edNoOfAnswers.Location = new System.Drawing.Point(508, 159);
            this.edNoOfAnswers.Maximum = new decimal(new int[]
                {
                    5,
                    0,
                    0,
                    0
                }
            );
            this.edNoOfAnswers.Name = "edNoOfAnswers";
            this.edNoOfAnswers.Size = new System.Drawing.Size(71, 20);
            this.edNoOfAnswers.TabIndex = 49;
            this.edInputDateFrom.CustomFormat = "dd/MM/yyyy";
            this.edInputDateFrom.CustomText = "";
            this.edInputDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.edInputDateFrom.Location = new System.Drawing.Point(160, 184);
            this.edInputDateFrom.Name = "edInputDateFrom";
            this.edInputDateFrom.Size = new System.Drawing.Size(89, 20);
            this.edInputDateFrom.TabIndex = 50;
            this.chkResult.Controls.Add(this.pmtRadioButton2);
            this.chkResult.Controls.Add(this.pmtRadioButton1);
            this.chkResult.ForeColor = System.Drawing.Color.Navy;
            this.chkResult.HasBorder = true;
            this.chkResult.Location = new System.Drawing.Point(36, 415);
            this.chkResult.Name = "chkResult";
            this.chkResult.Size = new System.Drawing.Size(297, 79);
            this.chkResult.TabIndex = 51;
            this.chkResult.TabStop = false;
            this.chkResult.Tag = "0";
            this.chkResult.Text = "Sắp xếp kết quả tìm kiếm";
            this.chkResult.Value = null;
            this.pmtRadioButton2.AutoSize = true;
            this.pmtRadioButton2.ForeColor = System.Drawing.Color.Navy;
            this.pmtRadioButton2.Location = new System.Drawing.Point(16, 45);
            this.pmtRadioButton2.Name = "pmtRadioButton2";
            this.pmtRadioButton2.Size = new System.Drawing.Size(170, 17);
            this.pmtRadioButton2.TabIndex = 1;
            this.pmtRadioButton2.TabStop = true;
            this.pmtRadioButton2.Tag = "1";
            this.pmtRadioButton2.Text = "Tổng hợp với kết quả đang có";
            this.pmtRadioButton2.UseVisualStyleBackColor = true;
            this.pmtRadioButton1.AutoSize = true;
            this.pmtRadioButton1.Checked = true;
            this.pmtRadioButton1.ForeColor = System.Drawing.Color.Navy;
            this.pmtRadioButton1.Location = new System.Drawing.Point(16, 19);
            this.pmtRadioButton1.Name = "pmtRadioButton1";
            this.pmtRadioButton1.Size = new System.Drawing.Size(149, 17);
            this.pmtRadioButton1.TabIndex = 0;
            this.pmtRadioButton1.TabStop = true;
            this.pmtRadioButton1.Tag = "0";
            this.pmtRadioButton1.Text = "Thay thế kết quả đang có";
            this.pmtRadioButton1.UseVisualStyleBackColor = true;
            this.btnClearAll.ForeColor = System.Drawing.Color.Navy;
            this.btnClearAll.Location = new System.Drawing.Point(20, 533);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(98, 23);
            this.btnClearAll.TabIndex = 52;
            this.btnClearAll.Text = "Xóa điều kiện";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            this.edInputDateTo.CustomFormat = "dd/MM/yyyy";
            this.edInputDateTo.CustomText = "";
            this.edInputDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.edInputDateTo.Location = new System.Drawing.Point(262, 184);
            this.edInputDateTo.Name = "edInputDateTo";
            this.edInputDateTo.Size = new System.Drawing.Size(89, 20);
            this.edInputDateTo.TabIndex = 55;
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(690, 568);
            this.Controls.Add(this.edInputDateTo);
            this.Controls.Add(this.btnClearAll);
            this.Controls.Add(this.chkResult);
            this.Controls.Add(this.edInputDateFrom);
            this.Controls.Add(this.edNoOfAnswers);
            this.Controls.Add(this.pmtLabel25);
            this.Controls.Add(this.pmtLabel24);
            this.Controls.Add(this.cboTheAnswer);
            this.Controls.Add(this.edQuestIDTo);
            this.Controls.Add(this.edQuestIDFrom);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboSubj);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "QFilter";
            this.Load += new EventHandler(QFilter_Load);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.cboSubj, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.edQuestIDFrom, 0);
            this.Controls.SetChildIndex(this.edQuestIDTo, 0);
            this.Controls.SetChildIndex(this.cboTheAnswer, 0);
            this.Controls.SetChildIndex(this.pmtLabel24, 0);
            this.Controls.SetChildIndex(this.pmtLabel25, 0);
            this.Controls.SetChildIndex(this.edNoOfAnswers, 0);
            this.Controls.SetChildIndex(this.edInputDateFrom, 0);
            this.Controls.SetChildIndex(this.chkResult, 0);
            this.Controls.SetChildIndex(this.btnClearAll, 0);
            this.Controls.SetChildIndex(this.edInputDateTo, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.edNoOfAnswers)).EndInit();
            this.chkResult.ResumeLayout(false);
            this.chkResult.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		/// <summary>
		/// PaperID is still "" at this point, so InitList lists every subject; QFilter_Load binds
		/// again once the caller has set PaperID. MasterReset also clears AdditionalFilter, so set
		/// that field after construction.
		/// </summary>
		public QFilter()
		{
			this.InitializeComponent();
            InitList();
            MasterReset();
		}

        #region "Events & methods"
        /// <summary>
        /// GennerateFilterString treats cboSubj index 0 as "no subject clause", so resetting to 0
        /// removes the subject condition; masterFilter and AdditionalFilter are left as they are.
        /// </summary>
        public void MasterClear()
        {
            if (this.cboSubj.Enabled)
                this.cboSubj.SelectedIndex = 0;

            this.edQuestIDFrom.Text = "";
            this.edQuestIDTo.Text = "";
            this.edInputDateFrom.Text = "";
            this.edInputDateTo.Text = "";
            this.edNoOfAnswers.Value = 0;
            this.chkResult.Tag = 0;
        }

        public void MasterEnable()
        {
            this.cboSubj.Enabled = (true);
            this.edNoOfAnswers.Enabled = (true);
        }

        public void MasterReset()
        {
            masterFilter = INIT_MASTER_FILTER;
            FilterString = "";
            AdditionalFilter = "";
        }

        private void QFilter_Load(object sender, EventArgs e)
        {
            // Only a non-empty PaperID narrows the subject list; chkResult.Value starts at 0,
            // which bnOK_Click reads as replace mode.
            if (PaperID != "")
            {
                InitList();
                TestLoadPaperID(PaperID);
            }
            chkResult.Value = 0;
        }

        private void TestLoadPaperID(string PaperID)
        {
             
        }

        /// <summary>
        /// PaperID is concatenated unquoted into the SQL text, so it must be a bare literal; both
        /// queries sort by Descr.
        /// </summary>
        private void InitList()
        {
            string sql = "SELECT * FROM Subject ORDER BY Descr ASC";
            if (PaperID != "")
            {
                sql = "SELECT * FROM Subject a, SamplePaperSubject b "
                    + "Where a.SubjectID = b.SubjectID And PaperID=" + PaperID + " ORDER BY Descr ASC";
            }

            PubFuncs.BindCombo(ref cboSubj, sql, "SubjectID", "Descr", true);

        }

        /// <summary>
        /// Example: subject at index 2, From "Q1", answers 4 gives the base text plus " AND
        /// SubjectID=&lt;guid&gt; AND QuestionNbr&gt;='Q1' AND NoOfAnswers=4". Single quotes in the
        /// ID boxes are doubled so the literal stays closed.
        /// </summary>
        private void GennerateFilterString()
        {
            FilterString = masterFilter;
            if (cboSubj.SelectedIndex > 0)
            {
                FilterString += " AND SubjectID=" + PubFuncs.ToGuid(cboSubj.SelectedValue);
            }

            //filter by code
            if (edQuestIDFrom.Text.Trim() != "")
                FilterString += " AND QuestionNbr>='" + edQuestIDFrom.Text.Replace("'", "''") + "'";
            // QuestionNbr is compared as text, so "Q10" falls between "Q1" and "Q2".
            if (edQuestIDTo.Text.Trim() != "")
                FilterString += " AND QuestionNbr<='" + edQuestIDTo.Text.Trim().Replace("'", "''") + "'";
            // A date bound applies only when CustomText is non-empty; dates are written as
            // #MM/dd/yyyy# with the invariant culture, so the literal does not change with the
            // user's locale.
            if (edInputDateFrom.CustomText != "")
                FilterString += " AND InputDate>=#" + edInputDateFrom.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";
            if (edInputDateTo.CustomText != "")
                FilterString += " AND InputDate<=#" + edInputDateTo.Value.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "#";
            if (edNoOfAnswers.Value != 0)
                FilterString += " AND NoOfAnswers=" + Convert.ToInt16(edNoOfAnswers.Value);
            // Index 0 ("Có") adds NoOfAnswers<>0, any other choice adds NoOfAnswers=0, and empty
            // text adds nothing.
            if (cboTheAnswer.Text != "")
            {
                if (cboTheAnswer.SelectedIndex == 0)
                    FilterString += " AND NoOfAnswers<>0";
                else
                    FilterString += " AND NoOfAnswers=0";
            }

            if (AdditionalFilter != "")
            {
                FilterString += " AND " + AdditionalFilter;
            }
        }

        private void cboSubj_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Setting index -1 clears the choice, so GennerateFilterString skips this combo.
        /// </summary>
        private void cbo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ComboBox cbo = (ComboBox)sender;
            cbo.SelectedIndex = -1;
        }

        private void cbo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((ComboBox)sender).Text == "")
                return;

            MsgBox.Show("Hãy chọn mục có trong danh sách!", PublicVars.msgTitle,
                                       MsgBoxButton.OK, MsgBoxIcon.Exclamation);
            e.Cancel = true;
        }

        /// <summary>
        /// Keeps an emptied combo at index -1; any exception from the setter is swallowed.
        /// </summary>
        private void cbo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (((ComboBox)sender).Text == "") ((ComboBox)sender).SelectedIndex = -1;
            }
            catch { }
        }


        private void btnClearAll_Click(object sender, EventArgs e)
        {
            MasterClear();
        }

        /// <summary>
        /// Runs the whole query only to count matches; with zero rows the dialog stays open after
        /// the message.
        /// </summary>
        private void bnOK_Click(object sender, EventArgs e)
        {
            GennerateFilterString();           
            DataTable dt = DbConnect.Select(FilterString, new OleDbParameter[0]);

            if (dt.Rows.Count > 0)
            {
                ReplaceMode = (chkResult.Value.ToString() == "0");
                this.DialogResult = DialogResult.Yes;
                Close();
            }
            else
            {
                MsgBox.Show("Không tìm thấy câu hỏi theo điều kiện!", PublicVars.msgTitle,
                                       MsgBoxButton.OK, MsgBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Closes without setting DialogResult, so the caller never sees Yes from this path.
        /// </summary>
        private void bnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

    }
}
