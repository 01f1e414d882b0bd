/*
 * Two request handlers for a device web front end, both built on BaseHandler and driven through
 * HandleRequest. BillingStateHandler reads the billing choice from the query string, turns a
 * quick-select code into a project number if one is given, and stores the choice as XML in two
 * rows linked by a fresh GUID. FollowMeJobHandler works in one of two modes, chosen by which
 * constructor was used. In job-list mode it loads the user's pending jobs from the data access
 * layer, caches them in session, and renders one page of them as an HTML table, as option elements
 * or as dynamicListItems XML. In job-control mode it reads store ids and print options from the
 * query string or the POST body, runs a JobControlProcessor for each id, and answers success or
 * failed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Web;
using System.Data;
using System.Xml;
using AbacusMFPCommonLib;
using AbacusSessionManager;
using DataCacheLib;
using MirrorPlus.FrameWork.DataAccess;
using MirrorPlus.FrameWork.LogManagement;
using Abacus.FollowmeJobProcessor;
 
namespace AbacusAuth
{
    /// <summary>
    /// Saves the billing state chosen at a device and always answers with a small XML status
    /// element.
    /// </summary>
    public class BillingStateHandler : BaseHandler
    {
        /// <summary>
        /// User ID given by the caller; it is used for the quick-select lookup and is stored in
        /// TR_UserBillingState.
        /// </summary>
        private string _currentUser = String.Empty;
        /// <summary>
        /// Initializes a new instance of the <see cref="BillingStateHandler"/> class.
        /// </summary>
        /// <param name="curpage">The curpage.</param>
        /// <param name="device">The device.</param>
        public BillingStateHandler(Page curpage, CMPFDeviceSettings device, string CurrentUser)
            : base(curpage, device)
        {
            // The header is set at construction because HandleRequest always writes an XML
            // response element.
            CurrentPage.Response.AppendHeader("Content-type", "text/xml");
            _currentUser = CurrentUser;
        }
            
        #region IHandler Members

        /// <summary>
        /// Handles the request.
        /// </summary>
        /// <returns></returns>
        public override bool HandleRequest()
        {
            string strReturn = String.Empty;

            // HandleRequest returns true whether or not the save worked; the outcome is carried
            // only in the status attribute of the response.
            if (SaveBillingState())
                strReturn = "<response status=\"true\">success</response>";
            else
                strReturn = "<response status=\"false\">failed</response>";

            SendResponse(strReturn);

            return true;
        }

        #endregion 

        /// <summary>
        /// Reads proj, serial, uniq and qs from the query string, builds the billing XML, then
        /// inserts two rows; returns true only when both inserts affect at least one row.
        /// </summary>
        private bool SaveBillingState()
        {
            string projectnumber = string.Empty;
            string serial = string.Empty;
            string user = string.Empty;
            string quickselect = string.Empty;
           
            // A missing parameter leaves its variable as an empty string, so the later inserts
            // still run with empty values.
            if( CurrentPage.Request.QueryString["proj"] != null )
                projectnumber = CurrentPage.Request.QueryString["proj"];

            if( CurrentPage.Request.QueryString["serial"] != null )
                 serial = CurrentPage.Request.QueryString["serial"];

            if( CurrentPage.Request.QueryString["uniq"] != null )
                 user = CurrentPage.Request.QueryString["uniq"];

            if( CurrentPage.Request.QueryString["qs"] != null )
                quickselect = CurrentPage.Request.QueryString["qs"];
	
            // With qs=1 and a two-character proj, the second character is a one-based quick-select
            // index: proj "Q3" gives sel 3, index 2 is passed to GetQuickSelectList, and on
            // success the ProjectNumber of the first entry in the filled list replaces proj. A
            // second character that is not a digit makes Convert.ToInt32 throw. Any other length
            // keeps proj unchanged.
            if (quickselect == "1")
            {
                IList<BillingItem> list = new List<BillingItem>();
                QuickSelectDataHandler quick = new QuickSelectDataHandler(CurrentPage, Device, true);
                if (projectnumber.Length == 2)
                {
                    int sel = Convert.ToInt32(projectnumber.Substring(1, 1));
		            if( quick.GetQuickSelectList(_currentUser, list, sel-1 ))
                        projectnumber = list[0].ProjectNumber;
                }
            }

            string strConn = AbacusSharpHelper.GetCS();
            // The same GUID is written to both tables and is what links the billing XML row to the
            // user row.
            string uniq = Guid.NewGuid().ToString();
			
			XmlDocument xmlDOc = new XmlDocument();
			// Produces <BillingState><billing projectnumber="..." phasenumber="" billcodename=""
			// notes=""/></BillingState>; only projectnumber ever gets a value.
			xmlDOc.LoadXml("<BillingState></BillingState>");
			XmlNode xmlElement = xmlDOc.CreateNode(XmlNodeType.Element, "billing", String.Empty);
			if (xmlElement != null)
			{
				XmlAttribute attr = xmlDOc.CreateAttribute("projectnumber");
				if (attr != null)
				{
					attr.Value = projectnumber;
					xmlElement.Attributes.Append(attr);
				}
				attr = xmlDOc.CreateAttribute("phasenumber");
				if (attr != null)
				{
					attr.Value = String.Empty;
					xmlElement.Attributes.Append(attr);
				}
				attr = xmlDOc.CreateAttribute("billcodename");
				if (attr != null)
				{
					attr.Value = String.Empty;
					xmlElement.Attributes.Append(attr);
				}
				attr = xmlDOc.CreateAttribute("notes");
				if (attr != null)
				{
					attr.Value = String.Empty;
					xmlElement.Attributes.Append(attr);
				}
				xmlDOc.DocumentElement.AppendChild(xmlElement);
			}

			string xmlBuffer = xmlDOc.InnerXml;

			LogManager.Trace("BillingSate", TraceCategoryType.Debug, "Xmldata=" + xmlBuffer);

			// Single quotes in the XML are run through SqlHelper.ReplaceSingleQuote before the
			// text goes inside the quoted SQL literal.
			string strQuery = "insert into TR_BillingState values('" + uniq + "', '" +
								SqlHelper.ReplaceSingleQuote(xmlBuffer, 2) + "')";
            // The user row is written only after the billing row insert reports a changed row, so
            // a failed first insert never leaves a user row pointing at a missing GUID.
            if (SqlHelper.ExecuteNonQuery(strConn, CommandType.Text, strQuery) > 0)
            {
                strQuery = "insert into TR_UserBillingState values('" + SqlHelper.ReplaceSingleQuote(serial, 2) + "','" 
                    + SqlHelper.ReplaceSingleQuote(_currentUser, 2) + "','" + SqlHelper.ReplaceSingleQuote(user, 2) + " ','" + uniq + "')";
                if (SqlHelper.ExecuteNonQuery(strConn, CommandType.Text, strQuery) > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Lists a user's pending follow-me print jobs for a device and carries out job commands such
    /// as printing them.
    /// </summary>
    public class FollowMeJobHandler : BaseHandler
    {
        /// <summary>
        /// True only when the four-argument constructor was used; it sends HandleRequest to
        /// HandleJobControlRequest.
        /// </summary>
        private bool _isJobControlRequest = false;
        private bool _isProDevice = false;
        private string _currentUser = String.Empty;
        /// <summary>
        /// Separator placed after each field in the option text built for the eip_old model.
        /// </summary>
        private const string HtmlNewLineFeed = "<hr>";
        /// <summary>
        /// Device model string that BuildHTML compares case-insensitively to pick a renderer.
        /// </summary>
        private string _deviceModal = String.Empty;
        /// <summary>
        /// Initializes a new instance of the <see cref="FollowMeJobHandler"/> class.
        /// </summary>
        /// <param name="curpage">The curpage.</param>
        /// <param name="device">The device.</param>
        public FollowMeJobHandler(Page curpage, CMPFDeviceSettings device, bool ajax, String CurrentUser, String deviceModal, bool prodevice)
            : base(curpage, device)
        {
            // The ajax flag only sets the XML content header; the renderer is still chosen by
            // deviceModal.
            if (ajax)
            {
                CurrentPage.Response.AppendHeader("Content-type", "text/xml");
            }
            _deviceModal = deviceModal;
            _currentUser = CurrentUser;
            _isProDevice = prodevice;
        }

        /// <summary>
        /// This constructor marks the handler as a job-control request. It leaves _deviceModal
        /// empty, so any list rendering would fall back to the Sharp table.
        /// </summary>
        public FollowMeJobHandler(Page curpage, CMPFDeviceSettings device, String CurrentUser, bool prodevice)
            : base(curpage, device)
        {
            CurrentPage.Response.AppendHeader("Content-type", "text/xml");
            _currentUser = CurrentUser;
            this._isProDevice = prodevice;

            this._isJobControlRequest = true;
        }
             
        #region IHandler Members

        /// <summary>
        /// Handles the request.
        /// </summary>
        /// <returns></returns>
        public override bool HandleRequest()
        { 

            // Job-control requests always go to HandleJobControlRequest, whatever the value of
            // _isProDevice.
            if (this._isJobControlRequest)
            {
                if (this._isProDevice)
                {
                    return HandleJobControlRequest();
                }
                else
                {
                    return HandleJobControlRequest();
                }
            }

            // Pro devices always get a fresh job list as dynamicListItems XML. If an exception
            // occurs it is logged and false is returned, with no response body written.
            if (this._isProDevice)
            {
                try
                {
                    System.Data.DataSet ds = GetPendingJobs(GetCurrentUserFromRequest(), true);
                    return this.BuildSIPXML(ds);
                }
                catch(Exception ex)
                {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("FollowMeJobHandler.BuildJobListHTML", ex);
                }

                return false;
                
            }
            else
            { 
                    return this.HandleJobListRequest();
            }
        }

        /// <summary>
        /// Writes one item element per job row: a confirm icon src when printed is above zero,
        /// labelText holding the attribute-encoded docname, and value holding the storeid. Example:
        /// a printed row "a.pdf" with storeid 12 gives &lt;item src="..." labelText="a.pdf"
        /// value="12" /&gt;. A null dataset or a dataset with no tables throws here and the
        /// exception is caught by HandleRequest.
        /// </summary>
        private bool BuildSIPXML(DataSet ds)
        {
            string xmlBuffer = "<dynamicListItems>";
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                string item=string.Empty;
                string docname = row["docname"].ToString();

                item = "<item ";

                int printed = Convert.ToInt32(row["printed"].ToString());
                if (printed > 0)
                {
                    item += " src=\"/_lib/pw_img/confirm_32.png\" ";
                }
                
                item += " labelText=\"" + System.Web.HttpUtility.HtmlAttributeEncode(docname) + "\"";
                item += " value=\"" + row["storeid"].ToString() + "\" />";

                xmlBuffer += item;
            }

            xmlBuffer += "</dynamicListItems>";

            
            // Clearing first drops any output already buffered, so the response holds only this
            // XML.
            CurrentPage.Response.Clear();
            CurrentPage.Response.ContentType = "text/xml";
            CurrentPage.Response.Write(xmlBuffer);

            return true;
        }

        /// <summary>
        /// Renders one page of the job list from the query parameters ac (action), ps (page size,
        /// default 10) and cp (zero-based page). Example: ps=5 and cp=2 show rows 10 to 14.
        /// ProcessResponse runs in the finally block, so the response is sent even when building
        /// fails; in that case it holds an empty string and the method returns false.
        /// </summary>
        private bool HandleJobListRequest()
        {
            try
            {
                string listDiv = String.Empty;
                try
                {
                    int pagesize = 10;
                    int currentpage = 0;
                    string str_pagesize = "0";
                    string actionflag = "list";
                    
                    // Any value of ac other than "refresh", including an empty one, matches no
                    // case that changes anything and so behaves like "list".
                    AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ac", out actionflag); 
                    AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out str_pagesize);
                    // A non-numeric ps or cp makes Convert.ToInt32 throw, which the inner catch
                    // logs before returning false.
                    if (str_pagesize != String.Empty)
                        pagesize = Convert.ToInt32(str_pagesize);

                    str_pagesize = "0";
                    AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out str_pagesize);
                    if (str_pagesize != String.Empty)
                        currentpage = Convert.ToInt32(str_pagesize);


                    string user = this.GetCurrentUserFromRequest();

                    bool bReload = false;
                    switch (actionflag)
                    {
                        case "list":
                            break;
                        // Refresh asks for a reload and moves back to the first page.
                        case "refresh":
                            bReload = true;
                            currentpage = 0;
                            break;
                    }

                    int maxpages = 0;
                     
                    listDiv =  this.BuildJobListHTML(user,pagesize, currentpage, bReload, out maxpages);
                }
                catch (Exception ex)
                {
                    LogManager.Trace("userdata", ex);
                    return false;
                }
                finally
                {
                    ProcessResponse(listDiv);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("FollowMeJobHandler.HandleRequest", ex);
                return false;
            }
        }
         
        #endregion

        #region public string Build

        /// <summary>
        /// Loads the user's jobs, renders the requested page with BuildHTML, and puts a hidden
        /// user_name_field input holding the attribute-encoded user name in front of it. On an
        /// exception the error is logged and whatever was built so far is returned, and nMaxPages
        /// stays 0.
        /// </summary>
        public string BuildJobListHTML(string User, int nPageSize, int nCurrentPage, bool bReLoad, out int nMaxPages)
        {
            string jobHTML = string.Empty;
            nMaxPages = 0;

            try
            {
                DataSet ds = GetPendingJobs(User, bReLoad);

                jobHTML = this.BuildHTML(ds, nPageSize, nCurrentPage, out nMaxPages);
                jobHTML = "<input type=\"hidden\" name=\"user_name_field\" id=\"user_name_field\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(User) + "\" />" + jobHTML;
            }
            catch (Exception ex)
            {
                LogManager.Trace("FollowMeJobHandler.BuildJobListHTML", ex);
            }

            return jobHTML;
        }

        /// <summary>
        /// Returns the user ID, taken from the session on first use and then kept in _currentUser.
        /// It returns null when there is no session or the session has no user; _currentUser then
        /// stays empty, so the next call tries the session again.
        /// </summary>
        private string GetCurrentUserFromRequest()
        {
            if (_currentUser == string.Empty)
            {
                AbacusSharpSession sharpSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(CurrentPage.Request);

                if (sharpSession == null)
                {
                    LogManager.Trace("GetCurrentUserFromRequest", TraceCategoryType.ApplicationException, "No session avalible");
                    return null;
                }

                if (sharpSession.User == null)
                {
                    LogManager.Trace("GetCurrentUserFromRequest", TraceCategoryType.ApplicationException, "--User does not exisis in session");
                    return null;
                }

                _currentUser = sharpSession.User.ID;
            }

            return _currentUser;
        }

        #region Build buttons and txt
        /// <summary>
        /// Builds a table of one page of jobs. Sizes are the stored width and length divided by 254
        /// with no unit suffix, or divided by 10 with " mm" when AppSettings Units is "mm"; for
        /// example a width of 2100 shows as 210 mm. Dates are printed raw unless a DateFormat is
        /// configured.
        /// </summary>
        private string BuildHTMLForSharpUI(DataSet ds, int PageSize, int nCurrentPage, out int nMaxPages)
        {
            string jobHTML = string.Empty;
            string lang = string.Empty;
            nMaxPages = 0;
            try
            {
                 lang = CultureUtility.ProcessCultureForCurrentRequest();    
                LogManager.Trace("BuildHTMLForSharpUI", TraceCategoryType.Debug, "current_lang=" + lang);
                
                float unit_diver = (float)254;
                string _unit = "";
                string _configureUnit = System.Configuration.ConfigurationSettings.AppSettings["Units"];
                if (_configureUnit != null && _configureUnit.CompareTo("mm") == 0)
                {
                    unit_diver = (float)10;
                    _unit = " mm";
                }
                string _dateformat = System.Configuration.ConfigurationSettings.AppSettings["DateFormat"];
                if (_dateformat == null)
                {
                    _dateformat = string.Empty;
                }

                // Page count rounds up: 23 rows with PageSize 10 give 3 pages, and page 2 covers
                // rows 20 to 29, cut down to 20 to 22. A PageSize of 0 throws
                // DivideByZeroException, which is caught, and only the closing tags are returned.
                int iCount = ds.Tables[0].Rows.Count;
                MaxPages = iCount / PageSize;
                if ((iCount % PageSize) > 0)
                    MaxPages += 1;

                int iStartPos = PageSize * nCurrentPage;
                int iEndPos = iStartPos + PageSize;

                // A start beyond the last row returns an empty string with no table at all, while
                // a start equal to the row count gives a table with an empty body.
                if (iStartPos > iCount)
                    return "";

                if (iEndPos > iCount)
                    iEndPos = iCount;

                nMaxPages = MaxPages;

                jobHTML = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one' style='position:absolute;top:0px;'>";
                jobHTML += "<thead>";
                jobHTML += "<th>&nbsp;</th>";
                jobHTML += "<th>" + Resources.LanguageStrings.Get("StaticTxtdocument") + "</th>";
                jobHTML += "<th>" + Resources.LanguageStrings.Get("StaticTxtColor") + "</th>";
                jobHTML += "<th class='header_corner_tr'>" + Resources.LanguageStrings.Get("StaticTxtPages") + "</th>";
                jobHTML += "</tr>";
                jobHTML += "</thead>";
                jobHTML += "<tbody id='tdb_userdata'>";

                string _color = Resources.LanguageStrings.Get("TxtColor");  
                string _mono = Resources.LanguageStrings.Get("TxtMono"); 

                
                for (int i = iStartPos; i < iEndPos; i++)
                {
                    DataRow row = ds.Tables[0].Rows[i];
                    string _docname = row["docname"].ToString();
                    int _copies = Convert.ToInt32(row["copies"].ToString());
                    int _pages = Convert.ToInt32(row["pages"].ToString());
                    int combine_pages = _pages * _copies;
                    int _colorpages = Convert.ToInt32(row["colorpages"].ToString());
                    float _width = Convert.ToSingle(row["width"].ToString()) / unit_diver;
                    float _length = Convert.ToSingle(row["length"].ToString()) / unit_diver;

                    string _copypages = _copies.ToString() + " / " + _pages.ToString();
                    string _pagesize = _width.ToString("g") + " * " + _length.ToString("g") + _unit;
                    string _submitdate = string.Empty;
                    // When a DateFormat is set, submitdate must hold a DateTime; any other type
                    // makes the cast throw and ends the table early through the catch.
                    if (_dateformat.Length == 0)
                    {
                        _submitdate = row["submitdate"].ToString();
                    }
                    else
                    {
                        DateTime dt = (DateTime)row["submitdate"];
                        _submitdate = dt.ToString(_dateformat);
                    }


                    int _printed = Convert.ToInt32(row["printed"].ToString());
                    string _processed = "0";

                    // The processed column may be absent, and then the row counts as not processed
                    // ("0").
                    try { _processed = row["processed"].ToString(); }
                    catch (Exception) { }

                    string _altrow = "class=\"alt_row\"";
                    // Parity is taken from the absolute row index rather than the position within
                    // the page, so odd rows get alt_row.
                    if (i % 2 == 0)
                        _altrow = "";

                    string _storeid = row["storeid"].ToString();
                    string field_1 = "";


                    // The storeid is escaped once with HtmlEscape for the JavaScript call and once
                    // with HtmlEncode for the row_value attribute.
                    jobHTML += "<tr " + _altrow + " onclick=\"javascript:onselect_multiplelist('" + HtmlEscape(_storeid) + "');\" row_value='" + System.Web.HttpUtility.HtmlEncode(_storeid) + "'>";
                    field_1 += "<td>";
                    if (Convert.ToInt32(_printed) > 0)
                    {
                        field_1 += "<img alt=\"printed\" src=\"_lib/pw_img/confirm_32.png\" />";
                    }
                    else
                    {
                        field_1 += "&nbsp;";
                    }
                    field_1 += "</td>";
                    jobHTML += field_1;
                    jobHTML += "<td>" + System.Web.HttpUtility.HtmlEncode(_docname) + "<font size=1><br/>" + _submitdate + "</font></td>";
                    // Rows not marked processed show their colour and pages cells in a pale font
                    // colour, while processed rows use the normal colour.
                    if (_processed != "1")
                    {
                        // The pages cell shows copies times pages above "copies / pages": 3 copies
                        // of 4 pages gives 12 over "3 / 4".
                        jobHTML += "<td><font color='#F0F0F0'>" + ((_colorpages > 0) ? _color : _mono) + "<font size=1><br/>" + _pagesize + "</font></font></td>";
                       jobHTML += "<td><font color='#F0F0F0'>" + combine_pages.ToString() + "<font size=1><br/>" + _copypages + "</font></font></td>";
                        
                    }
                    else
                    {
                        jobHTML += "<td>" + ((_colorpages > 0) ? _color : _mono) + "<font size=1><br/>" + _pagesize + "</font></td>";
                        jobHTML += "<td>" + combine_pages.ToString() + "<font size=1><br/>" + _copypages + "</font></td>";
                    }

                    jobHTML += "</tr>";
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("BuildHTMLForSharpUI", ex, lang);
            }
            // The closing tags are appended even after an exception, so a failure partway through
            // still returns a table that is closed.
            jobHTML += "</tbody></table>";

            return jobHTML;
        }

        /// <summary>
        /// Renders one page of jobs as bare option elements whose value is the storeid and whose
        /// text is docname, BW or Color, size and pages, each followed by HtmlNewLineFeed. An empty
        /// or missing dataset returns an empty string and leaves nMaxPages at 0.
        /// </summary>
        private string BuildHTMLForeipoldUI(DataSet ds, int PageSize, int nCurrentPage, out int nMaxPages)
        {
            string jobHTML = string.Empty;
            nMaxPages = 0;
            try
            {
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                {
                    int iCount = ds.Tables[0].Rows.Count;
                    MaxPages = iCount / PageSize;
                    if ((iCount % PageSize) > 0)
                        MaxPages += 1;

                    int iStartPos = PageSize * nCurrentPage;
                    int iEndPos = iStartPos + PageSize;

                    if (iStartPos > iCount)
                        return "";

                    if (iEndPos > iCount)
                        iEndPos = iCount;

                    nMaxPages = MaxPages;

                    for (int i = iStartPos; i < iEndPos; i++)
                    {
                        DataRow row = ds.Tables[0].Rows[i];
                        string _storeid = row["storeid"].ToString();
                        string _docname = row["docname"].ToString();
                        string _copies = row["copies"].ToString();
                        string _pages = row["pages"].ToString();
                        string _size = row["width"].ToString() + " x " + row["length"].ToString();
                        string _date = row["submitdate"].ToString();
                        string _driver = row["printerdriver"].ToString();
                        string _duplex = row["duplex"].ToString();
                        if (_duplex == "1")
                            _duplex = "Yes";
                        else
                            _duplex = "No";
                        string _colorpage = row["colorpages"].ToString();
                        bool bColor = true;
                        int _colorpages = 0;
                        // An empty colorpages value counts as 0, so the job is shown as BW.
                        if (_colorpage != string.Empty)
                        {
                            _colorpages = Convert.ToInt32(_colorpage);
                        }
                        // bColor is true only when there are no colour pages, and true selects the
                        // "BW" label.
                        if (_colorpages > 0)
                            bColor = false;

                        String _s = null;
                        try
                        {
                            _s = row["processed"].ToString();
                        }
                        catch (System.Exception ) { }



                        string txt = System.Web.HttpUtility.HtmlEncode(_docname) + HtmlNewLineFeed;
                        txt += (bColor ? "BW" : "Color") + HtmlNewLineFeed;
                        txt += _size + HtmlNewLineFeed;
                        txt += _pages + HtmlNewLineFeed;

                        string _customtag = "<option value=\"" + _storeid + "\">";
                        _customtag += txt;
                        _customtag += " </option>";

                        jobHTML += _customtag;

                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("ObrefenEIPInstallerHandler.BuildPendingJobsHTML", ex);
            }

            return jobHTML;
        }

        /// <summary>
        /// Chooses a renderer from _deviceModal without regard to case: "sharp" and any
        /// unrecognised or empty value give the table, and "eip_old" gives option elements.
        /// </summary>
        private string BuildHTML(DataSet ds, int PageSize, int nCurrentPage, out int nMaxPages)
        {
            if (this._deviceModal.ToLower() == "sharp")
            {
                return this.BuildHTMLForSharpUI(ds, PageSize, nCurrentPage, out nMaxPages);
            }
            else if (this._deviceModal.ToLower() == "eip_old")
            {
                return this.BuildHTMLForeipoldUI(ds, PageSize, nCurrentPage, out nMaxPages);
            }
            //default
            return this.BuildHTMLForSharpUI(ds, PageSize, nCurrentPage, out nMaxPages);
        }
        #endregion
        #endregion

        #region Private

        

        /// <summary>
        /// True only when the dataset has a first table with at least one row.
        /// </summary>
        private bool IsValidDataSet(DataSet ds)
        {
            if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps the last loaded job set and its user in session under __jobs__ and __jobs_user__.
        /// The reload conditions are worked out but then overridden, so every call asks the data
        /// access manager again and stores the result, even an empty or null one. On an exception
        /// the method returns whatever ds held at that moment, which may be the cached session copy
        /// or null.
        /// </summary>
        private DataSet GetPendingJobs(string strUser, bool bReload)
        {
            DataSet ds = null;
            string loadeduser = string.Empty;
            bool bLoadJobs = false;

            try
            {
                if (CurrentPage.Session["__jobs__"] != null)
                {
                    ds = (DataSet)CurrentPage.Session["__jobs__"];
                }

                if (CurrentPage.Session["__jobs_user__"] != null)
                {
                    loadeduser = CurrentPage.Session["__jobs_user__"].ToString();
                }

                if (!this.IsValidDataSet(ds))
                    bLoadJobs = true;

                if (loadeduser != strUser)
                    bLoadJobs = true;

                if (bReload)
                    bLoadJobs = true;
                
                //always check for jobs
                bLoadJobs = true;

                if (bLoadJobs)
                {
                    String strMessage = string.Empty;
                    ds = Abacus.DataAccess.AbacusDataAccessManager.Instance.GetJobStoreForUser(strUser, out strMessage);
                    if (!this.IsValidDataSet(ds))
                    {
                        LogManager.Trace("--Failed to load jobs for user", TraceCategoryType.ApplicationException, "ER=" + strMessage);
                    }
                    CurrentPage.Session["__jobs__"] = ds;
                    CurrentPage.Session["__jobs_user__"] = strUser;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetPendingJobs", ex);
            }

            return ds;
        }

        #endregion

        #region Perform Actions
        /// <summary>
        /// Returns true whatever PostProcessJobCommand does with the store id.
        /// </summary>
        private bool RemoveJobStoreDocument(string storeid)
        {

            String strError = string.Empty;
            Abacus.DataAccess.AbacusDataAccessManager.Instance.PostProcessJobCommand(storeid, false, true, strError);

            return true;
        }
        /// <summary>
        /// Runs the requested operation on each comma-separated store id and answers "success" or
        /// "failed" based only on the last processor call. The device serial and IP come from the
        /// DeviceSession object when it has a device, and otherwise from the handler's own Device;
        /// with neither they are sent empty.
        /// </summary>
        private bool HandleJobControlRequest()
        {
            bool bReturn = false;
            CMPFDeviceSettings device = null;
            // With local portal sessions (e.g. local settings), the current logged on user devices
            // is made available in a custom session object (AbacusSharpSession) so
            // let's retrieve the serial number of the device from this custom session object.
            AbacusSharpSession sps = (AbacusSharpSession)CurrentPage.Session["DeviceSession"];
            if (sps != null)
                device = sps.GetDevice();
            
            if (device == null)
                device = Device;

            string deviceserialnumber = String.Empty;
            string deviceipaddress = String.Empty;
            if (device != null)
            {
                deviceserialnumber = device.SerialNumber;
                deviceipaddress = device.IPAddress;
            }


            string parameters = String.Empty;

            string operation = "none";
            string numbercopies = string.Empty;
            string duplexArg = String.Empty;
            string stapleArg = String.Empty;
            string colorArg = String.Empty;
            
            AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "id", out parameters);
            AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "operation", out operation);
            
            AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "qty", out numbercopies);
            AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "duplex", out duplexArg);
            AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "staple", out stapleArg);
            AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "color", out colorArg);
            
            // When the query string has no id, the request body is read in full and parsed as
            // key=value pairs separated by '&'. Recognised keys replace the query values, and
            // pairs without exactly one '=' are ignored. The values are used as they arrive,
            // without URL decoding.
            if (parameters.Length == 0)
            {
                byte[] bytes = new byte[1024];
                int bytesread;
                while ((bytesread = CurrentPage.Request.InputStream.Read(bytes, 0, bytes.Length)) != 0)
                {
                    parameters += System.Text.Encoding.GetEncoding(1251).GetString(bytes, 0, bytesread);
                }
                string[] op = parameters.Split('&');
                foreach (string s in op)
                {
                    string[] data = s.Split('=');
                    if (data.Length == 2)
                    {
                        switch (data[0])
                        {
                            case "id":
                                parameters = data[1];
                                break;
                            case "operation":
                                operation = data[1];
                                break;
                            case "qty":
                                numbercopies = data[1];
                                break;
                            case "duplex":
                                duplexArg = data[1];
                                break;
                            case "staple":
                                stapleArg = data[1];
                                break;
                            case "color":
                                colorArg = data[1];
                                break;
                        }
                    }

                }
            }
            int iPrintInReverseOrder = 1;
            SettingsReader PrintReg = new SettingsReader(eModuleType.FollowMe);
            // PrintReverseOrder defaults to 1; any value other than 0 processes the ids last to
            // first, so "a,b,c" is sent as c, b, a.
            iPrintInReverseOrder = PrintReg.QueryDWORDvalue("PrintReverseOrder", 1);

            string strJobDontRetry = System.Configuration.ConfigurationSettings.AppSettings["DonotRetryFailedJobs"];
            bool bJobDontRetry = false;

            if (strJobDontRetry != null)
            {
                // Only the text "true", in any letter case, turns retries of failed jobs off.
                if (string.Compare(strJobDontRetry, "true", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    bJobDontRetry = true;
                }
            }

             

            // Split always returns at least one element, so an empty id string still leads to one
            // processor call with an empty store id.
            string[] storeids = parameters.Split(',');
            if (storeids != null && storeids.Length > 0)
            {

                if (iPrintInReverseOrder == 0)
                {
                    for (int i = 0; i < storeids.Length; i++)
                    {
                        string storeid = storeids[i];
                            JobControlProcessor callProcessor = new JobControlProcessor(storeid, operation, deviceserialnumber, deviceipaddress, AbacusSharpHelper.GetCS(), bJobDontRetry);
                            callProcessor.AddAttribute("copies", numbercopies);
                            callProcessor.AddAttribute("duplex", duplexArg);
                            callProcessor.AddAttribute("staple", stapleArg);
                            callProcessor.AddAttribute("color", colorArg);
                            // bReturn is overwritten on each pass, so the response reflects only
                            // the last id processed: the last id in the list in forward order, or
                            // the first id in the list in reverse order.
                            bReturn = callProcessor.HandleRequest();
                         
                    }
                }
                else
                {
                    for (int i = storeids.Length - 1; i >= 0; i--)
                    {
                        string storeid = storeids[i];
                            JobControlProcessor callProcessor = new JobControlProcessor(storeid, operation, deviceserialnumber, deviceipaddress, AbacusSharpHelper.GetCS(), bJobDontRetry);
                            callProcessor.AddAttribute("copies", numbercopies);
                            callProcessor.AddAttribute("duplex", duplexArg);
                            callProcessor.AddAttribute("staple", stapleArg);
                            callProcessor.AddAttribute("color", colorArg);
                            bReturn = callProcessor.HandleRequest();
                         
                    }
                }
            }

            if (bReturn)
                ProcessResponse("success");
            else
                ProcessResponse("failed");

            return bReturn;
        }
        #endregion
    }
}
