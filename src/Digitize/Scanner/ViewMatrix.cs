/*
 * A form that shows a darkness matrix for one field in a grid. The caller fills RelMatrix,
 * AbsMatrix and StdDark in the same order as the cboField items. Changing the selected item runs
 * bnFilter_Click, which copies the chosen Single[][] into a read-only DataTable and shows that
 * field's standard darkness. The static RLVars and BTVars are shared by every instance, with one
 * 10-value array per field index, and bnViewVars_Click lists their first seven values.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using SelvaRa.Scanner;
using SelvaRa.Common;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Scanner
{
    /// <summary>
    /// Summary description for ViewMatrix.
    /// </summary>
    public class ViewMatrix : PmtForm
    {
        /// <summary>
        /// Each element is a Single[][] (rows of columns) at the same index as its item in
        /// cboField.
        /// </summary>
        public ArrayList RelMatrix, AbsMatrix;
        public ArrayList StdDark;
        
        public static ArrayList RLVars;
        public static ArrayList BTVars;

        public ViewMatrix()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once per process and makes 100 zero-filled arrays in each list, so only field
        /// indexes 0 to 99 have an entry.
        /// </summary>
        static ViewMatrix()
        {
            RLVars = new ArrayList(100);
            BTVars = new ArrayList(100);

            Single[] plRL;
            Single[] plBT;
            for (Int32 i = 0;i < 100; i++)
            {
                plRL = new Single[10];
                plBT = new Single[10];
                RLVars.Add(plRL);
                BTVars.Add(plBT);
            }
        }

        private DataGridView grdMatrix;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        public ComboBox cboField;
        private TextBox lblStd;
        private Button bnExit;
        private Button bnViewVars;

        private void ViewMatrix_Load(object sender, EventArgs e)
        {
            Text = Common.FormatText(Text);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wired to cboField.SelectedIndexChanged. It shows AbsMatrix when bnViewVars is hidden and
        /// RelMatrix when it is shown. The column count comes from the first row, so every row must
        /// be at least that long, and an empty matrix throws at matrix[0].
        /// </summary>
        private void bnFilter_Click(object sender, EventArgs e)
        {
            if (cboField.SelectedIndex < 0) return;
            DataTable tbl = new DataTable();
            Single[][] matrix;
            if (!bnViewVars.Visible)
                matrix = (Single[][])AbsMatrix[cboField.SelectedIndex];
            else
            	matrix = (Single[][])RelMatrix[cboField.SelectedIndex];
            tbl.Columns.Add("Hàng\\Cột", typeof(Int32));
            for (Int32 i = 1; i <= matrix[0].Length; i++)
            {
                tbl.Columns.Add(i.ToString(), typeof(Single));
            }
            for (Int32 i = 0; i < matrix.Length; i++)
            {
                DataRow r = tbl.NewRow();
                r[0] = i + 1;
                for (Int32 j = 0; j < matrix[i].Length; j++)
                    r[j + 1] = Math.Round(matrix[i][j] * 100) / 100;
                tbl.Rows.Add(r);
            }

            lblStd.Text = StdDark[cboField.SelectedIndex].ToString();
            
            tbl.DefaultView.AllowEdit = false;
            tbl.DefaultView.AllowDelete = false;
            grdMatrix.DataSource = tbl;
        }

        private void bnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Needs a selected field, because with SelectedIndex -1 the ArrayList lookup throws;
        /// values 7 to 9 of each array are not shown.
        /// </summary>
        private void bnViewVars_Click(object sender, EventArgs e)
        {
            Single[] RLVar = (Single[])RLVars[cboField.SelectedIndex];
            Single[] BTVar = (Single[])BTVars[cboField.SelectedIndex];

            MessageBox.Show("LCount\t=\t" + RLVar[0].ToString() + "\nRCount\t=\t" + RLVar[1].ToString() +
                            "\nLSum\t=\t" + RLVar[2].ToString() + "\nRSum\t=\t" + RLVar[3].ToString() +
                            "\nRLDiff\t=\t" + RLVar[4].ToString() + "\nRLWidth\t=\t" + RLVar[5].ToString() +
                            "\nRet\t=\t" + RLVar[6].ToString() +
                            "\n\nBCount\t=\t" + BTVar[0].ToString() + "\nTCount\t=\t" + BTVar[1].ToString() +
                            "\nBSum\t=\t" + BTVar[2].ToString() + "\nTSum\t=\t" + BTVar[3].ToString() +
                            "\nBTDiff\t=\t" + BTVar[4].ToString() + "\nBTHeight\t=\t" + BTVar[5].ToString() +
                            "\nRet\t=\t" + BTVar[6].ToString());
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grdMatrix = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboField = new System.Windows.Forms.ComboBox();
            this.bnExit = new System.Windows.Forms.Button();
            this.lblStd = new System.Windows.Forms.TextBox();
            this.bnViewVars = new System.Windows.Forms.Button();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMatrix)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(455, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 416);
            this.stInfo.Size = new System.Drawing.Size(455, 24);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 335;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(453, 20);
            this.lblTitle.Text = "Ma Trận Độ Đen";
            // 
            // grdMatrix
            // 
            this.grdMatrix.AllowUserToAddRows = false;
            this.grdMatrix.AllowUserToDeleteRows = false;
            this.grdMatrix.AllowUserToResizeColumns = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.grdMatrix.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdMatrix.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdMatrix.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMatrix.Location = new System.Drawing.Point(21, 96);
            this.grdMatrix.Name = "grdMatrix";
            this.grdMatrix.Size = new System.Drawing.Size(414, 301);
            this.grdMatrix.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.MediumBlue;
            this.label3.Location = new System.Drawing.Point(18, 59);
            this.label3.Name = "Vùng";
            this.label3.Size = new System.Drawing.Size(87, 23);
            this.label3.TabIndex = 118;
            this.label3.Text = "Lưu kết quả";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.MediumBlue;
            this.label2.Location = new System.Drawing.Point(18, 30);
            this.label2.Name = "label1";
            this.label2.Size = new System.Drawing.Size(87, 23);
            this.label2.TabIndex = 117;
            this.label2.Text = "Độ đen chuẩn";
            // 
            // cboField
            // 
            this.cboField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboField.FormattingEnabled = true;
            this.cboField.Location = new System.Drawing.Point(130, 57);
            this.cboField.Name = "cboField";
            this.cboField.Size = new System.Drawing.Size(243, 21);
            this.cboField.TabIndex = 120;
            this.cboField.SelectedIndexChanged += new System.EventHandler(this.bnFilter_Click);
            // 
            // bnExit
            // 
            this.bnExit.Location = new System.Drawing.Point(360, 405);
            this.bnExit.Name = "bnExit";
            this.bnExit.Size = new System.Drawing.Size(75, 23);
            this.bnExit.TabIndex = 121;
            this.bnExit.Text = "Thoát";
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // lblStd
            // 
            this.lblStd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStd.Location = new System.Drawing.Point(130, 28);
            this.lblStd.Name = "lblStd";
            this.lblStd.ReadOnly = true;
            this.lblStd.Size = new System.Drawing.Size(107, 20);
            this.lblStd.TabIndex = 122;
            // 
            // bnViewVars
            // 
            this.bnViewVars.Location = new System.Drawing.Point(21, 405);
            this.bnViewVars.Name = "bnViewVars";
            this.bnViewVars.Size = new System.Drawing.Size(75, 23);
            this.bnViewVars.TabIndex = 123;
            this.bnViewVars.Text = "Thoát";
            this.bnViewVars.UseVisualStyleBackColor = true;
            // 
            // ViewMatrix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 440);
            this.Controls.Add(this.bnViewVars);
            this.Controls.Add(this.bnExit);
            this.Controls.Add(this.cboField);
            this.Controls.Add(this.lblStd);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.grdMatrix);
            this.Name = "ViewMatrix";
            this.Text = "Ma Trận Độ Đen";
            this.Load += new System.EventHandler(this.ViewMatrix_Load);
            this.Controls.SetChildIndex(this.grdMatrix, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.lblStd, 0);
            this.Controls.SetChildIndex(this.cboField, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.bnExit, 0);
            this.Controls.SetChildIndex(this.bnViewVars, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMatrix)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
