/*
 * Builds the recipient list for group mailings. GetMailData is the public entry point and makes a
 * fresh GetMail for each call. GetMailDataSet copies the chosen group IDs into a temporary table
 * through CommonLibAccessDAL, filters UCGrouMast joined to UCGrouDeta by that table, and returns
 * one row per group and member grouping with the mail-to and CC addresses picked from each
 * member's settings. Every returned row carries a Boolean chkbox column set to false.
 * GetMailPaging takes no data from the database.
 */
using System;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using System.Data.OleDb;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using System.Data;
using System.Configuration;
using System.Text;

namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold
{
    #region GetMail

    /// <summary>
    /// Used For Getting values related to MailSetting
    /// </summary>
    internal class GetMail
    {
        #region Private Members
        private CommonLibAccessDAL commonLibOLEDBDAL;
        private DataLib dataLibrary = null;
        #endregion Private Members

        #region Constructor
        /// <summary>
        ///overloaded constructor initializing object of DataLibrary
        /// </summary>
        /// <param name="datalib">pass "DataLibrary" object</param>
        internal GetMail(DataLib datalib)
        {
            dataLibrary = datalib;
        }
        #endregion
        internal DataSet GetMailDataSet(DataSet parameters)
        {
            StringBuilder query = new StringBuilder();
            string whereClause = "";
            string tempDBPath = "";
            DataView dvGrou;
            IDbConnection connection = null;

            try
            {
                // The field is set at the start of each call and cleared in finally, so it holds a
                // value only while this method runs.
                commonLibOLEDBDAL = new CommonLibAccessDAL(dataLibrary);

                // The same connection is passed to both the temp-table creation and the main
                // query, so the query reads the temp table on the connection that filled it.
                connection = dataLibrary.GetConnection();

                // The parameter set must hold a table named TempGrouTable. Its GrouID column
                // supplies the groups to include.
                dvGrou = parameters.Tables["TempGrouTable"].DefaultView;
                tempDBPath = ConfigurationManager.AppSettings["TempDBPath"];

                if (dvGrou != null && dvGrou.Count != 0)
                {
                    // The subquery below reads IDFLD from a temp table of the same name, so the
                    // table name and the column name must stay in step with CreateTempTable. The
                    // filter also keeps only each group's head member, because A.Headmembid must
                    // equal B.MembID.
                    string grouTempTable = commonLibOLEDBDAL.CreateTempTable(connection, "[" + tempDBPath + "].TempGrouTable", dvGrou, "GrouID");
                    whereClause = " Where (A.GrouID IN (Select  IDFLD From [" + tempDBPath + "].TempGrouTable ) and A.Headmembid = B.MembID)";
                }
                else
                    commonLibOLEDBDAL.DropTempTable(connection, "TempGrouTable");

                // The leading 0 becomes the unchecked selection flag for each row, and it is
                // converted to Boolean further down.
                query.Append("SELECT 0 as chkbox,A.GrouID AS LookUpID,Max(A.GrouCode) AS [Group Code],Max(A.GrouName) AS GrouName, ");
                query.Append("B.Gender,B.Salutation AS Description,B.ShorName AS ShorName1,");
                // For a corporate member (IsCorp = 1), ShorName is FullName. For anyone else it is
                // LastName.
                query.Append("IIF(B.IsCorp = 1,MAX(B.FullNAme),Max(B.LastName)) AS ShorName,");
                // MailTo is BusiEmai when BusiEmaiTo is 1 or 3, PAEmai when it is 2, and empty
                // otherwise. CCTo is PAEmai only when BusiEmaiTo is 3. For example, BusiEmaiTo = 3
                // sends mail to BusiEmai with a copy to PAEmai.
                query.Append("Max(B.MembID) AS MembID,MAX(IIF(B.BusiEmaiTo = 1 OR B.BusiEmaiTo = 3,B.BusiEmai,"); 
                query.Append("IIF(B.BusiEmaiTo = 2,B.PAEmai,'') )) AS MailTo,Max(IIF(B.BusiEmaiTo = 3,B.PAEmai,'')) AS CCTo,");
                query.Append("B.FirsName,B.LastName ");
                query.Append("FROM(UCGrouMast AS A LEFT JOIN UCGrouDeta AS B ON A.GrouID = B.GrouID)");
                query.Append(whereClause);
                query.Append("GROUP BY A.GrouID, B.IsCorp, B.ShorName,B.FirsName,B.LastName,B.Gender,B.Salutation ");
              

                DataTable tableToImport = dataLibrary.GetDataTable(connection, query.ToString(), "REMailIDTable");
                DataSet dataSetExport = new DataSet("REMailIDData");
                
                    // Clone copies only the schema. The chkbox type is changed while the table is
                    // still empty, because a column's DataType cannot change once the table holds
                    // rows. ImportRow then converts each 0 to false.
                    DataTable tableExport = tableToImport.Clone();
                    tableExport.Columns["chkbox"].DataType = typeof(Boolean);
                    foreach (DataRow importRow in tableToImport.Rows)
                    {
                        tableExport.ImportRow(importRow);
                    }

                    tableExport.TableName = "REMailIDTable";
                    dataSetExport.Tables.Add(tableExport);

                return dataSetExport;
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
            finally
            {
                commonLibOLEDBDAL = null;
            }
        }

        /// <summary>
        /// Get Mail Group records with pagination
        /// </summary>
        /// <param name="dbParam">Input Parameters</param>
        /// <returns>Dataset</returns>
        internal DataSet GetMailPaging(DBParameters dbParam)
        {

            // The result is an empty DataSet with no tables, whatever dbParam holds.
            DataSet Dataset = new DataSet();
            return Dataset;
        } 
    }
    #endregion

    #region GetMailData

    /// <summary>
    /// Used to get mail data
    /// </summary>
    public class GetMailData : ICommonGUISQLDAL
    {
        #region Private Members
        private DataLib dataLibrary = null;
        #endregion Private Members

        #region Constructor
        /// <summary>
        ///overloaded constructor initializing object of DataLibrary
        /// </summary>
        /// <param name="datalib">pass "DataLibrary" object</param>
        public GetMailData(DataLib datalib)
        {
            dataLibrary = datalib;
        }
        #endregion
 
        #region ICommonGUISqlDAL Members
        /// <summary>
        /// Get Mail Group records
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns>Dataset</returns>
        public DataSet GetMailDataSet(DataSet parameters)
        {
            DataSet mailData = null;
            GetMail _getMail = null;
            try
            {
                // Each call gets a new GetMail, so its per-call field is never shared between
                // calls.
                _getMail = new GetMail(dataLibrary);

                mailData = _getMail.GetMailDataSet(parameters);
            }
            catch
            {
                throw;
            }
            finally
            {
                _getMail = null;
            }
            return mailData;
        }

        /// <summary>
        /// Get Mail Group records with pagination
        /// </summary>
        /// <param name="dbParams"></param>
        /// <returns>Dataset</returns>
        public DataSet GetMailPaging(DBParameters dbParams)
        {
            DataSet mailData = null;
            GetMail _getMail = null;
            try
            {
                _getMail = new GetMail(dataLibrary);

                mailData = _getMail.GetMailPaging(dbParams);
            }
            catch
            {
                throw;
            }
            finally
            {
                _getMail = null;
            }
            return mailData;
        }
        #endregion
    }
    #endregion

}
