using System;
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
            return Hash(s + "|" + key.Replace("-", "").Trim().ToUpper());
        }

        /// <summary>
        /// Giá trị cần có: tính từ mã sản phẩm và mã máy này
        /// </summary>
        public static string FVXv3(string product, string s)
        {
            return Hash(s + "|" + Hash(product + "|" + MachineCode()));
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
