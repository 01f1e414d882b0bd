/*
 * Answers AJAX-style requests from devices and pages, and writes each reply straight to the
 * response. Page_Load either stores a device-to-user pairing in application state and stops, or
 * finds the per-session device context (creating one when asked) and then calls ExecuteRequest.
 * ExecuteRequest picks a handler object from the "tp" query value and lets it write the reply;
 * types it doesn't know go to a second group of device handlers that read the raw POST body, or
 * else to a fixed error reply. The fields _loggedonUserName, oSession and Device are shared state,
 * filled in before dispatch and handed to the handlers.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;

using System.Web.SessionState;

using MirrorPlus.FrameWork.LogManagement;


using AbacusMFPCommonLib;
using AbacusSessionManager;

using Abacus.DataAccess;

namespace AbacusAuth
{
	/// <summary>
	/// IRequiresSessionState gives the page read/write session access, which it needs to read and
	/// replace Session["DeviceSession"].
	/// </summary>
	public  class AJAXHandler : System.Web.UI.Page, IRequiresSessionState
    {
       /// <summary>
       /// Set by ProcessUserName just before dispatch and passed to the job and billing handlers;
       /// it can be null when GetUser finds no user anywhere.
       /// </summary>
       String _loggedonUserName = String.Empty;

       /// <summary>
       /// Read in Page_Load, but GetUser also overwrites it when it falls back to the session.
       /// </summary>
       AbacusSharpSession oSession = null;

       /// <summary>
       /// Null until taken from the session, or looked up by serial or client address for the
       /// request types that need a device.
       /// </summary>
       CMPFDeviceSettings Device = null;

        /// <summary>
        /// Runs once per dispatched request, before any handler is built, so every handler sees the
        /// same resolved name.
        /// </summary>
        private void ProcessUserName()
        {
            _loggedonUserName = GetUser();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // This branch writes to Application state, which all sessions share. The device value
            // with a fixed suffix becomes the key and the user value is stored under it. It
            // returns before any session or handler work.
            if (Request.QueryString["SetUser"] != null)
            {
                string device = Request.QueryString["KonicaDevice"].ToString();
                string user = Request.QueryString["KonicaUser"].ToString();
                device = device + "_KONICA";
                Application[device] = user;
                return;
            }

            oSession = (AbacusSharpSession)Session["DeviceSession"];

            if (oSession != null)
            {
                Device = oSession.Device;
            }
            else
            {
                // With no session, one may be created and stored, but the Device field stays null
                // for this request; handlers that need a device look it up from the query later.
                CreateSessionIfRequired();
            }

            ExecuteRequest();
        }


        /// <summary>
        /// Builds a session only when crs is exactly "1", a user resolves and a serial is given. It
        /// always returns true, so the caller can't tell whether a session was stored.
        /// </summary>
        private bool CreateSessionIfRequired()
        {
            if (Request.QueryString["crs"] != null && Request.QueryString["crs"] == "1")
            {
                string username = GetUser();

                string deviceserial = string.Empty;

                if (Request.QueryString["serial"] != null)
                {
                    deviceserial = Request.QueryString["serial"];
                }

                if (username != null && username.Length > 0 && deviceserial.Length > 0)
                {
                    Session["DeviceSession"] = CreateSessionContext(null, deviceserial, username);
                }
            }

            return true;
        }

        /// <summary>
        /// With no current session it makes a new one and looks up the device by serial. Login is
        /// tried only when a device was found, and a failed login clears the device. So the
        /// returned session is never null, but it carries a device only after a successful login.
        /// </summary>
        private AbacusSharpSession CreateSessionContext(AbacusSharpSession oCurSession, string deviceserial, string username)
        {
            LoggedonUser oUser = null;
            AbacusSessionManager.AbacusSharpSession oSession = null;

            if (oCurSession == null)
            {
                oSession = new AbacusSessionManager.AbacusSharpSession();                    
                oSession.Device = AbacusDataAccessManager.Instance.GetDeviceBySerial(deviceserial);
            }
            else
            {
                oSession = oCurSession;
            }
            
            if (oSession.Device != null)
            {
                oUser = CreateLoginContext(username);
                if (oUser != null)
                {
                    oSession.OnLogIn(oUser);
                }
                else
                {
                    //login failed
                    oSession.Device = null;
                }
            }

            return oSession;
        }

        /// <summary>
        /// Asks the data layer to log in with the literal method "user_pin", the given name and two
        /// empty values. On failure it logs the error text and returns null.
        /// </summary>
        private LoggedonUser CreateLoginContext(string username)
        {
            LoggedonUser oUser = null;

            LoginProcessor oLoginProcessor = new LoginProcessor(AbacusSharpHelper.GetCS());
            string error = string.Empty;

            // The constructed LoginProcessor is not used for this call; the login goes through the
            // data access singleton.
            oUser = AbacusDataAccessManager.Instance.ProcessUserLogin("user_pin", username, string.Empty, string.Empty, out error);
            if (oUser == null)
            {
                LogManager.Trace("Home.CreateLoginContext", TraceCategoryType.Error, "failed to process login: " + error);
                return null;
            }
            else
            {
                return oUser;
            }
        }


        /// <summary>
        /// The user comes from the form field "usr" first, then the query value "user". A found
        /// value is translated with QueryUserName, and the raw value is kept when the lookup
        /// returns empty. For example, usr="1234" with the lookup returning "u7" gives "u7", and
        /// with the lookup returning "" it gives "1234". Only when both are empty does it fall back
        /// to the session user's ID.
        /// </summary>
        private string GetUser()
        {
            string sUser = string.Empty;
            string sScanTOuser = string.Empty;

            if (Request.Form["usr"] != null)
            {
                sScanTOuser = Request.Form["usr"];
            }
            else if (Request.QueryString["user"] != null)
            {
                sScanTOuser = Request.QueryString["user"];
            }

            if (sScanTOuser != string.Empty)
            {
                string error = string.Empty;
                sUser = AbacusDataAccessManager.Instance.QueryUserName(sScanTOuser, out error);
            }

            if (sUser == string.Empty)
            {
                sUser = sScanTOuser;
            }


            if (sUser == string.Empty)
            {
                // Overwrites the shared oSession field as a side effect.
                oSession = (AbacusSharpSession)Session["DeviceSession"];
                if (oSession == null)
                {
                    LogManager.Trace("Loadfavorites",TraceCategoryType.Error, "No session avalible");
                    // Returns null, not empty, when there is no session or no user in it; callers
                    // check for both.
                    return null;
                }

                if (oSession.User == null)
                {
                    LogManager.Trace("Loadfavorites", TraceCategoryType.Error, "--User does not exisis in session");
                    return null;
                }
                sUser = oSession.User.ID;
            }

            return sUser;
        }

        private string GetDeviceSerial(string IpAddress)
        {
            return string.Empty;
        }

        /// <summary>
        /// A serial in the query wins. Without one, the device is looked up by REMOTE_ADDR, and
        /// REMOTE_HOST is used only when the address is an empty string.
        /// </summary>
        private CMPFDeviceSettings GetDeviceFromQuery()
        {
            CMPFDeviceSettings device = null;
            
            string serialNum = string.Empty;
            
            if (Request.QueryString["serial"] != null)
            {
                serialNum = Request.QueryString["serial"];
            }

            if (serialNum != string.Empty)
            {
                device = AbacusDataAccessManager.Instance.GetDeviceBySerial(serialNum);
            }
            else
            {
                string remote_addr = Request.Params["REMOTE_ADDR"];
                string remote_host = Request.Params["REMOTE_HOST"];
                string ipAddres = String.Empty;

                ipAddres = remote_addr;
                if (ipAddres == String.Empty && remote_host != String.Empty)
                    ipAddres = remote_host;

                device = AbacusDataAccessManager.Instance.GetDeviceByIP(ipAddres);
            }

            return device;
        }
        /// <summary>
        /// Reads the request body as text from the stream's current position to its end; at most
        /// one of its two callers runs per request.
        /// </summary>
        private string GetPostData()
        {
            StreamReader reader = new StreamReader(Request.InputStream);
            string postdata = reader.ReadToEnd();
            reader.Close();

            return postdata;
        }

        /// <summary>
        /// need to execute only one request
        /// </summary>
        private bool ExecuteRequest()
        {
            // Returns the handler's result. Requests with no "tp", the device-handler path, the
            // default error path and caught exceptions all return false.
            try
            {
                LogManager.Trace("AJAXHandler", TraceCategoryType.General, "NeqRequstReceived");

                string type = String.Empty;

                bool HandlerFound = true;

                if (Request.QueryString["tp"] != null)
                    type = Request.QueryString["tp"];


                // An empty or missing "tp" writes nothing and falls through to return false.
                if (type != String.Empty)
                {
                    ProcessUserName();

                    //create handler based on request type
                    BaseHandler oBaseHandler = null;
                    switch (type)
                    {
                        case "usr":
                            LogManager.Trace("AJAXHandler",TraceCategoryType.General, "UserRequest");
                            oBaseHandler = new UserDataHandler(this, Device, true);
                            break;

                        case "prj":
                            // The types "prj", "jobs", "jobcontrol", "jobEPRcontrol" and
                            // "savestate" look up the device from the query when no session device
                            // exists; the others get the field as it stands, which may be null.
                            if (Device == null)
                            {
                                Device = GetDeviceFromQuery();
                            }
                            oBaseHandler = new ProjectDataHandler(this, Device, true);
                            break;

                        case "phs":
                            oBaseHandler = new PhaseDataHandler(this, Device, true);
                            break;

                        case "bc":
                            oBaseHandler = new BillcodeDataHandler(this, Device, true);
                            break;

                        case "notes":
                            oBaseHandler = new NotesDataHandler(this, Device, true);
                            break;

                        case "cf":
                            oBaseHandler = new CustomFieldDataHandler(this, Device, true);
                            break;

                        case "qs":
                            oBaseHandler = new QuickSelectDataHandler(this, Device, true);
                            break;

                        case "jobs":
                            {
                                Response.ContentType = "text/xml";
                                
                                if (Device == null)
                                {
                                    Device = GetDeviceFromQuery();
                                }
                                oBaseHandler = new FollowMeJobHandler(
                                   this, Device, true, _loggedonUserName, "sharp",
                                   Request.QueryString["prodevice"] != null);
                            }
                            break;

                        // Clears buffered output and gets no device; its boolean result is written
                        // below as "STE ACK" or "STE FAILED".
                        case "scantoemail":
                            Response.Clear();
                            Response.ContentType = "text/html";
                            oBaseHandler = new ScanToEmailRequestHandler(this, null);
                            break;

                        // Answers "ACK" without a handler and returns true.
                        case "notifyevent":
                        {
                            Response.Clear();
                            Response.ContentType = "text/html";
                            Response.Write("ACK");
                            return true;
                        }

                        case "jobcontrol":
                            if (Device == null)
                            {
                                Device = GetDeviceFromQuery();
                            }
                            oBaseHandler = new FollowMeJobHandler(this, Device, _loggedonUserName, Request.QueryString["prodevice"] != null);
                            break;

                        // The device found from the session or the query is replaced when the
                        // query serial differs from its serial number.
                        case "jobEPRcontrol":
                        {
                            if (Device == null)
                            {
                                Device = GetDeviceFromQuery();
                            }

                            string serialNum = string.Empty;
                            if (Request.QueryString["serial"] != null)
                            {
                                serialNum = Request.QueryString["serial"];
                            }

                            if(serialNum != string.Empty && serialNum != Device.SerialNumber)
                            {
                               Device = AbacusDataAccessManager.Instance.GetDeviceBySerial(serialNum);
                            }

                            string username = GetUser();
                            // A new session context is always built and stored here, replacing any
                            // existing one. It is made from the query serial and the resolved
                            // user, but the handler below receives the Device field, not that
                            // session's device.
                            Session["DeviceSession"] = CreateSessionContext(null, serialNum, username); 
                            

                            oBaseHandler = new FollowMeJobHandler(this, Device, _loggedonUserName, Request.QueryString["prodevice"] != null);
                            break;
                        }
                        case "savestate":
                        {
                            if (Device == null)
                            {
                                Device = GetDeviceFromQuery();
                            }
                            oBaseHandler = new BillingStateHandler(this, Device, _loggedonUserName);
                            break;
                        }

                        case "login":
                            // Gets the raw POST body, read before the handler is built.
                            oBaseHandler = new LoginHandler(type, this, GetPostData());
                            break;

                        default:
                            // Marks the type as unknown to this switch so that the device-handler
                            // switch below gets it.
                            HandlerFound = false;
                            break;
                    }//end switch

                    if (oBaseHandler != null)
                    {
                        if (type == "scantoemail")
                        {
                            bool success = oBaseHandler.HandleRequest();

                            Response.Write("STE " + (success ? "ACK" : "FAILED"));
                            return success;
                        }
                        else
                        {
                            return oBaseHandler.HandleRequest();
                        }
                    }
                    else if (!HandlerFound)
                    {
                        string PostData = string.Empty;
                        string DeviceType = string.Empty;

                        BaseAjaxHandler oDeviceHandler = null;

                        PostData = GetPostData();

                        // These handlers also get the POST body; DeviceType is always passed as an
                        // empty string.
                        switch (type)
                        {
                            case "eip":
                                oDeviceHandler = new ObrefenEIPInstallerHandler(type, this, PostData);
                                break;

                            case "konica":
                                oDeviceHandler = new AbacusAuth.KonicaHelper(type, this, PostData, DeviceType);
                                break;

                            case "fuji":
                                oDeviceHandler = new ObrefenFujiInstaller(type, this, PostData);
                                break;
                        }
                        if (oDeviceHandler != null)
                        {
                            // The result of this handler is ignored, and the method still returns
                            // false.
                            oDeviceHandler.HandleRequest();
                        }
                        else
                        {
                            LogManager.Trace("HandleRequest", TraceCategoryType.General, "sending default response for " + type);
                            // Any type matched by neither switch gets the fixed error reply.
                            ProcessDefaultResponse();
                        }
                    }
                }
            }   //end try
            catch (Exception ex)
            {
                LogManager.Trace("ExecuteRequest", ex);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Writes a fixed XML reply with status 0 and an error message after clearing the buffer.
        /// Response.Close then closes the connection, so nothing else is sent.
        /// </summary>
        private void ProcessDefaultResponse()
        {
            string sResponse = "<response status=\"0\" error=\"unknown error\"/>";
            Response.Clear();
            Response.Write(sResponse);
            Response.Close();
        }
    }


}
