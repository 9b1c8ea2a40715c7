// Stand-in for Microsoft Word's interop library (Microsoft.Office.Interop.Word), written from the program's calls:
// the document's window, the place where Word lets the user type. Here it is a control a host (the program's
// WordControl) embeds: a rich text box showing the main story, with buttons to underline or colour red (how a
// question's right answer is marked). What the program writes into the document is shown once it is done; what
// the user types or formats is taken back into the document when the program next reads the document.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    public class Window : UserControl
    {
        Document doc;
        RichTextBox box = new RichTextBox();
        ToolStrip bar = new ToolStrip();
        bool pushing, pushPending = true, edited;

        internal Window(Document doc)
        {
            this.doc = doc;
            box.Dock = DockStyle.Fill;
            box.AcceptsTab = true;
            box.HideSelection = false;
            box.Font = new System.Drawing.Font(CharFormat.Default.Name, CharFormat.Default.Size);
            box.TextChanged += delegate { if (!pushing) edited = true; };
            ToolStripButton underline = new ToolStripButton("U");
            underline.Font = new System.Drawing.Font(underline.Font, FontStyle.Underline);
            underline.ToolTipText = "Gạch chân";
            underline.Click += delegate { ToggleUnderline(); };
            bar.Items.Add(underline);
            ToolStripButton red = new ToolStripButton("A");
            red.ForeColor = Color.Red;
            red.ToolTipText = "Chữ đỏ";
            red.Click += delegate { ToggleRed(); };
            bar.Items.Add(red);
            Controls.Add(box);
            Controls.Add(bar);
        }

        void ToggleUnderline()
        {
            System.Drawing.Font f = box.SelectionFont ?? box.Font;
            box.SelectionFont = new System.Drawing.Font(f, f.Style ^ FontStyle.Underline);
            edited = true;
        }

        void ToggleRed()
        {
            box.SelectionColor = box.SelectionColor.ToArgb() == Color.Red.ToArgb() ? Color.Black : Color.Red;
            edited = true;
        }

        // The main story as the box shows it: same length, marks and breaks as new lines, cells as tabs.
        string ViewText()
        {
            Story st = doc.main;
            HashSet<int> rowEnds = st.RowEnds();
            char[] chars = new char[st.Length - 1];
            for (int i = 0; i < chars.Length; i++)
            {
                char c = st.Chars[i];
                if (c == '\r' || c == '\v' || c == '\f' || (c == '\a' && rowEnds.Contains(i))) c = '\n';
                else if (c == '\a') c = '\t';
                chars[i] = c;
            }
            return new string(chars);
        }

        internal void SchedulePush()
        {
            if (pushPending) return;
            pushPending = true;
            if (IsHandleCreated && !IsDisposed) BeginInvoke(new MethodInvoker(Push));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (pushPending) BeginInvoke(new MethodInvoker(Push));
        }

        void Push()
        {
            if (!pushPending || IsDisposed) return;
            pushPending = false;
            Story st = doc.main;
            pushing = true;
            try
            {
                int caret = box.SelectionStart;
                string text = ViewText();
                box.Text = text;
                int n = st.Length - 1;
                for (int i = 0; i < n; )
                {
                    CharFormat f = st.Formats[i];
                    int j = i + 1;
                    while (j < n && st.Formats[j].SameChar(f)) j++;
                    // a run's closing line break is left plain: the box would show its format on the next line's first letter
                    int k = text[j - 1] == '\n' ? j - 1 : j;
                    if (!f.SameChar(CharFormat.Default) && k > i)
                    {
                        box.Select(i, k - i);
                        box.SelectionFont = new System.Drawing.Font(f.Name, f.Size, Style(f));
                        if (f.Color != (int)WdColor.wdColorAutomatic)
                            box.SelectionColor = Color.FromArgb(f.Color & 0xFF, (f.Color >> 8) & 0xFF, (f.Color >> 16) & 0xFF);
                    }
                    i = j;
                }
                box.Select(Math.Min(caret, box.TextLength), 0);
            }
            finally
            {
                pushing = false;
                edited = false;
            }
        }

        static FontStyle Style(CharFormat f)
        {
            FontStyle s = FontStyle.Regular;
            if (f.Bold) s |= FontStyle.Bold;
            if (f.Italic) s |= FontStyle.Italic;
            if (f.Underline != WdUnderline.wdUnderlineNone) s |= FontStyle.Underline;
            return s;
        }

        // What the box shows at i, as a character format based on 'basis'.
        CharFormat Read(int i, CharFormat basis)
        {
            box.Select(i, 1);
            System.Drawing.Font font = box.SelectionFont ?? box.Font;
            Color color = box.SelectionColor;
            CharFormat f = basis.Clone();
            f.Bold = font.Bold;
            f.Italic = font.Italic;
            if (!font.Underline)
                f.Underline = WdUnderline.wdUnderlineNone;
            else if (basis.Underline == WdUnderline.wdUnderlineNone)
                f.Underline = WdUnderline.wdUnderlineSingle;
            f.Size = (float)Math.Round(font.SizeInPoints * 2) / 2;
            f.Color = color.IsEmpty || (color.R == 0 && color.G == 0 && color.B == 0)
                ? (int)WdColor.wdColorAutomatic : color.R | (color.G << 8) | (color.B << 16);
            return f;
        }

        internal void Pull()
        {
            if (!edited || pushing) return;
            edited = false;
            Story st = doc.main;
            string old = ViewText(), now = box.Text;
            int selStart = box.SelectionStart, selLength = box.SelectionLength;
            int p = 0, q = 0;
            while (p < old.Length && p < now.Length && old[p] == now[p]) p++;
            while (q < old.Length - p && q < now.Length - p && old[old.Length - 1 - q] == now[now.Length - 1 - q]) q++;

            List<CharFormat> middle = new List<CharFormat>();
            CharFormat basis = st.Formats[p > 0 ? p - 1 : p];
            for (int i = p; i < now.Length - q; i++)
                middle.Add(Read(i, basis));
            for (int i = 0; i < now.Length; i++)
            {
                if (i >= p && i < now.Length - q) continue;
                int k = i < p ? i : i - now.Length + old.Length;
                CharFormat f = Read(i, st.Formats[k]);
                if (!f.SameChar(st.Formats[k])) st.Formats[k] = f;
            }
            if (middle.Count > 0 || old.Length - q > p)
                st.Replace(p, old.Length - q, now.Substring(p, now.Length - q - p).Replace('\n', '\r'), middle, null);
            box.Select(selStart, selLength);
        }
    }
}
