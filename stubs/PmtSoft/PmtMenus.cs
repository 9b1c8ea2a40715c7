// Replacement for PmtSoft's library (PmtSoft.Windows.Forms menus), written from the program's calls:
// PmtContextMenu is a plain ContextMenu. PmtGraphicMenu decorated menus by drawing them with its Font
// and with icons from an ImageList; this plain version only keeps what it is given, so menus keep
// their standard look.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    public class PmtContextMenu : ContextMenu
    {
    }

    public class PmtGraphicMenu
    {
        private readonly List<Menu> menus = new List<Menu>();
        private readonly Dictionary<MenuItem, int> icons = new Dictionary<MenuItem, int>();
        private ImageList imageList;

        public Font Font { get; set; }

        public void Init(ContextMenu menu)
        {
            menus.Add(menu);
        }

        public void Init(MainMenu menu, ImageList images)
        {
            menus.Add(menu);
            imageList = images;
        }

        public void AddIcon(MenuItem item, int imageIndex)
        {
            icons[item] = imageIndex;
        }
    }
}
