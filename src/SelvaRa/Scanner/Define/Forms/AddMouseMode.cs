/*
 * Mouse mode that places a new template control. A left press starts a rubber-band frame, and
 * moves repaint it. On release the frame is converted to page coordinates, normalized and, if the
 * grid is on, snapped. The control is then created (or the preset field reused), named, sized,
 * added to the current page and recorded as an AddCommand for undo. After that it is selected and
 * the designer returns to Select mode.
 */
namespace SelvaRa.Scanner.Define.Forms
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using SelvaRa.Scanner.Commands;
	using SelvaRa.Scanner.Define.Objects;
	using SelvaRa.Scanner.Tools.GraphicTools;

	/// <summary>
	/// Adds a control to the current page in the frame drawn with the mouse (at least one grid step wide and high),
	/// selects it and goes back to the select mode.
	/// </summary>
	class AddMouseMode : MainMouseMode
	{
		/// <summary>
		/// Type instantiated for each new control and used as the prefix for its generated name.
		/// </summary>
		private Type controlType;
		/// <summary>
		/// Preset field placed instead of a new instance; when null, a new control is created on
		/// each release.
		/// </summary>
		private McControl newControl;
		/// <summary>
		/// True from a left press until release; it gates MouseMove, MouseUp and the frame drawing.
		/// </summary>
		private bool adding = false;
		private Point downPoint;
		private Point lastPoint;

		public AddMouseMode(Type controlType)
		{
			this.controlType = controlType;
			this.cursor = McCursors.Pen;
		}

		public AddMouseMode(McField control)
		{
			this.controlType = control.GetType();
			this.newControl = control;
			this.cursor = McCursors.Pen;
		}

		/// <summary>
		/// Copies the type, preset control and designer, but not any drag in progress.
		/// </summary>
		public override MainMouseMode Clone()
		{
			AddMouseMode mode = new AddMouseMode(this.controlType);
			mode.newControl = this.newControl;
			mode.Designer = this.Designer;
			return mode;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			// Other buttons or no open document leave adding false, so later moves and releases do
			// nothing.
			if (e.Button != MouseButtons.Left || this.Designer.Document == null)
				return;
			this.adding = true;
			this.downPoint = e.Location;
			this.lastPoint = e.Location;
		}

		public override void MouseMove(MouseModeArgs e)
		{
			if (!this.adding)
				return;
			this.lastPoint = e.Location;
			this.Designer.InvalidateView();
		}

		public override void MouseUp(MouseModeArgs e)
		{
			if (e.Button != MouseButtons.Left || !this.adding)
				return;
			this.adding = false;
			Vector start = ViewController.ScreenToPage(this.downPoint);
			// PositiveRectangle lets the frame be dragged in any direction.
			VectorRect rect = new VectorRect(start, ViewController.ScreenToPage(e.Location) - start).PositiveRectangle();
			float step = this.Designer.GridStep;
			if (this.Designer.GridEnabled)
				rect = rect.Quant(step, step);
			// Enforces the minimum even with the grid off; e.g. step 10 and a 4-unit-wide drag
			// gives width 10.
			rect.Width = Math.Max(rect.Width, step);
			rect.Height = Math.Max(rect.Height, step);

			McPage page = this.Designer.CurrentPage;
			McControl control = this.newControl != null ? this.newControl : (McControl)Activator.CreateInstance(this.controlType);
			// The name comes from the type name even when a preset field is placed.
			control.Name = this.Designer.GetNewName(this.controlType.Name);
			if (control is McField)
				this.Designer.SetFieldDefault(page.Controls.Count, (McField)control);
			control.Size = rect.Size;
			control.Location = rect.Location;
			page.Controls.Add(control);
			// Recorded after the add, so IndexOf finds the control's actual position for undo.
			this.Designer.AddCommand(new AddCommand(control, page.Controls, page.Controls.IndexOf(control)));
			Selection.Select(control);
			this.Designer.MouseMode = MainMouseMode.Select;
		}

		public override void OnPaint(PaintEventArgs e)
		{
			if (this.adding)
				SelectMouseMode.DrawFrame(e.Graphics, this.downPoint, this.lastPoint);
		}
	}
}
