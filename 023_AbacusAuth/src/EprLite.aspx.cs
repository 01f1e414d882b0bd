/*
 * Renders a device-selection page. On each load it reads the widget root from configuration, fills
 * the device drop-down, then takes user, serial and display options from the query string and
 * stores the request's device session. Public fields carry these values to the page markup. Job
 * monitor settings come first from application settings and are then overridden by query string
 * values, with the polling interval held at no less than 5000 milliseconds.
 */
namespace AbacusAuth
{
    using System;
    using System.Data;
    using System.Configuration;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using AbacusSessionManager;

    public class EprLite : Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Hides the base Profile and returns the context profile cast to DefaultProfile; the cast
        /// throws if the profile is of another type.
        /// </summary>
        new protected DefaultProfile Profile
        {
            get
            {
                return ( DefaultProfile )this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ( ASP.global_asax )this.Context.ApplicationInstance;
            }
        }

        #region Web Form Designer generated code

        public string _strPageData = string.Empty;
        public string m_User = string.Empty;
        public string m_Serial = string.Empty;

        public bool _enable_delete = true;
        public bool _enable_print_options;
        public bool _enable_preview;

        public bool bIsObrefenDevice = true;
        public string _deviceSerialNumber = "";

        /// <summary>
        /// Starting value only; CheckForObrefenDevice replaces it from the WidgetRoot app setting
        /// on every load.
        /// </summary>
        public string _widgetRoot =  "https://127.0.0.1";

        public string _userName="";
        public string _errorNumber="";

        public bool  _isObrefenDevice=true;
        public int _pagesize=5;
        public bool _isDebugMode=false;
        public bool _autoExit=false;
        public bool _jobMonitor=false;
        /// <summary>
        /// Default that stays only if neither the setting nor the query value parses, and is still
        /// subject to the 5000 ms floor.
        /// </summary>
        public int _jobmonitorInterval = 10000;
        public int _maxpages=0;

        protected System.Web.UI.WebControls.DropDownList cmbDeviceList;
        protected System.Web.UI.HtmlControls.HtmlForm frmdata;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs before any query parsing, so the device list and widget root are set whether or
            // not parameters are present.
            CheckForObrefenDevice();
            BindDeviceList();

            if (Request.QueryString["User"] != null)
            {
                _userName = Request.QueryString["User"];
            }
            if (Request.QueryString["Serial"] != null)
            {
                _deviceSerialNumber = Request.QueryString["Serial"];
            }
            // The match is exact and case-sensitive, so "True" leaves debug mode off.
            if (Request.QueryString["DebugMode"] != null &&
                Request.QueryString["DebugMode"] == "true")
            {
                _isDebugMode = true;
            }
            if (Request.QueryString["autoexit"] != null &&
                Request.QueryString["autoexit"] == "true")
            {
                _autoExit = true;
            }
            String jmEnabled = ConfigurationManager.AppSettings["JobMonitor"];
            if ( jmEnabled == "true" )
            {
                _jobMonitor = true;
            }
            // The query can only turn the monitor on; it cannot switch off a monitor enabled in
            // configuration.
            if (Request.QueryString["jobmonitor"] != null &&
                Request.QueryString["jobmonitor"] == "true")
            {
                _jobMonitor = true;
            }
            String jmInterval = ConfigurationManager.AppSettings["JobMonitorInterval"];
            // Convert.ToInt32 returns 0 for a missing (null) setting, which the floor below lifts
            // to 5000; a non-numeric value throws and the previous value stays.
            try
            {
                _jobmonitorInterval = Convert.ToInt32( jmInterval );
            }
            catch( Exception )
            {
            }

            // A parseable query value wins over the setting, e.g. jobmonitorinterval=2000 gives
            // 2000, then 5000 after the floor.
            if (Request.QueryString["jobmonitorinterval"] != null )
            {
                try
                {
                    _jobmonitorInterval = Convert.ToInt32( Request.QueryString["jobmonitorinterval"].ToString() );
                }
                catch( Exception )
                {
                }
            }
            // We don't want the user's to set this to anything less than 5 seconds.
            if ( _jobmonitorInterval < 5000 )
                _jobmonitorInterval = 5000;

			AbacusSharpSession ss = AbacusSharpHelper.GetSharpSessionBasedOnRequest( Request );
			// Stored even when null, replacing any earlier value under this key.
			Session["DeviceSession"] = ss;

			if(ss != null && ss.User != null)
			{
				LoggedonUser lu = ss.User;
			}
        }
        #endregion

        private void CheckForObrefenDevice()
        {
            _widgetRoot = ConfigurationManager.AppSettings["WidgetRoot"];
        }

        private void BindDeviceList()
        {
            DataSet data = AbacusSharpHelper.GetDeviceList();
            cmbDeviceList.DataSource = data;
            cmbDeviceList.DataTextField = "DeviceName";
            cmbDeviceList.DataValueField = "SerialNumber";
            cmbDeviceList.DataBind();

            // Inserted after DataBind because binding rebuilds the item list; its value "0" marks
            // that no device is selected.
            cmbDeviceList.Items.Insert( 0, new ListItem( "-- Select Device --", "0" ));
        }
    }
}
