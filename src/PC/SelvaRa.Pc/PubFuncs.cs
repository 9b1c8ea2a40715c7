/*
 * Static helpers for a WinForms exam-paper program that stores questions, subjects and papers in
 * an OLE DB database reached through DbConnect. LoadPubVars copies settings from Config into
 * PublicVars at startup. Later calls such as FormatText and DeleteSwap read those values, so it
 * has to run first. Most queries are built as text, with ids wrapped by ToGuid into the braced
 * form produced by GetNewGUID. Tree helpers give questions their numbers and find nodes by number.
 * Paper helpers update, approve, lock or delete database rows for the nodes of a PmtTree, mostly
 * the selected ones, and then refresh the tree.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.OleDb;
using PmtSoft.Windows.Forms;
using Aga.Controls.Tree;
using PmtSoft.Utilities.FontConvert;

namespace SelvaRa
{
    /// <summary>
    /// Holds only static members; the public constructor creates an object with no state.
    /// </summary>
    class PubFuncs
    {
        public PubFuncs()
        {
        }

        /// <summary>
        /// Needs the settings file named after the executable plus ".xml"; if it is absent, a
        /// message is shown and ExitApp is called.
        /// </summary>
        public static void LoadPubVars()
        {
            if (File.Exists(Application.ExecutablePath + ".xml") == false)
            {
                MsgBox.Show("Lỗi hệ thống, không thấy file: " + Application.ExecutablePath + ".xml");
                ExitApp(false);
            }
            PublicVars.RegCoName1 = Config.ReadStrSetting("RegCoName1");
            PublicVars.RegCoName2 = Config.ReadStrSetting("RegCoName2");
            PublicVars.RegInfoLine1 = Config.ReadStrSetting("RegInfoLine1");
            PublicVars.RegInfoLine2 = Config.ReadStrSetting("RegInfoLine2");
            // CurDir ends up as the folder that contains the executable; DeleteSwap builds file
            // paths from it.
            PublicVars.CurDir = Application.ExecutablePath;
            PublicVars.CurDir = Path.GetDirectoryName(PublicVars.CurDir);
            PublicVars.CodeTable = Config.ReadStrSetting("CodeTable");
            // StringFile, the two colour settings and NextIDType are optional; when a read fails,
            // the exception is swallowed and the PublicVars field keeps whatever value it had
            // before.
            try
            {
                PublicVars.StringFile = Config.ReadStrSetting("StringFile");
            }
            catch { };
            try
            {
                // Both colours share one try block, so if reading QuestNoColor throws, or Trim
                // runs on null, QuestABColor is not read either.
                PublicVars.QuestNoColor = Config.ReadStrSetting("QuestNoColor").Trim();
                PublicVars.QuestABColor = Config.ReadStrSetting("QuestABColor").Trim();
            }
            catch { };
            try
            {
                PublicVars.NextIDType = Config.ReadStrSetting("NextIDType");
            }
            catch { };
            PublicVars.CurExam = Config.ReadStrSetting("CurExam");
            PublicVars.CurSubject = Config.ReadStrSetting("CurSubject");
        }

        /// <summary>
        /// Passes an empty caption, which the full overload replaces with its default "all"
        /// caption.
        /// </summary>
        private static void BindList(ref ListControl ctl, string sql, string valField, string disField, bool addRowAll) { BindList(ref ctl, sql, valField, disField, addRowAll, ""); }
        /// <summary>
        /// Fills a list control from a query, optionally with a leading "all" row, and makes
        /// valField the value and disField the display text.
        /// </summary>
        private static void BindList(ref ListControl ctl, string sql, string valField, string disField, bool addRowAll, string rowAllText)
        {
            // Text that does not contain "select " in any case is taken as a table name, so
            // "Subject" with "SubjectID" and "Descr" becomes "Select SubjectID, Descr From
            // Subject".
            if (sql.ToLower().IndexOf("select ") < 0)
                sql = "Select " + valField + ", " + disField + " From " + sql;
            if (rowAllText == "")
                rowAllText = "Tất cả";
            DataTable tab = DbConnect.Select(sql);
            // The extra row goes in at index 0 with a DBNull value, so picking it gives a null
            // SelectedValue that callers can treat as "no filter".
            if (addRowAll)
            {
                DataRow r = tab.NewRow();
                r[valField] = DBNull.Value;
                r[disField] = rowAllText;
                tab.Rows.InsertAt(r, 0);
            }
            ctl.DataSource = tab;
            ctl.ValueMember = valField;
            ctl.DisplayMember = disField;
        }
        /// <summary>
        /// The ref parameter is copied into a ListControl local because a ref argument must have
        /// the exact parameter type; the binding changes the same control object.
        /// </summary>
        public static void BindListbox(ref PmtListBox lst, string sql, string valField, string disField, bool addRowAll)
        { ListControl ctl = lst; BindList(ref ctl, sql, valField, disField, addRowAll); }
        /// <summary>
        /// Without the flag, the leading "all" row is always added.
        /// </summary>
        public static void BindListbox(ref PmtListBox lst, string sql, string valField, string disField)
        { BindListbox(ref lst, sql, valField, disField, true); }
        public static void BindCombo(ref PmtComboBox cbo, string sql, string valField, string disField, bool addRowAll, string rowAllText)
        { ListControl ctl = cbo; BindList(ref ctl, sql, valField, disField, addRowAll, rowAllText); }
        public static void BindCombo(ref PmtComboBox cbo, string sql, string valField, string disField, bool addRowAll)
        { ListControl ctl = cbo; BindList(ref ctl, sql, valField, disField, addRowAll); }
        /// <summary>
        /// Without the flag, the leading "all" row is added with the default caption.
        /// </summary>
        public static void BindCombo(ref PmtComboBox cbo, string sql, string valField, string disField)
        { BindCombo(ref cbo, sql, valField, disField, true); }

        /// <summary>
        /// Returns the SubjectID of the question as text, or "" when no row matches.
        /// </summary>
        public static string GetSubjID(string questId)
        {
            DataTable tab = DbConnect.Select("Select SubjectID From Question Where QuestionID=" + ToGuid(questId));
            if (tab.Rows.Count == 0)
                return "";
            else
                return tab.Rows[0]["SubjectID"].ToString();
        }

        /// <summary>
        /// Returns the Descr of the subject, or "" when no row matches.
        /// </summary>
        public static string GetSubjDescr(string subjectID)
        {
            DataTable tab = DbConnect.Select("Select Descr From Subject Where SubjectID=" + ToGuid(subjectID) + "");
            if (tab.Rows.Count == 0)
                return "";
            else
                return tab.Rows[0]["Descr"].ToString();
        }

        /// <summary>
        /// Braced form, so the result can be put into SQL text and passes through ToGuid unchanged.
        /// </summary>
        public static string GetNewGUID()
        {
            return "{" + Guid.NewGuid().ToString() + "}";
        }

        /// <summary>
        /// Null and "" come back unchanged, and so does any text whose first character is "{";
        /// anything else is wrapped, so "abc" becomes "{abc}". Only the first character is checked.
        /// </summary>
        public static string ToGuid(string id)
        {
            if (id == null || id == "" || id.IndexOf("{") == 0)
                return id;
            else
                return "{" + id + "}";
        }
        
        /// <summary>
        /// Calls ToString on the argument, so id must not be null; DBNull gives "" and is returned
        /// unchanged.
        /// </summary>
        public static string ToGuid(object id)
        {
            return ToGuid(id.ToString());
        }

        /// <summary>
        /// Checks against the default connection.
        /// </summary>
        public static bool CheckNbrExist(string nbr, string tbName, string fldName)
        {
            return CheckNbrExist(nbr, tbName, fldName, DbConnect.Connection);
        }

        /// <summary>
        /// The value goes in as a positional "?" parameter and null is sent as "", while the table
        /// and field names are inserted into the SQL text. Returns true when at least one row
        /// matches.
        /// </summary>
        public static bool CheckNbrExist(string nbr, string tbName, string fldName, OleDbConnection conn)
        {
            DataTable tab = DbConnect.Select("Select 1 From " + tbName + " Where " + fldName + "=?", conn,
                new OleDbParameter[] { new OleDbParameter("@nbr", nbr ?? "") });
            return tab.Rows.Count > 0;
        }

        /// <summary>
        /// Returns the SubjectNbr of the subject, or the given id itself when the subject is not
        /// found.
        /// </summary>
        public static string QGetNbrPrefix(string sub)
        {
            DataTable tab = null;
            tab = DbConnect.Select("Select * From Subject Where SubjectID=" + ToGuid(sub));
            if (tab.Rows.Count > 0) return tab.Rows[0]["SubjectNbr"].ToString(); else return sub;
        }

        public static string QGetNextNbr(string sub)
        { return QGetNextNbr(sub, 0); }
        /// <summary>
        /// Takes the highest QuestionNbr among the subject's non-child questions, adds the offset
        /// and one, and pads to three digits. For example, max "007" with added 2 gives 9 + 1 =
        /// "010". With no questions, the aggregate value prints as "", so added 0 gives "001".
        /// </summary>
        public static string QGetNextNbr(string sub, int added)
        {
            DataTable tab = DbConnect.Select("SELECT Max(QuestionNbr) FROM Question WHERE SubjectID=" + ToGuid(sub) + " AND ChildYN = false ");
            string curNbr = "";
            if (tab.Rows.Count > 0)
                curNbr = tab.Rows[0][0].ToString();
            int nextnbr;
            if (curNbr == "")
                nextnbr = added;
            else
                nextnbr = Convert.ToInt32(curNbr) + added;
            // PadLeft(3) pads with spaces, which Replace turns into zeros; numbers above 999 keep
            // all their digits.
            return (nextnbr + 1).ToString().PadLeft(3).Replace(" ", "0");
        }

        /// <summary>
        /// Walks the subtree depth first with one shared counter passed by ref. Nodes that are not
        /// QuestionNode receive no number but their children are still visited.
        /// </summary>
        private static void ReOrderNode(TreeHelper.BaseNode node, ref int order)
        {
            if (node is TreeHelper.QuestionNode)
            {
                TreeHelper.QuestionNode qNode = (TreeHelper.QuestionNode)node;
                // A non-child question reserves the current number and gets IntOrder = number *
                // 100. A single question keeps the number as its OrderNo. Any other type returns
                // the number to the counter, so its first child uses the same number.
                if (qNode.QuestionType != TreeHelper.QuestionType.qtChild)
                {
                    int nOrder;
                    nOrder = order++;
                    qNode.IntOrder = nOrder * 100;
                    if (qNode.QuestionType == TreeHelper.QuestionType.qtSingle)
                        qNode.OrderNo = nOrder.ToString();
                    else
                        --order;
                }
                else
                {
                    // A child's parent must be a QuestionNode, since its IntOrder is read without
                    // a null check.
                    int n1 = ((qNode.Parent as TreeHelper.QuestionNode).IntOrder);
                    int n = order++;
                    // Places children just after the parent's IntOrder. For example, a group
                    // numbered 5 has IntOrder 500, and its children take n = 5, 6, 7 to get
                    // IntOrder 501, 502, 503 and OrderNo "5", "6", "7"; a following single
                    // question then gets 8 and IntOrder 800.
                    qNode.IntOrder = n1 + (n - n1 / 100) + 1;
                    qNode.OrderNo = n.ToString();
                }
            }
            foreach (TreeHelper.BaseNode nn in node.Nodes)
            {
                ReOrderNode(nn, ref order);
            }
        }

        /// <summary>
        /// Starts numbering at 1 across all top-level model nodes and returns the last number given
        /// out. In the example above, the counter ends at 9 and the result is 8.
        /// </summary>
        public static int ReOrderQuest(PmtTree tree)
        {
            int cOrder = 1;
            foreach (Node n in tree.Model.Nodes)
            {
                ReOrderNode((TreeHelper.BaseNode)n, ref cOrder);
            }
            return cOrder - 1;
        }

        #region 2007.08.17.
        /// <summary>
        /// Depth-first search that compares Nbr without regard to case and returns the first match
        /// or null. Every node's Tag must be a BaseNode with a non-null Nbr.
        /// </summary>
        public static TreeNodeAdv FindNodeFromNbr(TreeNodeAdv root, string nbr)
        {
            if ((root.Tag as TreeHelper.BaseNode).Nbr.ToLower().Equals(nbr.ToLower()))
                return root;
            else
            {
                TreeNodeAdv found = null;
                foreach (TreeNodeAdv t in root.Nodes)
                {
                    found = FindNodeFromNbr(t, nbr);
                    if (found != null) return found;
                }
                return found;
            }
        }

        /// <summary>
        /// Searches each top-level node in turn and stops at the first match.
        /// </summary>
        public static TreeNodeAdv FindNodeFromNbr(PmtTree tree, string nbr)
        {
            TreeNodeAdv found = null;
            foreach (TreeNodeAdv r in tree.Root.Nodes)
            {
                found = FindNodeFromNbr(r, nbr);
                if (found != null) return found;
            }
            return found;
        }
        #endregion 2007.08.17.

        /// <summary>
        /// Any value that cannot be unboxed as DateTime, including null and DBNull, gives ""
        /// instead of an exception.
        /// </summary>
        public static string DateToStr(object date)
        {
            System.DateTime d;
            try
            {
                d = (System.DateTime)date;
            }
            catch
            {
                return "";
            }
            return DateToStr(d);
        }
        
        /// <summary>
        /// Formats as dd/MM/yyyy by putting "0" in front and keeping the last two characters: day 5
        /// gives "05" and day 12 gives "012", then "12". The year is not padded.
        /// </summary>
        public static string DateToStr(System.DateTime date)
        {
            string d = "0" + date.Day.ToString();
            d = d.Substring(d.Length - 2, 2);
            string m = "0" + date.Month.ToString();
            m = m.Substring(m.Length - 2, 2);
            string y = date.Year.ToString();
            return d + "/" + m + "/" + y;
        }

        /// <summary>
        /// Converts Unicode text to the ABC encoding only when the CodeTable setting is "abc" in
        /// any case. CodeTable must be non-null, so LoadPubVars must have run first.
        /// </summary>
        public static string FormatText(string text)
        {
            if (PublicVars.CodeTable.ToLower() == "abc")
            {
                return FontConvert.UniToAbc(text);
            }
            else return text;
        }

        public static void ExitApp(bool asked)
        {
            Application.Exit();
        }

        /// <summary>
        /// The isHeader code selects the column; see the private SelectHF below.
        /// </summary>
        public static void SelectHF(int isHeader, string table, string PaperID)
        {
            SelectHF(isHeader, true, table, PaperID);
        }

        /// <summary>
        /// After the dialog, stores the returned description on the node: 1 sets the header, 0 the
        /// footer, and any other value the template.
        /// </summary>
        public static void SelectHF(int isHeader, string table, TreeHelper.EPaperNode node)
        {
            string descr = SelectHF(isHeader, true, table, node.Id);
            if (isHeader == 1) node.HeaderDescr = descr;
            else if (isHeader == 0) node.FooterDescr = descr;
            else node.TemplateDescr = descr;
        }

        /// <summary>
        /// The table is chosen from the first selected node alone: SwapPaper if it is a
        /// SwapPaperNode, otherwise StdPaper. All selected nodes are then updated in that table.
        /// </summary>
        public static void SelectHF(int isHeader, PmtTree tree)
        {
            if (tree.SelectedNode == null) return;
            string table = "StdPaper";
            if (tree.SelectedNodes[0].Tag is TreeHelper.SwapPaperNode) table = "SwapPaper";
            SelectHF(isHeader, true, table, tree);
        }

        /// <summary>
        /// Clears the column to null without showing a dialog.
        /// </summary>
        public static void DeSelectHF(int isHeader, string table, string PaperID)
        {
            SelectHF(isHeader, false, table, PaperID);
        }

        /// <summary>
        /// Clears the column in the database and blanks the matching description on the node, with
        /// the same 1/0/other mapping as the select overload.
        /// </summary>
        public static void DeSelectHF(int isHeader, string table, TreeHelper.EPaperNode node)
        {
            SelectHF(isHeader, false, table, node.Id);
            if (isHeader == 1) node.HeaderDescr = "";
            else if (isHeader == 0) node.FooterDescr = "";
            else node.TemplateDescr = "";
        }

        /// <summary>
        /// Uses the same table choice from the first selected node as the select overload.
        /// </summary>
        public static void DeSelectHF(int isHeader, PmtTree tree)
        {
            if (tree.SelectedNode == null) return;
            string table = "StdPaper";
            if (tree.SelectedNodes[0].Tag is TreeHelper.SwapPaperNode) table = "SwapPaper";
            SelectHF(isHeader, false, table, tree);
        }

        /// <summary>
        /// Sets or clears the header, footer or template reference of one paper and returns the
        /// chosen description. Only DialogResult.Yes from the picker goes ahead; otherwise it
        /// returns "" with no update.
        /// </summary>
        private static string SelectHF(int isHeader, bool status, string table, string PaperID)
        {
            string s; HFFTSelect frm;
            // Column mapping: 0 is FooterID, 2 is TemplateID, and any other value is HeaderID.
            string aField = "HeaderID";
            if (isHeader == 0) aField = "FooterID";
            else if (isHeader == 2) aField = "TemplateID";
            string hf = "";
            if (status)
            {
                frm = new HFFTSelect();
                frm.IsHeader = isHeader;
                if (frm.ShowDialog() != DialogResult.Yes) return "";
                // Produces assignment text such as "HeaderID={id}", or "HeaderID=null" when
                // clearing.
                aField = aField + "=" + ToGuid(frm.HFFTID);
                hf = frm.Descr;
            }
            else aField = aField + "=null";
            s = "Update " + table + " Set " + aField + " Where PaperID=" + ToGuid(PaperID);
            DbConnect.ExecSql(s);
            return hf;
        }

        /// <summary>
        /// Multi-select form of the method above. After the dialog, each selected paper is updated
        /// in the database and its node gets the new id and description. When clearing, both are
        /// set to "".
        /// </summary>
        private static void SelectHF(int isHeader, bool status, string table, PmtTree tree)
        {
            string s; HFFTSelect frm;
            string aField = "HeaderID";
            if (isHeader == 0) aField = "FooterID";
            else if (isHeader == 2) aField = "TemplateID";
            string hfID = "";
            string hf = "";
            if (status)
            {
                frm = new HFFTSelect();
                frm.IsHeader = isHeader;
                if (frm.ShowDialog() != DialogResult.Yes) return;
                aField = aField + "=" + ToGuid(frm.HFFTID);
                hfID = frm.HFFTID;
                hf = frm.Descr;
            }
            else aField = aField + "=null";
            // Each selected node's Tag must be an EPaperNode, since its Id is read without a null
            // check.
            foreach (TreeNodeAdv n in tree.SelectedNodes)
            {
                s = "Update " + table + " Set " + aField + " Where PaperID=" + ToGuid((n.Tag as TreeHelper.EPaperNode).Id);
                DbConnect.ExecSql(s);
                if (isHeader == 1)
                {
                    (n.Tag as TreeHelper.EPaperNode).HeaderID = hfID;
                    (n.Tag as TreeHelper.EPaperNode).HeaderDescr = hf;
                }
                else if (isHeader == 0)
                {
                    (n.Tag as TreeHelper.EPaperNode).FooterID = hfID;
                    (n.Tag as TreeHelper.EPaperNode).FooterDescr = hf;
                }
                else
                {
                    (n.Tag as TreeHelper.EPaperNode).TemplateID = hfID;
                    (n.Tag as TreeHelper.EPaperNode).TemplateDescr = hf;
                }
            }
            // Refresh makes the tree show the updated descriptions.
            tree.Refresh();
        }

        /// <summary>
        /// Runs the named stored procedure once per selected paper with its braced id. Approving
        /// needs DialogResult.Yes from ApprovedForm. Un-approving stops only when the confirmation
        /// returns DialogResult.No.
        /// </summary>
        private static void SelectApproved(bool status, string spName, PmtTree tree)
        {
            ApprovedForm frm = new ApprovedForm();
            if (status)
            {
                if (frm.ShowDialog() != DialogResult.Yes) return;
            }
            else
            {
                if (MsgBox.Show("Bỏ duyệt đề thi?", PublicVars.msgTitle, MsgBoxButton.OKCancel, MsgBoxIcon.Question) == DialogResult.No) return;
            }
            foreach (TreeNodeAdv n in tree.SelectedNodes)
            {
                TreeHelper.EPaperNode node = n.Tag as TreeHelper.EPaperNode;
                DbConnect.ExecSql("Exec " + spName + " " + ToGuid(node.Id));
            }
            tree.Refresh();
        }

        /// <summary>
        /// These wrappers differ only in the stored procedure name and in whether approval or
        /// removal is requested.
        /// </summary>
        public static void ApproveStdPaper(PmtTree tree)
        {
            SelectApproved(true, "spStdPaper_Approve", tree);
        }

        public static void UnApproveStdPaper(PmtTree tree)
        {
            SelectApproved(false, "spStdPaper_UnApprove", tree);
        }

        public static void ApproveSamplePaper(PmtTree tree)
        {
            SelectApproved(true, "spSamplePaper_Approve", tree);
        }

        public static void UnApproveSamplePaper(PmtTree tree)
        {
            SelectApproved(false, "spSamplePaper_UnApprove", tree);
        }

        /// <summary>
        /// Runs the stored procedure for every top-level node of the tree, not only the selected
        /// ones. Each of those nodes' Tag must be an EPaperNode.
        /// </summary>
        private static void SelectLock(bool status, string spName, PmtTree tree)
        {
            foreach (TreeNodeAdv n in tree.Root.Nodes)
            {
                TreeHelper.EPaperNode node = n.Tag as TreeHelper.EPaperNode;
                DbConnect.ExecSql("Exec " + spName + " " + ToGuid(node.Id));
            }
            tree.Refresh();
        }

        /// <summary>
        /// These wrappers differ only in the stored procedure name passed to SelectLock.
        /// </summary>
        public static void LockStdPaper(PmtTree tree)
        {
            SelectLock(true, "spStdPaper_Lock", tree);
        }

        public static void UnLockStdPaper(PmtTree tree)
        {
            SelectLock(false, "spStdPaper_UnLock", tree);
        }

        public static void LockSwapPaper(PmtTree tree)
        {
            SelectLock(true, "spSwapPaper_Lock", tree);
        }

        public static void UnLockSwapPaper(PmtTree tree)
        {
            SelectLock(false, "spSwapPaper_UnLock", tree);
        }

        public static void LockSamplePaper(PmtTree tree)
        {
            SelectLock(true, "spSamplePaper_Lock", tree);
        }

        public static void UnLockSamplePaper(PmtTree tree)
        {
            SelectLock(false, "spSamplePaper_UnLock", tree);
        }

        /// <summary>
        /// The prompt wording changes when more than one node is selected. Each delete step sits in
        /// its own try block, so one failing step does not stop the rest, and the method returns
        /// true once confirmed.
        /// </summary>
        public static bool DeleteSwap(PmtTree tree)
        {
            string s = tree.SelectedNodes.Count > 1 ? "các " : "";
            if (MsgBox.Show("Hủy " + s + "đề thi đang chọn?", PublicVars.msgTitle, MsgBoxButton.OKCancel, MsgBoxIcon.Question) == DialogResult.No)
                return false;
            foreach (TreeNodeAdv n in tree.SelectedNodes)
            {
                string id = (n.Tag as Node).Id;
                try
                {
                    // Question rows are removed before the SwapPaper row that they belong to.
                    DbConnect.ExecSql("Delete From SwapPaperQuestion Where PaperID=" + ToGuid(id));
                }
                catch { };
                try
                {
                    DbConnect.ExecSql("Delete From SwapPaper Where PaperID=" + ToGuid(id));
                }
                catch { };
                try
                {
                    // The procedure call and the dethi delete are keyed by the current subject
                    // setting and the node's Nbr, sent as positional parameters.
                    DbConnect.ExecSql("Exec proc_HoanviDel ?, ?", new OleDbParameter[] {
                        new OleDbParameter("@mamon", PublicVars.CurSubject ?? ""),
                        new OleDbParameter("@made", (n.Tag as TreeHelper.SwapPaperNode).Nbr ?? "") });
                }
                catch { };
                try
                {
                    DbConnect.ExecSql("Delete * From dethi where mamon=? And made=?", new OleDbParameter[] {
                        new OleDbParameter("@mamon", PublicVars.CurSubject ?? ""),
                        new OleDbParameter("@made", (n.Tag as TreeHelper.SwapPaperNode).Nbr ?? "") });
                }
                catch { }
                #region 2007.09.07. xoa file doc doi tuong neu co
                try
                {
                    // Deletes the Word file at Data\CurExam\CurExam_CurSubject_Nbr.doc under the
                    // program folder; for example, exam E1, subject S2 and number 3 give
                    // Data\E1\E1_S2_3.doc.
                    string f = PublicVars.CurDir + "\\Data\\" + PublicVars.CurExam;
                    File.Delete(f + "\\" + PublicVars.CurExam + "_" + PublicVars.CurSubject + "_" + (n.Tag as TreeHelper.SwapPaperNode).Nbr + ".doc");
                }
                catch { };
                #endregion 2007.09.07.
            }
            return true;
        }

        /// <summary>
        /// True as soon as any selected standard paper has a SwapPaper row that refers to it.
        /// </summary>
        private static bool HasSwap(PmtTree tree)
        {
            foreach (TreeNodeAdv n in tree.SelectedNodes)
            {
                DataTable tab = DbConnect.Select("Select 1 From SwapPaper Where StdPaperID=" + ToGuid((n.Tag as Node).Id));
                if (tab.Rows.Count > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the swap papers built from this standard paper, each one's questions first. It
        /// then deletes the StdPaper row and the SamplePaper, SamplePaperQuestion and
        /// SamplePaperGroup rows that have the same id.
        /// </summary>
        private static void DeleteStdPaper(string stdPaperId)
        {
            DataTable tab = DbConnect.Select("Select PaperID From SwapPaper Where StdPaperID=" + ToGuid(stdPaperId));
            foreach (DataRow row in tab.Rows)
            {
                DbConnect.ExecSql("Delete From SwapPaperQuestion Where PaperID=" + ToGuid(row[0].ToString()));
                DbConnect.ExecSql("Delete From SwapPaper Where PaperID=" + ToGuid(row[0].ToString()));
            }
            DbConnect.ExecSql("Delete From StdPaper Where PaperID=" + ToGuid(stdPaperId));
            DbConnect.ExecSql("Delete From SamplePaperQuestion Where PaperID=" + ToGuid(stdPaperId));
            DbConnect.ExecSql("Delete From SamplePaperGroup Where PaperID=" + ToGuid(stdPaperId));
            DbConnect.ExecSql("Delete From SamplePaper Where PaperID=" + ToGuid(stdPaperId));
        }

        /// <summary>
        /// Asks for confirmation, plus a second one when swap papers exist; only Yes continues past
        /// the second. The hoanvi and dethi rows are then removed where mamon equals the paper's
        /// Nbr, so each Tag must be a StdPaperNode.
        /// </summary>
        public static bool DeleteStd(PmtTree tree)
        {
            if (MsgBox.Show("Hủy " + (tree.SelectedNodes.Count > 1 ? "các " : "") + "đề thi?", PublicVars.msgTitle, MsgBoxButton.OKCancel, MsgBoxIcon.Question) == DialogResult.No)
                return false;
            if (HasSwap(tree))
            {
                if (MsgBox.Show("Đề chuẩn đã dùng tạo đề hoán vị. Hủy cả tất cả đề hoán vị của nó?", PublicVars.msgTitle, MsgBoxButton.OKCancel, MsgBoxIcon.Question) != DialogResult.Yes)
                    return false;
            }
            foreach (TreeNodeAdv n in tree.SelectedNodes)
            {
                Node node = (n.Tag as Node);
                DeleteStdPaper(node.Id);
                DbConnect.ExecSql("Delete * From hoanvi where mamon=?", new OleDbParameter[] { new OleDbParameter("@mamon", (node as TreeHelper.StdPaperNode).Nbr ?? "") });
                DbConnect.ExecSql("Delete * From dethi where mamon=?", new OleDbParameter[] { new OleDbParameter("@mamon", (node as TreeHelper.StdPaperNode).Nbr ?? "") });
            }
            return true;
        }

        /// <summary>
        /// True as soon as any selected sample paper is referenced by a StdPaper row through
        /// SamplePaperID.
        /// </summary>
        private static bool HasSwap1(PmtTree tree)
        {
            foreach (TreeNodeAdv n in tree.SelectedNodes)
            {
                DataTable tab = DbConnect.Select("Select 1 From StdPaper Where SamplePaperID=" + ToGuid((n.Tag as Node).Id));
                if (tab.Rows.Count > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// For each standard paper built from this sample, runs DeleteStdPaper and then
        /// spStdPaper_Delete, and finally deletes the sample through spSamplePaper_Delete.
        /// </summary>
        private static void DeleteSamplePaper(string samp)
        {
            DataTable tab = DbConnect.Select("Select PaperID From StdPaper Where SamplePaperID=" + ToGuid(samp));
            foreach (DataRow row in tab.Rows)
            {
                DeleteStdPaper(row[0].ToString());
                DbConnect.ExecSql("Exec spStdPaper_Delete " + ToGuid(row[0].ToString()));
            }
            DbConnect.ExecSql("Exec spSamplePaper_Delete " + ToGuid(samp));
        }

        /// <summary>
        /// After the confirmations, deletes each selected sample paper together with the standard
        /// and swap papers that depend on it.
        /// </summary>
        public static bool DeleteSample(PmtTree tree)
        {
            if (MsgBox.Show("Hủy đề thi?", PublicVars.msgTitle, MsgBoxButton.OKCancel, MsgBoxIcon.Question) == DialogResult.No)
                return false;
            if (HasSwap1(tree))
            {
                if (MsgBox.Show("Đề mẫu đã dùng cho kỳ thi. Hủy tất cả đề con của nó?", PublicVars.msgTitle, MsgBoxButton.OKCancel, MsgBoxIcon.Question) != DialogResult.Yes)
                    return false;
            }
            foreach (TreeNodeAdv n in tree.SelectedNodes)
            {
                Node node = (n.Tag as Node);
                DeleteSamplePaper(node.Id);
            }
            return true;
        }

        /// <summary>
        /// Expands the node and then every node below it, recursively.
        /// </summary>
        public static void ExpandAllNode(TreeNodeAdv node)
        {
            node.IsExpanded = true;
            foreach (TreeNodeAdv n in node.Nodes)
                ExpandAllNode(n);
        }
    }
}
