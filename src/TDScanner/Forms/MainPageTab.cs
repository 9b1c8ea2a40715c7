/*
 * Owner-drawn strip of page tabs laid out from left to right. Each tab's width is the larger of
 * MinTabWidth and its text width plus 8. OnPaint draws every tab and fills the selected one with
 * the window colour. OnMouseDown walks the same widths to find the clicked tab and sets Index,
 * which redraws the strip and raises IndexChanged only when the value changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaRa.Scanner.Define.Forms
{
	/// <summary>
	/// Strip of page tabs under the designer; clicking a tab changes Index.
	/// </summary>
	public class MainPageTab : Control
	{
		private string[] tabs = new string[0];
		private int index = 0;
		private int minTabWidth = 50;

		public event EventHandler IndexChanged;

		public MainPageTab()
		{
			// Double buffering avoids flicker, and ResizeRedraw repaints the whole strip when it
			// is resized.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer |
				ControlStyles.ResizeRedraw, true);
		}

		public string[] Tabs
		{
			get { return tabs; }
			set
			{
				tabs = value;
				Invalidate();
			}
		}

		public int Index
		{
			get { return index; }
			set
			{
				// Setting the current value again raises no event.
				if (index != value)
				{
					index = value;
					Invalidate();
					if (IndexChanged != null)
						IndexChanged(this, EventArgs.Empty);
				}
			}
		}

		public int MinTabWidth
		{
			get { return minTabWidth; }
			set
			{
				minTabWidth = value;
				Invalidate();
			}
		}

		private int TabWidth(Graphics g, int i)
		{
			// If the text measures 30 px, 30+8 is 38, so the default minimum of 50 wins.
			return Math.Max(minTabWidth, (int)g.MeasureString(tabs[i], Font).Width + 8);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(SystemBrushes.Control, ClientRectangle);
			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				int x = 0;
				for (int i = 0; i < tabs.Length; i++)
				{
					// Uses Height-1 so the bottom edge of the outline stays inside the control.
					Rectangle r = new Rectangle(x, 0, TabWidth(e.Graphics, i), Height - 1);
					if (i == index)
						e.Graphics.FillRectangle(SystemBrushes.Window, r);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
					e.Graphics.DrawString(tabs[i], Font, SystemBrushes.ControlText, r, sf);
					x += r.Width;
				}
			}
			base.OnPaint(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			using (Graphics g = CreateGraphics())
			{
				int x = 0;
				for (int i = 0; i < tabs.Length; i++)
				{
					x += TabWidth(g, i);
					// With widths of 50 and 70, a click at x=60 passes the first boundary (50) and
					// falls within the second (120), which selects index 1. A click past the last
					// tab changes nothing.
					if (e.X < x)
					{
						Index = i;
						break;
					}
				}
			}
			base.OnMouseDown(e);
		}
	}
}
