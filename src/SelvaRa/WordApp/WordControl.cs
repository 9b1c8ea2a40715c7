/*
 * A user control that hosts a Word document window through the Word interop library. LoadDocument
 * creates one Word application on first use and reuses it afterwards. It closes any open document
 * without saving, opens the new file, and docks that document's active window as the control's
 * only child before raising AfterRunWord. Dispose quits the application without saving.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace SelvaRa.WordApp
{
    /// <summary>
    /// Vùng soạn thảo Word đặt trên form: mở một tài liệu và hiện cửa sổ của nó.
    /// </summary>
    public class WordControl : UserControl
    {
        public static float WordFontSize = 12;

        public Microsoft.Office.Interop.Word.Application oWordApp;
        public Document oWordDoc;
        public string TemplateFileName = "";

        public event EventHandler AfterRunWord;

        public WordControl()
        {
        }

        public WordControl(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Mở bản sao trong Temp của tệp mẫu Templates\docName
        /// </summary>
        public void Navigate(string docName)
        {
            LoadDocument(WordCommon.GetNewDocument(docName));
        }

        public void LoadDocument(string fileName)
        {
            // Created on first use and kept, so later documents open in the same Application
            // object until Dispose.
            if (oWordApp == null)
                oWordApp = new ApplicationClass();
            object file = fileName;
            object missing = Type.Missing;
            if (oWordDoc != null)
            {
                // The previous document is closed with saveChanges false before the new one opens,
                // so any edits to it are discarded.
                object saveChanges = false;
                oWordDoc.Close(ref saveChanges, ref missing, ref missing);
                oWordDoc = null;
            }
            // Every optional argument of Documents.Open is passed by reference as Type.Missing, so
            // Word uses its own defaults for them.
            oWordDoc = oWordApp.Documents.Open(ref file, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing);
            // Set only after Open returns; if Open throws, this still names the previous file
            // while oWordDoc is already null.
            TemplateFileName = fileName;

            // Clearing first ensures the previous document's window does not stay next to the new
            // one.
            Controls.Clear();
            Control window = oWordDoc.ActiveWindow;
            window.Dock = DockStyle.Fill;
            Controls.Add(window);

            // Raised only once the window is in place, so handlers can already use oWordDoc.
            if (AfterRunWord != null)
                AfterRunWord(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            // Word is quit only when disposing is true, with saveChanges false so unsaved edits
            // are dropped; both references are then cleared.
            if (disposing && oWordApp != null)
            {
                object saveChanges = false;
                object missing = Type.Missing;
                oWordApp.Quit(ref saveChanges, ref missing, ref missing);
                oWordApp = null;
                oWordDoc = null;
            }
            base.Dispose(disposing);
        }
    }
}
