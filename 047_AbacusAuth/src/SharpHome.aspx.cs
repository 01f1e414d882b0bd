/*
 * Routes a device's home-page request: it records the default manufacturer, clears the stored
 * session's user when the query asks for logout, then picks a session and redirects. A session
 * resolved from the request wins over the one stored under "DeviceSession", and the chosen one is
 * written back there. A session with a user goes to the print-jobs page, and any other request is
 * flagged and sent to the main page. Logout runs before routing so that, when the stored session
 * is the one used, its cleared user leads to the main page.
 */
using AbacusSessionManager;
using MirrorPlus.FrameWork.LogManagement;
using System;
using System.Web;

namespace AbacusAuth
{
    public partial class SharpHome : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session["DeviceManufacturer"] = eDeviceManufacturer.eDefault;
            CheckLogout();
            ProcessRequest();
        }

        private void CheckLogout()
        {
            // Only the exact lowercase value "true" triggers logout, so "True" or "1" does not.
            if (Request.QueryString["logout"] != null && Request.QueryString["logout"].Equals("true"))
            {
                AbacusSharpSession deviceSession = (AbacusSharpSession)Session["DeviceSession"];
                if (deviceSession != null)
                {
                    deviceSession.User = null;
                }
            }
        }

        private void ProcessRequest()
        {
            bool rediredted = false;
            AbacusSharpSession deviceSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
            if (deviceSession == null)
            {
                LogManager.Trace("SharpHome", TraceCategoryType.General, "Sessionis null");
                deviceSession = (AbacusSharpSession)Session["DeviceSession"];
            }
            Session["DeviceSession"] = deviceSession;

            if (deviceSession != null && deviceSession.User != null)
            {
                LoggedonUser user = deviceSession.User;
                if (user != null)
                {
                    LogManager.Trace("SharpHome", TraceCategoryType.General, "user loggedin redirecting to prjobs");
                    Response.Redirect("PrintRetrievalJobs.aspx");
                    rediredted = true;
                }
            }

            if (!rediredted)
            {
                LogManager.Trace("SharpHome", TraceCategoryType.General, "usernot loggedin redirecting to main.aspx");
                Session["external_loin"] = true;
                Response.Redirect("Main.aspx");
            }
        }
    }
}
