// Replacement for System.Data.OleDb (the Jet engine), handing the work to SQLite through Mono.Data.Sqlite:
// a command translates its Jet SQL (JetSql) and runs it on the open connection. A stored query
// ("Exec name args" or CommandType.StoredProcedure) is a row of the table StoredProc: its SQL text,
// whose '?N' marks take the arguments.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private static readonly Regex ExecText = new Regex(@"^\s*Exec\s+(\w+)\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();
        private OleDbConnection connection;
        private string commandText = "";
        private CommandType commandType = CommandType.Text;
        private UpdateRowSource updatedRowSource = UpdateRowSource.Both;

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? ""; }
        }

        /// <summary>
        /// The value is stored but never passed to SQLite, and it starts at 0, whereas the real
        /// OleDbCommand defaults to 30 seconds.
        /// </summary>
        public override int CommandTimeout { get; set; }

        public override CommandType CommandType
        {
            get { return commandType; }
            set { commandType = value; }
        }

        public new OleDbConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (OleDbConnection)value; }
        }

        public new OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return updatedRowSource; }
            set { updatedRowSource = value; }
        }

        /// <summary>
        /// Does nothing, whereas the real command tries to cancel a running execution.
        /// </summary>
        public override void Cancel()
        {
        }

        /// <summary>
        /// Does nothing and needs no open connection, whereas the real Prepare throws
        /// InvalidOperationException when the connection is not set or not open.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new OleDbParameter();
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = ToSqlite())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader rd = ExecuteReader())
            {
                return rd.Read() ? rd.GetValue(0) : null;
            }
        }

        public new OleDbDataReader ExecuteReader()
        {
            using (SqliteCommand cmd = ToSqlite())
            using (SqliteDataReader rd = cmd.ExecuteReader())
            {
                return new OleDbDataReader(rd);
            }
        }

        /// <summary>
        /// The behavior argument is ignored, so flags such as CloseConnection or SingleRow have no
        /// effect here, unlike in the real command.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader();
        }

        private SqliteCommand ToSqlite()
        {
            List<object> values = parameters.SqliteValues();
            string text = commandText;
            if (commandType == CommandType.StoredProcedure)
            {
                text = StoredQuery(text.Trim());
            }
            else
            {
                Match m = ExecText.Match(text);
                if (m.Success)
                {
                    values = JetSql.ExecArguments(m.Groups[2].Value, values);
                    text = StoredQuery(m.Groups[1].Value);
                }
            }
            int count;
            text = JetSql.Translate(text, out count);
            if (count > values.Count)
                throw new InvalidOperationException("No value given for one or more required parameters.");
            SqliteCommand cmd = new SqliteCommand(text, connection.Inner);
            for (int i = 0; i < count; i++)
                cmd.Parameters.Add(new SqliteParameter("@p" + i, values[i]));
            return cmd;
        }

        private string StoredQuery(string name)
        {
            using (SqliteCommand cmd = new SqliteCommand("SELECT SqlText FROM StoredProc WHERE Name=@name", connection.Inner))
            {
                cmd.Parameters.Add(new SqliteParameter("@name", name));
                object text = cmd.ExecuteScalar();
                if (text == null || text is DBNull)
                    throw new InvalidOperationException("The database engine cannot find the input table or query '" + name + "'.");
                return (string)text;
            }
        }
    }
}
