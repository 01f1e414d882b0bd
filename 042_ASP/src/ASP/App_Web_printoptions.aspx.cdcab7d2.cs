/*
 * Renders the print options form on top of the PrintOptions base page. The first constructor call
 * loads a shared string resource and a file dependency list into static fields, and later
 * instances reuse them. FrameworkInitialize points each instance at that resource and installs the
 * render delegate. The render method writes slices of the resource, mixed with script calls and
 * hidden inputs chosen by the flags that the base class sets in Page_Load.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// printoptions_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class printoptions_aspx : global::AbacusAuth.PrintOptions, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the resource and dependencies have been stored, so later instances skip loading
        /// them again.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public printoptions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/PrintOptions.aspx";
            if ((ASP.printoptions_aspx.@__initialized == false)) {
                ASP.printoptions_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/PrintOptions.aspx";
                dependencies[1] = "~/PrintOptions.aspx.cs";
                ASP.printoptions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.printoptions_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.printoptions_aspx __ctrl) {
            __ctrl.EnableEventValidation = false;
            __ctrl.EnableViewStateMac = true;
            __ctrl.ViewStateEncryptionMode = System.Web.UI.ViewStateEncryptionMode.Never;
            this.InitializeCulture();
            // The page is drawn by this delegate, which writes markup directly rather than
            // rendering child controls.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The resource slices are contiguous, so each offset is the previous offset plus its
            // length: 0+3135=3135, 3135+938=4073, and so on up to 7968+997=8965. A slice that is
            // skipped leaves a gap in the output but not in the offsets.
            this.WriteUTF8ResourceString(@__w, 0, 3135, true);
            // Each option that is enabled adds a script call that sets up its widget; an option
            // that is disabled adds nothing here.
            if (this._enable_color) {
@__w.Write("\r\n            initradiogroup('divRadioColor');\r\n            ");
;
}
            if (this._enable_duplex) {
@__w.Write("\r\n            initradiogroup2('divRadioDuplex');\r\n            ");
;
}
            if (this._enable_staple) {
@__w.Write("\r\n            initradiogroup3('divRadioStaple');\r\n            ");
;
}
            if (this._enable_copies) {
@__w.Write("            \r\n            initupdown('plus_minus_widget_one');\r\n            ");
;
}
            this.WriteUTF8ResourceString(@__w, 3135, 938, true);
// Posted values are attribute-encoded before they go inside value attributes, so a quote in the
// input cannot close the attribute.
@__w.Write(global::System.Web.HttpUtility.HtmlAttributeEncode(Request.Form["selected_data"]));
@__w.Write("\" />\r\n<input type=\"hidden\" name=\"operation\" id=\"operation\" value=\"");
@__w.Write(global::System.Web.HttpUtility.HtmlAttributeEncode(Request.Form["operation"]));
@__w.Write("\" />\r\n<input type=\"hidden\" name=\"usr\" id=\"usr\" value=\"");
@__w.Write(global::System.Web.HttpUtility.HtmlAttributeEncode(this.m_User));
            this.WriteUTF8ResourceString(@__w, 4073, 627, true);
// Written without encoding; Page_Load only ever sets this to the digits of a count, and otherwise
// it stays empty.
@__w.Write(this._strDocumentCount);
@__w.Write(") Selected</td>\r\n\t\t\t\t\t\t<td>&nbsp;</td>\r\n\t\t\t\t\t\t<td>&nbsp;</td>\r\n\t\t\t\t\t</tr>\r\n\t\t\t\t\t");
            // The color chooser is shown only when color is allowed and black and white is not
            // forced. Otherwise a hidden clrVal posts "no" when black and white is forced and
            // "default" when it is not.
            if ((this._enable_color && (this._force_bw_only == false))) {
                this.WriteUTF8ResourceString(@__w, 4700, 822, true);
            }
            else {
@__w.Write("\r\n\t\t\t\t\t    <input type=\"hidden\" name=\"clrVal\" id=\"clrVal\" value=\"");
                if ((this._force_bw_only == true)) {
@__w.Write("no");
                }
                else {
@__w.Write("default");
                }
@__w.Write("\" />\r\n                    ");
            }
            // Works the same way for duplex: either the chooser is shown, or a hidden dupVal posts
            // "yes" when duplex is forced and "default" otherwise.
            if ((this._enable_duplex && (this._force_duplex_only == false))) {
                this.WriteUTF8ResourceString(@__w, 5522, 856, true);
            }
            else {
@__w.Write("\r\n\t\t\t\t\t    <input type=\"hidden\" name=\"dupVal\" id=\"dupVal\" value=\"");
                if ((this._force_duplex_only == true)) {
@__w.Write("yes");
                }
                else {
@__w.Write("default");
                }
@__w.Write("\" />   \r\n\t\t\t\t\t");
            }
            if (this._enable_staple) {
                this.WriteUTF8ResourceString(@__w, 6378, 834, true);
            }
            else {
// With stapling off, the form still posts stapVal, with the value "no".
@__w.Write("\r\n\t\t\t\t\t    <input type=\"hidden\" name=\"stapVal\" id=\"stapVal\" value=\"no\" />\r\n\t\t\t\t\t");
            }
            if (this._enable_copies) {
                this.WriteUTF8ResourceString(@__w, 7212, 756, true);
            }
            else {
// When the copies widget is hidden, a quantity of 1 is posted.
@__w.Write("\r\n\t\t\t\t\t    <input type=\"hidden\" class=\"hidden_marker\" name=\"print_quantity\" id=\"print_quantity\" value=\"1\" />\r\n\t\t\t\t\t");
            }
            this.WriteUTF8ResourceString(@__w, 7968, 997, true);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points this instance at the resource that the constructor loaded once; the render
            // method reads slices of it by offset.
            this.SetStringResourcePointer(ASP.printoptions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.printoptions_aspx.@__fileDependencies);
            // Turns on request validation, so form values are checked when they are read later,
            // including during rendering.
            this.Request.ValidateInput();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1183531776;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
