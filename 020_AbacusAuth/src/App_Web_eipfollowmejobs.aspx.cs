/*
 * Serves a device screen that lists a user's held print jobs and lets that user release, cancel,
 * or release-and-delete the selected ones. Each post carries user_name, deviceserial, user_action
 * and selected_data. ProcessRequest reads these fields, and ProcessLogin logs the user in, or
 * reuses the login kept in session, to set the delete and print-options permissions.
 * Handle_Request then dispatches the action and always rebuilds the job list afterwards. The
 * render method writes that list and the permitted buttons, and it posts the same hidden fields
 * back, so the next request repeats the cycle.
 */
namespace AbacusAuth {
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.SessionState;
    
    
    public class eipfollowmejobs : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Set by ProcessRequest when the posted user_name is missing or empty; like the other
        /// flags it starts false for every new page object.
        /// </summary>
        public bool _userNeeded;
        
        public bool _serialNeeded;
        
        /// <summary>
        /// Job identifiers taken from selected_data, one entry per comma-separated piece; stays
        /// null when that field is not posted.
        /// </summary>
        protected string[] selectitems;
        
        /// <summary>
        /// Both permission flags start false and become true only after a login whose PrintRelease
        /// permissions do not deny the matching right.
        /// </summary>
        public bool _enable_delete;
        
        public bool _enable_print_options;
        
        /// <summary>
        /// List HTML built by Handle_Refresh and written unencoded into the page; stays empty when
        /// no user was posted or when building the list fails.
        /// </summary>
        public string _strPageData = string.Empty;
        
        public string _CurrentUser = string.Empty;
        
        public string _DeviceSerial = string.Empty;
        
        private string Action = string.Empty;
        
        private string DeviceIP = string.Empty;
        
        /// <summary>
        /// The verb passed to each JobControlProcessor, set by a Handle_ method just before
        /// Execute: print maps to release, delete maps to cancel, and print_delete is passed
        /// unchanged.
        /// </summary>
        private string JobAction = string.Empty;
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Reuses the LoggedonUser kept in session when its ID equals the posted user; otherwise
        /// logs in by the posted value and stores the result in session only on success. For
        /// example, with session user 1234 and posted 1234, no login call is made. With posted
        /// 5678, a new login runs; if it fails, loggedon_user is null and both permission flags
        /// stay false. An empty posted user skips both the login and the permission checks.
        /// </summary>
        private void ProcessLogin() {
            AbacusSessionManager.LoggedonUser loggedon_user = null;
            if ((Session["loggedon_user"] != null)) {
                loggedon_user = ((AbacusSessionManager.LoggedonUser)(Session["loggedon_user"]));
            }
            bool newlogin = true;
            if (((loggedon_user != null) 
                        && (loggedon_user.ID == _CurrentUser))) {
                newlogin = false;
            }
            if ((_CurrentUser != string.Empty)) {
                if (newlogin) {
                    AbacusSessionManager.LoginProcessor loginprocessor = new AbacusSessionManager.LoginProcessor(AbacusSharpHelper.GetCS());
                    loggedon_user = null;
                    string s_errormessage = string.Empty;
                    loginprocessor.ProcessUserLogin("user_pin", _CurrentUser, string.Empty, string.Empty, out loggedon_user, out s_errormessage);
                    if ((loggedon_user != null)) {
                        Session["loggedon_user"] = loggedon_user;
                    }
                }
                if ((loggedon_user != null)) {
                    _enable_delete = !loggedon_user.Permissions.PrintRelease.IsDenied(AbacusSessionManager.ePrintReleasePermission.Delete);
                    _enable_print_options = !loggedon_user.Permissions.PrintRelease.IsDenied(AbacusSessionManager.ePrintReleasePermission.PrintOptions);
                }
            }
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            this.ProcessRequest();
        }
        
        private void ProcessRequest() {
            _CurrentUser = string.Empty;
            if ((Request.Form["user_name"] != null)) {
                _CurrentUser = Request.Form["user_name"].ToString();
            }
            // A missing user_name and an empty one are treated alike: both leave _CurrentUser
            // empty.
            if ((_CurrentUser == string.Empty)) {
                _userNeeded = true;
            }
            _DeviceSerial = string.Empty;
            if ((Request.Form["deviceserial"] != null)) {
                _DeviceSerial = Request.Form["deviceserial"].ToString();
            }
            if ((_DeviceSerial == string.Empty)) {
                _serialNeeded = true;
            }
            // Login must run before Handle_Request so the permission flags and the session user
            // exist. It also runs when no action is posted, as on a first load.
            this.ProcessLogin();
            Action = string.Empty;
            if ((Request.Form["user_action"] != null)) {
                Action = Request.Form["user_action"].ToString();
            }
            // With no user_action nothing is dispatched and Handle_Refresh is never reached, so
            // _strPageData stays empty for this render.
            if ((Action != string.Empty)) {
                this.Handle_Request();
            }
        }
        
        /// <summary>
        /// Any exception from parsing or executing is traced and swallowed. The finally block
        /// rebuilds the list either way, so the page shows current jobs even after a failed action.
        /// The actions refresh and any unknown value do nothing beyond that rebuild.
        /// </summary>
        private void Handle_Request() {
            try {
                try {
                    this.PraseSelectedItems();
                    string action = Action;
                    if ((action != null)) {
                        if ((action == "refresh")) {
                        }
                        else {
                            if ((action == "print")) {
                                this.Handle_Print();
                            }
                            else {
                                if ((action == "delete")) {
                                    this.Handle_delete();
                                }
                                else {
                                    if ((action == "print_delete")) {
                                        this.Handle_PrintAndDelete();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception e) {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("eipfollowmejobs.Execute", e);
                }
            }
            finally {
                this.Handle_Refresh();
            }
        }
        
        /// <summary>
        /// Splits on commas without trimming or dropping empty pieces: "12,15" gives two items, ""
        /// gives one empty item, and a trailing comma adds an empty last item.
        /// </summary>
        private void PraseSelectedItems() {
            if ((Request.Form["selected_data"] != null)) {
                string s = Request.Form["selected_data"].ToString();
                this.selectitems = s.Split(new char[] {
                            ','});
            }
        }
        
        protected void Handle_PrintAndDelete() {
            this.JobAction = "print_delete";
            this.Execute();
        }
        
        protected void Handle_delete() {
            this.JobAction = "cancel";
            this.Execute();
        }
        
        protected void Handle_Print() {
            this.JobAction = "release";
            this.Execute();
        }
        
        protected void Handle_Refresh() {
            try {
                // No list is built without a user, leaving _strPageData empty.
                if ((_CurrentUser != string.Empty)) {
                    FollowMeJobHandler f = new FollowMeJobHandler(this, null, false, _CurrentUser, "eip_old", false);
                    int ct = 0;
                    _strPageData = f.BuildJobListHTML(_CurrentUser, 5, 0, false, out ct);
                }
            }
            catch (System.Exception e) {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("eipfollowmejobs.Handle_Refresh", e);
            }
        }
        
        protected void Button1_Click(object sender, System.EventArgs e) {
        }
        
        /// <summary>
        /// Reads copies, duplex, staple and color through Request's combined lookup (query string,
        /// form, cookies, server variables), using empty strings for absent ones. The same four
        /// attributes are sent with every selected job. Each job gets its own JobControlProcessor
        /// and its own trace entry. The try wraps the whole loop, so an exception on one job stops
        /// the jobs after it.
        /// </summary>
        protected void Execute() {
            try {
                string copies = string.Empty;
                string duplex = string.Empty;
                string staple = string.Empty;
                string color = string.Empty;
                if ((Request["txtcopies"] != null)) {
                    copies = Request["txtcopies"];
                }
                if ((Request["chkDuplex"] != null)) {
                    duplex = Request["chkDuplex"];
                }
                if ((Request["chkStaple"] != null)) {
                    staple = Request["chkStaple"];
                }
                if ((Request["chkColor"] != null)) {
                    color = Request["chkColor"];
                }
                // If selected_data was not posted, selectitems is null and this loop throws; the
                // catch below only traces that exception.
                foreach (string itm in selectitems) {
                    Abacus.FollowmeJobProcessor.JobControlProcessor jobcontrol = new Abacus.FollowmeJobProcessor.JobControlProcessor(itm, this.JobAction, _DeviceSerial, DeviceIP, AbacusSharpHelper.GetCS(), false);
                    jobcontrol.AddAttribute("copies", copies);
                    jobcontrol.AddAttribute("duplex", duplex);
                    jobcontrol.AddAttribute("staple", staple);
                    jobcontrol.AddAttribute("color", color);
                    jobcontrol.HandleRequest();
                    string msg = ("JobCOntrol : id=" + (itm + (" Action=" + (Action + (" Serial=" + (_DeviceSerial + (" ip=" + DeviceIP)))))));
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("eipfollowmejobs.Execute", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Information, msg);
                }
            }
            catch (System.Exception e) {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("eipfollowmejobs.Execute", e);
            }
        }
    }
}
namespace ASP {
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.SessionState;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class eipfollowmejobs_aspx : AbacusAuth.eipfollowmejobs, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static fields are filled by the first page object built and shared by every later one,
        /// so the string resource and file dependencies are read once per type.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public eipfollowmejobs_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/eipfollowmejobs.aspx";
            if ((global::ASP.eipfollowmejobs_aspx.@__initialized == false)) {
                global::ASP.eipfollowmejobs_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[] {
                        "~/eipfollowmejobs.aspx",
                        "~/eipfollowmejobs.aspx.cs"};
                global::ASP.eipfollowmejobs_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.eipfollowmejobs_aspx.@__initialized = true;
            }
            Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.eipfollowmejobs_aspx @__ctrl) {
            @__ctrl.EnableEventValidation = true;
            @__ctrl.EnableViewStateMac = true;
            @__ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the page in a fixed order: markup from the string resource, then the posted user
        /// and serial, HTML-attribute-encoded into hidden inputs so the next post carries them
        /// again, then the job list unencoded. The select height is Session DisplayHeight divided
        /// by 50 using integer division: 500 gives size 10, 120 gives 2, and a missing value
        /// converts to 0.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://ww" +
                    "w.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html>\r\n\t<head>\r\n\t\t<" +
                    "title>Abacus Follow-me Documents</title> \r\n        \r\n\t\t<link href=\"");
            @__w.Write(System.Configuration.ConfigurationManager.AppSettings["WidgetRoot"]);
            @__w.Write("xrx_widgets/XRXWidgets.css\" type=\"text/css\" rel=\"stylesheet\" />\r\n\t\t\r\n\t\t<scrip" +
                    "t type=\"text/javascript\" src=\"");
            @__w.Write(System.Configuration.ConfigurationManager.AppSettings["WidgetRoot"]);
            this.WriteUTF8ResourceString(__w, 0, 3289, true);
            __w.Write(System.Web.HttpUtility.HtmlAttributeEncode(_CurrentUser));
            __w.Write("\" />\r\n        <input type=\"hidden\" name=\"selected_data\" id=\"selected_data\" value" +
                    "=\"\" />\r\n        <input type=\"hidden\" name=\"user_action\" id=\"user_action\" value=" +
                    "\"\" />\r\n        <input type=\"hidden\" name=\"deviceserial\" id=\"deviceserial\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlAttributeEncode(_DeviceSerial));
            this.WriteUTF8ResourceString(__w, 3289, 1228, true);
            __w.Write(Session["DisplayWidth"]);
            __w.Write("\" size=\"");
            __w.Write((System.Convert.ToInt32(Session["DisplayHeight"]) / 50));
            __w.Write("\" multiple=\"multiple\" >\r\n\t\t\t\t\t    ");
            __w.Write(_strPageData);
            this.WriteUTF8ResourceString(__w, 4517, 397, true);
            // The Delete button is written only with the delete permission; Print is always
            // written; Print Options is written only with its permission.
            if (_enable_delete) {
                this.WriteUTF8ResourceString(__w, 4914, 366, true);
            }
            __w.Write("\r\n\t\t\t\t        <td><input class=\"xrx:command\" type=\"button\" value= \"Print\" id=\"b" +
                    "tnprint\" name=\"btnprint\" onclick=\"javascript:handleEvent(\'print\');\"/></td>\r\n\t" +
                    "\t\t\t        ");
            if (_enable_print_options) {
                __w.Write("\r\n\t\t\t\t        <td><input class=\"xrx:command\" type=\"button\" value= \"Print Option" +
                        "s\" id=\"btnOptions\" name=\"btnOptions\" onclick=\"javascript:hadnle_printoptions();" +
                        "\"/></td>\r\n\t\t\t\t        ");
            }
            __w.Write("\r\n\t\t\t\t    </tr></table>\r\n\t\t\t\t\r\n\t\t\t\t<!-- end of put HTML code here -->\r\n\t\t" +
                    "\t</div>\r\n\t\t</div> \r\n\t\t<script type=\"text/javascript\">window.onload=initPage;</s" +
                    "cript>\r\n\t  </form>\r\n\t</body>\r\n</html>\r\n\r\n");
        }
        
        /// <summary>
        /// ValidateInput is called here so request validation applies when form and query values
        /// are read later in the request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.eipfollowmejobs_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.eipfollowmejobs_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 152256275;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.SessionState;
    
    
    /// <summary>
    /// Its private constructor blocks instances; the static method returns a fresh page object on
    /// each call.
    /// </summary>
    internal class FastObjectFactory_app_web_eipfollowmejobs_aspx_cdcab7d2 {
        
        private FastObjectFactory_app_web_eipfollowmejobs_aspx_cdcab7d2() {
        }
        
        private static object Create_ASP_eipfollowmejobs_aspx() {
            return new ASP.eipfollowmejobs_aspx();
        }
    }
}
