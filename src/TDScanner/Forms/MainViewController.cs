/*
 * Shows one page of a template document in a zoomable view. It paints the page bitmap, an optional
 * grid, margin lines, outlines and the page's controls, and converts between screen and page
 * coordinates. Only vertical scrolling is modelled: Origin.Y is the screen offset of the page top.
 * The scroll bar properties, paging and wheel methods all read or move it, keeping a 4-pixel gap
 * at the top and bottom. Changing the page number or the bounds flag repaints the view.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools.GraphicTools;


namespace SelvaRa.Scanner.Define.Forms
{
	internal class MainViewController:StandardViewController
	{
		/// <summary>
		/// Index of the shown page; EnsureVisible assigns this field directly rather than through
		/// the PageNumber setter.
		/// </summary>
		private int pageNumber;
		private bool showObjectBounds;

		public MainViewController(McTemplate document):base(document)
		{
			this.showObjectBounds=false;
			this.pageNumber=0;
		}

		public override int PageNumber
		{
			get
			{
				return pageNumber;
			}

			set
			{
				if(this.pageNumber!=value)
				{
					this.pageNumber=value;
					this.Invalidate();
				}
			}
		}

		public bool ShowObjectBounds
		{
			get
			{
				return this.showObjectBounds;
			}
			set
			{
				if(this.showObjectBounds!=value)
				{
					this.showObjectBounds=value;
					this.Invalidate();
				}
			}
		}

		#region ViewController Members

		protected override Vector VisibleAreaSize
		{
			get
			{
				return CurrentPage.TemplateSize;
			}
		}

		protected override Vector VisibleAreaSizeToScreen
		{
			get
			{
				return Size2Screen(this.VisibleAreaSize);
			}
		}

		public override bool VScrollBarActive
		{
			get
			{
				// Scrolling is needed when the scaled page is taller than the client height less
				// the 4-pixel gap, or when the client has no height.
				if(ClientSize.Height-4<VisibleAreaSizeToScreen.Height || ClientSize.Height<=0)
					return true;
				else
					return false;
			}
		}

		public override float VScrollBarLarge
		{
			get
			{
				if(!VScrollBarActive)
					return 1f;
				else
					return ClientSize.Height*vUnitSize();
			}
		}

		public override float VScrollBarMaximum
		{
			get
			{
				if(!VScrollBarActive)
					return 0;
				else
					return ClientSize.Height;
			}
		}

		/// <summary>
		/// Maps Origin.Y onto 0..ClientSize.Height. Client 400 with page 1200: PageHome puts
		/// Origin.Y at 4, giving 0. PageEnd puts it at 400-4-1200 = -804, giving (4+804)*400/808 =
		/// 400.
		/// </summary>
		public override float VScrollBarPosition
		{
			get
			{
				if(!VScrollBarActive)
					return 0;
				else
					return Math.Max((4-Origin.Y)*vUnitSize(), 0);
			}
			set
			{
				if(VScrollBarActive)
				{
					if(value<0)
						value=0;
					if(value>VScrollBarMaximum)
						value=VScrollBarMaximum;

					// Inverse of the getter, applied after clamping to the scroll range.
					Origin=new Vector(Origin.X, 4-value/vUnitSize());
				}
			}
		}

		public override float VScrollBarSmall
		{
			get
			{
				if(!VScrollBarActive)
					return 1f;
				return vUnitSize();
			}
		}
		#endregion

		#region ViewController Members

		/// <summary>
		/// Copies the client size, page, zoom and origin; ShowObjectBounds keeps its constructor
		/// default of false.
		/// </summary>
		public override ViewController Clone()
		{
			MainViewController viewController=new MainViewController(this.Document);
			viewController.ClientSize=this.ClientSize;
			viewController.PageNumber=this.PageNumber;
			viewController.Zoom=this.Zoom;
			viewController.Origin=Origin;
			return viewController;
		}

		void DrawGrid(Graphics g)
		{
			//Draw lines
			float gridStep=Document.GridStep;
			// Pen width is divided by the horizontal DPI so lines stay thin under the Document
			// page unit set by Paint.
			using(Pen gridPen=new Pen(Color.Lavender, 1f/g.DpiX))
			{
				// Lines start one step in and stop before the far edge, so none lies on the page
				// outline.
				for(float x=gridStep; x<this.CurrentPage.TemplateSize.Width; x+=gridStep)
				{
					g.DrawLine(gridPen, x, 0, x, this.CurrentPage.TemplateSize.Height);
				}
				for(float y=gridStep; y<this.CurrentPage.TemplateSize.Height; y+=gridStep)
				{
					g.DrawLine(gridPen, 0, y, this.CurrentPage.TemplateSize.Width, y);
				}
			}
		}
		void DrawMargins(Graphics g)
		{
			using(Pen marginPen=new Pen(Color.Pink, 1f/g.DpiX))
			{
				//Vertical left
				g.DrawLine(marginPen, this.CurrentPage.Margins.Left, 0, this.CurrentPage.Margins.Left, this.CurrentPage.TemplateSize.Height);
				//Vertical right
				g.DrawLine(marginPen, this.CurrentPage.Size.Width-this.CurrentPage.Margins.Right, 0, this.CurrentPage.Size.Width-this.CurrentPage.Margins.Right, this.CurrentPage.Size.Height);
				//Horizontal upper
				g.DrawLine(marginPen, 0 ,this.CurrentPage.Margins.Top, this.CurrentPage.TemplateSize.Width, this.CurrentPage.Margins.Top);
				//Horizontal lower
				g.DrawLine(marginPen, 0 ,this.CurrentPage.Size.Height-this.CurrentPage.Margins.Bottom, this.CurrentPage.Size.Width, this.CurrentPage.Size.Height-this.CurrentPage.Margins.Bottom);
			}
		}
		public override void EnsureVisible(McControl control, bool alignTop)
		{
			// Switches to the control's page before MakeVisible works on it.
			if(control.Page!=CurrentPage)
				pageNumber=Document.Pages.IndexOf(control.Page);
			MakeVisible(control, alignTop);
		}

		public override bool Equals(object o)
		{
			if(!(o is MainViewController))
				return false;
			
			MainViewController viewController=o as MainViewController;
			// Two controllers are equal when zoom scale and mode, origin, page number and document
			// all match.
			if(viewController.Zoom.Scale!=this.Zoom.Scale)
				return false;
			if(viewController.Zoom.Mode!=this.Zoom.Mode)
				return false;
			if(viewController.Origin!=Origin)
				return false;
			if(viewController.PageNumber!=PageNumber)
				return false;
			if(viewController.Document!=Document)
				return false;

			return true;
		}
		public override int GetHashCode()
		{
			// A constant hash stays consistent with Equals, whose compared values can all change
			// after hashing.
			return 0;
		}

		public override McControl GetObjectAt(Point point)
		{
			// Screen point is converted to page coordinates, then hit-tested against the current
			// page's controls.
			return CurrentPage.ControlAt(Point2Page(point));
		}

		#endregion
		/// <summary>
		/// Ratio of client height to the scroll overflow: page height minus client height, plus 8
		/// for both 4-pixel gaps. This ratio sets the 0..ClientSize.Height scroll range.
		/// </summary>
		private float vUnitSize()
		{
			return Math.Max(ClientSize.Height/(VisibleAreaSizeToScreen.Height-ClientSize.Height+8), 0);
		}
		public override bool IsVisible(McControl control)
		{
			if(control.Page!=CurrentPage)
				return false;

			VectorRect screenBounds=ObjectBounds2Screen(control);

			VectorRect clientRect=new VectorRect(new Vector(0, 0), new Vector(this.ClientSize));

			// Visible means the control's screen bounds overlap the client rectangle at all, not
			// fully.
			VectorRect intersection=clientRect & screenBounds;
			return !intersection.IsEmpty;
		}
		public override void MouseWheel(bool upDownFlag)
		{
			// A wheel step moves an eighth of the client height; PageUp and PageDown move a full
			// height.
			this.mouseWheel(upDownFlag, 8);
		}
		public override VectorRect ObjectBounds2Screen(McControl control)
		{
			if(control==null)
				throw new ArgumentException("Control can't be null", "control");

			if(control is McPage && control!=CurrentPage)
				throw new ArgumentException("Can't find bounds of invisible control", "control");

			if(!(control is McPage) && control.Page!=CurrentPage)
				throw new ArgumentException("Can't find bounds of invisible control", "control");

			VectorRect rect=control.PageBounds;
			// Page units scale by ScaleFactor*Zoom and then shift by Origin, matching
			// PointToScreen.
			rect.Location=rect.Location*(ViewController.ScaleFactor*Zoom.Scale);
			rect.Size=rect.Size*(ViewController.ScaleFactor*Zoom.Scale);
			rect.Location+=Origin;

			return rect;
		}

		public override void PageDown()
		{
			this.mouseWheel(false, 1);
		}

		public override void PageEnd()
		{
			// Places the page bottom 4 pixels above the client bottom.
			Origin=new Vector(Origin.X, ClientSize.Height-4-VisibleAreaSizeToScreen.Height);
		}

		public override void PageHome()
		{
			Origin=new Vector(Origin.X, 4);
		}

		private void mouseWheel(bool upDownFlag, int divisor)
		{
			// BeginUpdate and EndUpdate bracket the origin changes, and the finally block still
			// calls EndUpdate if one throws.
			this.BeginUpdate();
			try
			{
				if(upDownFlag)
				{
					// While the page top is above the 4-pixel gap, shift down by
					// ClientSize.Height/divisor, e.g. 50 for client 400 and divisor 8. Otherwise
					// snap to PageHome.
					if(Origin.Y<4)
						Origin=Origin+new Vector(0, ClientSize.Height/divisor);
					else
						PageHome();

				}
				else
				{
					// Mirrors the upward case: shift up while the page bottom is still below the
					// lower gap, otherwise snap to PageEnd.
					if(Origin.Y+4>ClientSize.Height-VisibleAreaSizeToScreen.Height)
						Origin=Origin-new Vector(0, ClientSize.Height/divisor);
					else
						PageEnd();
				}
			}
			finally
			{
				this.EndUpdate();
			}
		}
		public override void PageUp()
		{
			this.mouseWheel(true, 1);
		}
		

		public override void Paint(Graphics g)
		{
			McPage page=CurrentPage;
			if(page==null)
				return;

			GraphicsContainer container=g.BeginContainer();
			g.PageUnit=GraphicsUnit.Document;
			// Origin is divided by ScaleFactor before zoom scaling, so painted positions equal
			// Origin + page*ScaleFactor*Zoom, as in PointToScreen.
			g.TranslateTransform(Origin.X/ViewController.ScaleFactor, Origin.Y/ViewController.ScaleFactor);
			g.ScaleTransform(this.Zoom.Scale, this.Zoom.Scale);
			using(Pen blackPen=new Pen(Color.Black, 1f/g.DpiX))
			{
				RectangleF rect=new VectorRect(page.Location, page.TemplateSize);
				// A set ViewedBitmap overrides the page's own bitmap; whichever one is used is
				// disposed in the finally block below.
				Bitmap viewedBitmap=this.ViewedBitmap==null ? page.GetBitmap(true) : this.ViewedBitmap;
				if(viewedBitmap!=null)
				{
					// Bitmap pixel dimensions are read as points and converted to internal units
					// to size the drawn image.
					rect=new RectangleF(page.Location.X, page.Location.Y, Unit.Convert(viewedBitmap.Size.Width, Unit.Point, Unit.InternalUnit), Unit.Convert(viewedBitmap.Size.Height, Unit.Point, Unit.InternalUnit));
					try
					{
						g.DrawImage(viewedBitmap, 0, 0, rect.Width, rect.Height);
					}
					catch
					{
						g.DrawImage(page.GetBitmap(true), 0, 0, rect.Width, rect.Height);
					}
					finally
					{
						if(viewedBitmap!=null)
							viewedBitmap.Dispose();
					}
				}
				//Draw grid
				if(Document.ShowGrid==true)
				{
					DrawGrid(g);
				}
				//Draw margin
				DrawMargins(g);
				// Outlines both the template size and the drawn bitmap size, which can differ.
				g.DrawRectangle(blackPen, 0, 0, this.CurrentPage.TemplateSize.Width, this.CurrentPage.TemplateSize.Height);
				g.DrawRectangle(blackPen, 0, 0, rect.Width, rect.Height);
				page.Paint(new PaintArguments(g, System.Drawing.Rectangle.Empty, showObjectBounds));

				// Ending the container restores the page unit and transforms from before Paint.
				g.EndContainer(container);
			}
		}

		public Vector Point2Page(Vector point)
		{
			// Same result as ScreenToPage: removes Origin, then divides out ScaleFactor and zoom.
			return (point-Origin)/ViewController.ScaleFactor/Zoom.Scale;
		}

		public override Vector PointToScreen(Vector point)
		{
			Vector buf=point;
			buf*=ViewController.ScaleFactor*Zoom.Scale;
			return buf+Origin;
		}

		public override Vector ScreenToPage(Vector point)
		{
			Vector buf=point;
			buf-=Origin;
			return buf/(ViewController.ScaleFactor*Zoom.Scale);
		}
	}
}
