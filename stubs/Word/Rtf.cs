// Stand-in for Microsoft Word's interop library (Microsoft.Office.Interop.Word), written from the program's calls:
// the RTF the stand-in reads (from the clipboard and from files) and writes (to the clipboard and on Save). Read:
// text, paragraphs, tabs, line and page breaks, Unicode and code-page characters, font name/size, bold, italic,
// underline, colour, paragraph indents/spacing/alignment, header and footer, page width and margins; tables become
// tab-separated rows; pictures, objects, styles and the like are skipped. Written: the same, 7-bit only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    internal static class Rtf
    {
        enum Dest { Text, Skip, FontTable, ColorTable, Header, Footer }

        class State
        {
            public Dest Dest;
            public CharFormat Format;
            public int Uc = 1;
            public int FontNo = -1;

            public State Copy()
            {
                return (State)MemberwiseClone();
            }
        }

        /// <summary>
        /// Footnotes, annotations and comments in this list are dropped along with their text,
        /// while Word keeps them as notes and comments of the document.
        /// </summary>
        static readonly string[] skipped = {
            "fonttbl", "colortbl", "stylesheet", "info", "pict", "object", "filetbl", "revtbl", "listtable",
            "listoverridetable", "rsidtbl", "generator", "xmlnstbl", "themedata", "colorschememapping",
            "latentstyles", "datastore", "nonshppict", "shp", "shpinst", "fldinst", "footnote", "annotation",
            "atnid", "atnauthor", "comment", "private", "xe", "tc", "bkmkstart", "bkmkend", "header", "headerl",
            "headerr", "headerf", "footer", "footerl", "footerr", "footerf", "pgdsctbl", "mmathPr", "userprops" };

        // Reads RTF into text and one format per character (for Paste).
        public static string Read(string rtf, out List<CharFormat> formats)
        {
            StringBuilder text = new StringBuilder();
            formats = new List<CharFormat>();
            Parse(rtf, text, formats, null, null, null);
            return text.ToString();
        }

        public static void ReadDocument(Document doc, string rtf)
        {
            StringBuilder[] texts = { new StringBuilder(), new StringBuilder(), new StringBuilder() };
            List<CharFormat>[] formats = { new List<CharFormat>(), new List<CharFormat>(), new List<CharFormat>() };
            float[] page = { doc.pageWidth, doc.leftMargin, doc.rightMargin };
            Parse(rtf, texts[0], formats[0], texts, formats, page);
            doc.pageWidth = page[0];
            doc.leftMargin = page[1];
            doc.rightMargin = page[2];
            Story[] stories = { doc.main, doc.header, doc.footer };
            for (int i = 0; i < stories.Length; i++)
            {
                if (texts[i].Length > 0 && texts[i][texts[i].Length - 1] == '\r')
                {
                    texts[i].Length--;
                    formats[i].RemoveAt(formats[i].Count - 1);
                }
                stories[i].Replace(0, stories[i].Length, texts[i].ToString(), formats[i], null);
            }
        }

        static void Parse(string rtf, StringBuilder text, List<CharFormat> formats,
            StringBuilder[] stories, List<CharFormat>[] storyFormats, float[] page)
        {
            Stack<State> stack = new Stack<State>();
            State st = new State { Dest = Dest.Text, Format = CharFormat.Default.Clone() };
            Dictionary<int, string> fonts = new Dictionary<int, string>();
            List<int> colors = new List<int>();
            int red = -1, green = -1, blue = -1;
            StringBuilder fontName = new StringBuilder();
            Encoding enc = Encoding.GetEncoding(28591);
            int defFont = 0, skip = 0;
            bool starred = false;
            CharFormat shared = null;

            Action<char> emit = c =>
            {
                if (skip > 0)
                {
                    skip--;
                    return;
                }
                if (st.Dest == Dest.FontTable)
                {
                    if (c == ';')
                    {
                        fonts[st.FontNo] = fontName.ToString().Trim();
                        fontName.Length = 0;
                    }
                    else
                        fontName.Append(c);
                    return;
                }
                if (st.Dest == Dest.ColorTable)
                {
                    if (c == ';')
                    {
                        colors.Add(red < 0 ? (int)WdColor.wdColorAutomatic : red | (green << 8) | (blue << 16));
                        red = green = blue = -1;
                    }
                    return;
                }
                if (st.Dest == Dest.Skip) return;
                StringBuilder t = text;
                List<CharFormat> f = formats;
                if (st.Dest == Dest.Header && stories != null)
                {
                    t = stories[1];
                    f = storyFormats[1];
                }
                else if (st.Dest == Dest.Footer && stories != null)
                {
                    t = stories[2];
                    f = storyFormats[2];
                }
                if (shared == null) shared = st.Format.Clone();
                t.Append(c);
                f.Add(shared);
            };

            int i = 0, n = rtf.Length;
            while (i < n)
            {
                char c = rtf[i++];
                if (c == '{')
                {
                    stack.Push(st);
                    st = st.Copy();
                    skip = 0;
                }
                else if (c == '}')
                {
                    if (stack.Count == 0) break;
                    st = stack.Pop();
                    shared = null;
                    skip = 0;
                    starred = false;
                }
                else if (c == '\\' && i < n)
                {
                    c = rtf[i];
                    if (char.IsLetter(c))
                    {
                        int ws = i;
                        while (i < n && char.IsLetter(rtf[i])) i++;
                        string word = rtf.Substring(ws, i - ws);
                        int ps = i;
                        if (i < n && (rtf[i] == '-' || char.IsDigit(rtf[i])))
                        {
                            i++;
                            while (i < n && char.IsDigit(rtf[i])) i++;
                        }
                        bool hasParam = i > ps;
                        int param = hasParam ? int.Parse(rtf.Substring(ps, i - ps), CultureInfo.InvariantCulture) : 1;
                        if (i < n && rtf[i] == ' ') i++;
                        if (word != "u" && skip > 0) skip = 0;
                        bool wasStarred = starred;
                        starred = false;

                        if (Array.IndexOf(skipped, word) >= 0 || wasStarred)
                        {
                            // Every header variant (headerl, headerr, headerf) goes into the one
                            // header story, and every footer variant into the one footer story, so
                            // several of them run together in one story. Word keeps left, right
                            // and first-page headers and footers apart.
                            if (word == "fonttbl") st.Dest = Dest.FontTable;
                            else if (word == "colortbl") st.Dest = Dest.ColorTable;
                            else if (word.StartsWith("header") && !wasStarred) st.Dest = Dest.Header;
                            else if (word.StartsWith("footer") && !wasStarred) st.Dest = Dest.Footer;
                            else st.Dest = Dest.Skip;
                            if ((st.Dest == Dest.Header || st.Dest == Dest.Footer) && stories == null)
                                st.Dest = Dest.Skip;
                            if (st.Dest == Dest.Header || st.Dest == Dest.Footer)
                                st.Format = CharFormat.Default.Clone();
                            continue;
                        }
                        if (st.Dest == Dest.FontTable)
                        {
                            if (word == "f") st.FontNo = param;
                            continue;
                        }
                        if (st.Dest == Dest.ColorTable)
                        {
                            if (word == "red") red = param;
                            else if (word == "green") green = param;
                            else if (word == "blue") blue = param;
                            if (red >= 0 && green < 0) green = 0;
                            if (red >= 0 && blue < 0) blue = 0;
                            continue;
                        }
                        switch (word)
                        {
                            case "ansicpg":
                                try { enc = Encoding.GetEncoding(param); } catch { }
                                break;
                            case "deff":
                                defFont = param;
                                break;
                            case "bin":
                                i += param;
                                break;
                            case "paperw":
                                if (page != null) page[0] = param / 20f;
                                break;
                            case "margl":
                                if (page != null) page[1] = param / 20f;
                                break;
                            case "margr":
                                if (page != null) page[2] = param / 20f;
                                break;
                            case "par":
                            case "sect":
                                emit('\r');
                                break;
                            case "row":
                                if (st.Dest == Dest.Text && text.Length > 0 && text[text.Length - 1] == '\t')
                                {
                                    text[text.Length - 1] = '\r';
                                }
                                else emit('\r');
                                break;
                            case "line": emit('\v'); break;
                            case "tab":
                            case "cell":
                            case "nestcell":
                                emit('\t');
                                break;
                            case "page": emit('\f'); break;
                            case "emdash": emit('\u2014'); break;
                            case "endash": emit('\u2013'); break;
                            case "bullet": emit('\u2022'); break;
                            case "lquote": emit('\u2018'); break;
                            case "rquote": emit('\u2019'); break;
                            case "ldblquote": emit('\u201C'); break;
                            case "rdblquote": emit('\u201D'); break;
                            case "uc": st.Uc = param; break;
                            case "u":
                                emit((char)(param < 0 ? param + 65536 : param));
                                skip = st.Uc;
                                break;
                            default:
                                CharFormat f = st.Format.Clone();
                                if (Format(f, word, hasParam, param, fonts, colors, defFont))
                                {
                                    st.Format = f;
                                    shared = null;
                                }
                                break;
                        }
                    }
                    else
                    {
                        i++;
                        if (c == '\'' && i + 1 < n)
                        {
                            byte b = byte.Parse(rtf.Substring(i, 2), NumberStyles.HexNumber);
                            i += 2;
                            emit(enc.GetString(new byte[] { b })[0]);
                        }
                        else if (c == '*') starred = true;
                        else if (c == '~') emit('\u00A0');
                        else if (c == '_') emit('-');
                        else if (c == '\r' || c == '\n') emit('\r');
                        else if (c == '\\' || c == '{' || c == '}') emit(c);
                    }
                }
                else if (c != '\r' && c != '\n')
                {
                    emit(c);
                }
            }
        }

        // Applies a character or paragraph control word; false if the word is not one of them.
        static bool Format(CharFormat f, string word, bool hasParam, int param, Dictionary<int, string> fonts,
            List<int> colors, int defFont)
        {
            bool on = !hasParam || param != 0;
            switch (word)
            {
                case "plain":
                    CharFormat d = CharFormat.Default;
                    f.Name = fonts.ContainsKey(defFont) ? fonts[defFont] : d.Name;
                    f.Size = d.Size;
                    f.Bold = f.Italic = false;
                    f.Underline = WdUnderline.wdUnderlineNone;
                    f.Color = d.Color;
                    return true;
                case "pard":
                    f.SpaceBefore = f.FirstLineIndent = f.LeftIndent = 0;
                    f.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
                    return true;
                case "b": f.Bold = on; return true;
                case "i": f.Italic = on; return true;
                case "ul":
                case "ulw":
                case "uld":
                case "uldash":
                case "ulth":
                case "ulwave":
                    // The word, dotted, dash, thick and wave underlines all become a single
                    // underline here, whereas Word keeps each of these underline kinds.
                    f.Underline = on ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
                    return true;
                case "uldb":
                    f.Underline = on ? WdUnderline.wdUnderlineDouble : WdUnderline.wdUnderlineNone;
                    return true;
                case "ulnone":
                    f.Underline = WdUnderline.wdUnderlineNone;
                    return true;
                case "cf":
                    f.Color = param > 0 && param < colors.Count ? colors[param] : (int)WdColor.wdColorAutomatic;
                    return true;
                case "fs":
                    f.Size = param / 2f;
                    return true;
                case "f":
                    if (fonts.ContainsKey(param)) f.Name = fonts[param];
                    return true;
                case "fi": f.FirstLineIndent = param / 20f; return true;
                case "li": f.LeftIndent = param / 20f; return true;
                case "sb": f.SpaceBefore = param / 20f; return true;
                case "ql": f.Alignment = WdParagraphAlignment.wdAlignParagraphLeft; return true;
                case "qc": f.Alignment = WdParagraphAlignment.wdAlignParagraphCenter; return true;
                case "qr": f.Alignment = WdParagraphAlignment.wdAlignParagraphRight; return true;
                case "qj": f.Alignment = WdParagraphAlignment.wdAlignParagraphJustify; return true;
            }
            return false;
        }

        // RTF of [s,e) of a story (for Copy).
        public static string WriteRange(Story story, int s, int e)
        {
            StringBuilder body = new StringBuilder();
            Fonts fonts = new Fonts(story, s, e);
            Body(body, story, s, e, fonts);
            return "{\\rtf1\\ansi\\ansicpg1252\\deff0" + fonts.Table() + "\r\n" + body + "}";
        }

        // The whole document (for Save).
        public static string WriteDocument(Document doc)
        {
            Fonts fonts = new Fonts(doc.main, 0, doc.main.Length);
            fonts.Add(doc.header, 0, doc.header.Length);
            fonts.Add(doc.footer, 0, doc.footer.Length);
            StringBuilder body = new StringBuilder();
            // The page height is always the same fixed value here, while Word writes the height
            // set for the document.
            body.Append("\\paperw" + Twips(doc.pageWidth) + "\\paperh16838\\margl" + Twips(doc.leftMargin)
                + "\\margr" + Twips(doc.rightMargin) + "\r\n");
            if (doc.header.Length > 1)
            {
                body.Append("{\\header ");
                Body(body, doc.header, 0, doc.header.Length, fonts);
                body.Append("}\r\n");
            }
            if (doc.footer.Length > 1)
            {
                body.Append("{\\footer ");
                Body(body, doc.footer, 0, doc.footer.Length, fonts);
                body.Append("}\r\n");
            }
            Body(body, doc.main, 0, doc.main.Length, fonts);
            return "{\\rtf1\\ansi\\ansicpg1252\\deff0" + fonts.Table() + "\r\n" + body + "}";
        }

        static int Twips(float points)
        {
            return (int)Math.Round(points * 20);
        }

        class Fonts
        {
            public List<string> Names = new List<string> { "Times New Roman" };
            public List<int> Colors = new List<int>();

            public Fonts(Story story, int s, int e)
            {
                Add(story, s, e);
            }

            public void Add(Story story, int s, int e)
            {
                for (int i = s; i < e; i++)
                {
                    CharFormat f = story.Formats[i];
                    if (!Names.Contains(f.Name)) Names.Add(f.Name);
                    if (f.Color != (int)WdColor.wdColorAutomatic && !Colors.Contains(f.Color)) Colors.Add(f.Color);
                }
            }

            public string Table()
            {
                StringBuilder sb = new StringBuilder("{\\fonttbl");
                for (int i = 0; i < Names.Count; i++)
                    sb.Append("{\\f" + i + "\\fnil\\fcharset0 " + Escape(Names[i]) + ";}");
                sb.Append("}{\\colortbl;");
                foreach (int c in Colors)
                    sb.Append("\\red" + (c & 0xFF) + "\\green" + ((c >> 8) & 0xFF) + "\\blue" + ((c >> 16) & 0xFF) + ";");
                sb.Append("}");
                return sb.ToString();
            }
        }

        static string Escape(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\' || c == '{' || c == '}')
                    sb.Append('\\').Append(c);
                else if (c > 127)
                    sb.Append("\\u" + (short)c + "?");
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        static void Body(StringBuilder sb, Story story, int s, int e, Fonts fonts)
        {
            HashSet<int> rowEnds = story.RowEnds();
            CharFormat run = null;
            bool paraStart = true;
            for (int i = s; i < e; i++)
            {
                if (paraStart)
                {
                    if (run != null) sb.Append('}');
                    run = null;
                    int m = i;
                    while (m < story.Length - 1 && !Story.IsMark(story.Chars[m])) m++;
                    CharFormat p = story.Formats[m];
                    sb.Append("\\pard");
                    if (p.FirstLineIndent != 0) sb.Append("\\fi" + Twips(p.FirstLineIndent));
                    if (p.LeftIndent != 0) sb.Append("\\li" + Twips(p.LeftIndent));
                    if (p.SpaceBefore != 0) sb.Append("\\sb" + Twips(p.SpaceBefore));
                    if (p.Alignment == WdParagraphAlignment.wdAlignParagraphCenter) sb.Append("\\qc");
                    if (p.Alignment == WdParagraphAlignment.wdAlignParagraphRight) sb.Append("\\qr");
                    if (p.Alignment == WdParagraphAlignment.wdAlignParagraphJustify) sb.Append("\\qj");
                    sb.Append(' ');
                    paraStart = false;
                }
                CharFormat f = story.Formats[i];
                if (run == null || !run.SameChar(f))
                {
                    if (run != null) sb.Append('}');
                    run = f;
                    sb.Append("{\\plain\\f" + fonts.Names.IndexOf(f.Name) + "\\fs" + (int)Math.Round(f.Size * 2));
                    if (f.Bold) sb.Append("\\b");
                    if (f.Italic) sb.Append("\\i");
                    // Only single and double underline are written, so a character with any other
                    // WdUnderline value is saved with no underline, unlike Word.
                    if (f.Underline == WdUnderline.wdUnderlineSingle) sb.Append("\\ul");
                    if (f.Underline == WdUnderline.wdUnderlineDouble) sb.Append("\\uldb");
                    if (f.Color != (int)WdColor.wdColorAutomatic) sb.Append("\\cf" + (fonts.Colors.IndexOf(f.Color) + 1));
                    sb.Append(' ');
                }
                char c = story.Chars[i];
                // Table cell and row marks are written as tabs and paragraph ends, so a table is
                // saved as tab-separated text, whereas Word writes RTF table rows and cells.
                if (c == '\r' || (c == '\a' && rowEnds.Contains(i)))
                {
                    sb.Append("\\par\r\n");
                    paraStart = true;
                }
                else if (c == '\t' || c == '\a') sb.Append("\\tab ");
                else if (c == '\v') sb.Append("\\line ");
                else if (c == '\f') sb.Append("\\page ");
                else if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c > 127) sb.Append("\\u" + (short)c + "?");
                else if (c >= ' ') sb.Append(c);
            }
            if (run != null) sb.Append('}');
        }
    }
}
