/*
 * Loads a scan result file into a DataTable shaped by its template. A settings file named after
 * the result file plus .log supplies the template path and a directory, and both must be
 * non-empty. The template is deserialized, ScannerUtils builds the empty table, and each line
 * becomes a row split by fixed columns. Each failure shows a message box and returns null.
 */
using System;
using System.Data;
using System.IO;
using SelvaRa.Scanner.Define.Objects;
using SelvaRa.Scanner.Tools;
using PmtSoft.Windows.Forms;

namespace SelvaRa.Scanner
{
    public class OpenFile
    {
        /// <summary>
        /// Clips instead of throwing: a start at or past the end gives an empty string, and a run
        /// past the end is cut short. For a 10-character string, start 4 and length 6 returns the
        /// last six characters.
        /// </summary>
        private static string SafeSubstring(string s,int start,int length)
        {
            if (s.Length <= start)
                return "";
            else
                if (start + length < s.Length)
                    return s.Substring(start, length);
                else
                    return s.Substring(start);
        }

        public static DataTable Open(string file)
        {
            string sTrLogFile = file + ".log";
            string sTplPath = Common.ReadSetting("Template", sTrLogFile);
            string sFolder = Common.ReadSetting("Directory", sTrLogFile);

            if (sTplPath=="" || sFolder=="") 
            {
                MsgBox.Show("Không tìm thấy log file",PubVars.ProNameBrief);
                return null;
            }

            if (!File.Exists(sTplPath)) 
            {
                MsgBox.Show("Không tìm thấy file mẫu:\n"+sTplPath,PubVars.ProNameBrief);
                return null;
            }
            McTemplate template = (McTemplate)new XmlSerializationManager().DeSerialize(sTplPath);
            if (template==null) return null;

            ScannerUtils ut = new ScannerUtils(template);
            DataTable dt = ut.CreateTableResult();
            
            StreamReader r = new StreamReader(file);
            string line = r.ReadLine();
            try 
            {
                // The page count comes from columns 2-3 of the first line and is stored on every
                // row. An empty file or a non-numeric count ends in the catch.
                int totalPagesPerDoc = Convert.ToInt16(SafeSubstring(line, 2, 2));
                // Reading stops at end of file or at the first blank line.
                while (line!=null && line.Trim()!="")
                {
                    DataRow dr = dt.NewRow();
                    GetRow(line,template,ref dr);
                    // Fixed columns: error code 0-1, sequence 4-9, source file 11-40; any text
                    // after a // goes to Diff.
                    dr["Err"] = SafeSubstring(line, 0, 2).Trim();
                    dr["STT"] = SafeSubstring(line, 4, 6).Trim();
                    dr["Pages"] = totalPagesPerDoc;
                    dr["SourceFile"] = SafeSubstring(line, 11, 30).Trim();
                    int pos = line.IndexOf("//");
                    if (pos >=0) dr["Diff"] = line.Substring(pos + 2);
                    dt.Rows.Add(dr);
                    line = r.ReadLine();
                }
            }
            catch
            {
                MsgBox.Show("File bị lỗi!", PubVars.ProNameBrief);
                return null;
            }
			r.Close();


            return dt;
        }

        public static bool GetRow(string row, McTemplate tpl, ref DataRow dr)
        {
            // Field values run back to back from column 42, page by page, each taking Number plus
            // BlankNumber characters. A first field of 5 and 1 takes columns 42-47, and the next
            // starts at 48. Rows of 43 characters or fewer carry no fields and return true. A row
            // too short for a field returns false, leaving later fields unset.
            if (row.Length <= 43) return true;
            int l = 42;
            ScannerUtils ut = new ScannerUtils(tpl);
            for (int i = 0; i < tpl.Pages.Count; i++)
            {
                McPage page = tpl.Pages[i];
                int idx = ut.GetStartFieldIdx(i);
                for (int j = 0; j < page.Controls.Count; j++)
                {
                    McField fld = (McField)page.Controls[j];
                    int n1 = fld.Number;
                    int n2 = fld.BlankNumber;
                    try
                    {
                        dr["Field" + (idx + j).ToString()] = row.Substring(l, n1 + n2);
                    }
                    catch { return false; }
                    l += n1 + n2;
                }
            }
            return true;
        }

    }
}
