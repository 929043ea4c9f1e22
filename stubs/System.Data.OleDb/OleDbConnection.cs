// Stand-in for System.Data.OleDb.OleDbConnection and the Access (Jet/ACE) database engine behind it,
// which are Windows-only. The Data Source file is a SQLite database; Microsoft.Data.Sqlite does the SQL work.
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Connection to the database file named by "Data Source" in an OLE DB connection string
    /// </summary>
    public sealed class OleDbConnection : DbConnection
    {
        #region Private Members
        private string connectionString = "";
        #endregion Private Members

        #region Constructor
        /// <summary>
        /// Connection for the given OLE DB connection string (Provider=...;Data Source=file)
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }
        #endregion

        /// <summary>
        /// The SQLite connection that stands in for the Access database
        /// </summary>
        internal SqliteConnection Engine { get; private set; }

        public override string ConnectionString { get => connectionString; set => connectionString = value; }
        public override string Database => "";
        public override string DataSource => Convert.ToString(new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"]);
        public override string ServerVersion => Engine?.ServerVersion;
        public override ConnectionState State => Engine == null ? ConnectionState.Closed : Engine.State;

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public override void Open()
        {
            Engine = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DataSource, Pooling = false }.ToString());
            Engine.Open();
        }

        public override void Close()
        {
            Engine?.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new OleDbTransaction(this, Engine.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Engine?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
