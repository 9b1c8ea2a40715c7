/*
 * Adds or edits one row of the Exam table through a bound form. Load attaches the adapter's
 * commands to DbConnect.CnMain, fills dtbData, and either finds the row for a supplied ExamID or
 * adds a new row under a fresh GUID. It then filters bindsqlMain down to that single row and binds
 * the text boxes to it. OK runs RunCmdDefault, which validates the input and, for a new exam,
 * prepares a per-exam data folder. It then saves through taExam, resets exam-related tables,
 * writes ExamInfo, and finally compacts the exam's Data.dat with Pack.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using PmtSoft.Windows.Forms;
using JRO;
using System.IO;

namespace SelvaRa.Exam
{
    public partial class EExam : FormBase
    {
        #region Member Variables
        private IContainer components = null;
        /// <summary>
        /// Holds the whole Exam table as filled by taExam; bindsqlMain narrows it to the row being
        /// edited.
        /// </summary>
        private DataTable dtbData = new DataTable();

        /// <summary>
        /// A caller sets this to an existing exam's GUID string to edit it; if it is left empty,
        /// Load adds a new row and stores a new GUID here.
        /// </summary>
        public string ExamID = "";

        /// <summary>
        /// True when ExamID was supplied before Load, meaning an existing row is edited; when
        /// false, CheckInput tests the number for uniqueness and RunCmdDefault builds the data
        /// folder.
        /// </summary>
        private bool blAddRecord = false;

        #endregion

        private PmtTextBox dbeDescr;
        private PmtTextBox dbeExamNbr;
        private PmtLabel pmtLabel2;
        private PmtLabel pmtLabel1;
        private PmtRichTextBox dbmmoNotes;
        private PmtLabel pmtLabel16;
        private OleDbCommand sqlSelectCommand1;
        private OleDbCommand sqlInsertCommand1;
        private OleDbCommand sqlUpdateCommand1;
        private OleDbCommand sqlDeleteCommand1;
        private OleDbDataAdapter taExam;
        private BindingSource bindsqlMain;
        #region Form Constructor

        public EExam()
        {
            InitializeComponent();
        }

        #endregion

        #region Form Functions
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        private void EExam_Load(object sender, EventArgs e)
        {
            // The adapter's Update uses these commands for added and modified rows, so they need
            // the connection before the save.
            sqlSelectCommand1.Connection = DbConnect.CnMain;
            sqlUpdateCommand1.Connection = DbConnect.CnMain;
            sqlInsertCommand1.Connection = DbConnect.CnMain;

            // This must be tested before the branch below fills ExamID, or a new exam would be
            // treated as an existing one.
            if (ExamID!="") blAddRecord = true;
            taExam.Fill(dtbData);
            // The binding source is rebuilt over the filled table, so BindObjects has to run after
            // this line.
            bindsqlMain = new BindingSource(dtbData, dtbData.TableName);
            if (ExamID=="")
            {
                ExamID = PubFuncs.GetNewGUID();
                DataRow newRow = dtbData.NewRow();
                newRow["ExamID"] = ExamID;
                dtbData.Rows.Add(newRow);
            }

            // The column is typed Guid, so the string is converted inside the filter; the result
            // leaves exactly the target row as Current.
            bindsqlMain.Filter = "ExamID= Convert('" + ExamID + "','System.Guid')";

            if (blAddRecord)
            {
                DataRowView dbrv = (DataRowView)bindsqlMain.Current;
                LoadDataToForm(dbrv);
                // The exam number is locked when editing, because the data folder path is built
                // from it.
                dbeExamNbr.Enabled = false;
            }

            BindObjects();
        }


        private void LoadDataToForm(DataRowView currentRecord)
        {
        }

        private void BindObjects()
        {
            // With OnValidation, a value reaches the row only when the control validates;
            // RunCmdDefault calls EndEdit to commit the last edit.
            dbeExamNbr.DataBindings.Add("Text", bindsqlMain, "ExamNbr", true, DataSourceUpdateMode.OnValidation); 
            dbeDescr.DataBindings.Add("Text",   bindsqlMain, "Descr",   true, DataSourceUpdateMode.OnValidation); 
            dbmmoNotes.DataBindings.Add("Text", bindsqlMain, "Notes",   true, DataSourceUpdateMode.OnValidation);
        }

        private void bnExit1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private bool CheckInput()
        {
            dbeExamNbr.Text = dbeExamNbr.Text.Trim();
            // The uniqueness check runs only for a new exam, since an edited exam's own number is
            // already in the table.
            if (!blAddRecord)
            {
                if (PubFuncs.CheckNbrExist(dbeExamNbr.Text.Trim(), "Exam", "ExamNbr", DbConnect.CnMain))
                {
                    MsgBox.Show("Mã kỳ thi đã có!");
                    dbeExamNbr.Focus();
                    return false;
                }
            }

            if (dbeExamNbr.Text.Trim() == "")
            {
                MsgBox.Show("Mã kỳ thi không rỗng!");
                dbeExamNbr.Focus();
                return false;
            }

            if (dbeDescr.Text.Trim() == "")
            {
                MsgBox.Show("Tên kỳ thi không rỗng!");
                dbeDescr.Focus();
                return false;
            }
            
            return true;
        }

        protected override void RunCmdDefault()
        {
            //校验录入数据
            if (!CheckInput())
                return;

            // The test trims the input and ignores case, so " Templates " is rejected, but only
            // when FullFunction is true.
            if (dbeExamNbr.Text.ToLower().Trim() == "templates"&& FullFunction)
            {

                MsgBox.Show("Không được đặt mã kỳ thi là templates!", PublicVars.msgTitle);

                return;
            }

            if (!blAddRecord)
            {
              
                #region 新产生一描述卷文件

                try
                {
                    // Errors here are swallowed; if the folder is missing, the File.Copy below
                    // throws instead.
                    Directory.CreateDirectory(PublicVars.CurDir + @"\Data\" + dbeExamNbr.Text);
                }
                catch
                {
                }

                string[] strFilenames;
                string strFilenameOrginal;
                // An existing Data.dat needs the user's consent; answering No returns before any
                // database change, and Yes deletes every file in the folder, ignoring files that
                // fail to delete.
                if (File.Exists(PublicVars.CurDir + @"\Data\" + dbeExamNbr.Text + @"\" + "Data.dat"))
                {
                    if (MsgBox.Show("File dữ liệu:\n" + PublicVars.CurDir + @"\Data\" + dbeExamNbr.Text + @"\" + "Data.dat" +
                        "\nđã được tạo lập trước đây. Chấp nhận hủy file dữ liệu cũ?",PublicVars.msgTitle, MsgBoxButton.YesNo,MsgBoxIcon.Question) != DialogResult.Yes)
                        return;

                    strFilenames = Directory.GetFiles(PublicVars.CurDir + @"\Data\" + dbeExamNbr.Text, @"*.*");
                    foreach (var strFilename in strFilenames)
                    {
                        strFilenameOrginal = strFilename;
                        try
                        {
                            File.Delete(strFilenameOrginal);
                        }
                        catch
                        {
                        }
                    }
                }

                // SampleData.dat is the template for each exam; when it is absent, the root
                // Data.dat is renamed to become it, and a failed rename ends the application.
                if (!File.Exists(PublicVars.CurDir + @"\" + @"SampleData.dat"))
                {
                    try
                    {
                        File.Move(PublicVars.CurDir + @"\" + "Data.dat", PublicVars.CurDir + @"\SampleData.dat");
                    }
                    catch
                    {
                        MsgBox.Show("Lỗi hệ thống! Không tìm thấy file Data.dat hoặc SampleData.dat", PublicVars.msgTitle);
                        Application.Exit();
                    }
                }
                // Overwrite is true, so a Data.dat that survived the deletion above is replaced.
                File.Copy(PublicVars.CurDir + @"\" + @"SampleData.dat", PublicVars.CurDir + @"\Data\" + dbeExamNbr.Text + @"\" + "Data.dat",true);
                #endregion
            }

            // Pushes pending bound edits into dtbData so that Update writes them.
            bindsqlMain.EndEdit();
            taExam.Update(dtbData);

            if (!blAddRecord)
            {
                PublicVars.CurExam = dbeExamNbr.Text;

                // This runs on CnMain before the reset below; the deletes and the insert that
                // follow pass no connection and run after ResetConnecttion.
                DbConnect.ExecSql(@"Update Exam Set Version=? Where ExamNbr=?", DbConnect.CnMain,
                    new OleDbParameter[] { new OleDbParameter("Version", PublicVars.ProductVersion),
                                           new OleDbParameter("ExamNbr", dbeExamNbr.Text) });

                //Thiết lập chủ mục và Môn thi        
                PublicVars.CurSubject = "";

                DbConnect.ResetConnecttion();

                //Đặt cho Exam          
                DbConnect.ExecSql(@"Delete From Subject");
                // These clear the listed tables so the new exam starts with no subjects, questions
                // or papers.
                DbConnect.ExecSql(@"Delete From Question");
                DbConnect.ExecSql(@"Delete From Hoanvi");
                DbConnect.ExecSql(@"Delete From Dethi");
                DbConnect.ExecSql(@"Delete From Baithi");
                DbConnect.ExecSql(@"Delete From SamplePaperGroup");    
                DbConnect.ExecSql(@"Delete From SwapPaper");
                DbConnect.ExecSql(@"Delete From SwapPaperQuestion");

                // ExamID and the timestamp are spliced into the SQL text, the time as a Jet
                // #MM/dd/yyyy HH:mm:ss# literal in invariant culture; the ? markers are positional
                // and take ExamNbr, Descr, Version and Notes in that order.
                DbConnect.ExecSql(@"Insert Into ExamInfo(ExamID,ExamNbr,Descr,Version,CreateDate,Notes) Values(" +
                                  PubFuncs.ToGuid(ExamID) + ",?,?,?,#" + DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + @"#,?)",
                                  new OleDbParameter[] { new OleDbParameter("ExamNbr", dbeExamNbr.Text),
                                                         new OleDbParameter("Descr", dbeDescr.Text),
                                                         new OleDbParameter("Version", PublicVars.ProductVersion),
                                                         new OleDbParameter("Notes", dbmmoNotes.Text) });
            }
            // Compaction runs after both an add and an edit.
            Pack(dbeExamNbr.Text.Trim());

            // Yes tells the caller a save happened; the exit button closes without setting it.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void bnOK1_Click(object sender, EventArgs e)
        {
            RunCmdDefault();
        }


        //------------------------------------------
        //实现自动对数据文件进行碎片整理
        //------------------------------------------
        public static void Pack(string examnbr)
        {
            string filename, backfile;
            filename = @"PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" + PublicVars.CurDir + @"\Data\" +
                examnbr + @"\Data.dat";
            var jroEngine = new JetEngine();
            try
            {
                // The destination is the source string with "1" appended, so the compacted copy
                // lands in Data.dat1, which then replaces Data.dat; any exception is swallowed,
                // and if compaction fails the original file is left as it was.
                jroEngine.CompactDatabase(filename, filename + "1");

                filename = PublicVars.CurDir + @"\Data\" + examnbr + @"\Data.dat";
                File.Delete(filename);
                File.Move(filename + "1", filename);
            }
            catch
            {
            }

        }
    }
}
