/*
 * Handles a page that lists a user's follow-me print jobs and applies operations to the jobs the
 * user selects. Page_Load calls ProcessRequest, which first runs ProcessJobControlRequest when the
 * form posts a non-empty selected_data value, and then always runs ProcessDisplayJobs. Running the
 * job operation first means the list built afterwards already shows the result of that operation.
 * ProcessDisplayJobs works out the user, sets the permission flags through ProcessFlags and stores
 * the rendered job list HTML and page count in the public fields.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

// Abacus Includes
using AbacusSessionManager;
using AbacusMFPCommonLib;
using Abacus.FollowmeJobProcessor;

namespace AbacusAuth
{
    public partial class followmejobs : System.Web.UI.Page
    {
		public bool _isBillAtDesktopOK = true;
		public bool _isContinueOK = true;
		public bool _isUserListmode = true;	// to check user mode or guest mode
		public string _strPageData = string.Empty;
		public string m_User = string.Empty;
        public bool _enable_delete = false;
        public bool _enable_print_options = false;
		/// <summary>
		/// Set through the out parameter of BuildJobListHTML during ProcessDisplayJobs.
		/// </summary>
		public int _maxpages=0;


        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)this.Context.ApplicationInstance;
			}
		}

		private void ProcessFlags()
		{
			AbacusSharpSession session = AbacusSharpHelper.GetSharpSessionBasedOnRequest( Request );
			if (session != null)
			{
				if (session.User != null)
				{
					LoggedonUser loggedonUser = session.User;
					if( loggedonUser != null )
					{
                        // Both flags stay false unless a session with a logged-on user is found,
                        // so without one the delete and print-option permissions are not granted.
                        _enable_delete = !loggedonUser.Permissions.PrintRelease.IsDenied( ePrintReleasePermission.Delete );
                        _enable_print_options = !loggedonUser.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.ShowOptions);
					}
				}
			}
			
		}

        protected void Page_Load(object sender, EventArgs e)
        {
            ProcessRequest();
        }

		private void ProcessDisplayJobs()
		{
			// A usr value in the query string takes precedence over one in the posted form.
			if( Request.QueryString["usr"] != null )
			{
                m_User = Request.QueryString["usr"];
			}
			else if( Request.Form["usr"] != null )
			{
                m_User = Request.Form["usr"];
			}

			CMPFDeviceSettings thisDevice = null;
			AbacusSharpSession session = AbacusSharpHelper.GetSharpSessionBasedOnRequest( Request );
			if( session != null )
			{
				thisDevice = session.GetDevice();
				// The session user is used only when the request supplied no usr value.
				if((m_User == string.Empty) && (session.User != null))
				{
					m_User = session.User.ID;
				}
			}

			if( m_User == null )
			{
                m_User = "Administrator";
			}

            // An empty user, which is the result when there is no usr value and no session user,
            // falls back to Administrator.
            if (m_User.Length == 0)
            {
                m_User = "Administrator";
            }

			// This sets _enable_delete and _enable_print_options from the session user, not from
			// m_User, so the flags can belong to a different user than the list being shown.
			ProcessFlags();
			FollowMeJobHandler thisFollowme = new FollowMeJobHandler( this, thisDevice, false, 
                m_User, "sharp", false );

			// The handler renders the list as HTML into _strPageData and returns the page count in
			// _maxpages.
			_strPageData = thisFollowme.BuildJobListHTML( m_User, 10, 0, true , out _maxpages);
		}

		private void ProcessRequest()
		{
			string selected=string.Empty;
			if( Request.Form["selected_data"] != null )
			{
				selected = Request.Form["selected_data"];
			}
			if( selected != string.Empty )
			{
				ProcessJobControlRequest();
			}
			ProcessDisplayJobs();
		  }

		  private bool ProcessJobControlRequest()
		  {
			string strSelectedData = string.Empty;
			// Any operation value other than the five matched below leaves the process type as
			// "none", and that value is still passed to each JobControlProcessor.
			string strOperation = "none";
			string strProcessType = "none";
			string strPrintQuantity = string.Empty;
			string strStaple = string.Empty;
			string strDuplex = string.Empty;
			string strColor = string.Empty;

			// The Request indexer looks in the query string, form, cookies and server variables.
			// Any option that is missing stays an empty string and is still added as an attribute.
			if( Request["print_quantity"] != null )
			{
				strPrintQuantity = Request["print_quantity"];
			}

			if( Request["dupVal"] != null )
			{
				strDuplex = Request["dupVal"];
			}

			if( Request["stapVal"] != null )
			{
				strStaple = Request["stapVal"];
			}

			if( Request["clrVal"] != null )
			{
				strColor = Request["clrVal"];
			}

			if (Request["selected_data"] != null)
			{
				strSelectedData = Request["selected_data"];
			}

			if (Request.Form["operation"] != null)
			{
				strOperation = Request.Form["operation"];
			}

			// What operation do we need to do?
			if (strOperation == "print")
			{
				strProcessType = "release";
			}
			else if (strOperation == "delete")
			{
				strProcessType = "cancel";
			}
                else if (strOperation == "print-delete")
				{
					strProcessType = "print_delete";
				}
                else if (strOperation == "print-options")
				{
					strProcessType = "print_options";
				}
                else if (strOperation == "preview")
				{
					strProcessType = "preview";
				}

			CMPFDeviceSettings thisDevice = null;
			AbacusSharpSession session = AbacusSharpHelper.GetSharpSessionBasedOnRequest( Request );
			if( session != null )
				thisDevice = session.GetDevice();

			string architectureSerialNumber = string.Empty;
			string ipAddress = string.Empty;
			// Without a device, the serial number and IP address are passed on as empty strings.
			if( thisDevice != null )
			{
				architectureSerialNumber = thisDevice.SerialNumber;
				ipAddress = thisDevice.IPAddress;
			}

			// String.Split never returns null. An empty value yields one empty job name, and "a,b"
			// yields two job names, a and b.
			string[] jobList = strSelectedData.Split(',');

			if (jobList != null )
			{
				if (jobList.Length > 0 )
				{
					foreach (string jobName in jobList )
					{
						// Only the session user's own jobs are released or deleted
						System.Data.DataSet dsJob = Abacus.DataAccess.AbacusDataAccessManager.Instance.GetJobDetails( jobName );
						// A job is skipped when there is no session user, when the lookup returns
						// no row, or when its username differs from the session user ID. The
						// comparison ignores case, so "ABC" matches "abc".
						if( session == null || session.User == null || dsJob == null || dsJob.Tables.Count == 0 || dsJob.Tables[0].Rows.Count == 0
							|| !string.Equals( dsJob.Tables[0].Rows[0]["username"].ToString(), session.User.ID, StringComparison.OrdinalIgnoreCase ) )
							continue;

						JobControlProcessor thisJep = new JobControlProcessor( jobName, strProcessType, architectureSerialNumber, ipAddress, AbacusSharpHelper.GetCS(), false );

						thisJep.AddAttribute( "copies", strPrintQuantity );
						thisJep.AddAttribute( "duplex", strDuplex );
						thisJep.AddAttribute( "staple", strStaple );
						thisJep.AddAttribute( "color", strColor );

						thisJep.HandleRequest();
					}
				}
			}

			// The return value is always true, and ProcessRequest ignores it.
			return true;
		}
	}
}
