// Stand-in for JRO (Jet and Replication Objects), whose JetEngine compacts a Jet database: here the
// databases are SQLite files (see stubs/OleDb), and CompactDatabase copies the file named by the source
// connection string's "Data Source=" to the one named by the destination's.
namespace JRO
{
    public class JetEngineClass
    {
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            System.IO.File.Copy(System.Data.OleDb.OleDbConnection.FilePath(SourceConnection),
                System.Data.OleDb.OleDbConnection.FilePath(Destconnection));
        }
    }

    public class JetEngine : JetEngineClass
    {
    }
}
