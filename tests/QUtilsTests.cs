/*
 * Feeds short question texts into a fresh Word document in the editor's WordControl and checks how
 * QUtils parses them: where the options are, which option is marked right, what stem and option
 * text it copies out, and how it validates single questions, groups with numbered children and
 * lists split by break tags. Text QUtils copies out is read back through WordCommon.ReadFromWord
 * as RTF and turned into plain text by a RichTextBox. Validation prompts are answered by
 * App.Answer, armed before each call.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using SelvaRa.Question;
using SelvaRa.WordApp;
using Xunit;

namespace SelvaRa.Tests
{
    /// <summary>
    /// How QUtils reads a question written in the editor's Word area: the options A.–E., the stem before them, the
    /// right answer marked on its letter, the children (<n>) of a group and the [<br>] between listed questions.
    /// </summary>
    public class QUtilsTests
    {
        public QUtilsTests()
        {
            // xUnit builds a new instance for every test, so App.Load runs before each one.
            App.Load();
        }

        // A new document in the editor's Word area, holding the text.
        static Document Doc(string text)
        {
            // Each call makes its own WordControl, opens NewQuestion.doc and replaces the whole
            // content. '\r' is Word's paragraph mark, so each line of the text becomes its own
            // paragraph.
            WordControl area = new WordControl();
            area.Navigate("NewQuestion.doc");
            area.oWordDoc.Content.Text = text;
            return area.oWordDoc;
        }

        // The text of what QUtils left on the clipboard for WordCommon.ReadFromWord().
        static string Taken()
        {
            using (RichTextBox box = new RichTextBox())
            {
                // The bytes are decoded as UTF-8 into RTF; the box drops the formatting, and Trim
                // drops the trailing paragraph mark.
                box.Rtf = Encoding.UTF8.GetString(WordCommon.ReadFromWord());
                return box.Text.Trim();
            }
        }

        [Theory]
        [InlineData("B", WdUnderline.wdUnderlineSingle, WdColor.wdColorAutomatic, 2)]
        [InlineData("D", WdUnderline.wdUnderlineDouble, WdColor.wdColorAutomatic, 4)]
        [InlineData("C", WdUnderline.wdUnderlineNone, WdColor.wdColorRed, 3)]
        [InlineData("A", WdUnderline.wdUnderlineNone, (WdColor)0xff0000, 1)]
        [InlineData("", WdUnderline.wdUnderlineNone, WdColor.wdColorAutomatic, 0)]
        public void TheRightAnswerIsTheUnderlinedOrRedOrBlueLetter(string letter, WdUnderline underline, WdColor color, int answer)
        {
            Document doc = Doc("Câu hỏi?\rA. một\rB. hai\rC. ba\rD. bốn");
            if (letter != "")
            {
                Range mark = doc.Content;
                // The range covers only the letter itself; for 'B' it runs from the index of 'B.'
                // to one past it, so only that character is underlined or coloured.
                mark.SetRange(doc.Content.Text.IndexOf(letter + "."), doc.Content.Text.IndexOf(letter + ".") + 1);
                mark.Font.Underline = underline;
                mark.Font.Color = color;
            }
            Range question = doc.Content;
            QUtils.GetAnswersPosWithValidate(question);
            // The expected answer is the letter's 1-based place, A=1 to D=4, and 0 when no letter
            // is marked.
            Assert.Equal(answer, QUtils.GetTheAnswer(question));
        }

        [Fact]
        public void TheStemIsTheTextBeforeAAndEachOptionRunsToTheNextLetter()
        {
            // 'B. Huế   C. Đà Nẵng' puts two options in one paragraph; the expected 'Huế' shows
            // that an option ends where the next letter starts.
            Range question = Doc("Thủ đô của Việt Nam là gì?\rA. Hà Nội\rB. Huế   C. Đà Nẵng\rD. Sài Gòn\rE. Cần Thơ").Content;
            int start = question.Start, end = question.End;
            QUtils.GetAnswersPosWithValidate(question);
            Assert.Equal(5, QUtils.CountAnswers(question));
            Assert.True(QUtils.SGetQuestion(question));
            Assert.Equal("Thủ đô của Việt Nam là gì?", Taken());
            string[] options = new string[5];
            for (int i = 0; i < 5; i++)
            {
                // The range is reset to the whole question before each option, because an earlier
                // call may have narrowed it.
                question.SetRange(start, end);
                QUtils.GetAnswerNo(question, i);
                options[i] = Taken();
            }
            Assert.Equal(new[] { "Hà Nội", "Huế", "Đà Nẵng", "Sài Gòn", "Cần Thơ" }, options);
        }

        [Theory]
        [InlineData("Câu hỏi?\rB. một\rC. hai", DialogResult.OK, "Không thấy lựa chọn A.", false)]
        [InlineData("Câu hỏi?\rA. một\rC. hai\rD. ba", DialogResult.OK, "Không thấy lựa chọn B.", false)]
        [InlineData("Câu hỏi?\rA. một\rB. hai\rD. ba", DialogResult.No, "Câu hỏi có 2 câu trả lời, tiếp tục?", false)]
        [InlineData("Câu tự luận", DialogResult.No, "Không nhận dạng được các chọn lựa.\n Tiếp tục câu không lựa chọn?", false)]
        [InlineData("Câu tự luận", DialogResult.Yes, "Không nhận dạng được các chọn lựa.\n Tiếp tục câu không lựa chọn?", true)]
        public void CheckingRefusesMissingOptionsUnlessTheUserGoesOn(string text, DialogResult reply, string asked, bool accepted)
        {
            Range question = Doc(text).Content;
            QUtils.GetAnswersPos(question);
            bool noOptions = false;
            Func<string> shown = App.Answer(reply);
            // A missing A or B is refused after OK, and a gap after B is asked about. Text with no
            // options is accepted only on Yes, which also sets noOptions.
            Assert.Equal(accepted, QUtils.SValidate(question, "", ref noOptions));
            Assert.Equal(asked, shown());
            Assert.Equal(accepted, noOptions);
        }

        [Fact]
        public void AGroupIsItsLeadThenChildrenTaggedInOrder()
        {
            string text = "Đọc đoạn văn và trả lời câu {<1>} đến {<2>}.\r(<1>) Con một?\rA. x\rB. y\r(<2>) Con hai?\rA. p\rB. q\rC. r";
            Document doc = Doc(text);
            Hashtable children = QUtils.GetChildTagPos(doc.Content);
            // Each child number, as a string key, maps to the offset of its '(<n>)' tag, which
            // equals IndexOf on the text because the document holds exactly that text.
            Assert.Equal(new[] { text.IndexOf("(<1>)"), text.IndexOf("(<2>)") }, new[] { (int)children["1"], (int)children["2"] });
            string skipped = null;
            Assert.True(QUtils.MValidate(doc.Content, ref skipped));
            // MValidate returns true for this two-child group and fills skipped by ref.
            Assert.Equal("00", skipped);
        }

        [Theory]
        [InlineData("(<1>) Con một?\rA. x\rB. y", "Không tìm thấy câu dẫn!")]
        [InlineData("Câu dẫn\r(<1>) Con một?\rA. x\rB. y\r(<3>) Con ba?\rA. x\rB. y", "Không tìm thấy  2!")]
        [InlineData("Câu dẫn từ {<1>}\r(<1>) Con một?\rA. x\rB. y", "Ký hiệu {<từ câu>}, {<đến câu>} sai qui định!")]
        [InlineData("Câu dẫn\r(<1>) Con một?\rB. x\rC. y", "Câu hỏi con 1\nKhông thấy lựa chọn A.")]
        [InlineData("Câu dẫn\r(<2>) Con hai?\rA. x\rB. y", "Không tìm thấy  1!")]
        [InlineData("Câu dẫn\r(<1>) Con một?\rA. x\rB. y\r(<1>) Con một?\rA. x\rB. y", " 1 bị trùng!")]
        public void AGroupIsRefusedWithoutLeadOrWithBrokenTags(string text, string refused)
        {
            // One box is expected per case, and its text is compared exactly, including the
            // doubled space in the missing-child messages.
            Func<string> shown = App.Answer();
            string skipped = null;
            Assert.False(QUtils.MValidate(Doc(text).Content, ref skipped));
            Assert.Equal(refused, shown());
        }

        [Fact]
        public void ListedQuestionsAreSplitAtEachBreak()
        {
            string text = "Câu một?\rA. x\rB. y\r[<br>]\rCâu hai?\rA. p\rB. q\r[<BR>]\rCâu ba?\rA. m\rB. n";
            // Break tags are found in either case, [<br>] and [<BR>], and each position is the
            // tag's offset in the text.
            Assert.Equal(new[] { text.IndexOf("[<br>]"), text.IndexOf("[<BR>]") }, QUtils.GetBreakPos(Doc(text).Content));
        }
    }
}
