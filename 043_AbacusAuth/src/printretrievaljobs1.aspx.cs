/*
 * Serves a device-facing page that lists a signed-in user's held print jobs and carries out
 * release, delete, print-with-options and preview requests posted back from that list. Page_Load
 * first finds the device session, either in ASP.NET session state or by rebuilding it from the
 * request, and redirects to Home.aspx when no user is attached. With a user, it runs four steps in
 * a fixed order: detect the device maker, turn the user's print-release permissions into flags,
 * apply any posted job operation, then render the job list. The order matters because the job
 * operation reads the permission flags, and the list is built afterwards so it shows the
 * operation's effect. Results are left in public fields such as _strPageData and _maxpages.
 */
#region NameSpaces

using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Abacus.FollowmeJobProcessor;
using AbacusSessionManager;
using AbacusMFPCommonLib;
using MirrorPlus.FrameWork.LogManagement;

#endregion

namespace AbacusAuth
{
    /// <summary>
    /// Summary description for printretrievaljobs1_
    /// </summary>
    public partial class PrintRetrievalJobs : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// HTML for the job list, produced by ProcessDisplayJobs; it stays empty if building the
        /// list throws.
        /// </summary>
        public string _strPageData = string.Empty;
        public string m_User = string.Empty;
        /// <summary>
        /// Overwritten in CheckForObrefenDevice by the WidgetRoot app setting, which leaves it null
        /// when that key is absent.
        /// </summary>
        public string _widgetRoot = "https://127.0.0.1";
        /// <summary>
        /// Jobs per page passed to BuildJobListHTML; raised to 8 when the device maker is Obrefen.
        /// </summary>
        public int _pagesize = 5;
        /// <summary>
        /// Both permission flags start false and are set in ProcessUsagePermissions;
        /// ProcessJobControlRequest reads them, so they must be set before it runs.
        /// </summary>
        public bool _enable_delete = false;
        public bool _enable_print_options = false;
        public int _jobmonitorInterval = 10000;
        public bool _enable_preview = false;
        public bool bIsObrefenDevice = false;
        /// <summary>
        /// Filled through the out parameter of BuildJobListHTML.
        /// </summary>
        public int _maxpages = 0;

        /// <summary>
        /// Typed view of the current context's profile, hiding the inherited member.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)this.Context.Profile;
            }
        }
        /// <summary>
        /// Typed view of the context's application object; the cast throws InvalidCastException if
        /// the context holds a different type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        #region Handle Device Type
        /// <summary>
        /// When no DeviceManufacturer entry is in session, bIsObrefenDevice keeps its false
        /// default. The cast assumes the stored value is that enum.
        /// </summary>
        private void CheckForObrefenDevice()
        {
            _widgetRoot = System.Configuration.ConfigurationManager.AppSettings["WidgetRoot"];

            if (Session["DeviceManufacturer"] == null)
                return;

            if ((AbacusSessionManager.eDeviceManufacturer)Session["DeviceManufacturer"]
                    == AbacusSessionManager.eDeviceManufacturer.Obrefen)
                bIsObrefenDevice = true;
        }
        #endregion


        protected void Page_Load(object sender, System.EventArgs e)
        {

            #region Session Handling

            //Always firstly check session
            AbacusSessionManager.AbacusSharpSession oSession =
                (AbacusSessionManager.AbacusSharpSession)Session["DeviceSession"];

            // Logs only whether the stored session already carries a user.
            if (oSession != null)
                LogManager.Trace("PRJobs", TraceCategoryType.UsageFlow, "usrstete=" + (oSession.User == null ? "NULL" : "NOT NULL"));

            if (oSession == null)
            {

                //if in Session none then we try to create with helper method
                LogManager.Trace("PrJobs", TraceCategoryType.UsageFlow, "--getting session from global");

                // Fallback when ASP.NET session state has no device session, for example on the
                // first request from a device.
                oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);

                LogManager.Trace("PRJobs", TraceCategoryType.UsageFlow, "glbsesionstatus=" + (oSession == null ? "NULL" : "NOT NULL"));


            }

            //check user if in the session so we know useful things
            if (oSession != null && oSession.User != null)
            {
                // Storing the session back matters because each helper below reads
                // Session["DeviceSession"] itself rather than taking a parameter, and later
                // requests can skip the rebuild.
                Session["DeviceSession"] = oSession;

                // Permissions must precede ProcessRequest, and the device check must precede
                // ProcessDisplayJobs, which uses bIsObrefenDevice to choose the page size.
                CheckForObrefenDevice();
                ProcessUsagePermissions();
                ProcessRequest();
                ProcessDisplayJobs();

            }
            else
            {
                // if not exist indicate and exit (softkey menu)
                LogManager.Trace("PRJobs", TraceCategoryType.UsageFlow, "Redirect to home.aspx");
                // Reached when no session could be found or rebuilt, or when the session has no
                // user.
                Response.Redirect("Home.aspx");
            }

            #endregion

        }

        /// <summary>
        /// Each permission is mapped on its own: a denied CanDelete turns delete off, a denied
        /// CanModifyBeforePrint turns print options off, and anything not denied turns the feature
        /// on. Without a session user both flags stay false.
        /// </summary>
        private void ProcessUsagePermissions()
        {
            AbacusSessionManager.AbacusSharpSession oSession = (AbacusSessionManager.AbacusSharpSession)Session["DeviceSession"];

            if (oSession != null && oSession.User != null)
            {
                AbacusSessionManager.LoggedonUser theUser = oSession.User;

                if (theUser != null)
                {
                    if (theUser.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.CanDelete))
                    {
                        _enable_delete = false;
                    }
                    else
                        _enable_delete = true;

                    if (theUser.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.CanModifyBeforePrint))
                        _enable_print_options = false;
                    else
                        _enable_print_options = true;
                }
            }

        }

        /// <summary>
        /// Any exception, including one from a missing session, is logged and leaves _strPageData
        /// empty.
        /// </summary>
        private void ProcessDisplayJobs()
        {
            try
            {

                AbacusMFPCommonLib.CMPFDeviceSettings theDevice = null;

                AbacusSessionManager.AbacusSharpSession oSession =
                    (AbacusSessionManager.AbacusSharpSession)Session["DeviceSession"];
                theDevice = oSession.GetDevice();
                m_User = oSession.User.ID;

                // A missing device is only logged; the handler is still built with a null device.
                if (theDevice == null)
                {
                    LogManager.Trace("PRJosb_processdisplay", TraceCategoryType.Error, "device obj is not valid");
                }

                // The handler gets the page itself, the device, the user ID and the fixed "sharp"
                // value.
                FollowMeJobHandler theHandler = new FollowMeJobHandler(this,
                                                                        theDevice,
                                                                        false,
                                                                        m_User,
                                                                        "sharp",
                                                                        false);

                if (bIsObrefenDevice)
                    _pagesize = 8;

                LogManager.Trace("PrJobs_processdiaplay", TraceCategoryType.UsageFlow, "loading jobs for usr=" + m_User);

                // The returned HTML becomes _strPageData, and the out parameter fills _maxpages.
                _strPageData = theHandler.BuildJobListHTML(m_User, _pagesize, 0, true, out _maxpages);
            }
            catch (Exception ex)
            {
                LogManager.Trace("PRJosb_processdisplay", ex);
            }


        }



        /// <summary>
        /// Job control runs only when the posted selected_data field is non-empty, so a plain GET
        /// or an empty selection just shows the list.
        /// </summary>
        private void ProcessRequest()
        {

            string strSelectedJobs = string.Empty;

            if (Request.Form["selected_data"] != null)
            {
                strSelectedJobs = Request.Form["selected_data"];
                // Logs the raw comma-separated selection rather than a count.
                LogManager.Trace("PrJobs", TraceCategoryType.UsageFlow, "Selectedjobscount=" + strSelectedJobs);
            }


            if (strSelectedJobs != string.Empty)
            {
                LogManager.Trace("PrJobs", TraceCategoryType.UsageFlow, "Processing jobcontrol request");
                ProcessJobControlRequest();
                LogManager.Trace("PrJobs", TraceCategoryType.UsageFlow, "Processing jobcontrol request end");
            }

        }


        /// <summary>
        /// Reads the operation and options, applies the permission checks, then dispatches each
        /// selected job. It returns true in every case: refused, processed or thrown.
        /// </summary>
        private bool ProcessJobControlRequest()
        {
            try
            {
                // JOB CONTROL REQUEST
                string strSelectedJobs = string.Empty;
                string strOperation = "none";
                string strNextOperation = "none";
                string strCopies = string.Empty;
                string duplexVal = string.Empty;
                string stapleVal = string.Empty;
                string colorVal = string.Empty;

                // Option fields that are not posted stay empty strings and are still passed to the
                // processor as attributes.
                if (Request["print_quantity"] != null)
                {
                    strCopies = Request["print_quantity"];
                }

                if (Request["dupVal"] != null)
                {
                    duplexVal = Request["dupVal"];
                }

                if (Request["stapVal"] != null)
                {
                    stapleVal = Request["stapVal"];
                }

                if (Request["clrVal"] != null)
                {
                    colorVal = Request["clrVal"];
                }

                if (Request["selected_data"] != null)
                {
                    strSelectedJobs = Request["selected_data"];
                }

                // Posted names map to processor operations: print to release, delete to cancel,
                // print-delete to print_delete, print-options to print_options, and preview stays
                // preview. Any other value leaves "none", which still reaches the processor.
                if (Request.Form["operation"] != null)
                {
                    strOperation = Request.Form["operation"];
                }

                // OPERATION MAPPING
                if (strOperation == "print")
                    strNextOperation = "release";

                else if (strOperation == "delete")
                    strNextOperation = "cancel";

                else if (strOperation == "print-delete")
                    strNextOperation = "print_delete";

                else if (strOperation == "print-options")
                    strNextOperation = "print_options";

                else if (strOperation == "preview")
                    strNextOperation = "preview";

                // A refused request is dropped as a whole before any job is touched. For example,
                // print-delete without delete permission returns at once, even though a plain
                // print would be allowed.
                if (!_enable_delete && (strNextOperation == "cancel" || strNextOperation == "print_delete"))
                {
                    LogManager.Trace("ProcessJobControlRequest", TraceCategoryType.UsageFlow, "delete not permitted for user");
                    return true;
                }

                // Without print-options permission, an explicit print_options request is refused.
                // Other operations continue, but copies, duplex, staple and color are cleared, so
                // posted values cannot change the job.
                if (!_enable_print_options)
                {
                    if (strNextOperation == "print_options")
                    {
                        LogManager.Trace("ProcessJobControlRequest", TraceCategoryType.UsageFlow, "print options not permitted for user");
                        return true;
                    }

                    strCopies = string.Empty;
                    duplexVal = string.Empty;
                    stapleVal = string.Empty;
                    colorVal = string.Empty;
                }

                // Serial number and IP stay empty when the session or its device is missing, and
                // processing goes on with them empty.
                AbacusMFPCommonLib.CMPFDeviceSettings theDevice = null;
                AbacusSessionManager.AbacusSharpSession oSession = (AbacusSessionManager.AbacusSharpSession)Session["DeviceSession"];
                if(oSession!=null)
                    theDevice = oSession.GetDevice();

                string strSerialNumber = string.Empty;
                string strIPAddress = string.Empty;

                // get the device if available...
                if (theDevice != null)
                {
                    strSerialNumber = theDevice.SerialNumber;
                    strIPAddress = theDevice.IPAddress;
                }

                LogManager.Trace("ProcessJobControlRequest", TraceCategoryType.UsageFlow, "before looping items");
                // should be comma seperated
                string[] theJobArr = strSelectedJobs.Split(',');
                // Split returns at least one element. "12,13" gives two IDs, and a trailing comma
                // adds an empty ID that goes through the same ownership lookup.
                if (theJobArr != null && theJobArr.Length > 0)
                {
                    JobControlProcessor theProcessor;
                    foreach (string strJobId in theJobArr)
                    {
                        // Only the session user's own jobs are released or deleted
                        System.Data.DataSet dsJob = Abacus.DataAccess.AbacusDataAccessManager.Instance.GetJobDetails(strJobId);
                        // Jobs with no detail row or a different owner are skipped silently. The
                        // owner match ignores case, so "ABC" and "abc" count as the same user.
                        if (dsJob == null || dsJob.Tables.Count == 0 || dsJob.Tables[0].Rows.Count == 0
                            || !string.Equals(dsJob.Tables[0].Rows[0]["username"].ToString(), oSession.User.ID, StringComparison.OrdinalIgnoreCase))
                            continue;

                        // A new processor is built for each job, with the same operation, device
                        // identity, connection string from GetCS and option values.
                        theProcessor =
                            new JobControlProcessor(strJobId,
                                                        strNextOperation,
                                                        strSerialNumber,
                                                        strIPAddress,
                                                        AbacusSharpHelper.GetCS(),
                                                        false);

                        theProcessor.AddAttribute("copies", strCopies);
                        theProcessor.AddAttribute("duplex", duplexVal);
                        theProcessor.AddAttribute("staple", stapleVal);
                        theProcessor.AddAttribute("color", colorVal);

                        // An exception from one job ends the loop, so later jobs are left
                        // unprocessed and the catch below logs the error.
                        theProcessor.HandleRequest();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessJobControlRequest", ex);
            }

            return true;
        }

    }
}
