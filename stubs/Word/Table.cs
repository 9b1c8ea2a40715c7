// Stand-in for Microsoft Word's interop library (Microsoft.Office.Interop.Word), written from the program's calls:
// tables. A table lives in its story as rows of cells, each cell ending with the end-of-cell mark '\a'; the
// table's live range says where it is. Saved, a table is written as tab-separated rows.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Tables
    {
        Document doc;

        internal Tables(Document doc)
        {
            this.doc = doc;
        }

        // The table replaces the range (a paragraph mark that must stay, stays after it).
        public Table Add(Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior,
            ref object AutoFitBehavior)
        {
            // DefaultTableBehavior and AutoFitBehavior are ignored here; Word applies them to the
            // new table's style and column widths.
            Story story = Range.story;
            Range at = new Range(story, Range.start, Range.end);
            if (at.start > 0 && !Story.IsMark(story.Chars[at.start - 1]))
            {
                at.InsertBefore("\r");
                at.start++;
            }
            at.Text = new string('\a', NumRows * NumColumns);
            Table table = new Table(doc, new Range(story, at.start, at.start + NumRows * NumColumns), NumRows, NumColumns);
            story.Tables.Add(table);
            return table;
        }
    }

    public class Table
    {
        Document doc;
        internal Range range;
        internal int rows, cols;
        internal float[] widths;
        Borders borders = new Borders();

        internal Table(Document doc, Range range, int rows, int cols)
        {
            this.doc = doc;
            this.range = range;
            range.anchorStart = true;
            this.rows = rows;
            this.cols = cols;
            widths = new float[cols];
            for (int i = 0; i < cols; i++)
                widths[i] = (doc.pageWidth - doc.leftMargin - doc.rightMargin) / cols;
        }

        public Application Application
        {
            get { return doc.app; }
        }

        public Range Range
        {
            get { return new Range(range.story, range.start, range.end); }
        }

        public Borders Borders
        {
            get { return borders; }
        }

        public Columns Columns
        {
            get { return new Columns(this); }
        }

        List<int> Marks()
        {
            List<int> marks = new List<int>();
            for (int i = range.start; i < range.end; i++)
                if (range.story.Chars[i] == '\a') marks.Add(i);
            return marks;
        }

        public Cell Cell(int Row, int Column)
        {
            // An out-of-range row or column throws ArgumentOutOfRangeException here; Word raises a
            // COMException.
            if (Row < 1 || Row > rows || Column < 1 || Column > cols)
                throw new ArgumentOutOfRangeException("Cell");
            List<int> marks = Marks();
            int k = (Row - 1) * cols + Column - 1;
            int start = k == 0 ? range.start : marks[k - 1] + 1;
            return new Cell(new Range(range.story, start, marks[k] + 1));
        }

        // Cells are separated by tabs, rows end with a paragraph mark; the table is gone.
        public Range ConvertToText(ref object Separator, ref object NestedTables)
        {
            List<int> marks = Marks();
            // Separator is ignored: cells always become tabs, where Word uses the separator it is
            // given.
            for (int k = 0; k < marks.Count; k++)
                range.story.SetChar(marks[k], k % cols == cols - 1 ? '\r' : '\t');
            range.story.Tables.Remove(this);
            return new Range(range.story, range.start, range.end);
        }
    }

    public class Cell
    {
        Range range;

        internal Cell(Range range)
        {
            this.range = range;
        }

        public Range Range
        {
            get { return range; }
        }

        public float LeftPadding { get; set; }

        public float RightPadding { get; set; }

        public WdCellVerticalAlignment VerticalAlignment { get; set; }

        // Merging is not kept: the cells stay apart.
        public void Merge(Cell MergeTo)
        {
        }
    }

    public class Columns : IEnumerable
    {
        Table table;

        internal Columns(Table table)
        {
            this.table = table;
        }

        public int Count
        {
            get { return table.cols; }
        }

        public Column this[int index]
        {
            // There is no range check here: a bad index fails only once Width is used, while
            // Word's Columns rejects it at once.
            get { return new Column(table, index); }
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 1; i <= table.cols; i++)
                yield return new Column(table, i);
        }
    }

    public class Column
    {
        Table table;
        int index;

        internal Column(Table table, int index)
        {
            this.table = table;
            this.index = index;
        }

        public float Width
        {
            get { return table.widths[index - 1]; }
            set { table.widths[index - 1] = value; }
        }
    }

    public class Borders
    {
        /// <summary>
        /// The value is only stored; unlike Word, nothing turns borders on or off.
        /// </summary>
        public int Enable { get; set; }
    }
}
