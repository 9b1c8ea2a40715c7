// Stand-in for Microsoft Word's interop library (Microsoft.Office.Interop.Word), written from the program's calls:
// the Word application (version 11.0, i.e. Word 2003: the program then uses Find.Execute and Documents.Open), its
// documents and its selection. A visible application shows an opened document to the user: the file is handed
// to the desktop's opener, or, where there is none, shown in a window of its own.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        Documents documents;
        Selection selection;
        internal Document activeDocument;

        public Application()
        {
            documents = new Documents(this);
            selection = new Selection();
        }

        public string Version
        {
            get { return "11.0"; }
        }

        public bool Visible { get; set; }

        public Documents Documents
        {
            get { return documents; }
        }

        public Document ActiveDocument
        {
            get { return activeDocument; }
        }

        public Selection Selection
        {
            get { return selection; }
        }

        public Dialogs Dialogs
        {
            get { return new Dialogs(this); }
        }

        public void Activate()
        {
        }

        public float CentimetersToPoints(float Centimeters)
        {
            return Centimeters * 28.35f;
        }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            activeDocument = null;
        }

        internal void Show(Document doc)
        {
            try
            {
                Process.Start(new ProcessStartInfo(doc.path) { UseShellExecute = true });
            }
            catch
            {
                Form viewer = new Form();
                viewer.Text = Path.GetFileName(doc.path);
                viewer.Size = new System.Drawing.Size(800, 600);
                Window window = doc.ActiveWindow;
                window.Dock = DockStyle.Fill;
                viewer.Controls.Add(window);
                viewer.Show();
            }
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Selection
    {
        internal Range range;
        internal bool found;

        public int Start
        {
            get { return range == null ? 0 : range.start; }
        }

        public int End
        {
            get { return range == null ? 0 : range.end; }
        }

        public Find Find
        {
            get { return new Find(this); }
        }
    }

    public class Dialogs
    {
        Application app;

        internal Dialogs(Application app)
        {
            this.app = app;
        }

        public Dialog this[WdWordDialog index]
        {
            get { return new Dialog(app); }
        }
    }

    // The font dialog: the chosen font is given to the selection.
    public class Dialog
    {
        Application app;

        internal Dialog(Application app)
        {
            this.app = app;
        }

        public int Show(ref object TimeOut)
        {
            Range r = app.Selection.range;
            using (FontDialog dlg = new FontDialog())
            {
                if (r == null || dlg.ShowDialog() != DialogResult.OK) return 0;
                Font f = r.Font;
                f.Name = dlg.Font.Name;
                f.Size = dlg.Font.SizeInPoints;
                f.Bold = dlg.Font.Bold ? 1 : 0;
                f.Italic = dlg.Font.Italic ? 1 : 0;
                f.Underline = dlg.Font.Underline ? WdUnderline.wdUnderlineSingle : WdUnderline.wdUnderlineNone;
                return -1;
            }
        }
    }
}
