/*
 * Base for handlers that answer page requests with an XML response that carries an HTML fragment.
 * The constructor stores the page and device settings and reads the "fs" and "favs" query flags at
 * once. Both flags are therefore set before a subclass constructor body or HandleRequest runs.
 * Subclasses set MaxPages while building HTML and then call ProcessResponse to write the fragment
 * and page count out.
 */
using System;
using System.Xml;
using System.Web;
using System.Web.UI;
using MirrorPlus.FrameWork.DataAccess;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MirrorPlus.FrameWork;
using MirrorPlus.FrameWork.LogManagement;
using Abacus.DataAccess;
using AbacusMFPCommonLib;
using System.Collections.Generic;


namespace AbacusAuth
{
    public abstract class BaseHandler
    {
        /// <summary>
        /// Static, so it is shared by every handler instance in the application domain.
        /// PhaseDataHandler.GetHTMLData reads it to choose between real rows and the Loading
        /// placeholder.
        /// </summary>
        public static bool _gInitialLoadData;
        /// <summary>
        /// Page count written to the maxpages attribute; it stays 0 unless a subclass sets it
        /// before ProcessResponse.
        /// </summary>
        protected int MaxPages;
        protected Page CurrentPage;
        protected CMPFDeviceSettings Device;
        protected bool IsFilterEnabled;
        protected bool IsShowFavOnly;

        public abstract bool HandleRequest();
        /// <summary>
        /// Rewrites Value in place with SqlHelper.ReplaceSingleQuote before a subclass puts it into
        /// a filter expression.
        /// </summary>
        protected void ProcessForSpecialChars(ref string Value)
        {
            string strTemp = Value;
            Value = SqlHelper.ReplaceSingleQuote(strTemp, 1);
        }

        public BaseHandler(Page page, CMPFDeviceSettings device)
        {
            this.CurrentPage = page;
            this.Device = device;

            // Runs before any derived constructor body, so it may depend only on CurrentPage being
            // set.
            this.ParseRequest();
        }

        /// <summary>
        /// The HTML is stored as an attribute value, so XmlDocument escapes it; for example,
        /// "&lt;table&gt;" is serialised as "&amp;lt;table&amp;gt;". The output is
        /// &lt;response&gt;&lt;uidata value="..." maxpages="..."/&gt;&lt;/response&gt;.
        /// Response.Clear drops any buffered output first, and the method always returns true.
        /// </summary>
        protected bool ProcessResponse(string htmlData)
        {
            XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml("<response></response>");

            XmlElement uidataElem = (XmlElement)doc.CreateElement("uidata");

            XmlAttribute attrValue = doc.CreateAttribute("value");
            attrValue.Value = htmlData;
            uidataElem.Attributes.Append(attrValue);

            XmlAttribute attrMaxPages = doc.CreateAttribute("maxpages");
            attrMaxPages.Value = this.MaxPages.ToString();
            uidataElem.Attributes.Append(attrMaxPages);
            doc.DocumentElement.AppendChild(uidataElem);

                    string xml = doc.InnerXml.ToString();


            this.CurrentPage.Response.Clear();
            this.CurrentPage.Response.ContentType = "text/xml";
            this.CurrentPage.Response.Write(xml);

            return true;
        }

        /// <summary>
        /// Builds the empty list table with the same table and tbody ids as PhaseDataHandler's
        /// populated tables. bLoading picks the "Loading..." row; otherwise the "-No Results
        /// Found-" row is shown.
        /// </summary>
        public string BuildDefaultHTML(bool bLoading)
        {
            string strHTML = "<table border='0' cellspacing='0' cellpadding='5' width='100%' class='data_table clickable' id='clickable_data_table_one'>";
            strHTML += "<thead>";
            strHTML += "<th>List</th>";
            strHTML += "<th class='header_corner_tr'>&nbsp;</th>";
            strHTML += "</tr>";
            strHTML += "</thead>";
            strHTML += "<tbody id='tdb_userdata'>";

            if (bLoading)
            {
                strHTML += "<tr row_value=''><td colspan=2 align='center'>Loading...</td></tr>";
            }
            else
            {
                strHTML += "<tr row_value=''><td colspan=2 align='center'>-No Results Found-</td></tr>";
            }
            strHTML += "</tbody>";
            strHTML += "</table>";

            return strHTML;
        }

        public string HtmlEscape(string input)
        {

            // URL-encodes the input, then replaces ' with %27 and + (UrlEncode's form of a space)
            // with %20. For example, "A B's" becomes "A%20B%27s", which can sit inside a
            // single-quoted script argument.
            string escapedString = HttpUtility.UrlEncode(input).Replace("'", "%27").Replace("+", "%20");
            return escapedString;
        }

        private void ParseRequest()
        {
            if (this.CurrentPage != null && this.CurrentPage.Request != null)
            {
                string fltrvalue = string.Empty;
                // A flag becomes true only for the exact value "1"; any other value, or an absent
                // key, leaves it false.
                AbacusSharpHelper.GetValuesFromQueryString(this.CurrentPage.Request, "fs", out fltrvalue);
                if (fltrvalue != string.Empty)
                {
                    if (fltrvalue == "1")
                    {
                        this.IsFilterEnabled = true;
                    }
                }

                fltrvalue = string.Empty;
                AbacusSharpHelper.GetValuesFromQueryString(this.CurrentPage.Request, "favs", out fltrvalue);
                if (fltrvalue != string.Empty)
                {
                    if (fltrvalue == "1")
                    {
                        this.IsShowFavOnly = true;
                    }
                }
            }            
        }

        /// <summary>
        /// Unlike ProcessResponse, writes strData as given without wrapping it, and logs any
        /// failure instead of throwing.
        /// </summary>
        protected void SendResponse(string strData)
        {
            try
            {
                this.CurrentPage.Response.Clear();
                this.CurrentPage.Response.ContentType = "text/xml";
                this.CurrentPage.Response.Write(strData);                
            }
            catch (Exception ex)
            {
                LogManager.Trace("BaseAjaxHandler.SendResponse", ex);
            }
        }
    }
}
