// Replacement for System.Data.OleDb (the Jet engine), handing the work to SQLite through Mono.Data.Sqlite:
// the data adapter; DbDataAdapter does Fill and Update (table mappings, SourceColumn/SourceVersion)
// through the OleDbCommand objects it is given.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }
    }
}
