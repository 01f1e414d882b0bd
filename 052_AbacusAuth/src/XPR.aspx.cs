/*
 * Handles page load: reads the widget root from app settings, takes the user name, device serial
 * and debug flag from the query string (optionally looking the user up by client address first),
 * then builds into _strPageData an HTML table whose body holds only a progress image.
 */
using System;
using System.Web;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.SqlClient;

namespace AbacusAuth
{
public partial class XPR : System.Web.UI.Page
{
    public string _strPageData = string.Empty;
    public string m_User = string.Empty;
	public string m_Serial = string.Empty;
    public bool _enable_delete = true;

    public string _deviceSerialNumber = "";
    /// <summary>
    /// Replaced on every load by the WidgetRoot app setting, so this default never survives
    /// Page_Load.
    /// </summary>
    public string _widgetRoot = "https://127.0.0.1";
    public string _userName = "";
    public string _errorNumber = "";
    public bool _enable_print_options;
    public bool _enable_preview;
    public int _pagesize = 5;
    public bool bIsObrefenDevice;
    public bool _isDebugMode;
    public bool _isServerUser;
    public int _maxpages;

    private void CheckForObrefenDevice()
    {
        // A missing WidgetRoot key leaves _widgetRoot null.
        _widgetRoot = ConfigurationManager.AppSettings["WidgetRoot"];
    }
	
	protected void Page_Load(object sender, EventArgs e)
    {
	CheckForObrefenDevice();
	
	//Seed to allow for local server testing..
	if (Request.QueryString["serveruser"] != null)
	{
		// Only the exact, case-sensitive value "true" takes this path.
		if (Request.QueryString["serveruser"].ToString().CompareTo("true") == 0)
		{
			string hostAddress = this.Context.Request.UserHostAddress;
			// The lookup is keyed by the client's address; _isServerUser is set only when it
			// yields a non-empty name.
			ServerSimulator.SharedState _objSharedState = new ServerSimulator.SharedState(hostAddress);
			_userName = _objSharedState.getUserName();
			if (_userName.Length > 0)
			{
				_isServerUser = true;
			}
		}
	}
	
	// Runs after the serveruser branch, so a User parameter replaces that name while _isServerUser
	// keeps its value.
	if (Request.QueryString["User"] != null)
	{
         _userName = Request.QueryString["User"];
	}
	if (Request.QueryString["Serial"] != null)
	{
         _deviceSerialNumber = Request.QueryString["Serial"];
	}
	if (Request.QueryString["DebugMode"] != null && Request.QueryString["DebugMode"] == "true")
	{
	        _isDebugMode = true;
	}
	
	     // Assigns rather than appends, so each load starts the markup afresh.
	     _strPageData = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
         _strPageData += "<thead>";
         _strPageData += "<th>&nbsp;</th>";
         _strPageData += "<th>Document</th>";
         _strPageData += "<th>Color</th>";
         _strPageData += "<th class='header_corner_tr'>Pages</th>";
         _strPageData += "</tr>";
         _strPageData += "</thead>";
         _strPageData += "<tbody id='tdb_userdata'>";
         _strPageData += "<td colspan=4><img src='_lib/pw_img/progress_flower.gif' width='32' height='32' border='0' /></th>";
         _strPageData += "</tr>";
         _strPageData += "</tbody>";
         _strPageData += "</table>";

    }
}
}
