/*
 * Handles an AJAX request that sets up or restarts a multifunction device through its management
 * interface. HandleRequest first has ParseRequestData split the RequestData string into key/value
 * pairs, which ParseParam stores in the fields. Then type=install with apptype=ct runs
 * InstallAbacusCopyTracking, which registers this server as the device's authentication agent, and
 * type=restart runs RestartDevice. Both actions report through the shared Status flag and
 * __response text, which HanldeResponse always turns into an XML reply once the action is done.
 */
using System;
using System.Web.UI;
using MirrorPlus.FrameWork.LogManagement;
using System.Xml;
using AuthenticationAgentManager;

public class ObrefenFujiInstaller : AbacusAuth.BaseAjaxHandler
{
    #region Properties and configs

    /// <summary>
    /// Status and __response are written by the action methods and read by HanldeResponse. Status
    /// stays false unless an action completes.
    /// </summary>
    bool Status = false;
    bool UseSSL = false;
    bool TrustCertName = false;
    bool TrustCertAuth = false;
    bool TrustExpCert = false;
    bool UserServerName = false;
    bool CardMode = false;
    string __response = string.Empty;
    string PrinterIP = string.Empty;
    string User = string.Empty;
    string PrinterPassword = string.Empty;
    string RequestSubType = string.Empty;
    string DeviceSerial = string.Empty;
    string ServerAddress = string.Empty;
    string Action = string.Empty;
    string JobID = string.Empty;
    string ServerPort = string.Empty;
    string _appList = string.Empty;
    string AppType = string.Empty;
    /// <summary>
    /// This is the device port when the request has no deviceport value. A non-numeric value makes
    /// int.Parse throw in either action, which then reports failure.
    /// </summary>
    string DevicePort = "80";

    #endregion

    public ObrefenFujiInstaller(string Type, Page page, string RequestData)
        : base(Type, page, RequestData)
    {
    }

    /// <summary>
    /// Works out the address and port the device should call back on. An explicit server value
    /// wins; otherwise the address comes from AbacusSharpHelper.GetServerIP, or from GetServerName
    /// when userservername=1. The port comes from serverport when it parses as an integer and
    /// otherwise from GetServerPort, so serverport=abc falls back after the FormatException.
    /// </summary>
    private void GetServerInfo(ref string server, ref int Port)
    {
        server = string.Empty;
        Port = 80;

        string _serveraddress = ServerAddress;
        if (_serveraddress == string.Empty)
        {
            _serveraddress = AbacusAuth.AbacusSharpHelper.GetServerIP();

            if (UserServerName)
                _serveraddress = AbacusAuth.AbacusSharpHelper.GetServerName();

        }

        int _serverport = AbacusAuth.AbacusSharpHelper.GetServerPort();
        if (ServerPort != string.Empty)
        {
            try
            {
                _serverport = System.Convert.ToInt32(ServerPort);
            }
            catch (Exception)
            {
                _serverport = AbacusAuth.AbacusSharpHelper.GetServerPort();
            }
        }

        server = _serveraddress;
        Port = _serverport;
    }


    private bool InstallAbacusCopyTracking()
    {
        bool _retstatus;
        try
        {
            // Status is cleared first so that a failure anywhere below reports Failed.
            Status = false;

            LogManager.Trace("ObrefenFuji_Copytracking_install", TraceCategoryType.WebserviceCall, new string[] { "start" });

            AuthAgentInfoManager _aami = new AuthAgentInfoManager(PrinterIP, int.Parse(DevicePort), UseSSL);
            // Credentials are sent only when both a user and a password were supplied; one without
            // the other is ignored.
            if (User != string.Empty && PrinterPassword != string.Empty)
                _aami.SetCredential(this.User, this.PrinterPassword);

            // The device call takes the card mode as the text true or false, derived from
            // cardmode=1.
            string _cardmode = CardMode == true ? "true" : "false";
            int _port = 80;
            string _server = string.Empty;
            GetServerInfo(ref _server, ref _port);

            // These are the relative paths of the services the device is told to call for user
            // lookups and status configuration, on the server and port from GetServerInfo. The
            // scheme passed is http even when ssl=1, since UseSSL governs only the connection to
            // the device.
            string userInformationPath = "/AbacusAuth/XFUserInformationService.asmx";
            string statusConfigPath = "/AbacusAuth/XFStatusConfigService.asmx";

            AuthAgentInfo _authenticationmodes = _aami.SetAuthInfo(_cardmode, _server, _port.ToString(), userInformationPath, statusConfigPath, "http");

            // Each setting the device reports back is appended as an HTML line only when it is
            // non-null, so the text lists only the values the device returned.
            if (_authenticationmodes.AuthenticationMode != null)
                __response += "Authentication mode (AuthenticationMode): " + _authenticationmodes.AuthenticationMode + "<br>";
            if (_authenticationmodes.AuditronMode != null)
                __response += "Authentication/Auditron Mode (AuditronMode): " + _authenticationmodes.AuditronMode + "<br>";
            if (_authenticationmodes.PasswordModeForAccessory != null)
                __response += "IC Card Mode (PasswordModeForAccessory): " + _authenticationmodes.PasswordModeForAccessory + "<br>";
            if (_authenticationmodes.CopyAuditron != null)
                __response += "Copy Auditron Mode (CopyAuditron): " + _authenticationmodes.CopyAuditron + "<br>";
            if (_authenticationmodes.PrintAuditron != null)
                __response += "Print Auditron Mode (PrintAuditron): " + _authenticationmodes.PrintAuditron + "<br>";
            if (_authenticationmodes.ScanAuditron != null)
                __response += "Scan Auditron Mode (ScanAuditron): " + _authenticationmodes.ScanAuditron + "<br>";
            if (_authenticationmodes.FaxAuditron != null)
                __response += "FAX Auditron Mode (FaxAuditron): " + _authenticationmodes.FaxAuditron + "<br>";

            __response += "<br>[Authentication System Setup]<br>";
            if (_authenticationmodes.RemoteAuthenticationService != null)
                __response += "Authentication System (RemoteAuthenticationService): " + _authenticationmodes.RemoteAuthenticationService + "<br>";

            __response += "<br>[Authentication Agent Information Setup]<br>";

            if (_authenticationmodes.Address != null)
                __response += "Authentication agent Address(Address): " + _authenticationmodes.Address + "<br>";

            if (_authenticationmodes.UserInformationPath != null)
                __response += "Authentication agent URL(UserInformationPath): " + _authenticationmodes.UserInformationPath + "<br>";

            if (_authenticationmodes.StatusConfigPath != null)
                __response += "Authentication agent URL(StatusConfigPath): " + _authenticationmodes.StatusConfigPath + "<br>";

            if (_authenticationmodes.Port != null)
                __response += "Authentication agent Port number(Port): " + _authenticationmodes.Port + "<br>";

            if (_authenticationmodes.Scheme != null)
                __response += "Authentication agent Scheme(Scheme): " + _authenticationmodes.Scheme + "<br>";


            if (_authenticationmodes.Status != null)
                __response += "Device status: " + _authenticationmodes.Status + "<br>";

            // A status containing needReboot only adds a prompt. The device is not restarted here;
            // that takes a separate type=restart request.
            if (_authenticationmodes.Status != null && _authenticationmodes.Status.Contains("needReboot"))
            {
                __response += "<b> Device Needs to be Restarted. Click Restart Device Button</b>";
            }

            Status = true;
            _retstatus = true;
        }
        catch (Exception e)
        {
            // The error text is appended after any lines already collected, and Status stays false
            // from the reset above.
            __response += "Failed Error : " + e.Message;

            LogManager.Trace("ObrefenFujiInstaller.InstallAbacusCopyTracking", e);

            return false;
        }
        return _retstatus;
    }


    #region Bundled script handlers
    #endregion
    #region IHttpHandler Members

    /// <summary>
    /// Returns the action's result when one matches, and true otherwise, including when no known
    /// type was given or parsing threw. The finally block sends the reply in every case, after the
    /// action has set Status and __response.
    /// </summary>
    public override bool HandleRequest()
    {
        try
        {
            ParseRequestData();

            if (RequestSubType == "install" && AppType == "ct")
            {
                return InstallAbacusCopyTracking();
            }
            else if (RequestSubType == "restart")
            {
                return RestartDevice();
            }
        }
        catch (Exception e)
        {
            LogManager.Trace("ObrefenFujiInstaller.HandleRequest", e);
        }
        finally
        {
            HanldeResponse();
        }
        return true;
    }

    /// <summary>
    /// Builds a response element whose status is Success or Failed, with an empty error attribute,
    /// and adds a uidata child only when there is text. The HTML collected in __response goes into
    /// an attribute value, so XmlDocument escapes its markup when serialising. A failure here is
    /// only logged.
    /// </summary>
    private void HanldeResponse()
    {
        try
        {


            XmlDocument _xmldoc = new XmlDocument();
            _xmldoc.LoadXml("<response></response>");

            XmlAttribute _attribute = _xmldoc.CreateAttribute("status");
            if (_attribute != null)
            {
                _attribute.Value = Status == true ? "Success" : "Failed";
                _xmldoc.DocumentElement.Attributes.Append(_attribute);
            }

            _attribute = _xmldoc.CreateAttribute("error");
            if (_attribute != null)
            {
                _attribute.Value = String.Empty;
                _xmldoc.DocumentElement.Attributes.Append(_attribute);
            }

            if (__response != string.Empty)
            {
                XmlNode _node = _xmldoc.CreateElement("uidata");
                if (_node != null)
                {
                    _attribute = _xmldoc.CreateAttribute("value");
                    if (_attribute != null)
                        _attribute.Value = __response;
                    _node.Attributes.Append(_attribute);
                    _xmldoc.DocumentElement.AppendChild(_node);
                }
            }
            // Write the XML back.
            string _responsestr = _xmldoc.InnerXml;

            SendResponse(_responsestr);
        }
        catch (Exception e)
        {
            LogManager.Trace("ObrefenFujuHandler.HanldeResponse", e);
        }
    }

    /// <summary>
    /// Unlike the install path, this replaces __response instead of appending to it. Success means
    /// only that RebootDevice returned without throwing.
    /// </summary>
    private bool RestartDevice()
    {
        try
        {
            LogManager.Trace("ObrefenFuji_Copytracking_install", TraceCategoryType.WebserviceCall, new string[] { "start" });

            DeviceManagement _aami = new DeviceManagement(PrinterIP, int.Parse(DevicePort), UseSSL);
            if (User != string.Empty && PrinterPassword != string.Empty)
                _aami.SetCredential(this.User, this.PrinterPassword);

            _aami.RebootDevice();
            __response = "Restart Device request submitted";
            Status = true;
            return true;
        }
        catch (Exception e)
        {
            __response = "Failed : error " + e.Message;

            LogManager.Trace("RestartDevice", e);

            return false;
        }
    }

    private void ParseRequestData()
    {
        string _requestdata = RequestData;
        // The string is split on & and then each pair on the first = only, so pip=host&user=a=b
        // gives pip=host and user=a=b. Values are used as they stand, with no URL decoding. A pair
        // with no = gets an empty value, and a later duplicate key overrides an earlier one. A
        // null RequestData throws here, and HandleRequest catches it.
        string[] _keyvaluepairs = _requestdata.Split('&');
        if (_keyvaluepairs != null && _keyvaluepairs.Length > 0)
        {
            foreach (string _pairstr in _keyvaluepairs)
            {
                string[] _pair = _pairstr.Split(new char[] { '=' }, 2);
                if (_pair != null && _pair.Length > 0)
                {
                    string _key = String.Empty;
                    string _value = String.Empty;
                    if (_pair.Length > 0) _key = _pair[0];
                    if (_pair.Length > 1) _value = _pair[1];

                    ParseParam(_key, _value);
                }
            }
        }
    }

    private void ParseParam(string key, string value)
    {
        // Flag keys become true only for the exact value 1; 0, true or an empty value all give
        // false. Unknown keys, including the empty key from an empty pair, are logged with their
        // value and otherwise ignored.
        switch (key)
        {
            case "pip":
                this.PrinterIP = value;
                break;
            case "user":
                this.User = value;
                break;
            case "password":
                this.PrinterPassword = value;
                break;
            case "ssl":
                if (value == "1")
                    this.UseSSL = true;
                else
                    this.UseSSL = false;
                break;
            case "trustname":
                if (value == "1")
                    this.TrustCertName = true;
                else
                    this.TrustCertName = false;
                break;
            case "trustauth":
                if (value == "1")
                    this.TrustCertAuth = true;
                else
                    this.TrustCertAuth = false;
                break;
            case "trustexp":
                if (value == "1")
                    this.TrustExpCert = true;
                else
                    this.TrustExpCert = false;
                break;
            case "userservername":
                if (value == "1")
                    this.UserServerName = true;
                else
                    this.UserServerName = false;
                break;
            case "type":
                this.RequestSubType = value;
                break;
            case "action":
                this.Action = value;
                break;
            case "jobid":
                this.JobID = value;
                break;
            case "deviceserial":
                this.DeviceSerial = value;
                break;
            case "server":
                this.ServerAddress = value;
                break;
            case "serverport":
                this.ServerPort = value;
                break;
            case "list":
                this._appList = value;
                break;
            case "apptype":
                this.AppType = value;
                break;
            case "deviceport":
                this.DevicePort = value;
                break;
            case "cardmode":
                if (value == "1")
                    this.CardMode = true;
                else
                    this.CardMode = false;
                break;

            default:
                LogManager.Trace("ObrefenFujiInstaller.ParseParam", TraceCategoryType.WebserviceCall, new string[] { "Invalid data key=" + key + " value=" + value });
                break;
        }

    }

    #endregion
}
