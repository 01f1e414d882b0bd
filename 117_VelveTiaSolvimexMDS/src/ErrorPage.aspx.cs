/*
 * Code-behind for an error page that shows its markup only; Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VelveTia.SolvimexMDS
{
    /// <summary>
    /// 描述：ErrorPage
    /// </summary>
    public partial class ErrorPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
