// Replacement for System.Data.OleDb (the Jet engine), handing the work to SQLite through Mono.Data.Sqlite:
// the parameter types the program names.
namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Boolean = 11,
        Char = 129,
        Date = 7,
        Guid = 72,
        Integer = 3,
        LongVarWChar = 203,
        Single = 4,
        VarBinary = 204,
        VarChar = 200,
        VarWChar = 202
    }
}
