/*
 * Moves Rich Text Format content between byte arrays and Word ranges through the Windows
 * clipboard, makes working copies of template documents, and trims blank characters from range
 * ends. Writing decodes the bytes as UTF-8, puts the resulting RTF string on the clipboard and
 * pastes it into the range. Reading copies the range and re-encodes the clipboard's RTF text as
 * UTF-8. Both paths overwrite the clipboard, and errors are swallowed, so a failure shows up as no
 * paste or an empty array.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace SelvaRa.WordApp
{
    class WordCommon
    {
        public static string TempDir = "Temp";
        public static string DocDir = "Templates";
        public static string BlankFileName = "Blank.doc";

        /// <summary>
        /// Both SetData and GetData use this format name, so writing and reading exchange the same
        /// RTF representation.
        /// </summary>
        public const string WordFormat = "Rich Text Format";

        public static void WriteToWord(Range range)
        {
            range.Select();
            range.Paste();
            range.Select();
        }

        public static void WriteToWord(Range range, object content)
        {
            // Null or database-null content leaves the range untouched.
            if (content == DBNull.Value || content == null)
                return;

            try
            {
                // Content that is not a byte array throws here, and the catch skips the paste
                // silently.
                byte[] byteArray = (byte[])(content);
                char[] charArray = System.Text.Encoding.UTF8.GetChars(byteArray);
                string bufferString = new string(charArray);
                Clipboard.SetData(WordFormat, bufferString);
                WriteToWord(range);
            }
            catch { }
        }

        public static byte[] ReadFromWord()
        {
            string text = "";
            try
            {
                // If the clipboard holds no RTF, GetData gives null and ToString throws, so text
                // stays empty and an empty array is returned.
                text = Clipboard.GetData(WordFormat).ToString();
            }
            catch
            {
            }
            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(text);
            return byteArray;
        }

        public static byte[] ReadFromWord(Range range)
        {
            int end = range.End;
            range.Select();
            bool copied = false;
            try
            {
                range.Copy();
                copied = true;
            }
            catch { }
            // Collapses the selection to the range start, then restores the end saved before the
            // copy.
            range.End = range.Start;
            range.Select();
            range.SetRange(range.Start, end);
            return copied ? ReadFromWord() : new byte[0];
        }

        public static string GetNewDocument()
        {
            return GetNewDocument("");
        }

        public static string GetNewDocument(string fileName)
        {
            if (fileName == "")
                fileName = "Blank.doc";

            string sourcePath = Program.ExeDir + "\\" + DocDir + "\\" + fileName;
            string destPath = Program.ExeDir + "\\" + TempDir + "\\" + Path.GetFileName(fileName);
            // A name with a backslash is used as the full source path, but the copy still goes to
            // Temp under the bare file name, e.g. C:\x\a.doc becomes ExeDir\Temp\a.doc.
            if (fileName.IndexOf("\\") >= 0)
                sourcePath = fileName;

            try
            {
                // Overwrites any earlier copy. If the copy fails, the destination path is still
                // returned.
                File.Copy(sourcePath, destPath, true);
            }
            catch { }

            return destPath;
        }

        public static void TrimRange(Range range)
        {
            TrimRange(range, "\r");
        }

        public static void TrimRange(Range range, string added)
        {
            if (string.IsNullOrEmpty(range.Text) || range.Text.Trim() == "") return;

            int start = range.Start;
            int count = range.Characters.Count;
            int i = 0;
            try
            {
                // Counts blank characters back from the last one. The guard above ensures a
                // non-blank character exists, so the count stops there.
                while (range.Characters[count--].Text.Trim() == "")
                    i++;
            }
            catch { };
            // Replaces the trailing blanks with the added text, or deletes them when it is empty.
            // For "abc  \r", i is 3 and those three characters become "\r".
            range.Start = range.End - i;
            range.Text = added == "" ? null : added;
            range.SetRange(start, range.End);
        }

        /// <summary>
        /// LTrim - 去掉头部的字空白字符
        /// </summary>
        public static void LTrimRange(Range range)
        {
            if (range == null || string.IsNullOrEmpty(range.Text)) return;
            // Moves the start forward one character at a time while the first character is a
            // carriage return, line feed, tab or space.
            while (!string.IsNullOrEmpty(range.Text)
                && "\r\n\t " .IndexOf(range.Characters.First.Text[0])>=0)
                range.Start += 1;
        }

        /// <summary>
        /// RTrim - 去掉尾部的字空白字符
        /// </summary>
        public static void RTrimRange(Range range)
        {
            if (range == null || string.IsNullOrEmpty(range.Text)) return;
            while (!string.IsNullOrEmpty(range.Text)
                && "\r\n\t " .IndexOf(range.Characters.Last.Text[0])>=0)
                range.End -= 1;
        }
    }


}
