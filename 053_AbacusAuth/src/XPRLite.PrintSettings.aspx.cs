using System; 
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Abacus.Print.Server.Web;
using AbacusMFPCommonLib;
using System.Text;
using System.Security.Policy;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using System.Data.SqlClient;
using System.Security.Authentication;
using System.Net;
using MirrorPlus.FrameWork;


namespace AbacusAuth
{
    public enum DeviceType
    {
        Browser,
        Obrefen,
        Sharp,
        Fuji,
        EWB,
        Konica,
        HPEnterPrise,
        ObrefenAltaLink
    };
    public partial class XPRLite : System.Web.UI.Page
    {

        #region private member vars

        // What the duplex (dp), staple (st) and copies (co) query values set; the other fields are
        // declared in XPRLite.aspx.cs.
        protected int _delay;
        protected string _dupVal = "default";
        protected string _stapVal = "none";
        protected string _print_quantity = "0";

        protected static class _Duplex
        {
            public const string short_edge = "short-edge";
            public const string long_edge = "long-edge";
            public const string depends = "depends";
        }

        #endregion

        #region event handlers

        // Called by Page_Load once the device type is known.
        private void ReadPrintSettings()
        {
            StringBuilder debugmessage = new StringBuilder();
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // device serial will come from different places depending
            // on platform. In Samsung, xesinfo object parameters not currently
            // available at pagel; also device is allowed to define certificate name which
            // looks like a device serial.
            // If it's Obrefen here we require certification via identity provider to set object
            string crtName = Request.ClientCertificate.Issuer;

            if (_deviceType != DeviceType.Obrefen &&
                _deviceType != DeviceType.ObrefenAltaLink &&
                _deviceType != DeviceType.Fuji &&
                _deviceType != DeviceType.Sharp &&
                _deviceType != DeviceType.EWB &&
                _deviceType != DeviceType.Konica &&
                _deviceType != DeviceType.HPEnterPrise )
            {
                _deviceSerialNumber = "ABACUS_" + crtName;
                _deviceType = DeviceType.Browser;
            }

            if (Request.QueryString["standalone"] != null)
            {
                _deviceSerialNumber = Request.QueryString["serial"] ?? "";
            }

            if (_deviceType == DeviceType.HPEnterPrise)
            {
                _deviceSerialNumber = Request.QueryString["serial"] ?? "";
            }

            if (_deviceType == DeviceType.Sharp || 
                    _deviceType == DeviceType.EWB)
            {
                if (Request.QueryString["serial"] != null)
                {
                    _deviceSerialNumber = Request.QueryString["serial"];
                }
            }

            
            // general processing
            try
            {
                debugmessage = HttpSettings.CheckQueryString();

                _enable_login = HttpSettings.CheckAuth();
                _enable_fullkeyboard=false;
                _enable_color_change=HttpSettings.CheckColor();
                _enable_print_options = HttpSettings.CheckShowOptions() || _enable_color_change || _enable_duplex_change;
                _pagesize=HttpSettings.CheckPageSize();
                _maxpages=HttpSettings.CheckMaxPages();
                _enable_delete = HttpSettings.CheckDelete();
                _autoExit= HttpSettings.CheckAutoExit();
                _isDebugMode=HttpSettings.CheckIsDebug();

                _jobMonitor = HttpSettings.CheckJobMonitor();
                _jobmonitorInterval = HttpSettings.CheckJobMonitorInterval();

                // disable job monitoring
                _jobMonitor = false;

                try
                {
                    _delay = Int32.Parse(HttpSettings.CheckFuji());
                }
                catch (Exception ee)
                {
                    debugmessage.AppendLine("Fuji delay not set correctly, using default");
                    debugmessage.AppendLine(ee.ToString());
                }

                // get dupex value. Possible values are "none", "default" (MFP's own default)
                // "short-edge" and "long-edge"
                if ( _deviceType == DeviceType.Obrefen || _deviceType == DeviceType.ObrefenAltaLink)
                {
                    // disable print options (temporarily) on Galio - for implementation on Galio 
                    // requires modifications in local.js; see XRS-11811
                    _enable_print_options = false;
                }
                if ( Request.QueryString["dp"] == "none" )
                {
                    _enable_duplex_change = false;
                    _dupVal = "none";
                }
                else if ( String.Equals( Request.QueryString["dp"], _Duplex.short_edge ) )
                {
                    // range of print option checks
                    if (_deviceType != DeviceType.Obrefen && _deviceType != DeviceType.ObrefenAltaLink)
                    {
                        _dupVal = _Duplex.short_edge;
                        _enable_duplex_change = false;
                    }
                    else
                    {
                        _dupVal = _Duplex.depends;
                        _enable_duplex_change = true;
                        _enable_print_options = true;
                    }
                }
                else if ( String.Equals( Request.QueryString["dp"], _Duplex.long_edge ) )
                {
                    if (_deviceType != DeviceType.Obrefen && _deviceType != DeviceType.ObrefenAltaLink)
                    {
                        _dupVal = _Duplex.long_edge;
                        _enable_duplex_change = false;
                    }
                    else
                    {
                        _dupVal = _Duplex.depends;
                        _enable_duplex_change = true;
                        _enable_print_options = true;
                    }
                }
                else
                {
                    _enable_duplex_change = true;
                    _dupVal = "default"; // means user will be able to change duplex
                }
            }
            catch(Exception ee)
            {
                debugmessage.AppendLine("Settings not set correctly, using default");
                debugmessage.AppendLine(ee.ToString());
            }
              
            try
            {
                _enable_staple_change = false;
                _stapVal = "none";
                if ( Request.QueryString["st"] == "yes" )
                {
                    if (_deviceType == DeviceType.Obrefen || _deviceType == DeviceType.ObrefenAltaLink)
                    {
                        _stapVal = "one"; // the EIP will show staple changes per document so that in fact 'none' is configurable
                        _enable_staple_change = true;
                        _enable_print_options = true; // this will cause the client to request list of printers from the EIP so will indicate EIP funcionality
                    }
               }
            }
            catch(Exception ee)
            {
                debugmessage.AppendLine("Staple not set correctly, using default");
                debugmessage.AppendLine(ee.ToString());
            }
            try
            {
                _enable_copies_change = false;
                _print_quantity = (Request.QueryString["co"] != null ) ? Request.QueryString["co"] : "0";
                if ( _print_quantity != "0" )
                {
                    _enable_copies_change = true;
                    _enable_print_options = true; // this will cause the client to request list of printers from the EIP so will indicate EIP funcionality
                }
            }
            catch(Exception ee)
            {
                debugmessage.AppendLine("Copies not set correctly, using default");
                debugmessage.AppendLine(ee.ToString());
            }
            
            try
            {
                if (_autoExit)
                    _enable_logouttimer = false;
                else
                    _enable_logouttimer=HttpSettings.CheckEnableLoginTimer();
            }
            catch(Exception ee)
            {
                debugmessage.AppendLine("Settings not set correctly, using default");
                debugmessage.AppendLine(ee.ToString());
            }
            
            try
            {
                _enable_print_options = _enable_print_options || (HttpSettings.CheckShowOptions() && _deviceType != DeviceType.Obrefen && _deviceType != DeviceType.ObrefenAltaLink);
            }
            catch(Exception ee)
            {
                debugmessage.AppendLine("Show print options not set correctly, using default");
                debugmessage.AppendLine(ee.ToString());
            }

            // print debug messages
            if ( _isDebugMode && debugmessage.Length > 0 )
                alertEx(debugmessage.ToString());
        }

        #endregion

        // Shows a message on the page (debug mode).
        private void alertEx(string message)
        {
            Response.Write("<script type=\"text/javascript\">alert(" + HttpUtility.JavaScriptStringEncode(message, true) + ");</script>");
        }
    }
} // end namespace
