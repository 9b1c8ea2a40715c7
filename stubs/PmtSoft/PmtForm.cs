// Replacement for PmtSoft's library (PmtSoft.Windows.Forms.PmtForm), written from the program's calls:
// the base form. Before a derived form's InitializeComponent runs it already holds a title strip
// (panelHeader, docked top, with lblTitle in it) and a status bar (stInfo, docked bottom, hidden
// until a form shows it) with two panels; derived designer code sets their properties.
using System.Drawing;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    public class PmtForm : Form
    {
        protected Panel panelHeader;
        protected PmtLabel lblTitle;
        protected StatusBar stInfo;
        protected StatusBarPanel statusBarPanel1;
        protected StatusBarPanel statusBarPanel2;

        public PmtForm()
        {
            panelHeader = new Panel();
            lblTitle = new PmtLabel();
            stInfo = new StatusBar();
            statusBarPanel1 = new StatusBarPanel();
            statusBarPanel2 = new StatusBarPanel();
            panelHeader.SuspendLayout();
            SuspendLayout();

            lblTitle.Location = new Point(0, 0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(300, 20);
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;

            panelHeader.Controls.Add(lblTitle);
            panelHeader.Dock = DockStyle.Top;
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new Size(300, 20);

            statusBarPanel1.AutoSize = StatusBarPanelAutoSize.Spring;
            stInfo.Dock = DockStyle.Bottom;
            stInfo.Name = "stInfo";
            stInfo.Panels.AddRange(new StatusBarPanel[] { statusBarPanel1, statusBarPanel2 });
            stInfo.ShowPanels = true;
            stInfo.Visible = false;

            Controls.Add(panelHeader);
            Controls.Add(stInfo);
            panelHeader.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
