/*
 * Drives the exam-paper screens end to end against the database and the paper files they write.
 * Static helpers seed a subject with six questions (four single questions and one group with its
 * children), attach a header and script modal dialogs. App.When registers a handler for a form
 * before the click that opens it, and the test then joins the returned thread or calls the
 * returned function to wait for it. Each test builds its own subject, works through QBank,
 * SwapList, ESwapEditor, ESwapPaper, THFFMain or PrintStdSwap, and then checks the Question,
 * SwapPaper, SwapPaperQuestion and HFFT rows, the vhoanvi view or the .doc files under ExamDir.
 * Headers added to HFFT are deleted in finally blocks, so they are removed even when an assertion
 * fails.
 */
extern alias app;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Aga.Controls.Tree;
using SelvaRa.Exam;
using SelvaRa.Lists;
using SelvaRa.Print;
using SelvaRa.Question;
using SelvaRa.Sample;
using SelvaRa.TreeHelper;
using Xunit;
using OleDbParameter = app::System.Data.OleDb.OleDbParameter;

namespace SelvaRa.Tests
{
    /// <summary>
    /// Exam papers: the page format, the standard paper, the shuffled papers with their answer keys and the print
    /// formats, through QBank's buttons, the swap list, the swap editor, THFFMain and the print form on the Word stand-in.
    /// </summary>
    public class PaperTests
    {
        /// <summary>
        /// Wraps text in a minimal RTF document and encodes it as UTF-8, the form stored in the
        /// question, answer and header content columns; "Cau 001" becomes {\rtf1\ansi Cau 001\par},
        /// which is why the printed papers can be searched for "Cau " plus the number.
        /// </summary>
        static byte[] Rtf(string s)
        {
            return Encoding.UTF8.GetBytes("{\\rtf1\\ansi " + s + "\\par}");
        }

        /// <summary>
        /// Inserts one question row and returns its new GUID. An answer of 0 makes a group row:
        /// NoOfAnswers and TheAnswer are 0, GroupYN is True and NoOfChildren is 2. A null parent
        /// writes SQL null and ChildYN False.
        /// </summary>
        static string Q(string subject, string nbr, int order, int answer, string parent, bool childSwap, string fixedAnswer)
        {
            string id = PubFuncs.GetNewGUID();
            // One swap flag per answer 1 to 4, True unless that digit equals fixedAnswer; "3"
            // gives True,True,False,True and "" gives four True values.
            string swap = string.Join(",", "1234".Select(c => (c.ToString() != fixedAnswer).ToString()));
            // ChildOrderNo is order % 100 (502 gives 2), while TestOrderNo keeps the full order,
            // so children sort right after their group at 500. The six ? markers are OleDb
            // positional parameters, filled in the order the six OleDbParameters are listed.
            DbConnect.ExecSql("Insert Into Question (QuestionID, QuestionNbr, SubjectID, NoOfAnswers, TheAnswer, Answer1SwapYN, Answer2SwapYN,"
                + " Answer3SwapYN, Answer4SwapYN, Answer5SwapYN, GroupYN, ChildYN, ParentID, NoOfChildren, ChildSwapYN, ChildOrderNo, TestOrderNo,"
                + " SkipAnswersYN, MaxAnswerLen, Question, Content, Answer1, Answer2, Answer3, Answer4) Values(" + id + ",'" + nbr + "'," + subject + ","
                + (answer == 0 ? "0,0," : "4," + answer + ",") + swap + ",False," + (answer == 0) + "," + (parent != null) + "," + (parent ?? "null") + ","
                + (answer == 0 ? 2 : 0) + "," + childSwap + "," + order % 100 + "," + order + ",False,10,?,?,?,?,?,?)",
                new OleDbParameter("q", Rtf("Cau " + nbr)), new OleDbParameter("c", Rtf("Cau " + nbr)), new OleDbParameter("a1", Rtf(nbr + "a")),
                new OleDbParameter("a2", Rtf(nbr + "b")), new OleDbParameter("a3", Rtf(nbr + "c")), new OleDbParameter("a4", Rtf(nbr + "d")));
            return id;
        }

        // a new exam and subject of six questions: 001-004 (003's A and 004's C may not move) and the group 005 of
        // 005_1..005_n (005_2 may not move)
        static void Subject(int children = 2)
        {
            App.NewExam();
            string nbr = App.NewSubject("TOAN", 6);
            string s = PublicVars.CurSubjectID;
            for (int i = 1; i <= 4; i++)
                Q(s, "00" + i, i * 100, i, null, false, i == 3 ? "1" : i == 4 ? "3" : "");
            string g = Q(s, "005", 500, 0, null, false, "");
            for (int i = 1; i <= children; i++)
                Q(s, "005_" + i, 500 + i, i, g, i != 2, "");
            // Set after the inserts; Paper, Key and the printed file names read CurSubject.
            PublicVars.CurSubject = nbr;
        }

        /// <summary>
        /// Adds a header row to HFFT on CnMain, points the current subject's HeaderID at it and
        /// returns its id so the test can delete it.
        /// </summary>
        static string Header(string text)
        {
            string id = PubFuncs.GetNewGUID();
            // Braces are escaped so placeholders such as {MADE} stay literal text inside the RTF
            // rather than becoming RTF groups.
            DbConnect.ExecSql("Insert Into HFFT (HFFTID, Descr, HeaderYN, Content) Values(" + id + ",'Test',True,?)", DbConnect.CnMain,
                new OleDbParameter("c", Rtf(text.Replace("{", "\\{").Replace("}", "\\}"))));
            DbConnect.ExecSql("Update Subject Set HeaderID=" + id + " Where SubjectID=" + PublicVars.CurSubjectID);
            return id;
        }

        static string Paper(string code)
        {
            // The file a print writes for a paper code: ExamDir with forward slashes, then
            // exam_subject_code.doc, so code DECHUAN gives ..._TOAN_DECHUAN.doc.
            return PublicVars.ExamDir.Replace('\\', '/') + "/" + PublicVars.CurExam + "_" + PublicVars.CurSubject + "_" + code + ".doc";
        }

        // answers the "saved" message that ends a print (the print form then closes, with no more messages) and
        // gives its text, marked if it came before all the papers named were saved
        static Func<string> Printed(params string[] codes)
        {
            string text = null;
            Thread t = App.When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                text = App.Field<string>(f, "msgbox_text") + (codes.All(c => File.Exists(Paper(c))) ? "" : " (too early)");
                // Single throws unless exactly one print form is open when the message appears.
                PrintStdSwap print = Application.OpenForms.OfType<PrintStdSwap>().Single();
                print.ShowMessage = false;
                print.CloseWhenLoaded = true;
                f.DialogResult = DialogResult.OK;
            });
            // Joining the watcher thread guarantees text has been set before it is returned.
            return () => { t.Join(); return text; };
        }

        // "Tạo đề hoán vị": takes the code offered, saves it and does `edit` in the swap editor that then opens
        static string AddPaper(SwapList list, Action<ESwapEditor> edit)
        {
            // Both watchers are registered before bnAdd is clicked, because the code dialog and
            // then the editor open from that click. The code is accepted exactly as offered.
            string code = null;
            Thread paper = App.When(f => f is ESwapPaper, f => { code = App.Field<Control>(f, "txtNbr").Text; App.Click(f, "bnOK"); });
            Thread editor = App.When(f => f is ESwapEditor, f => { edit((ESwapEditor)f); App.Click(f, "bnExit"); });
            App.Click(list, "bnAdd");
            // Both joins finish before returning, so code is filled in and the editor has closed.
            paper.Join();
            editor.Join();
            return code;
        }

        static void InSwapList(Action<SwapList> act)
        {
            // Shown so its controls are created; the using block disposes the list even if act
            // throws.
            using (SwapList list = new SwapList())
            {
                list.Show();
                act(list);
            }
        }

        static string PaperID(string code)
        {
            // Takes the first SwapPaper row with that code; Rows[0] throws if the code was never
            // saved.
            return PubFuncs.ToGuid(DbConnect.Select("Select PaperID From SwapPaper Where PaperNbr='" + code + "'").Rows[0][0]);
        }

        // the page format as the user fills it in and saves it
        static void Format(Form f, int minute, string note)
        {
            // Fills the date, hour, minute, duration and note fields, then saves with bnOK1.
            App.Field<PmtSoft.Windows.Forms.PmtCustomPicker>(f, "dbeExecDate").Value = new DateTime(2027, 3, 5);
            App.Field<NumericUpDown>(f, "execH").Value = 9;
            App.Field<NumericUpDown>(f, "execM").Value = minute;
            App.Field<NumericUpDown>(f, "dbeExecTimeAmt").Value = 45;
            App.Field<Control>(f, "txt1").Text = note;
            App.Click(f, "bnOK1");
        }

        static string[] Codes(SwapList list)
        {
            // Paper codes in the order the swap tree shows them.
            return App.Field<PmtTree>(list, "tvSwap").DataNodes.Select(n => ((SwapPaperNode)n).Nbr).ToArray();
        }

        static DataTable Key(string code)
        {
            // The answer-key rows for the current subject and a paper code, ordered by cautron;
            // the two ? markers take the subject and the code in that order.
            return DbConnect.Select("Select * From vhoanvi Where mamon=? And made=? Order By cautron",
                new OleDbParameter("a", PublicVars.CurSubject), new OleDbParameter("b", code));
        }

        [Fact]
        public void PageFormatIsSavedAndReloaded()
        {
            Subject();
            using (QBank bank = new QBank())
            {
                bank.Show();
                // The first edit saves minute 25. The second, registered after the first click
                // returns, reads the saved values back and leaves with bnExit1.
                App.When(f => f is TemplateEdit, f => Format(f, 25, "Ghi chú 1"));
                App.Click(bank, "bnFormatTemplate");
                string shown = null;
                App.When(f => f is TemplateEdit, f =>
                {
                    shown = App.Field<DateTimePicker>(f, "dbeExecDate").Value.ToString("dd/MM/yyyy") + " " + App.Field<NumericUpDown>(f, "execH").Value + ":"
                        + App.Field<NumericUpDown>(f, "execM").Value + " " + App.Field<NumericUpDown>(f, "dbeExecTimeAmt").Value + " " + App.Field<Control>(f, "txt1").Text;
                    App.Click(f, "bnExit1");
                });
                App.Click(bank, "bnFormatTemplate");
                // Hour and minute come from the NumericUpDown values without padding, so they show
                // as 9:25, while the stored time below is formatted as 09:25.
                Assert.Equal("05/03/2027 9:25 45 Ghi chú 1", shown);
            }
            DataRow s = DbConnect.Select("Select * From Subject Where SubjectID=" + PublicVars.CurSubjectID).Rows[0];
            Assert.Equal(new DateTime(2027, 3, 5), s["ExecuteDate"]);
            Assert.Equal("09:25", ((DateTime)s["ExecuteTime"]).ToString("HH:mm"));
        }

        [Fact]
        public void PageFormatFallsBackToTheDefaultsWhenTheSubjectsRowsAreGone()
        {
            Subject();
            // HeaderID is set to a fresh GUID that no HFFT row has, and TemplateID is set to null,
            // so the form must fall back to the defaults.
            DbConnect.ExecSql("Update Subject Set HeaderID=" + PubFuncs.GetNewGUID() + ", TemplateID=Null Where SubjectID=" + PublicVars.CurSubjectID);
            using (TemplateEdit f = new TemplateEdit())
            {
                f.Show();
                // Appending "" turns a null SelectedValue into an empty string before ToGuid.
                Assert.Equal(PublicVars.DefaultHeader, PubFuncs.ToGuid(App.Field<ComboBox>(f, "cboHeader").SelectedValue + ""));
                Assert.Equal(PublicVars.DefaultTemplate, PubFuncs.ToGuid(App.Field<ComboBox>(f, "cboTemplate").SelectedValue + ""));
            }
        }

        [Fact]
        public void StandardPaperPrintsTheSixQuestionsWithTheHeaderValues()
        {
            Subject();
            string header = Header("{PAPERDESCR} ngay {EXECDATE} luc {EXECTIME} ({EXECTIMEAMT} phut) {dethi_text1}");
            try
            {
                using (QBank bank = new QBank())
                {
                    bank.Show();
                    // The format is filled in during the print with minute 5, so the header's time
                    // placeholder must come out as 09:05.
                    App.When(f => f is TemplateEdit, f => Format(f, 5, "Ghi chu"));
                    Func<string> saved = Printed("DECHUAN");
                    App.Click(bank, "bnStdPrint");
                    Assert.EndsWith("_TOAN_DECHUAN.doc", saved());
                }
                string doc = File.ReadAllText(Paper("DECHUAN"));
                // Each placeholder in the header is replaced: PAPERDESCR by the subject, the date,
                // the padded time, the duration and the note from txt1.
                Assert.Contains("TOAN ngay 05/03/2027 luc 09:05 (45 phut) Ghi chu", doc);
                // Position of each non-group question in the file. The assertion requires the
                // first to be found past index 0 and every later one to come strictly after it,
                // which is TestOrderNo order.
                int[] at = "001 002 003 004 005_1 005_2".Split(' ').Select(n => doc.IndexOf("Cau " + n)).ToArray();
                Assert.True(at[0] > 0 && at.Zip(at.Skip(1), (a, b) => a < b).All(x => x), string.Join(",", at));
            }
            finally
            {
                DbConnect.ExecSql("Delete From HFFT Where HFFTID=" + header, DbConnect.CnMain);
            }
        }

        [Fact]
        public void SwapPapersGetDistinctThreeDigitCodes()
        {
            Subject();
            InSwapList(list =>
            {
                string[] codes = { AddPaper(list, f => { }), AddPaper(list, f => { }) };
                // A code has three digits and cannot start with 0, for example 107 but not 057.
                Assert.All(codes, c => Assert.Matches("^[1-9][0-9]{2}$", c));
                Assert.NotEqual(codes[0], codes[1]);
                // The tree lists the papers sorted by code.
                Assert.Equal(codes.OrderBy(x => x), Codes(list));
                Assert.True(PublicVars.HasSwapPaper);
            });
        }

        [Fact]
        public void ShuffleAndSaveWriteAnAnswerKeyThatFollowsThePermutation()
        {
            Subject();
            bool changedAfterSave = true;
            string code = null;
            InSwapList(list => code = AddPaper(list, f =>
            {
                App.Click(f, "bnRandom");
                // The answer handler is registered before bnSave so the message raised by saving
                // is dismissed. saved() waits for it.
                Func<string> saved = App.Answer();
                App.Click(f, "bnSave");
                saved();
                changedAfterSave = App.Field<bool>(f, "hasChanged");
                // If the editor still reports changes, the prompt raised on exit is answered No so
                // the test does not block.
                if (changedAfterSave)
                    App.Answer(DialogResult.No);
            }));
            Assert.False(changedAfterSave, "asks to save again after saving");
            // The standard order of the six answerable questions: 001 to 004, then 005_1 and
            // 005_2. The group row is excluded.
            DataRow[] std = DbConnect.Select("Select QuestionID From Question Where GroupYN=False And SubjectID=" + PublicVars.CurSubjectID
                + " Order By TestOrderNo").Rows.Cast<DataRow>().ToArray();
            // w.* brings in the paper's own Answer1 to Answer4 columns. The number in column k is
            // the original answer now printed in position k.
            DataRow[] paper = DbConnect.Select("Select q.QuestionID, q.TheAnswer, w.* From SwapPaperQuestion w, Question q Where w.QuestionID=q.QuestionID"
                + " And q.GroupYN=False And w.PaperID=" + PaperID(code)
                + " Order By w.OrderNo").Rows.Cast<DataRow>().ToArray();
            DataTable key = Key(code);
            Assert.Equal(6, key.Rows.Count);
            for (int i = 0; i < 6; i++)
            {
                DataRow r = paper[i];
                // The position whose original answer is the correct one; if TheAnswer 2 sits in
                // Answer3, the correct letter on this paper is C. Single throws unless exactly one
                // position matches.
                int at = Enumerable.Range(1, 4).Single(k => (int)r["Answer" + k] == (int)r["TheAnswer"]);
                // cauhoi is the question's 1-based position in the standard paper, and dahv is its
                // answer letter on the shuffled paper.
                Assert.Equal(Array.FindIndex(std, s => s[0].Equals(r["QuestionID"])) + 1, Convert.ToInt32(key.Rows[i]["cauhoi"]));
                Assert.Equal(((char)('A' + at - 1)).ToString(), key.Rows[i]["dahv"]);
            }
        }

        [Fact]
        public void SeveralSwapPapersPrintEachWithItsOwnCode()
        {
            Subject();
            string header = Header("Ma de {MADE}");
            try
            {
                InSwapList(list =>
                {
                    string[] codes = { AddPaper(list, f => { }), AddPaper(list, f => { }) };
                    PmtTree tree = App.Field<PmtTree>(list, "tvSwap");
                    // Both papers are selected so one print produces both files.
                    tree.Root.Nodes[0].IsSelected = true;
                    tree.Root.Nodes[1].IsSelected = true;
                    Func<string> saved = Printed(codes);
                    App.Click(list, "bnPrint");
                    Assert.EndsWith("_TOAN_xxx.doc", saved());
                    // Each file holds its own code followed by the RTF paragraph end, so {MADE}
                    // was replaced per paper.
                    Assert.All(codes, c => Assert.Contains("Ma de " + c + "\\par", File.ReadAllText(Paper(c))));
                });
            }
            finally
            {
                DbConnect.ExecSql("Delete From HFFT Where HFFTID=" + header, DbConnect.CnMain);
            }
        }

        [Fact]
        public void PrintingFallsBackToTheTemplateFileWhenTheSubjectsTemplateIsGone()
        {
            Subject();
            // TemplateID points at no row. Printing directly through PrintStdSwap must still
            // produce the standard paper, down to the last child question.
            DbConnect.ExecSql("Update Subject Set TemplateID=" + PubFuncs.GetNewGUID() + " Where SubjectID=" + PublicVars.CurSubjectID);
            using (PrintStdSwap f = new PrintStdSwap())
            {
                // For the standard paper the id passed is the subject's own id. CloseWhenLoaded
                // lets ShowDialog return once the print is done.
                f.PaperIDs = new[] { PublicVars.CurSubjectID };
                f.SwapOrStd = "Std";
                f.ShowMessage = false;
                f.CloseWhenLoaded = true;
                f.ShowDialog();
            }
            Assert.Contains("Cau 005_2", File.ReadAllText(Paper("DECHUAN")));
        }

        [Fact]
        public void DeletingASwapPaperUpdatesTheListAndHasSwapPaper()
        {
            Subject();
            InSwapList(list =>
            {
                string code = AddPaper(list, f => { });
                // The confirmation is answered OK. asked() returns its text once it has been
                // handled.
                Func<string> asked = App.Answer(DialogResult.OK);
                App.Click(list, "bnDelete");
                Assert.Equal("Hủy đề thi đang chọn?", asked());
                Assert.Empty(Codes(list));
                Assert.False(PublicVars.HasSwapPaper);
                // Deleting the paper also removes its answer-key rows and every SwapPaper row of
                // the subject.
                Assert.Equal(0, Key(code).Rows.Count);
                Assert.Equal(0, DbConnect.Select("Select * From SwapPaper Where SubjectID=" + PublicVars.CurSubjectID).Rows.Count);
            });
        }

        [Fact]
        public void HeaderIsAddedEditedAndDeletedAndTheDefaultStays()
        {
            // Headers are not tied to a subject, so only the app is loaded here.
            App.Load();
            using (THFFMain m = new THFFMain())
            {
                m.Show();
                PmtTree kinds = App.Field<PmtTree>(m, "treeViewA"), rows = App.Field<PmtTree>(m, "treeViewB");
                kinds.ClearSelection();
                // Selecting kind "2" in the left tree makes bnQuestAdd create a header row in the
                // right tree.
                kinds.FindNodeAdv("2").IsSelected = true;
                string reloaded = null;
                App.When(f => f is HfftEditor, f =>
                {
                    App.Field<Control>(f, "txtDescr").Text = "Tiêu đề thử";
                    App.Field<SelvaRa.WordApp.WordControl>(f, "oWeb").oWordDoc.Content.Text = "Truong ABC {MADE}";
                    App.Click(f, "bnOK1");
                });
                App.Click(m, "bnQuestAdd");
                // After the add, the new row is the selected node; its id is used for the edit,
                // the content check and the delete.
                string id = rows.SelectedDataNode.Id;
                App.When(f => f is HfftEditor, f =>
                {
                    reloaded = App.Field<Control>(f, "txtDescr").Text + ": " + App.Field<SelvaRa.WordApp.WordControl>(f, "oWeb").oWordDoc.Content.Text.Trim();
                    App.Field<SelvaRa.WordApp.WordControl>(f, "oWeb").oWordDoc.Content.Text = "Truong XYZ {MADE}";
                    App.Click(f, "bnOK1");
                });
                App.Click(m, "bnQuestEdit");
                Assert.Equal("Tiêu đề thử: Truong ABC {MADE}", reloaded);
                Assert.Contains("Truong XYZ", Encoding.UTF8.GetString((byte[])DbConnect.Select("Select Content From HFFT Where HFFTID=" + id, DbConnect.CnMain).Rows[0][0]));

                rows.ClearSelection();
                rows.FindNodeAdv(PublicVars.DefaultHeader).IsSelected = true;
                // Deleting the default header must be refused with a message, and the row must
                // stay.
                Func<string> refused = App.Answer();
                App.Click(m, "bnQuestDelete");
                Assert.StartsWith("Không thể hủy Header mặc định", refused());
                rows.ClearSelection();
                rows.FindNodeAdv(id).IsSelected = true;
                Func<string> asked = App.Answer(DialogResult.Yes);
                App.Click(m, "bnQuestDelete");
                asked();
                Assert.Null(rows.FindNodeAdv(id));
                Assert.NotNull(rows.FindNodeAdv(PublicVars.DefaultHeader));
                Assert.Equal(0, DbConnect.Select("Select * From HFFT Where HFFTID=" + id, DbConnect.CnMain).Rows.Count);
            }
        }

        [Fact]
        public void ShuffleKeepsTheQuestionsAndAnswersThatMayNotMove()
        {
            Subject(3);
            List<string> orders = new List<string>();
            Exception unselected = null;
            InSwapList(list => AddPaper(list, f =>
            {
                // With no node selected, the menu command must not throw; the exception, if any,
                // is recorded and checked after the editor closes.
                App.Field<PmtTree>(f, "pmtTree2").SelectedNode = null;
                unselected = Record.Exception(() => App.Field<MenuItem>(f, "mnuItem2").PerformClick());
                for (int i = 0; i < 40; i++)
                {
                    App.Click(f, "bnRandom");
                    // Flattens each top-level node with its children, in tree order.
                    IEnumerable<QuestionNode> all = App.Field<PmtTree>(f, "pmtTree2").DataNodes.Cast<QuestionNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<QuestionNode>()));
                    // Group nodes (qtCombo) get no answer suffix. Other nodes get their current A
                    // to D letters, so 003:ACBD means answer A is still first.
                    orders.Add(string.Join(";", all.Select(n => n.Descr + (n.QuestionType == QuestionType.qtCombo ? "" : ":" + n.A1 + n.A2 + n.A3 + n.A4))));
                }
                // Declines the save prompt, so the 40 shuffles are never stored.
                App.Answer(DialogResult.No);
            }));
            Assert.Null(unselected);
            foreach (string o in orders)
            {
                // 005_2 always stays between the other two children, and each child's letters are
                // a permutation of A to D.
                Assert.Matches("005_[13]:[ABCD]{4};005_2:[ABCD]{4};005_[13]", o);
                Assert.Matches("003:A[BCD]{3}", o);
                Assert.Matches("004:[ABD]{2}C[ABD]", o);
                Assert.All(o.Split(';').Where(q => q.Contains(':')), q => Assert.Equal("ABCD", string.Concat(q.Split(':')[1].OrderBy(c => c))));
            }
            // More than 20 distinct orders out of 40 shows the shuffle actually varies the order.
            Assert.True(orders.Distinct().Count() > 20, string.Join("\n", orders));
        }

        [Fact]
        public void SwapToolsShuffleKeepsTheFixedChildAndMovesTheRest()
        {
            Subject(3);
            string paper = null;
            InSwapList(list => paper = PaperID(AddPaper(list, f => { })));
            // SwapQuestions is reached by reflection on the assembly that holds ESwapPaper and is
            // called statically with the paper id.
            MethodInfo swap = typeof(ESwapPaper).Assembly.GetType("SelvaRa.Exam.SwapTools").GetMethod("SwapQuestions");
            HashSet<string> orders = new HashSet<string>();
            for (int i = 0; i < 20; i++)
            {
                swap.Invoke(null, new object[] { paper });
                string o = string.Join(" ", DbConnect.Select("Select q.QuestionNbr From SwapPaperQuestion w, Question q Where w.QuestionID=q.QuestionID"
                    + " And w.PaperID=" + paper + " Order By w.OrderNo").Rows.Cast<DataRow>().Select(r => r[0]));
                // The group stays ahead of its children, and the fixed child 005_2 stays in the
                // middle of the three.
                Assert.Matches("005 005_[13] 005_2 005_[13]", o);
                orders.Add(o);
            }
            Assert.True(orders.Count > 5, string.Join("\n", orders));
        }

        [Theory]
        [InlineData("101 102 103 104 105 106 107 108 109")]
        [InlineData("A01")]
        public void RandCodeOffersAnUnusedThreeDigitCode(string codes)
        {
            Subject();
            // Either every code from 101 to 109 is taken, or one code that is not three digits; in
            // both cases the offered code must be a new three-digit code.
            foreach (string c in codes.Split(' '))
                DbConnect.ExecSql("Insert Into SwapPaper (PaperID, PaperNbr, SubjectID) Values(" + PubFuncs.GetNewGUID() + ",'" + c + "'," + PublicVars.CurSubjectID + ")");
            string offered = null;
            // Reads the code the dialog offers and leaves with bnExit, so nothing is saved.
            App.When(f => f is ESwapPaper, f => { offered = App.Field<Control>(f, "txtNbr").Text; App.Click(f, "bnExit"); });
            using (ESwapPaper p = new ESwapPaper())
            {
                p.StdPaperID = PublicVars.CurSubjectID;
                p.ShowDialog();
            }
            Assert.Matches("^[1-9][0-9]{2}$", offered);
            Assert.DoesNotContain(offered, codes.Split(' '));
        }

        [Fact]
        public void DialogsLeftToTheCollectorWithTheirMessagesAreNotLaidOutAgain()
        {
            Subject();
            Thread ui = Thread.CurrentThread, elsewhere = null;
            for (int i = 0; i < 3; i++)
            {
                // a paper code refused with a message box while the dialog runs; the dialog closed and never disposed
                Func<string> refused = App.Answer();
                App.When(f => f is ESwapPaper, f =>
                {
                    // Records any thread other than the test's own that lays out the dialog.
                    f.Layout += (o, e) => elsewhere = Thread.CurrentThread == ui ? elsewhere : Thread.CurrentThread;
                    // An empty code makes bnOK show the refusal message, which refused() returns;
                    // bnExit then closes the dialog.
                    App.Field<Control>(f, "txtNbr").Text = "";
                    App.Click(f, "bnOK");
                    App.Click(f, "bnExit");
                });
                // The dialog is shown without a using block, so it is left undisposed for the
                // garbage collector.
                new ESwapPaper { StdPaperID = PublicVars.CurSubjectID }.ShowDialog();
                Assert.Equal("Chưa nhập mã đề thi!", refused());
            }
            // Collecting and running finalizers gives any late layout, for example on the
            // finalizer thread, a chance to happen before the check.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.Null(elsewhere);
        }
    }
}
