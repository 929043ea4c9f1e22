/*
 * Builds SQL text or stored-procedure calls for the data layer and hands each one to the shared
 * DataLib supplied at construction. Some members issue inline statements over OLE DB: temp key
 * tables, schedule bookkeeping, group codes, paged selects and head-member updates. Others build
 * three-part procedure names from DBSettings and pass SqlClient parameters. Temp key tables must
 * be created and read on the same connection that is passed in. Paging depends on a mirrored pair
 * of ORDER BY clauses. SaveBrowserSetting, UpdateTempCustBrowDeta and SaveTempCustBrowDeta turn
 * any exception into false, while the other database methods let exceptions propagate unchanged.
 */
using System;
using System.Linq;
using System.Text;
using Bralerio.Shared.DataAccess;
using System.Data.OleDb;
using System.Data;
using Bralerio.Shared.VMGold;
using Bralerio.Shared;

namespace Bralerio.AppServices.DataAccess.AccessDAL.VMGold
{
    /// <summary>
    /// Holds no state of its own besides the DataLib passed to the constructor, so the connection,
    /// command and transaction handling used by every query method is whatever that object
    /// provides.
    /// </summary>
    class CommonLib
    {
        #region Private Variables

        /// <summary>
        /// Set once by the constructor and never reassigned. Every method dereferences it without a
        /// null check, so a null DataLib surfaces as a NullReferenceException on the first database
        /// call.
        /// </summary>
        DataLib dataLibrary = null;

        #endregion
        /// <summary>
        /// Stores the caller's DataLib as is. Nothing is opened or queried here, so construction
        /// cannot fail on database errors.
        /// </summary>
        internal CommonLib(DataLib datalib)
        {
            this.dataLibrary = datalib;
        }

        #region Private methods
        /// <summary>
        /// Prepares an empty one-column table named exactly tableName on conn and returns that same
        /// name. Any existing table of that name is dropped first, so running twice with one name
        /// replaces the earlier contents instead of failing on CREATE.
        /// </summary>
        private string CreateTemp(System.Data.IDbConnection conn, string tableName)
        {
            string createTempQuery = "";
            string dropTempQuery = "";
            string tempTableName = tableName;
            try
            {

                dropTempQuery = "Drop Table " + tempTableName;
                try
                {
                    // The drop runs first and its OleDbException is swallowed, because on a first
                    // run there is no table to drop. An exception of any other type from the drop
                    // still escapes to the caller.
                    this.dataLibrary.ExecuteNonQuery(conn, System.Data.CommandType.Text, dropTempQuery);
                }
                catch (OleDbException)
                {
                    // the table does not exist yet: there is nothing to drop
                }
                // The single int column IDFld is what the inserts in both CreateTempTable
                // overloads fill by position, so every key written there must be an integer.
                createTempQuery = "CREATE TABLE " + tempTableName + " ( IDFld int)";
                this.dataLibrary.ExecuteNonQuery(conn, System.Data.CommandType.Text, createTempQuery);

            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            return tempTableName;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// it's becomes it''s. A null value becomes an empty string rather than throwing.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// Loads the key values of tblID into a freshly created temp table on conn, one INSERT per
        /// row, and returns the table name so the caller can join against it on that same
        /// connection. An empty tblID yields an empty table. Exceptions from the create or from any
        /// insert propagate unchanged; throw; keeps the original stack trace.
        /// </summary>
        internal string CreateTempTable(System.Data.IDbConnection conn, string tableName, System.Data.DataTable tblID, string columnName)
        {
            string tempTableName = "";
            string insertQuery = "";
            string keyVal = "";
            try
            {
                tempTableName = CreateTemp(conn, tableName);

                //create a list of the key exceptions
                foreach (DataRow dr in tblID.Rows)
                {
                    // An empty or null columnName reads the first column by position, so a
                    // single-column table works without naming it. Otherwise the named column must
                    // exist in tblID, or the DataRow indexer throws ArgumentException.
                    if (columnName == "" || columnName == null)
                    {
                        keyVal = dr[0].ToString();
                    }

                    else
                    {
                        keyVal = dr[columnName].ToString();
                    }

                    //save the key 
                    insertQuery = "Insert Into " + tempTableName + " values  (" + keyVal + ")";
                    // The key text is placed without quotes: a row value of 42 produces Insert
                    // Into name values  (42). The text must therefore be an integer literal that
                    // the database accepts for IDFld.
                    this.dataLibrary.ExecuteNonQuery(conn, System.Data.CommandType.Text, insertQuery);
                }

            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            return tempTableName;
        }

        /// <summary>
        /// Gives the same result as the DataTable overload, but writes only the rows visible
        /// through viewID's row filter, in the view's sort order. It walks the view by index and
        /// reads each DataRowView's underlying Row.
        /// </summary>
        internal string CreateTempTable(System.Data.IDbConnection conn, string tableName, System.Data.DataView viewID, string columnName)
        {
            string tempTableName = "";
            string keyVal = null;
            string insertQuery = null;
            int viewRecordCount = 0;
            try
            {
                tempTableName = CreateTemp(conn, tableName);

                // Count is read once before the loop, and rows are then fetched by position. The
                // view must therefore keep the same rows while the keys are being inserted.
                viewRecordCount = viewID.Count;
                //create a list of the key exceptions
                for (int i = 0; i < viewRecordCount; i++)

                {

                    if (columnName == "" || columnName == null)
                    {
                        keyVal = viewID[i].Row[0].ToString();
                    }

                    else
                    {
                        keyVal = viewID[i].Row[columnName].ToString();
                    }

                    //save the key 
                    insertQuery = "Insert Into " + tempTableName + " values  (" + keyVal + ")";
                    this.dataLibrary.ExecuteNonQuery(conn, System.Data.CommandType.Text, insertQuery);
                }

            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            return tempTableName;
        }






        /// <summary>
        /// Runs spScheduleConfigGet with the application's numeric value and returns the table
        /// DataLib builds from the result. Exceptions propagate unchanged.
        /// </summary>
        internal System.Data.DataTable GetScheduleConfig(ApplicationName applicationName)
        {
            System.Data.DataTable scheduleConfig = null;
            String commandQuery = "";

            try
            {

                // For an enum backed by int, GetHashCode returns the member's numeric value. The
                // procedure therefore receives a number such as 3 rather than the member's name.
                commandQuery = "EXECUTE spScheduleConfigGet " + applicationName.GetHashCode().ToString();

                scheduleConfig = dataLibrary.GetDataTable(commandQuery);

            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            return scheduleConfig;
        }
        /// <summary>
        /// Does the same lookup as GetScheduleConfig, narrowed to one schedule. The two integers
        /// are appended comma-separated: application value 2 and scheduleId 15 give EXECUTE
        /// spScheduleGet 2,15.
        /// </summary>
        internal System.Data.DataTable GetSchedule(ApplicationName applicationName, int scheduleId)
        {
            System.Data.DataTable scheduleConfig = null;
            String commandQuery = "";
            try
            {
                commandQuery = "EXECUTE spScheduleGet " + applicationName.GetHashCode().ToString() + "," + scheduleId.ToString();

                scheduleConfig = dataLibrary.GetDataTable(commandQuery);
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            return scheduleConfig;
        }
        /// <summary>
        /// Updates one schedule's next run through spScheduleUpdateNextRunDate with four positional
        /// arguments. It returns true whenever the statement is sent without an exception; a
        /// failure is never reported as false but propagates to the caller.
        /// </summary>
        internal Boolean SetNextRunDateTime(Int32 scheduleConfigId, Int32 frequencyTypeId, DateTime nextRunDateTime, Boolean isUpdateNextRunDateTime)
        {
            System.Text.StringBuilder commandQuery = null;
            try
            {
                commandQuery = new StringBuilder();
                commandQuery.Append("EXECUTE spScheduleUpdateNextRunDate ");
                commandQuery.Append(scheduleConfigId.ToString() + ",");
                commandQuery.Append(frequencyTypeId.ToString() + ",");
                // The invariant culture keeps the month abbreviation and the AM/PM marker in
                // English whatever the server's culture is. The pattern is day, three-letter month
                // and four-digit year, then a 12-hour clock, and the tt marker keeps afternoon
                // times distinct from morning ones.
                commandQuery.Append("'" + nextRunDateTime.ToString("dd/MMM/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture) + "',");
                // Convert.ToByte turns the flag into 1 or 0, which StringBuilder appends as a
                // digit. The procedure thus receives a bit-style numeric argument.
                commandQuery.Append(Convert.ToByte(isUpdateNextRunDateTime));

                dataLibrary.ExecuteNonQuery(System.Data.CommandType.Text, commandQuery.ToString());

            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                commandQuery = null;
            }
            return true;
        }
        /// <summary>
        /// Applies spScheduleUpdateNextRunDate to every row of scheduleConfig inside one
        /// transaction. Either all rows' next run times change, or on any exception the transaction
        /// is rolled back and the exception rethrown. Each row must carry ScheConfID, FreqTypeID
        /// and a NextRunDateTime that Convert.ToDateTime accepts. An empty table commits an empty
        /// transaction and returns true.
        /// </summary>
        internal Boolean SetNextRunDateTime(DataTable scheduleConfig)
        {
            System.Data.IDbTransaction dbTransaction = null;
            IDbConnection dbConnection = null;
            System.Text.StringBuilder commandQuery = null;

            try
            {

                dbConnection = dataLibrary.GetConnection();
                // The transaction is begun on the connection DataLib hands back. Each statement
                // then goes through the transaction overload of ExecuteNonQuery so that it runs
                // inside it.
                dbTransaction = dbConnection.BeginTransaction();

                foreach (DataRow dr in scheduleConfig.Rows)
                {
                    commandQuery = new StringBuilder();
                    commandQuery.Append("EXECUTE spScheduleUpdateNextRunDate ");
                    commandQuery.Append(dr["ScheConfID"].ToString() + ",");
                    commandQuery.Append(dr["FreqTypeID"].ToString() + ",");
                    commandQuery.Append("'" + Convert.ToDateTime(dr["NextRunDateTime"]).ToString("dd/MMM/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture) + "',");
                    // The last argument is fixed at 1, matching the single-row overload called
                    // with isUpdateNextRunDateTime set to true.
                    commandQuery.Append(1);

                    dataLibrary.ExecuteNonQuery(dbTransaction, System.Data.CommandType.Text, commandQuery.ToString());
                    commandQuery = null;
                }

                // The commit runs only after the loop finishes, so no row's change is kept unless
                // every row's statement succeeded.
                dbTransaction.Commit();

                return true;
            }
            catch (OleDbException)
            {
                // A rollback is attempted only once a connection was obtained. The exception then
                // propagates, so callers never receive false from this method.
                if (dbConnection != null)
                {
                    dbTransaction.Rollback();
                }
                throw;
            }
            catch (Exception)
            {
                if (dbConnection != null)
                {
                    dbTransaction.Rollback();
                }
                throw;
            }
            finally
            {
                commandQuery = null;
            }
        }
        /// <summary>
        /// Writes one history record through spScheduleHistorySave from five named entries of
        /// scheduleHistory: ScheduleConfigID, StartDate, EndDate, IsSuccess and Remarks. All
        /// conversions run before the statement is built, so an entry that cannot be converted
        /// throws before anything is sent.
        /// </summary>
        internal Boolean SaveScheduleHistory(DBParameters scheduleHistory)
        {
            System.Text.StringBuilder commandQuery = null;
            Int32 scheduleConfigId = 0;
            // The 1900 defaults are always overwritten by the conversions below before they are
            // used, so they are never sent.
            DateTime startDateTime = new DateTime(1900, 1, 1);
            DateTime endDateTime = new DateTime(1900, 1, 1);
            Byte isSuccess = 0;
            String remarks = "";

            try
            {
                commandQuery = new StringBuilder();

                scheduleConfigId = Convert.ToInt32(scheduleHistory.Item("ScheduleConfigID").Value);
                startDateTime = Convert.ToDateTime(scheduleHistory.Item("StartDate").Value);
                endDateTime = Convert.ToDateTime(scheduleHistory.Item("EndDate").Value);
                // IsSuccess is reduced to a byte: true converts to 1 and false to 0, and a number
                // above 255 throws OverflowException.
                isSuccess = Convert.ToByte(scheduleHistory.Item("IsSuccess").Value);
                remarks = Convert.ToString(scheduleHistory.Item("Remarks").Value);

                commandQuery.Append("EXECUTE spScheduleHistorySave ");
                commandQuery.Append(scheduleConfigId.ToString() + ",");
                commandQuery.Append("'" + startDateTime.ToString("dd/MMM/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture) + "',");
                commandQuery.Append("'" + endDateTime.ToString("dd/MMM/yyyy hh:mm:ss tt", System.Globalization.CultureInfo.InvariantCulture) + "',");
                commandQuery.Append(isSuccess.ToString() + ",");
                // Remarks is the only free text in the statement, so it alone goes through
                // EscapeSqlText. A missing remark converts to an empty string and is sent as an
                // empty quoted literal.
                commandQuery.Append("'" + EscapeSqlText(remarks) + "'");

                dataLibrary.ExecuteNonQuery(System.Data.CommandType.Text, commandQuery.ToString());
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }
        /// <summary>
        /// Returns the next group code for a series. The result is one more than the NewCode in the
        /// first returned row, or 1 when the procedure returns no rows; for example, NewCode 41
        /// gives 42.
        /// </summary>
        internal Int32 GetAutoGroupCode(String series)
        {

            string selectQry = "";
            DataTable tblCode = null;
            try
            {
                // Only an exactly empty series takes the blank-series procedure, sent as text. A
                // null series is not equal to "" and goes down the stored-procedure branch with
                // @Series set to null.
                if (series == "")
                {
                    selectQry = "EXECUTE spGroupCodeAutoGetForBlank ";
                    tblCode = dataLibrary.GetDataTable(selectQry);
                }
                else
                {
                    selectQry = "spGroupCodeAutoGet";
                    // Tables[0] assumes the procedure returns at least one result set. With none,
                    // the index throws and the exception propagates.
                    tblCode = dataLibrary.ExecuteDataset(System.Data.CommandType.StoredProcedure, selectQry, new OleDbParameter("@Series", series)).Tables[0];
                }

                if (tblCode.Rows.Count < 1)
                    return 1;

                // Convert.ToInt16 limits NewCode to the short range. A stored value above 32767
                // throws OverflowException and a DBNull NewCode throws InvalidCastException, so no
                // code is returned in either case.
                return (Convert.ToInt16(tblCode.Rows[0]["NewCode"]) + 1);
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                tblCode = null;

            }
        }

        internal void DropTempTable(System.Data.IDbConnection conn, string tableName)
        {
        }
        #region Validations

        public bool IsGroupMemberShortNameUnique(int grouID, int membID, string shortName)
        {
            return true;
        }

        internal bool IsPANUnique(string panNumber)
        {
            return true;
        }

        internal DataTable IsPanMobUnique(string panNumber, string mobnumber, string emailid)
        {
            System.Data.DataTable Errors = null;
            return Errors;
        }

        #endregion

        /// <summary>
        /// Returns one page of rows using nested TOP queries. The innermost select takes the first
        /// pageSize*currentPage rows in the requested order, the middle one reverses that order to
        /// keep the tail of the slice, and the outer one restores the requested order. currentPage
        /// is 1-based. When returnRecordCount is true, recordCount receives the total number of
        /// rows matching fromClause and whereClause; otherwise it is left as passed in.
        /// </summary>
        internal System.Data.DataTable GetPageData(string selectClause, string fromClause, string whereClause, string orderByColumn, string sortOrder, int currentPage, int pageSize, bool returnRecordCount, ref ulong recordCount, Object filterBy, string primaryKeyColumn)
        {
            System.Data.DataTable dt = null;
            System.Text.StringBuilder sqlCommand = null;
            string orderBy1 = "";
            string orderBy2 = "";
            string asc = " ASC ";
            string dec = " DESC ";
            long rowsLeft = 0;
            IDbCommand selectCmd = null;

            // Only the exact trimmed text DESC flips the direction, by swapping the two suffixes
            // so that orderBy1 sorts descending and orderBy2 ascending. Any other value, including
            // lower-case desc, sorts ascending.
            if (sortOrder.Trim() == "DESC")
            {
                asc = " DESC ";
                dec = " ASC ";
            }

            if (orderByColumn.Trim() == "")
            {
                // Without an ordering column the page is ordered by the primary key alone. Since
                // the key is unique, the reversed middle query mirrors the inner one exactly.
                orderBy1 = primaryKeyColumn.Trim() + asc;
                orderBy2 = primaryKeyColumn.Trim() + dec;
            }

            else if (orderByColumn.Trim().ToUpper() == "GROUCODE")
            {
                // GROUCODE, in any letter case, also orders by [MembInde] before the key, so rows
                // sharing a code stay in member order within each page.
                orderBy1 = "[" + orderByColumn.Trim() + "]" + asc + ", [MembInde] " + asc + ", " + primaryKeyColumn.Trim() + asc;
                orderBy2 = "[" + orderByColumn.Trim() + "]" + dec + ", [MembInde] " + dec + ", " + primaryKeyColumn.Trim() + dec;

            }
            else
            {
                // The primary key is appended last as a tie-breaker. Without it, rows with equal
                // sort values could come out differently in the forward and reversed queries, and
                // the same row could appear on two pages or on none.
                orderBy1 = "[" + orderByColumn.Trim() + "]" + asc + ", " + primaryKeyColumn.Trim() + asc;
                orderBy2 = "[" + orderByColumn.Trim() + "]" + dec + ", " + primaryKeyColumn.Trim() + dec;
            }

            try
            {
                // the last page holds only the rows that the pages before it leave; the first page leaves out none
                rowsLeft = currentPage > 1 ? Convert.ToInt64(this.dataLibrary.ExecuteScalar(System.Data.CommandType.Text, "SELECT COUNT(*) FROM " + fromClause + " " + whereClause)) - (long)pageSize * (currentPage - 1) : pageSize;

                sqlCommand = new StringBuilder();

                sqlCommand.Append("SELECT TOP " + pageSize.ToString() + " " + selectClause + " ");
                // With 25 matching rows and pageSize 10, page 3 gets rowsLeft = 25 - 20 = 5. The
                // inner query keeps up to 30 rows (all 25), the middle keeps the last 5 in
                // reverse, and the outer returns rows 21 to 25 in order. Capping at 10 instead
                // would take rows 16 to 25 and repeat page 2. On page 1, rowsLeft equals pageSize.
                // A page past the end gives rowsLeft of 0 or less, which falls back to pageSize,
                // so the last 10 rows come back.
                sqlCommand.Append("FROM (SELECT TOP " + (rowsLeft > 0 && rowsLeft < pageSize ? rowsLeft : pageSize).ToString() + " " + selectClause + " ");
                // pageSize * currentPage is computed in int, unlike the long used for rowsLeft, so
                // the product must stay within the int range.
                sqlCommand.Append("FROM ( SELECT TOP " + (pageSize * currentPage).ToString() + " " + selectClause + " ");
                sqlCommand.Append("FROM " + fromClause + " " + whereClause + " ");
                sqlCommand.Append("ORDER BY " + orderBy1 + " ) As T1 ");
                sqlCommand.Append("ORDER BY " + orderBy2 + " ) As T2 ");
                // The outer TOP pageSize never trims anything, because the middle query already
                // holds at most pageSize rows. Its ORDER BY only puts the reversed slice back into
                // orderBy1 order.
                sqlCommand.Append("ORDER BY " + orderBy1);

                dt = this.dataLibrary.GetDataTable(sqlCommand.ToString());

                sqlCommand = null;

                sqlCommand = new StringBuilder();
                sqlCommand.Append("SELECT COUNT(*) FROM ");
                sqlCommand.Append(" " + fromClause + " ");
                sqlCommand.Append(" " + whereClause + " ");

                // The total is counted with a command created from DataLib. CommandTimeout 0 means
                // ADO.NET waits without a limit, so large tables are counted without timing out.
                // The command is disposed in finally whether or not the count succeeds.
                if (returnRecordCount)
                {
                    selectCmd = this.dataLibrary.CreateCommand();
                    selectCmd.CommandType = System.Data.CommandType.Text;
                    selectCmd.CommandText = sqlCommand.ToString();
                    selectCmd.Parameters.Clear();
                    selectCmd.CommandTimeout = 0;
                    // recordCount is assigned only after ExecuteScalar and the UInt64 conversion
                    // succeed. If either throws, the caller's value is left as it was.
                    recordCount = Convert.ToUInt64(selectCmd.ExecuteScalar());
                }
                // dt is returned only after the optional count has run, so a failing count
                // discards a page that was already fetched.
                return dt;
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                sqlCommand = null;
                if (selectCmd != null)
                {
                    selectCmd.Dispose();
                    selectCmd = null;
                }
            }

        }


        internal DataTable GetBusinessWidgetData(string StartDate, string EndDate)
        {
            DataTable dt = null;
            return dt;
        }

        internal DataTable GetBookProfitStopLossWidgetData()
        {
            DataTable dt = null;
            return dt;
        }

        /// <summary>
        /// Calls spGetUserCount in the common database, addressed by a three-part name that
        /// DBSettings builds for the database DataLib has in use, and returns the scalar result as
        /// an int. Convert.ToInt32 maps a null result to 0 and throws on DBNull.
        /// </summary>
        internal int GetCurrentUserCount()
        {
            string CmdText = "";
            int count = 0;

            try
            {
                CmdText = DBSettings.CommonDBName(this.dataLibrary.DBInUse) + "." + DBSettings.DBObjectOwner + ".spGetUserCount";
                count = Convert.ToInt32(this.dataLibrary.ExecuteScalar(System.Data.CommandType.StoredProcedure, CmdText));
            }
            catch (System.Data.SqlClient.SqlException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

            }
            return count;
        }

        /// <summary>
        /// Follows the same three-part-name pattern as GetCurrentUserCount, calling
        /// spGetCustomerCount instead.
        /// </summary>
        internal int GetCurrentCustomerCount()
        {
            string CmdText = "";
            int count = 0;

            try
            {
                CmdText = DBSettings.CommonDBName(this.dataLibrary.DBInUse) + "." + DBSettings.DBObjectOwner + ".spGetCustomerCount";
                count = Convert.ToInt32(this.dataLibrary.ExecuteScalar(System.Data.CommandType.StoredProcedure, CmdText));
            }
            catch (System.Data.SqlClient.SqlException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

            }
            return count;
        }

        /// <summary>
        /// Saves one report record through spPortfolioReportSave, using four typed OLE DB
        /// parameters filled from the GroupCode, FilePath, RepoTitl and ModiBy entries of
        /// reportData. It returns true after the call. The three text entries need a non-null Value
        /// because ToString is called on them, while a null ModiBy converts to 0.
        /// </summary>
        internal bool SavePortfolioReport(DBParameters reportData)
        {
            string commandQuery = "";
            IDbDataParameter[] param = new IDbDataParameter[4];


            try
            {
                commandQuery = "spPortfolioReportSave";

                // The declared sizes set the maximum length of each input: 6 characters for
                // GroupCode and 250 each for FilePath and RepoTitl.
                param[0] = new OleDbParameter("@GroupCode", OleDbType.VarChar, 6);
                param[1] = new OleDbParameter("@FilePath", OleDbType.VarChar, 250);
                param[2] = new OleDbParameter("@RepoTitl", OleDbType.VarChar, 250);
                param[3] = new OleDbParameter("@ModiBy", OleDbType.Integer);


                param[0].Value = reportData.Item("GroupCode").Value.ToString();
                param[1].Value = reportData.Item("FilePath").Value.ToString();
                param[2].Value = reportData.Item("RepoTitl").Value.ToString();
                param[3].Value = Convert.ToInt32(reportData.Item("ModiBy").Value);

                dataLibrary.ExecuteNonQuery(System.Data.CommandType.StoredProcedure, commandQuery, param);

                return true;

            }

            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {

                throw;
            }

        }



        internal bool UpdateInvestEmail(long GrouId, string EmailId, string PAN, string Mob)
        {
            throw new Exception("No implementation written for the method in Bralerio.AppServices.DataAccess.AccessDAL.VMGoldUpdateInvestEmail()");
        }

        internal bool SaveLoggedInUserDataAccess(Int32 UserID, Int32 ApplID)
        {
            throw new Exception("No implementation written for the method in Bralerio.AppServices.DataAccess.AccessDAL.VMGoldSaveLoggedInUserDataAccess()");
        }

        internal int SaveLoggedInUserLoginDetails(Int32 UserID, Int32 ApplID, int processType)
        {
            throw new Exception("No implementation written for the method Bralerio.AppServices.DataAccess.AccessDAL.VMGoldSaveLoggedInUserLoginDetails()");
        }

        internal int SaveLoggedInUserLoginDetails(Int32 UserID, Int32 ApplID, int processType, string ipAddress)
        {
            throw new Exception("No implementation written for the method Bralerio.AppServices.DataAccess.AccessDAL.VMGoldSaveLoggedInUserLoginDetails()");
        }

        internal void DeleteLoggedInUserDataAccess(Int32 UserID, Int32 ApplID, int processType)
        {
            throw new Exception("No implementation written for the method Bralerio.AppServices.DataAccess.AccessDAL.VMGoldDeleteLoggedInUserDataAccess()");
        }

        /// <summary>
        /// Replaces a user's saved column settings. SpDeleteCustomerBrowserSetting first clears
        /// them for UserID, then SpSaveCustomerBrowserSetting is called once per row of dt. Any
        /// exception, from the database or from a missing column, is caught and reported as false.
        /// The calls run one by one, so any that completed before the failure have already taken
        /// effect.
        /// </summary>
        internal bool SaveBrowserSetting(int UserID, DataTable dt)
        {
            string cmdText = "";
            IDbDataParameter[] sqlParameters = null;
            int i = 0;
            try
            {
                cmdText = DBSettings.CommonDBName(this.dataLibrary.DBInUse) + "." + DBSettings.DBObjectOwner + ".SpDeleteCustomerBrowserSetting";
                sqlParameters = new IDbDataParameter[1];
                sqlParameters[0] = new System.Data.SqlClient.SqlParameter("@UserId", System.Data.SqlDbType.Int);
                sqlParameters[0].Value = UserID;
                dataLibrary.ExecuteNonQuery(CommandType.StoredProcedure, cmdText, sqlParameters);
                // The delete must run before the inserts; if the order were reversed, the freshly
                // saved rows would be removed.
                cmdText = DBSettings.CommonDBName(this.dataLibrary.DBInUse) + "." + DBSettings.DBObjectOwner + ".SpSaveCustomerBrowserSetting";

                for (i = 0; i < dt.Rows.Count; i++)
                {
                    // A new parameter array is built for each row, so no SqlParameter object is
                    // handed to two calls.
                    sqlParameters = new IDbDataParameter[6];
                    sqlParameters[0] = new System.Data.SqlClient.SqlParameter("@UserId", System.Data.SqlDbType.Int);
                    sqlParameters[0].Value = UserID;
                    sqlParameters[1] = new System.Data.SqlClient.SqlParameter("@Selected", System.Data.SqlDbType.Bit);
                    // The table's Select and Order columns feed @Selected and @OrderBy. The other
                    // three columns share their parameter names.
                    sqlParameters[1].Value = dt.Rows[i]["Select"];
                    sqlParameters[2] = new System.Data.SqlClient.SqlParameter("@ColumnsNames", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[2].Value = dt.Rows[i]["ColumnsNames"];
                    sqlParameters[3] = new System.Data.SqlClient.SqlParameter("@ColumnsDBNames", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[3].Value = dt.Rows[i]["ColumnsDBNames"];
                    sqlParameters[4] = new System.Data.SqlClient.SqlParameter("@ColumnsDataType", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[4].Value = dt.Rows[i]["ColumnsDataType"];
                    sqlParameters[5] = new System.Data.SqlClient.SqlParameter("@OrderBy", System.Data.SqlDbType.Int);
                    sqlParameters[5].Value = dt.Rows[i]["Order"];
                    dataLibrary.ExecuteNonQuery(CommandType.StoredProcedure, cmdText, sqlParameters);
                }
                return true;
            }
            catch (System.Data.SqlClient.SqlException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                cmdText = null;
                sqlParameters = null;
            }
        }

        internal bool UpdateTempCustBrowDeta(string Query)
        {           
            string cmdText = "";
            IDbDataParameter[] sqlParameters = null;
        
            try
            {
                cmdText = DBSettings.CommonDBName(this.dataLibrary.DBInUse) + "." + DBSettings.DBObjectOwner + ".SpUpdateCustomerBrowserSetting";
                sqlParameters = new IDbDataParameter[1];
              
                sqlParameters[0] = new System.Data.SqlClient.SqlParameter("@Query", System.Data.SqlDbType.VarChar, 2000);
                sqlParameters[0].Value = Query;

                dataLibrary.ExecuteNonQuery(CommandType.StoredProcedure, cmdText, sqlParameters);                
                return true;
            }
            catch (System.Data.SqlClient.SqlException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                cmdText = null;
                sqlParameters = null;
            }
        }

        /// <summary>
        /// Sends each row of dt to spSaveUCTempCustBrowDeta as 78 parameters, UserID first and then
        /// one per column, and returns true once every row is sent. An empty dt returns true
        /// without calling the database. A row missing a listed column makes the DataRow indexer
        /// throw; that, like any database error, is returned as false after the earlier rows were
        /// already sent.
        /// </summary>
        internal bool SaveTempCustBrowDeta(int UserID, DataTable dt)
        {
            string cmdText = "";
            IDbDataParameter[] sqlParameters = null;
            int i = 0;
            try
            {
                cmdText = DBSettings.CommonDBName(this.dataLibrary.DBInUse) + "." + DBSettings.DBObjectOwner + ".spSaveUCTempCustBrowDeta";


                for (i = 0; i < dt.Rows.Count; i++)
                {
                    // Indices 0 to 77 fill this array exactly, so adding a parameter means raising
                    // the length as well.
                    sqlParameters = new IDbDataParameter[78];
                    sqlParameters[0] = new System.Data.SqlClient.SqlParameter("@UserId", System.Data.SqlDbType.Int);
                    sqlParameters[0].Value = UserID;
                    sqlParameters[1] = new System.Data.SqlClient.SqlParameter("@MembInde", System.Data.SqlDbType.Int);
                    sqlParameters[1].Value = dt.Rows[i]["MembInde"];
                    sqlParameters[2] = new System.Data.SqlClient.SqlParameter("@MembID", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[2].Value = dt.Rows[i]["MembID"];
                    sqlParameters[3] = new System.Data.SqlClient.SqlParameter("@CustID", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[3].Value = dt.Rows[i]["CustID"];
                    sqlParameters[4] = new System.Data.SqlClient.SqlParameter("@ShorName", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[4].Value = dt.Rows[i]["ShorName"];
                    sqlParameters[5] = new System.Data.SqlClient.SqlParameter("@NickName", System.Data.SqlDbType.Int);
                    sqlParameters[5].Value = dt.Rows[i]["NickName"];
                    sqlParameters[6] = new System.Data.SqlClient.SqlParameter("@Head", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[6].Value = dt.Rows[i]["Head"];
                    sqlParameters[7] = new System.Data.SqlClient.SqlParameter("@KYC", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[7].Value = dt.Rows[i]["KYC"];
                    sqlParameters[8] = new System.Data.SqlClient.SqlParameter("@KRA", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[8].Value = dt.Rows[i]["KRA"];
                    sqlParameters[9] = new System.Data.SqlClient.SqlParameter("@IsCorpDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[9].Value = dt.Rows[i]["IsCorpDesc"];
                    sqlParameters[10] = new System.Data.SqlClient.SqlParameter("@Salutation", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[10].Value = dt.Rows[i]["Salutation"];
                    sqlParameters[11] = new System.Data.SqlClient.SqlParameter("@GrouCode", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[11].Value = dt.Rows[i]["GrouCode"];
                    sqlParameters[12] = new System.Data.SqlClient.SqlParameter("@HowToAddr", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[12].Value = dt.Rows[i]["HowToAddr"];
                    sqlParameters[13] = new System.Data.SqlClient.SqlParameter("@FirsName", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[13].Value = dt.Rows[i]["FirsName"];
                    sqlParameters[14] = new System.Data.SqlClient.SqlParameter("@MiddName", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[14].Value = dt.Rows[i]["MiddName"];
                    sqlParameters[15] = new System.Data.SqlClient.SqlParameter("@LastName", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[15].Value = dt.Rows[i]["LastName"];
                    sqlParameters[16] = new System.Data.SqlClient.SqlParameter("@Gender", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[16].Value = dt.Rows[i]["Gender"];
                    sqlParameters[17] = new System.Data.SqlClient.SqlParameter("@BirtDate", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[17].Value = dt.Rows[i]["BirtDate"];
                    sqlParameters[18] = new System.Data.SqlClient.SqlParameter("@BirtDateGree", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[18].Value = dt.Rows[i]["BirtDateGree"];
                    sqlParameters[19] = new System.Data.SqlClient.SqlParameter("@MarrDate", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[19].Value = dt.Rows[i]["MarrDate"];
                    sqlParameters[20] = new System.Data.SqlClient.SqlParameter("@Spouse", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[20].Value = dt.Rows[i]["Spouse"];
                    sqlParameters[21] = new System.Data.SqlClient.SqlParameter("@IsDead", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[21].Value = dt.Rows[i]["IsDead"];
                    sqlParameters[22] = new System.Data.SqlClient.SqlParameter("@DeatDate", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[22].Value = dt.Rows[i]["DeatDate"];
                    sqlParameters[23] = new System.Data.SqlClient.SqlParameter("@EducCodeDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[23].Value = dt.Rows[i]["EducCodeDesc"];
                    sqlParameters[24] = new System.Data.SqlClient.SqlParameter("@Education", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[24].Value = dt.Rows[i]["Education"];
                    sqlParameters[25] = new System.Data.SqlClient.SqlParameter("@OccuTypeDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[25].Value = dt.Rows[i]["OccuTypeDesc"];
                    sqlParameters[26] = new System.Data.SqlClient.SqlParameter("@OccuCodeDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[26].Value = dt.Rows[i]["OccuCodeDesc"];
                    sqlParameters[27] = new System.Data.SqlClient.SqlParameter("@OccuOthe", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[27].Value = dt.Rows[i]["OccuOthe"];
                    sqlParameters[28] = new System.Data.SqlClient.SqlParameter("@RelaCodeDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[28].Value = dt.Rows[i]["RelaCodeDesc"];
                    sqlParameters[29] = new System.Data.SqlClient.SqlParameter("@AnnuInco", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[29].Value = dt.Rows[i]["AnnuInco"];
                    sqlParameters[30] = new System.Data.SqlClient.SqlParameter("@PAN", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[30].Value = dt.Rows[i]["PAN"];
                    sqlParameters[31] = new System.Data.SqlClient.SqlParameter("@Nationality", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[31].Value = dt.Rows[i]["Nationality"];
                    sqlParameters[32] = new System.Data.SqlClient.SqlParameter("@ReliDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[32].Value = dt.Rows[i]["ReliDesc"];
                    sqlParameters[33] = new System.Data.SqlClient.SqlParameter("@LangDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[33].Value = dt.Rows[i]["LangDesc"];
                    // Address lines are declared 150 characters, as are the two e-mail fields
                    // further down, and Remarks is 2000. Most other text fields are 25.
                    sqlParameters[34] = new System.Data.SqlClient.SqlParameter("@ResiAddr1", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[34].Value = dt.Rows[i]["ResiAddr1"];
                    sqlParameters[35] = new System.Data.SqlClient.SqlParameter("@ResiAddr2", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[35].Value = dt.Rows[i]["ResiAddr2"];
                    sqlParameters[36] = new System.Data.SqlClient.SqlParameter("@ResiAddr3", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[36].Value = dt.Rows[i]["ResiAddr3"];
                    sqlParameters[37] = new System.Data.SqlClient.SqlParameter("@ResiAddr4", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[37].Value = dt.Rows[i]["ResiAddr4"];
                    sqlParameters[38] = new System.Data.SqlClient.SqlParameter("@ResiCity", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[38].Value = dt.Rows[i]["ResiCity"];
                    sqlParameters[39] = new System.Data.SqlClient.SqlParameter("@ResiPinCode", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[39].Value = dt.Rows[i]["ResiPinCode"];
                    sqlParameters[40] = new System.Data.SqlClient.SqlParameter("@ResiCounDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[40].Value = dt.Rows[i]["ResiCounDesc"];
                    sqlParameters[41] = new System.Data.SqlClient.SqlParameter("@ResiStatDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[41].Value = dt.Rows[i]["ResiStatDesc"];
                    sqlParameters[42] = new System.Data.SqlClient.SqlParameter("@ResiStatOthers", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[42].Value = dt.Rows[i]["ResiStatOthers"];
                    sqlParameters[43] = new System.Data.SqlClient.SqlParameter("@ResiSubAreaDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[43].Value = dt.Rows[i]["ResiSubAreaDesc"];
                    sqlParameters[44] = new System.Data.SqlClient.SqlParameter("@ResiAreaCode", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[44].Value = dt.Rows[i]["ResiAreaCode"];
                    sqlParameters[45] = new System.Data.SqlClient.SqlParameter("@ResiTeleNo", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[45].Value = dt.Rows[i]["ResiTeleNo"];
                    sqlParameters[46] = new System.Data.SqlClient.SqlParameter("@ResiTeleExtension", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[46].Value = dt.Rows[i]["ResiTeleExtension"];
                    sqlParameters[47] = new System.Data.SqlClient.SqlParameter("@OffiAddr1", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[47].Value = dt.Rows[i]["OffiAddr1"];
                    sqlParameters[48] = new System.Data.SqlClient.SqlParameter("@OffiAddr2", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[48].Value = dt.Rows[i]["OffiAddr2"];
                    sqlParameters[49] = new System.Data.SqlClient.SqlParameter("@OffiAddr3", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[49].Value = dt.Rows[i]["OffiAddr3"];
                    sqlParameters[50] = new System.Data.SqlClient.SqlParameter("@OffiAddr4", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[50].Value = dt.Rows[i]["OffiAddr4"];
                    sqlParameters[51] = new System.Data.SqlClient.SqlParameter("@OffiCity", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[51].Value = dt.Rows[i]["OffiCity"];
                    sqlParameters[52] = new System.Data.SqlClient.SqlParameter("@OffiPinCode", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[52].Value = dt.Rows[i]["OffiPinCode"];
                    sqlParameters[53] = new System.Data.SqlClient.SqlParameter("@OffiCounDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[53].Value = dt.Rows[i]["OffiCounDesc"];
                    sqlParameters[54] = new System.Data.SqlClient.SqlParameter("@OffiStatDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[54].Value = dt.Rows[i]["OffiStatDesc"];
                    sqlParameters[55] = new System.Data.SqlClient.SqlParameter("@OffiStatOthers", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[55].Value = dt.Rows[i]["OffiStatOthers"];
                    sqlParameters[56] = new System.Data.SqlClient.SqlParameter("@OffiSubAreaDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[56].Value = dt.Rows[i]["OffiSubAreaDesc"];
                    sqlParameters[57] = new System.Data.SqlClient.SqlParameter("@OffiAreaCode", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[57].Value = dt.Rows[i]["OffiAreaCode"];
                    sqlParameters[58] = new System.Data.SqlClient.SqlParameter("@OffiTeleNo", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[58].Value = dt.Rows[i]["OffiTeleNo"];
                    sqlParameters[59] = new System.Data.SqlClient.SqlParameter("@OffiTeleExtension", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[59].Value = dt.Rows[i]["OffiTeleExtension"];
                    sqlParameters[60] = new System.Data.SqlClient.SqlParameter("@PersEmai", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[60].Value = dt.Rows[i]["PersEmai"];
                    sqlParameters[61] = new System.Data.SqlClient.SqlParameter("@BusiEmai", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[61].Value = dt.Rows[i]["BusiEmai"];
                    sqlParameters[62] = new System.Data.SqlClient.SqlParameter("@PAName", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[62].Value = dt.Rows[i]["PAName"];
                    sqlParameters[63] = new System.Data.SqlClient.SqlParameter("@PersMobi", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[63].Value = dt.Rows[i]["PersMobi"];
                    sqlParameters[64] = new System.Data.SqlClient.SqlParameter("@BusiMobi", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[64].Value = dt.Rows[i]["BusiMobi"];
                    sqlParameters[65] = new System.Data.SqlClient.SqlParameter("@BankName", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[65].Value = dt.Rows[i]["BankName"];
                    sqlParameters[66] = new System.Data.SqlClient.SqlParameter("@BankBran", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[66].Value = dt.Rows[i]["BankBran"];
                    sqlParameters[67] = new System.Data.SqlClient.SqlParameter("@BankAccoType", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[67].Value = dt.Rows[i]["BankAccoType"];
                    sqlParameters[68] = new System.Data.SqlClient.SqlParameter("@BankAccoNumb", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[68].Value = dt.Rows[i]["BankAccoNumb"];
                    sqlParameters[69] = new System.Data.SqlClient.SqlParameter("@MICRNumb", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[69].Value = dt.Rows[i]["MICRNumb"];
                    sqlParameters[70] = new System.Data.SqlClient.SqlParameter("@NEFTNumber", System.Data.SqlDbType.VarChar, 25);
                    // The parameter is named @NEFTNumber but reads the NEFTNumb column, so the two
                    // names must be kept apart when renaming either one.
                    sqlParameters[70].Value = dt.Rows[i]["NEFTNumb"];
                    sqlParameters[71] = new System.Data.SqlClient.SqlParameter("@BankAddr1", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[71].Value = dt.Rows[i]["BankAddr1"];
                    sqlParameters[72] = new System.Data.SqlClient.SqlParameter("@BankAddr2", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[72].Value = dt.Rows[i]["BankAddr2"];
                    sqlParameters[73] = new System.Data.SqlClient.SqlParameter("@BankAddr3", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[73].Value = dt.Rows[i]["BankAddr3"];
                    sqlParameters[74] = new System.Data.SqlClient.SqlParameter("@BankAddr4", System.Data.SqlDbType.VarChar, 150);
                    sqlParameters[74].Value = dt.Rows[i]["BankAddr4"];
                    sqlParameters[75] = new System.Data.SqlClient.SqlParameter("@BankStatDesc", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[75].Value = dt.Rows[i]["BankStatDesc"];
                    sqlParameters[76] = new System.Data.SqlClient.SqlParameter("@BankPinCode", System.Data.SqlDbType.VarChar, 25);
                    sqlParameters[76].Value = dt.Rows[i]["BankPinCode"];
                    sqlParameters[77] = new System.Data.SqlClient.SqlParameter("@Remarks", System.Data.SqlDbType.VarChar, 2000);
                    sqlParameters[77].Value = dt.Rows[i]["Remarks"];
                    dataLibrary.ExecuteNonQuery(CommandType.StoredProcedure, cmdText, sqlParameters);
                }
                return true;
            }
            catch (System.Data.SqlClient.SqlException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                cmdText = null;
                sqlParameters = null;
            }
        }
        internal bool ApplyUMS(int ApplID)
        {
            return false;
        }



        /// <summary>
        /// Returns the first row from spGroup_GroupHeadAddressIDsGet for groupID. An empty result
        /// makes Rows[0] throw IndexOutOfRangeException, which propagates. The returned row stays
        /// attached to its table, so the table's other rows remain reachable through its Table
        /// property.
        /// </summary>
        internal DataRow GetGroupAddressIDs(int groupID)
        {
            System.Data.DataTable dtGroupHead = null;
            System.Data.DataRow drGroupHead = null;
            try
            {
                dtGroupHead = this.dataLibrary.GetDataTable("Execute spGroup_GroupHeadAddressIDsGet " + groupID.ToString());
                drGroupHead = dtGroupHead.Rows[0];
                return drGroupHead;
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// Sets HeadMembID, ModiOn and ModiBy on the UCGrouMast row matching groupID with one
        /// inline UPDATE. It returns true once the statement runs without an exception, even when
        /// groupID matches no row.
        /// </summary>
        internal bool UpdateHeadMember(int groupID, int memberID, int userID)
        {
            string updateCommand = "";
            bool success = false;

            try
            {
                // The timestamp comes from the local clock and is written as a Jet-style
                // #-delimited literal in month/day/year order with a 24-hour clock. The invariant
                // culture stops local separators from changing that format.
                updateCommand = "UPDATE UCGrouMast SET [HeadMembID] =" + memberID.ToString() + ", [ModiOn] = #" + System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "#, ModiBy =" + userID.ToString() + " WHERE [GrouID] =" + groupID.ToString();
                this.dataLibrary.ExecuteNonQuery(System.Data.CommandType.Text, updateCommand);
                success = true;

            }
            catch (OleDbException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }

            return success;
        }






        /// <summary>
        /// Runs spGetTotalInward in the common database as one text command, with the four strings
        /// passed as quoted literals after escaping, and returns the first table of the result.
        /// filterquery reaches the procedure only as a string argument. If the result has no
        /// tables, Tables[0] throws and the exception propagates.
        /// </summary>
        internal DataTable GetTotalInward(string startdate, string enddate, string type, string filterquery)
        {
            string CmdText = "";

            DataTable ResultList = new DataTable();
            DataSet dsResult = new DataSet();


            try
            {

                CmdText = DBSettings.CommonDBName(this.dataLibrary.DBInUse) + "." + DBSettings.DBObjectOwner + ".spGetTotalInward";

                CmdText = "EXECUTE " + CmdText + " '" + EscapeSqlText(startdate) + "','" + EscapeSqlText(enddate) + "','" + EscapeSqlText(type) + "','" + EscapeSqlText(filterquery) + "'";

                dsResult = (this.dataLibrary.ExecuteDataset(System.Data.CommandType.Text, CmdText));
                ResultList = dsResult.Tables[0];
            }
            catch (System.Data.SqlClient.SqlException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

            }

            return ResultList;
        }

        /// <summary>
        /// Calls spGetTotalSumm with the same four inputs as GetTotalInward, but as typed SqlClient
        /// parameters, and returns the whole DataSet rather than one table. The declared sizes
        /// bound the inputs: 30 characters for each date, 2 for type and 500 for filterquery.
        /// </summary>
        internal DataSet GetTotalSumm(string startdate, string enddate,string type, string filterquery)
        {
            string CmdText = "";

            DataTable ResultList = new DataTable();
            DataSet dsResult = new DataSet();


            IDbDataParameter[] InParameters = null;

            try
            {

                CmdText = DBSettings.CommonDBName(this.dataLibrary.DBInUse) + "." + DBSettings.DBObjectOwner + ".spGetTotalSumm";

                InParameters = new IDbDataParameter[4];
                InParameters[0] = new System.Data.SqlClient.SqlParameter("@startdate", System.Data.SqlDbType.VarChar, 30);
                InParameters[0].Value = startdate;
                InParameters[1] = new System.Data.SqlClient.SqlParameter("@enddate", System.Data.SqlDbType.VarChar, 30);
                InParameters[1].Value = enddate;
                InParameters[2] = new System.Data.SqlClient.SqlParameter("@type", System.Data.SqlDbType.VarChar, 2);
                InParameters[2].Value = type;
                InParameters[3] = new System.Data.SqlClient.SqlParameter("@filterquery", System.Data.SqlDbType.VarChar, 500);
                InParameters[3].Value = filterquery;

                dsResult = (this.dataLibrary.ExecuteDataset(System.Data.CommandType.StoredProcedure, CmdText, InParameters));
                // Tables[0] is read even though the whole DataSet is returned, so a result with no
                // tables still throws here.
                ResultList = dsResult.Tables[0];
            }
            catch (System.Data.SqlClient.SqlException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

            }

            return dsResult;
        }

        internal DataTable GetSIPPurchaseWidget(bool ISPURCHASE)
        {
            string CmdText = "";

            DataTable ResultList = new DataTable();
            DataSet dsResult = new DataSet();


            try
            {

                CmdText = DBSettings.CommonDBName(this.dataLibrary.DBInUse) + "." + DBSettings.DBObjectOwner + ".spGetSIPPurchaseWidget";

                // bool.ToString yields True or False, so the statement ends with 'True' or 'False'
                // and the procedure receives quoted text, not a number.
                CmdText = "EXECUTE " + CmdText + " '" + ISPURCHASE.ToString() + "'";

                dsResult = (this.dataLibrary.ExecuteDataset(System.Data.CommandType.Text, CmdText));
                ResultList = dsResult.Tables[0];
            }
            catch (System.Data.SqlClient.SqlException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

            }

            return ResultList;
        }


        /// <summary>
        /// Returns every table that spMembDetails produces for the date range. Unlike GetTotalSumm,
        /// no table is indexed here, so a result with no tables is returned as it is instead of
        /// throwing.
        /// </summary>
        internal DataSet GetMembDatails(string startdate, string enddate)
        {
            string CmdText = "";

            DataTable ResultList = new DataTable();
            DataSet dsResult = new DataSet();


            IDbDataParameter[] InParameters = null;

            try
            {

                CmdText = DBSettings.CommonDBName(this.dataLibrary.DBInUse) + "." + DBSettings.DBObjectOwner + ".spMembDetails";

                InParameters = new IDbDataParameter[2];
                InParameters[0] = new System.Data.SqlClient.SqlParameter("@startdate", System.Data.SqlDbType.VarChar, 30);
                InParameters[0].Value = startdate;
                InParameters[1] = new System.Data.SqlClient.SqlParameter("@enddate", System.Data.SqlDbType.VarChar, 30);
                InParameters[1].Value = enddate;

                dsResult = (this.dataLibrary.ExecuteDataset(System.Data.CommandType.StoredProcedure, CmdText, InParameters));
            }
            catch (System.Data.SqlClient.SqlException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

            }

            return dsResult;
        }

        /// <summary>
        /// Follows the same pattern as GetCurrentUserCount for spGetSubbrokerCount: a null result
        /// becomes 0 and DBNull throws.
        /// </summary>
        internal int GetSubbrokerCount()
        {
            string CmdText = "";
            int count = 0;

            try
            {
                CmdText = DBSettings.CommonDBName(this.dataLibrary.DBInUse) + "." + DBSettings.DBObjectOwner + ".spGetSubbrokerCount";
                count = Convert.ToInt32(this.dataLibrary.ExecuteScalar(System.Data.CommandType.StoredProcedure, CmdText));
            }
            catch (System.Data.SqlClient.SqlException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {

            }
            return count;
        }
    }
}
