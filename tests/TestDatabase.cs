using System;
using System.Data;
using System.IO;
using Bralerio.Shared.DataAccess;

namespace Backend.Tests
{
    /// <summary>
    /// A fresh database built from the shipped schema through DataLib
    /// </summary>
    internal static class TestDatabase
    {
        internal static DataLib Create(string file = null)
        {
            // A random name keeps tests from sharing one file.
            file = file ?? Guid.NewGuid().ToString("N") + ".db";
            File.Delete(file);
            DataLib dataLib = new DataLib("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + file, "VMGold");
            // Splitting on every semicolon means the schema must not have one inside a literal or
            // a statement.
            foreach (string statement in File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Database", "VMGold.sql")).Split(';'))
            {
                // Skips the blank text after the last semicolon.
                if (statement.Trim() != "")
                {
                    dataLib.ExecuteNonQuery(CommandType.Text, statement);
                }
            }
            return dataLib;
        }

        /// <summary>
        /// Puts the rows in the table, one INSERT a row as Access SQL takes them
        /// </summary>
        internal static void Insert(this DataLib dataLib, string table, params string[] rows)
        {
            foreach (string row in rows)
            {
                // The row text goes straight into the SQL, so it must be a full parenthesised
                // value list.
                dataLib.ExecuteNonQuery(CommandType.Text, "INSERT INTO " + table + " VALUES " + row);
            }
        }
    }
}
