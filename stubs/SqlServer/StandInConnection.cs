// Stand-in for SQL Server, which cannot be had here. LINQ to SQL speaks only to SQL Server, so this
// connection tells it it is one (a 2008 ServerVersion) and hands each statement to SQLite through
// Mono.Data.Sqlite, after rewriting the two things SQLite lacks: SELECT TOP (n) and SCOPE_IDENTITY().
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    public class StandInConnection : DbConnection
    {
        readonly SqliteConnection inner;

        public StandInConnection(string connectionString)
        {
            inner = new SqliteConnection(connectionString);
        }

        public override string ConnectionString { get { return inner.ConnectionString; } set { inner.ConnectionString = value; } }
        public override string Database { get { return inner.Database; } }
        public override string DataSource { get { return inner.DataSource; } }
        public override string ServerVersion { get { return "10.00.1600"; } }
        public override ConnectionState State { get { return inner.State; } }
        public override void ChangeDatabase(string databaseName) { inner.ChangeDatabase(databaseName); }
        public override void Open() { inner.Open(); }
        public override void Close() { inner.Close(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new StandInTransaction(this, inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new StandInCommand(this, inner.CreateCommand());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public class StandInTransaction : DbTransaction
    {
        readonly StandInConnection connection;
        internal readonly DbTransaction Inner;

        internal StandInTransaction(StandInConnection connection, DbTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public class StandInCommand : DbCommand
    {
        static readonly Regex top = new Regex(@"^SELECT TOP \((?<n>[^)]+)\) ");
        readonly DbCommand inner;
        DbConnection connection;
        DbTransaction transaction;

        internal StandInCommand(DbConnection connection, DbCommand inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set
            {
                transaction = value;
                inner.Transaction = value == null ? null : ((StandInTransaction)value).Inner;
            }
        }

        public override void Cancel() { inner.Cancel(); }
        /// <summary>
        /// Does nothing here, whereas SqlCommand.Prepare asks SQL Server for a prepared version of
        /// the command.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Rewrite();
            return inner.ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            Rewrite();
            return inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            Rewrite();
            return inner.ExecuteScalar();
        }

        void Rewrite()
        {
            string sql = CommandText.Replace("SELECT CONVERT(Int,SCOPE_IDENTITY())", "; SELECT last_insert_rowid()");
            Match m = top.Match(sql);
            // TOP is moved to a SQLite LIMIT only when it opens the statement: SELECT TOP (1)
            // [t0].[ID] FROM [tblTaiKhoan] AS [t0] becomes SELECT [t0].[ID] FROM [tblTaiKhoan] AS
            // [t0] LIMIT 1, and a TOP anywhere else in the text reaches SQLite unchanged.
            if (m.Success)
                sql = "SELECT " + sql.Substring(m.Length) + " LIMIT " + m.Groups["n"].Value;
            inner.CommandText = sql;
        }
    }
}
