/*
 * Floating-point geometry types for the designer. Vector is a mutable struct with arithmetic, grid
 * snapping, unit conversion and casts to and from System.Drawing points and sizes. Unit is a
 * closed set of measures, each defined by its factor K in internal units. IMeasureUnitService
 * exposes the Unit currently in use. Converting between two units multiplies by the ratio of their
 * K values.
 */
namespace SelvaRa.Scanner.Tools.GraphicTools
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Point or size with floating point co-ordinates (in internal units unless stated otherwise).
    /// </summary>
    [TypeConverter(typeof(VectorConverter))]
    public struct Vector
    {
        private float x;
        private float y;

        public Vector(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public Vector(Point p) : this(p.X, p.Y)
        {
        }

        public Vector(Size s) : this(s.Width, s.Height)
        {
        }

        public float X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        public float Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

        /// <summary>
        /// The X co-ordinate when the vector holds a size.
        /// </summary>
        [Browsable(false)]
        public float Width
        {
            get { return this.x; }
        }

        /// <summary>
        /// The Y co-ordinate when the vector holds a size.
        /// </summary>
        [Browsable(false)]
        public float Height
        {
            get { return this.y; }
        }

        /// <summary>
        /// Converts the vector from one unit of measure to another.
        /// </summary>
        public Vector ConvertUnits(Unit fromUnit, Unit toUnit)
        {
            // The factor is the ratio of the two K values. For Millimeter to Point, k = (300/25.4)
            // / (300/72) = 72/25.4 ≈ 2.835, so (10, 0) mm becomes about (28.35, 0) points.
            float k = fromUnit.K / toUnit.K;
            return new Vector(this.x * k, this.y * k);
        }

        /// <summary>
        /// Rounds both co-ordinates to the nearest multiple of the grid steps.
        /// </summary>
        public Vector Quant(float xGrid, float yGrid)
        {
            return new Vector(Round(this.x, xGrid), Round(this.y, yGrid));
        }

        public Vector QuantX(float xGrid)
        {
            return new Vector(Round(this.x, xGrid), this.y);
        }

        public Vector QuantY(float yGrid)
        {
            return new Vector(this.x, Round(this.y, yGrid));
        }

        private static float Round(float value, float grid)
        {
            // Math.Round rounds ties to even, so with grid 10 the value 25 gives 2.5 → 2 → 20
            // while 35 gives 3.5 → 4 → 40. A grid of 0 yields NaN.
            return (float)Math.Round(value / grid) * grid;
        }

        public override bool Equals(object o)
        {
            // Equality is an exact float comparison, so vectors that differ only by rounding error
            // are unequal, and a vector with a NaN co-ordinate is unequal to itself.
            return (o is Vector) && (this == (Vector)o);
        }

        public override int GetHashCode()
        {
            // XOR of the two hashes gives (a, b) and (b, a) the same hash code.
            return this.x.GetHashCode() ^ this.y.GetHashCode();
        }

        public override string ToString()
        {
            // Uses the current culture's number format, so under a culture with a decimal comma
            // (1.5, 2) prints as "1,5; 2".
            return this.x.ToString() + "; " + this.y.ToString();
        }

        public static Vector operator +(Vector a, Vector b)
        {
            return new Vector(a.x + b.x, a.y + b.y);
        }

        public static Vector operator -(Vector a, Vector b)
        {
            return new Vector(a.x - b.x, a.y - b.y);
        }

        public static Vector operator -(Vector a)
        {
            return new Vector(-a.x, -a.y);
        }

        public static Vector operator *(Vector a, float k)
        {
            return new Vector(a.x * k, a.y * k);
        }

        public static Vector operator /(Vector a, float k)
        {
            return new Vector(a.x / k, a.y / k);
        }

        public static bool operator ==(Vector a, Vector b)
        {
            return a.x == b.x && a.y == b.y;
        }

        public static bool operator !=(Vector a, Vector b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Point and PointF convert implicitly because no information is lost; Size needs an
        /// explicit cast, and the result reads its Width and Height as X and Y.
        /// </summary>
        public static implicit operator Vector(Point p)
        {
            return new Vector(p);
        }

        public static explicit operator Vector(Size s)
        {
            return new Vector(s);
        }

        public static implicit operator Vector(PointF p)
        {
            return new Vector(p.X, p.Y);
        }

        public static implicit operator PointF(Vector v)
        {
            return new PointF(v.x, v.y);
        }

        public static implicit operator SizeF(Vector v)
        {
            return new SizeF(v.x, v.y);
        }

        public static explicit operator Point(Vector v)
        {
            // The cast truncates toward zero rather than rounding, so (2.9, -2.9) becomes (2, -2).
            return new Point((int)v.x, (int)v.y);
        }
    }

    /// <summary>
    /// Unit of measure. K is the number of internal units (1/300 inch) in one unit.
    /// Bitmap pixels are measured in points.
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// K counts internal units per unit. Point is 1/72 inch, about 4.167 internal units, and
        /// Millimeter is about 11.81; InternalUnit is 1, so converting into it simply multiplies by
        /// the source K.
        /// </summary>
        public static readonly Unit InternalUnit = new Unit("InternalUnit", 1f);
        public static readonly Unit Point = new Unit("Point", 300f / 72f);
        public static readonly Unit Millimeter = new Unit("Millimeter", 300f / 25.4f);

        private string name;
        private float k;

        /// <summary>
        /// The constructor is private, so these three static instances are the only Units and can
        /// be compared by reference.
        /// </summary>
        private Unit(string name, float k)
        {
            this.name = name;
            this.k = k;
        }

        public float K
        {
            get { return this.k; }
        }

        public static float Convert(float value, Unit fromUnit, Unit toUnit)
        {
            // Multiplies before dividing; for example, 72 points → 72 × 4.1667 / 1 = 300 internal
            // units.
            return value * fromUnit.K / toUnit.K;
        }

        public override string ToString()
        {
            return this.name;
        }
    }

    /// <summary>
    /// Gives the unit of measure the values are shown in.
    /// </summary>
    public interface IMeasureUnitService
    {
        Unit MeasureUnit { get; }
    }
}
