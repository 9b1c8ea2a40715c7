/*
 * Holds program-wide settings as public static fields that any code can read and change. McField,
 * for example, uses ProNameBrief as the caption of its message boxes and Multi as the character
 * that crosses a whole row or column of a grid field.
 */
using System.Data.OleDb;
using System.Drawing;
using System.Security.Cryptography;

using PmtSoft.Windows.Forms;

namespace SelvaRa.Scanner
{
	public class PubVars
	{
		public const int PageCount = 10;	//Number of pages on Template
		static public int MarkArea = 300, MarkSize = 10;
		static public float MinDark = 5, RatioDark = 0.3F, RatioDiff = 1.5F;
		static public char Blank = '-', Multi = '*';
		static public int CurContrast = 25, CurDistinct = 125;
		static public int startIndent = 10;
		static public int MarkType =0;	//O, V or X
		static public ErrorCode ErrCode = ErrorCode.None;

		static public float DarkLevel = 0.6f;
		static public float Resolution = 200;
		static public sbyte DemoCount = 0;
		static public bool IsValid = false;
		static public string CodeTable = "Uni";	//or VnCp
		static public int DhAllow = 10, DvAllow = 10, MaxDif = 50;
		static public bool AutoShift = true;
		static public Color MarkColor = Color.Red;
		static public MainForm fMain;
		static public string StringFile ="";
		/// <summary>
		/// Formatted once, when the class is first used.
		/// </summary>
		static public string ProNameBrief = 
			Common.FormatText("CT Nhận Dạng Trắc Nghiệm");
		static public int Npt = 100;  //npt: điểm tối đa
		static public int Mpt = 0;
		public static string CurrentDir = PublicVars.CurDir;
		public PubVars()
		{
		}
	}
}
