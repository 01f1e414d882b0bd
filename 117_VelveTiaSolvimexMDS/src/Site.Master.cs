/*
 * Master page code-behind with an empty Page_Load; the shared layout and content placeholders come
 * from markup, and no server logic runs here.
 */
using VelveTia.Business;
using VelveTia.Entity;
using VelveTia.SolvimexMDS.Common;
using VelveTia.SolvimexSDK4._0._1.Proxy;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace VelveTia.SolvimexMDS
{
    public partial class Site : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
