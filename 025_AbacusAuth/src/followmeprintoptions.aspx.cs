/*
 * On each page load, finds the Abacus session tied to the request and copies the logged-on user's
 * print-release permissions into public flags. With no session or user, the flags stay false.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using AbacusSessionManager;

namespace AbacusAuth
{
	public class followmeprintoptions : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{

		public bool _isBillAtDesktopOK = true;
        public bool _isContinueOK = true;
		public bool _isUserListmode = true;
		public string _strPageData = string.Empty;

        /// <summary>
        /// Stay false when no session or logged-on user is found, because ProcessFlags assigns them
        /// only inside its null checks.
        /// </summary>
        public bool _enable_copies;
        public bool _enable_duplex;
		public bool _enable_staple;
		public bool _enable_color;

		private string m_User = string.Empty;

		protected System.Web.Profile.DefaultProfile Profile 
		{
			get
			{ 
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		/// <summary>
		/// The cast fails with InvalidCastException if the running application instance is not
		/// ASP.global_asax.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance 
		{
			get
			{ 
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}





		/// <summary>
		/// Assigns the flags only when the request resolves to a session that carries a user.
		/// </summary>
		private void ProcessFlags()
		{
			AbacusSharpSession currentSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
			if (null != currentSession && null != currentSession.User) 
			{
				LoggedonUser theUser = currentSession.User;
				if (null != theUser)
				{
                    // Copies stay enabled unless the copies permission is explicitly denied.
                    _enable_copies = !theUser.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.Copies);
                    _enable_duplex = !theUser.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.Duplex);
					_enable_staple = !theUser.Permissions.PrintRelease.HasPermission(ePrintReleasePermission.Stapler);
					_enable_color  = !theUser.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.ColourCopying);

				}
			}
		}


		/// <summary>
		/// Runs on every request, so the flags always reflect the user of the current session.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			ProcessFlags();
		}

    }
}
