/*
 * Base class for the designer's mouse tools. Each subclass handles mouse down, move and up and
 * does its own painting. The base class supplies wheel zoom and draws the grab handles around the
 * selection. The static Pan, Select, ZoomIn and ZoomOut properties build a new mode object on
 * every read. A mode reaches the selection and the view only through Designer, so Designer must be
 * assigned before any mouse or paint call.
 */
namespace SelvaRa.Scanner.Define.Forms
{
	using System.Drawing;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using SelvaRa.Scanner.Define.Objects;

	abstract class MainMouseMode
	{
		/// <summary>
		/// Public so subclasses can change the cursor as their state changes; the base constructor
		/// starts each mode with the pan cursor.
		/// </summary>
		public Cursor cursor;
		private McDesigner designer;

		protected MainMouseMode()
		{
			this.cursor = McCursors.Pan;
		}

		public Cursor Cursor
		{
			get
			{
				return this.cursor;
			}
		}
		internal McDesigner Designer
		{
			get
			{
				return this.designer;
			}
			set
			{
				this.designer = value;
			}
		}
		public static MainMouseMode Pan
		{
			get
			{
				return new PanMouseMode();
			}
		}
		public static MainMouseMode Select
		{
			get
			{
				return new SelectMouseMode();
			}
		}
		public SelectionGroup Selection
		{
			get
			{
				return this.Designer.Selection;
			}
		}
		internal ViewController ViewController
		{
			get
			{
				return this.Designer.ViewController;
			}
		}
		public static MainMouseMode ZoomIn
		{
			get
			{
				return new ZoomInMouseMode();
			}
		}
		public static MainMouseMode ZoomOut
		{
			get
			{
				return new ZoomOutMouseMode();
			}
		}

		public abstract MainMouseMode Clone();
		private void DrawTracker(Graphics g, int x, int y, Color outerCircle)
		{
			// The handle is a 7x7 box centred on the point: for (20, 40) it spans 17..23 across
			// and 37..43 down.
			Rectangle rect = new Rectangle(x - 3, y - 3, 7, 7);
			if (rect.Width != 0 && rect.Height != 0)
			{
				using (Brush b = new SolidBrush(outerCircle))
				{
					g.FillEllipse(b, rect);
				}
				g.DrawEllipse(Pens.Black, rect);
			}
		}
		public abstract void MouseDown(MouseModeArgs e);
		public abstract void MouseMove(MouseModeArgs e);
		public abstract void MouseUp(MouseModeArgs e);
		public virtual void MouseWheel(MouseModeArgs e)
		{
			// Only a positive delta passes true; zero and negative deltas both pass false.
			if (e.Delta > 0)
			{
				this.ViewController.MouseWheel(true);
			}
			else
			{
				this.ViewController.MouseWheel(false);
			}
		}
		public abstract void OnPaint(PaintEventArgs e);
		public virtual void Paint(PaintEventArgs e)
		{
			// Subclass drawing runs first so the handles are painted on top of it.
			this.OnPaint(e);
			foreach (SelvaRa.Scanner.Define.Objects.McControl obj2 in Selection.Selection)
			{
				// Pages get no handles. Each other selected control gets four corner handles,
				// drawn darker for the main selection, and four pale handles at the edge
				// midpoints.
				if (!(obj2 is SelvaRa.Scanner.Define.Objects.McPage))
				{
					Rectangle rect = (Rectangle)this.ViewController.ObjectBounds2Screen(obj2);
					Color SteelBlue = Color.LightSteelBlue, Azure = Color.Azure;
					if (obj2 == this.Selection.Main)
						SteelBlue = Color.SteelBlue;

					DrawTracker(e.Graphics, rect.Left, rect.Top, SteelBlue);
					DrawTracker(e.Graphics, rect.Right, rect.Bottom, SteelBlue);
					DrawTracker(e.Graphics, rect.Right, rect.Top, SteelBlue);
					DrawTracker(e.Graphics, rect.Left, rect.Bottom, SteelBlue);

					// Integer division: Left 10 with Width 41 puts the midpoint at 30.
					int x = rect.Left + rect.Width / 2;
					int y = rect.Top + rect.Height / 2;

					DrawTracker(e.Graphics, rect.Left, y, Azure);
					DrawTracker(e.Graphics, rect.Right, y, Azure);
					DrawTracker(e.Graphics, x, rect.Top, Azure);
					DrawTracker(e.Graphics, x, rect.Bottom, Azure);




				}
			}

		}
	}
}
