/*
 * Handles the user step of device login. It either shows a list of users, or takes the chosen user
 * from selected_data, logs that user in, and then unlocks the device or moves on to the next
 * configured screen. Page_Load first copies the external-login flag from session. ProcessRequest
 * then reads the device session and its settings to set the list-mode, continue and bill-at-desk
 * flags, which the render method uses to decide which buttons appear. A fldType of "1" takes the
 * bill-at-desk path; otherwise GetNextScreen decides between logging in on this page and
 * transferring to another page that carries the user name. Each failure is traced and ends
 * processing, leaving whatever page data was set so far.
 */
namespace AbacusAuth { 
    #line 1 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
    using System;
    
    #line default
    #line hidden
    using System.Web;
    using System.Web.Security;
    
    #line 1 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
    using System.Web.UI;
    
    #line default
    #line hidden
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    
    #line 1 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
    using AbacusSessionManager;
    using MirrorPlus.FrameWork.DataAccess;
    using AbacusMFPCommonLib;
    using MirrorPlus.FrameWork.LogManagement;
    
    #line default
    #line hidden
    
    
    public class user : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        #line 27 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
        /// <summary>
        /// True when the device allows bill at my desk or when its bill-at-the-desk field is
        /// disabled; together with list mode it shows the Login button.
        /// </summary>
        public bool _isBillAtDesktopOK;
        
        #line default
        #line hidden
        
        #line 28 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
        /// <summary>
        /// Cleared when the bill-at-the-desk field is disabled or when the login is external; the
        /// Continue Billing button needs this flag and list mode both true.
        /// </summary>
        public bool _isContinueOK;
        
        #line default
        #line hidden
        
        #line 30 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
        /// <summary>
        /// Set when the device user mode is SMS validation. In that mode a login must succeed
        /// before transferring, and both buttons depend on this flag.
        /// </summary>
        public bool _isUserListmode;
        
        #line default
        #line hidden
        
        #line 32 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
        /// <summary>
        /// Copied from session before ProcessRequest runs. It sends a successful bill-at-desk login
        /// to SharpHome.aspx, forces Continue off, and hides the Bill@desk caption.
        /// </summary>
        public bool _isExternalLogin;
        
        #line default
        #line hidden

        /// <summary>
        /// Holds the user-list HTML, written unencoded by the render method; it is filled only when
        /// no user has been chosen yet.
        /// </summary>
        public string _strPageData = string.Empty;

        public user() {
        }

        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line 34 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
        /// <summary>
        /// Reads the session key external_loin exactly as spelled. Convert.ToBoolean accepts a bool
        /// or the text "true"/"false" and throws on other text; because this call sits outside
        /// Page_Load's try, such an exception is not traced there.
        /// </summary>
        private void CheckForExtrenalLogin() {
            if (((Session["external_loin"] != null) 
                        == true)) {
                _isExternalLogin = System.Convert.ToBoolean(Session["external_loin"]);
            }
        }
        
        #line default
        #line hidden

        #line 41 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
        /// <summary>
        /// Only ProcessRequest is guarded: any exception it throws is traced, and the page still
        /// renders with the flags and data set before the failure.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            CheckForExtrenalLogin();
            try {
                this.ProcessRequest();
            }
            catch (Exception oEx) {
                LogManager.Trace("Page.Page_load", oEx);
            }
        }
        
        #line default
        #line hidden

        #line 55 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
        private void ProcessRequest() {
            string strInputValue = string.Empty;
            // Without a device session, or with a session whose Device is null, nothing is set, so
            // the page renders with empty data and all flags false.
            AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(this.Request);
            
            #line default
            #line hidden
            #line 57 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
            if ((oSession == null)) {
                
                #line default
                #line hidden
                #line 58 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                LogManager.Trace("user.ProcessRequest", TraceCategoryType.Exception, "No device avalible in session");
                
                #line default
                #line hidden
                #line 59 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                return;
                
                #line default
                #line hidden
            }
            
            #line default
            #line hidden
            #line 61 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
            if ((oSession.Device == null)) {
                
                #line default
                #line hidden
                #line 62 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                LogManager.Trace("user.ProcessRequest", TraceCategoryType.Exception, "****device is null****");
                
                #line default
                #line hidden
                #line 63 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                return;
                
                #line default
                #line hidden
            }
            
            #line default
            #line hidden
            #line 65 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
            string strType = string.Empty;
            if ((this.Request.Form["fldType"] != null)) {
                strType = this.Request.Form["fldType"];
            }
            
            // A missing or empty fldType falls back to "0", the path that is not bill-at-desk, and
            // the fallback is traced.
            if ((strType == string.Empty)) {
                strType = "0";
                LogManager.Trace("User.ProcessRequest", TraceCategoryType.Exception, "empty type default to 0");
            }
            // The flags come from the settings in this order, and the disabled-field check runs
            // last, so it overrides Continue. Example: user mode SMS validation, AllowBillAtMyDesk
            // false, bill-at-the-desk field disabled gives list mode true, bill-at-desk true and
            // continue false, so only the Login button shows.
            CMPFDeviceSettings oMfpDeviceSettings = oSession.GetDevice();
            if ((oMfpDeviceSettings != null)) {
                if ((oMfpDeviceSettings.GetUserMode()== eAbacusItemType.cSubUserSMSValidation)) {
                    _isUserListmode = true;
                }
                if (oMfpDeviceSettings.AllowBillAtMyDesk) {
                    _isBillAtDesktopOK = true;
                }
                if (!oMfpDeviceSettings.IsFieldEnabled(eAbacusItemType.cSubUserBillatTheDesk_Enabled)) {
                    _isContinueOK = false;
                    _isBillAtDesktopOK = true;
                }
            }
            else {
                // With no settings all three flags stay false, and UserDataHandler below is built
                // with a null settings object.
                LogManager.Trace("user.ProcessRequest", TraceCategoryType.Exception, "****mfpdevicesettings is null****");
            }
            // Applied after the settings, so an external login always hides Continue regardless of
            // the device configuration.
            if (_isExternalLogin) {
                _isContinueOK = false;
            }
            // Uses Request's combined lookup, so selected_data may come from the query string as
            // well as the form.
            if (((this.Request["selected_data"] != null) 
                        && (this.Request["selected_data"] != string.Empty))) {
                strInputValue = this.Request["selected_data"];
            }
            UserDataHandler oUserDataHandler = null;
            oUserDataHandler = new UserDataHandler(this, oMfpDeviceSettings, false);
            // No user chosen yet: build the user list for display and stop. This is the only path
            // that fills _strPageData.
            if ((strInputValue == string.Empty)) {
                _strPageData = oUserDataHandler.GetHTMLData();
                LogManager.Trace("user.ProcessRquest", TraceCategoryType.Exception, "Username empty");
                return;
            }
            
            #line default
            #line hidden
            #line 96 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
            // The chosen name is stored in session before any login check, so it remains there
            // even if the login below fails.
            Session["user_name"] = strInputValue;
            // Bill-at-desk path. A successful login attaches the user to the device session. An
            // external login then stores that session under DeviceSession and redirects; otherwise
            // the device is unlocked using the posted DeviceId and this session's ID. Whether or
            // not the login succeeds, this path ends after the trace below and never consults
            // GetNextScreen.
            if ((strType == "1")) {
                
                #line default
                #line hidden
                #line 99 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                LoggedonUser oLoggedOnUser = null;
                string strMessage = string.Empty;
                if ((AbacusSharpHelper.ProcessUserLogin_ForUserName(
                                strInputValue, 
                                out oLoggedOnUser, 
                                out strMessage) 
                            && (oLoggedOnUser != null))) {
                    
                    #line default
                    #line hidden
                    #line 111 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                    oSession.User = oLoggedOnUser;
                    if (_isExternalLogin) {
                        Session["DeviceSession"] = oSession;
                        // Redirect with a single argument ends the current response, so the return
                        // after it runs only if that call comes back.
                        Response.Redirect("SharpHome.aspx");
                        return;
                    }
                    
                    #line default
                    #line hidden
                    #line 122 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                    string sessionID = this.Session.SessionID;
                    string strRequestSerial = this.Request.Params.Get("DeviceId");
                    if ((AbacusSharpHelper.UnlockSharpDevice(oSession, strRequestSerial, sessionID, this.Application, oLoggedOnUser) != true)) {
                        LogManager.Trace("user.ProcessRequest", TraceCategoryType.Exception, "Failed to unlock the device");
                        return;
                    }
                }
                
                #line default
                #line hidden
                #line 147 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                LogManager.Trace("user.processrequest", TraceCategoryType.DataAccess, "user loggon using bill at mydesk", strInputValue);
                
                #line default
                #line hidden
                
                
                #line 150 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                return;
                
                #line default
                #line hidden
            }
            
            #line default
            #line hidden
            #line 153 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
            // The next step comes from the device's screen flow for the user screen; a null result
            // is traced and ends processing.
            AbacusSessionManager.CDeviceAction serverAction = AbacusSharpHelper.GetNextScreen(eAbacusScreen.cUserScreen, oSession.Device);
            
            #line default
            #line hidden
            #line 154 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
            if ((serverAction == null)) {
                
                #line default
                #line hidden
                #line 155 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                LogManager.Trace("user.ProcssRqeust", TraceCategoryType.Exception, "Action is null");
                
                #line default
                #line hidden
                #line 156 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                return;
                
                #line default
                #line hidden
            }
            
            #line default
            #line hidden
            #line 161 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
            // Prompt-page action: log in and unlock on this page without transferring. A failed
            // login here is not traced, and the request just ends.
            if ((serverAction.Action == eAbacusAction.cprompt_page)) {
                
                #line default
                #line hidden
                #line 164 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                LoggedonUser oLoggedOnUser = null;
                string strMessage = string.Empty;
                if ((AbacusSharpHelper.ProcessUserLogin_ForUserName(
                                strInputValue, 
                                out oLoggedOnUser, 
                                out strMessage) 
                            && (oLoggedOnUser != null))) {
                    
                    #line default
                    #line hidden
                    #line 176 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                    oSession.User = oLoggedOnUser;
                    string sessionID = this.Session.SessionID;
                    string strRequestSerial = this.Request.Params.Get("DeviceId");
                    if ((AbacusSharpHelper.UnlockSharpDevice(oSession, strRequestSerial, sessionID, this.Application, oLoggedOnUser) != true)) {
                        LogManager.Trace("user.ProcessRequest", TraceCategoryType.Exception, "Failed to unlock the device");
                        return;
                    }
                }
                
                #line default
                #line hidden
            }
            else {
                
                #line default
                #line hidden
                #line 210 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                // In list mode the transfer happens only after a successful login. Outside list
                // mode the user is passed on without being logged in here.
                if (_isUserListmode) {
                    
                    #line default
                    #line hidden
                    #line 213 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                    LoggedonUser oLoggedOnUser = null;
                    string strMessage = string.Empty;
                    if ((AbacusSharpHelper.ProcessUserLogin_ForUserName(
                                    strInputValue, 
                                    out oLoggedOnUser, 
                                    out strMessage) 
                                && (oLoggedOnUser != null))) {
                        
                        #line default
                        #line hidden
                        #line 225 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                        oSession.User = oLoggedOnUser;
                    }
                    else {
                        
                        #line default
                        #line hidden
                        #line 230 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                        LogManager.Trace("user.ProcessRequest", TraceCategoryType.Exception, "failed to process login for userlist mode", strInputValue);
                        
                        #line default
                        #line hidden
                        #line 231 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                        return;
                        
                        #line default
                        #line hidden
                    }
                }
                
                #line default
                #line hidden
                #line 235 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                // An empty URL for the next screen is traced and ends processing before any
                // transfer.
                string strUrl = AbacusSharpHelper.GetPageURL(serverAction.NextScreen);
                if (strUrl == string.Empty) {
                    LogManager.Trace("Page.ProcessRequest", TraceCategoryType.Exception, "Page uRl is null");
                    return;
                }
                
                #line default
                #line hidden
                #line 242 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
                // The user name is URL-encoded into the usr parameter, so "j smith" becomes
                // ?usr=j+smith. Server.Transfer then runs the target page within this same
                // request.
                strUrl = string.Concat(strUrl, "?usr=", HttpUtility.UrlEncode(strInputValue));
                LogManager.Trace("Page.ProcessRquest", TraceCategoryType.DataAccess, "--redirecting the page to url" + strUrl);
                this.Server.Transfer(strUrl);
            }
        }
        
        #line default
        #line hidden

        #line 253 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx.cs"
        /// <summary>
        /// Unlocks using the user already attached to the device session, and returns false instead
        /// of throwing when the unlock call raises an exception.
        /// </summary>
        private bool UnlockDevice(AbacusSharpSession oSession) {
            try {
                string sessionID = this.Session.SessionID;
                string strRequestSerial = this.Request.Params.Get("DeviceId");
                return AbacusSharpHelper.UnlockSharpDevice(oSession, strRequestSerial, sessionID, this.Application, oSession.User);
            }
            catch (Exception ex) {
                LogManager.Trace("User.UnlockDevice", ex);
                return false;
            }
        }

        #line default
        #line hidden
    }
}
 namespace ASP { 
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Hosting;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Data.Linq;
    using AbacusAuth;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class user_aspx : AbacusAuth.user, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        /// <summary>
        /// The first page object reads the string resource and file dependencies into static
        /// fields; later objects reuse them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public user_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/user.aspx";
            if ((@__initialized == false)) {
                @__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/user.aspx";
                dependencies[1] = "~/user.aspx.cs";
                @__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                @__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(user_aspx @__ctrl) {
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes markup from the string resource with dynamic parts between its pieces. A
        /// loadUser() call goes into the script when BaseHandler._gInitialLoadData is false, then
        /// the user list is written unencoded, then the buttons. Continue Billing needs continue
        /// and list mode; Login needs bill-at-desk and list mode, and its Bill@desk caption is
        /// dropped for external logins.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 0, 795, true);
            
            #line 20 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx"
            if (( ! AbacusAuth.BaseHandler._gInitialLoadData)) {
                
                #line default
                #line hidden
                @__w.Write("\r\n            loadUser();            \r\n            ");
            }
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 795, 2056, true);
            
            #line 33 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx"
             @__w.Write(_strPageData); 
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 2851, 1338, true);
            
            #line 41 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx"
            if (_isContinueOK && _isUserListmode) { 
            
            #line default
            #line hidden
            @__w.Write("\r\n\t<a href=\"#\"  id=\"btn_forward\" onclick=\"javascript:navigateListOnly(0);\">\r\n\t\t<sp" +
                    "an class=\"container\" style=\"left: 0px; top: 15%\">\r\n\t\t\t<span>\r\n\t\t\t\t<strong>Co" +
                    "ntinue</strong><br />\r\n\t\t\t\tBilling\r\n\t\t\t</span>\r\n\t\t</span>\r\n\t</a>\r\n\t");
            
            #line 52 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx"
            } 
            
            #line default
            #line hidden
            
            #line 52 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx"
             if (_isBillAtDesktopOK && _isUserListmode) { 
            
            #line default
            #line hidden
            @__w.Write("\r\n\t<a href=\"#\" id=\"btn_confirm\" onclick=\"javascript:navigateListOnly(1);\">\r\n\t\t<" +
                    "span class=\"container\">\r\n\t\t\t<span>\r\n\t\t\t\t<strong>Login</strong><br />\r\n\t\t\t\t");
            
            #line 60 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx"
                 if (_isExternalLogin != true) { 
                
                #line default
                #line hidden
                @__w.Write("\r\n\t\t\t\tBill@desk\r\n\t\t\t\t");
                
                #line 64 "c:\CMSNew\Abacus\Abacus.Service.FunctionHub.DeviceAuthentication.CommandCentre\user.aspx"
                } 
                
                #line default
                #line hidden
                @__w.Write("\r\n\t\t\t</span>\r\n\t\t</span>\r\n\t</a>\r\n\t");
            }
            this.WriteUTF8ResourceString(@__w, 4189, 8024, true);
        }
        
        /// <summary>
        /// Request validation is switched on here, before any handler code reads form values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -991234705;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP { 
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Its private constructor blocks instances; the static method returns a new user page object
    /// on each call.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_user_aspx_cdcab7d2 {
        
        private FastObjectFactory_app_web_user_aspx_cdcab7d2() {
        }
        
        private static object Create_ASP_user_aspx() {
            return new ASP.user_aspx();
        }
    }
}
