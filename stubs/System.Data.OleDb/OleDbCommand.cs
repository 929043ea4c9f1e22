// Stand-in for System.Data.OleDb.OleDbCommand and the Access (Jet/ACE) SQL it sends, which are Windows-only.
// Microsoft.Data.Sqlite runs the statements on the SQLite file that stands in for the Access database; on top,
// only the Jet features that the project's statements use: saved queries (CREATE PROCEDURE, EXECUTE name args,
// CommandType.StoredProcedure, db.owner.name, EXECUTE (@a)), SELECT TOP n, #date# literals and [file].Table.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Statement or saved query run on an OleDbConnection
    /// </summary>
    public sealed class OleDbCommand : DbCommand
    {
        #region Private Members
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private static readonly Regex CreateProcedure = new Regex(@"^\s*CREATE\s+PROCEDURE\s+(\w+)\s*(?:\(([^)]*)\))?\s*AS\s+(.*)$", Options);
        private static readonly Regex Execute = new Regex(@"^\s*EXECUTE\s+([\w.]+)\s*(.*)$", Options);
        private static readonly Regex ExecuteParameter = new Regex(@"^\s*EXECUTE\s*\(\s*(@\w+)\s*\)\s*$", Options);
        private static readonly Regex Argument = new Regex(@"\G\s*(?:'((?:[^']|'')*)'|([^,\s]+))\s*(?:,|$)", Options);
        private static readonly Regex FileTable = new Regex(@"'(?:[^']|'')*'|\[([^\]]*[./\\][^\]]*)\]\.\w", Options);
        private static readonly Regex DateLiteral = new Regex(@"'(?:[^']|'')*'|#([^#']*)#", Options);
        private static readonly Regex Top = new Regex(@"'(?:[^']|'')*'|\bSELECT\s+TOP\s+(\d+)\s+", Options);
        private static readonly Regex Parenthesis = new Regex(@"'(?:[^']|'')*'|[()]", Options);
        private readonly SqliteCommand parameterHolder = new SqliteCommand();
        #endregion Private Members

        public override string CommandText { get; set; } = "";
        /// <summary>
        /// CommandTimeout starts at 0 and is never passed to the SQLite command here, whereas
        /// OleDbCommand defaults to 30 seconds and applies the timeout.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection => parameterHolder.Parameters;
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Cancel does nothing in this stub, whereas OleDbCommand asks the provider to cancel the
        /// running command.
        /// </summary>
        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new OleDbParameter(null, null);
        }

        public override int ExecuteNonQuery()
        {
            return Run(command => command.ExecuteNonQuery());
        }

        public override object ExecuteScalar()
        {
            return Run(command => command.ExecuteScalar());
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Run(command => command.ExecuteReader(behavior));
        }

        #region Private methods
        /// <summary>
        /// Runs the command on the SQLite database, reporting its errors as OleDbException
        /// </summary>
        private T Run<T>(Func<SqliteCommand, T> execute)
        {
            // Parameters are bound by name here, ignoring case, so order does not matter; the OLE
            // DB provider binds them by position and ignores their names.
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (SqliteParameter parameter in parameterHolder.Parameters)
            {
                values[parameter.ParameterName] = parameter.Value;
            }
            try
            {
                return execute(Build(CommandType == CommandType.StoredProcedure ? "EXECUTE " + CommandText : CommandText, values));
            }
            catch (SqliteException exception)
            {
                throw new OleDbException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The SQLite command for a Jet statement: a saved query's creation or run, or any other statement
        /// </summary>
        private SqliteCommand Build(string text, Dictionary<string, object> values)
        {
            Match match = CreateProcedure.Match(text);
            if (match.Success)
            {
                return NewCommand("CREATE TABLE IF NOT EXISTS StandInSavedQueries (Name text PRIMARY KEY COLLATE NOCASE, Parameters text, Statement text);"
                    + " INSERT INTO StandInSavedQueries VALUES ($name, $parameters, $statement)",
                    new Dictionary<string, object> { ["$name"] = match.Groups[1].Value, ["$parameters"] = match.Groups[2].Value, ["$statement"] = match.Groups[3].Value });
            }
            match = Execute.Match(text);
            if (match.Success)
            {
                return SavedQuery(match.Groups[1].Value, match.Groups[2].Value, values);
            }
            return NewCommand(Jet(text), values);
        }

        /// <summary>
        /// The saved query "name" (or "db.owner.name"), with its parameters taken from the arguments by position, else by name from values
        /// </summary>
        private SqliteCommand SavedQuery(string name, string arguments, Dictionary<string, object> values)
        {
            string[] names = null;
            string statement = "";
            int position = 0;

            name = name.Substring(name.LastIndexOf('.') + 1);
            using (SqliteDataReader reader = NewCommand("SELECT Parameters, Statement FROM StandInSavedQueries WHERE Name = $name", new Dictionary<string, object> { ["$name"] = name }).ExecuteReader())
            {
                if (!reader.Read())
                {
                    throw new OleDbException("The saved query '" + name + "' does not exist.", null);
                }
                names = reader.GetString(0).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                statement = reader.GetString(1);
            }
            foreach (Match argument in Argument.Matches(arguments))
            {
                if (position >= names.Length)
                {
                    throw new OleDbException("Too many arguments for the saved query '" + name + "'.", null);
                }
                values[names[position++]] = argument.Groups[1].Success ? argument.Groups[1].Value.Replace("''", "'")
                    : long.TryParse(argument.Groups[2].Value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long number) ? number : argument.Groups[2].Value;
            }
            Match execute = ExecuteParameter.Match(statement);
            if (execute.Success)
            {
                return Build(Convert.ToString(values[execute.Groups[1].Value]), new Dictionary<string, object>());
            }
            return NewCommand(Jet(statement), values);
        }

        /// <summary>
        /// Jet SQL as SQLite's: [file].Table attaches the file, #date# is text, SELECT TOP n takes LIMIT n
        /// </summary>
        private string Jet(string text)
        {
            foreach (Match file in FileTable.Matches(text).Where(match => match.Groups[1].Success))
            {
                Dictionary<string, object> values = new Dictionary<string, object> { ["$file"] = file.Groups[1].Value };
                if (Convert.ToInt64(NewCommand("SELECT COUNT(*) FROM pragma_database_list WHERE name = $file", values).ExecuteScalar()) == 0)
                {
                    NewCommand("ATTACH DATABASE $file AS $file", values).ExecuteNonQuery();
                }
            }
            text = DateLiteral.Replace(text, match => match.Groups[1].Success ? "'" + match.Groups[1].Value + "'" : match.Value);

            for (Match top = LastTop(text); top != null; top = LastTop(text))
            {
                int start = top.Index + top.Length;
                int end = text.Length;
                int depth = 0;
                foreach (Match token in Parenthesis.Matches(text, start))
                {
                    if (token.Value == "(")
                    {
                        depth++;
                    }
                    else if (token.Value == ")" && depth-- == 0)
                    {
                        end = token.Index;
                        break;
                    }
                }
                text = text.Substring(0, top.Index) + "SELECT " + text.Substring(start, end - start) + " LIMIT " + top.Groups[1].Value + text.Substring(end);
            }
            return text;
        }

        /// <summary>
        /// The last SELECT TOP n outside quoted text, innermost where they nest
        /// </summary>
        private static Match LastTop(string text)
        {
            return Top.Matches(text).LastOrDefault(match => match.Groups[1].Success);
        }

        /// <summary>
        /// SQLite command on this command's connection and transaction, with the values bound by name
        /// </summary>
        private SqliteCommand NewCommand(string text, Dictionary<string, object> values)
        {
            // A command without a connection fails here with NullReferenceException, whereas
            // OleDbCommand throws InvalidOperationException before it runs.
            SqliteCommand command = ((OleDbConnection)Connection).Engine.CreateCommand();
            command.Transaction = (Transaction as OleDbTransaction)?.Engine;
            command.CommandText = text;
            foreach (KeyValuePair<string, object> value in values)
            {
                command.Parameters.AddWithValue(value.Key, value.Value ?? DBNull.Value);
            }
            return command;
        }
        #endregion
    }
}
