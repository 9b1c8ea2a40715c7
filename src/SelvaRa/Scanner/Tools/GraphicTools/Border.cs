namespace SelvaRa.Scanner.Tools.GraphicTools
{
    using System.Drawing;

    public enum LineStyle
    {
        Solid
    }

    /// <summary>
    /// One line of a border: style (only solid lines are drawn), colour and width (in the units the Graphics is set to).
    /// </summary>
    public class BorderLine
    {
        private Color color;
        private float width;

        public BorderLine(LineStyle style, Color color, float width)
        {
            this.color = color;
            this.width = width;
        }

        /// <summary>
        /// Returns a new Pen on every call. The caller owns it and must dispose it, as DrawBorder
        /// does with using.
        /// </summary>
        public Pen CreatePen()
        {
            return new Pen(this.color, this.width);
        }
    }

    /// <summary>
    /// Frame drawn around a control, the same line on all four sides.
    /// </summary>
    public class Border
    {
        private BorderLine line;

        public Border(BorderLine line)
        {
            this.line = line;
        }

        public void DrawBorder(Graphics g, VectorRect rect)
        {
            using (Pen pen = this.line.CreatePen())
            {
                // DrawRectangle strokes along the outline, so a wide pen reaches half its width
                // outside rect.
                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
            }
        }
    }
}
