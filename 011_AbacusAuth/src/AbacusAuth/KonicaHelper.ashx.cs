/*
 * Handles an AJAX request that installs, removes or manages applications on a Konica multifunction
 * printer, then answers with a small XML document. HandleRequest first runs ParseRequestData,
 * which splits the request string into key=value pairs and has ParseItem copy each pair into the
 * private fields. It then picks one operation by the "app" value. Each operation copies those
 * fields into a settings object for a setup class from Abacus.Konica, runs it, and records the
 * outcome through SetError into _status and _errorMsg. HanldeResponse runs last from a finally
 * block and turns that shared state into the response.
 */
using System;
using System.Xml;
using MirrorPlus.FrameWork.LogManagement;
using Abacus.Konica;
using AbacusMFPCommonLib;
using AbacusSharp.Utils;

#region AbacusAuth
    namespace AbacusAuth
    {
        /// <summary>
        /// Request handler that holds every parsed request value as instance state, so one instance
        /// serves one parsed request. The operations read that state rather than taking parameters,
        /// and their results go back through Status and ErrorMsg.
        /// </summary>
        public class KonicaHelper : BaseAjaxHandler
        {
         #region Declerations
            /// <summary>
            /// Outcome of the last operation, read by HanldeResponse. It starts false, so a request
            /// that runs no operation is reported as "Failed" unless something sets it.
            /// </summary>
            private Boolean _status = false;
            private Boolean _UseSSL = false;
            private Boolean _UseServerName = false;
            /// <summary>
            /// Server port sent to the device. It stays 0 when the request has no "svrport" pair or
            /// that pair has an empty value.
            /// </summary>
            private int _ServerPort = 0;
            private Boolean _AllowPublicUser = false;
            private Boolean _UseAccountMap = false;
            private Boolean _NotifyEachJob = false;
            private Boolean _EnablePrintOptions = false;
            private String _AppRootDirectory = String.Empty;
            private String _errorMsg = String.Empty;
            /// <summary>
            /// Becomes a "uidata" element in the response only when it is not empty. No operation
            /// shown here fills it.
            /// </summary>
            private string HTMLResponseData = String.Empty;
            /// <summary>
            /// Value of the "app" key, compared by exact, case-sensitive string match in
            /// HandleRequest to choose the operation.
            /// </summary>
            private string _appType = string.Empty;
            string _deviceIP = string.Empty;
            string _AdminPassword = string.Empty;
            /// <summary>
            /// Default device Open API port, used unless the request carries a "dport" value.
            /// </summary>
            int _DeviceOpenAPIPort = 50001;
            /// <summary>
            /// Default SDK version string, used unless the request carries an "sdkv" value.
            /// </summary>
            string _SDKVersion = "2.0";
            /// <summary>
            /// Raw "auth" value. Only the exact string "1" selects the Konica built-in mode; any
            /// other value, or none, selects AbacusClientApp.
            /// </summary>
            string _Authentacation = string.Empty;

            #endregion

             #region Public methods

            /// <summary>
            /// Passes the request type, page and raw data to the base handler and keeps the
            /// directory. All other fields keep their defaults until ParseRequestData runs.
            /// </summary>
            public KonicaHelper(string type, System.Web.UI.Page page, string strData, string Directory):base(type, page, strData) 
            {
                _AppRootDirectory = Directory;
            }

            /// <summary>
            /// Sets status and message together. Success paths pass an empty string so the
            /// response's "error" attribute is blank, except GetAppList, which passes its data
            /// through the message.
            /// </summary>
            private void SetError(Boolean bStatus, string Error)
            {
                _status = bStatus;
                _errorMsg = Error;
            }

            public string ErrorMsg
            {
                get { return _errorMsg; }
            }

            /// <summary>
            /// Read by HanldeResponse to write "Success" or "Failed".
            /// </summary>
            public Boolean Status
            {
                get { return _status; }
            }

            #endregion 

      
        #region Install/Remove Apps

            /// <summary>
            /// Installs the pull-print application on the device at _deviceIP. On install failure,
            /// Status is false and ErrorMsg holds the setup object's error. An exception is logged
            /// and rethrown to HandleRequest, which reports its message instead.
            /// </summary>
            public void InstallAbacusPRApp()
            {
                        
                        try
                        {
                            //get the install values
                            PullPrintAppSettings appSettings = new PullPrintAppSettings();
                            appSettings.AdminPassword = _AdminPassword;
                            // For example, auth=1 gives KonicaBuiltIn, while auth=0 or an absent
                            // auth gives AbacusClientApp.
                            if (_Authentacation == "1")
                                appSettings.AuthentacationMode = eAuthMode.KonicaBuiltIn;
                            else
                                appSettings.AuthentacationMode = eAuthMode.AbacusClientApp;

                            appSettings.DeviceIP = _deviceIP;
                            appSettings.DeviceOpenAPIPort = _DeviceOpenAPIPort;
                            appSettings.OpenSKDVersion = _SDKVersion;
                            // The device is told to reach this server by its IP unless the request
                            // had userservername=1, in which case the server name is sent.
                            if (_UseServerName == false)
                                appSettings.ServerIP = AbacusSharpHelper.GetServerIP();
                            else
                                appSettings.ServerIP = AbacusSharpHelper.GetServerName();

                            appSettings.ServerOpenAPIPort = _ServerPort;
                            appSettings.UseSSL = _UseSSL;

                            KonicaPullPrintSetup objSetup = new KonicaPullPrintSetup(appSettings);

                            // A false result is not an exception, so the error text is taken from
                            // objSetup.Error and stored for the response.
                            if (objSetup.Install() == false)
                            {
                                LogManager.Trace("KonicaHelper.InstallAbacusPRApp", TraceCategoryType.Error, "Failed to install application error=", objSetup.Error);
                                SetError(false, objSetup.Error);
                            }
                            else
                            {
                                LogManager.Trace("KonicaHelper.InstallAbacusPRApp", TraceCategoryType.FlowEvent, "Successfully installed application");
                                SetError(true, string.Empty);
                            }

                        }
                        catch (Exception ex)
                        {
                            LogManager.Trace("KonicaHelper.InstallAbacusPRApp", ex);
                            throw ex;
                        }

       
            }

            /// <summary>
            /// Removes the pull-print application. The settings carry only the device connection
            /// values, admin password, server port and SSL flag. No server address or
            /// authentication mode is set here, unlike the install path.
            /// </summary>
            public void RemoveAbacusPRApp()
            {
                try
                {
                    PullPrintAppSettings objAppSettings = new PullPrintAppSettings();
                    objAppSettings.AdminPassword = _AdminPassword;
                    objAppSettings.DeviceIP = _deviceIP;
                    objAppSettings.DeviceOpenAPIPort = _DeviceOpenAPIPort;
                    objAppSettings.OpenSKDVersion = _SDKVersion;
                    objAppSettings.ServerOpenAPIPort = _ServerPort;
                    objAppSettings.UseSSL = _UseSSL;

                    KonicaPullPrintSetup objSetup = new KonicaPullPrintSetup(objAppSettings);

                     // Success or failure is taken from the boolean result, with the setup
                     // object's Error text on failure.
                     if (objSetup.UnInstall(13) == false)
                     {
                         LogManager.Trace("KonicaHelper.RemoveAbacusPRApp", TraceCategoryType.Error, "Failed to remove application error=",objSetup.Error);
                         SetError(false, objSetup.Error);
                     }
                     else
                     {
                         LogManager.Trace("KonicaHelper.RemoveAbacusPRApp", TraceCategoryType.FlowEvent, "Successfully removed application");
                         SetError(true, string.Empty);
                     }

                }
                catch (Exception ex)
                {
                    LogManager.Trace("KonicaHelper.RemoveAbacusPRApp", ex);
                    throw ex;
                }
            }

            /// <summary>
            /// Installs the browser-based pull-print application. It differs from
            /// InstallAbacusPRApp in also sending the device serial number and the print-options
            /// flag, and in using KonicaPullPrintBrowserSetup.
            /// </summary>
            public void InstallAbacusPRWebApp()
            {

                try
                {
                    //get the install values
                    PullPrintAppSettings appSettings = new PullPrintAppSettings();
                    appSettings.AdminPassword = _AdminPassword;
                    if (_Authentacation == "1")
                        appSettings.AuthentacationMode = eAuthMode.KonicaBuiltIn;
                    else
                        appSettings.AuthentacationMode = eAuthMode.AbacusClientApp;

                    // The serial starts as this fixed string. It is replaced only when a device
                    // with this IP is found in the data store, so an unregistered IP still
                    // installs, with this string as the serial.
                    appSettings.DeviceSerial = "BADSERIAL";
                    //check to see if we have the serialnumber
                    CMPFDeviceSettings device = Abacus.DataAccess.AbacusDataAccessManager.Instance.GetDeviceByIP(_deviceIP);
                    if (device != null)
                    {
                        appSettings.DeviceSerial = device.SerialNumber;
                         LogManager.Trace(">>>> konica device serial", TraceCategoryType.FlowEvent, "ser=" + appSettings.DeviceSerial);
                    }

                    appSettings.DeviceIP = _deviceIP;
                    appSettings.DeviceOpenAPIPort = _DeviceOpenAPIPort;
                    appSettings.OpenSKDVersion = _SDKVersion;

                    if (_UseServerName == false)
                        appSettings.ServerIP = AbacusSharpHelper.GetServerIP();
                    else
                        appSettings.ServerIP = AbacusSharpHelper.GetServerName();

                    appSettings.ServerOpenAPIPort = _ServerPort;
                    appSettings.UseSSL = _UseSSL;
                    // Set only by popt=1 in the request. Any other value leaves it false.
                    appSettings.EnablePrintOptions = _EnablePrintOptions;

                    KonicaPullPrintBrowserSetup objSetup = new KonicaPullPrintBrowserSetup(appSettings);

                    if (objSetup.Install() == false)
                    {
                        LogManager.Trace("KonicaHelper.InstallAbacusPRWebApp", TraceCategoryType.Error, "Failed to install application error=", objSetup.Error);
                        SetError(false, objSetup.Error);
                    }
                    else
                    {
                        LogManager.Trace("KonicaHelper.InstallAbacusPRWebApp", TraceCategoryType.FlowEvent, "Successfully installed application");
                        SetError(true, string.Empty);
                    }

                }
                catch (Exception ex)
                {
                    LogManager.Trace("KonicaHelper.InstallAbacusPRWebApp", ex);
                    throw ex;
                }


            }

            /// <summary>
            /// Removes the browser pull-print application, using the same reduced settings as
            /// RemoveAbacusPRApp but with the browser setup class.
            /// </summary>
            public void RemoveAbacusPRWebApp()
            {
                try
                {
                    PullPrintAppSettings objAppSettings = new PullPrintAppSettings();
                    objAppSettings.AdminPassword = _AdminPassword;
                    objAppSettings.DeviceIP = _deviceIP;
                    objAppSettings.DeviceOpenAPIPort = _DeviceOpenAPIPort;
                    objAppSettings.OpenSKDVersion = _SDKVersion;
                    objAppSettings.ServerOpenAPIPort = _ServerPort;
                    objAppSettings.UseSSL = _UseSSL;

                    KonicaPullPrintBrowserSetup objSetup = new KonicaPullPrintBrowserSetup(objAppSettings);

                    if (objSetup.UnInstall(13) == false)
                    {
                        LogManager.Trace("KonicaHelper.RemoveAbacusPRWebApp", TraceCategoryType.Error, "Failed to remove application error=", objSetup.Error);
                        SetError(false, objSetup.Error);
                    }
                    else
                    {
                        LogManager.Trace("KonicaHelper.RemoveAbacusPRWebApp", TraceCategoryType.FlowEvent, "Successfully removed application");
                        SetError(true, string.Empty);
                    }

                }
                catch (Exception ex)
                {
                    LogManager.Trace("KonicaHelper.RemoveAbacusPRApp", ex);
                    throw ex;
                }
            }

            /// <summary>
            /// Installs the copy-tracking application. It requires a device already stored for
            /// _deviceIP. When none is found, it reports a failure message asking for the device to
            /// be added, without contacting the printer.
            /// </summary>
            public void InstallAbacusCPTApp()
            {
                try
                {
                    // The stored device record is used as the base, and its server address and
                    // port are overwritten in memory with this request's values before setup.
                    CMPFDeviceSettings settings = Abacus.DataAccess.AbacusDataAccessManager.Instance.GetDeviceByIP(_deviceIP);
                    if (settings != null)
                    {
                       if (_UseServerName == false)
                            settings.ServerAddress = AbacusSharpHelper.GetServerIP();
                        else
                            settings.ServerAddress = AbacusSharpHelper.GetServerName();

                        settings.Port = _ServerPort;

                        // The three flags come only from pubusr, accmap and perjob equal to "1";
                        // otherwise they are false. Errors from this class are read from
                        // ErrorMessage, not Error.
                        KonicaSetup objSetup = new KonicaSetup(settings, _AdminPassword, _SDKVersion, _AllowPublicUser, _UseAccountMap, _NotifyEachJob, string.Empty);

                        if (objSetup.Install() == false)
                        {
                            LogManager.Trace("KonicaHelper.InstallAbacusCPTApp", TraceCategoryType.Error, "Failed to install copy tracking application error=", objSetup.ErrorMessage);
                            SetError(false, objSetup.ErrorMessage);
                        }
                        else
                        {
                            LogManager.Trace("KonicaHelper.InstallAbacusCPTApp", TraceCategoryType.FlowEvent, "Successfully installed copy tracking application");
                            SetError(true, string.Empty);
                        }
                    }
                    else
                    {
                        SetError(false, "no devices registered with this ip " + _deviceIP + " add a copy tracking device and retry.");
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Trace("KonicaHelper.InstallAbacusPRApp", ex);
                    throw ex;
                }
            }

            /// <summary>
            /// Removes the copy-tracking application from a stored device, building the same
            /// KonicaSetup as the install.
            /// </summary>
            public void RemoveAbacusCPTApp()
            {
                try
                {
                    CMPFDeviceSettings settings = Abacus.DataAccess.AbacusDataAccessManager.Instance.GetDeviceByIP(_deviceIP);
                    // When no device is stored for this IP, nothing sets the outcome, so the
                    // response carries the current _status and _errorMsg: "Failed" with an empty
                    // error on an instance where nothing else has set them.
                    if (settings != null)
                    {
                        if (_UseServerName == false)
                            settings.ServerAddress = AbacusSharpHelper.GetServerIP();
                        else
                            settings.ServerAddress = AbacusSharpHelper.GetServerName();

                        settings.Port = _ServerPort;
                        KonicaSetup objSetup = new KonicaSetup(settings, _AdminPassword, _SDKVersion, _AllowPublicUser, _UseAccountMap, _NotifyEachJob, string.Empty);
                        if (objSetup.UnInstall() == false)
                        {
                            LogManager.Trace("KonicaHelper.RemoveAbacusCPTApp", TraceCategoryType.Error, "Failed to remove copy tracking application error=", objSetup.ErrorMessage);
                            SetError(false, objSetup.ErrorMessage);
                        }
                        else
                        {
                            LogManager.Trace("KonicaHelper.RemoveAbacusCPTApp", TraceCategoryType.FlowEvent, "Successfully removed copy tracking application");
                            SetError(true, string.Empty);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Trace("KonicaHelper.RemoveAbacusPRApp", ex);
                    throw ex;
                }
            }

            /// <summary>
            /// Installs the log application, with near-full notifications always turned on. The
            /// server address follows the same IP-or-name choice as the other installs.
            /// </summary>
            public void InstallLogApplication()
            {
                try
                {
                    KonicaLogApplicationSettings logAppSettings = new KonicaLogApplicationSettings();

                    logAppSettings.DeviceIPAddress = _deviceIP;
                    logAppSettings.DeviceOpenAPIPort = _DeviceOpenAPIPort;
                    logAppSettings.NearFullSettingsNotification = true;
                    logAppSettings.OpenSDKVersion = _SDKVersion;

                    if (_UseServerName == false)
                        logAppSettings.ServerAddress = AbacusSharpHelper.GetServerIP();
                    else
                        logAppSettings.ServerAddress = AbacusSharpHelper.GetServerName();

                    logAppSettings.AdminPassword = _AdminPassword;
                    logAppSettings.ServerPort = _ServerPort;
                    logAppSettings.UseSSL = _UseSSL;

                    //create an instance of the install setup class
                    KonicaLogAppSetup objSetup = new KonicaLogAppSetup(logAppSettings);

                    //install application
                    if (objSetup.Install() == false)
                    {
                        LogManager.Trace("KonicaHelper.InstallOgApp", TraceCategoryType.Error, "Failed to install application error=", objSetup.Error);
                        SetError(false, objSetup.Error);
                    }
                    else
                    {
                        LogManager.Trace("KonicaHelper.InstallLogApp", TraceCategoryType.FlowEvent, "Successfully installed  log application");
                        SetError(true, string.Empty);
                    }


                }
                catch (Exception ex)
                {
                    LogManager.Trace("KonicaHelper.InstallLogApplication", ex);
                    throw ex;
                }

            }

            /// <summary>
            /// Removes the log application. It builds the same settings as InstallLogApplication
            /// before calling UnInstall with a different argument from the pull-print removals.
            /// </summary>
            public void RemoveAbacusLogApp()
            {
                try
                {
                    KonicaLogApplicationSettings logAppSettings = new KonicaLogApplicationSettings();

                    logAppSettings.DeviceIPAddress = _deviceIP;
                    logAppSettings.DeviceOpenAPIPort = _DeviceOpenAPIPort;
                    logAppSettings.NearFullSettingsNotification = true;
                    logAppSettings.OpenSDKVersion = _SDKVersion;

                    if (_UseServerName == false)
                        logAppSettings.ServerAddress = AbacusSharpHelper.GetServerIP();
                    else
                        logAppSettings.ServerAddress = AbacusSharpHelper.GetServerName();

                    logAppSettings.AdminPassword = _AdminPassword;
                    logAppSettings.ServerPort = _ServerPort;
                    logAppSettings.UseSSL = _UseSSL;
                    //create an instance of the install setup class
                    KonicaLogAppSetup objSetup = new KonicaLogAppSetup(logAppSettings);

                    //remove application
                    if (objSetup.UnInstall(14) == false)
                    {
                        LogManager.Trace("KonicaHelper.RemoveAbacusLogApp", TraceCategoryType.Error, "Failed to remove application error=", objSetup.Error);
                        SetError(false, objSetup.Error);
                    }
                    else
                    {
                        LogManager.Trace("KonicaHelper.RemoveAbacusLogApp", TraceCategoryType.FlowEvent, "Successfully removed application");
                        SetError(true, string.Empty);
                    }


                }
                catch (Exception ex)
                {
                    LogManager.Trace("KonicaHelper.RemoveAbacusLogApp", ex);
                    throw ex;
                }
            }

            //same as set allow job this allows a user to print without logging in
            private void SetPrintWithoutAuth(bool bEnable)
            {
                 // Enables or disables printing without logging in. The settings object is new and
                 // carries only the device IP, so no stored device record is needed. HandleRequest
                 // passes true for "setprintwithoutauth" and false for "removeprintwithoutauth".
                 CMPFDeviceSettings settings = new CMPFDeviceSettings();
                 settings.IPAddress = _deviceIP;
                KonicaSetup objSetup = new KonicaSetup(settings, _AdminPassword, _SDKVersion, _AllowPublicUser, _UseAccountMap, _NotifyEachJob, string.Empty);
                if (objSetup.SetPrintWithoutAuth(bEnable) == true)
                {
                    SetError(true, string.Empty);
                }
                else
                {
                    SetError(false, objSetup.ErrorMessage);
                }
  
            }

            /// <summary>
            /// Reboots the device at _deviceIP using a settings object that holds only the IP.
            /// Failure text comes from ErrorMessage.
            /// </summary>
            private void RebootMFP()
            {
                CMPFDeviceSettings settings = new CMPFDeviceSettings();
                settings.IPAddress = _deviceIP;
                KonicaSetup objSetup = new KonicaSetup(settings, _AdminPassword, _SDKVersion, _AllowPublicUser, _UseAccountMap, _NotifyEachJob, string.Empty);
                if (objSetup.RebootMFP() == true)
                {
                    SetError(true, string.Empty);
                }
                else
                {
                    SetError(false, objSetup.ErrorMessage);
                }
            }

            /// <summary>
            /// Fetches the device's application list. The setup object gets null settings because
            /// the IP is passed directly to GetAppList.
            /// </summary>
            private void GetAppList()
            {
                KonicaSetup objSetup = new KonicaSetup(null, _AdminPassword, _SDKVersion, _AllowPublicUser, _UseAccountMap, _NotifyEachJob, string.Empty);
                string szUIData;
                if (objSetup.GetAppList(_deviceIP, out szUIData) == true)
                {
                    // On success the list text is stored as the message, so it reaches the client
                    // in the "error" attribute of a "Success" response.
                    SetError(true, szUIData);
                }
                else
                {
                    SetError(false, objSetup.ErrorMessage);
                }
            }
        #endregion

            /// <summary>
            /// Entry point for the request. It always returns true. Any exception from parsing or
            /// from an operation is caught here and turned into a "Failed" response carrying the
            /// exception message. An "app" value that matches no branch runs nothing and leaves the
            /// outcome fields unchanged.
            /// </summary>
            public override bool HandleRequest()
            {
                try
                {

                    // Must run first, because every operation reads the fields it fills. A bad
                    // port number, such as dport=abc, throws here, and no operation runs.
                    ParseRequestData();

                    if (_appType == "pr")
                    {
                        InstallAbacusPRApp();
                    }
                    else if (_appType == "prweb")
                    {
                        InstallAbacusPRWebApp();
                    }
                    else if (_appType == "cpt")
                    {
                        InstallAbacusCPTApp();
                    }
                    else if (_appType == "removepr")
                    {
                        RemoveAbacusPRApp();
                    }
                    else if (_appType == "removeprweb")
                    {
                        RemoveAbacusPRWebApp();
                    }
                    else if (_appType == "removecpt")
                    {
                        RemoveAbacusCPTApp();
                    }
                    else if (_appType == "log")
                    {
                        InstallLogApplication();
                    }
                    else if (_appType == "removelog")
                    {
                        RemoveAbacusLogApp();
                    }
                    else if (_appType == "getapps")
                    {
                         GetAppList(); 
                    }
                    else if (_appType == "reboot")
                    {
                        RebootMFP();
                    }
                    else if (_appType == "setprintwithoutauth")
                    {
                        SetPrintWithoutAuth(true);
                    }
                    else if (_appType == "removeprintwithoutauth")
                    {
                        SetPrintWithoutAuth(false);
                    }


                }
                catch (Exception ex)
                {
                    LogManager.Trace("KonicaHelper.HandleReaquest", ex);
                    SetError(false, ex.Message);
                }
                finally
                {
                    // Runs whether the operation succeeded, failed or threw, so every request gets
                    // a response built from the final Status and ErrorMsg.
                    HanldeResponse();
                }

                return true;
            }


            /// <summary>
            /// Applies one key=value pair to the fields. Unknown keys are logged and ignored.
            /// Repeated string keys overwrite, so the last one wins. Flag keys can only turn a flag
            /// on: ssl=1 then ssl=0 leaves SSL on.
            /// </summary>
            private void ParseItem(string strData)
            {
                // The split is on the first '=' only, so "password=a=b" sets the password to "a=b".
                // A pair with no '=' gives an empty value, and an empty item gives an empty key,
                // which falls to the default branch.
                string[] items = strData.Split(new char[] { '=' }, 2);
                if (items != null)
                {
                    string key = string.Empty;
                    string value = string.Empty;

                    if (items.Length > 0)
                        key = items[0];

                    if (items.Length > 1)
                        value = items[1];

                    switch (key)
                    {

                        case "app":
                            _appType = value;
                            break;
                        case "pip":
                            _deviceIP = value;
                            break;
                        case "password":
                            _AdminPassword = value;
                            break;
                        case "ssl":
                            // Only the exact value "1" turns SSL on. A value such as "true" or
                            // "yes" leaves it off.
                            if (value == "1")
                                _UseSSL = true;
                            break;
                        case "userservername":
                            if (value == "1")
                                _UseServerName = true;
                            break;
                        case "dport":
                            // Unlike svrport, an empty value is not skipped. "dport=" makes
                            // Convert.ToInt32 throw on the empty string, which ends parsing and
                            // fails the request.
                            _DeviceOpenAPIPort = Convert.ToInt32(value);
                            break;
                        case "auth":
                            _Authentacation = value;
                            break;
                        case "svrport":
                            // An empty value leaves the port at its previous value, 0 by default.
                            // A non-numeric value throws.
                            if (value != string.Empty)
                                _ServerPort = Convert.ToInt32(value);
                            break;
                        case "sdkv":
                            _SDKVersion = value;
                            break;
                        case "pubusr":
                            if (value == "1")
                                _AllowPublicUser = true;
                            break;
                        case "accmap":
                            if (value == "1")
                                _UseAccountMap = true;
                            break;
                        case "perjob":
                            if (value == "1")
                                _NotifyEachJob = true;
                            break;
                        case "popt":
                            if (value == "1")
                                _EnablePrintOptions = true;
                            break;
                        default:
                            // The value is logged as given, so an unrecognised key's value is
                            // written to the trace.
                            LogManager.Trace("ParseItem", TraceCategoryType.Error , "Unknown key value" , "Key=" + key + " value=" + value);
                            break;
                    }

                }

            }

            /// <summary>
            /// Splits the raw request data on '&amp;' and passes each piece to ParseItem in order,
            /// so later pairs override earlier ones. Pieces are used as they are, with no URL
            /// decoding in this method. A trailing '&amp;' yields an empty piece, which ParseItem
            /// logs as an unknown key.
            /// </summary>
            private void ParseRequestData()
            {
                try
                {
                    string[] items = RequestData.Split(new char[] { '&' });
                    if (items != null && items.Length > 0)
                    {
                        foreach (string item in items)
                        {
                            // Each pair is traced before parsing, but a pair that starts with
                            // "password=" is written as "password=***" so the admin password value
                            // does not appear in the trace.
                            LogManager.Trace("ssdasd", TraceCategoryType.FlowEvent, item.StartsWith("password=") ? "password=***" : item);
                            ParseItem(item);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Trace("KonicaHelper.ParseRequestData", ex);
                    throw ex;
                }

            }

            /// <summary>
            /// Builds and sends the XML reply. For example, a failed install gives &lt;response
            /// status="Failed" error="..."/&gt;. XmlDocument escapes attribute values when
            /// serialising, so error text with quotes or angle brackets still gives well-formed
            /// XML.
            /// </summary>
            private void HanldeResponse()
            {
                try
                {
                    XmlDocument document = new XmlDocument();
                    document.LoadXml("<response></response>");

                    //create an attribute and add it to the root element
                    XmlAttribute stateAttr = document.CreateAttribute("status");
                    if (stateAttr != null)
                    {
                        // Maps the boolean outcome to the two strings the client sees.
                        stateAttr.Value = Status == true ? "Success" : "Failed";
                        document.DocumentElement.Attributes.Append(stateAttr);
                    }

                    stateAttr = document.CreateAttribute("error");
                    if (stateAttr != null)
                    {
                        stateAttr.Value = ErrorMsg;
                        document.DocumentElement.Attributes.Append(stateAttr);
                    }

                    // The "uidata" child is added only when there is non-empty data, so most
                    // responses are just the root element with its two attributes.
                    if (HTMLResponseData != String.Empty)
                    {
                        XmlNode item = document.CreateElement("uidata");
                        if (item != null)
                        {
                            stateAttr = document.CreateAttribute("value");
                            if (stateAttr != null)
                            {
                                stateAttr.Value = HTMLResponseData;

                            }
                            item.Attributes.Append(stateAttr);
                            document.DocumentElement.AppendChild(item);
                        }
                    }

                    // InnerXml of the document gives the serialised root element, which is what
                    // the client receives.
                    string szData = document.InnerXml;
                    SendResponse(szData);
                }
                catch (Exception ex)
                {
                    // Exceptions here are logged and not rethrown. HandleRequest calls this from
                    // its finally block, so if building or sending the reply fails, the client
                    // gets no response from this method.
                    LogManager.Trace("ObrefenEIPInstallerHandler.HanldeResponse", ex);
                }
            }

        }

    }
#endregion
