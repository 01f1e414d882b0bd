/*
 * Builds an HTML list of a user's stored print jobs, optionally filtered by a posted search term.
 * Page_Load reads a device serial cookie, takes the user and device from the "DeviceSession"
 * session object, and fetches that user's job store. It then hands the data set to BuildHTML,
 * whose row filter is escaped by EscapeLikeValue. Results are left in public fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AbacusSessionManager;
using Abacus.DataAccess;

namespace AbacusAuth
{
	/// <summary>
	/// Summary description for mDocuments.
	/// </summary>
   public partial class mDocuments : System.Web.UI.Page
	{
		#region Data Members
      public string strSerialNumber = string.Empty;
      public string strJobList = string.Empty;
      private string strUser = string.Empty;
      public bool bSerialLocked;
#endregion
		#region Event Handlers
      protected void Page_Load(object sender, System.EventArgs e)
      {
         HttpCookie cookie;

         // bSerialLocked becomes true only when the cookie exists and holds a non-empty value;
         // otherwise it keeps its default of false.
         if ( this.Request.Cookies["DeviceSerialNumber"] != null )
         {
            cookie = Request.Cookies["DeviceSerialNumber"];
            if ( cookie.Value != null && cookie.Value.Length > 0 )
            {
               bSerialLocked = true;
            }
         }
            
         AbacusSessionManager.AbacusSharpSession dev_session = (AbacusSharpSession)Session["DeviceSession"];

         string searchtext = "";
         if (Request.Form["searchtext"] != null)
            searchtext = Request.Form["searchtext"].ToString();

         // With no device session, strUser stays empty and the job store is still queried with an
         // empty user ID.
         if (dev_session != null)
         {
            if (dev_session.User != null)
               strUser = dev_session.User.ID;
            if (dev_session.Device != null)
               strSerialNumber = dev_session.Device.SerialNumber;
         }

         string userCostCentre = String.Empty;
         DataSet ds = AbacusDataAccessManager.Instance.GetJobStoreForUser(strUser, out userCostCentre);

         // Only the first table of the returned set is rendered.
         if (ds != null && ds.Tables[0] != null)
            strJobList = BuildHTML(ds, searchtext);
      }

      private string BuildHTML(DataSet ds, string strSearch)
      {
         string docList = string.Empty;

         try
         {
            DataRow[] rows;
            string strQuery = "";
            if (strSearch.Length > 0) {
               // Wildcards on both sides make this match any docname containing the term, e.g.
               // "rep" matches "Q1 report".
               strQuery = "docname like '%" + EscapeLikeValue(strSearch) + "%'";
               rows = ds.Tables[0].Select(strQuery);
            } else {
               rows = ds.Tables[0].Select();
            }
            int nDocs = rows.Length;
            int cnt = 0;
            foreach (DataRow row in rows)
            {
               string strDocName  = row["docname"].ToString();
               // Any row whose numeric columns fail to parse jumps to the outer catch, so only the
               // rows appended before it are returned.
               int nCopies    = Convert.ToInt32(row["copies"].ToString());
               int nPages     = Convert.ToInt32(row["pages"].ToString());
               // Impressions are pages times copies, e.g. 3 copies of 10 pages shows "3 / 10
               // (30)".
               int nImps       = nPages * nCopies;
               int nClrPages  = Convert.ToInt32(row["colorpages"].ToString());
               // Stored values are divided by 254, e.g. 2159 becomes 8.5, then printed with the
               // general "g" format.
               float width	   = Convert.ToSingle(row["width"].ToString())/254.0f;
               float length	= Convert.ToSingle(row["length"].ToString())/254.0f;

               string copies_pages = nCopies.ToString() + " / " + nPages.ToString();
               string paper_size = width.ToString("g") + " * " + length.ToString("g");


               String date =  row["submitdate"].ToString();
               int printed =  Convert.ToInt32(row["printed"].ToString());
               try {
                  String processed = row["processed"].ToString();
               }
               catch (Exception) {}

               int row_class = cnt % 2;

               String store_id = row["storeid"].ToString();

               // store_id ties the row's click handler to its anchor "A_" and checkbox "C_" ids.
               // The label reads "Color" when any colour pages exist, otherwise "Mono".
               docList +=  "<li onclick=\"javascript:SelectDoc('" + store_id +"');\"><a id=\"A_" + store_id + "\" href=\"#\" onFocus=\"blur();\" class=\"spriteBG\" title=\"\"><input type=\"checkbox\" id=\"C_" + store_id + "\" /></a>" + HttpUtility.HtmlEncode(strDocName) + "<span>" + ((nClrPages > 0) ? "Color" : "Mono") +" "+ paper_size + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + copies_pages + " (" + nImps.ToString() +")</span></li>";
               cnt ++;
            }
         }
         catch (Exception ) {}
         return docList;
      }

      private static string EscapeLikeValue(string value)
      {
         StringBuilder sb = new StringBuilder();
         foreach (char ch in value)
         {
            // Bracketing makes these characters literal in a DataTable LIKE, e.g. "50%" becomes
            // "50[%]". A doubled quote keeps the filter's string literal closed.
            if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
               sb.Append('[').Append(ch).Append(']');
            else if (ch == '\'')
               sb.Append("''");
            else
               sb.Append(ch);
         }
         return sb.ToString();
      }

		#endregion

	}
}
