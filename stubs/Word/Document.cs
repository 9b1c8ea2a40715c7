// Stand-in for Microsoft Word's interop library (Microsoft.Office.Interop.Word), written from the program's calls:
// a document is a main text story plus a header and a footer story. A story is a flat run of characters ending
// with the final paragraph mark '\r' (paragraphs end with '\r', table cells with '\a'), each character with its
// own format. Ranges over a story are live: they shift when the text before them is edited. Save() writes the
// document as RTF (a .doc Word and LibreOffice open).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    // Character format; the paragraph properties are kept on the paragraph mark.
    internal class CharFormat
    {
        public string Name = "Times New Roman";
        public float Size = 12;
        public bool Bold, Italic;
        public WdUnderline Underline = WdUnderline.wdUnderlineNone;
        public int Color = (int)WdColor.wdColorAutomatic;
        public float SpaceBefore, FirstLineIndent, LeftIndent;
        public WdParagraphAlignment Alignment = WdParagraphAlignment.wdAlignParagraphLeft;

        public static readonly CharFormat Default = new CharFormat();

        public CharFormat Clone()
        {
            return (CharFormat)MemberwiseClone();
        }

        public bool SameChar(CharFormat f)
        {
            return Name == f.Name && Size == f.Size && Bold == f.Bold && Italic == f.Italic
                && Underline == f.Underline && Color == f.Color;
        }
    }

    internal class Story
    {
        public Document Doc;
        public StringBuilder Chars = new StringBuilder("\r");
        public List<CharFormat> Formats = new List<CharFormat> { CharFormat.Default };
        public List<Table> Tables = new List<Table>();
        List<WeakReference> ranges = new List<WeakReference>();
        int purgeAt = 256;

        public Story(Document doc)
        {
            Doc = doc;
        }

        public int Length
        {
            get { return Chars.Length; }
        }

        public static bool IsMark(char c)
        {
            return c == '\r' || c == '\a';
        }

        public void Register(Range r)
        {
            if (ranges.Count >= purgeAt)
            {
                ranges.RemoveAll(w => !w.IsAlive);
                purgeAt = Math.Max(256, ranges.Count * 2);
            }
            ranges.Add(new WeakReference(r));
        }

        // Replaces [s,e) by text. Like Word, the final paragraph mark and a table cell's end mark at the end of
        // the replaced part are kept. The range 'self' (if any) then spans the new text and the kept marks.
        public void Replace(int s, int e, string text, List<CharFormat> fmts, Range self)
        {
            if (s > Length - 1) s = Length - 1;
            if (e > Length) e = Length;
            if (e < s) e = s;
            int kept = 0;
            if (e == Length)
            {
                e--;
                kept++;
            }
            if (e > s && Chars[e - 1] == '\a' && Chars.ToString(s, e - 1 - s).IndexOf('\a') < 0
                && Tables.Exists(t => t.range.start <= s && e - 1 < t.range.end))
            {
                e--;
                kept++;
            }
            if (e < s) e = s;
            int n = text.Length, len = e - s;
            if (fmts == null)
            {
                CharFormat f = (len > 0 || s == 0 || IsMark(Chars[s - 1])) ? Formats[s] : Formats[s - 1];
                fmts = new List<CharFormat>(n);
                for (int i = 0; i < n; i++) fmts.Add(f);
            }
            Chars.Remove(s, len);
            Chars.Insert(s, text);
            Formats.RemoveRange(s, len);
            Formats.InsertRange(s, fmts);

            foreach (WeakReference w in ranges)
            {
                Range r = w.Target as Range;
                if (r == null) continue;
                bool collapsed = r.start == r.end;
                r.start = ShiftStart(r.start, s, e, n, r.anchorStart);
                r.end = ShiftEnd(r.end, s, e, n, collapsed && !r.anchorStart);
                if (r.end < r.start) r.end = r.start;
            }
            if (self != null)
            {
                self.start = s;
                self.end = s + n + kept;
            }
            Doc.Changed(this);
        }

        static int ShiftStart(int p, int s, int e, int n, bool anchor)
        {
            if (p < s) return p;
            if (e == s) return (p == s && anchor) ? p : p + n;
            if (p >= e) return p + n - (e - s);
            return s;
        }

        static int ShiftEnd(int p, int s, int e, int n, bool collapsed)
        {
            if (p < s) return p;
            if (p == s) return (e == s && collapsed) ? p + n : p;
            if (e == s) return p + n;
            if (p >= e) return p + n - (e - s);
            return s + n;
        }

        // Changes one character in place (same length: ranges do not move).
        public void SetChar(int pos, char c)
        {
            Chars[pos] = c;
            Doc.Changed(this);
        }

        public void SetFormats(int s, int e, Action<CharFormat> change)
        {
            if (e > Length) e = Length;
            for (int i = s; i < e; i++)
            {
                CharFormat f = Formats[i].Clone();
                change(f);
                Formats[i] = f;
            }
            Doc.Changed(this);
        }

        // [start,end) of each paragraph overlapping [s,e); the end includes the mark.
        public List<int[]> ParagraphSpans(int s, int e)
        {
            List<int[]> list = new List<int[]>();
            int p = s;
            while (p > 0 && !IsMark(Chars[p - 1])) p--;
            do
            {
                int q = p;
                while (q < Length && !IsMark(Chars[q])) q++;
                if (q < Length) q++;
                list.Add(new int[] { p, q });
                p = q;
            } while (p < e && p < Length);
            return list;
        }

        // Positions of the table end-of-row marks (the last cell mark of each row).
        public HashSet<int> RowEnds()
        {
            HashSet<int> set = new HashSet<int>();
            Tables.RemoveAll(t => t.range.start >= t.range.end);
            foreach (Table t in Tables)
            {
                int k = 0;
                for (int i = t.range.start; i < t.range.end; i++)
                {
                    if (Chars[i] != '\a') continue;
                    if (k % t.cols == t.cols - 1) set.Add(i);
                    k++;
                }
            }
            return set;
        }
    }

    public class Document
    {
        internal Application app;
        internal Story main, header, footer;
        internal string path;
        internal float pageWidth = 595.3f, leftMargin = 90, rightMargin = 90;
        internal Window window;

        internal Document(Application app)
        {
            this.app = app;
            main = new Story(this);
            header = new Story(this);
            footer = new Story(this);
        }

        internal void Changed(Story story)
        {
            if (window != null && story == main) window.SchedulePush();
        }

        // Takes in what the user typed in the document's window before the program reads the document.
        internal void Sync()
        {
            if (window != null) window.Pull();
        }

        public Application Application
        {
            get { return app; }
        }

        /// <summary>
        /// SaveChanges is ignored and nothing is written, unlike Word, where wdSaveChanges saves
        /// the document before closing it; only Save() writes the file here.
        /// </summary>
        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            if (app.activeDocument == this) app.activeDocument = null;
        }

        public Range Content
        {
            get
            {
                Sync();
                return new Range(main, 0, main.Length);
            }
        }

        public Paragraphs Paragraphs
        {
            get { return Content.Paragraphs; }
        }

        public Tables Tables
        {
            get { return new Tables(this); }
        }

        public Sections Sections
        {
            get { return new Sections(this); }
        }

        public Shapes Shapes
        {
            get { return new Shapes(); }
        }

        public Fields Fields
        {
            get { return new Fields(); }
        }

        public PageSetup PageSetup
        {
            get { return new PageSetup(this); }
        }

        // The document's window, which a host control shows and the user types in.
        public Window ActiveWindow
        {
            get
            {
                if (window == null) window = new Window(this);
                return window;
            }
        }

        /// <summary>
        /// Always writes RTF as ASCII text to the path the document was opened from, whatever the
        /// file's extension, whereas Word saves in the document's own format.
        /// </summary>
        public void Save()
        {
            Sync();
            File.WriteAllText(path, Rtf.WriteDocument(this), Encoding.ASCII);
        }

        internal void Load(string file)
        {
            path = file;
            string text = File.ReadAllText(file);
            if (text.StartsWith("{\\rtf"))
                Rtf.ReadDocument(this, text);
            else if (text != "")
                throw new IOException("Không đọc được tệp " + file + " (chỉ đọc được tệp RTF).");
        }
    }

    public class Documents
    {
        Application app;

        internal Documents(Application app)
        {
            this.app = app;
        }

        /// <summary>
        /// Of all the arguments only FileName is used, and the file must be RTF or empty, else Load
        /// throws IOException; Word also honours ReadOnly, Visible, Format and the rest, and opens
        /// binary .doc files.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert,
            ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding,
            ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog,
            ref object XMLTransform)
        {
            Document doc = new Document(app);
            doc.Load(FileName.ToString());
            app.activeDocument = doc;
            app.Selection.range = new Range(doc.main, 0, 0);
            if (app.Visible) app.Show(doc);
            return doc;
        }

        public Document OpenOld(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert,
            ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format)
        {
            object missing = Type.Missing;
            return Open(ref FileName, ref ConfirmConversions, ref ReadOnly, ref AddToRecentFiles, ref PasswordDocument,
                ref PasswordTemplate, ref Revert, ref WritePasswordDocument, ref WritePasswordTemplate, ref Format,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
        }
    }

    public class Sections : IEnumerable
    {
        Document doc;

        internal Sections(Document doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Enumerates exactly one section, whereas Word yields one for each section of the
        /// document.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new Section[] { new Section(doc) }.GetEnumerator();
        }
    }

    public class Section
    {
        Document doc;

        internal Section(Document doc)
        {
            this.doc = doc;
        }

        public HeadersFooters Headers
        {
            get { return new HeadersFooters(doc.header); }
        }

        public HeadersFooters Footers
        {
            get { return new HeadersFooters(doc.footer); }
        }
    }

    public class HeadersFooters : IEnumerable
    {
        Story story;

        internal HeadersFooters(Story story)
        {
            this.story = story;
        }

        /// <summary>
        /// Yields a single header or footer over the whole story, whereas Word's collection holds
        /// the primary, first-page and even-page ones.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return new HeaderFooter[] { new HeaderFooter(story) }.GetEnumerator();
        }
    }

    public class HeaderFooter
    {
        Story story;

        internal HeaderFooter(Story story)
        {
            this.story = story;
        }

        public Range Range
        {
            get { return new Range(story, 0, story.Length); }
        }
    }

    // The stand-in keeps no drawing objects and no fields: both collections are empty.
    public class Shapes : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            return new Shape[0].GetEnumerator();
        }
    }

    public class Shape
    {
        /// <summary>
        /// Null here, whereas Word returns the shape's TextFrame object.
        /// </summary>
        public TextFrame TextFrame
        {
            get { return null; }
        }
    }

    public class TextFrame
    {
        /// <summary>
        /// Always 0 (false) in this stub; Word returns -1 when the frame holds text.
        /// </summary>
        public int HasText
        {
            get { return 0; }
        }

        public Range TextRange
        {
            get { return null; }
        }
    }

    public class Fields : IEnumerable
    {
        public int Count
        {
            get { return 0; }
        }

        public IEnumerator GetEnumerator()
        {
            return new Field[0].GetEnumerator();
        }
    }

    public class Field
    {
        /// <summary>
        /// Null here, whereas Word returns the range that holds the field's result.
        /// </summary>
        public Range Result
        {
            get { return null; }
        }
    }

    /// <summary>
    /// The three values only read the document's fields and cannot be set, whereas Word's PageSetup
    /// properties can also be assigned.
    /// </summary>
    public class PageSetup
    {
        Document doc;

        internal PageSetup(Document doc)
        {
            this.doc = doc;
        }

        public float PageWidth
        {
            get { return doc.pageWidth; }
        }

        public float LeftMargin
        {
            get { return doc.leftMargin; }
        }

        public float RightMargin
        {
            get { return doc.rightMargin; }
        }
    }
}
