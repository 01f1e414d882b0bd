/*
 * Handles a login post from a device page and answers with an XML content type. ProcessPageFlags
 * must run first, because it reads the session tied to the request and sets _isUserMode, which
 * decides whether ProcessRequest checks a username and password or a PIN. After a successful
 * login, the user is stored on that session and UnlockDevice is called. Each failure is traced and
 * the method returns.
 */
using MirrorPlus.FrameWork.LogManagement;
using AbacusSessionManager;
using System;

namespace AbacusAuth
{
	public partial class _Default : System.Web.UI.Page
	{
		
		/// <summary>
		/// Starts true and becomes false only when the session's device reports PIN mode, so a
		/// missing session or device falls back to username and password login.
		/// </summary>
		public bool _isUserMode = true;

		//<summary>
		//Easy access to the current Profile
		//</summary>
		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return (System.Web.Profile.DefaultProfile)Context.Profile;
			}
		}

		/// <summary>
		/// Easy access to the Application, ApplicationInstance
		/// </summary>
		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return (ASP.global_asax)Context.ApplicationInstance;
			}
		}
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Must come before ProcessRequest, which reads the _isUserMode flag set here.
			ProcessPageFlags();

			Response.AppendHeader("Content-type", "text/xml");
			ProcessRequest();
		}

		private void ProcessPageFlags()
		{
			try
			{
				AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
			
				if (oSession == null)
				{
					LogManager.Trace("_Default.ProcessPageFlags", TraceCategoryType.e_Info, "No device avalible in session");
					return;
				}

				if (oSession.Device != null)
				{
					if (oSession.Device.GetUserMode() ==  AbacusMFPCommonLib.eAbacusItemType.e_PIN_Mode)
						_isUserMode = false;
				}
			}
			catch(Exception E)
			{
				LogManager.Trace("_Default.ProcessPageFlags", E);
			}
		}

		private void ProcessRequest()
		{			
			string username = string.Empty;
			string pin = string.Empty;
			string password = string.Empty;

			if (Request.Form["id_username"] != null)
				username = Request.Form["id_username"];
			
			if (Request.Form["id_password"] != null)
				password = Request.Form["id_password"];

			if (Request.Form["id_pin"] != null)
				pin = Request.Form["id_pin"];

			// Nothing happens when all three fields are absent or empty, for example on a plain
			// GET of the page.
			if (username == string.Empty && pin == string.Empty && password == string.Empty)
			{
				return;
			}

			AbacusSharpSession oSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request); 
			if (oSession == null)
			{
				LogManager.Trace("_Default.ProcessRequest", TraceCategoryType.e_Info, "No device avalible in session");
				return;
			}

			LoggedonUser m_user = null;
			bool b_Status = false;
			string strErrorMsg = string.Empty;

			if (_isUserMode)
			{
				b_Status = AbacusSharpHelper.ProcessUserLogin(username, password, out m_user, out strErrorMsg);
			}
			else
			{
				// In PIN mode only the pin is checked, and any posted username or password is
				// ignored.
				b_Status = AbacusSharpHelper.ProcessUserLogin(pin, out m_user, out strErrorMsg);
			}

			if (b_Status == false ||  m_user == null)
			{	
				LogManager.Trace("_default.ProcessRequest", TraceCategoryType.e_Info, "failed to login error", strErrorMsg);
				return;
			}

			if (b_Status == true && m_user != null)
			{
				LogManager.Trace("_Default.ProcessRequest", TraceCategoryType.e_Debug, "Login success");
				// Set before unlocking because UnlockDevice passes oSession.User on.
				oSession.User = m_user;

				if (UnlockDevice(oSession) == false)
				{
					LogManager.Trace("_Default.ProcessRequest", TraceCategoryType.e_Info, "Failed to unlock device");
					return ;
				}
				LogManager.Trace("_Default.ProcessRequest", TraceCategoryType.e_Debug, "Unlockdevice success");
			}
		}

		private bool UnlockDevice(AbacusSharpSession oSession)
		{
			try
			{
				string SessionId = Session.SessionID;
				// Request.Params merges query string, form, cookies and server variables, so
				// DeviceId may come from any of them.
				string DeviceId = Request.Params.Get("DeviceId");

				return AbacusSharpHelper.UnlockSharpDevice(oSession, DeviceId, SessionId, Application, oSession.User);	
			}
			catch(Exception E)
			{
				// Exceptions become false, so ProcessRequest traces it as an unlock failure.
				LogManager.Trace("_default.UnlockDevice", E);
				return false;
			}
		}
	}
}
