namespace ASP {
    
    
    /// <summary>
    /// eipjoboptions_aspx class
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class eipjoboptions_aspx : global::AbacusAuth.eipjoboptions, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// __initialized static field
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// </remarks>
        private static bool @__initialized;
        
        /// <summary>
        /// __stringResource static field
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// </remarks>
        private static object @__stringResource;
        
        /// <summary>
        /// __fileDependencies static field
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// </remarks>
        private static object @__fileDependencies;
        
        /// <summary>
        /// eipjoboptions_aspx constructor
        /// </summary>
        /// <remarks>
        /// Auto-generated constructor.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public eipjoboptions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/eipjoboptions.aspx";
            if ((global::ASP.eipjoboptions_aspx.@__initialized == false)) {
                global::ASP.eipjoboptions_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/eipjoboptions.aspx";
                dependencies[1] = "~/eipjoboptions.aspx.cs";
                global::ASP.eipjoboptions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.eipjoboptions_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Build() method
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.eipjoboptions_aspx @__ctrl) {
            @__ctrl.EnableEventValidation = true;
            @__ctrl.EnableViewStateMac = true;
            @__ctrl.ViewStateEncryptionMode = global::System.Web.UI.ViewStateEncryptionMode.Never;
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// @__Render__control1() method
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html>\r\n" +
                    "\t<head>\r\n\t\t<title>Print Options</title> \r\n\t\t<link href=\"");
            @__w.Write(global::System.Configuration.ConfigurationManager.AppSettings["WidgetRoot"]);
            @__w.Write("xrx_widgets/XRXWidgets.css\" type=\"text/css\" rel=\"stylesheet\" />\r\n" +
                    "\t\t<script type=\"text/javascript\" src=\"");
            @__w.Write(global::System.Configuration.ConfigurationManager.AppSettings["WidgetRoot"]);
            this.WriteUTF8ResourceString(@__w, 0, 1923, true);
            @__w.Write(global::System.Web.HttpUtility.HtmlAttributeEncode(this._CurrentUser));
            @__w.Write("\" />\r\n         <input type=\"hidden\" name=\"selected_data\" id=\"selected_data\" value" +
                    "=\"");
            @__w.Write(global::System.Web.HttpUtility.HtmlAttributeEncode(this.Request.Form["selected_data"]));
            @__w.Write("\" />\r\n        <input type=\"hidden\" name=\"deviceserial\" id=\"deviceserial\" value=\"" +
                    "");
            @__w.Write(global::System.Web.HttpUtility.HtmlAttributeEncode(this._DeviceSerial));
            @__w.Write("\" />\r\n         <input type=\"hidden\" name=\"user_name\" id=\"user_name\" value=\"");
            @__w.Write(global::System.Web.HttpUtility.HtmlAttributeEncode(this.Request.Form["user_name"]));
            this.WriteUTF8ResourceString(@__w, 1923, 1821, true);
            if ((this._enable_copies == false)) {
                @__w.Write(" disabled=\"disabled\" ");
            }
            @__w.Write(" >\t\t\r\n\t\t\t\t\t</div> \r\n\t\t\t\t\r\n\t\t\t\t\t<div class=\"spinboxcommandbutton\"> \r\n\r\n\t" +
                    "\t\t\t\t</div> \r\n\t\t\t\t\t</td>\r\n\t\t\t\t<td width=\"25%\">\r\n\t\t\t\t\t<select class=\"xrx:ra" +
                    "dio\"  id=\"chkDuplex\"  name=\"chkDuplex\"  ");
            if ((this._enable_duplex == false)) {
                @__w.Write(" disabled=\"disabled\" ");
            }
            this.WriteUTF8ResourceString(@__w, 3744, 277, true);
            if ((this._enable_staple == false)) {
                @__w.Write(" disabled=\"disabled\" ");
            }
            this.WriteUTF8ResourceString(@__w, 4021, 257, true);
            if ((this._enable_color == false)) {
                @__w.Write(" disabled=\"disabled\" ");
            }
            this.WriteUTF8ResourceString(@__w, 4278, 598, true);
        }
        
        /// <summary>
        /// FrameworkInitialize() method
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.eipjoboptions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.eipjoboptions_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// GetTypeHashCode() method
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 492426376;
        }
        
        /// <summary>
        /// ProcessRequest() method
        /// </summary>
        /// <remarks>
        /// Auto-generated method.
        /// </remarks>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
