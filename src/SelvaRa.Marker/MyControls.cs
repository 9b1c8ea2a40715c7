/*
 * Provides two WinForms pieces. QControl is a one-row answer picker: lettered radio buttons plus
 * "*" and "-" choices that can be set by mouse or keyboard, with the current choice read and
 * written as a one-character string through Value. MSwapList is a dialog that loads the current
 * subject's Dethi rows into a grid, lets the user add, rename or delete codes, and writes the
 * pending DataTable changes back to the dethi and hoanvi tables through DbConnect when saved. Set
 * QControl's NoOfAnswer and QNumber before its Load event, because Load fixes the layout from them
 * once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;

 
namespace SelvaRa.Marker
{
    /// <summary>
    /// Each radio button's Tag is its answer value, and Value matches on Tag, so Tags must stay
    /// distinct.
    /// </summary>
    public class QControl : UserControl 
    {
        public delegate void QKeyDownHandle(QControl s,KeyEventArgs e);
        public event QKeyDownHandle OnQKeyDown
        {
            add { qKeyDownHandle += value; }
            remove { qKeyDownHandle -= value; }
        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Backing delegate for OnQKeyDown; it stays null until a handler is added, which
        /// Control_KeyDown checks before calling.
        /// </summary>
        QKeyDownHandle qKeyDownHandle=null;
        private System.Windows.Forms.RadioButton A5;
        private System.Windows.Forms.RadioButton A4;
        private System.Windows.Forms.RadioButton A3;
        private System.Windows.Forms.RadioButton A2;
        private System.Windows.Forms.RadioButton A1;
        private System.Windows.Forms.RadioButton A7;
        private System.Windows.Forms.RadioButton A6;
        private System.Windows.Forms.Label lblNumber;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.A5 = new System.Windows.Forms.RadioButton();
            this.A4 = new System.Windows.Forms.RadioButton();
            this.A3 = new System.Windows.Forms.RadioButton();
            this.A2 = new System.Windows.Forms.RadioButton();
            this.A1 = new System.Windows.Forms.RadioButton();
            this.A7 = new System.Windows.Forms.RadioButton();
            this.A6 = new System.Windows.Forms.RadioButton();
            this.lblNumber = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // A5
            // 
            this.A5.AutoSize = true;
            this.A5.BackColor = System.Drawing.Color.Transparent;
            this.A5.Location = new System.Drawing.Point(109, 3);
            this.A5.Name = "A5";
            this.A5.Size = new System.Drawing.Size(14, 13);
            this.A5.TabIndex = 4;
            this.A5.Tag = "E";
            this.A5.UseVisualStyleBackColor = false;
            this.A5.Click += new System.EventHandler(this.A_Click);
            this.A5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.A5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // A4
            // 
            this.A4.AutoSize = true;
            this.A4.BackColor = System.Drawing.Color.Transparent;
            this.A4.Location = new System.Drawing.Point(89, 3);
            this.A4.Name = "A4";
            this.A4.Size = new System.Drawing.Size(14, 13);
            this.A4.TabIndex = 3;
            this.A4.Tag = "D";
            this.A4.UseVisualStyleBackColor = false;
            this.A4.Click += new System.EventHandler(this.A_Click);
            this.A4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.A4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // A3
            // 
            this.A3.AutoSize = true;
            this.A3.BackColor = System.Drawing.Color.Transparent;
            this.A3.Location = new System.Drawing.Point(69, 3);
            this.A3.Name = "A3";
            this.A3.Size = new System.Drawing.Size(14, 13);
            this.A3.TabIndex = 2;
            this.A3.Tag = "C";
            this.A3.UseVisualStyleBackColor = false;
            this.A3.Click += new System.EventHandler(this.A_Click);
            this.A3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.A3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // A2
            // 
            this.A2.AutoSize = true;
            this.A2.BackColor = System.Drawing.Color.Transparent;
            this.A2.Location = new System.Drawing.Point(49, 3);
            this.A2.Name = "A2";
            this.A2.Size = new System.Drawing.Size(14, 13);
            this.A2.TabIndex = 1;
            this.A2.Tag = "B";
            this.A2.UseVisualStyleBackColor = false;
            this.A2.Click += new System.EventHandler(this.A_Click);
            this.A2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.A2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // A1
            // 
            this.A1.AutoSize = true;
            this.A1.BackColor = System.Drawing.Color.Transparent;
            this.A1.Location = new System.Drawing.Point(29, 3);
            this.A1.Name = "A1";
            this.A1.Size = new System.Drawing.Size(14, 13);
            this.A1.TabIndex = 0;
            this.A1.Tag = "A";
            this.A1.UseVisualStyleBackColor = false;
            this.A1.Click += new System.EventHandler(this.A_Click);
            this.A1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.A1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // A7
            // 
            this.A7.AutoSize = true;
            this.A7.BackColor = System.Drawing.Color.Transparent;
            this.A7.Location = new System.Drawing.Point(149, 3);
            this.A7.Name = "A7";
            this.A7.Size = new System.Drawing.Size(14, 13);
            this.A7.TabIndex = 6;
            this.A7.Tag = "-";
            this.A7.UseVisualStyleBackColor = false;
            this.A7.Click += new System.EventHandler(this.A_Click);
            this.A7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.A7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // A6
            // 
            this.A6.AutoSize = true;
            this.A6.BackColor = System.Drawing.Color.Transparent;
            this.A6.Location = new System.Drawing.Point(129, 3);
            this.A6.Name = "A6";
            this.A6.Size = new System.Drawing.Size(14, 13);
            this.A6.TabIndex = 5;
            this.A6.Tag = "*";
            this.A6.UseVisualStyleBackColor = false;
            this.A6.Click += new System.EventHandler(this.A_Click);
            this.A6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.A6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
            // 
            // lblNumber
            // 
            this.lblNumber.AutoSize = true;
            this.lblNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumber.ForeColor = System.Drawing.Color.Navy;
            this.lblNumber.Location = new System.Drawing.Point(-2, 3);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(32, 13);
            this.lblNumber.TabIndex = 7;
            this.lblNumber.Text = "100.";
            this.lblNumber.Click += new System.EventHandler(this.A_Click);
            this.lblNumber.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            // 
            // QControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(A7);
            this.Controls.Add(A6);
            this.Controls.Add(A5);
            this.Controls.Add(A4);
            this.Controls.Add(A3);
            this.Controls.Add(A2);
            this.Controls.Add(A1);
            this.Controls.Add(lblNumber);
            this.MinimumSize = new System.Drawing.Size(1, 16);
            this.Name = "QControl";
            this.Size = new System.Drawing.Size(172, 19);
            this.Load += new System.EventHandler(this.QControl_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Number of lettered choices shown. Load, the indexer and OnKeyDown read it; changing it
        /// after Load does not redo the layout. Load indexes controls[NoOfAnswer+1], so it must
        /// stay within 0..5.
        /// </summary>
        public int NoOfAnswer=4;
        /// <summary>
        /// Shown in lblNumber as "N." when Load runs.
        /// </summary>
        public int QNumber=0;
        public QControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps 0..6 to A1..A7 in Tag order A, B, C, D, E, "*", "-". Any index above NoOfAnswer+1,
        /// or any negative index, returns null.
        /// </summary>
        public RadioButton this[int i]
        {
            get
            {
                if (i > NoOfAnswer+1) return null;
                if (i == 0) return A1;
                if (i == 1) return A2;
                if (i == 2) return A3;
                if (i == 3) return A4;
                if (i == 4) return A5;
                if (i == 5) return A6;
                if (i == 6) return A7;
                return null;
            }
        }

        /// <summary>
        /// The list is built in Tag order, so the indices match the indexer.
        /// </summary>
        private void QControl_Load(object sender, EventArgs e)
        {
        List<Control> controls = new List<Control>();
        controls.Add(A1);
        controls.Add(A2);
        controls.Add(A3);
        controls.Add(A4);
        controls.Add(A5);
        controls.Add(A6);
        controls.Add(A7);
        // Hides and disables the unused letter buttons, from index NoOfAnswer up to A5. For
        // NoOfAnswer=4, only A5 is hidden.
        for(int i=NoOfAnswer;i<5;i++) 
            {
                controls[i].Visible=false;
                controls[i].Enabled=false;
            }
        // A7 must be moved before A6. With NoOfAnswer=4, A7 takes A6's original x=129, then A6
        // takes A5's x=109. In the other order both would end up at 109.
        controls[6].Location=controls[NoOfAnswer+1].Location;
        controls[5].Location=controls[NoOfAnswer].Location;
        // The width ends at A7's right edge. In the example that is 129+14=143.
        this.Width=controls[6].Left+controls[6].Width;
        lblNumber.Text=QNumber.ToString()+".";
        this.PreviewKeyDown+=new PreviewKeyDownEventHandler(QControl_PreviewKeyDown);
        }

        private void QControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.Focus();
        }


        private void small_MouseUp(object sender, EventArgs e)
        {
            this.Focus();
        }


        /// <summary>
        /// Yellow marks focus. Unfocused, the colour follows Value: blue for "*", cyan for "-", and
        /// transparent for letters or no choice (" ").
        /// </summary>
        public void BkPaint(bool focused)
        {
            if (focused) this.BackColor = Color.Yellow;
            else
            {
                if (this.Value == "*") this.BackColor = Color.Blue;
                else if (this.Value == "-") this.BackColor = Color.Cyan;
                else this.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// The arguments are ignored, which is why OnKeyDown can pass nulls.
        /// </summary>
        private void FormControl_MouseUp(object sender, MouseEventArgs e)
        {
            BkPaint(false);
        }


        public string Value
        {
            // Scans Controls in the order they were added (A7 first) and returns the Tag of the
            // first checked button. With none checked it returns a single space.
            get
            {
            foreach (Control c in this.Controls)
                {
                    if (c is RadioButton)
                    {
                        RadioButton s = (RadioButton)c;
                        if (s.Checked) return s.Tag.ToString();
                    }
                }
                return " ";
            }
            // Checks the button whose Tag equals value and unchecks every other one. A value that
            // matches no Tag clears them all.
            set
            {
                foreach (Control c in this.Controls)
                {
                    if (c is RadioButton)
                    {
                        RadioButton s = (RadioButton)c;
                        if (s.Tag.ToString() == value) s.Checked = true;
                        else s.Checked = false;
                    }
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // A key is acted on only if its character, uppercased, appears in this string. The
            // range checks below narrow it further by NoOfAnswer.
            string s = "ABCDE*-MN12345";
            if (s.IndexOf(((char)e.KeyValue).ToString().ToUpper()) >= 0)
            {
                // Letter keys count only up to the NoOfAnswer-th letter. With NoOfAnswer=4, 'C'
                // (67) lies in 65..68 and selects "C", while 'E' passes the filter but changes
                // nothing.
                if (e.KeyValue >= 65 && e.KeyValue <= 64 + NoOfAnswer || e.KeyValue >= 97 && e.KeyValue <= 96 + NoOfAnswer)
                    this.Value = ((char)e.KeyValue).ToString().ToUpper();
                // Digit n selects the nth letter: '1' is 49, and 49+16=65 gives "A". '0' is never
                // reached because the filter string lacks it.
                if (e.KeyValue >= 48 && e.KeyValue <= 48 + NoOfAnswer)
                    this.Value = ((char)(e.KeyValue + 16)).ToString();
                // N selects "-" and M selects "*", whatever NoOfAnswer is.
                if (((char)e.KeyValue).ToString().ToUpper() == "N")
                        this.Value = "-";
                if (((char)e.KeyValue).ToString().ToUpper() == "M")
                        this.Value = "*";
                // Repaints the background for the new Value.
                FormControl_MouseUp(null, null);
            }
        }

        /// <summary>
        /// External subscribers run before this control's own key handling, so they see Value as it
        /// was before the key.
        /// </summary>
        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            if (qKeyDownHandle != null) qKeyDownHandle(this, e);
            OnKeyDown(e);
        }

        /// <summary>
        /// A radio button click sets Value, which clears the other buttons. A click on lblNumber
        /// only takes focus.
        /// </summary>
        private void A_Click(object sender, EventArgs e)
        {
            if (sender is RadioButton) this.Value = ((RadioButton)sender).Tag.ToString();
            this.Focus();
        }

        /// <summary>
        /// Also hooked to the control's own MouseDown. OnGotFocus is raised explicitly so GotFocus
        /// listeners fire even when Focus() makes no change because the control already had focus.
        /// </summary>
        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            this.Focus();
            this.OnGotFocus(null);
            this.RaiseMouseEvent(this, e);
        }

    }


////////////////////////// SWAP LIST ////////////////////////////////////


    public class MSwapList : FormBase
    {
        public MSwapList()
        {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nodeTextBox1;
        private Aga.Controls.Tree.NodeControls.NodeTextBox descr;
        private Aga.Controls.Tree.NodeControls.NodeTextBox noOfQ;
        private Aga.Controls.Tree.NodeControls.NodeTextBox noOfSwap;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.Button bnExit;
        private System.Windows.Forms.Button bnOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn stt;
        private System.Windows.Forms.DataGridViewTextBoxColumn made;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descr;
        private System.Windows.Forms.Button bnImport;
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSwapList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grid = new System.Windows.Forms.DataGridView();
            this.stt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.made = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Descr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bnImport = new System.Windows.Forms.Button();
            this.bnExit = new System.Windows.Forms.Button();
            this.bnOK = new System.Windows.Forms.Button();
            this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.descr = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.noOfQ = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.noOfSwap = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // shadow
            // 
            this.shadow.Size = new System.Drawing.Size(555, 20);
            this.shadow.Text = "Danh Mục Đề Thi";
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
            this.bnExit1.Visible = false;
            // 
            // bnOK1
            // 
            this.bnOK1.Visible = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(565, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 23);
            this.stInfo.Size = new System.Drawing.Size(565, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 445;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(555, 20);
            this.lblTitle.Text = "Danh Mục Đề Thi";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 23);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grid);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(20, 20, 20, 0);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.bnImport);
            this.splitContainer1.Panel2.Controls.Add(this.bnExit);
            this.splitContainer1.Panel2.Controls.Add(this.bnOK);
            this.splitContainer1.Size = new System.Drawing.Size(565, 412);
            this.splitContainer1.SplitterDistance = 362;
            this.splitContainer1.TabIndex = 2;
            // 
            // grid
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.ColumnHeadersHeight = 30;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.stt,
            this.made,
            this.Descr});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle3;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(20, 20);
            this.grid.Name = "grid";
            this.grid.RowHeadersWidth = 20;
            this.grid.Size = new System.Drawing.Size(525, 342);
            this.grid.TabIndex = 1;
            this.grid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.grid_CellValidating);
            this.grid.CurrentCellChanged += new System.EventHandler(this.grid_CurrentCellChanged);
            // 
            // stt
            // 
            this.stt.DataPropertyName = "mautin";
            this.stt.HeaderText = "STT";
            this.stt.Name = "mautin";
            this.stt.ReadOnly = true;
            this.stt.Width = 50;
            // 
            // made
            // 
            this.made.DataPropertyName = "made";
            this.made.HeaderText = "Mã đề";
            this.made.Name = "made";
            this.made.Width = 70;
            // 
            // Descr
            // 
            this.Descr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Descr.HeaderText = "";
            this.Descr.Name = "Column1";
            this.Descr.ReadOnly = true;
            // 
            // bnImport
            // 
            this.bnImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnImport.ForeColor = System.Drawing.Color.Navy;
            this.bnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bnImport.ImageList = this.images;
            this.bnImport.Location = new System.Drawing.Point(17, 11);
            this.bnImport.Name = "bnImport";
            this.bnImport.Size = new System.Drawing.Size(46, 23);
            this.bnImport.TabIndex = 27;
            this.bnImport.Text = "Import";
            this.bnImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bnImport.UseVisualStyleBackColor = true;
            this.bnImport.Visible = false;
            this.bnImport.Click += new System.EventHandler(this.bnImport_Click);
            // 
            // bnExit
            // 
            this.bnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnExit.ForeColor = System.Drawing.Color.Navy;
            this.bnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bnExit.ImageIndex = 1;
            this.bnExit.ImageList = this.images;
            this.bnExit.Location = new System.Drawing.Point(478, 11);
            this.bnExit.Name = "bnExit";
            this.bnExit.Size = new System.Drawing.Size(64, 23);
            this.bnExit.TabIndex = 25;
            this.bnExit.Text = "Thoát";
            this.bnExit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // bnOK
            // 
            this.bnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnOK.ForeColor = System.Drawing.Color.Navy;
            this.bnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bnOK.ImageIndex = 12;
            this.bnOK.ImageList = this.images;
            this.bnOK.Location = new System.Drawing.Point(399, 11);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(64, 23);
            this.bnOK.TabIndex = 24;
            this.bnOK.Text = "Lưu";
            this.bnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // nodeTextBox1
            // 
            this.nodeTextBox1.DataPropertyName = "Nbr";
            this.nodeTextBox1.MaskedTexBox = null;
            // 
            // descr
            // 
            this.descr.Column = 1;
            this.descr.DataPropertyName = "Descr";
            this.descr.MaskedTexBox = null;
            // 
            // noOfQ
            // 
            this.noOfQ.Column = 2;
            this.noOfQ.DataPropertyName = "NoOfQuestion";
            this.noOfQ.MaskedTexBox = null;
            this.noOfQ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // noOfSwap
            // 
            this.noOfSwap.Column = 3;
            this.noOfSwap.DataPropertyName = "NoOfSwap";
            this.noOfSwap.MaskedTexBox = null;
            this.noOfSwap.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // MSwapList
            // 
            this.AllowSizing = false;
            this.ClientSize = new System.Drawing.Size(565, 435);
            this.Controls.Add(this.splitContainer1);
            this.Name = "MSwapList";
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.Load += new System.EventHandler(this.MSwapList_Load);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Yes saves through bnOK_Click, which closes the form, and then Close runs again. No
        /// closes without saving. Cancel keeps the dialog open. The cast assumes Load has already
        /// set a DataTable as DataSource.
        /// </summary>
        private void bnExit_Click(object sender, EventArgs e)
        {
            DataTable tab = (DataTable)grid.DataSource;
            DataTable changes = tab.GetChanges();
            if (changes != null && changes.Rows.Count > 0)
            {
                DialogResult res = PmtSoft.Windows.Forms.MsgBox.Show("Dữ liệu đã thay đổi, có lưu không?",
                    PmtSoft.Windows.Forms.MsgBoxButton.YesNoCancel);
                if (res == DialogResult.Yes)
                {
                    bnOK_Click(null, null);
                }
                if (res == DialogResult.Cancel) return;
            }
            this.Close();
        }

        private void MSwapList_Load(object sender, EventArgs e)
        {
            grid.AutoGenerateColumns = false;
            // The query adds a constant mautin column, which is then overwritten with row numbers
            // 1..n for the STT column.
            DataTable tab = DbConnect.Select("Select *,0 as mautin From Dethi Where mamon=?",
                new OleDbParameter[] { new OleDbParameter("@mamon", PublicVars.CurSubject) });
            if (tab.DefaultView.Count > 0)
            {
                for (int i = 1; i <= tab.Rows.Count; i++)
                {
                    tab.Rows[i - 1]["mautin"] = i;
                }
                // Accepting here makes the numbering count as original data, so GetChanges later
                // reports only the user's edits.
                tab.AcceptChanges();
                // Looks for codes of this subject that do not appear in ____ExportDethi. If there
                // are none, the view is made read-only. An empty first query skips this step and
                // leaves the grid editable.
                DataTable tabD = DbConnect.Select("Select made From Dethi Where mamon=? And made not in (Select made From ____ExportDethi Where mamon=?)",
                    new OleDbParameter[] { new OleDbParameter("@mamon1", PublicVars.CurSubject), new OleDbParameter("@mamon2", PublicVars.CurSubject) });
                if (tabD.Rows.Count == 0)
                {
                    tab.DefaultView.AllowEdit = false;
                    tab.DefaultView.AllowNew = false;
                    tab.DefaultView.AllowDelete = false;
                }
            }
            grid.RowsAdded+=new DataGridViewRowsAddedEventHandler(grid_RowsAdded);
            grid.DataSource = tab;
        }
        /// <summary>
        /// Numbers the current row's first cell. Exceptions, for example when there is no current
        /// cell, are swallowed.
        /// </summary>
        void grid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                grid.Rows[grid.CurrentCell.RowIndex].Cells[0].Value = grid.CurrentCell.RowIndex + 1;
            }
            catch { ;}
        }
        private void grid_CurrentCellChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves only the pending changes. GetChanges holds only Added, Deleted and Modified rows,
        /// so the final branch handles Modified. OleDb parameters are positional, so each array
        /// must follow the order of the "?" marks.
        /// </summary>
        private void bnOK_Click(object sender, EventArgs e)
        {
            DataTable tab = ((DataTable)grid.DataSource).GetChanges();
            if (tab == null || tab.Rows.Count == 0) return;
            foreach (DataRow r in tab.Rows)
            {
                if (r.RowState == DataRowState.Added)
                {
                    DbConnect.ExecSql("insert into dethi(mamon,made) values(?,?)",
                        new OleDbParameter[] { new OleDbParameter("@mamon", PublicVars.CurSubject), new OleDbParameter("@made", r["made"].ToString()) });
                }
                else if (r.RowState == DataRowState.Deleted)
                {
                    // A deleted row's current values cannot be read, so the code comes from the
                    // Original version.
                    string oldMade = r["made", DataRowVersion.Original].ToString();
                    DbConnect.ExecSql("delete * from dethi where mamon=? And made=?",
                        new OleDbParameter[] { new OleDbParameter("@mamon", PublicVars.CurSubject), new OleDbParameter("@made", oldMade) });
                    DbConnect.ExecSql("delete * from hoanvi where mamon=? And made=?",
                        new OleDbParameter[] { new OleDbParameter("@mamon", PublicVars.CurSubject), new OleDbParameter("@made", oldMade) });
                }
                else
                {
                    // Updates dethi and hoanvi together, matched on the old code, so both tables
                    // keep the same code.
                    string newMade = r["made"].ToString();
                    string oldMade = r["made", DataRowVersion.Original].ToString();
                    DbConnect.ExecSql("Update dethi Set made=? Where mamon=? And made=?",
                        new OleDbParameter[] { new OleDbParameter("@newmade", newMade), new OleDbParameter("@mamon", PublicVars.CurSubject), new OleDbParameter("@made", oldMade) });
                    DbConnect.ExecSql("Update hoanvi Set made=? Where mamon=? And made=?",
                        new OleDbParameter[] { new OleDbParameter("@newmade", newMade), new OleDbParameter("@mamon", PublicVars.CurSubject), new OleDbParameter("@made", oldMade) });
                }
            }
            // The form closes without calling AcceptChanges on the grid's table.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }


        /// <summary>
        /// Only the code column (index 1) is validated. A blank code, or one equal to another row's
        /// code, is rejected, and e.Cancel keeps the editor open. Any exception inside the check,
        /// such as from an empty cell, ends it silently and accepts the value.
        /// </summary>
        private void grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != 1) return;
            try
            {
                if (e.ColumnIndex == 0) return;
                string newValue = e.FormattedValue.ToString();
                if (newValue.Trim() == "")
                {
                    PmtSoft.Windows.Forms.MsgBox.Show("Mã đề thi không thể rỗng!", PublicVars.msgTitle);
                    e.Cancel = true;
                    return;
                }
                for (int i = 0; i < grid.RowCount; i++)
                {
                    if (i == e.RowIndex) continue;
                    if (newValue == grid.Rows[i].Cells[1].Value.ToString())
                    {
                        PmtSoft.Windows.Forms.MsgBox.Show("Trùng mã đề, vui lòng sửa lại");
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch { ;}
        }

        /// <summary>
        /// Reads the chosen .xls through DbTools, imports it, then reruns MSwapList_Load to requery
        /// and rebind the grid.
        /// </summary>
        private void bnImport_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog fd = new System.Windows.Forms.OpenFileDialog();
            fd.Filter = "Excel File|*.xls";
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                DbTools.ImportDethi(DbTools.ReadFromExcel(fd.FileName));
                MSwapList_Load(null, null);
            }
        }
    }
}
