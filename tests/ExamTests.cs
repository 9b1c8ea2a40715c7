/*
 * Drives the main window and its exam and subject dialogs in-process, as a user would, and then
 * checks the results in the database and on disk. Helpers fill bound boxes and press OK. Waits
 * armed before each click catch the next dialog or message box, so the test thread can click and
 * then join them with a 30-second limit. Most tests start from App.NewExam and ShowMain, which
 * closes the Register form that appears while the main window opens. Sample keeps SAMPLE present
 * for the delete test, and the last test checks the Register dialog and the Config key comparison.
 */
extern alias app;

using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Aga.Controls.Tree;
using SelvaRa.Exam;
using SelvaRa.Lists;
using SelvaRa.TreeHelper;
using Xunit;
using OleDbParameter = app::System.Data.OleDb.OleDbParameter;

namespace SelvaRa.Tests
{
    /// <summary>
    /// The main window's jobs on exams and subjects, through its handlers, the EExam and SubEditor dialogs it opens
    /// and DbConnect; and the licence check.
    /// </summary>
    public class ExamTests
    {
        // fills a box as the user does: the value reaches the bound row when the box is left
        static void Enter(Form f, string box, object value)
        {
            // App.Field looks the control up by its field name. A NumericUpDown takes a decimal,
            // so an int such as 30 is converted; every other box gets the value cast to string,
            // which throws InvalidCastException for a non-string value.
            Control c = App.Field<Control>(f, box);
            if (c is NumericUpDown)
                ((NumericUpDown)c).Value = Convert.ToDecimal(value);
            else
                c.Text = (string)value;
            // Setting Text or Value alone doesn't push into the data source. WriteValue on each
            // binding copies it into the bound row now, so the OK handler sees it even though
            // focus never leaves the box.
            foreach (Binding b in c.DataBindings)
                b.WriteValue();
        }

        /// <summary>
        /// Presses the OK button by its field name, bnOK1, which both EExam and SubEditor have in
        /// these tests.
        /// </summary>
        static void Ok(Form f)
        {
            App.Click(f, "bnOK1");
        }

        // does what the user does in the next dialog of type T the program shows, then closes it if still open;
        // the returned function waits for that and gives the error the dialog's code threw, if any
        static Func<Exception> On<T>(Action<Form> act)
        {
            Exception error = null;
            // An exception from act is kept in error instead of escaping the callback, so the test
            // thread can assert on it after the join.
            Thread t = App.When(f => f is T, f =>
            {
                try
                {
                    act(f);
                }
                catch (Exception e)
                {
                    error = e;
                }
                // If act already closed the dialog, for example through OK, Visible is false and
                // Close is skipped; otherwise the dialog is closed so the handler that opened it
                // can return.
                if (f.Visible)
                    f.Close();
            });
            // A false Join after 30 000 ms means no form of type T appeared, and the assertion
            // fails instead of hanging. error is read only after the join.
            return () => { Assert.True(t.Join(30000), "no dialog"); return error; };
        }

        static MainFormMix ShowMain()
        {
            App.Load();
            // The Register form shows up while the main window opens, so this wait is armed before
            // Show and closes it at once; the join afterwards asserts it really appeared.
            Thread register = App.When(f => f is Register, f => f.Close());
            MainFormMix main = new MainFormMix();
            main.Show();
            Assert.True(register.Join(30000));
            return main;
        }

        static string[] Nbrs(MainFormMix main, string tree)
        {
            // Exam nodes in tvExam and subject nodes in treeSubject give their Nbr in tree order;
            // any other node type fails the cast.
            return App.Field<PmtTree>(main, tree).DataNodes.Select(n => n is ExamNode ? ((ExamNode)n).Nbr : ((SubjectNode)n).Nbr).ToArray();
        }

        static DataTable Exam(string code)
        {
            // The code is passed as a positional ? parameter on the main connection; an unknown
            // code gives an empty table, not an error.
            return DbConnect.Select("Select * From Exam Where ExamNbr=?", DbConnect.CnMain, new OleDbParameter("?", code));
        }

        // SAMPLE's ExamID; the exam is put back as shipped if a failed run lost it
        static string Sample()
        {
            App.Load();
            // SampleData.dat is copied only when SAMPLE's Data.dat is missing, so an existing file
            // is never overwritten.
            string db = Path.Combine(App.Dir, "Data", "SAMPLE", "Data.dat");
            if (!File.Exists(db))
                File.Copy(Path.Combine(App.Dir, "SampleData.dat"), db);
            // The row is inserted only when no Exam row has ExamNbr SAMPLE.
            if (Exam("SAMPLE").Rows.Count == 0)
                DbConnect.ExecSql("Insert Into Exam(ExamID,ExamNbr,Descr) Values(" + PubFuncs.GetNewGUID() + ",'SAMPLE','Kỳ thi mẫu')", DbConnect.CnMain);
            // The row is read again, so the ID returned is either the one just inserted or the one
            // already there; the delete test passes it to FindNodeAdv.
            return PubFuncs.ToGuid(Exam("SAMPLE").Rows[0]["ExamID"]);
        }

        // answers the message boxes to come in turn; the returned function gives their texts
        static Func<string[]> Answers(params DialogResult[] answers)
        {
            // One slot per expected box, filled in the order the boxes appear.
            string[] texts = new string[answers.Length];
            Thread t = new Thread(() =>
            {
                Form last = null;
                for (int i = 0; i < answers.Length; i++)
                {
                    // Each wait skips the box just answered, because that box may still be among
                    // the open forms right after its DialogResult is set; without this check the
                    // same box could be read twice.
                    Form f = App.WaitForm(x => x.GetType().Name == "MessageBoxForm" && x != last);
                    // Reading the text and setting DialogResult run on the box's own thread
                    // through Invoke; setting DialogResult on a modal form closes it.
                    f.Invoke(new Action(() =>
                    {
                        // Invoke is synchronous, so i still holds this box's index inside the
                        // lambda.
                        texts[i] = App.Field<string>(f, "msgbox_text");
                        f.DialogResult = answers[i];
                    }));
                    last = f;
                }
            });
            // Background, so a wait that never finds its box can't keep the test process alive.
            t.IsBackground = true;
            t.Start();
            return () => { Assert.True(t.Join(30000), "no message box"); return texts; };
        }

        [Fact]
        public void ExamAddMakesTheExamAndItsDatabase()
        {
            App.NewExam();
            // A code fresh for each run, 'E' plus six upper-case hex digits such as E1A2B3C, so
            // repeated runs don't collide with exams already in the main database.
            string code = "E" + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpper();
            using (MainFormMix main = ShowMain())
            {
                // The dialog wait is armed before bnExamAdd is clicked, so the EExam the click
                // opens is caught.
                Func<Exception> done = On<EExam>(f => { Enter(f, "dbeExamNbr", code); Enter(f, "dbeDescr", "Kỳ thi mới"); Ok(f); });
                App.Click(main, "bnExamAdd");
                // Null means nothing threw while the dialog was filled and confirmed.
                Assert.Null(done());
                Assert.Contains(code, Nbrs(main, "tvExam"));
            }
            // Checked after the main window is disposed: the row has the new description, the exam
            // got its own Data.dat under Data/<code>, it became the current exam, and its own
            // database's ExamInfo names it.
            Assert.Equal("Kỳ thi mới", Exam(code).Rows[0]["Descr"]);
            Assert.True(File.Exists(Path.Combine(App.Dir, "Data", code, "Data.dat")));
            Assert.Equal(code, PublicVars.CurExam);
            Assert.Equal(code, DbConnect.Select("Select ExamNbr From ExamInfo").Rows[0][0]);
        }

        [Fact]
        public void ExamAddRefusesACodeAlreadyUsed()
        {
            string code = App.NewExam();
            using (MainFormMix main = ShowMain())
            {
                // The existing code is entered in lower case, so the refusal shows that codes are
                // matched regardless of case.
                Func<string> refused = App.Answer();
                Func<Exception> done = On<EExam>(f => { Enter(f, "dbeExamNbr", code.ToLower()); Enter(f, "dbeDescr", "Trùng mã"); Ok(f); });
                App.Click(main, "bnExamAdd");
                Assert.Null(done());
                Assert.Equal("Mã kỳ thi đã có!", refused());
            }
            // Single proves no second row was added, and the description is still 'Test', the
            // value the existing exam already had.
            Assert.Equal("Test", ((DataRow)Assert.Single(Exam(code).Rows))["Descr"]);
        }

        [Fact]
        public void ExamEditSavesTheNewName()
        {
            string code = App.NewExam();
            bool codeLocked = false;
            using (MainFormMix main = ShowMain())
            {
                // Whether the code box is disabled is recorded while the dialog is open; it is
                // asserted only after the window is gone.
                Func<Exception> done = On<EExam>(f => { codeLocked = !App.Field<Control>(f, "dbeExamNbr").Enabled; Enter(f, "dbeDescr", "Đã sửa"); Ok(f); });
                App.Click(main, "bnExamEdit");
                Assert.Null(done());
            }
            Assert.True(codeLocked);
            Assert.Equal("Đã sửa", Exam(code).Rows[0]["Descr"]);
        }

        [Fact]
        public void ExamDeleteRemovesTheExamButNotSample()
        {
            string code = App.NewExam();
            string sample = Sample();
            using (MainFormMix main = ShowMain())
            {
                // The first delete acts on the exam App.NewExam made, which the tree has selected;
                // one Yes answers its confirmation.
                Func<string> sure = App.Answer(DialogResult.Yes);
                App.Click(main, "bnExamDelete");
                sure();
                App.Field<PmtTree>(main, "tvExam").FindNodeAdv(sample).IsSelected = true;
                // SAMPLE is then selected by its ID, and two boxes are expected: Yes to the
                // confirmation, then OK to the refusal whose text is checked at index 1.
                Func<string[]> texts = Answers(DialogResult.Yes, DialogResult.OK);
                App.Click(main, "bnExamDelete");
                Assert.Equal("Kỳ thi SAMPLE là kỳ thi mẫu của hệ thống, không thể hủy.", texts()[1]);
                Assert.DoesNotContain(code, Nbrs(main, "tvExam"));
            }
            Assert.Empty(Exam(code).Rows);
            Assert.Single(Exam("SAMPLE").Rows);
        }

        [Fact]
        public void SampleRestoreBringsBackTheSampleExam()
        {
            Sample();
            // Sample() runs first so there is a row to delete; both the row and its Data.dat are
            // removed, so the restore must bring back both.
            DbConnect.ExecSql("Delete From Exam Where ExamNbr='SAMPLE'", DbConnect.CnMain);
            File.Delete(Path.Combine(App.Dir, "Data", "SAMPLE", "Data.dat"));
            App.NewExam();
            using (MainFormMix main = ShowMain())
            {
                // Yes to the confirmation, then OK to the completion box, whose text is the second
                // one.
                Func<string[]> texts = Answers(DialogResult.Yes, DialogResult.OK);
                App.Field<ToolStripMenuItem>(main, "mnuExamRestore").PerformClick();
                Assert.Equal("Đã phục hồi xong!", texts()[1]);
                Assert.Contains("SAMPLE", Nbrs(main, "tvExam"));
            }
            Assert.Single(Exam("SAMPLE").Rows);
            Assert.True(File.Exists(Path.Combine(App.Dir, "Data", "SAMPLE", "Data.dat")));
        }

        [Fact]
        public void SubjectAddTakesTheLastSubjectsOptionsAndTheDefaults()
        {
            App.NewExam();
            App.NewSubject("TOAN", 40);
            // With no Where clause this changes TOAN, the only subject. The new subject must copy
            // RoundMode 10 from it but take PublicVars.DefaultTemplate in place of the null
            // template.
            DbConnect.ExecSql("Update Subject Set RoundMode=10, TemplateID=null");
            using (MainFormMix main = ShowMain())
            {
                Func<Exception> done = On<SubEditor>(f => { Enter(f, "txtNbr", "LY"); Enter(f, "txtDescr", "Vật lý"); Enter(f, "nNoOfQuestions", 30); Ok(f); });
                App.Click(main, "bnSubAdd");
                Assert.Null(done());
                Assert.Equal(new[] { "LY", "TOAN" }, Nbrs(main, "treeSubject"));
            }
            DataRow r = DbConnect.Select("Select * From Subject Where SubjectNbr='LY'").Rows[0];
            // Descr, NoOfQuestions and RoundMode are compared as one boxed array, so the columns
            // must come back as a string and two ints.
            Assert.Equal(new object[] { "Vật lý", 30, 10 }, new[] { r["Descr"], r["NoOfQuestions"], r["RoundMode"] });
            Assert.Equal(PublicVars.DefaultTemplate, PubFuncs.ToGuid(r["TemplateID"]));
            // ExamDir's backslashes are turned into '/' before the subject folder under it is
            // checked.
            Assert.True(Directory.Exists(Path.Combine(PublicVars.ExamDir.Replace('\\', '/'), "LY")));
        }

        [Fact]
        public void SubjectEditChangesTheEditedSubjectOnly()
        {
            App.NewExam();
            App.NewSubject("A", 10);
            App.NewSubject("B", 20);
            // B gets optional parts at 7 (2 questions) and 9 (17 questions) and a NULL MarkOpt;
            // the dialog must open on B with rad2 checked, which 'BTrue' in shown encodes.
            DbConnect.ExecSql("Update Subject Set RoundMode=4, MarkOpt=NULL, From1=7, NoQuest1=2, From2=9, NoQuest2=17 Where SubjectNbr='B'");
            // A dethi row for A and a file named after B in the exam folder are set up to prove
            // that editing B leaves A's paper codes and that file in place.
            DbConnect.ExecSql("Insert Into dethi values('A','101')");
            string printed = (PublicVars.ExamDir + "_B_degoc.doc").Replace('\\', '/');
            File.WriteAllText(printed, "");
            string shown = null;
            using (MainFormMix main = ShowMain())
            {
                Func<Exception> done = On<SubEditor>(f =>
                {
                    shown = App.Field<Control>(f, "txtNbr").Text + App.Field<RadioButton>(f, "rad2").Checked;
                    Enter(f, "txtDescr", "Môn B sửa");
                    Enter(f, "nNoOfQuestions", 25);
                    Ok(f);
                });
                App.Click(main, "bnSubEdit");
                Assert.Null(done());
            }
            Assert.Equal("BTrue", shown);
            DataRow r = DbConnect.Select("Select * From Subject Where SubjectNbr='B'").Rows[0];
            Assert.Equal(new object[] { "Môn B sửa", 25 }, new[] { r["Descr"], r["NoOfQuestions"] });
            Assert.Equal("A", DbConnect.Select("Select mamon From dethi").Rows[0][0]);
            Assert.True(File.Exists(printed));
        }

        [Fact]
        public void SubjectDeleteRefusesASubjectWithQuestions()
        {
            App.NewExam();
            App.NewSubject("A", 10);
            // A's ID is read right after A is made, before B is created.
            string a = PublicVars.CurSubjectID;
            // A question linked to A's SubjectID is what makes A undeletable.
            DbConnect.ExecSql("Insert Into Question(QuestionID,QuestionNbr,SubjectID) Values(" + PubFuncs.GetNewGUID() + ",'001'," + a + ")");
            App.NewSubject("B", 10);
            using (MainFormMix main = ShowMain())
            {
                // The first delete removes B, the subject App.NewSubject made last, with one Yes.
                Func<string> sure = App.Answer(DialogResult.Yes);
                App.Click(main, "bnSubDelete");
                sure();
                App.Field<PmtTree>(main, "treeSubject").FindNodeAdv(a).IsSelected = true;
                Func<string> refused = App.Answer();
                App.Click(main, "bnSubDelete");
                Assert.Equal("Môn thi đã có câu hỏi, không thể hủy!", refused());
                // Only A is left in the tree, and one row in Subject.
                Assert.Equal(new[] { "A" }, Nbrs(main, "treeSubject"));
            }
            Assert.Single(DbConnect.Select("Select * From Subject").Rows);
        }

        [Fact]
        public void RegisterRefusesAWrongKeyAndTheCheckStaysFalse()
        {
            App.Load();
            using (Register reg = new Register())
            {
                reg.Show();
                Enter(reg, "txtKey", "ABCD-1234-EF");
                Func<string> refused = App.Answer();
                App.Click(reg, "btnRegister");
                Assert.Equal("Mã đăng ký không đúng!", refused());
                // A refused key never ends the dialog with Yes.
                Assert.NotEqual(DialogResult.Yes, reg.DialogResult);
            }
            // No key was stored, so the RegKey setting reads back as empty.
            Assert.Equal("", Config.ReadStrSetting("RegKey"));
            // h is random. FVXv3 of the literal prefix and h must differ from ToCmp of h, both
            // with no key and with the computed one; the same holds for the Scanner.FreeImage
            // pair.
            string h = Config.RandString();
            Assert.NotEqual(Config.FVXv3("MCTESTLITE", h), Config.ToCmp(h));
            // the key anyone could compute from the machine code that the dialog shows
            string computed = BitConverter.ToString(new System.Security.Cryptography.SHA1Managed().ComputeHash(System.Text.Encoding.UTF8.GetBytes("MCTESTLITE|" + Config.MachineCode()))).Replace("-", "");
            Assert.NotEqual(Config.FVXv3("MCTESTLITE", h), Config.ToCmp(h, computed));
            Assert.NotEqual(Scanner.FreeImage.FVXv3("MCTESTLITE", h), Scanner.FreeImage.ToCmp(h));
        }
    }
}
