/*
 * Hosts an embedded Word document where a multiple-choice question is typed, and loads and saves
 * it as rows of the Question table through one OleDb adapter. Loading fetches either an empty
 * schema plus one new row, or the edited question with its child rows, and pushes stored Content
 * into Word once the Word control is ready. Checking classifies the text: "[<br>]" markers make a
 * list of separate questions, child tags make a group with child rows, and otherwise one question
 * is parsed for its answers. Saving re-checks changed text, copies the parsed pieces into rows and
 * sends all row changes in one adapter update.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Drawing;
using System.Reflection;

using PmtSoft.Utilities.FontConvert;
using PmtSoft.Windows.Forms;
using Microsoft.Office.Interop.Word;

using SelvaRa.WordApp;
using SelvaRa.TreeHelper;
using System.ComponentModel;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

namespace SelvaRa.Question
{
    /// <summary>
    /// Editor form built on FormBase, which supplies the oleDbConnection, lblTitle, header, status
    /// bar and image list members this class uses without declaring them.
    /// </summary>
    public class QEditor : FormBase
    {
        #region public vars

        /// <summary>
        /// GUID text of the question being edited. It is the key of the main row and the ParentID
        /// of every child row, and it is pasted into DataTable filter expressions. When IsEdited is
        /// true it is parsed with new Guid, so it must already be in GUID format before loading.
        /// </summary>
        public string QuestionID;

        #endregion

        #region designer controls

        private System.Windows.Forms.SplitContainer hSplit;
        private System.Windows.Forms.SplitContainer hSplit1;
        /// <summary>
        /// Word host control; oWordDoc is the document whose Content is parsed and saved, and
        /// oWordApp is the running Word application.
        /// </summary>
        private SelvaRa.WordApp.WordControl oWeb;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabQGroup;
        private System.Windows.Forms.TabPage tabQSingle;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label22;
        /// <summary>
        /// Bound to the main row's NoOfChildren column; HandleGroupQuestion and SplitQuestion_New
        /// also set it to the child or segment count.
        /// </summary>
        private PmtSoft.Windows.Forms.PmtNumericUpDown dbeNoOfQuestions;
        private PmtSoft.Windows.Forms.PmtCheckBox dbchkAllowRemoveChild;
        /// <summary>
        /// Bound to NoOfAnswers, with a maximum of 5; its ValueChanged handler rebuilds the answer
        /// combo and hides the C, D and E swap boxes when there are fewer answers.
        /// </summary>
        private PmtSoft.Windows.Forms.PmtNumericUpDown nNoOfAnswer;
        /// <summary>
        /// Index 0 is "-" and indexes 1 to n are the answer letters, so the selected index is
        /// stored directly as the TheAnswer number.
        /// </summary>
        private PmtSoft.Windows.Forms.PmtComboBox cboTheAnswer;
        private PmtSoft.Windows.Forms.PmtCheckBox chkA5Swap;
        private PmtSoft.Windows.Forms.PmtCheckBox chkA4Swap;
        private PmtSoft.Windows.Forms.PmtCheckBox chkA3Swap;
        private PmtSoft.Windows.Forms.PmtCheckBox chkA2Swap;
        private PmtSoft.Windows.Forms.PmtCheckBox chkA1Swap;
        private PmtSoft.Windows.Forms.PmtCheckBox chkSkipAnswers;
        /// <summary>
        /// Grid of group children; column 1 is the answer combo, 2 child swap, 3 answer count, 4 to
        /// 8 the A to E swap flags and 9 skip answers.
        /// </summary>
        private Aga.Controls.Tree.PmtTree tvChild;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nListDescr;
        private Aga.Controls.Tree.NodeControls.NodeComboBox e5Child;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nListNoOfAnswers;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nListA1Swap;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nListA2Swap;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nListA3Swap;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nListA4Swap;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nListA5Swap;
        private Aga.Controls.Tree.NodeControls.NodeCheckBox nListSkipAnswers;
        private System.Data.OleDb.OleDbCommand oleDbSelectCommand1;
        private System.Data.OleDb.OleDbCommand sqlInsertCommand1;
        private System.Data.OleDb.OleDbCommand sqlUpdateCommand1;
        private System.Data.OleDb.OleDbCommand oleDbDeleteCommand1;
        private System.Data.OleDb.OleDbDataAdapter oleDbDataAdapter1;
        private System.Windows.Forms.BindingSource QuestionEditorBindingSource;
        private System.Windows.Forms.TabPage tabQList;
        private PmtSoft.Windows.Forms.PmtNumericUpDown nQCount;
        private System.Windows.Forms.Label label16;
        /// <summary>
        /// Grid of list items, one node per "[&lt;br&gt;]" segment; columns 4 to 8 are the A to E
        /// swap flags, the same indexes that SplitQuestion_New shows and hides.
        /// </summary>
        private Aga.Controls.Tree.PmtTree tvList;
        private Aga.Controls.Tree.NodeControls.NodeTextBox nListNbr;
        private Aga.Controls.Tree.NodeControls.NodeComboBox e5;
        /// <summary>
        /// Hidden box whose Text is read as the question number when loading, so callers set it
        /// before the form loads.
        /// </summary>
        public PmtSoft.Windows.Forms.PmtTextBox dbedQuestionID;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ImageList imageList1;
        protected PmtSoft.Windows.Forms.PmtMenuButton bnCheck;
        protected PmtSoft.Windows.Forms.PmtMenuButton bnExit;
        protected PmtSoft.Windows.Forms.PmtMenuButton bnImport;
        protected PmtSoft.Windows.Forms.PmtMenuButton bnSave;
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// True when an existing question is loaded by QuestionID; false for a new question, which
        /// gets a fresh row and a default of four answers.
        /// </summary>
        public bool IsEdited = false;

        #region private vars

        /// <summary>
        /// The A to E swap check boxes in order, so element i belongs to answer i + 1.
        /// </summary>
        PmtCheckBox[] swapControls;

        /// <summary>
        /// Question number read at load time and copied into the new row's QuestionNbr.
        /// </summary>
        string origQuestionNbr;
        /// <summary>
        /// Six slots are allocated, but only slot 0 is used: the trimmed document text at the last
        /// load or save, compared by GetChangeValue1.
        /// </summary>
        string[] origContent;

        /// <summary>
        /// One snapshot per table row of every column's value as a string, in column order.
        /// GetChangeValue1 treats element 0 as the QuestionID, so QuestionID must be the first
        /// column of the table.
        /// </summary>
        ArrayList[] origChild;
        /// <summary>
        /// Child rows kept in the same order as the tree nodes, so element i is child or segment i
        /// + 1. The tree validation and save code index the rows and nodes in step.
        /// </summary>
        DataRow[] dqChilds = null;
        string oldContent = "";

        /// <summary>
        /// Holds the main question row together with its child rows; the binding source filter
        /// narrows the bound controls to one row.
        /// </summary>
        DataTable QuestionTable = new DataTable();
        /// <summary>
        /// Default, minimum and maximum answer counts, set to 4, 2 and 5 by SetAnswerSettings.
        /// </summary>
        int numOfAnswers = 0, minAnswers = 0, maxAnswers = 0;
        /// <summary>
        /// Start positions of each "[&lt;br&gt;]" marker in the Word document. It stays null until
        /// a list is split, and while it is null the binding source's CurrentChanged handler does
        /// nothing.
        /// </summary>
        private int[] posBreaks = null;
        /// <summary>
        /// Index of the list segment where the last split stopped, used to resume there. While it
        /// is above zero, saving is refused unless a save is already running.
        /// </summary>
        int childWordDive = 0;
        /// <summary>
        /// Trimmed document text at the last successful check; saving re-runs the check only when
        /// the text differs from it.
        /// </summary>
        string oldWordFile = "";
        /// <summary>
        /// Set for the length of a save so the check button refuses to run and the save's own
        /// re-check is not blocked by childWordDive.
        /// </summary>
        bool InsideAfterSave = false;

        #endregion

        #region construct and destruct
        public QEditor()
        {
            InitializeComponent();

            // Only the single-question tab stays at start; SwapToTabPage later shows the group or
            // list tab alone once the text is classified.
            tabControl1.TabPages.Remove(tabQGroup);
            tabControl1.TabPages.Remove(tabQList);

            ((Aga.Controls.Tree.NodeControls.EditableControl)e5Child).EditorShowing += new System.ComponentModel.CancelEventHandler(TheAnswerEditor_EditorShowing);
            ((Aga.Controls.Tree.NodeControls.EditableControl)e5).EditorShowing += new System.ComponentModel.CancelEventHandler(TheAnswerEditor_EditorShowing);

            // Order matters: SaveSingleQuestion maps swapControls[i] to column Answer{i+1}SwapYN.
            swapControls = new PmtCheckBox[] {chkA1Swap, chkA2Swap, chkA3Swap, chkA4Swap, chkA5Swap};

            // The skip-answers box drives the swap boxes and the answer count; its enabled state
            // also decides whether the count can be edited.
            chkSkipAnswers.CheckedChanged += new EventHandler(SkipAnswers_CheckedChanged);
            chkSkipAnswers.EnabledChanged+=new EventHandler(chkSkipAnswers_EnabledChanged);
        }

        /// <summary>
        /// The answer count is editable exactly when the skip box is disabled, which LoadData sets
        /// for questions saved with answers skipped.
        /// </summary>
        private void chkSkipAnswers_EnabledChanged(object sender, EventArgs e)
        {
            nNoOfAnswer.Enabled = !chkSkipAnswers.Enabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Skip answers

        /// <summary>
        /// Checking skip disables the swap boxes and the answer count, clears every swap box and
        /// resets the count to the default of 4. Unchecking only re-enables them and leaves their
        /// values alone.
        /// </summary>
        private void SkipAnswers_CheckedChanged(object sender, EventArgs e)
        {
            foreach (PmtCheckBox c in swapControls)
                c.Enabled = !chkSkipAnswers.Checked;

            nNoOfAnswer.Enabled = !chkSkipAnswers.Checked;
            
            if (chkSkipAnswers.Checked)
            {
                foreach (PmtCheckBox c in swapControls)
                    c.Checked = false;
                nNoOfAnswer.Value = numOfAnswers;
            }
        }

        #endregion

        /// <summary>
        /// Saves the combo's selected index in its Tag; cboTheAnswer_TagChanged does the reverse,
        /// so Tag must hold an int whenever it changes.
        /// </summary>
        private void cboTheAnswer_StoreIndex(object sender, EventArgs e)
        {
            ((ComboBox)sender).Tag = ((ComboBox)sender).SelectedIndex;
        }

        private void cboTheAnswer_TagChanged(object sender, EventArgs e)
        {
            ((ComboBox)sender).SelectedIndex = (int)((ComboBox)sender).Tag;
        }

        /// <summary>
        /// Fills QuestionTable and binds the controls. Both paths end with the binding source
        /// filtered to the main row, dqChilds holding that row's children and a fresh change
        /// snapshot.
        /// </summary>
        private void QEditor_LoadData()
        {
            // Must run first so numOfAnswers and the QUtils limits are set before any parsing.
            SetAnswerSettings(PublicVars.CurSubjectID);
            origQuestionNbr = dbedQuestionID.Text;
            if(!IsEdited)
            {
                // "Where False" returns no rows, so Fill only creates the table's columns for the
                // new row.
                oleDbDataAdapter1.SelectCommand = new OleDbCommand("Select * From Question Where False", oleDbConnection);
                oleDbDataAdapter1.Fill(QuestionTable);
                QuestionEditorBindingSource = new BindingSource(QuestionTable, QuestionTable.TableName);

                // The new main row gets the number from dbedQuestionID, the current QuestionID and
                // the current subject; its other columns wait for check and save.
                DataRow qNew = QuestionTable.NewRow();
                qNew["QuestionNbr"] = origQuestionNbr;
                qNew["QuestionID"] = QuestionID;

                nNoOfAnswer.Value = 0;
                qNew["SubjectID"] = PublicVars.CurSubjectID;

                QuestionTable.Rows.Add(qNew);

                chkSkipAnswers.Checked = false;
            }
            else
            {
                // Loads the question and all rows whose ParentID is that question, ordered by
                // ChildOrderNo so the children come in child order.
                OleDbCommand selectCmd = new OleDbCommand("Select * From Question Where QuestionID = ? Or ParentID = ? Order By ChildOrderNo", oleDbConnection);
                // new Guid throws a FormatException when QuestionID is not GUID text, so an edited
                // question must carry a valid ID.
                selectCmd.Parameters.Add("QuestionID", OleDbType.Guid).Value = new Guid(QuestionID);
                selectCmd.Parameters.Add("ParentID", OleDbType.Guid).Value = new Guid(QuestionID);
                oleDbDataAdapter1.SelectCommand = selectCmd;
                oleDbDataAdapter1.Fill(QuestionTable);
                QuestionEditorBindingSource = new BindingSource(QuestionTable, QuestionTable.TableName);
            }
            // Defaults apply only to rows made later with NewRow, such as children added by
            // AddRow: every answer swappable and TheAnswer 0.
            QuestionTable.Columns["Answer1SwapYN"].DefaultValue = true;
            QuestionTable.Columns["Answer2SwapYN"].DefaultValue = true;
            QuestionTable.Columns["Answer3SwapYN"].DefaultValue = true;
            QuestionTable.Columns["Answer4SwapYN"].DefaultValue = true;
            QuestionTable.Columns["Answer5SwapYN"].DefaultValue = true;
            QuestionTable.Columns["TheAnswer"].DefaultValue = 0;
            // Called after a new BindingSource is created, so the controls bind to the instance
            // that now holds QuestionTable.
            BindToDBControl();

            // ParentID is a Guid column, so the filter converts the text before comparing.
            dqChilds = QuestionTable.Select("[ParentID] = Convert('" + QuestionID + "','System.Guid')");
            // After this filter, Current is the main row, which the rest of the form reads through
            // QuestionEditorBindingSource.Current.
            QuestionEditorBindingSource.Filter = "[QuestionID] = Convert('" + QuestionID + "','System.Guid')";
            if(IsEdited)
            {
                // Rebuilds the answer combo for the loaded answer count before its index is set,
                // because the index must exist in the list.
                nNoOfAnswer_ValueChanged(null, null);
                int theAns = 0;
                // A DBNull TheAnswer fails the cast, the catch leaves theAns at 0, and the combo
                // then shows "-".
                try
                {
                    theAns = (int)((DataRowView)QuestionEditorBindingSource.Current)["TheAnswer"];
                }
                catch{}
                if(theAns >=0 && theAns <=5) cboTheAnswer.SelectedIndex = theAns;

                // Comparing the text with "True" makes DBNull count as unchecked.
                chkA1Swap.Checked = ((DataRowView)QuestionEditorBindingSource.Current)["Answer1SwapYN"].ToString() == "True";
                chkA2Swap.Checked = ((DataRowView)QuestionEditorBindingSource.Current)["Answer2SwapYN"].ToString() == "True";
                chkA3Swap.Checked = ((DataRowView)QuestionEditorBindingSource.Current)["Answer3SwapYN"].ToString() == "True";
                chkA4Swap.Checked = ((DataRowView)QuestionEditorBindingSource.Current)["Answer4SwapYN"].ToString() == "True";
                chkA5Swap.Checked = ((DataRowView)QuestionEditorBindingSource.Current)["Answer5SwapYN"].ToString() == "True";
                chkSkipAnswers.Checked = ((DataRowView)QuestionEditorBindingSource.Current)["SkipAnswersYN"].ToString() == "True";
                // A question saved with answers skipped keeps the skip box locked, and the
                // EnabledChanged handler then unlocks the answer count.
                chkSkipAnswers.Enabled = !chkSkipAnswers.Checked;
            }

            // The insert, update and delete commands are built in the designer without a
            // connection, so they get the form's connection here, before any adapter Update.
            sqlUpdateCommand1.Connection = oleDbConnection;
            sqlInsertCommand1.Connection = oleDbConnection;
            oleDbDeleteCommand1.Connection = oleDbConnection;
            // Snapshot taken after loading, so the first exit compares against what came from the
            // database.
            SetOrigValue();
        }

        #region form event handler

        /// <summary>
        /// With no current subject the form closes at once; otherwise it loads data, extends the
        /// title and opens the starting document in Word.
        /// </summary>
        private void QEditorFrm_Load(object sender, System.EventArgs e)
        {
            if(PublicVars.CurSubjectID == "") { this.Close(); return; }

            WaitingForm.DoWaiting();

            QEditor_LoadData();

            lblTitle.Text += " - " + PublicVars.CurSubjectDescr;
            QuestionEditorBindingSource.CurrentChanged += new EventHandler(QuestionEditorBindingSource_CurrentChanged);
            if(!DesignMode)
            {
                // Skipped in the designer, where no Word instance should start.
                oWeb.Navigate("NewQuestion.doc");
            }
            if(IsEdited || PublicVars.HasSwapPaper)
            {
                // Import pastes a whole file into the document, so it is offered only for new
                // questions and only when HasSwapPaper is false.
                bnImport.Enabled = false;
            }
            // Setting 4 fires nNoOfAnswer_ValueChanged, which builds the "-" to D combo and hides
            // the E swap box.
            if(!IsEdited) nNoOfAnswer.Value = 4;
            WaitingForm.StopWaiting();
        }
        /// <summary>
        /// When a list has been split, selects in Word the segment that belongs to the selected
        /// tvList node. For example, with posBreaks {100, 250}: node 0 gives End 99; node 1 gives
        /// Start 100 + 6 + 1 = 107 and End 249; node 2 gives Start 257, and posBreaks[2] throws, so
        /// End stays at the document end.
        /// </summary>
        private void QuestionEditorBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            if(posBreaks != null)
            {
                try
                {
                    int childNo = 0;
                    // With no selected node the index stays 0, so the first segment is selected.
                    try{childNo = tvList.SelectedDataNode.Index;}catch{}

                    Microsoft.Office.Interop.Word.Range R = oWeb.oWordDoc.Content;

                    if(childNo == 0)
                    {
                        R.End = posBreaks[0] - 1;
                    }
                    else if(childNo > 0)
                    {
                        R.Start = posBreaks[childNo-1] + "[<br>]".Length + 1;

                        try
                        {
                            R.End = posBreaks[childNo] - 1;
                        }catch{}
                    }
                    // Trims the range at both ends before selecting it.
                    WordCommon.RTrimRange(R);
                    WordCommon.LTrimRange(R);

                    R.Select();
                    oWeb.oWordApp.Activate();
                }
                catch{}
            }
        }

        private void QEditorFrm_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the split container 50 pixels shorter than the form.
        /// </summary>
        private void QEditor_Resize(object sender, EventArgs e)
        {
            hSplit.Height = this.Height - 50;
        }

        /// <summary>
        /// The stored content can only be written once Word is running, so loading an existing
        /// question into the document waits for this event.
        /// </summary>
        private void oWeb_AfterRunWord(object sender, EventArgs e)
        {
            if (IsEdited)
            {
                WriteToDBFromWord();
            }
        }
        #endregion

        #region UTIL Function
        /// <summary>
        /// Records every column of every row as a string, in row order, and resets origContent.
        /// Callers then set origContent[0] themselves.
        /// </summary>
        private void SetOrigValue()
        {
            origContent = new string[6];
            
            origChild = new ArrayList[QuestionTable.Rows.Count];

            int i = 0;
            foreach(DataRow rChild in QuestionTable.Rows)
            {
                origChild[i] = new ArrayList();
                foreach(DataColumn cChild in QuestionTable.Columns)
                {
                    origChild[i].Add(rChild[cChild].ToString());
                }
                i++;
            }
        }
        /// <summary>
        /// Reports unsaved changes in three steps. First, any row in the Modified state means yes.
        /// Next, each snapshot is compared with the current row that has its ID, column by column.
        /// Last, the trimmed Word text is compared with origContent[0]. If Word cannot be read, the
        /// empty catch leaves the result false.
        /// </summary>
        private bool GetChangeValue1()
        {
            if(QuestionTable.GetChanges(DataRowState.Modified) != null)
                return true;

            bool retVal = false;
            foreach(ArrayList ls in origChild)
            {
                // Rows whose ID is no longer in the table give an empty result and are not
                // compared.
                DataRow[] rChild = QuestionTable.Select("[QuestionID] = Convert('" + ls[0].ToString() + "','System.Guid')");
                if(rChild.Length > 0)
                {
                    for(int i = 0; i < QuestionTable.Columns.Count; i++)
                    {
                        if(!ls[i].ToString().Equals(rChild[0][i].ToString()))
                            return true;
                    }
                }
            }
            try
            {
                retVal = retVal
                    || oWeb.oWordDoc.Content.Text.Trim() != origContent[0];
            }catch{}
            return retVal;
        }
        /// <summary>
        /// Bindings are cleared first because loading can run more than once. Adding a second
        /// binding to the same property throws, and the outer catch would then silently stop the
        /// remaining bindings.
        /// </summary>
        private void BindToDBControl()
        {
            try
            {
                foreach (Control c in new Control[] { dbedQuestionID, cboTheAnswer, dbeNoOfQuestions, nNoOfAnswer, chkA1Swap, chkA2Swap, chkA3Swap, chkA4Swap, chkA5Swap, chkSkipAnswers }) c.DataBindings.Clear();
                // OnValidation writes control values back to the row only when a control
                // validates; SaveQuestion calls EndEdit to push any pending value.
                dbedQuestionID.DataBindings.Add("Text", QuestionEditorBindingSource, "QuestionNbr", true, DataSourceUpdateMode.OnValidation);
                cboTheAnswer.DataBindings.Add("SelectedIndex", QuestionEditorBindingSource, "TheAnswer", true, DataSourceUpdateMode.OnValidation);
                dbeNoOfQuestions.DataBindings.Add("Value", QuestionEditorBindingSource, "NoOfChildren", true, DataSourceUpdateMode.OnValidation);
                nNoOfAnswer.DataBindings.Add("Value", QuestionEditorBindingSource, "NoOfAnswers", true, DataSourceUpdateMode.OnValidation);
                chkA1Swap.DataBindings.Add("Checked", QuestionEditorBindingSource, "Answer1SwapYN", true, DataSourceUpdateMode.OnValidation);
                chkA2Swap.DataBindings.Add("Checked", QuestionEditorBindingSource, "Answer2SwapYN", true, DataSourceUpdateMode.OnValidation);
                chkA3Swap.DataBindings.Add("Checked", QuestionEditorBindingSource, "Answer3SwapYN", true, DataSourceUpdateMode.OnValidation);
                chkA4Swap.DataBindings.Add("Checked", QuestionEditorBindingSource, "Answer4SwapYN", true, DataSourceUpdateMode.OnValidation);
                chkA5Swap.DataBindings.Add("Checked", QuestionEditorBindingSource, "Answer5SwapYN", true, DataSourceUpdateMode.OnValidation);
                chkSkipAnswers.DataBindings.Add("Checked", QuestionEditorBindingSource, "SkipAnswersYN", true, DataSourceUpdateMode.OnValidation);
            }catch{}
        }
        /// <summary>
        /// Writes the stored Content of the main row into the Word document, and for a group
        /// question shows the group tab and fills the child tree. It ends by storing the trimmed
        /// text as the baseline for change detection.
        /// </summary>
        private void WriteToDBFromWord()
        {
            if (IsEdited)
            {
                WordCommon.WriteToWord(oWeb.oWordDoc.Content, ((DataRowView)QuestionEditorBindingSource.Current)["Content"]);
                if(((DataRowView)QuestionEditorBindingSource.Current)["GroupYN"].ToString() == "True")
                {                        
                    SwapToTabPage(tabQGroup);
                    // Array.Sort(keys, items) reorders dqChilds by ChildOrderNo, so the tree nodes
                    // come in child order. For example, order numbers {2, 1, 3} put the row
                    // numbered 1 first.
                    int[] sortNumbers = new int[dqChilds.Length];
                    int ii = 0;
                    foreach(DataRow row in dqChilds)
                    {
                        sortNumbers[ii++] = (int)row["ChildOrderNo"];
                    }
                    Array.Sort(sortNumbers, dqChilds);
                    foreach (DataRow row in dqChilds)
                    {
                        QuestionHelper.SetChildQuestNode(tvChild, row);
                    }
                }

                oldContent = oWeb.oWordDoc.Content.Text;
            }
            origContent[0] = oWeb.oWordDoc.Content.Text.Trim();
        }
        /// <summary>
        /// Shows only the given tab. It returns at once when that tab is already first, so repeated
        /// calls keep the selection.
        /// </summary>
        private void SwapToTabPage(System.Windows.Forms.TabPage tabPageBuildingQuestion)
        {
            if (tabControl1.TabPages[0].Equals(tabPageBuildingQuestion))
                return;

            tabControl1.TabPages.Clear();
            tabControl1.TabPages.Add(tabPageBuildingQuestion);
        }

        /// <summary>
        /// Parses the whole document as a single question for the main row, honouring the skip box.
        /// </summary>
        private bool HandleTheAnswer()
        {
            return HandleTheAnswer(null, null, chkSkipAnswers.Checked);
        }
        /// <summary>
        /// Parses one question into curRow: null curRange means the whole document and null curRow
        /// means the main row. It returns false when validation fails or the answers cannot be
        /// counted. It also moves the skip box, the answer count and the answer combo, so calling
        /// it for children changes the single-question controls too.
        /// </summary>
        private bool HandleTheAnswer(DataRow curRow, Microsoft.Office.Interop.Word.Range curRange, bool skipAns)
        {
            if (curRange == null)
            {
                curRange = oWeb.oWordDoc.Content;
            }
            
            // The QUtils calls move the range, so its bounds are saved and restored before each
            // parsing step.
            int startPos = curRange.Start;
            int endPos = curRange.End;

            bool isChild = curRow != null;
            if (curRow == null)
            {
                QUtils.GetAnswersPos(curRange);
                curRow = ((DataRowView)QuestionEditorBindingSource.Current).Row;
            }

            // When answers are skipped, the stored count is this default of 4 rather than a
            // counted number.
            int answerCount = numOfAnswers;
            if(!skipAns)
            {
                // SValidate may itself switch skipAns on through the ref argument, and the skip
                // branch below then runs.
                if(!QUtils.SValidate(curRange, "", ref skipAns))
                {
                    return false;
                }
            }
            else curRange.Select();
            if (skipAns)
            {
                // With answers skipped, the row keeps the default count and a MaxAnswerLen of 0,
                // and the skip box is forced on, which clears the swap boxes.
                curRow["NoOfAnswers"] = answerCount;
                nNoOfAnswer.Enabled = true;
                chkSkipAnswers.Checked = true;
                SkipAnswers_CheckedChanged(null, null);
                curRow["MaxAnswerLen"] = 0;
            }
            else
            {
                // A child parsed with answers clears the skip box. For the main question the box
                // is left as the user set it, and in both cases it becomes editable again.
                if (isChild) chkSkipAnswers.Checked = false;
                chkSkipAnswers.Enabled = true;
                nNoOfAnswer.Enabled = false;

                curRange.SetRange(startPos, endPos);

                QUtils.GetAnswersPosWithValidate(curRange);
                // A count of -1 means the answers could not be read, and the whole check fails.
                answerCount = QUtils.CountAnswers(curRange);
                if(answerCount == -1)return false;

                int tempANswerLenMax = 0;
                int tpos;
                curRow["GroupYN"] = false;

                curRow["NoOfAnswers"] = answerCount;
                nNoOfAnswer.Value = answerCount;
                // MaxAnswerLen is the largest value GetAnswerNo returns over all answers, measured
                // each time from the restored range.
                for (int i = 0; i < answerCount; i++)
                {
                    curRange.SetRange(startPos, endPos);
                    tpos = QUtils.GetAnswerNo(curRange, i);
                    tempANswerLenMax = Math.Max(tempANswerLenMax, tpos);
                }
                curRow["MaxAnswerLen"] = tempANswerLenMax;
            }
            int theAnsCount = QUtils.GetTheAnswer(curRange);

            int preDefAns = 0;
            try { preDefAns = (int)curRow["TheAnswer"]; }catch { }

            // A detected answer wins. Otherwise a stored answer from 1 to 5 is kept, and anything
            // else becomes 1. For example, detected 0 with stored 3 keeps 3, while detected 0 with
            // stored 0 gives 1.
            if (theAnsCount > 0)
            {
                curRow["TheAnswer"] = theAnsCount;
                cboTheAnswer.SelectedIndex = theAnsCount;
            }
            else if(!(preDefAns > 0 && preDefAns <= 5))
            {
                curRow["TheAnswer"] = 1;
                cboTheAnswer.SelectedIndex = 1;
            }
            return true;
        }
        #endregion

        #region Group and list questions

        /// <summary>
        /// Splits a group question at its child tags, builds or reuses one child row per tag,
        /// parses each child and fills the child tree. It returns false when validation fails or a
        /// child's answers cannot be counted.
        /// </summary>
        private bool HandleGroupQuestion(bool isNew)
        {
            Microsoft.Office.Interop.Word.Range curRange = oWeb.oWordDoc.Content;
            string allAnswerGap = "";
            // MValidate fills allAnswerGap with one character per child, and '1' marks a child
            // whose answers are skipped.
            if (!QUtils.MValidate(curRange, ref allAnswerGap))
                return false;

            curRange = oWeb.oWordDoc.Content;
            // Keys are the child numbers as strings, "1" to "n", mapped to each tag's start
            // position.
            Hashtable childTagPos = QUtils.GetChildTagPos(curRange);
            int maxAns = numOfAnswers;
            int oldCount = 0;
            int num = childTagPos.Count;
            if (((DataRowView)QuestionEditorBindingSource.Current)["NoOfChildren"] != DBNull.Value)
                oldCount = (int)((DataRowView)QuestionEditorBindingSource.Current)["NoOfChildren"];

            // When the child count changed from a saved group, the old rows are marked Deleted so
            // the adapter removes them, and new rows are built.
            if (oldCount != num && oldCount > 0)
            {
                foreach (DataRow r in dqChilds)
                    r.Delete();
            }

            tvChild.Model.Nodes.Clear();

            if (oldCount != num && oldCount > 0)
            {
                dqChilds = new DataRow[0];
            }

            bool dontShowAnswers = QUtils.GetRefTagPos(curRange).Count == 0;

            int ansNo;
            for (int i = 1; i <= num; i++)
            {
                // Child i runs from its tag to one character before the next tag, and the last
                // child runs to the document end.
                curRange.Start = (int)childTagPos[i.ToString()];
                if (i == num)
                {
                    curRange.End = oWeb.oWordDoc.Content.End;
                }
                else
                {
                    curRange.End = (int)childTagPos[(i + 1).ToString()] - 1;
                }
                curRange.Select();

                ansNo = QUtils.CountAnswers(curRange);

                if (ansNo == -1)
                    return false;

                // When one row already exists per child, AddRow reuses the row with the same
                // ChildOrderNo; otherwise it appends a new row with a new GUID and a default count
                // of 5 for skipped children.
                if (dqChilds.Length == num)
                {
                    AddRow(i, ansNo, allAnswerGap[i - 1]);
                }
                else
                {
                    AddRow(i, ansNo, allAnswerGap[i - 1], maxAnswers, PubFuncs.GetNewGUID());
                }
                HandleTheAnswer(dqChilds[i - 1], curRange, allAnswerGap[i - 1] == '1');
                QuestionHelper.SetChildQuestNode(tvChild, dqChilds[i - 1]);
                maxAns = Math.Max(maxAns, ansNo);
            }

            // maxAns starts at the default of 4, so columns 6 and 7 (swap C and D) stay visible.
            // Column 8 (swap E) shows only when some child has five answers.
            if (maxAns < 5)
                tvChild.Columns[8].IsVisible = false;
            else
                tvChild.Columns[8].IsVisible = true;

            if (maxAns < 4)
                tvChild.Columns[7].IsVisible = false;
            else
                tvChild.Columns[7].IsVisible = true;

            if (maxAns < 3)
                tvChild.Columns[6].IsVisible = false;
            else
                tvChild.Columns[6].IsVisible = true;

            DataRowView cur = (DataRowView)QuestionEditorBindingSource.Current;
            cur["GroupYN"] = true;

            // The group's child count goes through the bound control into NoOfChildren.
            dbeNoOfQuestions.Value = num;

            // Re-reads the children from the table; Select skips rows marked Deleted, so only
            // current children remain.
            dqChilds = QuestionTable.Select("ParentID =Convert('" + QuestionID + "','System.Guid')");
            return true;
        }

        /// <summary>
        /// Reuses the existing child row whose ChildOrderNo equals nbr.
        /// </summary>
        private void AddRow(int nbr, int num, char skipAns)
        {
            AddRow(nbr, num, skipAns, 0, "", true);
        }
        /// <summary>
        /// Creates a new child row with the given GUID; defNoOfAnswers is the count stored when
        /// answers are skipped.
        /// </summary>
        private void AddRow(int nbr, int num, char skipAns, int defNoOfAnswers, string newGUID)
        {
            AddRow(nbr, num, skipAns, defNoOfAnswers, newGUID, false);
        }
        /// <summary>
        /// Creates or finds the child row numbered nbr, then sets its order, ChildYN and answer
        /// count. A new row is appended to both QuestionTable and dqChilds, and its number is the
        /// parent's number followed by "_" and nbr.
        /// </summary>
        private void AddRow(int nbr, int num, char skipAns, int defNoOfAnswers, string newGUID, bool isFound)
        {
            DataRow dr = null;
            if(!isFound)
            {
                dr = QuestionTable.NewRow();
                dr["QuestionID"] = newGUID;
                dr["QuestionNbr"] = ((DataRowView)QuestionEditorBindingSource.Current)["QuestionNbr"] + "_" + nbr;
                dr["ParentID"] = QuestionID;
                // Answers up to num are swappable unless skipped, and the rest are not. For
                // example, num 3 with skipAns '0' gives A1 to A3 true and A4, A5 false.
                for(int j = 1; j <= 5; j++)
                    if(j <= num)
                        dr["Answer" + j + "SwapYN"] = skipAns != '1';
                    else
                        dr["Answer" + j + "SwapYN"] = false;
                dr["ChildSwapYN"] = false;
                dr["SubjectID"] = PublicVars.CurSubjectID;
                QuestionTable.Rows.Add(dr);

                DataRow[] tempRow = new DataRow[dqChilds.Length + 1];
                dqChilds.CopyTo(tempRow, 0);
                tempRow[dqChilds.Length] = dr;
                dqChilds = tempRow;
            }
            else
            {
                foreach(DataRow tempDR in dqChilds)
                {
                    if(Convert.ToInt16(tempDR["ChildOrderNo"]) == nbr)
                    {
                        dr = tempDR;
                        break;
                    }
                }
            }
            dr["ChildOrderNo"] = nbr;
            // ChildYN is set only when the list tab is not showing, so group children are marked
            // while list items stay standalone questions.
            if(!tabControl1.Contains(tabQList))
                dr["ChildYN"] = true;
            // A skipped child stores defNoOfAnswers, which is 0 through the reuse overload,
            // instead of the counted number.
            if (skipAns == '1')
            {
                dr["NoOfAnswers"] = defNoOfAnswers;
                dr["SkipAnswersYN"] = 1;
            }
            else
                dr["NoOfAnswers"] = num;
        }

        /// <summary>
        /// Finds every "[&lt;br&gt;]" marker in the document. The number of questions is one more
        /// than the number of markers, so two markers give three.
        /// </summary>
        private void LoadBreakPos()
        {
            posBreaks = QUtils.GetBreakPos(oWeb.oWordDoc.Content);
            nQCount.Value = posBreaks.Length + 1;
        }

        /// <summary>
        /// Splits the document at its markers and parses each segment as its own question row in
        /// tvList, starting at startIndex. On failure startIndex holds the segment that failed, so
        /// the next check resumes there and earlier segments are kept.
        /// </summary>
        private bool SplitQuestion_New(ref int startIndex)
        {
            LoadBreakPos();
            dbeNoOfQuestions.Value = posBreaks.Length + 1;

            // An existing question cannot be turned into a list; the user is warned and the split
            // stops.
            if(posBreaks.Length > 0 && IsEdited)
            {
                MsgBox.Show("Chọn 'nhập câu hỏi mới' để nhập danh sách câu hỏi!", PublicVars.msgTitle, MsgBoxButton.OK, MsgBoxIcon.Warning);
                return false;
            }

            if(dqChilds.Length != posBreaks.Length + 1 && dqChilds.Length != 0 && startIndex == 0)
            {
                dqChilds = new DataRow[0];
            }
            // On a fresh start, unless there is already one row per segment, earlier rows are
            // dropped from dqChilds and new ones are created.
            if(dqChilds.Length != posBreaks.Length + 1 && startIndex == 0) dqChilds = new DataRow[0];

            Microsoft.Office.Interop.Word.Range oR = oWeb.oWordDoc.Content;
            if(startIndex == 0)
            {
                tvList.Model.Nodes.Clear();
            }
            else
            {
                // Resuming starts right after the marker before the failed segment.
                oR.Start = posBreaks[startIndex - 1] + "[<br>]".Length;
            }
            for(int i = startIndex; i <= posBreaks.Length; i++)
            {
                if(i < posBreaks.Length)
                    oR.End = posBreaks[i] - 1;
                else
                    oR.End = oWeb.oWordDoc.Content.End;

                oR.Select();
                // GetAnswersPos runs on the segment before its answers are counted.
                QUtils.GetAnswersPos(oR);
                int num = QUtils.CountAnswers(oR);
                if(num == -1)
                {
                    startIndex = i;
                    return false;
                }

                if(oR.Text == null)oR.Text = "";

                // New rows get a fresh GUID and a default count of 5 for skipped answers, unless
                // one row per segment already exists.
                if(!(dqChilds.Length == posBreaks.Length + 1))
                {
                    AddRow(i + 1, num, '0', maxAnswers, PubFuncs.GetNewGUID());
                }
                else
                {
                    AddRow(i + 1, num, '0');
                }
                WordCommon.RTrimRange(oR);
                WordCommon.LTrimRange(oR);

                // On failure the row just added is removed from the table and from dqChilds, so a
                // later check can add it again.
                if(!HandleTheAnswer(dqChilds[i], oR, dqChilds[i]["SkipAnswersYN"].ToString() == "True"))
                {
                    startIndex = i;
                    try
                    {
                        QuestionTable.Rows.Remove(dqChilds[dqChilds.Length - 1]);
                        Array.Resize(ref dqChilds, dqChilds.Length - 1);
                    }
                    catch{}
                    return false;
                }
                // HandleTheAnswer leaves the skip box in the state it decided, and that state is
                // copied to the row; skipped questions get no swappable answers.
                dqChilds[i]["SkipAnswersYN"] = chkSkipAnswers.Checked;
                if(chkSkipAnswers.Checked)
                {
                    dqChilds[i]["Answer1SwapYN"] = false;
                    dqChilds[i]["Answer2SwapYN"] = false;
                    dqChilds[i]["Answer3SwapYN"] = false;
                    dqChilds[i]["Answer4SwapYN"] = false;
                    dqChilds[i]["Answer5SwapYN"] = false;
                }
                // Each segment gets its own question number from QGetNextNbr, based on the current
                // subject and the segment's index.
                dqChilds[i]["QuestionNbr"] = PubFuncs.QGetNextNbr(PublicVars.CurSubjectID, i);
                QuestionHelper.SetChildQuestNode(tvList, dqChilds[i]);
                tvChild.Refresh();
                // Moves the start past the marker for the next segment.
                if(i<posBreaks.Length)oR.Start = posBreaks[i] + "[<br>]".Length;
            }

            // i is the largest answer count among non-skipped items, and columns 4 to 8 are swap A
            // to E. For example, i = 3 shows columns 4 to 6 and hides 7 and 8.
            for (int i = GetChildsMaxAnswers(), j=5; j > 0; j--)
            {
                if (j <= i)
                    tvList.Columns[3 + j].IsVisible = true;
                else
                    tvList.Columns[3 + j].IsVisible = false;
            }
            return true;
        }
        /// <summary>
        /// Largest answer count over the tvList items whose answers are not skipped; 0 when there
        /// are none.
        /// </summary>
        private int GetChildsMaxAnswers()
        {
            int maxAns = 0;
            foreach(Node node in tvList.DataNodes)
            {
                if((node as QuestionNode).SkipAnswers)
                    continue;
                maxAns = Math.Max(maxAns, (node as QuestionNode).NoOfAnswers);
            }
            return maxAns;
        }

        /// <summary>
        /// Saves each list segment into the row at the same index as its tree node. It relies on
        /// dqChilds, the tree nodes and the current markers being in the same order and count.
        /// </summary>
        private void SaveListQuestions()
        {
            childWordDive = 0;
            LoadBreakPos();
            QuestionNode node;
            Microsoft.Office.Interop.Word.Range oR = oWeb.oWordDoc.Content;
            int theAns = 0;
            for (int i = 0; i < tvList.Root.Nodes.Count; i++)
            {
                node = tvList.Root.Nodes[i].Tag as QuestionNode;
                if (i < posBreaks.Length)
                    oR.End = posBreaks[i] - 1;
                else
                    oR.End = oWeb.oWordDoc.Content.End;

                WordCommon.LTrimRange(oR);
                // The segment's full content is stored before SaveSingleQuestion extracts the
                // question and answers.
                dqChilds[i]["Content"] = WordCommon.ReadFromWord(oR);
                SaveSingleQuestion(dqChilds[i], oR, node.SkipAnswers);

                // The node's answer replaces the value SaveSingleQuestion took from cboTheAnswer,
                // and 0 or anything above 5 becomes 1.
                theAns = QUtils.ChangeToInt(node.TheAnswer);
                if (theAns == 0 || theAns > 5)
                    dqChilds[i]["TheAnswer"] = 1;
                else
                    dqChilds[i]["TheAnswer"] = QUtils.ChangeToInt(node.TheAnswer);

                if (i < posBreaks.Length) oR.Start = posBreaks[i] + "[<br>]".Length;
            }
        }

        #endregion

        #region Check question

        /// <summary>
        /// Removes a "[&lt;br&gt;]" marker at the very start or end of the trimmed text, so no
        /// empty question appears before the first or after the last marker.
        /// </summary>
        private void RemoveOuterBreaks()
        {
            Microsoft.Office.Interop.Word.Range r = oWeb.oWordDoc.Content;
            string text = r.Text.Trim();
            object findText = "[<br>]";
            object replaceWith = "";
            object wrap = WdFindWrap.wdFindContinue;
            object replace = WdReplace.wdReplaceOne;
            object no = false;
            object yes = true;
            if (text.IndexOf("[<br>]") == 0)
            {
                r.End = r.Start;
                r.Select();
                r = oWeb.oWordDoc.Content;
                // Forward search with one replacement removes the first marker in the document.
                r.Find.Execute(ref findText, ref no, ref no, ref no, ref no, ref no, ref yes, ref wrap, ref no, ref replaceWith, ref replace, ref no, ref no, ref no, ref no);
            }
            if (text.LastIndexOf("[<br>]") == text.Length - "[<br>]".Length)
            {
                r.Start = r.End;
                r.Select();
                r = oWeb.oWordDoc.Content;
                // Backward search, with the seventh argument false, removes the last marker in the
                // document.
                r.Find.Execute(ref findText, ref no, ref no, ref no, ref no, ref no, ref no, ref wrap, ref no, ref replaceWith, ref replace, ref no, ref no, ref no, ref no);
            }
        }

        /// <summary>
        /// Cleans the document and decides what kind of question it holds. Empty text fails. Text
        /// with "[&lt;br&gt;]" is split as a list. Text with child tags is handled as a group.
        /// Anything else is parsed as one question. The matching tab is shown before parsing.
        /// </summary>
        private bool GetOneQuestion()
        {
            try
            {
                // Activating Word or showing the wait form can fail without stopping the check.
                oWeb.oWordApp.Activate();
            }
            catch { }

            try
            {
                WaitingForm.DoWaiting();
            }
            catch { }

            QUtils.CorrectRange(oWeb.oWordDoc);
            RemoveOuterBreaks();

            try
            {
                WaitingForm.StopWaiting();
            }
            catch { }

            // Trims the whole document and puts the cursor at its start before the content is
            // tested.
            WordCommon.TrimRange(oWeb.oWordDoc.Content, "");
            Microsoft.Office.Interop.Word.Range r = oWeb.oWordDoc.Content;
            r.End = r.Start;
            r.Select();
            r = oWeb.oWordDoc.Content;

            if (oWeb.oWordDoc.Content.Text.Trim() == "")
            {
                MsgBox.Show("Chưa nhập!", PublicVars.msgTitle, MsgBoxButton.OK, MsgBoxIcon.Warning);
                return false;
            }
            else if (r.Text.ToLower().IndexOf("[<br>]".ToLower()) >= 0)
            {
                SwapToTabPage(tabQList);
                // A list may not contain "(<1>)", so such text is refused with a warning.
                if (oWeb.oWordDoc.Content.Text.IndexOf("(<1>)") >= 0)
                {
                    MsgBox.Show("Nhập theo danh sách không chứa câu hỏi nhóm!", PublicVars.msgTitle, MsgBoxButton.OK, MsgBoxIcon.Warning);
                    return false;
                }
                else
                    return SplitQuestion_New(ref childWordDive);
            }
            else
            {
                Hashtable childTagPos = QUtils.GetChildTagPos(oWeb.oWordDoc.Content);
                if (childTagPos.Count > 0)
                {
                    SwapToTabPage(tabQGroup);
                    return HandleGroupQuestion(true);
                }
                else
                {
                    SwapToTabPage(tabQSingle);
                    return HandleTheAnswer();
                }
            }
        }

        /// <summary>
        /// Sets the default, minimum and maximum answer counts to 4, 2 and 5 whatever subjectID is,
        /// and copies them into QUtils' static fields.
        /// </summary>
        private void SetAnswerSettings(string subjectID)
        {
            maxAnswers = 5;
            minAnswers = 2;
            numOfAnswers = 4;
            QUtils.miDefaultNoOfAnswers = numOfAnswers;
            QUtils.miSubjNoOfAnswersMin = minAnswers;
            QUtils.miSubjNoOfAnswersMax = maxAnswers;
        }

        /// <summary>
        /// A successful check resets the resume index and records the checked text. A failed check
        /// leaves childWordDive at the failing segment.
        /// </summary>
        private void bnCheck_Click(object sender, EventArgs e)
        {
            if (InsideAfterSave)
            {
                MsgBox.Show("Đang thực hiện lưu, không vào chức năng này!", PublicVars.msgTitle);
            }
            else if (GetOneQuestion())
            {
                childWordDive = 0;
                oldWordFile = oWeb.oWordDoc.Content.Text.Trim();
            }
        }

        #endregion

        #region Save question

        /// <summary>
        /// Always true, so group saving is never stopped here.
        /// </summary>
        private bool ValidateGroup()
        {
            return true;
        }

        /// <summary>
        /// Saves a group: the text before child tag 1 becomes the main row's Question, and each
        /// child's text goes into its row. The child ranges are cut exactly as in
        /// HandleGroupQuestion, and the flags come from the tree nodes, so the nodes must line up
        /// with dqChilds.
        /// </summary>
        private void SaveGroupQuestion()
        {
            if (!ValidateGroup())
                return;

            int noOfChildren, noOfAnswers, maxLen;
            Hashtable childTagPos = QUtils.GetChildTagPos(oWeb.oWordDoc.Content);
            Microsoft.Office.Interop.Word.Range headRange = oWeb.oWordDoc.Content;
            // Text before the first child tag is the group's shared question, so a group with no
            // tag "1" cannot be saved here.
            headRange.End = (int)childTagPos["1"] - 1;
            DataRowView cur = (DataRowView)QuestionEditorBindingSource.Current;
            WordCommon.LTrimRange(headRange);
            cur["Question"] = WordCommon.ReadFromWord(headRange);
            noOfChildren = tvChild.DataNodes.Count;
            cur["NoOfChildren"] = noOfChildren;

            DataRow row;
            Microsoft.Office.Interop.Word.Range childRange = oWeb.oWordDoc.Content;
            int startPos, endPos;
            int theAns = 0;
            for (int i = 1; i <= tvChild.DataNodes.Count; i++)
            {
                childRange.Start = (int)childTagPos[i.ToString()];
                if (i == noOfChildren)
                {
                    childRange.End = oWeb.oWordDoc.Content.End;
                }
                else
                {
                    childRange.End = (int)childTagPos[(i + 1).ToString()] - 1;
                }
                startPos = childRange.Start;
                endPos = childRange.End;

                row = dqChilds[i - 1];
                row["Content"] = WordCommon.ReadFromWord(childRange);
                // A skipped child keeps its whole content as the question and stores no separate
                // answers.
                if (row["SkipAnswersYN"].ToString() == "True")
                {
                    row["Question"] = row["Content"];
                }
                else
                {
                    QUtils.GetAnswersPosWithValidate(childRange);
                    noOfAnswers = QUtils.CountAnswers(childRange);
                    // The parameterless ReadFromWord comes right after each QUtils locating call,
                    // so that call must come first.
                    QUtils.SGetQuestion(childRange);
                    row["Question"] = WordCommon.ReadFromWord();
                    maxLen = 0;
                    for (int j = 1; j <= noOfAnswers; j++)
                    {
                        childRange.SetRange(startPos, endPos);
                        maxLen = Math.Max(QUtils.GetAnswerNo(childRange, j - 1), maxLen);
                        row["Answer" + j] = WordCommon.ReadFromWord();
                    }
                    row["MaxAnswerLen"] = maxLen;
                }

                QuestionNode node = tvChild.DataNodes[i - 1] as QuestionNode;
                // Values the user edited in the tree override whatever parsing stored earlier.
                row["ChildSwapYN"] = node.ChildSwapYN;
                row["Answer1SwapYN"] = node.A1Swap;
                row["Answer2SwapYN"] = node.A2Swap;
                row["Answer3SwapYN"] = node.A3Swap;
                row["Answer4SwapYN"] = node.A4Swap;
                row["Answer5SwapYN"] = node.A5Swap;
                row["NoOfAnswers"] = node.NoOfAnswers;
                row["SkipAnswersYN"] = node.SkipAnswers;
                try
                {
                    theAns = Convert.ToInt16(row["TheAnswer"]);
                }
                catch { }
                // An answer of 0 or above 5 becomes 1.
                if (theAns == 0 || theAns > 5)
                    row["TheAnswer"] = 1;
            }
        }

        /// <summary>
        /// Fills a row from one question's range (the whole document when null): content, question
        /// text, answers, answer count, MaxAnswerLen and TheAnswer. The range bounds are restored
        /// before every extraction because QUtils moves the range.
        /// </summary>
        private void SaveSingleQuestion(DataRow row, Microsoft.Office.Interop.Word.Range range, bool skipAns)
        {
            if (range == null)
            {
                range = oWeb.oWordDoc.Content;
            }
            QUtils.GetAnswersPosWithValidate(range);
            int startPos = range.Start;
            int endPos = range.End;
            int noOfAnswers = QUtils.CountAnswers(range);
            range.SetRange(startPos, endPos);
            row["Content"] = WordCommon.ReadFromWord(range);
            range.SetRange(startPos, endPos);
            // The combo's index is stored first, and the check at the end forces it into 1 to 5.
            row["TheAnswer"] = cboTheAnswer.SelectedIndex;
            if (skipAns)
            {
                WordCommon.RTrimRange(range);
                WordCommon.LTrimRange(range);
                range.Select();
                // A skipped question's whole trimmed range is selected and copied before the
                // parameterless ReadFromWord stores it as the question text.
                range.Copy();
                row["Question"] = WordCommon.ReadFromWord();
            }
            else
            {
                // When no question part is found, Question is stored as DBNull.
                if (QUtils.SGetQuestion(range))
                    row["Question"] = WordCommon.ReadFromWord();
                else
                    row["Question"] = DBNull.Value;

                int maxLen = 0;
                for (int i = 0; i < noOfAnswers; i++)
                {
                    range.SetRange(startPos, endPos);
                    maxLen = Math.Max(QUtils.GetAnswerNo(range, i), maxLen);
                    row["Answer" + (i + 1)] = WordCommon.ReadFromWord();
                }
                row["NoOfAnswers"] = noOfAnswers;
                if (tabControl1.Contains(tabQSingle))
                    row["TheAnswer"] = cboTheAnswer.SelectedIndex >= 0 ? cboTheAnswer.SelectedIndex : 0;
                row["MaxAnswerLen"] = maxLen;
                // Swap flags come from the check boxes only for a new single question; list items
                // keep their node values and edited questions keep their bound values.
                if (!tabControl1.Contains(tabQList) && !IsEdited)
                {
                    for (int i = 1; i <= 5; i++)
                    {
                        if (i <= noOfAnswers)
                            row["Answer" + i + "SwapYN"] = swapControls[i - 1].Checked;
                        else
                            row["Answer" + i + "SwapYN"] = false;
                    }
                }
            }
            // The stored answer is kept in 1 to 5. For example, "-" (index 0) is saved as 1.
            if ((int)row["TheAnswer"] <= 0 || (int)row["TheAnswer"] > 5)
            {
                row["TheAnswer"] = 1;
            }
        }

        /// <summary>
        /// Copies the Word content into the rows according to the question's kind, then sends every
        /// row change to the database. It returns true once the update call returns.
        /// </summary>
        private bool SaveQuestion()
        {
            // Resets the filter to the main row, since clicking a tvList node filters to that item
            // instead.
            QuestionEditorBindingSource.Filter = "QuestionID=Convert('" + QuestionID + "','System.Guid')";
            Microsoft.Office.Interop.Word.Range content = oWeb.oWordDoc.Content;
            DataRow curRow = null;
            bool isGroup = false;
            try
            {
                curRow = ((DataRowView)QuestionEditorBindingSource.Current).Row;
                isGroup = curRow["GroupYN"].ToString() == "True";
            }
            catch { }

            if (oWeb.oWordDoc.Content.Text.ToLower().IndexOf("[<br>]".ToLower()) >= 0)
            {
                // In a list, the main row is taken out of the table so that only the segment rows
                // are saved. Rows.Remove, unlike Delete, sends nothing to the database for that
                // row.
                if (curRow != null)
                    QuestionTable.Rows.Remove(curRow);
                SaveListQuestions();
            }
            else if (!isGroup)
            {
                curRow["NoOfAnswers"] = (int)nNoOfAnswer.Value;
                SaveSingleQuestion(curRow, null, chkSkipAnswers.Checked);
            }
            else
            {
                curRow["Content"] = WordCommon.ReadFromWord(content);
                // A group's own TheAnswer is 0; its answers live in the child rows.
                curRow["TheAnswer"] = 0;
                SaveGroupQuestion();
            }
            // Pushes any value still pending in a bound control into the row before Update.
            QuestionEditorBindingSource.EndEdit();
            // The adapter inserts Added rows, updates Modified rows and deletes Deleted rows with
            // the designer commands.
            oleDbDataAdapter1.Update(QuestionTable);
            nNoOfAnswer.Enabled = false;
            oldContent = oWeb.oWordDoc.Content.Text.Trim();
            return true;
        }

        /// <summary>
        /// Returns true when the caller may go on. With no changes it returns true at once.
        /// Otherwise Yes saves and returns true, No returns true, and Cancel or closing the box
        /// returns false.
        /// </summary>
        private bool NoNeedToSave()
        {
            bool retVal = true;
            if (GetChangeValue1())
            {
                DialogResult res = MsgBox.Show("Chưa lưu câu hỏi, có lưu lại không?", PublicVars.msgTitle, MsgBoxButton.YesNoCancel, MsgBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    SaveQuestion();
                    retVal = true;
                }
                else
                    retVal = (res == DialogResult.No);
            }
            return retVal;
        }

        private void bnExit_Click(object sender, EventArgs e)
        {
            if (NoNeedToSave())
                this.Close();
        }

        /// <summary>
        /// Rejects an empty document, and refuses to save while a list check is stopped at a
        /// segment. Otherwise it re-checks changed text, saves and refreshes the change baseline. A
        /// new question then resets for another entry, while an edited one closes with
        /// DialogResult.Yes.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            RemoveOuterBreaks();
            if (oWeb.oWordDoc.Content.Text.Trim() == "")
            {
                MsgBox.Show("Chưa nhập câu hỏi!", PublicVars.msgTitle);
            }
            else if (childWordDive > 0 && !InsideAfterSave)
            {
                MsgBox.Show("Đang kiểm tra câu hỏi, không lưu được!");
            }
            else
            {
                InsideAfterSave = true;
                // Only text changed since the last check is parsed again; a failed re-check clears
                // the save flag and stops.
                if (oldWordFile != oWeb.oWordDoc.Content.Text.Trim())
                    if (!GetOneQuestion())
                    {
                        InsideAfterSave = false;
                        return;
                    }
                childWordDive = 0;
                if (!SaveQuestion())
                    return;
                SetOrigValue();
                origContent[0] = oWeb.oWordDoc.Content.Text.Trim();
                InsideAfterSave = false;
                PublicVars.CurSubject = PublicVars.CurSubject;
                if (!IsEdited)
                {
                    AddNewQuestion(null, null);
                }
                else
                {
                    this.DialogResult = DialogResult.Yes;
                    this.Close();
                }
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the answer combo and the swap box visibility for a new answer count. A count of
        /// 0 is ignored, which lets AddNewQuestion set 0 and then 4 to force this handler to run. A
        /// and B always stay visible.
        /// </summary>
        private void nNoOfAnswer_ValueChanged(object sender, System.EventArgs e)
        {
            int num = (int)nNoOfAnswer.Value;
            if(num == 0)return;

            int selI = cboTheAnswer.SelectedIndex;
            cboTheAnswer.Items.Clear();
            cboTheAnswer.Items.AddRange(BuildTheAnswerCombo(num));
            try
            {
                // If the old index no longer exists, the exception is swallowed and no answer is
                // selected. For example, D (4) with a new count of 3 leaves the combo empty.
                cboTheAnswer.SelectedIndex = selI;
            }
            catch{}

            if (num < 5)
                chkA5Swap.Visible = false;
            else
                chkA5Swap.Visible = true;

            if (num < 4)
                chkA4Swap.Visible = false;
            else
                chkA4Swap.Visible = true;

            if (num < 3)
                chkA3Swap.Visible = false;
            else
                chkA3Swap.Visible = true;
        }

        /// <summary>
        /// Returns "-" followed by the first num letters, num + 1 items in all; num 3 gives "-",
        /// "A", "B", "C". It is valid only for num from 0 to 6.
        /// </summary>
        public static object[] BuildTheAnswerCombo(int num)
        {
            object[] tempTheAnsCombo = new object[] {"-", "A", "B", "C", "D", "E", "F"};
            object[] TheAnsCombo = new object[num + 1];
            for(int i = 0; i <= num; i++)
                TheAnsCombo[i] = tempTheAnsCombo[i];

            return TheAnsCombo;
        }

        /// <summary>
        /// Fills both tree combos from the selected node's answer count, so the node being edited
        /// must carry a QuestionNode tag.
        /// </summary>
        private void TheAnswerEditor_EditorShowing(object sender, CancelEventArgs e)
        {
            Aga.Controls.Tree.TreeViewAdv tv = ((Aga.Controls.Tree.NodeControls.NodeControl)sender).Parent;

            QuestionNode node = tv.SelectedNode.Tag as QuestionNode;

            e5Child.DropDownItems = BuildTheAnswerCombo(node.NoOfAnswers);
            e5.DropDownItems = BuildTheAnswerCombo(node.NoOfAnswers);
        }

        /// <summary>
        /// Starts a new question after any unsaved-change prompt: a new ID and number, reloaded
        /// data, empty trees and document, the single tab, and a fresh baseline.
        /// </summary>
        private void AddNewQuestion(object sender, EventArgs e)
        {
            if(!NoNeedToSave())
                return;
			
            IsEdited = false;
            posBreaks = null;
			
            // Both must be set before QEditor_LoadData, which copies them into the new row.
            QuestionID = PubFuncs.GetNewGUID();
            dbedQuestionID.Text = PubFuncs.QGetNextNbr(PublicVars.CurSubjectID);
            QEditor_LoadData();

            tvChild.DataNodes.Clear();
            tvList.DataNodes.Clear();
            oWeb.oWordDoc.Content.Text = "";
            oldContent = "";
            SwapToTabPage(tabQSingle);
            // Going through 0 forces the ValueChanged handler even when the count was already 4.
            nNoOfAnswer.Value = 0;
            nNoOfAnswer.Value = 4;
            SetOrigValue();
            origContent[0] = "";
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenWord(oWeb.oWordDoc);
        }

        /// <summary>
        /// Opens the chosen .doc in a separate, hidden Word instance, copies all of its content and
        /// pastes it at the end of doc. Word 11 or later uses Documents.Open, and older versions
        /// use OpenOld. Any failure shows a warning that the file is in use, and the finally block
        /// always quits the helper instance.
        /// </summary>
        public static void OpenWord(Document doc)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = PubFuncs.FormatText("Mở File Câu Hỏi");
            ofd.Filter = "Word Document|*.doc";
            if(ofd.ShowDialog() == DialogResult.OK)
            {
                WaitingForm.DoWaiting();

                ApplicationClass wordApplication = new ApplicationClass();
                wordApplication.Visible = false;

                // Despite its name, this object holds the wdFormatDocument value passed as the
                // format argument.
                Object filePath = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
                Object oMissing = System.Reflection.Missing.Value;
				
                Object newdoc = ofd.FileName;
                Object newTemplate = true;

                try
                {
                    if (Convert.ToSingle(wordApplication.Version) >= 11)
                    { //office 2003
                        wordApplication.Documents.Open(ref newdoc, ref oMissing,
                            ref newTemplate, ref oMissing, ref oMissing,
                            ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                            ref filePath, ref oMissing, ref oMissing,
                            ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                    }
                    else
                    {//office 2000
                        wordApplication.Documents.OpenOld(ref newdoc, ref oMissing,
                            ref newTemplate, ref oMissing, ref oMissing,
                            ref oMissing, ref oMissing, ref oMissing, ref oMissing,
                            ref filePath);
                    }

                    wordApplication.ActiveDocument.Content.Select();
                    wordApplication.ActiveDocument.Content.Copy();
                    Microsoft.Office.Interop.Word.Range r = doc.Content;

                    // Collapses to the end, so the import is appended after the existing text
                    // rather than replacing it.
                    r.Start = r.End;
                    r.Paste();
                }
                catch
                {
                    MsgBox.Show("File đang được mở, đóng file này lại trước rồi bắt đầu import!", PublicVars.msgTitle);
                    WaitingForm.StopWaiting();
                    return;
                }
                finally
                {
                    wordApplication.Quit(ref oMissing, ref oMissing, ref oMissing);
                }

                WaitingForm.StopWaiting();
            }
        }

        /// <summary>
        /// Opens Word's font dialog for the style inside the embedded application.
        /// </summary>
        private void boldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            object a = 0;
            oWeb.oWordApp.Dialogs[Microsoft.Office.Interop.Word.WdWordDialog.wdDialogFormatDefineStyleFont].Show(ref a);
        }

        /// <summary>
        /// Wired to both trees: copies each node's edited values into the dqChilds row at the same
        /// index, so node order must match dqChilds order.
        /// </summary>
        private void tvList_Validated(object sender, EventArgs e)
        {
            PmtTree tree = (PmtTree)sender;
            QuestionNode node = null;
            for (int i = 0; i < tree.DataNodes.Count; i++)
            {
                node = tree.DataNodes[i] as QuestionNode;
                dqChilds[i]["TheAnswer"] = QUtils.ChangeToInt(node.TheAnswer);
                dqChilds[i]["Answer1SwapYN"] = node.A1Swap;
                dqChilds[i]["Answer2SwapYN"] = node.A2Swap;
                dqChilds[i]["Answer3SwapYN"] = node.A3Swap;
                dqChilds[i]["Answer4SwapYN"] = node.A4Swap;
                dqChilds[i]["Answer5SwapYN"] = node.A5Swap;
                dqChilds[i]["ChildSwapYN"] = node.ChildSwapYN;
                dqChilds[i]["NoOfAnswers"] = node.NoOfAnswers;
                dqChilds[i]["SkipAnswersYN"] = node.SkipAnswers;
            }
        }

        private void tvList_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Moves the binding source position to each selected node's index in turn, so the last
        /// selected node decides the current row.
        /// </summary>
        private void tvList_SelectionChanged()
        {
            if (tvList.SelectedNodes.Count > 0)
            {
                QuestionNode CurNode;
                int index;
                foreach(TreeNodeAdv node in tvList.SelectedNodes)
                {
                    CurNode = node.Tag as QuestionNode;
                    index = tvList.Root.Nodes.IndexOf(node);
                    QuestionEditorBindingSource.Position = index;
                }
            }
        }

        /// <summary>
        /// A plain left click on a node selects it and filters the binding source to that item's
        /// row. Clicks with Ctrl or Shift are left to the tree's multi-select.
        /// </summary>
        private void tvList_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNodeAdvMouseEventArgs args = tvList.CreateMouseArgs(e);
            TreeNodeAdv node = tvList.GetNodeAt(args.Location);
            if (args.Button != MouseButtons.Left || node == null)
                return;
            if (args.ModifierKeys == Keys.Control
      ||args.ModifierKeys == Keys.Shift)
                return;

            tvList.SelectedNode = node;
            QuestionEditorBindingSource.Filter = "QuestionID=Convert('" + (node.Tag as Node).Id + "','System.Guid')";
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: three tabs, two trees and four data commands. The insert and update SQL
        /// come from resources, rows are deleted by their original QuestionID, and the "Table"
        /// result maps to the Question table. The column indexes set here are the ones the
        /// visibility code relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QEditor));
            Aga.Controls.Tree.NodeControls.NodeTextBox nChildDescr;
            Aga.Controls.Tree.NodeControls.NodeCheckBox nChildSwap;
            Aga.Controls.Tree.NodeControls.NodeTextBox nChildNoOfAnswers;
            Aga.Controls.Tree.NodeControls.NodeCheckBox nChildA1Swap, nChildA2Swap, nChildA3Swap, nChildA4Swap, nChildA5Swap, nChildSkipAnswers;
            Aga.Controls.Tree.TreeColumn colChildNo = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colChildTheAnswer = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colChildSwap = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colChildNoOfAnswers = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colChildA = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colChildB = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colChildC = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colChildD = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colChildE = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colChildSkipAnswers = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel tvChildModel = new Aga.Controls.Tree.TreeModel();
            Aga.Controls.Tree.TreeColumn colListNo = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colListNbr = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colListTheAnswer = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colListNoOfAnswers = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colListA = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colListB = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colListC = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colListD = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colListE = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeColumn colListSkipAnswers = new Aga.Controls.Tree.TreeColumn();
            Aga.Controls.Tree.TreeModel tvListModel = new Aga.Controls.Tree.TreeModel();
            this.e5 = new Aga.Controls.Tree.NodeControls.NodeComboBox();
            this.hSplit = new System.Windows.Forms.SplitContainer();
            this.hSplit1 = new System.Windows.Forms.SplitContainer();
            this.oWeb = new SelvaRa.WordApp.WordControl(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.bnExit = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnImport = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnSave = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.bnCheck = new PmtSoft.Windows.Forms.PmtMenuButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabQGroup = new System.Windows.Forms.TabPage();
            this.dbeNoOfQuestions = new PmtSoft.Windows.Forms.PmtNumericUpDown();
            this.dbchkAllowRemoveChild = new PmtSoft.Windows.Forms.PmtCheckBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tvChild = new Aga.Controls.Tree.PmtTree();
            this.tabQSingle = new System.Windows.Forms.TabPage();
            this.dbedQuestionID = new PmtSoft.Windows.Forms.PmtTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkSkipAnswers = new PmtSoft.Windows.Forms.PmtCheckBox();
            this.cboTheAnswer = new PmtSoft.Windows.Forms.PmtComboBox();
            this.chkA5Swap = new PmtSoft.Windows.Forms.PmtCheckBox();
            this.chkA4Swap = new PmtSoft.Windows.Forms.PmtCheckBox();
            this.chkA3Swap = new PmtSoft.Windows.Forms.PmtCheckBox();
            this.chkA2Swap = new PmtSoft.Windows.Forms.PmtCheckBox();
            this.chkA1Swap = new PmtSoft.Windows.Forms.PmtCheckBox();
            this.nNoOfAnswer = new PmtSoft.Windows.Forms.PmtNumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tabQList = new System.Windows.Forms.TabPage();
            this.nQCount = new PmtSoft.Windows.Forms.PmtNumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.tvList = new Aga.Controls.Tree.PmtTree();
            this.nListDescr = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nListNbr = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.e5Child = new Aga.Controls.Tree.NodeControls.NodeComboBox();
            this.nListNoOfAnswers = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            this.nListA1Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.nListA2Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.nListA3Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.nListA4Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.nListA5Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.nListSkipAnswers = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.QuestionEditorBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.oleDbSelectCommand1 = new System.Data.OleDb.OleDbCommand();
            this.sqlInsertCommand1 = new System.Data.OleDb.OleDbCommand();
            this.sqlUpdateCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbDeleteCommand1 = new System.Data.OleDb.OleDbCommand();
            this.oleDbDataAdapter1 = new System.Data.OleDb.OleDbDataAdapter();
            nChildDescr = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nChildSwap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            nChildNoOfAnswers = new Aga.Controls.Tree.NodeControls.NodeTextBox();
            nChildA1Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            nChildA2Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            nChildA3Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            nChildA4Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            nChildA5Swap = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            nChildSkipAnswers = new Aga.Controls.Tree.NodeControls.NodeCheckBox();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.lblTitle.SuspendLayout();
            this.hSplit.Panel1.SuspendLayout();
            this.hSplit.Panel2.SuspendLayout();
            this.hSplit.SuspendLayout();
            this.hSplit1.Panel2.SuspendLayout();
            this.hSplit1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabQGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbeNoOfQuestions)).BeginInit();
            this.tabQSingle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nNoOfAnswer)).BeginInit();
            this.tabQList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nQCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuestionEditorBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // shadow
            // 
            this.shadow.ForeColor = System.Drawing.Color.Blue;
            this.shadow.Size = new System.Drawing.Size(784, 20);
            this.shadow.Text = "Thêm/Sửa Câu Hỏi";
            // 
            // images
            // 
            this.images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("images.ImageStream")));
            for (int imageIndex = 0; imageIndex <= 32; imageIndex++)
                this.images.Images.SetKeyName(imageIndex, "");
            // 
            // bnOK1
            // 
            this.bnOK1.FlatAppearance.BorderSize = 0;
            this.bnOK1.Visible = false;
            // 
            // bnExit1
            // 
            this.bnExit1.FlatAppearance.BorderSize = 0;
            this.bnExit1.Visible = false;
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(794, 20);
            // 
            // stInfo
            // 
            this.stInfo.Location = new System.Drawing.Point(0, 575);
            this.stInfo.Size = new System.Drawing.Size(794, 0);
            // 
            // statusBarPanel2
            // 
            this.statusBarPanel2.Width = 674;
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(784, 20);
            this.lblTitle.Text = "Thêm/Sửa Câu Hỏi";
            // 
            // nChildDescr
            // 
            nChildDescr.DataPropertyName = "Descr";
            nChildDescr.MaskedTexBox = null;
            nChildDescr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nChildSwap
            // 
            nChildSwap.Column = 2;
            nChildSwap.DataPropertyName = "ChildSwapYN";
            // 
            // nChildNoOfAnswers
            // 
            nChildNoOfAnswers.Column = 3;
            nChildNoOfAnswers.DataPropertyName = "NoOfAnswers";
            nChildNoOfAnswers.EditEnabled = true;
            nChildNoOfAnswers.MaskedTexBox = null;
            nChildNoOfAnswers.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nChildA1Swap
            // 
            nChildA1Swap.Column = 4;
            nChildA1Swap.DataPropertyName = "A1Swap";
            // 
            // nChildA2Swap
            // 
            nChildA2Swap.Column = 5;
            nChildA2Swap.DataPropertyName = "A2Swap";
            // 
            // nChildA3Swap
            // 
            nChildA3Swap.Column = 6;
            nChildA3Swap.DataPropertyName = "A3Swap";
            // 
            // nChildA4Swap
            // 
            nChildA4Swap.Column = 7;
            nChildA4Swap.DataPropertyName = "A4Swap";
            // 
            // nChildA5Swap
            // 
            nChildA5Swap.Column = 8;
            nChildA5Swap.DataPropertyName = "A5Swap";
            // 
            // nChildSkipAnswers
            // 
            nChildSkipAnswers.Column = 9;
            nChildSkipAnswers.DataPropertyName = "SkipAnswers";
            // 
            // e5
            // 
            this.e5.Column = 1;
            this.e5.DataPropertyName = "TheAnswer";
            this.e5.EditEnabled = true;
            this.e5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // hSplit
            // 
            this.hSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.hSplit.IsSplitterFixed = true;
            this.hSplit.Location = new System.Drawing.Point(0, 0);
            this.hSplit.Name = "hSplit";
            this.hSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.hSplit.Panel1.Controls.Add(this.hSplit1);
            this.hSplit.Panel2.Controls.Add(this.panel1);
            this.hSplit.Panel2.Controls.Add(this.tabControl1);
            this.hSplit.Size = new System.Drawing.Size(794, 575);
            this.hSplit.SplitterDistance = 415;
            this.hSplit.TabIndex = 4;
            // 
            // hSplit1
            // 
            this.hSplit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hSplit1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.hSplit1.IsSplitterFixed = true;
            this.hSplit1.Location = new System.Drawing.Point(0, 0);
            this.hSplit1.Name = "hSplit1";
            this.hSplit1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.hSplit1.Panel2.Controls.Add(this.oWeb);
            this.hSplit1.Size = new System.Drawing.Size(794, 415);
            this.hSplit1.SplitterDistance = 25;
            this.hSplit1.TabIndex = 0;
            // 
            // oWeb
            // 
            this.oWeb.BackColor = System.Drawing.Color.White;
            this.oWeb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oWeb.Location = new System.Drawing.Point(0, 0);
            this.oWeb.Name = "oWeb";
            this.oWeb.Size = new System.Drawing.Size(794, 386);
            this.oWeb.TabIndex = 0;
            this.oWeb.AfterRunWord += new System.EventHandler(this.oWeb_AfterRunWord);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bnExit);
            this.panel1.Controls.Add(this.bnImport);
            this.panel1.Controls.Add(this.bnSave);
            this.panel1.Controls.Add(this.bnCheck);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(690, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(104, 156);
            this.panel1.TabIndex = 1;
            // 
            // bnExit
            // 
            this.bnExit.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnExit.BackColor = System.Drawing.Color.Transparent;
            this.bnExit.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnExit.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnExit.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnExit.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnExit.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnExit.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnExit.FadingSpeed = 35;
            this.bnExit.FlatAppearance.BorderSize = 0;
            this.bnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnExit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnExit.ForeColor = System.Drawing.Color.Navy;
            this.bnExit.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnExit.Image = SelvaRa.Properties.Resources.back;
            this.bnExit.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnExit.ImageOffset = 0;
            this.bnExit.IsPressed = false;
            this.bnExit.KeepPress = false;
            this.bnExit.Location = new System.Drawing.Point(11, 114);
            this.bnExit.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnExit.MenuPos = new System.Drawing.Point(0, 0);
            this.bnExit.Name = "bnExit";
            this.bnExit.Radius = 4;
            this.bnExit.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.No;
            this.bnExit.Size = new System.Drawing.Size(83, 26);
            this.bnExit.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnExit.SplitDistance = 0;
            this.bnExit.TabIndex = 33;
            this.bnExit.Text = "Thoát";
            this.bnExit.Title = "";
            this.bnExit.UseVisualStyleBackColor = true;
            this.bnExit.Click += new System.EventHandler(this.bnExit_Click);
            // 
            // bnImport
            // 
            this.bnImport.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnImport.BackColor = System.Drawing.Color.Transparent;
            this.bnImport.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnImport.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnImport.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnImport.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnImport.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnImport.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnImport.FadingSpeed = 35;
            this.bnImport.FlatAppearance.BorderSize = 0;
            this.bnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnImport.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnImport.ForeColor = System.Drawing.Color.Navy;
            this.bnImport.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnImport.ImageIndex = 9;
            this.bnImport.ImageList = this.images;
            this.bnImport.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnImport.ImageOffset = 0;
            this.bnImport.IsPressed = false;
            this.bnImport.KeepPress = false;
            this.bnImport.Location = new System.Drawing.Point(11, 82);
            this.bnImport.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnImport.MenuPos = new System.Drawing.Point(0, 0);
            this.bnImport.Name = "bnImport";
            this.bnImport.Radius = 4;
            this.bnImport.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.No;
            this.bnImport.Size = new System.Drawing.Size(83, 26);
            this.bnImport.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnImport.SplitDistance = 0;
            this.bnImport.TabIndex = 32;
            this.bnImport.Text = "Import";
            this.bnImport.Title = "";
            this.bnImport.UseVisualStyleBackColor = true;
            this.bnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // bnSave
            // 
            this.bnSave.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnSave.BackColor = System.Drawing.Color.Transparent;
            this.bnSave.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnSave.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnSave.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnSave.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnSave.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnSave.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnSave.FadingSpeed = 35;
            this.bnSave.FlatAppearance.BorderSize = 0;
            this.bnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnSave.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnSave.ForeColor = System.Drawing.Color.Navy;
            this.bnSave.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnSave.ImageIndex = 12;
            this.bnSave.ImageList = this.images;
            this.bnSave.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnSave.ImageOffset = 0;
            this.bnSave.IsPressed = false;
            this.bnSave.KeepPress = false;
            this.bnSave.Location = new System.Drawing.Point(11, 50);
            this.bnSave.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnSave.MenuPos = new System.Drawing.Point(0, 0);
            this.bnSave.Name = "bnSave";
            this.bnSave.Radius = 4;
            this.bnSave.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.No;
            this.bnSave.Size = new System.Drawing.Size(83, 26);
            this.bnSave.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnSave.SplitDistance = 0;
            this.bnSave.TabIndex = 31;
            this.bnSave.Text = "Lưu";
            this.bnSave.Title = "";
            this.bnSave.UseVisualStyleBackColor = true;
            this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
            // 
            // bnCheck
            // 
            this.bnCheck.Arrow = PmtSoft.Windows.Forms.PmtMenuButton.e_arrow.None;
            this.bnCheck.BackColor = System.Drawing.Color.Transparent;
            this.bnCheck.ColorBase = System.Drawing.Color.FromArgb(186, 209, 240);
            this.bnCheck.ColorBaseStroke = System.Drawing.Color.FromArgb(152, 187, 213);
            this.bnCheck.ColorOn = System.Drawing.Color.FromArgb(255, 214, 78);
            this.bnCheck.ColorOnStroke = System.Drawing.Color.FromArgb(196, 177, 118);
            this.bnCheck.ColorPress = System.Drawing.Color.FromArgb(255, 128, 0);
            this.bnCheck.ColorPressStroke = System.Drawing.Color.FromArgb(128, 64, 0);
            this.bnCheck.FadingSpeed = 35;
            this.bnCheck.FlatAppearance.BorderSize = 0;
            this.bnCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnCheck.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnCheck.ForeColor = System.Drawing.Color.Navy;
            this.bnCheck.GroupPos = PmtSoft.Windows.Forms.PmtMenuButton.e_groupPos.None;
            this.bnCheck.ImageIndex = 0;
            this.bnCheck.ImageList = this.images;
            this.bnCheck.ImageLocation = PmtSoft.Windows.Forms.PmtMenuButton.e_imagelocation.Left;
            this.bnCheck.ImageOffset = 0;
            this.bnCheck.IsPressed = false;
            this.bnCheck.KeepPress = false;
            this.bnCheck.Location = new System.Drawing.Point(11, 18);
            this.bnCheck.MaxImageSize = new System.Drawing.Point(0, 0);
            this.bnCheck.MenuPos = new System.Drawing.Point(0, 0);
            this.bnCheck.Name = "bnCheck";
            this.bnCheck.Radius = 4;
            this.bnCheck.ShowBase = PmtSoft.Windows.Forms.PmtMenuButton.e_showbase.No;
            this.bnCheck.Size = new System.Drawing.Size(83, 26);
            this.bnCheck.SplitButton = PmtSoft.Windows.Forms.PmtMenuButton.e_splitbutton.No;
            this.bnCheck.SplitDistance = 0;
            this.bnCheck.TabIndex = 30;
            this.bnCheck.Text = "Kiểm tra";
            this.bnCheck.Title = "";
            this.bnCheck.UseVisualStyleBackColor = true;
            this.bnCheck.Click += new System.EventHandler(this.bnCheck_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabQGroup);
            this.tabControl1.Controls.Add(this.tabQSingle);
            this.tabControl1.Controls.Add(this.tabQList);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(794, 156);
            this.tabControl1.TabIndex = 0;
            // 
            // tabQGroup
            // 
            this.tabQGroup.BackColor = System.Drawing.Color.Transparent;
            this.tabQGroup.Controls.Add(this.dbeNoOfQuestions);
            this.tabQGroup.Controls.Add(this.dbchkAllowRemoveChild);
            this.tabQGroup.Controls.Add(this.label22);
            this.tabQGroup.Controls.Add(this.tvChild);
            this.tabQGroup.ForeColor = System.Drawing.Color.Navy;
            this.tabQGroup.Location = new System.Drawing.Point(4, 22);
            this.tabQGroup.Name = "tabQGroup";
            this.tabQGroup.Padding = new System.Windows.Forms.Padding(3);
            this.tabQGroup.Size = new System.Drawing.Size(786, 130);
            this.tabQGroup.TabIndex = 0;
            this.tabQGroup.Text = "Câu hỏi nhóm";
            this.tabQGroup.UseVisualStyleBackColor = true;
            // 
            // dbeNoOfQuestions
            // 
            this.dbeNoOfQuestions.Enabled = false;
            this.dbeNoOfQuestions.ForeColor = System.Drawing.Color.Navy;
            this.dbeNoOfQuestions.Location = new System.Drawing.Point(621, 14);
            this.dbeNoOfQuestions.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.dbeNoOfQuestions.Name = "dbeNoOfQuestions";
            this.dbeNoOfQuestions.Size = new System.Drawing.Size(56, 20);
            this.dbeNoOfQuestions.TabIndex = 6;
            // 
            // dbchkAllowRemoveChild
            // 
            this.dbchkAllowRemoveChild.AutoSize = true;
            this.dbchkAllowRemoveChild.ForeColor = System.Drawing.Color.Navy;
            this.dbchkAllowRemoveChild.Location = new System.Drawing.Point(519, 46);
            this.dbchkAllowRemoveChild.Name = "dbchkAllowRemoveChild";
            this.dbchkAllowRemoveChild.Size = new System.Drawing.Size(164, 17);
            this.dbchkAllowRemoveChild.TabIndex = 5;
            this.dbchkAllowRemoveChild.Text = "Cho phép bỏ bớt câu hỏi con";
            this.dbchkAllowRemoveChild.UseVisualStyleBackColor = true;
            this.dbchkAllowRemoveChild.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ForeColor = System.Drawing.Color.Navy;
            this.label22.Location = new System.Drawing.Point(516, 16);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(79, 13);
            this.label22.TabIndex = 4;
            this.label22.Text = "Số câu hỏi con";
            // 
            // tvChild
            // 
            this.tvChild.BackColor = System.Drawing.SystemColors.Window;
            this.tvChild.BgHeaderColor = System.Drawing.SystemColors.Control;
            this.tvChild.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            colChildNo.BgColor = System.Drawing.Color.White;
            colChildNo.Header = "Câu";
            colChildNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            colChildNo.Width = 30;
            colChildTheAnswer.BgColor = System.Drawing.Color.White;
            colChildTheAnswer.Header = "Đáp án";
            colChildTheAnswer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colChildTheAnswer.Width = 45;
            colChildSwap.BgColor = System.Drawing.Color.White;
            colChildSwap.Header = "Hoán vị";
            colChildSwap.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colChildSwap.Width = 45;
            colChildNoOfAnswers.BgColor = System.Drawing.Color.White;
            colChildNoOfAnswers.Header = "Số câu t. lời";
            colChildNoOfAnswers.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colChildNoOfAnswers.Width = 65;
            colChildA.BgColor = System.Drawing.Color.White;
            colChildA.Header = "Hvị A";
            colChildA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colChildA.Width = 33;
            colChildB.BgColor = System.Drawing.Color.White;
            colChildB.Header = "Hvị B";
            colChildB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colChildB.Width = 33;
            colChildC.BgColor = System.Drawing.Color.White;
            colChildC.Header = "Hvị C";
            colChildC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colChildC.Width = 33;
            colChildD.BgColor = System.Drawing.Color.White;
            colChildD.Header = "Hvị D";
            colChildD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colChildD.Width = 34;
            colChildE.BgColor = System.Drawing.Color.White;
            colChildE.Header = "Hvị E";
            colChildE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colChildE.Width = 33;
            colChildSkipAnswers.BgColor = System.Drawing.Color.White;
            colChildSkipAnswers.Header = "Kg KT lựa chọn";
            colChildSkipAnswers.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colChildSkipAnswers.Width = 80;
            this.tvChild.Columns.Add(colChildNo);
            this.tvChild.Columns.Add(colChildTheAnswer);
            this.tvChild.Columns.Add(colChildSwap);
            this.tvChild.Columns.Add(colChildNoOfAnswers);
            this.tvChild.Columns.Add(colChildA);
            this.tvChild.Columns.Add(colChildB);
            this.tvChild.Columns.Add(colChildC);
            this.tvChild.Columns.Add(colChildD);
            this.tvChild.Columns.Add(colChildE);
            this.tvChild.Columns.Add(colChildSkipAnswers);
            this.tvChild.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvChild.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F);
            this.tvChild.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvChild.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvChild.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvChild.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvChild.FullRowSelect = true;
            this.tvChild.GridLineColor = System.Drawing.Color.LightGray;
            this.tvChild.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvChild.Indent = 0;
            this.tvChild.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvChild.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvChild.Location = new System.Drawing.Point(3, 3);
            this.tvChild.Model = tvChildModel;
            this.tvChild.Name = "tvChild";
            this.tvChild.NodeControls.Add(nChildDescr);
            this.tvChild.NodeControls.Add(this.e5);
            this.tvChild.NodeControls.Add(nChildSwap);
            this.tvChild.NodeControls.Add(nChildNoOfAnswers);
            this.tvChild.NodeControls.Add(nChildA1Swap);
            this.tvChild.NodeControls.Add(nChildA2Swap);
            this.tvChild.NodeControls.Add(nChildA3Swap);
            this.tvChild.NodeControls.Add(nChildA4Swap);
            this.tvChild.NodeControls.Add(nChildA5Swap);
            this.tvChild.NodeControls.Add(nChildSkipAnswers);
            this.tvChild.SelectedNode = null;
            this.tvChild.ShowColumnHeader = true;
            this.tvChild.ShowGrid = true;
            this.tvChild.ShowLines = false;
            this.tvChild.Size = new System.Drawing.Size(510, 124);
            this.tvChild.TabIndex = 0;
            this.tvChild.UnselectWhenNullRow = true;
            this.tvChild.UseColumns = true;
            this.tvChild.Validating += new System.ComponentModel.CancelEventHandler(this.tvList_Validating);
            this.tvChild.Validated += new System.EventHandler(this.tvList_Validated);
            // 
            // tabQSingle
            // 
            this.tabQSingle.BackColor = System.Drawing.Color.Transparent;
            this.tabQSingle.Controls.Add(this.dbedQuestionID);
            this.tabQSingle.Controls.Add(this.label2);
            this.tabQSingle.Controls.Add(this.chkSkipAnswers);
            this.tabQSingle.Controls.Add(this.cboTheAnswer);
            this.tabQSingle.Controls.Add(this.chkA5Swap);
            this.tabQSingle.Controls.Add(this.chkA4Swap);
            this.tabQSingle.Controls.Add(this.chkA3Swap);
            this.tabQSingle.Controls.Add(this.chkA2Swap);
            this.tabQSingle.Controls.Add(this.chkA1Swap);
            this.tabQSingle.Controls.Add(this.nNoOfAnswer);
            this.tabQSingle.Controls.Add(this.label19);
            this.tabQSingle.Controls.Add(this.label18);
            this.tabQSingle.Controls.Add(this.label17);
            this.tabQSingle.ForeColor = System.Drawing.Color.Navy;
            this.tabQSingle.Location = new System.Drawing.Point(4, 22);
            this.tabQSingle.Name = "tabQSingle";
            this.tabQSingle.Padding = new System.Windows.Forms.Padding(3);
            this.tabQSingle.Size = new System.Drawing.Size(786, 130);
            this.tabQSingle.TabIndex = 1;
            this.tabQSingle.Text = "Câu hỏi đơn";
            this.tabQSingle.UseVisualStyleBackColor = true;
            // 
            // dbedQuestionID
            // 
            this.dbedQuestionID.Enabled = false;
            this.dbedQuestionID.Font = new System.Drawing.Font("Tahoma", 9F);
            this.dbedQuestionID.ForeColor = System.Drawing.Color.Navy;
            this.dbedQuestionID.Location = new System.Drawing.Point(502, 100);
            this.dbedQuestionID.Name = "dbedQuestionID";
            this.dbedQuestionID.Size = new System.Drawing.Size(143, 22);
            this.dbedQuestionID.TabIndex = 20;
            this.dbedQuestionID.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Navy;
            this.label2.Location = new System.Drawing.Point(427, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Mã câu hỏi";
            this.label2.Visible = false;
            // 
            // chkSkipAnswers
            // 
            this.chkSkipAnswers.AutoSize = true;
            this.chkSkipAnswers.ForeColor = System.Drawing.Color.Navy;
            this.chkSkipAnswers.Location = new System.Drawing.Point(14, 100);
            this.chkSkipAnswers.Name = "dbchkSkipAnswers";
            this.chkSkipAnswers.Size = new System.Drawing.Size(141, 17);
            this.chkSkipAnswers.TabIndex = 18;
            this.chkSkipAnswers.Text = "Không kiểm tra lựa chọn";
            this.chkSkipAnswers.UseVisualStyleBackColor = true;
            // 
            // cboTheAnswer
            // 
            this.cboTheAnswer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTheAnswer.Font = new System.Drawing.Font("Tahoma", 9F);
            this.cboTheAnswer.ForeColor = System.Drawing.Color.Navy;
            this.cboTheAnswer.FormattingEnabled = true;
            this.cboTheAnswer.Items.AddRange(new object[] {
            "-",
            "A",
            "B",
            "C",
            "D",
            "E"});
            this.cboTheAnswer.LimitToList = true;
            this.cboTheAnswer.Location = new System.Drawing.Point(84, 52);
            this.cboTheAnswer.Name = "cboTheAnswer";
            this.cboTheAnswer.Size = new System.Drawing.Size(48, 22);
            this.cboTheAnswer.TabIndex = 17;
            this.cboTheAnswer.TagChanged += new System.EventHandler(this.cboTheAnswer_TagChanged);
            // 
            // chkA5Swap
            // 
            this.chkA5Swap.AutoSize = true;
            this.chkA5Swap.Checked = true;
            this.chkA5Swap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkA5Swap.ForeColor = System.Drawing.Color.Navy;
            this.chkA5Swap.Location = new System.Drawing.Point(455, 48);
            this.chkA5Swap.Name = "dbchkA5Swap";
            this.chkA5Swap.Size = new System.Drawing.Size(33, 17);
            this.chkA5Swap.TabIndex = 14;
            this.chkA5Swap.Text = "E";
            this.chkA5Swap.UseVisualStyleBackColor = true;
            // 
            // chkA4Swap
            // 
            this.chkA4Swap.AutoSize = true;
            this.chkA4Swap.Checked = true;
            this.chkA4Swap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkA4Swap.ForeColor = System.Drawing.Color.Navy;
            this.chkA4Swap.Location = new System.Drawing.Point(416, 48);
            this.chkA4Swap.Name = "dbchkA4Swap";
            this.chkA4Swap.Size = new System.Drawing.Size(34, 17);
            this.chkA4Swap.TabIndex = 13;
            this.chkA4Swap.Text = "D";
            this.chkA4Swap.UseVisualStyleBackColor = true;
            // 
            // chkA3Swap
            // 
            this.chkA3Swap.AutoSize = true;
            this.chkA3Swap.Checked = true;
            this.chkA3Swap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkA3Swap.ForeColor = System.Drawing.Color.Navy;
            this.chkA3Swap.Location = new System.Drawing.Point(377, 48);
            this.chkA3Swap.Name = "dbchkA3Swap";
            this.chkA3Swap.Size = new System.Drawing.Size(33, 17);
            this.chkA3Swap.TabIndex = 12;
            this.chkA3Swap.Text = "C";
            this.chkA3Swap.UseVisualStyleBackColor = true;
            // 
            // chkA2Swap
            // 
            this.chkA2Swap.AutoSize = true;
            this.chkA2Swap.Checked = true;
            this.chkA2Swap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkA2Swap.ForeColor = System.Drawing.Color.Navy;
            this.chkA2Swap.Location = new System.Drawing.Point(338, 48);
            this.chkA2Swap.Name = "dbchkA2Swap";
            this.chkA2Swap.Size = new System.Drawing.Size(33, 17);
            this.chkA2Swap.TabIndex = 11;
            this.chkA2Swap.Text = "B";
            this.chkA2Swap.UseVisualStyleBackColor = true;
            // 
            // chkA1Swap
            // 
            this.chkA1Swap.AutoSize = true;
            this.chkA1Swap.Checked = true;
            this.chkA1Swap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkA1Swap.ForeColor = System.Drawing.Color.Navy;
            this.chkA1Swap.Location = new System.Drawing.Point(299, 48);
            this.chkA1Swap.Name = "dbchkA1Swap";
            this.chkA1Swap.Size = new System.Drawing.Size(33, 17);
            this.chkA1Swap.TabIndex = 10;
            this.chkA1Swap.Text = "A";
            this.chkA1Swap.UseVisualStyleBackColor = true;
            // 
            // nNoOfAnswer
            // 
            this.nNoOfAnswer.Enabled = false;
            this.nNoOfAnswer.ForeColor = System.Drawing.Color.Navy;
            this.nNoOfAnswer.Location = new System.Drawing.Point(84, 19);
            this.nNoOfAnswer.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nNoOfAnswer.Name = "dbedNoOfAnswer";
            this.nNoOfAnswer.Size = new System.Drawing.Size(56, 20);
            this.nNoOfAnswer.TabIndex = 7;
            this.nNoOfAnswer.ValueChanged += new System.EventHandler(this.nNoOfAnswer_ValueChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = System.Drawing.Color.Navy;
            this.label19.Location = new System.Drawing.Point(11, 56);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(42, 13);
            this.label19.TabIndex = 4;
            this.label19.Text = "Đáp án";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Navy;
            this.label18.Location = new System.Drawing.Point(261, 21);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(135, 13);
            this.label18.TabIndex = 3;
            this.label18.Text = "Cho phép hoán vị lựa chọn";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.Color.Navy;
            this.label17.Location = new System.Drawing.Point(9, 21);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(69, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Số câu trả lời";
            // 
            // tabQList
            // 
            this.tabQList.Controls.Add(this.nQCount);
            this.tabQList.Controls.Add(this.label16);
            this.tabQList.Controls.Add(this.tvList);
            this.tabQList.Location = new System.Drawing.Point(4, 22);
            this.tabQList.Name = "tabQList";
            this.tabQList.Size = new System.Drawing.Size(786, 130);
            this.tabQList.TabIndex = 2;
            this.tabQList.Text = "Danh sách câu hỏi";
            this.tabQList.UseVisualStyleBackColor = true;
            // 
            // nQCount
            // 
            this.nQCount.Enabled = false;
            this.nQCount.ForeColor = System.Drawing.Color.Navy;
            this.nQCount.Location = new System.Drawing.Point(598, 37);
            this.nQCount.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nQCount.Name = "nQCount";
            this.nQCount.Size = new System.Drawing.Size(79, 20);
            this.nQCount.TabIndex = 10;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Navy;
            this.label16.Location = new System.Drawing.Point(578, 21);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(58, 13);
            this.label16.TabIndex = 8;
            this.label16.Text = "Số câu hỏi";
            // 
            // tvList
            // 
            this.tvList.BackColor = System.Drawing.SystemColors.Window;
            this.tvList.BgHeaderColor = System.Drawing.SystemColors.Control;
            this.tvList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            colListNo.BgColor = System.Drawing.Color.White;
            colListNo.Header = "STT";
            colListNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            colListNo.Width = 30;
            colListNbr.BgColor = System.Drawing.Color.White;
            colListNbr.Header = "Mã";
            colListNbr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colListNbr.Width = 70;
            colListTheAnswer.BgColor = System.Drawing.Color.White;
            colListTheAnswer.Header = "Đáp án";
            colListTheAnswer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colListTheAnswer.Width = 45;
            colListNoOfAnswers.BgColor = System.Drawing.Color.White;
            colListNoOfAnswers.Header = "Số câu t. lời";
            colListNoOfAnswers.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colListNoOfAnswers.Width = 65;
            colListA.BgColor = System.Drawing.Color.White;
            colListA.Header = "Hvị A";
            colListA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colListA.Width = 33;
            colListB.BgColor = System.Drawing.Color.White;
            colListB.Header = "Hvị B";
            colListB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colListB.Width = 33;
            colListC.BgColor = System.Drawing.Color.White;
            colListC.Header = "Hvị C";
            colListC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colListC.Width = 33;
            colListD.BgColor = System.Drawing.Color.White;
            colListD.Header = "Hvị D";
            colListD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colListD.Width = 34;
            colListE.BgColor = System.Drawing.Color.White;
            colListE.Header = "Hvị E";
            colListE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colListE.Width = 33;
            colListSkipAnswers.BgColor = System.Drawing.Color.White;
            colListSkipAnswers.Header = "Kg KT lựa chọn";
            colListSkipAnswers.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            colListSkipAnswers.Width = 80;
            this.tvList.Columns.Add(colListNo);
            this.tvList.Columns.Add(colListNbr);
            this.tvList.Columns.Add(colListTheAnswer);
            this.tvList.Columns.Add(colListNoOfAnswers);
            this.tvList.Columns.Add(colListA);
            this.tvList.Columns.Add(colListB);
            this.tvList.Columns.Add(colListC);
            this.tvList.Columns.Add(colListD);
            this.tvList.Columns.Add(colListE);
            this.tvList.Columns.Add(colListSkipAnswers);
            this.tvList.ColumnTextColor = System.Drawing.Color.Navy;
            this.tvList.ColumnTextFont = new System.Drawing.Font("Tahoma", 8F);
            this.tvList.Cursor = System.Windows.Forms.Cursors.Default;
            this.tvList.DarkHeadLineColor = System.Drawing.SystemColors.ControlDark;
            this.tvList.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvList.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvList.FullRowSelect = true;
            this.tvList.GridLineColor = System.Drawing.Color.LightGray;
            this.tvList.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.tvList.Indent = 0;
            this.tvList.LightHeadLineColor = System.Drawing.SystemColors.ControlLightLight;
            this.tvList.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvList.Location = new System.Drawing.Point(0, 0);
            this.tvList.Model = tvListModel;
            this.tvList.Name = "tvList";
            this.tvList.NodeControls.Add(this.nListDescr);
            this.tvList.NodeControls.Add(this.nListNbr);
            this.tvList.NodeControls.Add(this.e5Child);
            this.tvList.NodeControls.Add(this.nListNoOfAnswers);
            this.tvList.NodeControls.Add(this.nListA1Swap);
            this.tvList.NodeControls.Add(this.nListA2Swap);
            this.tvList.NodeControls.Add(this.nListA3Swap);
            this.tvList.NodeControls.Add(this.nListA4Swap);
            this.tvList.NodeControls.Add(this.nListA5Swap);
            this.tvList.NodeControls.Add(this.nListSkipAnswers);
            this.tvList.SelectedNode = null;
            this.tvList.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
            this.tvList.ShowColumnHeader = true;
            this.tvList.ShowGrid = true;
            this.tvList.ShowLines = false;
            this.tvList.ShowNodeToolTips = true;
            this.tvList.Size = new System.Drawing.Size(571, 130);
            this.tvList.TabIndex = 7;
            this.tvList.UnselectWhenNullRow = true;
            this.tvList.UseColumns = true;
            this.tvList.Validating += new System.ComponentModel.CancelEventHandler(this.tvList_Validating);
            this.tvList.Validated += new System.EventHandler(this.tvList_Validated);
            this.tvList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tvList_MouseUp);
            // 
            // nListDescr
            // 
            this.nListDescr.DataPropertyName = "Descr";
            this.nListDescr.MaskedTexBox = null;
            this.nListDescr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nListNbr
            // 
            this.nListNbr.Column = 1;
            this.nListNbr.DataPropertyName = "Nbr";
            this.nListNbr.MaskedTexBox = null;
            // 
            // e5Child
            // 
            this.e5Child.Column = 2;
            this.e5Child.DataPropertyName = "TheAnswer";
            this.e5Child.EditEnabled = true;
            this.e5Child.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // nListNoOfAnswers
            // 
            this.nListNoOfAnswers.Column = 3;
            this.nListNoOfAnswers.DataPropertyName = "NoOfAnswers";
            this.nListNoOfAnswers.EditEnabled = true;
            this.nListNoOfAnswers.MaskedTexBox = null;
            this.nListNoOfAnswers.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // nListA1Swap
            // 
            this.nListA1Swap.Column = 4;
            this.nListA1Swap.DataPropertyName = "A1Swap";
            // 
            // nListA2Swap
            // 
            this.nListA2Swap.Column = 5;
            this.nListA2Swap.DataPropertyName = "A2Swap";
            // 
            // nListA3Swap
            // 
            this.nListA3Swap.Column = 6;
            this.nListA3Swap.DataPropertyName = "A3Swap";
            // 
            // nListA4Swap
            // 
            this.nListA4Swap.Column = 7;
            this.nListA4Swap.DataPropertyName = "A4Swap";
            // 
            // nListA5Swap
            // 
            this.nListA5Swap.Column = 8;
            this.nListA5Swap.DataPropertyName = "A5Swap";
            // 
            // nListSkipAnswers
            // 
            this.nListSkipAnswers.Column = 9;
            this.nListSkipAnswers.DataPropertyName = "SkipAnswers";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "check.bmp");
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = resources.GetString("sqlInsertCommand.CommandText");
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("QuestionID", System.Data.OleDb.OleDbType.Guid, 0, "QuestionID"),
            new System.Data.OleDb.OleDbParameter("QuestionNbr", System.Data.OleDb.OleDbType.VarChar, 0, "QuestionNbr"),
            new System.Data.OleDb.OleDbParameter("SubjectID", System.Data.OleDb.OleDbType.Guid, 0, "SubjectID"),
            new System.Data.OleDb.OleDbParameter("Content", System.Data.OleDb.OleDbType.VarBinary, 0, "Content"),
            new System.Data.OleDb.OleDbParameter("Question", System.Data.OleDb.OleDbType.VarBinary, 0, "Question"),
            new System.Data.OleDb.OleDbParameter("NoOfAnswers", System.Data.OleDb.OleDbType.Integer, 0, "NoOfAnswers"),
            new System.Data.OleDb.OleDbParameter("TheAnswer", System.Data.OleDb.OleDbType.Integer, 0, "TheAnswer"),
            new System.Data.OleDb.OleDbParameter("Answer1", System.Data.OleDb.OleDbType.VarBinary, 0, "Answer1"),
            new System.Data.OleDb.OleDbParameter("Answer2", System.Data.OleDb.OleDbType.VarBinary, 0, "Answer2"),
            new System.Data.OleDb.OleDbParameter("Answer3", System.Data.OleDb.OleDbType.VarBinary, 0, "Answer3"),
            new System.Data.OleDb.OleDbParameter("Answer4", System.Data.OleDb.OleDbType.VarBinary, 0, "Answer4"),
            new System.Data.OleDb.OleDbParameter("Answer5", System.Data.OleDb.OleDbType.VarBinary, 0, "Answer5"),
            new System.Data.OleDb.OleDbParameter("Answer1SwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "Answer1SwapYN"),
            new System.Data.OleDb.OleDbParameter("Answer2SwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "Answer2SwapYN"),
            new System.Data.OleDb.OleDbParameter("Answer3SwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "Answer3SwapYN"),
            new System.Data.OleDb.OleDbParameter("Answer4SwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "Answer4SwapYN"),
            new System.Data.OleDb.OleDbParameter("Answer5SwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "Answer5SwapYN"),
            new System.Data.OleDb.OleDbParameter("MaxAnswerLen", System.Data.OleDb.OleDbType.Integer, 0, "MaxAnswerLen"),
            new System.Data.OleDb.OleDbParameter("SkipAnswersYN", System.Data.OleDb.OleDbType.Boolean, 0, "SkipAnswersYN"),
            new System.Data.OleDb.OleDbParameter("GroupYN", System.Data.OleDb.OleDbType.Boolean, 0, "GroupYN"),
            new System.Data.OleDb.OleDbParameter("ChildYN", System.Data.OleDb.OleDbType.Boolean, 0, "ChildYN"),
            new System.Data.OleDb.OleDbParameter("ParentID", System.Data.OleDb.OleDbType.Guid, 0, "ParentID"),
            new System.Data.OleDb.OleDbParameter("NoOfChildren", System.Data.OleDb.OleDbType.Integer, 0, "NoOfChildren"),
            new System.Data.OleDb.OleDbParameter("ChildSwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "ChildSwapYN"),
            new System.Data.OleDb.OleDbParameter("ChildOrderNo", System.Data.OleDb.OleDbType.Integer, 0, "ChildOrderNo")});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = resources.GetString("sqlUpdateCommand.CommandText");
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("SubjectID", System.Data.OleDb.OleDbType.Guid, 0, "SubjectID"),
            new System.Data.OleDb.OleDbParameter("Content", System.Data.OleDb.OleDbType.VarBinary, 0, "Content"),
            new System.Data.OleDb.OleDbParameter("Question", System.Data.OleDb.OleDbType.VarBinary, 0, "Question"),
            new System.Data.OleDb.OleDbParameter("NoOfAnswers", System.Data.OleDb.OleDbType.Integer, 0, "NoOfAnswers"),
            new System.Data.OleDb.OleDbParameter("TheAnswer", System.Data.OleDb.OleDbType.Integer, 0, "TheAnswer"),
            new System.Data.OleDb.OleDbParameter("Answer1", System.Data.OleDb.OleDbType.VarBinary, 0, "Answer1"),
            new System.Data.OleDb.OleDbParameter("Answer2", System.Data.OleDb.OleDbType.VarBinary, 0, "Answer2"),
            new System.Data.OleDb.OleDbParameter("Answer3", System.Data.OleDb.OleDbType.VarBinary, 0, "Answer3"),
            new System.Data.OleDb.OleDbParameter("Answer4", System.Data.OleDb.OleDbType.VarBinary, 0, "Answer4"),
            new System.Data.OleDb.OleDbParameter("Answer5", System.Data.OleDb.OleDbType.VarBinary, 0, "Answer5"),
            new System.Data.OleDb.OleDbParameter("Answer1SwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "Answer1SwapYN"),
            new System.Data.OleDb.OleDbParameter("Answer2SwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "Answer2SwapYN"),
            new System.Data.OleDb.OleDbParameter("Answer3SwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "Answer3SwapYN"),
            new System.Data.OleDb.OleDbParameter("Answer4SwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "Answer4SwapYN"),
            new System.Data.OleDb.OleDbParameter("Answer5SwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "Answer5SwapYN"),
            new System.Data.OleDb.OleDbParameter("MaxAnswerLen", System.Data.OleDb.OleDbType.Integer, 0, "MaxAnswerLen"),
            new System.Data.OleDb.OleDbParameter("SkipAnswersYN", System.Data.OleDb.OleDbType.Boolean, 0, "SkipAnswersYN"),
            new System.Data.OleDb.OleDbParameter("GroupYN", System.Data.OleDb.OleDbType.Boolean, 0, "GroupYN"),
            new System.Data.OleDb.OleDbParameter("ChildYN", System.Data.OleDb.OleDbType.Boolean, 0, "ChildYN"),
            new System.Data.OleDb.OleDbParameter("ParentID", System.Data.OleDb.OleDbType.Guid, 0, "ParentID"),
            new System.Data.OleDb.OleDbParameter("NoOfChildren", System.Data.OleDb.OleDbType.Integer, 0, "NoOfChildren"),
            new System.Data.OleDb.OleDbParameter("ChildSwapYN", System.Data.OleDb.OleDbType.Boolean, 0, "ChildSwapYN"),
            new System.Data.OleDb.OleDbParameter("ChildOrderNo", System.Data.OleDb.OleDbType.Integer, 0, "ChildOrderNo"),
            new System.Data.OleDb.OleDbParameter("Original_QuestionID", System.Data.OleDb.OleDbType.Guid, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "QuestionID", System.Data.DataRowVersion.Original, null)});
            // 
            // oleDbDeleteCommand1
            // 
            this.oleDbDeleteCommand1.CommandText = "DELETE FROM [Question] WHERE ([QuestionID] = Original_QuestionID)";
            this.oleDbDeleteCommand1.Parameters.AddRange(new System.Data.OleDb.OleDbParameter[] {
            new System.Data.OleDb.OleDbParameter("Original_QuestionID", System.Data.OleDb.OleDbType.Guid, 0, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "QuestionID", System.Data.DataRowVersion.Original, null)});
            // 
            // oleDbDataAdapter1
            // 
            this.oleDbDataAdapter1.DeleteCommand = this.oleDbDeleteCommand1;
            this.oleDbDataAdapter1.InsertCommand = this.sqlInsertCommand1;
            this.oleDbDataAdapter1.SelectCommand = this.oleDbSelectCommand1;
            this.oleDbDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Question", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("QuestionID", "QuestionID"),
                        new System.Data.Common.DataColumnMapping("QuestionNbr", "QuestionNbr"),
                        new System.Data.Common.DataColumnMapping("SubjectID", "SubjectID"),
                        new System.Data.Common.DataColumnMapping("Content", "Content"),
                        new System.Data.Common.DataColumnMapping("Question", "Question"),
                        new System.Data.Common.DataColumnMapping("NoOfAnswers", "NoOfAnswers"),
                        new System.Data.Common.DataColumnMapping("TheAnswer", "TheAnswer"),
                        new System.Data.Common.DataColumnMapping("Answer1", "Answer1"),
                        new System.Data.Common.DataColumnMapping("Answer2", "Answer2"),
                        new System.Data.Common.DataColumnMapping("Answer3", "Answer3"),
                        new System.Data.Common.DataColumnMapping("Answer4", "Answer4"),
                        new System.Data.Common.DataColumnMapping("Answer5", "Answer5"),
                        new System.Data.Common.DataColumnMapping("Answer1SwapYN", "Answer1SwapYN"),
                        new System.Data.Common.DataColumnMapping("Answer2SwapYN", "Answer2SwapYN"),
                        new System.Data.Common.DataColumnMapping("Answer3SwapYN", "Answer3SwapYN"),
                        new System.Data.Common.DataColumnMapping("Answer4SwapYN", "Answer4SwapYN"),
                        new System.Data.Common.DataColumnMapping("Answer5SwapYN", "Answer5SwapYN"),
                        new System.Data.Common.DataColumnMapping("MaxAnswerLen", "MaxAnswerLen"),
                        new System.Data.Common.DataColumnMapping("SkipAnswersYN", "SkipAnswersYN"),
                        new System.Data.Common.DataColumnMapping("GroupYN", "GroupYN"),
                        new System.Data.Common.DataColumnMapping("ChildYN", "ChildYN"),
                        new System.Data.Common.DataColumnMapping("ParentID", "ParentID"),
                        new System.Data.Common.DataColumnMapping("NoOfChildren", "NoOfChildren"),
                        new System.Data.Common.DataColumnMapping("ChildSwapYN", "ChildSwapYN"),
                        new System.Data.Common.DataColumnMapping("ChildOrderNo", "ChildOrderNo")})});
            this.oleDbDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // QEditor
            // 
            this.ClientSize = new System.Drawing.Size(794, 575);
            this.Controls.Add(this.hSplit);
            this.Name = "QEditor";
            this.ShowInTaskbar = true;
            this.Text = "Chương Trình Trộn Đề Thi Trắc Nghiệm (McMIX)";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.QEditor_Resize);
            this.Activated += new System.EventHandler(this.QEditorFrm_Activated);
            this.Load += new System.EventHandler(this.QEditorFrm_Load);
            this.Controls.SetChildIndex(this.bnOK1, 0);
            this.Controls.SetChildIndex(this.bnExit1, 0);
            this.Controls.SetChildIndex(this.LineLabel, 0);
            this.Controls.SetChildIndex(this.stInfo, 0);
            this.Controls.SetChildIndex(this.hSplit, 0);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.lblTitle.ResumeLayout(false);
            this.hSplit.Panel1.ResumeLayout(false);
            this.hSplit.Panel2.ResumeLayout(false);
            this.hSplit.ResumeLayout(false);
            this.hSplit1.Panel2.ResumeLayout(false);
            this.hSplit1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabQGroup.ResumeLayout(false);
            this.tabQGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbeNoOfQuestions)).EndInit();
            this.tabQSingle.ResumeLayout(false);
            this.tabQSingle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nNoOfAnswer)).EndInit();
            this.tabQList.ResumeLayout(false);
            this.tabQList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nQCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QuestionEditorBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
