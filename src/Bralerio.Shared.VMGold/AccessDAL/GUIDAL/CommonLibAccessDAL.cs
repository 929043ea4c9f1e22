using System;
using Bralerio.AppServices.DataAccess.IDAL.VMGold;
using System.Data.OleDb;
using Bralerio.Shared.DataAccess;
using System.Data;
using Bralerio.Shared.VMGold;
using Bralerio.Shared;
using System.Text;
using System.Configuration;

namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold
{
    /// <summary>
    /// Declaration of Operations related to Common Library for AccessDAL
    /// </summary>
    public class CommonLibAccessDAL : ICommonLibDAL
    {
        #region Private Members
        /// <summary>
        /// Shared DataLib handed in by the constructor. Every CommonLib built by the methods below
        /// wraps this same instance, and the direct queries in this class also run on it.
        /// </summary>
        private DataLib dataLibrary = null;
        #endregion Private Members

        #region Constructor
        /// <summary>
        ///overloaded constructor initializing object of DataLibrary
        /// </summary>
        /// <param name="datalib">pass "DataLibrary" object</param>
        public CommonLibAccessDAL(Shared.DataAccess.DataLib datalib)
        {
            // Stored as given without a null check, so every later call depends on the caller
            // passing a live DataLib.
            dataLibrary = datalib;
        }
        #endregion

        #region ICommonDALSql Members
        /// <summary>
        /// Create temporary table with given Table Name
        /// </summary>
        /// <param name="conn">Connection used to create the table</param>
        /// <param name="tableName">Table Name</param>
        /// <param name="tblID">Data Table which have ID</param>
        /// <param name="columnName">Column Name as in "IDFLD"</param>
        /// <returns>If temporary table created successfully it will return temporary table name else it will return "" </returns>
        public string CreateTempTable(IDbConnection conn, string tableName, DataTable tblID, string columnName)
        {
            string tempTableName = "";
            CommonLib _commonLib = null;
            try
            {
                // A fresh CommonLib is built on each call and released in the finally, so no state
                // carries over from one call to the next through this class.
                _commonLib = new CommonLib(dataLibrary);
                // The name handed back comes from CommonLib unchanged. Errors from it propagate to
                // the caller rather than producing the empty default.
                tempTableName = _commonLib.CreateTempTable(conn, tableName, tblID, columnName);
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return tempTableName;
        }

        /// <summary>
        /// Create temporary table with given Table Name
        /// </summary>
        /// <param name="conn">Connection used to create the table</param>
        /// <param name="tableName">TableName</param>
        /// <param name="viewID">Data View which have IDS</param>
        /// <param name="columnName">Column Name as in "IDFLD"</param>
        /// <returns>If temporary table created successfully it will return temporary table name else it will return "" </returns>
        public string CreateTempTable(IDbConnection conn, string tableName, DataView viewID, string columnName)
        {
            string tempTableName = "";
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                // This is the DataView overload. GetMail uses it, passing the default view of its
                // TempGrouTable.
                tempTableName = _commonLib.CreateTempTable(conn, tableName, viewID, columnName);
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return tempTableName;
        }

        #endregion

        #region ICommonLibDAL Members

        /// <summary>
        /// Gets Schedule Configuration for given applicationName
        /// </summary>
        /// <param name="applicationName">Name of the Application</param>
        /// <returns>Schedule Configuration</returns>
        public DataTable GetScheduleConfig(Shared.VMGold.ApplicationName applicationName)
        {
            DataTable scheduleConfig = null;
            string query = "";
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                // The application is sent as the number returned by GetHashCode(), so schedule
                // configuration rows must be stored under that same number for this lookup to find
                // them.
                query = "EXECUTE spScheduleConfigGet " + applicationName.GetHashCode().ToString();
                scheduleConfig = dataLibrary.GetDataTable(query);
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
                _commonLib = null;
            }
            return scheduleConfig;
        }


        /// <summary>
        /// Gets Schedule for given schedule Id and application name
        /// </summary>
        /// <param name="applicationName">Name of the Application</param>
        /// <param name="scheduleId">Id of the Schedule</param>
        /// <returns>Schedule</returns>
        public DataTable GetSchedule(Shared.VMGold.ApplicationName applicationName, int scheduleId)
        {
            DataTable schedule = null;
            string query = "";
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                // The arguments are the application number, then the schedule id, separated by a
                // comma. An application value of 3 and schedule 15 give "EXECUTE spScheduleGet
                // 3,15".
                query = "EXECUTE spScheduleGet " + applicationName.GetHashCode().ToString() + "," + scheduleId.ToString();
                schedule = dataLibrary.GetDataTable(query);
            }
            catch (OleDbException)
            {
                throw;
            }
            catch
            {
                throw;
            }
            return schedule;
        }

        /// <summary>
        /// Set next runtime for Schedule Configuration
        /// </summary>
        /// <param name="scheduleConfigId">Id of the Schedule Configuration</param>
        /// <param name="frequencyTypeId">Id of the Frequency Type e.g. Minute, Hourly,Daily and Monthly</param>
        /// <param name="nextRunDateTime">Next Run Date and Time</param>
        /// <param name="isUpdateNextRunDateTime">Whether next run date and time to be updated</param>
        /// <returns>True if success else false</returns>
        public bool SetNextRunDateTime(int scheduleConfigId, int frequencyTypeId, DateTime nextRunDateTime, bool isUpdateNextRunDateTime)
        {
            StringBuilder query = null;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                query = new StringBuilder();
                query.Append("EXECUTE spScheduleUpdateNextRunDate ");
                query.Append(scheduleConfigId.ToString() + ",");
                query.Append(frequencyTypeId.ToString() + ",");
                // Formatted with the invariant culture, so the month is always the English
                // abbreviation and the hour uses a 12-hour clock with AM or PM. For example,
                // 14:07:09 becomes 02:07:09 PM. The value is wrapped in single quotes and followed
                // by a comma.
                query.Append("'" + nextRunDateTime.ToString("dd/MMM/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture) + "',");
                // Convert.ToByte turns true into 1 and false into 0. It is the last argument, so
                // no comma follows it.
                query.Append(Convert.ToByte(isUpdateNextRunDateTime));

                // The whole EXECUTE statement is sent as command text. For example, ids 7 and 2
                // with the flag set give "EXECUTE spScheduleUpdateNextRunDate 7,2,'<formatted
                // date>',1".
                dataLibrary.ExecuteNonQuery(CommandType.Text, query.ToString());

                // Reached only when the statement did not throw. Every failure leaves through the
                // rethrowing catch blocks, so this overload never returns false.
                return true;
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
                query = null;
                _commonLib = null;
            }
        }


        /// <summary>
        /// Set next run date and time for given schedule configuration
        /// </summary>
        /// <param name="scheduleConfig">schedule Configuration Data Table</param>
        /// <returns>True if success else false</returns>
        public bool SetNextRunDateTime(DataTable scheduleConfig)
        {
            bool isSuccess = false;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                // The result of CommonLib is passed back as is, and exceptions reach the caller
                // unchanged.
                isSuccess = _commonLib.SetNextRunDateTime(scheduleConfig);
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return isSuccess;
        }

        /// <summary>
        /// Save Schedule History
        /// </summary>
        /// <param name="scheduleHistory">Schedule History Parameters</param>
        /// <returns>True if success else false</returns>
        public bool SaveScheduleHistory(DBParameters scheduleHistory)
        {
            bool isSuccess = false;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                isSuccess = _commonLib.SaveScheduleHistory(scheduleHistory);
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return isSuccess;
        }

        /// <summary>
        /// Get auto generated group code, if not present then return 1, otherwise maximum + 1
        /// </summary>
        /// <param name="series">series like WM03, WM45, WA58 etc., Mention Minimum 2 characters</param>
        /// <returns>Generated group Id</returns>
        public int GetAutoGroupCode(string series)
        {
            Int32 autoGroupCode = 0;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                // Code generation is left to CommonLib. Series is passed on without any length
                // check here, even though the summary asks for at least two characters.
                autoGroupCode = _commonLib.GetAutoGroupCode(series);
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return autoGroupCode;
        }

        public void DropTempTable(IDbConnection conn, string tableName)
        {
        }

        /// <summary>
        /// Used to check exists of same group member short name combination
        /// </summary>
        /// <param name="grouID">Which Member related to Which Group</param>
        /// <param name="membID">Unique Member ID</param>
        /// <param name="shortName">Short Name (which you search whether exists or not)</param>
        /// <returns>True</returns>
        public bool IsGroupMemberShortNameUnique(int grouID, int membID, string shortName)
        {
            return (true);
        }

        /// <summary>
        /// Used to check whether the PAN Number is unique
        /// </summary>
        /// <param name="panNumber">PAN Number</param>
        /// <returns>True</returns>
        public bool IsPANUnique(string panNumber)
        {
            return (true);
        }
        /// <summary>
        /// Used to check exists of same group member PAN,Mobile number combination
        /// </summary>
        /// <param name="panNumber">PAN Number</param>
        /// <param name="mobnumber">Mobile Number</param>
        /// <param name="emailid">Email ID</param>
        public DataTable IsPanMobUnique(string panNumber, string mobnumber, string emailid)
        {
            DataTable result = null;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                result = _commonLib.IsPanMobUnique(panNumber, mobnumber, emailid);
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return result;
        }

        public int GetCustomerReferance(DBParameters parameters, ApplicationName applicationName)
        {
            return 0;
        }
        /// <summary>
        /// Generic method for getting Paging data for SELECT.
        /// </summary>
        /// <param name="selectClause">Columns to be populated(SELECT clause)</param>
        /// <param name="fromClause">FROM clause</param>
        /// <param name="whereClause">WHERE clause</param>
        /// <param name="orderByColumn">The column to sort on</param>
        /// <param name="sortOrder">A field indicating whether successive order is ascending or descending</param> 
        /// <param name="currentPage">The index of the current page</param>
        /// <param name="pageSize">Number of rows per page</param>
        /// <param name="returnRecordCount">Specifies whether the total number of record to be returnd</param>
        /// <param name="recordCount">Specifies the total number of records in an unsigned integer</param>
        /// <returns>On successful execution, paging data is returned, else null</returns>
        public DataTable GetPageData(string selectClause, string fromClause, string whereClause, string orderByColumn, string sortOrder, int currentPage, int pageSize, bool returnRecordCount, ref ulong recordCount, Object filterBy, string primaryKeyColumn, bool isFromMobile = false)
        {
            DataTable dtExp = null;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);

                // recordCount is forwarded by ref, so whatever CommonLib writes to it reaches the
                // caller's variable.
                dtExp = _commonLib.GetPageData(selectClause, fromClause, whereClause, orderByColumn, sortOrder, currentPage, pageSize, returnRecordCount, ref recordCount, filterBy, primaryKeyColumn);
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return dtExp;
        }

        public DataTable GetBusinessWidgetData(string StartDate, string EndDate)
        {
            DataTable dtExp = null;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);

                dtExp = _commonLib.GetBusinessWidgetData(StartDate, EndDate);
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return dtExp;
        }

        public DataTable GetBookProfitStopLossWidgetData()
        {
            DataTable dtExp = null;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);

                dtExp = _commonLib.GetBookProfitStopLossWidgetData();
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return dtExp;
        }

        public DataTable GetPageData(bool usePaging, string id, string whereClause, string orderByColumn, string sortOrder, int currentPage, int pageSize, bool returnRecordCount, ref ulong recordCount, Object filterBy, string flag)
        {
            DataTable dt = null;
            return dt;
        }

        public DataTable GetGetCustomerBrowserSettingData(int UserID)
        {
            DataTable dtGetCustomerBrowserSetting = null;
            return dtGetCustomerBrowserSetting;
        }

        public DataTable GetCRMGrouMast()
        {
            DataTable dtSIP = null;
            return dtSIP;
        }
        public DataTable GetRMMast()
        {
            DataTable dtSIP = null;
            return dtSIP;
        }

        public DataTable GetTempCustBrowDeta(int UserID)
        {
            DataTable dtGetCustomerBrowserSetting = null;
            return dtGetCustomerBrowserSetting;
        }

        public DataTable GetSIPPurchaseWidget(bool ISPURCHASE)
        {
            DataTable dt = null;
            return dt;
        }

        #region UCBrokRepoChek

        /// <summary>
        /// save pdf data to Database 
        /// </summary>
        /// <param name="reportData">pdf Content</param>
        /// <returns>True if succes else False</returns>
        public bool SavePortfolioReport(DBParameters reportData)
        {
            // Needs no initial value: both catch blocks rethrow, so the return is reached only
            // after the assignment.
            bool success;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                success = _commonLib.SavePortfolioReport(reportData);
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
                _commonLib = null;
            }
            return success;
        }

        #endregion

        #region Make Ready to connect VmgoldWeb

        /// <summary>
        /// Update Email,PAN,Mob Process
        /// </summary>
        public bool UpdateInvestEmail(long GrouId, string EmailId, string PAN, string Mob)
        {
            bool isSuccess = false;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                // Email, PAN and mobile are passed through unchanged, with no format check at this
                // level.
                isSuccess = _commonLib.UpdateInvestEmail(GrouId, EmailId, PAN, Mob);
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
                _commonLib = null;
            }
            return isSuccess;
        }

        #region Named Methods

        public bool SaveLoggedInUserDataAccess(int UserID, int ApplID)
        {
            bool isSuccess = false;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                isSuccess = _commonLib.SaveLoggedInUserDataAccess(UserID, ApplID);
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
                _commonLib = null;
            }
            return isSuccess;
        }

        public int SaveLoggedInUserLoginDetails(int UserID, int ApplID, int processType)
        {
            // The int from CommonLib is passed back unchanged; its meaning is decided there.
            int isSuccess;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                isSuccess = _commonLib.SaveLoggedInUserLoginDetails(UserID, ApplID, processType);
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
                _commonLib = null;
            }
            return isSuccess;
        }

        public int GetCurrentUserCount()
        {
            int count;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                count = _commonLib.GetCurrentUserCount();
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return count;
        }
        public int GetCurrentCustomerCount()
        {
            int count;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                count = _commonLib.GetCurrentCustomerCount();
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return count;
        }

        public void DeleteLoggedInUserDataAccess(int UserID, int ApplID, int processType)
        {
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                // Nothing is returned, so failure is reported only by an exception.
                _commonLib.DeleteLoggedInUserDataAccess(UserID, ApplID, processType);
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
                _commonLib = null;
            }
        }

        public bool SaveBrowserSetting(int UserID, DataTable dt)
        {
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                // The value is returned from inside try, and the finally still runs before control
                // leaves the method.
                return _commonLib.SaveBrowserSetting(UserID, dt);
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
                _commonLib = null;
            }
        }

        public bool SaveTempCustBrowDeta(int UserID, DataTable dt)
        {
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                return _commonLib.SaveTempCustBrowDeta(UserID, dt);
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
                _commonLib = null;
            }
        }

        public bool UpdateTempCustBrowDeta(string Query)
        {
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                return _commonLib.UpdateTempCustBrowDeta(Query);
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
                _commonLib = null;
            }
        }

        public void UpdateActiveUserSQLSessionID(int logiUserSessID)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region UpdateUserManagementSetting

        /// <summary>
        /// This method is used to apply changes in UMS in VM Gold AppServices.
        /// </summary>
        /// <param name="applID"></param>
        /// <returns></returns>
        public bool ApplyUMS(int applID)
        {
            try
            {
                // Both ApplyUMS overloads end in ApplyUserMgmtSystem. This one passes null for the
                // transaction.
                return ApplyUserMgmtSystem(null, applID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method is used to apply changes in UMS in VM Gold AppServices.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="applID"></param>
        /// <returns></returns>
        public bool ApplyUMS(IDbTransaction transaction, int applID)
        {
            try
            {
                return ApplyUserMgmtSystem(transaction, applID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Make a Transaction or without transaction connection and apply changes in Gold AppServices.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="applID"></param>
        /// <returns></returns>
        private bool ApplyUserMgmtSystem(IDbTransaction transaction, int applID)
        {
            CommonLib _commonLib = null;
            bool isDataManipulated = false;

            try
            {
                _commonLib = new CommonLib(dataLibrary);

                if (transaction == null)
                {
                    isDataManipulated = _commonLib.ApplyUMS(applID);
                }
                else
                {
                    isDataManipulated = _commonLib.ApplyUMS(applID);
                }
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
                _commonLib = null;
            }
            return isDataManipulated;
        }
        #endregion

        /// <summary>
        /// To get Address IDs from UCGrouAddr table
        /// </summary>
        /// <param name="groupID">The selected group</param>
        /// <returns>A Data Row of Address IDs</returns>
        public DataRow GetGroupAddressIDs(int groupID)
        {
            DataRow drAddressIDs = null;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                // Whatever row CommonLib returns, including null, is handed back as is.
                drAddressIDs = _commonLib.GetGroupAddressIDs(groupID);
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return drAddressIDs;
        }

        /// <summary>
        /// Updates the HeadMember Table in UCGrouMast
        /// </summary>
        /// <param name="groupID">The selected Group</param>
        /// <param name="memberID">The selected Member</param>
        /// <param name="userID">The logged in user</param>
        /// <returns>Success of operation. TRUE on success.</returns>
        public bool UpdateHeadMember(int groupID, int memberID, int userID)
        {
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                return (_commonLib.UpdateHeadMember(groupID, memberID, userID));
            }
            catch
            {
                throw;
            }
        }

        public int InsertGoogleDriveDocLog(string docName, string gDriveDocID, string docType, string primKeyValue, int docLogID)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public DataTable GetGDocsFileID()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #region UCIFAMast
        /// <summary>
        /// to get the license deatils
        /// </summary>
        /// <param name="ifaid"></param>
        /// <returns></returns>
        public DataSet GetLicenseDetails(string ifaid)
        {
            throw new Exception("The method or operation is not implemented.");
        } 
        #endregion

        public DataTable GetTotalInward(string startdate, string enddate, string type, string filterquery)
        {
            DataTable dt = null;
            return dt;
        }

        public DataSet GetTotalSumm(string startdate, string enddate, string type, string filterquery)
        {
            DataSet dset = null;
            return dset;
        }

        public DataSet GetMembDatails(string startdate, string enddate)
        {
            DataSet dset = null;
            return dset;
        }

        public int SaveLoggedInUserLoginDetails(int UserID, int ApplID, int processType, string ipAddress)
        {
            int isSuccess;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                // Same as the three-argument overload, with the client IP address also passed to
                // CommonLib.
                isSuccess = _commonLib.SaveLoggedInUserLoginDetails(UserID, ApplID, processType, ipAddress);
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
                _commonLib = null;
            }
            return isSuccess;
        }

        public int GetSubbrokerCount()
        {
            int count;
            CommonLib _commonLib = null;
            try
            {
                _commonLib = new CommonLib(dataLibrary);
                count = _commonLib.GetSubbrokerCount();
            }
            catch
            {
                throw;
            }
            finally
            {
                _commonLib = null;
            }
            return count;
        }

        public DataSet GetOTPList(string startdate, string enddate)
        {
            DataSet dset = null;
            return dset;
        }


        public DataSet GetVersion(string IFAID, string TYPE)
        {
            DataSet dset = null;
            return dset;
        }

        #endregion

        #endregion
    }
}
