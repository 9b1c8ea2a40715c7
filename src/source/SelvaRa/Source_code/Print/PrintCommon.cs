/*
 * Appends exam content to a Word document through Office interop: single questions with their
 * answer choices, parent questions followed by their children, group images, and question property
 * sheets. Every writer works at the document's last paragraph, so the order of calls is the order
 * of the output, and NewLine opens the next paragraph. Question data comes from DataRow objects or
 * from DbConnect queries. Answer choices are sized by AnswerLayout, placed in a table shaped by
 * AnswerLayoutFormat, and may then be turned back into tab-separated text.
 * FindAndReplaceTextInDocument fills in the child markers and numbering tokens in the question
 * text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;

using SelvaRa.WordApp;
using SelvaRa.Question;
using Microsoft.Office.Interop.Word;

namespace SelvaRa.Print
{
    /// <summary>
    /// Stateless static helpers. Each public method only forwards its arguments to a private _Local
    /// counterpart, which does the work.
    /// </summary>
    class PrintCommon
    {
        public static void PrintGroup(Microsoft.Office.Interop.Word.Document oDoc, string paper, string group)
        {
            PrintGroup_Local(oDoc, paper, group);
        }
        /// <summary>
        /// Fetches the stored image for one group of a paper and writes it into a fresh paragraph
        /// at the end of the document.
        /// </summary>
        static void PrintGroup_Local(Microsoft.Office.Interop.Word.Document oDoc, string paper, string group)
        {
            string sql = "SELECT Content FROM SamplePaperGroup " + 
                "Where PaperID=" + PubFuncs.ToGuid(paper) +
                " And GroupNo=?";
            // OleDb binds parameters by position, so the single "?" placeholder takes the one
            // GroupNo parameter. The paper id is inlined as text through PubFuncs.ToGuid.
            Object oPic = DbConnect.ReadImage(sql, "Content",
                new OleDbParameter[] { new OleDbParameter("@GroupNo", group) });
            // The database read sits outside this try, so only the Word writing step has its
            // exceptions caught and ignored.
            try
            {
                NewLine(oDoc);
                Range range = oDoc.Paragraphs.Last.Range;

                WordCommon.WriteToWord(range, oPic);
            }
            catch
            {
            }
        }
        public static float CutHead(Range range, string smarttag)
        {
            return CutHead_Local(range, smarttag);
        }
        /// <summary>
        /// Returns the width to reserve for a separate question-number column. The result is 50
        /// when the range holds nothing but the tag and whitespace, or when reading its text
        /// throws. Otherwise it is 0, which means the number stays inline with the question body.
        /// </summary>
        static float CutHead_Local(Range range, string smarttag)
        {
            try
            {
                // Example: for a body " " with tag " ", the replace and trim leave "", so the
                // result is 50.
                string strAns = range.Text.Replace(smarttag, "").Trim();
                if (strAns == "") return 50;
            }
            catch
            {
                return 50;
            }
            return (float)0.0;
        }

        #region for PrintExamQuest()
        //---------------------------------------------------------------------------------
        public static void S_PrintExamQuest(Microsoft.Office.Interop.Word.Document oDoc, DataRow quest,
            int questNo, bool answer, int printNbr)
        {
            S_PrintExamQuest_Local(oDoc, quest, questNo, answer, printNbr);
        }
        /// <summary>
        /// Writes one question: a styled number prefix, the question body, then either the answer
        /// choices or, for skipped answers, an optional answer line. printNbr changes both the
        /// prefix format and whether a stored answer order is applied. answer turns on highlighting
        /// of the correct choice.
        /// </summary>
        static void S_PrintExamQuest_Local(Microsoft.Office.Interop.Word.Document oDoc, DataRow quest,
            int questNo, bool answer, int printNbr)
        {
            // AnswerLeftIndent is stored in centimetres. The point value is used both to narrow
            // the answer layout width and as the first-line indent at the end.
            float pointLeftIndent = oDoc.Application.CentimetersToPoints(PublicVars.AnswerLeftIndent);

            // Prefix cases, traced for questNo 3: printNbr 0 and not a child gives no prefix.
            // printNbr 1 and not a child gives the base text with its colon dropped plus
            // "(QUESTIONNBR): ". printNbr 1 and a child keeps the base text. Any other case with
            // questNo at or below 0 uses only the upper-cased QuestionNbr. Everything else keeps
            // the base text.
            string quesNoText = "Câu " + questNo.ToString() + ": ";
            if (printNbr == 0 && quest["ChildYN"].ToString() != "True")
                quesNoText = "";
            else if (printNbr == 1)
            {
                if (quest["ChildYN"].ToString() != "True")
                    quesNoText = quesNoText.Replace(":", "") +
                        "(" + quest["QuestionNbr"].ToString().ToUpper() + "): ";
            }
            else if (questNo <= 0)
            {
                quesNoText = quest["QuestionNbr"].ToString().ToUpper() + ": ";
            }

            // Body text goes into the current last paragraph, which the caller is expected to have
            // opened.
            Range range = oDoc.Paragraphs.Last.Range;
            //Print question body
            range.Paragraphs.SpaceBefore = PublicVars.SpaceBeforeSQuestion;
            WordCommon.WriteToWord(range, quest["Question"]);

            // Stretching the range to the end of the document lets later steps see everything
            // written from the start of the body onward.
            range.End = range.Document.Content.End;

            range.Paragraphs.Alignment = WdParagraphAlignment.wdAlignParagraphJustify;

            //If the question is child question, replace the answer mark
            if (quest["ChildYN"].ToString() == "True")
            {
                // A child body carries its own "(<n>)" marker, built from ChildOrderNo. The marker
                // is deleted so it does not print.
                FindAndReplaceTextInDocument(range, "(<" + quest["ChildOrderNo"].ToString() + ">)", "");
            }
            float dblHead = 0;
            // When answers are skipped, dblHead stays 0, so no number column is ever made.
            if (quest["SkipAnswersYN"].ToString() != "True")
            {
                if (quest["ChildYN"].ToString() == "True")
                    dblHead = CutHead(range, "(<" + quest["ChildOrderNo"].ToString() + ">)");
                else
                    dblHead = CutHead(range, " ");
            }

            // The extra paragraph mark is added, and the range trimmed, only when the body has
            // visible text.
            if (range.Text.Trim() != "")
            {
                range.InsertAfter("\r");
                WordCommon.TrimRange(range);
            }

            // The prefix is inserted after trimming, so it lands at the very start of the body.
            range.InsertBefore(quesNoText);
            // With firstLine = AnswerLeftIndent and body = 0, the first paragraph stays flush and
            // any later body paragraphs get a first-line indent.
            FormatParagraph(range, PublicVars.AnswerLeftIndent, 0);
            // This selects the prefix minus its last character, the trailing space. For example, a
            // 7-character prefix styles its first 6 characters. An empty prefix yields a range
            // that ends before it starts.
            range.End = range.Start + quesNoText.Length - 1;
            range.Select();
            if (PublicVars.QuestNoColor == "1")
                range.Font.Color = (WdColor)0xFF0000;
            range.Font.Size = WordControl.WordFontSize;
            range.Font.Italic = 0;
            range.Font.Underline = 0;
            range.Font.Bold = 1;
            range.Font.Name = "Times New Roman";

            int answerNbr = 0;
            try
            {
                // The cast throws for DBNull or a non-int value. answerNbr then stays 0, which
                // matches no choice index, so nothing is highlighted.
                answerNbr = (int)quest["TheAnswer"];
            }
            catch
            {;}


            //Print answer
            if (quest["SkipAnswersYN"].ToString() == "True")
            {
                if (answer)	//Nếu mà in đáp án thì in thêm là Đáp án ___(A)
                {
                    // The answer line gets its own paragraph after the question.
                    NewLine(oDoc);
                    range = oDoc.Paragraphs.Last.Range;
                    range.Text = "Đáp án: " + SelvaRa.Question.QUtils.ChangeToABC(answerNbr);
                    // This narrows the range to one character near the end of the written line,
                    // and only that character gets the double underline and colour.
                    range.SetRange(range.End - 2, range.End - 1);
                    if (PublicVars.QuestNoColor == "1")
                        range.Font.Color = WdColor.wdColorRed;
                    range.Font.Underline = WdUnderline.wdUnderlineDouble;
                }
            }
            else
            {
                // NoOfAnswers sets how many Answer columns are read. MaxAnswerLen drives how many
                // fit on a row.
                int nbrOfAns = (int)quest["NoOfAnswers"];
                int maxAnsLen = (int)quest["MaxAnswerLen"];

                int rows=1;
                int cols=nbrOfAns;
                float colWidth=0;
                // The usable width is reduced by the indent and by any number column, so the
                // choices fit beside it.
                AnswerLayout(oDoc.PageSetup.PageWidth, 
                    oDoc.PageSetup.LeftMargin, oDoc.PageSetup.RightMargin,
                    (float)(dblHead + pointLeftIndent), (int)maxAnsLen, (int)nbrOfAns,
                    ref cols, ref rows, ref colWidth);

                //Insert layout table
                range = oDoc.Paragraphs.Last.Range;
                range.Paragraphs[1].SpaceBefore = 0;
                Microsoft.Office.Interop.Word.Table oAnswerTable;
                object Behavior = null;
                object AutoFitBehavior = WdAutoFitBehavior.wdAutoFitWindow;
                // A non-zero dblHead adds one leading column that holds the question number beside
                // the choices.
                if (dblHead == 0)
                {
                    oAnswerTable = range.Tables.Add(
                        range.Paragraphs.Last.Range, rows, cols, ref Behavior, ref AutoFitBehavior);
                }
                else
                    oAnswerTable = range.Tables.Add(
                        range.Paragraphs.Last.Range, rows, cols+1, ref Behavior, ref AutoFitBehavior);
                
                // The number column, when present, gets width dblHead. Otherwise the first choice
                // column is widened by the answer indent.
                AnswerLayoutFormat(oAnswerTable, colWidth, dblHead);

                //Insert Text into layout table
                if (dblHead > 0)
                {
                    // The number moves into the table's first cell because CutHead found the body
                    // empty. It gets the same style as the inline prefix, except for the font
                    // name.
                    Range rng = oAnswerTable.Cell(1, 1).Range;
                    oAnswerTable.Cell(1, 1).LeftPadding = 0;
                    oAnswerTable.Cell(1, 1).RightPadding = 0;
                    oAnswerTable.Cell(1, 1).VerticalAlignment =
                        WdCellVerticalAlignment.wdCellAlignVerticalTop;
                    rng.Text = quesNoText;
                    rng.Select();
                    if (PublicVars.QuestNoColor == "1")
                        rng.Font.Color = (WdColor)0xFF0000;
                    rng.Font.Size = WordControl.WordFontSize;
                    rng.Font.Italic = 0;
                    rng.Font.Underline = 0;
                    rng.Font.Bold = 1;
                }

                int cell_row = 1;
                int cell_col = 1;
                int rowadd = 0;
                // rowadd shifts every choice one column to the right, past the number column.
                // Despite its name, it offsets columns.
                if (dblHead > 0) rowadd = 1;
                int[] chaoHoanVi;
                // When printNbr is non-zero, a1..a5 give the stored order of answers for this
                // printing. A failed read, such as DBNull, falls back to the natural order 1..5.
                if (printNbr != 0)
                {
                    try
                    {
                        chaoHoanVi = new int[5] {(int)quest["a1"], (int)quest["a2"], 
                            (int)quest["a3"], (int)quest["a4"], (int)quest["a5"]};
                    }
                    catch
                    {
                        chaoHoanVi = new int[5] {1, 2, 3, 4, 5};
                    }
                }
                else
                    chaoHoanVi = new int[5] {1, 2, 3, 4, 5};

                // Maps choice i to a cell row by row. For example, with cols = 2: i=1 goes to
                // (1,1), i=2 to (1,2), i=3 to (2,1) and i=4 to (2,2).
                for (int i = 1; i <= nbrOfAns; i++)
                {
                    if (i % cols == 0)
                    {
                        cell_row = i / cols;
                        cell_col = cols;
                    }
                    else
                    {
                        cell_row = i / cols + 1;
                        cell_col = i % cols;
                    }
                    //for table wz answer tag
                    oAnswerTable.Cell(cell_row, cell_col + rowadd).LeftPadding = 0;
                    oAnswerTable.Cell(cell_row, cell_col + rowadd).RightPadding = 0;
                    oAnswerTable.Cell(cell_row, cell_col + rowadd).VerticalAlignment =
                        WdCellVerticalAlignment.wdCellAlignVerticalTop;
                    range = oAnswerTable.Cell(cell_row, cell_col + rowadd).Range;
                    // Text comes from the permuted source column, but the label uses the printed
                    // position i. For example, with a1 = 3, the first printed choice shows Answer3
                    // under label 1.
                    WordCommon.WriteToWord(range, quest["Answer" + chaoHoanVi[i-1]]);

                    // This drops the cell's end-of-cell mark from the range before trimming.
                    range.End = range.End - 1;

                    WordCommon.TrimRange(range, "");
                    range.InsertBefore(
                        SelvaRa.Question.QUtils.ChangeToABC(i) + ". ");
                    // The range covers the label, the dot and the space when the label is one
                    // character.
                    range.End = range.Start + 3;
                    range.Select();
                    range.Underline = WdUnderline.wdUnderlineNone;
                    if (PublicVars.QuestABColor == "1")
                        range.Font.Color = WdColor.wdColorLightBlue;
                    range.Font.Bold = 1;
                    range.Font.Size = WordControl.WordFontSize;
                    // Highlighting compares TheAnswer with the printed position i, not with the
                    // source column index.
                    if (answer && (i == answerNbr))
                    {
                        range.Underline = WdUnderline.wdUnderlineDouble;
                        range.Font.Color = WdColor.wdColorRed;
                    }

                }
                // The table is kept as a table only when the AnswerTable setting is "1" and there
                // is no number column. Otherwise it becomes tab-separated text.
                if (Config.ReadStrSetting("AnswerTable") != "1" || dblHead > 0)
                {
                    object Separator=WdTableFieldSeparator.wdSeparateByTabs;
                    object Format=null;
                    range =  
                        oAnswerTable.ConvertToText(ref Separator, ref Format);
                    if (dblHead > 0)
                        range.Paragraphs.SpaceBefore = PublicVars.SpaceBeforeSQuestion;
                }
                // Here range is the converted text if conversion ran, or otherwise still the label
                // span of the last choice cell.
                if (dblHead == 0)
                {
                    range.Paragraphs.FirstLineIndent = pointLeftIndent;
                }
            }
        }
        public static void ReplaceToken(Microsoft.Office.Interop.Word.Range range, int start, int count)
        {
            ReplaceToken_Local(range, start, count);
        }
        /// <summary>
        /// Numbers the child placeholders in a parent's text. For example, with start 5 and count
        /// 3: [&lt;1&gt;] becomes 5, [&lt;2&gt;] becomes 6, [&lt;3&gt;] becomes 7, {&lt;1&gt;}
        /// becomes 5 and {&lt;3&gt;} becomes 7. Only {&lt;1&gt;} and {&lt;count&gt;} are handled
        /// among the brace forms.
        /// </summary>
        static void ReplaceToken_Local(Microsoft.Office.Interop.Word.Range range, int start, int count)
        {
            string search;
            string replace;
            for (int i = 1; i <= count; i++)
            {
                search = "[<" + i.ToString() + ">]";
                replace = (start + i - 1).ToString();
                FindAndReplaceTextInDocument(range, search, replace);
            }
            // First and last
            search = "{<" + 1 + ">}";
            replace = start.ToString();
            FindAndReplaceTextInDocument(range, search, replace);

            search = "{<" + count + ">}";
            replace = (start + count - 1).ToString();
            FindAndReplaceTextInDocument(range, search, replace);
        }
        //---------------------------------------------------------------------------------
        #endregion for PrintExamQuest()
        #region For Paper Print
        //--------------------for paper print-------------------------------------------
        public static void M_PrintExamQuest(Microsoft.Office.Interop.Word.Document oDoc, DataRow quest,
            int questNo, bool answer, int printNbr)
        {
            M_PrintExamQuest_Local(oDoc, quest, questNo, answer, printNbr);
        }
        /// <summary>
        /// Writes a parent question, then each child through S_PrintExamQuest. Children are
        /// numbered from questNo upward, so the ReplaceToken numbers in the parent text match the
        /// child prefixes.
        /// </summary>
        static void M_PrintExamQuest_Local(Microsoft.Office.Interop.Word.Document oDoc, DataRow quest,
            int questNo, bool answer, int printNbr)
        {
            NewLine(oDoc);
            Range range = oDoc.Paragraphs.Last.Range;
            // printNbr 1 adds a header line of QuestionNbr followed by the child count in
            // brackets.
            if (printNbr == 1)
            {
                range.Select();

                range.Font.Color = (WdColor)0xFF0000;
                range.Font.Bold = 1;
                range.Text = quest["QuestionNbr"].ToString().ToUpper() +
                    "[" + quest["NoOfChildren"].ToString() + "]";
                NewLine(oDoc);
            }
            range = oDoc.Paragraphs.Last.Range;
            WordCommon.WriteToWord(range, quest["Question"]);
            FormatParagraph(range, PublicVars.AnswerLeftIndent, 0);
            range.Paragraphs.Alignment = WdParagraphAlignment.wdAlignParagraphJustify;

            // With questNo 0, the placeholders stay unreplaced.
            if (questNo > 0)
            {
                ReplaceToken(range, questNo, (int)quest["NoOfChildren"]);
            }

            // The row may lack a PaperID column. In that case the read throws and paperId stays
            // "", which selects the plain child query.
            string paperId = "";
            try
            {
                paperId = quest["PaperID"].ToString();
            }
            catch
            {
            }
            
            // With a paper id and non-zero printNbr, children come from the paper view in paper
            // order (OrderNo). Otherwise they come from Question in ChildOrderNo order.
            DataTable children;
            if (printNbr != 0 && paperId != "")
            {
                children = DbConnect.Select(
                    "SELECT * FROM vEPrintPaperContent " +
                    "WHERE QuestionID in (Select QuestionID From Question Where ParentID=" +
                    PubFuncs.ToGuid(quest["QuestionID"]) + ") " +
                    "And PaperID=" + PubFuncs.ToGuid(paperId) +
                    " ORDER BY OrderNo ASC");
            }
            else
                children = DbConnect.Select(
                    "Select * From Question Where ParentID=" +
                    PubFuncs.ToGuid(quest["QuestionID"]) +
                    " Order By ChildOrderNo");
            NewLine(oDoc);
            for (int i = 0; i < children.Rows.Count; i++)
            {
                int childNo;
                // questNo 0 passes 0 to each child. With printNbr 0, that child then gets the
                // QuestionNbr-only prefix from S_PrintExamQuest.
                if (questNo == 0)
                    childNo = 0;
                else
                    childNo = questNo + i;
                S_PrintExamQuest(oDoc, children.Rows[i], childNo, answer, printNbr);
                // A child without answer choices gets an extra paragraph break after it.
                if (children.Rows[i]["SkipAnswersYN"].ToString() == "True")
                {
                    NewLine(oDoc);
                }
            }
        }

        public static void FormatParagraph(Range range, float firstLine, float body)
        {
            FormatParagraph_Local(range, firstLine, body);
        }
        /// <summary>
        /// Paragraph 1 gets a first-line indent of body cm and no left indent. Later paragraphs get
        /// a first-line indent of firstLine cm and a left indent of body cm.
        /// </summary>
        static void FormatParagraph_Local(Range range, float firstLine, float body)
        {
            for (int i = 1; i <= range.Paragraphs.Count; i++)
            {
                if (i != 1)
                {
                    range.Paragraphs[i].Format.FirstLineIndent =
                        (float)range.Document.Application.CentimetersToPoints(firstLine);
                    range.Paragraphs[i].Format.LeftIndent =
                        (float)range.Document.Application.CentimetersToPoints(body);
                }
                else
                {
                    range.Paragraphs[i].Format.FirstLineIndent =
                        (float)range.Document.Application.CentimetersToPoints(body);
                    range.Paragraphs[i].Format.LeftIndent = 0;
                }
            }
        }
        #endregion for paper print
        public static Table GetAnswerLayout(Document oDoc, int NoOfAns, int MaxAnsLen, float Col1Width)
        {
            return GetAnswerLayout_Local(oDoc, NoOfAns, MaxAnsLen, Col1Width);
        }
        /// <summary>
        /// Builds the layout through the two-argument overload, then overrides the first column
        /// width only when Col1Width is positive.
        /// </summary>
        static Table GetAnswerLayout_Local(Document oDoc, int NoOfAns, int MaxAnsLen, float Col1Width)
        {
            Table table = GetAnswerLayout(oDoc, NoOfAns, MaxAnsLen);
            if (Col1Width > 0)
                table.Columns[1].Width = Col1Width;
            return table;
        }
        public static Microsoft.Office.Interop.Word.Table GetAnswerLayout(Document oDoc, int NoOfAns, int MaxAnsLen)
        {
            return GetAnswerLayout_Local(oDoc, NoOfAns, MaxAnsLen);
        }
        /// <summary>
        /// Opens a new paragraph and adds a borderless, fixed-width table for NoOfAns choices
        /// across the full text width between the margins. No indent is subtracted here.
        /// </summary>
        static Microsoft.Office.Interop.Word.Table GetAnswerLayout_Local(Document oDoc, int NoOfAns, int MaxAnsLen)
        {
            NewLine(oDoc);
            double a = oDoc.PageSetup.PageWidth - oDoc.PageSetup.LeftMargin - oDoc.PageSetup.RightMargin;
            object type = WdCharacterWidth.wdWidthFullWidth;
            // Columns are the number of MaxAnsLen widths that fit, and at least 1.
            int b = (int)Math.Floor(a / MaxAnsLen);
            if (b == 0) b = 1;
            int rows = 1;
            if (b > NoOfAns)
                b = NoOfAns;
            else
            {
                // Example: 5 choices in 2 columns gives 5/2 + 5%2 = 3 rows. 4 choices in 2 columns
                // gives 2 rows.
                rows = NoOfAns / b + NoOfAns % b;
                // Three columns for four choices would leave one alone on a row, so this becomes a
                // 2 × 2 grid.
                if (b == 3 && NoOfAns == 4)
                {
                    b = 2;
                    rows = 2;
                }
            }
            double c = a / b;
            Range range = oDoc.Paragraphs.Last.Range;
            object oMissing = WdDefaultListBehavior.wdWord10ListBehavior;
            object oAutoFit = WdAutoFitBehavior.wdAutoFitFixed;
            Table oAnswerTable = oDoc.Tables.Add(range, rows, b, ref oMissing, ref oAutoFit);
            oAnswerTable.Borders.Enable = 0;
            foreach (Microsoft.Office.Interop.Word.Column col in oAnswerTable.Columns)
            {
                col.Width = Convert.ToSingle(c);
            }
            return oAnswerTable;
        }
        public static void AnswerLayout(float pWidth, float left, float right,
            float lIndent, int maxlen, int NoOfAns,
            ref int cols, ref int rows, ref float colWidth)
        {
            AnswerLayout_local(pWidth, left, right,
                lIndent, maxlen, NoOfAns, ref cols, ref rows, ref colWidth);
        }
        /// <summary>
        /// Computes the same grid as GetAnswerLayout_Local without creating a table, and subtracts
        /// lIndent from the width. Example: width 595, margins 72 and 72, lIndent 28 gives 423.
        /// With maxlen 100 and 4 choices, cols is 4, rows is 1 and colWidth is 105.75. With maxlen
        /// 140, cols would be 3, which becomes 2 × 2.
        /// </summary>
        static void AnswerLayout_local(float pWidth, float left, float right,
            float lIndent, int maxlen, int NoOfAns,
            ref int cols, ref int rows, ref float colWidth)
        {
            float right1 = pWidth - left - right - lIndent;
            cols = (int)Math.Floor((double)(right1 / maxlen));
            if (cols <= 0) cols = 1;
            rows = 1;
            if (cols > NoOfAns)
                cols = NoOfAns;
            else
            {
                rows = NoOfAns / cols + NoOfAns % cols;
                if (cols == 3 && NoOfAns == 4)
                {
                    cols = 2;
                    rows = 2;
                }
            }
            colWidth = right1 / cols;

        }

        public static void AnswerLayoutFormat(Table oTable, float colWidth, float col1Width)
        {
            AnswerLayoutFormat_local(oTable, colWidth, col1Width);
        }
        /// <summary>
        /// Assumes the table already has the number column when col1Width is positive. That column
        /// gets col1Width, and the rest get colWidth.
        /// </summary>
        static void AnswerLayoutFormat_local(Table oTable, float colWidth, float col1Width)
        {
            oTable.Borders.Enable = 0;
            int iStart = 1;
            if (col1Width > 0)
            {
                oTable.Columns[1].Width = col1Width;
                iStart = 2;
            }
            for (int i = iStart; i <= oTable.Columns.Count; i++)
                oTable.Columns[i].Width = colWidth;
            if (col1Width <= 0)
            {
                // With no number column, the first choice column absorbs the answer indent.
                oTable.Columns[1].Width += oTable.Application.CentimetersToPoints(PublicVars.AnswerLeftIndent);
            }
        }

        //--------------------for question print-------------------------------------------
        private static void CellInsert(int Row, Table Table, string Head, string Content, 
            Microsoft.Office.Interop.Word.Font fontHead, int Column)
        {
            // Writes the label in Column and the value in Column + 1. A value of "0" is left
            // blank. The font is applied to the value cell.
            Table.Cell(Row, Column).Range.Text = Head;
            if (Content != "0")
                Table.Cell(Row, Column + 1).Range.Text = Content;
            Table.Cell(Row, Column + 1).Range.Font = fontHead;
        }
        /// <summary>
        /// Prints a property sheet for one question as a borderless 20 × 4 table of labels and
        /// values. Nothing is written when vQuestionInfo has no row for the id.
        /// </summary>
        public static void S_PrintQuestionInfo(Document oDoc, string quest)
        {
            DataTable dtQuesA = DbConnect.Select("Select * From vQuestionInfo" +
                    " Where QuestionID=" + PubFuncs.ToGuid(quest));
            if (dtQuesA.Rows.Count > 0)
            {
                DataRow quesA = dtQuesA.Rows[0];
                int currIndex = 1;

                Range range = oDoc.Paragraphs.Last.Range;
                Microsoft.Office.Interop.Word.Font fontHeader = new FontClass();
                fontHeader.Name = "Times New Roman";
                fontHeader.Size = 12;
                fontHeader.Bold = 1;
                object Behavior = WdDefaultTableBehavior.wdWord9TableBehavior;
                object AutoFitBehavior = WdAutoFitBehavior.wdAutoFitWindow;
                // The rows are used exactly. Rows 2 and 6 stay empty as spacers, and rows 11, 13
                // and 14 carry a second label/value pair in columns 3 and 4.
                Table oTable =
                    oDoc.Tables.Add(range, 20, 4, ref Behavior, ref AutoFitBehavior);
                oTable.Borders.Enable = 0;
                oTable.Columns[1].Width = oDoc.Application.CentimetersToPoints((float)6);
                oTable.Columns[2].Width = oDoc.Application.CentimetersToPoints((float)3);
                oTable.Columns[3].Width = oDoc.Application.CentimetersToPoints((float)4);
                oTable.Columns[4].Width = oDoc.Application.CentimetersToPoints((float)4.5);

                CellInsert(currIndex++, oTable, "Mã câu hỏi",
                    quesA["QuestionNbr"].ToString().ToUpper(), fontHeader, 1);
                // This skips row 2 as a spacer.
                currIndex++;

                CellInsert(currIndex++, oTable, "Môn thi", quesA["SubjDescr"].ToString(), fontHeader, 1);
                CellInsert(currIndex++, oTable, "Chuyên môn", "", fontHeader, 1);
                string Temp;
                if (quesA["f_phanban"].ToString() == "1")
                    Temp = "Phân ban";
                else if (quesA["f_phanban"].ToString() == "2")
                    Temp = "Không phân ban";
                else
                    Temp = "(Chung)";
                CellInsert(currIndex++, oTable, "Phân ban", Temp, fontHeader, 1);
                currIndex++;

                CellInsert(currIndex++, oTable, "Loại hình tư duy", "", fontHeader, 1);

                //Answer
                oTable.Cell(currIndex, 1).Range.Text = "Đáp án";
                // A null or non-positive TheAnswer prints an empty value.
                if (quesA["TheAnswer"] != System.DBNull.Value && (int)quesA["TheAnswer"] > 0)
                    Temp = SelvaRa.Question.QUtils.ChangeToABC(quesA["TheAnswer"]);
                else
                    Temp = "";
                CellInsert(currIndex++, oTable, "Đáp án", Temp, fontHeader, 1);

                //Ngay Nhap/ Nguoi nhap
                CellInsert(currIndex++, oTable, "Người nhập",
                    quesA["AuthorName"].ToString(), fontHeader, 1);
                CellInsert(currIndex++, oTable, "Ngày nhập",
                    PubFuncs.DateToStr(quesA["InputDate"]), fontHeader, 1);

                //Ngay Duyet/ Nguoi duyet
                CellInsert(currIndex, oTable, "Ngày duyệt",
                    PubFuncs.DateToStr(quesA["ApprovedDate"]), fontHeader, 1);
                // Only the second pair on a shared row advances currIndex, so both pairs stay on
                // the same row.
                CellInsert(currIndex++, oTable, "Người duyệt",
                    quesA["ApprovedBy"].ToString(), fontHeader, 3);

                //Ngay khoa/ Nguoi khoa
                CellInsert(currIndex++, oTable, "Ngày khóa",
                    PubFuncs.DateToStr(quesA["LockedDate"]), fontHeader, 1);

                //Ngay sua doi/ Nguoi sua doi
                CellInsert(currIndex, oTable, "Ngày sửa đổi",
                    PubFuncs.DateToStr(quesA["LUpdateDate"]), fontHeader, 1);
                CellInsert(currIndex++, oTable, "Người sửa",
                    quesA["LUpdateName"].ToString(), fontHeader, 3);

                //Ngay loai bo/ Nguoi loai bo
                CellInsert(currIndex, oTable, "Ngày loại bỏ",
                    PubFuncs.DateToStr(quesA["ActiveSetDate"]), fontHeader, 1);
                CellInsert(currIndex++, oTable, "Người loại bỏ",
                    quesA["ActiveSetBy"].ToString(), fontHeader, 3);

                //Hoán vị
                Temp = "";
                // Collects the labels of answers whose AnswerNSwapYN is true. A missing column or
                // null count stops the scan, keeping the labels gathered so far.
                try
                {
                    for (int i = 1; i <= (int)quesA["NoOfAnswers"]; i++)
                    {
                        if (quesA["Answer" + i.ToString() + "SwapYN"].ToString() == "True")
                            Temp = Temp + "," + SelvaRa.Question.QUtils.ChangeToABC(i);
                    }
                }
                catch
                {}
                // This drops the leading comma. For example, ",x,y" becomes "x,y".
                if (Temp != "") Temp = Temp.Substring(1);
                CellInsert(currIndex++, oTable, "Hoán vị", Temp, fontHeader, 1);

                //Chu quan
                CellInsert(currIndex++, oTable, "Độ khó chủ quan", quesA["DiffLvlSubjective"].ToString(), fontHeader, 1);
                CellInsert(currIndex++, oTable, "Độ phân biệt chủ quan", quesA["DistincLvlSubjective"].ToString(), fontHeader, 1);

                //Khach quan + chuyen mon
                CellInsert(currIndex++, oTable, "Độ khó thống kê", quesA["DiffLvlAvgStat"].ToString(), fontHeader, 1);
                CellInsert(currIndex++, oTable, "Số mẫu thống kê", quesA["TotalStatSample"].ToString(), fontHeader, 1);
                CellInsert(currIndex++, oTable, "Độ phân biệt thống kê", quesA["DistincLvlAvgStat"].ToString(), fontHeader, 1);


                // After the first merge the row's cells renumber, so the second call folds the
                // former fourth column in as well. The value cell then spans columns 2 to 4 on
                // rows 3 to 6.
                oTable.Cell(3, 3).Merge(oTable.Cell(3, 2));
                oTable.Cell(3, 3).Merge(oTable.Cell(3, 2));
                oTable.Cell(4, 3).Merge(oTable.Cell(4, 2));
                oTable.Cell(4, 3).Merge(oTable.Cell(4, 2));
                oTable.Cell(5, 3).Merge(oTable.Cell(5, 2));
                oTable.Cell(5, 3).Merge(oTable.Cell(5, 2));
                oTable.Cell(6, 3).Merge(oTable.Cell(6, 2));
                oTable.Cell(6, 3).Merge(oTable.Cell(6, 2));
            }
        }

        /// <summary>
        /// Prints the parent's property sheet, then a bordered table with two header rows and one
        /// row per child.
        /// </summary>
        public static void M_PrintQuestionInfo(Document oDoc, string quest)
        {
            S_PrintQuestionInfo(oDoc, quest);

            DataTable children = DbConnect.Select(
                "Select * From Question Where ParentID=" +
                PubFuncs.ToGuid(quest) + " Order by ChildOrderNo");

            Microsoft.Office.Interop.Word.Font fontHeader = new FontClass();
            fontHeader.Name = "Times New Roman";
            fontHeader.Size = 12;
            fontHeader.Bold = 1;

            NewLine(oDoc);
            Range range = oDoc.Paragraphs.Last.Range;
            range.Text = "Thuộc tính câu hỏi con";
            range.Font.Bold = 1;
            NewLine(oDoc);

            range = oDoc.Paragraphs.Last.Range;

            object Behavior = WdDefaultTableBehavior.wdWord9TableBehavior;
            object AutoFitBehavior = WdAutoFitBehavior.wdAutoFitWindow;
            // The table has two header rows plus one row per child. Column 2 keeps its autofit
            // width.
            Table oTable =
                oDoc.Tables.Add(range, children.Rows.Count + 2, 7, ref Behavior, ref AutoFitBehavior);
            oTable.Borders.Enable = 1;
            oTable.Columns[1].Width = oDoc.Application.CentimetersToPoints(1.5f);
            oTable.Columns[3].Width = oDoc.Application.CentimetersToPoints(2.5f);
            oTable.Columns[4].Width = oDoc.Application.CentimetersToPoints(2.5f);
            oTable.Columns[5].Width = oDoc.Application.CentimetersToPoints(2.5f);
            oTable.Columns[6].Width = oDoc.Application.CentimetersToPoints(2.5f);
            oTable.Columns[7].Width = oDoc.Application.CentimetersToPoints(2.5f);

            oTable.Cell(1, 1).Range.Text = "Câu";
            oTable.Cell(1, 2).Range.Text = "Đáp án";
            oTable.Cell(1, 3).Range.Text = "Cho hoán vị";
            oTable.Cell(1, 4).Range.Text = "Độ khó";
            oTable.Cell(1, 6).Range.Text = "Độ phân biệt";
            oTable.Range.ParagraphFormat.Alignment = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphCenter;

            // The first merge joins the two difficulty columns. Cells then renumber, so Cell(1,5)
            // is the former column 6, and the second merge makes the discrimination header span
            // the last two columns.
            oTable.Cell(1, 4).Merge(oTable.Cell(1, 5));
            oTable.Cell(1, 5).Merge(oTable.Cell(1, 6));

            // Vertical merges make the first three headers span both header rows.
            oTable.Cell(1, 1).Merge(oTable.Cell(2, 1));
            oTable.Cell(1, 2).Merge(oTable.Cell(2, 2));
            oTable.Cell(1, 3).Merge(oTable.Cell(2, 3));

            oTable.Cell(2, 4).Range.Text = "Chủ quan";
            oTable.Cell(2, 6).Range.Text = "Chủ quan";
            oTable.Cell(2, 5).Range.Text = "Khách quan";
            oTable.Cell(2, 7).Range.Text = "Khách quan";

            int i;
            string swapChild = "";
            foreach (DataRow child in children.Rows)
            {
                // The target row comes from ChildOrderNo, not from loop position, so ChildOrderNo
                // values are expected to run from 1 to the child count.
                i = (int)child["ChildOrderNo"];
                oTable.Cell(i + 2, 1).Range.Text = i.ToString();
                // A null or "0" answer leaves the cell empty.
                if (child["TheAnswer"] != System.DBNull.Value && child["TheAnswer"].ToString() != "0")
                    oTable.Cell(i + 2, 2).Range.Text =
                        SelvaRa.Question.QUtils.ChangeToABC((int)child["TheAnswer"]);

                if (child["ChildSwapYN"].ToString() == "True")
                {
                    oTable.Cell(i + 2, 3).Range.Text = "x";
                    swapChild = swapChild + "," + i.ToString();
                }

                oTable.Cell(i + 2, 4).Range.Text = child["DiffLvlSubjective"].ToString();
                oTable.Cell(i + 2, 5).Range.Text = child["DiffLvlAvgStat"].ToString();

                oTable.Cell(i + 2, 6).Range.Text = child["DistincLvlSubjective"].ToString();
                oTable.Cell(i + 2, 7).Range.Text = child["DistincLvlAvgStat"].ToString();
            }
        }
        //---------------------------------------------------------------------------------
        public static void NewLine(Microsoft.Office.Interop.Word.Document oDoc, int SpaceSize)
        {
            NewLine_Local(oDoc, SpaceSize);
        }
        /// <summary>
        /// Collapses to the end of the last paragraph and adds a paragraph mark there, which gives
        /// the next writer a new empty last paragraph.
        /// </summary>
        static void NewLine_Local(Microsoft.Office.Interop.Word.Document oDoc, int SpaceSize)
        {
            Range range = oDoc.Paragraphs.Last.Range;
            object oCollapseEnd = WdCollapseDirection.wdCollapseEnd;
            range.Collapse(ref oCollapseEnd);
            range.InsertParagraphAfter();
            // A positive SpaceSize sets the font size of the first paragraph the expanded range
            // touches. Zero leaves formatting unchanged.
            if (SpaceSize > 0)
            {
                range = range.Paragraphs[1].Range;
                range.Font.Size = SpaceSize;
            }
        }
        public static void NewLine(Microsoft.Office.Interop.Word.Document oDoc)
        {
            NewLine(oDoc, 0);
        }
        public static void FindAndReplaceTextInDocument(Microsoft.Office.Interop.Word.Range range, string textFind, string textReplace)
        {
            FindAndReplaceTextInDocument_Local(range, textFind, textReplace);
        }
        /// <summary>
        /// Replaces every occurrence of textFind in the range, and then in the text of every shape
        /// in the whole document.
        /// </summary>
        static void FindAndReplaceTextInDocument_Local(Microsoft.Office.Interop.Word.Range range, string textFind, string textReplace)
        {
            object strFound = textFind;
            object strReplace = textReplace;
            object oMissing = WdFindWrap.wdFindContinue;
            object oReplace = WdReplace.wdReplaceAll;
            // In the argument order of Word's Find.Execute, wildcards are off, so the brackets in
            // tokens such as "[<1>]" are matched literally. Forward is true, wrap is continue, and
            // the mode is replace all.
            object bFalse = false;
            object bTrue = true;

            // Versions 11 and above take the full Execute signature. Earlier ones use ExecuteOld,
            // which ends at the Replace argument.
            if (Convert.ToSingle(range.Application.Version) >= 11)
            {
                range.Find.Execute(ref strFound, ref bFalse, ref bFalse, ref bFalse,
                    ref bFalse, ref bFalse, ref bTrue, ref oMissing, ref bFalse,
                    ref strReplace, ref oReplace, ref bFalse, ref bFalse, ref bFalse, ref bFalse);
            }
            else
            {
                range.Find.ExecuteOld(ref strFound, ref bFalse, ref bFalse, ref bFalse,
                    ref bFalse, ref bFalse, ref bTrue, ref oMissing, ref bFalse,
                    ref strReplace, ref oReplace);
            }

            // Shape text lies outside the main story, so shapes are searched separately. This pass
            // covers all document shapes, whatever the range.
            foreach (Microsoft.Office.Interop.Word.Shape oShape in range.Document.Shapes)
            {
                if (oShape.TextFrame.HasText > 0)
                {
                    Range oRangeShape = oShape.TextFrame.TextRange;
                    // In this branch Execute is used only when the version string is exactly
                    // "11.0". Any other version takes ExecuteOld.
                    if (range.Application.Version == "11.0")
                    {
                        oRangeShape.Find.Execute(
                            ref strFound, ref bFalse, ref bFalse, ref bFalse,
                            ref bFalse, ref bFalse, ref bTrue, ref oMissing, ref bFalse,
                            ref strReplace, ref oReplace, ref bFalse, ref bFalse, ref bFalse,
                            ref bFalse);
                    }
                    else
                    {
                        oRangeShape.Find.ExecuteOld(
                            ref strFound, ref bFalse, ref bFalse, ref bFalse,
                            ref bFalse, ref bFalse, ref bTrue, ref oMissing, ref bFalse,
                            ref strReplace, ref oReplace);
                    }

                }
            }
        }
        //---------------------------------------------------------------------------------
    }
}
