using System.Drawing;
using System.IO;

namespace SelvaRa.Scanner
{
    /// <summary>
    /// Kiểm tra bản quyền (như Config) và nạp ảnh bài làm từ file.
    /// </summary>
    public class FreeImage
    {
        public static string RandString()
        {
            return Config.RandString();
        }

        public static string ToCmp(string s)
        {
            return Config.ToCmp(s);
        }

        public static string FVXv3(string product, string s)
        {
            return Config.FVXv3(product, s);
        }

        /// <summary>
        /// Nạp ảnh (giữ nguyên độ phân giải của file)
        /// </summary>
        public static Bitmap LoadBitmap(string fileName)
        {
            return new Bitmap(new MemoryStream(File.ReadAllBytes(fileName)));
        }
    }
}
