/*
 * Holds the web application's lifecycle hooks and shared static settings, plus a handler that
 * renders a user's quick-select entries as a paged, clickable HTML table. Global traces
 * application and session start, and on session end logs out the device session stored under
 * "DeviceSession". QuickSelectDataHandler.Execute reads the "ac" query value, or forces "filter"
 * when IsFilterEnabled is set, and routes to list, filter or clear processing. Each route calls
 * GetData, which loads up to five recent entries for the session user through GetQuickSelectListEx
 * into a two-column table, and BuildHTML then pages it using "ps" and "cp". Errors are traced and
 * swallowed, and an empty result falls back to BuildDefaultHTML.
 */
using System;
using System.Collections;
using System.Configuration;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Security;
using System.IO;

namespace AbacusAuth
{
	/// <summary>
	/// Summary description for Global.
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
        /// <summary>
        /// Bare file names; they are joined to the temp folder in m_sAppLogfileName and
        /// m_sHttpLogfileName.
        /// </summary>
        private const string APP_LOG_NAME = "AbacusAuth.txt";
		private const string HTTP_LOG_NAME = "AbacusAuthHttpLog.txt";

        public const string DEFAULT_WSDL_BUILD_NUMBER = "1.0.0.22";

        /// <summary>
        /// Default account-number bounds and fallback account; 29999 lies inside the 1..32766 range
        /// these bounds allow.
        /// </summary>
        public const uint DEFAULT_MIN_ACCOUNT = 1;
        public const uint DEFAULT_MAX_ACCOUNT = 32766;
        public const uint DEFAULT_ACCOUNT = 29999;

        /// <summary>
        /// Color-mode tokens kept as exact strings, so any comparison against them must match case
        /// and hyphens.
        /// </summary>
        public const string MFP_COLOR_MODE_MONOCHROME = "MONOCHROME";
        public const string MFP_COLOR_MODE_FULL_COLOR = "FULL-COLOR";
        public const string MFP_COLOR_MODE_DUAL_COLOR = "DUAL-COLOR";
        public const string MFP_COLOR_MODE_SINGLE_COLOR = "SINGLE-COLOR";
        public const string MFP_COLOR_MODE_TRIPLE_COLOR = "TRIPLE-COLOR";

        /// <summary>
        /// Limit-name tokens, matched as exact strings like the color modes above.
        /// </summary>
        public const string MFP_LIMIT_NAME_COPY = "COPY";
        public const string MFP_LIMIT_NAME_PRINT = "PRINT";
        public const string MFP_LIMIT_NAME_LIST_PRINT = "LIST-PRINT";
        public const string MFP_LIMIT_NAME_I_FAX_SEND = "I-FAX-SEND";
        public const string MFP_LIMIT_NAME_FAX_SEND = "FAX-SEND";
        public const string MFP_LIMIT_NAME_FAX2_SEND = "FAX2-SEND";
        public const string MFP_LIMIT_NAME_SCANNER = "SCANNER";
        public const string MFP_LIMIT_NAME_DOC_FILING_PRINT = "DOC-FILING-PRINT";
        public const string MFP_LIMIT_NAME_SCAN_TO_HDD = "SCAN-TO-HDD";

        /// <summary>
        /// Reads AbacusWebEnvironment.Instance on every access rather than caching it, so callers
        /// get whatever that property returns at the time of the call.
        /// </summary>
        public static AbacusSessionManager.AbacusWebEnvironment _abacusEnv
        {
            get { return AbacusSessionManager.AbacusWebEnvironment.Instance; }
        }

		/// <summary>
		/// Container created by InitializeComponent when each application instance is constructed.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// ASP.NET may construct several HttpApplication instances, and each one runs this
		/// constructor, so it must not do one-time setup.
		/// </summary>
		public Global()
		{
			InitializeComponent();
		}	
		
		/// <summary>
		/// Runs when the application domain starts; it only writes a trace entry.
		/// </summary>
		protected void Application_Start(Object sender, EventArgs e)
		{
            MirrorPlus.FrameWork.LogManagement.LogManager.Trace(
                 "Global Application start", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Trace_Inf, new string[] { "Application start" });
		}

        /// <summary>
        /// Static, so one table is shared by every session and request in the application domain.
        /// </summary>
        public static Hashtable _sessionBasedUserData = new Hashtable();
        /// <summary>
        /// Static and not readonly, so any code can assign it at run time and every later reader
        /// sees that assignment.
        /// </summary>
        public static string TORVALIX_LICENSE_KEY = "";

		protected void Session_Start(Object sender, EventArgs e)
		{
			try
			{
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace(
                    "Global Session start", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Trace_Inf, new string[] { "Session start"});
			}
			catch(Exception ex)
			{
                throw ex;
			}
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{
		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{
		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{
		}

		/// <summary>
		/// ASP.NET raises Session_End only for in-process session state, so this logout happens
		/// only in that mode.
		/// </summary>
		protected void Session_End(Object sender, EventArgs e)
		{
            try
            {

                // A stored value of another type makes this cast throw; the catch below traces it.
                AbacusSessionManager.AbacusSharpSession session = (AbacusSessionManager.AbacusSharpSession)Session["DeviceSession"];

                if (null != session)
                {
                    // Ends the device session before the session data is discarded; an empty
                    // string is passed as the argument.
                    session.OnLogOut(string.Empty);
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace(
                    "Session_End", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Trace_Inf, new string[] { "Session end" });
                }
            }
            catch (Exception ex)
            {
                // Errors are traced and not rethrown, so session teardown goes on.
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Session_End", ex, new string[0]);
            }
		}

		protected void Application_End(Object sender, EventArgs e)
		{
		}

        /// <summary>
        /// Builds the data file path from the application folder, a "data" subfolder and the
        /// configured file name. For example, "C:\site\app\" with no setting gives
        /// "C:\site\app\data\AcctData.xml". It needs HttpContext.Current, so it can only run during
        /// a request.
        /// </summary>
        public static string GetPathForDataFile()
        {
            string path = "";

            
            // Read the Data File name from configure file.
            string dataFileName = System.Configuration.ConfigurationSettings.AppSettings.Get("datafilename");
            // Only a missing key triggers the default; a key present with an empty value is used
            // as it is.
            if (dataFileName == null)
            {
                dataFileName = "AcctData.xml";                  // default data file name.
            }


            //rquest.path gives path of the xxx.aspx page. we need to just get the folder name where this aspx is deployed..

            path = HttpContext.Current.Request.PhysicalApplicationPath.ToString();
            // PhysicalApplicationPath ends with a separator, so this strips only that separator
            // and keeps the application folder itself.
            path = Path.GetDirectoryName(path);

            path = Path.Combine(path, "data");             //it will lead to localpath
            path = Path.Combine(path, dataFileName);

            // Going through a file Uri and back through LocalPath unescapes percent-encoded
            // sequences, so "%20" in the path becomes a space.
            Uri u = new Uri(path);

            path = u.LocalPath;                 // this will decode any url codes into sring


            return path;
        }

        /// <summary>
        /// GetTempPath returns a path ending in a separator, so plain concatenation yields a valid
        /// file path.
        /// </summary>
        private static string m_sAppLogfileName = System.IO.Path.GetTempPath() + APP_LOG_NAME;
        private static string m_sHttpLogfileName = System.IO.Path.GetTempPath() + HTTP_LOG_NAME;
        /// <summary>
        /// Both log switches start off and are turned on only by InitAppLog and InitHttpLog.
        /// </summary>
        private static bool m_bAppLog = false;
        private static bool m_bHttpLog = false;
        /// <summary>
        /// A ten-slot static array paired with a static count; both are shared across all sessions.
        /// </summary>
        public static string[] acceptCard = new string[10];
        public static int acceptCardNum = 0;
        /// <summary>
        /// A single static value for the whole application domain, not one per session.
        /// </summary>
        public static string UISessionId = String.Empty;

        /// <summary>
        /// Only the exact lowercase value "true" turns logging on; "True" or a missing key leaves
        /// it off, and nothing here turns it back off.
        /// </summary>
        private static void InitAppLog()
        {
            string appLog = ConfigurationSettings.AppSettings["AppLog"];
            if (appLog != null && appLog == "true")
                m_bAppLog = true;
        }

        private static void InitHttpLog()
        {
            string httpLog = ConfigurationSettings.AppSettings["HttpLog"];
            if (httpLog != null && httpLog == "true")
                m_bHttpLog = true;
        }

		/// <summary>
		/// Wraps the request and response streams so their content goes to the HTTP log file.
		/// Filters only see data that passes through after they are installed, so this must run
		/// before the body is read or output is flushed.
		/// </summary>
		private void StartHttpLog()
		{
			if (m_bHttpLog)
			{
				Request.Filter = new TORVALIXRequestFilter(Request, m_sHttpLogfileName);
				Response.Filter = new TORVALIXResponseFilter(Response, m_sHttpLogfileName);
			}
		}

        /// <summary>
        /// Opens the file, writes one entry and closes it on each call, so no handle stays open
        /// between entries.
        /// </summary>
        public static void Log(string logMessage)
        {
            if (m_bAppLog)
            {
                bool fileExists = System.IO.File.Exists(m_sAppLogfileName);
                // A new file gets the two header lines below; an existing file is appended to.
                TextWriter w = (fileExists) ? System.IO.File.AppendText(m_sAppLogfileName) : System.IO.File.CreateText(m_sAppLogfileName);
                if (fileExists == false)
                {
                    w.WriteLine("Application Log for AbacusAuth Sample");
                    w.WriteLine("----------------------------");
                }
                w.Write("\r\nLog Entry : ");
                // Writes the time followed by the date, in long format.
                w.WriteLine("{0} {1}", System.DateTime.Now.ToLongTimeString(),
                    System.DateTime.Now.ToLongDateString());
                w.WriteLine("");
                w.WriteLine(">>>{0}", logMessage);
                w.WriteLine("-------------------------------");
                // Flush and Close release the file so the next call can open it again.
                w.Flush();
                w.Close();
            }
        }

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}

    /// <summary>
    /// Renders quick-select entries for a device page. CurrentPage, Device, IsFilterEnabled,
    /// MaxPages, _gInitialLoadData, ProcessResponse, HtmlEscape and BuildDefaultHTML are inherited
    /// from BaseHandler.
    /// </summary>
    public class QuickSelectDataHandler : BaseHandler
    {
        /// <summary>
        /// For AJAX calls the response is marked text/xml through AppendHeader before any output is
        /// written.
        /// </summary>
        public QuickSelectDataHandler(System.Web.UI.Page curpage, AbacusMFPCommonLib.CMPFDeviceSettings device, bool ajax)
            : base(curpage, device)
        {
            if (ajax)
            {
                CurrentPage.Response.AppendHeader("Content-type", "text/xml");
            }
        }

        /// <summary>
        /// Returns false only when Execute throws; Execute catches its own errors, so this catch is
        /// a last line of defence.
        /// </summary>
        public override bool HandleRequest()
        {
            try
            {
                return Execute();
            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("QuickSelectDataHandler.HandleRequest", ex, new string[0]);
                return false;
            }
        }

        /// <summary>
        /// Always takes the plain list path and ignores "ac" and the filter setting.
        /// </summary>
        public string GetQucikSelectHTML()
        {
            return ProcessListRequest();
        }

        /// <summary>
        /// On the initial load the real list is rendered; otherwise default markup is built without
        /// touching the database.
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
        /// Reads the page size "ps" (default 10) and the zero-based page "cp" (default 0), then
        /// renders that page of the unfiltered rows. A non-numeric value makes Convert.ToInt32
        /// throw, which is caught here. A "ps" of 0 makes BuildHTML divide by zero, which BuildHTML
        /// catches and returns empty. Either way the default HTML is returned.
        /// </summary>
        private string ProcessListRequest()
        {
            string html = string.Empty;

            string strPageSize = string.Empty;
            string strCurrentPage = string.Empty;

            int PageSize = 10;
            int currentPageIndex = 0;

            try
            {
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "ps", out strPageSize);
                if (strPageSize != string.Empty)
                    PageSize = Convert.ToInt32(strPageSize);

                strCurrentPage = "0";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request, "cp", out strCurrentPage);
                if (strCurrentPage != string.Empty)
                    currentPageIndex = Convert.ToInt32(strCurrentPage);

                System.Data.DataSet ds = GetData();
                // GetData returns null when there is no session or user. It returns a DataSet with
                // no tables if building fails, in which case Tables[0] throws and is caught below.
                if (ds != null && ds.Tables != null)
                {
                    if (ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                    {
                        html = this.BuildHTML(ds, PageSize, currentPageIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("QuickSelectDataHandler.ProcessListRequest", ex, new string[0]);
            }

            // Empty HTML covers no data, an error and a page past the end; each case gets the
            // default markup.
            if (html.Length == 0)
                //return buils a default.
                html = this.BuildDefaultHTML(false);

            return html;
        }

        /// <summary>
        /// Reads "ps", "cp" and the filter text "p1", then renders matching rows from the table's
        /// DefaultView. For example, "abc" becomes "(CodeDesc like '%abc%') ", which matches any
        /// CodeDesc containing abc. With no "p1", rows are shown unfiltered only when
        /// IsFilterEnabled is set; otherwise the default HTML is returned.
        /// </summary>
        private string ProcessFilterRequest()
        {
            string html = string.Empty;

            int currentPageIndex = 0;
            // As for the plain list, the page size defaults to 10 when "ps" is absent.
            int PageSize = 10;
            string strPageSize = string.Empty;
            string strCurrentPage = string.Empty;

            try
            {
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request,
                    "ps", out strPageSize);
                if (strPageSize != string.Empty)
                    PageSize = Convert.ToInt32(strPageSize);

                strCurrentPage = "0";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request,
                    "cp", out strCurrentPage);
                if (strCurrentPage != string.Empty)
                    currentPageIndex = Convert.ToInt32(strCurrentPage);

                string filtervalue = string.Empty;
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request,
                    "p1", out filtervalue);

                System.Data.DataSet ds = GetData();
                if (ds != null && ds.Tables != null)
                {
                    if (ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0)
                    {
                        if (filtervalue != string.Empty)
                        {
                            // Adjusts the filter text in place before it is placed inside the
                            // quoted RowFilter expression.
                            ProcessForSpecialChars(ref filtervalue);

                            ds.Tables[0].DefaultView.RowFilter = string.Empty;

                            ds.Tables[0].DefaultView.RowFilter = "(CodeDesc like '%" + filtervalue + "%') ";

                            // Zero matches leaves html empty, so the default markup is returned.
                            if (ds.Tables[0].DefaultView.Count > 0)
                            {
                                html = this.BuildHTML(ds.Tables[0].DefaultView, PageSize,
                                    currentPageIndex);
                            }
                        }
                        else if (IsFilterEnabled)
                        {
                            html = this.BuildHTML(ds.Tables[0].DefaultView, PageSize,
                                currentPageIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("QuickSelectDataHandler.ProcessFilterRequest", ex, new string[0]);
            }

            if (html.Length == 0)
                html = this.BuildDefaultHTML(false);

            return html;
        }

        /// <summary>
        /// Clears the row filter, then delegates to ProcessListRequest. That method calls GetData
        /// again and pages over Rows, which RowFilter does not affect. It returns empty only if an
        /// exception occurs before the delegation.
        /// </summary>
        private string ProcessClearFilteRequest()
        {
            string html = string.Empty;

            try
            {
                System.Data.DataSet ds = GetData();
                if (ds != null && ds.Tables != null)
                {
                    if (ds.Tables[0].Rows != null)
                    {
                        ds.Tables[0].DefaultView.RowFilter = string.Empty;
                    }
                }

                return ProcessListRequest();
            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("QuickSelectDataHandler.ProcessClearFilteRequest", ex, new string[0]);
            }

            return html;
        }

        /// <summary>
        /// Chooses an action and always passes the resulting HTML, even when empty, to
        /// ProcessResponse in the finally block. It returns false only if an exception escapes the
        /// chosen branch.
        /// </summary>
        private bool Execute()
        {
            string html = string.Empty;

            try
            {
                string action = string.Empty;
                action = "list";
                AbacusSharpHelper.GetValuesFromQueryString(CurrentPage.Request,
                       "ac", out action);

                // An enabled filter overrides any "ac" value, so "clear" cannot be reached while
                // filtering is on.
                if(IsFilterEnabled)
                    action = "filter";

                switch (action)
                {
                    case "filter":
                        html = this.ProcessFilterRequest();
                        break;
                    case "clear":
                        html = this.ProcessClearFilteRequest();
                        break;
                    // Any value other than "filter" or "clear", including "list", renders the
                    // plain list.
                    default:
                        html = this.ProcessListRequest();
                        break;
                }
            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("QuickSelectDataHandler..ExecuteRequest", ex, new string[0]);
                return false;
            }
            finally
            {
                this.ProcessResponse(html);
            }

            return true;
        }

        /// <summary>
        /// Pages over a DataView, so an applied RowFilter limits the rows. The header text comes
        /// from the CustomField configuration, while the DataSet overload uses QuickSelect.
        /// CodeDesc serves as both the click value and the displayed text.
        /// </summary>
        private string BuildHTML(DataView dv, int PageSize, int CurrentPage)
        {
            //will build project with code & project with no code.

            string strHeader = "Quick Select";
            AbacusMFPCommonLib.FieldConfiguration fieldQuickSelect = null;
            if (Device != null)
            {
                fieldQuickSelect = Device.GetFiled(AbacusMFPCommonLib.eAbacusItemType.CustomField);
            }
            if (fieldQuickSelect != null && fieldQuickSelect.DisplayText != string.Empty)
            {
                strHeader = fieldQuickSelect.DisplayText;
            }

            try
            {
                if (dv == null || dv.Count <= 0)
                {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("BuildUserHTML", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Trace_Err, new string[] { "Invalid data view" });
                    return string.Empty;
                }

                string html = string.Empty;

                int TotalRecords = dv.Count;

                // Ceiling division stored in the inherited MaxPages; for example, 23 records with
                // a page size of 10 give 2 plus 1 for the remainder, so 3 pages.
                MaxPages = TotalRecords / PageSize;
                if ((TotalRecords % PageSize) > 0)
                    MaxPages = MaxPages + 1;

                // For page 2 with size 10, the start is 20 and the end is 30, clamped to 23. A
                // start equal to the total, such as page 3 of exactly 30 rows, passes the check
                // and yields a table with an empty body.
                int recordStart = PageSize * CurrentPage;
                int recordEnd = recordStart + PageSize;

                if (recordStart > TotalRecords)
                    return string.Empty;

                if (recordEnd > TotalRecords)
                    recordEnd = TotalRecords;

                html = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                html = html + "<thead>";
                html = html + "<th>" + strHeader + "</th>";
                html = html + "<th class='header_corner_tr'>&nbsp;</th>";
                html = html + "</tr>";
                html = html + "</thead>";
                html = html + "<tbody id='tdb_userdata'>";

                for (int iCounter = recordStart; iCounter < recordEnd; iCounter++)
                {
                    DataRowView rv = dv[iCounter];

                    if (rv != null)
                    {
                        string strAccount = string.Empty;
                        string strIndex = string.Empty;
                        string className = "";

                        className = "class=\"alt_row\"";
                        // Striping uses the absolute row index, so with an even page size each
                        // page starts with an unstyled row.
                        if (iCounter % 2 == 0)
                        {
                            className = "";
                        }

                        string projectname = string.Empty;

                        if (rv["CodeDesc"] != null && rv["CodeDesc"] != DBNull.Value)
                        {
                            strAccount = rv["CodeDesc"].ToString();
                        }

                        strIndex = strAccount;

                        // Rows with an empty CodeDesc produce no markup but still count toward
                        // paging.
                        if (strIndex != string.Empty)
                        {
                            // HtmlEscape prepares the value for the JavaScript argument, and
                            // HtmlEncode protects the attribute and cell text.
                            html = html + "<tr " + className + " onclick=\"javascript:onselect('" + HtmlEscape(strIndex) + "');\" row_value='" +
                                HttpUtility.HtmlEncode(strIndex) + "'><td colspan=2>" + HttpUtility.HtmlEncode(strIndex) + "</td></tr>";
                        }
                    }
                }

                html = html + "</tbody>";
                html = html + "</table>";

                return html;
            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("QuickSelectDataHandler.BuildUserHTML", ex, new string[0]);
            }

            return string.Empty;
        }

        /// <summary>
        /// Pages over Table.Rows, so any DefaultView RowFilter is ignored here. The click value is
        /// the row's ID, and the text shown is CodeDesc.
        /// </summary>
        private string BuildHTML(System.Data.DataSet ds, int PageSize, int CurrentPage)
        {
            //will build project with code & project with no code.

            try
            {
                string strAccount = string.Empty;
                string strIndex = string.Empty;

                string strName = "Quick Select";
                AbacusMFPCommonLib.FieldConfiguration fieldQuickSelect = null;
                if (Device != null)
                {
                    fieldQuickSelect = Device.GetFiled(AbacusMFPCommonLib.eAbacusItemType.QuickSelect);
                }
                if (fieldQuickSelect != null && fieldQuickSelect.DisplayText != string.Empty)
                {
                    strName = fieldQuickSelect.DisplayText;
                }

                if (ds == null || ds.Tables == null || ds.Tables[0].Rows == null || ds.Tables[0].Rows.Count <= 0)
                {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("QuickSelectDataHandler.BuildUserHTML", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Trace_Err, new string[] { "Invalid user data set" });
                    return string.Empty;
                }

                string html = string.Empty;

                int TotalRecords = ds.Tables[0].Rows.Count;

                MaxPages = TotalRecords / PageSize;
                if ((TotalRecords % PageSize) > 0)
                    MaxPages = MaxPages + 1;

                int recordStart = PageSize * CurrentPage;
                int recordEnd = recordStart + PageSize;

                if (recordStart > TotalRecords)
                    return string.Empty;

                if (recordEnd > TotalRecords)
                    recordEnd = TotalRecords;

                html = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
                html = html + "<thead>";
                html = html + "<th>" + strName + "</th>";
                html = html + "<th class='header_corner_tr'>&nbsp;</th>";
                html = html + "</tr>";
                html = html + "</thead>";
                html = html + "<tbody id='tdb_userdata'>";

                for (int iCounter = recordStart; iCounter < recordEnd; iCounter++)
                {
                    DataRow rv = ds.Tables[0].Rows[iCounter];

                    if (rv != null)
                    {
                        string className = "";

                        className = "class=\"alt_row\"";
                        if (iCounter % 2 == 0)
                        {
                            className = "";
                        }

                        string projectname = string.Empty;

                        // GetData names this column "id"; DataTable column lookup falls back to a
                        // case-insensitive match, so "ID" finds it.
                        if (rv["ID"] != null && rv["ID"] != DBNull.Value)
                        {
                            strAccount = rv["ID"].ToString();
                        }

                        if (rv["CodeDesc"] != null && rv["CodeDesc"] != DBNull.Value)
                        {
                            projectname = rv["CodeDesc"].ToString();
                        }


                        strIndex = projectname;

                        if (strIndex != string.Empty)
                        {
                            html = html + "<tr " + className + " onclick=\"javascript:onselect('" + HtmlEscape(strAccount) + "');\" row_value='" +
                                HttpUtility.HtmlEncode(strAccount) + "'><td colspan=2>" + HttpUtility.HtmlEncode(strIndex) + "</td></tr>";
                        }
                    }
                }

                html = html + "</tbody>";
                html = html + "</table>";

                return html;
            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("QuickSelectDataHandler.BuildUserHTML", ex, new string[0]);
            }

            return string.Empty;
        }

        #region "contact custom data"
        /// <summary>
        /// Finds the device session, first from Session and then from the request, and returns null
        /// if there is no session or user. Otherwise it builds a table with string columns id and
        /// CodeDesc from the user's quick-select items. If building fails, the returned DataSet has
        /// no table.
        /// </summary>
        public System.Data.DataSet GetData()
        {
            AbacusSessionManager.AbacusSharpSession session = null;

            session = (AbacusSessionManager.AbacusSharpSession)CurrentPage.Session["DeviceSession"];

            //try another method
            if (session == null)
                session = AbacusSharpHelper.GetSharpSessionBasedOnRequest(CurrentPage.Request);

            if (null == session)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("GetData", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Trace_Err, new string[] { "No session avalible" });
                return null;
            }

            if (null == session.User)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("GetData", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Trace_Err, new string[] { "--User does not exisis in session" });
                return null;
            }

            string username = session.User.ID;

            DataSet dsReturn = new DataSet();
            System.Collections.Generic.IList<DataCacheLib.BillingItem> list = new System.Collections.Generic.List<DataCacheLib.BillingItem>();

            try
            {
                // The return value is not needed because the method catches its own errors; on
                // failure the list is just empty, which gives a table with zero rows.
                this.GetQuickSelectListEx(username, list);


                DataTable dt = new DataTable();

                //id
                DataColumn dc = new DataColumn();
                // Resolves to typeof(string), so both columns hold strings.
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "id";
                dt.Columns.Add(dc);

                //code desciption
                dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = "CodeDesc";
                dt.Columns.Add(dc);

                for (int i = 0; i < list.Count; i++)
                {
                    DataRow dr = dt.NewRow();

                    // Index is the MRUID, or the running position when MRUID is null; CodeDesc is
                    // the item's ToString text.
                    dr["id"] = list[i].Index;
                    dr["CodeDesc"] = list[i].ToString();

                    dt.Rows.Add(dr);
                }

                dsReturn.Tables.Add(dt);

            }
            catch (Exception ex)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("QuickSelectDataHandler.GetUserData", ex, new string[0]);
            }

            return dsReturn;
        }
        #endregion

        #region Datacache of QuickSelect

        /// <summary>
        /// Loads the user's five top MRU entries joined with their projects, using a parameterized
        /// user name. Rows are ordered by IsFavourite ascending, so the lower flag value comes
        /// first, then by newest CreateTimeUtc. It returns true even after an exception, so callers
        /// must judge success by the list count.
        /// </summary>
        public bool GetQuickSelectListEx(string userName,
            System.Collections.Generic.IList<DataCacheLib.BillingItem> list)
        {
            try
            {
                string sql = "select top 5 * from Tr_UsersMRU inner join TR_Projects ON Tr_UsersMRU.ProjectNumber=TR_Projects.ProjectNumber where UserName=@UserName "
                                + "order by IsFavourite, CreateTimeUtc desc";


                string connst = AbacusSharpHelper.GetCS();
                System.Data.DataSet datatable = MirrorPlus.FrameWork.DataAccess.SqlHelper.ExecuteDataset(connst, System.Data.CommandType.Text, sql,
                    new System.Data.SqlClient.SqlParameter("@UserName", userName));

                if (datatable != null && datatable.Tables != null)
                {
                    int tablecount = datatable.Tables.Count;
                    if (datatable.Tables[0].Rows != null)
                    {
                        int counter = 1;

                        foreach (System.Data.DataRow row in datatable.Tables[0].Rows)
                        {
                            DataCacheLib.BillingItem quickselect = new DataCacheLib.BillingItem();
                            // Index starts as the running position 1..5 and is replaced by MRUID
                            // when MRUID is not null.
                            quickselect.Index = counter.ToString();
                            counter++;

                            // Indexing a column missing from the result throws ArgumentException;
                            // the catch below leaves the items read so far in the list.
                            if (row["MRUID"] != DBNull.Value)
                            {
                                quickselect.Index = row["MRUID"].ToString();
                            }
                            
                            if (row["projectnumber"] != DBNull.Value)
                            {
                                quickselect.ProjectNumber = row["projectnumber"].ToString();
                            }

                            if (row["projectname"] != DBNull.Value)
                            {
                                quickselect.ProjectName = row["projectname"].ToString();
                            }

                            if (row["phasenumber"] != DBNull.Value)
                            {
                                quickselect.PhaseNumber = row["phasenumber"].ToString();
                            }

                            if (row["BillingCodeDesc"] != DBNull.Value)
                            {
                                quickselect.BillingCode = row["BillingCodeDesc"].ToString();
                            }

                            if (row["Notes"] != DBNull.Value)
                            {
                                quickselect.Notes = row["Notes"].ToString();
                            }
                            if (row["CustomField"] != DBNull.Value)
                            {
                                quickselect.CustomField = row["CustomField"].ToString();
                            }


                            list.Add(quickselect);
                        }
                    }
                }

                if (null != list && list.Count == 0)
                {
                    MirrorPlus.FrameWork.LogManagement.LogManager.Trace("GetQuickSelectListEx", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Trace_Inf, new string[] { userName + " -- no qucik selects --" });
                }
            }
            catch (Exception e)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("GetQuickSelectListEx", e, new string[0]);
            }

            return true;
        }

        /// <summary>
        /// Looks up one MRU entry by MRUID and returns true with myData filled. The query reads
        /// only Tr_UsersMRU, so ProjectName is not set. With no matching row, Rows[0] throws and is
        /// caught, so the method returns false with myData already set to a new, empty item.
        /// </summary>
        public bool GetQucikSelectInfo(string strID, out DataCacheLib.BillingItem myData)
        {
            myData = null;

            try
            {
                string sql = "select * from Tr_UsersMRU where MRUID=@MRUID";

                string connst = AbacusSharpHelper.GetCS();
                System.Data.DataSet datatable = MirrorPlus.FrameWork.DataAccess.SqlHelper.ExecuteDataset(connst, System.Data.CommandType.Text, sql,
                    new System.Data.SqlClient.SqlParameter("@MRUID", (object)strID ?? DBNull.Value));

                if (datatable != null && datatable.Tables != null && datatable.Tables.Count > 0)
                {
                    if (datatable.Tables[0].Rows != null)
                    {
                        myData = new DataCacheLib.BillingItem();

                        System.Data.DataRow row = datatable.Tables[0].Rows[0];
                        if (row == null)
                        {
                            MirrorPlus.FrameWork.LogManagement.LogManager.Trace("Getqucikselctinfo", MirrorPlus.FrameWork.LogManagement.TraceCategoryType.Trace_Err, new string[] { "failed to read MRU id=" + strID });
                            return false;
                        }
                        else
                        {
                            if (row["MRUID"] != DBNull.Value)
                            {
                                myData.Index = row["MRUID"].ToString();
                            }

                            if (row["projectnumber"] != DBNull.Value)
                            {
                                myData.ProjectNumber = row["projectnumber"].ToString();
                            }


                            if (row["phasenumber"] != DBNull.Value)
                            {
                                myData.PhaseNumber = row["phasenumber"].ToString();
                            }

                            if (row["BillingCodeDesc"] != DBNull.Value)
                            {
                                myData.BillingCode = row["BillingCodeDesc"].ToString();
                            }

                            if (row["Notes"] != DBNull.Value)
                            {
                                myData.Notes = row["Notes"].ToString();
                            }
                            if (row["CustomField"] != DBNull.Value)
                            {
                                myData.CustomField = row["CustomField"].ToString();
                            }


                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("GetQucikSelectInfo", e, new string[0]);
            }

            return false;
        }

        /// <summary>
        /// Builds favourite slots from FieldType codes, where the tens digit selects the slot (5 to
        /// 9) and the units digit selects the field. qindex 0 to 4 restricts the query to one slot;
        /// for example, 2 selects FieldType 70 to 78, because the upper bound is exclusive. Any
        /// other qindex keeps 50 to 98, which covers all five slots. It returns true only when the
        /// list holds items afterwards.
        /// </summary>
        public bool GetQuickSelectList(string userName,
            System.Collections.Generic.IList<DataCacheLib.BillingItem> list, int qindex)
        {
            int ind_project = 50, ind_phase = 99;

            string sql = string.Empty;

            try
            {

            switch (qindex)
            {
                case 0:
                    ind_project = 50;
                    ind_phase = 59;
                    break;
                case 1:
                    ind_project = 60;
                    ind_phase = 69;
                    break;
                case 2:
                    ind_project = 70;
                    ind_phase = 79;
                    break;
                case 3:
                    ind_project = 80;
                    ind_phase = 89;
                    break;
                case 4:
                    ind_project = 90;
                    ind_phase = 99;
                    break;
            }

            sql = string.Empty;
            // The bounds come only from the integer constants above; the user name goes in as a
            // parameter.
            sql = "SELECT * FROM TR_UserFavorites WHERE username=@UserName AND " +
                  "status=0 " +
                  "AND FieldType>=" + ind_project + " AND FieldType < " + ind_phase + " Order By FieldType ASC";

            string connst = AbacusSharpHelper.GetCS();
            System.Data.DataSet datatable = MirrorPlus.FrameWork.DataAccess.SqlHelper.ExecuteDataset(connst, System.Data.CommandType.Text, sql,
                new System.Data.SqlClient.SqlParameter("@UserName", (object)userName ?? DBNull.Value));

            if (datatable != null && datatable.Tables != null)
            {
                if (datatable.Tables[0].Rows != null && datatable.Tables[0].Rows.Count > 0)
                {
                    DataCacheLib.BillingItem[] myquickselect = new DataCacheLib.BillingItem[5];
                    for (int ii = 0; ii < 5; ii++)
                    {
                        myquickselect[ii] = new DataCacheLib.BillingItem();
                    }

                    foreach(System.Data.DataRow row in datatable.Tables[0].Rows)
                    {
                        // A non-numeric FieldType makes Convert.ToInt16 throw; the exception is
                        // caught and the method returns false.
                        short ftype = Convert.ToInt16(row["FieldType"].ToString());
                        string fvalue = row["FieldValue"].ToString();

                        // For example, FieldType 72 gives slot 7 - 5 = 2, and the units digit 2
                        // stores the value as BillingCode.
                        int iindex = ftype / 10 - 5;

                        // Units digits 3 and 6 to 9 match no case, so those rows are ignored.
                        switch (ftype % 10)
                        {
                            case 0:
                                myquickselect[iindex].ProjectNumber = fvalue;
                                break;
                            case 1:
                                myquickselect[iindex].PhaseNumber = fvalue;
                                break;
                            case 2:
                                myquickselect[iindex].BillingCode = fvalue;
                                break;
                            case 4:
                                myquickselect[iindex].Notes = fvalue;
                                break;
                            case 5:
                                myquickselect[iindex].CustomField = fvalue;
                                break;
                        }
                    }

                    int ic;
                    for (ic = 0; ic < myquickselect.Length; ic++)
                    {
                        // Slots whose text form is empty are dropped; kept items are numbered "Q1"
                        // to "Q5" by slot, not by order of addition.
                        if (myquickselect[ic].ToString().Length > 0)
                        {
                            myquickselect[ic].Index = "Q" + (ic + 1);
                            list.Add(myquickselect[ic]);
                        }
                    }
                    myquickselect = null;
                }
            }
            return (list.Count > 0) ? true : false;
            }
            catch(Exception error)
            {
                MirrorPlus.FrameWork.LogManagement.LogManager.Trace("GetQuickSelectList", error, new string[0]);
            }

            return false;
        }


        #endregion

    }
}
