// Mirrorlib
using MirrorPlus.FrameWork.LogManagement;
using MirrorPlus.FrameWork.DataAccess;
// Abacus libs
using AbacusSessionManager;
using AbacusMFPCommonLib;
// General libs
using System;
using System.Data;
using System.Xml.XPath;
using System.Security.Principal;
using System.Security.Permissions;
using System.Diagnostics;
using DSCodes = Abacus.Satellite.DataAccess.StaticData.DatasetXMLCodes;
using DTCodes = Abacus.Satellite.DataAccess.StaticData.DataTableCodes;


namespace Abacus.DataAccess
{
    /// <summary>
    /// Server mode as reported by AbacusDataAccessManager.GetServerMode(); every LoginProcessor
    /// below gets true for any mode other than Satellite, which includes Unknown.
    /// </summary>
    public enum eServerMode
    {
        Unknown = 0,
        Satellite,
        Server
    }

    public class SqlDataAccess
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, so all access goes
        /// through its static members.
        /// </summary>
        private SqlDataAccess() { }

        /// <summary>
        /// Cached DisableStatistics setting for PostProcessJobCommand; -1 means it has not been
        /// read yet, and after the first read it holds the setting's value, or 0 when the setting
        /// is absent.
        /// </summary>
        static int g_avoidStatistics = -1;

        /// <summary>
        /// Runs usp_JobStore_q in the USER case with a NULL store id to get the job store for one
        /// user. On failure it returns null and puts the exception message in Error; on success
        /// Error stays empty.
        /// </summary>
        public static DataSet GetJobStoreForUser(string strUser,
                            out string Error)
        {
            Error = string.Empty;
            try
            {
                string cs = AbacusHelper.GetCS();
                string strQuery = "exec usp_JobStore_q @strCase='USER'";
                strQuery += ",@username='" + SqlHelper.ReplaceSingleQuote(strUser, 2) +"'";
                strQuery += ",@storeid=NULL";
                DataSet ds = SqlHelper.ExecuteDataset(cs, System.Data.CommandType.Text, strQuery);
                return ds;
            }
            catch(Exception ex)
            {
                LogManager.Trace("SqlAccess.GetJobStoreForUser", ex);
                Error=ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Delegates to DeviceManager with an empty second argument. Any exception is logged and
        /// turned into a null result, so null can mean either not found or failed.
        /// </summary>
        public static CMPFDeviceSettings GetDeviceByIP(string strIpAddress)
        {
           
            try
            {                
                DeviceManager dev = new DeviceManager();
                return dev.GetMFPDeviceByIP(strIpAddress,string.Empty);
            }
            catch(Exception ex)
            {
                LogManager.Trace("SqlAccess.GetDeviceByIP" , ex);
            }
            return null;
        }


        /// <summary>
        /// Serial-number twin of GetDeviceByIP, with the same null-on-exception behaviour.
        /// </summary>
        public static CMPFDeviceSettings GetDeviceBySerial(string strSerial)
        {
            
            try
            {
                
                DeviceManager dev = new DeviceManager();
                return dev.GetMFPDeviceBySerial(strSerial,string.Empty);
            }
            catch(Exception ex)
            {
                LogManager.Trace("SqlDataAccess.GetDeviceBySerial" , ex);
            }
            return null;
        }
        /// <summary>
        /// Returns the user only when the processor reports success and also hands back a non-null
        /// login; otherwise it returns null, and errormsg carries whatever the processor wrote
        /// there.
        /// </summary>
        public static LoggedonUser ProcessUserLogin(string type,
            string username, string password, string pin, out string errormsg)
        {
            errormsg = string.Empty;
            try
            {
                LoggedonUser login = null;
                LoginProcessor processor = new LoginProcessor(AbacusHelper.GetCS(), (AbacusDataAccessManager.GetServerMode() != eServerMode.Satellite));
                if (processor.ProcessUserLogin(type, username, password, pin, out login, out errormsg) && login != null)
                    return login;

            }
            catch (Exception ex)
            {
                LogManager.Trace("SqlAcess.ProcessUserLogin", ex);
            }
            return null;
        }
        /// <summary>
        /// Returns the FollowmeDrivername column of the first matching row, or an empty string when
        /// there is no match, the value is DBNull, or an error is logged.
        /// </summary>
        public static string GetFollowMeDevice(string DeviceIP, string DeviceSerial)
        {
            string driverName = string.Empty;
            try
            {
                string sql = string.Empty;
                // The stored-procedure case is chosen by which inputs are non-empty. Both present
                // gives GET_SERIAL_IP, IP alone gives GET_IP, and serial alone gives GET_SERIAL.
                // When both are empty, sql stays empty and no query runs.
                if ((DeviceIP != string.Empty) && (DeviceSerial != string.Empty))
                {
                    sql = "exec usp_TR_MasterDeviceList_All @strCase='GET_SERIAL_IP'";
                    sql += ",@SerialNumber='" + SqlHelper.ReplaceSingleQuote(DeviceSerial, 1) + "'";
                    sql += ",@IpAddress='" + SqlHelper.ReplaceSingleQuote(DeviceIP, 1) + "'";
                }
                else
                    if (DeviceIP != string.Empty)
                    {
                        sql = "exec usp_TR_MasterDeviceList_All @strCase='GET_IP'";
                        sql += ",@IpAddress='" + SqlHelper.ReplaceSingleQuote(DeviceIP, 1) + "'";
                    }
                    else
                        if (DeviceSerial != string.Empty)
                        {
                            sql = "exec usp_TR_MasterDeviceList_All @strCase='GET_SERIAL'";
                            sql += ",@SerialNumber='" + SqlHelper.ReplaceSingleQuote(DeviceSerial, 1) + "'";
                        }
                if (sql != string.Empty)
                {
                    System.Data.DataSet ds = SqlHelper.ExecuteDataset(AbacusHelper.GetCS(), System.Data.CommandType.Text, sql);
                    if (ds != null && ds.Tables != null && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds.Tables[0].Rows[0]["FollowmeDrivername"] != null &&
                            ds.Tables[0].Rows[0]["FollowmeDrivername"] != DBNull.Value)
                        {
                            driverName = ds.Tables[0].Rows[0]["FollowmeDrivername"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("SqlHelper.GetFollowMeDevice", ex);
            }
            return driverName;
        }

        /// <summary>
        /// Fetches a stored job through the DISPATCH case of usp_JobStore_q. The early return and
        /// the final return both hand back the same ds, so callers receive whatever the query
        /// returned, including an empty set, or null after an exception.
        /// </summary>
        public static System.Data.DataSet GetJobDetails(string ID)
        {
            System.Data.DataSet ds = null;
            try
            {
                string strQuery = "exec usp_JobStore_q @strCase='DISPATCH',@storeid='" + SqlHelper.ReplaceSingleQuote(ID, 1) + "'";
                ds = SqlHelper.ExecuteDataset(AbacusHelper.GetCS(), System.Data.CommandType.Text, strQuery);
                if (ds != null && ds.Tables!=null && ds.Tables.Count > 0 && ds.Tables[0].Rows!=null && ds.Tables[0].Rows.Count > 0)
                    return ds;
            }
            catch (Exception ex)
            {
                LogManager.Trace("JobControlProcessor.GetJobDetails", ex);
            }
            return ds;
        }


        /// <summary>
        /// Finishes a job in two independent steps. When bStatus is true, the job is first marked
        /// PRINTED with the follow-me driver name. When bDelete is true, it is then deleted. Both
        /// calls pass the cached statistics flag, and errors are only logged.
        /// </summary>
        public static void PostProcessJobCommand(string strID, bool bStatus, bool bDelete, string deviceName)
        {
            try
            {
                // The setting is read from the Satellite module settings only while the cache
                // still holds -1, so later calls reuse the stored value.
                if (g_avoidStatistics == -1)
                {
                    SettingsReader reader;
                    reader = new SettingsReader(eModuleType.Satellite); // this is supposed to be read once
                    g_avoidStatistics = reader.QueryDWORDvalue("DisableStatistics", 0);
                }
                // The flag is appended to the command as a bare number. For example, a cached
                // value of 1 produces @AvoidUserPrStatisticsInsert=1.
                string strStatistics = string.Format("{0}",g_avoidStatistics);
                string strQuery;

                if(bStatus == true)
                {
                    strQuery = "exec usp_JobStore_Delete @storeid='"+ SqlHelper.ReplaceSingleQuote(strID, 1) +"', @Case='PRINTED', @FollowMeDriver='" + SqlHelper.ReplaceSingleQuote(deviceName, 1) + "', @AvoidUserPrStatisticsInsert="+ strStatistics;
                    SqlHelper.ExecuteNonQuery(AbacusHelper.GetCS(), System.Data.CommandType.Text, strQuery);
                }
                if(bDelete == true)
                {
                    strQuery = "exec usp_JobStore_Delete @Case='DELETE', @storeid='"+ SqlHelper.ReplaceSingleQuote(strID, 1) +"'" + ", @AvoidUserPrStatisticsInsert=" + strStatistics;
                    SqlHelper.ExecuteNonQuery(AbacusHelper.GetCS(), System.Data.CommandType.Text, strQuery);
                }
            }
            catch (Exception ex )
            {
                LogManager.Trace("PostProcessJobCommand", ex);
            }
        }

        // SEARCH USER BY CARD
        public static LoggedonUser GetUserInfoByCardID(string cardID)
        {
            // Stays null when the card is unknown or the lookup throws; exceptions are logged, not
            // rethrown.
            LoggedonUser lu = null;
            try
            {
                LoginProcessor processor = new LoginProcessor(AbacusHelper.GetCS(), (AbacusDataAccessManager.GetServerMode() != eServerMode.Satellite));
                lu = processor.GetUserInfoByCardID(cardID);

            }
            catch (Exception ex)
            {
                LogManager.Trace("SqlAcess.GetUserInfoByCardID", ex);
            }
            return lu;
        }

        /// <summary>
        /// Unlike the lookup methods, this method has no try/catch, so exceptions from the
        /// connection string or the processor reach the caller.
        /// </summary>
        public static bool UpdateUserCardID(string userName, string password, string cardID)
        {
            LoginProcessor processor = new LoginProcessor(AbacusHelper.GetCS(), (AbacusDataAccessManager.GetServerMode() != eServerMode.Satellite));
            return processor.UpdateUserCardID(userName, password, cardID);
        }

        // SEARCH USER BY PIN
        public static LoggedonUser GetUserInfoByPIN(string pin)
        {
            // Same pattern as GetUserInfoByCardID, keyed by PIN instead of card, with null on no
            // match or on a logged exception.
            LoggedonUser lu = null;
            try
            {
                LoginProcessor processor = new LoginProcessor(AbacusHelper.GetCS(), (AbacusDataAccessManager.GetServerMode() != eServerMode.Satellite));
                lu = processor.GetUserInfoByPIN(pin);

            }
            catch (Exception ex)
            {
                LogManager.Trace("SqlAcess.GetUserInfoByPIN", ex);
            }
            return lu;
        }

        /// <summary>
        /// Exceptions propagate to the caller here as well, and the boolean result comes straight
        /// from the processor.
        /// </summary>
        public static bool UpdateUserPIN(string userName, string password, string pin)
        {
            LoginProcessor processor = new LoginProcessor(AbacusHelper.GetCS(), (AbacusDataAccessManager.GetServerMode() != eServerMode.Satellite));
            return processor.UpdateUserPIN(userName, password, pin);
        }
        /// <summary>
        /// Sets a PIN by user id without a password argument, unlike UpdateUserPIN. Exceptions are
        /// not caught here either.
        /// </summary>
        public static bool UpdateUserPINByUserID(string userid, string pin)
        {
            LoginProcessor processor = new LoginProcessor(AbacusHelper.GetCS(), (AbacusDataAccessManager.GetServerMode() != eServerMode.Satellite));
            return processor.UpdateUserPINByUserID(userid, pin);
        }
    }
}
