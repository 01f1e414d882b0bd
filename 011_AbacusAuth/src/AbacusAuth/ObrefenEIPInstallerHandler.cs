/*
 * Serves one AJAX request that installs, lists or deletes an application registration on a
 * printer, or sets the printer up for card swipes. HandleRequest parses the raw key=value request
 * string into fields, dispatches on the "type" value, and always answers with XML built from the
 * shared Status, Error and HTMLResponseData fields that each operation sets. Every printer
 * operation first calls VerifyPrinterConnection. That call creates a fresh EIPRegistrationHelper
 * in m_ObrefenEipHelper and installs a process-wide certificate callback governed by the parsed
 * trust flags. Deleting ends by re-listing, so its response carries the updated list.
 */
using Abacus.FollowmeJobProcessor;
using AbacusAuth;
using MirrorPlus.FrameWork.LogManagement;
using System;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using System.Xml;
using System.Net.Security;
using System.Configuration;
using Abacus.Security.AbacusProxyServer;
using Mps.Client.Mfp.Obrefen.Deployment.CuiRegistrationServiceProxy;

namespace AbacusAuth
{
    /// <summary>
    /// One instance handles one request: fields start empty or false and are filled by
    /// ParseRequestData before any operation reads them.
    /// </summary>
    public class ObrefenEIPInstallerHandler : BaseAjaxHandler
    {
        private string PrinterIP = string.Empty;
        private string User = string.Empty;
        private string PrinterPassword = string.Empty;

        /// <summary>
        /// UseSSL is passed to the registration helper; the three Trust flags decide which
        /// certificate errors Callback_SSLCheck tolerates for the printer.
        /// </summary>
        private bool UseSSL = false;
        private bool TrustCertName = false;
        private bool TrustCertAuth = false;
        private bool TrustExpCert = false;
        /// <summary>
        /// When true and no server address was supplied, GetEIPURL uses the server name instead of
        /// its IP address.
        /// </summary>
        private bool UserServerName = false;

        /// <summary>
        /// EnablePrintOptions gates the three AllowChange flags: they add query parameters to the
        /// app URL only when it is true.
        /// </summary>
        private bool EnablePrintOptions = false;
        private bool AllowChangeCopies = false;
        private bool AllowChangeColor = false;
        private bool AllowChangeDuplex = false;

        private string RequestSubType = string.Empty;

        /// <summary>
        /// DeviceSerial, DeviceIP, JobID and Action feed only ProcessJobControlRequest.
        /// </summary>
        private string DeviceSerial = string.Empty;
        private string DeviceIP = string.Empty;
        /// <summary>
        /// Comma-separated name:checksum pairs, the same format as the option values the app list
        /// builds.
        /// </summary>
        private string _appList = string.Empty;
        private string ServerAddress = string.Empty;
        private string ServerPort = string.Empty;
        /// <summary>
        /// DeviceURL and InterfaceVersion are appended to, not replaced, on each
        /// VerifyPrinterConnection call, so two verifications in one request leave both values
        /// joined by two spaces.
        /// </summary>
        private string DeviceURL = string.Empty;
        private string InterfaceVersion = string.Empty;

        private string JobID = string.Empty;
        private string Action = string.Empty;

        /// <summary>
        /// Status and Error are the outcome HanldeResponse reports; Error also carries success
        /// messages, so it is not only an error text.
        /// </summary>
        private bool Status = false;
        private string Error = string.Empty;

        /// <summary>
        /// Set only by the app list; while it stays empty the response has no uidata element.
        /// </summary>
        string HTMLResponseData = string.Empty;
        private static string HtmlNewLineFeed = "";

        /// <summary>
        /// Assigned by VerifyPrinterConnection, so every operation that uses it verifies first.
        /// </summary>
        private EIPRegistrationHelper m_ObrefenEipHelper = null;

        public ObrefenEIPInstallerHandler(string Type, System.Web.UI.Page page, string RequestData)
            : base(Type, page, RequestData)
        {
            // The client address is captured once here and is used only when a job control
            // processor is built.
            DeviceIP = GetClientIpAddress();
        }

        /// <summary>
        /// Deletes each listed registration by name and checksum, then re-lists. Example: list
        /// "Abacus:123,Other:45" deletes both. An entry like "Abacus" with no checksum is skipped.
        /// A non-numeric checksum throws in Convert, is logged, and the loop moves on. A name
        /// containing ':' splits into more parts and only the first two are used.
        /// </summary>
        void Handle_deleteapp_Request()
        {
            bool VerifyStatus = false;
            try
            {
                VerifyStatus = VerifyPrinterConnection();

                // Nothing is deleted if the printer cannot be reached; VerifyPrinterConnection has
                // already set Error.
                if (VerifyStatus == true)
                {
                    LogManager.Trace("Handle_deleteapp_Request", TraceCategoryType.TraceWarning,
                        new string[] { "--new request--" });

                    // An empty list still yields one empty entry, which the empty-name check
                    // skips.
                    string[] apps = _appList.Split(',');
                    if (apps != null && apps.Length > 0)
                    {
                        foreach (string app in apps)
                        {
                            string[] vals = app.Split(':');
                            if (vals != null && vals.Length > 0)
                            {
                                string chkStr = string.Empty;
                                string name = string.Empty;

                                if (vals.Length > 0)
                                    name = vals[0];

                                if (vals.Length > 1)
                                    chkStr = vals[1];

                                if (name != string.Empty && chkStr != string.Empty)
                                {
                                    try
                                    {
                                        int chk = Convert.ToInt32(chkStr);
                                        m_ObrefenEipHelper.DeleteRegistration(name, chk);

                                        LogManager.Trace("Handle_deleteapp_Request", TraceCategoryType.TraceWarning,
                                            new string[] { "--delete name:" + name + " chk=" + chkStr });

                                    }
                                    catch (Exception errChk)
                                    {
                                        LogManager.Trace("Handle_deleteapp_Request", errChk);
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogManager.Trace("Handle_deleteapp_Request", err);
            }
            finally
            {
                // Runs on success, failure and exception, so the response always reflects the
                // printer's current list; it verifies the connection again and sets Status,
                // overriding any earlier result.
                ProcessGetObrefenApplistRequest();
            }
        }

        /// <summary>
        /// Errors are logged rather than thrown. The response is sent in every case because
        /// sendResponse is never cleared, and the method always returns true.
        /// </summary>
        public override bool HandleRequest()
        {
            bool sendResponse = true;
            
            try
            {
                // Must run first, because every operation reads the fields it fills.
                ParseRequestData();

                switch (RequestSubType)
                {
                    case "install":
                        ProcessInstall();
                        break;
                    case "applist":
                        ProcessGetObrefenApplistRequest();
                        break;
                    case "delete_app":
                        Handle_deleteapp_Request();
                        break;
                    case "swipe":
                        ProcessSwipeDeviceSetup();
                        break;

                    // A missing or unknown type reports "invalid request" with Status false.
                    default:
                        Error = "invalid request";
                        Status = false;
                        break;
                }
            }
            catch (Exception e)
            {
                // A failure here, such as a null RequestData failing in Split, still falls through
                // to send whatever Status and Error hold.
                LogManager.Trace("ObrefenEIPInstallerHandler.HandleRequest", e);
            }
            finally
            {
                if (sendResponse)
                    HanldeResponse();
            }
            return true;
        }

        /// <summary>
        /// Builds an HTML select of installed registrations into HTMLResponseData. Each option
        /// value is name:checksum, so a later delete_app request can send selections back as the
        /// list parameter. If verification fails, HTMLResponseData stays empty and Error holds the
        /// connection message. If verification succeeds with no registrations, a disabled
        /// placeholder option is sent.
        /// </summary>
        void ProcessGetObrefenApplistRequest()
        {
            // Default markup, used when the printer answers but has no registrations.
            string resp = "<select id=\"applist\" name=\"applist\" size=\"8\" multiple=\"multiple\">";
            resp += "<option value=\"\" disabled>No Applications Installed</option>";
            resp += "</select>";

            try
            {
                Status = VerifyPrinterConnection();
                if (Status == true)
                {
                    LogManager.Trace("ProcessGetObrefenApplistRequest", TraceCategoryType.TraceWarning,
                        new string[] { "Verify printer success version=%s" + InterfaceVersion });

                    ListRegistrationsResponseElement[] regLst = m_ObrefenEipHelper.ListRegistrations();
                    if (regLst != null && regLst.Length > 0)
                    {
                        // Replaces the placeholder entirely; a Delete button is added only when
                        // there is something to delete.
                        resp = "<select id=\"applist\" name=\"applist\" size=\"5\" multiple=\"multiple\">";
                        foreach (ListRegistrationsResponseElement reg in regLst)
                        {
                            string chkStr = reg.checksum.ToString();

                            string name = reg.name;
                            resp = resp + "<option value=\"" + name + ":" + chkStr + "\">" + name + "</option>";
                        }
                        resp = resp + "</select>";
                        resp = resp + "<br/>";
                        resp = resp + "<br/>";

                        resp = resp + "<input type=\"button\" id=\"btndelete\" name=\"btndelete\" value=\"Delete\" onclick=\"javascript:delete_app();\" />";
                    }

                    HTMLResponseData = resp;
                }
            }
            catch (Exception e)
            {
                // A listing failure after a successful verification leaves Status true while Error
                // holds the exception message.
                SetError(e.Message);
                LogManager.Trace("ProcessGetObrefenApplist", e);
            }

        }

        /// <summary>
        /// Builds a JobControlProcessor from the parsed job fields and copies its result into
        /// Status and Error. The DonotRetryFailedJobs setting counts as true only when it equals
        /// "true" ignoring case; a missing key or any other value leaves it false.
        /// </summary>
        void ProcessJobControlRequest()
        {
            try
            {
                bool donotRetryFailedJobs = false;

                string DonotRetryFailedJobs = ConfigurationSettings.AppSettings["DonotRetryFailedJobs"];
                if (DonotRetryFailedJobs != null)
                    donotRetryFailedJobs = (string.Compare(DonotRetryFailedJobs, "true", StringComparison.OrdinalIgnoreCase) == 0);

                JobControlProcessor jc = new JobControlProcessor(JobID, Action, DeviceSerial, DeviceIP, AbacusSharpHelper.GetCS(), donotRetryFailedJobs);

                Status = jc.HandleRequest();
                Error = jc.Error;
            }
            catch (Exception e)
            {
                LogManager.Trace("ProcessJobControlRequest", e);
            }
        }

        /// <summary>
        /// Serializes the shared outcome as a response element with a status attribute of Success
        /// or Failed and an error attribute. An optional uidata child carries the HTML list in its
        /// value attribute, and the whole document is then sent. Because the HTML sits in an
        /// attribute, XmlDocument escapes its markup characters. If building or sending throws, the
        /// exception is logged and nothing is sent.
        /// </summary>
        void HanldeResponse()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<response></response>");

                XmlAttribute xmlAtt = doc.CreateAttribute("status");
                if (xmlAtt != null)
                {
                    xmlAtt.Value = Status ? "Success" : "Failed";
                    doc.DocumentElement.Attributes.Append(xmlAtt);
                }

                xmlAtt = doc.CreateAttribute("error");
                if (xmlAtt != null)
                {
                    xmlAtt.Value = Error;
                    doc.DocumentElement.Attributes.Append(xmlAtt);
                }

                if (HTMLResponseData != string.Empty)
                {
                    XmlNode tbl = doc.CreateElement("uidata");
                    if (tbl != null)
                    {
                        xmlAtt = doc.CreateAttribute("value");
                        if (xmlAtt != null)
                            xmlAtt.Value = HTMLResponseData;

                        tbl.Attributes.Append(xmlAtt);
                        doc.DocumentElement.AppendChild(tbl);
                    }
                }


                string resp = doc.InnerXml;
                SendResponse(resp);
            }
            catch (Exception e)
            {
                LogManager.Trace("ObrefenEIPInstallerHandler.HanldeResponse", e);
            }
        }

        /// <summary>
        /// Writes card-swipe settings to the printer through DeviceSetup.commitSettings. The
        /// settings point it at this server's first IPv4 address, the request's serverport value
        /// and this application's ObrefenAuthService.asmx. Status is false unless commitSettings
        /// returns true, and Error always receives a readable success or failure message.
        /// </summary>
        void ProcessSwipeDeviceSetup()
        {
            Status = false;
            try
            {
                string hostName = HttpContext.Current.Server.MachineName;
                string localHostIP = string.Empty;
                IPHostEntry HosyEntry = Dns.GetHostEntry(hostName);
                IPAddress[] MyIP = HosyEntry.AddressList;
                // Takes the first IPv4 (InterNetwork) address of the server's own host entry; if
                // there is none, localHostIP stays empty and is passed on as such.
                for (int i = 0; i < MyIP.Length; i++)
                {
                    if (MyIP[i].AddressFamily.ToString() == "InterNetwork")
                    {
                        localHostIP = MyIP[i].ToString();
                        break;
                    }
                }

                // The service URL is application-relative. The config file is
                // data\masterConfig.xml under the physical folder that MapPath("") gives for the
                // current request.
                string SERVICE_URL = HttpContext.Current.Request.ApplicationPath + "/ObrefenAuthService.asmx";
                string CONFIG_PATH = HttpContext.Current.Server.MapPath("") + "\\data\\masterConfig.xml";

                string BUTTON_TEXT = "Abacus Login";
                string PROMPT_TEXT = "Please swipe your card.";

                // The log line includes printer, user, server address and port but not the
                // password.
                LogManager.Trace("ProcessSwipeDeviceSetup", TraceCategoryType.TraceWarning,
                    new string[] { CONFIG_PATH + " P:" + PrinterIP + " U:" + User + " S:" + localHostIP + " Po:" + ServerPort });

                Status = DeviceSetup.commitSettings(CONFIG_PATH, PrinterIP, User, PrinterPassword, localHostIP, ServerPort, SERVICE_URL, BUTTON_TEXT, PROMPT_TEXT);
            }
            catch (Exception e)
            {
                LogManager.Trace("ProcessSwipeDeviceSetup", e);
            }

            if (Status == true)
                SetError("Successfully setup device for proximity cards");
            else
                SetError("Failed to setup device");

        }

        /// <summary>
        /// Registers the print-retrieval app on the printer. After a successful verification it
        /// fills a Registration with fixed names and with URLs from GetEIPURL. It then reports the
        /// checksum PutRegistration returns in Error, e.g. "Successfully installed chk=42"; that
        /// checksum together with the name is what a delete needs. If verification fails, Status
        /// stays false and Error keeps the connection message.
        /// </summary>
        void ProcessInstall()
        {
            Status = false;
            try
            {
                Status = VerifyPrinterConnection();
                if (Status == true)
                {
                    try
                    {
                        LogManager.Trace("eip_ProcessInstall", TraceCategoryType.TraceWarning,
                            new string[] { "Verify printer success version=%s" + InterfaceVersion });

                        Registration reg = new Registration();

                        reg.Name = "Abacus";
                        reg.Description = "Abacus Print Retrieval";
                        reg.VendorName = "Example Imaging Vendor";

                        reg.IsNative = false;

                        // All three icon URLs resolve to the same image file.
                        reg.SmallIconUrl = GetEIPURL("icon_small");
                        reg.LargeIconUrl = GetEIPURL("icon_large");
                        reg.ToolsIconUrl = GetEIPURL("icon_tools");

                        // The launch URL carries the print-option flags from the request.
                        reg.Url = GetEIPURL("eip");
                        reg.DescriptionUrl = GetEIPURL("eip_description");

                        reg.IsDisabled = false;
                        reg.IsDisabledSpecified = false;

                        int chkNum = m_ObrefenEipHelper.PutRegistration(reg);

                        Status = true;
                        SetError("Successfully installed chk=" + chkNum.ToString());
                    }
                    catch (Exception e)
                    {                        
                        SetError("Failed to install app error=" + e.Message);
                        Status = false;
                        LogManager.Trace("ProcessInstall", e);
                    }

                }
            }
            catch (Exception e)
            {
                LogManager.Trace("ObrefenEIPInstallerHandler.ProcessInstall", e);
            }
        }

        /// <summary>
        /// Maps one request parameter onto a field. Keys are matched case-sensitively, and a
        /// repeated key overwrites the earlier value. Flag keys become true only for exactly "1",
        /// so "true", "yes" or an empty value all give false.
        /// </summary>
        private void ParseParam( string key, string value )
        {
            switch (key)
            {
                case "pip":
                    PrinterIP = value;
                    break;
                case "user":
                    User = value;
                    break;
                case "password":
                    PrinterPassword = value;
                    break;

                case "ssl":
                    UseSSL = (value == "1") ? true : false;
                    break;
                case "trustname":
                    TrustCertName = (value == "1") ? true : false;
                    break;
                case "trustauth":
                    TrustCertAuth = (value == "1") ? true : false;
                    break;

                case "trustexp":
                    TrustExpCert = (value == "1") ? true : false;
                    break;
                case "userservername":
                    UserServerName = (value == "1") ? true : false;
                    break;
                case "chkenablepop":
                    EnablePrintOptions = (value == "1") ? true : false;
                    break;
                case "chkenablecopies":
                    AllowChangeCopies = (value == "1") ? true : false;
                    break;
                case "chkenablecolor":
                    AllowChangeColor = (value == "1") ? true : false;
                    break;
                case "chkenableduplex":
                    AllowChangeDuplex = (value == "1") ? true : false;
                    break;
                case "type":
                    RequestSubType = value;
                    break;
                case "action":
                    Action = value;
                    break;
                case "jobid":
                    JobID = value;
                    break;
                case "deviceserial":
                    DeviceSerial = value;
                    break;
                case "server":
                    ServerAddress = value;
                    break;
                case "serverport":
                    ServerPort = value;
                    break;
                case "list":
                    _appList = value;
                    break;
                // Unknown keys, including the empty key from an empty segment such as a trailing
                // '&', are logged with their value and otherwise ignored.
                default:
                    LogManager.Trace("ObrefenEIPInstallerHandler.ParseParam", TraceCategoryType.TraceWarning,
                        new string[] { "Invalid data key=" + key + " value=" + value});

                    break;
            }
        }

        /// <summary>
        /// Splits the raw request string on '&amp;' and each pair on its first '=' only, so a value
        /// may itself contain '='. Example: "type=install&amp;pip=host&amp;server=a=b" gives server
        /// "a=b". A segment without '=' gets an empty value. Values are used as received, with no
        /// URL decoding.
        /// </summary>
        private void ParseRequestData()
        {
            string Param = RequestData;
            
            string[] kv = Param.Split('&');
            if (kv != null && kv.Length > 0 )
            {
                foreach (string p in kv)
                {
                    string[] map = p.Split(new char[] { '=' }, 2);
                    if (map != null && map.Length > 0)
                    {
                        string key = string.Empty;
                        string value = string.Empty;

                        if (map.Length > 0)
                            key = map[0];

                        if (map.Length > 1)
                            value = map[1];

                        ParseParam(key, value);
                    }
                }
            }
        }

        private string GetEIPURL(string Type)
        {
            string openurl = string.Empty;
            string address = ServerAddress;

            if (address == string.Empty)
            {
                address = AbacusSharpHelper.GetServerIP();

                if (UserServerName == true)
                    address = AbacusSharpHelper.GetServerName();
            }

            int Port = AbacusSharpHelper.GetServerPort();
            if (ServerPort != string.Empty)
            {
                try
                {
                    Port = Convert.ToInt32(ServerPort);
                }
                catch (Exception)
                {
                    Port = AbacusSharpHelper.GetServerPort();
                }
            }

            string xrxAppUrl = string.Empty;

            switch(Type)
            {
                case "eip":
                    // The a=b pair opens the query string so every option below can be appended
                    // with '&'; the scheme is http whatever UseSSL says.
                    xrxAppUrl = "http://" + address + ":" + Port + "/AbacusAuth/XPRLite.aspx?a=b";
                    openurl = xrxAppUrl;

                    if (EnablePrintOptions == true)
                    {
                        openurl = openurl + "&options=true";

                        if (AllowChangeCopies == true)
                            openurl = openurl + "&copies=true";

                        if (AllowChangeColor == true)
                            openurl = openurl + "&color=true";

                        if (AllowChangeDuplex == true)
                            openurl = openurl + "&duplex=true";

                    }
                    break;

                case "icon_small":
                    openurl = "http://" + address + ":" + Port + "/AbacusAuth/_lib/pw_img/abacus_logo_small.png";
                    break;
                case "icon_large":
                    openurl = "http://" + address + ":" + Port + "/AbacusAuth/_lib/pw_img/abacus_logo_small.png";
                    break;
                case "icon_tools":
                    openurl = "http://" + address + ":" + Port + "/AbacusAuth/_lib/pw_img/abacus_logo_small.png";
                    break;
                case "eip_description":
                    openurl = "http://" + address + ":" + Port + "/AbacusAuth/Description.aspx";
                    break;


                default:
                    break;
            }

            return openurl;
        }

        /// <summary>
        /// Probes the printer by creating a new EIPRegistrationHelper from the parsed IP, user,
        /// password and SSL flag and asking it for its interface version. Any exception sets Error
        /// and yields false. It also sets the TLS protocol list and the certificate callback on
        /// ServicePointManager. Both are process-wide, so they affect later HttpWebRequest calls
        /// anywhere in the application, and the callback keeps using this handler's trust flags
        /// until another handler replaces it.
        /// </summary>
        private bool VerifyPrinterConnection()
        {
            bool VerifyStatus = false;
            try 
            { 
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                LogManager.Trace("ObrefenEIPInstallHandler.SecurityProtocol:" + ServicePointManager.SecurityProtocol, TraceCategoryType.TraceWarning,
                    new string[0]);
                System.Net.ServicePointManager.ServerCertificateValidationCallback =
            new System.Net.Security.RemoteCertificateValidationCallback(Callback_SSLCheck);

                // Assigned before the probe, so the field holds the new helper even when
                // GetInterfaceVersion throws.
                m_ObrefenEipHelper = new EIPRegistrationHelper(PrinterIP, User, PrinterPassword, UseSSL);
                InterfaceVersion eipVersion = m_ObrefenEipHelper.GetInterfaceVersion();
                DeviceURL = DeviceURL + "  " + m_ObrefenEipHelper.Url;
                // Example: version 2.1.0 on the first call turns an empty value into "  2.1.0".
                this.InterfaceVersion = this.InterfaceVersion + "  " + eipVersion.MajorVersion + "." + eipVersion.MinorVersion + "." + eipVersion.Revision;
                VerifyStatus = true;
            }
            catch(Exception e)
            {
                SetError("failed to connect peinter error =" + e.Message);
                LogManager.Trace("VerifyPrinterConnection", e);
                VerifyStatus = false;
            }

            return VerifyStatus;
        }

        /// <summary>
        /// Accepts a certificate with no policy errors. Otherwise it accepts only for requests to
        /// the configured printer, and only if every error flag present is covered by its trust
        /// flag. Chain errors need TrustCertAuth, a name mismatch needs TrustCertName, and a
        /// missing certificate needs TrustExpCert. Example: a name mismatch alone with trustname=1
        /// passes, but adding a chain error without trustauth=1 fails.
        /// </summary>
        public bool Callback_SSLCheck(object sender, X509Certificate certificate, X509Chain chain,
        SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;

            // Relaxed checks only apply to the printer being configured.
            if (!IsPrinterRequest(sender))
                return false;

            // If there are errors in the certificate chain, look at each error to determine the cause.
            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateChainErrors) != 0 && !TrustCertAuth)
                return false;

            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) != 0 && !TrustCertName)
            {
                return false;
            }

            if ((sslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) != 0 && !TrustExpCert)
                return false;

            return true;
        }

        /// <summary>
        /// Matches when the request host equals PrinterIP, ignoring case, with square brackets
        /// stripped from both so IPv6 literals compare. It also matches when the host:port
        /// authority equals PrinterIP as given. Senders that are not HttpWebRequest, and an empty
        /// PrinterIP, give false.
        /// </summary>
        private bool IsPrinterRequest(object sender)
        {
            HttpWebRequest request = sender as HttpWebRequest;
            if (request == null || request.RequestUri == null || string.IsNullOrEmpty(PrinterIP))
                return false;

            string printer = PrinterIP.Trim();
            return string.Equals(request.RequestUri.Host.Trim('[', ']'), printer.Trim('[', ']'), StringComparison.OrdinalIgnoreCase)
                || string.Equals(request.RequestUri.Authority, printer, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Only stores the message; each caller sets Status separately.
        /// </summary>
        private void SetError(string strError)
        {
            Error = strError;
        }

    }
}
