/*
 * Two small value holders used when a template is painted. PaintArguments bundles the Graphics,
 * clip rectangle and bounds flag handed to a control. GraphicsSettings carries four
 * rendering-quality values. Neither class has setters, so every value is fixed when the object is
 * built. A parameterless GraphicsSettings holds the library defaults, and the copy constructor
 * takes all four values from another instance.
 */
namespace SelvaRa.Scanner.Tools.GraphicTools
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;

    /// <summary>
    /// What a control needs to paint itself.
    /// </summary>
    public class PaintArguments
    {
        private Graphics graphics;
        private RectangleF clip;
        private bool showBounds;

        public PaintArguments(Graphics graphics, RectangleF clip, bool showBounds)
        {
            this.graphics = graphics;
            // The clip rectangle is stored exactly as given; nothing here checks it against the
            // Graphics.
            this.clip = clip;
            this.showBounds = showBounds;
        }

        public Graphics Graphics
        {
            get { return this.graphics; }
        }

        public RectangleF Clip
        {
            get { return this.clip; }
        }

        public bool ShowBounds
        {
            get { return this.showBounds; }
        }
    }

    /// <summary>
    /// Quality settings applied to the Graphics before a template is painted.
    /// </summary>
    public class GraphicsSettings
    {
        /// <summary>
        /// All four fields start at the library defaults, so an instance from the parameterless
        /// constructor makes IsDefault return true.
        /// </summary>
        private CompositingQuality compositingQuality = CompositingQuality.Default;
        private InterpolationMode interpolationMode = InterpolationMode.Default;
        private SmoothingMode smoothingMode = SmoothingMode.Default;
        private TextRenderingHint textRenderingHint = TextRenderingHint.SystemDefault;

        public GraphicsSettings()
        {
        }

        /// <summary>
        /// Copies all four settings through the source's properties; a null source throws
        /// NullReferenceException at the first read.
        /// </summary>
        public GraphicsSettings(GraphicsSettings source)
        {
            this.compositingQuality = source.CompositingQuality;
            this.interpolationMode = source.InterpolationMode;
            this.smoothingMode = source.SmoothingMode;
            this.textRenderingHint = source.TextRenderingHint;
        }

        public CompositingQuality CompositingQuality
        {
            get { return this.compositingQuality; }
        }

        public InterpolationMode InterpolationMode
        {
            get { return this.interpolationMode; }
        }

        public SmoothingMode SmoothingMode
        {
            get { return this.smoothingMode; }
        }

        public TextRenderingHint TextRenderingHint
        {
            get { return this.textRenderingHint; }
        }

        /// <summary>
        /// True only when every value still equals its starting value, as for a default instance or
        /// a copy of one. TextRenderingHint is compared with SystemDefault, the value its field
        /// starts at.
        /// </summary>
        public bool IsDefault()
        {
            return this.compositingQuality == CompositingQuality.Default &&
                this.interpolationMode == InterpolationMode.Default &&
                this.smoothingMode == SmoothingMode.Default &&
                this.textRenderingHint == TextRenderingHint.SystemDefault;
        }
    }
}
