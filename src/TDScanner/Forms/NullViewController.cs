/*
 * Acts as a view controller with no content: it reports inactive scroll bars with zero values,
 * ignores navigation, zoom and position changes, and finds no objects. Its only state is the
 * client size, and a change to it calls Invalidate. Any two instances are equal, which Clone and
 * GetHashCode keep consistent.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools.GraphicTools;

namespace SelvaRa.Scanner.Define.Forms
{
	internal class NullViewController:ViewController
	{
		/// <summary>
		/// Only stored state; it is an empty size until ClientSize is assigned.
		/// </summary>
		private Size clientSize;
		public NullViewController():base(null)
		{}

		#region ViewController Members

		public override Size ClientSize
		{
			get
			{
				return clientSize;
			}
			set
			{
				// Comparing first means that assigning an equal size makes no Invalidate call, so
				// only a real change does.
				if(this.clientSize!=value)
				{
					this.clientSize=value;
					this.Invalidate();
				}
			}
		}

		public override bool HScrollBarActive
		{
			get
			{
				return false;
			}
		}

		public override float HScrollBarLarge
		{
			get
			{
				return 0;
			}
		}

		public override float HScrollBarMaximum
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// The setter discards the value, so reading it back yields 0.
		/// </summary>
		public override float HScrollBarPosition
		{
			get
			{
				return 0;
			}
			set
			{}
		}

		public override float HScrollBarSmall
		{
			get
			{
				return 0;
			}
		}

		public override int PageNumber
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public override bool VScrollBarActive
		{
			get
			{
				return false;
			}
		}

		public override float VScrollBarLarge
		{
			get
			{
				return 0;
			}
		}

		public override float VScrollBarMaximum
		{
			get
			{
				return 0;
			}
		}

		public override float VScrollBarPosition
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public override float VScrollBarSmall
		{
			get
			{
				return 0;
			}
		}

		public override Zoom Zoom
		{
			get
			{
				// Builds a fresh WholePage zoom on every read, and the setter discards
				// assignments, so callers can't change the zoom through this controller.
				return new Zoom(ZoomMode.WholePage);
			}
			set
			{
				//ignore
			}
		}
		#endregion
		#region ViewController Members

		public override void ChangeZoom(System.Drawing.Point center, float scale)
		{
		}

		public override ViewController Clone()
		{
			// The new instance starts with an empty client size but still equals this one under
			// Equals.
			return new NullViewController();
		}

		public override void EnsureVisible(McControl control, bool alignTop)
		{
		}

		/// <summary>
		/// Equality depends only on the type, and the constant hash below keeps GetHashCode
		/// consistent with it.
		/// </summary>
		public override bool Equals(object o)
		{
			return o is NullViewController;
		}
		public override int GetHashCode()
		{
			return 0;
		}

		public override McControl GetObjectAt(Point point)
		{
			return null;
		}

		public override bool IsVisible(McControl control)
		{
			return false;
		}

		public override void MouseWheel(bool upDownFlag)
		{
		}

		public override VectorRect ObjectBounds2Screen(McControl control)
		{
			// Unlike the other members, this one throws rather than returning an empty value, so
			// callers must not ask for screen bounds here.
			throw new NotSupportedException("Operation is not supported by NullViewController");
		}

		public override void PageDown()
		{
		}

		public override void PageEnd()
		{
		}

		public override void PageHome()
		{
		}

		public override void PageUp()
		{
		}

		public override void Paint(System.Drawing.Graphics g)
		{
			using(Font font=new Font("Arial", 12))
			{
				using(StringFormat sf=new StringFormat())
				{
					sf.Alignment=StringAlignment.Center;
					sf.LineAlignment=StringAlignment.Center;
				}
			}
		}

		public override void PanView(float dx, float dy)
		{
		}

		public override Vector PointToScreen(Vector point)
		{
			// Maps every point to the origin.
			return new Vector(0, 0);
		}

		public override void ZoomIn(System.Drawing.Point center)
		{
		}

		public override void ZoomOut(System.Drawing.Point center)
		{
		}

		public override void ZoomWindow(System.Drawing.Rectangle rect)
		{
		}

		#endregion
    }
}
