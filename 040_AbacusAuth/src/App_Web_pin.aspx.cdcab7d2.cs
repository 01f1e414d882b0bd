/*
 * Handles a PIN entry page. Page_Load sends each request down one of three paths: a standalone
 * login chosen by the "standalone" query key, an epr login chosen by session flags, or a
 * device-session login through ProcessRequest. Every path reads the PIN from the "keyboard_text"
 * form field and checks it with AbacusSharpHelper.ProcessUserLogin, then redirects or unlocks the
 * device. The public fields are filled during Page_Load and read later by the pin_aspx render
 * method, so they must be set before rendering to choose the script call and buttons written. A
 * small factory class creates the page.
 */
namespace AbacusAuth {
    using System;
    using System.Diagnostics;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using MirrorPlus.FrameWork.LogManagement;
    
    public class Pin : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Starts as "none" and is cleared to an empty string only when the PIN check in
        /// ProcessRequest fails; the render method writes it into the page output.
        /// </summary>
        public string _pinMessageStatus = "none";

        private string _eprUserName = string.Empty;

        private string _deviceSerial = string.Empty;

        /// <summary>
        /// Set from the "external_loin" session value. When true, ProcessRequest forces Continue
        /// off and bill-at-desk on, and a successful login redirects to SharpHome.aspx instead of
        /// unlocking or following the screen flow.
        /// </summary>
        public bool _bIsExtrenalLogin;

        /// <summary>
        /// Both flags stay false unless ProcessRequest finds a device or an external login; the
        /// renderer uses them to pick processlogin(0) or processlogin(1) and to decide which
        /// buttons to write.
        /// </summary>
        public bool _isBillAtDesktopOK;

        public bool _isContinueOK;

        /// <summary>
        /// True when the "eprHome_Login" session value converts to true; it makes Page_Load skip
        /// AbacusSharpHelper.ProcessSession and makes ProcessRequest go to ProcessEprLogin.
        /// </summary>
        public bool _isEprLogin;

        /// <summary>
        /// Casts the context profile to DefaultProfile; a profile of another type would throw
        /// InvalidCastException on access.
        /// </summary>
        protected new System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected new ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// A value Convert.ToBoolean cannot parse, such as "yes", is logged and leaves _isEprLogin
        /// false, which also skips reading the user name. The name is stored only when the flag is
        /// true and "epr_username" exists.
        /// </summary>
        private void CheckForeprLogin() {
            if ((Session["eprHome_Login"] != null)) {
                try {
                    this._isEprLogin = System.Convert.ToBoolean(Session["eprHome_Login"]);
                } catch (System.Exception exp) {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("CheckForeprLogin", exp);
                }
                if ((this._isEprLogin && (Session["epr_username"] != null))) {
                    this._eprUserName = Session["epr_username"].ToString();
                }
            }
        }

        /// <summary>
        /// Leaves _bIsExtrenalLogin false when the session key is absent.
        /// </summary>
        private void CheckForExtrenalLogin() {
            if ((Session["external_loin"] != null)) {
                this._bIsExtrenalLogin = System.Convert.ToBoolean(Session["external_loin"]);
            }
        }

        /// <summary>
        /// The standalone branch returns before either session check, so both login flags stay
        /// false for it and the page renders with default flags. The session checks must run before
        /// ProcessRequest, which branches on both flags.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            if ((Request.QueryString["standalone"] != null)) {
                // An absent serial leaves _deviceSerial empty, which then appears as an empty
                // serial= value in the redirect.
                if ((Request.QueryString["serial"] != null)) {
                    this._deviceSerial = Request.QueryString["serial"];
                }
                this.ProcessStandAloneLogin();
                return;
            }
            this.CheckForExtrenalLogin();
            this.CheckForeprLogin();
            // Epr logins skip AbacusSharpHelper.ProcessSession; ProcessEprLogin, which they reach,
            // never reads the device session.
            if (!this._isEprLogin) {
                AbacusSharpHelper.ProcessSession(Request);
            }
            this.ProcessRequest();
        }

        /// <summary>
        /// When no PIN is posted it returns and the page just renders. On a valid PIN it redirects
        /// to XPRLite.aspx with the URL-encoded serial and user ID; for example serial "A 1" and
        /// user "bob" give serial=A+1&amp;user=bob. _eprUserName is never set on this path, so its
        /// log lines show an empty name.
        /// </summary>
        private void ProcessStandAloneLogin() {
            string iBTPin = string.Empty;
            if ((Request.Form["keyboard_text"] != null)) {
                iBTPin = Request.Form["keyboard_text"];
            }
            if ((iBTPin == string.Empty)) {
                return;
            }
            if (((iBTPin == string.Empty) 
                        && (this._eprUserName == string.Empty))) {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessEprLogin", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Error, "username and pin empty");
                return;
            }
            AbacusSessionManager.LoggedonUser oUser = null;
            string oLoginError = string.Empty;
            AbacusSharpHelper.ProcessUserLogin(iBTPin, out oUser, out oLoginError);
            if ((oUser != null)) {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessEprLogin", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.GeneralInfo, ("User " 
                                + (this._eprUserName + "Logged in success")));
                string nextpage = (("XPRLite.aspx?standalone=1&DebugMode=true&serial=" 
                            + (HttpUtility.UrlEncode(this._deviceSerial) + ("&user=" + HttpUtility.UrlEncode(oUser.ID)))));
                // Response.Redirect(string) ends the response by default, so nothing after it runs
                // for this request.
                Response.Redirect(nextpage);
            }
            else {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessEprLogin", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.GeneralInfo, ("Failed to login usr=" 
                                + this._eprUserName));
                oLoginError = "Invalid Pin. Please eneter valid pin";
            }
        }

        /// <summary>
        /// Accepts the PIN only if the user it resolves to matches the epr user name from session,
        /// compared through ToLower, so "Bob" matches "bob". A PIN that belongs to a different
        /// valid user is treated as a failure. On success it redirects to EprLite.aspx with the
        /// encoded session name.
        /// </summary>
        private void ProcessEprLogin() {
            string iBTPin = string.Empty;
            if ((Request.Form["keyboard_text"] != null)) {
                iBTPin = Request.Form["keyboard_text"];
            }
            if ((iBTPin == string.Empty)) {
                return;
            }
            if (((iBTPin == string.Empty) 
                        && (this._eprUserName == string.Empty))) {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessEprLogin", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Error, "username and pin empty");
                return;
            }
            AbacusSessionManager.LoggedonUser oUser = null;
            string oLoginError = string.Empty;
            AbacusSharpHelper.ProcessUserLogin(iBTPin, out oUser, out oLoginError);
            if (((oUser != null) 
                        && (oUser.ID.ToLower() == this._eprUserName.ToLower()))) {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessEprLogin", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.GeneralInfo, ("User " 
                                + (this._eprUserName + "Logged in success")));
                string nextpage = (("EprLite.aspx?user=" + HttpUtility.UrlEncode(this._eprUserName)));
                Response.Redirect(nextpage);
            }
            else {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessEprLogin", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.GeneralInfo, ("Failed to login usr=" 
                                + this._eprUserName));
                oLoginError = "Invalid Pin. Please eneter valid pin";
            }
        }

        /// <summary>
        /// The device flags are computed before the PIN is checked, so the page renders the right
        /// buttons even when the PIN is missing or wrong. The external override is applied after
        /// them, so it always wins.
        /// </summary>
        private void ProcessRequest() {
            if (this._isEprLogin) {
                this.ProcessEprLogin();
                return;
            }
            AbacusSessionManager.AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
            if ((oSession == null)) {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.GeneralInfo, "No device in session");
                return;
            }
            AbacusMFPCommonLib.CMPFDeviceSettings device = oSession.GetDevice();
            if ((device != null)) {
                this._isContinueOK = device.IsFieldEnabled(AbacusMFPCommonLib.eAbacusItemType.eAbacusItemType_Continue);
                // Bill-at-desk is allowed when the device permits it or Continue is disabled. For
                // example, AllowBillAtMyDesk false with Continue enabled gives false, and the
                // renderer then hides the Login/Bill@desk button.
                this._isBillAtDesktopOK = (device.AllowBillAtMyDesk || !this._isContinueOK);
            }
            if (this._bIsExtrenalLogin) {
                this._isContinueOK = false;
                this._isBillAtDesktopOK = true;
            }
            string plaintext = string.Empty;
            if ((Request.Form["keyboard_text"] != null)) {
                plaintext = Request.Form["keyboard_text"];
            }
            // An empty PIN returns after the flags are set, so the form renders with
            // _pinMessageStatus still "none".
            if ((plaintext == string.Empty)) {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Error, "EmptyPIn");
                return;
            }
            string sType = string.Empty;
            if ((Request.Form["fldType"] != null)) {
                sType = Request.Form["fldType"];
            }
            // A missing fldType is treated as "0", which falls through to the screen-flow branch
            // at the end.
            if ((sType == string.Empty)) {
                sType = "0";
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Error, "EMpty Type default to 0");
            }
            bool result = false;
            AbacusSessionManager.LoggedonUser oUser = null;
            string oLoginError = string.Empty;
            // Success needs both a true return and a non-null user; a true return with no user
            // counts as failure.
            if ((AbacusSharpHelper.ProcessUserLogin(plaintext, out oUser, out oLoginError) 
                        && (oUser != null))) {
                result = true;
            }
            if ((result == false)) {
                // Clearing the status from its "none" default is the only failure signal the
                // rendered page gets.
                this._pinMessageStatus = "";
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Error, ("Login failed Error=" 
                                + oLoginError));
                return;
            }
            // The user is attached to the device session before any branch, so both UnlockDevice
            // and the stored external session see it.
            oSession.User = oUser;
            if (this._bIsExtrenalLogin) {
                // Stores the device session under "DeviceSession" for SharpHome.aspx, which skips
                // fldType handling entirely.
                Session["DeviceSession"] = oSession;
                Response.Redirect("SharpHome.aspx");
                return;
            }
            // Type "1" unlocks directly. On failure AbacusSharpHelper.Redirect_OnError handles the
            // response; on success the page renders again with no redirect.
            if ((sType == "1")) {
                if ((UnlockDevice(oSession) == false)) {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Error, "Failed to unlock device");
                    AbacusSharpHelper.Redirect_OnError(this);
                    return;
                }
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.GeneralInfo, ("User=" 
                                + (oUser.ID + " logged in successfully")));
                return;
            }
            // Type "2" sends the user to the page for eAbacusScreen_EprEdit.
            if ((sType == "2")) {
                string nextPage = AbacusSharpHelper.GetPageURL(AbacusSessionManager.eAbacusScreen.eAbacusScreen_EprEdit);
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.GeneralInfo, ("Redirecting to " 
                                + nextPage));
                Response.Redirect(nextPage);
                return;
            }
            // Any other type asks GetNextScreen what follows Home for this device. A Continue
            // action unlocks in place; otherwise the user is redirected to the returned screen's
            // URL. Unlike type "1", an unlock failure here only logs and does not call
            // Redirect_OnError.
            AbacusSessionManager.CDeviceAction oAction = AbacusSharpHelper.GetNextScreen(AbacusSessionManager.eAbacusScreen.eAbacusScreen_Home, oSession.Device);
            if ((oAction.Action == AbacusSessionManager.eAbacusAction.eAbacusAction_Continue)) {
                if ((UnlockDevice(oSession) == false)) {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Error, "Failed to unlock device");
                    return;
                }
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.GeneralInfo, ("User=" 
                                + (oUser.ID + " logged in successfully")));
                return;
            }
            string nextpage = AbacusSharpHelper.GetPageURL(oAction.NextScreen);
            MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.GeneralInfo, ("Redirecting to " 
                            + nextpage));
            Response.Redirect(nextpage);
        }

        /// <summary>
        /// Passes the ASP.NET session ID, the "DeviceId" value from Request.Params (query string,
        /// form, cookies or server variables) and the application state to
        /// AbacusSharpHelper.UnlockSharpDevice. Any exception is logged and reported as false, so
        /// callers only ever see a bool.
        /// </summary>
        private bool UnlockDevice(AbacusSessionManager.AbacusSharpSession oSession) {
            try {
                string SessionID = Session.SessionID;
                string DeviceID = Request.Params.Get("DeviceId");
                return AbacusSharpHelper.UnlockSharpDevice(oSession, DeviceID, SessionID, Application, oSession.User);
            } catch (System.Exception exp) {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.UnlockDevice", exp);
                return false;
            }
        }
    }
}
namespace ASP {
    using System;
    using System.Diagnostics;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Page served for ~/Pin.aspx. It inherits Pin's login logic and adds the render method that
    /// turns Pin's fields into HTML.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class pin_aspx : AbacusAuth.Pin, System.Web.IHttpHandler {
        
        /// <summary>
        /// These statics are shared by all instances: the first constructor fills the string
        /// resource and file dependencies and sets __initialized, and later instances reuse them.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public pin_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Pin.aspx";
            if ((ASP.pin_aspx.@__initialized == false)) {
                ASP.pin_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/Pin.aspx";
                dependencies[1] = "~/Pin.aspx.cs";
                ASP.pin_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.pin_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.pin_aspx @__ctrl) {
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes consecutive slices of the string resource between the dynamic pieces. Each slice
        /// starts where the previous one ended: 0+1233=1233, 1233+1047=2280, 2280+339=2619,
        /// 2619+6653=9272. Changing one length therefore means shifting every later offset.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 0, 1233, true);
            // With Continue enabled the page script calls processlogin(0); otherwise it calls
            // processlogin(1).
            if (this._isContinueOK) {
                @__w.Write("\r\n                    processlogin( 0 );\r\n                ");
            }
            else {
                @__w.Write("\r\n                    processlogin( 1 );\r\n                ");
            }
            this.WriteUTF8ResourceString(@__w, 1233, 1047, true);
            @__w.Write(this.Request.QueryString.ToString());
            this.WriteUTF8ResourceString(@__w, 2280, 339, true);
            @__w.Write(this.@_pinMessageStatus);
            this.WriteUTF8ResourceString(@__w, 2619, 6653, true);
            // The 378-long slice at offset 9272 is written only for non-external logins with
            // Continue enabled.
            if (((this._bIsExtrenalLogin == false) 
                        && this._isContinueOK)) {
                this.WriteUTF8ResourceString(@__w, 9272, 378, true);
            }
            // The Login button that calls processlogin(1) is written when Continue is off or
            // bill-at-desk is allowed. Its Bill@desk label is left out for external logins, where
            // ProcessRequest has set both flags so that the button always shows.
            if (((this._isContinueOK == false) 
                        || this._isBillAtDesktopOK)) {
                @__w.Write("\r\n\t<a href=\"javascript:processlogin(1);\" id=\"btn_confirm\">\r\n\t\t<span class=\"container\">\r\n\t\t\t<span>\r\n\t\t\t\t<strong>Login</strong><br />\r\n\t\t\t\t");
                if ((this._bIsExtrenalLogin == false)) {
                    @__w.Write("\r\n\t\t\t\tBill@desk\r\n\t\t\t\t");
                }
                @__w.Write("\r\n\t\t\t</span>\r\n\t\t</span>\r\n\t</a>\r\n\t");
            }
            @__w.Write("\r\n\r\n</div><!-- end sidebar_links_bottom -->\r\n\r\n</body>\r\n</html>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.pin_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.pin_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1074487369;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace @__ASP {
    
    
    /// <summary>
    /// The private constructor stops instances from being created; Create_ASP_pin_aspx returns a
    /// new page on each call.
    /// </summary>
    internal class FastObjectFactory_app_web_pin_aspx_cdcab7d2 {
        
        private FastObjectFactory_app_web_pin_aspx_cdcab7d2() {
        }
        
        private static object Create_ASP_pin_aspx() {
            return new ASP.pin_aspx();
        }
    }
}
