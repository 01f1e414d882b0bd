/*
 * Drives the project-number step of a device session. Page_Load runs ProcessRequest, which
 * resolves the session from the request and fills the public fields. With no "selected_data" in
 * the request it builds the project list HTML and stops, so the page renders that list. With a
 * value, or an allowed skip, it stores the project in the session and billing info. It then either
 * unlocks the device for the result screen or redirects to the next configured page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Web.SessionState;


using MirrorPlus.FrameWork.LogManagement;
using AbacusMFPCommonLib;
using AbacusSessionManager;

namespace AbacusAuth
{
    public class project : System.Web.UI.Page, IRequiresSessionState
    {
        public bool _isContinueOK = true;
        public string _sUserName = string.Empty;
        public string _sSerialNumber = string.Empty;
        public string _strPageData = string.Empty;
        /// <summary>
        /// Set only when the device's Project field has a Validation of "optional", compared
        /// without regard to case; it gates whether "--skip--" counts as a skip.
        /// </summary>
        public bool _isShowSkipButton = false;

        protected void Page_Load(object sender, EventArgs e)
        {
           
            try
            {
                ProcessRequest();
            
            }
            catch (Exception ex)
            {
                // Every exception, including a null Validation at the ToLower call, is logged here
                // and not rethrown by this code, so the page still renders with whatever fields
                // were set.
                LogManager.Trace("Page.Page_load", ex);
            }
        }

        private void ProcessRequest()
        {
            AbacusSharpSession SharpSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
            if (SharpSession == null)
            {
                LogManager.Trace("project.ProcessRequest", TraceCategoryType.Error, "No device avalible in session");
                return;
            }

            if (SharpSession.Device != null)
            {
                var skip = SharpSession.Device.GetFiled(eAbacusItemType.Project);
                if (skip != null && skip.Validation.ToLower() == "optional")
                {
                    _isShowSkipButton = true;
                }
            }

            if (SharpSession.User != null)
            {
                _sUserName = SharpSession.User.ID;
            }

            if (SharpSession.Device != null)
            {
                _sSerialNumber = SharpSession.Device.SerialNumber;
            }


            //Step3 Get Selected Data
            string sSelected_Data = string.Empty;
            // A missing or empty "selected_data" means a first visit, so the list is built instead
            // of a choice being read.
            if ((Request["selected_data"] != null) && (Request["selected_data"] != string.Empty))
            {
                sSelected_Data = Request["selected_data"];
            }
            else
            {
                ProjectDataHandler objData = null;
                objData = new ProjectDataHandler(this, SharpSession.GetDevice(), false);

                // After this the selection is still empty, so the check below returns and the page
                // renders this HTML.
                _strPageData = objData.GetHTMLData();
            }


            //Step4 Validation    
            var isSkip = false;
            // A value such as "--SKIP--" also matches, because it is lowercased first; the skip is
            // then stored as an empty project number.
            if (_isShowSkipButton && sSelected_Data.ToLower() == "--skip--")
            {
                isSkip = true;
                sSelected_Data = string.Empty;
            }

            // Returning here skips saving and navigation entirely.
            if (sSelected_Data == string.Empty && isSkip == false)
            {
                LogManager.Trace("project.ProcessRquest", TraceCategoryType.Error, "project number");
                return;
            }



            //Step5 - Saving data to session
            Session["selected_project"] = sSelected_Data;
            SharpSession.User.BillingInfo.ProjectNumber = sSelected_Data;
            // Any phase chosen earlier is cleared because it belongs to the previous project.
            SharpSession.User.BillingInfo.PhaseNumber = string.Empty;


            //Step7 - Get Next Screen

            CDeviceAction objAction = AbacusSharpHelper.GetNextScreen(eAbacusScreen.ProjectScreen, SharpSession.Device);
            if (objAction == null)
            {
                LogManager.Trace("project.ProcssRqeust", TraceCategoryType.Error, "Action is null");
                return;
            }


            // For ShowResult there is no redirect; on a successful unlock this page itself
            // renders.
            if (objAction.Action == eAbacusAction.ShowResult)
            {
                //Show Result Screen
                var sessionID = Session.SessionID;
                var deviceID = Request.Params.Get("DeviceId");
                var SessionUnlocked = AbacusSharpHelper.UnlockSharpDevice(SharpSession, deviceID, sessionID, Application, SharpSession.User);

                if (SessionUnlocked == false)
                {
                    LogManager.Trace("project.ProcessRequest", TraceCategoryType.Error, "Failed to unlock the device");
                    AbacusSharpHelper.Redirect_OnError(this);
                    return;
                }

            }
            else
            {
                var strPageURL = AbacusSharpHelper.GetPageURL(objAction.NextScreen);
                // An empty URL means the next screen has no known page, so the request ends
                // without navigating.
                if (strPageURL == string.Empty)
                {
                    LogManager.Trace("project.ProcessRequest", TraceCategoryType.Error, "Page uRl is null");
                    return;
                }


                //Step11 - Redirecting page based on url
                LogManager.Trace("project.ProcessRquest", TraceCategoryType.Information, "--redirecting the page to url" + strPageURL);

                Response.Redirect(strPageURL);

            }
        }

    }
}
