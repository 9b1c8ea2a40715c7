// Replacement for System.Data.OleDb (the Jet engine), handing the work to SQLite through Mono.Data.Sqlite:
// a reader holding the rows SQLite returned, with the .NET types Jet gives: the column's declared type
// decides (GUID -> Guid, TEXT -> String, BIT -> Boolean, DATETIME -> DateTime, BLOB -> byte[],
// SINGLE -> Single, DOUBLE -> Double, LONG -> Int32); a computed column takes the type of its values,
// whole numbers (Count, Max, ...) as Int32.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly string[] names;
        private readonly Type[] types;
        private readonly List<object[]> rows = new List<object[]>();
        private readonly int recordsAffected;
        private int row = -1;
        private bool closed;

        /// <summary>
        /// All rows are read and converted here, before ExecuteReader disposes the SQLite reader,
        /// so the whole result is held in memory; the real OleDbDataReader fetches rows from the
        /// provider as Read moves forward.
        /// </summary>
        internal OleDbDataReader(SqliteDataReader rd)
        {
            int n = rd.FieldCount;
            names = new string[n];
            types = new Type[n];
            for (int i = 0; i < n; i++)
            {
                names[i] = rd.GetName(i);
                types[i] = DeclaredType(rd.GetDataTypeName(i));
            }
            while (rd.Read())
            {
                object[] values = new object[n];
                for (int i = 0; i < n; i++)
                    values[i] = Value(rd, i, types[i]);
                rows.Add(values);
            }
            for (int i = 0; i < n; i++)
            {
                if (types[i] != null)
                    continue;
                types[i] = typeof(string);
                foreach (object[] values in rows)
                {
                    if (!(values[i] is DBNull))
                    {
                        types[i] = values[i].GetType();
                        break;
                    }
                }
            }
            recordsAffected = rd.RecordsAffected;
        }

        private static Type DeclaredType(string declared)
        {
            if (declared == "GUID")
                return typeof(Guid);
            if (declared.StartsWith("TEXT"))
                return typeof(string);
            if (declared == "BIT")
                return typeof(bool);
            if (declared == "DATETIME")
                return typeof(DateTime);
            if (declared == "BLOB")
                return typeof(byte[]);
            if (declared == "SINGLE")
                return typeof(float);
            if (declared == "DOUBLE")
                return typeof(double);
            if (declared == "LONG")
                return typeof(int);
            return null;
        }

        // Mono.Data.Sqlite gives the declared types but Int64 for LONG and Double or Int64 for SINGLE
        private static object Value(SqliteDataReader rd, int i, Type type)
        {
            if (rd.IsDBNull(i))
                return DBNull.Value;
            object v = rd.GetValue(i);
            if (type == typeof(float))
                return Convert.ToSingle(v);
            if (type == typeof(int))
                return Convert.ToInt32(v);
            if (type == null && v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue)
                return (int)(long)v;
            return v;
        }

        public override int Depth
        {
            get { return 0; }
        }

        public override int FieldCount
        {
            get { return names.Length; }
        }

        public override bool HasRows
        {
            get { return rows.Count > 0; }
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
            if (row + 1 >= rows.Count)
            {
                row = rows.Count;
                return false;
            }
            row++;
            return true;
        }

        public override bool NextResult()
        {
            return false;
        }

        public override void Close()
        {
            // Only sets the flag, so Read and the getters still work afterwards, unlike the real
            // reader, which throws InvalidOperationException once it is closed.
            closed = true;
        }

        public override string GetName(int ordinal)
        {
            return names[ordinal];
        }

        public override int GetOrdinal(string name)
        {
            int i = Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0)
                throw new IndexOutOfRangeException(name);
            return i;
        }

        public override Type GetFieldType(int ordinal)
        {
            return types[ordinal];
        }

        public override string GetDataTypeName(int ordinal)
        {
            // Gives the .NET type name (such as String or Int32), whereas the real OleDb reader
            // gives the provider's type name, such as DBTYPE_I4.
            return types[ordinal].Name;
        }

        public override object GetValue(int ordinal)
        {
            // Before the first Read (row is -1) or after Read has returned false (row equals the
            // row count), the index is outside the list and this throws
            // ArgumentOutOfRangeException; the real reader throws InvalidOperationException there.
            return rows[row][ordinal];
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            Array.Copy(rows[row], values, n);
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
            // Fills only the name, ordinal and type columns; the real schema table has many more,
            // such as ColumnSize, AllowDBNull and IsKey.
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
