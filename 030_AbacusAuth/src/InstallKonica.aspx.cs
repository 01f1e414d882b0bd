/*
 * Sets two public flags on each page load from whether the "all" and "admin" query-string keys are
 * present.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace AbacusAuth
{
	public partial class InstallKonica : System.Web.UI.Page
	{
		public bool m_bAllOptions = false;
		public bool m_bAdminOptions = false;

		protected void Page_Load(object sender, EventArgs e)
		{
			// Only the key's presence matters and its value is ignored, so all=0 still sets the
			// flag.
			if(Request.QueryString["all"] != null)
				m_bAllOptions = true;
			if(Request.QueryString["admin"] != null)
				m_bAdminOptions = true;
		}
	}
}
