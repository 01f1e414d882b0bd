/*
 * Builds the HTML table of selectable values for a configured custom field, answering list, filter
 * and clear requests that arrive on the query string. Execute picks the action, and each Process
 * method reads paging and filter parameters. Each one loads the values through GetData and renders
 * one page with a BuildHTML overload. If the result is empty it falls back to BuildDefaultHTML.
 * GetData depends on the field definition that GetCustomFiledInfo caches in session state. It also
 * uses the "selected_project" and "selected_phase" session entries, so those must be set before
 * scoped fields can resolve their values. Execute always passes whatever HTML was produced to
 * ProcessResponse, even after an exception.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MirrorPlus.FrameWork;
using MirrorPlus.FrameWork.LogManagement;
using MirrorPlus.FrameWork.DataAccess;

using AbacusMFPCommonLib;

namespace AbacusAuth
{
    public class CustomFieldDataHandler : BaseHandler
    {
        public CustomFieldDataHandler(System.Web.UI.Page curpage, CMPFDeviceSettings device, bool ajax)
            : base(curpage, device)
        {
            // When the handler serves an ajax call, the response is marked as XML before any
            // output is written.
            if (ajax == true)
            {
                CurrentPage.Response.AppendHeader("Content-type", "text/xml");
            }
        }

        /// <summary>
        /// Never lets an exception escape to the page: failures are traced and reported as false.
        /// </summary>
        public override bool HandleRequest()
        {
            try
            {
                return Execute();
            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("CustomFieldDataHandler.HandleRequest", ex);
            }
            return false;
        }

        /// <summary>
        /// The base-class flag _gInitialLoadData decides whether the first render already contains
        /// the value list or only the default markup produced by BuildDefaultHTML(true).
        /// </summary>
        public string GetHTMLData()
        {
            if (_gInitialLoadData == true)
            {
                return ProcessListRequest();
            }
            else
            {
                return BuildDefaultHTML(true);
            }
        }

        /// <summary>
        /// Reads "ps" (page size, default 10) and "cp" (zero-based page index, default 0) and
        /// renders that page of all values, unfiltered. A non-numeric "ps" or "cp" makes
        /// Convert.ToInt32 throw; the catch logs it and the default HTML is returned.
        /// </summary>
        string ProcessListRequest()
        {
            string _html = string.Empty;
            string s_ps = string.Empty;
            string s_cp = string.Empty;

            int PageSize = 10;
            int CurrentPageIndex = 0;

            try
            {
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out s_ps);
                if (s_ps != string.Empty)
                {
                    PageSize = Convert.ToInt32(s_ps);
                }


                // Because the helper fills an out parameter, this "0" is always overwritten; an
                // empty result keeps CurrentPageIndex at 0.
                s_cp = "0";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out s_cp);
                if (s_cp != string.Empty)
                {
                    CurrentPageIndex = Convert.ToInt32(s_cp);
                }

                DataSet userds = GetData();

                if ((userds != null) && (userds.Tables != null) && (userds.Tables[0].Rows != null) && (userds.Tables[0].Rows.Count > 0))
                {
                    _html = BuildHTML(userds, PageSize, CurrentPageIndex);
                }

            }
            catch (Exception Ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("CustomFielddDataHandler.ProcessListRequest", Ex);
            }

            // An empty string here covers no data, a page index past the end, and any caught
            // exception; all of them show BuildDefaultHTML(false).
            if (_html.Length == 0)
            {
                _html = BuildDefaultHTML(false);
            }

            return _html;
        }

        /// <summary>
        /// Same paging as ProcessListRequest, plus the "p1" search text, which is matched against
        /// both Key and Value through the table's DefaultView.
        /// </summary>
        string ProcessFilterRequest()
        {
            string _html = string.Empty;

            int CurrentPageIndex = 0;
            int PageSize = 10;
            string s_ps = string.Empty;
            string s_cp = string.Empty;

            try
            {
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out s_ps);
                if (s_ps != string.Empty)
                {
                    PageSize = Convert.ToInt32(s_ps);
                }

                s_cp = "0";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out s_cp);
                if (s_cp != string.Empty)
                {
                    CurrentPageIndex = Convert.ToInt32(s_cp);
                }

                string s_userfilter = string.Empty;
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "p1", out s_userfilter);

                DataSet userds = GetData();

                if ((userds != null) && (userds.Tables != null) && (userds.Tables[0].Rows != null) && (userds.Tables[0].Rows.Count > 0))
                {
                    // With no search text, rows are rendered only when IsFilterEnabled is set;
                    // otherwise _html stays empty and the default markup is returned.
                    if (s_userfilter != string.Empty)
                    {
                        // ProcessForSpecialChars may rewrite the search text in place before it is
                        // put into the filter expression.
                        ProcessForSpecialChars(ref s_userfilter);

                        // The filter is cleared before the new expression is set. For example,
                        // "abc" becomes "( Key like '%abc%' OR Value like '%abc%')", which keeps
                        // rows whose Key or Value contains abc.
                        userds.Tables[0].DefaultView.RowFilter = string.Empty;
                        string s_rowfilter = "( Key like '%" + s_userfilter + "%' OR Value like '%" + s_userfilter + "%')";
                        userds.Tables[0].DefaultView.RowFilter = s_rowfilter;

                        // The view count reflects the filter, so a search that matches nothing
                        // falls through to the default HTML.
                        if (userds.Tables[0].DefaultView.Count > 0)
                        {
                            _html = BuildHTML(userds.Tables[0].DefaultView, PageSize, CurrentPageIndex);
                        }
                    }
                    else if (IsFilterEnabled)
                    {
                        _html = BuildHTML(userds.Tables[0].DefaultView, PageSize, CurrentPageIndex);
                    }
                }
            }
            catch (Exception Ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("CustomFielddDataHandler.ProcessFilterRequest", Ex);
            }

            if (_html.Length == 0)
            {
                _html = BuildDefaultHTML(false);
            }

            return _html;
        }

        /// <summary>
        /// Clears the row filter on a freshly loaded data set and then delegates to
        /// ProcessListRequest, which loads its own data through GetData. An exception before that
        /// call returns an empty string rather than the default markup.
        /// </summary>
        string ProcessClearFilteRequest()
        {
            string _html = string.Empty;

            try
            {
                DataSet userds = GetData();

                if ((userds != null) && (userds.Tables != null) && (userds.Tables[0].Rows != null))
                {
                    userds.Tables[0].DefaultView.RowFilter = string.Empty;
                }

                return ProcessListRequest();
            }
            catch (Exception Ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("CustomFielddDataHandler.ProcessClearFilteRequest", Ex);
            }

            return _html;
        }

        /// <summary>
        /// Action selection: "ac" chooses filter, clear or list, and any other or empty value
        /// lists. When IsFilterEnabled is true, the filter action is forced regardless of "ac".
        /// </summary>
        private bool Execute()
        {
            string _html = string.Empty;

            try
            {
                string s_actioncode = "list";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ac", out s_actioncode);
                if (IsFilterEnabled == true)
                {
                    s_actioncode = "filter";
                }

                switch (s_actioncode)
                {
                    case "filter":
                        _html = ProcessFilterRequest();
                        break;

                    case "clear":
                        _html = ProcessClearFilteRequest();
                        break;

                    default:
                        _html = ProcessListRequest();
                        break;
                }
            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("CustomFielddDataHandler..ExecuteRequest", ex);
                return false;
            }
            finally
            {
                ProcessResponse(_html);
            }

            return true;
        }

        /// <summary>
        /// Renders one page of a possibly filtered DataView. The header text comes from the
        /// device's custom-field configuration, with "Custom Field" as the fallback when there is
        /// no device, no configuration or an empty DisplayText.
        /// </summary>
        string BuildHTML(DataView dv, int PageSize, int CurrentPage)
        {
            string label_text = "Custom Field";
            FieldConfiguration fc = null;

            if (Device != null)
            {
                fc = Device.GetFiled(eAbacusItemType.CustomField);
            }

            if ((fc != null) && (fc.DisplayText != string.Empty))
            {
                label_text = fc.DisplayText;
            }

            try
            {
                // An empty or missing view yields an empty string so that callers substitute the
                // default markup.
                if ((dv == null) || (dv.Count <= 0))
                {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("CustomFielddDataHandler.BuildUserHTML", TraceCategoryType.System, "Invalid data view");
                    return string.Empty;
                }

                string s_html = string.Empty;

                int TotalRows = dv.Count;

                // Page count is rounded up. For example, 23 rows at PageSize 10 give 23/10 = 2,
                // and the remainder 3 raises it to 3 pages. MaxPages is shared state that the base
                // class can read after rendering. A PageSize of 0 throws DivideByZeroException
                // here, which the catch turns into an empty string.
                MaxPages = TotalRows / PageSize;
                if ((TotalRows % PageSize) > 0)
                {
                    MaxPages += 1;
                }

                // For example, page 2 of 23 rows gives Start 20 and End 30, which is clamped to
                // 23, so rows 20 to 22 are rendered. Start equal to TotalRows passes the check
                // below and produces a table with headers but no rows.
                int Start = PageSize * CurrentPage;
                int End = Start + PageSize;

                if (Start > TotalRows)
                {
                    return string.Empty;
                }

                if (End > TotalRows)
                {
                    End = TotalRows;
                }

                s_html = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                s_html += "<thead>";
                s_html += "<th>" + label_text + "</th>";
                s_html += "<th class='header_corner_tr'>&nbsp;</th>";
                s_html += "</tr>";
                s_html += "</thead>";
                s_html += "<tbody id='tdb_userdata'>";

                for (int iCount = Start; iCount < End; iCount++)
                {
                    DataRowView drow = dv[iCount]; 
                    if (drow != null)
                    {
                        string realkey = string.Empty;
                        string realvalue = string.Empty;
                        string displayname = string.Empty;

                        string s_alt = "class=\"alt_row\"";
                        // Row striping follows the absolute row index, not the position on the
                        // page: even indexes get no class and odd ones get alt_row.
                        if (iCount % 2 == 0)
                        {
                            s_alt = string.Empty;
                        }

                        // Both null and DBNull columns leave the text empty. A row that has
                        // neither key nor value is skipped, not rendered as a blank line.
                        if (drow["Key"] != null && drow["Key"] != DBNull.Value)
                            realkey = drow["Key"].ToString();

                        if (drow["value"] != null && drow["value"] != DBNull.Value)
                            realvalue = drow["value"].ToString();


                        // The display text is the key, followed by the value in parentheses when a
                        // value exists. For example, key "A1" with value "North" shows as
                        // "A1(North)".
                        displayname = realkey;
                        if (realvalue != string.Empty)
                        {
                            displayname = realkey + "(" + realvalue + ")";
                        }

                        if (displayname != string.Empty)
                        {
                            // The value is passed to the page's onselect script through HtmlEscape
                            // for the JavaScript string. row_value carries the HTML-encoded value,
                            // and the cell shows the encoded display text.
                            s_html += @"<tr " + s_alt + @" onclick=""javascript:onselect('" + HtmlEscape(realvalue) + "');\" row_value='" + HttpUtility.HtmlEncode(realvalue) + @"'>" 
                                    + @"<td colspan=2>" + HttpUtility.HtmlEncode(displayname) + @"</td>"
                                    + @"</tr>";
                        }
                    }
                } // end for

                s_html += "</tbody>";
                s_html += "</table>";

                return s_html;
            }
            catch (Exception Ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("CustomFielddDataHandler.BuildUserHTML", Ex);
                return string.Empty;
            }

        } // end function

        /// <summary>
        /// Renders one page straight from the first table's rows, in the order the query returned
        /// them, with no view filter applied. Paging, striping and display text follow the DataView
        /// overload.
        /// </summary>
        string BuildHTML(DataSet ds, int PageSize, int CurrentPage)
        {
            try
            {
                string displayname = string.Empty;

                string label_text = "Custom Field";
                FieldConfiguration fc = null;

                if (Device != null)
                {
                    fc = Device.GetFiled(eAbacusItemType.CustomField);
                }

                if ((fc != null) && (fc.DisplayText != string.Empty))
                {
                    label_text = fc.DisplayText;
                }


                // Guards against a missing data set or an empty first table before any indexing is
                // done.
                if ((ds == null) || (ds.Tables == null) || (ds.Tables[0].Rows == null) || (ds.Tables[0].Rows.Count <= 0))
                {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("CustomFielddDataHandler.BuildHTMl", TraceCategoryType.System, "Invalid user data set");
                    return string.Empty;
                }

                string s_html = string.Empty;

                // For example, 10 rows at PageSize 10 give exactly 1 page, because the remainder
                // is 0.
                int TotalRows = ds.Tables[0].Rows.Count;

                MaxPages = TotalRows / PageSize;
                if ((TotalRows % PageSize) > 0)
                {
                    MaxPages += 1;
                }

                int Start = PageSize * CurrentPage;
                int End = Start + PageSize;

                if (Start > TotalRows)
                {
                    return string.Empty;
                }

                if (End > TotalRows)
                {
                    End = TotalRows;
                }


                s_html = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                s_html += "<thead>";
                s_html += "<th>" + label_text + "</th>";
                s_html += "<th class='header_corner_tr'>&nbsp;</th>";
                s_html += "</tr>";
                s_html += "</thead>";
                s_html += "<tbody id='tdb_userdata'>";

                for (int iCount = Start; iCount < End; iCount++)
                {
                    DataRow drow = ds.Tables[0].Rows[iCount];
                    if (drow != null)
                    {
                        string realkey = string.Empty;
                        string realvalue = string.Empty;

                        string s_alt = "class=\"alt_row\"";
                        if (iCount % 2 == 0)
                        {
                            s_alt = string.Empty;
                        }

                        if (drow["Key"] != null && drow["Key"] != DBNull.Value)
                            realkey = drow["Key"].ToString();

                        if (drow["value"] != null && drow["value"] != DBNull.Value)
                            realvalue = drow["value"].ToString();


                        displayname = realkey;
                        if (realvalue != string.Empty)
                        {
                            displayname = realkey + "(" + realvalue + ")";
                        }

                        if (displayname != string.Empty)
                        {
                            // In this overload, row_value holds the encoded display text
                            // "key(value)", while onselect still receives only the value.
                            s_html += @"<tr " + s_alt + @" onclick=""javascript:onselect('" + HtmlEscape(realvalue) + "');\" row_value='" + HttpUtility.HtmlEncode(displayname) + @"'>"
                                    + @"<td colspan=2>" + HttpUtility.HtmlEncode(displayname) + @"</td>"
                                    + @"</tr>";
                        }
                    }
                } // end for

                s_html += "</tbody>";
                s_html += "</table>";

                return s_html;
            }
            catch (Exception Ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("CustomFielddDataHandler.BuildUserHTML", Ex);
                return string.Empty;
            }

        } // end function

        /// <summary>
        /// Loads the active custom field definitions (status 0) once per session and keeps them
        /// under "custom_field_info". Later calls reuse the cached data set without querying again.
        /// On an exception, null is returned and nothing is cached.
        /// </summary>
        public DataSet GetCustomFiledInfo()
        {
            DataSet ds = null;
            try
            {
                if (CurrentPage.Session["custom_field_info"] != null)
                {
                    ds = (DataSet)CurrentPage.Session["custom_field_info"];
                }

                if (ds == null)
                {
                    string sq = "select * from Tr_CustomFields where status = 0";
                    string cs = AbacusSharpHelper.GetCS();

                    ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, sq);
                    CurrentPage.Session["custom_field_info"] = ds;
                }
            }
            catch (Exception Ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("GetCustomFiledInfo", Ex);
                return null;
            }

            return ds;
        }

        public DataSet GetData()
        {
            // Only the first definition row is used: its FldCode selects the values and its
            // Depends column sets their scope.
            DataSet ds = GetCustomFiledInfo();
            if ((ds == null) || (ds.Tables == null) || (ds.Tables.Count <= 0) || (ds.Tables[0].Rows == null) || (ds.Tables[0].Rows.Count <= 0))
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Invalid custom field", TraceCategoryType.System);
                return null;
            }

            string s_fldid = string.Empty;
            // Only null is checked here; a DBNull FldCode converts to an empty string through
            // ToString.
            if ((ds.Tables[0].Rows[0]["FldCode"] != null))
            {
                s_fldid = ds.Tables[0].Rows[0]["FldCode"].ToString();
            }


            string s_projectcode = string.Empty;
            string s_phasecode = string.Empty;

            // The selected project and phase come from session state set elsewhere. When they are
            // absent, they stay empty and take part in the ParentKey match as empty strings.
            if (CurrentPage.Session["selected_project"] != null)
            {
                s_projectcode = CurrentPage.Session["selected_project"].ToString();
            }

            if (CurrentPage.Session["selected_phase"] != null)
            {
                s_phasecode = CurrentPage.Session["selected_phase"].ToString();
            }

            string s_scopevalue = string.Empty;
            if ((ds.Tables[0].Rows[0]["Depends"] != null) && (ds.Tables[0].Rows[0]["Depends"] != DBNull.Value))
            {
                s_scopevalue = ds.Tables[0].Rows[0]["Depends"].ToString();
            }

            string s_safefldid = SqlHelper.ReplaceSingleQuote(s_fldid, 2);

            string query = string.Empty;
            // Scope rules: with no Depends value, every active value of the field is loaded.
            // "project" matches ParentKey to the project code. "phase" matches it to
            // "project:phase", for example 'P1:02'. The comparison ignores case. Any other Depends
            // value leaves the query empty apart from the ordering clause.
            if (s_scopevalue == string.Empty)
            {
                 query = "\tselect * from Tr_CustomFieldValues where status =0 and FldCode='" + s_safefldid + "'";
            }
            else if (s_scopevalue.ToLower() == "project")
            {
                query = "select * from Tr_CustomFieldValues where status =0 and FldCode='" + s_safefldid + "' and ParentKey='" + SqlHelper.ReplaceSingleQuote(s_projectcode, 2) + "'";
            }
            else if (s_scopevalue.ToLower() == "phase")
            {
                query = "select * from Tr_CustomFieldValues where status =0 and FldCode='" + s_safefldid + "' and ParentKey='" + SqlHelper.ReplaceSingleQuote(s_projectcode, 2) + ":" + SqlHelper.ReplaceSingleQuote(s_phasecode, 2) + "'";
            }

            DataSet userds = null;

            try
            {
                // Values are sorted ascending, and BuildHTML pages over that order, so page
                // boundaries stay stable between requests.
                string groupby = " order by Value asc";
                if (groupby != string.Empty)
                {
                    query = query + groupby;
                }

                string cs = AbacusSharpHelper.GetCS();
                // The query runs on every call, unlike the definition lookup, so each request gets
                // a new DataSet whose DefaultView starts without a filter. A failure is logged and
                // null is returned.
                userds = SqlHelper.ExecuteDataset(cs, CommandType.Text, query);
            }
            catch (Exception Ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("CustomFielddDataHandler.GetUserData", Ex);
            }

            return userds;
        }
    }
}
