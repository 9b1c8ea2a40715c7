/*
 * Shows the scanned answer sheets of the current subject in a grid, re-runs marking, adds status
 * columns to each row, and lets the user filter by batch, edit a sheet, open its scan images or
 * roll back edits. On load, DbTools options are read first, because GetLength and CheckOption use
 * them while ReadData fills the derived columns. ReadData then re-runs DbTools.DoMark, selects
 * from vBaithi and builds the batch list, and GetMinMax reads the ttlo table. All queries are
 * keyed on PublicVars.CurSubject. Edit dialogs that return Yes recompute the derived columns of
 * the bound table in place, without selecting it again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Linq;

using PmtSoft;
using PmtSoft.Windows.Forms;
using System.Data.OleDb;

namespace SelvaRa.Marker
{
    /// <summary>
    /// Builds on FormBase, whose header, status bar, title and hidden OK/Exit controls are adjusted
    /// in InitializeComponent.
    /// </summary>
    public class MakeScore : FormBase
    {
        #region Khai bao
        /// <summary>
        /// Set by GetMinMax from the sbdmax and sbdmin of the first ttlo row whose thieu is false,
        /// or both 0 when there is no such row.
        /// </summary>
        private int maxSBD, minSBD;
        /// <summary>
        /// After GetMinMax this holds the ttlo rows where thieu is true; the variable briefly holds
        /// the false set first.
        /// </summary>
        private DataRow[] rowsThieu;        
        #endregion

         #region Khởi tạo
        private SplitContainer split1;
        private SplitContainer split2;

        /// <summary>
        /// Created up front so FormClosed can always close it; bnViewImage_Click replaces it on
        /// each view, so only the most recent viewer is closed here.
        /// </summary>
        private SelvaRa.Scanner.ViewForm viwF = new SelvaRa.Scanner.ViewForm();
        public MakeScore()
        {
            InitializeComponent();
        }

        #endregion

        #region Sự kiện cua form
        /// <summary>
        /// Keeps the exit button flush with the right edge of split2's lower panel.
        /// </summary>
        private void MakeScore_Resize(object sender, EventArgs e)
        {
            bnExit.Left = split2.Panel2.Width - bnExit.Width;
        }

        /// <summary>
        /// Returns true once the grid is bound.
        /// </summary>
        private bool ReadData()
        {
            grid.AutoGenerateColumns = false;
            // Marks are recomputed in the database before the select, so the grid reads fresh
            // values.
            DbTools.DoMark(PublicVars.CurSubject);
            // The constant ' ' column gives each row a writable trangthai that GetStatus
            // overwrites; rows with xoa = -1 are excluded.
            DataTable table = DbConnect.Select("Select distinct *,' ' as trangthai"
                                             + " From vBaithi Where mamon=?"
                                             + " And xoa <> -1 Order By mautin",
                                             new OleDbParameter("mamon", PublicVars.CurSubject));
            // Runs before DataSource is set, so the combo's SelectedIndexChanged fired here hits
            // the null guard in cboLo_SelectedIndexChanged.
            GetLotList();
            

            GetStatus(ref table);
            grid.DataSource = table;
            return true;
        }

        /// <summary>
        /// MinimumSize takes the designer size before the Maximized state is applied.
        /// </summary>
        private void MakeScore_Load(object sender, EventArgs e)
        { 
            MinimumSize = Size;
            MakeScore_Resize(null, null);

            #region DbTools.LoadOption();
            // Must come before ReadData, because GetLength reads DbTools.From1/No1/From2/No2 and
            // GetStatus calls CheckOption.
            DbTools.LoadOption();
            // The flag is true only when the SkipSwap value prints as "True"; Rows[0] throws if
            // SubjectID has no Subject row.
            DbTools.SkipSwapCheck = (DbConnect.Select("Select SkipSwap From Subject Where SubjectID=?", new OleDbParameter("SubjectID", PublicVars.CurSubjectID)).Rows[0][0].ToString() == "True");
            #endregion

            if (!ReadData())
            {
                Close();
                return;
            }

            GetMinMax();

            lblExam.Text = PublicVars.CurExamDescr;
            lblSubject.Text = PublicVars.CurSubjectDescr;
            this.SkipSwapCheck();
        }

        private void GetLotList()
        {
            // With zero or one batch the filter is hidden.
            DataTable dt = DbConnect.Select("Select distinct locham as id, locham From baithi Where mamon=? Order By locham", new OleDbParameter("mamon", PublicVars.CurSubject));
            if (dt.Rows.Count <= 1) //Chi chua 1 lo => an di
            {
                lblLo.Visible = false;
                cboLo.Visible = false;
            }
            else
            {
                // The first row has id "\" and only serves as the show-all entry;
                // cboLo_SelectedIndexChanged treats index 0 as unfiltered.
                DataRow row = dt.NewRow();
                row.ItemArray = new object[] { "\\", "Tất cả" };
                dt.Rows.InsertAt(row, 0);
                try
                {
                    // Only the displayed text of the empty batch is renamed; its id stays '' so
                    // filtering still matches rows with empty locham. When there is no empty
                    // batch, Select returns nothing, [0] throws, and the catch ignores it.
                    dt.Select("locham=''")[0]["locham"] = "Gốc";
                }
                catch
                {
                }


                cboLo.DataSource = dt;
                cboLo.DisplayMember = "locham";
                cboLo.ValueMember = "id";
            }
        }
        /// <summary>
        /// Đếm nhiều hay ít trong chuỗi
        /// </summary>
        /// <param name="s">Chuỗi kiểm tra</param>
        /// <param name="ch">Ký tự kiểm tra. Nếu để rỗng, hàm sẽ kiểm tra tât cả các ký tự trả lời </param>
        /// <returns></returns>
        private int GetLength(string s, string ch)
        {
            string s1 = "";
            string s2 = "";
            // The two segments are 1-based (From, No) windows into s and are only cut when From1 >
            // 0 and s is long enough; otherwise both stay empty.
            if (DbTools.From1 > 0 && s.Length >= Math.Max(DbTools.From1 + DbTools.No1, DbTools.From2 + DbTools.No2) - 1)
            {
                s1 = s.Substring(DbTools.From1 - 1, DbTools.No1);
                s2 = DbTools.No2 > 0 ? s.Substring(DbTools.From2 - 1, DbTools.No2) : "";
            }
            s1 = s1.ToString().Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "").Replace("E", "");
            s2 = s2.ToString().Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "").Replace("E", "");

            s = s.ToString().Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "").Replace("E", "");
            // Each of s, s1 and s2 is first stripped of A–E, then of ch, and the result is s's
            // remaining length minus the larger segment remainder. Example with From1 = 0, s =
            // "A*B-*", ch = "*": stripped to "*-*", then "-", so the result is 1.
            if (ch != "")
                return s.Replace(ch, "").Length - Math.Max(s1.Replace(ch, "").Length, s2.Replace(ch, "").Length);
            // With empty ch, counts the characters that are none of A–E, "*" or "-".
            return s.Replace("*", "").Replace("-", "").Length;
        }

        private void GetMinMax()
        {
            DataTable dt = DbConnect.Select("Select * From ttlo Where mamon=?", new OleDbParameter("mamon", PublicVars.CurSubject));
            rowsThieu = dt.Select("thieu=false");
            if (rowsThieu.Length > 0)
            {
                maxSBD = Convert.ToInt32(rowsThieu[0]["sbdmax"]);
                minSBD = Convert.ToInt32(rowsThieu[0]["sbdmin"]);
            }
            else
            {
                maxSBD = 0; minSBD = 0;
            }

            rowsThieu = dt.Select("thieu=true");
        }

        /// <summary>
        /// Fills the derived columns of one row: slblk and sldbl from traloi, trangthai "T" when
        /// xoa is "1", otherwise "S" when traloi0 differs from traloi, otherwise the existing value
        /// is left alone; loibl is "X" only when CheckOption returns 3.
        /// </summary>
        private void GetStatus(ref DataRow row)
        {
            row["slblk"] = this.GetLength(row["traloi"].ToString(), "*");
            row["sldbl"] = this.GetLength(row["traloi"].ToString(), "-");

            if (row["xoa"].ToString() == "1") row["trangthai"] = "T";
            else if (row["traloi0"].ToString() != row["traloi"].ToString()) row["trangthai"] = "S";

            if (DbTools.CheckOption(row["traloi"]) == 3)                     row["loibl"] = "X";
            else                                                              row["loibl"] = "";
        }
        private void GetStatus(ref DataTable table)
        {
            // Walks every row of the table, including rows hidden by the batch filter.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                GetStatus(ref row);
            }
        }

         private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must match exactly, so F6 or F2 with a modifier does nothing here; the
            // form's KeyDown is also wired to this handler.
            switch (e.KeyData)
            {
                case Keys.F6: bnViewImage_Click(null, null); break;

                case Keys.F2: bnEdit_Click(null, null); break;
            }

            if (e.Control)
            {
                // Ctrl+Z is detected from KeyValue cast to a character and lower-cased.
                char ch = (char)(e.KeyValue);
                switch (ch.ToString().ToLower()[0])
                {
                    case 'z': mnuRemove_Click(null, null); break;
                }
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1 and are ignored.
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                EditorForm frm = new EditorForm();
                frm.CurRow = grid.CurrentRow;
                if (frm.ShowDialog(this) == DialogResult.Yes)
                {
                    // After a confirmed edit, marks are recomputed in the database, but only the
                    // derived columns of the in-memory rows are refreshed; other columns keep
                    // their loaded values.
                    DbTools.DoMark(PublicVars.CurSubject);
                    DataTable table = (DataTable)grid.DataSource;
                    GetStatus(ref table);

                }
            }
        }

       

        #endregion

        #region Các button
        private void bnViewImage_Click(object sender, EventArgs e)
        {
            // The Enabled check matters because F6 and the context menu call this directly.
            if (bnViewImage.Enabled == false) return;
            DataTable table1 = (DataTable)grid.DataSource;
            if (grid.CurrentCell != null)
            {
                DataTable t = DbConnect.Select("Select * From Subject Where SubjectNbr=?", new OleDbParameter("SubjectNbr", PublicVars.CurSubject));
                int r = grid.CurrentCell.RowIndex;
                try
                {
                    string dir = PublicVars.ExamDir + "\\" + PublicVars.CurSubject;
                    // Columns 2 and 3 are cLocham and tenfile in designer order, so reordering the
                    // grid columns changes which file opens.
                    string file = grid[3, r].Value.ToString();
                    try
                    {
                        file = grid[2, r].Value.ToString() + "\\" + file;
                    }
                    catch
                    {
                    }

                    // Collapses a doubled separator, e.g. locham "L1\" and file "a.jpg" give
                    // "L1\\a.jpg", then "L1\a.jpg".
                    file = file.Replace("\\\\", "\\");
                    int n = 0;
                    try
                    {
                        n = Convert.ToInt16(((DataRowView)grid.Rows[r].DataBoundItem)["sotrang"]);
                    }
                    catch { };
                    string fileName;
                    string[] files = new string[n + 1];
                    // For a multi-page sheet (sotrang = n > 0), files with the same extension in
                    // the folder are sorted by name, and the selected one plus the next n are
                    // passed on. If the file is missing from the listing, or fewer than n follow
                    // it, the index throws and the outer catch ends the handler with nothing
                    // shown.
                    if (n > 0)
                    {
                        string[] fs = Directory.GetFiles(new FileInfo(dir + "\\" + file).Directory.FullName, "*" + file.Substring(file.LastIndexOf(".")));
                        Array.Sort(fs);
                        
                        int d = Array.FindIndex(fs, f => Path.GetFileName(f) == file.Substring(file.LastIndexOf("\\") + 1));
                        fileName = fs[d];
                       
                        for (int i = 0; i <= n; i++)
                            files[i] = fs[i + d];
                    }
                    else
                    {
                        fileName = dir + "\\" + file.Trim();
                        files[0] = fileName;

                    }
                    if (!File.Exists(fileName)) return;
                    // The template file comes from the filemau column of the Subject row for the
                    // current subject.
                    string tpl = PublicVars.CurDir + "\\Data\\Templates\\" + t.Rows[0]["filemau"].ToString();
                    
                    
                    try
                    {
                        viwF = new SelvaRa.Scanner.ViewForm();
                        viwF.ListFiles = files;
                        viwF.ShowInTaskbar = true;
                        viwF.Template = tpl;
                        viwF.Designer.WholePageEvent(null, null);
                        
                        viwF.Show();
                    }
                    catch
                    { }

                   
                }
                catch
                {
                }
            }
        }

        private void bnEdit_Click(object sender, EventArgs e)
        {
            if (bnEdit.Enabled == false) return;
            // Reuses the double-click path, then repaints so the recomputed derived columns
            // appear.
            grid_CellDoubleClick(null, new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex));
            grid.Refresh();
        }

        private void mnuRemove_Click(object sender, EventArgs e)
        {
            if (MsgBox.Show("Hủy dữ liệu đã sửa?", MsgBoxButton.YesNo) == DialogResult.Yes)
            {
                // The delete must come before the update; the update sets xoa to 0 for every row,
                // which would leave the xoa = 1 rows undeleted.
                DbConnect.ExecSql("Delete From baithi Where xoa=1 And mamon=?", new OleDbParameter("mamon", PublicVars.CurSubject));
                DbConnect.ExecSql("Update baithi set sbd1='', made1='',traloi1='', xoa=0 Where mamon=?", new OleDbParameter("mamon", PublicVars.CurSubject));
                ReadData();
                SkipSwapCheck();
            }
        }

        private void MakeScore_FormClosed(object sender, FormClosedEventArgs e)
        {
            viwF.Close();
        }


        private void bnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

       

        private void mnuSwapList_Click(object sender, EventArgs e)
        {
            MSwapList frm = new MSwapList();
            frm.ShowDialog(this);
        }

        private void mnuPrintResult_Click(object sender, EventArgs e)
        {
            
            ResultPrinter.PrintResult(PublicVars.CurSubject);
        }
        /// <summary>
        /// Menu khác
        /// </summary>
        private void bnSubInfo_Click(object sender, EventArgs e)
        {
            // Places the popup below the button, shifted by the form and split2 offsets.
            popupSubject.Show(Left + bnSubInfo.Left + split2.Left, Top + bnSubInfo.Top + popupSubject.Height + bnSubInfo.Height / 2);
        }
        

        private void SkipSwapCheck()
        {
            // When swap checking is skipped, the mnuStd item is disabled and the made column is
            // hidden.
            mnuStd.Enabled = !DbTools.SkipSwapCheck;
            made.Visible = !DbTools.SkipSwapCheck;
        }

        private void mnuDefine_Click(object sender, EventArgs e)
        {
            ExamSubOptions frm = new ExamSubOptions();
            if (ShowForm(frm) == DialogResult.Yes)
            {
                // Options are reloaded, but the grid's derived columns are not recomputed here.
                DbTools.LoadOption();
                SkipSwapCheck();
            }
        }

        private void mnuStd_Click(object sender, EventArgs e)
        {
            MSwapList frm = new MSwapList();
            if (ShowForm(frm) == DialogResult.Yes)
            {
                DataTable table = (DataTable)grid.DataSource;
                // A Yes result recomputes the derived columns of the rows already loaded.
                GetStatus(ref table);
            }
        }

        private void mnuSwap_Click(object sender, EventArgs e)
        {
            CodeDefine frm = new CodeDefine();
            // A Yes result re-reads the ttlo ranges.
            if (ShowForm(frm) == DialogResult.Yes) GetMinMax();
        }
        #endregion
       
      

        #region Events
        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            // Edit and image viewing need exactly one selected row.
            bnEdit.Enabled = grid.SelectedRows.Count == 1;
            bnViewImage.Enabled = bnEdit.Enabled;
            mnuViewImage.Enabled = bnViewImage.Enabled;
        }
        #endregion

        private void cboLo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (grid.DataSource == null) return;
            // Index 0 is the inserted show-all row; other entries filter on the id value, built
            // into the filter text as given.
            if (cboLo.SelectedIndex <= 0) grid.UnFilter();
            else grid.Filter("locham='" + cboLo.SelectedValue.ToString() + "'");
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Owns popupSubject, contextMenu and grid, which are disposed with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PmtDataGridView grid;
        private Label lblSubject;
        private Label lblExam;
        private Label label2;
        private Label label1;
        private PmtMenuButton bnSubInfo;
        private ContextMenuStrip popupSubject;
        private ToolStripMenuItem mnuDefine;
        private ToolStripMenuItem mnuStd;
        private ToolStripMenuItem mnuSwap;
        private ContextMenuStrip contextMenu;
        private PmtMenuButton bnEdit;
        private ToolStripMenuItem mnuViewImage;
        private PmtMenuButton bnImport;
        private PmtMenuButton bnImportParam;
        private PmtMenuButton bnExit;
        private PmtMenuButton bnViewImage;
        private DataGridViewTextBoxColumn mautin;
        private DataGridViewTextBoxColumn TT;
        private DataGridViewTextBoxColumn cLocham;
        private DataGridViewTextBoxColumn tenfile;
        private DataGridViewTextBoxColumn slblk;
        private DataGridViewTextBoxColumn sldbl;
        private DataGridViewTextBoxColumn SBD;
        private DataGridViewTextBoxColumn made;
        private DataGridViewTextBoxColumn traloi;
        private PmtComboBox cboLo;
        private PmtLabel lblLo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid column order here fixes the cell indices used by bnViewImage_Click; the form's
        /// KeyDown is routed to grid_KeyDown, so the shortcuts also work when the grid lacks focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakeScore));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            this.split1 = new SplitContainer();
            this.split2 = new SplitContainer();
            this.bnSubInfo = new PmtMenuButton();
            this.popupSubject = new ContextMenuStrip(this.components);
            this.mnuDefine = new ToolStripMenuItem();
            this.mnuStd = new ToolStripMenuItem();
            this.mnuSwap = new ToolStripMenuItem();
            this.lblSubject = new Label();
            this.lblExam = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.grid = new PmtDataGridView(this.components);
            this.mautin = new DataGridViewTextBoxColumn();
            this.TT = new DataGridViewTextBoxColumn();
            this.cLocham = new DataGridViewTextBoxColumn();
            this.tenfile = new DataGridViewTextBoxColumn();
            this.slblk = new DataGridViewTextBoxColumn();
            this.sldbl = new DataGridViewTextBoxColumn();
            this.SBD = new DataGridViewTextBoxColumn();
            this.made = new DataGridViewTextBoxColumn();
            this.traloi = new DataGridViewTextBoxColumn();
            this.contextMenu = new ContextMenuStrip(this.components);
            this.mnuViewImage = new ToolStripMenuItem();
            this.bnViewImage = new PmtMenuButton();
            this.cboLo = new PmtComboBox();
            this.lblLo = new PmtLabel();
            this.bnExit = new PmtMenuButton();
            this.bnImport = new PmtMenuButton();
            this.bnImportParam = new PmtMenuButton();
            this.bnEdit = new PmtMenuButton();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.split1.Panel2.SuspendLayout();
            this.split1.SuspendLayout();
            this.split2.Panel1.SuspendLayout();
            this.split2.Panel2.SuspendLayout();
            this.split2.SuspendLayout();
            this.popupSubject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // LineLabel
            // 
            this.LineLabel.Location = new Point(-1, 574);
            this.LineLabel.Visible = false;
            // 
            // shadow
            // 
            this.shadow.ForeColor = Color.Blue;
            this.shadow.Size = new Size(784, 20);
            this.shadow.Text = "Chấm thi";
            // 
            // images
            // 
            this.images.ImageStream = ((ImageListStreamer)(resources.GetObject("images.ImageStream")));
            for (int i = 0; i <= 32; i++)
                this.images.Images.SetKeyName(i, "");
            // 
            // bnOK1
            // 
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Location = new Point(343, 574);
            this.bnOK1.Visible = false;
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new Point(406, 577);
            this.bnExit1.Visible = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new Size(794, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new Point(0, 568);
            this.stInfo.Size = new Size(794, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 674;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new Size(784, 20);
            this.lblTitle.Text = "Chấm thi";
            // 
            // split1
            // 
            this.split1.Dock = DockStyle.Fill;
            this.split1.FixedPanel = FixedPanel.Panel1;
            this.split1.IsSplitterFixed = true;
            this.split1.Location = new Point(0, 0);
            this.split1.Name = "split1";
            this.split1.Orientation = Orientation.Horizontal;
            this.split1.Panel2.Controls.Add(this.split2);
            this.split1.Panel2.Padding = new Padding(10, 5, 10, 10);
            this.split1.Size = new Size(794, 568);
            this.split1.SplitterDistance = 26;
            this.split1.TabIndex = 70;
            // 
            // split2
            // 
            this.split2.Dock = DockStyle.Fill;
            this.split2.FixedPanel = FixedPanel.Panel2;
            this.split2.Location = new Point(10, 5);
            this.split2.Name = "split2";
            this.split2.Orientation = Orientation.Horizontal;
            this.split2.Panel1.Controls.Add(this.bnSubInfo);
            this.split2.Panel1.Controls.Add(this.lblSubject);
            this.split2.Panel1.Controls.Add(this.lblExam);
            this.split2.Panel1.Controls.Add(this.label2);
            this.split2.Panel1.Controls.Add(this.label1);
            this.split2.Panel1.Controls.Add(this.grid);
            this.split2.Panel1.Padding = new Padding(8, 40, 0, 0);
            this.split2.Panel2.Controls.Add(this.bnViewImage);
            this.split2.Panel2.Controls.Add(this.cboLo);
            this.split2.Panel2.Controls.Add(this.lblLo);
            this.split2.Panel2.Controls.Add(this.bnExit);
            this.split2.Panel2.Controls.Add(this.bnImport);
            this.split2.Panel2.Controls.Add(this.bnImportParam);
            this.split2.Panel2.Controls.Add(this.bnEdit);
            this.split2.Size = new Size(774, 523);
            this.split2.SplitterDistance = 449;
            this.split2.TabIndex = 0;
            // 
            // bnSubInfo
            // 
            this.bnSubInfo.Arrow = PmtMenuButton.e_arrow.ToDown;
            this.bnSubInfo.BackColor = Color.Transparent;
            this.bnSubInfo.ColorBase = Color.FromArgb(186, 209, 240);
            this.bnSubInfo.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            this.bnSubInfo.ColorOn = Color.FromArgb(255, 214, 78);
            this.bnSubInfo.ColorOnStroke = Color.FromArgb(196, 177, 118);
            this.bnSubInfo.ColorPress = Color.FromArgb(255, 128, 0);
            this.bnSubInfo.ColorPressStroke = Color.FromArgb(128, 64, 0);
            this.bnSubInfo.ContextMenuStrip = this.popupSubject;
            this.bnSubInfo.FadingSpeed = 35;
            this.bnSubInfo.FlatAppearance.BorderSize = 0;
            this.bnSubInfo.FlatStyle = FlatStyle.Flat;
            this.bnSubInfo.ForeColor = Color.Navy;
            this.bnSubInfo.GroupPos = PmtMenuButton.e_groupPos.None;
            this.bnSubInfo.Image = SelvaRa.Properties.Resources.gtk_paste;
            this.bnSubInfo.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            this.bnSubInfo.ImageOffset = 0;
            this.bnSubInfo.IsPressed = false;
            this.bnSubInfo.KeepPress = false;
            this.bnSubInfo.Location = new Point(620, 4);
            this.bnSubInfo.MaxImageSize = new Point(0, 0);
            this.bnSubInfo.MenuPos = new Point(0, 0);
            this.bnSubInfo.Name = "bnSubInfo";
            this.bnSubInfo.Radius = 4;
            this.bnSubInfo.ShowBase = PmtMenuButton.e_showbase.No;
            this.bnSubInfo.Size = new Size(131, 26);
            this.bnSubInfo.SplitButton = PmtMenuButton.e_splitbutton.No;
            this.bnSubInfo.SplitDistance = 16;
            this.bnSubInfo.TabIndex = 9;
            this.bnSubInfo.Text = "Chuẩn bị";
            this.bnSubInfo.Title = "";
            this.bnSubInfo.UseVisualStyleBackColor = true;
            this.bnSubInfo.Click += new EventHandler(this.bnSubInfo_Click);
            // 
            // popupSubject
            // 
            this.popupSubject.Items.AddRange(new ToolStripItem[] {
            this.mnuDefine,
            this.mnuStd,
            this.mnuSwap});
            this.popupSubject.Name = "popupSubject";
            this.popupSubject.Size = new Size(184, 70);
            // 
            // mnuDefine
            // 
            this.mnuDefine.Name = "mnuDefine";
            this.mnuDefine.Size = new Size(183, 22);
            this.mnuDefine.Text = "Định nghĩa mô hình";
            this.mnuDefine.Click += new EventHandler(this.mnuDefine_Click);
            // 
            // mnuStd
            // 
            this.mnuStd.Name = "mnuStd";
            this.mnuStd.Size = new Size(183, 22);
            this.mnuStd.Text = "Đáp án - thang điểm";
            this.mnuStd.Click += new EventHandler(this.mnuStd_Click);
            // 
            // mnuSwap
            // 
            this.mnuSwap.Name = "mnuSwap";
            this.mnuSwap.Size = new Size(183, 22);
            this.mnuSwap.Text = "Hoán vị";
            this.mnuSwap.Click += new EventHandler(this.mnuSwap_Click);
            // 
            // lblSubject
            // 
            this.lblSubject.BackColor = Color.White;
            this.lblSubject.BorderStyle = BorderStyle.FixedSingle;
            this.lblSubject.Location = new Point(316, 7);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new Size(298, 21);
            this.lblSubject.TabIndex = 4;
            this.lblSubject.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblExam
            // 
            this.lblExam.BackColor = Color.White;
            this.lblExam.BorderStyle = BorderStyle.FixedSingle;
            this.lblExam.Location = new Point(44, 7);
            this.lblExam.Name = "lblExam";
            this.lblExam.Size = new Size(215, 21);
            this.lblExam.TabIndex = 3;
            this.lblExam.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(268, 11);
            this.label2.Name = "label2";
            this.label2.Size = new Size(42, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Môn thi";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(5, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(33, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Kỳ thi";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.BackgroundColor = SystemColors.ButtonHighlight;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.Navy;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.ColumnHeadersHeight = 30;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new DataGridViewColumn[] {
            this.mautin,
            this.TT,
            this.cLocham,
            this.tenfile,
            this.slblk,
            this.sldbl,
            this.SBD,
            this.made,
            this.traloi});
            this.grid.ContextMenuStrip = this.contextMenu;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Window;
            dataGridViewCellStyle3.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = Color.Navy;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle3;
            this.grid.Dock = DockStyle.Fill;
            this.grid.Location = new Point(8, 40);
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersWidth = 10;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new Size(766, 409);
            this.grid.TabIndex = 0;
            this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
            this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.SelectionChanged += new EventHandler(this.grid_SelectionChanged);
            // 
            // mautin
            // 
            this.mautin.DataPropertyName = "mautin";
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.mautin.DefaultCellStyle = dataGridViewCellStyle4;
            this.mautin.HeaderText = "STT";
            this.mautin.Name = "mautin";
            this.mautin.ReadOnly = true;
            this.mautin.ToolTipText = "Số mẫu tin";
            this.mautin.Width = 40;
            // 
            // TT
            // 
            this.TT.DataPropertyName = "trangthai";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.TT.DefaultCellStyle = dataGridViewCellStyle5;
            this.TT.HeaderText = "TT";
            this.TT.Name = "TT";
            this.TT.ReadOnly = true;
            this.TT.Width = 30;
            // 
            // cLocham
            // 
            this.cLocham.DataPropertyName = "locham";
            this.cLocham.HeaderText = "Lô";
            this.cLocham.MinimumWidth = 2;
            this.cLocham.Name = "cLocham";
            this.cLocham.ReadOnly = true;
            this.cLocham.Width = 50;
            // 
            // tenfile
            // 
            this.tenfile.DataPropertyName = "tenfile";
            this.tenfile.HeaderText = "Tên File";
            this.tenfile.Name = "tenfile";
            this.tenfile.ReadOnly = true;
            this.tenfile.Width = 150;
            // 
            // slblk
            // 
            this.slblk.DataPropertyName = "slblk";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.slblk.DefaultCellStyle = dataGridViewCellStyle6;
            this.slblk.HeaderText = "Blk";
            this.slblk.Name = "slblk";
            this.slblk.ReadOnly = true;
            this.slblk.ToolTipText = "Số câu không trả lời";
            this.slblk.Width = 30;
            // 
            // sldbl
            // 
            this.sldbl.DataPropertyName = "sldbl";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.sldbl.DefaultCellStyle = dataGridViewCellStyle7;
            this.sldbl.HeaderText = "Dbl";
            this.sldbl.Name = "sldbl";
            this.sldbl.ReadOnly = true;
            this.sldbl.ToolTipText = "Số câu có nhiều chọn lựa";
            this.sldbl.Width = 30;
            // 
            // SBD
            // 
            this.SBD.DataPropertyName = "sbd";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.SBD.DefaultCellStyle = dataGridViewCellStyle8;
            this.SBD.HeaderText = "SBD";
            this.SBD.Name = "SBD";
            this.SBD.ReadOnly = true;
            this.SBD.ToolTipText = "Số báo danh";
            this.SBD.Width = 60;
            // 
            // made
            // 
            this.made.DataPropertyName = "made";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.made.DefaultCellStyle = dataGridViewCellStyle9;
            this.made.HeaderText = "Mã đề";
            this.made.Name = "made";
            this.made.ReadOnly = true;
            this.made.Width = 50;
            // 
            // traloi
            // 
            this.traloi.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.traloi.DataPropertyName = "traloi";
            this.traloi.HeaderText = "Trả lời";
            this.traloi.Name = "traloi";
            this.traloi.ReadOnly = true;
            // 
            // contextMenu
            // 
            this.contextMenu.Font = new Font("Tahoma", 8F);
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
            this.mnuViewImage});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new Size(116, 26);
            // 
            // mnuViewImage
            // 
            this.mnuViewImage.Name = "mnuViewImage";
            this.mnuViewImage.Size = new Size(115, 22);
            this.mnuViewImage.Text = "Xem ảnh";
            this.mnuViewImage.Click += new EventHandler(this.bnViewImage_Click);
            // 
            // bnViewImage
            // 
            this.bnViewImage.Arrow = PmtMenuButton.e_arrow.None;
            this.bnViewImage.BackColor = Color.Transparent;
            this.bnViewImage.ColorBase = Color.FromArgb(186, 209, 240);
            this.bnViewImage.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            this.bnViewImage.ColorOn = Color.FromArgb(255, 214, 78);
            this.bnViewImage.ColorOnStroke = Color.FromArgb(196, 177, 118);
            this.bnViewImage.ColorPress = Color.FromArgb(255, 128, 0);
            this.bnViewImage.ColorPressStroke = Color.FromArgb(128, 64, 0);
            this.bnViewImage.FadingSpeed = 35;
            this.bnViewImage.FlatAppearance.BorderSize = 0;
            this.bnViewImage.FlatStyle = FlatStyle.Flat;
            this.bnViewImage.GroupPos = PmtMenuButton.e_groupPos.None;
            this.bnViewImage.Image = SelvaRa.Properties.Resources.add;
            this.bnViewImage.ImageLocation = PmtMenuButton.e_imagelocation.None;
            this.bnViewImage.ImageOffset = 0;
            this.bnViewImage.IsPressed = false;
            this.bnViewImage.KeepPress = false;
            this.bnViewImage.Location = new Point(110, 6);
            this.bnViewImage.MaxImageSize = new Point(0, 0);
            this.bnViewImage.MenuPos = new Point(0, 0);
            this.bnViewImage.Name = "bnViewImage";
            this.bnViewImage.Radius = 4;
            this.bnViewImage.ShowBase = PmtMenuButton.e_showbase.Yes;
            this.bnViewImage.Size = new Size(79, 26);
            this.bnViewImage.SplitButton = PmtMenuButton.e_splitbutton.No;
            this.bnViewImage.SplitDistance = 0;
            this.bnViewImage.TabIndex = 119;
            this.bnViewImage.Text = "Xem ảnh";
            this.bnViewImage.Title = "";
            this.bnViewImage.UseVisualStyleBackColor = true;
            this.bnViewImage.Click += new EventHandler(this.bnViewImage_Click);
            // 
            // cboLo
            // 
            this.cboLo.Font = new Font("Tahoma", 8F);
            this.cboLo.ForeColor = Color.Navy;
            this.cboLo.FormattingEnabled = true;
            this.cboLo.LimitToList = true;
            this.cboLo.Location = new Point(504, 10);
            this.cboLo.Name = "cboLo";
            this.cboLo.Size = new Size(110, 21);
            this.cboLo.TabIndex = 116;
            this.cboLo.SelectedIndexChanged += new EventHandler(this.cboLo_SelectedIndexChanged);
            // 
            // lblLo
            // 
            this.lblLo.AutoSize = true;
            this.lblLo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLo.FontShadow = Color.Transparent;
            this.lblLo.ForeColor = Color.Navy;
            this.lblLo.Location = new Point(450, 13);
            this.lblLo.Name = "lblLo";
            this.lblLo.Size = new Size(48, 13);
            this.lblLo.TabIndex = 115;
            this.lblLo.Text = "Lô chấm";
            // 
            // bnExit
            // 
            this.bnExit.Arrow = PmtMenuButton.e_arrow.None;
            this.bnExit.BackColor = Color.Transparent;
            this.bnExit.ColorBase = Color.FromArgb(186, 209, 240);
            this.bnExit.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            this.bnExit.ColorOn = Color.FromArgb(255, 214, 78);
            this.bnExit.ColorOnStroke = Color.FromArgb(196, 177, 118);
            this.bnExit.ColorPress = Color.FromArgb(255, 128, 0);
            this.bnExit.ColorPressStroke = Color.FromArgb(128, 64, 0);
            this.bnExit.FadingSpeed = 35;
            this.bnExit.FlatAppearance.BorderSize = 0;
            this.bnExit.FlatStyle = FlatStyle.Flat;
            this.bnExit.GroupPos = PmtMenuButton.e_groupPos.None;
            this.bnExit.Image = SelvaRa.Properties.Resources.back;
            this.bnExit.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            this.bnExit.ImageOffset = 0;
            this.bnExit.IsPressed = false;
            this.bnExit.KeepPress = false;
            this.bnExit.Location = new Point(687, 33);
            this.bnExit.MaxImageSize = new Point(0, 0);
            this.bnExit.MenuPos = new Point(0, 0);
            this.bnExit.Name = "bnExit";
            this.bnExit.Radius = 4;
            this.bnExit.ShowBase = PmtMenuButton.e_showbase.Yes;
            this.bnExit.Size = new Size(79, 26);
            this.bnExit.SplitButton = PmtMenuButton.e_splitbutton.No;
            this.bnExit.SplitDistance = 0;
            this.bnExit.TabIndex = 41;
            this.bnExit.Text = "Trở lại";
            this.bnExit.Title = "";
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new EventHandler(this.bnExit_Click);
            // 
            // bnImport
            // 
            this.bnImport.Arrow = PmtMenuButton.e_arrow.None;
            this.bnImport.BackColor = Color.Transparent;
            this.bnImport.ColorBase = Color.FromArgb(186, 209, 240);
            this.bnImport.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            this.bnImport.ColorOn = Color.FromArgb(255, 214, 78);
            this.bnImport.ColorOnStroke = Color.FromArgb(196, 177, 118);
            this.bnImport.ColorPress = Color.FromArgb(255, 128, 0);
            this.bnImport.ColorPressStroke = Color.FromArgb(128, 64, 0);
            this.bnImport.FadingSpeed = 35;
            this.bnImport.FlatAppearance.BorderSize = 0;
            this.bnImport.FlatStyle = FlatStyle.Flat;
            this.bnImport.GroupPos = PmtMenuButton.e_groupPos.None;
            this.bnImport.Image = SelvaRa.Properties.Resources.DELETE;
            this.bnImport.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            this.bnImport.ImageOffset = 0;
            this.bnImport.IsPressed = false;
            this.bnImport.KeepPress = false;
            this.bnImport.Location = new Point(318, 6);
            this.bnImport.MaxImageSize = new Point(0, 0);
            this.bnImport.MenuPos = new Point(0, 0);
            this.bnImport.Name = "bnImport";
            this.bnImport.Radius = 4;
            this.bnImport.ShowBase = PmtMenuButton.e_showbase.Yes;
            this.bnImport.Size = new Size(117, 26);
            this.bnImport.SplitButton = PmtMenuButton.e_splitbutton.No;
            this.bnImport.SplitDistance = 0;
            this.bnImport.TabIndex = 39;
            this.bnImport.Text = "Import file";
            this.bnImport.Title = "";
            this.bnImport.UseVisualStyleBackColor = true;
            // 
            // bnImportParam
            // 
            this.bnImportParam.Arrow = PmtMenuButton.e_arrow.None;
            this.bnImportParam.BackColor = Color.Transparent;
            this.bnImportParam.ColorBase = Color.FromArgb(186, 209, 240);
            this.bnImportParam.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            this.bnImportParam.ColorOn = Color.FromArgb(255, 214, 78);
            this.bnImportParam.ColorOnStroke = Color.FromArgb(196, 177, 118);
            this.bnImportParam.ColorPress = Color.FromArgb(255, 128, 0);
            this.bnImportParam.ColorPressStroke = Color.FromArgb(128, 64, 0);
            this.bnImportParam.FadingSpeed = 35;
            this.bnImportParam.FlatAppearance.BorderSize = 0;
            this.bnImportParam.FlatStyle = FlatStyle.Flat;
            this.bnImportParam.GroupPos = PmtMenuButton.e_groupPos.None;
            this.bnImportParam.Image = SelvaRa.Properties.Resources.DELETE;
            this.bnImportParam.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            this.bnImportParam.ImageOffset = 0;
            this.bnImportParam.IsPressed = false;
            this.bnImportParam.KeepPress = false;
            this.bnImportParam.Location = new Point(195, 6);
            this.bnImportParam.MaxImageSize = new Point(0, 0);
            this.bnImportParam.MenuPos = new Point(0, 0);
            this.bnImportParam.Name = "bnImportParam";
            this.bnImportParam.Radius = 4;
            this.bnImportParam.ShowBase = PmtMenuButton.e_showbase.Yes;
            this.bnImportParam.Size = new Size(117, 26);
            this.bnImportParam.SplitButton = PmtMenuButton.e_splitbutton.No;
            this.bnImportParam.SplitDistance = 0;
            this.bnImportParam.TabIndex = 38;
            this.bnImportParam.Text = "Thông số import";
            this.bnImportParam.Title = "";
            this.bnImportParam.UseVisualStyleBackColor = true;
            // 
            // bnEdit
            // 
            this.bnEdit.Arrow = PmtMenuButton.e_arrow.None;
            this.bnEdit.BackColor = Color.Transparent;
            this.bnEdit.ColorBase = Color.FromArgb(186, 209, 240);
            this.bnEdit.ColorBaseStroke = Color.FromArgb(152, 187, 213);
            this.bnEdit.ColorOn = Color.FromArgb(255, 214, 78);
            this.bnEdit.ColorOnStroke = Color.FromArgb(196, 177, 118);
            this.bnEdit.ColorPress = Color.FromArgb(255, 128, 0);
            this.bnEdit.ColorPressStroke = Color.FromArgb(128, 64, 0);
            this.bnEdit.FadingSpeed = 35;
            this.bnEdit.FlatAppearance.BorderSize = 0;
            this.bnEdit.FlatStyle = FlatStyle.Flat;
            this.bnEdit.GroupPos = PmtMenuButton.e_groupPos.None;
            this.bnEdit.Image = SelvaRa.Properties.Resources.kedit;
            this.bnEdit.ImageLocation = PmtMenuButton.e_imagelocation.Left;
            this.bnEdit.ImageOffset = 0;
            this.bnEdit.IsPressed = false;
            this.bnEdit.KeepPress = false;
            this.bnEdit.Location = new Point(8, 6);
            this.bnEdit.MaxImageSize = new Point(0, 0);
            this.bnEdit.MenuPos = new Point(0, 0);
            this.bnEdit.Name = "bnEdit";
            this.bnEdit.Radius = 4;
            this.bnEdit.ShowBase = PmtMenuButton.e_showbase.Yes;
            this.bnEdit.Size = new Size(96, 26);
            this.bnEdit.SplitButton = PmtMenuButton.e_splitbutton.No;
            this.bnEdit.SplitDistance = 0;
            this.bnEdit.TabIndex = 36;
            this.bnEdit.Text = "Sửa bài làm";
            this.bnEdit.Title = "";
            this.bnEdit.UseVisualStyleBackColor = true;
            this.bnEdit.Click += new EventHandler(this.bnEdit_Click);
            // 
            // MakeScore
            // 
            this.ClientSize = new Size(794, 568);
            this.Controls.Add(this.split1);
            this.Name = "MakeScore";
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosed += new FormClosedEventHandler(this.MakeScore_FormClosed);
            this.Resize += new EventHandler(this.MakeScore_Resize);
            this.KeyDown += new KeyEventHandler(this.grid_KeyDown);
            this.Load += new EventHandler(this.MakeScore_Load);
            this.Controls.SetChildIndex(this.split1, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.split1.Panel2.ResumeLayout(false);
            this.split1.ResumeLayout(false);
            this.split2.Panel1.ResumeLayout(false);
            this.split2.Panel1.PerformLayout();
            this.split2.Panel2.ResumeLayout(false);
            this.split2.Panel2.PerformLayout();
            this.split2.ResumeLayout(false);
            this.popupSubject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
