/*
 * Loads a sample paper's groups and questions from the database into a tree control, and checks or
 * performs paper deletion through stored procedures. LoadSamplePaper first reads the paper's group
 * rows and stores how many there were in the shared static GroupCount. It then builds either
 * grouped or flat question nodes and expands the whole tree.
 */
using System.Linq;
using System.Collections;
using System.Data;
using Aga.Controls.Tree;
using System.Data.OleDb;

using SelvaRa.TreeHelper;

namespace SelvaRa.Sample
{
    class SampleCommon
    {
        /// <summary>
        /// The stored procedure writes its verdict into the output parameter OK; deletion counts as
        /// allowed only when that value's string form is exactly "0".
        /// </summary>
        public static bool CheckDelete(string pid)
        {
            OleDbParameter ok = new OleDbParameter("OK", OleDbType.Integer);
            ok.Direction = ParameterDirection.Output;
            DbConnect.ExecSql("spSamplePaper_DeleteAllow", CommandType.StoredProcedure, new OleDbParameter("PaperID", pid), ok);

            return ok.Value.ToString() == "0";
        }

        public static void Delete(string pid)
        {
            DbConnect.ExecSql("spSamplePaper_Delete", CommandType.StoredProcedure, new OleDbParameter("PaperID", pid));
        }

        public static ArrayList LoadSamplePaper(PmtTree tree, string SubjectID)
        {
            DataTable samplePaperGroups = DbConnect.Select("Select * From SamplePaperGroup Where PaperID=" + PubFuncs.ToGuid(SubjectID));
            ArrayList selectedQuestions = new ArrayList();
            // GroupCount is set before branching, so callers see 0 or 1 here whenever the flat
            // branch below was taken.
            GroupCount = samplePaperGroups.Rows.Count;
            // With two or more group rows, each row becomes a group node holding the top-level
            // questions whose GroupNo equals that node's Id. Otherwise every non-child question is
            // added at the root with a null parent, in TestOrderNo order.
            if (samplePaperGroups.Rows.Count > 1)
            {
                for (int i = 0; i < samplePaperGroups.Rows.Count; i++)
                {
                    SelvaRa.TreeHelper.BaseNode grpNode = SelvaRa.TreeHelper.TreeNodeHelper.AddGroup(tree, samplePaperGroups.Rows[i]);

                    DataTable questionInGroup = DbConnect.Select("Select QuestionID From Question Where SubjectID=" + PubFuncs.ToGuid(SubjectID) + " And ChildYN=False And GroupNo=" + grpNode.Id + " Order By TestOrderNo");
                    foreach (DataRow dr in questionInGroup.Rows)
                    {
                        QuestionHelper.AddQuestNodeFull(tree, grpNode, dr["QuestionID"].ToString());
                        
                    }
                }
            }
            else
            {
                DataTable allQuestions = DbConnect.Select("Select QuestionID From Question Where SubjectID=" + PubFuncs.ToGuid(SubjectID) + " And ChildYN=False Order By TestOrderNo");
                foreach (DataRow dr in allQuestions.Rows)
                {
                    QuestionHelper.AddQuestNodeFull(tree, null, dr["QuestionID"].ToString());
                    
                }
            }
            // Expanding runs after all nodes are added, so every node ends up expanded.
            PubFuncs.ExpandAllNode(tree.Root);
            return selectedQuestions;
        }



        /// <summary>
        /// Static and shared by all callers; it holds the group count from the most recent
        /// LoadSamplePaper call.
        /// </summary>
        public static int GroupCount = 0;


    }
}
