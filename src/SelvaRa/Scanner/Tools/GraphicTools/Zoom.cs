namespace SelvaRa.Scanner.Tools.GraphicTools
{
    /// <summary>
    /// How the page is fitted into the view.
    /// </summary>
    public enum ZoomMode
    {
        Scale,
        WholePage,
        PageWidth
    }

    /// <summary>
    /// Zoom of the designer view: a mode and, for ZoomMode.Scale, the scale (1 = actual size).
    /// </summary>
    public class Zoom
    {
        private ZoomMode mode;
        private float scale;

        public Zoom(float scale) : this(ZoomMode.Scale, scale)
        {
        }

        /// <summary>
        /// Scale is set to 1 here. Per the class summary, it only has a meaning in ZoomMode.Scale.
        /// </summary>
        public Zoom(ZoomMode mode) : this(mode, 1f)
        {
        }

        /// <summary>
        /// scale is stored as given, with no check for zero or negative values.
        /// </summary>
        public Zoom(ZoomMode mode, float scale)
        {
            this.mode = mode;
            this.scale = scale;
        }

        public ZoomMode Mode
        {
            get { return this.mode; }
        }

        public float Scale
        {
            get { return this.scale; }
        }
    }
}
