/*
 * Checks how GetMailData.GetMailDataSet builds its mail-address DataSet from a seeded database of
 * three groups and four members. Group IDs go in through a TempGrouTable, and the test reads back
 * the REMailIDTable rows. With groups selected, only those groups' heads come back, with To and CC
 * addresses. With none selected, every member of every group comes back.
 */
using System.Configuration;
using System.Data;
using System.Linq;
using Bralerio.AppServices.DataAccess.AccessDAL.VMGold;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using Bralerio.Shared.DataAccess;
using Xunit;

namespace Backend.Tests
{
    public class GetMailDataTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a newly built database file
        /// with a random name, seeded by the constructor.
        /// </summary>
        private readonly DataLib dataLibrary = TestDatabase.Create();

        public GetMailDataTests()
        {
            // Each group's HeadMembID matches one member row below. Group 1 also has a second
            // member, 12, whose PA address is empty.
            dataLibrary.Insert("UCGrouMast (GrouID, GrouCode, GrouName, HeadMembID)", "(1, 'WM0301', 'One', 11)", "(2, 'WM0302', 'Two', 21)", "(3, 'WM0303', 'Three', 31)");
            dataLibrary.Insert("UCGrouDeta (GrouID, MembID, IsCorp, ShorName, FirsName, LastName, BusiEmaiTo, BusiEmai, PAEmai)",
                "(1, 11, 0, 'Asha', 'Asha', 'Rao', 1, 'asha@b.in', 'pa1@b.in')", "(1, 12, 0, 'Ravi', 'Ravi', 'Rao', 1, 'ravi@b.in', '')",
                "(2, 21, 0, 'Mira', 'Mira', 'Sen', 3, 'mira@b.in', 'pa2@b.in')", "(3, 31, 0, 'Ken', 'Ken', 'Ito', 2, 'ken@b.in', 'pa3@b.in')");
        }

        /// <summary>
        /// With no IDs, the table is still created but has no rows; the second test uses this for
        /// the none-selected case.
        /// </summary>
        private static DataSet Selected(params int[] groupIDs)
        {
            DataSet parameters = new DataSet();
            DataTable groups = parameters.Tables.Add("TempGrouTable");
            groups.Columns.Add("GrouID", typeof(int));
            foreach (int groupID in groupIDs)
            {
                groups.Rows.Add(groupID);
            }
            return parameters;
        }

        [Fact]
        public void GetMailDataSet_SelectedGroups_GivesTheirHeadsMailAddresses()
        {
            TestDatabase.Create(ConfigurationManager.AppSettings["TempDBPath"]);
            ICommonGUISQLDAL mailData = new GetMailData(dataLibrary);

            DataSet mail = mailData.GetMailDataSet(Selected(2, 3));

            Assert.Equal("REMailIDData", mail.DataSetName);
            DataTable table = mail.Tables["REMailIDTable"];
            Assert.Equal(typeof(bool), table.Columns["chkbox"].DataType);
            // Group 2's head has BusiEmaiTo 3, which puts the business address in To and the PA
            // address in CC. Group 3's head has 2, which puts the PA address in To and leaves CC
            // empty, hence the double space. Sorting makes row order irrelevant.
            Assert.Equal(new[] { "2 21 mira@b.in pa2@b.in False", "3 31 pa3@b.in  False" },
                table.Rows.Cast<DataRow>().Select(row => string.Join(" ", row["LookUpID"], row["MembID"], row["MailTo"], row["CCTo"], row["chkbox"])).OrderBy(row => row));
        }

        [Fact]
        public void GetMailDataSet_NoneSelected_GivesEveryGroupsMembers()
        {
            DataSet mail = new GetMailData(dataLibrary).GetMailDataSet(Selected());

            // LookUpID holds boxed longs, so object equality needs 1L rather than 1. Group 1
            // appears twice, once for each of its members.
            Assert.Equal(new object[] { 1L, 1L, 2L, 3L }, mail.Tables["REMailIDTable"].Rows.Cast<DataRow>().Select(row => row["LookUpID"]).OrderBy(id => id));
        }
    }
}
