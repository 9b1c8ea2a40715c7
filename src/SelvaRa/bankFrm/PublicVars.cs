/*
 * Static program state: the selected exam and subject with their looked-up IDs and descriptions,
 * paths, layout settings and product constants. Setting CurExam saves it through Config, rebuilds
 * ExamDir from CurDir and reads the exam row from System.dat through DbConnect.CnMain. Setting
 * CurSubject saves it and reads the subject row, its question count and its answer count from the
 * exam database through DbConnect.Connection. CurDir must be set before CurExam, and before
 * DbConnect is first touched.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace SelvaRa
{
	class PublicVars
	{
		#region Property
		public static int TecUsed = 2;
		private static string prop_CurExam = "";
		public static string CurExam
		{
			set
			{
				// Only a changed value is saved and recomputes ExamDir, but the lookups below run
				// on every assignment.
				if (prop_CurExam!=value)
				{
					prop_CurExam=value;
					Config.WriteSetting("CurExam",value);
					// For example, a CurDir of D:\App and an exam of K1 give D:\App\Data\K1.
					ExamDir = CurDir + "\\Data\\" + value;
				}
				try
				{
					if (value =="")
					{
						CurExamDescr="";
						CurExamID="";
						// Clearing the exam also clears the subject, through the CurSubject
						// setter.
						CurSubject="";
					}
					else 
					{
						// This is the first use of DbConnect if nothing else has touched it, and
						// that triggers its static constructor. Lookup errors are swallowed and
						// leave the earlier values.
						DataTable dt = DbConnect.Select("Select * From Exam Where ExamNbr=?",DbConnect.CnMain,new OleDbParameter("@ExamNbr",value ?? ""));
						if (dt.Rows.Count>0)
						{
							CurExamID=PubFuncs.ToGuid(dt.Rows[0]["ExamID"].ToString());
							CurExamDescr=dt.Rows[0]["Descr"].ToString();
						}
						else
						{
							CurExamDescr="";
							CurExamID="";
						}
					}
				}
				catch
				{
				}
			}
			get
			{
				return prop_CurExam;
			}
		}
		public static string CurSubjectID="";
		public static string CurExamID="";
		public static string CurSubjectDescr="";

		public static string CurExamDescr="";
		public static int CountQuestions(string subid)
		{
			// Counts the subject's Question rows that have GroupYN False. subid goes through
			// ToGuid and is concatenated into the SQL.
			return DbConnect.Select("Select QuestionNbr From Question Where GroupYN=False And SubjectID=" + PubFuncs.ToGuid(subid)).Rows.Count;
		}

		private static string prop_CurSubject = "";
		public static string CurSubject
		{
			set
			{
				if (prop_CurSubject!=value)
				{
					prop_CurSubject=value;
					Config.WriteSetting("CurSubject",value);
				}
				// Reset on every assignment, so an empty or unknown subject leaves both false.
				HasSwapPaper=false;
				IsLocked=false;
				try
				{
					if (value=="")
					{
						CurSubjectID="";
						CurSubjectDescr="";
					}
					else 
					{
						try
						{
							// Queries the exam database through DbConnect.Connection rather than
							// CnMain, so an exam connection must already exist.
							DataTable dt = DbConnect.Select("Select * From Subject Where SubjectNbr=?",new OleDbParameter("@SubjectNbr",CurSubject ?? ""));
							if (dt.Rows.Count>0)
							{
								CurSubjectID=PubFuncs.ToGuid(dt.Rows[0]["SubjectID"].ToString());
								IsLocked=dt.Rows[0]["Locked"].ToString()=="True";
								NoSwapAnswers=dt.Rows[0]["Double1"].ToString()=="1";
								HasSwapPaper=DbConnect.Select("Select top 1 PaperNbr From SwapPaper Where SubjectID="+CurSubjectID).Rows.Count>0;
								
								CurSubjectDescr=dt.Rows[0]["Descr"].ToString();
								// The cast needs a boxed Int32. Any other type throws into the
								// inner catch and leaves the fields that follow unchanged.
								NumOfQuests=(int)dt.Rows[0]["NoOfQuestions"];
								RealNumOfQuests=CountQuestions(CurSubjectID);
								dt = DbConnect.Select("Select Max(NoOfAnswers) From Question Where SubjectID="+CurSubjectID);
								// The default applies when Max is NULL, as for a subject with no
								// questions, since Convert throws on DBNull. It also applies when
								// Max is 0, through the fallback below.
								NoOfAnswers=4;
								try
								{
								NoOfAnswers=Convert.ToInt16(dt.Rows[0][0]);
								}
								catch
								{
								}
								NoOfAnswers=NoOfAnswers==0?4:NoOfAnswers;
							}
							else
							{
								CurSubjectID="";
								CurSubjectDescr="";
							}
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
			}
			get
			{
				return prop_CurSubject;
			}
		}

		public static float AnswerLeftIndent=0.5f;
		public static int NoOfAnswers=4;
		public static int NumOfQuests=0;
		public static int RealNumOfQuests=0;

		public static string StringFile="";

		/// <summary>
		/// Left empty, DbConnect's static constructor does no setup.
		/// </summary>
		public static string CurDir = "";
        public static string ExamDir = "";
		public static string NextIDType="";
		public static string CodeTable="Uni";


		public static string QuestNoColor="1";
		public static string QuestABColor="1";

		public static float SpaceBeforeSQuestion = 3F;
		#endregion

		public PublicVars()
		{
		}

		#region Constant
		public static string msgTitle  = PubFuncs.FormatText("CT Trộn Đề Thi Trắc Nghiệm");
		public static string ProductNameFull = "McMIX v1.20B - Chương Trình Trộn Đề Thi Trắc Nghiệm";
		public static string ProductVersion = "0701";
		public static bool IsLocked=false;
		public static bool HasSwapPaper=false;
		public static bool NoSwapAnswers=true;

		public static string RegCoName1;
		public static string RegCoName2;
		public static string RegInfoLine1;
		public static string RegInfoLine2;
		public static string DefaultTemplate="";
		public static string DefaultHeader="";
		public static string DefaultFooter="";
		#endregion
	}
}
