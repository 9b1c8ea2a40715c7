/*
 * Reads marked answers from a scanned page bitmap. The constructor loads thresholds, finds
 * registration marks to get the offset Dx/Dy, and sets PubVars.ErrCode when marks are missing or
 * distorted. Check then fills RelMatrix with per-cell darkness for each field and, when AutoShift
 * is on, retries doubtful fields at an estimated shift. CompResult turns RelMatrix into one answer
 * string per field through GrabAnswer, GetString and GetCharacter, and writes each to a DataRow.
 * Static settings are read once per process, while instance thresholds are reread on each
 * construction.
 */
using System;
using System.Collections;
using System.Drawing;
using SelvaRa.Scanner.Define.Objects;
using System.Data;

namespace SelvaRa.Scanner
{
	public class PrepareExec
	{
		

		private Bitmap img;
		
		public ArrayList RelMatrix=null;
		public ArrayList ViewMatrix=null;
		private float valThreshold=0.2f;
		private float perThreshold=0.75f;
		private int powerFactor=1;
		public PageParams Params;
		public int Dx=0;
		public int Dy=0;
		/// <summary>
		/// Defaults 1.0, 0 and 1 remain when the matching setting is missing or cannot be parsed.
		/// </summary>
		private static float SpecialNum;
		private static int NumPosition;
		private static int NumDiscord;
		static PrepareExec()
		{
			SpecialNum=1.0f;
			NumPosition=0;
			NumDiscord=1;
			try
			{
				SpecialNum=Common.ReadFloatSetting("Constant");
			}
			catch{}
			try
			{
				NumPosition=Common.ReadIntSetting("CellPosNumber");
			}
			catch{}
			try
			{
				NumDiscord=Common.ReadIntSetting("RemoveCorner");
			}
			catch{}

		}
		/// <summary>
		/// A null bitmap returns at once, leaving Params and RelMatrix null.
		/// </summary>
		public PrepareExec(Bitmap b,PageParams pa)
		{
			if(b==null)
				return;
			try
			{
				valThreshold=Common.ReadFloatSetting("ValuePositive");
			}
			catch{}
			try
			{
				perThreshold=Common.ReadFloatSetting("PercentOfPositive");
			}
			catch{}
			try
			{
				powerFactor=Common.ReadIntSetting("DiffPower");
			}
			catch{}

			this.img=b;

			RelMatrix=Helper.New(pa.ListFields.Count);
			ViewMatrix=Helper.New(pa.ListFields.Count);
			Params=pa;
			// MarkType 0 skips alignment, so Dx and Dy stay 0. Type 2 aligns on the right mark and
			// every other type on the left mark.
			if(pa.MarkType!=0)
			{
				Point curMark,curMark3,curMark4,tmp;
				if(pa.MarkType==2)
				{
					curMark=Helper.IdentifyMark(b,2,pa.RightMark);
					tmp=pa.RightMark;
				}
				else
				{
					curMark=Helper.IdentifyMark(b,1,pa.LeftMark);
					tmp=pa.LeftMark;
				}
				// A missing mark falls back to the reference point, so the offset is zero but the
				// error is recorded.
				if(curMark.Equals(Point.Empty))
				{
					PubVars.ErrCode=ErrorCode.MarkNotFound;
					curMark=tmp;
				}
				Dx=curMark.X-tmp.X;
				Dy=curMark.Y-tmp.Y;
				// An offset over 99 pixels on either axis only flags ExtraDiff; reading still
				// continues.
				if(Math.Abs(Dx)>99 || Math.Abs(Dy)>99)
				{
					PubVars.ErrCode=ErrorCode.ExtraDiff;
				}
				if(pa.MarkType==3)
				{					
					curMark3=Helper.IdentifyMark(b,2,pa.RightMark);
					curMark4=Helper.IdentifyMark(b,3,pa.BottMark);
					// If any of the three marks is missing, all of them fall back to their
					// reference points and the offset is reset.
					if(curMark3.Equals(Point.Empty) || curMark4.Equals(Point.Empty) || PubVars.ErrCode==ErrorCode.MarkNotFound)
					{
						PubVars.ErrCode=ErrorCode.MarkNotFound;
						curMark=pa.LeftMark;
						curMark3=pa.RightMark;
						curMark4=pa.BottMark;
						Dx=Dy=0;
					}
					// Compares the left-to-right mark distance in the template and in the scan.
					// For example, (1400,10) gives about 1400.04 and (1395,12) gives about
					// 1395.05, a difference near 5 that is checked against DhAllow.
					int maxRefDist=pa.RightMark.X-pa.LeftMark.X;
					int maxCurDist=curMark3.X-curMark.X;
					int minRefDist=pa.RightMark.Y-pa.LeftMark.Y;
					int minCurDist=curMark3.Y-curMark.Y;
					double refDist=Math.Sqrt(maxRefDist*maxRefDist+minRefDist*
						minRefDist);
					double curDist=Math.Sqrt(maxCurDist*maxCurDist+minCurDist*
						minCurDist);
					if(Math.Abs(refDist-curDist)>PubVars.DhAllow)
					{
						PubVars.ErrCode=ErrorCode.ExtraDiff;
					}
					maxRefDist=pa.BottMark.X-pa.LeftMark.X;
					maxCurDist=curMark4.X-curMark.X;
					minRefDist=pa.BottMark.Y-pa.LeftMark.Y;
					minCurDist=curMark4.Y-curMark.Y;
					refDist=Math.Sqrt(maxRefDist*maxRefDist+minRefDist*
						minRefDist);
					curDist=Math.Sqrt(maxCurDist*maxCurDist+minCurDist*
						minCurDist);
					if(Math.Abs(refDist-curDist)>PubVars.DvAllow)
					{
						PubVars.ErrCode=ErrorCode.ExtraDiff;
					}
					// The X part is how much farther the bottom mark moved sideways than the left
					// mark, and the Y part is the right mark's extra vertical movement. Both
					// measure skew beyond a plain translation.
					pa.DiffSize=new Point(curMark4.X-pa.BottMark.X-(curMark.X-pa.LeftMark.X),
						curMark3.Y-pa.RightMark.Y-(curMark.Y-pa.LeftMark.Y));
				}
			}

			// Check runs even when an error code has been set.
			Check();
		}
		
		/// <summary>
		/// Returns a copy of the field moved by the mark offset, or null for an index out of range.
		/// </summary>
		private McField GetPosition(int position)
		{
			if(position>=Params.ListFields.Count || position<0)
				return null;
			McField result=Helper.CopyField((McField)Params.ListFields[position],Dx,Dy);
			return result;
		}		

		private int FindBestPostionForVertical(McField fld)
		{
			float[] values=null;
			return FindBestPostionForVertical(fld,ref values);
		}

		/// <summary>
		/// Counts rows whose first or last cell is at or below -valThreshold, with one count for
		/// each edge. Any values array passed in must have at least 7 elements.
		/// </summary>
		private int FindBestPostionForVertical(McField fld, ref float[] values)
		{
			float[][] rel =(float[][]) RelMatrix[fld.FieldNum];
			int shift=NumDiscord;
			int discordsUp=0,discordsBtm=0;
			float discordsUpVal=0f,discordsBtmVal=0f,max=0f;
			int unit=fld.Width/rel[0].Length;
			if(rel.Length==1)
				shift=0;
			else
			{
				int count=0;
				for(int y=count;y<rel.Length-count;y++)
				{
					if(rel[y][0]<= -valThreshold)
					{
						discordsUp++;
						discordsUpVal+=rel[y][0];
					}
					if(rel[y][rel[0].Length-1]<= -valThreshold)
					{
						discordsBtm++;
						discordsBtmVal+=rel[y][rel[0].Length-1];
					}
				}
				bool noShift;
				// A shift is made only when one edge has more than NumPosition discords covering
				// at least perThreshold of the rows, and the other edge's ratio does not round to
				// 1. With 10 rows and 0.75, up=8 and btm=2 give 0.25, which rounds to 0, so it
				// shifts; up=8 and btm=7 give 0.875, which rounds to 1, so it does not.
				if(discordsUp>NumPosition && discordsUp>=perThreshold*rel.Length)
					noShift=Math.Round(((float)discordsBtm/(float)discordsUp),0)==1;
				else if(discordsBtm>NumPosition && discordsBtm>=perThreshold*rel.Length)
					noShift=Math.Round(((float)discordsUp/(float)discordsBtm),0)==1;
				else
					noShift=true;
				if(noShift)
					shift=0;
				else
				{
					// The first-edge case gives a positive mean and the last-edge case a negative
					// mean, for example upVal -4 over 8 gives 0.5.
					if(discordsUp>discordsBtm)
						max=-discordsUpVal/discordsUp;
					else
						max=discordsBtmVal/discordsBtm;
					// With max 0.5, unit 20 and SpecialNum 1, the linear form gives 10 and the
					// squared form gives 5. max*|max| keeps the sign.
					if(powerFactor==0)
						shift=(int)(max*unit*SpecialNum);
					else
						shift=(int)(max*SpecialNum*Math.Abs(max)*unit);
				}
			}
			if(values!=null)
			{
				values[0]=discordsUp;
				values[1]=discordsBtm;
				values[2]=discordsUpVal;
				values[3]=discordsBtmVal;
				values[4]=max;
				values[5]=unit;
				values[6]=shift;
			}
			return shift;
		}

		private int FindBestPostionForHorizontal(McField fld)
		{
			float[] values=null;
			return FindBestPostionForHorizontal(fld,ref values);
		}

		/// <summary>
		/// The same test runs across columns on the first and last rows, skipping NumDiscord
		/// columns at each end, with unit taken from the height.
		/// </summary>
		private int FindBestPostionForHorizontal(McField fld, ref float[] values)
		{
			float[][] rel =(float[][]) RelMatrix[fld.FieldNum];
			int shift=0;
			int discordsUp=0,discordsBtm=0;
			float discordsUpVal=0f,discordsBtmVal=0f,max=0f;
			int unit=fld.Height/rel.Length;
			if(rel.Length==1)
				shift=0;
			else
			{
				int count=NumDiscord;
				for(int y=count;y<rel[0].Length-count;y++)
				{
					if(rel[0][y]<= -valThreshold)
					{
						discordsUp++;
						discordsUpVal+=rel[0][y];
					}
					if(rel[rel.Length-1][y]<= -valThreshold)
					{
						discordsBtm++;
						discordsBtmVal+=rel[rel.Length-1][y];
					}
				}
				bool noShift;
				if(discordsUp>NumPosition && discordsUp>=perThreshold*rel[0].Length)
					noShift=Math.Round(((float)discordsBtm/(float)discordsUp),0)==1;
				else if(discordsBtm>NumPosition && discordsBtm>=perThreshold*rel[0].Length)
					noShift=Math.Round(((float)discordsUp/(float)discordsBtm),0)==1;
				else
					noShift=true;
				if(noShift)
					shift=0;
				else
				{
					if(discordsUp>discordsBtm)
						max=-discordsUpVal/discordsUp;
					else
						max=discordsBtmVal/discordsBtm;
					if(powerFactor==0)
						shift=(int)(max*unit*SpecialNum);
					else
						shift=(int)(max*SpecialNum*Math.Abs(max)*unit);
				}
			}
			if(values!=null)
			{
				values[0]=discordsUp;
				values[1]=discordsBtm;
				values[2]=discordsUpVal;
				values[3]=discordsBtmVal;
				values[4]=max;
				values[5]=unit;
				values[6]=shift;
			}
			return shift;
		}

		private void Check()
		{
			McField fld=null;
			for(int i=0;i<Params.ListFields.Count;i++)
			{
				fld=GetPosition(i);
				RelMatrix[fld.FieldNum]=Helper.CountDark(img,fld,fld.StdDark);
				if(Program.Debug=="1" && Program.Debuging)
					ViewMatrix[fld.FieldNum]=Helper.CountDark(img,fld,0);
				// Auto-shift is skipped when it is disabled or the page uses three marks.
				if(!PubVars.AutoShift || Params.MarkType==3)
					continue;
				string tmp=GrabAnswer(fld);
				bool fl=tmp.IndexOf(PubVars.Blank)>=0 ||
					(tmp.IndexOf(PubVars.Multi)>=0);
				// Only answers containing a blank or a multiple-mark symbol are retried.
				if(fl)
				{
					float[] values1=(float[])SelvaRa.Scanner.ViewMatrix.RLVars[fld.FieldNum];
					float[] values2=(float[])SelvaRa.Scanner.ViewMatrix.BTVars[fld.FieldNum];
					int sx=FindBestPostionForVertical(fld,ref values1);
					int sy=FindBestPostionForHorizontal(fld,ref values2);
					int count=0;
					// At most one retry is made, and only when either estimated shift is 4 pixels
					// or more. The retry darkness is measured on a shifted copy, and GrabAnswer
					// reads the updated RelMatrix.
					while((Math.Abs(sy)>=4 || Math.Abs(sx)>=4) && count++<1)
					{
						RelMatrix[fld.FieldNum]=Helper.CountDark(img,Helper.CopyField(fld,sx,sy),fld.StdDark);
					if(Program.Debug=="1" && Program.Debuging)
						ViewMatrix[fld.FieldNum]=Helper.CountDark(img,fld,0);
						tmp=GrabAnswer(fld);
						fl=tmp.IndexOf(PubVars.Blank)>=0 ||
							(tmp.IndexOf(PubVars.Multi)>=0);
						if(fl)
						{
							sx=FindBestPostionForVertical(fld);
							sy=FindBestPostionForHorizontal(fld);
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds one '0'/'1' string per answer line, with one character per choice, '1' when the
		/// darkness exceeds RatioDark. The line count must not exceed fld.Number, which sizes the
		/// array.
		/// </summary>
		private string[] GetString(McField fld)
		{
			string[] temp=new string[fld.Number];
			string s="";
			int dir=(fld.Direction==FieldDirection.Ngang)?fld.GridSize.X:fld.GridSize.Y;
			int count=(fld.Direction==FieldDirection.Ngang)?fld.GridSize.Y:fld.GridSize.X;
			float[][] valueMatrix =(float[][]) RelMatrix[fld.FieldNum];
			float value;
			for(int i=0;i<count;i++)
			{
				for(int j=0;j<dir;j++)
				{
					if(fld.Direction==FieldDirection.Ngang)
						value=valueMatrix[j][i];
					else
						value=valueMatrix[i][j];
					if(value>PubVars.RatioDark)
						s+="1";
					else s+="0";
				}
				// For a line with several marks, it keeps only the darkest when it beats the
				// runner-up by localThres. For example, RatioDiff 2 with max 0.6 lowers the
				// threshold to 1.5, and 0.6/0.35≈1.71 passes.
				if(s.IndexOf("1")!=s.LastIndexOf("1"))
				{
					float maxv=0,sec=0,duu=0;
					int pos=0;
					
					for(int k=0;k<s.Length;k++)
					{
						if(s[k]=='1')
						{
							if(fld.Direction==FieldDirection.Ngang)
								duu=valueMatrix[k][i];
							else
								duu=valueMatrix[i][k];
							if(maxv<duu)
							{
								sec=maxv;
								maxv=duu;
								pos=k;
							}
							else if(sec<duu)
								sec=duu;
						}
					}
					float localThres=PubVars.RatioDiff;
					if(maxv>0.55f && maxv<0.8)
					{
						localThres=PubVars.RatioDiff*((maxv>0.7)?0.9f:0.75f);
					}
					// sec>0 guards the division.
					if(sec>0 && (maxv/sec)>=localThres)
					{
						s=s.Replace("1","0");
						s=s.Substring(0,pos)+"1"+s.Substring(pos+1);
					}
				}
				temp[i]=s;
				s="";
			}
			return temp;
		}
		
		private string GrabAnswer(McField fld)
		{
			string result = "";
			string[] answer=this.GetString(fld);
			for(int i=0;i<answer.Length;i++)
				result+=GetCharacter(answer[i],fld);
			return result;
		}

		/// <summary>
		/// Co_khong returns the raw bits. A single mark maps to A–J for Mot_chon, otherwise to a
		/// digit. So2chuso gives a two-digit index, so pos 7 becomes "07". A position past the
		/// letters or digits gives "?".
		/// </summary>
		private string GetCharacter(string s,McField fld)
		{
			string answer = "";
			if (fld.Type == TypeAnswer.Co_khong)
				return s;
			else
			{
				string anz=(fld.Type==TypeAnswer.Mot_chon)?"ABCDEFGHIJ":"0123456789";
				int pos=s.IndexOf("1");
				int lastpos=s.LastIndexOf("1");
				string dec="";
				if(pos==lastpos && pos>=0)
				{
					if(fld.Type==TypeAnswer.So2chuso) 
					{
						dec="0"+pos.ToString();
						return dec.Substring(dec.Length-2,2);
					}
					if(pos>=anz.Length) return "?";
					return anz[pos].ToString();
				}
				else
				{
					// pos>=0 here means several marks and -1 means none. The extra space keeps
					// So2chuso answers two characters wide.
					if(pos>=0 && pos<s.Length)
						answer=PubVars.Multi.ToString();
					else
						answer=PubVars.Blank.ToString();
					if(fld.Type==TypeAnswer.So2chuso) answer+=" ";
					return answer;
				}
			}
		}

		/// <summary>
		/// Errors other than MarkNotFound return all spaces and leave the row untouched. Otherwise
		/// each answer, padded with BlankNumber spaces, goes to column "Field"+(i+StartIndex), so
		/// StartIndex 5 with i 0 gives "Field5".
		/// </summary>
		public string CompResult(ref DataRow result)
		{
			string results="";
			if(PubVars.ErrCode!=ErrorCode.NoError && PubVars.ErrCode!=ErrorCode.MarkNotFound)
			{
				return "".PadLeft(Params.TotalFieldLength(),' ');
			}
			for(int i=0;i<Params.ListFields.Count;i++)
			{
				McField fld=(McField)Params.ListFields[i];
				string answer=(GrabAnswer(fld))+"".PadRight(fld.BlankNumber);
				results+=answer;
                result["Field" + (i + Params.StartIndex).ToString()] = answer;
			}
			return results;
		}
	}

}
