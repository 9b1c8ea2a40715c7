/*
 * Edits one swapped exam paper: the left tree shows the sample paper it derives from, and the
 * right tree holds the swapped paper's questions and answer positions loaded from the database.
 * The user can reorder questions by drag and drop, shuffle answer positions for one question
 * through a dialog, or randomize the whole paper, where SwapQuestions moves questions and
 * SwapAnswers then rebalances which letter holds the correct answer. Saving writes each question's
 * order and answer mapping back and reruns the paper's stored procedures. PaperID must be set
 * before the form loads, since LoadData and LoadSwapPaper query by it. groupCount, set during
 * load, decides how drag targets and random swaps are limited, and hasChanged drives the prompt on
 * close.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

using PmtSoft.Windows.Forms;

using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

using SelvaRa.Sample;
using SelvaRa.Question;

namespace SelvaRa.Exam
{
	/// <summary>
	/// Summary description for ESwapEditor.
	/// </summary>
	public class ESwapEditor : FormBase
	{
		/// <summary>
		/// Key of the swapped paper; every query, save and print here uses it, so it must be
		/// assigned before Load fires.
		/// </summary>
		public string PaperID;
		/// <summary>
		/// Filled by LoadData from the joined StdPaper row.
		/// </summary>
		public string StdPaperID;
		string SamplePaperID;
		/// <summary>
		/// Answer count of the sample paper; LoadData uses it to hide unused answer columns.
		/// </summary>
		int NoOfAnswers = 0;
		ArrayList questions;
		string PaperNbr;
		/// <summary>
		/// Number of question groups after LoadSwapPaper collapses them: 0 when there are none or
		/// only one, otherwise at least 2. When above 1, top-level nodes are groups and drags and
		/// random swaps stay inside a group.
		/// </summary>
		int groupCount = 0;
		/// <summary>
		/// Set by drag-drop, random swap and an accepted answer-swap dialog, and cleared by
		/// RunCmdDefault; the closing handler asks to save while it is true.
		/// </summary>
		bool hasChanged = false;
		private SplitContainer splitContainer0;
		private SplitContainer splitContainer1;
		private SplitContainer splitContainer2;
		private SplitContainer splitContainer3;
		private PmtSoft.Windows.Forms.PmtLabel lblStd;
		private Aga.Controls.Tree.PmtTree pmtTree1;
		private Aga.Controls.Tree.PmtTree pmtTree2;
		private Button bnPrintStd;
		private Button bnExit;
		private Button bnPrint;
		private Button bnSave;
		private Button bnPrintInfo;
		private Button bnRandom;
		private PmtLabel lblSwapNbr;
		private NodeTextBox nodeTextBox1;
		private NodeTextBox nodeTextBox4;
		private NodeTextBox nodeTextBox2;
		private NodeTextBox nodeTextBox5;
		private NodeTextBox nodeTextBox6;
		private NodeTextBox nodeTextBox7;
		private NodeTextBox nodeTextBox8;
		private NodeTextBox nodeTextBox9;
		private NodeTextBox nodeTextBox10;
		private NodeTextBox nodeTextBox11;
		private PmtContextMenu pmtContextMenu1;
		private MenuItem mnuItem1;
		private MenuItem mnuItem2;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// One generator shared by RandomSwapAnswer and SwapQuestions across all calls.
		/// </summary>
		private static Random rndm = new Random();

		public ESwapEditor()
		{
			InitializeComponent();
		}

        private void ESwapEditor_Resize(object sender, EventArgs e)
        {
            // splitContainer0 is docked to the bottom, so this keeps 50 pixels free above it for
            // the header.
            splitContainer0.Height = Height - 50;
        }

        private void splitContainer1_Panel2_Resize(object sender, EventArgs e)
        {
            // Lines the swap-number label up with the start of the right panel so it sits above
            // the swap tree.
            lblSwapNbr.Left = splitContainer1.SplitterWidth
                + splitContainer1.SplitterDistance;
            
            // Right-aligns Exit with a 10 px margin, then Print and Save to its left with 3 px
            // gaps.
            bnExit.Left = splitContainer1.Panel2.Width - bnExit.Width - 10;
            bnPrint.Left = bnExit.Left - bnPrint.Width - 3;
            bnSave.Left = bnPrint.Left - bnSave.Width - 3;
        }

		private void LoadData()
		{
			// Expects exactly the swap paper's row; Rows[0] throws when no row matches PaperID.
			DataTable dt = DbConnect.Select("Select"
				+ " SamplePaperID,OptSwapStrategy,StdPaperID,b.NoOfAnswers,c.PaperNbr"
				+ " From StdPaper a, SamplePaper b, SwapPaper c Where a.SamplePaperID=b.PaperID"
				+ " And c.StdPaperID=a.PaperID And c.PaperID="
				+ PubFuncs.ToGuid(PaperID));

			SamplePaperID = dt.Rows[0]["SamplePaperID"].ToString();
			StdPaperID = dt.Rows[0]["StdPaperID"].ToString();

			// Appends to the designer text, so the label reads the prefix followed by the paper
			// number.
			lblSwapNbr.Text += dt.Rows[0]["PaperNbr"].ToString();

			PaperNbr = dt.Rows[0]["PaperNbr"].ToString();
            NoOfAnswers = (int)dt.Rows[0]["NoOfAnswers"];
            // pmtTree2 has 8 columns (indexes 0–7, answers at 3–7); this hides the rightmost 5 −
            // NoOfAnswers of them. With 3 answers i runs 2 and 3, hiding indexes 7 and 6 (headers
            // "5" and "4"); with 5 answers the loop does not run.
            for (int i = 2; i < 7 - NoOfAnswers; i++) {
                pmtTree2.Columns[pmtTree2.Columns.Count - i + 1].IsVisible = false;
            }
        }

		/// <summary>
		/// LoadData has to run first because it sets SamplePaperID and groupCount feeds later drag
		/// and swap decisions.
		/// </summary>
		private void FormData_Load(object sender, EventArgs e)
		{
			splitContainer1.Panel1MinSize = 150;
			splitContainer1.Panel2MinSize = 480;

			LoadData();

			SampleCommon.LoadSamplePaper(pmtTree1, SamplePaperID);
			PubFuncs.ReOrderQuest(pmtTree1);

			// groupCount is written through the ref argument; the returned list holds no items.
			questions = LoadSwapPaper(pmtTree2, PaperID, ref groupCount);
			PubFuncs.ReOrderQuest(pmtTree2);

			PmtGraphicMenu gMenu = new PmtGraphicMenu();
			gMenu.Init(pmtContextMenu1);

			pmtTree2.ContextMenu = pmtContextMenu1;

            // Tooltips are attached to the Descr column of each tree.
            nodeTextBox5.ToolTipProvider = new TreeHelper.ToolTipProvider();
            nodeTextBox2.ToolTipProvider = new TreeHelper.ToolTipProvider();
		}

		/// <summary>
		/// Builds the swap tree. It first reads the paper's group numbers in OrderNo order and
		/// keeps only the first row of each run of equal numbers, so 1,1,2,2,1 becomes 1,2,1. The
		/// loop advances i only when a row is kept, because removing a row shifts the next one into
		/// position i.
		/// </summary>
		public static ArrayList LoadSwapPaper(PmtTree tree, string PaperID, ref int GroupCount)
		{
			DataTable dt;
            dt = DbConnect.Select("Select GroupNo, PaperID"
                + " From (Select PaperID, GroupNo, OrderNo"
                + " From vSwapQuestionGroup"
                + " Where PaperID=" + PubFuncs.ToGuid(PaperID)
				+ " Order by OrderNo) a");

			tree.DataNodes.Clear();
            if (dt.Rows.Count > 0)
            {
                try
                {
                    long grNo = Convert.ToInt16(dt.Rows[0][0]);
                    for (int i = 1; i < dt.Rows.Count; )
                    {
                        if (grNo == Convert.ToInt16(dt.Rows[i][0]))
                            dt.Rows.Remove(dt.Rows[i]);
                        else
                        {
                            grNo = Convert.ToInt16(dt.Rows[i][0]);
                            ++i;
                        }
                    }
                }
                catch
                {
                    // If any group number cannot be converted to Int16, every row is dropped and
                    // the paper is loaded as ungrouped.
                    dt.Rows.Clear();
                }
            }

			// A single group is treated the same as no grouping, so GroupCount ends as 0 or at
			// least 2.
			if (dt.Rows.Count == 1)
				dt.Rows.Clear();
			ArrayList arr = new ArrayList();

			GroupCount = dt.Rows.Count;
			if (dt.Rows.Count>1) //Is there any groups?
			{
				// Each group node is tagged with the current subject id, not the paper id.
				string SubjectID = PublicVars.CurSubjectID;

				for (int i=0; i<dt.Rows.Count; i++)
				{
					TreeHelper.BaseNode node = TreeHelper.TreeNodeHelper.AddGroup(tree, dt.Rows[i]);
					((node as TreeHelper.GroupNode)).PaperID = SubjectID;

					// The group node's Id is used as the GroupNo filter, so questions are fetched
					// per group in OrderNo order.
					DataTable dtQues = DbConnect.Select("Select * From vSwapQuestionGroup"
						+ " Where PaperID=" + PubFuncs.ToGuid(PaperID) + " And GroupNo=" + node.Id
						+ " Order By OrderNo");

					foreach (DataRow rowQues in dtQues.Rows)
					{
						AddQuestion(tree, node, rowQues["QuestionID"].ToString(), PaperID);

					}
				}
			}
			else
			{
				// Without groups, every question of the paper goes directly under the root.
				DataTable dtQues = DbConnect.Select("Select * From vESwapPaperQuestionAll"
					+ " Where PaperID=" + PubFuncs.ToGuid(PaperID) + " Order By OrderNo");

				foreach (DataRow rowQues in dtQues.Rows)
				{
					AddQuestion(tree, null, rowQues["QuestionID"].ToString(), PaperID);
				}
			}
			PubFuncs.ExpandAllNode(tree.Root);
			return arr;
		}

        /// <summary>
        /// Adds one question and, for a combo question, all of its children. Rows[0] assumes the
        /// question exists in the view for this paper.
        /// </summary>
        private static void AddQuestion(PmtTree tree, Aga.Controls.Tree.Node parentNode, string QuesID, string PaperID)
        {
            DataRow quest = DbConnect.Select("Select a.*, b.SkipAnswersYN From vESwapPaperQuestionAll a, Question b"
                + " Where a.QuestionID=b.QuestionID And a.QuestionID=" + PubFuncs.ToGuid(QuesID) + " And a.PaperID=" + PubFuncs.ToGuid(PaperID)).Rows[0];

            // Rows flagged as children are skipped here, because the combo branch below loads them
            // by ParentID under their parent. Boolean columns are compared through ToString, so
            // DBNull counts as false.
            if (quest["ChildYN"].ToString() == "True")
                return;

            TreeHelper.QuestionNode node = new TreeHelper.QuestionNode(quest["QuestionID"].ToString());
            node.Descr = quest["QuestionNbr"].ToString();
            // An unconvertible answer count leaves the node's default value.
            try
            {
                node.NoOfAnswers = Convert.ToInt16(quest["NoOfAnswers"]);
            }
            catch
            {
            }

            if (parentNode == null)
                tree.DataNodes.Add(node);
            else
                parentNode.Nodes.Add(node);

            // A combo question gets no answers of its own; each child takes its swap flag from the
            // row, while a single question is always movable (ChildSwapYN true).
            if (quest["GroupYN"].ToString() == "True")
            {
                node.QuestionType = TreeHelper.QuestionType.qtCombo;
                node.ParentID = "";
                DataTable childTable = DbConnect.Select("Select a.*, b.SkipAnswersYN From"
                    + " vESwapPaperQuestionAll a, Question b"
                    + " Where a.QuestionID=b.QuestionID And PaperID=" + PubFuncs.ToGuid(PaperID)
                    + " And a.ParentID=" + PubFuncs.ToGuid(node.Id) + " Order By OrderNo");

                foreach (DataRow childRow in childTable.Rows)
                {
                    TreeHelper.QuestionNode nodeChild = new TreeHelper.QuestionNode(childRow["QuestionID"].ToString());
                    nodeChild.Descr = childRow["QuestionNbr"].ToString();
                    nodeChild.ChildSwapYN = childRow["ChildSwapYN"].ToString() == "True";
                    nodeChild.QuestionType = TreeHelper.QuestionType.qtChild;
                    try
                    {
                        nodeChild.NoOfAnswers = Convert.ToInt16(childRow["NoOfAnswers"]);
                    }
                    catch
                    {
                    }
                    AssignAnswers(childRow, nodeChild);
                    node.Nodes.Add(nodeChild);
                }
                // Shows the child count after the number, for example "12" with three children
                // becomes "12 (3)".
                node.Descr += " (" + node.Nodes.Count.ToString() + ")";
            }
            else
            {
                node.QuestionType = TreeHelper.QuestionType.qtSingle;
                node.ChildSwapYN = true;
                AssignAnswers(quest, node);
            }
        }

        /// <summary>
        /// Copies answer positions and flags from a question row onto the node. The (int) casts
        /// throw if an Answer column is null or not an int. Each swap flag has its own try, so a
        /// missing column leaves only that flag at its default. SaveQuestion later stores these
        /// letters as their character code minus 64.
        /// </summary>
        private static void AssignAnswers(DataRow quest, TreeHelper.QuestionNode node)
        {
            node.SkipAnswers = quest["SkipAnswersYN"].ToString()=="True";
            
            node.A1 = QUtils.ChangeToABC((int)quest["Answer1"]);
            node.A2 = QUtils.ChangeToABC((int)quest["Answer2"]);
            node.A3 = QUtils.ChangeToABC((int)quest["Answer3"]);
            node.A4 = QUtils.ChangeToABC((int)quest["Answer4"]);
            node.A5 = QUtils.ChangeToABC((int)quest["Answer5"]);
            try
            {
                node.A1Swap = quest["Answer1SwapYN"].ToString() == "True";
            }
            catch
            {
            }
            try
            {
                node.A2Swap = quest["Answer2SwapYN"].ToString() == "True";
            }
            catch
            {
            }
            try
            {
                node.A3Swap = quest["Answer3SwapYN"].ToString() == "True";
            }
            catch
            {
            }
            try
            {
                node.A4Swap = quest["Answer4SwapYN"].ToString() == "True";
            }
            catch
            {
            }
            try
            {
                node.A5Swap = quest["Answer5SwapYN"].ToString() == "True";
            }
            catch
            {
            }
            
            // A non-int TheAnswer, such as DBNull, is passed as 0.
            node.TheAnswer = QUtils.ChangeToABC(quest["TheAnswer"] is int ? (int)quest["TheAnswer"] : 0);
        }

		/// <summary>
		/// Starts a drag only from a question node, and refuses child questions whose ChildSwapYN
		/// is false. The selection is copied into an array that DragDrop reads back as the drag
		/// data.
		/// </summary>
		private void treeViewCtl21_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
            if (!(pmtTree2.SelectedDataNode is TreeHelper.QuestionNode))
                return;
            TreeHelper.QuestionNode parentNode = pmtTree2.SelectedDataNode as TreeHelper.QuestionNode;
            if (parentNode.QuestionType == TreeHelper.QuestionType.qtChild)
            {
                if (parentNode.ChildSwapYN == false)
                    return;
            }
			Aga.Controls.Tree.TreeNodeAdv[] sel = new Aga.Controls.Tree.TreeNodeAdv[pmtTree2.SelectedNodes.Count];
			pmtTree2.SelectedNodes.CopyTo(sel, 0);

			pmtTree2.DoDragDrop(sel, DragDropEffects.Move);
		}

		/// <summary>
		/// Drops are unrestricted when the paper has no groups and a non-child is dragged.
		/// Otherwise the target's parent id must equal the dragged node's parent id. A group or
		/// subject target counts as its own parent, so questions can only move within their group
		/// or combo, and a drop on empty space is refused.
		/// </summary>
		private void treeViewCtl21_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
			if (groupCount>1 || (pmtTree2.SelectedNode.Tag as TreeHelper.QuestionNode).QuestionType==TreeHelper.QuestionType.qtChild)
			{
				string id;
				if (pmtTree2.DropPosition.Node == null)
				{
					e.Effect = DragDropEffects.None;
				}
				else
				{
					if (pmtTree2.DropPosition.Node.Tag is TreeHelper.SubjectNode
						|| pmtTree2.DropPosition.Node.Tag is TreeHelper.GroupNode)
						id = (pmtTree2.DropPosition.Node.Tag as Aga.Controls.Tree.Node).Id;
					else
						id = (pmtTree2.DropPosition.Node.Parent.Tag as Aga.Controls.Tree.Node).Id;

					if (!((pmtTree2.SelectedNode.Parent.Tag as Aga.Controls.Tree.Node).Id.Equals(id)))
						e.Effect = DragDropEffects.None;
				}
			}
		}

		/// <summary>
		/// dropNode stays null when there is no drop node under the pointer; the catch absorbs that
		/// case.
		/// </summary>
		private void treeViewCtl21_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			TreeHelper.BaseNode dropNode = null;
			try
			{
				dropNode = pmtTree2.DropPosition.Node.Tag as TreeHelper.BaseNode;
			}
			catch
			{
			}

			TreeNodeAdv[] sel = (TreeNodeAdv[])e.Data.GetData(typeof(TreeNodeAdv[]));
            // A child-question target is replaced by its parent before the target list is chosen.
            if (dropNode is TreeHelper.QuestionNode)
            {
                if ((dropNode as TreeHelper.QuestionNode).QuestionType == TreeHelper.QuestionType.qtChild)
                    dropNode = dropNode.Parent as TreeHelper.BaseNode;
            }

			// Target list: a group or subject node's children, else the target's siblings, else
			// the root list.
			System.Collections.ObjectModel.Collection<Aga.Controls.Tree.Node> list;
			if (dropNode is TreeHelper.SubjectNode || dropNode is TreeHelper.GroupNode)
				list = dropNode.Nodes;
			else if (dropNode != null && dropNode.Parent != null)
				list = dropNode.Parent.Nodes;
			else
				list = pmtTree2.DataNodes;

			ArrayList lstNodes = new ArrayList(sel);

			// Nothing moves when the selection is the whole list, or when the target or the
			// target's parent is itself being dragged.
			if (sel.Length == list.Count || lstNodes.Contains(pmtTree2.DropPosition.Node) || dropNode != null && lstNodes.Contains(pmtTree2.DropPosition.Node.Parent))
				return;

			foreach (TreeNodeAdv node in sel)
			{
				list.Remove(node.Tag as Aga.Controls.Tree.Node);
			}

			pmtTree2.Invalidate(true);

			// Nodes are removed before this index is taken, so dropNode's Index reflects the
			// shortened list. The dragged nodes are then inserted one after another from there,
			// ending up just before the target; on a group or subject target they are appended
			// instead.
			int xi = (dropNode != null && dropNode.Index < list.Count) ? dropNode.Index : list.Count - 1;
			foreach (TreeNodeAdv node in sel)
			{
				if (dropNode is TreeHelper.SubjectNode || dropNode is TreeHelper.GroupNode)
					list.Add(node.Tag as Aga.Controls.Tree.Node);
				else
					list.Insert(xi++, node.Tag as Aga.Controls.Tree.Node);
			}
			PubFuncs.ReOrderQuest(pmtTree2);
            hasChanged = true;
		}

		private void mnuItem2_Click(object sender, EventArgs e)
		{
			if (!(pmtTree2.SelectedDataNode is TreeHelper.QuestionNode))
				return;
			SwapAnswers frm = new SwapAnswers();
			// The dialog gets the selected node itself, and only a Yes result marks the paper
			// changed.
			frm.NoOfAnswers = Convert.ToInt16((pmtTree2.SelectedDataNode as TreeHelper.QuestionNode).NoOfAnswers);
            frm.quest = pmtTree2.SelectedDataNode as TreeHelper.QuestionNode;
			DialogResult res = ShowForm(frm);
			if (res == DialogResult.Yes)
				hasChanged = true;
		}

		/// <summary>
		/// Shuffles answer positions of one question in place. For each of the first NoOfAnswers
		/// positions it picks a random partner and swaps only if both positions are flagged
		/// swappable. With flags T,T,F,T, position 3 never moves, and positions beyond NoOfAnswers
		/// are never touched. Combo questions, questions with SkipAnswers, and the global
		/// NoSwapAnswers switch skip it entirely.
		/// </summary>
		private static void RandomSwapAnswer(Aga.Controls.Tree.Node node)
		{
            TreeHelper.QuestionNode qNode = node as TreeHelper.QuestionNode;
            if (qNode.QuestionType == TreeHelper.QuestionType.qtCombo
                || PublicVars.NoSwapAnswers)
                return;
            if (qNode.SkipAnswers)
                return;
            
            bool[] all = { qNode.A1Swap, qNode.A2Swap, qNode.A3Swap, qNode.A4Swap, qNode.A5Swap };
			string[] swap = { qNode.A1, qNode.A2, qNode.A3, qNode.A4, qNode.A5 };

			int rand;
			int NoOfAnswers = (node as TreeHelper.QuestionNode).NoOfAnswers;
			for (int i = 0; i < NoOfAnswers; ++i)
			{
				rand = rndm.Next(NoOfAnswers);
				if (i != rand && all[i] && all[rand])
				{
					string ansSwap;
					ansSwap = swap[i];
					swap[i] = swap[rand];
					swap[rand] = ansSwap;
				}
			}
			qNode.A1 = swap[0];
			qNode.A2 = swap[1];
			qNode.A3 = swap[2];
			qNode.A4 = swap[3];
			qNode.A5 = swap[4];
		}

		/// <summary>
		/// For each position j it shuffles that node's answers and then recurses into its children.
		/// Unless list[j] is a locked child, it also swaps the node with a random sibling that is
		/// not itself a locked child. A locked child still gets its answers shuffled.
		/// </summary>
		private static void  SwapQuestions(System.Collections.ObjectModel.Collection<Aga.Controls.Tree.Node> list)
		{
			int rand;

			for (int j = 0; j < list.Count; j++)
			{
                RandomSwapAnswer(list[j]);
                if ((list[j] as TreeHelper.QuestionNode).QuestionType == TreeHelper.QuestionType.qtChild
                    && (list[j] as TreeHelper.QuestionNode).ChildSwapYN == false)
                    continue;
                SwapQuestions(list[j].Nodes);
				rand = rndm.Next(list.Count);

                if (((list[rand] as TreeHelper.QuestionNode).ChildSwapYN == true
                    || (list[rand] as TreeHelper.QuestionNode).QuestionType != TreeHelper.QuestionType.qtChild)
                    && j != rand)
                {
					Aga.Controls.Tree.Node node1 = list[j];
					Aga.Controls.Tree.Node node2 = list[rand];

					int index1 = node1.Index;
					int index2 = node2.Index;

					// Both nodes are removed and reinserted at each other's index, lower index
					// first. For [a,b,c,d] swapping 0 and 2: remove a and c to get [b,d], insert c
					// at 0 to get [c,b,d], then a at 2 to get [c,b,a,d].
					list.Remove(node1);
					list.Remove(node2);
					if (index1 < index2)
					{
						list.Insert(index1, node2);
						list.Insert(index2, node1);
					}
					else
					{
						list.Insert(index2, node1);
						list.Insert(index1, node2);
					}
				}
			}
		}

		/// <summary>
		/// With groups, only questions inside each top-level group are shuffled and the groups keep
		/// their order. SwapAnswers runs last so balancing sees the final answer positions.
		/// </summary>
		public static void RandomSwap(ref PmtTree tree, int GroupCount)
		{
			if (GroupCount > 1)
			{
				foreach (Aga.Controls.Tree.Node node in tree.DataNodes)
				{
					SwapQuestions(node.Nodes);
				}
			}
			else
			{
				SwapQuestions(tree.DataNodes);
			}
			PubFuncs.ReOrderQuest(tree);
			PubFuncs.ExpandAllNode(tree.Root);

			SwapAnswers(ref tree);
		}

		/// <summary>
		/// Counts, over the whole subtree, how many non-combo questions have each letter as
		/// SwapAnswer. An empty SwapAnswer counts as "A". The index is the letter code minus 65, so
		/// "C" adds to slot 2, and the array has PublicVars.NoOfAnswers slots.
		/// </summary>
		private static int[] CheckValue(System.Collections.ObjectModel.Collection<Aga.Controls.Tree.Node> list)
		{
			int[] statis = new int[PublicVars.NoOfAnswers];
			int[] branch = new int[PublicVars.NoOfAnswers];

			foreach (Aga.Controls.Tree.Node node in list)
			{
				if (node is TreeHelper.QuestionNode)
				{
					TreeHelper.QuestionNode quest = node as TreeHelper.QuestionNode;
                    if (quest.QuestionType != TreeHelper.QuestionType.qtCombo)
                    {
                        string ans = quest.SwapAnswer == "" ? "A" : quest.SwapAnswer;
						statis[ans[0] - 65] += 1;
					}

				}

				branch = CheckValue(node.Nodes);
				for (int values = 0; values < PublicVars.NoOfAnswers; values++)
					statis[values] = statis[values] + branch[values];
			}

            return statis;
		}

		/// <summary>
		/// Flattens every non-combo question depth-first, each parent before its children.
		/// </summary>
		private static ArrayList check(System.Collections.ObjectModel.Collection<Aga.Controls.Tree.Node> list)
		{
			ArrayList arr = new ArrayList();

			foreach (Aga.Controls.Tree.Node node in list)
			{
				if (node is TreeHelper.QuestionNode)
				{
					TreeHelper.QuestionNode qNode = node as TreeHelper.QuestionNode;
                    if (qNode.QuestionType != TreeHelper.QuestionType.qtCombo)
                    {
                        arr.Add(qNode);
					}
				}
                arr.AddRange(check(node.Nodes));
			}
			return arr;
		}

		/// <summary>
		/// True when every letter's count reaches RealNumOfQuests / NoOfAnswers in integer
		/// division. For 22 questions and 4 answers the floor is 5, so {7,5,5,5} passes and
		/// {8,6,5,3} fails.
		/// </summary>
		private static bool CheckReturnValue(int[] So)
		{
			bool i = true;
			for (int j = 0; j < So.Length; j++)
			{
				if (So[j] < PublicVars.RealNumOfQuests / PublicVars.NoOfAnswers)
					i = false;
			}
			return i;
		}

		/// <summary>
		/// Rebalances correct-answer letters after a random swap. Each pass draws a random
		/// remaining question, and each question is removed after one look, so the loop ends once
		/// the letters are balanced or the candidates run out.
		/// </summary>
		private static void SwapAnswers(ref PmtTree tree)
		{
            if (PublicVars.NoSwapAnswers)
                return;
            
            int[] NoOfQuests = CheckValue(tree.DataNodes);
			ArrayList temp = check(tree.DataNodes);

			TreeHelper.QuestionNode tempNode;
			Random rand = new Random();
			int avagNo = PublicVars.RealNumOfQuests / PublicVars.NoOfAnswers;

			int branch = 0;

			while (temp.Count > 0 && CheckReturnValue(NoOfQuests) == false)
			{
				// Next(Count - 1) returns 0 to Count−2, or 0 when one candidate remains.
				tempNode = temp[rand.Next(temp.Count - 1)] as TreeHelper.QuestionNode;
                if (tempNode.SkipAnswers)
                {
                    temp.Remove(tempNode);
                    continue;
                }

				// branch is the index of the current correct letter, used both as a letter count
				// slot and as an answer position.
				branch = tempNode.SwapAnswer != "" ? tempNode.SwapAnswer[0] - 65 : 0;

                bool[] all = { tempNode.A1Swap, tempNode.A2Swap, tempNode.A3Swap, tempNode.A4Swap, tempNode.A5Swap };
				string[] Sol = { tempNode.A1, tempNode.A2, tempNode.A3, tempNode.A4, tempNode.A5 };

                // When that letter is above the average and its position may move, the first
                // swappable position whose letter is below the average trades places with it. The
                // counts are adjusted by hand: with an average of 5, A=8 and B=3 become A=7 and
                // B=4.
                if (NoOfQuests[branch] > avagNo && all[branch])
                {
					for (int i = 0; i < tempNode.NoOfAnswers; ++i)
					{
						if (i != branch && all[i] && NoOfQuests[i] < avagNo)
						{
							string ansSwap;
							ansSwap = Sol[i];
							Sol[i] = Sol[branch];
							Sol[branch] = ansSwap;

							tempNode.A1 = Sol[0];
							tempNode.A2 = Sol[1];
							tempNode.A3 = Sol[2];
							tempNode.A4 = Sol[3];
							tempNode.A5 = Sol[4];
							NoOfQuests[i] += 1;
							NoOfQuests[branch] += -1;
							break;
						}
					}
				}

                temp.Remove(tempNode);
			}
		}

		/// <summary>
		/// Also wired to the first context-menu item.
		/// </summary>
		private void bnRandom_Click(object sender, EventArgs e)
		{
			RandomSwap(ref pmtTree2, groupCount);
			hasChanged = true;
		}
		/// <summary>
		/// Recursively writes OrderNo for every question node. For non-combo questions it also
		/// writes Answer1–5 as letter code minus 64 (A→1, E→5). Group nodes are not written, but
		/// their children are. strSql starts as a space so "Where" stays separated for combos.
		/// </summary>
		public static void SaveQuestion(System.Collections.ObjectModel.Collection<Aga.Controls.Tree.Node> nodes, string PaperID)
		{
            foreach (Aga.Controls.Tree.Node node in nodes)
            {
                if (node is TreeHelper.QuestionNode)
                {
                    TreeHelper.QuestionNode qNode = node as TreeHelper.QuestionNode;
                    string strSql = " ";
                    if (qNode.QuestionType != TreeHelper.QuestionType.qtCombo)
                    {
                        strSql = ",Answer1=" + (qNode.A1[0] - 64).ToString()
                            + ",Answer2=" + (qNode.A2[0] - 64).ToString()
                            + ",Answer3=" + (qNode.A3[0] - 64).ToString()
                            + ",Answer4=" + (qNode.A4[0] - 64).ToString()
                            + ",Answer5=" + (qNode.A5[0] - 64).ToString()
                            + " ";
                    }

                    DbConnect.ExecSql("Update SwapPaperQuestion Set OrderNo=" + qNode.IntOrder.ToString()
                        + strSql
                        + "Where PaperID=" + PubFuncs.ToGuid(PaperID)
                        + " And QuestionID=" + PubFuncs.ToGuid(qNode.Id));
                }
                SaveQuestion(node.Nodes, PaperID);
            }
        }

        /// <summary>
        /// Builds a new parameter array each call; an OleDbParameter cannot belong to two command
        /// parameter collections at once. Null values are sent as empty strings.
        /// </summary>
        private OleDbParameter[] SubjectPaperParams()
        {
            return new OleDbParameter[] {
                new OleDbParameter("@Subject", (object)PublicVars.CurSubject ?? ""),
                new OleDbParameter("@PaperNbr", PaperNbr ?? "") };
        }

        /// <summary>
        /// The tree is saved first, then the paper's entry is deleted by proc_HoanviDel before it
        /// is added again. The insert into dethi may fail, for example on an existing row, and that
        /// failure is ignored.
        /// </summary>
        protected override void RunCmdDefault()
        {
            SaveQuestion(pmtTree2.DataNodes, PaperID);
            DbConnect.ExecSql("Exec proc_HoanviDel ?,?", SubjectPaperParams());
            try
            {
                DbConnect.ExecSql("Insert Into dethi values(?,?)", SubjectPaperParams());
            }
            catch
            {
            }
            //This stored procedure does the same thing above
            DbConnect.ExecSql("Exec proc_HoanviAdd ?,?", SubjectPaperParams());
            hasChanged = false;
            MsgBox.Show("Đã lưu xong đề thi!");
        }
		private void bnSave_Click(object sender, EventArgs e)
		{
			RunCmdDefault();
		}

		/// <summary>
		/// Yes saves and closes, No closes without saving, and Cancel keeps the form open.
		/// </summary>
		private void ESwapEditor_Closing(object sender, FormClosingEventArgs e)
		{
			if (hasChanged)
			{
				DialogResult res = MsgBox.Show("Đề thi đã sửa, lưu lại không?", "", MsgBoxButton.Yes|MsgBoxButton.No|MsgBoxButton.Cancel);
				if (res == DialogResult.Yes)
				{
					bnSave_Click(null, null);
				}
				else if (res == DialogResult.Cancel)
					e.Cancel = true;
			}
		}

		private void bnExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void bnPrintInfo_Click(object sender, EventArgs e)
		{
            Report r = new Report();
			r.ShowTTDeHoanvi(PaperID);
		}

		/// <summary>
		/// Prints in "Std" mode using the current subject id.
		/// </summary>
		private void bnPrintStd_Click(object sender, EventArgs e)
		{
			SelvaRa.Print.PrintStdSwap frm = new SelvaRa.Print.PrintStdSwap();
			frm.PaperIDs = new string[1] {PublicVars.CurSubjectID};
			frm.SwapOrStd = "Std";
			DialogResult res = ShowForm(frm);
		}

		/// <summary>
		/// Prints this swapped paper in "Swap" mode.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			SelvaRa.Print.PrintStdSwap frm = new SelvaRa.Print.PrintStdSwap();
			frm.PaperIDs = new string[1] {PaperID};
			frm.SwapOrStd = "Swap";
			DialogResult res = ShowForm(frm);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a header with both labels above two columns: the sample tree with its print
		/// button, and the swap tree with the action buttons. pmtTree2 binds its columns to
		/// OrderNo, Descr, SwapAnswer and A1–A5, accepts drops, and routes both context-menu items.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ESwapEditor));
			Aga.Controls.Tree.TreeColumn treeColumn1 = new Aga.Controls.Tree.TreeColumn();
			Aga.Controls.Tree.TreeColumn treeColumn2 = new Aga.Controls.Tree.TreeColumn();
			Aga.Controls.Tree.TreeModel treeModel1 = new Aga.Controls.Tree.TreeModel();
			Aga.Controls.Tree.TreeColumn treeColumn3 = new Aga.Controls.Tree.TreeColumn();
			Aga.Controls.Tree.TreeColumn treeColumn4 = new Aga.Controls.Tree.TreeColumn();
			Aga.Controls.Tree.TreeColumn treeColumn5 = new Aga.Controls.Tree.TreeColumn();
			Aga.Controls.Tree.TreeColumn treeColumn6 = new Aga.Controls.Tree.TreeColumn();
			Aga.Controls.Tree.TreeColumn treeColumn7 = new Aga.Controls.Tree.TreeColumn();
			Aga.Controls.Tree.TreeColumn treeColumn8 = new Aga.Controls.Tree.TreeColumn();
			Aga.Controls.Tree.TreeColumn treeColumn9 = new Aga.Controls.Tree.TreeColumn();
			Aga.Controls.Tree.TreeColumn treeColumn10 = new Aga.Controls.Tree.TreeColumn();
			Aga.Controls.Tree.TreeModel treeModel2 = new Aga.Controls.Tree.TreeModel();
			this.splitContainer0 = new System.Windows.Forms.SplitContainer();
			this.lblSwapNbr = new PmtSoft.Windows.Forms.PmtLabel();
			this.lblStd = new PmtSoft.Windows.Forms.PmtLabel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.pmtTree1 = new Aga.Controls.Tree.PmtTree();
			this.nodeTextBox1 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeTextBox2 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.bnPrintStd = new System.Windows.Forms.Button();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.pmtTree2 = new Aga.Controls.Tree.PmtTree();
			this.nodeTextBox4 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeTextBox5 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeTextBox6 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeTextBox7 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeTextBox8 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeTextBox9 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeTextBox10 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.nodeTextBox11 = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.bnExit = new System.Windows.Forms.Button();
			this.bnPrint = new System.Windows.Forms.Button();
			this.bnSave = new System.Windows.Forms.Button();
			this.bnPrintInfo = new System.Windows.Forms.Button();
			this.bnRandom = new System.Windows.Forms.Button();
			this.pmtContextMenu1 = new PmtSoft.Windows.Forms.PmtContextMenu();
			this.mnuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuItem2 = new System.Windows.Forms.MenuItem();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.lblTitle.SuspendLayout();
			this.splitContainer0.Panel1.SuspendLayout();
			this.splitContainer0.Panel2.SuspendLayout();
			this.splitContainer0.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			this.SuspendLayout();
			// 
			// shadow
			// 
			this.shadow.Size = new System.Drawing.Size(784, 20);
			this.shadow.Text = "Hoán Vị Câu Hỏi Đề Thi";
			// 
			// images
			// 
			this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
			this.images.Images.SetKeyName(0, "");
			this.images.Images.SetKeyName(1, "");
			this.images.Images.SetKeyName(2, "");
			this.images.Images.SetKeyName(3, "");
			this.images.Images.SetKeyName(4, "");
			this.images.Images.SetKeyName(5, "");
			this.images.Images.SetKeyName(6, "");
			this.images.Images.SetKeyName(7, "");
			this.images.Images.SetKeyName(8, "");
			this.images.Images.SetKeyName(9, "");
			this.images.Images.SetKeyName(10, "");
			this.images.Images.SetKeyName(11, "");
			this.images.Images.SetKeyName(12, "");
			this.images.Images.SetKeyName(13, "");
			this.images.Images.SetKeyName(14, "");
			this.images.Images.SetKeyName(15, "");
			this.images.Images.SetKeyName(16, "");
			this.images.Images.SetKeyName(17, "");
			this.images.Images.SetKeyName(18, "");
			this.images.Images.SetKeyName(19, "");
			this.images.Images.SetKeyName(20, "");
			this.images.Images.SetKeyName(21, "");
			this.images.Images.SetKeyName(22, "");
			this.images.Images.SetKeyName(23, "");
			this.images.Images.SetKeyName(24, "");
			this.images.Images.SetKeyName(25, "");
			this.images.Images.SetKeyName(26, "");
			this.images.Images.SetKeyName(27, "");
			this.images.Images.SetKeyName(28, "");
			this.images.Images.SetKeyName(29, "");
			this.images.Images.SetKeyName(30, "");
			this.images.Images.SetKeyName(31, "");
			this.images.Images.SetKeyName(32, "");
			// 
			// bnExit1
			// 
			this.bnExit1.Visible = false;
			// 
			// bnOK1
			// 
			this.bnOK1.Visible = false;
			// 
			// panelHeader
			// 
			this.panelHeader.Size = new System.Drawing.Size(794, 20);
			// 
			// stInfo
			// 
			this.stInfo.Location = new System.Drawing.Point(0, 26);
			this.stInfo.Size = new System.Drawing.Size(794, 0);
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.Width = 674;
			// 
			// lblTitle
			// 
			this.lblTitle.Size = new System.Drawing.Size(784, 20);
			this.lblTitle.Text = "Hoán Vị Câu Hỏi Đề Thi";
			// 
			// splitContainer0
			// 
			this.splitContainer0.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitContainer0.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer0.IsSplitterFixed = true;
			this.splitContainer0.Location = new System.Drawing.Point(0, 26);
			this.splitContainer0.Name = "split0";
			this.splitContainer0.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer0.Panel1.Controls.Add(this.lblSwapNbr);
			this.splitContainer0.Panel1.Controls.Add(this.lblStd);
			this.splitContainer0.Panel2.Controls.Add(this.splitContainer1);
			this.splitContainer0.Size = new System.Drawing.Size(794, 549);
			this.splitContainer0.SplitterDistance = 27;
			this.splitContainer0.TabIndex = 2;
			// 
			// lblSwapNbr
			// 
			this.lblSwapNbr.AutoSize = true;
			this.lblSwapNbr.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lblSwapNbr.FontShadow = System.Drawing.Color.Transparent;
			this.lblSwapNbr.ForeColor = System.Drawing.Color.Navy;
			this.lblSwapNbr.Location = new System.Drawing.Point(291, 8);
			this.lblSwapNbr.Name = "lblSwapNbr";
			this.lblSwapNbr.Size = new System.Drawing.Size(81, 13);
			this.lblSwapNbr.TabIndex = 1;
			this.lblSwapNbr.Text = "Đề thi hoán vị: ";
			// 
			// lblStd
			// 
			this.lblStd.AutoSize = true;
			this.lblStd.Font = new System.Drawing.Font("Tahoma", 8F);
			this.lblStd.FontShadow = System.Drawing.Color.Transparent;
			this.lblStd.ForeColor = System.Drawing.Color.Navy;
			this.lblStd.Location = new System.Drawing.Point(8, 8);
			this.lblStd.Name = "pmtLabel1";
			this.lblStd.Size = new System.Drawing.Size(68, 13);
			this.lblStd.TabIndex = 0;
			this.lblStd.Text = "Đề thi chuẩn";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "split1";
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
			this.splitContainer1.Panel2.Resize += new System.EventHandler(this.splitContainer1_Panel2_Resize);
			this.splitContainer1.Size = new System.Drawing.Size(794, 518);
			this.splitContainer1.SplitterDistance = 250;
			this.splitContainer1.TabIndex = 3;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.IsSplitterFixed = true;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "split2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer2.Panel1.Controls.Add(this.pmtTree1);
			this.splitContainer2.Panel2.Controls.Add(this.bnPrintStd);
			this.splitContainer2.Size = new System.Drawing.Size(250, 518);
			this.splitContainer2.SplitterDistance = 461;
			this.splitContainer2.TabIndex = 0;
			// 
			// pmtTree1
			// 
			this.pmtTree1.BackColor = System.Drawing.SystemColors.Window;
			this.pmtTree1.BgHeaderColor = System.Drawing.SystemColors.Control;
			treeColumn1.BgColor = System.Drawing.Color.White;
			treeColumn1.Header = "";
			treeColumn1.Width = 20;
			treeColumn2.BgColor = System.Drawing.Color.White;
			treeColumn2.Header = "Mã câu hỏi/Môn";
			treeColumn2.Width = 200;
			this.pmtTree1.Columns.Add(treeColumn1);
			this.pmtTree1.Columns.Add(treeColumn2);
			this.pmtTree1.ColumnTextColor = System.Drawing.Color.Navy;
			this.pmtTree1.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.pmtTree1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pmtTree1.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
			this.pmtTree1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pmtTree1.DragDropMarkColor = System.Drawing.Color.Black;
			this.pmtTree1.ForeColor = System.Drawing.Color.Navy;
			this.pmtTree1.FullRowSelect = true;
			this.pmtTree1.GridLineColor = System.Drawing.Color.LightGray;
			this.pmtTree1.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.pmtTree1.KeepNodesExpanded = true;
			this.pmtTree1.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
			this.pmtTree1.LineColor = System.Drawing.SystemColors.ControlDark;
			this.pmtTree1.Location = new System.Drawing.Point(0, 0);
			this.pmtTree1.MainColumn = 1;
			this.pmtTree1.Model = treeModel1;
			this.pmtTree1.Name = "tvStd";
			this.pmtTree1.NodeControls.Add(this.nodeTextBox1);
			this.pmtTree1.NodeControls.Add(this.nodeTextBox2);
			this.pmtTree1.SelectedNode = null;
			this.pmtTree1.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
			this.pmtTree1.ShowColumnHeader = true;
			this.pmtTree1.ShowGrid = true;
			this.pmtTree1.ShowNodeToolTips = true;
			this.pmtTree1.Size = new System.Drawing.Size(250, 461);
			this.pmtTree1.TabIndex = 0;
			this.pmtTree1.Text = "pmtTree1";
			this.pmtTree1.UseColumns = true;
			// 
			// nodeTextBox1
			// 
			this.nodeTextBox1.DataPropertyName = "NullString";
			this.nodeTextBox1.MaskedTexBox = null;
			// 
			// nodeTextBox2
			// 
			this.nodeTextBox2.Column = 1;
			this.nodeTextBox2.DataPropertyName = "Descr";
			this.nodeTextBox2.MaskedTexBox = null;
			// 
			// bnPrintStd
			// 
			this.bnPrintStd.ForeColor = System.Drawing.Color.Navy;
			this.bnPrintStd.Location = new System.Drawing.Point(12, 15);
			this.bnPrintStd.Name = "bnPrintStd";
			this.bnPrintStd.Size = new System.Drawing.Size(99, 23);
			this.bnPrintStd.TabIndex = 0;
			this.bnPrintStd.Text = "In đề chuẩn";
			this.bnPrintStd.UseVisualStyleBackColor = true;
			this.bnPrintStd.Click += new System.EventHandler(this.bnPrintStd_Click);
			// 
			// splitContainer3
			// 
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer3.IsSplitterFixed = true;
			this.splitContainer3.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3.Name = "split3";
			this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.splitContainer3.Panel1.Controls.Add(this.pmtTree2);
			this.splitContainer3.Panel2.Controls.Add(this.bnExit);
			this.splitContainer3.Panel2.Controls.Add(this.bnPrint);
			this.splitContainer3.Panel2.Controls.Add(this.bnSave);
			this.splitContainer3.Panel2.Controls.Add(this.bnPrintInfo);
			this.splitContainer3.Panel2.Controls.Add(this.bnRandom);
			this.splitContainer3.Size = new System.Drawing.Size(540, 518);
			this.splitContainer3.SplitterDistance = 461;
			this.splitContainer3.TabIndex = 1;
			// 
			// pmtTree2
			// 
			this.pmtTree2.AllowDrop = true;
			this.pmtTree2.BackColor = System.Drawing.SystemColors.Window;
			this.pmtTree2.BgHeaderColor = System.Drawing.SystemColors.Control;
			treeColumn3.BgColor = System.Drawing.Color.White;
			treeColumn3.Header = "";
			treeColumn3.Width = 30;
			treeColumn4.BgColor = System.Drawing.Color.White;
			treeColumn4.Header = "Mã câu hỏi/Môn";
			treeColumn4.Width = 150;
			treeColumn5.BgColor = System.Drawing.Color.Gainsboro;
			treeColumn5.Header = "Đáp án";
			treeColumn5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			treeColumn6.BgColor = System.Drawing.Color.White;
			treeColumn6.Header = "1";
			treeColumn6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			treeColumn6.Width = 30;
			treeColumn7.BgColor = System.Drawing.Color.White;
			treeColumn7.Header = "2";
			treeColumn7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			treeColumn7.Width = 30;
			treeColumn8.BgColor = System.Drawing.Color.White;
			treeColumn8.Header = "3";
			treeColumn8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			treeColumn8.Width = 30;
			treeColumn9.BgColor = System.Drawing.Color.White;
			treeColumn9.Header = "4";
			treeColumn9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			treeColumn9.Width = 30;
			treeColumn10.BgColor = System.Drawing.Color.White;
			treeColumn10.Header = "5";
			treeColumn10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			treeColumn10.Width = 30;
			this.pmtTree2.Columns.Add(treeColumn3);
			this.pmtTree2.Columns.Add(treeColumn4);
			this.pmtTree2.Columns.Add(treeColumn5);
			this.pmtTree2.Columns.Add(treeColumn6);
			this.pmtTree2.Columns.Add(treeColumn7);
			this.pmtTree2.Columns.Add(treeColumn8);
			this.pmtTree2.Columns.Add(treeColumn9);
			this.pmtTree2.Columns.Add(treeColumn10);
			this.pmtTree2.ColumnTextColor = System.Drawing.Color.Navy;
			this.pmtTree2.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.pmtTree2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pmtTree2.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
			this.pmtTree2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pmtTree2.DragDropMarkColor = System.Drawing.Color.Black;
			this.pmtTree2.ForeColor = System.Drawing.Color.Navy;
			this.pmtTree2.FullRowSelect = true;
			this.pmtTree2.GridLineColor = System.Drawing.Color.LightGray;
			this.pmtTree2.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.pmtTree2.KeepNodesExpanded = true;
			this.pmtTree2.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
			this.pmtTree2.LineColor = System.Drawing.SystemColors.ControlDark;
			this.pmtTree2.Location = new System.Drawing.Point(0, 0);
			this.pmtTree2.MainColumn = 1;
			this.pmtTree2.Model = treeModel2;
			this.pmtTree2.Name = "tvSwap";
			this.pmtTree2.NodeControls.Add(this.nodeTextBox4);
			this.pmtTree2.NodeControls.Add(this.nodeTextBox5);
			this.pmtTree2.NodeControls.Add(this.nodeTextBox6);
			this.pmtTree2.NodeControls.Add(this.nodeTextBox7);
			this.pmtTree2.NodeControls.Add(this.nodeTextBox8);
			this.pmtTree2.NodeControls.Add(this.nodeTextBox9);
			this.pmtTree2.NodeControls.Add(this.nodeTextBox10);
			this.pmtTree2.NodeControls.Add(this.nodeTextBox11);
			this.pmtTree2.SelectedNode = null;
			this.pmtTree2.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
			this.pmtTree2.ShowColumnHeader = true;
			this.pmtTree2.ShowGrid = true;
			this.pmtTree2.ShowNodeToolTips = true;
			this.pmtTree2.Size = new System.Drawing.Size(540, 461);
			this.pmtTree2.TabIndex = 1;
			this.pmtTree2.Text = "pmtTree2";
			this.pmtTree2.UseColumns = true;
			this.pmtTree2.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewCtl21_DragDrop);
			this.pmtTree2.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewCtl21_DragOver);
			this.pmtTree2.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewCtl21_ItemDrag);
			// 
			// nodeTextBox4
			// 
			this.nodeTextBox4.DataPropertyName = "OrderNo";
			this.nodeTextBox4.MaskedTexBox = null;
			this.nodeTextBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// nodeTextBox5
			// 
			this.nodeTextBox5.Column = 1;
			this.nodeTextBox5.DataPropertyName = "Descr";
			this.nodeTextBox5.MaskedTexBox = null;
			// 
			// nodeTextBox6
			// 
			this.nodeTextBox6.Column = 2;
			this.nodeTextBox6.DataPropertyName = "SwapAnswer";
			this.nodeTextBox6.MaskedTexBox = null;
			this.nodeTextBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// nodeTextBox7
			// 
			this.nodeTextBox7.Column = 3;
			this.nodeTextBox7.DataPropertyName = "A1";
			this.nodeTextBox7.MaskedTexBox = null;
			this.nodeTextBox7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// nodeTextBox8
			// 
			this.nodeTextBox8.Column = 4;
			this.nodeTextBox8.DataPropertyName = "A2";
			this.nodeTextBox8.MaskedTexBox = null;
			this.nodeTextBox8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// nodeTextBox9
			// 
			this.nodeTextBox9.Column = 5;
			this.nodeTextBox9.DataPropertyName = "A3";
			this.nodeTextBox9.MaskedTexBox = null;
			this.nodeTextBox9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// nodeTextBox10
			// 
			this.nodeTextBox10.Column = 6;
			this.nodeTextBox10.DataPropertyName = "A4";
			this.nodeTextBox10.MaskedTexBox = null;
			this.nodeTextBox10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// nodeTextBox11
			// 
			this.nodeTextBox11.Column = 7;
			this.nodeTextBox11.DataPropertyName = "A5";
			this.nodeTextBox11.MaskedTexBox = null;
			this.nodeTextBox11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// bnExit
			// 
			this.bnExit.ForeColor = System.Drawing.Color.Navy;
			this.bnExit.Location = new System.Drawing.Point(456, 15);
			this.bnExit.Name = "bnExit";
			this.bnExit.Size = new System.Drawing.Size(69, 23);
			this.bnExit.TabIndex = 5;
			this.bnExit.Text = "Thoát";
			this.bnExit.UseVisualStyleBackColor = true;
			this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
			// 
			// bnPrint
			// 
			this.bnPrint.ForeColor = System.Drawing.Color.Navy;
			this.bnPrint.Location = new System.Drawing.Point(383, 15);
			this.bnPrint.Name = "bnPrint";
			this.bnPrint.Size = new System.Drawing.Size(69, 23);
			this.bnPrint.TabIndex = 4;
			this.bnPrint.Text = "In";
			this.bnPrint.UseVisualStyleBackColor = true;
			this.bnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// bnSave
			// 
			this.bnSave.ForeColor = System.Drawing.Color.Navy;
			this.bnSave.Location = new System.Drawing.Point(310, 15);
			this.bnSave.Name = "bnSave";
			this.bnSave.Size = new System.Drawing.Size(69, 23);
			this.bnSave.TabIndex = 3;
			this.bnSave.Text = "Lưu";
			this.bnSave.UseVisualStyleBackColor = true;
			this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
			// 
			// bnPrintInfo
			// 
			this.bnPrintInfo.ForeColor = System.Drawing.Color.Navy;
			this.bnPrintInfo.Location = new System.Drawing.Point(128, 15);
			this.bnPrintInfo.Name = "bnPrintInfo";
			this.bnPrintInfo.Size = new System.Drawing.Size(107, 23);
			this.bnPrintInfo.TabIndex = 2;
			this.bnPrintInfo.Text = "In thông tin hoán vị";
			this.bnPrintInfo.UseVisualStyleBackColor = true;
			this.bnPrintInfo.Click += new System.EventHandler(this.bnPrintInfo_Click);
			// 
			// bnRandom
			// 
			this.bnRandom.ForeColor = System.Drawing.Color.Navy;
			this.bnRandom.Location = new System.Drawing.Point(8, 15);
			this.bnRandom.Name = "bnRandom";
			this.bnRandom.Size = new System.Drawing.Size(119, 23);
			this.bnRandom.TabIndex = 1;
			this.bnRandom.Text = "Hoán vị ngẫu nhiên";
			this.bnRandom.UseVisualStyleBackColor = true;
			this.bnRandom.Click += new System.EventHandler(this.bnRandom_Click);
			// 
			// pmtContextMenu1
			// 
			this.pmtContextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuItem1,
				this.mnuItem2});
			// 
			// mnuItem1
			// 
			this.mnuItem1.Index = 0;
			this.mnuItem1.Text = "Hoán vị ngẫu nhiên";
			this.mnuItem1.Click += new System.EventHandler(this.bnRandom_Click);
			// 
			// mnuItem2
			// 
			this.mnuItem2.Index = 1;
			this.mnuItem2.Text = "Hoán vị câu lựa chọn";
			this.mnuItem2.Click += new System.EventHandler(this.mnuItem2_Click);
			// 
			// ESwapEditor
			// 
			this.ClientSize = new System.Drawing.Size(794, 575);
			this.Controls.Add(this.splitContainer0);
			this.Name = "ESwapEditor";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Resize += new System.EventHandler(this.ESwapEditor_Resize);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ESwapEditor_Closing);
			this.Load += new System.EventHandler(this.FormData_Load);
			this.Controls.SetChildIndex(this.LineLabel, 0);
			this.Controls.SetChildIndex(this.bnOK1, 0);
			this.Controls.SetChildIndex(this.bnExit1, 0);
			this.Controls.SetChildIndex(this.splitContainer0, 0);
			this.Controls.SetChildIndex(this.panelHeader, 0);
			this.Controls.SetChildIndex(this.stInfo, 0);
			this.panelHeader.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.lblTitle.ResumeLayout(false);
			this.splitContainer0.Panel1.ResumeLayout(false);
			this.splitContainer0.Panel1.PerformLayout();
			this.splitContainer0.Panel2.ResumeLayout(false);
			this.splitContainer0.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			this.splitContainer3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}
}
