/*
 * Writes the master copy of an exam into a Word document and saves it beside the exam files. Load
 * opens the Word template, and PrintForm.OnShown then calls LoadContent. LoadContent reads each
 * listed question's Question row and prints it with the group or single-question routines of
 * PrintCommon. Questions are numbered in sequence, with optional detail blocks. The finished
 * document is saved and copied to the output file. The caller must set list, and optionally
 * printDetail, before the form is shown.
 */
using System;
using System.Data;
using System.IO;
using PmtSoft.Windows.Forms;
using SelvaRa.TreeHelper;

namespace SelvaRa.Print
{
    /// <summary>
    /// In đề gốc: các câu hỏi theo thứ tự danh sách, có mã câu và đáp án,
    /// lưu vào ExamDir\CurExam_CurSubject_DEGOC.doc
    /// </summary>
    public class PrintBank : PrintForm
    {
        /// <summary>
        /// When true, each question is followed by its info block from PrintCommon.
        /// </summary>
        public bool printDetail;
        public QuestionNode[] list;

        public PrintBank()
        {
            InitializeComponent();
            TemplateFile = "QPrintPreview.doc";
        }

        private void InitializeComponent()
        {
            this.lblTitle.Text = "In Đề Gốc";
            this.Name = "PrintBank";
            this.Load += new System.EventHandler(this.PrintBank_Load);
        }

        private void PrintBank_Load(object sender, System.EventArgs e)
        {
            WaitingForm.DoWaiting();
            this.Text = PubFuncs.FormatText("In Đề Gốc");
            oWeb.Navigate(TemplateFile);
            WaitingForm.StopWaiting();
        }

        public override void LoadContent()
        {
            // Clears whatever text the template holds, so the output starts empty.
            oWeb.oWordDoc.Content.Text = "";
            int Order = 0;
            for (int i = 0; i < list.Length; i++)
            {
                DataTable dt = DbConnect.Select("Select * From Question Where QuestionID=" + PubFuncs.ToGuid(list[i].Id));
                // An id with no Question row is skipped and does not use up a number.
                if (dt.Rows.Count == 0)
                    continue;
                DataRow dr = dt.Rows[0];
                Order += 1;
                if (dr["GroupYN"].ToString() == "True")
                {
                    PrintCommon.M_PrintExamQuest(oWeb.oWordDoc, dr, Order, true, 1);
                    if (printDetail)
                        PrintCommon.M_PrintQuestionInfo(oWeb.oWordDoc, list[i].Id);
                    // A group takes one number per child, starting at Order; e.g. Order 3 with
                    // NoOfChildren 4 ends at 6, so the next question prints as 7.
                    Order += list[i].NoOfChildren - 1;
                }
                else
                {
                    PrintCommon.S_PrintExamQuest(oWeb.oWordDoc, dr, Order, true, 1);
                    if (printDetail)
                        PrintCommon.S_PrintQuestionInfo(oWeb.oWordDoc, list[i].Id);
                }
                if (list[i].SkipAnswers)
                    PrintCommon.NewLine(oWeb.oWordDoc);
                // Percentage over all list entries, skipped ones included; e.g. entry 2 of 4 gives
                // 50.
                progressBar.Value = (i + 1) * 100 / list.Length;
            }
            PrintCommon.NewLine(oWeb.oWordDoc);
            progressBar.Value = 0;

            bnStopPrint.Enabled = false;
            string FileName = PublicVars.ExamDir + "\\" + PublicVars.CurExam + "_" + PublicVars.CurSubject + "_DEGOC.doc";
            // The document is saved first so the file on disk holds the new content before it is
            // copied over any existing output.
            oWeb.oWordDoc.Save();
            File.Copy(oWeb.TemplateFileName, FileName, true);

            MsgBox.Show("Đã lưu đề gốc vào\n" + FileName, PublicVars.msgTitle, this);
        }
    }
}
