/*
 * Reads the client's address and a UI context ID from the request into public fields when the page
 * loads, and logs any failure.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MirrorPlus.FrameWork.LogManagement;

public partial class HPAgents_Default : System.Web.UI.Page
{
    public string _remoteIP = String.Empty;
    public string _hpUIContextID = String.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // A missing key gives null from Request.Params, so both fields fall back to empty
            // strings.
            _remoteIP = Request.Params["REMOTE_ADDR"] ?? String.Empty;
            _hpUIContextID = Request.Params["HTTP_OXPD.UICONTEXTID"] ?? String.Empty;
        }
        catch (Exception exc)
        {
            // If reading the address failed, the logged ip is empty.
            LogManager.Trace("FAILED -> HPBlockDeviceUI -> page load.. new request arrived from ip=" + _remoteIP, exc);
        }
    }
}
