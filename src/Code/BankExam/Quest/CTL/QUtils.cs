/*
 * Locates the parts of a multiple-choice question inside a Word range and checks them before they
 * are stored. It finds option labels "A." to "E.", numbered tags such as "(<n>)", "[<n>]" and
 * "{<n>}", and break tags, all through one search helper that works on the Selection.
 * GetAnswersPos fills the shared static narPos array, and CountAnswers, SValidate, GetTheAnswer,
 * GetAnswerNo and SGetQuestion all read it, so it must run first for the same range. MValidate
 * applies the same checks to each sub-question of a group question. Several methods move the Word
 * Selection or replace the clipboard, and validation failures are shown to the user in message
 * boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using PmtSoft.Windows.Forms;
using w = SelvaRa.WordApp.WordCommon;
using PerpetuumSoft.Reporting.Export.Pdf;

namespace SelvaRa.Question
{
    class QUtils
    {
        #region "Properties"

        #region Blank
        /// <summary>
        /// Fixed padding added to every width returned by GetAnswerNo.
        /// </summary>
        public const int ABCDELen = 14;
        /// <summary>
        /// Highest numeric tag key _GetTagPos keeps; tags numbered outside 1..MaxChildren are
        /// dropped.
        /// </summary>
        public const int MaxChildren = 25;
        /// <summary>
        /// Marker searched for by GetBreakPos, which upper-cases it first.
        /// </summary>
        public const string BreakTag = "[<br>]";

        public static int miDefaultNoOfAnswers = 4;
        public static int miSubjNoOfAnswersMin = 4;
        public static int miSubjNoOfAnswersMax = 4;
        #endregion


        /// <summary>
        /// Option labels to search for; narPos has only five slots, so only the first five labels
        /// are ever located.
        /// </summary>
        private static string[] saABCDEF = new string[] { "A.", "B.", "C.", "D.", "E.", "F." };
        /// <summary>
        /// Start positions of options A to E from the last GetAnswersPos call, with -1 where no
        /// label was accepted; being static, it is shared by every caller.
        /// </summary>
        private static int[] narPos = new int[5];

        public QUtils()
        {
        }
        #endregion

        #region Method

        #region String/Int Utils

        /// <summary>
        /// Maps 1..6 to "A".."F"; any other number, including 0, gives "X".
        /// </summary>
        private static string _ChangeToABC(int a)
        {
            switch (a)
            {
                case 1:
                    return "A";
                case 2:
                    return "B";
                case 3:
                    return "C";
                case 4:
                    return "D";
                case 5:
                    return "E";
                case 6:
                    return "F";
                default:
                    return "X";
            }
        }
        public static string ChangeToABC(int answer)
        {
            return _ChangeToABC(answer);
        }
        /// <summary>
        /// Inverse of _ChangeToABC for single upper-case letters; anything else, including lower
        /// case, gives 0.
        /// </summary>
        private static int _ChangeToInt(string a)
        {
            switch (a)
            {
                case "A":
                    return 1;
                case "B":
                    return 2;
                case "C":
                    return 3;
                case "D":
                    return 4;
                case "E":
                    return 5;
                case "F":
                    return 6;
                default:
                    return 0;
            }
        }
        public static int ChangeToInt(string answer)
        {
            return _ChangeToInt(answer);
        }
        /// <summary>
        /// An empty string is treated as 0 and so yields "X"; any other value must convert to Int16
        /// or Convert throws, and a null argument fails on ToString.
        /// </summary>
        public static string ChangeToABC(object answerNum)
        {
            if (answerNum.ToString() == "") answerNum = 0;
            int answer = Convert.ToInt16(answerNum);
            return ChangeToABC(answer);
        }
        #endregion

        #region Get/Set Positions



        #region Get+Set Original Positions

        #region Get+Set
        private static int _FindDownwards(Range range, object text, int pos)
        {
            return _FindDirectional(range, text, pos, true);
        }
        private static int _FindUpwards(Range range, object text, int pos)
        {
            return _FindDirectional(range, text, pos, false);
        }
        /// <summary>
        /// Searches forward from pos for text and returns the start of the match, or -1 when
        /// nothing is found or the match is not inside the range. The search runs on the
        /// application Selection, so the selection is moved, and the range's bounds are restored
        /// before every return. Both wrappers search forward; with isDownWard false a match is
        /// accepted only at position 0 or after blank text or a paragraph mark, otherwise the
        /// search restarts one character past the match start.
        /// </summary>
        private static int _FindDirectional(Range range, object text, int pos, bool isDownWard)
        {
            object misNull = "";
            object Wrap = WdFindWrap.wdFindStop;
            object rtlTextReplace = WdReplace.wdReplaceNone;
            object rtlFalse = false, rtlTrue = true;

            // Saved bounds: the loop reuses range as a scratch range, and st/ed also form the
            // window a match must fall in.
            int st = range.Start, ed = range.End;
            int k = -1;

            while (true)
            {
                // Collapse to pos and select it so that Find on the Selection starts there.
                range.SetRange(pos, pos);
                range.Select();
                // Find:
                if (Convert.ToSingle(range.Application.Version) >= 11)
                {
                    // Word 11 and later: not case-sensitive, not whole-word, stop at the document
                    // end, no replacement.
                    range.Application.Selection.Find.Execute(ref text, ref rtlFalse, ref rtlFalse,
                        ref rtlFalse, ref rtlFalse, ref rtlFalse,
                        ref rtlTrue, ref Wrap, ref rtlFalse, ref misNull, ref rtlTextReplace,
                        ref rtlFalse, ref rtlFalse, ref rtlFalse, ref rtlFalse);
                }
                else
                {
                    // Older versions use ExecuteOld with MatchCase and MatchWholeWord both true.
                    range.Application.Selection.Find.ExecuteOld(ref text, ref rtlTrue, ref rtlTrue,
                        ref rtlFalse, ref rtlFalse, ref rtlFalse,
                        ref rtlTrue, ref Wrap, ref rtlFalse, ref misNull, ref rtlTextReplace);
                }
                // Not found: restore the range and return -1, since k is still -1 here.
                if (range.Application.Selection.Find.Found == false)
                {
                    range.SetRange(st, ed);
                    return k;
                }
                // Downward searches take the first hit; a hit at position 0 has no preceding
                // character to test.
                if (isDownWard || range.Application.Selection.Start <= 0) break;
                // Look at the single character just before the match.
                range.SetRange(range.Application.Selection.Start - 1,
                    range.Application.Selection.Start);
                try
                {
                    // A visible character other than a paragraph mark rejects this hit. Example:
                    // in "xA." a match on "A." at 1 is rejected and the search restarts at 2.
                    if (range.Text.Trim() != "" && range.Text[0] != '\r')
                    {
                        pos = range.End + 1;
                        range.SetRange(st, ed);
                        continue;
                    }
                }
                catch { }
                break;
            }
            // Only a selection that starts at or after st and ends before ed is accepted; a hit
            // beyond the range yields -1.
            if (range.Application.Selection.Start >= st && range.Application.Selection.End < ed)
                k = range.Application.Selection.Start;

            range.SetRange(st, ed);
            return k;
        }
        #endregion

        public static void GetAnswersPos(Range range)
        {
            _GetAnswersPos(range);
        }
        /// <summary>
        /// Runs GetAnswersPos, then finds the first slot whose position is greater than the next
        /// slot's and clears every slot after it to -1. Example: {10, 30, 20, 40, -1} becomes {10,
        /// 30, -1, -1, -1}. A missing slot also counts as smaller, so {10, -1, 50, ...} keeps only
        /// 10.
        /// </summary>
        public static void GetAnswersPosWithValidate(Range range)
        {
            _GetAnswersPos(range);
            for (int i = 0; i < narPos.Length - 1; i++)
            {
                if (narPos[i] > narPos[i + 1])
                {
                    for (int j = i + 1; j < narPos.Length; j++) narPos[j] = -1;
                    break;
                }
            }
        }
        /// <summary>
        /// Works in two passes. The first pass collects, for each of the five labels, every
        /// occurrence from range.Start up to and including the first one past maxArPos, the
        /// furthest position accepted so far for any label. The second pass picks one position per
        /// label: A takes its first occurrence, and each later label takes the last collected
        /// occurrence that lies after the previous label's pick.
        /// </summary>
        private static void _GetAnswersPos(Range range)
        {
            int pos;
            ArrayList al;
            int[][] nPosList = new int[saABCDEF.Length][];
            bool loopStop;
            int maxArPos = -1;
            int i;
            for (i = 0; i < narPos.Length; i++)
            {
                al = new ArrayList();
                pos = range.Start - 1;
                loopStop = false;
                do
                {
                    // Search from one past the previous hit; the first search starts at
                    // range.Start.
                    pos = _FindDownwards(range, saABCDEF[i], pos + 1);
                    if (pos >= 0) al.Insert(al.Count, pos);

                    // Example: "A." found at 10 sets maxArPos to 10; for "B.", hits at 5 and 30
                    // are both kept, and the loop stops at 30.
                    if (pos > maxArPos)
                    {
                        loopStop = true;
                        maxArPos = pos;
                    }
                } while (pos >= 0 && !loopStop);

                nPosList[i] = new int[al.Count];
                al.CopyTo(nPosList[i], 0);
                // The slot is reset here and filled in the second pass.
                narPos[i] = -1;
            }
            int numOfArs = -1;
            int numOfArsPos = -1;
            // Loops over six labels, but only five entries of nPosList were filled, so index 5 is
            // null and takes the else branch.
            for (i = 0; i < saABCDEF.Length; i++)
            {
                if (nPosList[i] != null && nPosList[i].Length > 0)
                {
                    if (i == 0) narPos[i] = nPosList[i][0];
                    else
                    {
                        for (int j = 0; j < nPosList[i].Length; j++)
                        {
                            // The slot is overwritten on each match, so the last qualifying
                            // position wins. Continuing the example, narPos[0] = 10 and B's list
                            // {5, 30} gives narPos[1] = 30. When the previous slot is -1, any
                            // occurrence qualifies.
                            if (narPos[i - 1] < nPosList[i][j]) narPos[i] = nPosList[i][j];
                        }
                    }
                }
                else
                {
                    // Records the first label that has no occurrences.
                    numOfArs = i;
                }
                // The loop ends once a label after the latest missing one has been processed. For
                // example, with only C missing, D is still resolved and E keeps -1.
                if (numOfArs > -1 && i > numOfArs)
                {
                    break;
                }
            }
        }
        public static int CountAnswers(Range range)
        {
            return _CountAnswers(range);
        }
        /// <summary>
        /// Counts the non-negative slots in narPos, which need not be consecutive; a -2 slot shows
        /// a message naming that option and returns -1. Example: {10, 30, -1, 50, -1} counts 3.
        /// </summary>
        private static int _CountAnswers(Range range)
        {
            int count = 0;
            int pos;
            for (int i = 0; i < narPos.Length; i++)
            {
                pos = narPos[i];
                if (pos >= 0) count++;
                else if (pos == -2)
                {
                    MsgBox.Show("Trùng lựa chọn " + QUtils.ChangeToABC(i + 1), PublicVars.msgTitle);
                    return -1;
                }
            }
            return count;
        }
        public static bool SValidate(Range range, string msg, ref bool isSkipAns)
        {
            return _SValidate(range, msg, ref isSkipAns);
        }
        /// <summary>
        /// Checks the options of one question using narPos. It returns true at once when isSkipAns
        /// is already set. When no option is found, the user may accept the question without
        /// options, which sets isSkipAns. Otherwise A and B must exist, a gap at C or later may be
        /// accepted as a shorter list, and the kept positions must ascend.
        /// </summary>
        private static bool _SValidate(Range range, string msg, ref bool isSkipAns)
        {
            int st = range.Start, ed = range.End;
            Range rgHl = range;

            if (isSkipAns) return true;
            // Validate No Of Opts Of a Question:
            rgHl.Select();
            int numOfArs = CountAnswers(range);
            if (numOfArs == -1) return false;
            if (numOfArs <= 0)
            {
                if (MsgBox.Show("Không nhận dạng được các chọn lựa.\n Tiếp tục câu không lựa chọn?", PublicVars.msgTitle,
                    MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.Yes)
                {
                    isSkipAns = true;
                    return true;
                }
                else return false;
            }

            //R2>
            int i;
            // Only the first count slots are scanned. Example: slots {10, 30, -1, 50, -1} count 3,
            // and the gap at index 2 asks whether to continue with 2 options.
            for (i = 0; i < numOfArs; i++)
            {
                if (narPos[i] == -1)
                {
                    if (i < 2)
                    {
                        MsgBox.Show(msg + "Không thấy lựa chọn " + saABCDEF[i][0] + ".", PublicVars.msgTitle);
                        return false;
                    }
                    if (MsgBox.Show("Câu hỏi có " + i.ToString() + " câu trả lời, tiếp tục?", PublicVars.msgTitle,
                        MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.Yes)
                    {

                        // Accepting clears slots i through count-1 and sets the count to i.
                        for (int j = i; j < numOfArs; j++) narPos[j] = -1;
                        numOfArs = i; break;

                    }
                    else return false;
                }
            }

            //R3>
            i = 0;
            // Each kept position must be smaller than the next; the message reports the 1-based
            // number of the first option that is out of order.
            for (; i < numOfArs - 1; i++)
            {
                if (narPos[i] > narPos[i + 1])
                {
                    MsgBox.Show(msg + "Lựa chọn thứ " + (1 + i).ToString() + " không đúng thứ tự.",
                        PublicVars.msgTitle, MsgBoxButton.OK, MsgBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Reads the correct option from narPos, so GetAnswersPos must already have run on this
        /// range. Underline on a label's first character wins over colour. The first option
        /// underlined single or double is returned as a 1-based number; failing that, the first
        /// whose colour equals one of two fixed values; failing both, 0. A duplicate count of -1
        /// also gives 0.
        /// </summary>
        public static int GetTheAnswer(Range range)
        {
            int numOfArs = _CountAnswers(range);
            Range charRange;
            for (int i = 0; i < numOfArs; i++)
            {
                // A one-character range is moved onto the label rather than moving range itself.
                charRange = range.Characters.First;
                charRange.SetRange(narPos[i], narPos[i] + 1);
                if (charRange.Font.Underline == WdUnderline.wdUnderlineSingle || charRange.Font.Underline == WdUnderline.wdUnderlineDouble)
                    return i + 1;
            }
            for (int i = 0; i < numOfArs; i++)
            {
                charRange = range.Characters.First;
                charRange.SetRange(narPos[i], narPos[i] + 1);
                if ((int)charRange.Font.Color == 0xff0000 || (int)charRange.Font.Color == 0xff)
                    return i + 1;
            }
            return 0;
        }
        public static int GetAnswerNo(Range range, int no)
        {
            return _GetAnswerLen(range, no);
        }
        /// <summary>
        /// Returns an estimated display width for option no (0-based). As a side effect it copies
        /// the option's text to the clipboard, or clears the clipboard when the text is empty. The
        /// option spans from its label to the next label, or to the range end for the last option.
        /// Example: start at 100 and end at 160 on the page gives 60 + ABCDELen + 10 = 84.
        /// </summary>
        private static int _GetAnswerLen(Range range, int no)
        {
            // This narrows the caller's range itself, so the range does not keep its original
            // bounds afterwards.
            if (no < _CountAnswers(range) - 1)
                range.SetRange(narPos[no], narPos[no + 1]);
            else range.Start = narPos[no];

            Range ansRange = range.Words.First;
            // Skips the two-character label, such as "A.".
            range.Start += 2;
            w.LTrimRange(range); w.RTrimRange(range);
            int charCount = 0, mainLen = 0, extraLen = 0;
            if (!String.IsNullOrEmpty(range.Text))
            {
                range.Select();
                try { range.Copy(); }
                catch { }
            }
            else
            {
                Clipboard.Clear();
            }
            // Default of 1 when counting the characters fails.
            charCount = 1;
            try
            {
                charCount = range.Characters.Count;
            }
            catch { }
            // The start position defaults to 0 when Word cannot report it.
            object obj = 0;
            try
            {
                obj = range.get_Information(WdInformation.wdHorizontalPositionRelativeToPage);
            }
            catch { }
            mainLen = (int)Math.Floor(Convert.ToDouble(obj));
            object unit = WdCollapseDirection.wdCollapseEnd;
            try
            {
                // Collapse to the end so the second measurement is taken where the option text
                // stops.
                range.Collapse(ref unit);
            }
            catch { }
            // The end position defaults to 10000 when the lookup fails, which makes the width very
            // large.
            obj = 10000;
            try
            {
                obj = range.get_Information(WdInformation.wdHorizontalPositionRelativeToPage);
            }
            catch { }
            extraLen = (int)Math.Round(Convert.ToDouble(obj));

            // Math.Abs keeps the width non-negative when the end lies to the left of the start.
            int thisAnsLen = Math.Abs(extraLen - mainLen);
            // Text over 50 characters whose width per character (by integer division) exceeds 2 is
            // forced to 10000; the count test comes first, so small counts never reach the
            // division.
            if (charCount > 50 && thisAnsLen / charCount > 2)
            {
                thisAnsLen = 10000;
            }
            return thisAnsLen + ABCDELen + 10;
        }
        public static bool SGetQuestion(Range range)
        {
            return _SGetQuestion(range);
        }
        /// <summary>
        /// Copies the question stem to the clipboard and returns true. When options were found, the
        /// stem is the text up to option A, and the caller's range end is moved there; an empty
        /// stem clears the clipboard and returns false instead. Without options, the whole range is
        /// copied.
        /// </summary>
        private static bool _SGetQuestion(Range range)
        {
            if (_CountAnswers(range) > 0)
            {
                range.End = narPos[0];
                if (String.IsNullOrEmpty(range.Text))
                {
                    Clipboard.Clear();
                    return false;
                }
            }
            w.LTrimRange(range);
            range.Select();
            range.Copy();
            return true;
        }
        #endregion

        #region Get+Set Tag Positions

        #region Get+Set
        /// <summary>
        /// Scans for tagStart…tagEnd pairs and maps the text between them to the position of
        /// tagStart. A key that repeats is set to -2. A new key is kept only if it converts to an
        /// Int16 between 1 and MaxChildren, so text such as "x" or "30" is dropped. Keys are stored
        /// exactly as written.
        /// </summary>
        private static Hashtable _GetTagPos(Range range, object tagStart, object tagEnd)
        {
            Hashtable hash = new Hashtable();
            int pos = _FindDownwards(range, tagStart, range.Start);
            // Both the next start and the next end are searched from just past the previous end,
            // so pairs are read left to right without overlap; the loop stops when either one is
            // missing.
            for (int posEnd = _FindDownwards(range, tagEnd, pos + 1);
                pos >= 0 && posEnd >= 0;
                pos = _FindDownwards(range, tagStart, posEnd + 1),
                posEnd = _FindDownwards(range, tagEnd, posEnd + 1))
            {
                string tag;
                int i;

                // A separate range over the document content, so the search range is not
                // disturbed.
                Range childRange = range.Document.Content;

                childRange.SetRange(pos + tagStart.ToString().Length,
                    posEnd);
                tag = childRange.Text;
                // The duplicate check runs before the numeric check, so only a key already stored
                // can become -2, and once it is -2 it stays -2.
                if (hash.ContainsKey(tag))
                {
                    hash[tag] = -2;
                }
                else
                {
                    i = 0;
                    try
                    {
                        i = Convert.ToInt16(tag);
                    }
                    catch { }
                    if (i > 0 && i <= MaxChildren)
                    {
                        hash.Add(tag, pos);
                    }
                }

            }
            return hash;
        }
        #endregion

        public static Hashtable GetChildTagPos(Range range)
        {
            return _GetChildTagPos(range);
        }
        /// <summary>
        /// Searches child tags "(&lt;n&gt;)" from the first "(&lt;1&gt;)" onward, or over the whole
        /// range when there is none; the narrowed range is the last word with its start pulled back
        /// to that tag.
        /// </summary>
        private static Hashtable _GetChildTagPos(Range range)
        {
            Range range_Q1 = range.Words.Last;
            object mTagQ1 = "(<1>)";
            int pos = _FindDownwards(range, mTagQ1, range.Start);
            if (pos >= 0)
            {
                range_Q1.Start = pos;
            }
            else range_Q1 = range;
            return _GetTagPos(range_Q1, "(<", ">)");
        }
        public static Hashtable GetRefTagPos(Range range)
        {
            return _GetRefTagPos(range);
        }
        /// <summary>
        /// Searches reference tags "[&lt;n&gt;]" only in the text before the first "(&lt;1&gt;)",
        /// using the first word with its end moved to that tag; with no such tag, the whole range
        /// is used.
        /// </summary>
        private static Hashtable _GetRefTagPos(Range range)
        {
            Range range_Q0 = range.Words.First;
            object mTagQ1 = "(<1>)";
            int pos = _FindDownwards(range, mTagQ1, range.Start);
            if (pos >= 0)
            {
                range_Q0.End = pos;
                Hashtable ht = GetFromToTagPos(range);
            }
            else range_Q0 = range;
            return _GetTagPos(range_Q0, "[<", ">]");
        }

        public static Hashtable GetFromToTagPos(Range range)
        {
            return _GetFromToTagPos(range);
        }
        /// <summary>
        /// Collects from/to tags "{&lt;n&gt;}" over the whole range passed in.
        /// </summary>
        private static Hashtable _GetFromToTagPos(Range range)
        {
            Range range_Q0 = range.Words.First;
            object mTagQ1 = "(<1>)";
            int pos = _FindDownwards(range, mTagQ1, range.Start);
            if (pos >= 0)
            {
                range_Q0.End = pos;
            }
            else range_Q0 = range;
            return _GetTagPos(range, "{<", ">}");
        }

        public static int[] GetBreakPos(Range range)
        {
            return _GetBreakPos(range);
        }
        /// <summary>
        /// Returns the start of every occurrence of the upper-cased BreakTag, in order. Each hit
        /// moves range.Start to that hit, so afterwards the caller's range starts at the last hit.
        /// </summary>
        private static int[] _GetBreakPos(Range range)
        {
            ArrayList br = new ArrayList();
            string mStrTag = BreakTag.ToUpper();
            int pos = _FindDownwards(range, mStrTag, range.Start);
            while (pos >= 0)
            {
                br.Add(pos);
                range.Start = pos;
                // Searching from pos + 1 keeps the same hit from being found again.
                pos = _FindDownwards(range, mStrTag, pos + 1);
            }
            return (int[])br.ToArray(typeof(int));
        }

        #endregion


        #endregion

        #region Group/Question/Sub-Question Validation

        #region Blank
        /// <summary>
        /// Validates a group question and its sub-questions.
        /// </summary>
        /// <param name="range"></param>
        /// <param name="slSkipAnswers">One flag per sub-question: '1' when its options are skipped, else '0'.</param>
        /// <returns>
        /// true: the group question is valid.
        /// false: validation failed or was aborted.
        /// </returns>
        public static bool MValidate(Range range, ref string slSkipAnswers)
        {
            return _MValidate(range, ref slSkipAnswers);
        }
        #endregion
        /// <summary>
        /// Validates a group question in this order: the from/to tags, the child tags, a non-blank
        /// stem before child 1, the from/to span, the reference tags against the child count, and
        /// then each child's options. Sub-question i runs from its tag to one character before the
        /// next tag, and the last one runs to the original end. slSkipAnswers gets one character
        /// per child, for example "010" for three children where only the second has no options.
        /// Any failure returns false, leaving slSkipAnswers only partly built.
        /// </summary>
        private static bool _MValidate(Range range, ref string slSkipAnswers)
        {
            int defaultNumOfAnswers = QUtils.miDefaultNoOfAnswers;
            slSkipAnswers = "";

            Hashtable hQ1 = GetChildTagPos(range);
            Hashtable hQ0 = GetRefTagPos(range);
            Hashtable htRange = GetFromToTagPos(range);

            int stMqSt = range.Start, stMqEd = range.End;

            #region Validate T0 and T1:

            // There must be either no from/to tags or exactly two.
            if (htRange.Count != 2 && htRange.Count != 0)
            {
                MsgBox.Show("Ký hiệu {<từ câu>}, {<đến câu>} sai qui định!", PublicVars.msgTitle,
                    MsgBoxButton.OK, MsgBoxIcon.Warning);
                return false;
            }
            #endregion

            //Validate Q0:
            if (!_MValidateSingler(hQ1, "")) return false;
            // The cast works because _MValidateSingler has already required key 1 with a real
            // position; the range ends at child 1 for now, so its text is the stem.
            range.End = (int)hQ1["1"];
            if (range.Text == null || range.Text.Trim() == "")
            {
                MsgBox.Show("Không tìm thấy câu dẫn!", PublicVars.msgTitle, MsgBoxButton.OK, MsgBoxIcon.Warning);
                return false;
            }

            //Validate Q1:
            //a: Q1 and T0..T1
            #region Validate Q1 and T0..T1:
            int refLen = 0;
            if (htRange.Count > 0)
            {
                // -1 means an error message has already been shown.
                refLen = _MQ0Range(htRange);
                if (refLen == -1) return false;
                if (refLen == 0 || refLen == 1)
                {
                    MsgBox.Show("Tham chiếu số câu hỏi con phải lớn hơn 1.", PublicVars.msgTitle,
                        MsgBoxButton.OK, MsgBoxIcon.Warning);
                    return false;
                }
            }
            
            int q1Len = hQ1.Count;

            #endregion
            // (x) Validate Q0 Tags:
            #region Validate T0
            if (hQ0.Count != 0)
            {
                if (!_MValidateSingler(hQ0, "")) return false;
                if (!_MValidateSingler(hQ1, "")) return false;
                // A count mismatch is only a warning, which the user can accept.
                if (hQ0.Count != q1Len)
                {
                    if (MsgBox.Show("Số lượng câu hỏi con ("
                        + q1Len.ToString() + ") không phù hợp với số lượng tham chiếu trong câu dẫn ("
                        + hQ0.Count.ToString() + ").\nTiếp tục?", PublicVars.msgTitle,
                        MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.No)
                        return false;
                }
                    
            }
            else if (!_MValidateSingler(hQ1, "")) return false;
            // refLen stays 0 when there are no from/to tags, which skips this check.
            if (refLen != 0)
            {
                if (refLen != q1Len)
                {
                    if (MsgBox.Show("Số lượng câu hỏi con ("
                        + q1Len.ToString() + ") không phù hợp với ngữ cảnh câu dẫn ("
                        + refLen.ToString() + ").\nTiếp tục?", PublicVars.msgTitle,
                        MsgBoxButton.YesNo, MsgBoxIcon.Question) == DialogResult.No)
                        return false;
                }
            }
            #endregion

            int q1;

            // Restore the end that was moved for the stem check.
            range.End = stMqEd;

            for (q1 = 1; q1 <= q1Len; q1++)
            {
                range.Start = (int)hQ1[q1.ToString()];
                if (q1 == q1Len)
                {
                    range.End = stMqEd;
                }
                else
                {
                    // Ends one character before the next child tag.
                    range.End = (int)hQ1[(q1 + 1).ToString()] - 1;
                }
                range.Select();

                QUtils.GetAnswersPos(range);

                bool isSkipAns = false;
                if (!QUtils.SValidate(range, "Câu hỏi con " + q1.ToString() + "\n", ref isSkipAns))
                {
                    return false;
                }
                else if (isSkipAns) slSkipAnswers += '1';
                else slSkipAnswers += '0';
            }


            return true;
        }

        /// <summary>
        /// Expects exactly two from/to keys, one of them "1". The keys come in the Hashtable's own
        /// order, so the test accepts either order, as long as the numeric order of the keys
        /// matches the order of their positions. Example: {&lt;1&gt;} at 100 and {&lt;4&gt;} at 300
        /// gives 4 - 1 + 1 = 4, while {&lt;4&gt;} appearing before {&lt;1&gt;} gives -1.
        /// </summary>
        private static int _MQ0Range(Hashtable hQ0)
        {
            if (!hQ0.ContainsKey("1"))
            {
                MsgBox.Show("Ký hiệu {<từ câu>}, {<đến câu>} không đúng (phải là {<1>} và {<n>})!",
                    PublicVars.msgTitle, MsgBoxIcon.Error);
                return -1;
            }
            string[] keyList = new string[hQ0.Count];
            hQ0.Keys.CopyTo(keyList, 0);

            if ((Convert.ToInt16(keyList[0]) > Convert.ToInt16(keyList[1]) && (int)hQ0[keyList[0]] > (int)hQ0[keyList[1]])
                || (Convert.ToInt16(keyList[0]) < Convert.ToInt16(keyList[1]) && (int)hQ0[keyList[0]] < (int)hQ0[keyList[1]])
                )
                return System.Math.Abs(Convert.ToInt16(keyList[0]) - Convert.ToInt16(keyList[1])) + 1;
            else MsgBox.Show("Ký hiệu {<từ câu>}, {<đến câu>} không đúng, (phải là {<1>} và {<n>})!",
                PublicVars.msgTitle, MsgBoxIcon.Error);
            return -1;
        }
        /// <summary>
        /// Requires keys "1" through hTag.Count, none marked -2 as duplicates, with positions that
        /// never decrease. Since _GetTagPos keeps only keys 1..MaxChildren, this means the keys are
        /// exactly 1..n. Example: keys {1, 2, 4} fail because key 3 is missing.
        /// </summary>
        private static bool _MValidateSingler(Hashtable hTag, string name)
        {
            if (!hTag.ContainsKey("1"))
            {
                MsgBox.Show("Không tìm thấy " + name + " 1!",
                    PublicVars.msgTitle, MsgBoxIcon.Error);
                return false;
            }
            int iPrev = (int)hTag["1"];
            if (iPrev == -2)
            {
                MsgBox.Show(name + " 1 bị trùng!",
                    PublicVars.msgTitle, MsgBoxIcon.Error);
                return false;
            }
            for (int i = 2; i <= hTag.Count; i++)
            {
                if (!hTag.ContainsKey(i.ToString()))
                {
                    MsgBox.Show("Không tìm thấy " + name + " " + i.ToString() + "!",
                        PublicVars.msgTitle, MsgBoxIcon.Error);
                    return false;
                }
                if ((int)hTag[i.ToString()] == -2)
                {
                    MsgBox.Show(name + " " + i.ToString() + " bị trùng!",
                        PublicVars.msgTitle, MsgBoxIcon.Error);
                    return false;
                }
                if ((int)hTag[i.ToString()] < iPrev)
                {
                    MsgBox.Show(name + " " + i.ToString() + " sai thứ tự!",
                        PublicVars.msgTitle, MsgBoxIcon.Error);
                    return false;
                };
                iPrev = (int)hTag[i.ToString()];
            }
            return true;
        }



        #endregion

        #region Document

        #region Blank
        /// <summary>
        /// Correct Word Field Order
        /// </summary>
        /// <param name="doc"></param>
        public static void CorrectRange(Document doc)
        {
            _CorrectRange(doc);
        }

        /// <summary>
        /// Removes every manual page break (^m) from the document with a replace-all that wraps
        /// around, then adds the field markers. Word 11 and later use Execute; older versions use
        /// ExecuteOld with case and whole-word matching turned on.
        /// </summary>
        private static void _CorrectRange(Document doc)
        {
            object textFr = @"^m";
            object textTa = "";
            object findWrap = WdFindWrap.wdFindContinue;
            object rtlTextReplace = WdReplace.wdReplaceAll;
            object rtlFalse = false, rtlTrue = true;
            Range range = doc.Content;
            if (Convert.ToSingle(doc.Application.Version) >= 11)
            {
                range.Find.Execute
               (ref textFr, ref rtlFalse, ref rtlFalse, ref rtlFalse, ref rtlFalse, ref rtlFalse,
               ref rtlTrue, ref findWrap, ref rtlFalse, ref textTa, ref rtlTextReplace,
               ref rtlFalse, ref rtlFalse, ref rtlFalse, ref rtlFalse);

            }
            else
            {
                range.Find.ExecuteOld
                (ref textFr, ref rtlTrue, ref rtlTrue, ref rtlFalse, ref rtlFalse, ref rtlFalse,
                ref rtlTrue, ref findWrap, ref rtlFalse, ref textTa, ref rtlTextReplace);
            }

            // Move vi tri cac Field ra ngoai:
            FieldsOutEnds(doc);
        }

        /// <summary>
        /// Inserts a backquote at font size 1 before a field's result in three cases: the character
        /// before it is a newline, tab, paragraph mark, period or space; that character cannot be
        /// read; or the result starts at position 0. RemoveTags deletes these markers.
        /// </summary>
        private static void FieldsOutEnds(Document doc)
        {
            if (doc.Fields.Count == 0) return;
            Range fRng;
            Field f;
            foreach (Field fj in doc.Fields)
            {
                f = fj;
                fRng = f.Result.Characters.First;
                if (fRng.Start > 0)
                {
                    try
                    {
                        fRng.SetRange(fRng.Start - 1, fRng.Start);
                        if ("\n\t\r. ".IndexOf(fRng.Text) < 0)
                        {
                            continue;
                        }
                    }
                    catch { }
                }
                fRng = f.Result.Characters.First;
                // InsertBefore extends fRng over the inserted character, so the next line can
                // narrow it to just the backquote.
                fRng.InsertBefore("`");
                fRng.SetRange(fRng.Start, fRng.Start + 1);
                fRng.Font.Size = 1;
            }
            return;
        }

        /// <summary>
        /// Deletes a backquote at font size 1 directly before each field's result, which is the
        /// marker FieldsOutEnds inserts. Only results starting after position 1 are checked, and a
        /// read error skips that field.
        /// </summary>
        public static void RemoveTags(Document doc)
        {
            if (doc.Fields.Count == 0) return;
            Range fRng;
            Field f;
            foreach (Field fj in doc.Fields)
            {
                f = fj;
                fRng = f.Result.Characters.First;
                if (fRng.Start > 1)
                {
                    try
                    {
                        fRng.SetRange(fRng.Start - 1, fRng.Start);
                        if (fRng.Text == "`" && fRng.Font.Size == 1)
                        {
                            fRng.Text = "";
                        }
                    }
                    catch { }
                }

            }
        }
        #endregion


        #endregion
        #endregion Method
    }
}
