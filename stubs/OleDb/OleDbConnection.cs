// Replacement for System.Data.OleDb (the Jet engine), handing the work to SQLite through Mono.Data.Sqlite:
// a connection opens the file named by "Data Source=" in a Jet connection string.
using System.Data.Common;
using System.Text.RegularExpressions;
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

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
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
    }
}
