// Replacement for the generated SelvaRa.Properties.Resources (no Resources.resx came with the first commit):
// the images the forms use, as blank 16x16 placeholders.
using System.Drawing;

namespace SelvaRa.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap add { get { return Blank(); } }
        internal static Bitmap add1 { get { return Blank(); } }
        internal static Bitmap back { get { return Blank(); } }
        internal static Bitmap DELETE { get { return Blank(); } }
        internal static Bitmap footer { get { return Blank(); } }
        internal static Bitmap Format { get { return Blank(); } }
        internal static Bitmap gtk_paste { get { return Blank(); } }
        internal static Bitmap header { get { return Blank(); } }
        internal static Bitmap hoanvi { get { return Blank(); } }
        internal static Bitmap kedit { get { return Blank(); } }
        internal static Bitmap printer { get { return Blank(); } }
        internal static Bitmap Template { get { return Blank(); } }
    }
}
