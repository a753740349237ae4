// Stand-in for Microsoft SQL Server: an ADO.NET provider that hands every command to MariaDB
// through the MySqlConnector package. On open the connection sets sql_mode='MSSQL', so MariaDB
// takes [name] quoting and @@IDENTITY; only the two T-SQL forms the pages use that MariaDB lacks are
// rewritten (see Rewrite). Registered in Web.config under system.data/DbProviderFactories.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServer.Stub
{
    public sealed class MariaDbClientFactory : DbProviderFactory
    {
        public static readonly MariaDbClientFactory Instance = new MariaDbClientFactory();

        public override DbConnection CreateConnection() { return new MariaDbConnection(); }
        public override DbCommand CreateCommand() { return new MariaDbCommand(); }
        /// <summary>
        /// This stub returns a MySqlParameter, where SqlClientFactory returns a SqlParameter.
        /// </summary>
        public override DbParameter CreateParameter() { return new MySqlParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new MariaDbDataAdapter(); }
    }

    public sealed class MariaDbDataAdapter : DbDataAdapter
    {
    }

    public sealed class MariaDbConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }

        public override void Open()
        {
            Inner.Open();
            using (var command = new MySqlCommand("SET sql_mode='MSSQL'", Inner))
                command.ExecuteNonQuery();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return Inner.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand() { return new MariaDbCommand { Connection = this }; }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class MariaDbCommand : DbCommand
    {
        static readonly Regex DeleteWithoutFrom = new Regex(@"^(\s*delete)\s+(?!from\b)", RegexOptions.IgnoreCase);
        static readonly Regex UpdateFromJoin = new Regex(
            @"^\s*update\s+(?<t>\S+)\s+set\s+(?<set>.+?)\s+from\s+\S+\s+(?<join>inner\s+join\s+.+?\))\s*(?<rest>where\b.*)?$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        readonly MySqlCommand inner = new MySqlCommand();
        MariaDbConnection connection;

        /// <summary>DELETE table ... → DELETE FROM table ...;
        /// UPDATE t SET ... FROM t INNER JOIN c ON (...) WHERE ... → UPDATE t INNER JOIN c ON (...) SET ... WHERE ...</summary>
        public static string Rewrite(string sql)
        {
            // SQL Server takes both T-SQL forms as written, while this stub rewrites only these
            // two, and rewrites the UPDATE only when its FROM clause is one INNER JOIN whose ON
            // clause ends in a closing parenthesis. Any other T-SQL goes to MariaDB unchanged.
            if (sql == null) return null;
            sql = DeleteWithoutFrom.Replace(sql, "$1 FROM ");
            return UpdateFromJoin.Replace(sql, "update ${t} ${join} set ${set} ${rest}");
        }

        public override string CommandText
        {
            get { return inner.CommandText; }
            set { inner.CommandText = Rewrite(value); }
        }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (MariaDbConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction
        {
            get { return inner.Transaction; }
            set { inner.Transaction = (MySqlTransaction)value; }
        }

        public override void Cancel() { inner.Cancel(); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
        public override void Prepare() { inner.Prepare(); }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
    }
}
