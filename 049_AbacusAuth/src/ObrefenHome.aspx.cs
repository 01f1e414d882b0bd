/*
 * Sets up the session for a page served to an Obrefen device on every load. It tags the session
 * with the manufacturer and takes the device serial from the session. It reads the widget root and
 * debug flag from app settings, and a debug query string can also supply the serial and user. It
 * then parses the canvas size header into session display dimensions, falling back to 600x340.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MirrorPlus.FrameWork;
using MirrorPlus.FrameWork.LogManagement;
using AbacusSessionManager;

namespace AbacusAuth
{
    public partial class ObrefenHome : System.Web.UI.Page
    {
        public bool _isDebugMode;

        public string _deviceSerialNumber = "";
        public string _widgetRoot = "https://127.0.0.1";
        public string _userName = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Written unconditionally on every load, before any other session value is read.
            Session["DeviceManufacturer"] = AbacusSessionManager.eDeviceManufacturer.Obrefen;

            // +++++++++++++++++++
            // INTIIALISE SESSION
            // +++++++++++++++++++

            if (Session["DeviceSerial"] != null)
            {
                // This session serial applies unless the debug query string below supplies a
                // Serial.
                _deviceSerialNumber = Session["DeviceSerial"].ToString();
            }


            // Replaces the field initializer on every load; a missing key yields null.
            _widgetRoot = System.Configuration.ConfigurationManager.AppSettings["WidgetRoot"];


            String debugKeyVal = System.Configuration.ConfigurationManager.AppSettings["DebugMode"];

            if ((debugKeyVal != null) && (debugKeyVal == "true"))
            {
                _isDebugMode = true;
            }

            // The query string can only switch debug on; it cannot clear a true value from config.
            if ((Request.QueryString["DebugMode"] != null) && Request.QueryString["DebugMode"] == "true")
            {
                _isDebugMode = true;

                // Serial and User overrides are honoured only inside this debug branch.
                if (Request.QueryString["Serial"] != null)
                {
                    _deviceSerialNumber = Request.QueryString["Serial"];
                }

                if (Request.QueryString["User"] != null)
                {
                    _userName = Request.QueryString["User"];
                }
            }

            ReadUIDimensions();

        }


        /// <summary>
        /// A device passes the available window dimesions in the following http header
        /// 
        /// HTTP_APPLICATION_CANVAS = 1130X850
        /// 
        /// </summary>
        private void ReadUIDimensions()
        {
            // Becomes true only when both dimensions parse; otherwise the defaults below are
            // written.
            Boolean test = false;

            string appCanvas = "";

            // The second server variable is consulted only when the first is absent.
            if (Request.ServerVariables["HTTP_APPLICATION_CANVAS"] != null)
            {
                appCanvas = Request.ServerVariables["HTTP_APPLICATION_CANVAS"].ToString();
            }
            else if (Request.ServerVariables["device-ui-touchable-region"] != null)
            {
                appCanvas = Request.ServerVariables["device-ui-touchable-region"].ToString();
            }
            
            LogManager.Trace("--UIDIIM", TraceCategoryType.Public, appCanvas);

            if (appCanvas.Length > 0)
            {
                // The split is case-sensitive, so "1130X850" gives ["1130","850"], while a
                // lowercase "x" yields one element and falls through to the defaults.
                String[] coords = appCanvas.Split('X');

                if ((coords != null) && (coords.Length == 2))
                {
                    try
                    {
                        // Width is reduced by 50, e.g. 1130 becomes 1080. If the height fails to
                        // parse, this width is later overwritten by the default.
                        Session["DisplayWidth"] = Convert.ToInt32(coords[0]) - 50;
                        Session["DisplayHeight"] = Convert.ToInt32(coords[1]);
                        test = true;
                    }
                    catch (Exception e)
                    {
                        LogManager.Trace("--UIDIIM", e);
                    }
                }
            }

            if (!test)
            {
                // Default values in case there is any error reading or parsing the dimensions from the header
                LogManager.Trace("--UIDIIM", TraceCategoryType.Public, "Not valid dim defaulting to 600x340");
                Session["DisplayWidth"] = 600;
                Session["DisplayHeight"] = 340;
            }

        }
    }
}
