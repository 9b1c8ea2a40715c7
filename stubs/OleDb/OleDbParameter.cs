// Replacement for System.Data.OleDb (the Jet engine), handing the work to SQLite through Mono.Data.Sqlite:
// a parameter; Jet takes parameters by position, so the name is only kept.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbParameter : DbParameter
    {
        private string parameterName = "";
        private string sourceColumn = "";
        private object value;
        /// <summary>
        /// The type stays VarWChar unless set; System.Data.OleDb infers it from Value when no type
        /// has been set.
        /// </summary>
        private OleDbType oleDbType = OleDbType.VarWChar;
        private ParameterDirection direction = ParameterDirection.Input;
        private DataRowVersion sourceVersion = DataRowVersion.Current;

        public OleDbParameter()
        {
        }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public OleDbParameter(string name, OleDbType dataType)
        {
            ParameterName = name;
            OleDbType = dataType;
        }

        public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn)
            : this(name, dataType)
        {
            Size = size;
            SourceColumn = srcColumn;
        }

        public OleDbParameter(string parameterName, OleDbType dbType, int size, ParameterDirection direction, bool isNullable,
            byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
            : this(parameterName, dbType, size, srcColumn)
        {
            Direction = direction;
            IsNullable = isNullable;
            Precision = precision;
            Scale = scale;
            SourceVersion = srcVersion;
            Value = value;
        }

        public OleDbType OleDbType
        {
            get { return oleDbType; }
            set { oleDbType = value; }
        }

        /// <summary>
        /// This is kept apart from OleDbType here; in System.Data.OleDb, setting DbType also sets
        /// OleDbType, and the reverse.
        /// </summary>
        public override DbType DbType { get; set; }

        public override ParameterDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public override bool IsNullable { get; set; }

        public override string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value ?? ""; }
        }

        public override int Size { get; set; }

        public override string SourceColumn
        {
            get { return sourceColumn; }
            set { sourceColumn = value ?? ""; }
        }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion
        {
            get { return sourceVersion; }
            set { sourceVersion = value; }
        }

        public override object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public override void ResetDbType()
        {
            // DbType is left as it is here.
            oleDbType = OleDbType.VarWChar;
        }

        // The value as it is kept in SQLite: GUIDs as lower-case "{...}" text.
        internal object SqliteValue
        {
            get { return value is Guid ? "{" + value + "}" : value; }
        }
    }
}
