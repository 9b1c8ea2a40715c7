/*
 * Tests recognition end to end on sheets drawn in code. NewSubjectWithTemplate builds a template
 * whose fields follow Fields and saves it through the designer. Draw paints a sheet with the
 * chosen bubbles filled and an optional shift. Scan runs the Progress form on one lot folder and
 * answers its message boxes. Draw and the template share Fields and Cell: bitmap pixels in Draw,
 * scaled by 300/72 in the template, so an unshifted sheet lines up with it. Results are read back
 * as space-joined database rows, from the result text file and from the views behind the result
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SelvaRa.Scanner;
using SelvaRa.Scanner.Define.Forms;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;
using Xunit;

namespace SelvaRa.Tests
{
    /// <summary>
    /// Recognition of answer-sheet images ("Nhận Dạng › Quét Nhận Dang"): a template saved by the designer, sheets drawn
    /// from it, read by PrepareExec and by Progress with its Project dialog, written to baithi, ttlo, Subject.filemau and
    /// the result file, viewed with ViewForm and "Xem lỗi".
    /// </summary>
    public class RecognitionTests
    {
        /// <summary>
        /// Any reaches protected members such as OnMouseDown through reflection.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Cell is the pitch of one bubble in bitmap pixels, used both by Draw and by the template
        /// sizes.
        /// </summary>
        const int Cell = 24;
        // per field of a page: left edge, Number, Options, options down (Ngang) or across (Doc); all start at y = 200
        static readonly int[][] Fields = { new[] { 200, 6, 10, 1 }, new[] { 400, 3, 10, 1 }, new[] { 550, 10, 4, 0 } };

        [Fact]
        public void SheetIsReadToTheMarksDrawn()
        {
            string tpl = NewSubjectWithTemplate(1);
            string file = Path.Combine(App.Dir, "Temp", "rec-sheet.jpg");
            // The sheet is drawn 5 right and 3 up. '-' leaves a digit or answer empty and '*'
            // fills two bubbles, and both signs must come back in the same places.
            Draw(file, 5, -3, true, "0123-5", "*07", "AB-DC*ABCD");

            // This reads one sheet without Progress. The saved template is deserialized, and
            // resolution and error code are set on PubVars before PrepareExec. CompResult then
            // fills a row of the result table built by ScannerUtils.
            McTemplate t = (McTemplate)new XmlSerializationManager().DeSerialize(Path.Combine(App.Dir, "Data", "Templates", tpl));
            ScannerUtils su = new ScannerUtils(t);
            PubVars.Resolution = su.GetResolution();
            PubVars.ErrCode = ErrorCode.None;
            DataRow row = su.CreateTableResult().NewRow();
            PrepareExec pre = new PrepareExec(FreeImage.LoadBitmap(file), new PageParams(t, 0));
            pre.CompResult(ref row);

            Assert.Equal(ErrorCode.None, PubVars.ErrCode);
            // Dx and Dy must equal the drawn shift.
            Assert.Equal(new Point(5, -3), new Point(pre.Dx, pre.Dy));
            Assert.Equal(new object[] { "0123-5", "*07", "AB-DC*ABCD" }, new[] { row["Field0"], row["Field1"], row["Field2"] });
        }

        [Fact]
        public void ScanWritesBaithiTtloFilemauAndTheResultFile()
        {
            string tpl = NewSubjectWithTemplate(1);
            string lot = Lot("lo1");
            Draw(Path.Combine(lot, "s1.jpg"), 3, 2, true, "012345", "101", "AB-DC*ABCD");
            // The second file has an upper-case extension and is still scanned.
            Draw(Path.Combine(lot, "s2.JPG"), -2, 4, true, "543210", "*02", "DCBA-ABCDA");

            Assert.Equal("Đã quét xong 2 form", Scan(tpl, "lo1").Single());

            // baithi gets one row per sheet in file order, with mautin counting from 1, the read
            // values, the lot, the file name and page 0.
            Assert.Equal(new[] { "1 012345 101 AB-DC*ABCD lo1 s1.jpg 0", "2 543210 *02 DCBA-ABCDA lo1 s2.JPG 0" },
                Rows("Select mautin, sbdc, made, traloi, locham, tenfile, sotrang From baithi Where mamon='TOAN' Order By mautin"));
            Assert.Equal(new[] { "TOAN -1 -1 False" }, Rows("Select * From ttlo"));
            Assert.Equal(new[] { tpl }, Rows("Select filemau From Subject Where SubjectNbr='TOAN'"));
            string result = Path.Combine(PublicVars.ExamDir.Replace('\\', '/'), "TOAN_lo1.txt");
            // The result line holds the index, a six-digit serial, the name without extension
            // padded to 30, the joined values and four figures, the first two being s1's drawn
            // shift of 3 and 2.
            Assert.Equal("  0 000001 " + "s1".PadRight(30) + " 012345101AB-DC*ABCD//   3   2   0   0", File.ReadLines(result).First());
            Assert.Contains("value=\"lo1\"", File.ReadAllText(result + ".log"));
        }

        [Fact]
        public void TrialStopsTheRunAtTheTwentyFirstSheet()
        {
            string tpl = NewSubjectWithTemplate(1);
            string lot = Lot("lo1");
            Draw(Path.Combine(lot, "s01.jpg"), 0, 0, true, "000001", "101", "ABCDABCDAB");
            // There are 21 copies of one sheet; the run shows its trial message and stops after
            // 20, so s20 is the last file stored.
            for (int i = 2; i <= 21; i++)
                File.Copy(Path.Combine(lot, "s01.jpg"), Path.Combine(lot, "s" + i.ToString("00") + ".jpg"));

            Assert.Equal(new[] { "Đây là bản chạy thử!", "Đã quét xong 20 form" }, Scan(tpl, "lo1"));
            Assert.Equal(new[] { "20 s20.jpg" }, Rows("Select count(*), max(tenfile) From baithi"));
        }

        [Fact]
        public void ViewFileShowsTheRowsSheetPagesWithTheirValuesAndShifts()
        {
            // With a two-page template each sheet takes two files, so a1 with a2 and a3 with a4
            // make two sheets, and the second pages carry only answers.
            string tpl = NewSubjectWithTemplate(2);
            string lot = Lot("lo1");
            Draw(Path.Combine(lot, "a1.jpg"), 0, 0, true, "111111", "101", "AAAAAAAAAA");
            Draw(Path.Combine(lot, "a2.jpg"), 0, 0, true, "", "", "BBBBBBBBBB");
            Draw(Path.Combine(lot, "a3.jpg"), 2, 1, true, "222222", "202", "CCCCCCCCCC");
            Draw(Path.Combine(lot, "a4.jpg"), -4, 3, true, "", "", "DDDDDDDDDD");
            ViewForm view = null;
            string[] files = null;
            Point[] diffs = null;

            Scan(tpl, "lo1", grid =>
            {
                // The viewer is caught before the menu click that opens it. It records the file
                // list and each page's Diff, then closes.
                Thread shown = App.When(f => f is ViewForm, f =>
                {
                    view = (ViewForm)f;
                    files = view.ListFiles.Select(p => Path.GetFileName(p.Replace('\\', '/'))).ToArray();
                    diffs = view.Designer.Document.Pages.Cast<McPage>().Select(p => p.Diff).ToArray();
                    f.Close();
                });
                Rectangle cell = grid.GetCellDisplayRectangle(1, 0, false);
                // A left mouse-down in column 1 of row 0 is sent through OnMouseDown, and that row
                // is expected to be the sheet made of a3 and a4.
                typeof(Control).GetMethod("OnMouseDown", Any).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0) });
                Menu(grid, "Xem file ảnh").PerformClick();
                // The viewer's handler gets up to 30 seconds to finish.
                Assert.True(shown.Join(30000));
            });

            Assert.Equal(new[] { "a3.jpg", "a4.jpg" }, files);
            // Values list both pages' fields in order, and the empty number fields of the second
            // page read as dashes.
            Assert.Equal(new[] { "222222", "202", "CCCCCCCCCC", "------", "---", "DDDDDDDDDD" }, view.Values);
            Assert.Equal(new[] { new Point(2, 1), new Point(-4, 3) }, diffs);
        }

        [Fact]
        public void SheetWithoutMarkIsReadInPlaceAndOneOfAnotherResolutionLeftBlankEachWithItsError()
        {
            string tpl = NewSubjectWithTemplate(1);
            string lot = Lot("lo1");
            // e0 is a normal sheet shifted by 1,1, e1 has no corner mark, and e2 gets its JPEG
            // density changed below.
            Draw(Path.Combine(lot, "e0.jpg"), 1, 1, true, "000000", "100", "AAAAAAAAAA");
            Draw(Path.Combine(lot, "e1.jpg"), 0, 0, false, "123456", "101", "ABCDABCDAB");
            Draw(Path.Combine(lot, "e2.jpg"), 0, 0, true, "654321", "102", "DCBADCBADC");
            byte[] jpg = File.ReadAllBytes(Path.Combine(lot, "e2.jpg"));
            jpg[13] = 1; jpg[15] = 200; jpg[17] = 200;   // JFIF density: 200 dpi
            File.WriteAllBytes(Path.Combine(lot, "e2.jpg"), jpg);
            string[] errors = null;

            // Grid rows 1 and 0, in that order, are selected and their error shown through "Xem
            // lỗi", and each entry joins the row's first cell with the message.
            List<string> said = Scan(tpl, "lo1", grid => errors = new[] { 1, 0 }.Select(r =>
            {
                grid.CurrentCell = grid[0, r];
                Func<string> text = App.Answer();
                Menu(grid, "Xem lỗi").PerformClick();
                return grid[0, r].Value + " " + text();
            }).ToArray());

            // The first two messages name e1 and e2 in file order.
            Assert.Equal(3, said.Count);
            Assert.Contains("e1.jpg không thấy dấu nhận dạng", said[0]);
            Assert.Contains("e2.jpg sai độ phân giải", said[1]);
            Assert.Equal(new[] { "1 Không tìm thấy dấu nhận dạng!", "2 Sai độ phân giải!" }, errors);
            // e1 is still read at the unshifted positions, while e2 leaves all three fields empty,
            // which joins to two spaces.
            Assert.Equal(new[] { "000000 100 AAAAAAAAAA", "123456 101 ABCDABCDAB", "  " }, Rows("Select sbdc, made, traloi From baithi Order By mautin"));
        }

        [Fact]
        public void StrayPageAfterTheLastWholeSheetIsLeftOut()
        {
            // Three pages against a two-page template: b1 and b2 form one sheet and b3 is left
            // over, and the sheet is stored under its first file.
            string tpl = NewSubjectWithTemplate(2);
            string lot = Lot("lo1");
            foreach (string name in new[] { "b1.jpg", "b2.jpg", "b3.jpg" })
                Draw(Path.Combine(lot, name), 0, 0, true, "123456", "101", "ABCDABCDAB");

            Assert.Equal("Đã quét xong 1 form", Scan(tpl, "lo1").Single());
            Assert.Equal(new[] { "b1.jpg" }, Rows("Select tenfile From baithi"));
        }

        /// <summary>A new exam with subject TOAN and a template of the pages given, saved by the designer; gives its file name.</summary>
        static string NewSubjectWithTemplate(int pages)
        {
            // The exam code that is returned also names the template file.
            string code = App.NewExam();
            App.NewSubject("TOAN", 10);
            string image = Path.Combine(App.Dir, "Temp", "rec-blank.jpg");
            Draw(image, 0, 0, true);
            McTemplate tpl = new McTemplate();
            McDesigner designer = new McDesigner();
            for (int p = 0; p < pages; p++)
            {
                McPage page = new McPage(image);
                page.MarkType = 1;
                tpl.Pages.Add(page);
                for (int k = 0; k < Fields.Length; k++)
                {
                    McField f = new McField();
                    // SetFieldDefault is applied with the field index first, and Number, Location
                    // and Size are then set over its defaults.
                    designer.SetFieldDefault(k, f);
                    f.Number = Fields[k][1];
                    bool ngang = Fields[k][3] == 1;
                    // Pixels are scaled by 300/72. Field 0 at x=200 becomes about 833.3, and its 6
                    // by 10 cells of 24 become 600 by 1000.
                    f.Location = new Vector(Fields[k][0] * 300f / 72, 200 * 300f / 72);
                    f.Size = new Vector((ngang ? f.Number : f.Options) * Cell * 300f / 72, (ngang ? f.Options : f.Number) * Cell * 300f / 72);
                    page.Controls.Add(f);
                }
            }
            // The template is attached under Data/Templates with the exam code as its name, and
            // saving shows a confirmation caught by App.Answer.
            designer.AttachDocument(Path.Combine(App.Dir, "Data", "Templates", code + ".tpl"), tpl);
            Func<string> saved = App.Answer();
            designer.SaveDocument();
            Assert.Equal("Tập Tin Mẫu Đã Lưu!", saved());
            return code + ".tpl";
        }

        /// <summary>Draws a sheet: the corner mark, and per field its bubbles, filled for the values ('-' none, '*' the first two).</summary>
        static void Draw(string file, int dx, int dy, bool mark, params string[] values)
        {
            // The sheet is a 750 by 500 white bitmap. The corner mark is a 20-pixel black square
            // at 40,40 plus the shift.
            using (Bitmap b = new Bitmap(750, 500))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.Clear(Color.White);
                    if (mark)
                        g.FillRectangle(Brushes.Black, 40 + dx, 40 + dy, 20, 20);
                    for (int k = 0; k < Fields.Length; k++)
                        for (int i = 0; i < Fields[k][1]; i++)
                            for (int o = 0; o < Fields[k][2]; o++)
                            {
                                bool ngang = Fields[k][3] == 1;
                                // For a field marked 1 (Ngang), i steps across and the options run
                                // down; otherwise i steps down and the options run across. Both
                                // start at the field's left edge and y 200, moved by dx and dy.
                                int x = Fields[k][0] + dx + (ngang ? i : o) * Cell, y = 200 + dy + (ngang ? o : i) * Cell;
                                // Values shorter than Number, and fields past those given, count
                                // as '-'.
                                char v = k < values.Length && i < values[k].Length ? values[k][i] : '-';
                                // A digit fills the option equal to its value and a letter the
                                // option counted from A=0, so 'C' fills o=2. '-' minus 'A' is
                                // negative and fills none, and '*' fills options 0 and 1.
                                if (v == '*' ? o < 2 : (char.IsDigit(v) ? v - '0' : v - 'A') == o)
                                    g.FillEllipse(Brushes.Black, x + 4, y + 4, Cell - 8, Cell - 8);
                                else
                                    g.DrawEllipse(Pens.Gray, x + 3, y + 3, Cell - 7, Cell - 7);
                            }
                }
                // The image is saved as JPEG whatever the file's extension.
                b.Save(file, ImageFormat.Jpeg);
            }
        }

        static string Lot(string name)
        {
            // The lot folder sits under the exam and subject folder, with forward slashes.
            // CreateDirectory returns its full path whether or not it already existed.
            return Directory.CreateDirectory(Path.Combine(PublicVars.ExamDir.Replace('\\', '/'), PublicVars.CurSubject, name)).FullName;
        }

        /// <summary>
        /// "Quét Nhận Dang": Progress with its Project dialog (the lot and the template chosen), then "Bắt đầu"; answers the
        /// message boxes of the run with Yes/OK and gives their texts; then acts on the result grid and closes Progress.
        /// </summary>
        static List<string> Scan(string tpl, string lot, Action<DataGridView> then = null)
        {
            List<string> said = new List<string>();
            using (Progress prog = new Progress())
            {
                Project proj = App.Field<Project>(prog, "proj");
                // The Project dialog is filled from its Shown handler: only the given lot is
                // checked, the template is picked, and the dialog is confirmed.
                proj.Shown += delegate
                {
                    CheckedListBox lots = App.AllControls(proj).OfType<CheckedListBox>().Single();
                    for (int i = 0; i < lots.Items.Count; i++)
                        lots.SetItemChecked(i, (string)lots.Items[i] == lot);
                    App.AllControls(proj).OfType<ListBox>().Single(l => !(l is CheckedListBox)).SelectedItem = tpl;
                    App.AllControls(proj).OfType<Button>().Single(b => b.Text == "Đồng ý").PerformClick();
                };
                prog.Show();
                App.AllControls(prog).OfType<Button>().Single(b => b.Text == "Bắt đầu").PerformClick();
                // The scan runs on the thread kept in th, and the loop below waits for it.
                Thread scan = App.Field<Thread>(prog, "th");
                HashSet<Form> answered = new HashSet<Form>();
                // the boxes come up on this thread too, inside DoEvents: the timer answers them from their own loop (a box shown
                // from the scan thread is marked: it would paint beside this thread, and GDI+ text drawing is not thread-safe)
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 20 };
                answer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                        if (box.GetType().Name == "MessageBoxForm" && box.IsHandleCreated && box.Visible && answered.Add(box))
                        {
                            // answered keeps each box from being read twice across ticks. A box
                            // owned by another thread gets a prefix, so any test comparing texts
                            // fails on it. BeginInvoke sets the result on the box's own thread.
                            said.Add((box.InvokeRequired ? "on the scan thread: " : "") + App.Field<string>(box, "msgbox_text"));
                            box.BeginInvoke(new MethodInvoker(() => box.DialogResult = DialogResult.Yes));
                        }
                };
                answer.Start();
                // The loop runs until the scan thread ends and fails the test after 120 seconds.
                for (DateTime end = DateTime.Now.AddSeconds(120); scan.IsAlive; Thread.Sleep(20))
                {
                    Assert.True(DateTime.Now < end, "the scan did not end");
                    Application.DoEvents();   // the scan thread updates the grid and shows its boxes through this thread
                }
                // A last DoEvents handles what the scan thread queued as it finished, before the
                // timer is disposed and the grid is used.
                Application.DoEvents();
                answer.Dispose();
                if (then != null)
                    then(App.AllControls(prog).OfType<DataGridView>().Single());
                prog.Close();
            }
            return said;
        }

        static MenuItem Menu(DataGridView grid, string text)
        {
            // Exactly one item of the grid's context menu must carry the text.
            return grid.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);
        }

        static string[] Rows(string sql)
        {
            // Every column is joined with single spaces, so empty values leave runs of spaces.
            return DbConnect.Select(sql).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();
        }
    }
}
