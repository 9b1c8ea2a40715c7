/*
 * Holds one template page's layout for PrepareExec: mark positions, mark type, the field list in
 * sorted order and the page's first field index. The constructor sorts the page's fields, numbers
 * each FieldNum by its sorted position so that per-field matrices line up with ListFields, and
 * copies the marks.
 */
using System;
using System.Collections;
using System.Drawing;
using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner
{
	public class PageParams
	{
		public Point LeftMark = Point.Empty;
		public Point RightMark = Point.Empty;
		public Point BottMark = Point.Empty;
		public Point FormSize = Point.Empty;
		public Point DiffSize=Point.Empty;
		public ArrayList ListFields=null;
		public int MarkType = 0;
		public int StartIndex = 0;

		/// <summary>
		/// Sums Number over all fields, the total width of the answer string. ListFields must
		/// already be set.
		/// </summary>
		public int TotalFieldLength()
		{
			McField m;
			int result=0;
			foreach(object o in this.ListFields)
			{
				m=o as McField;
				result+=m.Number;
			}
			return result;
		}

		/// <summary>
		/// When the validity check fails and DemoCount is over 20, it returns early, so every field
		/// keeps its default and ListFields stays null.
		/// </summary>
		public PageParams(McTemplate tpl,int page)
		{            
            string hash = FreeImage.RandString();            
            PubVars.IsValid = (FreeImage.ToCmp(hash).Equals(FreeImage.FVXv3("MCTESTLITE", hash)));
            if (!PubVars.IsValid && PubVars.DemoCount>20)
                return;
			McPage showPage=tpl.Pages[page];
			Common.SortOnPage(ref showPage);
			// Renumbering changes the template's field objects themselves, and PrepareExec indexes
			// RelMatrix by these numbers.
			for(int i=0;i<showPage.Controls.Count;i++)
			{
				((McField)showPage.Controls[i]).FieldNum=i;
			}
			this.ListFields=new ArrayList(showPage.Controls);
			this.LeftMark=showPage.LeftMark;
			this.RightMark=showPage.RightMark;
			this.BottMark=showPage.BottMark;
			this.MarkType=showPage.MarkType;
			// For three-mark pages, the form size is the offset from the left mark, for example
			// left (100,50), right (1500,60) and bottom (110,2000) give (1400,1950).
			if(MarkType==3)
			{
				FormSize=new Point(this.RightMark.X-this.LeftMark.X,
					this.BottMark.Y-this.LeftMark.Y);
			}
			this.StartIndex=new ScannerUtils(tpl).GetStartFieldIdx(page);
		}		
	}
}
