// Stand-in for System.Data.OleDb.OleDbException (Windows-only): the error that the database engine reports.
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>
    /// Error reported by the database engine
    /// </summary>
    public sealed class OleDbException : DbException
    {
        /// <summary>
        /// The real OleDbException also exposes an Errors collection; this stub has none.
        /// </summary>
        internal OleDbException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
