/*
 * ASP.NET page code-behind that fills public fields with display settings, which the page's markup
 * can read. Page_Load first reads the configured widget root and works out a page size from the
 * device's touchable region. It then takes user, serial, flag and paging values from the query
 * string, so a query-string page size overrides the device-derived one.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Configuration;


namespace AbacusAuth
{
    public partial class ProjectBilling : System.Web.UI.Page
    {
        public string _strPageData = string.Empty;
        public string m_User = string.Empty;
        public string m_Serial = string.Empty;
        public bool _enable_delete = true;
        public string _deviceSerialNumber = "";
        /// <summary>
        /// Replaced on every load by the WidgetRoot app setting, which is null if that key is
        /// absent.
        /// </summary>
        public string _widgetRoot = "https://127.0.0.1";
        public string _userName = "";
	    public bool _enable_print_options = false;
	    public bool _enable_preview = false;
        public string _errorNumber = "";
	    public bool bIsObrefenDevice = false;
        public bool _isDebugMode = false;
        public bool _autoExit = false;
        public bool _showLogout = false;
        /// <summary>
        /// ReadUIDimensions always assigns _pagesize, so this initial 7 is replaced before
        /// Page_Load ends.
        /// </summary>
        public int _pagesize = 7;
        public int _maxpages = 0;
        public string _defaultPage = string.Empty;

        /// <summary>
        /// Reads the widget root from the configuration and the device UI dimensions.
        /// </summary>
        private void CheckForObrefenDevice()
        {
            _widgetRoot = System.Configuration.ConfigurationManager.AppSettings["WidgetRoot"];

            ReadUIDimensions();
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Must run before the query string is read, so that an explicit pagesize parameter
            // wins over the device-derived value.
            CheckForObrefenDevice();

            if (Request.QueryString["User"] != null)
            {
                _userName = Request.QueryString["User"];
            }

            if (Request.QueryString["Serial"] != null)
            {
                _deviceSerialNumber = Request.QueryString["Serial"];
            }

            if (Request.QueryString["DebugMode"] != null)
            {
                if (Request.QueryString["DebugMode"] == "true")
                {
                    _isDebugMode = true;
                }
            }

            if (Request.QueryString["autoexit"] != null)
            {
                if (Request.QueryString["autoexit"] == "true")
                {
                    _autoExit = true;
                }
            }

            if (Request.QueryString["pagesize"] != null)
            {
                // A non-numeric value makes Convert.ToInt32 throw, and nothing here catches it.
                _pagesize = Convert.ToInt32(Request.QueryString["pagesize"].ToString());
            }

            if (Request.QueryString["showLogout"] != null)
            {
                if (Request.QueryString["showLogout"] == "true")
                {
                    _showLogout = true;
                }
            }

            if (Request.QueryString["default"] != null)
            {
                _defaultPage = Request.QueryString["default"].ToString();
            }

            // Covers both a missing and an empty default parameter.
            if (_defaultPage == string.Empty)
            {
                _defaultPage = "prj";
            }
        }

        /// <summary>
        /// The OD jobs need to be tailored to the device UI. In order to do this we 
        /// need to calculate number of pageSize.
        /// </summary>
        private void ReadUIDimensions()
        {
            bool bDimensionsRead = false;
            string touchableRegion = string.Empty;

            // The canvas variable takes precedence; the touchable-region variable is only read
            // when the canvas variable is absent.
            if (Request.ServerVariables["HTTP_APPLICATION_CANVAS"] != null)
            {
                touchableRegion = Request.ServerVariables["HTTP_APPLICATION_CANVAS"].ToString();
            }
            else if (Request.ServerVariables["device-ui-touchable-region"] != null)
            {
                touchableRegion = Request.ServerVariables["device-ui-touchable-region"].ToString();
            }

            if (touchableRegion.Length > 0)
            {
                // The split is on uppercase X only, so "800x480" yields one part and falls back to
                // 5.
                string[] arrDimensions = touchableRegion.Split('X');
                if ((arrDimensions != null) && (arrDimensions.Length == 2))
                {
                    try
                    {
                        // The height is divided by 50 and truncated. For example, "800X480" gives
                        // 480 / 50 = 9.6, which becomes 9 rows.
                        _pagesize = (int)(Convert.ToInt32(arrDimensions[1]) / 50d);
                        bDimensionsRead = true;
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }

            // Covers a missing region, the wrong number of parts and a non-numeric height.
            if (!bDimensionsRead)
            {
                _pagesize = 5;
            }
        }
    }
}
