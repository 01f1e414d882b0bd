/*
 * Turns a job-status request from a device session into job options and job-control calls.
 * Page_Load reads the widget root from configuration. It then resolves the device session, first
 * from session state and then from the request, and redirects to Home.aspx when no session with a
 * user exists. For a signed-in user, setVariables copies the print options and selected job IDs
 * into public fields and joins them into a query-style post string. ProcessJobControlRequest reads
 * the same inputs again. It then sends one job-control request per comma-separated job ID, tagged
 * with the session device's serial number and IP address.
 */
#region using directives
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Configuration;
#endregion

using Abacus.FollowmeJobProcessor;
using MirrorPlus.FrameWork.LogManagement;
using AbacusAuth;
using AbacusSessionManager;
using System.CodeDom;
using AbacusMFPCommonLib;
using System.Web.SessionState;

namespace AbacusAuth
{
    public partial class DocumentStatus : System.Web.UI.Page, IRequiresSessionState
    {
        public string m_User = String.Empty;
        /// <summary>
        /// Page_Load overwrites this with the WidgetRoot app setting, which is null when that key
        /// is absent.
        /// </summary>
        public string _widgetRoot = "https://127.0.0.1";
        public string _strSelectedItem = String.Empty;
        public string _strOperation = "none";
        public string _strCopies = String.Empty;
        public string _strDuplex = String.Empty;
        public string _strStaple = String.Empty;
        public string _strColor = String.Empty;
        public string _strPostData = String.Empty;
        public bool bIsObrefenDevice = false;

        /// <summary>
        /// Sets the flag only when the manufacturer entry exists and matches ObrefenDevice; the
        /// flag is never cleared here and starts false on each request.
        /// </summary>
        void CheckForObrefenDevice()
        {
            if (Session["DeviceManufacturer"] == null)
                return;

            if (((AbacusSessionManager.eDeviceManufacturer)(Session["DeviceManufacturer"]) == AbacusSessionManager.eDeviceManufacturer.ObrefenDevice))
                bIsObrefenDevice = true;
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
            _widgetRoot = ConfigurationManager.AppSettings["WidgetRoot"];
            CheckForObrefenDevice();
            // Session state is tried first; the request-based lookup runs only when the session
            // holds no device session.
            AbacusSharpSession deviceSession = (AbacusSharpSession)Session["DeviceSession"];
            if (deviceSession == null)
            {
                LogManager.Trace("DocStatuc", TraceCategoryType.Debug, "Reading session from globalcache");
                deviceSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
            }
            if ((deviceSession != null) && (deviceSession.User != null))
            {
                // setVariables runs only for a session with a user, so the option fields stay
                // empty before the redirect.
                setVariables();
                this.m_User = deviceSession.User.ID;
            }
            else
            {
                LogManager.Trace("DocumentStatus", TraceCategoryType.Event, "Redirecting to Home.aspx");
                // Response.Redirect with a single argument ends the response by default, so no
                // later page processing runs.
                Response.Redirect("Home.aspx");
            }
        }
        private void setVariables()
        {
            string operation = "none";

            if (Request["print_quantity"] != null)
                this._strCopies = Request["print_quantity"];
            if (Request["dupVal"] != null)
                this._strDuplex = Request["dupVal"];
            if (Request["stapVal"] != null)
                this._strStaple = Request["stapVal"];
            if (Request["clrVal"] != null)
                this._strColor = Request["clrVal"];
            if (Request["selected_data"] != null)
                this._strSelectedItem = Request["selected_data"];
            if (Request.Form["operation"] != null)
                operation = Request.Form["operation"];

            // The names are mapped to job actions, for example "print-delete" becomes
            // "print_delete"; any unrecognized value stays "none".
            this._strOperation = "none";
            if (operation == "print") this._strOperation = "release";
            else if (operation == "delete") this._strOperation = "cancel";
            else if (operation == "print-delete") this._strOperation = "print_delete";
            else if (operation == "print-options") this._strOperation = "print_options";
            else if (operation == "preview") this._strOperation = "preview";

            // Example: selected "12,15", print, quantity 2 and no other options gives
            // "id=12,15&operation=release&qty=2&duplex=&staple=&color=".
            this._strPostData = "id=" + this._strSelectedItem;
            this._strPostData += "&operation=" + this._strOperation;
            this._strPostData += "&qty=" + this._strCopies;
            this._strPostData += "&duplex=" + this._strDuplex;
            this._strPostData += "&staple=" + this._strStaple;
            this._strPostData += "&color=" + this._strColor;
        }
        private void ProcessRequest()
        {
            if (Request.Form["selected_data"] != null)
                this._strSelectedItem = Request.Form["selected_data"];
        }
        private bool ProcessJobControlRequest()
        {
            bool bSuccess = false;
            string arguments = String.Empty;
            string operation = "none";
            string copies = String.Empty;
            string duplex = String.Empty;
            string staple = String.Empty;
            string color = String.Empty;

            if (Request["print_quantity"] != null)
                copies = Request["print_quantity"];
            if (Request["dupVal"] != null)
                duplex = Request["dupVal"];
            if (Request["stapVal"] != null)
                staple = Request["stapVal"];
            if (Request["clrVal"] != null)
                color = Request["clrVal"];
            if (Request["selected_data"] != null)
                arguments = Request["selected_data"];
            if (Request.Form["operation"] != null)
                operation = Request.Form["operation"];

            string aba_operation = "none";
            if (operation == "print") aba_operation = "release";
            else if (operation == "delete") aba_operation = "cancel";
            else if (operation == "print-delete") aba_operation = "print_delete";
            else if (operation == "print-options") aba_operation = "print_options";
            else if (operation == "preview") aba_operation = "preview";

            // With no session or no device, the serial number and IP are passed on as empty
            // strings.
            CMPFDeviceSettings device = null;
            AbacusSharpSession deviceSession = (AbacusSharpSession)Session["DeviceSession"];
            if (deviceSession != null)
                device = deviceSession.GetDevice();

            string serialNumber = String.Empty;
            string deviceIP = String.Empty;
            if (device != null)
            {
                serialNumber = device.SerialNumber;
                deviceIP = device.IPAddress;
            }
            // "12,15" yields jobs "12" and "15"; an empty selection still yields one empty job ID,
            // because Split always returns at least one element.
            foreach (string jobID in arguments.Split(','))
            {
                JobControlProcessor jControl =
                    new JobControlProcessor(jobID, aba_operation, serialNumber,
                    deviceIP, AbacusSharpHelper.GetCS(), false);
                jControl.AddAttribute("copies", copies);
                jControl.AddAttribute("duplex", duplex);
                jControl.AddAttribute("staple", staple);
                jControl.AddAttribute("color", color);
                // Each iteration overwrites bSuccess, so the method returns the outcome of the
                // final job handled.
                bSuccess = jControl.HandleRequest();
            }
            return bSuccess;
        }
    }
}
