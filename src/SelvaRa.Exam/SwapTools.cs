/*
 * Shuffles the question order and the answer order of one exam paper, then saves the new question
 * order to the SwapPaperQuestion table. SwapQuestions loads the paper's rows and calls SwapAnswers
 * on each pool of rows that may be mixed together. Those pools are the top-level questions, taken
 * per group when the subject has two or more groups, and the children of each group question.
 * SwapAnswers calls SwapRow to shuffle a row's answer texts, then exchanges OrderNo values between
 * rows in memory. A final pass renumbers the rows and writes each number back.
 */
using System;
using System.Data;
using System.Data.OleDb;


namespace SelvaRa.Exam
{
	/// <summary>
	/// Summary description for SwapTools.
	/// </summary>
	class SwapTools
	{
		/// <summary>
		/// Shared by SwapRow and SwapAnswers, so every random pick comes from one sequence.
		/// </summary>
		static Random rnd = new Random ();
		/// <summary>
		/// Thao tac sao cac tinh chat trao cho nhau
		/// </summary>
		/// <param name="rw"></param>
		static void SwapRow (ref DataRow rw)
		{
			// Group rows hold child questions rather than answers, so their answer columns are
			// left as they are.
			if (rw["GroupYN"].ToString() == "True")
				return;
			// A pair of answers is exchanged only when both positions are flagged, so an unflagged
			// answer keeps its place.
			bool[] cols = new bool [5] {rw["Answer1SwapYN"].ToString() == "True",
									  rw["Answer2SwapYN"].ToString() == "True",
									  rw["Answer3SwapYN"].ToString() == "True",
									  rw["Answer4SwapYN"].ToString() == "True",
									  rw["Answer5SwapYN"].ToString() == "True"};
			string[] curAns = new string [5] {rw["Answer1"].ToString(),
											 rw["Answer2"].ToString(),
											 rw["Answer3"].ToString(),
											 rw["Answer4"].ToString(),
											 rw["Answer5"].ToString()};
			// Example: with 4 answers flagged T,T,F,T, answer 3 never moves; if n=0 draws rnd1=3,
			// answers 1 and 4 trade places.
			int numberOfAnswers = (int)rw["NoOfAnswers"];
			for (int n = 0; n<numberOfAnswers; n ++)
			{
				int rnd1 = rnd.Next (numberOfAnswers);
				if (n!=rnd1 && cols [n] && cols [rnd1])
				{
					string swap = curAns [n];
					curAns [n] = curAns [rnd1];
					curAns [rnd1] = swap;
				}
			}
			// All five columns are written back; columns past NoOfAnswers come back unchanged
			// because the loop never touches them.
			rw["Answer1"] = curAns [0];
			rw["Answer2"] = curAns [1];
			rw["Answer3"] = curAns [2];
			rw["Answer4"] = curAns [3];
			rw["Answer5"] = curAns [4];
		}
		//Trao cac dap an cho nhau
		static void SwapAnswers (DataRow[] rws)
		{
			for (int n=0; n<rws.Length; n++)
			{
				SwapRow (ref rws [n]);
				int j = rnd.Next (rws.Length);
				// A child row marked not swappable keeps its OrderNo. The partner j has already
				// been drawn, so the random sequence still advances.
				if (rws [n]["ChildYN"].ToString() == "True")
					if (rws [n]["ChildSwapYN"].ToString() == "False")
						continue;
				if (n!=j)
				{
					// The partner must also be a top-level row or a swappable child before the two
					// OrderNo values are exchanged.
					if (rws [j]["ChildYN"].ToString() == "False" ||
						rws [j]["ChildSwapYN"].ToString() == "True")
					{
						int swap;
						swap = (int)rws [n]["OrderNo"];
						rws [n]["OrderNo"] = rws [j]["OrderNo"];
						rws [j]["OrderNo"] = swap;
					}
				}
			}
		}
		public static void SwapQuestions (string paper)
		{
			int grp = 0;
			try
			{
				// If this lookup fails for any reason, grp stays 0.
				grp = (int)DbConnect.Select ("Select GroupCount From Subject " +
													"Where SubjectID=" +
													PublicVars.CurSubjectID).Rows [0][0];
			}
			catch {}
			// With fewer than two groups, the whole paper is shuffled as a single pool.
			if (grp<2)grp = 0;
			DataTable dt = DbConnect.Select ("Select v.*, GroupNo " +
                                                "From vESwapPaperQuestionAll v, Question q " +
                                                "Where q.QuestionID=v.QuestionID " +
                                                "And PaperID=" + 
												PubFuncs.ToGuid (paper) + " " +
												"Order By v.OrderNo");
			DataRow[] rws1;
			DataRow[] rws;
			if (grp == 0)
			{
				// Top-level rows are shuffled among themselves, and each group's children only
				// among their siblings, so children stay under their parent.
				rws1 = dt.Select ("ChildYN=False");
				SwapAnswers (rws1);
				rws1 = dt.Select ("GroupYN=True");
				foreach (DataRow rw in rws1)
				{
					rws = dt.Select ("Convert(ParentID,'System.Guid')=Convert('" + rw["QuestionID"].ToString() + "','System.Guid')");
					SwapAnswers (rws);
				}
			}
			else
			{
				// Shuffling happens only inside each GroupNo from 1 to grp, so a question never
				// crosses into another group.
				for (int n=1; n<=grp; n++)
				{
					rws1 = dt.Select ("GroupNo=" + n.ToString() + " And ChildYN=False");
					SwapAnswers (rws1);
					rws1 = dt.Select ("GroupYN=True And GroupNo=" + n.ToString());
					foreach (DataRow rw in rws1)
					{
						rws = dt.Select ("Convert(ParentID,'System.Guid')=Convert('" + rw["QuestionID"].ToString() + "','System.Guid')");
						SwapAnswers (rws);
					}
				}
			}
			dt.DefaultView.Sort = "GroupNo,OrderNo";
			int no = 100;
			// Example: the first row gets 100 and no becomes 200. A group row at 200 with three
			// children gives them 201–203, then no = 203 + 100, so the next row gets 303.
			rws1 = dt.Select ("ChildYN=False", "GroupNo,OrderNo");
			foreach (DataRow rw in rws1)
			{
				if (rw["ChildYN"].ToString() == "False")
				{
					rw["OrderNo"] = no;
					DbConnect.ExecSql ("Update SwapPaperQuestion " +
                                            "Set OrderNo=" + 
											rw["OrderNo"].ToString() + 
											" Where QuestionID=" +
											PubFuncs.ToGuid (rw["QuestionID"]) + " " +
											"And PaperID=" + PubFuncs.ToGuid (paper));
				}
				if (rw["GroupYN"].ToString() == "True")
				{
					// Children are numbered in their shuffled OrderNo order.
					rws = dt.Select ("Convert(ParentID,'System.Guid')=Convert('" + rw["QuestionID"].ToString() + "','System.Guid')", "OrderNo");
					foreach (DataRow rw1 in rws)
					{
						rw1["OrderNo"] = ++no;
						DbConnect.ExecSql ("Update SwapPaperQuestion " +
                                            "Set OrderNo=" + 
											rw1["OrderNo"].ToString() +  
											" Where QuestionID=" +
											PubFuncs.ToGuid (rw1["QuestionID"]) + " " +
											"And PaperID=" + PubFuncs.ToGuid (paper));
					}
				}
				no += 100;
			}
		}
	}
}
