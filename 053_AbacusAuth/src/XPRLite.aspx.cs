/*
 * Works out which kind of device or browser is calling, from the request headers, and then fills
 * the page's public fields: user name, device serial number, feature switches and job-monitor
 * timing. CheckForDevice runs first from Page_Load and sets the device type plus any user name the
 * device sends itself. Page_Load then lets later sources replace that name in a fixed order: a
 * server-side shared state, an application-wide Konica entry, the query string, a Sharp session
 * and an HP device session. Feature switches come from query parameters, and the job-monitor
 * interval comes from configuration, then the query string, then a 5000 ms minimum.
 */
namespace AbacusAuth
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Configuration;
    using MirrorPlus.FrameWork.LogManagement;
    using System.Web.SessionState;
    using AbacusSessionManager;

    public partial class XPRLite : System.Web.UI.Page, IRequiresSessionState
    {
        /// <summary>
        /// Gives the page the context's profile as a DefaultProfile; the cast throws if the profile
        /// is some other type.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
        }

        /// <summary>
        /// Gives the page the running application as the global_asax type; the cast throws if the
        /// application is some other type.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        public string m_User = "";
        public string m_Serial = "";

        /// <summary>
        /// Feature switches start off, and Page_Load turns each one on only when its query
        /// parameter is exactly "true".
        /// </summary>
        public bool _enable_fullkeyboard = false;
        public bool _enable_login = false;
        public bool _enable_print_options = false;
        public bool _enable_color_change = false;
        public bool _enable_duplex_change = false;
        public bool _enable_staple_change = false;
        public bool _enable_copies_change = false;
        public bool _enable_mono_to_color = false;
        public bool _isDebugMode = false;
        public bool _autoExit = false;
        public bool _jobMonitor = false;
        public bool _isServerUser = false;
        public bool _enable_logouttimer = false;
        public int _maxpages = 0;
        public string _strPageData = string.Empty;

        /// <summary>
        /// These values keep their starting values when no header, form field, query parameter or
        /// session supplies one.
        /// </summary>
        public bool _enable_delete = true;
        public string _deviceSerialNumber = "";
        public string _widgetRoot = "https://127.0.0.1";
        public string _userName = "";
        public string _errorNumber = "";
        /// <summary>
        /// Stays Obrefen when the request has no User-Agent header, because CheckForDevice only
        /// changes it inside the User-Agent branch.
        /// </summary>
        public DeviceType _deviceType = DeviceType.Obrefen;
        public int _pagesize = 5;
        /// <summary>
        /// Page_Load replaces this starting value with the configured or queried interval before it
        /// is used.
        /// </summary>
        public int _jobmonitorInterval = 10000;
        public string _lang = string.Empty;

        // method to figure out the device type
        private void CheckForDevice()
        {
            _widgetRoot = System.Configuration.ConfigurationManager.AppSettings["WidgetRoot"];
            // Lowercased so the later "netfront" search ignores case; it is only checked after
            // every earlier User-Agent test has failed.
            string http_alternative = Request.Headers["X-BC-Alternative"];
            if (http_alternative != null)
                http_alternative = http_alternative.ToLower();
            string http_user_agent = Request.Headers["User-Agent"];

            if (http_user_agent != null)
            {
                http_user_agent = http_user_agent.ToLower();
                // The first match wins, so order matters: "fx-ewb" contains "ewb" and must be
                // tested before the "ewb/" and plain "ewb" checks, or a Fuji agent would be taken
                // as EWB.
                if (http_user_agent.IndexOf("picoforms") != -1)
                {
                    _deviceType = DeviceType.Obrefen;
                }
                else if (http_user_agent.IndexOf("antgalio") != -1)
                {
                    _deviceType = DeviceType.Obrefen;
                }
                else if (http_user_agent.IndexOf("fx-ewb") != -1)
                {
                    _deviceType = DeviceType.Fuji;
                }
                else if (http_user_agent.IndexOf("ewb/") != -1)
                {
                    _deviceType = DeviceType.EWB;
                }
                else if (http_user_agent.IndexOf("ewb") != -1)
                {
                    _deviceType = DeviceType.Fuji;
                }
                else if (http_user_agent.IndexOf("oap=") != -1 && http_user_agent.IndexOf("netfront") != -1)
                {
                    _deviceType = DeviceType.Konica;
                }
                else if ((http_user_agent.IndexOf("opensystems") != -1) || (http_user_agent.IndexOf("netfront") != -1))
                {
                    _deviceType = DeviceType.Sharp;
                }
                else if (http_alternative != null && http_alternative.IndexOf("netfront") != -1)
                {
                    _deviceType = DeviceType.Sharp;
                }
                else if (http_user_agent.IndexOf("lf:wj") != -1 && http_user_agent.IndexOf("applewebkit") != -1)
                {
                    _deviceType = DeviceType.HPEnterPrise;
                }
                else if (http_user_agent.IndexOf("x2g") != -1 && http_user_agent.IndexOf("applewebkit") != -1)
                {
                    _deviceType = DeviceType.ObrefenAltaLink;
                }
                else
                {
                    _deviceType = DeviceType.Browser;
                }
            }

            // Fuji devices may post the authenticated user as the AuthUserID form field; without
            // it the user name stays as it was, and the trace logs that value.
            if (_deviceType == DeviceType.Fuji)
            {
                // when the device type is widgetAccess/edge, check if 'AuthUserID' is present

                if (Request.Form["AuthUserID"] != null)
                {
                    _userName = Request.Form["AuthUserID"];
                }
                LogManager.Trace("AgentCheck", TraceCategoryType.Normal, _userName);
            }

            // for EWB device
            if (_deviceType == DeviceType.EWB)
            {
                // An empty or absent X-EWB-UserName header leaves the user name unchanged.
                string httpUserName = (string)Request.Headers["X-EWB-UserName"];
                if (httpUserName != null && httpUserName.Length > 0)
                {
                    _userName = httpUserName;
                }
            }

        }

    /// <summary>
    /// Runs before Page_Load in the page lifecycle, so the culture and _lang are set before any
    /// device logic runs.
    /// </summary>
    protected override void InitializeCulture()
    {
    _lang = CultureUtility.ProcessCultureForCurrentRequest();
        
    }

        /// <summary>
        /// Each later step may overwrite _userName, so the last source that supplies one wins; the
        /// query "User" value is the only step that fills the name only while it is still empty.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
             
            // main entry point for device logic execution

            CheckForDevice();
            ReadPrintSettings();


            // Only the exact lowercase value "true" turns on the shared-state lookup, which is
            // keyed by the caller's host address.
            if (Request.QueryString["serveruser"] != null && Request.QueryString["serveruser"].ToString().CompareTo("true") == 0)
            {
                string _hostName = this.Context.Request.UserHostAddress;
                ServerSimulator.SharedState state = new ServerSimulator.SharedState(_hostName);

                _userName = state.getUserName();
                if (_userName.Length > 0)
                {
                    _isServerUser = true;
                }
            }

            string s1;
            string strIP;

            strIP = Request.UserHostAddress != null ? Request.UserHostAddress : "";
            // The application-wide key is the caller's host address followed by "_KONICA"; an
            // empty stored value means an entry exists but the name is not there yet.
            s1 = strIP + "_KONICA";
            string sKonica = (string)Application[s1];
            if (sKonica != null)
            {
                //in case KM user name is not ready yet
                if (sKonica.Length == 0)
                {
                    try
                    {
                        // Blocks this request for three seconds, once, then reads the entry again;
                        // if it is still empty the user name is left as it was.
                        System.Threading.Thread.Sleep(3000);
                    }
                    catch (Exception)
                    {


                    }
                    sKonica = (string)Application[s1];
                }
                if (sKonica.Length > 0)
                {
                    _userName = sKonica;
                    _isServerUser = true;
                }

            }


            // the no authentication URL for Fuji passes User and Serial in the query string
            if (Request.QueryString["User"] != null && _userName.Length == 0)
            {
                _userName = Request.QueryString["User"];
            }

            if (Request.QueryString["Serial"] != null)
            {
                _deviceSerialNumber = Request.QueryString["Serial"];
            }

            // These checks are case-sensitive, so "True" or "1" leave the switch off.
            if (Request.QueryString["DebugMode"] != null && Request.QueryString["DebugMode"] == "true")
            {
                _isDebugMode = true;
            }

            if (Request.QueryString["autoexit"] != null && Request.QueryString["autoexit"] == "true")
            {
                _autoExit = true;
            }

            if (Request.QueryString["options"] != null && Request.QueryString["options"] == "true")
            {
                _enable_print_options = true;
            }

            if (Request.QueryString["copies"] != null && Request.QueryString["copies"] == "true")
            {
                _enable_copies_change = true;
            }
            if (Request.QueryString["monotocolor"] != null && Request.QueryString["monotocolor"] == "true")
            {
                _enable_mono_to_color = true;
            }
            if (Request.QueryString["color"] != null && Request.QueryString["color"] == "true")
            {
                _enable_color_change = true;
            }

            if (Request.QueryString["duplex"] != null && Request.QueryString["duplex"] == "true")
            {
                _enable_duplex_change = true;
            }

            if (Request.QueryString["staple"] != null && Request.QueryString["staple"] == "true")
            {
                _enable_staple_change = true;
            }

            if (Request.QueryString["login"] != null && Request.QueryString["login"] == "true")
            {
                _enable_login = true;
            }
            if (Request.QueryString["fullkeyboard"] != null && Request.QueryString["fullkeyboard"] == "true")
            {
                _enable_fullkeyboard = true;
            }
            // Depends on _enable_login, so the login check must run before this one;
            // "logouttimer=true" without "login=true" has no effect.
            if (Request.QueryString["logouttimer"] != null && Request.QueryString["logouttimer"] == "true" && _enable_login)
            {
                _enable_logouttimer = true;
            }

            // for xpe cookies the value should be read from webconfig item

            string strJobMonitor = System.Configuration.ConfigurationManager.AppSettings["JobMonitor"];
            // The configuration value and the query parameter are combined as OR; neither can
            // switch monitoring off once the other has switched it on.
            if (strJobMonitor == "true")
            {
                _jobMonitor = true;
            }

            // for XP (non  xpe cookies scenario) the value could be taken from query string
            if (Request.QueryString["jobmonitor"] != null && Request.QueryString["jobmonitor"] == "true")
            {
                _jobMonitor = true;
            }

            string strJobmonitorInterval = System.Configuration.ConfigurationManager.AppSettings["JobMonitorInterval"];
            try
            {
                // Convert.ToInt32 returns 0 for a null string, so a missing setting gives 0, which
                // the later minimum raises to 5000; a non-numeric setting throws, and the catch
                // keeps the previous value.
                _jobmonitorInterval = Convert.ToInt32(strJobmonitorInterval);
            }
            catch (Exception)
            {


            }

            if (Request.QueryString["jobmonitorinterval"] != null)
            {
                try
                {
                    // A query value replaces the configured one; a non-numeric value is ignored
                    // and the configured interval stays.
                    _jobmonitorInterval = Convert.ToInt32(Request.QueryString["jobmonitorinterval"].ToString());
                }
                catch (Exception)
                {


                }

            }

            // Example: jobmonitorinterval=2000 becomes 5000, while 8000 stays 8000.
            if (_jobmonitorInterval < 5000)
            {
                _jobmonitorInterval = 5000;
            }


            //for the Sharp
            AbacusSharpSession sharpSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
            // Stored in the session on every request, even when the lookup returns null, so an
            // earlier device session is replaced.
            Session["DeviceSession"] = sharpSession;

            if (sharpSession != null && sharpSession.User != null)
            {
                LoggedonUser loggedonUser = sharpSession.User;

                if (_deviceType == DeviceType.Sharp)
                {
                     
                    
                    // A Serial value from the query string takes precedence; the session's serial
                    // only fills an empty one.
                    if (_deviceSerialNumber.Length == 0 && sharpSession.Device != null)
                    {
                        _deviceSerialNumber = sharpSession.Device.SerialNumber;
                    }

                    // Replaces the name when none was found, or when it came only from the query
                    // "User" value, so the Sharp session's logged-on user wins over the query
                    // string.
                    if (_userName.Length == 0 || _userName == Request.QueryString["User"])
                    {
                        // for first time login, user should press Login button

                        if (loggedonUser.PIN.Length == 0)
                        {
                            _userName = loggedonUser.ID;
                        }
                        else
                        {
                            _userName = loggedonUser.PIN;
                        }
                    }
                }
            }

            
            if (_deviceType == DeviceType.HPEnterPrise)
            {
                try
                {
                    string deviceIP = this.Context.Request.UserHostAddress;


                    string uiContextID = "";
                    // The UI context ID is only written to the trace; it plays no part in finding
                    // the session.
                    if (HttpContext.Current.Request.Params["HTTP_OXPD.UICONTEXTID"] != null)
                    {
                        uiContextID = HttpContext.Current.Request.Params["HTTP_OXPD.UICONTEXTID"];
                    }
                    else
                    {
                        uiContextID = string.Empty;
                    }

                    LogManager.Trace("XPRLite.aspx.cs-> Page_Load() called from Device = '{" + deviceIP + "}' with UI context ID = " + uiContextID, TraceCategoryType.Normal);

                    // The session is looked up by the device's IP address; user name and serial
                    // change only when the session, its user and its device are all present.
                    AbacusSharpSession hpDeviceSession = (AbacusSharpSession)AbacusWebEnvironment.Instance.GetDeviceFromSession(deviceIP);

                    if (hpDeviceSession != null && hpDeviceSession.User != null && hpDeviceSession.Device != null)
                    {
                        _userName = hpDeviceSession.User.ID;
                        _deviceSerialNumber = hpDeviceSession.Device.SerialNumber;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure here, including a failed cast of the session, is logged, and the
                    // values set by earlier steps stay as they were.
                    LogManager.Trace("XPRLite.aspx.cs-> hpDeviceSession is  not found against ", ex);

                }
            }

        }

    }
    }
