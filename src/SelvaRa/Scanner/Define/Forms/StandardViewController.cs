/*
 * Keeps a page view's scroll origin and zoom in step with its client area and turns them into
 * horizontal scroll bar values. Setting ClientSize, Origin or Zoom calls Invalidate only when the
 * value changes. When OnNeedInvalidate runs, it first recomputes the scale for the fit modes, then
 * centres or clamps the origin, then calls the base. Zoom commands switch the mode to Scale and
 * move the origin so a chosen screen point stays over the same content. Subclasses supply the
 * visible area's size in page and screen units, and can shift the zoom anchor vertically through
 * GapHeight.
 */
using System;
using SelvaRa.Scanner.Tools.GraphicTools;
using SelvaRa.Scanner.Define.Objects;
using System.Drawing;

namespace SelvaRa.Scanner.Define.Forms
{
    internal abstract class StandardViewController : ViewController
    {
        Size fClientSize;
        /// <summary>
        /// Screen position of the visible area's top-left corner; the starting value (4, 4) is the
        /// 4-pixel margin used throughout this class.
        /// </summary>
        Vector fOrigin;
        ZoomMode fZoomMode;
        float fZoomScale;

        public StandardViewController(McTemplate document)
            : base(document)
        {
            fZoomMode = ZoomMode.PageWidth;
            fZoomScale = 1.0F;
            fOrigin = new Vector(4, 4);
        }

        public override Size ClientSize
        {
            get { return fClientSize; }
            set
            {
                if (fClientSize != value)
                {
                    fClientSize = value;
                    Invalidate();
                }
            }
        }
        protected abstract Vector VisibleAreaSize { get; }
        protected abstract Vector VisibleAreaSizeToScreen { get; }

        protected McPage CurrentPage
        {
            get { return Document.Pages[PageNumber]; }
        }
        public override bool HScrollBarActive
        {
            get
            {
                // Active only when the content plus the margin overflows the client width; with a
                // width of 500 and content 600 wide, 496 < 600, so it is active.
                if (ClientSize.Width - 4 >= VisibleAreaSizeToScreen.X)
                    return false;
                return ClientSize.Width > 0;
            }
        }
        public override float HScrollBarLarge
        {
            get { return ClientSize.Width * ComputeHScrollBarSmall(); }
        }
        public override float HScrollBarMaximum
        {
            get
            {
                if (!this.HScrollBarActive)
                    return 0;
                return ClientSize.Width;
            }
        }
        public override float HScrollBarPosition
        {
            get
            {
                if (!this.HScrollBarActive)
                    return 0;
                // Converts pixels scrolled past the left margin into scroll units; the setter
                // divides by the same step to go back. With client 500 and content 600 the step is
                // 500/108 ≈ 4.63, so Origin.X = -20 gives (4 + 20) × 4.63 ≈ 111.
                return (4 - fOrigin.X) * ComputeHScrollBarSmall();
            }
            set
            {
                if (HScrollBarActive)
                {
                    // Clamps the value to the range 0 to HScrollBarMaximum, which is the client
                    // width while the bar is active.
                    if (value < 0) value = 0;
                    if (value > HScrollBarMaximum) value = HScrollBarMaximum;
                    Origin = new Vector(4 - value / ComputeHScrollBarSmall(), Origin.Y);
                }
            }
        }
        public override float HScrollBarSmall
        {
            get
            {
                return ComputeHScrollBarSmall();
            }
        }


        protected virtual Vector MaxPageSize
        {
            get { return CurrentPage.Size; }
        }
        public Vector Origin
        {
            get { return fOrigin; }
            set
            {
                if (fOrigin != value)
                {
                    fOrigin = value;
                    Invalidate();
                }
            }
        }
        public override Zoom Zoom
        {
            get { return new Zoom(fZoomMode, fZoomScale); }
            set
            {
                // A new scale counts only in Scale mode; under a fit mode it is ignored, because
                // DateValidateZoomScale recomputes the scale from the client size.
                if (fZoomMode != value.Mode || value.Mode == ZoomMode.Scale && fZoomScale != value.Scale)
                {
                    fZoomMode = value.Mode;
                    if (value.Mode == ZoomMode.Scale)
                        SetZoomScale(value.Scale);
                    
                    Invalidate();
                }
            }
        }
        protected void SetZoomScale(float scale)
        {
            fZoomScale = scale;
        }


        /// <summary>
        /// If the content fits inside the margin it is centred; otherwise Origin is held between 4
        /// and ClientSize − 4 − content size, so at most a 4-pixel gap shows. Client width 500 and
        /// content 600 limit X to the range -104 to 4.
        /// </summary>
        private void DateNeedValidation()
        {
            if (ClientSize.Width - 4 > VisibleAreaSizeToScreen.X)
                fOrigin.X = ClientSize.Width / 2 - VisibleAreaSizeToScreen.X / 2;
            else
            {
                fOrigin.X = System.Math.Min(4, Origin.X);
                fOrigin.X = System.Math.Max(ClientSize.Width - 4 - VisibleAreaSizeToScreen.X, Origin.X);
            }
            if (ClientSize.Height - 4 > VisibleAreaSizeToScreen.Y)
                fOrigin.Y = ClientSize.Height / 2 - VisibleAreaSizeToScreen.Y / 2;
            else
            {
                fOrigin.Y = System.Math.Min(4, Origin.Y);
                fOrigin.Y = System.Math.Max(ClientSize.Height - 4 - VisibleAreaSizeToScreen.Y, Origin.Y);
            }
        }
        private void DateValidateZoomScale()
        {
            switch (fZoomMode)
            {
                case ZoomMode.WholePage:
                    // Fits MaxPageSize in both directions, leaving 4 pixels on each side. With a
                    // client of 808×408, a 400×300 page and ScaleFactor 1, scaleX is 2 and scaleY
                    // is 1.33, so 1.33 is used.
                    float scaleX = (this.ClientSize.Width - 8) / this.MaxPageSize.Width / ScaleFactor;
                    float scaleY = (this.ClientSize.Height - 8) / this.MaxPageSize.Height / ScaleFactor;
                    SetZoomScale(System.Math.Min(scaleX, scaleY));
                    break;
                case ZoomMode.PageWidth:
                    SetZoomScale((this.ClientSize.Width - 8) / this.VisibleAreaSize.Width / ScaleFactor);
                    break;
            }
            // This clamp to MinZoom..100 runs in every mode, Scale included, so values set through
            // ChangeZoom are limited as well.
            if (fZoomScale < MinZoom)
                fZoomScale = MinZoom;
            if (fZoomScale > 100)
                fZoomScale = 100;
        }
        protected virtual void ChangeZoomScale(Point center, float newZoomScale)
        {
            // The gap is added before the anchor maths and removed after it, so the zoom pivots on
            // the point shifted by the subclass's gap. The origin line reads this.Zoom.Scale
            // before fZoomScale is replaced, which yields the ratio of the new scale to the old
            // one. With center (100, 100), origin (0, 0) and a scale going from 1 to 2, the origin
            // becomes (-100, -100).
            int gapHeight = GapHeight(center);
            fOrigin.Y += gapHeight;
            fOrigin = (Vector)center - (new Vector(center) - Origin) * (newZoomScale / this.Zoom.Scale);
            fZoomScale = newZoomScale;
            fOrigin.Y -= gapHeight;
        }
        protected virtual int GapHeight(Point center)
        {
            return 0;
        }
        public override void ChangeZoom(Point center, float scale)
        {
            ChangeZoomScale(center, scale);
            fZoomMode = ZoomMode.Scale;
            Invalidate();
        }
        private float ComputeHScrollBarSmall()
        {
            // The client width is divided by the overflow plus both margins; Max keeps the step
            // from going negative when the content is narrower than the client.
            float result = ClientSize.Width / (VisibleAreaSizeToScreen.Width - ClientSize.Width + 8);
            return System.Math.Max(result, 0);
        }
        protected void MakeVisible(McControl control, bool alignTop)
        {
            BeginUpdate();
            try
            {
                Vector origin = this.Origin;
                VectorRect r1 = this.ObjectBounds2Screen(control);
                VectorRect r2 = new VectorRect(new Vector(0, 0),
                    (Vector)this.ClientSize);
                // Bottom and right are corrected first and top and left last, so a control larger
                // than the client ends up with its top-left corner visible.
                if (r1.Bottom > r2.Bottom)
                    origin.Y -= r1.Bottom - r2.Bottom;
                if (r1.Right > r2.Right)
                    origin.X -= r1.Right - r2.Right;
                if (r1.Top < r2.Top)
                    origin.Y -= r1.Top - r2.Top;
                if (r1.Left < r2.Left)
                    origin.X -= r1.Left - r2.Left;
                this.Origin = origin;
                // Bounds are read again because setting Origin has moved the control on screen.
                r1 = this.ObjectBounds2Screen(control);
                if (alignTop)
                {
                    // Puts the control's top 4 pixels below the client's top edge and resets the
                    // horizontal scroll to the left margin.
                    origin.Y -= r1.Top - 4;
                    origin.X = 4;
                }
                this.Origin = origin;
            }
            finally
            {
                EndUpdate();
            }
        }
        protected override void OnNeedInvalidate()
        {
            // The zoom is settled before the origin is clamped against the visible area's screen
            // size.
            DateValidateZoomScale();
            DateNeedValidation();
            base.OnNeedInvalidate();
        }
        public override void PanView(float dx, float dy)
        {
            // No clamping is done here; DateNeedValidation in OnNeedInvalidate limits the result.
            fOrigin += new Vector(dx, dy);
            Invalidate();
        }
        public Vector Size2Screen(Vector size)
        {
            return size * ScaleFactor * Zoom.Scale;
        }
        public override void ZoomIn(Point center)
        {
            ChangeZoom(center, Zoom.Scale * 1.1F);
        }
        public override void ZoomOut(Point center)
        {
            ChangeZoom(center, Zoom.Scale * 0.9F);
        }
        public override void ZoomWindow(Rectangle rect)
        {
            int gapHeight = GapHeight((Point)new VectorRect(rect).Center);
            // The larger ratio is used so the whole rectangle fits; a 100×50 rectangle in a
            // 500×500 client gives 0.2, which takes the scale from 1 to 5. The following cap keeps
            // the new scale at no more than 100.
            float newscale = System.Math.Max((float)rect.Width / (float)ClientSize.Width,
                (float)rect.Height / (float)ClientSize.Height);
            if (this.Zoom.Scale / newscale > 100F)
                newscale = this.Zoom.Scale / 100F;
            fOrigin.Y += gapHeight;
            // Scales the rectangle's offset from the origin and then centres the rectangle in the
            // client.
            fOrigin = (fOrigin - new Vector(rect.Location)) / newscale
                + new Vector(ClientSize) / 2 - new Vector(rect.Size) / 2 / newscale;
            fOrigin.Y -= gapHeight;
            fZoomMode = ZoomMode.Scale;
            fZoomScale = this.Zoom.Scale / newscale;
            Invalidate();
        }
    }
}
