/*
 * Serves a paged, clickable HTML table of note texts read from MI_Codes rows whose CodeIdentifier
 * is 'SN'. A request enters through HandleRequest, which calls Execute. Execute reads the "ac"
 * query value, switches to filtering when IsFilterEnabled is set, and hands the HTML from the
 * chosen path to ProcessResponse. Each path calls GetData for a fresh DataSet, reads the page size
 * "ps" and page index "cp", and passes the rows to one of two BuildHTML overloads, which also set
 * the shared MaxPages value. An empty result falls back to BuildDefaultHTML(false), and Account
 * and AccountDetails are XML-serializable holders of id and data pairs.
 */
namespace AbacusAuth
{    using System;
    using System.Collections.Generic;    using System.Collections;    using System.Linq;    using System.Text;    using System.Web;    using System.Web.UI;    using System.Data;    using System.Web.Configuration;    using System.Data.SqlClient;    using System.IO;    using System.Xml.Serialization;    using System.Text.RegularExpressions;    using System.Globalization;    using MirrorPlus.FrameWork.DataAccess;    using MirrorPlus.FrameWork.LogManagement;    using System.Collections.Specialized;


    #region Notes Data Handler

    public class NotesDataHandler : BaseHandler
    {

        #region Constructor.

        /// <summary>
        /// When ajax is true the response is marked as XML at construction, before any request
        /// handling runs.
        /// </summary>
        public NotesDataHandler(System.Web.UI.Page curpage, AbacusMFPCommonLib.CMPFDeviceSettings device, bool ajax) : base(curpage, device)
        {
            if (ajax == true)
            {
                CurrentPage.Response.AppendHeader("Content-type", "text/xml");
            }
        }

        #endregion

        #region Common Hanlder functions for DLL and WS handling.

        /// <summary>
        /// Returns Execute's result; any exception that escapes Execute is logged here and turned
        /// into false.
        /// </summary>
        public override bool HandleRequest()
        {
            try
            {
                // Process incoming request
                return Execute();
            }
            catch (Exception Ex)
            {
                LogManager.Trace("NotesDataHandler.HandleRequest", Ex);
            }
            return false;
        }

        /// <summary>
        /// With _gInitialLoadData set this returns the first requested page of notes; otherwise it
        /// returns the default markup built with true.
        /// </summary>
        public string GetHTMLData()
        {
            if (_gInitialLoadData)
            {
                return ProcessListRequest();
            }
            return BuildDefaultHTML(true);
        }



        /// <summary>
        /// Fetches every note and pages through the unfiltered rows in query order. A missing ps or
        /// cp keeps 10 and 0; a non-numeric value makes Convert.ToInt32 throw, which is logged and
        /// leads to the default markup.
        /// </summary>
        private string ProcessListRequest()
        {
            string HTMLData = string.Empty;

            string sPS = string.Empty;
            string sCP = string.Empty;


            int Pagesize = 10; int CurrentPageIndex = 0;

            try
            {
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out sPS);
                if (sPS != string.Empty)
                {
                    Pagesize = Convert.ToInt32(sPS);
                }
                sCP = "0";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out sCP);
                if (sCP != string.Empty)
                {
                    CurrentPageIndex = Convert.ToInt32(sCP);
                }
                DataSet dset = GetData();
                // Only table index 0 is checked. When it has no rows, HTMLData stays empty.
                if (dset != null && dset.Tables != null && dset.Tables[0].Rows != null && dset.Tables[0].Rows.Count > 0)
                {
                    HTMLData = BuildHTML(dset, Pagesize, CurrentPageIndex);
                }
            }
            catch (Exception Ex)
            {
                LogManager.Trace("NotesDataHandler.ProcessListRequest", Ex); 
            }

            // Every empty outcome (no rows, a page past the end, or a caught error) ends in
            // BuildDefaultHTML(false).
            if (HTMLData.Length == 0)
                HTMLData = BuildDefaultHTML(false);

            return HTMLData;
        }

        /// <summary>
        /// Uses the same paging as ProcessListRequest, but rows go through the table's DefaultView
        /// so a search text from p1 can narrow them.
        /// </summary>
        private string ProcessFilterRequest()
        {
            string HTMLData = string.Empty;

            int CurrentPageIndex = 0;
            // As in ProcessListRequest, the page size defaults to 10 when "ps" is absent.
            int Pagesize = 10;
            string sPS = string.Empty;
            string sCP = string.Empty;

            try
            {
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out sPS);
                if (sPS != string.Empty)
                {
                    Pagesize = Convert.ToInt32(sPS);
                }
                sCP = "0";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out sCP);
                if (sCP != string.Empty)
                {
                    CurrentPageIndex = Convert.ToInt32(sCP);
                }

                string sSearchValue = string.Empty;
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "p1", out sSearchValue);

                DataSet dset = GetData();
                if (dset != null && dset.Tables != null && dset.Tables[0].Rows != null && dset.Tables[0].Rows.Count > 0)
                {
                    if (sSearchValue != string.Empty)
                    {
                        // The search text is adjusted by reference before it is placed inside the
                        // quoted filter expression below.
                        ProcessForSpecialChars(ref sSearchValue);

                        dset.Tables[0].DefaultView.RowFilter = string.Empty;
                        // Matches any CodeDesc containing the text anywhere. For example, p1 =
                        // "late" matches both "Paid late" and "Late fee", because DataTable
                        // comparisons ignore case by default.
                        dset.Tables[0].DefaultView.RowFilter =
                            "(codedesc like '%" + sSearchValue + "%') ";

                        // When nothing matches, HTMLData stays empty and the default markup is
                        // returned.
                        if (dset.Tables[0].DefaultView.Count > 0)
                        {
                            HTMLData = BuildHTML(dset.Tables[0].DefaultView, Pagesize, CurrentPageIndex);
                        }
                    }
                    else
                    {
                        // With no search text, output is built only when IsFilterEnabled is set.
                        // The view of this newly fetched data set then has no filter and shows
                        // every row.
                        if (IsFilterEnabled)
                        {
                            HTMLData = BuildHTML(dset.Tables[0].DefaultView, Pagesize, CurrentPageIndex);
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                LogManager.Trace("NotesDataHandler.ProcessFilterRequest", Ex);
            }

            if (HTMLData.Length == 0)
                HTMLData = BuildDefaultHTML(false);

            return HTMLData;
        }

        /// <summary>
        /// Clears the row filter on a newly fetched data set, then delegates to ProcessListRequest,
        /// which calls GetData again and builds from its own result. Only an exception raised
        /// before delegation returns the empty string.
        /// </summary>
        private string ProcessClearFilteRequest()
        {
            string HTMLData = string.Empty;

            try
            {
                DataSet dset = GetData();
                if (dset != null && dset.Tables != null && dset.Tables[0].Rows != null)
                {
                    dset.Tables[0].DefaultView.RowFilter = string.Empty;
                }
                return ProcessListRequest();
            }
            catch (Exception Ex)
            {
                LogManager.Trace("NotesDataHandler.ProcessClearFilteRequest", Ex);
            }
            return HTMLData;
        }

        /// <summary>
        /// The ac value selects the action: "filter", "clear", or anything else to list.
        /// IsFilterEnabled overrides ac and forces "filter".
        /// </summary>
        private bool Execute()
        {
            string HTMLData = string.Empty;
            try
            {
                string sAC = "list";

                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ac", out sAC);

                if (IsFilterEnabled)
                    sAC = "filter";

                switch (sAC)
                {
                    case "filter":
                        HTMLData = ProcessFilterRequest();
                        break;
                    case "clear":
                        HTMLData = ProcessClearFilteRequest();
                        break;
                    default:
                        HTMLData = ProcessListRequest();
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogManager.Trace("NotesDataHandler..ExecuteRequest", Ex);
                return false;
            }
            finally
            {
                // Runs after success and after failure alike, so a response is written in both
                // cases; after an exception it receives the empty string.
                ProcessResponse(HTMLData);
            }
            return true;
        }

        #endregion

        #region Build Html functions.

        /// <summary>
        /// Pages over the view, so only rows that pass its RowFilter are counted and shown, in the
        /// view's order.
        /// </summary>
        private string BuildHTML(DataView dv, int PageSize, int CurrentPage)
        {

            // The header text defaults to Notes. It is replaced by the device's Note field
            // DisplayText when that is configured and non-empty.
            string displaytext = "Notes";
            AbacusMFPCommonLib.FieldConfiguration field = null;
            if (Device != null)
            {
                field = Device.GetFiled(AbacusMFPCommonLib.eAbacusItemType.Note);
            }

            if (field != null)
            {
                if (field.DisplayText != string.Empty)
                {
                    displaytext = field.DisplayText;
                }
            }


            try
            {
                if (dv == null || dv.Count <= 0)
                {
                    LogManager.Trace("BuildUserHTML", TraceCategoryType.DoNotBroadcast, "Invalid data view");
                    return string.Empty;
                }

                string HTMLData = string.Empty;
                int RowCount = dv.Count;

                // MaxPages is the row count divided by page size, rounded up. For example, 23 rows
                // at size 10 gives 2, plus 1 for the 3 left over, so 3. For cp=2 the range is 20
                // to 30, clamped to 23, so rows 20 to 22 show. A size of 0 throws
                // DivideByZeroException, which the catch below logs before returning empty.
                MaxPages = RowCount / PageSize;
                if (RowCount % PageSize > 0) MaxPages = MaxPages + 1;

                int PageFirstRecord = PageSize * CurrentPage;
                int PageLastRecord = PageFirstRecord + PageSize;

                // A page starting beyond the row count yields the empty string. A start exactly
                // equal to the count passes this check and produces a table with an empty body.
                if (PageFirstRecord > RowCount)
                    return string.Empty;

                if (PageLastRecord > RowCount)
                    PageLastRecord = RowCount;



                HTMLData = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";

                HTMLData = HTMLData + "<thead>";
                HTMLData = HTMLData + "<th>" + displaytext + "</th>";
                HTMLData = HTMLData + "<th class='header_corner_tr'>&nbsp;</th>";
                HTMLData = HTMLData + "</tr>";
                HTMLData = HTMLData + "</thead>";

                HTMLData = HTMLData + "<tbody id='tdb_userdata'>";

                for (int index = PageFirstRecord; index < PageLastRecord; index++)
                {
                    DataRowView dr = dv[index];
                    if (dr == null)
                        continue;

                    string altrow = "class=\"alt_row\"";
                    // Parity uses the absolute row index, so odd rows get alt_row across every
                    // page. For example, a page starting at index 10 begins with an unshaded row.
                    if (index % 2 == 0)
                        altrow = "";

                    string sNote = string.Empty;
                    string displayname = string.Empty;


                    if (dr["CodeDesc"] != null && dr["CodeDesc"] != DBNull.Value)
                    {
                        sNote = dr["CodeDesc"].ToString();
                    }

                    displayname = sNote;

                    // Rows whose CodeDesc is null or empty are skipped, so a page may hold fewer
                    // than PageSize rows.
                    if (displayname != string.Empty)
                    {
                        // The note is escaped with HtmlEscape for the onselect script argument. It
                        // is HtmlEncoded for the row_value attribute and for the visible cell.
                        HTMLData = HTMLData + "<tr " + altrow + " onclick=\"javascript:onselect('" + HtmlEscape(displayname) + "');\" row_value='" + System.Web.HttpUtility.HtmlEncode(displayname) + "'>";
                        HTMLData = HTMLData + "<td colspan=2>" + System.Web.HttpUtility.HtmlEncode(displayname) + "</td>";
                        HTMLData = HTMLData + "</tr>";
                    }
                }


                HTMLData = HTMLData + "</tbody>";

                HTMLData = HTMLData + "</table>";

                return HTMLData;
            }
            catch (Exception Ex)
            {
                LogManager.Trace("NotesDataHandler.BuildUserHTML", Ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Same layout and paging as the DataView overload, but walks Tables[0].Rows directly in
        /// query order, so any RowFilter on the default view has no effect here.
        /// </summary>
        private string BuildHTML(DataSet ds, int PageSize, int CurrentPage)
        {
            try
            {
                string HTMLData = string.Empty;

                string displaytext = "Notes";
                AbacusMFPCommonLib.FieldConfiguration field = null;
                if (Device != null)
                {
                    field = Device.GetFiled(AbacusMFPCommonLib.eAbacusItemType.Note);
                }

                if (field != null)
                {
                    if (field.DisplayText != string.Empty)
                    {
                        displaytext = field.DisplayText;
                    }
                }

                if (ds == null || ds.Tables == null || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count <= 0)
                {
                    LogManager.Trace("NotesDataHandler.BuildHTMl", TraceCategoryType.DoNotBroadcast, "Invalid user data set");
                    return string.Empty;
                }

                string sText = string.Empty;
                int RowCount = ds.Tables[0].Rows.Count;

                MaxPages = RowCount / PageSize;
                if (RowCount % PageSize > 0) MaxPages = MaxPages + 1;

                int PageFirstRecord = PageSize * CurrentPage;
                int PageLastRecord = PageFirstRecord + PageSize;

                if (PageFirstRecord > RowCount)
                    return string.Empty;

                if (PageLastRecord > RowCount)
                    PageLastRecord = RowCount;



                sText = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";

                sText = sText + "<thead>";
                sText = sText + "<th>" + displaytext + "</th>";
                sText = sText + "<th class='header_corner_tr'>&nbsp;</th>";
                sText = sText + "</tr>";
                sText = sText + "</thead>";

                sText = sText + "<tbody id='tdb_userdata'>";

                for (int index = PageFirstRecord; index < PageLastRecord; index++)
                {
                    DataRow dr = ds.Tables[0].Rows[index];
                    if (dr == null)
                        continue;

                    string sNote = string.Empty;

                    string altrow = "class=\"alt_row\"";
                    if (index % 2 == 0)
                        altrow = "";

                    if (dr["CodeDesc"] != null && dr["CodeDesc"] != DBNull.Value)
                    {
                        sNote = dr["CodeDesc"].ToString();
                    }
                    // Here HTMLData holds only the current row's note text; the markup itself
                    // accumulates in sText.
                    HTMLData = sNote;

                    if (HTMLData != string.Empty)
                    {
                        sText = sText + "<tr " + altrow + " onclick=\"javascript:onselect('" + HtmlEscape(HTMLData) + "');\" row_value='" + System.Web.HttpUtility.HtmlEncode(HTMLData) + "'>";

                        sText = sText + "<td colspan=2>" + System.Web.HttpUtility.HtmlEncode(HTMLData) + "</td>";
                        sText = sText + "</tr>";
                    }
                }

                sText = sText + "</tbody>";

                sText = sText + "</table>";

                return sText;
            }
            catch (Exception Ex)
            {
                LogManager.Trace("NotesDataHandler.BuildUserHTML", Ex);
            }

            return string.Empty;
        }



        #endregion

        /// <summary>
        /// Queries all SN code rows, sorted by CodeDesc ascending unless the Note field's Sort says
        /// otherwise. On a connection or query failure it logs and returns null, which every caller
        /// in this class checks for.
        /// </summary>
        public DataSet GetData()
        {
            DataSet ds = null;

            try
            {

                string sQuery = "select * from MI_Codes where CodeIdentifier ='SN'";


                AbacusMFPCommonLib.FieldConfiguration field = null;
                if(Device != null)
                {
                    field = Device.GetFiled(AbacusMFPCommonLib.eAbacusItemType.Note);
                }


                string sSortOrder = " order by CodeDesc asc";



                
                if(field != null)
                {
                    // The comparison ignores letter case, so "Z-A" also selects descending order.
                    // A null Sort throws here, and the method then returns null.
                    if(field.Sort.ToLower() == "z-a")
                    {
                        sSortOrder = " order by CodeDesc desc";
                    }
                }



                if (sSortOrder != string.Empty)
                {
                    sQuery = sQuery + sSortOrder;
                }
                
                string cs = AbacusSharpHelper.GetCS();
                ds = SqlHelper.ExecuteDataset(cs, CommandType.Text, sQuery);
                
            }
            catch (Exception Ex)
            {
                LogManager.Trace("NotesDataHandler.GetUserData", Ex);
            }
            return ds;
        }


    }


    #endregion

    #region Account Variable Data

    /// <summary>
    /// XmlSerializer writes the public fields as an id element and a data element.
    /// </summary>
    [Serializable]
    public class Account
    {
        [System.Xml.Serialization.XmlElement("id")]
        public string Id;
        [System.Xml.Serialization.XmlElement("data")]
        public string Data;
    }

    [Serializable]
    public class AccountDetails
    {
        /// <summary>
        /// XmlElement on the array writes each item as a sibling Account element, with no wrapping
        /// element around the list.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Account")]
        public Account[] accounts;
    }

    #endregion

}
