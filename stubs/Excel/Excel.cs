// Stand-in for Microsoft Excel's interop library (Microsoft.Office.Interop.Excel), a host program that cannot run
// here: only the members DbTools.ReadExcel names. Opening a workbook fails, as it does on a machine without Excel;
// no sheet is ever filled.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class ApplicationClass
    {
        private bool visible;
        private Workbooks workbooks = new Workbooks();

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        /// <summary>
        /// Does nothing, unlike Excel, whose Quit closes the application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            throw new NotSupportedException("Microsoft Excel is not installed: cannot open " + Filename);
        }

        public void Close()
        {
        }
    }

    public class Workbook
    {
        private Sheets worksheets = new Sheets();

        public Sheets Worksheets
        {
            get { return worksheets; }
        }
    }

    public class Sheets
    {
        private List<Worksheet> items = new List<Worksheet>();

        // 1-based, as in Excel
        public object this[object index]
        {
            get { return items[Convert.ToInt32(index) - 1]; }
        }
    }

    public class Worksheet
    {
        private Range cells = new Range();

        public Range Cells
        {
            get { return cells; }
        }

        public Range Columns
        {
            get { return cells; }
        }
    }

    // No workbook can be opened here, so every sheet is empty.
    public class Range
    {
        public int Count
        {
            get { return 0; }
        }

        public object this[object row, object column]
        {
            // Every cell gives this same empty range, unlike Excel, where it gives that one cell.
            get { return this; }
        }

        public object Value2
        {
            get { return null; }
        }
    }
}
