/*
 * Serves a PIN entry page for a device session. It reads who is logging in and the entered PIN,
 * checks them through AbacusSharpHelper, and then unlocks the device, redirects to another screen,
 * or re-renders the page with an error. The external-login flag held in session and the device
 * settings set two booleans. Those booleans both steer the login flow and choose which buttons are
 * rendered. All request handling runs inside Page_Load, so the public fields it sets are what the
 * ASP page's render method reads afterwards.
 */
#pragma warning disable 1591

namespace AbacusAuth {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Holds the login logic; its public fields must be assigned during Page_Load because the
    /// derived page's render method reads them later.
    /// </summary>
    public class password : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Shows the Login button when true. Set when AllowBillAtMyDesk is on or when continuing is
        /// not allowed, and forced true for external logins.
        /// </summary>
        public bool _isBillAtDesktopOK;
        
        /// <summary>
        /// True when the device settings enable the BillToCost field. It selects processlogin(0)
        /// over processlogin(1) in the page script and shows the Quick Select and Continue buttons.
        /// Forced false for external logins.
        /// </summary>
        public bool _isContinueOK;
        
        /// <summary>
        /// Stays empty when neither usr nor selected_user is sent, which makes ProcessRequest stop
        /// before attempting a login.
        /// </summary>
        public string _strUser = string.Empty;
        
        /// <summary>
        /// Written unchanged into the markup; only "hidden" or "visible" is assigned, the latter
        /// after a failed login.
        /// </summary>
        public string _pinMessageStatus = "hidden";
        
        /// <summary>
        /// Re-read from session on every load and stays false when the session key is absent.
        /// </summary>
        public bool _isExtrenalLogin;
        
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
        
        #line 149 "password.aspx.cs"
        /// <summary>
        /// Leaves the flag unchanged when "external_loin" is missing. Convert.ToBoolean accepts a
        /// boxed bool or a "True"/"False" string and throws for other values.
        /// </summary>
        private void ReadExtrenalLogin()
        {
            if (Session["external_loin"] != null)
            {
                this._isExtrenalLogin = Convert.ToBoolean(Session["external_loin"]);
            }
        }
        #line default
        #line hidden
        
        #line 160 "password.aspx.cs"
        protected void Page_Load(Object sender, EventArgs e)
        {
            ReadExtrenalLogin();
            // The query string wins: if both usr and selected_user are present, selected_user is
            // ignored.
            if (Request.QueryString["usr"] != null)
            {
                _strUser = Request.QueryString["usr"];
            }
            else if (Request.Form["selected_user"] != null)
            {
                _strUser = Request.Form["selected_user"];
            }
            // The result is discarded; outcomes show only through redirects or through the fields
            // the render reads.
            ProcessRequest();
        }
        #line default
        #line hidden

        #line 142 "password.aspx.cs"
        /// <summary>
        /// Returns false when the page should simply render: no session, no PIN, no user, a failed
        /// login or a failed unlock. Returns true after a redirect or unlock. Button flags are set
        /// before the PIN check, so a first visit still renders the right buttons.
        /// </summary>
        private bool ProcessRequest()
		{
			string sPIN		        = string.Empty;
            AbacusSessionManager.AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
            // Without a session both flags stay false, so the page renders only the spacer and no
            // action buttons.
            if (oSession == null)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("password.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.INFORMATION, "No device in session");
                return false;
            }
            AbacusMFPCommonLib.CMPFDeviceSettings oSettings = oSession.GetDevice();

            if (oSettings != null)
            {
                _isContinueOK = oSettings.IsFieldEnabled(AbacusMFPCommonLib.eAbacusItemType.BillToCost);
                // Example: with BillToCost disabled, continue is false and bill-at-desk true, so
                // at least Login appears. With it enabled and AllowBillAtMyDesk false, Quick
                // Select and Continue show but Login does not.
                _isBillAtDesktopOK = oSettings.AllowBillAtMyDesk || !_isContinueOK;
            }
            if (Request.Form["keyboard_text"] != null)
			{
				sPIN = Request.Form["keyboard_text"];
			}

            // Applied after the device settings, so external logins always end with only the Login
            // button.
            if (_isExtrenalLogin)
            {
                _isContinueOK = false;
                _isBillAtDesktopOK = true;
            }


			//Checking for empty PIN
			if( sPIN == string.Empty )
			{
				 // A first visit posts no keyboard_text, so it ends here and just renders the
				 // keypad.
				 MirrorPlus.FrameWork.LogManagement.LogManager.Trace("password.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.ERROR);
				return false;
			}
			//Checking for User
			if( _strUser == string.Empty )
			{
				MirrorPlus.FrameWork.LogManagement.LogManager.Trace("password.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.ERROR);
				return false;
			}
            bool bIsLoginOK = false;
            AbacusSessionManager.LoggedonUser oUser = null;
            string sLer = string.Empty;
            // Success needs both a true result and a non-null user; true with a null user still
            // counts as failure.
            if (AbacusSharpHelper.ProcessUserLogin(_strUser, sPIN, out oUser, out sLer))
            {
                if (oUser != null)
                {
                    bIsLoginOK = true;
                }
            }            
            if (!bIsLoginOK)
            {
                // Makes the PIN error visible when the page re-renders.
                _pinMessageStatus = "visible";
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("password.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.ERROR, "Login failed. Error=" + sLer);
                return false;
            }
            // Attached before any branch so UnlockDevice passes this user on to UnlockSharpDevice.
            oSession.User = oUser;
            if (_isExtrenalLogin)
            {
                // External logins skip fldType handling entirely. The session object is stored
                // under DeviceSession and the browser goes to SharpHome.aspx.
                Session["DeviceSession"] = oSession;
                // Response.Redirect(string) ends the response by throwing ThreadAbortException, so
                // the return after it is normally not reached.
                Response.Redirect("SharpHome.aspx");
                return true;
            }

            string sType = string.Empty;
			if (Request.Form["fldType"] != null)
			{
				sType = Request.Form["fldType"];
			}

			if( sType == string.Empty )
			{
				// A missing or empty fldType behaves like "0", which falls into the final else
				// branch.
				sType = "0";
				MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Pin.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.ERROR, "EMpty Type default to 0");
			}

			// "1" unlocks at once and "2" goes to Quick Select. Any other value, including "0",
			// asks GetNextScreen what follows the Password screen.
			if( sType == "1" )
			{
				//Authorised user, redirect back to MFP..
                if (!UnlockDevice(oSession))
                {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Password.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.ERROR, "Failed to unlock device");
                    // On unlock failure the helper redirects to its error page instead of
                    // re-rendering this one.
                    AbacusSharpHelper.Redirect_OnError(this);
                    return false;
                }
                else
                {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Password.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.INFORMATION, "User=" + oUser.ID + " logged in successfully");
                    return true;
                }
			}
			else if( sType == "2" )
			{
				string sURL = AbacusSharpHelper.GetPageURL( AbacusSessionManager.eAbacusScreen.QuickSelect );
				MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Password.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.INFORMATION, "Redirecting to " + sURL);
				Response.Redirect( sURL );
                return true;
			}
			else
			{
                // Idle means no further screen follows, so the device is unlocked as for type 1;
                // any other action redirects to its next screen.
                AbacusSessionManager.CDeviceAction oAction = AbacusSharpHelper.GetNextScreen(AbacusSessionManager.eAbacusScreen.Password, oSession.Device);
                if (oAction.Action == AbacusSessionManager.eAbacusAction.Idle)
                {
                    if (!UnlockDevice(oSession))
                    {
                        MirrorPlus.FrameWork.LogManagement.LogManager.Trace("password.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.ERROR, "Failed to unlock device");
                        AbacusSharpHelper.Redirect_OnError(this);
                        return false;
                    }
                    else
                    {
                        MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Password.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.INFORMATION, "User=" + oUser.ID + " logged in successfully");
                        return true;
                    }
                }
                else
                {
                    string sURL = AbacusSharpHelper.GetPageURL(oAction.NextScreen);
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("password.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.INFORMATION, "Redirecting to " + sURL);
                    Response.Redirect(sURL);
                    return true;
                }
			}
		}
		#line default
		#line hidden
		
		#line 264 "password.aspx.cs"
		/// <summary>
		/// Passes the session id, the DeviceId request value, application state and the session's
		/// user to UnlockSharpDevice. Request.Params searches query string, form, cookies and
		/// server variables, and yields null if DeviceId is absent. Any exception is logged and
		/// turned into false, so the caller issues the error redirect.
		/// </summary>
		private bool UnlockDevice( AbacusSessionManager.AbacusSharpSession oSession )
		{
            try
            {
                string sSID = Session.SessionID;
                string sDeviceID = Request.Params.Get("DeviceId");
                bool res = AbacusSharpHelper.UnlockSharpDevice(oSession, sDeviceID, sSID, Application, oSession.User);		
		        return (res);
            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("password.UnlockDevice", ex);
                return false;
            }
		}
		#line default
		#line hidden
    }
}

namespace ASP {
    
    
    /// <summary>
    /// Page handler that renders the markup. Its ProcessRequest runs the normal page lifecycle, in
    /// which the inherited Page_Load runs before rendering.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class password_aspx : AbacusAuth.password, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static state shared by all instances. The first constructed page loads the string
        /// resource and file dependency list once.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public password_aspx() {
            this.AppRelativeVirtualPath = "~/password.aspx";
            if ((password_aspx.__initialized == false)) {
                password_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/password.aspx";
                dependencies[1] = "~/password.aspx.cs";
                password_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                password_aspx.__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(password_aspx __ctrl) {
            this.InitializeCulture();
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes fixed markup slices from the string resource between dynamic parts. Each slice
        /// starts where the previous one ended, for example 1034 + 1225 = 2259.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(__w, 0, 1034, true);
            // Chooses which processlogin call the page script makes, based on whether Continue
            // Billing is allowed.
            if (_isContinueOK) {
                __w.Write("\r\n                    processlogin( 0 );\r\n                ");
            }
            else {
                __w.Write("\r\n                    processlogin( 1 );\r\n                ");
            }
            this.WriteUTF8ResourceString(__w, 1034, 1225, true);
            // The user name comes straight from the request, so it is HTML-encoded before writing.
            __w.Write(System.Web.HttpUtility.HtmlEncode(_strUser));
            this.WriteUTF8ResourceString(__w, 2259, 257, true);
            __w.Write(_pinMessageStatus);
            this.WriteUTF8ResourceString(__w, 2516, 6992, true);
            // Extra line breaks pad the sidebar whenever either button group is left out.
            if ((!_isContinueOK || !_isBillAtDesktopOK)) {
                __w.Write("\r\n        <br /><br /><br /><br />\r\n\t");
            }
            if (_isContinueOK) {
                __w.Write("\r\n\t<a href=\"javascript:processlogin(2);\" id=\"btn_review\">\r\n\t\t<span class=\"container\">\r\n\t\t\t<span>\r\n\t\t\t\t<strong>Quick</strong><br />\r\n\t\t\t\tSelect\r\n\r\n\t\t\t</span>\r\n\t\t</span>\r\n\t</a>\r\n\t");
            }
            if (_isContinueOK) {
                __w.Write("\r\n\t<a href=\"#\"  id=\"btn_forward\" onclick=\"javascript:processlogin(0);\">\r\n\t\t<span class=\"container\" style=\"left: 0px; top: 15%\">\r\n\t\t\t<span>\r\n\t\t\t\t<strong>Continue</strong><br />\r\n\t\t\t\tBilling\r\n\t\t\t</span>\r\n\t\t</span>\r\n\t</a>\r\n\t");
            }
            if (_isBillAtDesktopOK) {
                __w.Write("\r\n\t<a href=\"#\" id=\"btn_confirm\" onclick=\"javascript:processlogin(1);\">\r\n\t\t<span class=\"container\">\r\n\t\t\t<span>\r\n\t\t\t\t<strong>Login</strong><br />\r\n\t\t\t\t");
                // External logins show a plain Login label without Bill@desk.
                if (!_isExtrenalLogin) {
                    __w.Write("\r\n\t\t\t\tBill@desk\r\n\t\t\t\t");
                }
                __w.Write("\r\n\t\t\t</span>\r\n\t\t</span>\r\n\t</a>\r\n\t");
            }
            __w.Write("\r\n\r\n</div><!-- end sidebar_links_bottom -->\r\n\r\n</body>\r\n</html>\r\n");
        }
        #pragma warning restore 1591
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The resource pointer must be set before the control tree is built, because the
            // render delegate reads slices from it.
            this.SetStringResourcePointer(password_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(password_aspx.__fileDependencies);
            // Turns on request validation, so the Form and QueryString reads later in Page_Load
            // are checked when they are accessed.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1654595560;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_password_aspx_cdcab7d2 {
        
        /// <summary>
        /// The private constructor means instances come only from the static Create method.
        /// </summary>
        private FastObjectFactory_app_web_password_aspx_cdcab7d2() {
        }
        
        /// <summary>
        /// Returns a fresh page for each call; no instance is cached.
        /// </summary>
        private static object Create_ASP_password_aspx() {
            return new ASP.password_aspx();
        }
    }
}
#pragma warning restore 1591
