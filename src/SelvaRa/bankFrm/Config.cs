using System;
using System.Globalization;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;

namespace SelvaRa
{
    /// <summary>
    /// Đọc/ghi thiết lập (file SelvaRa.exe.xml, dùng chung với Scanner.Common) và kiểm tra bản quyền.
    /// </summary>
    class Config
    {
        public static bool CheckedKey = false;

        // khóa công khai RSA của nơi cấp mã (e = 65537): mã đăng ký là chữ ký của "sản phẩm|mã máy"; khóa bí mật không có ở đây
        private static readonly BigInteger PublicKey = BigInteger.Parse("08CD9E477BCB2901C54F9963C066031EC11377C3675816369EAA43B352137F7062AFF4710AAD3EA118C400A65D0CBA9CAED6A588679FF674C8BFF5DED1C1C44505CC3A93A70F99632B2608FB58093206E6DE263ED624FDE00A02A067ABED7EB7029E81079310E5E0CB6190E1C4CB11270165FD3FB3F9E065D297C90CCB92DEB188828BA5C7C80DA519FFFC7DD4746350607DA1500C41A5BC78AEB5EB8B9D1F8B915286784FC2E997636413C5CB16860D78F3A747E7339FBA7FFDE93BDDF49C55E27E2D74EA9730AF1507609A53D89056876AA6384D0D119694692445817D08E8C4CCD002356A0A1C19B38F0680410672B6143762B97DDD37DDF17DBC576084E35", NumberStyles.HexNumber);

        public static string ReadStrSetting(string param)
        {
            return Scanner.Common.ReadStrSetting(param);
        }

        public static void WriteSetting(string param, string val)
        {
            Scanner.Common.WriteSetting(param, val);
        }

        /// <summary>
        /// Chuỗi ngẫu nhiên (hex) dùng để đối chiếu mã đăng ký
        /// </summary>
        public static string RandString()
        {
            return Guid.NewGuid().ToString("N").ToUpper();
        }

        /// <summary>
        /// Biến đổi chuỗi s bằng mã đăng ký đã lưu (thiết lập "RegKey")
        /// </summary>
        public static string ToCmp(string s)
        {
            return ToCmp(s, ReadStrSetting("RegKey"));
        }

        public static string ToCmp(string s, string key)
        {
            BigInteger sign;
            BigInteger.TryParse("0" + key.Replace("-", "").Trim(), NumberStyles.HexNumber, null, out sign);
            return Hash(s + "|" + BigInteger.ModPow(sign, 65537, PublicKey).ToString("X"));
        }

        /// <summary>
        /// Giá trị cần có: tính từ mã sản phẩm và mã máy này
        /// </summary>
        public static string FVXv3(string product, string s)
        {
            byte[] h = new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes(product + "|" + MachineCode()));
            // chữ ký PKCS#1 v1.5 với SHA-256: 01 FF..FF 00 DigestInfo H
            string padded = "01" + new string('F', 404) + "00" + "3031300D060960864801650304020105000420" + BitConverter.ToString(h).Replace("-", "");
            return Hash(s + "|" + BigInteger.Parse(padded, NumberStyles.HexNumber).ToString("X"));
        }

        /// <summary>
        /// Mã máy (người dùng gửi cho nơi cấp mã đăng ký)
        /// </summary>
        public static string MachineCode()
        {
            return Hash(Environment.MachineName.ToUpper()).Substring(0, 16);
        }

        private static string Hash(string s)
        {
            byte[] b = new SHA1Managed().ComputeHash(Encoding.UTF8.GetBytes(s));
            return BitConverter.ToString(b).Replace("-", "");
        }
    }
}
