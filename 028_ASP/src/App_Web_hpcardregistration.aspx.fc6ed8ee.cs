/// <summary>
/// Serves a page that reads card data from the query string, plus the caller's address and a UI
/// context header, logs that the request arrived, and writes these values into the page's script
/// and markup. Page_Load fills three string fields that the derived page class reads while
/// rendering, so loading has to finish before rendering starts. Rendering writes slices of one
/// shared string resource, with the encoded values and a keyboard-layout snippet, chosen by
/// isQWERTYEnabled, placed between them. The first instance loads static state that every later
/// instance reuses.
/// </summary>
public class HPAgents_HPCardRegistration : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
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
    protected void Page_Load(object sender, System.EventArgs e) {
            try {
                // The ?? fallbacks keep each field non-null, so the catch block's Length read
                // cannot fail on a missing value.
                this._cardData = Request.QueryString["carddata"] ?? string.Empty;
                this._remoteIP = Request.Params["REMOTE_ADDR"] ?? string.Empty;
                this._hpUIContextID = Request.Params["HTTP_OXPD.UICONTEXTID"] ?? string.Empty;
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace(("HPCardRegistration -> page load.. new request arrived from ip=" 
                                + (this._remoteIP + (", carddata length=" 
                                + (this._cardData.Length + (", uicontextid=" + this._hpUIContextID))))), MirrorPlus.FrameWork.LogManagement.TraceCategoryType.INFORMATIONAL);
            }
            catch (System.Exception exc) {
                // Fields not yet assigned still hold their string.Empty initial values, so a
                // failure before card data is read logs a length of 0.
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace(("FAILED -> HPCardRegistration -> page load.. new request arrived from ip=" 
                                + (this._remoteIP + (", carddata length=" + this._cardData.Length))), exc);
            }

    }

    public string _remoteIP = string.Empty;

    /// <summary>
    /// Chooses which keyboard snippet rendering writes: true shows the QWERTY block and hides the
    /// number pad.
    /// </summary>
    public bool isQWERTYEnabled = true;

    public string _cardData = string.Empty;

    public string _hpUIContextID = string.Empty;
}
namespace ASP {
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class hpagents_hpcardregistration_aspx : global::HPAgents_HPCardRegistration, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hpagents_hpcardregistration_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/HPAgents/HPCardRegistration.aspx";
            // Only the first instance reads the string resource and the dependency list into
            // static fields, and later instances reuse them.
            if ((ASP.hpagents_hpcardregistration_aspx.@__initialized == false)) {
                ASP.hpagents_hpcardregistration_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/HPAgents/HPCardRegistration.aspx";
                dependencies[1] = "~/HPAgents/HPCardRegistration.aspx.cs";
                ASP.hpagents_hpcardregistration_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.hpagents_hpcardregistration_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.hpagents_hpcardregistration_aspx @__ctrl) {
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // The resource slices follow each other: 0+1319 ends at 1319, 1319+5823 = 7142,
            // 7142+1329 = 8471 and 8471+15078 = 23549, so they cover offsets 0 to 23549, with the
            // dynamic values written at the joins.
            this.WriteUTF8ResourceString(@__w, 0, 1319, true);
            // Values placed inside script string literals are JavaScript-encoded, so quotes and
            // backslashes in them are escaped. The literals written between them close one string
            // and open the next variable.
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(this._remoteIP));
            @__w.Write("\";\r\n    var cardData = \"");
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(this._cardData));
            @__w.Write("\";\r\n    var uiContextID = \"");
            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(this._hpUIContextID));
            this.WriteUTF8ResourceString(@__w, 1319, 5823, true);
            
            // Both branches end with "//", so the resource text written next begins inside a
            // JavaScript line comment. In the false branch both display lines are themselves
            // commented out.
            if (isQWERTYEnabled) {
                
            @__w.Write("\r\n                _ge(\'qwerty_one\').style.display = \'\';\r\n                _ge(\'numb" +
                    "er_pad_one\').style.display = \'none\';\r\n            //");
            }
            else {
                
            @__w.Write("\r\n            //    _ge(\'number_pad_one\').style.display = \'\';\r\n            //    " +
                    "_ge(\'qwerty_one\').style.display = \'none\';\r\n            //");
            }
            this.WriteUTF8ResourceString(@__w, 7142, 1329, true);
            // Card data appears a second time here, in markup rather than script, so it is
            // HTML-encoded instead.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(this._cardData));
            this.WriteUTF8ResourceString(@__w, 8471, 15078, true);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points the page at the resource loaded in the constructor. The render method reads
            // its slices from it by offset.
            this.SetStringResourcePointer(ASP.hpagents_hpcardregistration_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.hpagents_hpcardregistration_aspx.@__fileDependencies);
            // Turns on request validation, so the query string read in Page_Load can throw for
            // input that looks dangerous, and Page_Load's catch logs that failure.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 2103191765;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    
    
    internal class FastObjectFactory_app_web_hpcardregistration_aspx_fc6ed8ee {

        private FastObjectFactory_app_web_hpcardregistration_aspx_fc6ed8ee() {
        }
        private static object @Create_ASP_hpagents_hpcardregistration_aspx() {
            // Builds a new page on each call. Its constructor repeats the static setup only when
            // no earlier instance has done it.
            return new ASP.hpagents_hpcardregistration_aspx();
        }
    }
}
