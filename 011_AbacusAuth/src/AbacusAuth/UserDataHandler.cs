/*
 * Serves a paged HTML table of active user names, optionally narrowed by a text match, and hands
 * the markup to the base handler's ProcessResponse. HandleRequest runs Execute, which reads the
 * "ac" query value and dispatches to list, filter or clear processing; filter is forced whenever
 * the base reports filtering as enabled. Each path reads page size "ps" and page index "cp",
 * fetches the user DataSet cached in session under "userdata", and renders it through
 * BuildUserHTML, which also sets the base's MaxPages. When no markup is produced, BuildDefaultHTML
 * is used instead. GetHTMLData is a separate entry point chosen by a shared static flag on the
 * base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using MirrorPlus.FrameWork;
using MirrorPlus.FrameWork.LogManagement;
using MirrorPlus.FrameWork.DataAccess;
using System.Data.SqlClient;
using System.Security.Cryptography;
using AbacusMFPCommonLib;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.Security;

namespace AbacusAuth
{
    /// <summary>
    /// provides read and filter of user names. is not an Singleton.
    /// always provide device type instance to control view and add operations.
    /// </summary>
    public class UserDataHandler : BaseHandler
    {
        /// <summary>
        /// When ajax is true, a text/xml content-type header is appended to the response before any
        /// handling takes place.
        /// </summary>
        public UserDataHandler(Page curpage, CMPFDeviceSettings device, bool ajax)
            : base(curpage, device)
        {
            if (ajax == true)
            {
                base.CurrentPage.Response.AppendHeader("Content-type", "text/xml");
            }
        }

        /// <summary>
        /// Any exception escaping Execute is logged and reported to the caller as false.
        /// </summary>
        public override bool HandleRequest()
        {
            try
            {
                return Execute();
            }
            catch (Exception ex)
            {
                LogManager.Trace("UserDataHandler.HandleRequest", ex);
                return false;
            }
        }

        /// <summary>
        /// If the base's static initial-load flag is set, the list for the current query's paging
        /// is rendered; otherwise default markup is built with true as its argument.
        /// </summary>
        public string GetHTMLData()
        {
            if (BaseHandler._gInitialLoadData == true)
            {
                return ProcessListRequest();
            }
            else
            {
                return BuildDefaultHTML(true);
            }
        }

        /// <summary>
        /// Page size defaults to 10 and page index to 0. For example, ps=25 with cp=2 renders rows
        /// 50 through 74. A non-numeric value makes Convert.ToInt32 throw; this is caught and html
        /// stays empty, so the default markup is returned.
        /// </summary>
        private string ProcessListRequest()
        {
           LogManager.Trace("UserDataHandler",TraceCategoryType.Application,"process list request");
     

            string html = string.Empty;
            string type = string.Empty;
            string responsetype = string.Empty;
            int ps = 10;
            int cp = 0;
            try
            {
                AbacusSharpHelper.GetValuesFromQueryString(base.CurrentPage.Request, "ps", out type);
                if (type != string.Empty)
                {
                    ps = Convert.ToInt32(type);
                }

                // This "0" is overwritten by the out parameter. When the lookup yields an empty
                // string, cp keeps its initial value of 0.
                responsetype = "0";

                AbacusSharpHelper.GetValuesFromQueryString(base.CurrentPage.Request, "cp", out responsetype);
                if (responsetype != string.Empty)
                {
                    cp = Convert.ToInt32(responsetype);
                }

              
              
                // The DataSet overload of BuildUserHTML reads the table's Rows directly. As a
                // result, a RowFilter left on the cached table's view by an earlier filter request
                // does not narrow this list.
                DataSet filteredSet = GetUserData();
                // If the data set has no tables, Tables[0] throws; the exception is caught and the
                // default markup is returned.
                if (filteredSet != null && filteredSet.Tables != null && filteredSet.Tables[0].Rows != null && filteredSet.Tables[0].Rows.Count > 0)
                {
                    html = BuildUserHTML(filteredSet, ps, cp);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessListRequest", ex);
            }
            if (html.Length == 0)
            {
                html = BuildDefaultHTML(false);
            }
            return html;
        }

        /// <summary>
        /// Filters user names by the p1 text with a LIKE match, then pages the result; ps
        /// defaults to 10 when absent.
        /// </summary>
        private string ProcessFilterRequest()
        {
            string html = string.Empty;
            int cp = 0;
            int ps = 10;
            string ip = string.Empty;
            string sp = string.Empty;
            try
            {
                AbacusSharpHelper.GetValuesFromQueryString(base.CurrentPage.Request, "ps", out ip);
                if (ip != string.Empty)
                {
                    ps = Convert.ToInt32(ip);
                }

                sp = "0";
                
                AbacusSharpHelper.GetValuesFromQueryString(base.CurrentPage.Request, "cp", out sp);
                if (sp != string.Empty)
                {
                    cp = Convert.ToInt32(sp);
                }
                string filter = string.Empty;
                // p1 carries the text to match against user names.
                AbacusSharpHelper.GetValuesFromQueryString(base.CurrentPage.Request, "p1", out filter);
                
                DataSet ds = GetUserData();
                if (ds != null && ds.Tables != null && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    if (filter != string.Empty )
                    {
                       // The filter text is passed by reference and may be altered before it is
                       // placed into the RowFilter expression.
                       ProcessForSpecialChars(ref filter);
                      
                        // The view belongs to the session-cached table, so the filter set here
                        // persists across requests until the clear action resets it.
                        ds.Tables[0].DefaultView.RowFilter = string.Empty;

                        // For example, p1 "ann" produces UserName like '%ann%', which matches both
                        // "ann" and "joanne". Paging then applies to the matching rows only.
                        ds.Tables[0].DefaultView.RowFilter = "UserName like '%" + filter + "%'";
                        if (ds.Tables[0].DefaultView != null && ds.Tables[0].DefaultView.Count > 0)
                        {
                            html = BuildUserHTML(ds.Tables[0].DefaultView, ps, cp);
                        }
                    }
                    else if (IsFilterEnabled == true)
                    {
                        html = BuildUserHTML(ds.Tables[0].DefaultView, ps, cp);
                    }
                   
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessFilterRequest", ex);
            }
            if (html.Length == 0)
            {
                html = BuildDefaultHTML(false);
            }
            return html;
        }

        /// <summary>
        /// Clears the filter on the cached view, then renders the unfiltered list. If the data
        /// lookup throws, an empty string is returned.
        /// </summary>
        private string ProcessClearFilteRequest()
        {
            string html = string.Empty;
            try
            {
                DataSet ds = GetUserData();
                if (ds != null && ds.Tables != null && ds.Tables[0].Rows != null)
                {
                    ds.Tables[0].DefaultView.RowFilter = string.Empty;
                }
                return ProcessListRequest();
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessClearFilteRequest", ex);
            }
            return html;
        }

        /// <summary>
        /// The finally block always calls ProcessResponse, even after an exception, passing
        /// whatever result was produced (possibly empty). The method returns false only when an
        /// exception occurs.
        /// </summary>
        private bool Execute()
        {
            string filterresult = string.Empty;
            try
            {
                // The out parameter replaces "list". Any empty or unrecognised value falls through
                // to the default list case.
                string type = "list";
                AbacusSharpHelper.GetValuesFromQueryString(base.CurrentPage.Request, "ac", out type);

                // Enabled filtering overrides "ac", so the clear action cannot be reached while
                // filtering is on.
                if (base.IsFilterEnabled == true)
                {
                    type = "filter";
                }
                LogManager.Trace("UserDataHandler",TraceCategoryType.Application,"type="+type);

         

                switch (type)
                {
                    case "filter":
                        filterresult = ProcessFilterRequest();
                        break;
                    case "clear":

                        filterresult = ProcessClearFilteRequest();
                        break;
                    default:
                        filterresult = ProcessListRequest();
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("userdata", ex);
                return false;
            }
            finally
            {
                ProcessResponse(filterresult);
            }
            return true;
        }

        /// <summary>
        /// Renders one page of the view, so rows follow the view's RowFilter and sort order. The
        /// column header is the device's UserPassWord field display text when it is set, otherwise
        /// "UserID". A PageSize of 0 throws DivideByZeroException, which is caught and yields an
        /// empty string.
        /// </summary>
        private string BuildUserHTML(DataView dv, int PageSize, int CurrentPage)
        {
            string html = string.Empty;
            string colheader = string.Empty;
            int size = 0;
            FieldConfiguration fd = null;
            try
            {
                if (Device != null)
                {
                    fd = Device.GetFiled(eAbacusItemType.UserPassWord) as FieldConfiguration;
                }

                colheader = "UserID";
                if (fd != null && fd.DisplayText != string.Empty)
                {
                    colheader = fd.DisplayText;
                }
                if (dv == null || dv.Count <= 0)
                {
                    LogManager.Trace("BuildUserHTML", TraceCategoryType.Information, "Invalid data view");
                    return string.Empty;
                }
                html = string.Empty;
                size = dv.Count;
                // MaxPages is the row count divided by page size, rounded up. For example, 23 rows
                // with PageSize 10 gives 2 plus 1, so 3 pages. It is stored before the range
                // check, so it is updated even when the requested page is out of range.
                base.MaxPages = size / PageSize;
                if ((size % PageSize) > 0)
                {
                    base.MaxPages++;
                }
                // Continuing the example, CurrentPage 2 gives start 20 and end 30, and end is
                // clamped to 23. A start equal to the size passes the check and produces a
                // header-only table with no rows.
                int startindex = PageSize * CurrentPage;
                int endindex = startindex + PageSize;
                if (startindex > size)
                {
                    return string.Empty;
                }

                if (endindex > size)
                {
                    endindex = size;
                }
                html = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                html += "<thead>";
                html += "<th>" + colheader + "</th>";
                html += "<th class='header_corner_tr'>&nbsp;</th>";
                html += "</tr>";
                html += "</thead>";
                html += "<tbody id='tdb_userdata'>";
                for (int i = startindex; i < endindex; i++)
                {
                    DataRowView dr = dv[i];
                    if (dr == null)
                    {
                        continue;
                    }
                    string alt = "class=\"alt_row\"";

                    // Row shading is keyed on the absolute index rather than the position within
                    // the page. With an odd page size, the first row of a page can therefore be
                    // shaded.
                    if (i % 2 == 0)
                    {
                        alt = "";
                    }
                    string UserName = string.Empty;
                    if (dr["UserName"] != null && dr["UserName"] != DBNull.Value)
                    {
                        UserName = dr["UserName"].ToString();
                    }
                    // Rows with a null or empty UserName are skipped but still use a slot in the
                    // page's index range, so such a page shows fewer rows.
                    if (UserName != string.Empty)
                    {
                        LogManager.Trace("BuildUserHTML", TraceCategoryType.Application, "before get mode");
                        if (Device != null)
                        {
                            // A device whose user mode is not List gets the onselect handler; List
                            // mode, or no device at all, gets onselect_listonly. The name is
                            // passed through HtmlEscape inside the script string and HtmlEncode in
                            // the attribute and cell text.
                            if (Device.GetUserMode() != eAbacusItemType.List)
                            {
                                html = html + "<tr " + alt + " onclick=\"javascript:onselect('" + HtmlEscape(UserName) + "');\" row_value='" + HttpUtility.HtmlEncode(UserName) + "'><td colspan=2>" + HttpUtility.HtmlEncode(UserName) + "</td></tr>";
                            }
                            else
                            {
                                html = html + "<tr " + alt + " onclick=\"javascript:onselect_listonly('" + HtmlEscape(UserName) + "');\" row_value='" + HttpUtility.HtmlEncode(UserName) + "'><td colspan=2>" + HttpUtility.HtmlEncode(UserName) + "</td></tr>";
                            }
                        }
                        else
                        { 
                            LogManager.Trace("--usermode--", TraceCategoryType.Application, "default to list only");
                            html = html + "<tr " + alt + " onclick=\"javascript:onselect_listonly('" + HtmlEscape(UserName) + "');\" row_value='" + HttpUtility.HtmlEncode(UserName) + "'><td colspan=2>" + HttpUtility.HtmlEncode(UserName) + "</td></tr>";
                        }
                    }

                }
                html += "</tbody>";
                html += "</table>";
                return html;
            }
            catch (Exception ex)
            {
                LogManager.Trace("BuildUserHTML", ex);
                return string.Empty;
            }

        }

        /// <summary>
        /// Produces the same markup and paging as the view overload, but it reads the table's Rows
        /// in stored order, ignoring the view's RowFilter and sort. The header text stays "UserID"
        /// in this overload.
        /// </summary>
        private string BuildUserHTML(DataSet ds, int PageSize, int CurrentPage)
        {
            string html = string.Empty;
            string colheader = string.Empty;
            int size = 0;
            FieldConfiguration fd = null;
            try
            {
                if (Device != null)
                {
                    fd = Device.GetFiled(eAbacusItemType.UserPassWord) as FieldConfiguration;
                }
                LogManager.Trace("BuildUserHTML_dv", TraceCategoryType.Application, "--afterdevice");
                colheader = "UserID";
                if (ds == null || ds.Tables == null || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count <= 0)
                {
                    LogManager.Trace("BuildUserHTML", TraceCategoryType.Information, "Invalid user data set");
                    return string.Empty;
                }
                html = string.Empty;
                 
                size = ds.Tables[0].Rows.Count;
                base.MaxPages = size / PageSize;
                if ((size % PageSize) > 0)
                {
                    base.MaxPages++;
                }
                int startindex = PageSize * CurrentPage;
                int endindex = startindex + PageSize;
                if (startindex > size)
                {
                    return string.Empty;
                }

                if (endindex > size)
                {
                    endindex = size;
                }
                html = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                html += "<thead>";
                html += "<th>" + colheader + "</th>";
                html += "<th class='header_corner_tr'>&nbsp;</th>";
                html += "</tr>";
                html += "</thead>";
                html += "<tbody id='tdb_userdata'>";
                LogManager.Trace("BuildUserHTML_dv", TraceCategoryType.Application, "--beforehtmlloopSindiex="+startindex.ToString()+"EndIndex="+endindex.ToString()+"total count="+ds.Tables[0].Rows.Count.ToString());
                for (int i = startindex; i < endindex; i++)
                {
                     DataRow dr = ds.Tables[0].Rows[i];
                    if (dr == null)
                    {
                        continue;
                    }
                    LogManager.Trace("BuildUserHTML_dv", TraceCategoryType.Application, "--in the drow line and loop");

                    string alt = "class=\"alt_row\"";

                    if (i % 2 == 0)
                    {
                        alt = "";
                    }
                     string UserName = string.Empty;
                    if (dr["UserName"] != null && dr["UserName"] != DBNull.Value)
                    {
                        UserName = dr["UserName"].ToString();
                    }
                    if (UserName != string.Empty)
                    {
                        if (Device != null)
                        {
                            if (Device.GetUserMode() != eAbacusItemType.List)
                            {
                                html = html + "<tr " + alt + " onclick=\"javascript:onselect('" + HtmlEscape(UserName) + "');\" row_value='" + HttpUtility.HtmlEncode(UserName) + "'><td colspan=2>" + HttpUtility.HtmlEncode(UserName) + "</td></tr>";
                            }
                            else
                            {
                                html = html + "<tr " + alt + " onclick=\"javascript:onselect_listonly('" + HtmlEscape(UserName) + "');\" row_value='" + HttpUtility.HtmlEncode(UserName) + "'><td colspan=2>" + HttpUtility.HtmlEncode(UserName) + "</td></tr>";
                            }
                        }
                        else
                        {
                            LogManager.Trace("BuildUserHTML", TraceCategoryType.Application, "device is null default to userpassword mode");
                            html = html + "<tr " + alt + " onclick=\"javascript:onselect_listonly('" + HtmlEscape(UserName) + "');\" row_value='" + HttpUtility.HtmlEncode(UserName) + "'><td colspan=2>" + HttpUtility.HtmlEncode(UserName) + "</td></tr>";
                        }
                    }

                }
                html += "</tbody>";
                html += "</table>";
                return html;
            }
            catch (Exception ex)
            {
                LogManager.Trace("BuildUserHTML", ex);
                return string.Empty;
            }

        }

        /// <summary>
        /// Returns the DataSet cached in session. On the first call, active users (status 0) are
        /// queried in name order and stored in the session. Later calls reuse that same object,
        /// which is why view filters carry over between requests. Without a session, the database
        /// is queried on every call. If the query throws, the error is logged and null is returned.
        /// </summary>
        public  DataSet GetUserData()
        {
           
            DataSet ds = null;
            try
            {
                if (CurrentPage.Session != null && CurrentPage.Session["userdata"] != null)
                {
                    ds = (DataSet)CurrentPage.Session["userdata"];
                }
                if (ds == null)
                {
                    string cs = AbacusSharpHelper.GetCS();

                    // FName and LName are loaded here, but only UserName is read by the rendering
                    // code in this class.
                    string sql = "select UserName,FName,LName from Tr_Users where status = 0 order by UserName asc";
                    ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, sql);
                    if (CurrentPage.Session != null)
                    {
                        CurrentPage.Session["userdata"] = ds;
                    }
                }

            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("GetUserData",ex);
            }

            return ds;
        }
    }
}
