// Stand-in for SQL Server: an ADO.NET provider that takes the T-SQL that LINQ to SQL writes for this
// site, rewrites the few shapes MariaDB does not share, and runs it on MariaDB through MySqlConnector.
// MariaDB runs with sql_mode MSSQL, so [identifiers] and most of the rest pass through as they are.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace StandIn.SqlServer
{
    /// <summary>Registered in web.config under system.data/DbProviderFactories.</summary>
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection() { return new SqlServerStandInConnection(); }
        public override DbCommand CreateCommand() { return new SqlServerStandInCommand(null); }
        /// <summary>
        /// Returns a MySqlParameter, where the SQL Server provider's factory returns a
        /// SqlParameter.
        /// </summary>
        public override DbParameter CreateParameter() { return new MySqlParameter(); }
    }

    /// <summary>Keeps the connection string that LINQ to SQL reads (MultipleActiveResultSets=True: every reader
    /// is buffered, so several may be open) and hands the rest to MySqlConnector.</summary>
    public sealed class SqlServerStandInConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();
        private string connectionString = string.Empty;

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? string.Empty;
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                builder.Remove("MultipleActiveResultSets");
                Inner.ConnectionString = builder.ConnectionString;
            }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }
        public override void Open() { Inner.Open(); }
        /// <summary>
        /// Empty body: an ambient System.Transactions transaction is ignored, while SqlConnection
        /// would enlist in it.
        /// </summary>
        public override void EnlistTransaction(System.Transactions.Transaction transaction) { }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlServerStandInTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand() { return new SqlServerStandInCommand(this); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlServerStandInTransaction : DbTransaction
    {
        private readonly SqlServerStandInConnection connection;
        internal readonly MySqlTransaction Inner;

        internal SqlServerStandInTransaction(SqlServerStandInConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        protected override DbConnection DbConnection { get { return connection; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed class SqlServerStandInCommand : DbCommand
    {
        private readonly MySqlCommand inner = new MySqlCommand();
        private SqlServerStandInConnection connection;
        private SqlServerStandInTransaction transaction;

        internal SqlServerStandInCommand(SqlServerStandInConnection connection) { this.connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlServerStandInConnection)value; }
        }
        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlServerStandInTransaction)value; }
        }

        public override void Cancel() { inner.Cancel(); }
        /// <summary>
        /// Empty body, unlike SqlCommand.Prepare, which asks the server to prepare the statement.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        /// <summary>Runs every statement but the last, and returns the last one's command.</summary>
        private MySqlCommand Prepared()
        {
            inner.Connection = connection.Inner;
            inner.Transaction = transaction == null ? null : transaction.Inner;
            var statements = TSql.Rewrite(CommandText);
            for (int i = 0; i < statements.Count - 1; i++)
            {
                inner.CommandText = statements[i];
                inner.ExecuteNonQuery();
            }
            inner.CommandText = statements[statements.Count - 1];
            return inner;
        }

        public override int ExecuteNonQuery() { return Prepared().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Prepared().ExecuteScalar(); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            // The MySqlConnector reader is read to the end and closed before this returns, so the
            // connection is free again. A SqlDataReader streams its rows from the server instead.
            using (var reader = Prepared().ExecuteReader())
                return new BufferedReader(reader);
        }
    }

    /// <summary>The T-SQL shapes that LINQ to SQL writes for this site, in MariaDB's words.</summary>
    public static class TSql
    {
        private static readonly Regex Top = new Regex(@"\bTOP \(([^()]+)\) ", RegexOptions.Compiled);
        private static readonly Regex Convert = new Regex(@"\bCONVERT\((\w+(?:\(\w+(?:,\w+)?\))?),", RegexOptions.Compiled);

        public static List<string> Rewrite(string sql)
        {
            var statements = new List<string>();
            sql = sql.Replace("COUNT_BIG(*)", "COUNT(*)");
            var identity = sql.IndexOf("SELECT CONVERT(Int,SCOPE_IDENTITY())", StringComparison.Ordinal);
            if (identity >= 0)
            {
                statements.Add(sql.Substring(0, identity).Trim());
                sql = "SELECT LAST_INSERT_ID() AS [value]";
            }
            Match top;
            while ((top = Top.Match(sql)).Success)
            {
                var end = EndOfLevel(sql, top.Index);
                sql = sql.Substring(0, end) + " LIMIT " + top.Groups[1].Value + sql.Substring(end);
                sql = sql.Remove(top.Index, top.Length);
            }
            Match convert;
            while ((convert = Convert.Match(sql)).Success)
            {
                var end = EndOfLevel(sql, convert.Index + convert.Length);
                var value = sql.Substring(convert.Index + convert.Length, end - convert.Index - convert.Length);
                sql = sql.Substring(0, convert.Index) + "CAST(" + value + " AS " + CastType(convert.Groups[1].Value) + sql.Substring(end);
            }
            statements.Add(sql);
            return statements;
        }

        private static string CastType(string type)
        {
            var name = type.Split('(')[0].ToLowerInvariant();
            switch (name)
            {
                case "int": case "bigint": case "smallint": case "tinyint": case "bit": return "SIGNED";
                case "decimal": case "numeric": return type.ToUpperInvariant();
                case "float": case "real": return "DOUBLE";
                default: return "CHAR";
            }
        }

        /// <summary>Where the bracket level that holds position ends: the closing parenthesis of the
        /// enclosing subquery, or the end of the text. Quoted text and [names] are passed over.</summary>
        private static int EndOfLevel(string sql, int position)
        {
            int depth = 0;
            for (int i = position; i < sql.Length; i++)
            {
                var c = sql[i];
                if (c == '\'') i = sql.IndexOf('\'', i + 1);
                else if (c == '[') i = sql.IndexOf(']', i + 1);
                else if (c == '(') depth++;
                else if (c == ')' && depth-- == 0) return i;
            }
            return sql.TrimEnd().Length;
        }
    }

    /// <summary>A reader whose rows were all read when it was made, so the connection is free again at once.
    /// Its typed getters convert leniently: MariaDB answers BIGINT for COUNT and TINYINT for bit.</summary>
    public sealed class BufferedReader : DbDataReader
    {
        private readonly string[] names;
        private readonly Type[] types;
        private readonly List<object[]> rows = new List<object[]>();
        private readonly int affected;
        private readonly DataTable schema;
        private int index = -1;

        internal BufferedReader(DbDataReader reader)
        {
            names = Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray();
            types = Enumerable.Range(0, reader.FieldCount).Select(reader.GetFieldType).ToArray();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            affected = reader.RecordsAffected;
            schema = reader.GetSchemaTable();
        }

        private object Value(int ordinal) { return rows[index][ordinal]; }
        /// <summary>
        /// Typed getters go through Convert.ChangeType, so a BIGINT count or TINYINT flag comes
        /// back as int or bool. SqlDataReader's getters throw InvalidCastException when the column
        /// is not already of that type.
        /// </summary>
        private T As<T>(int ordinal) { return (T)System.Convert.ChangeType(Value(ordinal), typeof(T), CultureInfo.InvariantCulture); }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return names.Length; } }
        public override bool HasRows { get { return rows.Count > 0; } }
        /// <summary>
        /// Always false, where SqlDataReader reports true once it has been closed.
        /// </summary>
        public override bool IsClosed { get { return false; } }
        public override int RecordsAffected { get { return affected; } }
        /// <summary>
        /// Only the last statement's first result set is kept. SqlDataReader.NextResult would move
        /// on to any further result sets of a batch.
        /// </summary>
        public override bool NextResult() { return false; }
        public override bool Read() { return ++index < rows.Count; }
        public override string GetName(int ordinal) { return names[ordinal]; }
        /// <summary>
        /// A name that is not found gives -1 here, while SqlDataReader.GetOrdinal throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override int GetOrdinal(string name) { return Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)); }
        public override Type GetFieldType(int ordinal) { return types[ordinal]; }
        public override string GetDataTypeName(int ordinal) { return types[ordinal].Name; }
        public override object GetValue(int ordinal) { return Value(ordinal); }
        public override int GetValues(object[] values)
        {
            var count = Math.Min(values.Length, names.Length);
            Array.Copy(rows[index], values, count);
            return count;
        }
        public override bool IsDBNull(int ordinal) { return Value(ordinal) == null || Value(ordinal) is DBNull; }
        public override bool GetBoolean(int ordinal) { return As<bool>(ordinal); }
        public override byte GetByte(int ordinal) { return As<byte>(ordinal); }
        public override char GetChar(int ordinal) { return As<char>(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return As<DateTime>(ordinal); }
        public override decimal GetDecimal(int ordinal) { return As<decimal>(ordinal); }
        public override double GetDouble(int ordinal) { return As<double>(ordinal); }
        public override float GetFloat(int ordinal) { return As<float>(ordinal); }
        public override Guid GetGuid(int ordinal) { return (Guid)Value(ordinal); }
        public override short GetInt16(int ordinal) { return As<short>(ordinal); }
        public override int GetInt32(int ordinal) { return As<int>(ordinal); }
        public override long GetInt64(int ordinal) { return As<long>(ordinal); }
        public override string GetString(int ordinal) { return As<string>(ordinal); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var data = (byte[])Value(ordinal);
            if (buffer == null) return data.Length;
            var count = (int)Math.Min(length, data.Length - dataOffset);
            Array.Copy(data, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var data = GetString(ordinal);
            if (buffer == null) return data.Length;
            var count = (int)Math.Min(length, data.Length - dataOffset);
            data.CopyTo((int)dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override System.Collections.IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        /// <summary>LINQ to SQL copies a reader that is still open into a DataTable when SubmitChanges runs.</summary>
        public override DataTable GetSchemaTable() { return schema; }
    }
}
