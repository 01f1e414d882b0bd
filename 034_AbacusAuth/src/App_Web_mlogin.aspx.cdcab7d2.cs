/*
 * Handles PIN login and logout for devices, picking up a device serial number from the query
 * string or a cookie and saving it back in a cookie that lasts ten years. On a login request,
 * Login checks the posted PIN, stores an AbacusSharpSession and the user in session state, and
 * returns a code that Page_Load uses to pick the redirect. Login reads serialNumber, so Page_Load
 * must set it first. A logout request clears the session entries and returns to this page.
 */
namespace AbacusAuth {
    using System;
    using System.Web;
    
    
    public class mLogin : global::System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {

        /// <summary>
        /// Stays empty unless a login attempt returns -1.
        /// </summary>
        public string errorMsg = string.Empty;
        /// <summary>
        /// Filled by Page_Load and read by Login to look up the device.
        /// </summary>
        public string serialNumber = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Login returns -1 on failure, 0 when the serial matched no stored device, and 1 when
            // it did.
            int deviceType = -1;


            if (Request.QueryString["serial"] != null)
            {
                serialNumber = Request.QueryString["serial"];
            }
            // The cookie is read only when the query string gave no serial.
            if (serialNumber.Length == 0 && Request.Cookies["DeviceSerialNumber"] != null)
            {
                HttpCookie serialCookie = Request.Cookies["DeviceSerialNumber"];
                if(serialCookie.Value != null)
                serialNumber = serialCookie.Value;
            }

            // Writing the cookie again on each visit pushes its expiry ten years ahead of the
            // latest visit.
            if (serialNumber.Length > 0)
            {
                HttpCookie border = new HttpCookie("DeviceSerialNumber", serialNumber);
                border.Expires = DateTime.Now.AddYears(10);
                Response.Cookies.Add(border);
            }


            // When both login and logout are in the query string, login wins and logout is
            // ignored.
            if (Request.QueryString["login"] != null)
            {
                deviceType = Login();
                if (deviceType == -1)
                {
                    errorMsg = "failed to login or invalid pin";
                }
                else
                {
                    // Admin mode needs the posted value to be exactly "true"; the flag is then
                    // passed on in the redirect URL.
                    if (Request.Form["adminmode"] != null && Request.Form["adminmode"].ToString().CompareTo("true") == 0)
                    {
                        if (deviceType == 0)
                        {
                            Response.Redirect("mSelectPrinter.aspx?adminmode=true");
                        }
                        else
                        {
                            Response.Redirect("mDocuments.aspx?adminmode=true");
                        }
                        // This return stops the redirects below from running.
                        return;
                    }

                    if (deviceType == 0)
                    {
                        Response.Redirect("mSelectPrinter.aspx");
                    }
                    else
                    {
                        Response.Redirect("mDocuments.aspx");
                    }

                    
                }
            }

            else if (Request.QueryString["logout"] != null)
            {
                // These entries are set to null before Abandon, so later code in this same request
                // sees no user.
                Session["DeviceSession"] = null;
                Session["loggedon_user"] = null;
                Session.Abandon();
                Response.Redirect("mLogin.aspx");
            }
        }

        private int Login()
        {
            
            bool hasCookie = false;
            string password = string.Empty;

            // A missing PIN field leaves the password empty, but the login is still attempted.
            if (Request.Form["PIN"] != null)
            {
                password = Request.Form["PIN"].ToString();
            }

            AbacusSessionManager.LoggedonUser loginUser = null;
            string logonMessage = string.Empty;


            AbacusSessionManager.LoginProcessor loginProcessor = new AbacusSessionManager.LoginProcessor(AbacusSharpHelper.GetCS());
            bool result = loginProcessor.ProcessUserLogin("pin", "", "", password, out loginUser, out logonMessage);

            if (result && loginUser != null)
            {


                AbacusSessionManager.AbacusSharpSession sharpSession = new AbacusSessionManager.AbacusSharpSession();


                AbacusMFPCommonLib.CMPFDeviceSettings device = null;
                if (serialNumber.Length > 0)
                {
                    device = Abacus.DataAccess.AbacusDataAccessManager.Instance.GetDeviceBySerial(serialNumber);
                }



                // hasCookie means the serial matched a stored device, not just that a cookie was
                // present.
                if (device != null)
                {
                    hasCookie = true;
                }
                else
                {
                    // For an unknown device, a new settings object is built with the serial from
                    // the posted deviceserial field.
                    device = new AbacusMFPCommonLib.CMPFDeviceSettings();
                    device.SerialNumber = Request.Form["deviceserial"];
                }

                sharpSession.OnLogIn(loginUser);

                sharpSession.Device = device;



                Session["DeviceSession"] = sharpSession;

                Session["loggedon_user"] = loginUser;

                if (hasCookie == false)
                    return 0;
                else
                    return 1;
            }

            return -1;
        }
    }
}
