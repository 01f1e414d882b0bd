/*
 * Routes each request by two flags read at load: with the feature off it shows an error label;
 * otherwise it hands the query-string user on to the PIN page or the lite page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using MirrorPlus.FrameWork;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusAuth
{
	public partial class EprHome : System.Web.UI.Page
	{
		string userName = string.Empty;
		bool is_Enable_PR_FromBP = false;
		bool is_Pr_AuthenticateUser_FromBP = false;

		private void InitData()
		{
			// Flags are read again on every request, before the user, so a change in their source
			// applies to the next load.
			AbacusSharpHelper.ReadPRFromBPFlags(out is_Enable_PR_FromBP, out is_Pr_AuthenticateUser_FromBP);
			if (Request.QueryString["User"] != null)
			{
				userName = Request.QueryString["User"];
			}
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			InitData();

			string queryStr = "PREnable=" + is_Enable_PR_FromBP.ToString() + " : UserAuth=" + is_Pr_AuthenticateUser_FromBP.ToString() + " : user=" + userName;
			LogManager.Trace("EprHome", TraceCategoryType.Debug, "NEW Request : " + queryStr);

			if (is_Enable_PR_FromBP == true)
			{
				if (is_Pr_AuthenticateUser_FromBP == true)
				{
					Session["eprHome_Login"] = true;
					// The user travels in session, not in the Pin.aspx URL.
					Session["epr_username"] = userName;
					Response.Redirect("Pin.aspx");
				}
				else
				{
					Session["eprHome_Login"] = false;

					if (Request.QueryString["User"] != null)
					{
						userName = Request.QueryString["User"];
					}
					// Encoding keeps names containing '&' or spaces from breaking the query
					// string; with no user given it sends "user=".
					Response.Redirect("EprLite.aspx?user=" + HttpUtility.UrlEncode(userName));
				}
			}
			else
			{
				lblError.Visible = true;
				lblError.Text = "You are not authorized to continue !!";
			}
		}
	}
}
