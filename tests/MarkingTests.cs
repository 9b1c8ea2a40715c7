/*
 * Builds a small marking fixture in the current exam's database and checks what the marking
 * screens and DbTools make of it. Subject creates TOAN, fills hoanvi with each paper's
 * per-question rows, and lists only 101 and 202 in dethi. Sheet adds baithi rows for scanned
 * sheets, and Marks reads diemtotal back in sheet order. Forms are shown non-modally and read
 * through their private fields. Anything that may raise a message box runs inside Within or with
 * an answer armed, so an unexpected box fails the test after 30 s instead of blocking it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelvaRa.Marker;
using Xunit;

namespace SelvaRa.Tests
{
    /// <summary>
    /// Marking: subject TOAN, 10 questions of 1 point; paper 101 is the standard paper (key ABCDABCDAB),
    /// 202 a shuffled one (questions in reverse order, answers a,b,c,d shown as c,d,a,b: key DCBADCBADC), 303 a
    /// paper whose key was imported as it is printed (BACDBACDBA); the optional parts are questions 7-8 and 9-10.
    /// </summary>
    public class MarkingTests
    {
        static void Subject(int markOpt = 1, int roundMode = 1)
        {
            App.NewExam();
            PublicVars.CurSubject = "";
            App.NewSubject("TOAN", 10);
            // Part 1 is questions 7-8 (From1=7, NoQuest1=2) and part 2 is questions 9-10. MarkOpt
            // and RoundMode come from the arguments and are both 1 by default.
            Sql("Update Subject Set From1=7, NoQuest1=2, From2=9, NoQuest2=2, MarkOpt=" + markOpt + ", RoundMode=" + roundMode + " Where SubjectNbr='TOAN'");
            for (int q = 1; q <= 10; q++)
            {
                // The letter of question q, quoted for SQL; for example, q=3 gives 'C'.
                string key = "'" + "ABCDABCDAB"[q - 1] + "'";
                Sql("Insert Into hoanvi Values('TOAN','101'," + q + "," + q + ",'a','b','c','d','e'," + key + ",'',1.0)");
                // Question q is placed at 11-q with its options listed c,d,a,b. For example, q=10
                // has key B: it is printed first, and b is the fourth option, so the right answer
                // there is D, the first letter of DCBADCBADC.
                Sql("Insert Into hoanvi Values('TOAN','202'," + q + "," + (11 - q) + ",'c','d','a','b','e'," + key + ",'',1.0)");
                // Paper 303 has no option order and a NULL key; its letter goes in the following
                // column instead, taken from BACDBACDBA.
                Sql("Insert Into hoanvi Values('TOAN','303'," + q + "," + q + ",'','','','','',NULL,'" + "BACDBACDBA"[q - 1] + "',1.0)");
            }
            // 303 gets no dethi row, although hoanvi holds its key.
            Sql("Insert Into dethi Values('TOAN','101')");
            Sql("Insert Into dethi Values('TOAN','202')");
        }

        static void Sheet(int mautin, string sbd, string made, string traloi, string lot = "lot1", int xoa = 0, string diem = "NULL")
        {
            // Each sheet gets the file name s<mautin>.png and sotrang 0. diem is put into the SQL
            // as it stands, so the default 'NULL' leaves diemtotal empty and '7.3' stores a
            // number.
            Sql("Insert Into baithi(mamon,mautin,sbdc,made,traloi,locham,tenfile,sotrang,xoa,diemtotal) Values('TOAN'," + mautin + ",'" + sbd + "','" +
                made + "','" + traloi + "','" + lot + "','s" + mautin + ".png',0," + xoa + "," + diem + ")");
        }

        static void Sql(string sql)
        {
            DbConnect.ExecSql(sql);
        }

        static string Marks()
        {
            return string.Join(" ", DbConnect.Select("Select diemtotal From baithi Order By mautin").Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r[0]).ToString()));
        }

        static T Show<T>() where T : Form, new()
        {
            T f = new T();
            f.Show();
            // Processes pending window messages after Show, before the test touches the form.
            Application.DoEvents();
            return f;
        }

        static string Cell(DataGridView g, int row, string property)
        {
            // The column is found by DataPropertyName, the bound field, not by its name. First
            // throws if no column is bound to the property, and ToString throws on a null cell.
            return g.Rows[row].Cells[g.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == property).Index].Value.ToString();
        }

        // what TaskList shows of each sheet: its number, SBD and the flags s(SBD) d(paper code) t(same SBD twice) b(both optional parts)
        static string Rows(DataGridView g)
        {
            string[] flags = { "loisbd", "loide", "loitrung", "loibl" };
            // Flag k prints letter k of "sdtb" when its column holds "X", and a dot otherwise; for
            // example, loitrung and loibl set give '..tb'.
            return string.Join(" ", Enumerable.Range(0, g.Rows.Count).Select(i => Cell(g, i, "mautin") + ":" + Cell(g, i, "sbd") + ":" +
                string.Concat(flags.Select((p, k) => Cell(g, i, p) == "X" ? "sdtb"[k] : '.'))));
        }

        // runs what may wait on a message box on a thread of its own, so a test fails instead of hanging
        static void Within(Action act)
        {
            Exception error = null;
            // The worker catches whatever act throws, and it is rethrown on the test thread after
            // the join.
            Thread t = new Thread(() => { try { act(); } catch (Exception e) { error = e; } });
            t.IsBackground = true;
            t.Start();
            Assert.True(t.Join(30000), "no end in 30 s (a message box?)");
            if (error != null)
                throw error;
        }

        [Fact]
        public void TaskListShowsTheSheetsByBatchWithTheirErrorsFlagged()
        {
            Subject();
            // Two ttlo ranges for TOAN: 100-105 with thieu False, and 102 alone with thieu True.
            Sql("Insert Into ttlo(mamon,sbdmin,sbdmax,thieu) Values('TOAN',100,105,False)");
            Sql("Insert Into ttlo(mamon,sbdmin,sbdmax,thieu) Values('TOAN',102,102,True)");
            Sheet(1, "000101", "101", "ABCDABCD--");
            Sheet(2, "000103", "202", "DCBADCBADC");
            Sheet(3, "000103", "101", "ABCDAB--AB", "lot2");
            Sheet(4, "0001*4", "303", "ABCDABCD--", "lot2");
            Sheet(5, "000102", "101", "ABCDABCD--");
            Sheet(6, "000107", "101", "ABCDABCD--");
            // Sheet 7 has no SBD, paper code or answers. Sheet 8 has xoa -1 and is absent from the
            // expected grid.
            Sheet(7, "", "", "");
            Sheet(8, "000104", "101", "ABCDABCD--", "lot1", -1);

            TaskList f = Show<TaskList>();
            DataGridView g = App.Field<DataGridView>(f, "grid");
            string all = Rows(g);
            bool codeShown = g.Columns["Emade"].Visible;
            // After index 2 of cboLo is chosen, the grid must hold 2 rows, as many as the lot2
            // sheets 3 and 4.
            App.Field<ComboBox>(f, "cboLo").SelectedIndex = 2;
            int lot2 = g.Rows.Count;
            f.Close();
            f.Dispose();

            // 000102 falls in the range marked thieu and 000107 lies outside 100-105, so both get
            // s. Sheet 2 shares 000103 with sheet 3 and answers both optional parts, so it gets
            // '..tb'. Sheet 4 has '*' in its SBD and paper 303, which has no dethi row, so it gets
            // 'sd'.
            Assert.Equal("1:000101:.... 2:000103:..tb 3:000103:..t. 4:0001*4:sd.. 5:000102:s... 6:000107:s... 7::sd..", all);
            Assert.True(codeShown);
            Assert.Equal(2, lot2);
        }

        [Fact]
        public void TaskListCorrectsASheetAndUndoesTheCorrection()
        {
            Subject();
            // 303 has no dethi row and the sheet answers both optional parts, which gives the
            // '.d.b' flags expected after the undo.
            Sheet(1, "000101", "303", "ABCDABCDAB");
            TaskList f = Show<TaskList>();
            DataGridView g = App.Field<DataGridView>(f, "grid");
            // The first cell is made current so btnEdit opens the editor on this sheet.
            g.CurrentCell = g[0, 0];

            Thread editor = App.When(w => w is EditorForm, w =>
            {
                App.Field<TextBox>(w, "txtSbd").Text = "000105";
                App.Field<TextBox>(w, "txtMade").Text = "101";
                ((QControl)App.Field<FlowLayoutPanel>(w, "pnlAnswers").Controls[8]).Value = "-";
                ((QControl)App.Field<FlowLayoutPanel>(w, "pnlAnswers").Controls[9]).Value = "-";
                App.Click(w, "bnOK1");
            });
            App.Click(f, "btnEdit");
            Assert.True(editor.Join(30000));
            // The correction is stored in sbd1, made1 and traloi1, while the grid shows it
            // together with trangthai 'S'.
            DataRow saved = DbConnect.Select("Select sbd1, made1, traloi1 From baithi").Rows[0];
            string edited = Rows(g) + " " + Cell(g, 0, "trangthai") + Cell(g, 0, "made") + Cell(g, 0, "traloi");
            Sheet(2, "000106", "101", "ABCDABCD--", "lot1", 1); // a sheet added by hand, gone with the undo

            Func<string> question = App.Answer(DialogResult.Yes);
            App.Click(f, "bnUndo");
            // trangthai is trimmed and must come out empty after the undo, and the paper code and
            // answers are back to the scanned 303 and ABCDABCDAB.
            string undone = Rows(g) + " " + Cell(g, 0, "trangthai").Trim() + Cell(g, 0, "made") + Cell(g, 0, "traloi");
            f.Close();
            f.Dispose();

            Assert.Equal(new object[] { "000105", "101", "ABCDABCD--" }, saved.ItemArray);
            Assert.Equal("1:000105:.... S101ABCDABCD--", edited);
            Assert.Equal("Hủy dữ liệu đã sửa?", question());
            Assert.Equal("1:000101:.d.b 303ABCDABCDAB", undone);
            // quote() returns sbd1 as an SQL literal, so "''" shows that the undo left an empty
            // string, not NULL.
            Assert.Equal("''", DbConnect.Select("Select quote(sbd1) From baithi").Rows[0][0]);
        }

        [Fact]
        public void TaskListImportsATextFileWithTheColumnPositionsOfImportTaskOption()
        {
            Subject();
            Sql("Update Subject Set NoQuest1=0, From2=0, NoQuest2=0"); // "Từ câu" 7 of part 1 left without a count
            Sheet(1, "000100", "202", "BDAAACABAA");
            ImportTaskOption o = Show<ImportTaskOption>();
            // Positions are 1-based. The first line of the text file below gives answers
            // ABCDABCDAB at 43-52, paper 303 at 53-55 and SBD 000100 at 56-61, and its image name
            // 'a1' starts at 12.
            o.pfsbd.Value = 56; o.pnsbd.Value = 6; o.pfmade.Value = 53; o.pnmade.Value = 3;
            o.pftraloi.Value = 43; o.pntraloi.Value = 10; o.pfimage.Value = 12; o.pnimage.Value = 30;
            App.Field<TextBox>(o, "txtblank").Text = "-";
            App.Field<TextBox>(o, "txtdouble").Text = "*";
            App.Click(o, "bnOK1");
            o.Close();
            o.Dispose();
            // Only TOAN's file is taken; its lot, lot2, is the part after the underscore, and the
            // LY file is skipped.
            File.WriteAllText(PublicVars.ExamDir.Replace('\\', '/') + "/TOAN_lot2.txt",
                "  0 000001 a1                             ABCDABCDAB303000100//   0   0   0   0\r\n" +
                "  0 000002 a2                             ABCDABCD--1010001*6//   0   0   0   0\r\n");
            File.WriteAllText(PublicVars.ExamDir.Replace('\\', '/') + "/LY_lot1.txt", // another subject's lot, not this one's
                "  0 000009 b1                             ABCDABCDAB303000100//   0   0   0   0\r\n");

            TaskList f = Show<TaskList>();
            Func<string> done = App.Answer();
            App.Click(f, "bnImport");
            Assert.Equal("Đã import được 1 lô chấm.", done());
            f.Close();
            f.Dispose();

            DataTable rows = DbConnect.Select("Select mautin, sbdc, made, traloi, locham, tenfile From baithi Order By mautin");
            // Imported sheets are numbered after the existing sheet 1, as 2 and 3; the second line
            // yields SBD 0001*6 and paper 101.
            Assert.Equal(new[] { "1 000100 202 BDAAACABAA lot1 s1.png", "2 000100 303 ABCDABCDAB lot2 a1", "3 0001*6 101 ABCDABCD-- lot2 a2" },
                rows.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
        }

        // dethi.xls: Sheet1 mamon/made TOAN 105, LY 301, TOAN 206; Sheet2 mamon/ma TOAN 404
        [Fact]
        public void PaperCodesImportFromAnExcelSheetTheSubjectsRowsAndRefuseASheetWithoutMade()
        {
            Subject();
            string[] sheets = null;
            Func<int, DataTable> read = sheet =>
            {
                // Each read arms a wait for the SheetSelect dialog that ReadFromExcel opens,
                // records the sheet names it offers, and picks the given index.
                App.When(w => w is SheetSelect, w =>
                {
                    ComboBox c = App.Field<ComboBox>(w, "cboSheets");
                    sheets = c.Items.Cast<string>().ToArray();
                    c.SelectedIndex = sheet;
                    App.Click(w, "bnOK1");
                });
                DataTable dt = null;
                Within(() => dt = DbTools.ReadFromExcel(Path.Combine(App.Dir, "dethi.xls")));
                return dt;
            };

            // Sheet1 has three rows, but only the two TOAN rows are imported, so LY 301 is
            // dropped.
            Assert.Equal(2, DbTools.ImportDethi(read(0)));
            Func<string> refused = App.Answer();
            // Sheet2's column is named ma, not made, so nothing is imported and a box names the
            // missing column.
            Assert.Equal(0, DbTools.ImportDethi(read(1)));

            Assert.Equal(new[] { "Sheet1$", "Sheet2$" }, sheets);
            Assert.Equal("Không tìm thấy cột made.", refused());
            Assert.Equal(new[] { "TOAN 105", "TOAN 206" }, DbConnect.Select("Select mamon, made From dethi Order By made").Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
        }

        [Fact]
        public void ChamThiMarksEachSheetWithTheKeyOfItsPaper()
        {
            Subject();
            Sheet(1, "000100", "202", "BDAAACABAA"); // by hand: 202 key DCBADCBADC, right at 4 and 6, none in the optional parts: 2
            Sheet(2, "000104", "202", "CBBBACDCDC"); // right at 3 and 6, part 2 both right, part 1 none: 2 + the higher part 2
            Sheet(3, "000105", "101", "ABCDABCD--"); // by hand: 6 right, then part 1 only (7-8 right): 8
            Sheet(4, "000103", "101", "CAAABDDCDD"); // none right
            Sheet(5, "000106", "303", "BACDBACD--"); // the key stored for paper 303: 8
            Sheet(6, "000107", "404", "ABCDABCD--"); // no key for 404
            Sheet(7, "", "", "");                    // unreadable sheet

            // MakeScore marks the sheets while it is shown. Ctrl+Z is delivered by calling the
            // grid's protected OnKeyDown through reflection, without focusing the form.
            Within(() =>
            {
                MakeScore f = Show<MakeScore>();
                Sheet(8, "000108", "101", "ABCDABCD--", "lot1", 1); // added by hand, gone when the edits are undone (Ctrl+Z)
                Func<string> undo = App.Answer(DialogResult.Yes);
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(App.Field<DataGridView>(f, "grid"), new object[] { new KeyEventArgs(Keys.Control | Keys.Z) });
                Assert.Equal("Hủy dữ liệu đã sửa?", undo());
                f.Close();
                f.Dispose();
            });

            // One mark per remaining sheet in mautin order. Paper 404 has no key and sheet 7 is
            // unreadable, so both get 0; sheet 8 was removed by the undo, so there are seven
            // marks.
            Assert.Equal("2 4 8 0 8 0 0", Marks());
        }

        [Fact]
        public void InBienBanListsEachCandidatesMark()
        {
            Subject();
            Sheet(1, "000100", "202", "BDAAACABAA", "lot1", 0, "2");
            Sheet(2, "0001*5", "101", "ABCDABCD--", "lot1", 0, "8");
            Sheet(3, "000106", "101", "ABCDABCD--", "lot1", -1, "8");
            // Sheet 1's corrections are empty, so its scanned values are reported. Sheet 2's sbd1
            // 000105 replaces the scanned '0001*5'. Sheet 3 has xoa -1 and is left out of the
            // report.
            Sql("Update baithi Set sbd1='', made1='', traloi1='' Where mautin=1");
            Sql("Update baithi Set sbd1='000105' Where mautin=2");
            string report = null;
            Thread preview = App.When(w => w.GetType().Name == "PreviewForm", w =>
            {
                // The report rows are read from the first grid found on the preview form.
                DataGridView g = App.AllControls(w).OfType<DataGridView>().First();
                report = string.Join(" ", g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["sbd"].Value + ":" + r.Cells["made"].Value + ":" + r.Cells["diem"].Value));
                w.Close();
            });

            TaskList f = Show<TaskList>();
            App.Click(f, "bnReport");
            Assert.True(preview.Join(30000));
            f.Close();
            f.Dispose();

            Assert.Equal("000100:202:2 000105:101:8", report);
        }

        [Theory]
        [InlineData(1, 8)] // the higher part
        [InlineData(2, 6)] // no optional part
        [InlineData(3, 8)] // part 1
        [InlineData(4, 7)] // part 2
        [InlineData(5, 0)] // the whole sheet 0
        public void MarkOptSettlesSheetsThatAnsweredBothOptionalPartsOnly(int markOpt, int both)
        {
            Subject(markOpt);
            Sheet(1, "000100", "101", "ABCDABCDAC"); // part 1: 2 right, part 2: 1 right
            Sheet(2, "000101", "101", "ABCDABCD--"); // part 1 only
            Sheet(3, "000102", "101", "ABCDAB--AB"); // part 2 only

            // DoMark returns the number of sheets marked, 3 here. Only sheet 1 answers both
            // optional parts, so only its mark depends on MarkOpt: 6 from questions 1-6, plus 2
            // from part 1 or 1 from part 2.
            Within(() => Assert.Equal(3, DbTools.DoMark("TOAN")));

            Assert.Equal(both + " 8 8", Marks());
        }

        [Theory]
        [InlineData(1, 7.0)]
        [InlineData(10, 7.3)]
        [InlineData(4, 7.25)]
        [InlineData(2, 7.5)]
        public void TheReportRoundsMarksByRoundMode(int roundMode, double diem)
        {
            // The expected values match rounding to the nearest 1/RoundMode: 7.3 gives 7, 7.3,
            // 7.25 and 7.5 for modes 1, 10, 4 and 2.
            Subject(1, roundMode);
            Sheet(1, "000100", "101", "ABCDABCDAB", "lot1", 0, "7.3");

            // The stored 7.3 is rounded by ResultTable and compared to 6 decimal places.
            Assert.Equal(diem, Convert.ToDouble(ResultPrinter.ResultTable("TOAN").Rows[0]["diem"]), 6);
        }
    }
}
