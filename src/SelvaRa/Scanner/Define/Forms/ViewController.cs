using System;
using System.Drawing;
using SelvaRa.Scanner.Tools.GraphicTools;
using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner.Define.Forms
{
    /// <summary>
    /// Shows a page of a template in the designer: zoom, scrolling, painting and
    /// conversion between screen (paint box pixels) and page (internal units) co-ordinates.
    /// </summary>
    internal abstract class ViewController
    {
        private static float scaleFactor;
        private McTemplate document;
        /// <summary>
        /// Nesting depth of BeginUpdate/EndUpdate; redraws are deferred while it is above 0.
        /// </summary>
        private int updateLock = 0;
        private bool invalidatePending = false;

        static ViewController()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                // Screen DPI is read once. Example: 96 dpi gives 0.32 pixels per unit.
                scaleFactor = g.DpiX / 300f;
            }
        }

        public ViewController(McTemplate document)
        {
            this.document = document;
        }

        /// <summary>
        /// Screen pixels in one internal unit (1/300 inch) at zoom 1.
        /// </summary>
        public static float ScaleFactor
        {
            get { return scaleFactor; }
        }

        public McTemplate Document
        {
            get { return document; }
        }

        /// <summary>
        /// Smallest zoom scale.
        /// </summary>
        protected float MinZoom
        {
            get { return 0.1f; }
        }

        /// <summary>
        /// Image painted instead of the page image: none in this program.
        /// </summary>
        public Bitmap ViewedBitmap
        {
            get { return null; }
        }

        public event EventHandler NeedInvalidate;

        public abstract Size ClientSize { get; set; }
        public abstract int PageNumber { get; set; }
        public abstract Zoom Zoom { get; set; }

        public abstract bool HScrollBarActive { get; }
        public abstract float HScrollBarLarge { get; }
        public abstract float HScrollBarMaximum { get; }
        public abstract float HScrollBarPosition { get; set; }
        public abstract float HScrollBarSmall { get; }

        public abstract bool VScrollBarActive { get; }
        public abstract float VScrollBarLarge { get; }
        public abstract float VScrollBarMaximum { get; }
        public abstract float VScrollBarPosition { get; set; }
        public abstract float VScrollBarSmall { get; }

        /// <summary>
        /// Sets the zoom scale keeping the page point under the screen point center in place.
        /// </summary>
        public abstract void ChangeZoom(Point center, float scale);

        public abstract ViewController Clone();
        public abstract void EnsureVisible(McControl control, bool alignTop);
        public abstract McControl GetObjectAt(Point point);
        public abstract bool IsVisible(McControl control);
        public abstract void MouseWheel(bool upDownFlag);
        public abstract VectorRect ObjectBounds2Screen(McControl control);
        public abstract void PageDown();
        public abstract void PageEnd();
        public abstract void PageHome();
        public abstract void PageUp();
        public abstract void Paint(Graphics g);

        /// <summary>
        /// Moves the view by dx, dy screen pixels.
        /// </summary>
        public abstract void PanView(float dx, float dy);

        public abstract Vector PointToScreen(Vector point);
        public abstract void ZoomIn(Point center);
        public abstract void ZoomOut(Point center);
        public abstract void ZoomWindow(Rectangle rect);

        /// <summary>
        /// By default screen and page co-ordinates are the same point.
        /// </summary>
        public virtual Vector ScreenToPage(Vector point)
        {
            return point;
        }

        public void EnsureVisible(McControl control)
        {
            EnsureVisible(control, false);
        }

        public void ZoomIn()
        {
            // Zooming without a point keeps the client centre fixed.
            ZoomIn(new Point(ClientSize.Width / 2, ClientSize.Height / 2));
        }

        public void ZoomOut()
        {
            ZoomOut(new Point(ClientSize.Width / 2, ClientSize.Height / 2));
        }

        public void BeginUpdate()
        {
            updateLock++;
        }

        public void EndUpdate()
        {
            updateLock--;
            // Only the outermost EndUpdate raises the deferred redraw, and only if Invalidate was
            // called in between.
            if (updateLock == 0 && invalidatePending)
            {
                invalidatePending = false;
                OnNeedInvalidate();
            }
        }

        /// <summary>
        /// Asks the designer to redraw the view (once, at EndUpdate, inside BeginUpdate/EndUpdate).
        /// </summary>
        public void Invalidate()
        {
            if (updateLock > 0)
                invalidatePending = true;
            else
                OnNeedInvalidate();
        }

        /// <summary>
        /// Overrides validate the zoom and origin before the event is raised.
        /// </summary>
        protected virtual void OnNeedInvalidate()
        {
            if (NeedInvalidate != null)
                NeedInvalidate(this, EventArgs.Empty);
        }
    }
}
