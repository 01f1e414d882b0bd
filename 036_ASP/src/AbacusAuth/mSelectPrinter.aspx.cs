/*
 * Lists printers that have a non-empty follow-me driver name, and lets the user pick one, search
 * by text or by location, or in admin mode save a device's coordinates. Page_Load chooses the path
 * from the posted fields and the query string. PopulateList turns GetDeviceList's rows into
 * strPrinterList HTML for the page to render. The admin path sets strSerialNumber and strAdminMsg
 * before calling PopulateList, which reads both to tag the saved device's row, so the save must
 * come first.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Security.Cryptography;
using MirrorPlus.FrameWork.DataAccess;
using AbacusSessionManager;
using Abacus.DataAccess;
using AbacusMFPCommonLib;
using System.Net.Mail;
using System.Net.Sockets;

namespace AbacusAuth
{
    public class mSelectPrinter : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// Accumulated with += per row, so it only ever grows during a request.
        /// </summary>
        public string strPrinterList = string.Empty ;
        /// <summary>
        /// Stays empty unless SaveGeoLocation ran; it then holds the saved or failed note appended
        /// to the matching row.
        /// </summary>
        public string strAdminMsg = string.Empty;
        public bool m_bEnableGPS = false;
        public string strSerialNumber = string.Empty;

        protected System.Web.Profile.DefaultProfile Profile
        {
            get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
        }
        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string strSearch = string.Empty ;
            // A search applies only when serialnumber is posted but empty and searchtext is
            // non-empty. For example, serialnumber "" with searchtext "HP" gives strSearch "HP". A
            // non-empty serialnumber suppresses the search.
            if (Request.Form["serialnumber"] != null &&
                Request.Form["serialnumber"].ToString().Length == 0 &&
                Request.Form["searchtext"] != null &&
                Request.Form["searchtext"].ToString().Length > 0)
            {
                strSearch = Request.Form["searchtext"].ToString();
            }

            string strEnableGPS = ConfigurationManager.AppSettings["EnableGPS"];
            // Case-sensitive: "True" leaves GPS disabled.
            if (strEnableGPS != null && strEnableGPS == "true")
            {
                m_bEnableGPS = true;
            }

            if (Request.Form["adminmode"] != null &&
                Request.Form["adminmode"].ToString() == "true")
            {
                double lat = (Request.Form["lat"] != null)
                    ? System.Convert.ToDouble(Request.Form["lat"].ToString()) : (double)0;
                double lon = (Request.Form["lon"] != null)
                    ? System.Convert.ToDouble(Request.Form["lon"].ToString()) : (double)0;
                strSerialNumber = (Request.Form["serialnumber"] != null)
                    ? Request.Form["serialnumber"].ToString() : "";
                SaveGeoLocation(strSerialNumber, lat, lon);

                // The admin path always lists every device, ignoring any search text, and returns
                // before the choose check.
                PopulateList("");
                return;
            }

            // Selecting needs both the choose query flag and a non-empty serialnumber. If the
            // session has no DeviceSession, nothing is listed and the page renders an empty list.
            if (Request.QueryString["choose"] != null &&
                Request.Form["serialnumber"] != null &&
                Request.Form["serialnumber"].ToString().Length > 0)
            {
                AbacusSharpSession abacus_session = (AbacusSharpSession)Session["DeviceSession"];
                if (abacus_session != null)
                {
                    // Stores the device looked up by the posted serial on the session object and
                    // writes the object back before redirecting.
                    abacus_session.Device = AbacusDataAccessManager.Instance.GetDeviceBySerial(Request.Form["serialnumber"].ToString());
                    Session["DeviceSession"] = abacus_session;
                    // Response.Redirect with one argument ends the response, so the return is
                    // reached only if that does not happen.
                    Response.Redirect("mDocuments.aspx");
                    return;
                }
            }
            else
            {                
                PopulateList(strSearch);
            }
        }

        private void PopulateList(string search)
        {
            // Get print centre list
            DataSet ds = GetDeviceList(search);
            // GetDeviceList returns null when the query throws, so a failed query shows an empty
            // list rather than an error.
            if (ds != null && ds.Tables[0] != null)
            {
                string status;
                string statustext;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    status = "available";
                    statustext = "online - [" + dr["SerialNumber"].ToString() + "]";
                    // CompareTo returns 0 only on an exact match. Because strSerialNumber is empty
                    // outside the admin path, only a row with an empty serial could match then.
                    if (strSerialNumber.CompareTo(dr["SerialNumber"].ToString()) == 0)
                    {
                        statustext += strAdminMsg;
                    }

                    strPrinterList += "<li class=\"spriteBG\"><a href=\"javascript:SubmitDoc('" +
	                        dr["SerialNumber"].ToString() + "');\" onFocus=\"blur();\" class=\"spriteBG\" title=\"" +
	                        dr["PrinterName"].ToString() + "\">" +
	                        dr["PrinterName"].ToString() + "<span class=\"spriteBG " + status + "\">" +
	                        statustext + "</span></a></li>";
                }
            }
        }

        private DataSet GetDeviceList(string search)
        {
            string sqlText = string.Empty ;
            SqlParameter[] parameters = null;

            sqlText += "SELECT Name as PrinterName, SerialNumber, FollowmeDriverName, PrinterCode FROM TR_MasterDeviceList ";
            sqlText += "Where FollowmeDriverName is not null And FollowmeDriverName<>''";
            // Search text starting with "GPS:" switches to a location search. The rest of the text
            // is ignored, and lat and lon come from the posted form fields instead.
            if (search.StartsWith("GPS:"))
            {
                double lat = (Request.Form["lat"] != null) 
                    ? System.Convert.ToDouble(Request.Form["lat"].ToString()) : (double)0;
                double lon = (Request.Form["lon"] != null)
                    ? System.Convert.ToDouble(Request.Form["lon"].ToString()) : (double)0;

// Builds each row's point from its Lon and Lat columns and keeps rows under 5 from the posted
// point. SRID 4326 measures geography distance in metres. Rows with null Lat or Lon give null and
// drop out.
sqlText += " and geography::STPointFromText('POINT(' + CAST([Lon] AS VARCHAR(20)) + ' ' + CAST([Lat] AS VARCHAR(20)) + ')', 4326).STDistance(GEOGRAPHY::Point(@lat, @lon, 4326)) < 5";
                parameters = new SqlParameter[] { new SqlParameter("@lat", lat), new SqlParameter("@lon", lon) };
            }
            else if (search.Length > 0)
            {
                sqlText += " and ( Name like @search or SerialNumber like @search or PrinterCode like @search or FollowmeDriverName like @search )";
                // The term is wrapped in % on both sides, so "HP" matches any of the four columns
                // containing HP anywhere.
                parameters = new SqlParameter[] { new SqlParameter("@search", "%" + search + "%") };
            }
            // With no search, parameters stays null and every qualifying device is listed by name.
            sqlText += " Order By Name";

            string strCS = AbacusSharpHelper.GetCS();
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(strCS, CommandType.Text, sqlText, parameters);
                return ds;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private bool SaveGeoLocation(string serial, double lat, double lon)
        {
            string sqlText = string.Empty;

            // Updates every row whose SerialNumber equals serial; an unknown serial updates
            // nothing and still reports saved.
            sqlText = "UPDATE TR_MasterDeviceList SET ";
            sqlText += "Lat=@lat, ";
            sqlText += "Lon=@lon ";

            sqlText += "Where SerialNumber = @serial";
            // Set before the update so success is the default; the catch overwrites it on failure.
            strAdminMsg = " [Location SAVED]";

            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@lat", lat),
                new SqlParameter("@lon", lon),
                new SqlParameter("@serial", serial)
            };

            string strCS = AbacusSharpHelper.GetCS();
            try
            {
                SqlHelper.ExecuteNonQuery(strCS, CommandType.Text, sqlText, parameters);
            }
            catch (Exception)
            {
                strAdminMsg = " [FAILED TO SAVE]";
            }

            // Always returns true; the outcome is reported only through strAdminMsg.
            return true;
        }
    }
}
