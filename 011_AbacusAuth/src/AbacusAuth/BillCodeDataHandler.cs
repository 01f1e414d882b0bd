/*
 * Serves a paged, clickable HTML table of billing code descriptions, queried from MI_BillingCodes
 * on each request. Execute reads the action from the query string, which is forced to filtering
 * while IsFilterEnabled is set, and routes to the list, filter or clear path. Each path reads the
 * page size and page number, calls GetData for a fresh DataSet, and renders one page through a
 * BuildHTML overload, falling back to BuildDefaultHTML when nothing renders. Execute always passes
 * the resulting markup to ProcessResponse. Header text and sort order both come from the device's
 * billing-code field configuration, and errors are logged and turned into empty or default output
 * instead of being thrown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using AbacusMFPCommonLib;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusAuth
{
    /// <summary>
    /// Handler for billcodes list
    /// </summary>
    public class BillcodeDataHandler : BaseHandler
    {
        /// <summary>
        /// When ajax is true, the response is marked as XML before any handler method writes
        /// output.
        /// </summary>
        public BillcodeDataHandler(Page curpage, CMPFDeviceSettings device, bool ajax)
            : base(curpage, device)
        {
            if (ajax)
                CurrentPage.Response.AppendHeader("Content-type", "text/xml");
        }

        /// <summary>
        /// Returns Execute's result; any exception that escapes Execute is logged and reported as
        /// false.
        /// </summary>
        public override bool HandleRequest()
        {
            try
            {
                return Execute();
            }
            catch (Exception vException)
            {
                LogManager.Trace("BillcodeDataHandler.HandleRequest", vException);
            }
            return false;
        }

        /// <summary>
        /// Used for the first render: with the static BaseHandler._gInitialLoadData flag set it
        /// builds the first list page from the query string, otherwise it returns the default
        /// markup built with true.
        /// </summary>
        public string GetHTMLData()
        {
            if (BaseHandler._gInitialLoadData)
                return ProcessListRequest();
            else
                return BuildDefaultHTML(true);
        }

        /// <summary>
        /// Page size comes from "ps" (default 10) and the zero-based page number from "cp" (default
        /// 0). A non-numeric value makes Convert.ToInt32 throw, which is logged here and ends in
        /// the default markup. Rows render from the DataSet in query order, so no row filter
        /// applies.
        /// </summary>
        private string ProcessListRequest()
        {
            string lstrHTML = string.Empty;
            string lstrVal = string.Empty;
            string lstrcp = string.Empty;
            int lCurrentPage = 0;
            int lPageSize = 10;
            try
            {
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out lstrVal);
                if (lstrVal != string.Empty) lPageSize = Convert.ToInt32(lstrVal);
                lstrcp = "0";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out lstrcp);
                if (lstrcp != string.Empty) lCurrentPage = Convert.ToInt32(lstrcp);

                // GetData returns null on a query error, and the null check sends that case to the
                // default markup as well.
                DataSet dsUsers = GetData();
                if ((dsUsers != null) && (dsUsers.Tables != null) && (dsUsers.Tables[0].Rows != null) && (dsUsers.Tables[0].Rows.Count > 0))
                    lstrHTML = BuildHTML(dsUsers, lPageSize, lCurrentPage);
            }
            catch (Exception vException)
            {
                LogManager.Trace("BillcodeDataHandler.ProcessListRequest", vException);
            }
            // Reached for no rows, a page beyond the data, or any caught error, since each of
            // these leaves lstrHTML empty.
            if (lstrHTML.Length == 0)
                lstrHTML = BuildDefaultHTML(false);
            return lstrHTML;
        }

        /// <summary>
        /// Takes the same paging inputs as ProcessListRequest, plus search text in "p1" that is
        /// matched as a substring of CodeDesc.
        /// </summary>
        private string ProcessFilterRequest()
        {
            string lstrHTML = string.Empty;
            int lCurrentPage = 0;
            int lPageSize = 10;
            string lstrVal = string.Empty;
            string lstrcp = string.Empty;

            try
            {
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out lstrVal);
                if (lstrVal != string.Empty) lPageSize = Convert.ToInt32(lstrVal);

                lstrcp = "0";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out lstrcp);
                if (lstrcp != string.Empty) lCurrentPage = Convert.ToInt32(lstrcp);

                string lstrSearchText = string.Empty;
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "p1", out lstrSearchText);
                // The DataSet is fresh on every call, so a row filter set here lasts only for this
                // request.
                DataSet dsUsers = GetData();
                if ((dsUsers != null) && (dsUsers.Tables != null) && (dsUsers.Tables[0].Rows != null) && (dsUsers.Tables[0].Rows.Count > 0))
                {
                    // Without search text, rows are rendered only while IsFilterEnabled is set,
                    // and then unfiltered, since the fresh view has no row filter; otherwise the
                    // default markup is returned.
                    if (lstrSearchText != string.Empty)
                    {
                        // ProcessForSpecialChars receives the text by reference and can change it
                        // before it is placed inside the quoted LIKE pattern.
                        ProcessForSpecialChars(ref lstrSearchText);
                        dsUsers.Tables[0].DefaultView.RowFilter = string.Empty;
                        // Example: p1 = "travel" gives the filter (CodeDesc like '%travel%'),
                        // which keeps every row whose description contains that text; with no
                        // match the default markup is returned.
                        dsUsers.Tables[0].DefaultView.RowFilter = "(CodeDesc like '%" + lstrSearchText + "%') ";
                        if (dsUsers.Tables[0].DefaultView.Count > 0)
                            lstrHTML = BuildHTML(dsUsers.Tables[0].DefaultView, lPageSize, lCurrentPage);
                    }
                    else if (IsFilterEnabled)
                        lstrHTML = BuildHTML(dsUsers.Tables[0].DefaultView, lPageSize, lCurrentPage);
                }
            }
            catch (Exception vException)
            {
                LogManager.Trace("BillcodeDataHandler.ProcessFilterRequest", vException);
            }
            if (lstrHTML.Length == 0)
                lstrHTML = BuildDefaultHTML(false);
            return lstrHTML;
        }

        /// <summary>
        /// Returns whatever ProcessListRequest renders; that method loads its own DataSet and so
        /// shows the full, unfiltered list. The empty string comes back only if an exception is
        /// caught here.
        /// </summary>
        private string ProcessClearFilteRequest()
        {
            string lstrHTML = string.Empty;
            try
            {
                DataSet dsUsers = GetData();
                if ((dsUsers != null) && (dsUsers.Tables != null) && (dsUsers.Tables[0].Rows != null))
                    dsUsers.Tables[0].DefaultView.RowFilter = string.Empty;
                return ProcessListRequest();
            }
            catch (Exception vException)
            {
                LogManager.Trace("BillcodeDataHandler.ProcessClearFilteRequest", vException);
            }
            return lstrHTML;
        }

        /// <summary>
        /// Returns true once a path has produced markup and false if an exception reaches this
        /// method; either way the finally block hands lstrHTML, empty on failure, to
        /// ProcessResponse.
        /// </summary>
        private bool Execute()
        {
            string lstrHTML = string.Empty;
            try
            {
                string lActionType = "list";
                // Any "ac" value other than "filter" or "clear" falls through to the list path.
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ac", out lActionType);
                // While IsFilterEnabled is set, the requested action is ignored, so "clear" cannot
                // be reached until that flag is off.
                if (IsFilterEnabled)
                    lActionType = "filter";
                switch (lActionType)
                {
                    case "filter":
                        lstrHTML = ProcessFilterRequest();
                        break;

                    case "clear":
                        lstrHTML = ProcessClearFilteRequest();
                        break;

                    default:
                        lstrHTML = ProcessListRequest();
                        break;
                }
            }
            catch (Exception vException)
            {
                LogManager.Trace("BillcodeDataHandler..ExecuteRequest", vException);
                return false;
            }
            finally
            {
                ProcessResponse(lstrHTML);
            }
            return true;
        }

        /// <summary>
        /// Renders one page of a possibly filtered view and sets the shared MaxPages. It returns an
        /// empty string for an empty view, a page past the end, or any caught error, such as a page
        /// size of 0 dividing by zero.
        /// </summary>
        private string BuildHTML(DataView dv, int PageSize, int CurrentPage)
        {
            string userText = "Billing Code";
            FieldConfiguration FieldConfig = null;
            if (Device != null)
                FieldConfig = Device.GetFiled(eAbacusItemType.eBillCode);
            if ((FieldConfig != null) && (FieldConfig.DisplayText != string.Empty))
                userText = FieldConfig.DisplayText;
            try
            {
                if ((dv == null) || (dv.Count <= 0))
                {
                    LogManager.Trace("BuildUserHTML", TraceCategoryType.USER_DEVELOPED, "Invalid data view");
                    return string.Empty;
                }
                string lstrHTML = string.Empty;
                int lTotalCount = dv.Count;
                // MaxPages is the rounded-up page count: 23 rows at page size 10 gives 2 full
                // pages plus a remainder of 3, so 3 pages.
                MaxPages = lTotalCount / PageSize;
                if ((lTotalCount % PageSize) > 0) MaxPages++;
                // Pages are zero-based: with 23 rows and size 10, cp = 2 gives start 20 and end
                // 30, which is clamped to 23, so rows 20 to 22 are shown; cp = 3 gives start 30,
                // beyond 23, so nothing is rendered.
                int lstart = PageSize * CurrentPage;
                int lend = lstart + PageSize;
                if (lstart > lTotalCount)
                    return string.Empty;
                if (lend > lTotalCount)
                    lend = lTotalCount;
                lstrHTML = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                lstrHTML += "<thead>";
                lstrHTML += "<th>" + userText + "</th>";
                lstrHTML += "<th class='header_corner_tr'>&nbsp;</th>";
                lstrHTML += "</tr>";
                lstrHTML += "</thead>";
                lstrHTML += "<tbody id='tdb_userdata'>";
                for (int l1 = lstart; l1 < lend; l1++)
                {
                    DataRowView dr = dv[l1];
                    if (dr != null)
                    {
                        string lvName = string.Empty;
                        string lKey = string.Empty;
                        string lstrclass = "class=\"alt_row\"";
                        // Striping follows the absolute row index, not the position on the page,
                        // so odd indexes get alt_row; with an even page size every page starts on
                        // an unstriped row.
                        if ((l1 % 2) == 0) lstrclass = "";
                        if (dr["CodeDesc"] != null && dr["CodeDesc"] != DBNull.Value)
                            lvName = dr["CodeDesc"].ToString();
                        lKey = lvName;
                        // Rows whose description is null or empty produce no markup, but the index
                        // still advances, so the striping pattern can repeat across the skipped
                        // row.
                        if (lKey != string.Empty)
                        {
                            // The description is the row's only key: it is passed through
                            // HtmlEscape for the onselect script call and HTML-encoded for the
                            // row_value attribute and the visible cell.
                            lstrHTML += "<tr " + lstrclass + " onclick=\"javascript:onselect('" + HtmlEscape(lKey) + "');\" row_value='" + HttpUtility.HtmlEncode(lKey) + "'>" +
                            "<td colspan=2>" + HttpUtility.HtmlEncode(lKey) + "</td></tr>";
                        }
                    }
                }
                lstrHTML += "</tbody>";
                lstrHTML += "</table>";
                return lstrHTML;
            }
            catch (Exception vException)
            {
                LogManager.Trace("BillcodeDataHandler.BuildUserHTML", vException);
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the same markup as the DataView overload; here the field configuration is read
        /// inside the try block, so an error there is also logged and gives an empty string.
        /// </summary>
        private string BuildHTML(DataSet ds, int PageSize, int CurrentPage)
        {
            try
            {
                string lstrone = string.Empty;
                string userText = "Billing Code";
                FieldConfiguration FieldConfig = null;
                if (Device != null)
                    FieldConfig = Device.GetFiled(eAbacusItemType.eBillCode);
                if ((FieldConfig != null) && (FieldConfig.DisplayText != string.Empty))
                    userText = FieldConfig.DisplayText;
                if ((ds == null) || (ds.Tables == null) || (ds.Tables[0].Rows == null) || (ds.Tables[0].Rows.Count <= 0))
                {
                    LogManager.Trace("BillcodeDataHandler.BuildUserHTML", TraceCategoryType.USER_DEVELOPED, "Invalid user data set");
                    return string.Empty;
                }
                string lstrHTML = string.Empty;
                // Count and indexes use Tables[0].Rows directly, so paging follows the SQL order
                // and ignores any row filter on the default view.
                int lTotalCount = ds.Tables[0].Rows.Count;
                MaxPages = lTotalCount / PageSize;
                if ((lTotalCount % PageSize) > 0) MaxPages++;
                int lstart = PageSize * CurrentPage;
                int lend = lstart + PageSize;
                if (lstart > lTotalCount)
                    return string.Empty;
                if (lend > lTotalCount)
                    lend = lTotalCount;
                lstrHTML = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                lstrHTML += "<thead>";
                lstrHTML += "<th>" + userText + "</th>";
                lstrHTML += "<th class='header_corner_tr'>&nbsp;</th>";
                lstrHTML += "</tr>";
                lstrHTML += "</thead>";
                lstrHTML += "<tbody id='tdb_userdata'>";
                for (int l1 = lstart; l1 < lend; l1++)
                {
                    DataRow dr = ds.Tables[0].Rows[l1];
                    if (dr != null)
                    {
                        string lstrclass = "class=\"alt_row\"";
                        if ((l1 % 2) == 0) lstrclass = "";
                        string lvName = string.Empty;
                        if (dr["CodeDesc"] != null && dr["CodeDesc"] != DBNull.Value)
                            lvName = dr["CodeDesc"].ToString();
                        lstrone = lvName;
                        if (lstrone != string.Empty)
                        {
                            lstrHTML += "<tr " + lstrclass + " onclick=\"javascript:onselect('" + HtmlEscape(lstrone) + "');\" row_value='" + HttpUtility.HtmlEncode(lstrone) + "'>" +
                            "<td colspan=2>" + HttpUtility.HtmlEncode(lstrone) + "</td></tr>";
                        }
                    }
                }
                lstrHTML += "</tbody>";
                lstrHTML += "</table>";
                return lstrHTML;
            }
            catch (Exception vException)
            {
                LogManager.Trace("BillcodeDataHandler.BuildUserHTML", vException);
                return string.Empty;
            }
        }

        /// <summary>
        /// Runs a fresh query on each call, returning CodeDesc, Remarks and IsBillable for rows
        /// whose status is 0; this class reads only CodeDesc. If the lookup or query throws, the
        /// error is logged and null is returned.
        /// </summary>
        public System.Data.DataSet GetData()
        {
            DataSet vds = null;
            try
            {
                string lstrsql = "select CodeDesc,Remarks,IsBillable from MI_BillingCodes where status = 0";

                FieldConfiguration FieldConfig = null;
                if (Device != null)
                    FieldConfig = Device.GetFiled(eAbacusItemType.eBillCode);
                string lstrSortOP = " order by CodeDesc asc";
                // Sort is lower-cased before the comparison, so "Z-A" also gives descending order;
                // any other value keeps ascending order.
                if ((FieldConfig != null) && (FieldConfig.Sort.ToLower() == "z-a"))
                    lstrSortOP = " order by CodeDesc desc";
                if (lstrSortOP != string.Empty)
                    lstrsql += lstrSortOP;
                // GetCS supplies the connection string, and SqlHelper.ExecuteDataset fills a new
                // DataSet from the text command.
                string lstrcon = AbacusSharpHelper.GetCS();
                vds = MirrorPlus.FrameWork.DataAccess.SqlHelper.ExecuteDataset(lstrcon, System.Data.CommandType.Text, lstrsql);
            }
            catch (Exception ex)
            {
                LogManager.Trace("BillcodeDataHandler.GetUserData", ex);
            }
            return vds;
        }
    }
}
