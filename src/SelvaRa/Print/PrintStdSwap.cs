/*
 * A preview form builds one Word document per entry in PaperIDs from database rows and saves a
 * copy of each into the exam directory. The load handler reads the current subject's template,
 * header and footer IDs, and loads either the stored template (written to a temp .doc) or the
 * default file. LoadContent handles each paper in turn: it reloads the template, clears the body,
 * fills header tokens, inserts the header block, then prints questions group by group and appends
 * the footer before saving. SwapOrStd selects both the grouping view and the output file name.
 * Fields such as PaperNbr carry values from GetValuesForHeader to FindReplace.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using PmtSoft.Windows.Forms;
using Microsoft.Office.Interop.Word;
using SelvaRa.WordApp;

namespace SelvaRa.Print
{
    /// <summary>
    /// Summary description for PrintStdOrSwap.
    /// </summary>
    public class PrintStdSwap : PrintForm
    {
        /// <summary>
        /// Must be set before LoadContent; each ID produces one saved document, in array order.
        /// </summary>
        public string[] PaperIDs;
        /// <summary>
        /// The value is spliced into the view name v{value}QuestionGroup, and any value other than
        /// "Swap" saves under the fixed standard file name.
        /// </summary>
        public string SwapOrStd;                                        // 'Swap' or 'Std'

        /// <summary>
        /// These are filled by GetValuesForHeader and read by FindReplace. A null column keeps the
        /// value left by the previous paper.
        /// </summary>
        private string PaperNbr = "";
        private string PaperDescr = "";
        private string ExecuteDate = "";
        private string ExecuteTime = "";
        private string ExecuteAmt = "";
        private string NumQuests;
        private string NumQuestOfPrintPaper;
        /// <summary>
        /// Holds subject columns text1 to text5, replacing tokens {dethi_text1} to {dethi_text5}.
        /// </summary>
        private string[] DeThi_text = new string[5];

        /// <summary>
        /// Set by the load handler from the subject row; an empty string means none is configured.
        /// </summary>
        string HeaderID;
        string FooterID;
        string TemplateID;

    #region Contructors and destructors
        public PrintStdSwap()
        {
            InitializeComponent();
            // Fallback document, opened when the subject has no stored template.
            TemplateFile = "QPrintPreview.doc";
        }
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    #endregion

        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
            this.SuspendLayout();
            // 
            // oWeb
            // 
            this.oWeb.Size = new System.Drawing.Size(634, 391);
            // 
            // PrintStdSwap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(634, 455);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PrintStdSwap";
            this.ShowInTaskbar = true;
            this.Load += new System.EventHandler(this.PrintStdOrSwap_Load);
            this.panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// LoadContent calls this again for every paper after the first, to restore the template
        /// before writing the next one.
        /// </summary>
        private void PrintStdOrSwap_Load(object sender, System.EventArgs e)
        {
            WaitingForm.DoWaiting();
            this.Text = PubFuncs.FormatText("In Đề Thi " + (SwapOrStd == "Swap" ? "Hoán Vị" : "Chuẩn"));

            // Assumes the subject row exists; Rows[0] throws when no row matches the current
            // subject ID.
            DataTable sub = DbConnect.Select("Select * From Subject Where SubjectID=" + PublicVars.CurSubjectID);
            TemplateID = sub.Rows[0]["TemplateID"].ToString();
            HeaderID = sub.Rows[0]["HeaderID"].ToString();
            FooterID = sub.Rows[0]["FooterID"].ToString();
            if (TemplateID != "")
            {
                // Content holds the document bytes, written over Temp\tmp.doc under the current
                // directory each time.
                sub = DbConnect.Select("SELECT Content FROM PrintTemplate WHERE TemplateID=" + PubFuncs.ToGuid(TemplateID), DbConnect.CnMain);
                if (sub.Rows.Count > 0)
                {
                    try
                    {
                        byte[] content = (byte[])sub.Rows[0][0];
                        FileStream outputStream = new FileStream(PublicVars.CurDir + "\\Temp\\tmp.doc", FileMode.Create);
                        outputStream.Write(content, 0, content.Length);

                        string fileName = outputStream.Name;
                        // The name is read before closing, and closing releases the file before
                        // LoadDocument opens it. Any failure in this block is ignored.
                        outputStream.Close();

                        oWeb.LoadDocument(fileName);
                    }
                    catch
                    {
                    }
                }
                else
                    oWeb.Navigate(TemplateFile);
            }
            else
            {
                oWeb.Navigate(TemplateFile);
            }
            WaitingForm.StopWaiting();
        }

        public override void LoadContent()
        {
            try
            {
                // A failed Activate is ignored so that printing still proceeds.
                oWeb.oWordApp.Activate();
            }
            catch 
            {
            }
            string strMa;
            for(int k=0; k<PaperIDs.Length; k++)
            {
                //Clear All
                if (k > 0) PrintStdOrSwap_Load(this, EventArgs.Empty);
                // Clears only the main text; header and footer text is left for the token
                // replacement that follows.
                oWeb.oWordDoc.Content.Text = "";

                strMa = PaperIDs[k];

                // Header values must be loaded first, because PrintHeaderFooter and PrintHFFT both
                // substitute them.
                GetValuesForHeader(strMa);
                PrintHeaderFooter();
                PrintHFFT(true);
                WordCommon.TrimRange(oWeb.oWordDoc.Content);
                //Get No. of group
                DataTable dt = DbConnect.Select("Select GroupNo, PaperID From (Select Top 10000 OrderNo, GroupNo, PaperID From v" + SwapOrStd + "QuestionGroup Where PaperID=" + PubFuncs.ToGuid(strMa) + " Order by OrderNo) as a");
                #region Loc GroupNo with exactly same values
                // Collapses consecutive rows with the same GroupNo into one, following OrderNo
                // order; for example 1,1,2,2,1 becomes 1,2,1. A GroupNo that cannot convert to
                // Int16 empties the table, so the paper prints ungrouped.
                if (dt.Rows.Count > 1)
                {
                    try
                    {
                        Int16 GroupTemp = Convert.ToInt16(dt.Rows[0][0]);

                        // The index advances only when a row is kept, because Remove shifts the
                        // next row into the same index.
                        Int32 iRowId = 1;
                        while (iRowId < dt.Rows.Count)
                        {
                            if (GroupTemp == Convert.ToInt16(dt.Rows[iRowId][0]))
                                dt.Rows.Remove(dt.Rows[iRowId]);
                            else
                            {
                                GroupTemp = Convert.ToInt16(dt.Rows[iRowId][0]);
                                iRowId += 1;
                            }
                        }
                    }
                    catch
                    {
                        dt.Rows.Clear();
                    }
                }
                // One group or none counts as ungrouped: the emptied table makes the loop below
                // run exactly once.
                if (dt.Rows.Count <= 1) dt.Rows.Clear();
                #endregion
                // The number of non-group rows is the denominator for the progress bar.
                DataTable TotalNumQuests = DbConnect.Select("Select count(*) From vEPrintPaperContent Where PaperID=" + PubFuncs.ToGuid(strMa) + " And GroupYN<>True");
                int TotalNumQuestInt = (int)TotalNumQuests.Rows[0][0];
                string GroupNo = "";
                int indRow = 0;
                PrintCommon.NewLine(oWeb.oWordDoc);
                int Order = 0;
                int ind;
                // Runs once per group row, or once when the table is empty. indRow is advanced
                // when read, so the break test compares the next index.
                do
                {
                    #region Get table to get range of questions to print

                    //Get rangeTable
                    try
                    {
                        // On an empty table this index throws, and the catch leaves GroupNo at "",
                        // which selects the ungrouped query.
                        GroupNo = dt.Rows[indRow++]["GroupNo"].ToString();
                    }
                    catch
                    {
                    }

                    if (GroupNo != "")
                    {
                        // Child rows are excluded; a group row instead advances Order by its
                        // NoOfChildren below.
                        TotalNumQuests = DbConnect.Select("SELECT * FROM vEPrintPaperContent WHERE PaperID=" + PubFuncs.ToGuid(strMa) +
                            " AND ChildYN<>true AND QuestionID in (Select Distinct QuestionID From v" + SwapOrStd + "QuestionGroup Where PaperID=" + PubFuncs.ToGuid(strMa) + " And GroupNo=" + GroupNo + ") ORDER BY OrderNo ASC");
                        PrintCommon.PrintGroup(oWeb.oWordDoc, PublicVars.CurSubjectID, GroupNo);
                    }
                    else
                        #region Truong hop bình thường

                        TotalNumQuests = DbConnect.Select("SELECT * FROM vEPrintPaperContent WHERE PaperID=" + PubFuncs.ToGuid(strMa) + " AND ChildYN<>true ORDER BY OrderNo ASC");

                        #endregion
                    //end GroupChoice
                    #endregion
                    //Print content
                    for (int cnt = 0; cnt < TotalNumQuests.Rows.Count; cnt++)
                    {
                        ind = cnt;
                        DataRow dr = TotalNumQuests.Rows[ind];
                        // Order is the running question number across groups. A group row printed
                        // at 5 with NoOfChildren 3 leaves Order at 7, so the next question is
                        // numbered 8.
                        Order += 1;
                        if (dr["GroupYN"].ToString() == "True")
                        {
                            PrintCommon.M_PrintExamQuest(oWeb.oWordDoc, dr, Order, false, 2);
                            
                            Order += (int)dr["NoOfChildren"] - 1;
                        }
                        else
                            PrintCommon.S_PrintExamQuest(oWeb.oWordDoc, dr, Order, false, 2);
                        if (dr["SkipAnswersYN"].ToString() == "True")
                            PrintCommon.NewLine(oWeb.oWordDoc);
                        // Percentage of the total: for example, Order 15 of 60 gives 25.
                        progressBar.Value = Convert.ToInt32(Math.Round((float)Order * 100 / TotalNumQuestInt));
                    }
                    if (indRow >= dt.Rows.Count)
                        break;
                } while (true);
                PrintCommon.NewLine(oWeb.oWordDoc);
                PrintHFFT(false);
                base.LoadContent();
                progressBar.Value = 0;

                bnStopPrint.Enabled = false;
                // Swap papers save under their paper number. Standard papers share one name, so
                // each later one overwrites the earlier copy.
                string FileName = SwapOrStd == "Swap" ? PaperNbr + ".doc" : "DECHUAN.doc";

                string OldFileName = PublicVars.ExamDir + "\\" + PublicVars.CurExam + "_" + PublicVars.CurSubject + "_" + FileName;
                // Saves the working document, then copies it to ExamDir as
                // {exam}_{subject}_{file}, overwriting any existing file.
                oWeb.oWordDoc.Save();
                System.IO.File.Copy(oWeb.TemplateFileName, OldFileName, true);

                // The message and close happen only after the last paper. With several pages, the
                // message shows a pattern name rather than one file.
                if (ShowMessage && k == PaperIDs.Length - 1)
                {
                    if (NumPages > 1)
                        MsgBox.Show("Đã lưu các đề thi vào\n" + PublicVars.ExamDir + "\\" + PublicVars.CurExam + "_" + PublicVars.CurSubject + "_xxx.doc",
                            PublicVars.msgTitle, this);
                    else
                        MsgBox.Show("Đã lưu đề thi vào\n" + PublicVars.ExamDir + "\\" + PublicVars.CurExam + "_" + PublicVars.CurSubject + "_" + FileName,
                            PublicVars.msgTitle, this);
                }
                if (CloseWhenLoaded && k == PaperIDs.Length - 1)
                {
                    Close();
                }
            }
        }

        #region PrintHF
        /// <summary>
        /// Counts and the description come from PublicVars, not from the paper row.
        /// </summary>
        private void GetValuesForHeader(string PaperID)
        {
            DataTable dt = DbConnect.Select("Select * From vEPaperInfoAll Where PaperID=" + PubFuncs.ToGuid(PaperID));
            if (dt.Rows.Count != 0)
            {
                DataRow dr = dt.Rows[0];
                PaperNbr = dr["PaperNbr"].ToString();
                PaperDescr = PublicVars.CurSubjectDescr;
                NumQuestOfPrintPaper = PublicVars.RealNumOfQuests.ToString();
                NumQuests = PublicVars.NumOfQuests.ToString();
                if (dr["ExecuteDate"] != System.DBNull.Value)
                {
                    DateTime Date = (DateTime)dr["ExecuteDate"];
                    // Day and month are padded to two digits, so day 5 and month 3 give "05/03/"
                    // followed by the year.
                    ExecuteDate = Date.Day.ToString().PadLeft(2, '0') + "/" + Date.Month.ToString().PadLeft(2, '0') + "/" + Date.Year.ToString();
                }
                if (dr["ExecuteTime"] != System.DBNull.Value)
                    ExecuteTime = ((DateTime)dr["ExecuteTime"]).ToString("HH:mm");
                if (dr["ExecutingTimeAmt"] != System.DBNull.Value)
                    ExecuteAmt = dr["ExecutingTimeAmt"].ToString();
            }
            // Looks up the subject by SubjectNbr as a parameter; a null current subject is sent as
            // "".
            DataTable dt2 = DbConnect.Select("Select * From Subject Where SubjectNbr=?", new OleDbParameter("?", PublicVars.CurSubject ?? ""));
            if (dt2.Rows.Count > 0)
            {
                for (int I = 1; I <= 5; I++)
                {
                    DeThi_text[I - 1] = dt2.Rows[0]["text" + I.ToString()].ToString();
                }
            }
        }
        /// <summary>
        /// Substitutes tokens in every header and footer of every section.
        /// </summary>
        private void PrintHeaderFooter()
        {
            foreach (Microsoft.Office.Interop.Word.Section oSection in oWeb.oWordDoc.Sections)
            {
                foreach (Microsoft.Office.Interop.Word.HeaderFooter currHead in oSection.Headers)
                {
                    FindReplace(currHead.Range);
                }
                foreach (Microsoft.Office.Interop.Word.HeaderFooter currFoot in oSection.Footers)
                {
                    FindReplace(currFoot.Range);
                }
            }
        }
        /// <summary>
        /// The same token set is used for headers, footers, inserted blocks and shapes, taking the
        /// current field values.
        /// </summary>
        private void FindReplace(Microsoft.Office.Interop.Word.Range rangePage)
        {
            PrintCommon.FindAndReplaceTextInDocument(rangePage, "{TENKYTHI}", PublicVars.CurExamDescr);
            PrintCommon.FindAndReplaceTextInDocument(rangePage, "{MADE}", PaperNbr);
            PrintCommon.FindAndReplaceTextInDocument(rangePage, "{PAPERDESCR}", PaperDescr);
            PrintCommon.FindAndReplaceTextInDocument(rangePage, "{EXECDATE}", ExecuteDate);
            PrintCommon.FindAndReplaceTextInDocument(rangePage, "{EXECTIME}", ExecuteTime);
            PrintCommon.FindAndReplaceTextInDocument(rangePage, "{EXECTIMEAMT}", ExecuteAmt);
            PrintCommon.FindAndReplaceTextInDocument(rangePage, "{SOCAUHOI}", NumQuestOfPrintPaper);
            PrintCommon.FindAndReplaceTextInDocument(rangePage, "{SOCAUDUKIEN}", NumQuests);
            for (int I = 1; I <= 5; I++)
            {
                PrintCommon.FindAndReplaceTextInDocument(rangePage, "{dethi_text" + I.ToString() + "}", DeThi_text[I - 1]);
            }
        }
        /// <summary>
        /// true selects HeaderID and false selects FooterID. The stored block is written at the
        /// last paragraph, so the header lands after the cleared body and the footer after the
        /// questions.
        /// </summary>
        private void PrintHFFT(bool header)
        {
            string ID = header ? HeaderID : FooterID;
            if (ID != "")
            {
                DataTable dt = DbConnect.Select("Select * From HFFT Where HFFTID=" + PubFuncs.ToGuid(ID), DbConnect.CnMain);
                if (dt.Rows.Count > 0)
                {
                    Microsoft.Office.Interop.Word.Range oLastPara = oWeb.oWordDoc.Paragraphs.Last.Range;
                    WordCommon.WriteToWord(oLastPara, dt.Rows[0]["Content"]);
                    FindReplace(oLastPara);
                }
                foreach (Microsoft.Office.Interop.Word.Shape sp in oWeb.oWordDoc.Shapes)
                {
                    try
                    {
                        // Shapes without a usable text frame throw and are skipped.
                        FindReplace(sp.TextFrame.TextRange);
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

    }
}
