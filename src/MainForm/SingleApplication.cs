using System.IO;
using System.Windows.Forms;

namespace SelvaRa.Common.Forms
{
    /// <summary>
    /// Chạy form chính nếu chương trình chưa chạy ở một tiến trình khác.
    /// Dấu hiệu: khóa (lock) trên file SelvaRa.exe.lock trong thư mục chương trình; khóa tự mất khi tiến trình kết thúc.
    /// </summary>
    public static class SingleApplication
    {
        public static bool Run(Form frm)
        {
            FileStream lockFile = new FileStream(Application.ExecutablePath + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                lockFile.Lock(0, 1);
            }
            catch (IOException)
            {
                lockFile.Close();
                return false;
            }
            try
            {
                Application.Run(frm);
            }
            finally
            {
                lockFile.Close();
            }
            return true;
        }
    }
}
