/*
 * Computes exam marks and imports exam setup data from Excel sheets into the database. DoMark
 * first loads a subject's two optional question groups into static fields through LoadOption. It
 * then reads every vBaithi row for a mamon and scores each traloi string one character at a time
 * against hoanvi rows (dahv, diem) keyed by cautron. Next it combines the two groups by MarkOpt
 * and writes diemtotal back. On the import side, DoImport shows a format hint and a file dialog,
 * ReadFromExcel lets the user pick a sheet through OLE DB, and one Import method checks the rows
 * with its Check method before replacing or updating rows for PublicVars.CurSubject. The static
 * SkipImport flag carries a cancelled sheet choice from ReadFromExcel to DoImport and the Import
 * methods.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using PmtSoft.Windows.Forms;
using System.Data.OleDb;

namespace SelvaRa.Marker
{
    /// <summary>
    /// Every member is static, so the option fields are shared process-wide and each LoadOption
    /// call replaces them for all later callers.
    /// </summary>
    class DbTools
    {        
        /// <summary>
        /// From1/From2 are 1-based starting positions in the answer string of two question groups,
        /// and No1/No2 are their lengths; both lengths at zero means the subject has no groups.
        /// </summary>
        public static int From1 = 0;
        public static int From2 = 0;
        public static int No1 = 0;
        public static int No2 = 0;
        /// <summary>
        /// Selects how CalcMark combines the two group totals when both groups are answered; values
        /// other than 1–4 zero the whole mark.
        /// </summary>
        public static int MarkOpt = 0;
        public static bool SkipSwapCheck = false;

        /// <summary>
        /// OLE DB matches "?" placeholders by position, so Param calls must be in the same order as
        /// the placeholders; a C# null becomes an empty string, while DBNull.Value is not null and
        /// passes through unchanged.
        /// </summary>
        static OleDbParameter Param(object value)
        {
            return new OleDbParameter("?", value ?? "");
        }

        /// <summary>
        /// Each field is cast in its own try, so a missing column or a value that is not a boxed
        /// int (DBNull, short, double) leaves only that field at its previous value; with no
        /// Subject row, every field keeps the previous subject's values.
        /// </summary>
        public static void LoadOption()
        {
            DataTable tmp = DbConnect.Select("Select * From Subject Where SubjectNbr=?", Param(PublicVars.CurSubject));
            if (tmp.Rows.Count > 0)
            {
                try { From1 = (int)tmp.Rows[0]["From1"]; } catch { }
                try { From2 = (int)tmp.Rows[0]["From2"]; } catch { }
                try { No1 = (int)tmp.Rows[0]["NoQuest1"]; } catch { }
                try { No2 = (int)tmp.Rows[0]["NoQuest2"]; } catch { }
                try { MarkOpt = (int)tmp.Rows[0]["MarkOpt"]; } catch { }
            }
        }

        /// <summary>
        /// Returns 0 when there are no groups or the answer is too short to slice, 2 when group 1's
        /// slice is only dashes, 1 when group 2's slice is only dashes, and 3 when both have
        /// answers. The length bound max(From+No)-1 is exactly the end of the furthest slice:
        /// From1=5, No1=2 needs length 6 for Substring(4,2).
        /// </summary>
        public static int CheckOption(object traloi)
        {
            if ((No1 == 0 && No2 == 0) || traloi.ToString().Length < Math.Max(From1 + No1, From2 + No2) - 1)
                return 0;

            string q1 = No1 > 0 ? traloi.ToString().Substring(From1 - 1, No1) : "";
            string q2 = No2 > 0 ? traloi.ToString().Substring(From2 - 1, No2) : "";

            // Group 1 is tested first, so two blank groups give 2, and a subject with only group 2
            // defined (No1=0, q1 empty) always gives 2. Example: From1=5, No1=2 and traloi
            // "ABCD--BC" give q1 "--", which returns 2.
            if (q1.Replace("-", "") == "")                
                return 2;    
            else if (q2.Replace("-", "") == "")
                return 1;
            else
                return 3;
        }

        /// <summary>
        /// Each argument is converted with ToString, so a DBNull mamon, made or traloi becomes an
        /// empty string.
        /// </summary>
        static float CalcMark(object a, object b, object c) { return CalcMark(a.ToString(), b.ToString(), c.ToString()); }
        /// <summary>
        /// Loads the hoanvi rows for one mamon/made pair, walks the answer string with vt as the
        /// 1-based question position, and adds diem for each match. A point goes to v1 or v2 only
        /// when its position lies in that group's range and CheckOption reported that group as
        /// answered; otherwise it goes to value.
        /// </summary>
        static float CalcMark(string a, string b, string c)
        {
            DataTable dt = DbConnect.Select("Select * From vhoanvi Where mamon=? And made=?", Param(a), Param(b));
            DataRow[] rows = null;
            float value = 0;
            int vt = 1;
            // The group result is computed once per answer string, before the loop, because the
            // combining step after the loop depends on it.
            int op = CheckOption(c);
            float v1 = 0;
            float v2 = 0;

            foreach (char ch in c)
            {
                // One filter runs per character; when no row has this cautron, rows[0] throws and
                // the empty catch skips the position, so it scores nothing.
                rows = dt.Select("cautron=" + vt.ToString());

                try
                {
                    // IndexOf(ch)==0 means ch is dahv's first character, and the comparison is
                    // ordinal and case-sensitive: dahv "AB" scores for 'A' but not for 'B' or 'a'.
                    // An empty dahv gives -1 and never scores.
                    if(rows[0]["dahv"].ToString().IndexOf(ch) == 0)
                    {
                        // do check option
                        if ((op == 1 || op == 3) && vt >= From1 && vt < From1 + No1)
                            v1 += Convert.ToSingle(rows[0]["diem"]);
                        else if ((op == 2 || op == 3) && vt >= From2 && vt < From2 + No2)
                            v2 += Convert.ToSingle(rows[0]["diem"]);
                        else
                            value += Convert.ToSingle(rows[0]["diem"]);
                    }
                }
                catch { }

                vt++;
            }

            // Example: value 6, v1 2, v2 1.5. MarkOpt 1 gives 8, 2 gives 6, 3 gives 8, and 4 gives
            // 7.5. When op is 1 only v1 was filled and when op is 2 only v2 was, so the else
            // branch adds just that group.
            if (op == 3) // do option
            {
                switch (MarkOpt)
                {
                    case 1: // higher
                        value += v1 > v2 ? v1 : v2;
                        break;
                    case 2: // none
                        break;
                    case 3: // only q1
                        value += v1;
                        break;
                    case 4: // only q2
                        value += v2;
                        break;
                    // Also discards the non-group points, so a subject whose MarkOpt was never set
                    // (0) marks every sheet with both groups answered as 0.
                    default:
                        value = 0;
                        break;
                }
            }
            else
                value += v1 + v2;

            return value;
        }
        
        /// <summary>
        /// Writes each row's diemall in place; every row runs its own hoanvi query through
        /// CalcMark.
        /// </summary>
        static void CalcMarks(ref DataTable dt)
        {
            foreach (DataRow r in dt.Rows)
            {
                r["diemall"] = CalcMark(r["mamon"], r["made"], r["traloi"]);
            }
        }
        
        /// <summary>
        /// Returns -1 on a group-range or answer-length problem, 0 when the user leaves the subject
        /// editor without Yes, and otherwise the number of vBaithi rows marked. LoadOption must run
        /// first because the range checks and CalcMark read the fields it sets.
        /// </summary>
        public static int DoMark(string mamon)
        {
            LoadOption();

            if (No1 != 0 || No2 != 0)
            {
                // The last question of group 1 is From1+No1-1, so From1=36 and No1=5 pass only
                // when NumOfQuests is at least 40.
                if (From1 + No1 - 1 > PublicVars.NumOfQuests)
                {
                    MsgBox.Show("Nhiệm ý 1 không đúng, vào 'Môn thi/Xem-Sửa môn thi' để sửa lại!");
                    return -1;
                }

                if (From2 + No2 - 1 > PublicVars.NumOfQuests)
                {
                    MsgBox.Show("Nhiệm ý 2 không đúng, vào 'Môn thi/Xem-Sửa môn thi' để sửa lại!");
                    return -1;
                }
            }

            if (PublicVars.NumOfQuests == 0)
            {
                MsgBox.Show("Nhập số câu hỏi cho môn thi!");
                Lists.SubEditor f = new Lists.SubEditor();
                f.SubjectID = PublicVars.CurSubjectID;
                if (f.ShowDialog() != DialogResult.Yes)
                    return 0;
            }

            // The constant column gives each row a diemall slot that CalcMarks can fill before the
            // update loop.
            DataTable dt = DbConnect.Select("Select *, 0.0 as diemall From vBaithi Where mamon=?", Param(mamon));
            // check so cau bai lam
            if (dt.Rows.Count > 0)
            {
                // Only the first row's traloi length is compared with NumOfQuests.
                string tlStr = dt.Rows[0]["traloi"].ToString();
                if (tlStr.Length < PublicVars.NumOfQuests)
                {
                    MsgBox.Show("Số câu bài làm thấp hơn số câu trong định nghĩa môn thi.\nVào 'Môn thi/Xem-Sửa môn thi' để sửa lại!");
                    return -1;
                }
            }

            // tinh diem
            CalcMarks(ref dt);

            // update ket qua
            foreach (DataRow r in dt.Rows)
            {
                // Each sheet is updated separately, keyed by mamon and mautin, with the computed
                // diemall.
                DbConnect.ExecSql("Update baithi set diemtotal=? Where mamon=? And mautin=?",
                    Param(r["diemall"]), Param(r["mamon"].ToString()), Param(r["mautin"]));
            }

            // The count includes rows whose mark came out as 0.
            return dt.Rows.Count;
        }
              
        /// <summary>
        /// Uses Excel automation to read the first worksheet into a table with hoanvi's nine-column
        /// layout; the "Where false" query returns that schema with no rows. Row 1 is treated as
        /// headers to count columns, and values are copied by position, not by header name. Data
        /// rows start at 2 and stop at the first row whose column A is blank, and any exception
        /// ends reading, keeping the rows added so far.
        /// </summary>
        public static DataTable ReadExcel(string file)
        {
            Microsoft.Office.Interop.Excel.ApplicationClass xlApp = null;
            DataTable dt = DbConnect.Select("Select mamon,made,cauhoi,cautron,troncl1,troncl2,troncl3,troncl4,troncl5 From hoanvi Where false");

            try
            {
                xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                xlApp.Visible = false;

                // mo workbook, khong save
                Microsoft.Office.Interop.Excel.Workbook wb = xlApp.Workbooks.Open(
                file, false, true, null,
                null, null, null, null,
                null, null, null, null,
                null, null, null);

                // dem so cot
                Microsoft.Office.Interop.Excel.Worksheet ws = (Microsoft.Office.Interop.Excel.Worksheet)wb.Worksheets[1];
                int col = 0, row = 0;

                // Stops at the first blank header cell; headers in A to F with G blank leave col
                // at 7, so ColCount is 6. With more than nine headers, dr[j] throws and the catch
                // returns the rows read so far.
                for (col = 1; col <= ws.Columns.Count; col++)
                {
                    if (XlText(ws, 1, col) == "")                                            
                        break;                                            
                }
                
                int ColCount = col - 1;

                bool STOP = false;
                row = 2;
                int j = 0;
                while (!STOP)
                {
                    if (XlText(ws, row, 1) == "")
                    {
                        STOP = true; // gap dong trong, dung
                        break;
                    }

                    DataRow dr = dt.NewRow();

                    for (j = 0; j < ColCount; j++)
                    {
                        dr[j] = XlText(ws, row, j + 1);
                    }

                    // Pads the columns the sheet lacks with "E", so six sheet columns leave
                    // troncl3 to troncl5 as "E", the same filler SwapValues uses.
                    for (j = ColCount; j < dt.Columns.Count; j++) dr[j] = "E";

                    dt.Rows.Add(dr);

                    row++;
                }
            }
            catch { }

            finally
            {
                // Runs after success or failure so Excel is closed; if the Excel constructor
                // threw, xlApp is still null and nothing is closed.
                if (xlApp != null)
                {
                    xlApp.Workbooks.Close();
                    xlApp.Quit();
                }
            }

            return dt;
        }

        /// <summary>
        /// Value2 returns the raw value without number formatting, so an empty cell gives "" and a
        /// numeric 1 gives "1" from double's ToString.
        /// </summary>
        static string XlText(Microsoft.Office.Interop.Excel.Worksheet ws, int row, int col)
        {
            object v = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[row, col]).Value2;
            return v == null ? "" : v.ToString();
        }

        /// <summary>
        /// A DBNull value's ToString is empty, so an empty cell comes back as "".
        /// </summary>
        static string CellText(object a)
        {
            if (string.IsNullOrEmpty(a.ToString()))
                return "";
            else
                return a.ToString();
        }

        /// <summary>
        /// A table without one of troncl1 to troncl5 makes the indexer throw, and that slot becomes
        /// "E". A sheet with only three troncl columns gives {x, y, z, "E", "E"}, so the insert in
        /// ImportHoanvi always has five values.
        /// </summary>
        static string[] SwapValues(DataRow a)
        {
            string[] value = new string[5];

            for(int i = 1; i <= 5; i++)
            {
                try
                {
                    value[i - 1] = CellText(a["troncl" + i.ToString()]);
                }
                catch
                {
                    value[i - 1] = "E";
                }
            }
            return value;
        }

        /// <summary>
        /// Callers check columns one at a time and stop at the first missing one, so the user sees
        /// one message per attempt.
        /// </summary>
        static bool CheckColumn(DataTable src, string a) // check column
        {
            if (src.Columns.IndexOf(a) < 0)
            {
                MsgBox.Show("Không tìm thấy cột " + a + ".", PublicVars.msgTitle);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// src holds the rows of a single made. For each i from 1 to the row count, there must be a
        /// cauhoi=i row and a cautron=i row, so both columns must cover 1..n. The cautron row's
        /// first numopt troncl values must then be single letters forming a permutation of the
        /// first numopt letters, case-insensitively.
        /// </summary>
        static bool CheckSwap(DataTable src, string Made, int numopt)
        {
            DataRow[] rows = null;
            string luachon = "abcde";
            string[] opt = new string[numopt];

            for (int i = 1; i <= src.Rows.Count; i++)
            {
                // check cau hoi
                rows = src.Select("mamon='" + PublicVars.CurSubject + "' And cauhoi=" + i.ToString());
                if (rows.Length == 0)
                {
                    MsgBox.Show("Đề " + Made + ". Không tìm thấy câu hỏi " + i.ToString(), PublicVars.msgTitle);
                    return false;
                }

                // Check doi cau
                rows = src.Select("mamon='" + PublicVars.CurSubject + "' And cautron=" + i.ToString());
                if (rows.Length == 0)
                {
                    MsgBox.Show("Đề " + Made + ". Không tìm thấy câu trộn " + i.ToString(), PublicVars.msgTitle);
                    return false;
                }                

                for (int j = 1; j <= numopt; j++)
                {
                    // The length test is needed because "abcde".IndexOf of an empty string returns
                    // 0, and of "ab" returns 0 too.
                    if(luachon.IndexOf(rows[0]["troncl" + j.ToString()].ToString().ToLower()) < 0 || rows[0]["troncl" + j.ToString()].ToString().Length != 1)
                    {
                        MsgBox.Show("Đề " + Made + ". Hoán vị câu trộn " + i.ToString() + " không đúng.", PublicVars.msgTitle);
                        return false;
                    }

                    opt[j - 1] = rows[0]["troncl" + j.ToString()].ToString().ToLower();
                }

                // After sorting, a valid set reads a, b, c… in order. With numopt 4,
                // "C","a","D","B" sorts to a,b,c,d and passes, while "A","A","C","D" sorts to
                // a,a,c,d and fails at position 1, reporting B as missing.
                Array.Sort(opt);

                for(int j = 0; j < numopt; j++)
                {
                    if (luachon[j] != opt[j][0])
                    {
                        MsgBox.Show("Đề " + Made + ". Hoán vị câu trộn " + i.ToString() + " thiếu lựa chọn " + luachon[j].ToString().ToUpper() + ".", PublicVars.msgTitle);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The option count follows the column count: six columns mean 2 options, seven mean 3, and
        /// nine mean 5, and each extra column must be the matching troncl name. Each made listed in
        /// Dethi for the subject must then have exactly NumOfQuests rows. Those rows are checked by
        /// CheckSwap; rows whose made is not in Dethi are not examined.
        /// </summary>
        static bool CheckHoanvi(DataTable src)
        {            
            if (!CheckColumn(src, "mamon")) return false;
            if (!CheckColumn(src, "made")) return false;
            if (!CheckColumn(src, "cauhoi")) return false;
            if (!CheckColumn(src, "cautron")) return false;
            if (!CheckColumn(src, "troncl1")) return false;
            if (!CheckColumn(src, "troncl2")) return false;

            int numOpt = 2;

            if (src.Columns.Count > 6)
            {
                if (!CheckColumn(src, "troncl3")) return false;
                numOpt++;
            }

            if (src.Columns.Count > 7)
            {
                if (!CheckColumn(src, "troncl4")) return false;
                numOpt++;
            }

            if (src.Columns.Count > 8)
            {
                if (!CheckColumn(src, "troncl5")) return false;
                numOpt++;
            }
            
            DataTable dethiDt = DbConnect.Select("Select * From Dethi Where mamon=?", Param(PublicVars.CurSubject));
            if (dethiDt.Rows.Count == 0)
            {
                MsgBox.Show("Chưa nhập mã đề.", PublicVars.msgTitle);
                return false;
            }

            DataRow[] rows;
            // Clone copies only the schema. Rows are copied through ItemArray because a DataRow
            // that already belongs to src cannot be added to another table.
            DataTable tmp = src.Clone();
            DataRow tmpr;

            foreach (DataRow de in dethiDt.Rows)
            {
                 //kiem tra so luong cau hoi
                rows = src.Select("mamon='" + PublicVars.CurSubject + "' And made='" + de["made"].ToString() + "'");
                if (rows.Length != PublicVars.NumOfQuests)
                {
                    MsgBox.Show("Mã đề " + de["made"].ToString() + " không đúng số câu hỏi.\nSố câu trong đề thi (nhập): " + PublicVars.NumOfQuests.ToString() + "\nSố câu trong import: " + rows.Length.ToString(), PublicVars.msgTitle);
                    return false;
                }

                // Emptied for each made so CheckSwap sees only that made's rows.
                tmp.Clear();
                for (int i = 0; i < rows.Length; i++)
                {
                    tmpr = tmp.NewRow();
                    tmpr.ItemArray = rows[i].ItemArray;
                    tmp.Rows.Add(tmpr);
                }

                if (!CheckSwap(tmp, de["made"].ToString(), numOpt)) return false;
            }      
            return true;            
        }

        /// <summary>
        /// Returns quietly with 0 when the user cancelled the sheet choice, since SkipImport is set
        /// in that case. Existing hoanvi rows for the subject are deleted only after validation
        /// passes. This delete also drops the dapan, dahv and diem that ImportDapan and
        /// ImportDapanAll wrote into those rows, so answers must be imported after this.
        /// </summary>
        public static int ImportHoanvi(DataTable src)
        {            
            if (src == null && !SkipImport)
            {
                MsgBox.Show("Chọn trang import không đúng!\nImport được 0 dòng.");
                return 0;
            }
            else if (SkipImport)
                return 0;

            if (!CheckHoanvi(src)) return 0;

            DbConnect.ExecSql("Delete From hoanvi where mamon=?", Param(PublicVars.CurSubject));

            // Rows for other subjects in the sheet are ignored, and the returned count covers only
            // the inserted rows.
            DataRow[] rows = src.Select("mamon='" + PublicVars.CurSubject + "'");

            string str;
            foreach (DataRow r in rows)
            {
                string[] swap = SwapValues(r);
                str = "Insert into hoanvi (mamon,made,cauhoi,cautron,troncl1,troncl2,troncl3,troncl4,troncl5) values (?,?,?,?,?,?,?,?,?)";

                DbConnect.ExecSql(str, Param(r["mamon"].ToString()), Param(r["made"].ToString()),
                    Param(r["cauhoi"]), Param(r["cautron"]),
                    Param(swap[0]), Param(swap[1]), Param(swap[2]), Param(swap[3]), Param(swap[4]));
            }

            return rows.Length;
        }

        /// <summary>
        /// Only the column names are checked; made values are not compared with anything.
        /// </summary>
        static bool CheckDethi(DataTable src)
        {
            if (!CheckColumn(src, "mamon")) return false;
            if (!CheckColumn(src, "made")) return false;
            return true;
        }

        /// <summary>
        /// Replaces the subject's Dethi rows with the sheet's rows for that subject. CheckHoanvi
        /// and CheckDapanAll later read this list to decide which made values must be present.
        /// </summary>
        public static int ImportDethi(DataTable src)
        {
            if (src == null && !SkipImport)
            {
                MsgBox.Show("Chọn trang import không đúng!\nImport được 0 dòng.");
                return 0;
            }
            else if (SkipImport)
                return 0;

            if (!CheckDethi(src)) return 0;

            DbConnect.ExecSql("Delete From dethi where mamon=?", Param(PublicVars.CurSubject));

            DataRow[] rows = src.Select("mamon='" + PublicVars.CurSubject + "'");

            string str;
            foreach (DataRow r in rows)
            {
                str = "Insert into dethi (mamon,made) values (?,?)";

                DbConnect.ExecSql(str, Param(r["mamon"].ToString()), Param(r["made"].ToString()));
            }

            return rows.Length;
        }

        /// <summary>
        /// The subject's row count must equal NumOfQuests, and each cauhoi from 1 to NumOfQuests
        /// must be present with a dapan from A to E. diem is tested for conversion only when that
        /// column exists, so a DBNull diem is rejected.
        /// </summary>
        static bool CheckDapan(DataTable src)
        {
            if (!CheckColumn(src, "mamon")) return false;
            if (!CheckColumn(src, "cauhoi")) return false;
            if (!CheckColumn(src, "dapan")) return false;

            DataRow[] rows = src.Select("mamon='" + PublicVars.CurSubject + "'");
            int i = rows.Length;

            if (i != PublicVars.NumOfQuests)
            {
                MsgBox.Show("Không đúng số câu hỏi.\nSố câu trong đề thi (nhập):" + PublicVars.NumOfQuests.ToString() +
                    "\nSố câu trong import:" + i.ToString(), PublicVars.msgTitle);
                return false;
            }
            
            // check for numeric Diem
            bool HaveDiem = (src.Columns.IndexOf("diem") >= 0);
            double diem = 0;

            for (i = 1; i <= PublicVars.NumOfQuests; i++)
            {
                rows = src.Select("mamon='" + PublicVars.CurSubject + "' And cauhoi=" + i.ToString());
                if (rows.Length == 0)
                {
                    MsgBox.Show("Không tìm thấy câu hỏi " + i.ToString(), PublicVars.msgTitle);
                    return false;
                }

                if ("abcde".IndexOf(rows[0]["dapan"].ToString().ToLower()) < 0)
                {
                    MsgBox.Show("Đáp án câu hỏi " + i.ToString() + " không đúng (nhập ABCDE).", PublicVars.msgTitle);
                    return false;
                }

                if (HaveDiem)
                {
                    try
                    {
                        diem = Convert.ToDouble(rows[0]["diem"]);
                    }
                    catch
                    {
                        MsgBox.Show("Điểm cho câu hỏi " + i.ToString() + " không đúng.", PublicVars.msgTitle);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each update matches on subject and cauhoi, so every made gets the same dapan and diem
        /// for a question. It changes only hoanvi rows that ImportHoanvi already inserted.
        /// </summary>
        public static int ImportDapan(DataTable src)
        {
            if (src == null && !SkipImport)
            {
                MsgBox.Show("Chọn trang import không đúng!\nImport được 0 dòng.");
                return 0;
            }
            else if (SkipImport)
                return 0;

            if (!CheckDapan(src)) return 0;

            float diem = 0;

            DataRow[] rows = src.Select("mamon='" + PublicVars.CurSubject + "'");
            foreach (DataRow r in rows)
            {
                // Reset for each row, so a missing diem column or an unconvertible value stores 0
                // instead of the previous row's score.
                diem = 0;
                try
                {
                    diem = Convert.ToSingle(r["diem"]);
                }
                catch { }
                DbConnect.ExecSql("Update Hoanvi Set dapan = ?, diem=? Where mamon=? And cauhoi=?",
                    Param(r["dapan"].ToString()), Param(diem), Param(PublicVars.CurSubject), Param(r["cauhoi"]));
            }

            return rows.Length;
        }     
       
        /// <summary>
        /// src holds one made's rows. Each cautron from 1 to the row count must exist and have a
        /// dapan that is exactly one letter from A to E in either case, and diem must convert when
        /// that column exists.
        /// </summary>
        static bool CheckDapanDe(DataTable src, string Made)
        {
            bool HaveDiem = (src.Columns.IndexOf("diem") >= 0);
            double diem = 0;

            DataRow[] rows;

            for (int i = 1; i <= src.Rows.Count; i++)
            {
                rows = src.Select("cautron=" + i.ToString());
                if (rows.Length == 0)
                {
                    MsgBox.Show("Đề " + Made + ". Không tìm thấy câu trộn " + i.ToString(), PublicVars.msgTitle);
                    return false;
                }

                if ("abcde".IndexOf(rows[0]["dapan"].ToString().ToLower()) < 0 || rows[0]["dapan"].ToString().Length != 1)
                {
                    MsgBox.Show("Đề " + Made + ". Đáp án câu trộn " + i.ToString() + " không đúng.", PublicVars.msgTitle);
                    return false;
                }

                if (HaveDiem)
                {
                    try
                    {
                        diem = Convert.ToDouble(rows[0]["diem"]);
                    }
                    catch
                    {
                        MsgBox.Show("Đề " + Made + ". Điểm cho câu hỏi " + i.ToString() + " không đúng.", PublicVars.msgTitle);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A fifth column is accepted only if one column is named diem. Each made in Dethi must
        /// have exactly NumOfQuests rows that pass CheckDapanDe. The subject's total must then
        /// equal NumOfQuests times the number of made values, for example 40 × 3 = 120, so rows for
        /// a made outside Dethi make the total too large.
        /// </summary>
        static bool CheckDapanAll(DataTable src)
        {
            if (!CheckColumn(src, "mamon")) return false;
            if (!CheckColumn(src, "made")) return false;
            if (!CheckColumn(src, "cautron")) return false;
            if (!CheckColumn(src, "dapan")) return false;
            if (src.Columns.Count > 4) if (!CheckColumn(src, "diem")) return false;

            DataTable dethiDt = DbConnect.Select("Select * From Dethi Where mamon=?", Param(PublicVars.CurSubject));
            if (dethiDt.Rows.Count == 0)
            {
                MsgBox.Show("Chưa nhập mã đề.", PublicVars.msgTitle);
                return false;
            }

            DataTable src2 = src.Clone();
            DataRow[] rows;

            foreach (DataRow r in dethiDt.Rows)
            {
                // check cautron
                rows = src.Select("mamon='" + PublicVars.CurSubject + "' And made='" + r["made"].ToString() + "'");
                if (rows.Length != PublicVars.NumOfQuests)
                {
                    MsgBox.Show("Mã đề " + r["made"].ToString() + " không đúng số câu hỏi.\nSố câu trong đề thi (nhập): " + PublicVars.NumOfQuests.ToString() + "\nSố câu trong import: " + rows.Length.ToString(), PublicVars.msgTitle);
                    return false;
                }

                // Emptied for each made so that only its rows reach CheckDapanDe.
                src2.Clear();
                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow tmpr = src2.NewRow();
                    tmpr.ItemArray = rows[i].ItemArray;
                    src2.Rows.Add(tmpr);
                }

                if (!CheckDapanDe(src2, r["made"].ToString())) return false;
            }

            rows = src.Select("mamon='" + PublicVars.CurSubject + "'");
            int i1 = rows.Length;

            if (i1 != PublicVars.NumOfQuests * dethiDt.Rows.Count)
            {
                MsgBox.Show("Không đúng số câu hỏi.\nSố câu trong đề thi (nhập):" + PublicVars.NumOfQuests.ToString() +
                    "\nSố câu trong import:" + i1.ToString(), PublicVars.msgTitle);
                return false;
            }

            return true;
        }

        /// <summary>
        /// No SkipImport or null check happens here because DoImport has already handled both
        /// before calling. This writes dahv, which is the field CalcMark compares answers against,
        /// so this import determines the marks.
        /// </summary>
        public static int ImportDapanAll(DataTable src)
        {   
            if (!CheckDapanAll(src)) return 0; 

            float diem = 0;

            DataRow[] rows = src.Select("mamon='" + PublicVars.CurSubject + "'");
            foreach (DataRow r in rows)
            {
                // diem is not reset between rows, so an unconvertible value reuses the previous
                // row's score. A sheet without a diem column keeps diem at 0 for every row.
                try
                {
                    diem = Convert.ToSingle(r["diem"]);
                }
                catch { }
                DbConnect.ExecSql("Update Hoanvi Set dahv = ?, diem=? Where mamon=? And cautron=? And made=?",
                    Param(r["dapan"].ToString()), Param(diem), Param(PublicVars.CurSubject), Param(r["cautron"]), Param(r["made"].ToString()));
            }

            return rows.Length;
        }

        /// <summary>
        /// Set when the sheet dialog is not confirmed and cleared at the start of each
        /// ReadFromExcel call.
        /// </summary>
        static bool SkipImport = false;

        /// <summary>
        /// Uses the Jet 4.0 provider for .xls files with HDR=Yes, so row 1 supplies the column
        /// names that the Check methods look up. Returns null with SkipImport set when the user
        /// cancels, and null with SkipImport clear on any exception, which lets callers tell the
        /// two cases apart.
        /// </summary>
        public static DataTable ReadFromExcel(string path)
        {
            SkipImport = false;

            try
            {
                OleDbConnection cnn = new OleDbConnection();
                cnn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path + ";" + @"Extended Properties=""Excel 8.0;HDR=Yes;""";

                SheetSelect f = new SheetSelect();
                f.cnn = cnn;
                if (f.ShowDialog() == DialogResult.Yes)
                {                    
                    // The sheet name typed or chosen in SheetSelect is placed in brackets as the
                    // table name.
                    return DbConnect.Select("Select * From [" + f.cboSheets.Text.Trim() + "]", cnn);
                }
                else
                {
                    SkipImport = true; // skip
                }                
            }
            catch
            {
                return null; 
            }

            return null;            
        }

        /// <summary>
        /// Indexed by the import type, in the same order as the cases in DoImport.
        /// </summary>
        static string[] ImportTitles = { "Import Danh Sách Đề Thi", "Import Công Thức Hoán Vị", "Import Danh Đáp Án Đề Chuẩn",
                                 "Import Đáp Án (Từng Đề Riêng)"};
        /// <summary>
        /// Shows the expected column layout for the type, asks for an .xls file, reads the chosen
        /// sheet, and dispatches to one Import method. It returns true whenever the dispatch runs,
        /// even if validation inside produced 0 rows, in which case the user sees a count of 0.
        /// </summary>
        public static bool DoImport(int type)
        {
            switch(type)
            {
                case 0:
                    MsgBox.Show("Chọn file excel có cấu trúc: 'mamon,made'.");
                    break;
                case 1:
                    MsgBox.Show("Chọn file excel có cấu trúc: 'mamon,made,cauhoi,cautron,troncl1,troncl2,troncl3,troncl4,,troncl5'.");
                    break;
                case 2:
                    MsgBox.Show("Chọn file excel có cấu trúc: 'mamon,cauhoi,dapan,diem'.");
                    break;
                default:
                    MsgBox.Show("Chọn file excel có cấu trúc: 'mamon,made,cautron,dapan,diem'.");
                    break;
            }
            

            OpenFileDialog dlg = new OpenFileDialog();
            // Only .xls is offered, matching the Jet Excel 8.0 provider that ReadFromExcel uses.
            dlg.Filter = "Excel File|*.xls";
            dlg.Title = ImportTitles[type];
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataTable dt = ReadFromExcel(dlg.FileName);

                // Must be tested before the null case because a cancelled sheet choice also
                // returns null.
                if (SkipImport) // skip operation
                {
                    return false; // cancel
                }
                else if (dt == null)
                {
                    MsgBox.Show("Chọn trang import không đúng!\nImport được 0 dòng.");
                    return false;
                }
                else if (dt.Rows.Count == 0)
                {
                    MsgBox.Show("File import không có dòng dữ liệu nào.");
                    return false;
                }
                else
                {
                    int importedCount = 0;
                    switch(type)
                    {
                        case 0:
                            importedCount = ImportDethi(dt);
                            break;
                        case 1:
                            importedCount = ImportHoanvi(dt);
                            break;
                        case 2:
                            importedCount = ImportDapan(dt);
                            break;
                        default:
                            importedCount = ImportDapanAll(dt);
                            break;
                    }
                    
                    // The count is the number of rows written for the current subject, not the
                    // number of rows in the sheet.
                    MsgBox.Show("Đã import thành công: " + importedCount.ToString() + " dòng.");
                    return true;
                }
            }

            return false;
        }
    }
}
