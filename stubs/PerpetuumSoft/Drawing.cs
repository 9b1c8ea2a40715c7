// Stand-in for PerpetuumSoft.Framework.Drawing (part of the PerpetuumSoft report engine): only the Vector and Unit
// members that SelvaRa.Report (src/McTest/CTL/SelvaRa/SelvaRa.cs) calls. Internal unit = 1/300 inch.
namespace PerpetuumSoft.Framework.Drawing
{
    public class Unit
    {
        public static readonly Unit InternalUnit = new Unit(1f);
        public static readonly Unit Centimeter = new Unit(300f / 2.54f);

        private float k;

        private Unit(float k)
        {
            this.k = k;
        }

        // internal units per one unit
        public float K
        {
            get { return k; }
        }
    }

    public struct Vector
    {
        private float x;
        private float y;

        public Vector(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float X
        {
            get { return x; }
        }

        public float Y
        {
            get { return y; }
        }

        public Vector ConvertUnits(Unit from, Unit to)
        {
            return new Vector(x * from.K / to.K, y * from.K / to.K);
        }
    }
}
