// Stand-in for Microsoft Word's interop library (Microsoft.Office.Interop.Word), written from the program's calls:
// literal find (and replace) within a range, or from the selection onwards; ^m stands for a manual page break.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Find
    {
        Range range;
        Selection selection;

        internal Find(Range range)
        {
            this.range = range;
        }

        internal Find(Selection selection)
        {
            this.selection = selection;
        }

        public bool Found
        {
            // Only a Find taken from the selection holds a result; on a range's Find this throws,
            // while Word reports the last search.
            get { return selection.found; }
        }

        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord,
            ref object MatchWildcards, ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward,
            ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace, ref object MatchKashida,
            ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl)
        {
            // MatchWholeWord, MatchWildcards, Wrap and Format are ignored here: the search is
            // literal and never wraps, where Word honours them.
            bool ok = Run(Special(FindText), Flag(MatchCase, false), Flag(Forward, true), Special(ReplaceWith),
                Replace is WdReplace ? (WdReplace)Replace : WdReplace.wdReplaceNone);
            if (selection != null) selection.found = ok;
            return ok;
        }

        public bool ExecuteOld(ref object FindText, ref object MatchCase, ref object MatchWholeWord,
            ref object MatchWildcards, ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward,
            ref object Wrap, ref object Format, ref object ReplaceWith, ref object Replace)
        {
            object missing = Type.Missing;
            return Execute(ref FindText, ref MatchCase, ref MatchWholeWord, ref MatchWildcards, ref MatchSoundsLike,
                ref MatchAllWordForms, ref Forward, ref Wrap, ref Format, ref ReplaceWith, ref Replace,
                ref missing, ref missing, ref missing, ref missing);
        }

        static bool Flag(object o, bool def)
        {
            return o is bool ? (bool)o : def;
        }

        static string Special(object o)
        {
            if (o == null || o == Type.Missing) return "";
            // Only ^m is translated; Word also reads other caret codes such as ^p and ^t.
            return o.ToString().Replace("^m", "\f");
        }

        bool Run(string what, bool matchCase, bool forward, string with, WdReplace replace)
        {
            Range r = selection != null ? selection.range : range;
            Story story = r.story;
            int s = r.start, e = r.end;
            if (selection != null && s == e)
            {
                if (forward)
                    e = story.Length;
                else
                    s = 0;
            }
            if (what == "") return false;
            StringComparison cmp = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string text = story.Chars.ToString(s, e - s);

            if (replace == WdReplace.wdReplaceAll)
            {
                List<int> hits = new List<int>();
                for (int i = text.IndexOf(what, cmp); i >= 0; i = text.IndexOf(what, i + what.Length, cmp))
                    hits.Add(i);
                for (int k = hits.Count - 1; k >= 0; k--)
                    story.Replace(s + hits[k], s + hits[k] + what.Length, with, null, null);
                return hits.Count > 0;
            }

            int at = forward ? text.IndexOf(what, cmp) : text.LastIndexOf(what, cmp);
            if (at < 0) return false;
            if (replace == WdReplace.wdReplaceOne)
            {
                story.Replace(s + at, s + at + what.Length, with, null, r);
            }
            else
            {
                r.start = s + at;
                r.end = s + at + what.Length;
            }
            return true;
        }
    }
}
