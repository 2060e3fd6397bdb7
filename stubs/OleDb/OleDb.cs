// STAND-IN: not Microsoft's OLE DB provider. No Jet provider exists off Windows, so these are
// the System.Data.OleDb classes and members that BririMex calls, handing the work on to SQLite
// through Mono.Data.Sqlite. The "Data Source" of the Jet connection string names the database
// file; JetSql turns the Access SQL into SQLite SQL. Compiled into the library only off Windows.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private string mstrConnectionString = string.Empty;
        internal SqliteConnection Inner;

        public OleDbConnection() { }
        public OleDbConnection(string strConnectionString) { mstrConnectionString = strConnectionString; }

        public override string ConnectionString
        {
            get { return mstrConnectionString; }
            // This stub accepts a new string even while the connection is open, and only the next
            // Open reads it. The real class throws InvalidOperationException in that case.
            set { mstrConnectionString = value; }
        }

        /// <summary>The file named by Data Source in the Jet connection string.</summary>
        public override string DataSource
        {
            get
            {
                Match m = Regex.Match(mstrConnectionString ?? "", @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
                return m.Success ? m.Groups[1].Value.Trim().Trim('"') : string.Empty;
            }
        }

        public override string Database { get { return DataSource; } }
        /// <summary>
        /// This stub returns a fixed string, even on a closed connection. The real property asks
        /// the provider and throws InvalidOperationException while the connection is closed.
        /// </summary>
        public override string ServerVersion { get { return "04.00.0000"; } }
        public override ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public override void Open()
        {
            if (Inner != null) throw new InvalidOperationException("The connection is already open.");
            string strFile = DataSource.Replace('\\', System.IO.Path.DirectorySeparatorChar);
            // The real Jet provider reports a missing file as an OleDbException, not as an
            // InvalidOperationException.
            if (!System.IO.File.Exists(strFile)) throw new InvalidOperationException("Could not find file '" + strFile + "'.");
            JetSql.RegisterFunctions();
            // Write-ahead logging lets readers stay open while another connection writes, as Jet's
            // page locks do. Without the setting the provider switches the file back on each open.
            SqliteConnection cnn = new SqliteConnection("Data Source=" + strFile + ";Version=3;FailIfMissing=True;Journal Mode=Wal");
            cnn.Open();
            using (SqliteCommand cmd = cnn.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout=10000;";
                cmd.ExecuteNonQuery();
            }
            Inner = cnn;
        }

        public override void Close()
        {
            if (Inner == null) return;
            Inner.Close();
            Inner.Dispose();
            Inner = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        /// <summary>"Columns" with restrictions {catalog, schema, table, column}: one row a column, COLUMN_NAME at index 3.</summary>
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            // Only "Columns" is served here; any other name throws NotSupportedException. The real
            // class also serves collections such as Tables and MetaDataCollections. DATA_TYPE
            // holds the declared type text here, not the real numeric OLE DB type code.
            if (!string.Equals(collectionName, "Columns", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException(collectionName);
            DataTable dt = new DataTable("Columns");
            foreach (string strColumn in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "COLUMN_NAME", "ORDINAL_POSITION", "DATA_TYPE" })
                dt.Columns.Add(strColumn, strColumn == "ORDINAL_POSITION" ? typeof(long) : typeof(string));
            List<string> tables = new List<string>();
            string strTable = restrictionValues != null && restrictionValues.Length > 2 ? restrictionValues[2] : null;
            using (SqliteCommand cmd = Inner.CreateCommand())
            {
                cmd.CommandText = "SELECT name FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite_%' ORDER BY name";
                using (SqliteDataReader rdr = cmd.ExecuteReader())
                    while (rdr.Read()) tables.Add(rdr.GetString(0));
            }
            foreach (string strName in tables.Where(t => strTable == null || string.Equals(t, strTable, StringComparison.OrdinalIgnoreCase)))
            {
                using (SqliteCommand cmd = Inner.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA table_info([" + strName + "])";
                    using (SqliteDataReader rdr = cmd.ExecuteReader())
                        while (rdr.Read())
                            dt.Rows.Add(null, null, strName, rdr["name"].ToString(), Convert.ToInt64(rdr["cid"]) + 1, rdr["type"].ToString());
                }
            }
            return dt;
        }

        public override DataTable GetSchema(string collectionName) { return GetSchema(collectionName, null); }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        /// <summary>
        /// Transactions are refused here. The real class starts one on the provider.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new NotSupportedException(); }
        protected override DbCommand CreateDbCommand() { return new OleDbCommand(string.Empty, this); }
    }

    public sealed class OleDbCommand : DbCommand
    {
        private OleDbConnection mcnn;
        private readonly OleDbParameterCollection mParameters = new OleDbParameterCollection();

        public OleDbCommand() { CommandText = string.Empty; }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; mcnn = connection; }

        public override string CommandText { get; set; }
        /// <summary>
        /// This timeout starts at 0 and is never used, while the real default is 30 seconds.
        /// CommandType below starts at 0 rather than Text and is ignored, so StoredProcedure is not
        /// honored.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OleDbConnection Connection
        {
            get { return mcnn; }
            set { mcnn = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return mcnn; }
            set { mcnn = (OleDbConnection)value; }
        }

        public new OleDbParameterCollection Parameters { get { return mParameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return mParameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        private SqliteCommand Build()
        {
            if (mcnn == null || mcnn.Inner == null) throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            SqliteCommand cmd = mcnn.Inner.CreateCommand();
            cmd.CommandText = JetSql.Translate(CommandText);
            foreach (OleDbParameter p in mParameters)
            {
                SqliteParameter sp = cmd.CreateParameter();
                sp.Value = ToSqlite(p.Value);
                cmd.Parameters.Add(sp);
            }
            return cmd;
        }

        /// <summary>Values as Jet stores them: True is -1, dates are ISO text.</summary>
        private static object ToSqlite(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is bool) return (bool)value ? -1L : 0L;
            if (value is DateTime) return JetSql.Iso((DateTime)value);
            if (value is string) return JetSql.NormalizeDateText((string)value);
            if (value is Enum) return Convert.ToInt64(value);
            return value;
        }

        public override int ExecuteNonQuery()
        {
            // Errors from SQLite come out as SqliteException, not as the OleDbException the real
            // provider throws.
            using (SqliteCommand cmd = Build()) return cmd.ExecuteNonQuery();
        }

        public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            // Behavior flags such as CloseConnection or SingleRow are ignored here, unlike in the
            // real class.
            SqliteCommand cmd = Build();
            return new OleDbDataReader(cmd, cmd.ExecuteReader());
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader rdr = ExecuteReader())
                return rdr.Read() ? rdr.GetValue(0) : null;
        }

        /// <summary>
        /// Both are empty here. The real Cancel tries to stop a running command, and the real
        /// Prepare asks the provider to prepare it.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }
    }

    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }
        /// <summary>
        /// Unlike in the real class, setting Value here does not infer DbType, and Direction starts
        /// at 0 rather than Input.
        /// </summary>
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> mItems = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter p = new OleDbParameter(parameterName, value);
            mItems.Add(p);
            return p;
        }

        public OleDbParameter Add(OleDbParameter value) { mItems.Add(value); return value; }
        /// <summary>
        /// A null is stored here instead of being refused with ArgumentNullException as in the real
        /// collection.
        /// </summary>
        public override int Add(object value) { mItems.Add((OleDbParameter)value); return mItems.Count - 1; }
        public override void AddRange(Array values) { foreach (object o in values) Add(o); }
        public override void Clear() { mItems.Clear(); }
        public override bool Contains(object value) { return mItems.Contains((OleDbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)mItems).CopyTo(array, index); }
        public override int Count { get { return mItems.Count; } }
        public override IEnumerator GetEnumerator() { return mItems.GetEnumerator(); }
        public override int IndexOf(object value) { return mItems.IndexOf((OleDbParameter)value); }
        public override int IndexOf(string parameterName) { return mItems.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { mItems.Insert(index, (OleDbParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { mItems.Remove((OleDbParameter)value); }
        public override void RemoveAt(int index) { mItems.RemoveAt(index); }
        /// <summary>
        /// An unknown name makes IndexOf give -1, so here and in GetParameter the List throws
        /// ArgumentOutOfRangeException, where the real collection throws IndexOutOfRangeException.
        /// </summary>
        public override void RemoveAt(string parameterName) { mItems.RemoveAt(IndexOf(parameterName)); }
        public override object SyncRoot { get { return mItems; } }
        protected override DbParameter GetParameter(int index) { return mItems[index]; }
        protected override DbParameter GetParameter(string parameterName) { return mItems[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { mItems[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { mItems[IndexOf(parameterName)] = (OleDbParameter)value; }
    }

    /// <summary>
    /// Values come back as the CLR types Jet gives, chosen from each column's declared type:
    /// INTEGER/LONG/COUNTER as Int32, TINYINT as Byte, SMALLINT as Int16, BIT as Boolean,
    /// DOUBLE as Double, DATETIME as DateTime, text as String, NULL as DBNull. A column that is
    /// not in the result throws IndexOutOfRangeException, and names ignore case.
    /// </summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteCommand mCommand;
        private SqliteDataReader mInner;
        private readonly Type[] mTypes;
        private bool mbHasRow;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader inner)
        {
            mCommand = command;
            mInner = inner;
            mTypes = new Type[inner.FieldCount];
            for (int i = 0; i < mTypes.Length; i++) mTypes[i] = MapType(inner.GetDataTypeName(i));
        }

        internal static Type MapType(string strDeclared)
        {
            string s = (strDeclared ?? string.Empty).ToUpperInvariant();
            int p = s.IndexOf('(');
            if (p >= 0) s = s.Substring(0, p).Trim();
            switch (s)
            {
                case "": return null;
                case "TINYINT": case "BYTE": return typeof(byte);
                case "SMALLINT": case "SHORT": return typeof(short);
                case "INT": case "INTEGER": case "LONG": case "COUNTER": case "AUTOINCREMENT": return typeof(int);
                case "BIT": case "YESNO": case "LOGICAL": case "BOOLEAN": return typeof(bool);
                case "DOUBLE": case "FLOAT": case "REAL": case "NUMERIC": case "DECIMAL": case "CURRENCY": case "MONEY": return typeof(double);
                case "DATETIME": case "DATE": case "TIME": case "TIMESTAMP": return typeof(DateTime);
                default: return typeof(string);
            }
        }

        public override object GetValue(int ordinal)
        {
            if (ordinal < 0 || ordinal >= mTypes.Length) throw new IndexOutOfRangeException(ordinal.ToString());
            if (!mbHasRow) throw new InvalidOperationException("No data exists for the row/column.");
            if (mInner.IsDBNull(ordinal)) return DBNull.Value;
            object raw;
            try { raw = mInner.GetValue(ordinal); }
            catch (FormatException) { raw = mInner.GetString(ordinal); }
            Type t = mTypes[ordinal];
            if (t == null)
            {
                if (raw is long && (long)raw >= int.MinValue && (long)raw <= int.MaxValue) return (int)(long)raw;
                return raw;
            }
            if (raw.GetType() == t) return raw;
            if (t == typeof(DateTime))
            {
                DateTime? d = JetSql.ToDate(raw);
                return d.HasValue ? (object)d.Value : raw;
            }
            if (t == typeof(bool)) return Convert.ToDouble(raw, CultureInfo.InvariantCulture) != 0;
            if (t == typeof(string)) return Convert.ToString(raw, CultureInfo.CurrentCulture);
            try { return Convert.ChangeType(raw, t, CultureInfo.InvariantCulture); }
            catch (Exception) { return raw; }
        }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < mInner.FieldCount; i++)
                if (string.Equals(mInner.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int FieldCount { get { return mInner.FieldCount; } }
        public override bool HasRows { get { return mInner.HasRows; } }
        public override bool IsClosed { get { return mInner == null || mInner.IsClosed; } }
        public override int RecordsAffected { get { return mInner.RecordsAffected; } }
        public override int Depth { get { return 0; } }
        /// <summary>Like Jet, reading a value with no current row (before the first Read or past the last) throws.</summary>
        public override bool Read() { mbHasRow = mInner.Read(); return mbHasRow; }
        public override bool NextResult() { return mInner.NextResult(); }
        public override string GetName(int ordinal) { return mInner.GetName(ordinal); }
        public override bool IsDBNull(int ordinal) { return GetValue(ordinal) == DBNull.Value; }
        /// <summary>
        /// This gives the CLR type name, such as "Int32". The real reader gives the provider's type
        /// name, such as "DBTYPE_I4".
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return GetFieldType(ordinal).Name; }

        public override Type GetFieldType(int ordinal)
        {
            return mTypes[ordinal] ?? mInner.GetFieldType(ordinal);
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        /// <summary>ColumnName, DataType (the CLR type above) and ColumnSize, as Jet describes them.</summary>
        public override DataTable GetSchemaTable()
        {
            DataTable dt = new DataTable("SchemaTable");
            dt.Columns.Add("ColumnName", typeof(string));
            dt.Columns.Add("ColumnOrdinal", typeof(int));
            dt.Columns.Add("ColumnSize", typeof(int));
            dt.Columns.Add("DataType", typeof(Type));
            dt.Columns.Add("AllowDBNull", typeof(bool));
            dt.Columns.Add("IsKey", typeof(bool));
            dt.Columns.Add("IsUnique", typeof(bool));
            dt.Columns.Add("IsAutoIncrement", typeof(bool));
            dt.Columns.Add("IsReadOnly", typeof(bool));
            dt.Columns.Add("IsLong", typeof(bool));
            dt.Columns.Add("NumericPrecision", typeof(short));
            dt.Columns.Add("NumericScale", typeof(short));
            for (int i = 0; i < FieldCount; i++)
            {
                string strDeclared = mInner.GetDataTypeName(i) ?? string.Empty;
                Type t = GetFieldType(i);
                Match m = Regex.Match(strDeclared, @"\((\d+)\)");
                int intSize = m.Success ? int.Parse(m.Groups[1].Value) : t == typeof(string) ? (strDeclared.ToUpperInvariant().StartsWith("MEMO") ? 536870910 : 255) : 8;
                // Here AllowDBNull is always true, and IsKey, IsUnique, IsAutoIncrement and
                // IsReadOnly are always false. Columns of the real table such as ProviderType and
                // BaseTableName are missing.
                dt.Rows.Add(GetName(i), i, intSize, t, true, false, false, false, false, intSize > 255, (short)0, (short)0);
            }
            return dt;
        }

        public override void Close()
        {
            if (mInner != null) { mInner.Close(); mInner = null; mCommand.Dispose(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }
        public override byte GetByte(int ordinal) { return (byte)GetValue(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return mInner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return GetString(ordinal)[0]; }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return mInner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        /// <summary>
        /// These getters go through Convert, so a value of another type is converted: a Double 2.5
        /// read with GetInt32 gives 2. The real reader throws InvalidCastException instead, and
        /// GetString likewise turns any value into text.
        /// </summary>
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return new Guid(GetString(ordinal)); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
    }
}
