// Replacement for System.Data.OleDb (the Jet engine), handing the work to SQLite through Mono.Data.Sqlite:
// a reader holding the rows SQLite returned, with the .NET types Jet gives: the column's declared type
// decides (GUID -> Guid, TEXT -> String, BIT -> Boolean with NULL read as False, DATETIME -> DateTime,
// BLOB -> byte[], SINGLE -> Single, DOUBLE -> Double, LONG -> Int32); a computed column takes the type of
// its values, whole numbers (Count, Max, ...) as Int32.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        private sealed class Result
        {
            public string[] Names;
            public Type[] Types;
            public List<object[]> Rows = new List<object[]>();
        }

        private readonly List<Result> results = new List<Result>();
        private readonly int recordsAffected;
        private int current;
        private int row = -1;
        private bool closed;

        internal OleDbDataReader(SqliteDataReader rd)
        {
            do
            {
                if (rd.FieldCount > 0 || results.Count == 0)
                    results.Add(Load(rd));
            }
            while (rd.NextResult());
            if (results.Count > 1 && results[0].Names.Length == 0)
                results.RemoveAt(0);
            recordsAffected = rd.RecordsAffected;
        }

        private static Result Load(SqliteDataReader rd)
        {
            Result r = new Result();
            int n = rd.FieldCount;
            r.Names = new string[n];
            r.Types = new Type[n];
            for (int i = 0; i < n; i++)
            {
                r.Names[i] = rd.GetName(i);
                r.Types[i] = DeclaredType(rd.GetDataTypeName(i));
            }
            while (rd.Read())
            {
                object[] values = new object[n];
                for (int i = 0; i < n; i++)
                    values[i] = Value(rd, i, r.Types[i]);
                r.Rows.Add(values);
            }
            for (int i = 0; i < n; i++)
            {
                if (r.Types[i] != null)
                    continue;
                r.Types[i] = typeof(string);
                foreach (object[] values in r.Rows)
                {
                    if (!(values[i] is DBNull))
                    {
                        r.Types[i] = values[i].GetType();
                        break;
                    }
                }
            }
            return r;
        }

        private static Type DeclaredType(string declared)
        {
            string t = (declared ?? "").ToUpperInvariant();
            if (t.Contains("GUID"))
                return typeof(Guid);
            if (t.Contains("TEXT") || t.Contains("CHAR") || t.Contains("MEMO"))
                return typeof(string);
            if (t.Contains("BIT") || t.Contains("BOOL"))
                return typeof(bool);
            if (t.Contains("DATE") || t.Contains("TIME"))
                return typeof(DateTime);
            if (t.Contains("BLOB") || t.Contains("BINARY"))
                return typeof(byte[]);
            if (t.Contains("SINGLE"))
                return typeof(float);
            if (t.Contains("DOUBLE") || t.Contains("REAL") || t.Contains("FLOAT"))
                return typeof(double);
            if (t.Contains("LONG") || t.Contains("INT"))
                return typeof(int);
            return null;
        }

        private static object Value(SqliteDataReader rd, int i, Type type)
        {
            if (rd.IsDBNull(i))
                return type == typeof(bool) ? (object)false : DBNull.Value;
            object v = rd.GetValue(i);
            if (type == typeof(string))
                return Convert.ToString(v, CultureInfo.InvariantCulture);
            if (type == typeof(bool))
                return Convert.ToBoolean(v);
            if (type == typeof(float))
                return Convert.ToSingle(v);
            if (type == typeof(double))
                return Convert.ToDouble(v);
            if (type == typeof(int))
                return Convert.ToInt32(v);
            if (type == null && v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue)
                return (int)(long)v;
            return v;
        }

        private Result Current
        {
            get { return results[current]; }
        }

        public override int Depth
        {
            get { return 0; }
        }

        public override int FieldCount
        {
            get { return Current.Names.Length; }
        }

        public override bool HasRows
        {
            get { return Current.Rows.Count > 0; }
        }

        public override bool IsClosed
        {
            get { return closed; }
        }

        public override int RecordsAffected
        {
            get { return recordsAffected; }
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override bool Read()
        {
            if (row + 1 >= Current.Rows.Count)
            {
                row = Current.Rows.Count;
                return false;
            }
            row++;
            return true;
        }

        public override bool NextResult()
        {
            if (current + 1 >= results.Count)
                return false;
            current++;
            row = -1;
            return true;
        }

        public override void Close()
        {
            closed = true;
        }

        public override string GetName(int ordinal)
        {
            return Current.Names[ordinal];
        }

        public override int GetOrdinal(string name)
        {
            int i = Array.FindIndex(Current.Names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0)
                throw new IndexOutOfRangeException(name);
            return i;
        }

        public override Type GetFieldType(int ordinal)
        {
            return Current.Types[ordinal];
        }

        public override string GetDataTypeName(int ordinal)
        {
            return Current.Types[ordinal].Name;
        }

        public override object GetValue(int ordinal)
        {
            return Current.Rows[row][ordinal];
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            Array.Copy(Current.Rows[row], values, n);
            return n;
        }

        public override bool IsDBNull(int ordinal)
        {
            return GetValue(ordinal) is DBNull;
        }

        public override bool GetBoolean(int ordinal)
        {
            return (bool)GetValue(ordinal);
        }

        public override byte GetByte(int ordinal)
        {
            return Convert.ToByte(GetValue(ordinal));
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] data = (byte[])GetValue(ordinal);
            if (buffer == null)
                return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override char GetChar(int ordinal)
        {
            return GetString(ordinal)[0];
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string data = GetString(ordinal);
            if (buffer == null)
                return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return (DateTime)GetValue(ordinal);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return Convert.ToDecimal(GetValue(ordinal));
        }

        public override double GetDouble(int ordinal)
        {
            return Convert.ToDouble(GetValue(ordinal));
        }

        public override float GetFloat(int ordinal)
        {
            return Convert.ToSingle(GetValue(ordinal));
        }

        public override Guid GetGuid(int ordinal)
        {
            return (Guid)GetValue(ordinal);
        }

        public override short GetInt16(int ordinal)
        {
            return Convert.ToInt16(GetValue(ordinal));
        }

        public override int GetInt32(int ordinal)
        {
            return Convert.ToInt32(GetValue(ordinal));
        }

        public override long GetInt64(int ordinal)
        {
            return Convert.ToInt64(GetValue(ordinal));
        }

        public override string GetString(int ordinal)
        {
            return Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture);
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        public override DataTable GetSchemaTable()
        {
            DataTable t = new DataTable("SchemaTable");
            t.Columns.Add("ColumnName", typeof(string));
            t.Columns.Add("ColumnOrdinal", typeof(int));
            t.Columns.Add("DataType", typeof(Type));
            for (int i = 0; i < FieldCount; i++)
                t.Rows.Add(GetName(i), i, GetFieldType(i));
            return t;
        }
    }
}
