// Stand-in for Microsoft Access (Jet) and SQL Server, which are not on this machine: compiled into
// the library only off Windows, in place of System.Data.Common.DbProviderFactories. Its connections
// are SQLite connections of Mono.Data.Sqlite: a Jet Data Source is the SQLite file of that name, a
// SQL Server Initial Catalog is the file <catalog>.sqlite in the current directory. Every call goes
// on to SQLite.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace SwanCSharp.DataAccess
{
    internal static class DbProviderFactories
    {
        public static DbProviderFactory GetFactory(string pstrProvider)
        {
            return new SqliteStandInFactory();
        }
    }

    internal class SqliteStandInFactory : DbProviderFactory
    {
        public override DbConnection CreateConnection()
        {
            return new SqliteStandInConnection();
        }
    }

    internal class SqliteStandInConnection : DbConnection
    {
        private SqliteConnection mobjSqlite = new SqliteConnection();
        private string mstrConnection;

        public override string ConnectionString
        {
            get { return mstrConnection; }
            set
            {
                // The Jet or SQL Server connection string becomes the SQLite file's.
                mstrConnection = value;
                DbConnectionStringBuilder lobjBuilder = new DbConnectionStringBuilder();
                lobjBuilder.ConnectionString = value;
                object lobjCatalog;
                string lstrFile = lobjBuilder.TryGetValue("Initial Catalog", out lobjCatalog) ? lobjCatalog + ".sqlite" : (string)lobjBuilder["Data Source"];
                mobjSqlite.ConnectionString = "Data Source=" + lstrFile;
            }
        }

        public override string Database => mobjSqlite.Database;
        public override string DataSource => mobjSqlite.DataSource;
        public override string ServerVersion => mobjSqlite.ServerVersion;
        public override ConnectionState State => mobjSqlite.State;
        public override void ChangeDatabase(string pstrDatabase) => mobjSqlite.ChangeDatabase(pstrDatabase);
        public override void Open() => mobjSqlite.Open();
        public override void Close() => mobjSqlite.Close();
        protected override DbTransaction BeginDbTransaction(IsolationLevel penuLevel) => mobjSqlite.BeginTransaction(penuLevel);
        protected override DbCommand CreateDbCommand() => mobjSqlite.CreateCommand();
    }
}
