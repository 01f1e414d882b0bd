/*
 * Renders the active-project list as an HTML table fragment for a device page, paged by
 * query-string values and optionally narrowed by a text filter or the user's favourites. Execute
 * reads the "ac" action and, unless it is "filter" or "clear", replaces it based on
 * IsFilterEnabled and IsShowFavOnly. It then dispatches to one of the Process*Request methods and
 * calls ProcessResponse with the result in its finally block. Every path gets rows from GetData,
 * which caches the project DataSet in the session under "projectsdata", so a RowFilter set on that
 * table's DefaultView carries over to later requests. Most paths fall back to
 * BuildDefaultHTML(false) when no rows render.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Caching;

using MirrorPlus.FrameWork.DataAccess;
using MirrorPlus.FrameWork.LogManagement;
using Abacus.Embedded.ObrefenEIP;
using AbacusSessionManager;
using AbacusMFPCommonLib;

namespace AbacusAuth
{
    public class ProjectDataHandler : BaseHandler
    {
        /// <summary>
        /// The page and device go to the base class; when ajax is true the response gets a text/xml
        /// Content-type header so the fragment is served as XML.
        /// </summary>
        public ProjectDataHandler(System.Web.UI.Page curpage, CMPFDeviceSettings device, bool ajax)
            : base(curpage, device)
        {
            if (ajax)
            {
                CurrentPage.Response.AppendHeader("Content-type", "text/xml");
            }
        }

        /// <summary>
        /// Any exception escaping Execute is traced and reported as false instead of propagating to
        /// the page.
        /// </summary>
        public override bool HandleRequest()
        {
            try
            {
                return Execute();
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProjectDataHandler.HandleRequest", ex);
            }
            return false;
        }

        /// <summary>
        /// Used for the initial render: when _gInitialLoadData is true the first requested page of
        /// the full list is built, otherwise BuildDefaultHTML(true) supplies the markup.
        /// </summary>
        public string GetHTMLData()
        {
            if (_gInitialLoadData == true)
            {
                return ProcessListRequest();
            }
            return BuildDefaultHTML(true);
        }

        private string ProcessListRequest()
        {
            string sHTML = string.Empty;
            string sPageSize = string.Empty;
            string sCurrentPage = string.Empty;
            // The page size defaults to 10 here, as on the other request paths; BuildHTML divides
            // by it.
            int PageSize = 10;
            // The page index is zero-based, so page 0 shows rows 0 to PageSize-1.
            int iCurrentPage = 0;
            try
            {
                // A non-numeric "ps" or "cp" makes Convert.ToInt32 throw, and the catch below
                // turns that into the default HTML; ps=0 makes BuildHTML divide by zero, which it
                // catches and answers with an empty string, leading to the same fallback.
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out sPageSize);
                if (sPageSize != string.Empty)
                {
                    PageSize = Convert.ToInt32(sPageSize);
                }
                // The helper must assign its out parameter, so this seed is replaced; page 0 for
                // an empty "cp" comes from iCurrentPage's initial value.
                sCurrentPage = "0";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out sCurrentPage);
                if (sCurrentPage != string.Empty)
                {
                    iCurrentPage = Convert.ToInt32(sCurrentPage);
                }
                // This path renders the table by row index, so any RowFilter left on the cached
                // DefaultView has no effect on the output.
                DataSet ds = GetData();
                // Tables[0] is indexed without checking Tables.Count, so a DataSet with no tables
                // throws here and ends in the catch.
                if (ds != null && ds.Tables != null && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    sHTML = BuildHTML(ds, PageSize, iCurrentPage);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessListRequest", ex);
            }
            // An empty result, whether from no rows, a page past the end or a caught exception, is
            // replaced by BuildDefaultHTML(false).
            if (sHTML.Length == 0)
            {
                sHTML = BuildDefaultHTML(false);
            }
            return sHTML;
        }

        /// <summary>
        /// Narrows the text filter to the user's favourites by ANDing GetFavFilter's IN clause with
        /// the LIKE match on project number or name, then renders the matching rows of the cached
        /// DefaultView.
        /// </summary>
        private string ProcessFavouritesFilterRequest()
        {
            string sHTML = string.Empty;
            try
            {
                // When IsShowFavOnly is false nothing is built here and the default HTML is
                // returned.
                if (IsShowFavOnly == true)
                {
                    int iCurrentPage = 0;
                    int PageSize = 10;
                    string sPageSize = string.Empty;
                    string sCurrentPage = string.Empty;
                    AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out sPageSize);
                    if (sPageSize != string.Empty)
                    {
                        PageSize = Convert.ToInt32(sPageSize);
                    }
                    sCurrentPage = "0";
                    AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out sCurrentPage);
                    if (sCurrentPage != string.Empty)
                    {
                        iCurrentPage = Convert.ToInt32(sCurrentPage);
                    }
                    string sFilterText1 = string.Empty;
                    AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "p1", out sFilterText1);
                    DataSet ds = GetData();
                    // sFilter holds the "(projectnumber in (...))" clause built from the user's
                    // favourites.
                    string sFilter = GetFavFilter();
                    if (sFilterText1 != string.Empty)
                    {
                        // ProcessForSpecialChars adjusts the text in place before it is spliced
                        // between the '%' wildcards of the LIKE patterns.
                        ProcessForSpecialChars(ref sFilterText1);
                        sFilter = sFilter + " AND ( (projectnumber like '%" + sFilterText1 + "%') OR (projectname like '%" + sFilterText1 + "%') )";
                        // The RowFilter is set on the session-cached table's DefaultView, so it
                        // stays in effect for later view-based requests until something resets it.
                        ds.Tables[0].DefaultView.RowFilter = sFilter;
                        if (ds.Tables[0].DefaultView.Count > 0)
                        {
                            sHTML = BuildHTML(ds.Tables[0].DefaultView, PageSize, iCurrentPage);
                        }
                    }
                    else if (IsFilterEnabled == true)
                    {
                        sHTML = BuildHTML(ds.Tables[0].DefaultView, PageSize, iCurrentPage);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("AJAX.ProcessFavouritesFilterRequest", ex);
            }
            if (sHTML.Length == 0)
            {
                sHTML = BuildDefaultHTML(false);
            }
            return sHTML;
        }

        /// <summary>
        /// Handles the "filter" action: in favourites mode it delegates to the favourites variant,
        /// otherwise it replaces the view's RowFilter with a LIKE match on the "p1" text.
        /// </summary>
        private string ProcessFilterRequest()
        {
            if (IsShowFavOnly == true)
            {
                return ProcessFavouritesFilterRequest();
            }
            string sHTML = string.Empty;
            int iCurrentPage = 0;
            int PageSize = 10;
            string sPageSize = string.Empty;
            string sCurrentPage = string.Empty;
            try
            {
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out sPageSize);
                if (sPageSize != string.Empty)
                {
                    PageSize = Convert.ToInt32(sPageSize);
                }
                sCurrentPage = "0";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out sCurrentPage);
                if (sCurrentPage != string.Empty)
                {
                    iCurrentPage = Convert.ToInt32(sCurrentPage);
                }
                string sFilterText1 = string.Empty;
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "p1", out sFilterText1);
                DataSet ds = GetData();
                if (ds != null && ds.Tables != null && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    if (sFilterText1 != string.Empty)
                    {
                        ProcessForSpecialChars(ref sFilterText1);
                        ds.Tables[0].DefaultView.RowFilter = string.Empty;
                        // Example: p1="ab" gives "(projectnumber like '%ab%') OR (projectname like
                        // '%ab%')", which keeps rows containing ab in either column.
                        ds.Tables[0].DefaultView.RowFilter = "(projectnumber like '%" + sFilterText1 + "%') OR (projectname like '%" + sFilterText1 + "%')";
                        if (ds.Tables[0].DefaultView.Count > 0)
                        {
                            sHTML = BuildHTML(ds.Tables[0].DefaultView, PageSize, iCurrentPage);
                        }
                    }
                    else if (IsFilterEnabled == true)
                    {
                        sHTML = BuildHTML(ds.Tables[0].DefaultView, PageSize, iCurrentPage);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessFilterRequest", ex);
            }
            if (sHTML.Length == 0)
            {
                sHTML = BuildDefaultHTML(false);
            }
            return sHTML;
        }

        /// <summary>
        /// Removes any RowFilter from the session-cached view so the plain list action starts
        /// unfiltered; failures are only traced.
        /// </summary>
        private void ClearFilter()
        {
            try
            {
                DataSet ds = GetData();
                if (ds != null && ds.Tables != null && ds.Tables[0].Rows != null)
                {
                    ds.Tables[0].DefaultView.RowFilter = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProjectData.ClearFilter", ex);
            }
        }

        /// <summary>
        /// Handles the "clear" action; in favourites mode ProcessFavRequest is used instead, which
        /// reapplies the favourites filter on page 0 rather than clearing it.
        /// </summary>
        private string ProcessClearFilteRequest()
        {
            string sHTML = string.Empty;
            try
            {
                if (IsShowFavOnly == true)
                {
                    return ProcessFavRequest();
                }
                else
                {
                    DataSet ds = GetData();
                    if (ds != null && ds.Tables != null && ds.Tables[0].Rows != null)
                    {
                        ds.Tables[0].DefaultView.RowFilter = string.Empty;
                    }
                    // ProcessListRequest renders from the table rows, so clearing the view filter
                    // here matters for later view-based requests rather than for this output.
                    return ProcessListRequest();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessClearFilteRequest", ex);
            }
            // Reached only after a caught exception, and returns an empty string without the
            // default-HTML fallback.
            return sHTML;
        }

        /// <summary>
        /// Finds the device session first in ASP.NET session state, then from the request, and
        /// loads the user's Tr_userFavorites rows with FieldType 1. Returns null when there is no
        /// session, no user, or the query fails.
        /// </summary>
        private DataSet GetUserFavorites()
        {
            AbacusSessionManager.AbacusSharpSession objDevSession = null;
            try
            {
                objDevSession = (AbacusSessionManager.AbacusSharpSession)CurrentPage.Session["DeviceSession"];
                if (objDevSession == null)
                {
                    objDevSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(CurrentPage.Request);
                }
                if (objDevSession == null)
                {
                    LogManager.Trace("Loadfavorites", TraceCategoryType.DETAILED, "No session avalible");
                    return null;
                }
                if (objDevSession.User == null)
                {
                    LogManager.Trace("Loadfavorites", TraceCategoryType.DETAILED, "--User does not exisis in session");
                    return null;
                }
                string sUsername = objDevSession.User.ID;
                string sSQL = "select * from Tr_userFavorites where username=@username and FieldType=1";
                string cs = AbacusSharpHelper.GetCS();
                // The user ID is sent as a SQL parameter, with null mapped to an empty string so
                // the parameter always has a value.
                DataSet ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, sSQL, new SqlParameter("@username", sUsername ?? string.Empty));
                return ds;
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetUserFavorites", ex);
            }
            return null;
        }

        /// <summary>
        /// Builds a DataView filter of the form (projectnumber in ('A1','B2')) from the Fieldvalue
        /// column, doubling single quotes so each value stays one string literal. Returns an empty
        /// string when there are no favourites or on error.
        /// </summary>
        private string GetFavFilter()
        {
            string sFilterQuery = string.Empty;
            try
            {
                DataSet ds = GetUserFavorites();
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    string sFilterNumbers = "(";
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        if (item["Fieldvalue"] != null && item["Fieldvalue"] != System.DBNull.Value)
                        {
                            sFilterNumbers = sFilterNumbers + "'" + item["Fieldvalue"].ToString().Replace("'", "''") + "',";
                        }
                    }
                    // Example: values P1 and P2 build "('P1','P2',", which is trimmed to
                    // "('P1','P2'" and closed as "('P1','P2')".
                    string sTemp = sFilterNumbers.TrimEnd(',');
                    sFilterNumbers = sTemp + ")";
                    sFilterQuery = "(projectnumber in " + sFilterNumbers + ")";
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetFavFilterQuery", ex);
            }
            return sFilterQuery;
        }

        /// <summary>
        /// Handles the "fav" action and renders only when the user has at least one favourite. On
        /// page 0 it resets the cached view's RowFilter to the favourites clause; on later pages it
        /// renders the view as that earlier request left it.
        /// </summary>
        private string ProcessFavRequest()
        {
            string sHTML = string.Empty;
            try
            {
                DataSet ds = GetUserFavorites();
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    int iCurrentPage = 0;
                    int PageSize = 10;
                    string sPageSize = string.Empty;
                    string sCurrentPage = string.Empty;
                    // Failures in parsing "ps"/"cp" or in filtering are traced under their own
                    // name; sHTML stays empty and the default HTML is used.
                    try
                    {
                        AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out sPageSize);
                        if (sPageSize != string.Empty)
                        {
                            PageSize = Convert.ToInt32(sPageSize);
                        }
                        sCurrentPage = "0";
                        AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out sCurrentPage);
                        if (sCurrentPage != string.Empty)
                        {
                            iCurrentPage = Convert.ToInt32(sCurrentPage);
                        }

                        DataSet ds1 = GetData();
                        if (ds1 != null && ds1.Tables != null && ds1.Tables[0].Rows != null && ds1.Tables[0].Rows.Count > 0)
                        {
                            if (iCurrentPage != 0 && ds.Tables[0].DefaultView.Count > 0)
                            {
                                sHTML = BuildHTML(ds1.Tables[0].DefaultView, PageSize, iCurrentPage);
                            }
                            else
                            {
                                string sFilter = GetFavFilter();
                                ds1.Tables[0].DefaultView.RowFilter = string.Empty;
                                ds1.Tables[0].DefaultView.RowFilter = sFilter;
                                if (ds1.Tables[0].DefaultView.Count > 0)
                                {
                                    sHTML = BuildHTML(ds1.Tables[0].DefaultView, PageSize, iCurrentPage);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.Trace("ProcessFavRequest", ex);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProjectDataHandler.ProcessFavRequest", ex);
            }
            if (sHTML.Length == 0)
            {
                sHTML = BuildDefaultHTML(false);
            }
            return sHTML;
        }

        private bool Execute()
        {
            string sHTML = string.Empty;
            try
            {
                string sFilterText1 = string.Empty;
                string sAction = "list";
                // The "list" seed is replaced by the out parameter; any value that matches no case
                // below, including an empty one, takes the default list branch.
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ac", out sAction);
                // Explicit "filter" and "clear" requests are kept as sent; for anything else the
                // saved page state decides, with filtering enabled forcing "filter" and otherwise
                // favourites-only forcing "fav". Example: ac=list with IsFilterEnabled true
                // becomes "filter".
                if (sAction != "filter" && sAction != "clear")
                {
                    if (IsFilterEnabled == true) sAction = "filter";
                    if (IsFilterEnabled == false && IsShowFavOnly == true) sAction = "fav";
                }
                switch (sAction)
                {
                    case "filter":
                        sHTML = ProcessFilterRequest();
                        break;
                    case "clear":
                        sHTML = ProcessClearFilteRequest();
                        break;
                    case "fav":
                        sHTML = ProcessFavRequest();
                        break;
                    // The plain list first drops any leftover view filter so later view-based
                    // requests start unfiltered.
                    default:
                        ClearFilter();
                        sHTML = ProcessListRequest();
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
                // ProcessResponse is called even after an exception, with an empty string if the
                // failure came before any HTML was built.
                ProcessResponse(sHTML);
            }
            return true;
        }

        /// <summary>
        /// Build the html table.
        /// </summary>
        /// <returns></returns>
        private string BuildHTML(DataView dv, int PageSize, int CurrentPage)
        {
            // Column header and row text come from the device's Project field configuration when
            // present, defaulting to "Project Number" and number-only rows.
            string ColumnName = "Project Number";
            FieldConfiguration fieldInfo = null;
            if (Device != null)
            {
                fieldInfo = Device.GetFiled(eAbacusItemType.Project);
            }
            string disPlayText = "number";
            if (fieldInfo != null)
            {
                disPlayText = fieldInfo.Display;
            }
            if (fieldInfo != null && fieldInfo.DisplayText != string.Empty)
            {
                ColumnName = fieldInfo.DisplayText;
            }
            try
            {
                if (dv == null || dv.Count <= 0)
                {
                    LogManager.Trace("BuildUserHTML", TraceCategoryType.DETAILED, "Invalid data view");
                    return string.Empty;
                }

                string sHTMLText = string.Empty;
                int rowcount = dv.Count;
                // MaxPages is rowcount / PageSize rounded up: 23 rows at 10 per page gives 2 with
                // remainder 3, so 3 pages. A PageSize of 0 throws DivideByZeroException, which is
                // caught below and gives an empty result.
                MaxPages = rowcount / PageSize;
                int remainder = rowcount % PageSize;
                if (remainder > 0) MaxPages = MaxPages + 1;


                // Rows FirstRow to LastRow-1 form the page: page 2 of 23 rows at size 10 starts at
                // 20 and LastRow is clamped from 30 to 23. A FirstRow equal to rowcount passes the
                // check and yields a table with an empty body.
                int FirstRow = PageSize * CurrentPage;
                int LastRow = FirstRow + PageSize;
                if (FirstRow > rowcount) return string.Empty;
                if (LastRow > rowcount) LastRow = rowcount;

                sHTMLText = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                sHTMLText += "<thead>";
                sHTMLText += "<th>" + ColumnName + "</th>";
                sHTMLText += "<th class='header_corner_tr'>&nbsp;</th>";
                sHTMLText += "</tr>";
                sHTMLText += "</thead>";
                sHTMLText += "<tbody id='tdb_userdata'>";
                for (int i = FirstRow; i < LastRow; i++)
                {
                    DataRowView r = dv[i];
                    if (r != null)
                    {
                        string prjname = string.Empty;
                        string prjno = string.Empty;
                        string sHtmlLineItem = string.Empty;
                        string sAltRowstyle = "class=\"alt_row\"";
                        // Striping uses the absolute row index, so even-numbered rows get no class
                        // and odd ones get alt_row on every page.
                        if (i % 2 == 0)
                            sAltRowstyle = "";

                        string _gUseridColumn = string.Empty;
                        if (r["projectnumber"] != null && r["projectnumber"] != System.DBNull.Value)
                        {
                            prjno = r["projectnumber"].ToString();
                        }

                        if (r["projectname"] != null && r["projectname"] != System.DBNull.Value)
                        {
                            prjname = r["projectname"].ToString();
                        }

                        // The display setting is matched case-insensitively and unknown values
                        // fall back to the number; for example "Number(Name)" with P1 and Alpha
                        // gives "P1 (Alpha)".
                        switch (disPlayText.ToLower())
                        {
                            case "name":
                                sHtmlLineItem = prjname;
                                break;
                            case "name(number)":
                                sHtmlLineItem = prjname + " (" + prjno + ")";
                                break;
                            case "number(name)":
                                sHtmlLineItem = prjno + " (" + prjname + ")";
                                break;
                            default:
                                sHtmlLineItem = prjno;
                                break;
                        }
                        // Rows whose chosen text is empty are skipped; prjno goes through
                        // HtmlEscape inside the onclick argument and is HTML-encoded in row_value,
                        // and the cell text is HTML-encoded too.
                        if (sHtmlLineItem != string.Empty)
                        {
                            sHTMLText = sHTMLText + "<tr " + sAltRowstyle +
                                " onclick=\"javascript:onselect('" + HtmlEscape(prjno) +
                                "');\" row_value='" + System.Web.HttpUtility.HtmlEncode(prjno) + "'>" +
                                "<td colspan=2>" + System.Web.HttpUtility.HtmlEncode(sHtmlLineItem) + "</td>" +
                                "</tr>";
                        }
                    }
                }
                sHTMLText = sHTMLText + "</tbody>";
                sHTMLText = sHTMLText + "</table>";
                return sHTMLText;
            }
            catch (Exception ex)
            {
                LogManager.Trace("BuildUserHTML", ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Same layout and paging as the DataView overload, but it reads ds.Tables[0].Rows
        /// directly, so no RowFilter on the table's DefaultView applies.
        /// </summary>
        private string BuildHTML(DataSet ds, int PageSize, int CurrentPage)
        {
            string ColumnName = "Project Number";
            FieldConfiguration fieldInfo = null;
            if (Device != null)
            {
                fieldInfo = Device.GetFiled(eAbacusItemType.Project);
            }
            if (Device != null)
            {
                fieldInfo = Device.GetFiled(eAbacusItemType.Project);
            }
            if (fieldInfo != null && fieldInfo.DisplayText != string.Empty)
            {
                ColumnName = fieldInfo.DisplayText;
            }
            string disPlayText = "number";
            if (fieldInfo != null)
            {
                disPlayText = fieldInfo.Display;
            }
            try
            {
                if (ds == null || ds.Tables == null || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count <= 0)
                {
                    LogManager.Trace("BuildUserHTML", TraceCategoryType.DETAILED, "Invalid user data set");
                    return string.Empty;
                }
                
                string sHTMLText = string.Empty;
                // rowcount counts every table row, including those any view filter would hide.
                int rowcount = ds.Tables[0].Rows.Count;
                MaxPages = rowcount / PageSize;
                int remainder = rowcount % PageSize;
                if (remainder > 0) MaxPages = MaxPages + 1;
                

                int FirstRow = PageSize * CurrentPage;
                int LastRow = FirstRow + PageSize;
                if (FirstRow > rowcount) return string.Empty;
                if (LastRow > rowcount) LastRow = rowcount;

                sHTMLText = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                sHTMLText += "<thead>";
                sHTMLText += "<th>" + ColumnName + "</th>";
                sHTMLText += "<th class='header_corner_tr'>&nbsp;</th>";
                sHTMLText += "</tr>";
                sHTMLText += "</thead>";
                sHTMLText += "<tbody id='tdb_userdata'>";
                for (int i = FirstRow; i < LastRow; i++)
                {
                    DataRow r = ds.Tables[0].Rows[i];
                    if (r != null)
                    {
                        string prjname = string.Empty;
                        string prjno = string.Empty;
                        string sHtmlLineItem = string.Empty;
                        string sAltRowstyle = "class=\"alt_row\"";
                        if (i % 2 == 0)
                            sAltRowstyle = "";

                        string _gUseridColumn = string.Empty;
                        if (r["projectnumber"] != null && r["projectnumber"] != System.DBNull.Value)
                        {
                            prjno = r["projectnumber"].ToString();
                        }

                        if (r["projectname"] != null && r["projectname"] != System.DBNull.Value)
                        {
                            prjname = r["projectname"].ToString();
                        }

                        switch (disPlayText.ToLower())
                        {
                            case "name":
                                sHtmlLineItem = prjname;
                                break;
                            case "name(number)":
                                sHtmlLineItem = prjname + " (" + prjno + ")";
                                break;
                            case "number(name)":
                                sHtmlLineItem = prjno + " (" + prjname + ")";
                                break;
                            default:
                                sHtmlLineItem = prjno;
                                break;
                        }
                        if (sHtmlLineItem != string.Empty)
                        {
                            sHTMLText = sHTMLText + "<tr " + sAltRowstyle +
                                " onclick=\"javascript:onselect('" + HtmlEscape(prjno) +
                                "');\" row_value='" + System.Web.HttpUtility.HtmlEncode(prjno) + "'>" +
                                "<td colspan=2>" + System.Web.HttpUtility.HtmlEncode(sHtmlLineItem) + "</td>" +
                                "</tr>";
                        }
                    }
                }
                sHTMLText = sHTMLText + "</tbody>";
                sHTMLText = sHTMLText + "</table>";
                return sHTMLText;
            }
            catch (Exception ex)
            {
                LogManager.Trace("BuildUserHTML", ex);
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Retrieve the data for all active projects
        /// </summary>
        /// <returns></returns>
        public DataSet GetData()
        {
            DataSet ds = null;
            try
            {
                // Try to get the project data from the current session
                if (CurrentPage.Session != null && CurrentPage.Session["projectsdata"] != null)
                {
                    // The cached DataSet is shared by every request in this session, together with
                    // the DefaultView filters the other methods set on it.
                    ds = (DataSet)CurrentPage.Session["projectsdata"];
                }
                // On a cache miss the projects with Status 0 and ActiveStatus 0 are loaded with
                // department and billing-code names through left joins, so projects lacking either
                // still appear.
                if (ds == null)
                {
                    string sql = "select P.projectname,P.projectnumber,p.projectdescription,p.flags,p.DefPhaseNumber,p.BillingCOde,p.DepartmentID,D.Name as DepartmentName,";
                    sql += " B.CodeDesc as BillingCodeDesc from Tr_Projects P";
                    sql += " LEFT OUTER JOIN TR_Departments as D ON P.DepartmentID = D.DepartmentID";
                    sql += " LEFT OUTER JOIN Mi_BillingCOdes as B ON P.BillingCOde = B.CodeID";
                    sql += " where P.Status=0 and P.ActiveStatus =0";

                    FieldConfiguration fieldInfo = null;
                    if (Device != null)
                    {
                        fieldInfo = Device.GetFiled(eAbacusItemType.Project);
                    }
                    string presql = " order by P.ProjectNumber asc";
                    // Ordering defaults to project number; a device Sort value of "name", in any
                    // letter case, switches to project name.
                    if (fieldInfo != null && fieldInfo.Sort.ToLower() == "name")
                    {
                        presql = " order by P.ProjectName asc";
                    }
                    if (presql != string.Empty) sql = sql + presql;
                    string cs = AbacusSharpHelper.GetCS();
                    ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, sql);
                    // The result is stored only when session state exists, and later calls reuse
                    // it until "projectsdata" is removed, so database changes made meanwhile are
                    // not seen by this session.
                    if (CurrentPage.Session != null)
                        CurrentPage.Session["projectsdata"] = ds;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetUserData", ex);
            }
            // If loading throws, the error is only traced and null is returned.
            return ds;
        }
    }//class
}//namespace
