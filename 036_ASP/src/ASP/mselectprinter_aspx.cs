/*
 * Renders the mobile "Select Printer" page by streaming fixed markup from a shared resource block
 * and splicing in values that the page class computed in Page_Load. The constructor fills the
 * static resource and dependency fields once, and every later instance reuses them.
 * FrameworkInitialize binds that resource, installs the render delegate and turns on request
 * validation. At render time __Render__control1 writes the resource in three contiguous slices.
 * Between them it inserts the optional GPS link, the adminmode flag in the form action and hidden
 * field, and strPrinterList.
 */
namespace ASP {
    using System.Data.SqlTypes;
    using System.Diagnostics;
    using System.Net.Mail;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Security.Cryptography;
    using MirrorPlus.FrameWork.DataAccess;
    using AbacusSessionManager;
    using Abacus.DataAccess;
    using AbacusMFPCommonLib;
    using System.Data.SqlClient;
    
    [CompilerGlobalScopeAttribute()]
    public class mselectprinter_aspx : AbacusAuth.mSelectPrinter, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first constructor run, so the resource read and dependency setup happen
        /// once per application domain rather than per request.
        /// </summary>
        private static bool @__initialized;

        private static object @__stringResource;

        private static object @__fileDependencies;

        [DebuggerNonUserCodeAttribute()]
        public mselectprinter_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/mSelectPrinter.aspx";
            // The flag is checked without a lock, so every instance after the first skips straight
            // to the per-request settings below.
            if ((ASP.mselectprinter_aspx.@__initialized == false)) {
                global::ASP.mselectprinter_aspx.@__stringResource = this.ReadStringResource();
                // Both the markup file and its code file are registered, so a change to either one
                // invalidates the page.
                dependencies = new string[2];
                dependencies[0] = "~/mSelectPrinter.aspx";
                dependencies[1] = "~/mSelectPrinter.aspx.cs";
                global::ASP.mselectprinter_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.mselectprinter_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.mselectprinter_aspx @__ctrl) {
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The three resource slices are contiguous: 0 plus 5791 gives 5791, and 5791 plus 541
            // gives 6332, where the last slice of 1109 starts.
            this.WriteUTF8ResourceString(@__w, 0, 5791, true);
            
            #line 8 "mselectprinter_aspx.cs"

            // m_bEnableGPS is set in Page_Load only when the EnableGPS app setting is exactly
            // "true".
            if (base.m_bEnableGPS)
            {

            
            #line default
            #line hidden
            @__w.Write("<a href=\"javascript:geoSet();\" style=\"left:8px;top:8px;position:absolute;\">GPS</a>");
            
            #line 10 "mselectprinter_aspx.cs"

            }

            
            #line default
            #line hidden
            // The form posts back to this page with choose=1, which Page_Load uses to treat a
            // non-empty serialnumber as a device selection.
            @__w.Write("\r\n    \t<a href=\"mLogin.aspx?logout=true\" onFocus=\"blur();\" class=\"logout\">L" +
                    "ogout</a>\r\n    \t<h1 class=\"title\">Select Printer</h1>\r\n  \t</heade" +
                    "r>\r\n\t<form id=\"Form1\" method=\"post\" action=\"mSelectPrinter.aspx?choose=1");
            
            #line 15 "mselectprinter_aspx.cs"
 // Any adminmode query value counts, even an empty one, because only its presence is tested.
 if (Request.QueryString["adminmode"] != null) { 
            
            #line default
            #line hidden
            @__w.Write("&adminmode=true");
            
            #line 15 "mselectprinter_aspx.cs"
 } 
            
            #line default
            #line hidden
            // The hidden adminmode field carries "true" only when the query had adminmode.
            // Page_Load tests the posted field for exactly "true" to take the save-location path.
            @__w.Write("\">\r\n    <input type=\"hidden\" id=\"serialnumber\" name=\"serialnumber\" value=\"" +
                    "\" />\r\n    <input type=\"hidden\" id=\"searchtext\" name=\"searchtext\" v" +
                    "alue=\"\" />\r\n    <input type=\"hidden\" name=\"adminmode\" id=\"adminmode" +
                    "\" value=\"");
            
            #line 18 "mselectprinter_aspx.cs"
 if (Request.QueryString["adminmode"] != null) { 
            
            #line default
            #line hidden
            @__w.Write("true");
            
            #line 18 "mselectprinter_aspx.cs"
 } 
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 5791, 541, true);
            
            #line 35 "mselectprinter_aspx.cs"
// strPrinterList is already-built list-item HTML from PopulateList, written as is. It is empty
// when no query ran or no rows matched.
__w.Write(strPrinterList);
            
            #line default
            #line hidden
            this.WriteUTF8ResourceString(@__w, 6332, 1109, true);
        }
        
        [DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must follow base.FrameworkInitialize and come before rendering, since
            // WriteUTF8ResourceString reads from this pointer.
            this.SetStringResourcePointer(ASP.mselectprinter_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.mselectprinter_aspx.@__fileDependencies);

            #line 1 "mselectprinter_aspx.cs"
            // After this, reading Form or QueryString values that look like markup throws
            // HttpRequestValidationException, including the reads in Page_Load.
            this.Request.ValidateInput();
            
            #line default
            #line hidden
        }

        [DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 2103191765;
        }
        
        [DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    using System.Data.SqlTypes;
    using System.Diagnostics;
    using System.Net.Mail;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Security.Cryptography;
    using MirrorPlus.FrameWork.DataAccess;
    using AbacusSessionManager;
    using Abacus.DataAccess;
    using AbacusMFPCommonLib;
    using System.Data.SqlClient;
    
    /// <summary>
    /// Creates page instances through a plain constructor call; its private constructor means it is
    /// never instantiated itself.
    /// </summary>
    internal class @FastObjectFactory_app_web_mselectprinter_aspx_cdcab7d2 {
        
        private @FastObjectFactory_app_web_mselectprinter_aspx_cdcab7d2() {
        }
        
        private static object @Create_ASP_mselectprinter_aspx() {
            return new ASP.mselectprinter_aspx();
        }
    }
}
