/*
 * Reads and writes key/value settings kept in an XML file named after the executable, loads them
 * into PubVars at startup, and supplies text helpers: fixed-width cut-or-pad, code-table
 * conversion, error messages and UI strings from a second XML file. A setting is found by sorting
 * the first table's default view on "key" and taking the first matching row's "value".
 * LoadCommonParams must run before GetTextXml or GetTipXml, because it sets StringFile. SortOnPage
 * reorders a page's fields by Index, then FieldNum, through GetEachField and BuildKey.
 */
using System;
using System.Data;
using System.Windows.Forms;
using PmtSoft.Utilities.FontConvert;
using PmtSoft.Windows.Forms;
using SelvaRa.Scanner.Define.Objects;

namespace SelvaRa.Scanner
{
	/// <summary>
	/// Summary description for Common.
	/// </summary>
	public class Common
	{
		public Common()
		{
		}
		/// <summary>
		/// Only updates an existing key: FindRows returns an empty array for an unknown key, so [0]
		/// throws, and the catch shows a message and exits the application.
		/// </summary>
		public static void WriteSetting(string param,string val)
		{
			DataSet ds = new DataSet();
			DataView dv=null;
			DataRowView fRow=null;
			try
			{
				ds.ReadXml(Application.ExecutablePath+".xml");
				dv=ds.Tables[0].DefaultView;
				dv.Sort="key";
				fRow=dv.FindRows(param)[0];
				fRow["value"]=val;
				ds.WriteXml(Application.ExecutablePath+".xml");
			}
			catch
			{
				MsgBox.Show("File SelvaRa.Scanner.exe.xml bị lỗi!",PubVars.ProNameBrief);
				Application.Exit();
			}
		}

		public static string ReadSetting(string param)
		{
			return ReadSetting(param,"");
		}

		/// <summary>
		/// An empty file argument selects the executable's settings file. Any failure, such as a
		/// missing file, table or key, yields "" instead of an exception.
		/// </summary>
		public static string ReadSetting(string param,string file)
		{
			DataSet ds=new DataSet();
			DataView dv=null;
			DataRowView fRow=null;
			string result;
			try
			{
				if(file=="")
					ds.ReadXml(Application.ExecutablePath+".xml");
				else
					ds.ReadXml(file);
				dv=ds.Tables[0].DefaultView;
				dv.Sort="key";
				fRow=dv.FindRows(param)[0];
				result=fRow["value"].ToString();			
			}
			catch
			{
				result="";
			}
			return result;
		}

		public static int ReadIntSetting(string param)
		{
			// A missing key gives "", which Convert.ToInt16 rejects with FormatException, so
			// callers must catch. Values outside the Int16 range throw OverflowException.
			return Convert.ToInt16(ReadSetting(param));		
		}

		public static float ReadFloatSetting(string param)
		{
			string temp=ReadSetting(param);
			temp=temp.Replace(",","");
			int pos=temp.LastIndexOf(".");
			// pos becomes the number of digits after the last dot. For example, "1,234.56" becomes
			// "1234.56", the dot is at index 4 of 7, so pos=2, and 123456/100 gives 1234.56. With
			// no dot the divisor is 1, and an empty value throws in float.Parse.
			pos=(pos>=0)?(temp.Length-pos-1):0;
			return float.Parse(temp.Replace(".",""))/(float)Math.Pow(10,(double)pos);		
		}

		public static string ReadStrSetting(string param)
		{
			return ReadSetting(param);		
		}

		/// <summary>
		/// Any missing core key from MarkArea to MaxDiff exits the program. Npt/Mpt and
		/// AutoShift/StringFile are optional: a failure in either inner block keeps the values
		/// already assigned and skips the rest of that block.
		/// </summary>
		public static void LoadCommonParams()
		{
			try
			{
				PubVars.MarkArea=ReadIntSetting("MarkArea");
				PubVars.MarkSize=ReadIntSetting("MarkSize");
				PubVars.MinDark=ReadIntSetting("MinDark");
				PubVars.startIndent=ReadIntSetting("StartIndent");
				PubVars.CodeTable=PublicVars.CodeTable;
				PubVars.DhAllow=ReadIntSetting("DhAllow");
				PubVars.DvAllow=ReadIntSetting("DvAllow");
				PubVars.MaxDif=ReadIntSetting("MaxDiff");
				try
				{
					PubVars.Npt=ReadIntSetting("Npt");
					PubVars.Mpt=ReadIntSetting("Mpt");
				}
				catch{}
				try
				{
					int tmp=ReadIntSetting("AutoShift");
					PubVars.AutoShift=(tmp==1);
					PubVars.StringFile=ReadStrSetting("StringFile");
				}
				catch{}
			}
			catch
			{
				MsgBox.Show("Lỗi hệ thống. Khởi động lại chương trình!",PubVars.ProNameBrief);
				Application.Exit();
			}
		}
		
		/// <summary>
		/// Longer input is cut to len, keeping the left part when isLeft and the right part
		/// otherwise. Shorter input is padded on the left when isLeft, so "abc" with len 5 gives "
		/// abc".
		/// </summary>
		private static string CutText(string input,int len,bool isLeft)
		{
			if(input.Length > len && isLeft)
				return input.Substring(0, len);
			else if(input.Length > len)
			{
				return input.Substring(input.Length - len, len);
			}
			else if(isLeft)
				return input.PadLeft(len);
			else
				return input.PadRight(len);
		}
		public static string PadLeft(string input,int len)
		{
			return CutText(input,len,true);
		}
		public static string PadRight(string input, int len)
		{
			return CutText(input,len, false);
		}

		public static string FormatText(string text)
		{
			// Only the "abc" code table, in any case, converts Unicode text; any other table
			// returns the text unchanged.
			if (PubVars.CodeTable.ToLower() == "abc")
			{
				return FontConvert.UniToAbc(text);
			}
			else
				return text;
		}

		public static string GetErrorDesc(int err)
		{
			switch(err)
			{
				case(1):
					return "Không tìm thấy dấu nhận dạng!";
				case(2):
					return "Sai độ phân giải!";
				case(3):
					return "Lệch quá lớn!";
				default:
					return "Không có lỗi!";
			}
		}

		/// <summary>
		/// Reads the first row of the table named var and converts the chosen column for the
		/// current code table. Any failure shows an error and exits.
		/// </summary>
		private static string GetFromStringXml(string var,string field)
		{
			string result="";
			try
			{
				DataSet ds=new DataSet();
				ds.ReadXml(PubVars.CurrentDir+"\\"+PubVars.StringFile);
				result=ds.Tables[var].Rows[0][field].ToString();
				result = Common.FormatText(result);
			}
			catch
			{
				MsgBox.Show("Lỗi Hệ Thống!",PubVars.ProNameBrief);
				Application.Exit();
			}
			return result;
		}

		public static string GetTextXml(string var)
		{
			return GetFromStringXml(var,"text");
		}

		public static string GetTipXml(string var)
		{
			return GetFromStringXml(var,"tip");
		}

		/// <summary>
		/// Selection sort: it repeatedly removes the smallest-key field from page into a temporary
		/// page until page is empty, then adds them back in that order. Removing each field is what
		/// lets the while loop end.
		/// </summary>
		public static void SortOnPage(ref McPage page)
		{
			McPage tempP=new McPage();
			while(page.Controls.Count>0)
				tempP.Controls.Add(GetEachField(ref page));
			foreach(SelvaRa.Scanner.Define.Objects.McControl c in tempP.Controls)
			{				
				page.Controls.Add(c);
			}
		}

		private static McField GetEachField(ref McPage page)
		{
			// Every control must be an McField, or the cast throws. Because the comparison is
			// strict, ties keep the earlier field.
			McField result=(McField)page.Controls[0];
			string key=BuildKey(result);
			string cur;
			for(int i=1;i<page.Controls.Count;i++)
			{
				cur=BuildKey(page.Controls[i]);
				if(key.CompareTo(cur)>0)
				{
					key=cur;
					result=(McField)page.Controls[i];
				}
			}
			page.Controls.Remove(result);
			return result;
		}

		public static string BuildKey(McControl ct)
		{
			McField c=(McField)ct;
			// Zero-padding to 10 digits makes string order match numeric order for non-negative
			// values, so Index 3, FieldNum 12 gives "0000000003"+"0000000012".
			string key=c.Index.ToString().PadLeft(10,'0')+c.FieldNum.ToString().PadLeft(10,'0');
			return key;
		}
	}
}
