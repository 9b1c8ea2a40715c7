/*
 * Shows one subject's answer-sheet records in a grid, marks each row's errors, and lets the user
 * filter, edit, add, cancel, undo, view scanned pages, auto-correct exam codes and import
 * fixed-width text files. loadData reads the rows, fills the batch combo, then calls loadSBD
 * before CheckError, because the candidate-number check reads the ranges that loadSBD stores in
 * _NMax, _NMin and _Randoms. CheckError writes the count and flag columns (slblk, sldbl, loisbd,
 * loitrung, loide, loibl, trangthai), and the filter handlers build expressions over those
 * columns. _CustomFilter holds the current filter, and ComboSelected applies it together with the
 * batch chosen in cboLo. Data changes go to the database through DbConnect and are mirrored in the
 * bound DataTable, which is then checked again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using SelvaRa.Scanner;

namespace SelvaRa.Marker
{
    /// <summary>
    /// The grid is bound to a DataTable, and every handler that changes rows reaches that table
    /// through grid.DataSource rather than through the grid's own rows.
    /// </summary>
    public class TaskList : FormBase
    {

        /// <summary>
        /// Upper and lower bounds of the allowed candidate-number range, taken from the first ttlo
        /// row with thieu=false; 0 means that bound is not set, and both 0 turns the range check
        /// off.
        /// </summary>
        private int _NMax = 0;
        private int _NMin = 0;
        /// <summary>
        /// After loadSBD this holds the ttlo rows with thieu=true; any number inside one of their
        /// sbdmin..sbdmax ranges is rejected.
        /// </summary>
        private DataRow[] _Randoms = null; 

        private System.Windows.Forms.SplitContainer split1;
        private System.Windows.Forms.SplitContainer split2;
        private PmtSoft.Windows.Forms.PmtDataGridView grid;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label lblExam;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private PmtSoft.Windows.Forms.PmtMenuButton btnSubInfo;
        private System.Windows.Forms.ContextMenuStrip popupSubject;
        private System.Windows.Forms.ToolStripMenuItem mnuSubEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuSwapEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuCodeEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn mautin;
        private System.Windows.Forms.DataGridViewTextBoxColumn TT;
        private System.Windows.Forms.DataGridViewTextBoxColumn cLocham;
        private System.Windows.Forms.DataGridViewTextBoxColumn tenfile;
        private System.Windows.Forms.DataGridViewTextBoxColumn slblk;
        private System.Windows.Forms.DataGridViewTextBoxColumn sldbl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ESBD;
        private System.Windows.Forms.DataGridViewTextBoxColumn Emade;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ebai;
        private System.Windows.Forms.DataGridViewTextBoxColumn Etrung;
        private System.Windows.Forms.DataGridViewTextBoxColumn SBD;
        private System.Windows.Forms.DataGridViewTextBoxColumn made;
        private System.Windows.Forms.DataGridViewTextBoxColumn traloi;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuAdd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private PmtSoft.Windows.Forms.PmtMenuButton btnDelete;
        private PmtSoft.Windows.Forms.PmtMenuButton btnEdit;
        private PmtSoft.Windows.Forms.PmtMenuButton bnNew;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuViewImage;
        private PmtSoft.Windows.Forms.PmtMenuButton bnImport;
        private PmtSoft.Windows.Forms.PmtMenuButton bnImportParam;
        private PmtSoft.Windows.Forms.PmtMenuButton bnLogicFilter;
        private PmtSoft.Windows.Forms.PmtMenuButton bnExit;
        private PmtSoft.Windows.Forms.PmtComboBox cboLo;
        private PmtSoft.Windows.Forms.PmtLabel lblLo;
        private PmtSoft.Windows.Forms.PmtMenuButton bnCustom;
        private PmtSoft.Windows.Forms.PmtMenuButton btnViewImg;
        private PmtSoft.Windows.Forms.PmtMenuButton bnCustFilter;
        private PmtSoft.Windows.Forms.PmtMenuButton bnUndo;
        private PmtSoft.Windows.Forms.PmtMenuButton bnReport;

        /// <Khoi dung va ket thuc ung dung>
        private ViewForm winView = new ViewForm();
        /// <summary>
        /// Row-filter expression over the flag and count columns; an empty string means no custom
        /// filter, and the filter handlers switch it between empty and their own expression.
        /// </summary>
        private string _CustomFilter = "";
        private System.ComponentModel.IContainer components = null;
        public TaskList()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Resize handler that keeps bnExit aligned to the right edge of the lower panel.
        /// </summary>
        private void updateView(object sender, EventArgs e)
        {
            bnExit.Left = split2.Panel2.Width - bnExit.Width;
        }

        private bool loadData()
        {
            grid.AutoGenerateColumns = false;
            // Rows with xoa = -1 are cancelled rows and are left out; the literal ' ' column gives
            // CheckError a trangthai field to write into.
            DataTable dt = DbConnect.Select("Select distinct *,' ' as trangthai From vBaithi Where mamon=? And xoa <> -1 Order By mautin",
                new OleDbParameter("mamon", PublicVars.CurSubject));
            // The combo and the number ranges must be loaded before CheckError, because
            // checkerrorSBD reads _NMax, _NMin and _Randoms.
            loadLoCham();
            loadSBD();

            CheckError(ref dt);
            grid.DataSource = dt;

            return true;
        }

        private void on_formLoad(object sender, EventArgs e)
        {
            // Uses the designer size as the smallest size the window can take.
            this.MinimumSize = Size;
            updateView(null, null);
            DbTools.LoadOption();
            // The flag is true only when the field's string form is exactly "True".
            DbTools.SkipSwapCheck = DbConnect.Select("Select SkipSwap From Subject Where SubjectID=?",
                new OleDbParameter("SubjectID", PublicVars.CurSubjectID)).Rows[0][0].ToString() == "True";
            if (!loadData())
            {
                Close();
            }
            else
            {
                loadSBD();
                lblExam.Text = PublicVars.CurExamDescr;
                lblSubject.Text = PublicVars.CurSubjectDescr;
                updateView();
            }
        }

        /// <summary>
        /// Fills cboLo with the subject's distinct batch names; when there are fewer than two
        /// batches, the combo and its label are hidden and no batch filtering takes place.
        /// </summary>
        private void loadLoCham()
        {
            DataTable dt = DbConnect.Select("Select distinct locham as id, locham From baithi Where mamon=? Order By locham",
                new OleDbParameter("mamon", PublicVars.CurSubject));
            if(dt.Rows.Count <= 1)
            {
                lblLo.Visible = false;
                cboLo.Visible = false;

            }
            else
            {
                // Adds an "all batches" row at index 0, which is why ComboSelected treats index 0
                // as no batch filter.
                DataRow row = dt.NewRow();
                row.ItemArray = new object[] { "\\", "Tất cả" };
                dt.Rows.InsertAt(row, 0);

                try
                {
                    // The empty batch name is shown as "Gốc", but its id stays '', so filtering
                    // still matches locham=''. When no empty batch exists, indexing the empty
                    // result throws, and the catch ignores it.
                    dt.Select("locham=''")[0]["locham"] = "Gốc";
                }catch{}

                cboLo.DataSource = dt;
                cboLo.DisplayMember = "locham";
                cboLo.ValueMember = "id";
            }

        }

        /// <summary>
        /// Removes the letters A to E and then counts the characters that are neither those letters
        /// nor _sLuu. When the two windows From1/No1 and From2/No2 (1-based) fit in the string, the
        /// larger such count inside one window is subtracted. For example, "AB*-C*" with From1 = 0
        /// gives 1 for "*" (the "-") and 2 for "-" (the two "*").
        /// </summary>
        private int countString(string _str, string _sLuu)
        {
            // kiem tra lop bai
            string _s1 = "";
            string _s2 = "";
            // The windows are cut only when the string reaches the end of the later window;
            // otherwise _s1 and _s2 stay empty and subtract nothing.
            if (DbTools.From1 > 0 && _str.Length >= Math.Max(DbTools.From1 + DbTools.No1, DbTools.From2 + DbTools.No2) - 1)
            {
                _s1 = _str.Substring(DbTools.From1 - 1, DbTools.No1);
                _s2 = DbTools.No2 > 0 ? _str.Substring(DbTools.From2 - 1, DbTools.No2) : "";
            }
            _s1 = _s1.ToString().Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "").Replace("E", "");
            _s2 = _s2.ToString().Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "").Replace("E", "");
            
            _str = _str.ToString().Replace("A", "").Replace("B", "").Replace("C", "").Replace("D", "").Replace("E", "");

            // The branch for an empty _sLuu counts what is left after removing A to E, "*" and
            // "-".
            if (_sLuu != "")
            {
                return _str.Replace(_sLuu, "").Length - Math.Max(_s1.Replace(_sLuu, "").Length, _s2.Replace(_sLuu, "").Length);
            }
            else
                return _str.Replace("*", "").Replace("-", "").Length;
        }

        /// <summary>
        /// Reads the subject's ttlo rows. The first row with thieu=false supplies the allowed
        /// range, and all rows with thieu=true become excluded ranges.
        /// </summary>
        private void loadSBD()
        {
            DataTable dt = DbConnect.Select("Select * From ttlo Where mamon=?",
                new OleDbParameter("mamon", PublicVars.CurSubject));
            _Randoms = dt.Select("thieu=false");
            if (_Randoms.Length > 0)
            {
                _NMax = Convert.ToInt32(_Randoms[0]["sbdmax"]);
                _NMin = Convert.ToInt32(_Randoms[0]["sbdmin"]);
            }
            else { _NMax = 0; _NMin = 0; }

            _Randoms = dt.Select("thieu=true");
            
        }

        // kiem tra loi so bao danh
        private bool checkerrorSBD(string _sNumber)
        {
            // With min 1000, max 1999 and an excluded range 1500..1509: "1200" passes, "1505"
            // fails, "2000" fails, and "12*4" fails because the conversion throws.
            bool _res = true;
            if (_NMax > 0 || _NMin > 0)
            {
                // A bound that is not set widens to 0 or int.MaxValue, so a single configured
                // bound still limits the number.
                int _imin = _NMin <= 0 ? 0 : _NMin;
                int _imax = _NMax <= 0 ? int.MaxValue : _NMax;
                int _num = 0;
                try
                {
                    _num = Convert.ToInt32(_sNumber);
                    _res = _num >= _imin && _num <= _imax;
                }
                catch { return false; }

                // The excluded ranges override the allowed range: a number inside any of them
                // fails even when it lies within min..max.
                foreach (DataRow row in _Randoms)
                {
                    if (_num >= Convert.ToInt32(row["sbdmin"]) && _num <= Convert.ToInt32(row["sbdmax"]))
                        return false;
                }
                return _res;
            }
            else
                return _sNumber.IndexOf("*") < 0 && _sNumber.IndexOf("-") < 0;
        }

        // kiem tra loi
        private void CheckError(ref DataRow row)
        {
            // The two counts come from countString with "*" and with "-"; see the worked example
            // there.
            row["slblk"] = countString(row["traloi"].ToString(),"*");
            row["sldbl"] = countString(row["traloi"].ToString(),"-");
            if (!checkerrorSBD(row["sbd"].ToString()))
                row["loisbd"] = "X";
            else
                row["loisbd"] = "";
            // DataTable.Select searches every loaded row, including rows hidden by the grid
            // filter. The row matches itself, so a count above 1 means a second row has the same
            // number.
            if (row.Table.Select("sbd='" + row["sbd"].ToString() + "'").Length > 1)
                row["loitrung"] = "X";
            else
                row["loitrung"] = "";
            // The exam-code check runs one database query per row. When it is skipped, loide keeps
            // whatever value it already had.
            if (!DbTools.SkipSwapCheck)
            {
                if (DbConnect.Select("Select * From dethi Where mamon=? And made=?",
                        new OleDbParameter("mamon", PublicVars.CurSubject),
                        new OleDbParameter("made", row["made"].ToString())).Rows.Count == 0)
                    row["loide"] = "X";
                else
                    row["loide"] = "";
            }
            // xoa "1" gives status T, and an answer string that differs from traloi0 gives S.
            // Otherwise trangthai keeps its earlier value.
            if (row["xoa"].ToString() == "1")
                row["trangthai"] = "T";
            else if (row["traloi0"].ToString() != row["traloi"].ToString())
                row["trangthai"] = "S";
            //kt lỗi lưới bài
            if(DbTools.CheckOption(row["traloi"]) == 3)
                 row["loibl"] = "X";
            else
                row["loibl"] = "";
        }

        /// <summary>
        /// Runs the check over every row. The duplicate flag of a row depends on the other rows, so
        /// after any edit the whole table is checked again.
        /// </summary>
        private void CheckError(ref DataTable dt)
        {
            for (int n = 0; n < dt.Rows.Count; n++)
            {
                DataRow row = dt.Rows[n];
                CheckError(ref row);
            }
        }
        /// </Khoi dung va ket thuc ung dung>

        /// <Cac thao tac tren du lieu>
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles keys for both the grid and the form: F6 views the image, F5 adds a row and
            // F2 edits the current one.
            switch (e.KeyData)
            {
                case Keys.F6:
                    on_viewImage(null, null);
                    break;
                case Keys.F5:
                    on_addRow(null, null);
                    break;
                case Keys.F2:
                    on_editRow(null,null);
                    break;
                default:
                    break;
            }
            if (e.Control)
            {
                // For letter keys the key code equals the uppercase letter's code, so lowering it
                // gives the letter for the Ctrl shortcuts below.
                char kt = (char)e.KeyValue;
                switch (kt.ToString().ToLower()[0])
                {
                    case 'k':
                        on_fixCode(null, null);
                        break;
                    case 'j':
                        on_customFilter(null, null);
                        break;
                    case 'd':
                        on_swapCode(null, null);
                        break;
                    case 'r':
                        on_refesh(null, null);
                        break;
                    case 't':
                        on_deleteRow(null, null);
                        break;
                    case 'z':
                        on_undoData(null, null);
                        break;
                    default:
                        break;
                }
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a header has index -1 and is ignored.
            if (e.ColumnIndex > -1 && e.RowIndex > -1)
            {
                EditorForm f = new EditorForm();
                f.CurRow = grid.CurrentRow;
                if (f.ShowDialog(this) == DialogResult.Yes)
                {
                    DataTable dt = (DataTable)grid.DataSource;
                    // After a confirmed edit the whole table is checked again, because the new
                    // number can create or clear duplicates in other rows.
                    CheckError(ref dt);
                }
            }
        }

        private void on_viewImage(object sender, EventArgs e)
        {
            // The button is enabled only when exactly one row is selected.
            if (!btnViewImg.Enabled) return;
            
            DataTable dt = (DataTable)grid.DataSource;

            if (grid.CurrentCell != null)
            {
                DataTable _Subject = DbConnect.Select("Select * From Subject Where SubjectNbr=?",
                    new OleDbParameter("SubjectNbr", PublicVars.CurSubject));

                int n = grid.CurrentCell.RowIndex;
                try
                {
                    string _dir = PublicVars.ExamDir + "\\" + PublicVars.CurSubject;
                    // Grid column 3 is the file name and column 2 the batch, which gives
                    // ExamDir\subject\batch\file. The doubled backslash left by an empty batch is
                    // then collapsed to one.
                    string s = grid[3, n].Value.ToString();
                    try
                    {
                        s = grid[2,n].Value.ToString() + "\\" + s;
                    }catch
                    { }
                    s = s.Replace("\\\\", "\\");
                    
                    // kiem tra xem co bao nhieu trang
                    int _Pages = 0;
                    try
                    {
                        // When sotrang is missing or cannot be read, _Pages stays 0 and only the
                        // single named file is shown.
                        _Pages = Convert.ToInt16(((DataRowView)grid.Rows[n].DataBoundItem)["sotrang"]);
                    }
                    catch { }

                    string _sFile;
                    string[] _File = new string[_Pages + 1];
                    if (_Pages > 0)
                    {
                        // For a multi-page sheet, the files with the same extension in that folder
                        // are sorted. The named file is located and taken together with the next
                        // _Pages files, so 2 pages yields 3 files.
                        string[] _Files = Directory.GetFiles(new FileInfo(_dir + "\\" + s).Directory.FullName, "*." + s.Substring(s.LastIndexOf(".") + 1));
                        Array.Sort(_Files);
                        int m = Array.FindIndex(_Files, f => Path.GetFileName(f) == s.Substring(s.LastIndexOf("\\") + 1));
                        _sFile = _Files[m];
                        
                        for (int i = 0; i <= _Pages; i++)
                            _File[i] = _Files[i + m];
                        
                    }
                    else
                    {
                        _sFile = _dir + "\\" + s.Trim();
                        _File[0] = _sFile;                    
                    }
                    
                    // If the named file does not exist, nothing opens. Errors in the steps above,
                    // such as a file missing from the listing, end in the outer catch and also
                    // open nothing.
                    if (!File.Exists(_sFile))return;
                    
                    string _template = PublicVars.CurDir + "\\Data\\Templates\\" + _Subject.Rows[0]["filemau"].ToString();

                    try
                    {
                        // A new viewer is created each time, and the field keeps only the latest
                        // one, which on_viewFormClosed closes.
                        winView = new ViewForm();
                        winView.ListFiles = _File;
                        winView.ShowInTaskbar = true;
                        winView.Template = _template;

                        winView.Designer.WholePageEvent(null, null);

                        winView.Show();
                    }
                    catch { }


                }
                catch { }

            }
        }

        /// <summary>
        /// Switches the logic-error filter on or off: on shows rows with any of the four error
        /// flags, off clears every custom filter.
        /// </summary>
        private void on_refesh(object sender, EventArgs e)
        {
            if (_CustomFilter != "")
            {
                _CustomFilter = "";
            }
            else
            {
                _CustomFilter = "loisbd='X' or loide='X' or loitrung='X' or loibl='X'";
            }
            ComboSelected(null, null);
        }
        private void on_customFilter(object sender, EventArgs e)
        {
            CustomFilter dlg = new CustomFilter();
            if (ShowForm(dlg) == DialogResult.Yes)
            {

            }
        }
        /// <summary>
        /// Switches the threshold filter on or off. With cblank 3, cdouble 2 and clogic false, the
        /// filter is "slblk&gt;=3 or sldbl&gt;=2". A threshold that is missing or cannot be read
        /// stays 0, and slblk&gt;=0 then matches every row.
        /// </summary>
        private void on_fixCode(object sender, EventArgs e)
        {
            if (_CustomFilter != "")
            {
                _CustomFilter = "";
            }
            else
            {
                DataTable _Subject = DbConnect.Select("Select * From Subject Where SubjectID=?",
                    new OleDbParameter("SubjectID", PublicVars.CurSubjectID));
                int _nSbl = 0;
                int _nDbl = 0;
                bool _logic = false;
                try
                {
                    _nSbl = Convert.ToInt32(_Subject.Rows[0]["cblank"]);
                }
                catch { }
                try
                {
                    _nDbl = Convert.ToInt32(_Subject.Rows[0]["cdouble"]);
                }
                catch { }
                try
                {
                    _logic = _Subject.Rows[0]["clogic"].ToString() == "True";

                }
                catch { }
                
                // With clogic set, the four error flags are added to the threshold terms with or.
                if (_logic)
                {

                    _CustomFilter = "loisbd='X' or loide='X' or loitrung='X' or loibl='X' or slblk>=" + _nSbl.ToString() + " or sldbl>=" + _nDbl.ToString(); 
                }
                else
                {
                    _CustomFilter = "slblk>=" + _nSbl.ToString() + " or sldbl>=" + _nDbl.ToString(); 
                }
            }
            ComboSelected(null, null);
        }

        /// <summary>
        /// Reuses the double-click path, so the edit also triggers the full re-check.
        /// </summary>
        private void on_editRow(object sender, EventArgs e)
        {
            if (!btnEdit.Enabled) return;
            grid_CellDoubleClick(null, new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex));
            this.grid.Refresh();

        }

        private void on_addRow(object sender, EventArgs e)
        {
            DataTable dt = (DataTable)grid.DataSource;
            // The blank row goes into the table first so the editor can work on a bound grid row.
            // If the editor is cancelled, the row is removed again.
            DataRow r = dt.NewRow();
            dt.Rows.Add(r);

            grid.CurrentCell = grid[0, grid.RowCount - 1];     
       
            EditorForm f = new EditorForm();
            f.IsNew = true;
            f.CurRow = grid.CurrentRow;
            if (f.ShowDialog(this) == DialogResult.Yes)
            {
                // Only the new row is checked; the other rows keep their existing flags.
                CheckError(ref r);
            }
            else
            {
                dt.Rows.Remove(r);
            }
        }
        // tim trong bai thi cua tat ca cac lo neu bai thi hien tai khong co
        private string findmade(string _made, DataTable _dt)
        {
            string _s;
            string _res1 = null;
            string _res2 = null;
            foreach (DataRow row in _dt.Rows)
            {
                _s = row["made"].ToString();
                for (int i = 0; i < _s.Length && _s.Length == _made.Length; i++)
                {

                    string _s1 = _made.Substring(0, i) + _made.Substring(i + 1);
                    string _s2 = _s.Substring(0, i) + _s.Substring(i + 1);
                    if (_s1 == _s2)
                    {
                        if (_res1 == null)
                            _res1 = _s;
                        else
                            _res2 = _s;
                    }
                }
            }
            if (_res2 == null)
                return _res1;
            else
                return null;
        }

        // tim cach sua ma
        private bool fixmade(DataRow row, DataTable _dt)
        {
            string _key = row["made"].ToString();
            if (_key.Length > 2)
            {
                _key = findmade(_key, _dt);
                if (_key != null)
                {
                    DbConnect.ExecSql("Update baithi Set made1=? Where mamon=? And mautin=?",
                        new OleDbParameter("made1", _key),
                        new OleDbParameter("mamon", PublicVars.CurSubject),
                        new OleDbParameter("mautin", row["mautin"]));
                    row["made"] = _key;
                    return true;
                }
            }
            return false;

        }

        // sua ma
        private int FixErrorMade()
        {
            // Only rows already flagged with loide='X' are tried, so nothing is found while the
            // exam-code check is skipped.
            DataTable dt = (DataTable)grid.DataSource;
            DataRow[] rows = dt.Select("loide='X'");
            DataTable ddthi = DbConnect.Select("Select * From dethi Where mamon=?",
                new OleDbParameter("mamon", PublicVars.CurSubject));
            int _count = 0;
            foreach (DataRow row in rows)
            {
                if (fixmade(row, ddthi))
                {
                    _count++; ;
                }

            }
            return _count;
        }

        // sua ma de
        private void on_swapCode(object sender, EventArgs e)
        {
            int _count = FixErrorMade();
            MsgBox.Show("Đã sửa tự động được (" + _count.ToString() + ") mã đề.");

        }
        // huy so bao danh
        private void on_deleteRow(object sender, EventArgs e)
        {
            if (grid.CurrentCell != null)
            {
                // The count appears in the prompt only when more than one row is selected.
                string _sAll = grid.SelectedRows.Count == 1 ? "" : grid.SelectedRows.Count.ToString() + " ";
                if (MsgBox.Show("Hủy bài " + _sAll + "thi này?", MsgBoxButton.YesNo) == DialogResult.Yes)
                {
                    DataTable dt = (DataTable)grid.DataSource;
                    // The keys (cell 0 is mautin) are collected first, because removing table rows
                    // changes grid.SelectedRows.
                    object[] _Keys = new object[grid.SelectedRows.Count];
                    int n = 0;
                    for (; n < _Keys.Length; n++)
                    {
                        _Keys[n] = grid.SelectedRows[n].Cells[0].Value;
                    }
                    for (n = 0; n < _Keys.Length; n++)
                    {
                        string _s =_Keys[n].ToString();
                        // This is a soft delete: xoa = -1 stays in the database but is left out by
                        // loadData's query.
                        DbConnect.ExecSql("Update baithi Set xoa=-1 Where mamon=? And mautin=?",
                            new OleDbParameter("mamon", PublicVars.CurSubject),
                            new OleDbParameter("mautin", _Keys[n]));
                        DataRow[] row = dt.Select("mautin=" + _s);
                        if (row.Length > 0)
                        {
                            dt.Rows.Remove(row[0]);
                        }
                    }
                    // Checks every row again, since removing a row can clear another row's
                    // duplicate flag.
                    CheckError(ref dt);
                }
            }
        }

        // undo du lieu
        private void on_undoData(object sender, EventArgs e)
        {
            if (MsgBox.Show("Hủy dữ liệu đã sửa?", MsgBoxButton.YesNo) == DialogResult.Yes)
            {
                // Rows with xoa=1 are deleted outright. Every other row of the subject has sbd1,
                // made1 and traloi1 cleared and xoa set to 0, which also brings back rows
                // cancelled with -1.
                DbConnect.ExecSql("Delete From baithi Where xoa=1 And mamon=?",
                    new OleDbParameter("mamon", PublicVars.CurSubject));
                DbConnect.ExecSql("Update baithi set sbd1='', made1='',traloi1='', xoa=0 Where mamon=?",
                    new OleDbParameter("mamon", PublicVars.CurSubject));
                loadData();
                updateView();
            }
        }


        /// </Cac thao tac tren du lieu>

        /// <Cac thao tac voi cac button>
        private void on_viewFormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the most recently opened viewer when this form closes.
            winView.Close();
        }


        private void on_backToMenuClick(object sender, EventArgs e)
        {
            Close();
        }

        private void on_setting(object sender, EventArgs e)
        {
            MSwapList dlg = new MSwapList();
            dlg.ShowDialog(this);
        }

        private void on_printResult(object sender, EventArgs e)
        {
            ResultPrinter.PrintResult(PublicVars.CurSubject);
        }

        private void on_subInfoClick(object sender, EventArgs e)
        {
            // Places the subject menu under btnSubInfo in screen coordinates, offset by the split
            // panel.
            popupSubject.Show(this.Left + btnSubInfo.Left + split2.Left, this.Top + btnSubInfo.Top + popupSubject.Height + btnSubInfo.Height / 2);
        }

        /// <summary>
        /// When the exam-code check is skipped, the code column, its error column and the exam-code
        /// menu are hidden.
        /// </summary>
        private void updateView()
        {
            mnuSwapEdit.Enabled = !DbTools.SkipSwapCheck;
            made.Visible = !DbTools.SkipSwapCheck;
            Emade.Visible = !DbTools.SkipSwapCheck;
        }

        private void mnuSubEdit_Click(object sender, EventArgs e)
        {
            ExamSubOptions f = new ExamSubOptions();
            if (ShowForm(f) == DialogResult.Yes)
            {
                DbTools.LoadOption();
                updateView();
            }
        }

        private void mnuSwapEdit_Click(object sender, EventArgs e)
        {
            MSwapList dlg = new MSwapList();
            // The loide flags depend on the exam-code list, so a confirmed change checks every row
            // again.
            if (ShowForm(dlg) == DialogResult.Yes)
            {
                DataTable dt = (DataTable)grid.DataSource;
                CheckError(ref dt);
            }

        }

        private void mnuCodeEdit_Click(object sender, EventArgs e)
        {
            CodeDefine _Dlk = new CodeDefine();
            // Reloads the number ranges only; the loisbd flags change at the next CheckError run.
            if(ShowForm(_Dlk) == DialogResult.Yes)
            loadSBD();
        }

        private void grid_SelectionChanged(object sender, EventArgs e)
        {
            // Edit and image view need exactly one selected row, and delete needs at least one.
            btnEdit.Enabled = grid.SelectedRows.Count == 1;
            mnuEdit.Enabled = btnEdit.Enabled;
            btnDelete.Enabled = grid.SelectedRows.Count > 0;
            mnuDelete.Enabled = btnDelete.Enabled;
            btnViewImg.Enabled = btnEdit.Enabled;
            mnuViewImage.Enabled = btnViewImg.Enabled;
        }

        private void on_SetParamImportClick(object sender, EventArgs e)
        {
            ImportTaskOption f = new ImportTaskOption();
            ShowForm(f);
        }

        /// <summary>
        /// Combines the custom filter with the batch choice. The custom filter goes in parentheses
        /// so its "or" terms don't bind to the batch term: "slblk&gt;=3 or sldbl&gt;=2" with batch
        /// L1 becomes "(slblk&gt;=3 or sldbl&gt;=2) And locham='L1'". Index 0 ("all") and -1 apply
        /// the custom filter alone.
        /// </summary>
        private void ComboSelected(object sender, EventArgs e)
        {
            if (grid.DataSource == null) return;

            string _CusFilter = _CustomFilter == "" ? "" : "(" + _CustomFilter + ") And ";

            if (cboLo.SelectedIndex <= 0)
            {
                if (_CustomFilter == "")
                    this.grid.UnFilter();
                else
                    this.grid.Filter(_CustomFilter);

            }
            else
                grid.Filter(_CusFilter + "locham='" + cboLo.SelectedValue.ToString() + "'");
        }
        #region import data from a file

        /// <summary>
        /// Returns ten layout values from the subject: start and length pairs for candidate number,
        /// exam code, answers and image file name, then pblank and pdouble. An empty list means
        /// unusable, which happens when the row is missing, a value cannot be unboxed as Int32, or
        /// the number or answer field has a start or length of 0 or less.
        /// </summary>
        private ArrayList is_Inshows()
        {
            DataTable dt = DbConnect.Select("Select * From Subject Where SubjectId=?",
                new OleDbParameter("SubjectId", PublicVars.CurSubjectID));

            var decoding = new ArrayList();
            try
            {
                decoding.Add(dt.Rows[0]["pfsbd"]);
                decoding.Add(dt.Rows[0]["pnsbd"]);
                decoding.Add(dt.Rows[0]["pfmade"]);
                decoding.Add(dt.Rows[0]["pnmade"]);
                decoding.Add(dt.Rows[0]["pftraloi"]);
                decoding.Add(dt.Rows[0]["pntraloi"]);
                decoding.Add(dt.Rows[0]["pfimage"]);
                decoding.Add(dt.Rows[0]["pnimage"]);
                decoding.Add(dt.Rows[0]["pblank"]);
                decoding.Add(dt.Rows[0]["pdouble"]);

                // kiem tra su chinh xac cua du lieu
                if ((int)decoding[0] <= 0 || (int)decoding[1] <= 0 || (int)decoding[4] <= 0 || (int)decoding[5] <= 0)
                {
                    return new ArrayList();
                }
            }
            catch
            {
                return new ArrayList();
            }
            return decoding;
        }


    	/// <summary>
    	/// Imports one fixed-width text file as a batch. Positions are 1-based, and a field that
    	/// runs past the end of a line is read as "". Exam code and file name are skipped when
    	/// their start is 0 or less. Returns false only when the layout is unusable.
    	/// </summary>
    	private bool ImportDataFile(string path)
    	{
            ArrayList _options = is_Inshows();
            if (_options == null || _options.Count == 0) return false;

            FileInfo _fileInfo = new FileInfo(path);
            using (StreamReader _reader = _fileInfo.OpenText())
            {
                string _sbd = "";
                string _made = "";
                string _traloi = "";
                string _tenfile = "";
                string _line = "";

                // lo cham lay tu ten file, sau dau '_'
                string _locham = _fileInfo.Name;
                // The batch name is the text after the first underscore, without the extension:
                // "MATH_L2.txt" gives "L2". A name without an underscore, or with one at index 0,
                // gives "".
                _locham = _locham.Substring(0, _locham.LastIndexOf("."));
                if (_locham.IndexOf("_") > 0)
                    _locham = _locham.Substring(_locham.IndexOf("_") + 1);
                else
                    _locham = "";

                // The existing rows of that batch are deleted first, so importing the same file
                // again replaces it instead of adding to it.
                DbConnect.ExecSql("Delete * From Baithi Where locham=? And mamon=?",
                    new OleDbParameter("locham", _locham),
                    new OleDbParameter("mamon", PublicVars.CurSubject));

                // Numbering continues from the subject's highest mautin plus 1. When there are no
                // rows, the conversion fails and numbering starts at 1.
                int _mautin = 1; try { _mautin = Convert.ToInt32(DbConnect.Select("Select max(mautin) From baithi Where mamon=?", new OleDbParameter("mamon", PublicVars.CurSubject)).Rows[0][0]) + 1; } catch { }
                while (!_reader.EndOfStream)
                {
                    _line = _reader.ReadLine();
                    try
                    {
                        _sbd = _line.Substring((int)_options[0] - 1, (int)_options[1]);
                    }
                    catch
                    {
                        _sbd = "";
                    }

                    if ((int)_options[2] > 0)
                    {
                        try
                        {
                            _made = _line.Substring((int)_options[2] - 1, (int)_options[3]);
                        }
                        catch
                        {
                            _made = "";
                        }
                    }
                    else _made = "";

                    try
                    {
                        _traloi = _line.Substring((int)_options[4] - 1, (int)_options[5]);
                    }
                    catch
                    {
                        _traloi = "";
                    }

                    if ((int)_options[6] > 0)
                    {
                        try
                        {
                            _tenfile = _line.Substring((int)_options[6] - 1, (int)_options[7]);
                        }
                        catch
                        {
                            _tenfile = "";
                        }
                    }
                    else _tenfile = "";

                    // The number goes into sbdc, and each inserted line takes the next mautin.
                    DbConnect.ExecSql("Insert Into baithi(mamon,mautin,sbdc,made,traloi,locham,tenfile) Values(?,?,?,?,?,?,?)",
                        new OleDbParameter("mamon", PublicVars.CurSubject),
                        new OleDbParameter("mautin", _mautin++),
                        new OleDbParameter("sbdc", _sbd),
                        new OleDbParameter("made", _made),
                        new OleDbParameter("traloi", _traloi),
                        new OleDbParameter("locham", _locham),
                        new OleDbParameter("tenfile", _tenfile.Trim()));
                }
            }

            // Reloads and checks the grid after each file.
            loadData();
            return true;
    	}


        
        /// <summary>
        /// Imports every "&lt;subject&gt;_*.txt" file in the exam folder. The message reports how
        /// many files were imported and appears only when at least one succeeded.
        /// </summary>
        private void on_ImportRowData(object sender, EventArgs e)
        {
            string _directoryPath = PublicVars.ExamDir;
            string[] _files = Directory.GetFiles(_directoryPath, PublicVars.CurSubject + "_*.txt");

            int n = 0;
            foreach (string _file in _files)
            {
                if (ImportDataFile(_file)) n++;
            }

            if (n > 0)
                MsgBox.Show(string.Format("Đã import được {0} lô chấm.", n), PublicVars.msgTitle);
        }

        #endregion

        /// <summary>
        /// The order of the grid columns matters: on_viewImage reads columns 2 and 3 by index, and
        /// on_deleteRow reads cell 0 as mautin.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.split1 = new System.Windows.Forms.SplitContainer();
            this.split2 = new System.Windows.Forms.SplitContainer();
            this.btnSubInfo = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.popupSubject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSubEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSwapEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCodeEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblExam = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grid = new PmtSoft.Windows.Forms.PmtDataGridView(this.components);
            this.mautin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cLocham = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tenfile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.slblk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sldbl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ESBD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Emade = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ebai = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Etrung = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SBD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.made = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.traloi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuViewImage = new System.Windows.Forms.ToolStripMenuItem();
            this.bnReport = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnUndo = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.btnViewImg = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnCustFilter = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnCustom = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.cboLo = new PmtSoft.Windows.Forms.PmtComboBox();
            this.lblLo = new PmtSoft.Windows.Forms.PmtLabel();
            this.bnExit = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnLogicFilter = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnImport = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnImportParam = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.btnDelete = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.btnEdit = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnNew = new PmtSoft.Windows.Forms.PmtMenuButton();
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
            this.LineLabel.Location = new System.Drawing.Point(-1, 574);
            this.LineLabel.Visible = false;
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(784, 20);
            this.shadow.Text = "Xử Lý Bài Thi";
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
            // bnOK1
            // 
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Location = new System.Drawing.Point(343, 574);
            this.bnOK1.Visible = false;
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Location = new System.Drawing.Point(406, 577);
            this.bnExit1.Visible = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(794, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 568);
            this.stInfo.Size = new System.Drawing.Size(794, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 674;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(784, 20);
            this.lblTitle.Text = "Xử Lý Bài Thi";
            // 
            // split1
            // 
            this.split1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.split1.IsSplitterFixed = true;
            this.split1.Location = new System.Drawing.Point(0, 0);
            this.split1.Name = "split1";
            this.split1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split1.Panel2
            // 
            this.split1.Panel2.Controls.Add(this.split2);
            this.split1.Panel2.Padding = new System.Windows.Forms.Padding(10, 5, 10, 10);
            this.split1.Size = new System.Drawing.Size(794, 568);
            this.split1.SplitterDistance = 26;
            this.split1.TabIndex = 70;
            // 
            // split2
            // 
            this.split2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.split2.Location = new System.Drawing.Point(10, 5);
            this.split2.Name = "split2";
            this.split2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // split2.Panel1
            // 
            this.split2.Panel1.Controls.Add(this.btnSubInfo);
            this.split2.Panel1.Controls.Add(this.lblSubject);
            this.split2.Panel1.Controls.Add(this.lblExam);
            this.split2.Panel1.Controls.Add(this.label2);
            this.split2.Panel1.Controls.Add(this.label1);
            this.split2.Panel1.Controls.Add(this.grid);
            this.split2.Panel1.Padding = new System.Windows.Forms.Padding(8, 40, 0, 0);
            // 
            // split2.Panel2
            // 
            this.split2.Panel2.Controls.Add(this.bnReport);
            this.split2.Panel2.Controls.Add(this.bnUndo);
            this.split2.Panel2.Controls.Add(this.btnViewImg);
            this.split2.Panel2.Controls.Add(this.bnCustFilter);
            this.split2.Panel2.Controls.Add(this.bnCustom);
            this.split2.Panel2.Controls.Add(this.cboLo);
            this.split2.Panel2.Controls.Add(this.lblLo);
            this.split2.Panel2.Controls.Add(this.bnExit);
            this.split2.Panel2.Controls.Add(this.bnLogicFilter);
            this.split2.Panel2.Controls.Add(this.bnImport);
            this.split2.Panel2.Controls.Add(this.bnImportParam);
            this.split2.Panel2.Controls.Add(this.btnDelete);
            this.split2.Panel2.Controls.Add(this.btnEdit);
            this.split2.Panel2.Controls.Add(this.bnNew);
            this.split2.Size = new System.Drawing.Size(774, 523);
            this.split2.SplitterDistance = 449;
            this.split2.TabIndex = 0;
            // 
            // btnSubInfo
            // 
            this.btnSubInfo.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.ToDown;
            this.btnSubInfo.BackColor = System.Drawing.Color.Transparent;
            this.btnSubInfo.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.btnSubInfo.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.btnSubInfo.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.btnSubInfo.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.btnSubInfo.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnSubInfo.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.btnSubInfo.ContextMenuStrip = this.popupSubject;
            this.btnSubInfo.FadingSpeed = 35;
            this.btnSubInfo.FlatAppearance.BorderSize = 0;
            this.btnSubInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubInfo.ForeColor = System.Drawing.Color.Navy;
            this.btnSubInfo.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.btnSubInfo.Image = global::SelvaRa.Properties.Resources.gtk_paste;
            this.btnSubInfo.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.btnSubInfo.ImageOffset = 0;
            this.btnSubInfo.IsPressed = false;
            this.btnSubInfo.KeepPress = false;
            this.btnSubInfo.Location = new System.Drawing.Point(620, 4);
            this.btnSubInfo.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnSubInfo.MenuPos = new System.Drawing.Point(0, 0);
            this.btnSubInfo.Name = "bnSubInfo";
            this.btnSubInfo.Radius = 4;
            this.btnSubInfo.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.No;
            this.btnSubInfo.Size = new System.Drawing.Size(131, 26);
            this.btnSubInfo.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.btnSubInfo.SplitDistance = 16;
            this.btnSubInfo.TabIndex = 9;
            this.btnSubInfo.Text = "Thông tin môn thi";
            this.btnSubInfo.Title = "";
            this.btnSubInfo.UseVisualStyleBackColor = true;
            this.btnSubInfo.Click += new System.EventHandler(this.on_subInfoClick);
            // 
            // popupSubject
            // 
            this.popupSubject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSubEdit,
            this.mnuSwapEdit,
            this.mnuCodeEdit});
            this.popupSubject.Name = "popupSubject";
            this.popupSubject.Size = new System.Drawing.Size(141, 70);
            // 
            // mnuSubEdit
            // 
            this.mnuSubEdit.Name = "mnuSubEdit";
            this.mnuSubEdit.Size = new System.Drawing.Size(140, 22);
            this.mnuSubEdit.Text = "Môn thi";
            this.mnuSubEdit.Click += new System.EventHandler(this.mnuSubEdit_Click);
            // 
            // mnuSwapEdit
            // 
            this.mnuSwapEdit.Name = "mnuSwapEdit";
            this.mnuSwapEdit.Size = new System.Drawing.Size(140, 22);
            this.mnuSwapEdit.Text = "Mã đề thi";
            this.mnuSwapEdit.Click += new System.EventHandler(this.mnuSwapEdit_Click);
            // 
            // mnuCodeEdit
            // 
            this.mnuCodeEdit.Name = "mnuCodeEdit";
            this.mnuCodeEdit.Size = new System.Drawing.Size(140, 22);
            this.mnuCodeEdit.Text = "Số báo danh";
            this.mnuCodeEdit.Click += new System.EventHandler(this.mnuCodeEdit_Click);
            // 
            // lblSubject
            // 
            this.lblSubject.BackColor = System.Drawing.Color.White;
            this.lblSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSubject.Location = new System.Drawing.Point(316, 7);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(298, 21);
            this.lblSubject.TabIndex = 4;
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblExam
            // 
            this.lblExam.BackColor = System.Drawing.Color.White;
            this.lblExam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblExam.Location = new System.Drawing.Point(44, 7);
            this.lblExam.Name = "lblExam";
            this.lblExam.Size = new System.Drawing.Size(215, 21);
            this.lblExam.TabIndex = 3;
            this.lblExam.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Môn thi";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Kỳ thi";
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grid.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.ColumnHeadersHeight = 30;
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.mautin,
            this.TT,
            this.cLocham,
            this.tenfile,
            this.slblk,
            this.sldbl,
            this.ESBD,
            this.Emade,
            this.Ebai,
            this.Etrung,
            this.SBD,
            this.made,
            this.traloi});
            this.grid.ContextMenuStrip = this.contextMenu;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.DefaultCellStyle = dataGridViewCellStyle3;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(8, 40);
            this.grid.Name = "grid";
            this.grid.ReadOnly = true;
            this.grid.RowHeadersWidth = 10;
            this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grid.Size = new System.Drawing.Size(766, 409);
            this.grid.TabIndex = 0;
            this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
            this.grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellDoubleClick);
            this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            // 
            // mautin
            // 
            this.mautin.DataPropertyName = "mautin";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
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
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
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
            this.tenfile.Width = 90;
            // 
            // slblk
            // 
            this.slblk.DataPropertyName = "slblk";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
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
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.sldbl.DefaultCellStyle = dataGridViewCellStyle7;
            this.sldbl.HeaderText = "Dbl";
            this.sldbl.Name = "sldbl";
            this.sldbl.ReadOnly = true;
            this.sldbl.ToolTipText = "Số câu có nhiều chọn lựa";
            this.sldbl.Width = 30;
            // 
            // ESBD
            // 
            this.ESBD.DataPropertyName = "loisbd";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ESBD.DefaultCellStyle = dataGridViewCellStyle8;
            this.ESBD.HeaderText = "Lỗi SBD";
            this.ESBD.Name = "ESBD";
            this.ESBD.ReadOnly = true;
            this.ESBD.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ESBD.Width = 60;
            // 
            // Emade
            // 
            this.Emade.DataPropertyName = "loide";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Emade.DefaultCellStyle = dataGridViewCellStyle9;
            this.Emade.HeaderText = "Lỗi đề";
            this.Emade.Name = "Emade";
            this.Emade.ReadOnly = true;
            this.Emade.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Emade.Width = 45;
            // 
            // Ebai
            // 
            this.Ebai.DataPropertyName = "loibl";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Ebai.DefaultCellStyle = dataGridViewCellStyle10;
            this.Ebai.HeaderText = "Lỗi CL";
            this.Ebai.Name = "Ebai";
            this.Ebai.ReadOnly = true;
            this.Ebai.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Ebai.Width = 45;
            // 
            // Etrung
            // 
            this.Etrung.DataPropertyName = "loitrung";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Etrung.DefaultCellStyle = dataGridViewCellStyle11;
            this.Etrung.HeaderText = "Lỗi trùng";
            this.Etrung.Name = "Etrung";
            this.Etrung.ReadOnly = true;
            this.Etrung.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Etrung.Width = 55;
            // 
            // SBD
            // 
            this.SBD.DataPropertyName = "sbd";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.SBD.DefaultCellStyle = dataGridViewCellStyle12;
            this.SBD.HeaderText = "SBD";
            this.SBD.Name = "SBD";
            this.SBD.ReadOnly = true;
            this.SBD.ToolTipText = "Số báo danh";
            this.SBD.Width = 60;
            // 
            // made
            // 
            this.made.DataPropertyName = "made";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.made.DefaultCellStyle = dataGridViewCellStyle13;
            this.made.HeaderText = "Mã đề";
            this.made.Name = "made";
            this.made.ReadOnly = true;
            this.made.Width = 50;
            // 
            // traloi
            // 
            this.traloi.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.traloi.DataPropertyName = "traloi";
            this.traloi.HeaderText = "Trả lời";
            this.traloi.Name = "traloi";
            this.traloi.ReadOnly = true;
            // 
            // contextMenu
            // 
            this.contextMenu.Font = new System.Drawing.Font("Tahoma", 8F);
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdd,
            this.toolStripSeparator2,
            this.mnuDelete,
            this.toolStripSeparator3,
            this.mnuEdit,
            this.toolStripMenuItem1,
            this.mnuViewImage});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(116, 110);
            // 
            // mnuAdd
            // 
            this.mnuAdd.Image = global::SelvaRa.Properties.Resources.add;
            this.mnuAdd.Name = "mnuAdd";
            this.mnuAdd.Size = new System.Drawing.Size(115, 22);
            this.mnuAdd.Text = "Thêm";
            this.mnuAdd.Click += new System.EventHandler(this.on_addRow);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(112, 6);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Image = global::SelvaRa.Properties.Resources.DELETE;
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Size = new System.Drawing.Size(115, 22);
            this.mnuDelete.Text = "Hủy";
            this.mnuDelete.Click += new System.EventHandler(this.on_deleteRow);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(112, 6);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Image = global::SelvaRa.Properties.Resources.kedit;
            this.mnuEdit.Name = "mnuEdit";
            this.mnuEdit.Size = new System.Drawing.Size(115, 22);
            this.mnuEdit.Text = "Sửa";
            this.mnuEdit.Click += new System.EventHandler(this.on_editRow);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(112, 6);
            // 
            // mnuViewImage
            // 
            this.mnuViewImage.Name = "mnuViewImage";
            this.mnuViewImage.Size = new System.Drawing.Size(115, 22);
            this.mnuViewImage.Text = "Xem ảnh";
            this.mnuViewImage.Click += new System.EventHandler(this.on_viewImage);
            // 
            // bnReport
            // 
            this.bnReport.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnReport.BackColor = System.Drawing.Color.Transparent;
            this.bnReport.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnReport.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnReport.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnReport.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnReport.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnReport.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnReport.FadingSpeed = 35;
            this.bnReport.FlatAppearance.BorderSize = 0;
            this.bnReport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnReport.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnReport.Image = global::SelvaRa.Properties.Resources.add;
            this.bnReport.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.None;
            this.bnReport.ImageOffset = 0;
            this.bnReport.IsPressed = false;
            this.bnReport.KeepPress = false;
            this.bnReport.Location = new System.Drawing.Point(435, 36);
            this.bnReport.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnReport.MenuPos = new System.Drawing.Point(0, 0);
            this.bnReport.Name = "bnReport";
            this.bnReport.Radius = 4;
            this.bnReport.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnReport.Size = new System.Drawing.Size(79, 26);
            this.bnReport.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnReport.SplitDistance = 0;
            this.bnReport.TabIndex = 121;
            this.bnReport.Text = "In biên bản";
            this.bnReport.Title = "";
            this.bnReport.UseVisualStyleBackColor = true;
            this.bnReport.Click += new System.EventHandler(this.on_printResult);
            // 
            // bnUndo
            // 
            this.bnUndo.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnUndo.BackColor = System.Drawing.Color.Transparent;
            this.bnUndo.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnUndo.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnUndo.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnUndo.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnUndo.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnUndo.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnUndo.FadingSpeed = 35;
            this.bnUndo.FlatAppearance.BorderSize = 0;
            this.bnUndo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnUndo.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnUndo.Image = global::SelvaRa.Properties.Resources.add;
            this.bnUndo.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.None;
            this.bnUndo.ImageOffset = 0;
            this.bnUndo.IsPressed = false;
            this.bnUndo.KeepPress = false;
            this.bnUndo.Location = new System.Drawing.Point(350, 36);
            this.bnUndo.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnUndo.MenuPos = new System.Drawing.Point(0, 0);
            this.bnUndo.Name = "bnUndo";
            this.bnUndo.Radius = 4;
            this.bnUndo.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnUndo.Size = new System.Drawing.Size(79, 26);
            this.bnUndo.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnUndo.SplitDistance = 0;
            this.bnUndo.TabIndex = 120;
            this.bnUndo.Text = "Hủy sửa đổi";
            this.bnUndo.Title = "";
            this.bnUndo.UseVisualStyleBackColor = true;
            this.bnUndo.Click += new System.EventHandler(this.on_undoData);
            // 
            // btnViewImg
            // 
            this.btnViewImg.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.btnViewImg.BackColor = System.Drawing.Color.Transparent;
            this.btnViewImg.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.btnViewImg.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.btnViewImg.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.btnViewImg.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.btnViewImg.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnViewImg.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.btnViewImg.FadingSpeed = 35;
            this.btnViewImg.FlatAppearance.BorderSize = 0;
            this.btnViewImg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewImg.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.btnViewImg.Image = global::SelvaRa.Properties.Resources.add;
            this.btnViewImg.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.None;
            this.btnViewImg.ImageOffset = 0;
            this.btnViewImg.IsPressed = false;
            this.btnViewImg.KeepPress = false;
            this.btnViewImg.Location = new System.Drawing.Point(265, 36);
            this.btnViewImg.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnViewImg.MenuPos = new System.Drawing.Point(0, 0);
            this.btnViewImg.Name = "bnViewImage";
            this.btnViewImg.Radius = 4;
            this.btnViewImg.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.btnViewImg.Size = new System.Drawing.Size(79, 26);
            this.btnViewImg.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.btnViewImg.SplitDistance = 0;
            this.btnViewImg.TabIndex = 119;
            this.btnViewImg.Text = "Xem ảnh";
            this.btnViewImg.Title = "";
            this.btnViewImg.UseVisualStyleBackColor = true;
            this.btnViewImg.Click += new System.EventHandler(this.on_viewImage);
            // 
            // bnCustFilter
            // 
            this.bnCustFilter.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnCustFilter.BackColor = System.Drawing.Color.Transparent;
            this.bnCustFilter.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnCustFilter.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnCustFilter.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnCustFilter.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnCustFilter.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnCustFilter.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnCustFilter.FadingSpeed = 35;
            this.bnCustFilter.FlatAppearance.BorderSize = 0;
            this.bnCustFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnCustFilter.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnCustFilter.Image = global::SelvaRa.Properties.Resources.add;
            this.bnCustFilter.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.None;
            this.bnCustFilter.ImageOffset = 0;
            this.bnCustFilter.IsPressed = false;
            this.bnCustFilter.KeepPress = false;
            this.bnCustFilter.Location = new System.Drawing.Point(180, 36);
            this.bnCustFilter.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnCustFilter.MenuPos = new System.Drawing.Point(0, 0);
            this.bnCustFilter.Name = "bnCustFilter";
            this.bnCustFilter.Radius = 4;
            this.bnCustFilter.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnCustFilter.Size = new System.Drawing.Size(79, 26);
            this.bnCustFilter.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnCustFilter.SplitDistance = 0;
            this.bnCustFilter.TabIndex = 118;
            this.bnCustFilter.Text = "Lọc tự do";
            this.bnCustFilter.Title = "";
            this.bnCustFilter.UseVisualStyleBackColor = true;
            this.bnCustFilter.Click += new System.EventHandler(this.on_fixCode);
            // 
            // bnCustom
            // 
            this.bnCustom.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnCustom.BackColor = System.Drawing.Color.Transparent;
            this.bnCustom.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnCustom.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnCustom.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnCustom.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnCustom.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnCustom.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnCustom.FadingSpeed = 35;
            this.bnCustom.FlatAppearance.BorderSize = 0;
            this.bnCustom.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnCustom.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnCustom.Image = global::SelvaRa.Properties.Resources.add;
            this.bnCustom.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.None;
            this.bnCustom.ImageOffset = 0;
            this.bnCustom.IsPressed = false;
            this.bnCustom.KeepPress = false;
            this.bnCustom.Location = new System.Drawing.Point(93, 36);
            this.bnCustom.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnCustom.MenuPos = new System.Drawing.Point(0, 0);
            this.bnCustom.Name = "bnCustom";
            this.bnCustom.Radius = 4;
            this.bnCustom.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnCustom.Size = new System.Drawing.Size(79, 26);
            this.bnCustom.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnCustom.SplitDistance = 0;
            this.bnCustom.TabIndex = 117;
            this.bnCustom.Text = "Tham số lọc";
            this.bnCustom.Title = "";
            this.bnCustom.UseVisualStyleBackColor = true;
            this.bnCustom.Click += new System.EventHandler(this.on_customFilter);
            // 
            // cboLo
            // 
            this.cboLo.Font = new System.Drawing.Font("Tahoma", 8F);
            this.cboLo.ForeColor = System.Drawing.Color.Navy;
            this.cboLo.FormattingEnabled = true;
            this.cboLo.LimitToList = true;
            this.cboLo.Location = new System.Drawing.Point(565, 10);
            this.cboLo.Name = "cboLo";
            this.cboLo.Size = new System.Drawing.Size(110, 21);
            this.cboLo.TabIndex = 116;
            this.cboLo.SelectedIndexChanged += new System.EventHandler(this.ComboSelected);
            // 
            // lblLo
            // 
            this.lblLo.AutoSize = true;
            this.lblLo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLo.FontShadow = System.Drawing.Color.Transparent;
            this.lblLo.ForeColor = System.Drawing.Color.Navy;
            this.lblLo.Location = new System.Drawing.Point(511, 13);
            this.lblLo.Name = "lblLo";
            this.lblLo.Size = new System.Drawing.Size(48, 13);
            this.lblLo.TabIndex = 115;
            this.lblLo.Text = "Lô chấm";
            // 
            // bnExit
            // 
            this.bnExit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnExit.BackColor = System.Drawing.Color.Transparent;
            this.bnExit.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnExit.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnExit.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnExit.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnExit.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnExit.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnExit.FadingSpeed = 35;
            this.bnExit.FlatAppearance.BorderSize = 0;
            this.bnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnExit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnExit.Image = global::SelvaRa.Properties.Resources.back;
            this.bnExit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnExit.ImageOffset = 0;
            this.bnExit.IsPressed = false;
            this.bnExit.KeepPress = false;
            this.bnExit.Location = new System.Drawing.Point(687, 33);
            this.bnExit.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnExit.MenuPos = new System.Drawing.Point(0, 0);
            this.bnExit.Name = "bnExit";
            this.bnExit.Radius = 4;
            this.bnExit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnExit.Size = new System.Drawing.Size(79, 26);
            this.bnExit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnExit.SplitDistance = 0;
            this.bnExit.TabIndex = 41;
            this.bnExit.Text = "Trở lại";
            this.bnExit.Title = "";
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new System.EventHandler(this.on_backToMenuClick);
            // 
            // bnLogicFilter
            // 
            this.bnLogicFilter.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnLogicFilter.BackColor = System.Drawing.Color.Transparent;
            this.bnLogicFilter.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnLogicFilter.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnLogicFilter.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnLogicFilter.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnLogicFilter.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnLogicFilter.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnLogicFilter.FadingSpeed = 35;
            this.bnLogicFilter.FlatAppearance.BorderSize = 0;
            this.bnLogicFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnLogicFilter.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnLogicFilter.Image = global::SelvaRa.Properties.Resources.add;
            this.bnLogicFilter.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.None;
            this.bnLogicFilter.ImageOffset = 0;
            this.bnLogicFilter.IsPressed = false;
            this.bnLogicFilter.KeepPress = false;
            this.bnLogicFilter.Location = new System.Drawing.Point(8, 36);
            this.bnLogicFilter.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnLogicFilter.MenuPos = new System.Drawing.Point(0, 0);
            this.bnLogicFilter.Name = "bnLogicFilter";
            this.bnLogicFilter.Radius = 4;
            this.bnLogicFilter.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnLogicFilter.Size = new System.Drawing.Size(79, 26);
            this.bnLogicFilter.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnLogicFilter.SplitDistance = 0;
            this.bnLogicFilter.TabIndex = 40;
            this.bnLogicFilter.Text = "Lọc logic";
            this.bnLogicFilter.Title = "";
            this.bnLogicFilter.UseVisualStyleBackColor = true;
            this.bnLogicFilter.Click += new System.EventHandler(this.on_refesh);
            // 
            // bnImport
            // 
            this.bnImport.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnImport.BackColor = System.Drawing.Color.Transparent;
            this.bnImport.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnImport.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnImport.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnImport.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnImport.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnImport.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnImport.FadingSpeed = 35;
            this.bnImport.FlatAppearance.BorderSize = 0;
            this.bnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnImport.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnImport.Image = global::SelvaRa.Properties.Resources.DELETE;
            this.bnImport.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.None;
            this.bnImport.ImageOffset = 0;
            this.bnImport.IsPressed = false;
            this.bnImport.KeepPress = false;
            this.bnImport.Location = new System.Drawing.Point(388, 6);
            this.bnImport.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnImport.MenuPos = new System.Drawing.Point(0, 0);
            this.bnImport.Name = "bnImport";
            this.bnImport.Radius = 4;
            this.bnImport.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnImport.Size = new System.Drawing.Size(117, 26);
            this.bnImport.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnImport.SplitDistance = 0;
            this.bnImport.TabIndex = 39;
            this.bnImport.Text = "Import file";
            this.bnImport.Title = "";
            this.bnImport.UseVisualStyleBackColor = true;
            this.bnImport.Click += new System.EventHandler(this.on_ImportRowData);
            // 
            // bnImportParam
            // 
            this.bnImportParam.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnImportParam.BackColor = System.Drawing.Color.Transparent;
            this.bnImportParam.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnImportParam.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnImportParam.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnImportParam.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnImportParam.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnImportParam.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnImportParam.FadingSpeed = 35;
            this.bnImportParam.FlatAppearance.BorderSize = 0;
            this.bnImportParam.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnImportParam.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnImportParam.Image = global::SelvaRa.Properties.Resources.DELETE;
            this.bnImportParam.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.None;
            this.bnImportParam.ImageOffset = 0;
            this.bnImportParam.IsPressed = false;
            this.bnImportParam.KeepPress = false;
            this.bnImportParam.Location = new System.Drawing.Point(265, 6);
            this.bnImportParam.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnImportParam.MenuPos = new System.Drawing.Point(0, 0);
            this.bnImportParam.Name = "bnImportParam";
            this.bnImportParam.Radius = 4;
            this.bnImportParam.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnImportParam.Size = new System.Drawing.Size(117, 26);
            this.bnImportParam.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnImportParam.SplitDistance = 0;
            this.bnImportParam.TabIndex = 38;
            this.bnImportParam.Text = "Thông số import";
            this.bnImportParam.Title = "";
            this.bnImportParam.UseVisualStyleBackColor = true;
            this.bnImportParam.Click += new System.EventHandler(this.on_SetParamImportClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.btnDelete.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.btnDelete.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.btnDelete.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.btnDelete.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnDelete.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.btnDelete.FadingSpeed = 35;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.btnDelete.Image = global::SelvaRa.Properties.Resources.DELETE;
            this.btnDelete.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.btnDelete.ImageOffset = 0;
            this.btnDelete.IsPressed = false;
            this.btnDelete.KeepPress = false;
            this.btnDelete.Location = new System.Drawing.Point(180, 6);
            this.btnDelete.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnDelete.MenuPos = new System.Drawing.Point(0, 0);
            this.btnDelete.Name = "bnDelete";
            this.btnDelete.Radius = 4;
            this.btnDelete.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.btnDelete.Size = new System.Drawing.Size(79, 26);
            this.btnDelete.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.btnDelete.SplitDistance = 0;
            this.btnDelete.TabIndex = 37;
            this.btnDelete.Text = "Hủy";
            this.btnDelete.Title = "";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.on_deleteRow);
            // 
            // btnEdit
            // 
            this.btnEdit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.btnEdit.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.btnEdit.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.btnEdit.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.btnEdit.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.btnEdit.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.btnEdit.FadingSpeed = 35;
            this.btnEdit.FlatAppearance.BorderSize = 0;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.btnEdit.Image = global::SelvaRa.Properties.Resources.kedit;
            this.btnEdit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.btnEdit.ImageOffset = 0;
            this.btnEdit.IsPressed = false;
            this.btnEdit.KeepPress = false;
            this.btnEdit.Location = new System.Drawing.Point(93, 6);
            this.btnEdit.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnEdit.MenuPos = new System.Drawing.Point(0, 0);
            this.btnEdit.Name = "bnEdit";
            this.btnEdit.Radius = 4;
            this.btnEdit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.btnEdit.Size = new System.Drawing.Size(79, 26);
            this.btnEdit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.btnEdit.SplitDistance = 0;
            this.btnEdit.TabIndex = 36;
            this.btnEdit.Text = "Sửa";
            this.btnEdit.Title = "";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.on_editRow);
            // 
            // bnNew
            // 
            this.bnNew.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnNew.BackColor = System.Drawing.Color.Transparent;
            this.bnNew.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnNew.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnNew.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnNew.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnNew.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnNew.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnNew.FadingSpeed = 35;
            this.bnNew.FlatAppearance.BorderSize = 0;
            this.bnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnNew.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnNew.Image = global::SelvaRa.Properties.Resources.add;
            this.bnNew.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnNew.ImageOffset = 0;
            this.bnNew.IsPressed = false;
            this.bnNew.KeepPress = false;
            this.bnNew.Location = new System.Drawing.Point(8, 6);
            this.bnNew.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnNew.MenuPos = new System.Drawing.Point(0, 0);
            this.bnNew.Name = "bnNew";
            this.bnNew.Radius = 4;
            this.bnNew.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.Yes;
            this.bnNew.Size = new System.Drawing.Size(79, 26);
            this.bnNew.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnNew.SplitDistance = 0;
            this.bnNew.TabIndex = 35;
            this.bnNew.Text = "Thêm";
            this.bnNew.Title = "";
            this.bnNew.UseVisualStyleBackColor = true;
            this.bnNew.Click += new System.EventHandler(this.on_addRow);
            // 
            // TaskList
            // 
            this.ClientSize = new System.Drawing.Size(794, 568);
            this.Controls.Add(this.split1);
            this.Name = "TaskList";
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (RalvaLio)";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.on_viewFormClosed);
            this.Resize += new System.EventHandler(this.updateView);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
            this.Load += new System.EventHandler(this.on_formLoad);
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
    }


}
