// Stand-in for System.Data.OleDb.OleDbParameter and OleDbType (Windows-only): a parameter passed by name
// to the SQLite database that stands in for the Access database.
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Data types of OleDbParameter that the callers name
    /// </summary>
    public enum OleDbType
    {
        Integer,
        VarChar
    }

    /// <summary>
    /// Parameter of an OleDbCommand, bound by its name
    /// </summary>
    public sealed class OleDbParameter : SqliteParameter
    {
        public OleDbParameter(string name, object value) : base(name, value)
        {
        }

        public OleDbParameter(string name, OleDbType dataType) : base(name, null)
        {
        }

        public OleDbParameter(string name, OleDbType dataType, int size) : base(name, null)
        {
            Size = size;
        }
    }
}
