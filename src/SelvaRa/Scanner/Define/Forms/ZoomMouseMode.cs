/*
 * Two designer mouse modes for zooming. The zoom-in mode records a left-button press in framing,
 * downPoint and lastPoint. Each move while framing updates lastPoint and asks the designer to
 * redraw, so OnPaint can draw the rubber-band frame. Release either zooms onto the frame or, for a
 * small drag, zooms in at the release point. The zoom-out mode acts only on a left-button release.
 */
namespace SelvaRa.Scanner.Define.Forms
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Zooms in around the point clicked, or onto the frame drawn with the mouse.
	/// </summary>
	class ZoomInMouseMode : MainMouseMode
	{
		/// <summary>
		/// True from a left-button press until its release; MouseMove and MouseUp ignore events
		/// while it is false, so a drag begun with another button does nothing.
		/// </summary>
		private bool framing = false;
		private Point downPoint;
		private Point lastPoint;

		public ZoomInMouseMode()
		{
			this.cursor = McCursors.ZoomIn;
		}

		public override MainMouseMode Clone()
		{
			// The clone shares only Designer and starts with framing false, so a drag in progress
			// is not carried over.
			ZoomInMouseMode mode = new ZoomInMouseMode();
			mode.Designer = this.Designer;
			return mode;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			this.framing = true;
			this.downPoint = e.Location;
			this.lastPoint = e.Location;
		}

		public override void MouseMove(MouseModeArgs e)
		{
			if (!this.framing)
				return;
			this.lastPoint = e.Location;
			// The cursor changes to the window-zoom shape once a drag moves and is reset at
			// MouseUp.
			this.cursor = McCursors.WindowZoom;
			this.Designer.InvalidateView();
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (e.Button != MouseButtons.Left || !this.framing)
				return;
			this.framing = false;
			this.cursor = McCursors.ZoomIn;
			// The frame runs from the press point to the release location, not to lastPoint.
			Rectangle rect = SelectMouseMode.Frame(this.downPoint, e.Location);
			// Both sides must exceed 4 pixels to count as a window; a 3 by 50 drag is treated as a
			// click and zooms in at the release point.
			if (rect.Width > 4 && rect.Height > 4)
				ViewController.ZoomWindow(rect);
			else
				ViewController.ZoomIn(e.Location);
		}

		public override void OnPaint(PaintEventArgs e)
		{
			if (this.framing)
				SelectMouseMode.DrawFrame(e.Graphics, this.downPoint, this.lastPoint);
		}
	}

	/// <summary>
	/// Zooms out around the point clicked.
	/// </summary>
	class ZoomOutMouseMode : MainMouseMode
	{
		public ZoomOutMouseMode()
		{
			this.cursor = McCursors.ZoomOut;
		}

		public override MainMouseMode Clone()
		{
			ZoomOutMouseMode mode = new ZoomOutMouseMode();
			mode.Designer = this.Designer;
			return mode;
		}

		public override void MouseDown(MouseModeArgs e)
		{
		}

		public override void MouseMove(MouseModeArgs e)
		{
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (e.Button == MouseButtons.Left)
				ViewController.ZoomOut(e.Location);
		}

		public override void OnPaint(PaintEventArgs e)
		{
		}
	}
}
