// Stand-in for System.Data.OleDb.OleDbTransaction (Windows-only): a transaction of the SQLite database
// that stands in for the Access database.
using System.Data;
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Transaction begun on an OleDbConnection
    /// </summary>
    public sealed class OleDbTransaction : DbTransaction
    {
        #region Private Members
        private readonly OleDbConnection connection;
        #endregion Private Members

        #region Constructor
        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction engine)
        {
            this.connection = connection;
            // Disposing this never disposes Engine, unlike the real class, which rolls back.
            Engine = engine;
        }
        #endregion

        /// <summary>
        /// The SQLite transaction that stands in for the Access one
        /// </summary>
        internal SqliteTransaction Engine { get; }

        public override IsolationLevel IsolationLevel => Engine.IsolationLevel;
        protected override DbConnection DbConnection => connection;

        public override void Commit()
        {
            Engine.Commit();
        }

        public override void Rollback()
        {
            Engine.Rollback();
        }
    }
}
