/*
 * Serves a small XML fragment with a label and description for the application, choosing between
 * two fixed texts by whether a "mode" query parameter is present. The Profile and
 * ApplicationInstance properties give typed casts of the current context's objects.
 */
using System;
using System.Xml.Serialization;

using System.Web;
using System.Web.Caching;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Web.Profile;
using System.Web.SessionState;

namespace AbacusAuth
{
    public partial class Description : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // The cast throws if the context's profile is not a DefaultProfile.
                return (System.Web.Profile.DefaultProfile)(((object)(this.Context.Profile)));
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)(((object)(this.Context.ApplicationInstance)));
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set before writing so clients read the body as XML.
            Response.ContentType = "text/xml";
            // Any mode value selects the billing text, whatever it contains.
            if (Request.QueryString["mode"] != null)
            {
                Response.Write("<displayText><label>Billing</label><description>Abacus for Project Billing</description></displayText>");
                // Without this return, the print retrieval fragment would also be written.
                return;
            }
            Response.Write("<displayText><label>Print Retrieval</label><description>Abacus Applications for Print Retrieval, Scanning and Archival Services</description></displayText>");
        }
    }
}
