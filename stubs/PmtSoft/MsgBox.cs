// Replacement for PmtSoft's library (PmtSoft.Windows.Forms.MsgBox), written from the program's calls:
// a message box over System.Windows.Forms.MessageBox. The program's callers of OKCancel test the
// answer for Yes/No (PubFuncs.cs), so OK is answered as Yes and Cancel as No.
using System;
using System.Linq;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    [Flags]
    public enum MsgBoxButton
    {
        OK = 1,
        Cancel = 2,
        Yes = 4,
        No = 8,
        OKCancel = OK | Cancel,
        YesNo = Yes | No,
        YesNoCancel = Yes | No | Cancel
    }

    public enum MsgBoxIcon
    {
        None,
        Information,
        Question,
        Warning,
        Exclamation,
        Error
    }

    public static class MsgBox
    {
        public static DialogResult Show(string text)
        {
            return Show(null, text, "", MsgBoxButton.OK, MsgBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(null, text, caption, MsgBoxButton.OK, MsgBoxIcon.None);
        }

        public static DialogResult Show(string text, MsgBoxButton buttons)
        {
            return Show(null, text, "", buttons, MsgBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, IWin32Window owner)
        {
            return Show(owner, text, caption, MsgBoxButton.OK, MsgBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MsgBoxButton buttons)
        {
            return Show(null, text, caption, buttons, MsgBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MsgBoxIcon icon)
        {
            return Show(null, text, caption, MsgBoxButton.OK, icon);
        }

        public static DialogResult Show(string text, string caption, MsgBoxButton buttons, MsgBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon);
        }

        private static DialogResult Show(IWin32Window owner, string text, string caption, MsgBoxButton buttons, MsgBoxIcon icon)
        {
            MessageBoxButtons b;
            if ((buttons & MsgBoxButton.YesNoCancel) == MsgBoxButton.YesNoCancel)
                b = MessageBoxButtons.YesNoCancel;
            else if ((buttons & MsgBoxButton.YesNo) == MsgBoxButton.YesNo)
                b = MessageBoxButtons.YesNo;
            else if ((buttons & MsgBoxButton.OKCancel) == MsgBoxButton.OKCancel)
                b = MessageBoxButtons.OKCancel;
            else
                b = MessageBoxButtons.OK;

            MessageBoxIcon i;
            switch (icon)
            {
                case MsgBoxIcon.Information: i = MessageBoxIcon.Information; break;
                case MsgBoxIcon.Question: i = MessageBoxIcon.Question; break;
                case MsgBoxIcon.Warning: i = MessageBoxIcon.Warning; break;
                case MsgBoxIcon.Exclamation: i = MessageBoxIcon.Exclamation; break;
                case MsgBoxIcon.Error: i = MessageBoxIcon.Error; break;
                default: i = MessageBoxIcon.None; break;
            }

            DialogResult res = MessageBox.Show(owner, text, caption, b, i);
            // Mono leaves the closed box owned by the form that was running (a dialog that is never disposed): freed here,
            // the box's finalizer does not lay that form out later from the finalizer thread
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                foreach (Form box in f.OwnedForms)
                    if (box.GetType().DeclaringType == typeof(MessageBox) && !box.Visible)
                        box.Dispose();
            if (b == MessageBoxButtons.OKCancel)
                res = res == DialogResult.OK ? DialogResult.Yes : DialogResult.No;
            return res;
        }
    }
}
