/*
 * Paints the horizontal ruler as a gray track with a white page area inside the margins, an
 * optional lavender selection band, numbered major notches with minor notches between them, and a
 * gray bordered block over the free space at the left. Notch positions are measured from
 * FreeSpace+StartPage in steps of UnitSize*Step. Each major step is split into Divisions parts.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// Horizontal ruler above the page (the twin of VRuler).
	/// </summary>
	internal class HRuler:RulerBase
	{
		#region Constructor
		public HRuler()
		{
		}
		#endregion

		#region Painting
		protected override void Draw(PaintEventArgs e)
		{
			//Draw background
			e.Graphics.FillRectangle(SystemBrushes.ScrollBar, this.FreeSpace+this.StartPage, 0f, this.PageLenght, this.Height);

			//Draw page
			e.Graphics.FillRectangle(Brushes.White, this.FreeSpace+this.StartPage+this.NearMargin, 0f, this.PageLenght-this.FarMargin-this.NearMargin, this.Height);

			//Draw selection
			if(this.SelectionVisible)
				e.Graphics.FillRectangle(Brushes.Lavender, this.FreeSpace+this.SelectionStart, 0f, this.SelectionEnd-this.SelectionStart, this.Height);

			// The loop starts one step before the page origin so that notches left of the page are
			// drawn too. For example, StartPage=30 and UnitSize*Step=20 give a first i of
			// -(30/20)-1 = -2, at pos = FreeSpace-10. It stops at the last step that fits in the
			// width.
			for(int i=-(int)(this.StartPage/(UnitSize*Step))-1; i<=(int)((Width-this.FreeSpace-this.StartPage)/(UnitSize*Step));i++)
			{
				//Ruler text
				float pos=FreeSpace+this.StartPage+UnitSize*Step*i;
				string value=(i*Step).ToString();
				float textPos=pos+2;

				// Labels that would start inside the free space are skipped; the notches are drawn
				// there anyway and are covered afterwards.
				if(textPos>this.FreeSpace)
				{
					e.Graphics.DrawString(value, Font, Brushes.Black, textPos, 4, StringFormat.GenericDefault);
				}

				//Notches
				e.Graphics.DrawLine(Pens.Black, pos, Height, pos, Height-10);
				for(int j=1; j<Divisions; j++)
				{	
					float p=pos+UnitSize*Step/Divisions*j;
					e.Graphics.DrawLine(Pens.Black, p, Height, p, Height-6);
				}
			}

			//Draw free space
			if(this.FreeSpace>0)
			{
				// The free space is filled after the notches so that it hides every notch that ran
				// past its edge.
				e.Graphics.FillRectangle(SystemBrushes.ScrollBar, 0, 0, FreeSpace, this.Height-1);
				e.Graphics.DrawRectangle(Pens.Black, 0, 0, FreeSpace, this.Height-1);
			}
		}
		#endregion
	}
}
