/*
 * Runs the notes entry step of a device session. On load, the page first checks whether the device
 * marks the user notes field as optional. Then, if the request carries a field type, it saves the
 * submitted notes into the session user's billing information. After saving, it either redirects
 * to the next configured screen or unlocks the device. The optional flag from the first step is
 * read later by the render method to decide whether to write a Skip link, and the page class sets
 * up its shared string resource and file dependencies once for all instances.
 */
namespace AbacusAuth {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    
    public class notestext : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// False by default on each page instance; only ProcessScreenFlags sets it during
        /// Page_Load, and the render method reads it afterwards.
        /// </summary>
        public bool _isSkipOK;
        
        /// <summary>
        /// Casts the context profile, so an InvalidCastException results if the configured profile
        /// is not a DefaultProfile.
        /// </summary>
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
        
        protected void Page_Load(object sender, EventArgs e) {
            // Runs first so that _isSkipOK is already decided for rendering, even when
            // ProcessRequest returns early.
            this.ProcessScreenFlags();
            
            this.ProcessRequest();
        }
        
        private void ProcessScreenFlags() {
            // Without a session the skip flag stays false, so no Skip link is rendered.
            AbacusSessionManager.AbacusSharpSession sessionCtx = AbacusSharpHelper.GetSharpSessionBasedOnRequest(this.Request);
            
            if ((sessionCtx == null)) {
                global::MirrorPlus.FrameWork.LogManagement.LogManager.Trace("notes.MoveToNextScreen", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Error, "No device avalible in session");
                return;
            }
            
            if ((sessionCtx.Device != null)) {
                AbacusMFPCommonLib.FieldConfiguration fld = null;
                fld = sessionCtx.Device.GetFiled(AbacusMFPCommonLib.eAbacusItemType.UserNotes);
                
                // Only the exact lowercase string "optional" enables skipping; any other
                // validation value, or a missing field, leaves the flag false.
                if (((fld != null) 
                            && (fld.Validation == "optional"))) {
                    this._isSkipOK = true;
                }
            }
        }
        
        private void ProcessRequest() {
            try {
                string fromKeypadOrOptions = string.Empty;
                
                if ((this.Request.QueryString["fldType"] != null)) {
                    fromKeypadOrOptions = this.Request.QueryString["fldType"];
                }
                
                // An absent or empty fldType means the page is only being shown, so nothing is
                // saved and no navigation happens; any non-empty value goes on to the save step.
                if ((fromKeypadOrOptions == string.Empty)) {
                    return;
                }
                
                string notesTxtValue = string.Empty;
                
                // A missing notes_value leaves the empty string, which then overwrites any earlier
                // notes.
                if ((this.Request.QueryString["notes_value"] != null)) {
                    notesTxtValue = this.Request.QueryString["notes_value"];
                }
                
                AbacusSessionManager.AbacusSharpSession sessionCtx = AbacusSharpHelper.GetSharpSessionBasedOnRequest(this.Request);
                
                if ((sessionCtx == null)) {
                    global::MirrorPlus.FrameWork.LogManagement.LogManager.Trace("notes.ProcessRequest", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Warming, "No device in session");
                    return;
                }
                
                // If User or BillingInfo is null, the resulting exception is caught and logged
                // below, and the page neither redirects nor unlocks.
                sessionCtx.User.BillingInfo.Notes = notesTxtValue;
                
                // The next step is looked up from the device configuration relative to the notes
                // screen; any action other than GoToScreen ends the flow by unlocking the device.
                AbacusSessionManager.CDeviceAction nextScreen = AbacusSharpHelper.GetNextScreen(AbacusSessionManager.eAbacusScreen.NotesAccessCodeEntry, sessionCtx.Device);
                if ((nextScreen.Action == AbacusSessionManager.eAbacusAction.GoToScreen)) {
                    string getPageURL = AbacusSharpHelper.GetPageURL(nextScreen.NextScreen);
                    this.DisplayNextScreen(getPageURL);
                }
                else {
                    this.UnlockDevice(sessionCtx);
                }
            }
            catch (System.Exception ex) {
                global::MirrorPlus.FrameWork.LogManagement.LogManager.Trace("notestext.ProcessRequest", ex);
            }
        }
        
        /// <summary>
        /// Reads the device id from Request.Params, which searches the query string, form, cookies
        /// and server variables. Returns the helper's result, or false after logging an exception.
        /// </summary>
        private bool UnlockDevice(AbacusSessionManager.AbacusSharpSession oSession) {
            try {
                string sessionId = this.Session.SessionID;
                string strDeviceID = this.Request.Params.Get("DeviceId");
                
                return AbacusSharpHelper.UnlockSharpDevice(oSession, strDeviceID, sessionId, this.Application, oSession.User);
            }
            catch (System.Exception ex) {
                global::MirrorPlus.FrameWork.LogManagement.LogManager.Trace("notestext.UnlockDevice", ex);
                return false;
            }
        }
        
        private void DisplayNextScreen(string strURL) {
            // An empty URL is logged and no redirect happens, so the current page renders as
            // usual.
            if ((strURL == string.Empty)) {
                global::MirrorPlus.FrameWork.LogManagement.LogManager.Trace("notestext.DisplayNextScreen", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Error, "Page uRl is null");
                return;
            }
            
            global::MirrorPlus.FrameWork.LogManagement.LogManager.Trace("notestext.DisplayNextScreen", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Warming, "--redirecting the page to url" + strURL);
            
            Response.Redirect(strURL);
        }
    }
}

namespace ASP {
    using System;
    using System.Security.Cryptography;
    using System.Resources;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    using System.Web;
    using System.Web.Profile;
    using AbacusSessionManager;
    using AbacusMFPCommonLib;

    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class notestext_aspx : AbacusAuth.notestext, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static and shared by every instance; the constructor loads the resource and dependency
        /// fields only while this is false, so the work happens once per application domain.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public notestext_aspx() {
            this.AppRelativeVirtualPath = "~/notestext.aspx";
            // The check and set are not locked, so two first requests may both load the same
            // values; the later assignment simply replaces the earlier one.
            if ((ASP.notestext_aspx.@__initialized == false)) {
                ASP.notestext_aspx.@__stringResource = this.ReadStringResource();
                ASP.notestext_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                            "~/notestext.aspx",
                            "~/notestext.aspx.cs"});
                ASP.notestext_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.notestext_aspx @__ctrl) {
            this.InitializeCulture();
            // Rendering goes through this delegate rather than child controls, so all markup comes
            // from the render method below.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Writes the leading part of the page from the shared string resource, from offset 0
            // for 9380 bytes, before the conditional Skip link.
            this.WriteUTF8ResourceString(@__w, 0, 9380, true);
            
 // Writes the Skip link only when ProcessScreenFlags found the notes field optional.
 if ((_isSkipOK)) 
            { 
            @__w.Write("\r\n\t<a href=\"javascript:processrequest(1);\" id=\"btn_confirm\">\r\n\t\t<span class=\"co" +
                    "ntainer\">\r\n\t\t\t<span>\r\n\t\t\t\t<strong>Skip</strong><br />\r\n\t\t\t\tSkip\r\n\t\t\t</span" +
                    ">\r\n\t\t</span>\r\n\t</a>\r\n\t");
            
}

            // These closing tags are written on every request, whether or not the Skip link was
            // shown.
            @__w.Write("\r\n\r\n</div><!-- end sidebar_links_bottom -->\r\n\r\n</body>\r\n</html>\r\n");
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The resource pointer is set before the control tree is built, because the render
            // delegate installed there reads from this resource.
            this.SetStringResourcePointer(ASP.notestext_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.notestext_aspx.@__fileDependencies);
            // Enables request validation, so later reads of request collections such as the query
            // string are checked for potentially dangerous input.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1252864441;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    using System;
    
    
    
    
    //*****************************************************************************
    //Runtime generated factory type used to avoid reflection while creating pages
    //*****************************************************************************
    
    internal class FastObjectFactory_app_web_notestext_aspx_cdcab7d2 {
        
        /// <summary>
        /// The private constructor keeps the type from being instantiated; it is only used through
        /// its static method.
        /// </summary>
        private FastObjectFactory_app_web_notestext_aspx_cdcab7d2() {
        }
        
        private static object Create_ASP_notestext_aspx() {
            return new ASP.notestext_aspx();
        }
    }
}
