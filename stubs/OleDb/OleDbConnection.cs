// Replacement for System.Data.OleDb (the Jet engine), handing the work to SQLite through Mono.Data.Sqlite:
// a connection opens the file named by "Data Source=" in a Jet connection string; an Excel workbook
// (Extended Properties "Excel ...") is read by ExcelDataReader into a database in memory, as Jet's Excel driver shows it.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private static readonly Regex DataSourceKey = new Regex("Data Source=([^;]*)");

        private string connectionString = "";
        private SqliteConnection inner;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? ""; }
        }

        public override string Database
        {
            get { return ""; }
        }

        public override string DataSource
        {
            get { return FilePath(connectionString); }
        }

        public override string ServerVersion
        {
            // Gives the SQLite library version and works while closed; the real property gives the
            // provider's version and throws when the connection is closed.
            get { return SqliteConnection.SQLiteVersion; }
        }

        public override ConnectionState State
        {
            get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        internal SqliteConnection Inner
        {
            get { return inner; }
        }

        public override void Open()
        {
            if (inner != null)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            if (connectionString.Contains("Excel "))
            {
                inner = Workbook(FilePath(connectionString));
                return;
            }
            // Jet does not make a missing database file
            SqliteConnection cn = new SqliteConnection("Data Source=" + FilePath(connectionString) + ";FailIfMissing=True");
            cn.Open();
            inner = cn;
        }

        public override void Close()
        {
            if (inner != null)
            {
                inner.Dispose();
                inner = null;
            }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always throws, so BeginTransaction cannot be used here, whereas the real OleDbConnection
        /// over Jet supports transactions.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        public override DataTable GetSchema(string collectionName)
        {
            // Hands the call to SQLite, so the collections and their columns are SQLite's; on a
            // closed connection inner is null and this throws NullReferenceException, where the
            // real one throws InvalidOperationException.
            return inner.GetSchema(collectionName);
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand(null, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        // The file of "Data Source=", with Windows '\' turned into '/'.
        internal static string FilePath(string connectionString)
        {
            Match m = DataSourceKey.Match(connectionString);
            return m.Success ? m.Groups[1].Value.Replace('\\', '/') : "";
        }

        // A table "<sheet>$" for each sheet, its first row the column names (HDR=Yes; an empty one is F1, F2, ...).
        private static SqliteConnection Workbook(string path)
        {
            SqliteConnection cn = new SqliteConnection("Data Source=:memory:");
            cn.Open();
            using (FileStream file = File.OpenRead(path))
            using (IExcelDataReader rd = ExcelReaderFactory.CreateReader(file))
                do
                {
                    bool header = rd.Read();
                    List<string> names = new List<string>(), marks = new List<string>();
                    for (int i = 0; i < Math.Max(rd.FieldCount, 1); i++)
                    {
                        names.Add("[" + (header && rd.GetValue(i) != null ? rd.GetValue(i).ToString() : "F" + (i + 1)) + "]");
                        marks.Add("@p" + i);
                    }
                    string table = "[" + rd.Name + "$]";
                    using (SqliteCommand create = new SqliteCommand("Create Table " + table + " (" + string.Join(",", names) + ")", cn))
                        create.ExecuteNonQuery();
                    using (SqliteCommand insert = new SqliteCommand("Insert Into " + table + " Values(" + string.Join(",", marks) + ")", cn))
                    {
                        foreach (string mark in marks)
                            insert.Parameters.Add(new SqliteParameter(mark));
                        while (rd.Read())
                        {
                            for (int i = 0; i < marks.Count; i++)
                                insert.Parameters[i].Value = rd.GetValue(i);
                            insert.ExecuteNonQuery();
                        }
                    }
                } while (rd.NextResult());
            return cn;
        }
    }
}
