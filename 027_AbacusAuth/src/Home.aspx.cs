/*
 * Gates the home page behind a device-bound login. Each load reads the posted user name and device
 * serial, falling back to the serial kept in session state, and requires a device manufacturer to
 * be recorded in session. It then either builds a new device session or logs a new user into the
 * existing one. The session counts as valid only if it ends up with a user; it is then stored
 * under DeviceSession and the user ID is kept for the page. Otherwise the page flags the session
 * and redirects to a PIN page chosen by manufacturer.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Abacus.DataAccess;
using AbacusSessionManager;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusAuth
{
    public class Home : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        public string strLoggedOnUserName = string.Empty;
        public string _widgetRoot = "https://127.0.0.1";
        /// <summary>
        /// Set by InitializeHomeSession, so Page_Load may read it to pick the redirect target only
        /// after that call.
        /// </summary>
        public bool bIsObrefenDevice = false;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        protected void Page_Load(Object sender, EventArgs e)
        {
            // Replaces the field default on every load; if the key is absent from appSettings the
            // value becomes null.
            _widgetRoot = ConfigurationManager.AppSettings["WidgetRoot"];

            //If we have no valid session, redirect to the PIN prompt
            if (!InitializeHomeSession())
            {
                Session["external_loin"] = true;
                if(bIsObrefenDevice)
                    Response.Redirect("PinLogin.aspx");
                else   
                    Response.Redirect("Pin.aspx");
            }

            
        }

        private bool InitializeHomeSession()
        {
            AbacusSharpSession session = null;
            string username = string.Empty;
            string deviceserial = string.Empty;
            if (Request.Form["user_name"] != null)
            {
                username = Request.Form["user_name"].ToString();
            }

            if (Request.Form["deviceserial"] != null)
            {
                deviceserial = Request.Form["deviceserial"].ToString();
            }
            else if (Session["DeviceSerial"] != null)
            {
                deviceserial = Session["DeviceSerial"].ToString();
            }

            // Without a recorded manufacturer no login is tried, so bIsObrefenDevice stays false
            // and Page_Load sends the request to Pin.aspx.
            if (Session["DeviceManufacturer"] == null)
                return false;

            if (((eDeviceManufacturer)Session["DeviceManufacturer"]) == eDeviceManufacturer.obrefen)
                bIsObrefenDevice = true;

            session = (AbacusSharpSession)Session["DeviceSession"];
            if (session == null)
            {
                //This is the first attempt to log in, so there is no session
                if (username.Length > 0 && deviceserial.Length > 0)
                {
                    session = CreateSessionContext(null, deviceserial, username);
                }
            }
            else
            {
                //cater for on-the-fly change of login by multiple users

                if (username.Length > 0 && deviceserial.Length > 0 && session != null)
                {
                    // The existing session is changed in place, so the returned reference is not
                    // needed; if the login fails, OnLogIn is not called and the session keeps
                    // whatever user it already had.
                    CreateSessionContext(session, deviceserial, username);
                }
            }

            if (session != null && session.User != null)
            {
                strLoggedOnUserName = session.User.ID;

                Session.Add("DeviceSession", session);
                return true;
            }
            return false;
        }

        private AbacusSharpSession CreateSessionContext(AbacusSharpSession oCurSession, string deviceserial, string username)
        {
            LoggedonUser oUser = null;
            AbacusSharpSession oSession = null;

            if (oCurSession == null)
            {
                oSession = new AbacusSharpSession();
                // If the lookup yields no device, login is skipped and the new session has no
                // user, so InitializeHomeSession returns false.
                oSession.Device = AbacusDataAccessManager.Instance.GetDeviceBySerial(deviceserial);
            }
            else
                oSession = oCurSession;

            if (oSession.Device != null)
            {
                oUser = CreateLoginContext(username);

                if (oUser != null)
                    oSession.OnLogIn(oUser);
            }

            return oSession;
        }

        private LoggedonUser CreateLoginContext(string username)
        {
            LoggedonUser oUser = null;
            LoginProcessor processor = new LoginProcessor(AbacusSharpHelper.GetCS());
            string reason = string.Empty;
            // Only the user name is passed, with the login type "user_pin" and empty further
            // arguments; on failure the reason is traced and null is returned, so no user is added
            // to the session.
            if (!processor.ProcessUserLogin("user_pin", username, string.Empty, string.Empty, out oUser, out reason))
            {
                LogManager.Trace("Home.CreateLoginContext", TraceCategoryType.TraceError, new string[] { "failed to process login: " + reason });
                return null;
            }
            return oUser;
        }
    }
}
