/*
 * Static helpers for scanned page images: they measure how dark areas of a Bitmap are, find square
 * corner marks, paint such marks and copy McField objects with an offset. CountDark samples pixel
 * brightness over a cell shrunk by a PubVars.Mpt percent margin, and its McField overload repeats
 * that over a field's grid of cells. IdentifyMark reads the "MarkPercent" setting and runs one of
 * three corner searches. Each search walks outward from its corner and accepts a dark pixel only
 * when CountDarkPixels finds enough dark pixels in a MarkSize square next to it. Thresholds and
 * sizes all come from PubVars.
 */
using System;
using System.Drawing;
using System.Collections;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;
using SelvaRa.Scanner.Tools.GraphicTools;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Scanner
{
    /// <summary>
    /// Summary description for Helper.
    /// </summary>
    public class Helper
    {
        public Helper()
        {
        }

        /// <summary>
        /// Returns a list that already holds capacity null entries, so indexes 0 to capacity-1 can
        /// be assigned at once; the ArrayList constructor's capacity alone adds no elements. A zero
        /// or negative capacity gives an empty list.
        /// </summary>
        public static ArrayList New(Int32 capacity)
        {
            ArrayList list = new ArrayList();
            for (Int32 i = 0; i < capacity; i++) list.Add(null);
            return list;
        }

        /// <summary>
        /// Clones f and shifts the clone by dx, dy given in points, converted to the internal unit
        /// and truncated to Int32; f itself is not moved.
        /// </summary>
        public static McField CopyField(McField f, Int32 dx, Int32 dy)
        {
            McField field = (McField)f.Clone();
            Int32 offset_x = (Int32)Unit.Convert(dx, Unit.Point, Unit.InternalUnit);
            Int32 offset_y = (Int32)Unit.Convert(dy, Unit.Point, Unit.InternalUnit);
            field.Location += (Vector)new Point(offset_x, offset_y);
            return field;
        }

        public static McField CopyField(McField f)
        {
            return CopyField(f, 0, 0);
        }

        /// <summary>
        /// Same as the float overload with nLine 0, so the sampling step follows the bitmap's
        /// resolution.
        /// </summary>
        public static Single CountDark(Bitmap b, Rectangle cell)
        {
            return CountDark(b, (RectangleF)cell, 0);
        }

        /// <summary>
        /// Returns a sum of darkness (1 minus brightness, 0 to 1 per sample) over the sampled
        /// pixels, not a count of pixels, so larger cells or denser sampling give larger totals.
        /// </summary>
        public static Single CountDark(Bitmap b, RectangleF cell, Int32 nLine)
        {
            Single x, y;

            // Below 200 dpi vertical resolution every pixel is sampled; at 200 dpi or more only
            // every second one is.
            Int32 res = (b.VerticalResolution < 200) ? 1 : 2;
            // The margin on each side is Mpt percent of the size, e.g. width 40 with Mpt 10 gives
            // 4, so the sampled strip runs from Left+4 and is 32 wide.
            Single per_dx = cell.Width * PubVars.Mpt / 100;
            Single per_dy = cell.Height * PubVars.Mpt / 100;

            cell.Location = new PointF(cell.Left + per_dx, cell.Top + per_dy);
            cell.Width -= per_dx * 2;
            cell.Height -= per_dy * 2;

            Single nLen = res;
            Single nWid = res;
            // A nonzero nLine asks for about nLine samples per axis: width 50 with nLine 10 gives
            // a step of 5, while a width of 10 or less falls back to a step of 1.
            if (nLine != 0)
            {
                nLen = (cell.Width > nLine) ? cell.Width / nLine : 1;
                nWid = (cell.Height > nLine) ? cell.Height / nLine : 1;
            }
            Single nCount = 0;
            Single bright = 0;
            for (x = cell.Left; x < cell.Left + cell.Width; x += nLen)
            {
                bright = 0;
                for (y = cell.Top; y < cell.Top + cell.Height; y += nWid)
                {
                    // A failed GetPixel is ignored, and bright then keeps the last value read in
                    // this column (0 at its start), which is still added.
                    try
                    {
                        bright = 1 - b.GetPixel((Int32)Math.Round((Double)x), (Int32)Math.Round((Double)y)).GetBrightness();
                    }
                    catch
                    {
                    }
                    nCount += bright;
                }
            }
            return nCount;
        }

        /// <summary>
        /// Builds a grid.X by grid.Y array: i picks the row, so its top uses cell.X as the height,
        /// and j picks the column, whose left uses cell.Y as the width.
        /// </summary>
        public static Single[][] CountDark(Bitmap b, McField f, Single stdDark)
        {
            Point grid = f.GridSize;
            PointF cell = f.CellSize;
            Single[][] result = new Single[grid.X][];

            for (Int32 i = 0; i < grid.X; i++)
            {
                result[i] = new Single[grid.Y];
                for (Int32 j = 0; j < grid.Y; j++)
                {
                    RectangleF rect = new RectangleF(f.Left + j * cell.Y, f.Top + i * cell.X, cell.Y, cell.X);
                    result[i][j] = CountDark(b, rect, 0);
                    // Each raw sum is raised to at least 1 before any scaling.
                    result[i][j] = Math.Max(1, result[i][j]);
                    if (stdDark > 0)
                    {
                        // With stdDark set, the value becomes its relative distance from the
                        // reference Npt*stdDark/100: if Npt is 100 and stdDark is 20, a sum of 30
                        // gives 0.5 and a sum of 10 gives -0.5.
                        result[i][j] = (result[i][j] - PubVars.Npt * stdDark / 100) / (PubVars.Npt * stdDark / 100);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Counts every pixel in R, not a sample, whose brightness is below DarkLevel.
        /// </summary>
        private static Int32 CountDarkPixels(Bitmap b, Rectangle R)
        {
            Int32 i, j;
            Int32 retCount = 0;
            for (i = 0; i < R.Width; i++)
                for (j = 0; j < R.Height; j++)
                    try
                    {
                        if (b.GetPixel(i + R.Left, j + R.Top).GetBrightness() < PubVars.DarkLevel) retCount++;
                    }
                    catch
                    {
                        //Bo qua cac diem ra ngoai bitmap
                        continue;
                    }
            return retCount;
        }

        /// <summary>
        /// Top-left search. Without p0 it scans from (startIndent, startIndent) over offsets up to
        /// MarkArea-startIndent on both axes; with p0 it starts MaxDif up and left of p0 (no closer
        /// to the edge than startIndent) and scans 3*MaxDif. The square checked runs right and down
        /// from the candidate. It returns Point.Empty when nothing passes.
        /// </summary>
        private static Point getOfCross(Bitmap b, Single fPer, Int32 step, Point p0)
        {
            Point p = Point.Empty;
            Int32 start_x = PubVars.startIndent;
            Int32 start_y = PubVars.startIndent;
            Int32 end_x = PubVars.MarkArea - PubVars.startIndent;
            if (!p0.Equals(Point.Empty))
            {
                start_x = (p0.X - PubVars.MaxDif > PubVars.startIndent) ? p0.X - PubVars.MaxDif : PubVars.startIndent;
                start_y = (p0.Y - PubVars.MaxDif > PubVars.startIndent) ? p0.Y - PubVars.MaxDif : PubVars.startIndent;
                end_x = PubVars.MaxDif * 3;
            }

            Single bri;

            // The l ≤ k loop with the mirrored (l, k) test below covers the whole square of
            // offsets, working outward from the corner.
            for (Int32 k = 0; k <= end_x; k += step)
            {
                for (Int32 l = 0; l <= k; l += step)
                {
                    {
                        // After a first hit, only positions with a smaller x+y are tested, so each
                        // replacement lies nearer the top-left corner by that measure.
                        if (p.Equals(Point.Empty) || (k + l + start_x + start_y < p.X + p.Y))
                            try
                            {
                                if (b.GetPixel(k + start_x, l + start_y).GetBrightness() < PubVars.DarkLevel)
                                {
                                    bri = CountDarkPixels(b, new Rectangle(k + start_x, l + start_y, PubVars.MarkSize, PubVars.MarkSize));
                                    if (bri > fPer * PubVars.MarkSize * PubVars.MarkSize)
                                    {
                                        p = new Point(k + start_x, l + start_y);
                                    }
                                }
                                if (k != l && b.GetPixel(l + start_x, k + start_y).GetBrightness() < PubVars.DarkLevel)
                                {
                                    bri = CountDarkPixels(b, new Rectangle(l + start_x, k + start_y, PubVars.MarkSize, PubVars.MarkSize));
                                    if (bri > fPer * PubVars.MarkSize * PubVars.MarkSize)
                                    {
                                        p = new Point(l + start_x, k + start_y);
                                    }
                                }
                            }
                            catch
                            {
                                // An out-of-bitmap pixel ends this step, skipping the mirrored
                                // test too.
                                continue;
                            }
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Top-right search, mirrored in x: columns run leftward from Width-startIndent, and the
        /// square checked lies left of and below the candidate.
        /// </summary>
        private static Point getWSCross(Bitmap b, Single fPer, Int32 step, Point p0)
        {
            Point p = Point.Empty;
            Int32 start_x = b.Width - PubVars.startIndent;
            Int32 start_y = PubVars.startIndent;
            Int32 end_x = PubVars.MarkArea - PubVars.startIndent;
            if (!p0.Equals(Point.Empty))
            {
                start_x = (p0.X + PubVars.MaxDif < b.Width - PubVars.startIndent) ? p0.X + PubVars.MaxDif : b.Width - PubVars.startIndent;
                start_y = (p0.Y - PubVars.MaxDif > PubVars.startIndent) ? p0.Y - PubVars.MaxDif : PubVars.startIndent;
                end_x = PubVars.MaxDif * 3;
            }

            Single bri;

            for (Int32 k = 0; k <= end_x; k += step)
            {
                for (Int32 l = 0; l <= k; l += step)
                {
                    {
                        // Later hits must have a smaller y-x, that is, lie nearer the top-right
                        // corner.
                        if (p.Equals(Point.Empty) || (l + start_y - start_x + k < p.Y - p.X))
                            try
                            {
                                if (b.GetPixel(start_x - k, l + start_y).GetBrightness() < PubVars.DarkLevel)
                                {
                                    bri = CountDarkPixels(b, new Rectangle(start_x - k - PubVars.MarkSize, l + start_y, PubVars.MarkSize, PubVars.MarkSize));
                                    if (bri > fPer * PubVars.MarkSize * PubVars.MarkSize)
                                    {
                                        p = new Point(start_x - k, l + start_y);
                                    }
                                }
                                if (k != l && b.GetPixel(start_x - l, k + start_y).GetBrightness() < PubVars.DarkLevel)
                                {
                                    bri = CountDarkPixels(b, new Rectangle(start_x - l - PubVars.MarkSize, k + start_y, PubVars.MarkSize, PubVars.MarkSize));
                                    if (bri > fPer * PubVars.MarkSize * PubVars.MarkSize)
                                    {
                                        p = new Point(start_x - l, k + start_y);
                                    }
                                }

                            }
                            catch
                            {
                                continue;
                            }
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// Bottom-left search, mirrored in y: rows run upward from Height-startIndent, and the
        /// square checked lies right of and above the candidate.
        /// </summary>
        private static Point getNSCross(Bitmap b, Single fPer, Int32 step, Point p0)
        {
            Point p = Point.Empty;
            Int32 start_x = PubVars.startIndent;
            Int32 start_y = b.Height - PubVars.startIndent;
            Int32 end_x = PubVars.MarkArea - PubVars.startIndent;
            if (!p0.Equals(Point.Empty))
            {
                start_x = (p0.X - PubVars.MaxDif > PubVars.startIndent) ? p0.X - PubVars.MaxDif : PubVars.startIndent;
                start_y = (p0.Y + PubVars.MaxDif < b.Height - PubVars.startIndent) ? p0.Y + PubVars.MaxDif : b.Height - PubVars.startIndent;
                end_x = PubVars.MaxDif * 3;
            }

            Single bri;

            for (Int32 k = 0; k <= end_x; k += step)
            {
                for (Int32 l = 0; l <= k; l += step)
                {
                    {
                        // Later hits must have a smaller x-y, that is, lie nearer the bottom-left
                        // corner.
                        if (p.Equals(Point.Empty) || (k + start_x - start_y + l < p.X - p.Y))
                        {
                            try
                            {
                                if (b.GetPixel(k + start_x, start_y - l).GetBrightness() < PubVars.DarkLevel)
                                {
                                    bri = CountDarkPixels(b, new Rectangle(k + start_x, start_y - l - PubVars.MarkSize, PubVars.MarkSize, PubVars.MarkSize));
                                    if (bri > fPer * PubVars.MarkSize * PubVars.MarkSize)
                                    {
                                        p = new Point(k + start_x, start_y - l);
                                    }
                                }
                                if (k != l && b.GetPixel(l + start_x, start_y - k).GetBrightness() < PubVars.DarkLevel)
                                {
                                    bri = CountDarkPixels(b, new Rectangle(l + start_x, start_y - k - PubVars.MarkSize, PubVars.MarkSize, PubVars.MarkSize));
                                    if (bri > fPer * PubVars.MarkSize * PubVars.MarkSize)
                                    {
                                        p = new Point(l + start_x, start_y - k);
                                    }
                                }
                            }
                            catch
                            {
                                continue;
                            }
                        }
                    }
                }
            }
            return p;
        }

        /// <summary>
        /// posType 1 searches top-left, 2 top-right and any other value bottom-left; a non-empty
        /// start narrows the search to around that point. If reading MarkPercent throws, its
        /// message is shown and 0.8 is used: with MarkSize 20 a mark then needs more than 320 of
        /// 400 pixels dark.
        /// </summary>
        public static Point IdentifyMark(Bitmap b, Int32 posType, Point start)
        {
            Single fPercent = 0.8f;
            try
            {
                fPercent = Common.ReadFloatSetting("MarkPercent");
            }
            catch (Exception E)
            {
                MsgBox.Show(E.Message);
            }
            Int32 step = 1;
            if (posType == 1) return getOfCross(b, fPercent, step, start);
            else if (posType == 2) return getWSCross(b, fPercent, step, start);
            else return getNSCross(b, fPercent, step, start);
        }

        /// <summary>
        /// Full search from the corner, without a previous position.
        /// </summary>
        public static Point IdentifyMark(Bitmap b, Int32 posType)
        {
            return IdentifyMark(b, posType, Point.Empty);
        }

        /// <summary>
        /// Paints a filled square of MarkSize+1 pixels per side, since both bounds are inclusive.
        /// Type 1 extends left of p, Type 2 upward and any other value right and down, which is not
        /// the numbering IdentifyMark uses. Pixels off the bitmap are skipped.
        /// </summary>
        public static void DrawMark(ref Bitmap b, Point p, Int32 Type, Color color)
        {
            if (p.Equals(Point.Empty)) return;
            Int32 start_x = p.X, start_y = p.Y, end_x = p.X + PubVars.MarkSize, end_y = p.Y + PubVars.MarkSize;
            if (Type == 1) { start_x = p.X - PubVars.MarkSize; end_x = p.X; }
            else if (Type == 2) { start_y = p.Y - PubVars.MarkSize; end_y = p.Y; }

            for (Int32 i = start_x; i <= end_x; i++)
            {
                for (Int32 j = start_y; j <= end_y; j++)
                {
                    try
                    {
                        b.SetPixel(i, j, color);
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
        }
    }
}
