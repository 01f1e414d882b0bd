/*
 * Serves the phases of the project held in session as a paged HTML table, either for direct
 * embedding or through the XML response. HandleRequest runs Execute, which picks list, filter or
 * clear from the "ac" query value, or filter whenever "fs" is set. Each of those actions calls
 * GetData, which queries TR_ProjectPhases for the session's selected_project. BuildHTML then cuts
 * one page of rows using "ps" and "cp" and sets MaxPages. Execute's finally block always passes
 * the result through ProcessResponse. Failures are logged and replaced by the default empty table
 * instead of being thrown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using MirrorPlus.FrameWork.DataAccess;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MirrorPlus.FrameWork;
using MirrorPlus.FrameWork.LogManagement;
using Abacus.DataAccess;
using AbacusMFPCommonLib;

namespace AbacusAuth
{
    public class PhaseDataHandler : BaseHandler
    {
        

        /// <summary>
        /// With ajax set, a text/xml Content-type header is added up front. The base constructor
        /// has already parsed the fs and favs flags by this point.
        /// </summary>
        public PhaseDataHandler(Page curpage, CMPFDeviceSettings device,bool ajax) : base(curpage, device)
        {
            if (ajax)
            {
                this.CurrentPage.Response.AppendHeader("Content-type", "text/xml");
            }
        }
    
        /// <summary>
        /// Returns false when Execute throws; exceptions never reach the caller.
        /// </summary>
        public override bool HandleRequest()
        {
            try
            {
                return this.Execute();
            }
            catch (Exception ex)
            {
                LogManager.Trace("PhaseDataHandler.HandleRequest", ex);
            }

            return false;
        }

        /// <summary>
        /// Uses the shared static _gInitialLoadData flag. When set, it returns the real first list;
        /// otherwise it returns the "Loading..." placeholder without querying the database.
        /// </summary>
        public string GetHTMLData()
        {
            if (_gInitialLoadData)
                return this.ProcessListRequest();
            else            
                return this.BuildDefaultHTML(true);            
        }
        #region Process Request

        private string ProcessListRequest()
        {
            string htmlData = string.Empty;
            string psVal = string.Empty;
            string cpVal = string.Empty;
            // Without ps or cp, the result is page 0 with 10 rows. A non-numeric value makes
            // Convert.ToInt32 throw, and the catch leads to the No Results table.
            int iPageSize = 10;
            int iCurrentPage = 0;

            try
            {
                // Get PageSize

                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out psVal);
                if (psVal != string.Empty)
                {
                    iPageSize = Convert.ToInt32(psVal);
                }


                cpVal = string.Empty +"0";

                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out cpVal);
                if (cpVal != string.Empty)
                {
                    iCurrentPage = Convert.ToInt32(cpVal);
                }

                // Only a non-empty first table is rendered. A null data set, for example when no
                // project is selected, falls through to BuildDefaultHTML(false).
                DataSet dsUser = this.GetData();
                if (dsUser != null)
                {
                    if (dsUser.Tables != null)
                    {
                        if (dsUser.Tables[0].Rows != null)
                        {
                            if (dsUser.Tables[0].Rows.Count > 0)
                            {
                                htmlData = this.BuildHTML(dsUser, iPageSize, iCurrentPage);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("PhaseDataHandler.ProcessListRequest", ex);
            }

            if (htmlData.Length == 0)
            {
                htmlData = this.BuildDefaultHTML(false);
            }

            return htmlData;
        }

        /// <summary>
        /// As in the list request, the page size here defaults to 10 when "ps" is absent.
        /// </summary>
        private string ProcessFilterRequest()
        {
            string htmlData = string.Empty;
            int iCurrentPage = 0;
            int iPageSize = 10;
            string cpVal = string.Empty;
            string psVal = string.Empty;

            try
            {

                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out psVal);
                if (psVal != string.Empty)
                {
                    iPageSize = Convert.ToInt32(psVal);
                }

                cpVal = "0";

                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out cpVal);
                if (cpVal != string.Empty)
                {
                    iCurrentPage = Convert.ToInt32(cpVal);
                }


                string parameter=string.Empty+ "0";

                // p1 is the search text applied to the phase rows below.
                AbacusSharpHelper.GetValuesFromQueryString(this.CurrentPage.Request, "p1", out parameter);


                DataSet dsUser = this.GetData();
                if (dsUser != null && dsUser.Tables != null && dsUser.Tables[0].Rows != null && dsUser.Tables[0].Rows.Count > 0)
                {

                    // p1 is matched as a substring of either phasenumber or phasename. For
                    // example, "10" keeps a row numbered "A100" or named "Lot 10". The DataView
                    // overload pages over the filtered view only, so hidden rows are neither shown
                    // nor counted.
                    if (parameter != string.Empty)
                    {
                        this.ProcessForSpecialChars(ref parameter);
                        dsUser.Tables[0].DefaultView.RowFilter = string.Empty;
                        dsUser.Tables[0].DefaultView.RowFilter = "(phasenumber like '%" + parameter + "%') OR (phasename like '%" + parameter + "%')";

                        if (dsUser.Tables[0].DefaultView.Count > 0)
                            htmlData = this.BuildHTML(dsUser.Tables[0].DefaultView, iPageSize, iCurrentPage);
                    }
                    else if (IsFilterEnabled)
                    {
                        htmlData = this.BuildHTML(dsUser.Tables[0].DefaultView, iPageSize, iCurrentPage);
                    }

                    
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("PhaseDataHandler.ProcessFilterRequest", ex);
            }

            if (htmlData.Length == 0)
            {
                htmlData = this.BuildDefaultHTML(false);
            }

            return htmlData;
        }


        /// <summary>
        /// Returns ProcessListRequest's unfiltered list. If an exception is caught here, an empty
        /// string is returned, and Execute passes it on to ProcessResponse unchanged.
        /// </summary>
        private string ProcessClearFilteRequest()
        {
            string htmlData = string.Empty;

            try
            {
                DataSet dsUser = this.GetData();
                if (dsUser != null && dsUser.Tables != null && dsUser.Tables[0].Rows != null)
                {
                    dsUser.Tables[0].DefaultView.RowFilter = string.Empty;
                }

                return this.ProcessListRequest();
                
            }
            catch (Exception ex)
            {
                LogManager.Trace("PhaseDataHandler.ProcessClearFilteRequest", ex);
            }

            return htmlData;
        }
        #endregion

        #region Execute Method

        private bool Execute()
        {
            string htmlData = string.Empty;

            try
            {
                string strAction = string.Empty;
                // default action
                string strActionValue = "list";

                // Any ac value other than "filter" or "clear", including none, takes the list
                // branch.
                AbacusSharpHelper.GetValuesFromQueryString(this.CurrentPage.Request, "ac", out strActionValue);

                // if filter is enabled then display filter data
                if (this.IsFilterEnabled)
                {
                    strActionValue = "filter";
                }
                
                switch (strActionValue)
                {
                    case "filter":
                        htmlData = this.ProcessFilterRequest();
                        break;

                    case "clear":
                        htmlData = this.ProcessClearFilteRequest();
                        break;

                    default:
                        htmlData = this.ProcessListRequest();
                        break;
                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("PhaseDataHandler..ExecuteRequest", ex);
                return false;
            }
            finally
            {
                // Runs even after an exception, so the client always receives a <response>
                // element, with an empty value attribute on failure, while the method itself
                // returns false.
                this.ProcessResponse(htmlData);
            }

            return true;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Pages over the view's visible rows. The device's PhaseNumber field configuration decides
        /// the layout: its DisplayText replaces the "Phase Number" heading, and Display picks name,
        /// name(number), number(name), or the number by default.
        /// </summary>
        private string BuildHTML(DataView dv, int PageSize, int CurrentPage)
        {
            string pn="Phase Number";
            FieldConfiguration fld = null;
            if (this.Device != null)
            {
                fld = this.Device.GetFiled(eAbacusItemType.PhaseNumber);
            }
            string display="number";
            if (fld != null)
                display = fld.Display;

            if (fld != null&& fld.DisplayText != string.Empty)
            {
                pn = fld.DisplayText;
            }

            try
            {
                if (dv != null && dv.Count  > 0)
                {
                    string strUserdataHTML = string.Empty;
                    int recordcount =0;
                    recordcount=dv.Count;

                    // MaxPages is rows divided by PageSize, rounded up. For example, 23 rows at 10
                    // per page gives 2, and the remainder check below raises it to 3.
                    this.MaxPages = (recordcount /PageSize);

                    if (recordcount%PageSize >0)                        this.MaxPages++;

                    // Rows from PageSize*CurrentPage up to PageSize more are shown, clipped to the
                    // row count. For example, page 2 of 23 rows at size 10 shows indexes 20 to 22.
                    // A start beyond the count returns an empty string, so the caller falls back
                    // to No Results.
                    int startindex =(PageSize * CurrentPage);
                    int endindex = startindex + PageSize;

                    //- paging
                    if (startindex > recordcount)
                        return string.Empty;
                    if (endindex > recordcount)
                        endindex = recordcount;
                    //-

                    strUserdataHTML = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                    strUserdataHTML += "<thead>";
                    strUserdataHTML += "<th>"+pn+"</th>";
                    strUserdataHTML += "<th class='header_corner_tr'>&nbsp;</th>";
                    strUserdataHTML += "</tr>";
                    strUserdataHTML += "</thead>";
                    strUserdataHTML += "<tbody id='tdb_userdata'>";

                    for (int ctr = startindex ; ctr < endindex; ctr++)
                    {
                        DataRowView dataRow = dv[ctr];

                        if (dataRow != null)
                        {
                            String ph_name= string.Empty;
                            String ph_num= string.Empty;
                            string displayData= string.Empty;

                            string strAltRowClass = "class=\"alt_row\"";
                            // The alt_row class follows the absolute row index, not the position
                            // on the page: even indexes get no class and odd indexes get alt_row.
                            if ((ctr % 2) == 0) strAltRowClass = "";


                            string keyValue = string.Empty;

                            if (dataRow["phasenumber"] != null && dataRow["phasenumber"] != DBNull.Value)
                            {
                                ph_num = dataRow["phasenumber"].ToString()  ;
                            }

                            if (dataRow["phasename"] != null && dataRow["phasename"] != DBNull.Value)
                            {
                                ph_name = dataRow["phasename"].ToString();
                            }


                        
                            // Display is compared in lower case, so "Name(Number)" matches too.
                            // With name "Paint" and number "P1" it gives "Paint (P1)". An
                            // unrecognised value shows the number alone.
                            switch (display.ToLower())
                            {
                                case "name":
                                    displayData = ph_name;
                                    break;
                                case "name(number)":
                                    displayData = ph_name + " (" + ph_num + ")";
                                    break;
                                case "number(name)":
                                    displayData = ph_num + " (" + ph_name + ")";
                                    break;
                                default:
                                    displayData = ph_num;
                                    break;
                            }
                            

                            // A row whose chosen text is empty is left out but still counts toward
                            // paging, so such a page shows fewer rows.
                            if (displayData != string.Empty)
                            {
                                // ph_num is escaped with HtmlEscape for the onselect script
                                // argument and HTML-encoded for row_value and the cell text.
                                strUserdataHTML = strUserdataHTML + "<tr " + strAltRowClass + " onclick=\"javascript:onselect('" + HtmlEscape(ph_num) + "');\" row_value='" + HttpUtility.HtmlEncode(ph_num) + "'>";
                                strUserdataHTML = strUserdataHTML + "<td colspan=2>" + HttpUtility.HtmlEncode(displayData) + "</td>";
                                strUserdataHTML = strUserdataHTML + "</tr>";
                            }
                        }
                    }

                    strUserdataHTML += "</tbody>";
                    strUserdataHTML += "</table>";

                    return strUserdataHTML;
                }
                else
                {
                    LogManager.Trace("BuildUserHTML", TraceCategoryType.Diagnostic, "Invalid data view");
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("PhaseDataHandler.BuildUserHTML", ex);
                return string.Empty;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same page layout as the DataView overload, but it indexes the table's Rows directly. Any
        /// RowFilter on the default view therefore has no effect here, and rows appear in query
        /// order.
        /// </summary>
        private string BuildHTML(DataSet ds, int PageSize, int CurrentPage)
        {
            try
            {

                string pn = "Phase Number";
                FieldConfiguration fld = null;
                if (this.Device != null)
                {
                    fld = this.Device.GetFiled(eAbacusItemType.PhaseNumber);
                }
                if (this.Device != null)
                {
                    fld = this.Device.GetFiled(eAbacusItemType.PhaseNumber);
                }
                if (fld != null && fld.DisplayText != string.Empty)
                {
                    pn = fld.DisplayText;
                }
                string display = "number";
                if (fld != null)
                    display = fld.Display;

                if (ds != null)
                {
                    if (ds.Tables != null)
                    {
                        if (ds.Tables[0].Rows != null)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                string strUserdataHTML = string.Empty;
                                int recordcount = 0;
                                recordcount = ds.Tables[0].Rows.Count;

                                this.MaxPages = (recordcount / PageSize);

                                if (recordcount % PageSize > 0) this.MaxPages++;

                                int startindex = (PageSize * CurrentPage);
                                int endindex = startindex + PageSize;

                                //- paging
                                if (startindex > recordcount)
                                    return string.Empty;
                                if (endindex > recordcount)
                                    endindex = recordcount;
                                //-

                                strUserdataHTML = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                                strUserdataHTML += "<thead>";
                                strUserdataHTML += "<th>"+pn+"</th>";
                                strUserdataHTML += "<th class='header_corner_tr'>&nbsp;</th>";
                                strUserdataHTML += "</tr>";
                                strUserdataHTML += "</thead>";
                                strUserdataHTML += "<tbody id='tdb_userdata'>";
                                for (int ctr = startindex; ctr < endindex; ctr++)
                                {
                                    // Indexes the raw table, so ctr runs over every loaded row
                                    // regardless of any filter.
                                    DataRow dataRow = ds.Tables[0].Rows[ctr];
                                    if (dataRow != null)
                                    {

                                        String ph_name = string.Empty;
                                        String ph_num = string.Empty;
                                        string displayData = string.Empty;

                                        string strAltRowClass = "class=\"alt_row\"";
                                        if ((ctr % 2) == 0) strAltRowClass = "";


                                        string keyValue = string.Empty;

                                        if (dataRow["phasenumber"] != null && dataRow["phasenumber"] != DBNull.Value)
                                        {
                                            ph_num = dataRow["phasenumber"].ToString();
                                        }

                                        if (dataRow["phasename"] != null && dataRow["phasename"] != DBNull.Value)
                                        {
                                            ph_name = dataRow["phasename"].ToString();
                                        }



                                        switch (display.ToLower())
                                        {
                                            case "name":
                                                displayData = ph_name;
                                                break;
                                            case "name(number)":
                                                displayData = ph_name + " (" + ph_num + ")";
                                                break;
                                            case "number(name)":
                                                displayData = ph_num + " (" + ph_name + ")";
                                                break;
                                            default:
                                                displayData = ph_num;
                                                break;
                                        }

                                        if (displayData != string.Empty)
                                        {
                                            strUserdataHTML = strUserdataHTML + "<tr " + strAltRowClass + " onclick=\"javascript:onselect('" + HtmlEscape(ph_num) + "');\" row_value='" + HttpUtility.HtmlEncode(ph_num) + "'>";
                                            strUserdataHTML = strUserdataHTML + "<td colspan=2>" + HttpUtility.HtmlEncode(displayData) + "</td>";
                                            strUserdataHTML = strUserdataHTML + "</tr>";
                                        }
                                    }
                                }
                                strUserdataHTML += "</tbody>";
                                strUserdataHTML += "</table>";

                                return strUserdataHTML;
                            }
                        }
                    }
                }

                // Reached when the data set, its first table or its rows are absent or empty; the
                // method logs this and returns empty, and the caller then shows No Results.
                LogManager.Trace("PhaseData.BuildUserHTML", TraceCategoryType.Diagnostic, "Invalid user data set");
            }
            catch (Exception ex)
            {
                LogManager.Trace("PhaseDataHandler.BuildUserHTML", ex);
                return string.Empty;
            }

            return string.Empty;
        }


        #endregion



        #region Data Methods
        /// <summary>
        /// Runs the query on every call and keeps nothing between calls. Returns null when the
        /// query throws as well as when no project is selected; callers treat null as no results.
        /// </summary>
        public DataSet GetData()
        {

            string strProjectNumber = String.Empty;
            if (this.CurrentPage.Session["selected_project"] != null)
            {
                strProjectNumber = this.CurrentPage.Session["selected_project"].ToString();
            }

            // With no project selected in session, there is no data to list.
            if (strProjectNumber == String.Empty)
            {
                return null;
            }

            DataSet ds = null;

            try
            {
                if (ds == null)
                {
                    // Lists only rows with status 0 and ActiveStatus 0, and binds the project
                    // number as the @ProjectNumber parameter rather than splicing it into the
                    // text.
                    string strQuery = "select PhaseNumber,PhaseName,PhaseDescription from TR_ProjectPhases where Projectnumber = @ProjectNumber  and status = 0 and ActiveStatus=0";


                    FieldConfiguration fld = null;
                    if (this.Device != null)
                    {
                        fld = this.Device.GetFiled(eAbacusItemType.PhaseNumber);
                    }

                    string strOrderBy = " order by PhaseNumber asc";
                    // A Sort value of "z-a", in any letter case, orders PhaseNumber descending.
                    // Any other value, or no field configuration, keeps ascending order.
                    if (fld != null && fld.Sort.ToLower() == "z-a")
                        strOrderBy = " order by PhaseNumber desc";

                    if (strOrderBy != String.Empty) strQuery = strQuery + strOrderBy;


                    string strCS = AbacusSharpHelper.GetCS();
                    // AbacusSharpHelper.GetCS supplies the connection string. If the query fails,
                    // the error is logged and ds stays null.
                    ds = SqlHelper.ExecuteDataset(strCS, CommandType.Text, strQuery, new System.Data.SqlClient.SqlParameter("@ProjectNumber", strProjectNumber));
                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("PhaseDataHandler.GetUserData", ex);
            }

            return ds;
        }


        #endregion

    }
}
