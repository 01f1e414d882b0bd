/*
 * Serves a print-options page for follow-me jobs. Each request reads the posted job list, user and
 * device serial. On a postback it releases every listed job with the chosen copies, duplex, staple
 * and color settings, then redirects to eipfollowmejobs.aspx. Page_Load first sets the
 * option-enable flags from the session's logged-on user, then fills the fields from the form, then
 * handles the postback. The flags and fields are shared instance state, so this order matters: a
 * posted option is honoured only when its flag was set earlier in the same request.
 */
using System;
using System.Data.OleDb;using System.Configuration;

using System.Web;
using System.Web.Security;
using System.Web.UI;

using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;


using Abacus.FollowmeJobProcessor;
using AbacusSessionManager;
using Abacus;

using MirrorPlus.FrameWork;
using MirrorPlus.FrameWork.LogManagement;
using MirrorPlus.FrameWork.DataAccess;


namespace AbacusAuth
{
    /// <summary>
    /// Print options page for the selected follow me jobs.
    /// Lets the user choose the print options and releases the jobs,
    /// then redirects back to the release printjob page ( eipfollowmejobs.aspx )
    /// </summary>
    public class eipjoboptions : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {

        /// <summary>
        /// Filled by ReadData from the posted user_name field.
        /// </summary>
        public string _CurrentUser =string.Empty;
        /// <summary>
        /// Comma-separated job ids from the posted jobslist field; each id becomes one release
        /// request.
        /// </summary>
        public string _SelectedJobs = string.Empty;
        /// <summary>
        /// Number of entries after splitting _SelectedJobs on commas: "12,15" gives 2, and because
        /// Split always returns at least one element, an empty list still counts as 1.
        /// </summary>
        public int    _jobCount = 0;

        /// <summary>
        /// Device serial from the form, passed to each release request and written to the trace.
        /// </summary>
        public string _DeviceSerial =string.Empty;
        /// <summary>
        /// The enable flags start false and stay false when no logged-on user is in session;
        /// HandlePrintRequest ignores the matching form option while its flag is false.
        /// </summary>
        public bool _enable_copies = false;
        public bool _enable_duplex = false;
        public bool _enable_color = false;
        public bool _enable_staple = false;


        #region Properties
        protected System.Web.Profile.DefaultProfile Profile {
            get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
        }
        
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Processes the loginuser permissions.
        /// </summary>
        private void ProcessFlagsForLoginuser()
        {
            try
            {

                AbacusSessionManager.LoggedonUser lu = null;

               // The session value is cast only when present, so a missing user leaves lu null and
               // every flag at its default.
               if (Session["loggedon_user"] != null)
               {
                   lu = (AbacusSessionManager.LoggedonUser)Session["loggedon_user"];
               }

                if (lu != null)
                {
                    // Copies, duplex and color are enabled unless the user's print-release
                    // permissions deny that option.
                    _enable_copies = (!lu.Permissions.PrintRelease.IsDenied(AbacusSessionManager.ePrintReleasePermission.Copy));
                    _enable_duplex = (!lu.Permissions.PrintRelease.IsDenied(AbacusSessionManager.ePrintReleasePermission.Duplex));
                    _enable_staple = (!lu.Permissions.PrintRelease.HasPermission(AbacusSessionManager.ePrintReleasePermission.Stapling));
                    _enable_color  = (!lu.Permissions.PrintRelease.IsDenied(AbacusSessionManager.ePrintReleasePermission.Color));
                }
            }
            catch (System.Exception ex)
            {

            }
        }
        #endregion

        #region Page Events
        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
              // Must run before HandleRequest, because the print path reads the flags set here.
              this.ProcessFlagsForLoginuser();
            // The print of a postback releases the jobs that the page was opened with.
            ReadData();
            if (IsPostBack)
            {
                HandleRequest();
            }
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Reads the data.
        /// </summary>
        private void ReadData()
        {

            // Each field is copied only when posted; an absent field keeps its initial empty
            // string.
            if (Request.Form["jobslist"] != null)
            {
                _SelectedJobs = Request.Form["jobslist"].ToString();
            }

            if (Request.Form["user_name"] != null)
            {
                _CurrentUser = Request.Form["user_name"].ToString();
            }
            if (Request.Form["deviceserial"] != null)
            {
                _DeviceSerial =  Request.Form["deviceserial"].ToString();
            }

            string[] jobs = _SelectedJobs.Split(',');
            // This guard always holds, since Split never returns null or an empty array.
            if (((jobs != null) && (jobs.Length > 0)))
            {
                _jobCount = jobs.Length;
            }
        }


        
        /// <summary>
        /// Handles the request.
        /// </summary>
        private void HandleRequest()
        {
            // Stays empty when the form sends no user_action, and printing is then skipped.
            string _user_action = string.Empty;
            if (Request.Form["user_action"] != null)
            {
                _user_action = Request.Form["user_action"];
            }

            // Only the exact value "print" releases jobs; any other action just returns to the job
            // list.
            if (_user_action == "print")
            {
                HandlePrintRequest();
            }
            // Runs on every postback, whatever the action, so the page always returns to the job
            // list after printing or for any other action.
            Response.Redirect("eipfollowmejobs.aspx");
           

        }

        /// <summary>
        /// Handles the print request by sending a release request with the
        /// chosen options for each selected job
        /// </summary>
        private void HandlePrintRequest()
        {
            try
            {
                // Defaults to one copy; the posted text is used as-is, without parsing, and only
                // when copies are enabled for the user.
                string _copies = "1";
                if (Request.Form["txtcopies"] != null && _enable_copies)
                {
                    _copies = Request.Form["txtcopies"].ToString();
                }

                bool _duplex = false;
                // A checkbox counts as set only when posted as "1" and the user may use that
                // option; an unchecked box is usually not posted at all, hence the null check.
                if (Request.Form["chkDuplex"] != null)
                {
                    if (Request.Form["chkDuplex"] == "1" && _enable_duplex)
                    {
                        _duplex = true;
                    }
                }

                bool _staple = false;
                if (Request.Form["chkStaple"] != null)
                {
                    if (Request.Form["chkStaple"] == "1" && _enable_staple)
                    {
                        _staple = true;
                    }
                }

                bool _clr = false;
                // Color expects the value "clr" rather than "1"; any other value, or a user
                // without the color flag, prints without color.
                if (Request.Form["chkColor"] != null)
                {
                    if (Request.Form["chkColor"] == "clr" && _enable_color)
                    {
                        _clr = true;
                    }
                }

                // Client address of the request, sent with each release and logged.
                string _clientIP = Request.UserHostAddress;
                string[] _selectedJobs = _SelectedJobs.Split(',');
                if (((_selectedJobs != null) && (_selectedJobs.Length > 0)))
                {
                    foreach (string _selectedJob in _selectedJobs)
                    {

                        // One processor per job id, each with action "release" and the same
                        // serial, address and connection string; options are added as attributes,
                        // with booleans encoded as "1" or "0".
                        JobControlProcessor _jproc=new JobControlProcessor(_selectedJob, "release", _DeviceSerial, _clientIP, AbacusSharpHelper.GetCS(), false);
                        _jproc.AddAttribute("copies", _copies);
                        _jproc.AddAttribute("duplex", (_duplex) ? "1" : "0");
                        _jproc.AddAttribute("staple", (_staple) ? "1" : "0");
                        _jproc.AddAttribute("color", (_clr) ? "1" : "0");

                        // Jobs are released one after another; an exception from any of them skips
                        // the rest, since the catch wraps the whole loop.
                        _jproc.HandleRequest();


                        string _data="JobCOntrol : id=" + _selectedJob   + " Action=release Serial=" + _DeviceSerial + " ip=" + _clientIP;
                        MirrorPlus.FrameWork.LogManagement.LogManager.Trace("eipjoboptions.Execute", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Information, _data);
                       
                        
                    }

                }

            }
            catch (Exception ex)
            {
                // The exception is traced and swallowed, so HandleRequest still redirects to the
                // job list.
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("eipjoboptions.HandlePrintRequest", ex);                    
            }
        }
        #endregion

    }
}
