// Replacement for PmtSoft's library (PmtSoft.Windows.Forms.WaitingForm), written from the program's calls:
// DoWaiting() shows a small "please wait" window and the wait cursor while a long job runs;
// StopWaiting() closes it.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    public class WaitingForm : Form
    {
        private static WaitingForm current;
        private static Form owner;

        private WaitingForm()
        {
            Label lbl = new Label();
            lbl.Dock = DockStyle.Fill;
            lbl.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            lbl.ForeColor = Color.Navy;
            lbl.Text = "Đang xử lý, xin chờ...";
            lbl.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lbl);
            BackColor = Color.FromArgb(255, 255, 192);
            ClientSize = new Size(240, 60);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        public static void DoWaiting()
        {
            if (current == null)
            {
                owner = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.ContainsFocus);
                current = new WaitingForm();
                current.Show();
            }
            current.Refresh();
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void StopWaiting()
        {
            if (current != null)
            {
                current.Close();
                current.Dispose();
                current = null;
                // Mono focuses the shown window and, once it is closed, no control at all: the form gets the focus back
                if (owner != null) owner.Focus();
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
