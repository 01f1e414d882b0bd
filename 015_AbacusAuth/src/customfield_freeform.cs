/*
 * Adds typed accessors to the page. Profile casts the current context's profile to DefaultProfile,
 * and ApplicationInstance casts the running application object to the global_asax class.
 */
namespace AbacusAuth {
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    ///customfield_freeform 的默认会话状态行为。
    ///</summary>
    /// <remarks>
    ///使用此类可以支持个人化以及在 web.config 的 profile 
    ///节点中定义的默认个人化数据。在此类中访问成员会自动
    ///访问依据当前登录名和 Web 应用程序名相关联的个
    ///人化数据。
    /// </remarks>
    public partial class customfield_freeform {
        
        /// <summary>
        /// The cast throws InvalidCastException if the context profile is of some other type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
