/*
 * Builds hover text for tree nodes by loading stored RTF content from the database, decoding it as
 * UTF-8 and letting a temporary RichTextBox reduce it to plain text. Only question and group nodes
 * get a tooltip.
 */
using System;
using System.Text;
using Aga.Controls.Tree;
using System.Data.OleDb;
using System.Data;
using System.Windows.Forms;

namespace SelvaRa.TreeHelper
{
    public class ToolTipProvider : IToolTipProvider
    {
        #region IToolTipProvider Members

        public string GetToolTip(Aga.Controls.Tree.TreeNodeAdv node)
        {
            object oContent = null;
            RichTextBox rtb = new RichTextBox();

            try
            {
                if (!(node.Tag is QuestionNode) && !(node.Tag is GroupNode))
                    return null;

                if (node.Tag is QuestionNode) // QuestionNode OK
                {
                    oContent = DbConnect.ReadImage("Select Content From Question Where QuestionID=" + PubFuncs.ToGuid((node.Tag as QuestionNode).Id), "Content");
                    // With no stored content, the question's own text is used instead.
                    if (oContent == null) oContent = System.Text.Encoding.ASCII.GetBytes((node.Tag as QuestionNode).Text);
                }

                else // GroupNode
                {
                    // Group content is looked up by the node's Id as GroupNo together with the
                    // group's PaperID.
                    oContent = DbConnect.ReadImage("Select Content From SamplePaperGroup Where GroupNo=" + (node.Tag as Aga.Controls.Tree.Node).Id +
                               " And PaperID=" + PubFuncs.ToGuid((node.Tag as GroupNode).PaperID), "Content");
                }

                // DBNull converts to an empty string, so both cases yield no tooltip.
                if (string.IsNullOrEmpty(oContent.ToString()) || oContent == System.DBNull.Value)
                    return null;

                byte[] byContent = (byte[])oContent;
                char[] charContent = System.Text.Encoding.UTF8.GetChars(byContent);

                string rtf = new string(charContent);

                rtb.Text = "";
                // Content the RichTextBox rejects as RTF gives an empty tooltip instead of an
                // exception.
                try { rtb.Rtf = rtf; return rtb.Text; }
                catch
                { 
                    return "";
                }
            }
            finally
            {
                // Runs on every exit path, including the early returns.
                rtb.Dispose();
            }
        }

        #endregion
    }
}
