// Replacement for PmtSoft's library (PmtSoft.Windows.Forms menus), written from the program's calls:
// PmtContextMenu is a plain ContextMenu. PmtGraphicMenu decorated menus by drawing them with its Font
// and with icons from an ImageList; this plain version leaves the menus it is given as they are, so
// they keep their standard look.
using System.Drawing;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    public class PmtContextMenu : ContextMenu
    {
    }

    public class PmtGraphicMenu
    {
        public Font Font { get; set; }

        public void Init(ContextMenu menu)
        {
        }

        public void Init(MainMenu menu, ImageList images)
        {
        }

        public void AddIcon(MenuItem item, int imageIndex)
        {
        }
    }
}
