/*
 * Works the question bank end to end through its forms. Each test starts a new exam and subject,
 * lets the editor that opens on the empty bank save the given questions, then clicks the bank's
 * buttons and checks the Question table, the tree and what is shown. Forms that open modally are
 * handled by callbacks registered with App.When before the click that opens them. Message boxes
 * are handled by App.Answer, whose function returns the text shown. Stored rows are compared by
 * QuestionNbr, TheAnswer and NoOfAnswers in TestOrderNo order.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using SelvaRa.Question;
using SelvaRa.TreeHelper;
using SelvaRa.WordApp;
using Xunit;

namespace SelvaRa.Tests
{
    /// <summary>
    /// The question bank ("Đề thi", QBank) and its editor (QEditor) as a user works them: questions typed in the editor's
    /// Word area with the right answer underlined by its "U" button, checked ("Kiểm tra") and saved ("Lưu"), then edited,
    /// deleted, grouped, reordered, answered inline and printed. '_' marks the letter to underline.
    /// </summary>
    public class QuestionBankTests
    {
        /// <summary>
        /// The letter after '_' is the one Write underlines, so Capital's answer is B (2 of 4
        /// options) and River's is C (3 of 3). The lines use '\n', which the Word area gives back
        /// as '\r'.
        /// </summary>
        const string Capital = "Thủ đô của Việt Nam là gì?\nA. Hà Nội\n_B. Huế\nC. Đà Nẵng\nD. Sài Gòn";
        const string River = "Sông nào dài nhất?\nA. Sông Hồng\nB. Sông Đà\n_C. Sông Mê Kông";
        /// <summary>
        /// The lead names children 1 to 2, and each child tagged (&lt;n&gt;) carries its own
        /// options and answer: A of 2 for the first, B of 3 for the second.
        /// </summary>
        const string Group = "Đọc đoạn văn và trả lời câu {<1>} đến {<2>}.\n(<1>) Miền nào có Hà Nội?\n_A. Bắc\nB. Nam\n" +
            "(<2>) Miền nào có Huế?\nA. Bắc\n_B. Trung\nC. Nam";

        public QuestionBankTests()
        {
            App.Load();
        }

        // Clicks into the form's Word area and types at its end (once it shows the document), underlining each letter
        // marked '_' with the area's "U" button. Tells whether the clicked area took the keys.
        static bool Write(Form form, string text)
        {
            // DoEvents lets the form finish showing, so the area's window and controls exist
            // before they are looked up.
            Application.DoEvents();
            Microsoft.Office.Interop.Word.Window area = App.Field<WordControl>(form, "oWeb").oWordDoc.ActiveWindow;
            RichTextBox box = area.Controls.OfType<RichTextBox>().First();
            // 0x201 and 0x202 are the Win32 left-button down and up messages, sent straight to the
            // box's WndProc. msg & 1 gives wParam 1, the left-button flag, for the down message
            // and 0 for the up message.
            foreach (int msg in new[] { 0x201, 0x202 })
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { Message.Create(box.Handle, msg, (IntPtr)(msg & 1), IntPtr.Zero) });
            // Focus is read right after the simulated click, so the result tells whether the click
            // itself moved focus into the box.
            bool keys = box.Focused;
            int start = box.TextLength;
            box.Select(start, 0);
            // The text goes in at the end with every '_' removed, so start + i - n lands on the
            // letter that followed each mark. For "\nA. x\n_B" the first '_' is at i=5 with n=0,
            // and the selection covers the 'B'.
            box.SelectedText = text.Replace("_", "");
            for (int i = text.IndexOf('_'), n = 0; i >= 0; i = text.IndexOf('_', i + 1), n++)
            {
                box.Select(start + i - n, 1);
                // The "U" button of the area's tool strip formats the one-character selection just
                // made.
                area.Controls.OfType<ToolStrip>().First().Items.Cast<ToolStripItem>().First(b => b.Text == "U").PerformClick();
            }
            return keys;
        }

        static bool Save(Form editor, string question)
        {
            // The question is always checked before it is saved. The return value only tells
            // whether the click into the area took the keys.
            bool keys = Write(editor, question);
            App.Click(editor, "bnCheck");
            App.Click(editor, "bnSave");
            return keys;
        }

        // The bank of a new subject; for an empty subject it opens the editor at once, which gets the editing given.
        static QBank Bank(Action<Form> editing)
        {
            App.NewExam();
            App.NewSubject("M1", 40);
            // The handler is registered before Show, because showing the bank of an empty subject
            // is what brings up the editor.
            App.When(f => f is QEditor, editing);
            QBank bank = new QBank();
            bank.Show();
            return bank;
        }

        static QBank Bank(params string[] questions)
        {
            return Bank(f =>
            {
                // All questions are saved in one editor session in the given order, so they get
                // numbers 001, 002 and so on, and Exit then returns to the bank.
                foreach (string q in questions)
                    Save(f, q);
                App.Click(f, "bnExit");
            });
        }

        static PmtTree Tree(QBank bank)
        {
            return App.Field<PmtTree>(bank, "tvMain");
        }

        static DataTable Rows(string where = "ChildYN=False")
        {
            // Only rows of the current subject are returned. The default filter leaves children
            // out, and "1=1" is passed to include them.
            return DbConnect.Select("Select * From Question Where SubjectID=" + PublicVars.CurSubjectID + " And " + where + " Order By TestOrderNo");
        }

        // Number:answer/options of each row.
        static string Summary(DataTable rows)
        {
            // Capital gives "001:2/4"; a group lead gives "001:0/" because its NoOfAnswers prints
            // empty.
            return string.Join(" ", rows.Rows.Cast<DataRow>().Select(r => r["QuestionNbr"] + ":" + r["TheAnswer"] + "/" + r["NoOfAnswers"]));
        }

        static string Text(object rtf)
        {
            using (RichTextBox box = new RichTextBox())
            {
                // Question and option columns hold RTF bytes, decoded here to plain text the same
                // way Taken does with the clipboard.
                box.Rtf = Encoding.UTF8.GetString((byte[])rtf);
                return box.Text.Trim();
            }
        }

        static void Groups(QBank bank, int count)
        {
            // The paper dialog that bnStdEdit opens gets the group count and its OK through a
            // handler set before the click.
            App.When(f => f is SelvaRa.Exam.EStdPaper, f => { App.Field<NumericUpDown>(f, "dbeGroupCount").Value = count; App.Click(f, "bnOK1"); });
            App.Click(bank, "bnStdEdit");
        }

        [Fact]
        public void QuestionsTypedInTheEditorAreCheckedAndSaved()
        {
            bool[] keys = new bool[2];
            bool bound = false;
            Func<string> refused = null;
            QBank bank = Bank(f =>
            {
                keys[0] = Save(f, Capital);
                keys[1] = Save(f, River);
                // This is read while the editor is still open after two saves, to see that its ID
                // box is still bound to the editor's binding source.
                bound = App.Field<Control>(f, "dbedQuestionID").DataBindings[0].DataSource == App.Field<BindingSource>(f, "QuestionEditorBindingSource");
                // One more save with nothing typed is expected to be refused, and the refusal text
                // is caught here.
                refused = App.Answer();
                App.Click(f, "bnSave");
                App.Click(f, "bnExit");
            });
            Assert.Equal(new[] { true, true }, keys);
            Assert.True(bound, "the editor's boxes are still bound to the question saved before");
            Assert.Equal("Chưa nhập câu hỏi!", refused());
            DataTable rows = Rows();
            // Both rows are stored in save order, one with 2 of 4 options and the other with 3 of
            // 3.
            Assert.Equal("001:2/4 002:3/3", Summary(rows));
            Assert.Equal("Thủ đô của Việt Nam là gì?", Text(rows.Rows[0]["Question"]));
            Assert.Equal("Huế", Text(rows.Rows[0]["Answer2"]));
            TreeNodeAdv second = Tree(bank).Root.Nodes[1];
            // The tree's tooltip for the second node starts with the stem of the second question.
            Assert.StartsWith("Sông nào dài nhất?", App.Field<NodeTextBox>(bank, "ntbDescr").ToolTipProvider.GetToolTip(second));
            bank.Close();
        }

        [Fact]
        public void CheckingAQuestionWithoutOptionARefusesIt()
        {
            string refused = null, saveRefused = null;
            QBank bank = Bank(f =>
            {
                // Without option A, Save and then Check both show the same refusal. The exit's box
                // is answered No, and the table stays empty.
                Write(f, "Câu hỏi thiếu lựa chọn đầu?\nB. một\nC. hai");
                Func<string> shown = App.Answer();
                App.Click(f, "bnSave");
                saveRefused = shown();
                shown = App.Answer();
                App.Click(f, "bnCheck");
                refused = shown();
                App.Answer(DialogResult.No);
                App.Click(f, "bnExit");
            });
            Assert.Equal("Không thấy lựa chọn A.", saveRefused);
            Assert.Equal("Không thấy lựa chọn A.", refused);
            Assert.Empty(Rows().Rows);
            bank.Close();
        }

        [Fact]
        public void EditingAQuestionSavesItsNewText()
        {
            QBank bank = Bank(River);
            // Selecting the first node makes bnQuestEdit open the editor on that question; the
            // handler reads its text before adding to it.
            Tree(bank).SelectedNode = Tree(bank).Root.Nodes[0];
            string shown = null;
            App.When(f => f is QEditor, f =>
            {
                shown = App.Field<WordControl>(f, "oWeb").oWordDoc.Content.Text;
                // Write types at the end of the loaded text, so only the new option line is given.
                // It has no '_', so the answer stays C while NoOfAnswers becomes 4.
                Save(f, "\nD. Sông Đồng Nai");
            });
            App.Click(bank, "bnQuestEdit");
            Assert.StartsWith("Sông nào dài nhất?\rA. Sông Hồng\rB. Sông Đà\rC. Sông Mê Kông", shown);
            Assert.Equal("001:3/4", Summary(Rows()));
            Assert.Equal("Sông Đồng Nai", Text(Rows().Rows[0]["Answer4"]));
            bank.Close();
        }

        [Fact]
        public void AGroupIsSavedWithItsChildrenAndEditedToThree()
        {
            QBank bank = Bank(Group);
            // A group is stored as lead 001 with no answer plus children 001_1 and 001_2, each
            // with its own answer and option count.
            Assert.Equal("001:0/ 001_1:1/2 001_2:2/3", Summary(Rows("1=1")));
            Tree(bank).SelectedNode = Tree(bank).Root.Nodes[0];
            Func<string> asked = null;
            App.When(f => f is QEditor, f =>
            {
                // A third child goes beyond the range of 2 in the lead, so the editor asks; Yes
                // keeps it, and it is stored as 001_3 with answer B of 2.
                asked = App.Answer(DialogResult.Yes);
                Save(f, "\n(<3>) Miền nào có Cần Thơ?\nA. Bắc\n_B. Nam");
            });
            App.Click(bank, "bnQuestEdit");
            Assert.Equal("Số lượng câu hỏi con (3) không phù hợp với ngữ cảnh câu dẫn (2).\nTiếp tục?", asked());
            Assert.Equal(3, Tree(bank).DataNodes[0].Nodes.Count);
            bank.Close();
            Assert.Equal("001:0/ 001_1:1/2 001_2:2/3 001_3:2/2", Summary(Rows("1=1")));
        }

        [Fact]
        public void DeletingAGroupDeletesItsChildren()
        {
            QBank bank = Bank(Capital, Group);
            Tree(bank).SelectedNode = Tree(bank).Root.Nodes[1];
            // Deleting the group's node removes the lead and both children, leaving only Capital
            // in the table and in the tree.
            Func<string> asked = App.Answer(DialogResult.Yes);
            App.Click(bank, "bnQuestDelete");
            Assert.Equal("Hủy các câu hỏi đang chọn?", asked());
            Assert.Equal("001:2/4", Summary(Rows("1=1")));
            Assert.Single(Tree(bank).DataNodes);
            bank.Close();
        }

        [Fact]
        public void AnOrderChangedByDragAndDropIsSavedOnClose()
        {
            QBank bank = Bank(Capital, River);
            // Dropping the second node on the first reorders only the tree. The new order is
            // written when Close asks and gets Yes, after which 002 comes first.
            Drop(Tree(bank), Tree(bank).Root.Nodes[1], Tree(bank).Root.Nodes[0]);
            Func<string> asked = App.Answer(DialogResult.Yes);
            bank.Close();
            Assert.Equal("Câu hỏi đã được hoán vị, lưu lại?", asked());
            Assert.Equal("002:3/3 001:2/4", Summary(Rows()));
        }

        [Fact]
        public void AGroupDroppedOnItsOwnChildStaysAndAnOrderNotSavedIsDropped()
        {
            QBank bank = Bank(Capital, Group);
            TreeNodeAdv group = Tree(bank).Root.Nodes[1];
            // The group is expanded so its child has a place on screen for Drop to find. Dropping
            // the group on its own child leaves two top nodes.
            group.IsExpanded = true;
            Drop(Tree(bank), group, group.Nodes[0]);
            Assert.Equal(2, Tree(bank).DataNodes.Count);
            // This reorder is later refused with No when the bank closes, so the stored order
            // stays 001 then 002.
            Drop(Tree(bank), Tree(bank).Root.Nodes[1], Tree(bank).Root.Nodes[0]);
            Func<string> asked = App.Answer(DialogResult.No);
            // bnStdPrint opens the template editor, which the handler closes, and Join waits for
            // that handler before the bank is closed.
            Thread format = App.When(f => f is SelvaRa.Sample.TemplateEdit, f => f.Close());
            App.Click(bank, "bnStdPrint");
            format.Join();
            bank.Close();
            Assert.Equal("Câu hỏi đã được hoán vị, lưu lại?", asked());
            Assert.Equal("001:2/4 002:0/", Summary(Rows()));
        }

        // Drags the node and drops it on the target, as the mouse does.
        static void Drop(PmtTree tree, TreeNodeAdv dragged, TreeNodeAdv target)
        {
            tree.SelectedNode = dragged;
            Application.DoEvents();
            // The drop point is x=40 and the first y from the top of the tree at which GetNodeAt
            // finds the target, turned into screen coordinates as DragEventArgs expects.
            Point drop = tree.PointToScreen(new Point(40, Enumerable.Range(0, tree.Height).First(y => tree.GetNodeAt(new Point(40, y)) == target)));
            // OnDragDrop is called through reflection with the dragged node as the data, with no
            // drag started first.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] {
                new DragEventArgs(new DataObject(new[] { dragged }), 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move) });
        }

        [Fact]
        public void AnswersEditedInlineAreSavedOrDropped()
        {
            QBank bank = Bank(Capital, River);
            // Inline answer entry is turned on. The first node is set to D with A1Swap off and
            // saved. The second node's change to A is then cancelled with No, so the table keeps 3
            // and the node goes back to C.
            App.Click(bank, "bnInputAnswers");
            QuestionNode first = (QuestionNode)Tree(bank).DataNodes[0];
            first.TheAnswer = "D";
            first.A1Swap = false;
            App.Click(bank, "bnSaveAnswer");
            App.Click(bank, "bnInputAnswers");
            ((QuestionNode)Tree(bank).DataNodes[1]).TheAnswer = "A";
            Func<string> asked = App.Answer(DialogResult.No);
            App.Click(bank, "bnCancelAnswer");
            Assert.Equal("Lưu lại đáp án?", asked());
            Assert.Equal("001:4/4 002:3/3", Summary(Rows()));
            Assert.Equal("False", Rows().Rows[0]["Answer1SwapYN"].ToString());
            Assert.Equal("C", ((QuestionNode)Tree(bank).DataNodes[1]).TheAnswer);
            bank.Close();
        }

        [Fact]
        public void AGroupCountSplitsTheBankAndANewQuestionGoesToTheLastGroup()
        {
            QBank bank = Bank(Capital);
            // With two groups the tree's top nodes become groups 1 and 2, and the count is stored
            // on the Subject row.
            Groups(bank, 2);
            PmtTree tree = Tree(bank);
            Assert.Equal(new[] { "1", "2" }, tree.DataNodes.Select(n => n.Id));
            Assert.Equal(2, (int)DbConnect.Select("Select GroupCount From Subject Where SubjectID=" + PublicVars.CurSubjectID).Rows[0][0]);
            // With no node selected, the question added through bnQuestAdd goes to the last group.
            // Both stored rows end up with GroupNo 2, and group 2 holds two nodes.
            tree.SelectedNode = null;
            App.When(f => f is QEditor, f => { Save(f, River); App.Click(f, "bnExit"); });
            App.Click(bank, "bnQuestAdd");
            Assert.Equal(new object[] { 2, 2 }, Rows().Rows.Cast<DataRow>().Select(r => r["GroupNo"]));
            Assert.Equal(2, tree.DataNodes[1].Nodes.Count);
            bank.Close();
        }

        [Fact]
        public void AGroupHeadingIsWrittenInTheGroupEditor()
        {
            QBank bank = Bank(Capital);
            Groups(bank, 2);
            PmtTree tree = Tree(bank);
            // Editing a group node opens GroupEditor, whose text is stored as the Content of the
            // SamplePaperGroup row for group 1.
            tree.SelectedNode = tree.Root.Nodes[0];
            App.When(f => f is SelvaRa.Sample.GroupEditor, f => { Write(f, "PHẦN I. TRẮC NGHIỆM"); App.Click(f, "bnOK1"); });
            App.Click(bank, "bnQuestEdit");
            Assert.Equal("PHẦN I. TRẮC NGHIỆM", Text(DbConnect.ReadImage("Select Content From SamplePaperGroup Where PaperID=" +
                PublicVars.CurSubjectID + " And GroupNo=1", "Content")));
            // Selecting another node and then coming back makes the preview load the stored
            // heading.
            tree.SelectedNode = tree.Root.Nodes[1];
            tree.SelectedNode = tree.Root.Nodes[0];
            Assert.Equal("PHẦN I. TRẮC NGHIỆM", App.Field<RichTextBox>(bank, "txtPreview").Text.Trim());
            bank.Close();
        }

        [Fact]
        public void PrintingTheBankWritesTheQuestionsInOrderToTheDegocFile()
        {
            QBank bank = Bank(Capital, Group, River);
            Func<string> saved = App.Answer();
            // The handler waits until a message has been caught as well as the PrintBank form
            // being open, so the form is closed only after the save message.
            App.When(f => f is SelvaRa.Print.PrintBank && saved() != null, f => f.Close());
            App.Click(bank, "bnPrintBank");
            // The printed file is named after the current exam and subject M1 with _DEGOC.doc, and
            // sits under Data/<exam>.
            string name = PublicVars.CurExam + "_M1_DEGOC.doc";
            Assert.EndsWith(name, saved());
            string text = Text(File.ReadAllBytes(Path.Combine(App.Dir, "Data", PublicVars.CurExam, name)));
            // The lead's {<1>} and {<2>} print as 2 and 3 because children are numbered on from
            // the lead. Since the offsets must be in ascending order and the first is not
            // negative, every piece is found, in this order.
            int[] at = new[] { "Câu 1 (001): Thủ đô", "trả lời câu 2 đến 3.", "Câu 2:  Miền nào có Hà Nội?", "Câu 3:  Miền nào có Huế?",
                "Câu 4 (003): Sông nào" }.Select(s => text.IndexOf(s)).ToArray();
            Assert.True(at[0] >= 0 && at.SequenceEqual(at.OrderBy(i => i)), text);
            // mnuOpenFileOrg opens the same file in a form titled with its name, which is then
            // closed.
            App.Field<ToolStripMenuItem>(bank, "mnuOpenFileOrg").PerformClick();
            App.WaitForm(f => f.Text == name).Close();
            bank.Close();
        }
    }
}
