/*
 * Runs a PIN login page for a device: every load first logs out any existing device session, then
 * takes the device serial from the posted form or falls back to the one kept in session. If a PIN
 * was posted, a login processor checks it. On success a new device session and the logged-on user
 * are stored in session state, and the browser is redirected to Home.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace AbacusAuth
{
	public partial class PinLogin : System.Web.UI.Page
	{
        /// <summary>
        /// Starts true so a load without a posted PIN shows no failure; only a failed Login call
        /// sets it false.
        /// </summary>
        public bool bLoginSuccess = true;
        public string strDeviceSerial = string.Empty;


		protected void Page_Load(object sender, System.EventArgs e)
		{
            // When we come here we invalidate the current session
            ClearLogin();

			// A non-empty posted serial overrides and replaces the stored one; an empty value
			// falls back to session.
			if ((Request.Form["deviceserial"] != null) && (Request.Form["deviceserial"].ToString().Length > 0))
			{
				strDeviceSerial = Request.Form["deviceserial"];

				//save the device serial
				Session["DeviceSerial"] = strDeviceSerial;
			}
			else if (Session["DeviceSerial"] != null)
			{
				strDeviceSerial = Session["DeviceSerial"].ToString();
			}

			if ((Request.Form["keyboard_text"] != null) && (Request.Form["keyboard_text"].ToString().Length > 0))
			{				
				bLoginSuccess = Login(Request.Form["keyboard_text"].ToString());
				if (bLoginSuccess) Response.Redirect("Home.aspx");
			}			
		}
		
		//clear the current login session		
		private void ClearLogin()
		{			
            AbacusSessionManager.AbacusSharpSession currSession = (AbacusSessionManager.AbacusSharpSession) Session["DeviceSession"];

			if (currSession != null && currSession.User != null)
			{
				currSession.OnLogOut(currSession.User.ID);
			}

			string UserAgent = Request.Headers["User-Agent"];
			// The manufacturer is set only when the user agent contains this text; otherwise any
			// earlier session value is left unchanged.
			if ((UserAgent != null) && (UserAgent.IndexOf("ANTGalio") != -1))
			{
				Session["DeviceManufacturer"] = AbacusSessionManager.eDeviceManufacturer.ANT;
			}
		}

		private bool Login(string userpin)
		{
			AbacusSessionManager.LoggedonUser result = null;
			string DBError = string.Empty;
            
            AbacusSessionManager.LoginProcessor LP = new AbacusSessionManager.LoginProcessor(AbacusSharpHelper.GetCS());
			// Both a true return and a non-null user are required to count as logged in.
			if ((LP.ProcessUserLogin("pin", "", "", userpin, out result, out DBError)) && (result != null))
			{				
                AbacusSessionManager.AbacusSharpSession mySession = new AbacusSessionManager.AbacusSharpSession();

                AbacusMFPCommonLib.CMPFDeviceSettings currDevice = new AbacusMFPCommonLib.CMPFDeviceSettings();
                // Reads the posted form value rather than strDeviceSerial, so a serial known only
                // from session is not applied here.
                currDevice.SerialNumber = Request.Form["deviceserial"];

                mySession.OnLogIn(result);
                mySession.Device = currDevice;

                Session["DeviceSession"] = mySession;
				Session["loggedon_user"] = result;
				return true;
			}
			return false;
		}
	}
}
