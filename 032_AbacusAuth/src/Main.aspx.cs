/*
 * Handles each request by marking the response as XML, starting a device session for the caller's
 * remote address and host and logging its result, then redirecting to a URL that AbacusSharpHelper
 * derives from the request. The session step runs before the redirect lookup, so the lookup sees
 * whatever state the session step leaves.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MirrorPlus.FrameWork.LogManagement;

using ASP;

namespace AbacusAuth
{
    public partial class Main : System.Web.UI.Page
    {
        /// <summary>
        /// Casts the context's profile to the generated profile type.
        /// </summary>
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

        protected global_asax ApplicationInstance
        {
            get { return (global_asax)Context.ApplicationInstance; }
        }


        protected void Page_Load(object sender, EventArgs e)
        { 
            Response.AppendHeader("Content-type", "text/xml");
            ProcessRequest();
        }

        private void ProcessRequest()
        {
            string ipAddress, redirectURL;

            bool rebuildStatus;

            ipAddress = Request.Params["REMOTE_ADDR"];
            var remoteHostName = Request.Params["REMOTE_HOST"];

            // Only the exact empty string skips session startup; any other value goes to the
            // helper.
            if (ipAddress == string.Empty)
            {
                LogManager.Trace("Main.ProcessRequest", TraceCategoryType.Info_06, new string[] { "ipaddress is empty skipping device rebuild" });
            }
            else
            {
                rebuildStatus = AbacusSharpHelper.StartNewDeviceSession(ipAddress, remoteHostName );
                LogManager.Trace("Main.ProcessRequest", TraceCategoryType.Info_06, new string[] { "--main rebuild device status", rebuildStatus.ToString() });
            }
            

            redirectURL = AbacusSharpHelper.GetRedirectURLBasedOnSharpDevice(Request);

            // An empty result means no redirect, and the page ends without writing anything
            // further here.
            if (redirectURL != string.Empty)
            {
                // This overload ends the response after redirecting.
                Response.Redirect(redirectURL);
            }
        }


    }

}
