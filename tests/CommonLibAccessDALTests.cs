/*
 * Checks CommonLibAccessDAL through ICommonLibDAL: each test seeds rows with dataLibrary.Insert,
 * calls one or two methods and reads the tables back through DataLib. xUnit creates a new class
 * instance for every test, so the field initializer gives each test its own database from
 * TestDatabase.Create. Integer columns come back as long, which is why expected values are written
 * as 1L or 9L.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Bralerio.AppServices.DataAccess.AccessDAL.VMGold;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold;
using Xunit;

namespace Backend.Tests
{
    public class CommonLibAccessDALTests
    {
        private readonly DataLib dataLibrary = TestDatabase.Create();
        private readonly ICommonLibDAL commonLib;

        public CommonLibAccessDALTests()
        {
            commonLib = new CommonLibAccessDAL(dataLibrary);
        }

        /// <summary>
        /// First-column values in query order, so a whole column compares with one array.
        /// </summary>
        private object[] Column(string query)
        {
            return dataLibrary.GetDataTable(query).Rows.Cast<DataRow>().Select(row => row[0]).ToArray();
        }

        /// <summary>
        /// Columns added by name only are string columns, so a value such as 1 is held as "1".
        /// </summary>
        private static DataTable Table(string columns, params object[][] rows)
        {
            DataTable table = new DataTable();
            foreach (string column in columns.Split(','))
            {
                table.Columns.Add(column);
            }
            foreach (object[] row in rows)
            {
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Restores the previous culture even if the call throws, so a culture-dependent date
        /// format in the method shows up as a wrong or failing result.
        /// </summary>
        private static T InCulture<T>(string culture, Func<T> call)
        {
            CultureInfo current = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            try
            {
                return call();
            }
            finally
            {
                CultureInfo.CurrentCulture = current;
            }
        }

        [Fact]
        public void CreateTempTable_BothForms_MakeOrReplaceTheTableWithTheGivenIDs()
        {
            using (IDbConnection connection = dataLibrary.GetConnection())
            {
                // In all three calls the created table has one column, IDFld; the second call
                // replaces the table rather than adding to it, and an empty column name takes the
                // first column, MembID 11.
                Assert.Equal("TempGrouTable", commonLib.CreateTempTable(connection, "TempGrouTable", Table("IDFld", new object[] { 1 }, new object[] { 2 }), "IDFld"));
                Assert.Equal(new object[] { 1L, 2L }, Column("SELECT IDFld FROM TempGrouTable ORDER BY IDFld"));

                commonLib.CreateTempTable(connection, "TempGrouTable", Table("GrouID", new object[] { 3 }).DefaultView, "GrouID");
                Assert.Equal(new object[] { 3L }, Column("SELECT IDFld FROM TempGrouTable"));

                commonLib.CreateTempTable(connection, "TempMembTable", Table("MembID,GrouID", new object[] { 11, 1 }).DefaultView, "");
                Assert.Equal(new object[] { 11L }, Column("SELECT IDFld FROM TempMembTable"));
            }
        }

        [Fact]
        public void GetScheduleConfigAndGetSchedule_ReturnTheApplicationsSchedules()
        {
            // The second value is the application id; ApplicationName.VMGold is 1, so
            // configuration 3, of application 2, is left out of both queries below.
            dataLibrary.Insert("UCScheConf", "(1, 1, 3, '01/Jan/2026 10:00:00 AM')", "(2, 1, 4, '02/Jan/2026 10:00:00 AM')", "(3, 2, 4, '03/Jan/2026 10:00:00 AM')");

            Assert.Equal(new object[] { 1L, 2L }, commonLib.GetScheduleConfig(ApplicationName.VMGold).Rows.Cast<DataRow>().Select(row => row["ScheConfID"]));
            DataTable schedule = commonLib.GetSchedule(ApplicationName.VMGold, 2);
            Assert.Equal(4L, Assert.Single(schedule.Rows.Cast<DataRow>())["FreqTypeID"]);
            Assert.Empty(commonLib.GetSchedule(ApplicationName.VMGold, 3).Rows);
        }

        [Fact]
        public void SetNextRunDateTime_OneConfiguration_SetsItsNextRun()
        {
            dataLibrary.Insert("UCScheConf", "(1, 1, 3, '01/Jan/2026 10:00:00 AM')", "(2, 1, 3, '01/Jan/2026 10:00:00 AM')");
            DateTime nextRun = new DateTime(2026, 3, 5, 14, 30, 0);

            // Under fr-FR the next run is still stored as 5 March 14:30; only configuration 2
            // changes, its FreqTypeID becoming 5, while configuration 1 keeps 1 January 10:00.
            Assert.True(InCulture("fr-FR", () => commonLib.SetNextRunDateTime(2, 5, nextRun, true)));

            DataRow row = commonLib.GetSchedule(ApplicationName.VMGold, 2).Rows[0];
            Assert.Equal(nextRun, Convert.ToDateTime(row["NextRunDateTime"]));
            Assert.Equal(5L, row["FreqTypeID"]);
            Assert.Equal(new DateTime(2026, 1, 1, 10, 0, 0), Convert.ToDateTime(commonLib.GetSchedule(ApplicationName.VMGold, 1).Rows[0]["NextRunDateTime"]));
        }

        [Fact]
        public void SetNextRunDateTime_Table_UpdatesAllRowsOrNone()
        {
            dataLibrary.Insert("UCScheConf", "(1, 1, 3, '01/Jan/2026 10:00:00 AM')", "(2, 1, 3, '01/Jan/2026 10:00:00 AM')");
            DataTable configurations = commonLib.GetScheduleConfig(ApplicationName.VMGold);
            configurations.Rows[0]["NextRunDateTime"] = "2026-06-01 08:00:00";
            configurations.Rows[1]["NextRunDateTime"] = DBNull.Value;

            // The null in the second row makes the call throw, and the check below shows the first
            // row's change was not kept either: all rows or none.
            Assert.ThrowsAny<Exception>(() => commonLib.SetNextRunDateTime(configurations));
            Assert.All(commonLib.GetScheduleConfig(ApplicationName.VMGold).Rows.Cast<DataRow>(),
                row => Assert.Equal(new DateTime(2026, 1, 1, 10, 0, 0), Convert.ToDateTime(row["NextRunDateTime"])));

            configurations.Rows[1]["NextRunDateTime"] = "2026-07-01 20:00:00";
            // With both values set the same table succeeds, giving 1 June 08:00 and 1 July 20:00.
            Assert.True(InCulture("fr-FR", () => commonLib.SetNextRunDateTime(configurations)));
            Assert.Equal(new[] { new DateTime(2026, 6, 1, 8, 0, 0), new DateTime(2026, 7, 1, 20, 0, 0) },
                commonLib.GetScheduleConfig(ApplicationName.VMGold).Rows.Cast<DataRow>().Select(row => Convert.ToDateTime(row["NextRunDateTime"])));
        }

        [Fact]
        public void SaveScheduleHistory_KeepsRemarksWithAQuote()
        {
            DBParameters history = new DBParameters();
            history.Add("ScheduleConfigID", 4);
            history.Add("StartDate", new DateTime(2026, 2, 1, 9, 0, 0));
            history.Add("EndDate", new DateTime(2026, 2, 1, 9, 5, 0));
            history.Add("IsSuccess", true);
            // The apostrophe must reach Remarks unchanged; IsSuccess true reads back as 1.
            history.Add("Remarks", "Mail sent to O'Brien");

            Assert.True(InCulture("fr-FR", () => commonLib.SaveScheduleHistory(history)));

            DataRow row = Assert.Single(dataLibrary.GetDataTable("SELECT * FROM UCScheHist").Rows.Cast<DataRow>());
            Assert.Equal(new object[] { 4L, 1L, "Mail sent to O'Brien" }, new[] { row["ScheConfID"], row["IsSuccess"], row["Remarks"] });
            Assert.Equal(new DateTime(2026, 2, 1, 9, 5, 0), Convert.ToDateTime(row["EndDate"]));
        }

        [Fact]
        public void GetAutoGroupCode_OneForANewSeriesElseHighestPlusOne()
        {
            // With no groups every series starts at 1, the empty one too.
            Assert.Equal(1, commonLib.GetAutoGroupCode("WM03"));
            Assert.Equal(1, commonLib.GetAutoGroupCode(""));

            dataLibrary.Insert("UCGrouMast (GrouID, GrouCode)", "(1, 'WM0307')", "(2, 'WM0312')", "(3, 'WA5801')", "(4, '15')", "(5, '9')");

            // WM03 has 07 and 12 after the prefix, so 12 + 1 = 13; WA58 has 01, giving 2; WB12 has
            // no code and gets 1.
            Assert.Equal(13, commonLib.GetAutoGroupCode("WM03"));
            Assert.Equal(2, commonLib.GetAutoGroupCode("WA58"));
            Assert.Equal(1, commonLib.GetAutoGroupCode("WB12"));
            // An empty series yields 16, one more than the bare code 15.
            Assert.Equal(16, commonLib.GetAutoGroupCode(""));

            dataLibrary.Insert("UCGrouMast (GrouID, GrouCode)", "(6, '0107')", "(7, '0112')");
            // Series 01 takes codes 0107 and 0112, giving 13.
            Assert.Equal(13, commonLib.GetAutoGroupCode("01"));
        }

        [Fact]
        public void GetPageData_ReturnsTheAskedPageAndTheCount()
        {
            dataLibrary.Insert("UCGrouMast (GrouID, GrouName)", "(1, 'E')", "(2, 'D')", "(3, 'C')", "(4, 'B')", "(5, 'A')");
            ulong recordCount = 0;

            // WHERE GrouID > 1 leaves 2 to 5 in GrouID order; page 2 of size 2 holds the third and
            // fourth, 4 and 5, and the count is of the filtered rows, 4.
            DataTable page = commonLib.GetPageData("GrouID, GrouName", "UCGrouMast", "WHERE GrouID > 1", "", "ASC", 2, 2, true, ref recordCount, null, "GrouID");
            Assert.Equal(new object[] { 4L, 5L }, page.Rows.Cast<DataRow>().Select(row => row["GrouID"]));
            Assert.Equal(4UL, recordCount);

            // Five rows in pages of 2 leave only GrouID 5 on page 3.
            page = commonLib.GetPageData("GrouID, GrouName", "UCGrouMast", "", "", "ASC", 3, 2, true, ref recordCount, null, "GrouID");
            Assert.Equal(new object[] { 5L }, page.Rows.Cast<DataRow>().Select(row => row["GrouID"]));
            Assert.Equal(5UL, recordCount);

            // Sorted by GrouName descending, page 1 is E and D; with returnRecordCount false the
            // count keeps its earlier 5.
            page = commonLib.GetPageData("GrouID, GrouName", "UCGrouMast", "", "GrouName", "DESC", 1, 2, false, ref recordCount, null, "GrouID");
            Assert.Equal(new object[] { "E", "D" }, page.Rows.Cast<DataRow>().Select(row => row["GrouName"]));
            Assert.Equal(5UL, recordCount);
        }

        [Fact]
        public void GetPageData_GroupCodeOrdersMembersByIndexWithinTheGroup()
        {
            dataLibrary.Insert("UCGrouMast (GrouID, GrouCode)", "(1, 'B')", "(2, 'A')");
            dataLibrary.Insert("UCGrouDeta (GrouID, MembID, MembInde)", "(1, 11, 2)", "(1, 12, 1)", "(2, 21, 2)", "(2, 22, 1)");
            ulong recordCount = 0;

            // Ordering by GROUCODE sorts groups by code, A before B, and members within a group by
            // MembInde: 22 and 21 of group A, then 12; member 11 falls beyond the page of 3.
            DataTable page = commonLib.GetPageData("GrouCode, MembInde, MembID", "UCGrouMast AS A INNER JOIN UCGrouDeta AS B ON A.GrouID = B.GrouID", "", "GROUCODE", "ASC", 1, 3, true, ref recordCount, null, "MembID");

            Assert.Equal(new object[] { 22L, 21L, 12L }, page.Rows.Cast<DataRow>().Select(row => row["MembID"]));
            Assert.Equal(4UL, recordCount);
        }

        [Fact]
        public void SavePortfolioReport_SavesTheReport()
        {
            DBParameters report = new DBParameters();
            report.Add("GroupCode", "WM0301");
            report.Add("FilePath", "/reports/WM0301.pdf");
            report.Add("RepoTitl", "Portfolio");
            report.Add("ModiBy", 9);

            Assert.True(commonLib.SavePortfolioReport(report));

            // UCPortRepo holds exactly the four values, in the order GroupCode, FilePath,
            // RepoTitl, ModiBy.
            Assert.Equal(new object[] { "WM0301", "/reports/WM0301.pdf", "Portfolio", 9L }, dataLibrary.GetDataTable("SELECT * FROM UCPortRepo").Rows[0].ItemArray);
        }

        [Fact]
        public void Counts_CountUsersCustomersAndSubbrokers()
        {
            dataLibrary.Insert("UCUserMast", "(1)", "(2)");
            dataLibrary.Insert("UCGrouDeta (GrouID, MembID)", "(1, 11)", "(1, 12)", "(2, 21)");
            dataLibrary.Insert("UCSubbMast", "(7)");

            // Two users, three group members counted as customers, one subbroker.
            Assert.Equal(new[] { 2, 3, 1 }, new[] { commonLib.GetCurrentUserCount(), commonLib.GetCurrentCustomerCount(), commonLib.GetSubbrokerCount() });
        }

        [Fact]
        public void SaveBrowserSetting_ReplacesTheUsersSettingsAndFailsOnBadInput()
        {
            dataLibrary.Insert("UCCustBrowSett", "(5, 1, 'Old', 'Old', 'String', 1)", "(6, 1, 'Other', 'Other', 'String', 1)");
            // The two new rows replace user 5's old one, and Order is stored as OrderBy, so PAN
            // (1) precedes Name (2); user 6 is untouched.
            DataTable settings = Table("Select,ColumnsNames,ColumnsDBNames,ColumnsDataType,Order",
                new object[] { true, "Name", "ShorName", "String", 2 }, new object[] { false, "PAN", "PAN", "String", 1 });

            Assert.True(commonLib.SaveBrowserSetting(5, settings));
            Assert.Equal(new object[] { "PAN", "Name" }, Column("SELECT ColumnsNames FROM UCCustBrowSett WHERE UserId = 5 ORDER BY OrderBy"));
            Assert.Equal(new object[] { "Other" }, Column("SELECT ColumnsNames FROM UCCustBrowSett WHERE UserId = 6"));

            // Without Order the method returns false rather than throwing.
            settings.Columns.Remove("Order");
            Assert.False(commonLib.SaveBrowserSetting(5, settings));
        }

        [Fact]
        public void SaveTempCustBrowDeta_SavesEachValueAndFailsOnBadInput()
        {
            DataTable data = dataLibrary.GetDataTable("SELECT * FROM UCTempCustBrowDeta");
            DataRow input = data.Rows.Add();
            foreach (DataColumn column in data.Columns)
            {
                // Long columns get their ordinal, others "v" plus it, so a value saved in the
                // wrong column would show.
                input[column] = column.DataType == typeof(long) ? column.Ordinal : (object)("v" + column.Ordinal);
            }

            Assert.True(commonLib.SaveTempCustBrowDeta(7, data));

            DataRow saved = Assert.Single(dataLibrary.GetDataTable("SELECT * FROM UCTempCustBrowDeta").Rows.Cast<DataRow>());
            Assert.Equal(78, saved.ItemArray.Length);
            // All 78 columns are saved; the first holds the user id 7 in place of the input's own
            // value.
            Assert.Equal(new object[] { 7L }.Concat(input.ItemArray.Skip(1)), saved.ItemArray);

            data.Columns.Remove("Remarks");
            Assert.False(commonLib.SaveTempCustBrowDeta(7, data));
        }

        [Fact]
        public void UpdateTempCustBrowDeta_RunsTheStatementAndFailsOnBadInput()
        {
            dataLibrary.Insert("UCTempCustBrowDeta (UserId, Remarks)", "(7, 'old')");

            Assert.True(commonLib.UpdateTempCustBrowDeta("UPDATE UCTempCustBrowDeta SET Remarks = 'new' WHERE UserId = 7"));
            Assert.Equal(new object[] { "new" }, Column("SELECT Remarks FROM UCTempCustBrowDeta"));

            // A statement on a table that does not exist gives false instead of an exception.
            Assert.False(commonLib.UpdateTempCustBrowDeta("UPDATE NoSuchTable SET Remarks = 'new'"));
        }

        [Fact]
        public void GetGroupAddressIDs_ReturnsTheHeadsAddressIDsAndThrowsWithoutAddress()
        {
            dataLibrary.Insert("UCGrouMast (GrouID, HeadMembID)", "(1, 12)", "(2, 21)");
            dataLibrary.Insert("UCGrouAddr", "(1, 11, 100, 200)", "(1, 12, 101, 201)");

            // Group 1's head is member 12, so its IDs 101 and 201 come back, not member 11's.
            Assert.Equal(new object[] { 101L, 201L }, commonLib.GetGroupAddressIDs(1).ItemArray);
            // Group 2's head 21 has no address row, and the lookup throws rather than returning
            // null.
            Assert.Throws<IndexOutOfRangeException>(() => commonLib.GetGroupAddressIDs(2));
        }

        [Fact]
        public void UpdateHeadMember_SetsTheHeadAndWhoChangedIt()
        {
            dataLibrary.Insert("UCGrouMast (GrouID, HeadMembID)", "(1, 11)", "(2, 21)");

            // Runs under en-GB; ModiOn is read with the invariant culture and must fall within the
            // last minute.
            Assert.True(InCulture("en-GB", () => commonLib.UpdateHeadMember(1, 12, 99)));

            DataRow row = dataLibrary.GetDataTable("SELECT HeadMembID, ModiBy, ModiOn FROM UCGrouMast WHERE GrouID = 1").Rows[0];
            Assert.Equal(new object[] { 12L, 99L }, new[] { row["HeadMembID"], row["ModiBy"] });
            Assert.InRange(Convert.ToDateTime(row["ModiOn"], CultureInfo.InvariantCulture), DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Equal(new object[] { 21L }, Column("SELECT HeadMembID FROM UCGrouMast WHERE GrouID = 2"));
        }
    }
}
