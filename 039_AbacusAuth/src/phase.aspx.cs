/*
 * Serves the phase-selection step of a device workflow: each load first checks whether the user's
 * billing project has phases and, if not, forwards straight to the step the device configuration
 * lists after the phase screen. When phases apply, the page either builds an HTML list of phases
 * into _strPageData for rendering or, when the request carries a choice in selected_data, records
 * that phase in the session and in the user's billing info. After a choice or a bypass, the
 * outcome comes from GetNextScreen: either the device is unlocked to start the job, or the browser
 * is redirected to the next page's URL. The public flags tell the page whether the skip and
 * continue options apply.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using AbacusSessionManager;
using MirrorPlus.FrameWork.LogManagement;
using AbacusMFPCommonLib;




namespace AbacusAuth
{
    public class phase : System.Web.UI.Page
    {
        /// <summary>
        /// Starts true, and ProcessPageFlags only ever assigns true, so it holds true on every
        /// request.
        /// </summary>
        public bool _isContinueOK = true;

        /// <summary>
        /// Stays empty unless the request has no selected_data, in which case it receives the phase
        /// list HTML from PhaseDataHandler.
        /// </summary>
        public string _strPageData = string.Empty;

        /// <summary>
        /// False by default; set true only when the device's phase-number field has validation
        /// "optional", compared without regard to letter case.
        /// </summary>
        public bool _isSkipButtonOK;
        


        /// <summary>
        /// Casts the context profile to the application's profile type; the cast throws if the
        /// runtime type differs.
        /// </summary>
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)this.Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Exceptions from the request flow are logged and not rethrown, so the page still renders
        /// with whatever fields were set before the failure.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ProcessRequest();
            }
            catch (Exception ex)
            {
                LogManager.Trace("phase.Page_Load", ex);
            }

        }

        /// <summary>
        /// Returns a three-way code: 0 when there is no session, user or billing info; 1 when the
        /// project number is empty or the project has no phases, meaning the screen is bypassed; 2
        /// when phases exist. An exception inside the try also ends at 2, so a failed lookup shows
        /// the phase screen rather than bypassing it. ProcessRequest acts only on 1 and treats 0
        /// and 2 alike.
        /// </summary>
        private int CheckForPhaasesForProject()
        {
            try
            {

                AbacusSharpSession oAbacusSharpSession;

                oAbacusSharpSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);

                if (oAbacusSharpSession == null)
                {
                    LogManager.Trace("phase.CheckForPhaasesForProject"
                        , TraceCategoryType.General, "No device avalible in session");
                    return 0;
                }


                if (oAbacusSharpSession == null || oAbacusSharpSession.User == null || oAbacusSharpSession.User.BillingInfo == null)
                {
                    LogManager.Trace("phase.CheckForPhaasesForProject"
                        , TraceCategoryType.General, "session or user is null billing info");
                    return 0;
                }

                string strProjectNumber = oAbacusSharpSession.User.BillingInfo.ProjectNumber;

                // Example: a user whose ProjectNumber is "" gets 1 here without any phase lookup.
                if (strProjectNumber == string.Empty)
                {
                    return 1;
                }

                if (!AbacusSharpHelper.DoesProjectHasPhases(strProjectNumber))
                {
                    return 1;
                }
                
            }
            catch (Exception ex)
            {
                LogManager.Trace("Phase.CheckForPhaasesForProject"
                    , ex);
            }

            return 2;
        }


        /// <summary>
        /// Runs only on the bypass path, where no phase was chosen; it repeats the next-screen
        /// dispatch of ProcessRequest without storing a phase.
        /// </summary>
        private void MoveToNextScreen()
        {
            try
            {
                AbacusSharpSession oAbacusSharpSession;

                oAbacusSharpSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);

                if (oAbacusSharpSession == null)
                {
                    LogManager.Trace("phase.MoveToNextScreen"
                        , TraceCategoryType.General, "No device avalible in session");
                    return;
                }



                CDeviceAction oAction = AbacusSharpHelper.GetNextScreen(eAbacusScreen.SCREEN_PHASE, oAbacusSharpSession.Device);

                if (oAction == null)
                {

                    LogManager.Trace("phase.MoveToNextScreen"
                      , TraceCategoryType.General, "Action is null");

                    return;

                }



                // ACTION_START_JOB leads to no further page: the device is unlocked for the job
                // using the DeviceId request parameter and the ASP.NET session id, and a failed
                // unlock sends the user to the error page.
                if (oAction.Action == eAbacusAction.ACTION_START_JOB)
                {
                    string strSessionId;

                    string strDeviceId;

                    strSessionId = Session.SessionID;

                    strDeviceId = Request.Params.Get("DeviceId");

                    if (!AbacusSharpHelper.UnlockSharpDevice(oAbacusSharpSession, strDeviceId, strSessionId
                        , Application, oAbacusSharpSession.User))
                    {
                        LogManager.Trace("phase.MoveToNextScreen"
                         , TraceCategoryType.General
                         , "Failed to unlock the device");

                        AbacusSharpHelper.Redirect_OnError(this);

                        return;
                    }
                }
                else
                {
                    string strUrl = AbacusSharpHelper.GetPageURL(oAction.NextScreen);

                    if (strUrl == string.Empty)
                    {

                        LogManager.Trace("phase.MoveToNextScreen"
                            , TraceCategoryType.General, "Page uRl is null");

                        return;
                    }


                    LogManager.Trace("phase.MoveToNextScreen"
                            , TraceCategoryType.IO, "--redirecting the page to url" + strUrl);

                    // The one-argument Redirect ends the response, so no later code in this
                    // request runs.
                    Response.Redirect(strUrl);

                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("MoveToNextScreen", ex);
            }
        }

        /// <summary>
        /// Derives the view flags from the device's phase-number field settings; if the session,
        /// the device or the field is missing, both flags keep their defaults.
        /// </summary>
        private void ProcessPageFlags()
        {
            AbacusSharpSession oAbacusSharpSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);

            if (oAbacusSharpSession != null && oAbacusSharpSession.Device != null)
            {
                FieldConfiguration oFC = oAbacusSharpSession.Device.GetFiled(eAbacusItemType.ABACUS_ITEM_TYPE_PHASENUMBER);

                if (oFC != null)
                {
                    if (oFC.Validation.ToLower() == "optional")
                    {
                        _isSkipButtonOK = true;
                    }

                    CDeviceAction oAction = AbacusSharpHelper.GetNextScreen(eAbacusScreen.SCREEN_PHASE, oAbacusSharpSession.Device);

                    if (oAction.Action == eAbacusAction.ACTION_NEXT_SCREEN)
                    {
                        _isContinueOK = true;
                    }
                }

            }

            
            
        }

        /// <summary>
        /// The bypass check runs first so that a project without phases never renders the list; the
        /// flags are set before any early return so the rendered page reflects them.
        /// </summary>
        private void ProcessRequest()
        {

            if (CheckForPhaasesForProject() == 1)
            {
                LogManager.Trace("phases.Processrequest", TraceCategoryType.IO, " phases does not exists or projctskip used");
                MoveToNextScreen();
                return;
            }

            ProcessPageFlags();

            string strSelectedPhase = string.Empty;

            // A posted, non-empty selection takes priority; otherwise this is treated as a first
            // visit, and the phase list is built for display.
            if ((Request["selected_data"] != null)
                && (Request["selected_data"] != string.Empty))
            {
                strSelectedPhase = (string)Request["selected_data"];
            }
            else
            {


                AbacusSharpSession oAbacusSharpSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);

                PhaseDataHandler oPDH = null;

                oPDH = new PhaseDataHandler(this, oAbacusSharpSession.GetDevice(), false);

                _strPageData = oPDH.GetHTMLData();
            }



            bool isSkipped = false;

            // The value "--skip--", in any letter case, stands for the skip choice; it becomes an
            // empty phase, and isSkipped keeps that empty value from being taken as a missing
            // selection.
            if (strSelectedPhase.ToLower() == "--skip--")
            {
                isSkipped = true;
                strSelectedPhase = string.Empty;
            }


            // Reached on a first visit or on an empty posted value: the method stops, and the page
            // renders with the list in _strPageData.
            if ((strSelectedPhase == string.Empty) && !isSkipped)
            {
                LogManager.Trace("phase.ProcessRquest"
                 , TraceCategoryType.General
                 , "phase number");

                return;
            }

            // The choice is stored in two places, the session key selected_phase and the billing
            // info below; after a skip, both hold an empty string.
            Session["selected_phase"] = strSelectedPhase;

            AbacusSharpSession oAbacusSharpSession_ = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);

            if (oAbacusSharpSession_ == null)
            {

                LogManager.Trace("phase.ProcessRequest"
                        , TraceCategoryType.General, "No device avalible in session");
                return;
            }

            oAbacusSharpSession_.User.BillingInfo.PhaseNumber = strSelectedPhase;

            CDeviceAction oAction = AbacusSharpHelper.GetNextScreen(eAbacusScreen.SCREEN_PHASE, oAbacusSharpSession_.Device);

            if (oAction == null)
            {

                LogManager.Trace("phase.ProcssRqeust"
                  , TraceCategoryType.General, "Action is null");

                return;

            }



            // Same dispatch as MoveToNextScreen, here run after a phase has been recorded: start
            // the job by unlocking the device, or redirect to the next configured page.
            if (oAction.Action == eAbacusAction.ACTION_START_JOB)
            {
                string strSessionId;

                string strDeviceId;

                strSessionId = Session.SessionID;

                strDeviceId = Request.Params.Get("DeviceId");

                if (!AbacusSharpHelper.UnlockSharpDevice(oAbacusSharpSession_, strDeviceId, strSessionId
                    ,Application, oAbacusSharpSession_.User))
                {
                    LogManager.Trace("phase.ProcessRequest"
                     , TraceCategoryType.General
                     , "Failed to unlock the device");

                    AbacusSharpHelper.Redirect_OnError(this);

                    return;
                }
            }
            else
            {
                string strUrl = AbacusSharpHelper.GetPageURL(oAction.NextScreen);

                // An empty URL means the next screen has no page mapped, so the request ends here
                // and the phase page renders instead of redirecting.
                if (strUrl == string.Empty)
                {

                    LogManager.Trace("phase.ProcessRequest"
                        , TraceCategoryType.General, "Page uRl is null");

                    return;
                }

                LogManager.Trace("phase.ProcessRquest"
                        , TraceCategoryType.IO, "--redirecting the page to url" + strUrl);

                Response.Redirect(strUrl);

            }

        }
    }
}
