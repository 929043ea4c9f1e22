/*
 * Creates two databases from the schema script, seeds one with two groups and three members, then
 * runs three data-access methods on it and prints what they return. Build deletes any file of the
 * given name and replays the script into a fresh DataLib, so each run starts from empty tables.
 * CommonLibAccessDAL and GetMailData share the seeded library and so read and write the same file.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using Bralerio.AppServices.DataAccess.AccessDAL.VMGold;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;

namespace Example
{
    /// <summary>
    /// Builds a database from the shipped schema and runs a few methods of the data-access layer on it
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            DataLib dataLibrary = Build("VMGold.db");
            // The returned library is not kept; the call only leaves a freshly built database at
            // the path configured under TempDBPath.
            Build(ConfigurationManager.AppSettings["TempDBPath"]);
            // Access SQL takes one row an INSERT
            dataLibrary.ExecuteNonQuery(CommandType.Text, "INSERT INTO UCGrouMast (GrouID, GrouCode, GrouName, HeadMembID) VALUES (1, 'WM0301', 'Rao family', 11)");
            dataLibrary.ExecuteNonQuery(CommandType.Text, "INSERT INTO UCGrouMast (GrouID, GrouCode, GrouName, HeadMembID) VALUES (2, 'WM0302', 'Sen family', 21)");
            dataLibrary.ExecuteNonQuery(CommandType.Text, "INSERT INTO UCGrouDeta (GrouID, MembID, IsCorp, ShorName, FirsName, LastName, BusiEmaiTo, BusiEmai, PAEmai) VALUES "
                + "(1, 11, 0, 'Asha', 'Asha', 'Rao', 3, 'asha@example.in', 'pa@example.in')");
            dataLibrary.ExecuteNonQuery(CommandType.Text, "INSERT INTO UCGrouDeta (GrouID, MembID, IsCorp, ShorName, FirsName, LastName, BusiEmaiTo, BusiEmai, PAEmai) VALUES "
                + "(1, 12, 0, 'Ravi', 'Ravi', 'Rao', 1, 'ravi@example.in', '')");
            dataLibrary.ExecuteNonQuery(CommandType.Text, "INSERT INTO UCGrouDeta (GrouID, MembID, IsCorp, ShorName, FirsName, LastName, BusiEmaiTo, BusiEmai, PAEmai) VALUES "
                + "(2, 21, 0, 'Mira', 'Mira', 'Sen', 1, 'mira@example.in', '')");

            ICommonLibDAL commonLib = new CommonLibAccessDAL(dataLibrary);
            Console.WriteLine("GetAutoGroupCode(\"WM03\"): " + commonLib.GetAutoGroupCode("WM03"));

            DBParameters report = new DBParameters();
            report.Add("GroupCode", "WM0301");
            report.Add("FilePath", "Reports/WM0301.pdf");
            report.Add("RepoTitl", "Portfolio of the Rao family");
            report.Add("ModiBy", 1);
            Console.WriteLine("SavePortfolioReport: " + commonLib.SavePortfolioReport(report));

            // The selection passes group IDs in a table named TempGrouTable with a GrouID column;
            // only group 1 is asked for.
            DataSet selection = new DataSet();
            selection.Tables.Add("TempGrouTable").Columns.Add("GrouID", typeof(int));
            selection.Tables["TempGrouTable"].Rows.Add(1);
            ICommonGUISQLDAL mailData = new GetMailData(dataLibrary);
            foreach (DataRow row in mailData.GetMailDataSet(selection).Tables["REMailIDTable"].Rows)
            {
                // Each row of REMailIDTable carries a Group Code, a short name and the MailTo and
                // CCTo addresses, printed as they come.
                Console.WriteLine("GetMailDataSet: group " + row["Group Code"] + ", " + row["ShorName"] + ", to " + row["MailTo"] + ", cc " + row["CCTo"]);
            }
        }

        /// <summary>
        /// A new database in the given file, built from the shipped schema
        /// </summary>
        private static DataLib Build(string file)
        {
            // File.Delete does not throw when the file is absent, so a first run works too;
            // removing an old file lets the script start from no tables.
            File.Delete(file);
            DataLib dataLibrary = new DataLib("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + file, "VMGold");
            // The script is split on every semicolon and each piece runs as its own command; blank
            // pieces, such as the one after the last semicolon, are skipped by the check below.
            foreach (string statement in File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Database", "VMGold.sql")).Split(';'))
            {
                if (statement.Trim() != "")
                {
                    dataLibrary.ExecuteNonQuery(CommandType.Text, statement);
                }
            }
            return dataLibrary;
        }
    }
}
