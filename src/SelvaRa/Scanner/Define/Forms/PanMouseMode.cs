/*
 * Drags the view with the left button. Pressing records the pointer and shows the pressed pan
 * cursor. Each move pans by the distance since the last event, and releasing restores the normal
 * cursor.
 */
namespace SelvaRa.Scanner.Define.Forms
{
	using System.Windows.Forms;

	class PanMouseMode : MainMouseMode
	{
		private int lastMouseX;
		private int lastMouseY;

		public PanMouseMode()
		{
			this.cursor = SelvaRa.Scanner.Define.Forms.McCursors.Pan;
		}

		public override MainMouseMode Clone()
		{
			PanMouseMode mode = new PanMouseMode();
			mode.Designer = this.Designer;
			return mode;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.lastMouseX = e.X;
				this.lastMouseY = e.Y;
				this.cursor = SelvaRa.Scanner.Define.Forms.McCursors.PanPressed;
			}
		}

		public override void MouseMove(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// A press at (100, 50) followed by a move to (110, 45) pans by (10, -5). Storing
				// the new point keeps the next step relative to this one.
				this.ViewController.PanView(e.X - this.lastMouseX, e.Y - this.lastMouseY);
				this.lastMouseX = e.X;
				this.lastMouseY = e.Y;
			}
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.cursor = SelvaRa.Scanner.Define.Forms.McCursors.Pan;
			}
		}

		public override void OnPaint(PaintEventArgs e)
		{
		}
	}
}
