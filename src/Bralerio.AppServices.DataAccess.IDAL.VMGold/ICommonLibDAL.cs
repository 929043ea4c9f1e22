using System;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.VMGold;

namespace Bralerio.AppServices.DataAccess.IDAL.VMGold
{
    /// <summary>
    /// Declaration of Operations related to Common Library
    /// </summary>
    public interface ICommonLibDAL
    {
        #region Temporary Tables
        /// <summary>Create temporary table with given Table Name, one row per ID of the Data Table</summary>
        string CreateTempTable(IDbConnection conn, string tableName, DataTable tblID, string columnName);
        /// <summary>Create temporary table with given Table Name, one row per ID of the Data View</summary>
        string CreateTempTable(IDbConnection conn, string tableName, DataView viewID, string columnName);
        /// <summary>Drop temporary table with given Table Name</summary>
        void DropTempTable(IDbConnection conn, string tableName);
        #endregion

        #region Schedules
        /// <summary>Gets Schedule Configuration for given applicationName</summary>
        DataTable GetScheduleConfig(ApplicationName applicationName);
        /// <summary>Gets Schedule for given schedule Id and application name</summary>
        DataTable GetSchedule(ApplicationName applicationName, int scheduleId);
        /// <summary>Set next runtime for Schedule Configuration</summary>
        bool SetNextRunDateTime(int scheduleConfigId, int frequencyTypeId, DateTime nextRunDateTime, bool isUpdateNextRunDateTime);
        /// <summary>Set next run date and time for given schedule configuration</summary>
        bool SetNextRunDateTime(DataTable scheduleConfig);
        /// <summary>Save Schedule History</summary>
        bool SaveScheduleHistory(DBParameters scheduleHistory);
        #endregion

        #region Groups and Members
        /// <summary>Get auto generated group code, if not present then return 1, otherwise maximum + 1</summary>
        int GetAutoGroupCode(string series);
        /// <summary>Used to check exists of same group member short name combination</summary>
        bool IsGroupMemberShortNameUnique(int grouID, int membID, string shortName);
        /// <summary>Used to check whether the PAN Number is unique</summary>
        bool IsPANUnique(string panNumber);
        /// <summary>Used to check exists of same group member PAN,Mobile number combination</summary>
        DataTable IsPanMobUnique(string panNumber, string mobnumber, string emailid);
        /// <summary>Gets the customer reference</summary>
        int GetCustomerReferance(DBParameters parameters, ApplicationName applicationName);
        /// <summary>To get Address IDs from UCGrouAddr table</summary>
        DataRow GetGroupAddressIDs(int groupID);
        /// <summary>Updates the HeadMember Table in UCGrouMast</summary>
        bool UpdateHeadMember(int groupID, int memberID, int userID);
        /// <summary>Update Email,PAN,Mob Process</summary>
        bool UpdateInvestEmail(long GrouId, string EmailId, string PAN, string Mob);
        #endregion

        #region Paging and Widgets
        /// <summary>Generic method for getting Paging data for SELECT</summary>
        DataTable GetPageData(string selectClause, string fromClause, string whereClause, string orderByColumn, string sortOrder, int currentPage, int pageSize, bool returnRecordCount, ref ulong recordCount, Object filterBy, string primaryKeyColumn, bool isFromMobile = false);
        /// <summary>Paging data by id</summary>
        DataTable GetPageData(bool usePaging, string id, string whereClause, string orderByColumn, string sortOrder, int currentPage, int pageSize, bool returnRecordCount, ref ulong recordCount, Object filterBy, string flag);
        /// <summary>Business widget data</summary>
        DataTable GetBusinessWidgetData(string StartDate, string EndDate);
        /// <summary>Book profit and stop loss widget data</summary>
        DataTable GetBookProfitStopLossWidgetData();
        /// <summary>SIP purchase widget data</summary>
        DataTable GetSIPPurchaseWidget(bool ISPURCHASE);
        /// <summary>Total inward</summary>
        DataTable GetTotalInward(string startdate, string enddate, string type, string filterquery);
        /// <summary>Total summary</summary>
        DataSet GetTotalSumm(string startdate, string enddate, string type, string filterquery);
        /// <summary>Member details</summary>
        DataSet GetMembDatails(string startdate, string enddate);
        /// <summary>OTP list</summary>
        DataSet GetOTPList(string startdate, string enddate);
        /// <summary>Version</summary>
        DataSet GetVersion(string IFAID, string TYPE);
        #endregion

        #region Browser Settings
        /// <summary>Customer browser setting data of the user</summary>
        DataTable GetGetCustomerBrowserSettingData(int UserID);
        /// <summary>Replaces the user's customer browser settings</summary>
        bool SaveBrowserSetting(int UserID, DataTable dt);
        /// <summary>Temporary customer browser data of the user</summary>
        DataTable GetTempCustBrowDeta(int UserID);
        /// <summary>Saves the temporary customer browser data of the user</summary>
        bool SaveTempCustBrowDeta(int UserID, DataTable dt);
        /// <summary>Runs the given update of the temporary customer browser data</summary>
        bool UpdateTempCustBrowDeta(string Query);
        /// <summary>CRM group master</summary>
        DataTable GetCRMGrouMast();
        /// <summary>RM master</summary>
        DataTable GetRMMast();
        #endregion

        #region Reports
        /// <summary>save pdf data to Database</summary>
        bool SavePortfolioReport(DBParameters reportData);
        /// <summary>Logs a Google Drive document</summary>
        int InsertGoogleDriveDocLog(string docName, string gDriveDocID, string docType, string primKeyValue, int docLogID);
        /// <summary>Google Docs file IDs</summary>
        DataTable GetGDocsFileID();
        /// <summary>to get the license deatils</summary>
        DataSet GetLicenseDetails(string ifaid);
        #endregion

        #region Users
        /// <summary>Saves the logged in user's data access</summary>
        bool SaveLoggedInUserDataAccess(int UserID, int ApplID);
        /// <summary>Saves the logged in user's login details</summary>
        int SaveLoggedInUserLoginDetails(int UserID, int ApplID, int processType);
        /// <summary>Saves the logged in user's login details with the IP address</summary>
        int SaveLoggedInUserLoginDetails(int UserID, int ApplID, int processType, string ipAddress);
        /// <summary>Deletes the logged in user's data access</summary>
        void DeleteLoggedInUserDataAccess(int UserID, int ApplID, int processType);
        /// <summary>Updates the active user's SQL session ID</summary>
        void UpdateActiveUserSQLSessionID(int logiUserSessID);
        /// <summary>Count of the current users</summary>
        int GetCurrentUserCount();
        /// <summary>Count of the current customers</summary>
        int GetCurrentCustomerCount();
        /// <summary>Count of the subbrokers</summary>
        int GetSubbrokerCount();
        /// <summary>This method is used to apply changes in UMS in VM Gold AppServices.</summary>
        bool ApplyUMS(int applID);
        /// <summary>This method is used to apply changes in UMS in VM Gold AppServices, in the given transaction.</summary>
        bool ApplyUMS(IDbTransaction transaction, int applID);
        #endregion
    }
}
