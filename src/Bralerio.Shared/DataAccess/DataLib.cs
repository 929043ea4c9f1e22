using System;
using System.Data;
using System.Data.OleDb;

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// ADO.NET helper for the database in use, over OLE DB connections
    /// </summary>
    public class DataLib
    {
        #region Private Members
        private string connectionString = "";
        #endregion Private Members

        #region Constructor
        /// <summary>
        /// overloaded constructor initializing the connection string and the database in use
        /// </summary>
        /// <param name="connectionString">OLE DB connection string as in "Provider=...;Data Source=file"</param>
        /// <param name="dbInUse">Name of the database in use</param>
        public DataLib(string connectionString, string dbInUse)
        {
            this.connectionString = connectionString;
            DBInUse = dbInUse;
        }
        #endregion

        /// <summary>
        /// Name of the database in use
        /// </summary>
        public string DBInUse { get; }

        /// <summary>
        /// Opens a connection that the caller keeps
        /// </summary>
        /// <returns>Open connection</returns>
        public IDbConnection GetConnection()
        {
            OleDbConnection connection = new OleDbConnection(connectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Creates a command on a newly opened connection
        /// </summary>
        /// <returns>Command</returns>
        public IDbCommand CreateCommand()
        {
            return GetConnection().CreateCommand();
        }

        /// <summary>
        /// Gets the rows of the query
        /// </summary>
        /// <param name="query">Query</param>
        /// <returns>Rows of the query</returns>
        public DataTable GetDataTable(string query)
        {
            return Execute(null, null, CommandType.Text, query, new IDbDataParameter[0], command => Fill(command, "Table"));
        }

        /// <summary>
        /// Gets the rows of the query on the given connection
        /// </summary>
        /// <param name="conn">Open connection</param>
        /// <param name="query">Query</param>
        /// <param name="tableName">Name of the table returned</param>
        /// <returns>Rows of the query</returns>
        public DataTable GetDataTable(IDbConnection conn, string query, string tableName)
        {
            return Execute(conn, null, CommandType.Text, query, new IDbDataParameter[0], command => Fill(command, tableName));
        }

        /// <summary>
        /// Runs the statement with the given parameters
        /// </summary>
        /// <returns>Number of rows affected</returns>
        public int ExecuteNonQuery(CommandType commandType, string commandText, params IDbDataParameter[] parameters)
        {
            return Execute(null, null, commandType, commandText, parameters, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// Runs the statement on the given connection
        /// </summary>
        /// <returns>Number of rows affected</returns>
        public int ExecuteNonQuery(IDbConnection conn, CommandType commandType, string commandText)
        {
            return Execute(conn, null, commandType, commandText, new IDbDataParameter[0], command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// Runs the statement in the given transaction
        /// </summary>
        /// <returns>Number of rows affected</returns>
        public int ExecuteNonQuery(IDbTransaction transaction, CommandType commandType, string commandText)
        {
            return Execute(transaction.Connection, transaction, commandType, commandText, new IDbDataParameter[0], command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// Runs the statement
        /// </summary>
        /// <returns>First column of the first row</returns>
        public object ExecuteScalar(CommandType commandType, string commandText)
        {
            return Execute(null, null, commandType, commandText, new IDbDataParameter[0], command => command.ExecuteScalar());
        }

        /// <summary>
        /// Runs the statement with the given parameters
        /// </summary>
        /// <returns>DataSet holding the rows</returns>
        public DataSet ExecuteDataset(CommandType commandType, string commandText, params IDbDataParameter[] parameters)
        {
            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(Execute(null, null, commandType, commandText, parameters, command => Fill(command, "Table")));
            return dataSet;
        }

        #region Private methods
        /// <summary>
        /// Runs the command on the given connection, else on one of its own that it closes
        /// </summary>
        private T Execute<T>(IDbConnection conn, IDbTransaction transaction, CommandType commandType, string commandText, IDbDataParameter[] parameters, Func<IDbCommand, T> execute)
        {
            IDbConnection ownConnection = null;
            IDbCommand command = null;
            try
            {
                if (conn == null)
                {
                    conn = ownConnection = GetConnection();
                }
                command = conn.CreateCommand();
                command.Transaction = transaction;
                command.CommandType = commandType;
                command.CommandText = commandText;
                foreach (IDbDataParameter parameter in parameters)
                {
                    command.Parameters.Add(new OleDbParameter(parameter.ParameterName, parameter.Value));
                }
                return execute(command);
            }
            catch
            {
                throw;
            }
            finally
            {
                command?.Dispose();
                command = null;
                ownConnection?.Dispose();
                ownConnection = null;
            }
        }

        /// <summary>
        /// Fills a table with the rows of the command, without key or unique constraints
        /// </summary>
        private static DataTable Fill(IDbCommand command, string tableName)
        {
            DataTable table = new DataTable(tableName);
            IDataReader reader = null;
            object[] values = null;
            try
            {
                reader = command.ExecuteReader();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                }
                while (reader.Read())
                {
                    values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
                return table;
            }
            catch
            {
                throw;
            }
            finally
            {
                reader?.Dispose();
                reader = null;
                values = null;
            }
        }
        #endregion
    }
}
