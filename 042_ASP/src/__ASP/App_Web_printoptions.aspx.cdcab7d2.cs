/*
 * Holds a static method that returns a new print options page; its private constructor keeps the
 * holder itself from being created.
 */
namespace __ASP {
    using System.Web;
    
    
    /// <summary>
    /// FastObjectFactory_app_web_printoptions_aspx_cdcab7d2 class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    internal class FastObjectFactory_app_web_printoptions_aspx_cdcab7d2 {
        private FastObjectFactory_app_web_printoptions_aspx_cdcab7d2() {
        }
        
        private static object @Create_ASP_printoptions_aspx() {
            return new global::ASP.printoptions_aspx();
        }
    }
}
