/*
 * Reads and writes the job store, user cache and device tables of the satellite database through
 * one shared AccessManager instance. Most public methods get a connection string from GetCS and
 * branch on DbType between an OleDb path for an Access file and a SQL Server path through
 * SqlHelper. The deletes, the counts, the device and user lookups and the cleanup always use the
 * SQL Server classes. Public methods catch and trace their own exceptions and report failure
 * through a bool, a null DataSet, zero or an empty string, usually with text in an out parameter.
 * The two cache refresh methods first empty a table and then insert the supplied rows one at a
 * time, with placeholders built by BuildValuesClause.
 */
using System;            
using System.Data.OleDb;
using System.Data;
using Abacus.Data.Objects;
using MirrorPlus.FrameWork.DataAccess;
using MirrorPlus.FrameWork.LogManagement;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using AbacusMFPCommonLib;
using System.Configuration;

namespace Abacus.Satellite.DataAccess
{
    /// <summary>
    /// Singleton over the satellite tables; it holds no per-call state besides DbType, and each
    /// operation opens its own connection or borrows one only for the length of a single method
    /// call.
    /// </summary>
    public sealed class AccessManager
    {
        #region Members
        /// <summary>
        /// Chooses the backend in every branching method: MSAccess sends work through OleDb and the
        /// Access connection string, and anything else goes through SqlHelper and the SQL Server
        /// string built in GetCS. Nothing in this class assigns it after this initializer.
        /// </summary>
        private eDataBaseType DbType = eDataBaseType.SqlServer;
        #endregion

        /// <summary>
        /// The only instance; the private constructor below prevents any other, and the static
        /// readonly field is created once when the type is initialized.
        /// </summary>
        public static readonly AccessManager Instance = new AccessManager();

        #region Constructor
        /// <summary>
        /// Private so that every caller goes through Instance.
        /// </summary>
        private AccessManager(){
        }
        #endregion

        #region Methods

        #region Private Mtheods
        /// <summary>
        /// Normalizes an id string to the canonical Guid text form, lowercase hex in 8-4-4-4-12
        /// groups, so ids written and compared in WHERE clauses match whatever the braces or letter
        /// case of the input. For example, a braced, uppercase id comes back without braces and in
        /// lowercase.
        /// </summary>
        private string ConvertToGuid(string value)
        {
            string retID = value;
            // The Guid constructor throws for null and for text that is not a GUID, including an
            // empty string, and this method does not catch it; every caller relies on its own try
            // block to turn that into a failure result.
            System.Guid g = new System.Guid(value);
            retID = g.ToString();
            if (retID == string.Empty)
                retID = value;

            return retID;
        }

        private static string BuildValuesClause(int count, bool positional)
        {
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
                names[i] = positional ? "?" : "@p" + i.ToString();
            // string.Join puts commas only between placeholders, so a count of 1 gives VALUES(?)
            // and a count of 0 gives VALUES().
            return "VALUES(" + string.Join(",", names) + ")";
        }

        /// <summary>
        /// Runs one parameterized SQL Server statement on a fresh connection and returns the
        /// affected row count. The using block closes the connection even when the command throws,
        /// and exceptions are not caught here but pass to the calling loop.
        /// </summary>
        private static int ExecuteNonQuerySql(string strCS, string commandText, object[] values)
        {
            using (SqlConnection conn = new SqlConnection(strCS))
            {
                SqlCommand cmd = new SqlCommand(commandText, conn);
                cmd.CommandType = CommandType.Text;
                // Parameter names follow the @p0, @p1 pattern that BuildValuesClause writes into
                // the text, and values.Length must equal the placeholder count for SQL Server to
                // accept the command.
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.Add(new SqlParameter("@p" + i.ToString(), values[i]));
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs one statement with values on a connection owned by the caller, which must already
        /// be open and is not closed here, so that a loop can reuse it for every row. Any
        /// exception, including a null connection, is traced and turned into a return of 0, which
        /// callers count as a failed insert.
        /// </summary>
        private static int ExecuteNonQueryOleDB(OleDbConnection connection, string commandText, object[] values)
        {
            try
            {
                if (connection == null) throw new ArgumentNullException("connection");
                OleDbCommand cmd = new OleDbCommand(commandText, connection);
                cmd.CommandType = CommandType.Text;
                // OleDb text commands match parameters to ? markers by their order in the
                // collection, so the @p names are only labels and the order of the values array
                // must follow the column list.
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.Add(new OleDbParameter("@p" + i.ToString(), values[i]));
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                LogManager.Trace("ExecuteNonQueryOleDB", ex);
            }
            return 0;
        }
        #endregion 



        #region Data access  Methods


        /// <summary>
        /// Returns the connection string for the current DbType. It is read fresh on every call, so
        /// a changed setting applies to the next operation. The Access path takes the
        /// MDBConnectionString app setting, which is null when that key is missing.
        /// </summary>
        private string GetCS()
        {
            string strCS = string.Empty;
            if (DbType == eDataBaseType.MSAccess)
            {

                strCS = System.Configuration.ConfigurationSettings.AppSettings["MDBConnectionString"];
            }
            else
            {
                // For SQL Server each part comes from the Satellite module settings, and a
                // built-in default is used when a setting is absent.
                SettingsReader reader = new SettingsReader(eModuleType.Satellite);
                string strServer = reader.QueryStringvalue("DBServer",".\\Abacus");
                string strDB = reader.QueryStringvalue("DBName","Abacus");
                string strUID = reader.QueryStringvalue("DBUID","sa");
                string strUP = reader.QueryStringvalue("DBPassword","<db-password>");
                // Example: server S, user U, password P and database D give
                // server=S;uid=U;pwd=P;database=D; with SQL Server login credentials rather than
                // Windows authentication.
                strCS = "server=" + strServer + ";uid=" + strUID + ";pwd=" + strUP + ";database=" + strDB + ";";
            }
            return strCS;
        }
        /// <summary>
        /// Deletes one job store row by id, always through SQL Server. Returns true only when at
        /// least one row was removed. A missing row sets Error and returns false, while an
        /// exception, including an id that is not a GUID, is traced and returns false with Error
        /// left empty.
        /// </summary>
        public bool DeleteDocument(string id,out string Error)
        {
            Error = string.Empty;
            string storeid, strSQLCommand;
            try
            {
                storeid=ConvertToGuid(id);
                strSQLCommand = string.Empty;
                strSQLCommand = "delete from Tr_JobStore where storeid='" + storeid + "'";
                // SqlHelper.ExecuteNonQuery returns the affected row count, so a value below 1
                // means no row had that storeid.
                if (SqlHelper.ExecuteNonQuery(GetCS(), CommandType.Text, strSQLCommand) < 1)
                {
                    Error = "Failed to delete Document";
                    LogManager.Trace("DeleteDocument", TraceCategoryType.ExceptionTrace, "Failed to delete doc id=" + id + "sql=" + strSQLCommand);
                    return false;
                }
                return true;
            }
            catch (Exception ex) { LogManager.Trace("DeleteDocument", ex); }
            return false;
        }

        /// <summary>
        /// Deletes several job store rows with one statement per id on SQL Server, passing each id
        /// as a Guid parameter. On success Error carries the total number of deleted rows as text,
        /// not an error message. For ids that match 2 rows and 0 rows, the result is true and Error
        /// is "2".
        /// </summary>
        public bool DeleteDocuments(string[] id,out string Error)
        {
            Error = string.Empty;

            try
            {
                LogManager.Trace("clenupjobstore", TraceCategoryType.ApplicationTrace, "cleaning the job log");
                try
                {
                    int iRowsDeleted = 0;
                    // Each delete is its own call with no shared transaction, so when an id fails
                    // to parse midway, the rows for earlier ids are already gone and the method
                    // returns false. A null array throws here and is caught by the inner handler.
                    foreach (string docid in id)
                    {
                        // new Guid(docid) both checks the id and sends it as a Guid-typed
                        // parameter, so no string normalization through ConvertToGuid is needed on
                        // this path.
                        iRowsDeleted += SqlHelper.ExecuteNonQuery(GetCS(), CommandType.Text, "delete from Tr_JobStore where storeid=@storeid", new SqlParameter("@storeid", new Guid(docid)));
                    }
                    // Reuses the out parameter to hand the deleted-row count to the caller.
                    Error = iRowsDeleted.ToString();
                    return true;

                }
                catch (Exception ex)
                {
                    LogManager.Trace("DeleteDocuments", ex);
                }

                // Reached only after the inner catch has traced an exception; the outer catch
                // covers anything thrown outside that block.
                return false;
            }
            catch (Exception ex)
            {
                LogManager.Trace("DeleteDocuments", ex);

                return false;
            }
        }

        /// <summary>
        /// Inserts a job through the usp_JobStore_i stored procedure by building one exec statement
        /// with named arguments, and returns true when the statement reports at least one affected
        /// row. A null job sets Error and returns false before any database work. Other failures
        /// trace the exception and copy its message into Error.
        /// </summary>
        public bool SaveDocument(JobStore objJob, out string Error)
        {
            Error = string.Empty;
            string guid, strSQLCommand;
            try
            {
                if (objJob == null)
                {
                    LogManager.Trace("SaveDocument", TraceCategoryType.ExceptionTrace, "Invalid Document Data");
                    Error = "Invalid Document Data"; 
                    return false;
                }
                 // StoreId is normalized so that later lookups using ConvertToGuid output find
                 // this row; a StoreId that is not a GUID throws and lands in the catch.
                 guid = ConvertToGuid(objJob.StoreId);

                strSQLCommand = string.Empty;
                strSQLCommand = "exec usp_JobStore_i";
                // Text values go through SqlHelper.ReplaceSingleQuote and sit inside quotes, while
                // numeric fields are appended as their ToString text without quotes.
                strSQLCommand += " @username='" + SqlHelper.ReplaceSingleQuote(objJob.UserName, 2) + "'";
                strSQLCommand += ",@docname='" + SqlHelper.ReplaceSingleQuote(objJob.DocName, 2) + "'";
                strSQLCommand += ",@copies=" + objJob.Copies.ToString();
                strSQLCommand += ",@pages=" + objJob.Pages.ToString();
                strSQLCommand += ",@colorpages=" + objJob.ColorPages.ToString();
                strSQLCommand += ",@duplex=" + objJob.Duplex.ToString();
                strSQLCommand += ",@collate=" + objJob.Collate.ToString();
                strSQLCommand += ",@width=" + objJob.Width.ToString();
                strSQLCommand += ",@length=" + objJob.Length.ToString();
                // The date is written in the current culture's default ToString format, so the
                // server must be able to parse that form; CreateDate is concatenated the same way
                // further down.
                strSQLCommand += ",@submitdate='" + objJob.SubitmDate.ToString() + "'";
                strSQLCommand += ",@machinename='" + SqlHelper.ReplaceSingleQuote(objJob.MachineName, 2) + "'";
                strSQLCommand += ",@application='" + SqlHelper.ReplaceSingleQuote(objJob.Application, 2) + "'";
                strSQLCommand += ",@jobidentifier='" + SqlHelper.ReplaceSingleQuote(objJob.JobIdentifier, 2) + "'";
                strSQLCommand += ",@printerdriver='" + SqlHelper.ReplaceSingleQuote(objJob.PrinterDriver, 2) + "'";
                strSQLCommand += ",@filepath='" + SqlHelper.ReplaceSingleQuote(objJob.FilePath, 2) + "'";
                strSQLCommand += ",@filesize=" + objJob.FileSize.ToString();
                strSQLCommand += ",@language=" + objJob.Language.ToString();
                strSQLCommand += ",@entrytype=" + objJob.EntryType.ToString();
                strSQLCommand += ",@createdate='" + objJob.CreateDate + "'";
                strSQLCommand += ",@trackmodule='" + SqlHelper.ReplaceSingleQuote(objJob.TrackModule, 2) + "'";
                // New jobs always start with status 0, the value GetJobStoreForUser filters on, so
                // a saved job appears in its user's list straight away.
                strSQLCommand += ",@status=0";
                strSQLCommand += ",@processed=" + objJob.Processed.ToString();
                strSQLCommand += ",@clienttrackingport=" + objJob.ClientModule_Port.ToString();
                strSQLCommand += ",@storeid='" + guid + "'";


                // On the Access path the same exec text goes through the connection-string
                // overload, which opens and closes its own connection and returns 0 on any error.
                if (DbType == eDataBaseType.MSAccess)
                    return ExecuteNonQueryOleDB(GetCS(), strSQLCommand) >= 1;

                return SqlHelper.ExecuteNonQuery(GetCS(), CommandType.Text, strSQLCommand) >= 1;

            }
            catch (Exception ex) { LogManager.Trace("SaveDocument ", ex); Error = ex.Message; }
            return false;
        }


        /// <summary>
        /// Returns the user's job store rows with status 0, newest createdate first, or null when
        /// the query fails or yields no DataSet. A null strUser throws on ToString inside the try,
        /// so it is traced, Error gets the message, and null comes back.
        /// </summary>
        public DataSet GetJobStoreForUser(string strUser, out string Error)
        {
            Error = string.Empty;
            if (DbType == eDataBaseType.MSAccess)
            {
                OleDbConnection connection = null;
                try
                {
                    string strSQLCommand = string.Empty;
                    connection = new OleDbConnection(GetCS());
                    // The OleDb connection is opened here and closed in finally, after SqlHelper
                    // has filled the DataSet from it.
                    connection.Open();
                    strSQLCommand = "SELECT * FROM TR_JobStore where username='" + SqlHelper.ReplaceSingleQuote(strUser.ToString(), 2) + "' and status = 0 order by createdate desc ";
                    DataSet resultDs = SqlHelper.ExecuteDatasetFromOleDB(connection, CommandType.Text, strSQLCommand);
                    // A non-null DataSet can still hold zero rows, and it is returned as is;
                    // callers must check the row count themselves.
                    if (resultDs != null)
                        return resultDs;
                }
                catch (Exception ex)
                {
                    LogManager.Trace("GetDocumentsForUser ", ex);
                    Error = ex.Message;
                }
                finally { if (connection != null) connection.Close(); }
            }
            else
            {
                try
                {
                    string strSQLCommand = string.Empty;
                    // Same filter and order as the Access branch, so both backends return jobs in
                    // the same order.
                    strSQLCommand = "SELECT * FROM TR_JobStore where username='" + SqlHelper.ReplaceSingleQuote(strUser.ToString(), 2) + "' and status = 0 order by createdate desc ";

                    DataSet resultDs = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                    if (resultDs != null)
                        return resultDs;
                }
                catch (Exception ex)
                {
                    LogManager.Trace("GetDocumentsForUser ", ex);
                    Error = ex.Message;
                }
                finally
                {
                }
            }
            // Reached both after a null result and after a caught exception, so this trace line
            // appears in either case; Error is non-empty only after an exception.
            LogManager.Trace("GetDocumentsForUser", TraceCategoryType.ApplicationTrace, "Dataset is null");
            return null;
        }

        /// <summary>
        /// Sets the Printed column of one job row to PrintedValue, with the id normalized by
        /// ConvertToGuid first. Returns true when at least one row changed; errors are traced,
        /// copied into Error, and return false.
        /// </summary>
        public bool ChangeDocumentPrintStatus(string storeid, int PrintedValue, out string Error)
        {
            Error = string.Empty;
            string id, strSQLCommand;

            try
            {
                id = ConvertToGuid(storeid);
                strSQLCommand = string.Empty;
                // PrintedValue is written as its decimal text, so 1 gives SET Printed =1.
                strSQLCommand = "UPDATE TR_JobStore SET Printed =" + PrintedValue.ToString() + " WHERE storeid='" + id + "' ";

                if (DbType == eDataBaseType.MSAccess)
                    return ExecuteNonQueryOleDB(GetCS(), strSQLCommand) >= 1;

                return SqlHelper.ExecuteNonQuery(GetCS(), CommandType.Text, strSQLCommand) >= 1;
            }
            catch (Exception ex) { LogManager.Trace("ChangeDocumentPrintStatus ", ex); Error = ex.Message; }
            return false;
        }

        /// <summary>
        /// Removes the job row for id on either backend and returns true when at least one row was
        /// deleted. An id that is not a GUID throws inside the try and returns false with the
        /// message in Error.
        /// </summary>
        public bool ChangeDocumentDeleteStatus(string id, int Status, out string Error)
        {
            Error = string.Empty;
            string strSQLCommand, guid;

            try
            {
                strSQLCommand = string.Empty;
                guid = ConvertToGuid(id);
                strSQLCommand = "Delete from  TR_JobStore  WHERE storeid='" + guid + "'";

                if (DbType == eDataBaseType.MSAccess)
                    return ExecuteNonQueryOleDB(GetCS(), strSQLCommand) >= 1;

                return SqlHelper.ExecuteNonQuery(GetCS(), CommandType.Text, strSQLCommand) >= 1;
            }
            catch (Exception ex) { LogManager.Trace("ChangeDocumentDeleteStatus ", ex); Error = ex.Message; }
            return false;
        }

        /// <summary>
        /// Returns the whole TR_Users table as a DataSet, or null after tracing a failure and
        /// putting its message in Error.
        /// </summary>
        public DataSet GetUserCache(out string Error)
        {
            Error = string.Empty;
            if (DbType == eDataBaseType.MSAccess)
            {
                OleDbConnection connection = null;
                try
                {
                    string strSQLCommand = string.Empty;
                    connection = new OleDbConnection(GetCS());
                    connection.Open();
                    strSQLCommand = "SELECT * FROM TR_Users";
                    DataSet resultDs = SqlHelper.ExecuteDatasetFromOleDB(connection, CommandType.Text, strSQLCommand);
                    if (resultDs != null)
                        return resultDs;
                }
                catch (Exception ex)
                {
                    LogManager.Trace("GetUserCache ", ex);
                    Error = ex.Message;
                }
                finally { if (connection != null) connection.Close(); }
            }
            else
            {
                try
                {
                    string strSQLCommand = string.Empty;
                    strSQLCommand = "SELECT * FROM TR_Users";
                    DataSet resultDs = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                    if (resultDs != null)
                        return resultDs;
                }
                catch (Exception ex)
                {
                    LogManager.Trace("GetUserCache ", ex);
                    Error = ex.Message;
                }
                finally
                {
                }
            }

            // Reached when the query gave no DataSet or threw; the first case leaves Error empty.
            return null;
        }

        /// <summary>
        /// Replaces the cached user table with the rows of dsUsers: it deletes every TR_Users row,
        /// then inserts each input row with its own parameterized statement. Per-row failures are
        /// counted and traced but do not stop the loop. Error receives a summary such as Total=5
        /// Failed=1 Success=4, even when the result is true.
        /// </summary>
        public bool ProcessUsersCache(DataSet dsUsers, out string Error)
        {
            Error = string.Empty;
            try
            {
                string strSQLCommand = string.Empty;
                // The delete runs before any insert and in a separate call, so once it succeeds
                // the table stays empty of old rows even if every insert that follows fails; its
                // row count is not checked.
                strSQLCommand = "DELETE FROM TR_Users";
                if (DbType == eDataBaseType.MSAccess)
                {
                    ExecuteNonQueryOleDB(GetCS(), strSQLCommand);
                }
                else
                {
                    SqlHelper.ExecuteNonQuery(GetCS(), CommandType.Text, strSQLCommand);
                }

                int iTotal = 0, iFailed = 0, iSuccess = 0;
                // On the Access path one connection is opened here and reused for every insert
                // through the private ExecuteNonQueryOleDB overload.
                OleDbConnection connection = null;
                if (DbType == eDataBaseType.MSAccess)
                {
                    connection = new OleDbConnection(GetCS());
                    connection.Open();
                }
                // dsUsers must be non-null and have at least one table; otherwise this line throws
                // before the loop, and the outer catch returns false with the exception message in
                // Error.
                foreach (DataRow ds in dsUsers.Tables[0].Rows)
                {
                    try
                    {
                        iTotal++;
                        strSQLCommand = string.Empty;
                        strSQLCommand = "INSERT INTO TR_Users(";
                        strSQLCommand += "[UserID],";
                        strSQLCommand += "[UserName],";
                        strSQLCommand += "[Password],";
                        strSQLCommand += "[UserStatus],";
                        strSQLCommand += "[MaxJobCount],";
                        strSQLCommand += "[Status],";
                        strSQLCommand += "[PIN],";
                        strSQLCommand += "[FName],";
                        strSQLCommand += "[LName],";
                        strSQLCommand += "[EMail],";
                        strSQLCommand += "[OverridePerm],";
                        strSQLCommand += "[Quota],";
                        strSQLCommand += "[LocationKey],";
                        strSQLCommand += "[CardID],";
                        strSQLCommand += "[deviceopcontrol],";
                        strSQLCommand += "[printreleasecontrol],";
                        strSQLCommand += "[Department],";
                        strSQLCommand += "[GroupName])";


                        string guid = string.Empty;
                        string userid = string.Empty;
                        // Each column is read with a null and DBNull check, keeping the default
                        // when the value is missing. A column name absent from the table makes the
                        // indexer throw, and that row is counted as failed.
                        if ((ds["UserID"] != null) && (ds["UserID"] != System.DBNull.Value))
                            userid = ds["UserID"].ToString();
                        // A missing UserID leaves an empty string, which ConvertToGuid cannot
                        // parse, so such a row throws and is counted as failed instead of being
                        // inserted.
                        guid = ConvertToGuid(userid);

                        string username = string.Empty;
                        if ((ds["UserName"] != null) && (ds["UserName"] != System.DBNull.Value))
                            username = ds["UserName"].ToString();
                        // Numeric and flag columns default to "0" both when the value is DBNull
                        // and when it converts to an empty string, so the insert never sends an
                        // empty string for them.
                        string UserStatus = "0";
                        if ((ds["UserStatus"] != null) && (ds["UserStatus"] != System.DBNull.Value))
                            UserStatus = ds["UserStatus"].ToString();
                        if (UserStatus == string.Empty)
                            UserStatus = "0";

                        string pa = string.Empty;
                        if ((ds["Password"] != null) && (ds["Password"] != System.DBNull.Value))
                            pa = ds["Password"].ToString();
                        string MaxJobCount = "0";
                        if ((ds["MaxJobCount"] != null) && (ds["MaxJobCount"] != System.DBNull.Value))
                            MaxJobCount = ds["MaxJobCount"].ToString();
                        if (MaxJobCount == string.Empty)
                            MaxJobCount = "0";

                        string Status = "0";
                        if ((ds["Status"] != null) && (ds["Status"] != System.DBNull.Value))
                            Status = ds["Status"].ToString();
                        if (Status == string.Empty)
                            Status = "0";

                        string PIN = string.Empty;
                        if ((ds["PIN"] != null) && (ds["PIN"] != System.DBNull.Value))
                            PIN = ds["PIN"].ToString();
                        string FName = string.Empty;
                        if ((ds["FName"] != null) && (ds["FName"] != System.DBNull.Value))
                            FName = ds["FName"].ToString();
                        string LName = string.Empty;
                        if ((ds["LName"] != null) && (ds["LName"] != System.DBNull.Value))
                            LName = ds["LName"].ToString();
                        string EMail = string.Empty;
                        if ((ds["EMail"] != null) && (ds["EMail"] != System.DBNull.Value))
                            EMail = ds["EMail"].ToString();
                        string OverridePerm = string.Empty;
                        if ((ds["OverridePerm"] != null) && (ds["OverridePerm"] != System.DBNull.Value))
                            OverridePerm = ds["OverridePerm"].ToString();
                        if (OverridePerm == string.Empty)
                            OverridePerm = "0";

                        string Quota = string.Empty;
                        if ((ds["Quota"] != null) && (ds["Quota"] != System.DBNull.Value))
                            Quota = ds["Quota"].ToString();
                        if (Quota == string.Empty)
                            Quota = "0";

                        string LocationKey = string.Empty;
                        if ((ds["LocationKey"] != null) && (ds["LocationKey"] != System.DBNull.Value))
                            LocationKey = ds["LocationKey"].ToString();
                        string CardID = string.Empty;
                        if ((ds["CardID"] != null) && (ds["CardID"] != System.DBNull.Value))
                            CardID = ds["CardID"].ToString();

                        string deviceopcontrol = "0";
                        if ((ds["deviceopcontrol"] != null) && (ds["deviceopcontrol"] != System.DBNull.Value))
                            deviceopcontrol = ds["deviceopcontrol"].ToString();
                        if (deviceopcontrol == string.Empty)
                            deviceopcontrol = "0";

                        string printreleasecontrol = "0";
                        if ((ds["printreleasecontrol"] != null) && (ds["printreleasecontrol"] != System.DBNull.Value))
                            printreleasecontrol = ds["printreleasecontrol"].ToString();
                        if (printreleasecontrol == string.Empty)
                            printreleasecontrol = "0";

                        string Department = string.Empty;
                        if ((ds["Department"] != null) && (ds["Department"] != System.DBNull.Value))
                            Department = ds["Department"].ToString();
                        string GroupName = string.Empty;
                        if ((ds["GroupName"] != null) && (ds["GroupName"] != System.DBNull.Value))
                            GroupName = ds["GroupName"].ToString();


                        // The order here must match the bracketed column list above, since OleDb
                        // binds by position and the SQL Server @p names are numbered by index.
                        // UserName is read straight from the row, and DBNull.ToString gives an
                        // empty string, so a DBNull user name is inserted as empty.
                        object[] values = new object[] { guid, ds["UserName"].ToString(), pa, UserStatus, MaxJobCount, Status,
                            PIN, FName, LName, EMail, OverridePerm, Quota, LocationKey, CardID,
                            deviceopcontrol, printreleasecontrol, Department, GroupName };
                        // Appends ? markers for Access, or @p0 through @p17 for SQL Server,
                        // because the values array holds 18 entries.
                        strSQLCommand += BuildValuesClause(values.Length, DbType == eDataBaseType.MSAccess);

                        if (DbType == eDataBaseType.MSAccess)
                        {
                            if (ExecuteNonQueryOleDB(connection, strSQLCommand, values) < 1)
                            { LogManager.Trace("ProcessUsers", TraceCategoryType.ExceptionTrace, "Failed to insert user=[" + username + "]"); iFailed++; }
                            else
                                iSuccess++;
                        }
                        else
                        {
                            // The SQL Server path opens a new connection for each row through
                            // ExecuteNonQuerySql; an exception from it goes to the catch below,
                            // which also counts the row as failed.
                            if (ExecuteNonQuerySql(GetCS(), strSQLCommand, values) <= 0)
                            { LogManager.Trace("ProcessUsers", TraceCategoryType.ExceptionTrace, "Failed to insert user=[" + username + "]"); iFailed++; }
                            else
                                iSuccess++;
                        }


                    }
                    catch (Exception ex)
                    {
                        // A row that throws is traced and counted, and the loop moves on to the
                        // next row.
                        LogManager.Trace("ProcessUsersCache", ex);
                        iFailed++;
                    }


                }

                // The summary is written to Error on every normal exit, so a non-empty Error does
                // not by itself mean failure.
                Error = "Total=" + iTotal.ToString() + " Failed=" + iFailed.ToString() + " Success=" + iSuccess.ToString();
                LogManager.Trace("ProcssUsers", TraceCategoryType.ApplicationTrace, Error);
                // Fails only when every row failed. An empty input table gives Total=0 and
                // Failed=0, which also returns false even though the table was emptied; one
                // success among any number of failures returns true.
                if (iFailed == iTotal)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessUsersCache ", ex);
                Error = ex.Message;
            }

            return false;
        }

       
        /// <summary>
        /// Returns the TR_Devices rows with DeviceType 2, or null when the query fails or gives no
        /// DataSet; errors are traced and their message goes into Error.
        /// </summary>
        public DataSet GetDevices(out string Error)
        {
            Error = string.Empty;
            OleDbConnection connection=null;
           
            try
            {
                string strSQLCommand = string.Empty;
                DataSet resultDs=null;
                strSQLCommand = "SELECT * FROM TR_Devices where DeviceType=2 ";
                if (DbType == eDataBaseType.MSAccess)
                {
                    connection = new OleDbConnection(GetCS());
                    resultDs = SqlHelper.ExecuteDatasetFromOleDB(connection, CommandType.Text, strSQLCommand);
                }
                else
                {
                    resultDs = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                }
                if (resultDs != null)
                    return resultDs;

            }
            catch (Exception ex) { LogManager.Trace("GetDevices ", ex); Error = ex.Message; }
            finally { if (connection != null) connection.Close(); }
            return null;
        }

        /// <summary>
        /// Replaces the cached device table with the rows of dsDevices the same way
        /// ProcessUsersCache does for users: delete everything, then insert row by row with
        /// parameters and count failures. Error receives a Total/Failed/Success summary on normal
        /// exit or the exception message otherwise, and finally closes any Access connection still
        /// held.
        /// </summary>
        public bool ProcessDevices(DataSet dsDevices, out string Error)
        {
            Error = string.Empty;
            OleDbConnection connection=null;
            try
            {
                string strSQLCommand = string.Empty;
                strSQLCommand = "DELETE FROM TR_Devices";
                
                if (DbType == eDataBaseType.MSAccess)
                {
                    connection = new OleDbConnection(GetCS());
                    connection.Open();
                    ExecuteNonQueryOleDB(GetCS(), strSQLCommand);
                }
                else
                {
                    SqlHelper.ExecuteNonQuery(GetCS(), CommandType.Text, strSQLCommand);
                }
                // Any connection from the delete step is closed and cleared before the insert
                // phase opens its own, so finally only ever closes the insert connection.
                if (connection != null) connection.Close();
                connection = null;

                int iTotal = 0, iFailed = 0, iSuccess = 0;
                if (DbType == eDataBaseType.MSAccess)
                {
                    connection = new OleDbConnection(GetCS());
                    connection.Open();
                }
                // dsDevices must be non-null and have at least one table; otherwise the outer
                // handler catches the exception and the method returns false.
                foreach (DataRow ds in dsDevices.Tables[0].Rows)
                {
                    try
                    {
                        iTotal++;
                        strSQLCommand = string.Empty;
                        strSQLCommand = "INSERT INTO TR_Devices(";
                        strSQLCommand += "[DeviceID],";
                        strSQLCommand += "[DeviceName],";
                        strSQLCommand += "[Status],";
                        strSQLCommand += "[DefaultMedia],";
                        strSQLCommand += "[FriendlyName],";
                        strSQLCommand += "[DeviceType],";
                        strSQLCommand += "[RemoteHost],";
                        strSQLCommand += "[HostPort],";
                        strSQLCommand += "[FMManaged],";
                        strSQLCommand += "[LocationKey],";
                        strSQLCommand += "[ProviderKey],";
                        strSQLCommand += "[SerialNumber],";
                        strSQLCommand += "[ProcessFlags],";
                        strSQLCommand += "[EnableRulesBasedPrinting],";
                        strSQLCommand += "[EnableFollowMe],";
                        strSQLCommand += "[EnableHostagePrinting],";
                        strSQLCommand += "[LanguageCaps],";
                        strSQLCommand += "[DeviceCaps],";
                        strSQLCommand += "[ConfigData],";
                        strSQLCommand += "[Remarks],";
                        strSQLCommand += "[CopyBoxName],";
                        strSQLCommand += "[IPAddress],";
                        strSQLCommand += "[FollowmeDriverName])";


                        string guid = string.Empty;
                        string tmpID = string.Empty;
                        if ((ds["DeviceID"] != null) && (ds["DeviceID"] != System.DBNull.Value))
                            tmpID = ds["DeviceID"].ToString();
                        // As with users, a missing or non-GUID DeviceID makes ConvertToGuid throw,
                        // so that row is counted as failed.
                        guid = ConvertToGuid(tmpID);

                        string tmpDeviceName = string.Empty;
                        if ((ds["DeviceName"] != null) && (ds["DeviceName"] != System.DBNull.Value))
                            tmpDeviceName = ds["DeviceName"].ToString();

                        string tmpStatus = "0";
                        if ((ds["Status"] != null) && (ds["Status"] != System.DBNull.Value))
                            tmpStatus = ds["Status"].ToString();
                        if (tmpStatus == string.Empty)
                            tmpStatus = "0";
                        string tmpDefaultMedia = string.Empty;
                        if ((ds["DefaultMedia"] != null) && (ds["DefaultMedia"] != System.DBNull.Value))
                            tmpDefaultMedia = ds["DefaultMedia"].ToString();
                        string tmpFriendlyName = string.Empty;
                        if ((ds["FriendlyName"] != null) && (ds["FriendlyName"] != System.DBNull.Value))
                            tmpFriendlyName = ds["FriendlyName"].ToString();
                        // A missing or empty DeviceType defaults to 2, the type GetDevices filters
                        // on, so such rows are returned by that query.
                        string tmpDeviceType = "2";
                        if ((ds["DeviceType"] != null) && (ds["DeviceType"] != System.DBNull.Value))
                            tmpDeviceType = ds["DeviceType"].ToString();
                        if (tmpDeviceType == string.Empty)
                            tmpDeviceType = "2";
                        string tmpRemoteHost = string.Empty;
                        if ((ds["RemoteHost"] != null) && (ds["RemoteHost"] != System.DBNull.Value))
                            tmpRemoteHost = ds["RemoteHost"].ToString();
                        string tmpHostPort = string.Empty;
                        if ((ds["HostPort"] != null) && (ds["HostPort"] != System.DBNull.Value))
                            tmpHostPort = ds["HostPort"].ToString();
                        string tmpFMManaged = string.Empty;
                        if ((ds["FMManaged"] != null) && (ds["FMManaged"] != System.DBNull.Value))
                            tmpFMManaged = ds["FMManaged"].ToString();
                        if (tmpFMManaged == string.Empty)
                            tmpFMManaged = "0";
                        string tmpLocationKey = string.Empty;
                        if ((ds["LocationKey"] != null) && (ds["LocationKey"] != System.DBNull.Value))
                            tmpLocationKey = ds["LocationKey"].ToString();
                        string tmpProviderKey = string.Empty;
                        if ((ds["ProviderKey"] != null) && (ds["ProviderKey"] != System.DBNull.Value))
                            tmpProviderKey = ds["ProviderKey"].ToString();
                        string tmpSerialNumber = string.Empty;
                        if ((ds["SerialNumber"] != null) && (ds["SerialNumber"] != System.DBNull.Value))
                            tmpSerialNumber = ds["SerialNumber"].ToString();
                        string tmpProcessFlags = "0";
                        if ((ds["ProcessFlags"] != null) && (ds["ProcessFlags"] != System.DBNull.Value))
                            tmpProcessFlags = ds["ProcessFlags"].ToString();
                        if (tmpProcessFlags == string.Empty)
                            tmpProcessFlags = "0";
                        string tmpEnableRulesBasedPrinting = string.Empty;
                        if ((ds["EnableRulesBasedPrinting"] != null) && (ds["EnableRulesBasedPrinting"] != System.DBNull.Value))
                            tmpEnableRulesBasedPrinting = ds["EnableRulesBasedPrinting"].ToString();
                        if (tmpEnableRulesBasedPrinting == string.Empty)
                            tmpEnableRulesBasedPrinting = "0";
                        string tmpEnableFollowMe = string.Empty;
                        if ((ds["EnableFollowMe"] != null) && (ds["EnableFollowMe"] != System.DBNull.Value))
                            tmpEnableFollowMe = ds["EnableFollowMe"].ToString();
                        if (tmpEnableFollowMe == string.Empty)
                            tmpEnableFollowMe = "0";
                        string tmpEnableHostagePrinting = string.Empty;
                        if ((ds["EnableHostagePrinting"] != null) && (ds["EnableHostagePrinting"] != System.DBNull.Value))
                            tmpEnableHostagePrinting = ds["EnableHostagePrinting"].ToString();
                        if (tmpEnableHostagePrinting == string.Empty)
                            tmpEnableHostagePrinting = "0";
                        string tmpLanguageCaps = string.Empty;
                        if ((ds["LanguageCaps"] != null) && (ds["LanguageCaps"] != System.DBNull.Value))
                            tmpLanguageCaps = ds["LanguageCaps"].ToString();
                        if (tmpLanguageCaps == string.Empty)
                            tmpLanguageCaps = "0";
                        string tmpDeviceCaps = string.Empty;
                        if ((ds["DeviceCaps"] != null) && (ds["DeviceCaps"] != System.DBNull.Value))
                            tmpDeviceCaps = ds["DeviceCaps"].ToString();
                        if (tmpDeviceCaps == string.Empty)
                            tmpDeviceCaps = "0";
                        string tmpConfigData = string.Empty;
                        if ((ds["ConfigData"] != null) && (ds["ConfigData"] != System.DBNull.Value))
                            tmpConfigData = ds["ConfigData"].ToString();
                        string tmpRemarks = string.Empty;
                        if ((ds["Remarks"] != null) && (ds["Remarks"] != System.DBNull.Value))
                            tmpRemarks = ds["Remarks"].ToString();
                        string tmpCopyBoxName = string.Empty;
                        if ((ds["CopyBoxName"] != null) && (ds["CopyBoxName"] != System.DBNull.Value))
                            tmpCopyBoxName = ds["CopyBoxName"].ToString();
                        string tmpIPAddress = string.Empty;
                        if ((ds["IPAddress"] != null) && (ds["IPAddress"] != System.DBNull.Value))
                            tmpIPAddress = ds["IPAddress"].ToString();
                        string tmpFollowmeDriverName = string.Empty;
                        if ((ds["FollowmeDriverName"] != null) && (ds["FollowmeDriverName"] != System.DBNull.Value))
                            tmpFollowmeDriverName = ds["FollowmeDriverName"].ToString();

                        // Must stay in the same order as the 23 columns in the INSERT list, since
                        // binding is by position on Access and by @p index on SQL Server.
                        object[] values = new object[] { guid, tmpDeviceName, tmpStatus, tmpDefaultMedia, tmpFriendlyName,
                            tmpDeviceType, tmpRemoteHost, tmpHostPort, tmpFMManaged, tmpLocationKey, tmpProviderKey,
                            tmpSerialNumber, tmpProcessFlags, tmpEnableRulesBasedPrinting, tmpEnableFollowMe,
                            tmpEnableHostagePrinting, tmpLanguageCaps, tmpDeviceCaps, tmpConfigData, tmpRemarks,
                            tmpCopyBoxName, tmpIPAddress, tmpFollowmeDriverName };
                        // Gives ? markers for Access or @p0 through @p22 for SQL Server, one for
                        // each of the 23 values.
                        strSQLCommand += BuildValuesClause(values.Length, DbType == eDataBaseType.MSAccess);

                        if (DbType == eDataBaseType.MSAccess)
                        {
                            if (ExecuteNonQueryOleDB(connection, strSQLCommand, values) < 1)
                            {
                                iFailed++;
                                // The logged text holds only the statement with its placeholders,
                                // not the row's values.
                                LogManager.Trace("ProcessDevices", TraceCategoryType.ExceptionTrace, "DeviceSC=" + strSQLCommand);
                            }
                            else
                            {
                                iSuccess++;
                            }
                        }
                        else
                        {
                            if (ExecuteNonQuerySql(GetCS(), strSQLCommand, values) < 1)
                            {
                                iFailed++;
                                LogManager.Trace("ProcessDevices", TraceCategoryType.ExceptionTrace, "DeviceSC=" + strSQLCommand);
                            }
                            else
                            {
                                iSuccess++;
                            }
                        }


                    }
                    catch (Exception ex) { LogManager.Trace("ProcessDevices", ex); iFailed++; }
                }

                

                // The summary goes into Error on normal exit, even when the method then returns
                // true.
                Error = "Total=" + iTotal.ToString() + " Failed=" + iFailed.ToString() + "  Success=" + iSuccess.ToString();
                LogManager.Trace("ProcessDevices", TraceCategoryType.ApplicationTrace, Error);

                // As for users, an empty device table returns false because Total and Failed are
                // both 0.
                if (iTotal == iFailed)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessDevices ", ex);
                Error = ex.Message;
            }
            finally
            {
                if (connection != null) 
                    connection.Close(); 
            }
            return false;
        }


        /// <summary>
        /// Runs one statement on a connection it opens and always closes, returning the affected
        /// row count, or 0 after tracing any exception; so 0 means either that no rows matched or
        /// that an error occurred.
        /// </summary>
        public static int ExecuteNonQueryOleDB(string strCS, string commandText)
        {
            OleDbConnection conn = null;
            try
            {
                conn = new OleDbConnection(strCS);
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(commandText, conn);
                cmd.CommandType = CommandType.Text;
                // A CommandTimeout of 0 lets the command wait with no time limit.
                cmd.CommandTimeout = 0;
                int iRet = cmd.ExecuteNonQuery();
                return iRet;
            }
            catch (Exception ex)
            {
                LogManager.Trace("ExecuteNonQueryOleDB", ex);
                return 0;
            }
            finally
            {
                if (conn != null)
                    conn.Close();
            }
        }

        /// <summary>
        /// Runs one statement on a connection supplied by the caller, which must already be open
        /// and is left open. A null connection or any other exception is traced and gives 0.
        /// </summary>
        public static int ExecuteNonQueryOleDB(OleDbConnection connection, CommandType commandType, string commandText)
        {
            try
            {
                if (connection == null) throw new ArgumentNullException("connection");
                OleDbCommand cmd = new OleDbCommand(commandText, connection);
                cmd.CommandType=commandType;
                int iRet=cmd.ExecuteNonQuery();
                    return iRet;
            }
            catch (ArgumentNullException argnullex)
            {
                LogManager.Trace("ExecuteNonQueryOleDB", argnullex);
                
            }
            catch (Exception ex)
            {
                LogManager.Trace("ExecuteNonQueryOleDB", ex);
            }
            return 0;
        }

        /// <summary>
        /// Looks up TR_Users by PIN when nType is 1 and by user name for any other value. It sets
        /// Count to the number of matching rows and returns true when that is above 0. Count is
        /// reset to 0 first, so a failure leaves it 0 and returns false.
        /// </summary>
        public bool DoesUserExistsDatabase(string Value, int nType, ref int Count)
        {
            bool bValue = false;
            Count = 0;
            OleDbConnection connection = null;
            try
            {
                string strSQLCommand = string.Empty;
                switch (nType)
                {
                    case 1:
                        //pin
                        strSQLCommand = "select * from Tr_Users where [PIN] ='" + SqlHelper.ReplaceSingleQuote( Value,2) + "'";
                        break;
                    default:
                        //default is user name
                        strSQLCommand = "select * from Tr_Users where [UserName] ='" + SqlHelper.ReplaceSingleQuote(Value,2) + "'";
                        break;
                }

                if (DbType == eDataBaseType.MSAccess)
                {
                    connection = new OleDbConnection(GetCS());
                    DataSet ds = SqlHelper.ExecuteDatasetFromOleDB(connection, CommandType.Text, strSQLCommand);
                    // Tables[0] is read without checking Tables.Count; a result with no table
                    // throws, and the catch makes the method return false.
                    if ((ds != null) && (ds.Tables != null) && (ds.Tables[0].Rows != null))
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            bValue = true;
                            Count = ds.Tables[0].Rows.Count;
                        }
                    }
                }
                else
                {
                    DataSet ds = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                    if ((ds != null) && (ds.Tables != null) && (ds.Tables[0].Rows != null))
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            bValue = true;
                            Count = ds.Tables[0].Rows.Count;
                        }
                    }
                }
            }
            catch (Exception ex)
            { LogManager.Trace("DoesUserExistsDatabase", ex); }
            finally 
            { 
                if (connection != null) 
                    connection.Close(); 
            }
            return bValue;
        }

        /// <summary>
        /// Looks up TR_Devices by serial number when nType is 3, by IP address when it is 4, and by
        /// device name otherwise. Count and the result follow the same rules as
        /// DoesUserExistsDatabase, with an extra check that at least one table came back.
        /// </summary>
        public bool DoesDeviceExistsDatabase(string Value, int nType, ref int Count)
        {
            bool bValue = false;
            Count = 0;
            OleDbConnection connection = null;
            try
            {
                string strSQLCommand = string.Empty;
                switch (nType)
                {
                    case 3:
                        //serial number
                        strSQLCommand = "select * from Tr_Devices where [SerialNumber] ='" +SqlHelper.ReplaceSingleQuote( Value,2) + "'";
                        break;
                    case 4:
                        //ipaddress
                        strSQLCommand = "select * from Tr_Devices where [IpAddress] ='" + SqlHelper.ReplaceSingleQuote(Value,2) + "'";
                        break;
                    default:
                        //default is device name
                        strSQLCommand = "select * from Tr_Devices where [DeviceName]='" + SqlHelper.ReplaceSingleQuote( Value,2) + "'";
                        break;
                }

                if (DbType == eDataBaseType.MSAccess)
                {
                    connection = new OleDbConnection(GetCS());
                    DataSet ds = SqlHelper.ExecuteDatasetFromOleDB(connection, CommandType.Text, strSQLCommand);
                    if ((ds != null) && (ds.Tables != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows != null))
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            bValue = true;
                            Count = ds.Tables[0].Rows.Count;
                        }
                    }
                }
                else
                {
                    DataSet ds = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                    if ((ds != null) && (ds.Tables != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows != null))
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            bValue = true;
                            Count = ds.Tables[0].Rows.Count;
                        }
                    }
                }
            }
            catch (Exception ex) 
            { LogManager.Trace("DoesDeviceExistsDatabase", ex); }
            finally 
            { 
                if (connection != null) 
                    connection.Close(); 
            }
            return bValue;
        }

        /// <summary>
        /// Returns the job store rows for one id, or null when the query fails; when no row
        /// matches, an empty DataSet is returned unchanged.
        /// </summary>
        public DataSet GetJobDetails(string ID)
        {
            DataSet dsJobDetails = null;
            OleDbConnection connection = null;
            string guid=string.Empty;
            // The conversion runs before the try, so a null or non-GUID ID throws out of this
            // method instead of being traced.
            guid = ConvertToGuid(ID);
            try
            {
                string strSQLCommand = "select * from Tr_JobStore where storeid='" + guid + "'";

                if (DbType == eDataBaseType.MSAccess)
                {
                    connection = new OleDbConnection(GetCS());
                    connection.Open();
                    dsJobDetails = SqlHelper.ExecuteDatasetFromOleDB(connection, CommandType.Text, strSQLCommand);
                }
                else
                {
                    dsJobDetails = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetJobDetails", ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            return dsJobDetails;
        }


        /// <summary>
        /// Counts TR_Devices rows by loading the whole table through SQL Server, whatever DbType
        /// is. Returns 0 for an empty table, a missing result or an error.
        /// </summary>
        public int GetDeviceCount()
        {
            int iCount=0;
            try
            {
                DataSet dsDevices = null;
                string strSQLCommand = "select * from Tr_Devices";
                dsDevices = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                if (((dsDevices != null) && (dsDevices.Tables != null) && (dsDevices.Tables.Count > 0) && (dsDevices.Tables[0].Rows != null)))
                {
                    if (dsDevices.Tables[0].Rows.Count > 0)
                    {
                        iCount = dsDevices.Tables[0].Rows.Count;

                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetDeviceCount", ex);
            }
            finally{}
            return iCount;
        }

        /// <summary>
        /// Counts TR_Users the same way GetDeviceCount counts devices, always through SqlHelper,
        /// with 0 for empty, missing or failing results.
        /// </summary>
        public int GetUserCount()
        {
            int iCount = 0;
            try
            {
                DataSet dsUsers = null;
                string strSQLCommand = "select * from Tr_Users";
                dsUsers = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                if (((dsUsers != null) && (dsUsers.Tables != null) && (dsUsers.Tables.Count > 0) && (dsUsers.Tables[0].Rows != null)))
                {
                    if (dsUsers.Tables[0].Rows.Count > 0)
                    {
                        iCount = dsUsers.Tables[0].Rows.Count;

                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetUserCount", ex);
            }
            finally { }
            return iCount;
        }

        /// <summary>
        /// Returns the SQL Server device rows whose IPAddress equals strIP, or null when there is
        /// none or the query fails, so callers can test for null instead of checking the row count.
        /// </summary>
        public DataSet GetDeviceByIP(string strIP)
        {
            DataSet dsDevices = null;
            try
            {
                string strSQLCommand = "select * from Tr_Devices where IPAddress='" +SqlHelper.ReplaceSingleQuote( strIP,2) + "'";
                dsDevices = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                if (((dsDevices != null) && (dsDevices.Tables != null) && (dsDevices.Tables.Count > 0) && (dsDevices.Tables[0].Rows != null)))
                {
                    if (dsDevices.Tables[0].Rows.Count > 0)
                    {
                        
                        return dsDevices;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetDeviceByIP", ex);
            }
            finally { }
            return null;
        }
        /// <summary>
        /// Same pattern as GetDeviceByIP, matching on SerialNumber; null means no match or an
        /// error.
        /// </summary>
        public DataSet GetDeviceBySerial(string strSerial)
        {
            DataSet dsDevices = null;
            try
            {
                string strSQLCommand = "select * from Tr_Devices where SerialNumber='" + SqlHelper.ReplaceSingleQuote(strSerial,2) + "'";
                dsDevices = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                if (((dsDevices != null) && (dsDevices.Tables != null) && (dsDevices.Tables.Count > 0) && (dsDevices.Tables[0].Rows != null)))
                {
                    if (dsDevices.Tables[0].Rows.Count > 0)
                    {

                        return dsDevices;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetDeviceBySerial", ex);
            }
            finally { }
            return null;
        }
        /// <summary>
        /// Finds TR_Users rows for a login attempt, with the match chosen by type, and returns them
        /// only when at least one row matches; otherwise it returns null. "card" and "pin" compare
        /// the pin argument to cardid or PIN, "user_list" compares the user name, "user_pin"
        /// matches either user name or PIN, and "user_password" or any unknown type needs both user
        /// name and password to match.
        /// </summary>
        public DataSet GetUser(string type, string username, string password, string pin,out string errormsg)
        {
            DataSet dsUser = null;
            string strSQLCommand=string.Empty;
            switch (type)
            {
                // The card value arrives in the pin parameter; username and password are ignored
                // for this type.
                case "card":
                    strSQLCommand = " select * from Tr_Users  where cardid ='" + SqlHelper.ReplaceSingleQuote( pin,2) + "'";
                    break;
                case "pin":
                    strSQLCommand = " select * from Tr_Users  where PIN ='" + SqlHelper.ReplaceSingleQuote( pin,2) + "'";
                    break;
                case "user_list":
                     strSQLCommand = "select * from Tr_Users  where UserName ='" + SqlHelper.ReplaceSingleQuote( username,2) + "'";
                    break;
                case "user_pin":
                    // With OR, a row whose PIN matches is returned even when its user name
                    // differs, so several rows can come back.
                    strSQLCommand = "select * from Tr_Users  where ( UserName='" + SqlHelper.ReplaceSingleQuote(username,2) + "') OR ( PIN='" +SqlHelper.ReplaceSingleQuote( pin,2) + "')";
                    break;
               case "user_password":
               default:
                   // Any type string not listed above, including null, falls through to this user
                   // name and password match.
                   strSQLCommand = "select * from Tr_Users  where ( UserName='" +SqlHelper.ReplaceSingleQuote( username,2) + "') AND ( [Password]='" + SqlHelper.ReplaceSingleQuote(password,2) + "')";
                   break;
               }
          try
            {
                dsUser = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                if (((dsUser != null) && (dsUser.Tables != null) && (dsUser.Tables.Count > 0) && (dsUser.Tables[0].Rows != null)))
                {
                    if (dsUser.Tables[0].Rows.Count > 0)
                    {
                        errormsg = string.Empty;
                        return dsUser;
                    }
                }
            }
            catch (Exception ex)
            {
                errormsg = ex.ToString();
                LogManager.Trace("GetUser", ex);
            }
            finally { }
            // Every path that does not return rows ends here, so after an exception errormsg is
            // overwritten with this fixed text and the caller sees only this message.
            errormsg = "Failed to get user.";
            return null;
        }
        /// <summary>
        /// Returns the username of the first TR_Users row matched by type and Value, or an empty
        /// string with errormsg set when nothing matches or the query fails. The same Value is used
        /// for every condition of the chosen type.
        /// </summary>
        public string QueryUserID(string type, string Value, out string errormsg)
        {
            DataSet dsUser = null;
            errormsg = string.Empty;
            string strSQLCommand=string.Empty;
            switch (type)
            {
                case "pin":
                    strSQLCommand = "select username from Tr_Users where PIN ='" + SqlHelper.ReplaceSingleQuote( Value,2) + "'";
                    break;
                case "user_list":
                    strSQLCommand = "select username from Tr_Users where UserName ='" +SqlHelper.ReplaceSingleQuote( Value,2) + "'";
                    break;
                case "user_pin":
                    strSQLCommand = "select username from Tr_Users where ( UserName='" + SqlHelper.ReplaceSingleQuote( Value,2) + "') OR ( PIN='" + SqlHelper.ReplaceSingleQuote(Value,2) + "')";
                    break;
                case "user_password":
                default:
                    // For user_password and unknown types, a row matches when either its user name
                    // or its password equals Value.
                    strSQLCommand = "select username from Tr_Users  where ( UserName='" +SqlHelper.ReplaceSingleQuote( Value,2) + "') OR ( [Password]='" + SqlHelper.ReplaceSingleQuote( Value,2) + "')";
                    break;
            }
            try
            {
                dsUser = SqlHelper.ExecuteDataset(GetCS(), CommandType.Text, strSQLCommand);
                if (((dsUser != null) && (dsUser.Tables != null) && (dsUser.Tables.Count > 0) && (dsUser.Tables[0].Rows != null)))
                {
                    if (dsUser.Tables[0].Rows.Count > 0)
                    {
                        errormsg = string.Empty;
                        string strUsername;
                        strUsername = string.Empty;
                        // Only the first row is read, because the return inside the loop ends the
                        // method on its first pass. A DBNull username in that row yields an empty
                        // string with errormsg still empty, which lets callers tell it apart from
                        // the no-match case.
                        foreach (DataRow ds in dsUser.Tables[0].Rows)
                        {
                            if ((ds["username"] != null) && (ds["username"] != System.DBNull.Value))
                                strUsername = ds["username"].ToString();
                            return strUsername;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errormsg = ex.ToString();
                LogManager.Trace("GetUser", ex);
            }
            finally { }
            // Reached on no match or after an exception, replacing any exception text with this
            // fixed message.
            errormsg = "Failed to get user name.";
            return string.Empty;
        }

        /// <summary>
        /// Runs the two cases of usp_TR_JobStore_Cleanup for trackModule inside one SQL Server
        /// transaction: UPDATE with the hours threshold, then DELETE. The work is committed only
        /// when both calls finished; any exception rolls everything back, is traced, and puts its
        /// message in Error. Returns true only when both calls succeeded.
        /// </summary>
        public bool CleanupJobStore(string trackModule, int cleanupBeforeHours, out string Error)       
        {
            Error = string.Empty;

            bool result = false;

			SqlTransaction sqlTran = null;
            SqlConnection sqlConn = null;
            // Counts completed procedure calls; finally commits only when the count is 2, so
            // adding a step means raising that number.
            int iCmdCount = 0;

            LogManager.Trace("CleanupJobStore", TraceCategoryType.ApplicationTrace, "cleaning the job log");
			
			
            
            try
            {
                iCmdCount = 0;
                sqlConn = new SqlConnection(GetCS());
                sqlConn.Open();
                // Both SqlHelper calls take this transaction, so they run on its connection and
                // are committed or rolled back together.
                sqlTran = sqlConn.BeginTransaction();
                
			
                // The UPDATE case receives the age limit in hours; the DELETE case below receives
                // only the track module.
                SqlParameter[] parameters ={	new SqlParameter("@Case", "UPDATE"),
				                                new SqlParameter("@trackmodule", trackModule),
			                                    new SqlParameter("@Hours", cleanupBeforeHours)};
                SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "usp_TR_JobStore_Cleanup", parameters);
		        iCmdCount++;

		        SqlParameter[] parameters1 ={	new SqlParameter("@Case", "DELETE"),
                                                new SqlParameter("@trackmodule", trackModule)};
                SqlHelper.ExecuteNonQuery(sqlTran, CommandType.StoredProcedure, "usp_TR_JobStore_Cleanup", parameters1);
		        iCmdCount++;

		        result = true;

                LogManager.Trace("CleanupJobStore", TraceCategoryType.ApplicationTrace, "cleanup is done", trackModule, cleanupBeforeHours.ToString());
	        }
            catch (Exception ex)
            {
                Error = "CleanupJobStore method failed. Exception: " + ex.Message;
                LogManager.Trace("CleanupJobStore", ex);
	        }
            finally
            {
                // Committing in finally means the decision rests on result and the call count, not
                // on which catch ran; both must show the two calls finished.
                if (result && (iCmdCount == 2))
                {
                    sqlTran.Commit();
                    LogManager.Trace("CleanupJobStore", TraceCategoryType.ApplicationTrace, "cleanup is committed");
                }
                else
                {
                    // If the connection or transaction could not be created, sqlTran is still null
                    // and the rollback is skipped; only the trace runs.
                    if (sqlTran != null)
                        sqlTran.Rollback();
                    LogManager.Trace("CleanupJobStore", TraceCategoryType.ApplicationTrace, "cleanup is rolled back");
                }

                // The connection is closed and disposed only when it exists and is not already
                // closed.
                if ((sqlConn != null) && (sqlConn.State != ConnectionState.Closed))
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }
    
	        // result is set only after both calls have run, so false here also means the
	        // transaction was not committed.
	        return result;
        }
        #endregion
        #endregion
    }
}
