/*
 * Paints a vertical ruler from the layout values kept by the ruler base. It draws a gray band over
 * the page length, a white page inset by the margins, an optional lavender selection band, and
 * labelled ticks. The top free-space block is filled last, so it hides any ticks drawn above it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SelvaRa.Scanner.Define.Forms
{
	internal class VRuler:RulerBase
	{
		#region Constructor
		public VRuler()
		{
		}
		#endregion

		#region Painting
		protected override void Draw(PaintEventArgs e)
		{
			//Draw background
			e.Graphics.FillRectangle(SystemBrushes.ScrollBar, 0f, this.FreeSpace+this.StartPage, this.Width, this.PageLenght);

			//Draw page
			e.Graphics.FillRectangle(Brushes.White, 0f, this.FreeSpace+this.StartPage+this.NearMargin, this.Width, this.PageLenght-this.FarMargin-this.NearMargin);

			//Draw selection
			if(this.SelectionVisible)
				e.Graphics.FillRectangle(Brushes.Lavender, 0f, this.FreeSpace+this.SelectionStart, this.Width, this.SelectionEnd-this.SelectionStart);

			// Major tick i sits at FreeSpace+StartPage+i*UnitSize*Step. With StartPage 250 and
			// UnitSize*Step 100, i starts at -(2)-1 = -3, at position FreeSpace-50, so ticks
			// before the page origin also get drawn.
			for(int i=-(int)(this.StartPage/(UnitSize*Step))-1; i<=(int)((Height-this.FreeSpace-this.StartPage)/(UnitSize*Step));i++)
			{
				//Ruler text
				float pos=FreeSpace+this.StartPage+UnitSize*Step*i;
				string value=(i*Step).ToString();
				// The label is centred on its tick and drawn only if it starts below the
				// free-space block.
				float textPos=pos-Font.Height/2;

				if(textPos>this.FreeSpace)
				{
					e.Graphics.DrawString(value, Font, Brushes.Black, 4, textPos, StringFormat.GenericDefault);
				}

				//Notches
				e.Graphics.DrawLine(Pens.Black, Width, pos, Width-10, pos);
				// Divisions-1 shorter ticks split each major interval; with Divisions 0 or 1 none
				// are drawn.
				for(int j=1; j<Divisions; j++)
				{	
					float p=pos+UnitSize*Step/Divisions*j;
					e.Graphics.DrawLine(Pens.Black, Width, p, Width-6, p);
				}
			}

			//Draw free space
			if(this.FreeSpace>0)
			{
				e.Graphics.FillRectangle(SystemBrushes.ScrollBar, 0, 0, this.Width-1, FreeSpace);
				e.Graphics.DrawRectangle(Pens.Black, 0, 0, this.Width-1, FreeSpace);
			}
		}
		#endregion
	}
}
