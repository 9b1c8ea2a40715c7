/*
 * Builds QuestionNode objects from rows of the Question table and places them in a PmtTree, either
 * at the tree's top level or under a parent node. AddQuestionNodesFull runs a caller-supplied
 * query and passes each QuestionID to AddQuestNodeFull. AddQuestNodeFull loads that question's row
 * and, for a group question, runs a second query for its children and attaches them. Given an
 * existing node, AddQuestNodeFull overwrites it and its children in place instead of creating new
 * ones. SetChildQuestNode builds one child node straight from a row the caller already holds.
 */
using System;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;
using Aga.Controls.Tree;

namespace SelvaRa.TreeHelper
{
	/// <summary>
	/// Hjelpefunksjoner for manipulering av Question på tree
	/// </summary>
	public class QuestionHelper
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public QuestionHelper()
		{
		}

		public static void SetChildQuestNode(PmtTree tree, DataRow questRow)
		{	
			DataRow dr = questRow;
			// Yes/no columns are compared to the string "True", so a DBNull or false value gives
			// false.
			QuestionNode childNode = new QuestionNode(dr["QuestionID"].ToString());

			childNode.Nbr = dr["QuestionNbr"].ToString();
			childNode.OrderNo = dr["ChildOrderNo"].ToString();
			childNode.Descr = childNode.OrderNo.ToString();
			childNode.SubjectID = dr["SubjectID"].ToString(); 
			childNode.QuestionType = SelvaRa.TreeHelper.QuestionType.qtChild;
			childNode.A1Swap = dr["Answer1SwapYN"].ToString() == "True";
			childNode.A2Swap = dr["Answer2SwapYN"].ToString() == "True";
			childNode.A3Swap = dr["Answer3SwapYN"].ToString() == "True";
			childNode.A4Swap = dr["Answer4SwapYN"].ToString() == "True";
			childNode.A5Swap = dr["Answer5SwapYN"].ToString() == "True";

			// A stored answer of 1 to 5 becomes 65 to 69, i.e. 'A' to 'E'; for example 3 gives 67,
			// "C". A non-int value counts as 0, giving 64, which falls outside the range and shows
			// "-".
			int iTheAnswer = (dr["TheAnswer"] is int ? (int)dr["TheAnswer"] : 0) + 64;
			if(iTheAnswer < 65 || iTheAnswer > 69)
				childNode.TheAnswer = "-";
			else
				childNode.TheAnswer = ((char)iTheAnswer).ToString();

			childNode.SkipAnswers = dr["SkipAnswersYN"].ToString() == "True"; 
			// Nothing catches this cast, so a DBNull or non-int NoOfAnswers throws here.
			childNode.NoOfAnswers = (int)dr["NoOfAnswers"];
			childNode.ChildSwapYN = dr["ChildSwapYN"].ToString() == "True"; 
			
			// The child goes into the tree's top level, not under a group node.
			tree.DataNodes.Add(childNode);
		}

		public static void AddQuestNodeFull(PmtTree tree, BaseNode parent, string questId)
		{
			AddQuestNodeFull(tree,parent,questId,null);
		}

		/// <summary>
		/// Writes false into the row's swap columns for answers past NoOfAnswers, then copies all
		/// five flags to the node. For example, NoOfAnswers 3 clears Answer4SwapYN and
		/// Answer5SwapYN. If NoOfAnswers cannot be read as an int, 4 is used. An exception stops
		/// the remaining steps silently.
		/// </summary>
		private static void SetAnswerSwaps(ref QuestionNode node, DataRow dr)
		{
			int iNoOfAnswers = 4;

			try
			{
				iNoOfAnswers = (int) dr["NoOfAnswers"];
			}
			catch {}

			try 
			{
				for(int a=iNoOfAnswers+1; a <= 5; a++ )
					dr["Answer" + a.ToString() + "SwapYN"] = false;

				node.A1Swap = dr["Answer1SwapYN"].ToString() == "True";
				node.A2Swap = dr["Answer2SwapYN"].ToString() == "True";
				node.A3Swap = dr["Answer3SwapYN"].ToString() == "True";
				node.A4Swap = dr["Answer4SwapYN"].ToString() == "True";
				node.A5Swap = dr["Answer5SwapYN"].ToString() == "True";
			} 
			catch {}
			
		}

		/// <summary>
		/// With updNode null, a new node is created and attached to parent, or to the tree root if
		/// parent is null; otherwise updNode's fields are overwritten.
		/// </summary>
		public static void AddQuestNodeFull(PmtTree tree, BaseNode parent, string questId, BaseNode updNode)
		{
			DataTable theTable = DbConnect.Select("Select * From Question Where QuestionID=" + PubFuncs.ToGuid(questId),new OleDbParameter[]{});

			QuestionNode node;
			QuestionNode childNode;
			foreach(DataRow dr in theTable.Rows)
			{
				if(updNode==null)
				{
					node = new QuestionNode(questId);
					
					if(parent != null)parent.Nodes.Add(node); 
					else tree.DataNodes.Add(node);
				} 
				else 
				{
					node = (QuestionNode) updNode;
				}
								
				node.Nbr = dr["QuestionNbr"].ToString();
				node.SubjectID = dr["SubjectID"].ToString(); 
				node.SkipAnswers = dr["SkipAnswersYN"].ToString() == "True"; 

				try
				{
					node.NoOfAnswers = (int)dr["NoOfAnswers"];
				}
				catch {}
				// When NoOfChildren is null, the node keeps whatever NoOfChildren it already had.
				if(dr["NoOfChildren"] != DBNull.Value)
					node.NoOfChildren = (int)dr["NoOfChildren"];

								
				if(dr["GroupYN"].ToString() == "True")
				{
					// Shows the number with its child count, e.g. "12 (3)".
					node.Descr = node.Nbr + " (" + dr["NoOfChildren"].ToString() +")";
					node.QuestionType = SelvaRa.TreeHelper.QuestionType.qtCombo;
					node.TheAnswer = "-";


				    // Create the childnodes
					DataTable childTable =  DbConnect.Select("Select * FROM Question WHERE ParentID=" + PubFuncs.ToGuid(questId) + " Order by TestOrderNo, ChildOrderNo",new OleDbParameter[]{});
					// In update mode, the i-th child row in the query's order is written into
					// updNode's i-th existing child node.
					int i=0;
					foreach(DataRow cr in childTable.Rows)
					{

						if(updNode !=null)
						{
							childNode = updNode.Nodes[i++] as QuestionNode;
						}
						else childNode = new QuestionNode(cr["QuestionID"].ToString());

						childNode.Nbr = cr["QuestionNbr"].ToString();
						childNode.Descr = childNode.Nbr;
						childNode.SubjectID = cr["SubjectID"].ToString(); 
						childNode.QuestionType = SelvaRa.TreeHelper.QuestionType.qtChild;
						
						try
						{
							childNode.TheAnswer = SelvaRa.Question.QUtils.ChangeToABC(cr["TheAnswer"]);
						}
						catch {}

						try
						{
							childNode.ChildSwapYN = cr["ChildSwapYN"].ToString() == "True"; 
						}
						catch {}

						try
						{
							childNode.SkipAnswers = cr["SkipAnswersYN"].ToString() == "True"; 
						}
						catch {}

						try
						{
							childNode.NoOfAnswers = (int)cr["NoOfAnswers"];
						}
						catch{}

						// Links the child to its group by the group node's Id.
						childNode.ParentID = node.Id;
						SetAnswerSwaps(ref childNode, cr);

						// Add the child node
						
						node.Nodes.Add(childNode);
					}
				}
				else 
				{
					node.Descr = node.Nbr;
					node.QuestionType = SelvaRa.TreeHelper.QuestionType.qtSingle;
					
					if(dr["TheAnswer"].ToString() == null)
					{
						node.TheAnswer = "-"; 
					}
					else
					{
						node.TheAnswer = SelvaRa.Question.QUtils.ChangeToABC(dr["TheAnswer"]);
					}
                    SetAnswerSwaps(ref node, dr);
				}
			}

		}

		/// <summary>
		/// With replace, the tree is cleared and every returned question is added. Without replace,
		/// questions already found in the tree are skipped, so repeated calls add no duplicates.
		/// </summary>
		public static void AddQuestionNodesFull(PmtTree tree, string sql, bool replace)
		{
			if(replace) tree.DataNodes.Clear();
			DataTable theTable = DbConnect.Select(sql,new OleDbParameter[]{});

			
			foreach(DataRow dr in theTable.Rows) 
			{
				if(!replace)
				{
					if(tree.FindNode(dr["QuestionID"].ToString(),typeof(QuestionNode)) == null)
						AddQuestNodeFull(tree,null,dr["QuestionID"].ToString());
				}
				else 
				{
					AddQuestNodeFull(tree,null,dr["QuestionID"].ToString());
				}
			}
		}
	}
}
