/*
 * Keeps two shared Jet OLE DB connections and the query helpers that use them. CnMain points at
 * Data\System.dat under CurDir, and Connection points at the current exam's Data.dat under
 * ExamDir. The static constructor runs once, on the first touch of any member, and sets things up
 * only if PublicVars.CurDir is already non-empty. It first rebuilds System.dat if it is missing
 * and seeds the sample exam file, then opens CnMain, sets Connection and loads the default print
 * template, header and footer IDs. The helper overloads use Connection unless a connection is
 * passed.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using System;
using System.Data;
using PmtSoft.Windows.Forms;

namespace SelvaRa
{
    class DbConnect
    {
        /// <summary>
        /// Stays null when there is no current exam, its file is missing or the Exam table has no
        /// row for it; ResetConnecttion reassigns it.
        /// </summary>
        public static OleDbConnection Connection = null;
		public static OleDbConnection CnMain=null;

        public const string DatabaseName = "Data.dat";

        /// <summary>
        /// Because a static constructor never reruns, a CurDir set after the first touch leaves
        /// both connections null.
        /// </summary>
        static DbConnect()
        {
            if (PublicVars.CurDir != "")
            {
                // This must come before CnMain is created, because it may be what produces
                // System.dat.
                CorrectSystemDataFile();
                CopySampleDataFile();
                string connString;

				connString = "PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source="+PublicVars.CurDir+"\\Data\\System.dat";
				CnMain = new OleDbConnection(connString);
				if (PublicVars.CurExam != "" && System.IO.File.Exists(PublicVars.ExamDir + "\\" + DatabaseName))
				{
					connString = "PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" + PublicVars.ExamDir + "\\" + DatabaseName;
					try
					{
						// The exam connection is kept only if System.dat lists CurExam in its Exam
						// table. If this query throws, Connection keeps its earlier value.
						if (Select("Select 0 From Exam Where ExamNbr=?",CnMain,new OleDbParameter("@ExamNbr",PublicVars.CurExam)).Rows.Count>0)
							Connection = new OleDbConnection(connString);
						else Connection = null;
					}
					catch
					{
					}
				}
                else Connection = null;
                // The outer catch ends the program when even the PrintTemplate query fails.
                // Failures of the later lookups are caught inside and leave those defaults as
                // empty strings.
                try
                {
                    DataTable dt = Select("Select TemplateID From PrintTemplate Where Descr='DefaultTemplate'",CnMain);
                    try
                    {
                        if (dt.Rows.Count > 0)
                        {
                            PublicVars.DefaultTemplate = PubFuncs.ToGuid(dt.Rows[0][0].ToString());
                        }
                        dt = Select("Select HFFTID From HFFT Where Descr='DefaultHeader'",CnMain);
                        if (dt.Rows.Count > 0)
                        {
                            PublicVars.DefaultHeader = PubFuncs.ToGuid(dt.Rows[0][0].ToString());
                        }
                        dt = Select("Select HFFTID From HFFT Where Descr='DefaultFooter'",CnMain);
                        if (dt.Rows.Count > 0)
                        {
                            PublicVars.DefaultFooter = PubFuncs.ToGuid(dt.Rows[0][0].ToString());
                        }
                    }
                    catch
                    {

                    }
                }
                catch
                {
					MsgBox.Show("Hệ thống có lỗi.\nKhông tìm thấy file: " + PublicVars.CurDir + "\\Data\\System."+
						"dat",PublicVars.msgTitle);
						Application.Exit();
                }
            }
        }

        /// <summary>
        /// Unlike the static constructor, this checks only that the exam name is set and its file
        /// exists; it does not consult the Exam table.
        /// </summary>
        public static void ResetConnecttion()
        {
			string connString;
			connString = "PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=";
				try
				{
					if (PublicVars.CurExam != "" && System.IO.File.Exists(PublicVars.ExamDir + "\\" + DatabaseName))
					{
						Connection =new OleDbConnection(connString + PublicVars.ExamDir + "\\"+DatabaseName);
					}
					else Connection =null;
				}
				catch
				{
				}
		}

        public static DataTable Select(string sql, params OleDbParameter[] Params)
        {
            return Select(sql, Connection,Params);
        }

		/// <summary>
		/// Fill opens and closes the connection itself when it is closed, so callers need not open
		/// it. Connection must not be null.
		/// </summary>
		public static DataTable Select(string sql, OleDbConnection Connection, params OleDbParameter[] Params)
		{
			// Text without "select" anywhere, in any case, is taken as a table name: "Subject"
			// becomes "Select * From Subject".
			if (sql.ToLower().IndexOf("select") < 0)
			{
				sql = "Select * From " + sql;
			}
			OleDbDataAdapter adp = new OleDbDataAdapter(sql, Connection);
			if (Params.Length > 0)
			{
				// OLE DB binds parameters to the ? markers by position, not by name, so the array
				// order must match the SQL.
				adp.SelectCommand.Parameters.AddRange(Params);
			}
			DataTable dt = new DataTable();
			adp.Fill(dt);
			return dt;
		}

        public static int ExecSql(string Sql, params OleDbParameter[] Params)
        {
            return ExecSql(Sql, Connection, CommandType.Text, Params);
        }

        public static int ExecSql(string Sql, OleDbConnection Connection, params OleDbParameter[] Params)
        {
            return ExecSql(Sql, Connection, CommandType.Text, Params);
        }

        public static int ExecSql(string Sql, CommandType type, params OleDbParameter[] Params)
        {
            return ExecSql(Sql, Connection, type, Params);
        }

        /// <summary>
        /// The connection is opened here and closed in finally, so it must be closed on entry.
        /// Opening an already open connection throws. The result is the ExecuteNonQuery count.
        /// </summary>
        public static int ExecSql(string Sql, OleDbConnection Connection, CommandType type, params OleDbParameter[] Params)
        {
            OleDbCommand cmd = new OleDbCommand(Sql, Connection);
            cmd.CommandType = type;
            cmd.Parameters.Clear();
            if (Params.Length > 0)
            {
                cmd.Parameters.AddRange(Params);
            }

            int ret = 0;
            try
            {
                Connection.Open();
                ret = cmd.ExecuteNonQuery();
            }
            finally
            {
                Connection.Close();
            }
            return ret;
        }

        /// <summary>
        /// Returns "" when the query yields no row; otherwise it returns the FieldName value of the
        /// first row, which may be DBNull.
        /// </summary>
        public static object ReadImage(string Sql, string FieldName, params OleDbParameter[] Params)
        {
            OleDbCommand cmd = new OleDbCommand(Sql, Connection);
            if (Params.Length > 0)
            {
                cmd.Parameters.AddRange(Params);
            }
            object ret = "";
            try
            {
                Connection.Open();
                OleDbDataReader rd = cmd.ExecuteReader();
                if (rd.Read())
                {
                    ret = rd[FieldName];
                    rd.Close();
                }
            }
            finally
            {
                Connection.Close();
            }
            return ret;
        }

        /// <summary>
        /// idval is pasted in as it stands, so text keys need their own quotes.
        /// ReadField("Subject","SubjectNbr","'M1'","Descr") runs "Select Descr From Subject Where
        /// SubjectNbr='M1'". It returns "" on no row, otherwise the first column of the first row.
        /// </summary>
        public static object ReadField(string table,string idname,string idval, string field)
        {
            DataTable data;
            data = Select("Select " + field + " From " + table + " Where " + idname + "=" + idval);
            if (data.Rows.Count == 0) return "";
            else return data.Rows[0][0];
        }
		
        public static object ReadField(string table,string idname,string idval, string field,OleDbConnection cn)
        {
            DataTable data;
            data = Select("Select " + field + " From " + table + " Where " + idname + "=" + idval,cn);
            if (data.Rows.Count == 0) return "";
            else return data.Rows[0][0];
        }

        /// <summary>
        /// When the command yields no table, Tables[0] throws and null is returned instead.
        /// </summary>
        public static DataTable SelectProc(string sql)
        {
            OleDbDataAdapter adp = new OleDbDataAdapter(sql, Connection);
            DataSet ds = new DataSet();
            adp.Fill(ds);
            try
            {
                return ds.Tables[0];
            }
            catch
            {
                return null;
            }
        }

		/// <summary>
		/// Runs only when Data\SAMPLE\Data.dat is absent. It tries SampleData.dat from the program
		/// folder first, then Data.dat, and ignores any failure. The SAMPLE folder must already
		/// exist for either copy to succeed.
		/// </summary>
		private static void CopySampleDataFile()
		{
			if (!System.IO.File.Exists(PublicVars.CurDir + "\\Data\\SAMPLE\\Data.dat"))
			{
				try
				{
					System.IO.File.Copy(PublicVars.CurDir + "\\SampleData.dat", PublicVars.CurDir + "\\Data\\SAMPLE\\Data.dat"
						);
				}
				catch
				{
					try
					{
						System.IO.File.Copy(PublicVars.CurDir + "\\Data.dat", PublicVars.CurDir + "\\Data\\SAMPLE\\Data.dat"
							);
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Builds System.dat from the program folder's Data.dat when it is missing. The file is
		/// copied to System1.dat, every Exam row except SAMPLE is removed and the exam content
		/// tables are dropped, and the result is compacted into System.dat.
		/// </summary>
		private static void CorrectSystemDataFile()
		{
			if (!System.IO.File.Exists(PublicVars.CurDir + "\\Data\\System.dat"))
			{
				try
				{
					System.IO.File.Copy(PublicVars.CurDir + "\\Data.dat", PublicVars.CurDir + "\\Data\\System1.dat");
					// The suffix is added later: connString + "1.dat" names System1.dat and
					// connString + ".dat" names System.dat.
					string connString = "PROVIDER=Microsoft.Jet.OLEDB.4.0;Data Source=" + PublicVars.CurDir + "\\Data\\System";
					OleDbConnection dt = new OleDbConnection(connString + "1.dat");
					// All the statements share one try, so the first one that throws skips the
					// rest, while compaction still goes ahead.
					try
					{
						ExecSql("Delete From Exam Where ExamNbr<>'SAMPLE'",dt);
						ExecSql("Drop Table Subject",dt);
						ExecSql("Drop Table Question",dt);
						ExecSql("Drop Table SamplePaperGroup",dt);
						ExecSql("Drop Table SwapPaper",dt);
						ExecSql("Drop Table SwapPaperQuestion",dt);
						ExecSql("Drop Table Hoanvi",dt);
						ExecSql("Drop Table Dethi",dt);
						ExecSql("Drop Table Baithi",dt);
						ExecSql("Drop Table ExamInfo",dt);
					}
					catch
					{
					}
					JRO.JetEngineClass jro = new JRO.JetEngineClass();
					// CompactDatabase writes a new file at the destination. System.dat is known to
					// be absent here because of the guard above.
					jro.CompactDatabase(connString + "1.dat", connString + ".dat");
					System.IO.File.Delete(PublicVars.CurDir + "\\Data\\System1.dat");
				}
				catch
				{
				}
			}
		}

    }
}
