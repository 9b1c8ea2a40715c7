/*
 * Builds tree nodes from data rows and appends them to the tree's model. A subject node is
 * labelled with its description, and a group node is labelled with a fixed prefix and its group
 * number.
 */
using System.Data;
using Aga.Controls.Tree;

namespace SelvaRa.TreeHelper
{
    public class TreeNodeHelper
    {
        public TreeNodeHelper()
        {
        }
        public static SubjectNode AddSubject(Aga.Controls.Tree.PmtTree tree, DataRow subRow)
        {
            SubjectNode node = new SubjectNode();
            node.Id = subRow["SubjectID"].ToString();
            node.Descr = subRow["Descr"].ToString();
            node.Nbr = node.Descr;
            tree.Model.Nodes.Add(node);
            return node;
        }
        public static GroupNode AddGroup(Aga.Controls.Tree.PmtTree tree, DataRow grpRow)
        {
            GroupNode node = new GroupNode();
            node.Id = grpRow["GroupNo"].ToString();
            node.Descr = "Nhóm " + node.Id.ToString();
            node.Nbr = node.Descr;
			// PaperID is optional: if reading it fails, for example because the column is absent,
			// the node keeps its default value.
			try
			{
				node.PaperID = grpRow["PaperID"].ToString();
			}
			catch{}
            tree.Model.Nodes.Add(node);
            return node;
        }
    }
}
