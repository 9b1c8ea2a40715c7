/*
 * Mouse mode for picking and editing controls on the current page. MouseDown chooses what the
 * gesture does, in this order: resize by a handle, frame selection over empty space, modifier
 * click, or move. It stores the starting state in dragMode, framing, oldBounds and oldLocations.
 * MouseMove applies the change live from that state, always measuring from the press point.
 * MouseUp either selects what the frame touches, or compares the controls with the stored state
 * and records one property command per real change. Then it resets dragMode.
 */
namespace SelvaRa.Scanner.Define.Forms
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using SelvaRa.Scanner.Commands;
	using SelvaRa.Scanner.Define.Objects;
	using SelvaRa.Scanner.Tools.GraphicTools;

	/// <summary>
	/// Selects controls with a click (Shift or Ctrl adds/removes one) or with a frame drawn on the page,
	/// moves the selected controls by dragging them and resizes a control by dragging one of its handles.
	/// Moves and resizes are recorded for undo when the button is released.
	/// </summary>
	class SelectMouseMode : MainMouseMode
	{
		/// <summary>
		/// None whenever no move or resize is in progress; set by MouseDown and reset by MouseUp.
		/// </summary>
		private DragMode dragMode = DragMode.None;
		/// <summary>
		/// True during a rubber-band selection that started on empty space or on the page itself.
		/// </summary>
		private bool framing = false;
		private Point downPoint;
		private Point lastPoint;
		/// <summary>
		/// The control whose handle is dragged, or the control clicked for a move; in a move its
		/// snapped position sets the offset for all.
		/// </summary>
		private McControl dragControl;
		/// <summary>
		/// Bounds before a resize, used both as the base of Resize and as the undo value.
		/// </summary>
		private VectorRect oldBounds;
		/// <summary>
		/// Maps each moved control to its Location at the press; moves are applied from these, so
		/// rounding does not build up over many mouse moves.
		/// </summary>
		private Hashtable oldLocations = new Hashtable();

		public SelectMouseMode()
		{
			this.cursor = Cursors.Default;
		}

		public override MainMouseMode Clone()
		{
			SelectMouseMode mode = new SelectMouseMode();
			mode.Designer = this.Designer;
			return mode;
		}

		/// <summary>
		/// Half size of a resize handle, in page units.
		/// </summary>
		private float HandleRadius
		{
			// Converts 4 screen pixels to page units; e.g. ScaleFactor 2 and zoom 0.5 give 4 / 2 /
			// 0.5 = 4.
			get { return 4f / ViewController.ScaleFactor / ViewController.Zoom.Scale; }
		}

		public override void MouseDown(MouseModeArgs e)
		{
			if (e.Button != MouseButtons.Left || this.Designer.Document == null)
				return;
			this.downPoint = e.Location;
			this.lastPoint = e.Location;

			McControl control;
			DragMode mode;
			// Handles are tested before hit-testing, so a handle lying over another control still
			// starts a resize.
			if (Selection.IsControllerPoint(ViewController.ScreenToPage(e.Location), out control, out mode, HandleRadius))
			{
				this.dragMode = mode;
				this.dragControl = control;
				this.oldBounds = control.Bounds;
				return;
			}

			control = ViewController.GetObjectAt(e.Location);
			// Without Shift or Ctrl the selection is cleared here, so a plain click on empty space
			// deselects even if the frame then catches nothing.
			if (control == null || control is McPage)
			{
				if (!e.Shift && !e.Control)
					Selection.Clear();
				this.framing = true;
				return;
			}
			// A modifier click only changes the selection; no drag starts.
			if (e.Shift || e.Control)
			{
				Selection.Select(control, true);
				return;
			}
			// Clicking a control that is already selected keeps the whole selection, so the group
			// moves together.
			if (!Selection.Selection.Contains(control))
				Selection.Select(control);
			this.dragMode = DragMode.Move;
			this.dragControl = control;
			this.oldLocations.Clear();
			foreach (McControl c in Selection.MainSelection)
				this.oldLocations[c] = c.Location;
		}

		public override void MouseMove(MouseModeArgs e)
		{
			// With no button held only the hover cursor is updated.
			if (e.Button != MouseButtons.Left)
			{
				if (this.Designer.Document != null)
					SetCursor(e.Location);
				return;
			}
			this.lastPoint = e.Location;
			if (this.dragMode == DragMode.Move)
			{
				// The offset is measured from the press point, not from the last move.
				Vector delta = ViewController.ScreenToPage(e.Location) - ViewController.ScreenToPage(this.downPoint);
				Vector mainOld = (Vector)this.oldLocations[this.dragControl];
				Vector mainNew = mainOld + delta;
				// Only the dragged control is snapped; e.g. from (12,5) snapped to (20,10), every
				// selected control shifts by (8,5), keeping their spacing.
				if (this.Designer.GridEnabled)
					mainNew = mainNew.Quant(this.Designer.GridStep, this.Designer.GridStep);
				foreach (DictionaryEntry entry in this.oldLocations)
					((McControl)entry.Key).Location = (Vector)entry.Value + (mainNew - mainOld);
			}
			else if (this.dragMode != DragMode.None)
			{
				Resize(ViewController.ScreenToPage(e.Location) - ViewController.ScreenToPage(this.downPoint));
			}
			else if (!this.framing)
			{
				// A plain move that is neither a drag nor a frame needs no repaint.
				return;
			}
			this.Designer.InvalidateView();
		}

		private void Resize(Vector delta)
		{
			DragMode m = this.dragMode;
			// Corner handles set two of these flags and side handles one.
			bool left = m == DragMode.ReSizeTL || m == DragMode.ReSizeL || m == DragMode.ReSizeBL;
			bool right = m == DragMode.ReSizeTR || m == DragMode.ReSizeR || m == DragMode.ReSizeBR;
			bool top = m == DragMode.ReSizeTL || m == DragMode.ReSizeT || m == DragMode.ReSizeTR;
			bool bottom = m == DragMode.ReSizeBL || m == DragMode.ReSizeB || m == DragMode.ReSizeBR;
			Vector topLeft = this.oldBounds.TopLeft;
			Vector bottomRight = this.oldBounds.BottomRight;
			float step = this.Designer.GridStep;
			bool snap = this.Designer.GridEnabled;
			// Each moved edge is snapped on its own axis; edges that are not moved keep their old
			// values even if they are off the grid.
			if (left)
			{
				topLeft.X += delta.X;
				if (snap) topLeft = topLeft.QuantX(step);
			}
			if (right)
			{
				bottomRight.X += delta.X;
				if (snap) bottomRight = bottomRight.QuantX(step);
			}
			if (top)
			{
				topLeft.Y += delta.Y;
				if (snap) topLeft = topLeft.QuantY(step);
			}
			if (bottom)
			{
				bottomRight.Y += delta.Y;
				if (snap) bottomRight = bottomRight.QuantY(step);
			}
			// If an edge is dragged past the opposite one, the rectangle flips instead of getting
			// a negative size.
			VectorRect rect = new VectorRect(topLeft, bottomRight - topLeft).PositiveRectangle();
			this.dragControl.Size = rect.Size;
			this.dragControl.Location = rect.Location;
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (e.Button != MouseButtons.Left)
				return;
			if (this.framing)
			{
				this.framing = false;
				Vector start = ViewController.ScreenToPage(this.downPoint);
				VectorRect frame = new VectorRect(start, ViewController.ScreenToPage(e.Location) - start).PositiveRectangle();
				ArrayList found = new ArrayList();
				foreach (McControl c in this.Designer.CurrentPage.Controls)
				{
					// Controls that merely touch the frame count, not only those fully inside it.
					if (frame.IntersectsWith(c.PageBounds))
						found.Add(c);
				}
				McControl[] controls = (McControl[])found.ToArray(typeof(McControl));
				// With Shift or Ctrl the found controls are added to the selection; without, an
				// empty result leaves the selection cleared at press.
				if (e.Shift || e.Control)
					Selection.AddRange(controls);
				else if (controls.Length > 0)
					Selection.Select(controls);
				this.Designer.UpdateView();
				return;
			}
			if (this.dragMode == DragMode.None)
				return;
			// The commands for one drag are recorded between BeginCommand and EndCommand.
			this.Designer.BeginCommand();
			if (this.dragMode == DragMode.Move)
			{
				foreach (DictionaryEntry entry in this.oldLocations)
				{
					McControl c = (McControl)entry.Key;
					// Only controls that actually moved get a command, so a click without movement
					// records none.
					if (c.Location != (Vector)entry.Value)
						this.Designer.AddCommand(new ChangePropertyCommand(c, "Location", c.Location, entry.Value));
				}
			}
			else
			{
				// Each command gets the new value first, then the old one.
				if (this.dragControl.Location != this.oldBounds.Location)
					this.Designer.AddCommand(new ChangePropertyCommand(this.dragControl, "Location", this.dragControl.Location, this.oldBounds.Location));
				if (this.dragControl.Size != this.oldBounds.Size)
					this.Designer.AddCommand(new ChangePropertyCommand(this.dragControl, "Size", this.dragControl.Size, this.oldBounds.Size));
			}
			this.Designer.EndCommand();
			// Reset so the next hover or drag does not continue this resize.
			this.dragMode = DragMode.None;
			this.Designer.UpdateView();
		}

		private void SetCursor(Point point)
		{
			McControl control;
			DragMode mode;
			if (Selection.IsControllerPoint(ViewController.ScreenToPage(point), out control, out mode, HandleRadius))
			{
				// The cursor follows the handle direction; away from handles, a field shows the
				// move cursor and anything else the default.
				if (mode == DragMode.ReSizeTL || mode == DragMode.ReSizeBR)
					this.cursor = Cursors.SizeNWSE;
				else if (mode == DragMode.ReSizeTR || mode == DragMode.ReSizeBL)
					this.cursor = Cursors.SizeNESW;
				else if (mode == DragMode.ReSizeL || mode == DragMode.ReSizeR)
					this.cursor = Cursors.SizeWE;
				else
					this.cursor = Cursors.SizeNS;
			}
			else if (ViewController.GetObjectAt(point) is McField)
				this.cursor = Cursors.SizeAll;
			else
				this.cursor = Cursors.Default;
		}

		public override void OnPaint(PaintEventArgs e)
		{
			if (this.framing)
				DrawFrame(e.Graphics, this.downPoint, this.lastPoint);
		}

		/// <summary>
		/// The frame between two screen points.
		/// </summary>
		internal static Rectangle Frame(Point a, Point b)
		{
			// Normalizes the two corners for any drag direction; e.g. (50,10) and (20,40) give
			// left 20, top 10, right 50, bottom 40.
			return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
		}

		/// <summary>
		/// Draws the dotted frame between two screen points.
		/// </summary>
		internal static void DrawFrame(Graphics g, Point a, Point b)
		{
			using (Pen pen = new Pen(Color.Black))
			{
				pen.DashStyle = DashStyle.Dot;
				g.DrawRectangle(pen, Frame(a, b));
			}
		}
	}
}
