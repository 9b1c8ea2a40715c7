// Replacement for PmtSoft's library (PmtSoft.Windows.Forms.PmtDataGridView), written from the program's calls:
// a DataGridView whose rows can be filtered through the row filter of the bound table's view
// (the program always binds a DataTable).
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace PmtSoft.Windows.Forms
{
    public class PmtDataGridView : DataGridView
    {
        public PmtDataGridView(IContainer container)
        {
            container.Add(this);
        }

        public void Filter(string rowFilter)
        {
            ((DataTable)DataSource).DefaultView.RowFilter = rowFilter;
        }

        public void UnFilter()
        {
            Filter("");
        }
    }
}
