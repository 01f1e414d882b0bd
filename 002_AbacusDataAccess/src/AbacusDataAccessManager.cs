/*
 * Routes printer-device lookups, user logins, job-store reads and card/PIN updates either to a
 * local satellite cache or to the SQL data layer, depending on the "ServerMode" application
 * setting. Each public method reads the mode with GetServerMode on every call, then calls the
 * satellite AccessManager singleton or the static SqlDataAccess methods. Satellite results come
 * back as DataSets, and private helpers copy the first row into CMPFDeviceSettings or LoggedonUser
 * objects, one column at a time. Most failures are logged through LogManager and turned into null,
 * zero, false or empty results rather than thrown. Card-ID changes made on a satellite are also
 * posted as XML over HTTP to the main server before the SQL update runs.
 */
using System;
using System.Text;

using System.Data;
using System.Data.SqlClient;

using Abacus.Satellite.DataAccess;

using MirrorPlus.FrameWork.LogManagement;

using AbacusMFPCommonLib;
using System.Xml;
using AbacusSessionManager;

namespace Abacus.DataAccess
{
    /// <summary>
    /// Sealed singleton whose only instance is created during type initialization. The private
    /// constructor runs then, so the mode check in InitDataForSatellietServer happens once, at
    /// first use of the class.
    /// </summary>
    public sealed class AbacusDataAccessManager
    {
        /// <summary>
        /// Built eagerly by the static initializer, so every caller of Instance shares this one
        /// object and its constructor runs exactly once.
        /// </summary>
        private static readonly AbacusDataAccessManager _Instance = new AbacusDataAccessManager();

        /// <summary>
        /// Wraps the AccessManager singleton so the satellite helpers can null-check it before
        /// calling into the cache.
        /// </summary>
        private AccessManager GetAccessManager()
        {
            return AccessManager.Instance;
        }

        /// <summary>
        /// Returns 0 when the AccessManager is null or throws, so a caller cannot tell a failure
        /// from a real count of zero.
        /// </summary>
        public Int32 GetDeviceCount()
        {
            Int32 count = 0;
            try
            {
                AccessManager am = GetAccessManager();
                if (am != null)
                {
                    count = am.GetDeviceCount();
                }
            }
            catch (Exception excep)
            {
                LogManager.Trace("AbacusDataAccessManager.GetDeviceCount", excep);
            }
            return count;
        }

        /// <summary>
        /// Same pattern as GetDeviceCount: the result is 0 on a null AccessManager or on any
        /// exception, and the exception is only traced.
        /// </summary>
        public Int32 GetUsersCount()
        {
            Int32 count = 0;
            try
            {
                AccessManager am = GetAccessManager();
                if (am != null)
                {
                    count = am.GetUserCount();
                }
            }
            catch (Exception excep)
            {
                LogManager.Trace("AbacusDataAccessManager.GetUsersCount", excep);
            }
            return count;
        }

        /// <summary>
        /// True only when the first table exists and holds at least one row. Any other tables in
        /// the set are ignored, and callers read only Rows[0] after this check.
        /// </summary>
        private Boolean IsValidDataSet(DataSet ds)
        {
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called from the constructor. In satellite mode it only writes a debug trace, and in any
        /// other mode it does nothing. A failure in the mode lookup is traced, so it cannot break
        /// the singleton's creation.
        /// </summary>
        private void InitDataForSatellietServer()
        {
            string d = string.Empty;
            try
            {
                if (GetServerMode() == eServerMode.Satellite)
                {
                    LogManager.Trace("Application Running in Satelliet mode loading data", TraceCategoryType.DEBUG, new string[] { "InitDataForSatellietServer" });
                    
                }
            }
            catch (Exception excep)
            {
                LogManager.Trace("AbacusDataAccessManager.InitDataForSatellietServer", excep);
            }
        }

        /// <summary>
        /// Maps the first cache row found for an IP address into a new CMPFDeviceSettings. It
        /// returns null if the AccessManager is missing, the DataSet has no rows, or the outer code
        /// throws. Once the object exists, it is returned even if every column fails to map.
        /// </summary>
        private CMPFDeviceSettings GetDeviceByIpFromSatelliteCache(string strIpAddress)
        {
            CMPFDeviceSettings devData = null;
            try
            {
                DataSet dsDevData = null;
                AccessManager am = GetAccessManager();
                if (am != null)
                {
                    dsDevData = am.GetDeviceByIP(strIpAddress);
                }

                if (IsValidDataSet(dsDevData))
                {
                    DataRow row = dsDevData.Tables[0].Rows[0];
                    if (row != null)
                    {
                        // ConfigData is processed first and the columns are assigned after it, so
                        // any column value present replaces what the config set for the same
                        // property.
                        devData = new CMPFDeviceSettings();
                        // Each column sits in its own try block. A missing column (the DataRow
                        // indexer throws on an unknown name) or a bad value therefore skips only
                        // that field, and the rest of the row still maps.
                        try
                        {
                            if (row["ConfigData"] != null && row["ConfigData"] != DBNull.Value)
                            {
                                if (false == DeviceManager.ProcessConfig(row["ConfigData"].ToString(), devData))
                                {
                                    LogManager.Trace("Failed to process device config", TraceCategoryType.FATAL, new string[] { "con=" + row["ConfigData"].ToString() });

                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            if (row["DeviceName"] != null && row["DeviceName"] != DBNull.Value) devData.DeviceName = row["DeviceName"].ToString();
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            if (row["DeviceID"] != null && row["DeviceID"] != DBNull.Value) devData.DeviceID = row["DeviceID"].ToString();
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            if (row["SerialNumber"] != null && row["SerialNumber"] != DBNull.Value) devData.SerialNumber = row["SerialNumber"].ToString();
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            // RemoteHost is written to IPAddress first and the IPAddress column
                            // right after it. When both are non-null, the IPAddress column wins;
                            // RemoteHost only survives when IPAddress is null or absent.
                            if (row["RemoteHost"] != null && row["RemoteHost"] != DBNull.Value) devData.IPAddress = row["RemoteHost"].ToString();
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            if (row["IPAddress"] != null && row["IPAddress"] != DBNull.Value) devData.IPAddress = row["IPAddress"].ToString();
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            if (row["FriendlyName"] != null && row["FriendlyName"] != DBNull.Value) devData.FriendlyName = row["FriendlyName"].ToString();
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (row["FollowmeDriverName"] != null && row["FollowmeDriverName"] != DBNull.Value) 
                                devData.PrintRetrievalDriver = row["FollowmeDriverName"].ToString();
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            // An empty string leaves Port at its prior value. For example, "9100"
                            // sets Port to 9100, while a non-numeric string such as "abc" makes
                            // Convert throw FormatException, which is swallowed so Port keeps its
                            // prior value.
                            if (row["hostport"] != null && row["hostport"] != DBNull.Value) 
                            {
                                string strPort = row["hostport"].ToString();
                                if (strPort != string.Empty)
                                    devData.Port = Convert.ToInt32(strPort);
                            }
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (row["FollowmeDriverName"] != null && row["FollowmeDriverName"] != DBNull.Value)
                            {
                                devData.PrintRetrievalDriver = row["FollowmeDriverName"].ToString();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                LogManager.Trace("GetDeviceByIpFromSatelliteCache", excep);
            }
            return devData;
        }

        /// <summary>
        /// Serial-number counterpart of GetDeviceByIpFromSatelliteCache, with the same column order
        /// and rules. ConfigData is applied first, then individual columns, and IPAddress overrides
        /// RemoteHost. It returns null when no row is found.
        /// </summary>
        private CMPFDeviceSettings GetDeviceBySerialFromSatelliteCache(string strSerial)
        {
            CMPFDeviceSettings devData = null;
            try
            {
                DataSet dsDevData = null;
                AccessManager am = GetAccessManager();
                if (am != null)
                {
                    dsDevData = am.GetDeviceBySerial(strSerial);
                }

                if (IsValidDataSet(dsDevData))
                {
                    DataRow row = dsDevData.Tables[0].Rows[0];
                    if (row != null)
                    {
                        devData = new CMPFDeviceSettings();
                        try
                        {
                            if (row["ConfigData"] != null && row["ConfigData"] != DBNull.Value)
                            {
                                if (false == DeviceManager.ProcessConfig(row["ConfigData"].ToString(), devData))
                                {
                                    LogManager.Trace("Failed to process device config", TraceCategoryType.FATAL, new string[] { "con=" + row["ConfigData"].ToString() });
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (row["DeviceName"] != null && row["DeviceName"] != DBNull.Value) devData.DeviceName = row["DeviceName"].ToString();
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            if (row["DeviceID"] != null && row["DeviceID"] != DBNull.Value) devData.DeviceID = row["DeviceID"].ToString();
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (row["SerialNumber"] != null && row["SerialNumber"] != DBNull.Value) devData.SerialNumber = row["SerialNumber"].ToString();
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            // As in the IP lookup, RemoteHost is only a fallback: the IPAddress
                            // column assigned next replaces it when present.
                            if (row["RemoteHost"] != null && row["RemoteHost"] != DBNull.Value) devData.IPAddress = row["RemoteHost"].ToString();
                        }
                        catch (Exception)
                        {
                        }
                        try
                        {
                            if (row["IPAddress"] != null && row["IPAddress"] != DBNull.Value) devData.IPAddress = row["IPAddress"].ToString();
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (row["FriendlyName"] != null && row["FriendlyName"] != DBNull.Value) devData.FriendlyName = row["FriendlyName"].ToString();
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (row["hostport"] != null && row["hostport"] != DBNull.Value)
                            {
                                string strPort = row["hostport"].ToString();
                                // An empty port string keeps the current Port. An unparsable one
                                // throws inside Convert and is swallowed by the surrounding catch.
                                if (strPort != string.Empty)
                                    devData.Port = Convert.ToInt32(strPort);
                            }
                        }
                        catch (Exception)
                        {
                        }

                        try
                        {
                            if (row["FollowmeDriverName"] != null && row["FollowmeDriverName"] != DBNull.Value)
                            {
                                devData.PrintRetrievalDriver = row["FollowmeDriverName"].ToString();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                LogManager.Trace("GetDeviceBySerialFromSatelliteCache", excep);
            }
            return devData;
        }

        /// <summary>
        /// Looks the user up in the satellite cache and builds a LoggedonUser from the first row.
        /// If the AccessManager is null or returns no rows, it returns null and sets errormsg to
        /// "Invalid satellite cache", replacing any message the cache set. Field errors are traced
        /// one by one and never stop the mapping.
        /// </summary>
        private LoggedonUser ProcessUserLoginFromSatelliteCache(string type, string username, string password, string pin, out string errormsg)
        {
            errormsg = string.Empty;
            LoggedonUser user = null;
            try
            {
                DataSet dsUserLogin = null;
                AccessManager am = GetAccessManager();
                if (am != null)
                {
                    dsUserLogin = am.GetUser(type, username, password, pin, out errormsg);
                }
                if (IsValidDataSet(dsUserLogin) == false)
                {
                    errormsg = "Invalid satellite cache";
                    return null;
                }
                DataRow row = dsUserLogin.Tables[0].Rows[0];
                if (row != null)
                {
                    user = new LoggedonUser();
                    try
                    {
                        if (row["userid"] != null && row["userid"] != DBNull.Value) user.DBID = row["userid"].ToString();
                    }
                    catch (Exception eUserID)
                    {
                        LogManager.Trace("ProcessUserLoginFromSatelliteCache_userid", eUserID);
                    }

                    try
                    {
                        if (row["Department"] != null && row["Department"] != DBNull.Value) user.Department = row["Department"].ToString();
                    }
                    catch (Exception  eDepartmentName)
                    {
                        LogManager.Trace("ProcessUserLoginFromSatelliteCache_eDepartmentName", eDepartmentName);
                    }

                    try
                    {
                        // The GroupName column is stored in GroupDBID, so this property holds a
                        // group name here, not a numeric database id.
                        if (row["GroupName"] != null && row["GroupName"] != DBNull.Value) user.GroupDBID = row["GroupName"].ToString();
                    }
                    catch (Exception eGroupID)
                    {
                        LogManager.Trace("ProcessUserLoginFromSatelliteCache_eGroupID", eGroupID);
                    }
                    try
                    {
                        if (row["username"] != null && row["username"] != DBNull.Value) user.ID = row["username"].ToString();
                    }
                    catch (Exception eusername)
                    {
                        LogManager.Trace("ProcessUserLoginFromSatelliteCache_eusername", eusername);
                    }
                    try
                    {
                        if (row["FName"] != null && row["FName"] != DBNull.Value) user.FirstName = row["FName"].ToString();
                    }
                    catch (Exception eFName)
                    {
                        LogManager.Trace("ProcessUserLoginFromSatelliteCache_eFName", eFName);
                    }
                    try
                    {
                        if (row["LName"] != null && row["LName"] != DBNull.Value) user.LastName = row["LName"].ToString();
                    }
                    catch (Exception eLName)
                    {
                        LogManager.Trace("ProcessUserLoginFromSatelliteCacher_eLName", eLName);
                    }
                    try
                    {
                        if (row["Email"] != null && row["Email"] != DBNull.Value) user.Email = row["Email"].ToString();
                    }
                    catch (Exception eEmail)
                    {
                        LogManager.Trace("ProcessUserLoginFromSatelliteCache_eemail", eEmail);
                    }
                    // Both control values default to 0. They stay 0 when the column is null or
                    // absent, or when the text does not parse as an integer.
                    int ndevopc = 0;
                    int nPrintReleaseControll = 0;
                    try
                    {
                        if (row["deviceopcontrol"] != null && row["deviceopcontrol"] != DBNull.Value)
                        {
                            ndevopc = Convert.ToInt32(row["deviceopcontrol"].ToString());
                        }
                    }
                    catch (Exception edeviceopcontroll)
                    {
                        LogManager.Trace("ProcessUserLoginFromSatelliteCache_edeviceopcontroll", edeviceopcontroll);
                    }
                    try
                    {
                        if (row["printreleasecontrol"] != null && row["printreleasecontrol"] != DBNull.Value)
                        {
                            nPrintReleaseControll = Convert.ToInt32(row["printreleasecontrol"].ToString());
                        }
                    }
                    catch (Exception eprintreleasecontrol)
                    {
                        LogManager.Trace("ProcessUserLoginFromSatelliteCache_eprintreleasecontrol", eprintreleasecontrol);
                    }
                    // The constructor receives the print-release value first and the
                    // device-operation value second. Keep this order if either column changes.
                    user.Permissions = new UserPermissions(nPrintReleaseControll, ndevopc);
                }
            }
            catch (Exception excep)
            {
                LogManager.Trace("ProcessUserLoginFromSatelliteCache", excep);
            }
            return user;
        }

        /// <summary>
        /// Asks the cache to resolve Value to a user id. If the AccessManager is null or throws,
        /// the input Value is returned unchanged. Otherwise the result is whatever QueryUserID
        /// returns.
        /// </summary>
        private string QueryUserNameFromSatelliteCache(string type, string Value,  out string errormsg)
        {
            errormsg = string.Empty;
            string username = Value;
            try
            {
                AccessManager am = GetAccessManager();
                if (am != null)
                {
                    username = am.QueryUserID(type, Value, out errormsg);
                }
            }
            catch (Exception excep)
            {
                LogManager.Trace("QueryUserNameFromSatelliteCache", excep);
            }
            return username;
        }


        #region Public Methods
        /// <summary>
        /// Only way to reach the class, since the constructor is private.
        /// </summary>
        public static AbacusDataAccessManager Instance
        {
            get
            {
                return _Instance;
            }
        }

        private AbacusDataAccessManager()
        {
            InitDataForSatellietServer();           
        }

        /// <summary>
        /// Reads "ServerMode" from the app settings on each call and compares it to the enum name
        /// in lower case. "Satellite", "SATELLITE" and "satellite" all give Satellite. A missing
        /// key or any other text gives Server, so Unknown is never returned here.
        /// </summary>
        public static eServerMode GetServerMode()
        {
            eServerMode eMode = eServerMode.Server;

            if (System.Configuration.ConfigurationSettings.AppSettings["ServerMode"] != null &&
                System.Configuration.ConfigurationSettings.AppSettings["ServerMode"].ToLower() == eServerMode.Satellite.ToString().ToLower())
            {
                eMode = eServerMode.Satellite;
            }

            return eMode;
        }

        /// <summary>
        /// Reads the user's job list from the cache in satellite mode, or from SQL otherwise. An
        /// empty or null result is logged as fatal but still returned as is, so callers must check
        /// for rows themselves.
        /// </summary>
        public DataSet GetJobStoreForUser(string strUser, out string Error)
        {
            // Starts as Unknown so that, if GetServerMode throws, the fatal log below shows
            // Unknown rather than a mode that was never read.
            eServerMode eMode = eServerMode.Unknown;
            Error = string.Empty;
            DataSet ds = null;
            try
            {
                eMode = GetServerMode();

                switch (eMode)
                {
                    case eServerMode.Satellite:
                        ds = AccessManager.Instance.GetJobStoreForUser(strUser, out Error);
                        break;
                    default:
                        ds = SqlDataAccess.GetJobStoreForUser(strUser, out Error);
                        break;
                }
            }
            catch (Exception excep)
            {
                LogManager.Trace("AbacusDataAccessManager.GetJobStoreForUser", excep);
            }
            if (ds == null || ds.Tables == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count <= 0)
            {
                LogManager.Trace("Failed to read job store(GetJobStoreForUser", TraceCategoryType.FATAL, new string[] { "u=" + strUser + "m=" + eMode.ToString()  + "E=" + Error });
            }
            return ds;
        }


        /// <summary>
        /// Returns the PrintRetrievalDriver of the matching device, or an empty string when no
        /// device is found. Mode lookup and lookups run outside any try block, so exceptions from
        /// SqlDataAccess.GetFollowMeDevice reach the caller.
        /// </summary>
        public string GetFollowMeDevice(string DeviceIP, string DeviceSerial)
        {
            string devController = string.Empty;
            eServerMode eMode = GetServerMode();
            CMPFDeviceSettings device = null;
            switch (eMode)
            {
                case eServerMode.Satellite:
                    // Serial is tried before IP. GetDeviceBySerial logs a fatal trace when it
                    // returns null, so a device found only by IP still leaves one failure entry in
                    // the log.
                    device = GetDeviceBySerial(DeviceSerial);
                    if (device == null)
                        device = GetDeviceByIP(DeviceIP);
                    if (device != null)
                        devController = device.PrintRetrievalDriver;
                    break;
                default:
                    devController = SqlDataAccess.GetFollowMeDevice(DeviceIP, DeviceSerial);
                    break;
            }
            return devController;
        }

        /// <summary>
        /// Chooses cache or SQL by mode. Exceptions from either path are traced, and null is
        /// returned with a fatal log entry holding the IP and mode. GetServerMode runs before the
        /// try block, so a configuration error is thrown to the caller.
        /// </summary>
        public CMPFDeviceSettings GetDeviceByIP(string strIpAddress)
        {
            eServerMode eMode = GetServerMode();
            CMPFDeviceSettings device = null;

            try
            {
                switch (eMode)
                {
                    case eServerMode.Satellite:
                        device = GetDeviceByIpFromSatelliteCache(strIpAddress);
                        break;
                    default:
                        device = SqlDataAccess.GetDeviceByIP(strIpAddress);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetDeviceByIP", ex);
            }
            if (device == null)
            {
                LogManager.Trace("Failed to getdevice by IP", TraceCategoryType.FATAL, new string[] { "ip=" + strIpAddress + "m=" + eMode.ToString() });
            }
            return device;
        }

        /// <summary>
        /// Mirror of GetDeviceByIP keyed by serial number. Exceptions are traced, and a null result
        /// writes a fatal log with the serial and mode.
        /// </summary>
        public CMPFDeviceSettings GetDeviceBySerial(string strSerial)
        {
            eServerMode eMode = GetServerMode();
            CMPFDeviceSettings device = null;
            try
            {
                switch (eMode)
                {
                    case eServerMode.Satellite:
                        device = GetDeviceBySerialFromSatelliteCache(strSerial);
                        break;
                    default:
                        device = SqlDataAccess.GetDeviceBySerial(strSerial);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetDeviceBySerial", ex);
            }
            if (device == null)
            {
                LogManager.Trace("Failed to getdevice by IP", TraceCategoryType.FATAL, new string[] { "serial=" + strSerial + "m=" + eMode.ToString() });
            }
            return device;
        }

        /// <summary>
        /// Authenticates through the satellite cache or through SQL, according to the mode.
        /// Whatever errormsg the chosen path sets is returned to the caller and also written to the
        /// fatal log when no user results.
        /// </summary>
        public LoggedonUser ProcessUserLogin(string type, string username, string password, string pin, out string errormsg)
        {
            errormsg = string.Empty;
            eServerMode eMode = GetServerMode();
            LoggedonUser user = null;
            try
            {
                switch (eMode)
                {
                    case eServerMode.Satellite:
                        user = ProcessUserLoginFromSatelliteCache(type, username, password, pin, out errormsg);
                        break;
                    default:
                        user = SqlDataAccess.ProcessUserLogin(type, username, password, pin, out errormsg);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessUserLogin", ex);
            }
            if (user == null)
            {
                LogManager.Trace("Failed to process login", TraceCategoryType.FATAL, new string[] { "t=" + type + " u=" + username + " m=" + eMode.ToString() + " er=" + errormsg });
            }
            return user;
        }

        /// <summary>
        /// Always uses the "user_pin" login type with an empty password. It returns true exactly
        /// when a user object comes back. In satellite mode that happens whenever the cache returns
        /// a row for the given name or PIN.
        /// </summary>
        public bool VerifyUsers_PinOrUserName(string username, string pin, out string errormsg)
        {
            bool ret = false;
            errormsg = string.Empty;
            eServerMode eMode = GetServerMode();
            LoggedonUser user = null;
            try
            {
                switch (eMode)
                {
                    case eServerMode.Satellite:
                        user = ProcessUserLoginFromSatelliteCache("user_pin", username, string.Empty, pin, out errormsg);
                        break;
                    default:
                        user = SqlDataAccess.ProcessUserLogin("user_pin", username, string.Empty, pin, out errormsg);
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessUserLogin", ex);
            }
            if (user != null) ret = true;
            else
            {
                LogManager.Trace("Failed to process login", TraceCategoryType.FATAL, new string[] { "t=user_pin u=" + username + " m=" + eMode.ToString() + " er=" + errormsg });
            }
            return ret;
        }

        /// <summary>
        /// Resolves a single Value to a user name. In server mode it runs a "user_pin" login with
        /// Value as both username and PIN and returns the user's ID. For example, "1234" matching
        /// an account's PIN gives that account's ID, and no match returns "1234" unchanged.
        /// </summary>
        public string QueryUserName(string Value, out string errormsg)
        {
            string username = Value;
            errormsg = string.Empty;
            eServerMode eMode = GetServerMode();
            LoggedonUser user = null;
            try
            {
                switch (eMode)
                {
                    case eServerMode.Satellite:
                        username = QueryUserNameFromSatelliteCache("user_pin", Value, out errormsg);
                        break;
                    default:
                        // Value is passed in both the username and pin positions so one input can
                        // match either field.
                        user = SqlDataAccess.ProcessUserLogin("user_pin", Value, string.Empty, Value, out errormsg);
                        if (user != null)
                            username = user.ID;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("QueryUserName", ex);
            }
            return username;
        }

        /// <summary>
        /// Always queries SQL, whatever the mode. Exceptions are traced, and a null user writes a
        /// fatal log with the card id.
        /// </summary>
        public LoggedonUser GetUserInfoByCardID(string cardID)
        {
            LoggedonUser user = null;
            try
            {
                user = SqlDataAccess.GetUserInfoByCardID(cardID);
            }
            catch (Exception excep)
            {
                LogManager.Trace("GetUserInfoByCardID", excep);
            }
            if (user == null)
            {
                LogManager.Trace("Failed to GetUserInfoByCardID", TraceCategoryType.FATAL, new string[] { "CardID=" + cardID });
            }
            return user;
        }

        /// <summary>
        /// In Server mode there is no main server to notify, so it returns true at once. In
        /// satellite mode it posts a "register" XML element carrying the card id to the main server
        /// and returns true only for a 200 response with body data. Every other outcome is logged
        /// and returns false.
        /// </summary>
        private bool UpdateCardIDOnMainServer(string username, string password, string cardid)
        {
           if ( GetServerMode () == eServerMode.Server)
               return true;
           try
           {
                SettingsReader sr = new SettingsReader(eModuleType.SatelliteServer);
                // ServerAddress defaults to an empty string and ServerPort to 80 when the settings
                // lack them.
                string ServerAddress = sr.QueryStringvalue("ServerAddress", string.Empty);
                int ServerPort = sr.QueryDWORDvalue("ServerPort", 80);
                if (ADServiceProxy.UseADAuth)  //use SSL
                    ServerPort = 443;
                string strUrl = string.Format("{0}://{1}:{2}/AbacusWebServices/AbacusWebServicesExt.dll?AuthenticateUser", ADServiceProxy.UseADAuth ? "https" : "http",  ServerAddress, ServerPort);
                //prepare xml request
                XmlDocument xmlRequestToLog = new XmlDocument();
                // The request has the form <abacus><register .../></abacus>, with all attributes
                // set on one register element.
                xmlRequestToLog.LoadXml("<abacus></abacus>");

                XmlElement logNode = xmlRequestToLog.CreateElement("register");
                if (logNode != null)
                {
                    XmlAttribute attr = xmlRequestToLog.CreateAttribute("type");
                    attr.Value = "PIN";
                    logNode.Attributes.Append(attr);

                    attr = xmlRequestToLog.CreateAttribute("user");
                    attr.Value = username;
                    logNode.Attributes.Append(attr);

                    attr = xmlRequestToLog.CreateAttribute("pin");
                    // The password argument is sent in the attribute named "pin".
                    attr.Value = password;
                    logNode.Attributes.Append(attr);

                    
                    attr = xmlRequestToLog.CreateAttribute("cardauth");
                    attr.Value = "yes";
                    logNode.Attributes.Append(attr);

                    // Both cardauth and alreadyauthenticated are fixed to "yes" for every
                    // registration sent from here.
                    attr = xmlRequestToLog.CreateAttribute("alreadyauthenticated");
                    attr.Value = "yes";
                    logNode.Attributes.Append(attr);

                    

                    attr = xmlRequestToLog.CreateAttribute("cardid");
                    attr.Value = cardid;
                    logNode.Attributes.Append(attr);
                    

                    xmlRequestToLog.DocumentElement.AppendChild(logNode);
                }
                string xmlToLog = xmlRequestToLog.OuterXml;
                // Encoding.ASCII turns any non-ASCII character in the user name, password or card
                // id into '?' before sending.
                byte[] bytesToLog = Encoding.ASCII.GetBytes(xmlToLog);
                //send request
                MirrorPlus.FrameWork.MPTHTTPCleint hclient = new MirrorPlus.FrameWork.MPTHTTPCleint();
                // UseSSL is set on for every request, whatever scheme the URL uses.
                hclient.UseSSL = true;
                MirrorPlus.FrameWork.MPTHTTPCleint.MPTHTTPCleintResponse logResponse = hclient.SendRequest(strUrl, bytesToLog);
                // Success needs only a 200 status and non-null response data. The body itself is
                // not inspected.
                if (logResponse != null && logResponse.HttpStatusCode == System.Net.HttpStatusCode.OK && logResponse.ResponseData != null)
                {
                    return true;
                }
                string err = string.Format("failed to register card with main server url={0} error_code{1}",
                    strUrl, logResponse != null? (int)logResponse.HttpStatusCode : -1);
                LogManager.Trace("UpdateCardIDOnMainServer", TraceCategoryType.FATAL, new string[] { err});
            }
            catch (Exception ex )
            {
                LogManager.Trace("UpdateCardIDOnMainServer", ex);
            }
            return false;
        }

        /// <summary>
        /// Calls the main-server registration first and discards its result. The local SQL update
        /// then always runs, and only its outcome is returned.
        /// </summary>
        public bool UpdateUserCardID(string userName, string password, string cardID)
        {
            UpdateCardIDOnMainServer(userName, password, cardID);
            return SqlDataAccess.UpdateUserCardID(userName, password, cardID);
        }

        /// <summary>
        /// Always reads from SQL, whatever the mode. The fatal log on failure carries no argument
        /// values, so the PIN is not written to it.
        /// </summary>
        public LoggedonUser GetUserInfoByPIN(string pin)
        {
            LoggedonUser user = null;
            try
            {
                user = SqlDataAccess.GetUserInfoByPIN(pin);
            }
            catch (Exception excep)
            {
                LogManager.Trace("GetUserInfoByPIN", excep);
            }
            if (user == null)
            {
                LogManager.Trace("Failed to GetUserInfoByPIN", TraceCategoryType.FATAL, new string[] { });
            }
            return user;
        }

        /// <summary>
        /// Goes straight to SQL with no mode check and no exception handling, so errors reach the
        /// caller.
        /// </summary>
        public bool UpdateUserPIN(string userName, string password, string pin)
        {
            return SqlDataAccess.UpdateUserPIN(userName, password, pin);
        }

        /// <summary>
        /// Like UpdateUserPIN, but keyed by user id: SQL only, with no mode check and no try/catch.
        /// </summary>
        public bool UpdateUserPINByUserID(string userid, string pin)
        {
            return SqlDataAccess.UpdateUserPINByUserID(userid, pin);
        }

        /// <summary>
        /// Marks a job as printed and/or deleted. In satellite mode each flag sends its own cache
        /// call, print status first, and both run when both flags are true. The out messages from
        /// the cache are discarded, and DriverName is used only by the SQL path.
        /// </summary>
        public void PostProcessJobCommand(string strID, bool bStatus, bool bDelete, string DriverName)
        {
            eServerMode eMode = GetServerMode();
            string ret = string.Empty;
            switch (eMode)
            {
                case eServerMode.Satellite:
                    if (bStatus)
                        AccessManager.Instance.ChangeDocumentPrintStatus(strID, 1, out ret);
                    if (bDelete)
                        AccessManager.Instance.ChangeDocumentDeleteStatus(strID, 2, out ret);
                    break;
                default:
                    SqlDataAccess.PostProcessJobCommand(strID, bStatus, bDelete, DriverName);
                    break;
            }
        }

        /// <summary>
        /// Fetches a job's details from the cache or from SQL. It returns null when the call throws
        /// and, unlike GetJobStoreForUser, writes no log entry for an empty result.
        /// </summary>
        public DataSet GetJobDetails(string strID)
        {
            DataSet ds = null;
            eServerMode eMode = GetServerMode();
            try
            {
                switch (eMode)
                {
                    case eServerMode.Satellite:
                        ds = AccessManager.Instance.GetJobDetails(strID);
                        break;
                    default:
                        ds = SqlDataAccess.GetJobDetails(strID);
                        break;
                }
            }
            catch (Exception excep)
            {
                LogManager.Trace("GetJobDetails", excep);
            }
            return ds;
        }
        #endregion
    }
}
