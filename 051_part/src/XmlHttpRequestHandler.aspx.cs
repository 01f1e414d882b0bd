/*
 * Serves browser AJAX posts. Page_Load answers only requests marked as XMLHttpRequest and reads
 * the body as a JSON-serialized JSonRequest. HandleAjaxRequest then dispatches on its Action to
 * one handler per operation. Each handler fills a JSonResponse's Success and Message from the
 * generic P1–P7 fields, using HPInstaller, OXPd clients, or the data-access and session
 * singletons. Handlers catch their own exceptions and return them as failures, so the page always
 * writes exactly one JSON object and then ends the response. The only state kept between calls is
 * in the session manager, which is keyed by device address.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Abacus.HP.OxpdServiceClients;
using Abacus.HP;
using MirrorPlus.FrameWork.LogManagement;
using MirrorPlus.FrameWork;
using System.Web.Script.Serialization;
using Abacus.DataAccess;
using OXPd.Client;

public partial class XmlHttpRequestHandler : System.Web.UI.Page
{
    /// <summary>
    /// Requests without the AJAX marker fall through untouched, so normal page rendering proceeds
    /// for them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsAjaxRequest(Request))
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            Abacus.HP.JSonResponse response = HandleAjaxRequest(Request);
            // Clearing discards anything already buffered, so the body holds only the serialized
            // JSON.
            Response.Clear();
            Response.ContentType = "text/json";
            // Guards against a null handler result so the client always receives an object with
            // Success and Message.
            if (response == null)
            {
                response = new JSonResponse();
                response.Success = false;
                response.Message = "HandleAjaxRequest returned null";
            }
            Response.Write(serializer.Serialize(response));
            // Response.End stops all further page processing (in ASP.NET by raising a thread
            // abort), so nothing after this call in Page_Load runs for AJAX requests.
            Response.End();
        }
    }

    /// <summary>
    /// Accepts the marker from the combined request collection (query string, form, cookies, server
    /// variables) or from the header itself; the comparison is exact and case-sensitive, so
    /// "xmlhttprequest" is not recognized.
    /// </summary>
    private static bool IsAjaxRequest(HttpRequest request)
    {
        if (request == null)
            throw new ArgumentNullException("request");

        return (request["X-Requested-With"] == "XMLHttpRequest")
            || ((request.Headers != null) && (request.Headers["X-Requested-With"] == "XMLHttpRequest"));
    }
    #region Private Methods

    private static string GetAjaxAction(HttpRequest request)
    {
        try
        {
            return request.QueryString["action"] ?? string.Empty;
        }
        catch (Exception)
        {
            return null;
        }
    }
    /// <summary>
    /// Reads the request text and parse and construct JSonRequest object.
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    private static JSonRequest GetJSonRequest(HttpRequest request)
    {
        // Any failure in reading or deserializing, including an empty or malformed body, yields
        // null, which HandleAjaxRequest turns into a "Failed to parse" response.
        try
        {
            string strRequest = null;
            // The body is decoded with the request's declared content encoding, and disposing the
            // reader also closes the input stream.
            using (System.IO.StreamReader reader = new System.IO.StreamReader(request.InputStream, request.ContentEncoding))
            {
                strRequest = reader.ReadToEnd();
            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Deserialize<JSonRequest>(strRequest);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Entry point for ajax posts
    /// </summary>
    /// <param name="request"></param>
    /// <returns></returns>
    private JSonResponse HandleAjaxRequest(HttpRequest request)
    {
        // The action is taken from the JSON body's Action field, not from the query string.
        JSonRequest jRequest = GetJSonRequest(request);
        if (jRequest == null)
        {
            JSonResponse response = new JSonResponse();
            response.Message = "Failed to parse JSonRequest";
            response.Success = false;
            return response;
        }
        // Action names match exactly and case-sensitively, so "authenticatepin" lands in the
        // default branch and returns an invalid-action failure.
        switch (jRequest.Action)
        {
            case "connectdevice":
                return ConnectDevice(jRequest);

            case "installhp":
                return SetupHPDevice(jRequest);

            case "uninstallhp":
                return RemoveSetupFromHPDevice(jRequest);

            case "authenticatePIN":
                return AuthenticatePIN(jRequest);

            case "registerCard":
                return RegisterCard(jRequest);
            case "cancelRegistration":
                return CancelRegistration(jRequest);
            default:
                JSonResponse response = new JSonResponse();
                response.Message = "Invalid action parameter passed with XmlHttpRequest";
                response.Success = false;
                return response;

        }
    }


    /// <summary>
    /// Verifies the testing device for correctness of parameter and its reachability, returns status
    /// </summary>
    /// <param name="jRequest"></param>
    /// <returns></returns>
    private JSonResponse ConnectDevice(JSonRequest jRequest)
    {
        // Success starts false, so every early return and every catch reports failure without
        // setting it again.
        JSonResponse response = new JSonResponse();
        response.Success = false;
        try
        {
            // P1 is the device address and must be non-empty; P2 is passed to DeviceInfoClient as
            // given, without a check.
            if (jRequest.P1 == null || jRequest.P1 == string.Empty)
            {
                response.Message = "Device address argument in blank";
                return response;
            }
            Abacus.HP.OxpdServiceClients.DeviceInfoClient info = new DeviceInfoClient(jRequest.P1, jRequest.P2);

            //just want to verify get device info

            OXPd.Helpers.IDeviceInfoProxy proxy = info.GetDeviceInfoProxy();
            response.Success = true;
            // Each manufacturer field falls back to an empty string when null, and the text embeds
            // <br> tags for HTML display.
            response.Message = string.Format("Device info -> --- serial no : {0}<br> ---IP Address: {1} <br> ---Model name : {2}",
                                             proxy.GetManufacturerInfo().deviceSerialNumber ?? "",
                                             proxy.GetManufacturerInfo().ipAddress ?? "",
                                             proxy.GetManufacturerInfo().modelName ?? "");
        }
        catch (OXPd.Common.TranslatorException tex)
        {
            // The OXPd-specific exception types are caught before the general one so their
            // messages keep discovery details such as resource type and revision.
            response.Message = "OXPd Discovery Tree Translator Exception" + Environment.NewLine +
                               tex.Message;
        }
        catch (OXPd.Domain.ServiceDiscovery.ServiceNotFoundInDiscoveryTreeException stex)
        {
            response.Message = "OXPd Service Not Found In Discovery Tree; resourceType=" +
                                stex.getResourceType() + " revision=" + stex.getRevision() + Environment.NewLine + stex.Message;
        }
        catch (Exception ex)
        {
            response.Message = "Unable to create Proxy." + Environment.NewLine + ex.Message;
        }
        return response;
    }

    private JSonResponse SetupHPDevice(JSonRequest jRequest)
    {
        JSonResponse response = new JSonResponse();
        HPInstaller installer = null;
        response.Success = false;
        try
        {
            int port;
            // P4 is the port. A missing or non-numeric value leaves it at 0 through TryParse, and
            // 0 becomes 80, so "8080" gives 8080 while "" or "abc" gives 80.
            int.TryParse(jRequest.P4, out port);
            if (port == 0)
                port = 80;

            bool uploadCertificates = false;
            // P5 and P6 must parse as booleans ("true"/"false", any case); null or any other text
            // throws into the empty catch and leaves the flag false.
            try { uploadCertificates = bool.Parse(jRequest.P5); }
            catch { }
            bool checkCertificates = false;
            
            try {checkCertificates= bool.Parse(jRequest.P6);}
            catch {}
            // P7 is the password type passed to Install; if it is missing or not an integer,
            // int.Parse throws and the default of 1 stays.
            int pwdType = 1;
            try
            {
                pwdType = int.Parse(jRequest.P7);
            }
            catch
            {
            }

            // P1, P2 and P3 go to the installer positionally along with the resolved port, and
            // Install's boolean result alone decides Success.
            installer = new HPInstaller(jRequest.P1, jRequest.P2, jRequest.P3, port);
            if (installer.Install(checkCertificates, pwdType, uploadCertificates))
            {
                response.Success = true;
                response.Message = "Setup HP Device successful";
            }
            else
            {
                response.Success = false;
                response.Message = "Setup HP Device failed";
            }
        }
        catch (Exception ex)
        {
            // The exception is logged and its message is returned to the client, with Success
            // still false.
            LogManager.Trace("SHandleAjaxRequest: SetupHPDevice failed", ex);
            response.Message = ex.Message;
        }
        return response;
    }

    private JSonResponse RemoveSetupFromHPDevice(JSonRequest jRequest)
    {
        JSonResponse response = new JSonResponse();
        HPInstaller installer = null;
        response.Success = false;
        try
        {
            int port;
            int.TryParse(jRequest.P4, out port);
            if (port == 0)
                port = 80;

            // Uninstall builds the installer with a fixed placeholder third argument and port 0,
            // so only P1 and P2 from the request reach it.
            installer = new HPInstaller(jRequest.P1, jRequest.P2, "notrequiredForUninstallation", 0);
            if (installer.UnInstall())
            {
                response.Success = true;
                response.Message = "Removal of configuration from HP Device successful";
            }
            else
            {
                response.Success = false;
                response.Message = "Setup HP Device failed";
            }
        }
        catch (Exception ex)
        {
            LogManager.Trace("HandleAjaxRequest: RemoveSetupFromHPDevice failed", ex);
            response.Message = ex.Message;
        }
        return response;
    }

    private JSonResponse AuthenticatePIN(JSonRequest jRequest)
    {
        JSonResponse response = new JSonResponse();
        response.Success = false;
        response.Message = "Not initiated";
        // P1 is the PIN and P2 the device address; both must be non-empty before any lookup is
        // made.
        if (jRequest == null || string.IsNullOrEmpty(jRequest.P1) || string.IsNullOrEmpty(jRequest.P2))
        {
            response.Message = "Invalid parameter(s) passed for authentication.";
            return response;
        }
        try
        {
            AbacusSessionManager.LoggedonUser loggedonUser = null;
            // An existing session for this device address is reused. If the stored object is of
            // another type, the cast throws and the catch below reports failure.
            AbacusSessionManager.AbacusSharpSession usrSession = (AbacusSessionManager.AbacusSharpSession)AbacusSessionManager.AbacusWebEnvironment.Instance.GetDeviceFromSession(jRequest.P2);
            if (usrSession == null)
            {
                // With no session yet, one is built from the device record found by IP and
                // registered. Later requests for the same address therefore find it, even if the
                // PIN check below fails.
                usrSession = new AbacusSessionManager.AbacusSharpSession();
                usrSession.Device = AbacusDataAccessManager.Instance.GetDeviceByIP(jRequest.P2);
                if(usrSession.Device == null )
                {
                    throw new Exception("Device not found in abacus repository.. please contact system administrator");
                }
                AbacusSessionManager.AbacusWebEnvironment.Instance.AddOrUpdateDeviceToSession(usrSession);
            }
            // The user is resolved from the PIN alone; a null result means no match and gives
            // "Authentication failed" rather than an exception.
            loggedonUser = AbacusDataAccessManager.Instance.GetUserInfoByPIN(jRequest.P1);


            if (loggedonUser == null)
            {
                response.Success = false;
                response.Message = "Authentication failed";
            }
            else
            {
                // OnLogIn is called on the session found or created above, and only for a matched
                // user.
                usrSession.OnLogIn(loggedonUser);
                response.Success = true;
                response.Message = "";
            }
        }
        catch (Exception ex)
        {
            response.Success = false;
            response.Message = ex.Message;
        }
        return response;
    }

    private JSonResponse RegisterCard(JSonRequest jRequest)
    {
        JSonResponse response = new JSonResponse();
        response.Success = false;
        response.Message = "Not initiated";
        LogManager.Trace("Register new card request arrived-> ", TraceCategoryType.General);
        try
        {
            // P1 and P2 are the user's credentials, P3 the device address, P4 the new card data or
            // PIN, and P5 the UI context to release; all five must be non-empty.
            if (jRequest == null || string.IsNullOrEmpty(jRequest.P1) || string.IsNullOrEmpty(jRequest.P2) ||
                string.IsNullOrEmpty(jRequest.P3) || string.IsNullOrEmpty(jRequest.P4) || string.IsNullOrEmpty(jRequest.P5))
            {
                response.Message = "RegisterCard->Invalid parameter(s) passed. Please retry after sometime";
                return response;
            }
            
            AbacusSessionManager.LoggedonUser loggedonUser = null;
            string verificationText = string.Empty;
            // Credentials are checked first. On failure, the verification text from the data layer
            // becomes the message returned.
            loggedonUser = AbacusDataAccessManager.Instance.ProcessUserLogin(
                    "user_password", jRequest.P1, jRequest.P2, "", out verificationText);
            if (loggedonUser == null)
            {
                response.Message = verificationText;
                return response;
            }

            // A missing session or a session without a device stops the request before any user
            // record is changed.
            AbacusSessionManager.AbacusSharpSession session = HPHelper.EnsureDeviceSession(jRequest.P3);
            
            if (session == null || session.Device == null)
            {
                response.Message = "RegisterCard-> Device not found against the device ip=" + jRequest.P3;
                return response;
            }
            // The device's AuthenticateByCardID flag decides which user field receives P4: the
            // card ID when set, otherwise the PIN. For example, a device with the flag false and
            // P4 "4711" stores 4711 as the user's PIN.
            if (session.Device.AuthenticateByCardID)
            {
                response.Success = AbacusDataAccessManager.Instance.UpdateUserCardID(jRequest.P1, jRequest.P2, jRequest.P4);
                LogManager.Trace(string.Format("RegisterCard -> CardID field updated. New card registered against user ={0}.", jRequest.P1), TraceCategoryType.General);
            }
            else
            {
                response.Success = AbacusDataAccessManager.Instance.UpdateUserPIN(jRequest.P1, jRequest.P2, jRequest.P4);
                LogManager.Trace(string.Format("RegisterCard -> PIN field updated. New card registered against user ={0}.", jRequest.P1), TraceCategoryType.General);
            }

            // Only after the stored value has been updated does the session log the user in, keep
            // P4 as CardData and get saved back to the session store.
            if (response.Success)
            {
                session.OnLogIn(loggedonUser);
                session.CardData = jRequest.P4;
                AbacusSessionManager.AbacusWebEnvironment.Instance.AddOrUpdateDeviceToSession(session);
                OXPDRunTimeCommandExecutor executor = new OXPDRunTimeCommandExecutor(jRequest.P3);
                // Releasing the UI context and invoking authentication are tried separately and
                // failures are only logged, so a device-side error here never turns a successful
                // registration into a failed response.
                try
                {
                    executor.ReleaseUIContext(jRequest.P5);
                }
                catch (Exception ex)
                {
                    LogManager.Trace("RegisterCard -> ReleaseUIContext failed.", ex);
                }
                try
                {
                    executor.InvokeAuthenticationContext();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("RegisterCard -> InvokeAuthenticationContext failed.", ex);
                }
            }
            else
            {
                response.Message = "Invalid credentials";
            }
        }
        catch (Exception)
        {
            // Any unexpected error returns a generic message instead of the exception text.
            response.Success = false;
            response.Message = "Unknown error";
        }
        return response;
    }

    private JSonResponse CancelRegistration(JSonRequest jRequest)
    {
        JSonResponse response = new JSonResponse();

        response.Message = string.Empty;
        response.Success = false;
        try
        {
            // P1 is the UI context and P2 the device address. If either is missing, the handler
            // returns Success false with an empty message and makes no device call.
            if (jRequest != null && !string.IsNullOrEmpty(jRequest.P1) && !string.IsNullOrEmpty(jRequest.P2))
            {
                OXPDRunTimeCommandExecutor executor = new OXPDRunTimeCommandExecutor(jRequest.P2);
                try
                {
                    // Success becomes true only when the release call returns without throwing.
                    executor.ReleaseUIContext(jRequest.P1);
                    response.Success = true;
                }
                catch (Exception ex)
                {
                    LogManager.Trace("RegisterCard -> CancelRegistration failed", ex);
                    response.Success = false;
                }
            }
        }
        catch (Exception ex)
        {
            // Errors outside the inner try, such as constructing the executor, are logged and
            // leave the response unsuccessful.
            LogManager.Trace("CancelRegistration Failed", ex);
        }
        return response;
    }
    #endregion
}
