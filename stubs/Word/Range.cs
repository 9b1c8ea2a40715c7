// Stand-in for Microsoft Word's interop library (Microsoft.Office.Interop.Word), written from the program's calls:
// Range (a live [Start,End) span of a story), its characters, words, paragraphs and font. Copy and Paste move the
// range as "Rich Text Format" through the clipboard, as Word does.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    public class Range
    {
        internal Story story;
        internal int start, end;
        internal bool anchorStart;

        internal Range(Story story, int start, int end)
        {
            this.story = story;
            this.start = Clamp(start);
            this.end = Math.Max(this.start, Clamp(end));
            story.Register(this);
        }

        int Clamp(int p)
        {
            return Math.Max(0, Math.Min(p, story.Length));
        }

        public int Start
        {
            get { return start; }
            set
            {
                start = Clamp(value);
                if (end < start) end = start;
            }
        }

        public int End
        {
            get { return end; }
            set
            {
                end = Clamp(value);
                if (start > end) start = end;
            }
        }

        public void SetRange(int Start, int End)
        {
            start = Clamp(Start);
            end = Math.Max(start, Clamp(End));
        }

        public string Text
        {
            get { return story.Chars.ToString(start, end - start); }
            set { story.Replace(start, end, value ?? "", null, this); }
        }

        public Document Document
        {
            get { return story.Doc; }
        }

        public Application Application
        {
            get { return story.Doc.app; }
        }

        public void Select()
        {
            story.Doc.app.Selection.range = new Range(story, start, end);
        }

        public void Copy()
        {
            // Only the RTF format is put on the clipboard, and anything already there is replaced.
            // Word's Copy also offers plain text, HTML and other formats, so after this stub's
            // Copy a reader asking the clipboard for plain text finds none.
            Clipboard.SetData(DataFormats.Rtf, Rtf.WriteRange(story, start, end));
        }

        public void Paste()
        {
            // Only RTF is taken from the clipboard. If there is none, the range and story stay as
            // they are, whereas Word's Paste also pastes plain text and other formats.
            object rtf = Clipboard.GetData(DataFormats.Rtf);
            if (rtf != null)
            {
                List<CharFormat> formats;
                string text = Rtf.Read(rtf.ToString(), out formats);
                story.Replace(start, end, text, formats, this);
            }
        }

        public void InsertBefore(string Text)
        {
            int pos = Math.Min(start, story.Length - 1);
            int e = end;
            story.Replace(pos, pos, Text, null, null);
            start = pos;
            end = e + Text.Length;
        }

        public void InsertAfter(string Text)
        {
            int pos = Math.Min(end, story.Length - 1);
            int s = Math.Min(start, pos);
            story.Replace(pos, pos, Text, null, null);
            start = s;
            if (end < pos + Text.Length) end = pos + Text.Length;
        }

        public void InsertParagraphAfter()
        {
            InsertAfter("\r");
        }

        public void Collapse(ref object Direction)
        {
            if (Direction is WdCollapseDirection && (WdCollapseDirection)Direction == WdCollapseDirection.wdCollapseEnd)
                start = end;
            else
                end = start;
        }

        public Characters Characters
        {
            get { return new Characters(this); }
        }

        public Words Words
        {
            get { return new Words(this); }
        }

        public Paragraphs Paragraphs
        {
            get { return new Paragraphs(this); }
        }

        public ParagraphFormat ParagraphFormat
        {
            get { return new ParagraphFormat(this); }
        }

        public Find Find
        {
            get { return new Find(this); }
        }

        public Tables Tables
        {
            // The collection is built from the whole document, not from this range. Word's
            // Range.Tables holds only the tables inside the range.
            get { return new Tables(story.Doc); }
        }

        public Font Font
        {
            get { return new Font(this); }
            set { value.ApplyTo(this); }
        }

        public WdUnderline Underline
        {
            get { return Font.Underline; }
            set { Font.Underline = value; }
        }

        // Only the horizontal position (points from the page's left edge) of the range's start is asked for; it is
        // laid out from the characters' font sizes, the line wrapping at the page's text width.
        public object get_Information(WdInformation Type)
        {
            // Type is never read, so every WdInformation value gives this estimated horizontal
            // position. Word answers each kind of information separately and measures with real
            // font metrics, not these fixed per-character widths.
            Document doc = story.Doc;
            float width = doc.pageWidth - doc.leftMargin - doc.rightMargin;
            int p = start;
            while (p > 0 && "\r\a\v\f".IndexOf(story.Chars[p - 1]) < 0) p--;
            float x = 0;
            for (; p < start; p++)
            {
                char c = story.Chars[p];
                float size = story.Formats[p].Size;
                if (c == '\t')
                    x = ((int)(x / 36) + 1) * 36;
                else if (" .,:;'!|il".IndexOf(c) >= 0)
                    x += size * 0.28f;
                else if (char.IsUpper(c))
                    x += size * 0.68f;
                else
                    x += size * 0.5f;
                if (x > width) x -= width;
            }
            return doc.leftMargin + x;
        }
    }

    public class Characters
    {
        Range range;

        internal Characters(Range range)
        {
            this.range = range;
        }

        public int Count
        {
            get { return range.end - range.start; }
        }

        public Range this[int index]
        {
            get
            {
                // An index outside 1..Count throws ArgumentOutOfRangeException here, whereas Word
                // raises a COMException.
                if (index < 1 || index > Count) throw new ArgumentOutOfRangeException("index");
                return new Range(range.story, range.start + index - 1, range.start + index);
            }
        }

        public Range First
        {
            get { return new Range(range.story, range.start, range.start + 1); }
        }

        public Range Last
        {
            get { return new Range(range.story, Math.Max(range.start, range.end - 1), range.end); }
        }
    }

    // A word is a run of letters or digits (or one other character) with the spaces after it.
    public class Words
    {
        Range range;

        internal Words(Range range)
        {
            this.range = range;
        }

        public Range First
        {
            get
            {
                var chars = range.story.Chars;
                int p = range.start, e = range.end;
                if (p < e && char.IsLetterOrDigit(chars[p]))
                    while (p < e && char.IsLetterOrDigit(chars[p])) p++;
                else if (p < e)
                    p++;
                while (p < e && chars[p] == ' ') p++;
                return new Range(range.story, range.start, p);
            }
        }

        public Range Last
        {
            get
            {
                var chars = range.story.Chars;
                int s = range.start, p = range.end;
                while (p > s && chars[p - 1] == ' ') p--;
                if (p > s && char.IsLetterOrDigit(chars[p - 1]))
                    while (p > s && char.IsLetterOrDigit(chars[p - 1])) p--;
                else if (p > s)
                    p--;
                return new Range(range.story, p, range.end);
            }
        }
    }

    public class Paragraphs
    {
        Range range;
        List<int[]> spans;

        internal Paragraphs(Range range)
        {
            this.range = range;
            spans = range.story.ParagraphSpans(range.start, range.end);
        }

        public int Count
        {
            get { return spans.Count; }
        }

        public Paragraph this[int index]
        {
            // No range check is made, so a bad index throws the list's
            // ArgumentOutOfRangeException, where Word raises a COMException.
            get { return new Paragraph(new Range(range.story, spans[index - 1][0], spans[index - 1][1])); }
        }

        public Paragraph Last
        {
            get { return this[Count]; }
        }

        public float SpaceBefore
        {
            get { return range.ParagraphFormat.SpaceBefore; }
            set { range.ParagraphFormat.SpaceBefore = value; }
        }

        public float FirstLineIndent
        {
            get { return range.ParagraphFormat.FirstLineIndent; }
            set { range.ParagraphFormat.FirstLineIndent = value; }
        }

        public WdParagraphAlignment Alignment
        {
            get { return range.ParagraphFormat.Alignment; }
            set { range.ParagraphFormat.Alignment = value; }
        }
    }

    public class Paragraph
    {
        Range range;

        internal Paragraph(Range range)
        {
            this.range = range;
        }

        public Range Range
        {
            get { return range; }
        }

        public ParagraphFormat Format
        {
            get { return new ParagraphFormat(range); }
        }

        public float SpaceBefore
        {
            get { return Format.SpaceBefore; }
            set { Format.SpaceBefore = value; }
        }
    }

    // Paragraph properties live on the paragraph marks of the paragraphs the range touches.
    public class ParagraphFormat
    {
        Range range;

        internal ParagraphFormat(Range range)
        {
            this.range = range;
        }

        CharFormat First()
        {
            List<int[]> spans = range.story.ParagraphSpans(range.start, range.end);
            return range.story.Formats[spans[0][1] - 1];
        }

        void Set(Action<CharFormat> change)
        {
            Story story = range.story;
            foreach (int[] span in story.ParagraphSpans(range.start, range.end))
                story.SetFormats(span[1] - 1, span[1], change);
        }

        public float SpaceBefore
        {
            get { return First().SpaceBefore; }
            set { Set(f => f.SpaceBefore = value); }
        }

        public float FirstLineIndent
        {
            get { return First().FirstLineIndent; }
            set { Set(f => f.FirstLineIndent = value); }
        }

        public float LeftIndent
        {
            get { return First().LeftIndent; }
            set { Set(f => f.LeftIndent = value); }
        }

        public WdParagraphAlignment Alignment
        {
            get { return First().Alignment; }
            set { Set(f => f.Alignment = value); }
        }
    }

    // The font of a range (read: the value all its characters share, else Word's wdUndefined), or a free-standing
    // font (FontClass) whose set values are given to a range by Range.Font = font.
    public class Font
    {
        const int Undefined = 9999999;
        Range range;
        string name;
        float? size;
        int? bold, italic, color;
        WdUnderline? underline;

        internal Font(Range range)
        {
            this.range = range;
        }

        protected Font()
        {
        }

        T Get<T>(Func<CharFormat, T> read, T mixed)
        {
            Story story = range.story;
            int s = Math.Min(range.start, story.Length - 1), e = Math.Max(range.end, s + 1);
            T value = read(story.Formats[s]);
            for (int i = s + 1; i < e && i < story.Length; i++)
                if (!Equals(read(story.Formats[i]), value)) return mixed;
            return value;
        }

        void Set(Action<CharFormat> change)
        {
            range.story.SetFormats(range.start, range.end, change);
        }

        internal void ApplyTo(Range r)
        {
            Font f = r.Font;
            if (name != null) f.Name = name;
            if (size.HasValue) f.Size = size.Value;
            if (bold.HasValue) f.Bold = bold.Value;
            if (italic.HasValue) f.Italic = italic.Value;
            if (color.HasValue) f.Color = (WdColor)color.Value;
            if (underline.HasValue) f.Underline = underline.Value;
        }

        public string Name
        {
            get { return range == null ? name : Get(f => f.Name, ""); }
            set { if (range == null) name = value; else Set(f => f.Name = value); }
        }

        public float Size
        {
            get { return range == null ? size ?? 0 : Get(f => f.Size, Undefined); }
            set { if (range == null) size = value; else Set(f => f.Size = value); }
        }

        public int Bold
        {
            get { return range == null ? bold ?? 0 : Get(f => f.Bold ? -1 : 0, Undefined); }
            set { if (range == null) bold = value; else Set(f => f.Bold = value != 0); }
        }

        public int Italic
        {
            get { return range == null ? italic ?? 0 : Get(f => f.Italic ? -1 : 0, Undefined); }
            set { if (range == null) italic = value; else Set(f => f.Italic = value != 0); }
        }

        public WdUnderline Underline
        {
            get { return range == null ? underline ?? 0 : Get(f => f.Underline, (WdUnderline)Undefined); }
            set { if (range == null) underline = value; else Set(f => f.Underline = value); }
        }

        public WdColor Color
        {
            get { return range == null ? (WdColor)(color ?? 0) : (WdColor)Get(f => f.Color, Undefined); }
            set { if (range == null) color = (int)value; else Set(f => f.Color = (int)value); }
        }
    }

    public class FontClass : Font
    {
        public FontClass()
        {
        }
    }
}
