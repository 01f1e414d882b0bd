/*
 * Static helpers for a web front end that runs on multifunction devices. Each request is tied to a
 * device session, found by caller IP or UI session id and created from database device settings
 * when missing. Login goes through LoginProcessor, and the enabled input screens are walked in a
 * fixed order for that device. Unlocking a device chains several steps: device data is read from
 * an XML file named after the IP, narrowed to the user's permissions, and sent with per-feature
 * limits to the device web service, which is then told which screen to show. Database checks all
 * build their connection through GetCS. Most methods catch exceptions, log them through LogManager
 * and return a fallback value instead of throwing.
 */
using System;
using System.Collections;
using System.Net;
using System.Web;
using System.Web.Services.Protocols;
using System.Resources; 
using System.ComponentModel; 
using AbacusMFPCommonLib;
using AbacusSessionManager;
using MirrorPlus.FrameWork.LogManagement;
using Abacus.DataAccess;
using MirrorPlus.FrameWork.DataAccess;
using MFPWebService;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace AbacusAuth
{
    /// <summary>
    /// Holds no instance state. The only shared mutable data are the two static fields below and
    /// the global session stores reached through Global, so every caller sees the same values.
    /// </summary>
    public class AbacusSharpHelper
    {
        #region Member Variables
        /// <summary>
        /// Works as a "not yet read" flag. GetServerIP reads the RegisterIP setting only while this
        /// is true, then clears it so later calls reuse g_strSpecificIP. Nothing locks it, so
        /// simultaneous first calls may each read the setting.
        /// </summary>
        public static bool g_bSpecificIP = true;
        /// <summary>
        /// Cached RegisterIP value; when non-empty it overrides address discovery in GetServerIP.
        /// It stays empty until the first GetServerIP call.
        /// </summary>
        public static string g_strSpecificIP = "";
        #endregion

        #region Methods

        /// <summary>
        /// Reads the flags for print release from BP and user authentication from BP out of the application settings table
        /// </summary>
        public static void ReadPRFromBPFlags(out bool bIsPRFromBPEnabled, out bool bIsAuthenticateUser)
        {
            // Both outputs start false, so an exception, an empty result or a missing setting row
            // all report the feature as off.
            bIsPRFromBPEnabled = false;
            bIsAuthenticateUser = false;
            try
            {
                string strConnectionString = GetCS();

                // Both settings come back in one query and are matched by Name below, so row order
                // does not matter and a missing row leaves its flag false.
                string strCommand = "select * from TR_AppSettings where Name in ( 'PR_AuthenticateUser_FromBP','Enble_PR_FromBP' )";

                DataSet oDSResult = SqlHelper.ExecuteDataset(strConnectionString, System.Data.CommandType.Text, strCommand);
                if (oDSResult != null && oDSResult.Tables != null && oDSResult.Tables[0] != null && oDSResult.Tables[0].Rows != null && oDSResult.Tables[0].Rows.Count > 0)
                {
                    string strKeyName;
                    string strKeyValue;
                    foreach (DataRow dr in oDSResult.Tables[0].Rows)
                    {
                        strKeyName = dr["Name"].ToString();
                        strKeyValue = dr["SettingValue"].ToString();

                        // Names are compared case-insensitively by lowering both sides, but the
                        // value must be exactly "1"; "true", "yes" or " 1" leave the flag false.
                        if (strKeyName.ToLower() == "Enble_PR_FromBP".ToLower())
                        {
                            if (strKeyValue == "1")
                            {
                                bIsPRFromBPEnabled = true;
                            }
                        }
                        else if (strKeyName.ToLower() == "PR_AuthenticateUser_FromBP".ToLower())
                        {
                            if (strKeyValue == "1")
                            {
                                bIsAuthenticateUser = true;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Flags already set before a failure keep their value, because the out parameters
                // were assigned before the try.
                LogManager.Trace("IsPRFromBPEnabled", ex);
            }
        }


        /// <summary>
        /// Store acl and limits information to archive folder
        /// </summary>
        /// <param name="ipaddress">devie ip address</param>
        /// <param name="oData">structure oof information from ws call</param>
        /// <returns>true or false</returns>
        public static bool ArchiveSharpDeviceInfo(string ipaddress, SharpDeviceData oData)
        {
            try
            {
                //archive the file first    
                string strAppPath = ConfigurationManager.AppSettings["LogPath"];
                if (string.IsNullOrEmpty(strAppPath))
                {
                    strAppPath = @"C:\Temp";
                }

                // Before saving, every feature, sub-feature, setting and detail in the ACL is
                // switched to allowed, so the file holds a fully permissive baseline. Per-user
                // restrictions are applied later to the loaded copy by
                // ProcessPermissionsForCurrentUser. The caller's object is changed too, since it
                // is passed by ref.
                ProcessSharpDeviceData(ref oData);

                String filename = System.IO.Path.Combine(strAppPath, ipaddress + ".xml");
                // StreamWriter creates the file or overwrites an older archive for the same IP.
                TextWriter tr = new StreamWriter(filename);
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(SharpDeviceData));
                ser.Serialize(tr, oData);
                tr.Close();

                LogManager.Trace("AbacusSharpHelper.ArchiveSharpDeviceInfo", TraceCategoryType.General, "devicexmlfile=" + filename + "created");
                // True is returned only after the writer has been closed and the file is complete.
                return true;
            }
            catch (Exception ex)
            {

                LogManager.Trace("AbacusSharpHelper.ArchiveSharpDeviceInfo", ex);
                // Any failure, such as a missing directory or a serialization error, is logged and
                // reported as false.
                return false;
            }

        }

        /// <summary>
        /// Grants every permission in the ACL tree in place: main features, their setting
        /// constraints, sub-features and details are all set true. Returns true only when oData and
        /// its AclDocType exist; otherwise, or after an exception, it returns false and leaves the
        /// data as it is.
        /// </summary>
        public static bool ProcessSharpDeviceData(ref SharpDeviceData oData)
        {
            try
            {
                if (oData != null && oData.AclDocType != null)
                {                    
                    foreach (MFPWebService.ACL_MAIN_FEATURE_TYPE mftype in oData.AclDocType.mfpfeature)
                    {
                        mftype.allow = true;
                        // Setting constraints and sub-features are optional in the ACL, so each
                        // level is null-checked before it is walked.
                        if (mftype.settingconstraints != null)
                        {
                            foreach (MFPWebService.ACL_PROPERTY_TYPE pptype in mftype.settingconstraints)
                            {
                                if (pptype.setting != null)
                                {
                                    foreach (MFPWebService.ACL_SETTING_TYPE stype in pptype.setting)
                                    {
                                        stype.Value = true;
                                    }
                                }
                            }
                        }

                        if (mftype.subfeature != null)
                        {
                            foreach (MFPWebService.ACL_SUB_FEATURE_TYPE sftype in mftype.subfeature)
                            {
                                sftype.allow = true;
                                if (sftype.details != null)
                                {
                                    foreach (MFPWebService.ACL_DETAIL_TYPE ftype in sftype.details)
                                    {
                                        ftype.Value = true;
                                    }
                                }
                            }
                        }
                    }

                    return true;
                }
                
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessSharpDeviceData", ex);
            }
            return false;
        }
        /// <summary>
        /// Reads back the file written by ArchiveSharpDeviceInfo from the same LogPath-based
        /// location. oData stays null unless deserialization succeeds.
        /// </summary>
        public static bool GetSharpDeviceData(string ipaddress, out SharpDeviceData oData)
        {
            oData = null;
            try
            {
                string strAppPath = ConfigurationManager.AppSettings["LogPath"];
                if (string.IsNullOrEmpty(strAppPath))
                {
                    strAppPath = @"C:\Temp";
                }

                String filename = System.IO.Path.Combine(strAppPath, ipaddress + ".xml");

                // A missing file only produces a warning. UnlockSharpDevice then falls back to the
                // credentials and ACL that Helper provides.
                if (!File.Exists(filename))
                {
                    LogManager.Trace("AbacusSharpHelper.GetSharpDeviceData", TraceCategoryType.Warning, "DeviceInfo file not exists", "Path=", filename);
                    return false;
                }

                TextReader tr = new StreamReader(filename);
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(SharpDeviceData));
                // XmlSerializer rebuilds the whole SharpDeviceData graph, credentials and ACL
                // included, from the stored XML.
                oData = (SharpDeviceData)ser.Deserialize(tr);
                tr.Close();
                return true;
            }
            catch (Exception)
            {

                // Only the category is logged here, not the exception itself, and oData may stay
                // null.
                LogManager.Trace("AbacusSharpHelper.GetSharpDeviceData", TraceCategoryType.Error);
                
            }
            return false;

        }

        /// <summary>
        /// Custom field specific methods
        /// </summary>
        public static bool DoesCustomFieldValueExists(string depends, string project, string phase, string fldId)
        {
            // Fails open: the result is false only when the count query succeeds and returns zero
            // or less. An unknown depends value, a database error or a missing count all return
            // true. A null depends throws inside the try and so also returns true.
            string strQuery = string.Empty;
            SqlParameter[] arrParams = null;
            try
            {
                // The ParentKey depends on the mode. "project" uses the project number, "phase"
                // uses "project:phase" (project P100 and phase 02 give "P100:02"), and any other
                // mode counts every value of the field.
                switch (depends.ToLower())
                {
                    case "project":
                        strQuery = "select count(*) as count from Tr_CustomFieldValues where FldCode=@FldCode and status = 0 and ParentKey=@ParentKey";
                        arrParams = new SqlParameter[] { new SqlParameter("@FldCode", fldId ?? string.Empty), new SqlParameter("@ParentKey", project ?? string.Empty) };
                        break;
                    case "phase":
                        strQuery = "select count(*) as count from Tr_CustomFieldValues where FldCode=@FldCode and status = 0 and ParentKey=@ParentKey";
                        // Null parts concatenate as empty text, so a null phase with project P100
                        // gives "P100:".
                        arrParams = new SqlParameter[] { new SqlParameter("@FldCode", fldId ?? string.Empty), new SqlParameter("@ParentKey", project + ":" + phase) };
                        break;
                    default:
                        // The fallback query has no status filter, so inactive values count too.
                        strQuery = "select count(*) as count from Tr_CustomFieldValues where FldCode=@FldCode";
                        arrParams = new SqlParameter[] { new SqlParameter("@FldCode", fldId ?? string.Empty) };
                        break;
                }

                // Every switch branch assigns a query, so this check always passes.
                if (strQuery != string.Empty)
                {
                    DataSet oDsResult = SqlHelper.ExecuteDataset(GetCS(), System.Data.CommandType.Text, strQuery, arrParams);
                    if (oDsResult != null && oDsResult.Tables != null && oDsResult.Tables[0].Rows != null && oDsResult.Tables[0].Rows.Count > 0 && oDsResult.Tables[0].Rows[0]["count"] != null && oDsResult.Tables[0].Rows[0]["count"] != DBNull.Value)
                    {
                        // The count goes through its string form before conversion, so
                        // Convert.ToInt32 gets text such as "3".
                        int iCount = Convert.ToInt32(oDsResult.Tables[0].Rows[0]["count"].ToString());
                        if (iCount <= 0)
                        {
                            return false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("AbacusSharpHelper.DoesCustomFieldValueExists", ex);
            }
            return true;
        }

        /// <summary>
        /// Checks whether notes are created in the system.
        /// </summary>
        /// <returns></returns>
        public static bool DoesNotesListExisis()
        {
            // Counts Mi_Codes rows whose codeidentifier is 'SN'. Like the other Does... checks it
            // fails open: only a count of zero or less returns false, and any error returns true.
            try
            {
                string strConnectionString = GetCS();
                string strCommand = "select count(*) as count from Mi_Codes where codeidentifier ='SN'";


                DataSet oDSResult = SqlHelper.ExecuteDataset(strConnectionString, System.Data.CommandType.Text, strCommand);


                if (oDSResult != null && oDSResult.Tables != null && oDSResult.Tables.Count > 0 && oDSResult.Tables[0].Rows != null && oDSResult.Tables[0].Rows.Count > 0 && oDSResult.Tables[0].Rows[0]["count"] != null && oDSResult.Tables[0].Rows[0]["count"] != DBNull.Value)
                {
                    string strCount = oDSResult.Tables[0].Rows[0]["count"].ToString();
                    if (strCount != string.Empty)
                    {
                        int iCount = 0;
                        // The inner try keeps conversion failures apart, so they are logged with
                        // the raw value and still fall through to true.
                        try
                        {
                            iCount = Convert.ToInt32(strCount);
                            if (iCount <= 0)
                            {
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.Trace("DoesNotesListExisis.Conversion", ex, "value=", strCount);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("DoesNotesListExisis", ex);
            }
            return true;
        }

        /// <summary>
        /// Counts active billing codes (status 0), using the same fail-open pattern: false only for
        /// a successful count of zero.
        /// </summary>
        public static bool DoesBillingCodesExists()
        {
            try
            {
                string strConnectionString = GetCS();
                string strCommand = "select count(*) as count from MI_BillingCodes where status = 0";


                DataSet oDSResult = SqlHelper.ExecuteDataset(strConnectionString, System.Data.CommandType.Text, strCommand);


                if (oDSResult != null && oDSResult.Tables != null && oDSResult.Tables.Count > 0 && oDSResult.Tables[0].Rows != null && oDSResult.Tables[0].Rows.Count > 0 && oDSResult.Tables[0].Rows[0]["count"] != null && oDSResult.Tables[0].Rows[0]["count"] != DBNull.Value)
                {
                    string strCount = oDSResult.Tables[0].Rows[0]["count"].ToString();
                    if (strCount != string.Empty)
                    {
                        int iCount = 0;
                        try
                        {
                            iCount = Convert.ToInt32(strCount);
                            if (iCount <= 0)
                            {
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Conversion failures here are logged under the
                            // DoesProjectHasPhases.Conversion label, so search that label when
                            // tracing this method.
                            LogManager.Trace("DoesProjectHasPhases.Conversion", ex, "value=", strCount);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("DoesBillingCodesExists", ex);
            }
            return true;
        }
        /// <summary>
        /// Counts active phases (status 0) of one project. The number goes in as a parameter, and a
        /// null number is sent as an empty string, which normally matches no phases and so returns
        /// false.
        /// </summary>
        public static bool DoesProjectHasPhases(string ProjectNumber)
        {
            try
            {
                string strConnectionString = GetCS();
                string strCommand = "select count(*) as count from Tr_ProjectPhases where status = 0 and projectnumber=@ProjectNumber";


                // This overload of ExecuteDataset takes the single SqlParameter directly as its
                // parameter array.
                DataSet oDSResult = SqlHelper.ExecuteDataset(strConnectionString, System.Data.CommandType.Text, strCommand, new SqlParameter("@ProjectNumber", ProjectNumber ?? string.Empty));


                if (oDSResult != null && oDSResult.Tables != null && oDSResult.Tables.Count > 0 && oDSResult.Tables[0].Rows != null && oDSResult.Tables[0].Rows.Count > 0 && oDSResult.Tables[0].Rows[0]["count"] != null && oDSResult.Tables[0].Rows[0]["count"] != DBNull.Value)
                {
                    string strCount = oDSResult.Tables[0].Rows[0]["count"].ToString();
                    if (strCount != string.Empty)
                    {
                        int iCount = 0;
                        try
                        {
                            iCount = Convert.ToInt32(strCount);
                            if (iCount <= 0)
                            {
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogManager.Trace("DoesProjectHasPhases.Conversion", ex, "value=", strCount);
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("AbacusSharpHelper.DoesProjectHasPhases", ex);
            }
            return true;
        }
        /// <summary>
        /// Resets the logged on user of the current device session and redirects to the main page
        /// </summary>
        /// <param name="currentpage"></param>
        public static void Redirect_OnError(System.Web.UI.Page currentpage)
        {
            // Finds the device session for the request, creating one if needed, and clears its
            // user, so the next page has to start a new login.
            try
            {
                AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(currentpage.Request);
                oSession.User = null;
                LogManager.Trace("OnError", TraceCategoryType.General, "-- Onerror resetting the current logged on user");
                // The redirect happens only after the user is cleared. An exception before it,
                // such as a lookup failure, skips the redirect and is only logged.
                currentpage.Response.Redirect("Main.aspx");
            }
            catch (Exception ex)
            {
                LogManager.Trace("OnError", ex);
            }

        }

        /// <summary>
        /// Gets a string from the resource file by its key
        /// </summary>
        /// <param name="name">name of the key</param>
        /// <returns></returns>
        public static string GetStingFromResource(string name)
        {
            // Walks the resource set of the current UI culture linearly. createIfNotExists and
            // tryParents are both true, so neutral or parent cultures are used when the specific
            // one is missing.
            try
            {
                ResourceSet rr = Resources.Resource.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true);
                IDictionaryEnumerator IDE = rr.GetEnumerator();

                while(IDE.MoveNext())
                {
                    // Keys are compared exactly and case-sensitively. An unknown key ends the loop
                    // and returns an empty string.
                    if(IDE.Key.ToString() == name)
                    {
                        return IDE.Value.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("GetStingFromResource", ex);
                // On any exception the caller gets the ERROR_INVALID_PIN text, not an empty
                // string.
                return Resources.Resource.ERROR_INVALID_PIN;

            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a SQL Server connection string from registry-backed settings on every call, with
        /// no caching, so setting changes apply to the next query. Each missing value falls back to
        /// the default shown; with no settings the server is .\Abacus and the database Abacus.
        /// Every database helper in this class goes through here.
        /// </summary>
        public static string   GetCS()
        {
            SettingsReader oSetting = new SettingsReader(eModuleType.Registry);
            string server = oSetting.QueryStringvalue("DBServer", ".\\Abacus");
            string database = oSetting.QueryStringvalue("DBName", "Abacus");
            string uid = oSetting.QueryStringvalue("DBUID", "sa");
            
           
            string password = oSetting.QueryStringvalue("DBPassword", "DB_PASSWORD_PLACEHOLDER");
            
            // Uses SQL authentication with uid and pwd. Values are joined in as they are, in the
            // order server, uid, pwd, database.
            string connectionstring = @"server=" + server + @";uid=" + uid + ";pwd=" + password + ";database=" + database + ";";                       
            return connectionstring;  

    
        }
        /// <summary>
        /// Replaces any existing session for the IP. The old one is removed first, then the device
        /// settings are loaded by IP, wrapped in a new AbacusSharpSession and registered both
        /// globally and in the ASP.NET session. If the device is not found, or an exception occurs,
        /// the method returns false, and an old session removed earlier stays removed.
        /// </summary>
        public static  bool StartNewDeviceSession(string strIPAddress, string strDeviceSerial)
        {
            try
            {
                AbacusSharpSession oDevice=(AbacusSharpSession)Global._abacusEnv.GetDeviceFromSession(strIPAddress);
                
                if (oDevice != null)
                {
                    LogManager.Trace("StartNewDeviceSession", TraceCategoryType.Warning, "--device " + strIPAddress + "is already in session rebuilding");
                    // Removing before rebuilding keeps only one session per IP in the global
                    // store.
                    Global._abacusEnv.RemoveDeviceFromSession(strIPAddress);
                    oDevice = null;
                }


                AbacusDataAccessManager oObj = AbacusDataAccessManager.Instance;
                CMPFDeviceSettings oCmpfDevice =  oObj.GetDeviceByIP(strIPAddress);

                // An IP with no configured device gets no session. GetSharpSessionBasedOnRequest
                // then returns null, and the pages react to that (for example
                // GetRedirectURLBasedOnSharpDevice sends the caller to Message.aspx).
                if (oCmpfDevice == null)
                {
                    LogManager.Trace("StartNewDeviceSession", TraceCategoryType.Warning, "Failed to load device for ip", strIPAddress);
                    return false;
                }

                oDevice = new AbacusSharpSession();
                oDevice.Device = oCmpfDevice;

                //add device to the session 
                Global._abacusEnv.AddDeviceToSession(oDevice);
                LogManager.Trace("StartNewDeviceSession", TraceCategoryType.General, "Device " + strIPAddress + " addedd to session successfully");
                

                LogManager.Trace("--StartNewDeviceSession", TraceCategoryType.General, "adding device to session");  
                // This needs a live HttpContext, so the method only works inside a request;
                // outside one, the exception is caught and false is returned after the global
                // registration already happened.
                HttpContext.Current.Session["DeviceSession"] = oDevice;
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("AbacusSharpHelper.StartNewDeviceSession", ex);
            }

            return false;
        }

        /// <summary>
        /// Reads only the first row of the first table. A new LoggedonUser replaces oUser only when
        /// that row exists; otherwise oUser is left untouched and false is returned.
        /// </summary>
        public static bool ParseAndBuildLoggedUser(DataSet ds, ref LoggedonUser oUser)
        {
            try
            {
                if (ds != null && ds.Tables != null && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    oUser = new LoggedonUser();
                    //Populate users properties here at single place
                    if (ds.Tables[0].Rows[0]["userid"] != null && ds.Tables[0].Rows[0]["userid"] != DBNull.Value)
                    {
                        // DBID takes the userid column, while ID below takes username, so ID holds
                        // the login name and not the database key.
                        oUser.DBID = ds.Tables[0].Rows[0]["userid"].ToString();
                    }

                    if (ds.Tables[0].Rows[0]["DepartmentName"] != null && ds.Tables[0].Rows[0]["DepartmentName"] != DBNull.Value)
                    {
                        oUser.Department = ds.Tables[0].Rows[0]["DepartmentName"].ToString();
                    }
                    if (ds.Tables[0].Rows[0]["DepartmentID"] != null && ds.Tables[0].Rows[0]["DepartmentID"] != DBNull.Value)
                    {
                        oUser.DepartmentID = ds.Tables[0].Rows[0]["DepartmentID"].ToString();
                    }

                    if (ds.Tables[0].Rows[0]["GroupID"] != null && ds.Tables[0].Rows[0]["GroupID"] != DBNull.Value)
                    {
                        oUser.GroupDBID = ds.Tables[0].Rows[0]["GroupID"].ToString();
                    }
                    if (ds.Tables[0].Rows[0]["username"] != null && ds.Tables[0].Rows[0]["username"] != DBNull.Value)
                    {
                        oUser.ID = ds.Tables[0].Rows[0]["username"].ToString();
                    }

                    if (ds.Tables[0].Rows[0]["FName"] != null && ds.Tables[0].Rows[0]["FName"] != DBNull.Value)
                    {
                        oUser.FirstName = ds.Tables[0].Rows[0]["FName"].ToString();
                    }
                    if (ds.Tables[0].Rows[0]["LName"] != null && ds.Tables[0].Rows[0]["LName"] != DBNull.Value)
                    {
                        oUser.LastName = ds.Tables[0].Rows[0]["LName"].ToString();
                    }
                    if (ds.Tables[0].Rows[0]["Email"] != null && ds.Tables[0].Rows[0]["Email"] != DBNull.Value)
                    {
                        oUser.Email = ds.Tables[0].Rows[0]["Email"].ToString();
                    }


                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.Trace("ParseAndBuildLoggedUser", ex);
                return false;
            }
        }

        /// <summary>
        /// PIN login: passes mode "pin" with empty user name and password to LoginProcessor. Its
        /// result and outputs are returned unchanged. On an exception oUser stays null, error stays
        /// empty and the result is false.
        /// </summary>
        public static bool ProcessUserLogin(string PIN, out LoggedonUser oUser, out string error)
        {
            error = string.Empty;
            oUser = null;
            try
            {
                LoginProcessor  oLp = new LoginProcessor(GetCS());
                return oLp.ProcessUserLogin("pin",string.Empty,string.Empty,PIN,out oUser, out error);
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessUserLogin", ex);
            }
            return false;
        }

       
        /// <summary>
        /// User name and password login through mode "user_password", with the PIN argument left
        /// empty.
        /// </summary>
        public static bool ProcessUserLogin(string UserName,string strPassword, out LoggedonUser oUser, out string error)
        {
            error = string.Empty;
            oUser = null;
            try
            {
                LoginProcessor oLp = new LoginProcessor(GetCS());
                return oLp.ProcessUserLogin("user_password", UserName, strPassword, string.Empty, out oUser, out error);
                
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessUserLogin_User", ex, "UserName=", UserName);
            }
            return false;
        }
        /// <summary>
        /// Mode "user_list" passes only the user name, with empty password and PIN. Whether that is
        /// enough to log in is decided inside LoginProcessor.
        /// </summary>
        public static bool ProcessUserLogin_ForUserName(string UserName, out LoggedonUser oUser, out string error)
        {
            error = string.Empty;
            oUser = null;
            try
            {
                LoginProcessor oLp = new LoginProcessor(GetCS());
                return oLp.ProcessUserLogin("user_list", UserName, string.Empty, string.Empty, out oUser, out error);

            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessUserLogin_ForUserName", ex, "Usrname=", UserName);
            }
            return false;
        }
        #endregion
        /// <summary>
        /// Populate the screen list based on the device
        /// </summary>
        /// <param name="screenlist"></param>
        /// <param name="odevice"></param>
        /// <returns></returns>
        private static bool BuildScreenListForDevice(ArrayList screenlist, CMPFDeviceSettings odevice)
        {
            // Appends the device's screen sequence to the caller's list without clearing it. Login
            // screens come first, chosen by user mode, then project, phase, custom field, bill and
            // note in that fixed order. For example, USER_PWD mode with project and note enabled
            // gives USER, PASSWORD, PROJECT, NOTE. A null device returns false and leaves the list
            // as it was.
            try
            {
                if (odevice != null)
                {
                    eAbacusItemType eType = odevice.GetUserMode();
                    //If pin mode only add Pin
                    if (eType == eAbacusItemType.PIN)
                    {
                        screenlist.Add(eAbacusScreen.PIN);
                    }
                    //If user mode add user and password
                    else if (eType == eAbacusItemType.USER_PWD)
                    {
                        screenlist.Add(eAbacusScreen.USER);
                        screenlist.Add(eAbacusScreen.PASSWORD);
                    }
                    else if (eType == eAbacusItemType.USER)
                    {
                        screenlist.Add(eAbacusScreen.USER);
                    }

                    if (odevice.IsFieldEnabled(eAbacusItemType.PROJECT))
                    {
                        screenlist.Add(eAbacusScreen.PROJECT);
                    }

                    if (odevice.IsFieldEnabled(eAbacusItemType.PHASE))
                    {
                        screenlist.Add(eAbacusScreen.PHASE);
                    }
                    if (odevice.IsCustomFiledEnabled())
                    {
                        screenlist.Add(eAbacusScreen.CUSTOM_FIELD);
                    }

                    if (odevice.IsFieldEnabled(eAbacusItemType.BILL))
                    {
                        screenlist.Add(eAbacusScreen.BILL);
                    }
                    if (odevice.IsFieldEnabled(eAbacusItemType.NOTE))
                    {
                        screenlist.Add(eAbacusScreen.NOTE);
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.Trace("BuildScreenListForDevice", ex);
                return false;
            }
        }
        /// <summary>
        /// Gets the action and the screen that follow the current screen for the device
        /// </summary>
        /// <param name="currentscreen"></param>
        /// <param name="odevice"></param>
        /// <returns></returns>
        public static CDeviceAction GetNextScreen(eAbacusScreen currentscreen, CMPFDeviceSettings odevice)
        {
            // The defaults NONE/NONE are what the caller gets if building or searching the list
            // throws.
            CDeviceAction oAction = new CDeviceAction();
            oAction.NextScreen = eAbacusScreen.NONE;
            oAction.Action = eAbacusAction.NONE;
            try
            {
                //Build the list for the device
                ArrayList screenlist = new ArrayList();
                // The sequence is rebuilt on every call, so a change to the device settings takes
                // effect on the next screen.
                BuildScreenListForDevice(screenlist,odevice);

                int iPosition = -1;
                for (int i = 0; i < screenlist.Count; i++)
                {
                    eAbacusScreen eScreenValue = (eAbacusScreen)screenlist[i];
                    //Screen found
                    if (eScreenValue == currentscreen)
                    {
                        iPosition = i;
                        break;
                    }
                }

                //Handle qs screen explicitely
                
                if(currentscreen == eAbacusScreen.QUICKSELECT)
                {
                    // QUICKSELECT is never in the list, so its position is forced to the last
                    // entry, which makes the result COMPLETE.
                    iPosition = (screenlist.Count)-1;
                }



                    
                    // Example with list PIN, PROJECT, BILL. From PROJECT (position 1) the result
                    // is NEXT to BILL. From BILL (position 2) 3 equals the count, so COMPLETE with
                    // NextScreen NONE. A screen not in the list gives -1, so COMPLETE is set here
                    // but then overwritten by NEXT to the first entry, PIN. An empty list stays
                    // COMPLETE.
                    if (iPosition + 1 == screenlist.Count || iPosition < 0)
                    {
                        oAction.Action = eAbacusAction.COMPLETE;
                    }

                    if (iPosition + 1 < screenlist.Count)
                    {
                        oAction.Action = eAbacusAction.NEXT;
                        oAction.NextScreen = (eAbacusScreen)screenlist[iPosition + 1];
                    }
                
               
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetNextScreen", ex);
            }

            return oAction;
        }
        /// <summary>
        /// Gets the limit for account
        /// </summary>
        /// <param name="app"></param>
        /// <param name="deviceinfo_uuid"></param>
        /// <returns></returns>
        public static MFPWebService.LIMITS_TYPE[] GetLimitsForAccount(HttpApplicationState app, String deviceinfo_uuid)
        {

            // Takes the limits form from Helper and, for each known feature, sets the named limits
            // of its first property to ComputeLimit(0, 99999999), which is 99999999. Features not
            // listed and other properties keep the values Helper supplied. There is no try block,
            // so failures go to the caller; UnlockSharpDevice calls this inside its own try.
            StringConverter sc = new StringConverter();
            MFPWebService.LIMITS_TYPE[] arrLimits = Helper.GetLimitsFormForMfp(app, deviceinfo_uuid);

            for (int i = 0; i < arrLimits.Length; i++)
            {

                // Feature names are matched exactly and case-sensitively.
                switch (arrLimits[i].sysname)
                {
                    case "COPY":
                        SetLimitByName("MONOCHROME", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("FULL-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("DUAL-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("SINGLE-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        break;
                    case "PRINT":
                        SetLimitByName("MONOCHROME", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("SINGLE-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("DUAL-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("TRIPLE-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("FULL-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        break;
                    case "LIST-PRINT":
                        SetLimitByName("MONOCHROME", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("FULL-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        break;
                    case "FAX-SEND":
                        SetLimitByName("MONOCHROME", ref arrLimits[i].property[0], 0, 99999999);
                        break;
                    case "FAX2-SEND":
                        SetLimitByName("MONOCHROME", ref arrLimits[i].property[0], 0, 99999999);
                        break;
                    case "I-FAX-SEND":
                        SetLimitByName("MONOCHROME", ref arrLimits[i].property[0], 0, 99999999);
                        break;
                    case "SCANNER":
                        SetLimitByName("MONOCHROME", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("FULL-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        break;
                    case "DOC-FILING-PRINT":
                        SetLimitByName("MONOCHROME", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("FULL-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("DUAL-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        break;
                    case "SCAN-TO-HDD": // No interrogate on this feature so set 99999999 for each
                        SetLimitByName("MONOCHROME", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("FULL-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        SetLimitByName("DUAL-COLOR", ref arrLimits[i].property[0], 0, 99999999);
                        break;

                }
            }
            return arrLimits;
        }
        /// <summary>
        /// Finds the first limit entry whose sysname equals the name exactly, stores the computed
        /// value as a string and returns it. If no entry matches, nothing changes and -1 is
        /// returned. The limit array itself must not be null.
        /// </summary>
        private static long SetLimitByName(string strLimitName, ref MFPWebService.PROPERTY_LIMIT_TYPE plt, long lCount, long lLimit)
        {

            StringConverter sc = new StringConverter();
            long lNewLimit = -1;

            for (int i = 0; i < plt.limit.Length; i++)
            {
                if (strLimitName == plt.limit[i].sysname)
                {
                    // The limit is computed twice, once for the stored string and once for the
                    // return value; both calls give the same number.
                    plt.limit[i].Value = sc.ConvertToString(ComputeLimit(lCount, lLimit));
                    
                    lNewLimit = ComputeLimit(lCount, lLimit);
                    break;
                }
            }
            return  lNewLimit;
                
        }

        /// <summary>
        /// Remaining allowance: maximum minus balance, never below zero. Balance 0 and max 99999999
        /// give 99999999; balance 100 and max 100 give 0; balance 120 and max 100 give 0 instead of
        /// -20.
        /// </summary>
        private static long ComputeLimit(long lBalance, long lMax)
        {
            long lCalculatedLimit = 0;

            if (lBalance > lMax)
                lCalculatedLimit = 0;
            else
                lCalculatedLimit = lMax - lBalance;

            return lCalculatedLimit;

        }

        /// <summary>
        /// Loads an MFP.xml document and returns its full markup as a string. There is no try
        /// block, so a missing or malformed file throws to the caller.
        /// </summary>
        public static string GetACCT_TYPEToXml()
        {
            string path = HttpContext.Current.Request.PhysicalApplicationPath;
            // PhysicalApplicationPath normally ends with a separator, so GetDirectoryName only
            // trims that separator and MFP.xml is looked for in the application folder itself.
            string parent = System.IO.Path.GetDirectoryName(path);

            string ACLDocPath = System.IO.Path.Combine(parent, "MFP.xml");

            LogManager.Trace("GetACCT_TYPEToXml", TraceCategoryType.General, "path for mfp xml =" + ACLDocPath);
            
            if (!System.IO.File.Exists(ACLDocPath))
            {
                // The configured mfp_config_xml path is used without an existence check; if it is
                // unset or wrong, Load below throws.
                ACLDocPath = System.Configuration.ConfigurationManager.AppSettings["mfp_config_xml"];
            }

            XmlDocument objXmlDoc = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities that the file
            // refers to.
            objXmlDoc.XmlResolver = null;
            objXmlDoc.Load(ACLDocPath);

            return objXmlDoc.InnerXml;
        }
        /// <summary>
        /// Finds the main feature with the given system name in the device acl
        /// </summary>
        /// <param name="oDeviceData"></param>
        /// <param name="strFeature"></param>
        private static MFPWebService.ACL_MAIN_FEATURE_TYPE GetMFPFeature(SharpDeviceData oDeviceData, string strFeature)
        {
            // Returns the first main feature whose sysname matches case-insensitively, or null
            // when there is no device data, no ACL or no match.
            MFPWebService.ACL_MAIN_FEATURE_TYPE result=null;
            if (oDeviceData != null && oDeviceData.AclDocType != null )
            {
                foreach (MFPWebService.ACL_MAIN_FEATURE_TYPE mftype in oDeviceData.AclDocType.mfpfeature)
                {
                    if (mftype.sysname.ToLower() == strFeature.ToLower())
                    {
                        result = mftype;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Process the Permission for current user
        /// </summary>
        private static void ProcessPermissionsForCurrentUser(SharpDeviceData oDeviceData,LoggedonUser oUser)
        {
            // Narrows the permissive archived ACL to the user's permissions by changing
            // oDeviceData in place. UnlockSharpDevice then sends that same object to the device.
            // Only COMMON's DUPLEX setting and the COPY and PRINT features change; every other
            // feature keeps the allow-all values from the archive.
            try
            {
                if (oUser != null && oDeviceData!=null)
                {
                    // Each flag is true unless the user's device-operation permissions explicitly
                    // deny that operation.
                    bool bCopyAllow = (oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.COPY) ? false : true);
                    bool bPrintAllow = (oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.PRINT) ? false : true);
                    bool bFaxAllow = (oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.FAX) ? false : true);
                    bool bIFaxAllow = (oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.IFAX) ? false : true);
                    bool bScanAllow = (oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.SCAN) ? false : true);
                    bool bSMBScanAllow = (oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.RemoteScan) ? false : true);
                    bool bColorAllow = (oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.Color) ? false : true);
                    bool bDuplexAllow = (oUser.Permissions.DeviceOperation.IsDenied(eDeviceOperationPermissions.Duplex) ? false : true);


                    if (oDeviceData.AclDocType != null )
                    {
                        //duplex allow/disallow
                        MFPWebService.ACL_MAIN_FEATURE_TYPE oFeatureCommon = GetMFPFeature(oDeviceData, "COMMON");
                        if (oFeatureCommon != null && oFeatureCommon.settingconstraints != null)
                        {
                            foreach (MFPWebService.ACL_PROPERTY_TYPE pptype in oFeatureCommon.settingconstraints)
                            {
                                if (pptype.setting != null)
                                {
                                    foreach (MFPWebService.ACL_SETTING_TYPE stype in pptype.setting)
                                    {
                                        // DUPLEX is set from the duplex permission alone, whatever
                                        // the copy or print permission is.
                                        if (stype.sysname.ToLower() == "DUPLEX".ToLower())
                                        {
                                            stype.Value = bDuplexAllow;
                                        }
                                    }
                                }
                            }
                        }
                        //copy settings

                        MFPWebService.ACL_MAIN_FEATURE_TYPE oFeatureCopy = GetMFPFeature(oDeviceData, "COPY");
                        if (oFeatureCopy != null)
                        {
                            oFeatureCopy.allow = bCopyAllow;

                            if (oFeatureCopy.settingconstraints != null)
                            foreach (MFPWebService.ACL_PROPERTY_TYPE pptype in oFeatureCopy.settingconstraints)
                            {
                                if (pptype.setting != null)
                                {
                                    foreach (MFPWebService.ACL_SETTING_TYPE stype in pptype.setting)
                                    {
                                        // Order matters: copy denied turns every setting off,
                                        // otherwise color settings follow the color permission and
                                        // the rest stay on. For example, copy allowed with color
                                        // denied gives FULL-COLOR false and MONOCHROME-type
                                        // settings true.
                                        if (!bCopyAllow)
                                        {
                                            stype.Value = false;
                                        }
                                        else if (stype.sysname.ToLower() == "FULL-COLOR".ToLower() || stype.sysname.ToLower() == "SINGLE-COLOR".ToLower() || stype.sysname.ToLower() == "DUAL-COLOR".ToLower())
                                        {
                                            stype.Value = bColorAllow;
                                        }
                                        else
                                        {
                                            stype.Value = bCopyAllow;
                                        }
                                    }
                                }
                            }

                            if (oFeatureCopy.subfeature != null)
                            {
                                foreach (MFPWebService.ACL_SUB_FEATURE_TYPE sftype in oFeatureCopy.subfeature)
                                {
                                    // Sub-features and their details follow only the copy
                                    // permission; color denial does not reach them.
                                    sftype.allow = bCopyAllow;
                                    if (sftype.details != null)
                                    {
                                        foreach (MFPWebService.ACL_DETAIL_TYPE ftype in sftype.details)
                                        {
                                            ftype.Value = bCopyAllow;
                                        }
                                    }
                                }
                            }
                        }

                        MFPWebService.ACL_MAIN_FEATURE_TYPE oFeaturePrint = GetMFPFeature(oDeviceData, "PRINT"); 
                        if (oFeaturePrint != null)
                        {
                            oFeaturePrint.allow = bPrintAllow;

                            //print settings
                            if (oFeaturePrint.settingconstraints != null)
                            foreach (MFPWebService.ACL_PROPERTY_TYPE pptype in oFeaturePrint.settingconstraints)
                            {
                                if (pptype.setting != null)
                                {
                                    foreach (MFPWebService.ACL_SETTING_TYPE stype in pptype.setting)
                                    {
                                        if (!bPrintAllow)
                                        {
                                            stype.Value = false;
                                        }
                                        else if (stype.sysname.ToLower() == "SINGLE-COLOR".ToLower() || stype.sysname.ToLower() == "DUAL-COLOR".ToLower() || stype.sysname.ToLower() == "TRIPLE-COLOR".ToLower() || stype.sysname.ToLower() == "TRIPLE-FULL-COLOR".ToLower() || stype.sysname.ToLower() == "FULL-COLOR".ToLower())
                                        {
                                            stype.Value = bColorAllow;
                                        }                                        
                                        else
                                        {
                                            stype.Value = bPrintAllow;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception partway through leaves the ACL partly updated, and that partial
                // state is what UnlockSharpDevice sends.
                LogManager.Trace("ProcessPermissionsForCurrentUser", ex);
            }
        }
        /// <summary>
        /// Unlocks the sharp device
        /// </summary>
        /// <param name="oSession"></param>
        /// <param name="uuid"></param>
        /// <param name="strUiSessionId"></param>
        /// <param name="Application"></param>
        /// <returns></returns>
        public static bool UnlockSharpDevice(AbacusSharpSession oSession, String uuid, String strUiSessionId, HttpApplicationState Application, LoggedonUser oCurrentUser)
        {
            // Unlocks the device for the current user. Credentials come from the archived device
            // data or from Helper; the permission-narrowed ACL is sent with the limits through
            // EnableDevice; then the copy screen is shown, or the system screen if that fails.
            // Returns true only when every web service call succeeds.
            MFPWebService.CREDENTIALS_TYPE oCrendetials = null;
            
            SharpDeviceData oDevData=null;
            if (GetSharpDeviceData(oSession.Device.IPAddress, out oDevData))
            {
                if (oDevData != null)
                {
                    oCrendetials = oDevData.Credentials;
                }
            }

            // Permissions are applied before the ACL is chosen below. When no archive was loaded,
            // this does nothing, and the ACL taken from Helper goes out without user restrictions.
            ProcessPermissionsForCurrentUser(oDevData, oCurrentUser);

            if (oCrendetials == null)
            {
                oCrendetials = Helper.GetCredentialsForMfp(Application, uuid);
            }

            string sIPAddress = oSession.Device.IPAddress;

            // These client calls sit outside the try block, so their exceptions reach the caller
            // instead of returning false.
            MFPWebService.MFPCoreWS oMfpcorews = Helper.GetConfiguredMfpCoreWs(sIPAddress, oCrendetials);
            //Get the wsdl build number
            String iWsdlBuildNumber = Helper.GetWsdlBuildNumber();

            MFPWebService.SHOWSCREEN_TYPE oScreen = new MFPWebService.SHOWSCREEN_TYPE();
            try
            {

                // Only the Helper calls inside this block see the empty-string form; the
                // credential lookup above received uuid as passed.
                if (uuid == null)
                {
                    uuid = "";
                }

                try
                {

                    // This needs a logged-on user on the session; a null User throws here and the
                    // method returns false before the device is enabled.
                    string strUserName = oSession.User.ID;
                    ACL_DOC_TYPE oAcl = null;
                    if (oDevData != null && oDevData.AclDocType != null)
                    {
                        oAcl = oDevData.AclDocType;
                    }
                    else
                    {
                        oAcl = Helper.GetAclDocFormForMfp(Application, uuid);
                    }

                    if (oAcl.userinfo == null)
                    {
                        oAcl.userinfo = new CREDENTIALS_BASE_TYPE();
                    }
                    // Every unlock reports account id "1", whatever the user.
                    oAcl.userinfo.accountid = "1";

                    LIMITS_TYPE[] arrLimits = GetLimitsForAccount(Application, uuid);


                    // The build number is passed by ref and reused by the later calls, so any
                    // value the device returns flows into them.
                    oMfpcorews.EnableDevice(oAcl, arrLimits, ref iWsdlBuildNumber);
                }
                catch (System.Exception e)
                {
                    LogManager.Trace("UnlockDevice-webservice call", e);
                    return false;
                }
                
                DEVICE_SETTING_TYPE oDeviceSetting;
                CONFIGURATION_TYPE oConfig;
                MFPWebService.SCREEN_INFO_TYPE[] arrScreen;
                try
                {
                    try
                    {
                        // Device settings are fetched before the screen change. A SoapException
                        // from this call or from ShowScreen switches to the system screen instead.
                        oMfpcorews.GetDeviceSettings(ref iWsdlBuildNumber, out oDeviceSetting, out oConfig, out arrScreen);

                        MFPWebService.SCREEN_INFO_TYPE scrinfo = new MFPWebService.SCREEN_INFO_TYPE();
                        scrinfo.mainmode = "COPY";
                        scrinfo.submode = "COPY";
                        scrinfo.appaddress = "";

                        oScreen.Item = scrinfo;
                        // Asks the device to show its COPY main mode and sub mode on this UI
                        // session.
                        oMfpcorews.ShowScreen(strUiSessionId, oScreen, ref iWsdlBuildNumber);
                    }
                    catch (SoapException soapEx)
                    {
                        LogManager.Trace("Unlock device setmod", soapEx);
                        oScreen.Item = MFPWebService.E_MFP_SHOWSCREEN_TYPE.E_MFP_SHOWSCREEN_SYSTEM;
                        // If this fallback also fails, the outer catch returns false even though
                        // EnableDevice already succeeded.
                        oMfpcorews.ShowScreen(strUiSessionId, oScreen, ref iWsdlBuildNumber);
                    }
                }
                catch (System.Exception e)
                {
                    LogManager.Trace("Unlock device -- Logout enhancement", e);
                    return false;
                }

                string strLog = "Unlock sharp device";
                LogManager.Trace(strLog, TraceCategoryType.General, "Success");
                return true;
                
            }
            catch (Exception ex)
            {
                LogManager.Trace("UnlockSharpDevice", ex);
            }
            return false;
            
        }
        public static string GetRedirectURLBasedOnSharpDevice(HttpRequest oRequest)
        {
            
            // Picks the first page for a request. Browsers not detected as devices get
            // Default.aspx. A detected device with a session gets Pin.aspx or User.aspx by user
            // mode, and a detected device without a session gets Message.aspx. A user mode outside
            // the three known ones keeps the initial Pin.aspx.
            string strRedirectURL = "Pin.aspx";

            bool bSharp = false;
           
            // The device browser is recognised by "NetFront" in the user agent or in the
            // X-BC-Alternative header. The value test is case-sensitive; the header name test is
            // not.
            if (oRequest.UserAgent.Contains("NetFront"))
            {
            
               bSharp = true;
            }
            else
            {
                for (int i = 0; i < oRequest.Headers.AllKeys.Length; i++)
              {
                    if (String.Compare(oRequest.Headers.AllKeys[i], "X-BC-Alternative", true) == 0)  
                    {
                        if (oRequest.Headers.Get(i).IndexOf("NetFront") > -1)
                        {
                            bSharp = true;
                        }
                        // The loop stops at the first X-BC-Alternative header, whether or not it
                        // matched.
                        break;
                    }
              }
            }

            if (bSharp)
            {
                
                // The lookup may create and register a new device session as a side effect.
                AbacusSharpSession oDevice = GetSharpSessionBasedOnRequest(oRequest);
                if (oDevice != null)
                {

                    if (oDevice.Device.GetUserMode() == eAbacusItemType.PIN)
                        strRedirectURL = "Pin.aspx";
                    else if (oDevice.Device.GetUserMode() == eAbacusItemType.USER_PWD || oDevice.Device.GetUserMode()==eAbacusItemType.USER)
                        strRedirectURL = "User.aspx";


                }
                else
                {
                    strRedirectURL = "Message.aspx";
                }
                
            }
            else
            {
                strRedirectURL = "Default.aspx";
            }
            return strRedirectURL; 
        }
                
        /// <summary>
        /// Gets the device object based on the request
        /// </summary>
        /// <param name="oRequest"></param>
        /// <returns></returns>
        public static AbacusSharpSession GetSharpSessionBasedOnRequest(HttpRequest oRequest)
        {
            // Looks for a session first by client IP, then by UISessionID, and finally tries to
            // create one for the IP. Params merges query string, form, cookies and server
            // variables, so all three values can come from any of those.
            AbacusSharpSession oDevice = null;
            string strReqIp = oRequest.Params["REMOTE_ADDR"];
            string strUserName = oRequest.Params["REMOTE_HOST"];
            string strDeviceId = oRequest.Params["UISessionID"];
            
            // A request from the server itself is mapped to the LoopbackDeviceAddress setting when
            // it is configured, so it resolves to that device's session.
            if (strReqIp == "127.0.0.1")
            {
                strReqIp = ConfigurationManager.AppSettings["LoopbackDeviceAddress"] ?? strReqIp;
            }
            if (strReqIp != string.Empty)
            {
                oDevice =(AbacusSharpSession)Global._abacusEnv.GetDeviceFromSession(strReqIp);
            }
            // The session-id lookup runs only when the IP lookup found nothing.
            if (oDevice == null  && strDeviceId!=string.Empty)
            {
                oDevice = ( AbacusSharpSession)Global._abacusEnv.GetDeviceBasedOnSession(strDeviceId);
            }
            if (oDevice == null)
            {
               
                LogManager.Trace("GetSharpSessionBasedOnRequest",TraceCategoryType.Warning, "Failed to get device" ,"ip="+strReqIp,"name="+strUserName , "Seeion="+strDeviceId );
                // REMOTE_HOST goes in as the device serial. A newly created session is read back
                // by IP from the global store.
                if (StartNewDeviceSession(strReqIp, strUserName))
                {
                    oDevice = (AbacusSharpSession)Global._abacusEnv.GetDeviceFromSession(strReqIp); 
                }
            }

            
            return oDevice;
        }

        public static void ProcessSession(HttpRequest oRequest)
        {
            // Binds the UISessionID to an existing IP-based session the first time only; once
            // SessionID is non-empty, later ids are ignored. No session is created here, and a
            // SessionID that is null is not filled in.
            string strReqIp = oRequest.Params["REMOTE_ADDR"];
            string strRemoteHost = oRequest.Params["REMOTE_HOST"];
            AbacusSharpSession oDevice = (AbacusSharpSession)Global._abacusEnv.GetDeviceFromSession(strReqIp);
            if (oDevice != null && oDevice.Device != null )
            {
                if (oDevice.SessionID == string.Empty)
                {
                    oDevice.SessionID = oRequest.Params["UISessionID"];
                }

            }
        }
        /// <summary>
        /// Gets the page url based on screen
        /// </summary>
        /// <param name="eScreen"></param>
        /// <returns></returns>
        public static string GetPageURL(eAbacusScreen eScreen)
        {
            // Maps a screen to its page name; NONE and any unlisted screen give an empty string.
            string strPageURL=string.Empty;
            switch (eScreen)
            {
                case eAbacusScreen.BILL:
                    strPageURL = "billcode.aspx";
                    break;
                case eAbacusScreen.CUSTOM_FIELD:
                    strPageURL = "customfield.aspx";
                    break;
                case eAbacusScreen.NOTE:
                    strPageURL = "notes.aspx";
                    break;
                case eAbacusScreen.PASSWORD:
                    strPageURL = "password.aspx";
                    break;
                case eAbacusScreen.PHASE:
                    strPageURL = "phase.aspx";
                    break;
                case eAbacusScreen.PIN:
                    strPageURL = "pin.aspx";
                    break;
                case eAbacusScreen.PROJECT:
                    strPageURL = "project.aspx";
                    break;
                case eAbacusScreen.USER:
                    strPageURL = "user.aspx";
                    break;
                case eAbacusScreen.USER_LIST:
                    strPageURL = "userlist.aspx";
                    break;
                case eAbacusScreen.QUICKSELECT:
                    strPageURL = "quickselect.aspx";
                    break;

            }
            return strPageURL;
        }

        public static DataSet GetUserData(string sessionid)
        {
            // Per-session cache of the active user list, ordered by UserName. The first call for a
            // session id queries the database and stores the DataSet, and later calls get the
            // stored copy even if users change. Errors are logged and null is returned.
            DataSet oDSResult = null;
            try
            {
                if (Global._sessionBasedUserData.Contains(sessionid))
                {
                    oDSResult = (DataSet)Global._sessionBasedUserData[sessionid];
                }
                if (oDSResult == null)
                {
                    string strConnectionString = GetCS();
                    string strCommand = "select UserName,FName,LName from Tr_Users where status = 0 order by UserName asc";
                    oDSResult = SqlHelper.ExecuteDataset(strConnectionString, System.Data.CommandType.Text, strCommand);
                    Global._sessionBasedUserData.Add(sessionid, oDSResult);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetUserData", ex);
            }
            return oDSResult;
            
        }

        public static bool GetValuesFromQueryString(HttpRequest httpCurrent, string Key, out string ObjValue)
        {
            // Reads Params, so the key is looked up in query string, form, cookies and server
            // variables, not only the query string. Returns true only for a non-empty value, and
            // ObjValue stays empty otherwise.
            bool blResult = false;
            ObjValue = string.Empty;
            try
            {
                if (httpCurrent.Params[Key] != null && httpCurrent.Params[Key] != string.Empty)
                {
                    ObjValue = httpCurrent.Params[Key];
                    blResult = true;
                }
            }
            catch (Exception)
            { blResult = false; }


            return blResult;
        }

        public static string GetServerName()
        {
            // Returns the local machine's DNS host name, which GetServerIP then resolves.
            string strServerName = System.Net.Dns.GetHostName();
            return strServerName;
        }

        public static string GetServerIP()
        {
            string strIpaddress = string.Empty;
            if (g_bSpecificIP)
            {
                SettingsReader objRegistrySetting = new SettingsReader(eModuleType.Registry);
                g_strSpecificIP = objRegistrySetting.QueryStringvalue("RegisterIP", "");
                // An empty setting is cached too, so discovery is used from then on without
                // re-reading the registry.
                g_bSpecificIP = false;
            }

            if (g_strSpecificIP != null && g_strSpecificIP.Length > 0)
            {
                return g_strSpecificIP; 
            }

            IPHostEntry host = System.Net.Dns.GetHostByName(GetServerName());
            IPAddress[] ipadrlist = host.AddressList;
            if (ipadrlist != null && ipadrlist.Length > 0)
            {
                string strIP = string.Empty;
                for (int i = 0; i < ipadrlist.Length; i++)
                {
                    strIP = ipadrlist[i].ToString();
                    if (strIP != null && strIP.Length > 0 &&
                        !strIP.StartsWith("169.254.") && !strIP.StartsWith("127.0.0."))
                        break;
                }
                strIpaddress = strIP;
            }
            return strIpaddress;
        }
        public static int GetServerPort()
        {
            // Reads the ServerPort value from the Deployment settings, defaulting to 80 when it is
            // not set.
            int iServerPort = 80;
            SettingsReader objRegistrySetting = new SettingsReader(eModuleType.Deployment);
            iServerPort = objRegistrySetting.QueryDWORDvalue("ServerPort", 80);
            return iServerPort;
        }

        public static DataSet GetDeviceList()
        {
            string strCommand = string.Empty;
            strCommand += "SELECT (DeviceName + SPACE(2) + '(' + SPACE(1) + RemoteHost + SPACE(1) + ')') AS DeviceName, ";
            strCommand += "SerialNumber FROM TR_Devices WHERE Status=0 AND DeviceType = 2  ORDER BY DeviceName";

            string strConnectionString = GetCS();

            DataSet oDSResult = SqlHelper.ExecuteDataset(strConnectionString, System.Data.CommandType.Text, strCommand);
            return oDSResult;
        }
    }
}
