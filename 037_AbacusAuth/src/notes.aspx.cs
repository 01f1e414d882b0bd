/*
 * Runs the notes step of a device workflow in a Web Forms page. Each load reads the session tied
 * to the request and decides whether the notes screen is needed. It then shows a notes list, sends
 * the user to a free-text notes page, or records the chosen notes and moves on. ProcessScreenFlags
 * must run before CheckForNotesExists, because it sets the _isTextEditOK flag that
 * CheckForNotesExists reads. Moving on either unlocks the device or redirects to the page
 * configured to follow the Notes screen.
 */
using System;
using System.Resources;
using System.Web.Security;

using System.Xml.Xsl;


using System.Web;
using System.Web.Configuration;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using AbacusAuth;

using AbacusMFPCommonLib;
using AbacusSessionManager;

using System.Xml.XPath;
using MirrorPlus.FrameWork.LogManagement;

namespace AbacusAuth
{
	public partial class notes : System.Web.UI.Page
	{
		#region MemberVariables
		public bool _isContinueOK = true;
		/// <summary>
		/// Set to true only by ProcessScreenFlags; when no notes list exists, it decides between
		/// going to notestext.aspx (code 4) and skipping the screen (code 1).
		/// </summary>
		public bool _isTextEditOK = false;
		/// <summary>
		/// Filled with HTML from NotesDataHandler only when the request carries no selected_data;
		/// otherwise it stays empty.
		/// </summary>
		public string _strPageData = string.Empty;
		#endregion MemberVariables
		//*************************************************************************
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception from the whole flow ends up in the catch below and is only logged.
				ProcessRequest();

			}
			catch (Exception ex)
			{
				LogManager.Trace("notes.Page_Load", ex);
			}
		}




		/// <summary>
		/// Returns 0 when the session, user or billing info is missing, 4 when no notes list exists
		/// and text entry is on, 1 when no list exists otherwise, and 2 when a list exists or an
		/// exception is caught. ProcessRequest acts only on 1 and 4; 0 and 2 both continue to the
		/// notes screen.
		/// </summary>
		private int CheckForNotesExists()
		{
			try
			{
				AbacusSessionManager.AbacusSharpSession sess = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
				if (sess == null)
				{
	                LogManager.Trace("notes.CheckForNotesExists", TraceCategoryType.kNone, "No device avalible in session");
					return 0;
				}
			
			
				if ((sess == null) || 
	                (sess.User == null) ||
	                (sess.User.BillingInfo == null))
				{
	                LogManager.Trace("notes.CheckForNotesExists", TraceCategoryType.kNone, "session or user is null billing info");
					return 0;
				}

				bool doesNotesListExist = AbacusSharpHelper.DoesNotesListExisis();
				
				if (doesNotesListExist == false && _isTextEditOK == true)
				{
					return 4;
				}
				else if (doesNotesListExist == false)
				{
					return 1;
				}

			}
			catch (Exception ex)
			{
				LogManager.Trace("notes.CheckForNotesExists", ex);
			}

			return 2;
		}


		/// <summary>
		/// Called only when the notes screen is skipped. It does the same next-screen step as the
		/// end of ProcessRequest but leaves BillingInfo.Notes unchanged.
		/// </summary>
		private void MoveToNextScreen()
		{
			try
			{
				AbacusSessionManager.AbacusSharpSession sess = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
				if (sess == null)
				{
	                LogManager.Trace("notes.MoveToNextScreen", TraceCategoryType.kNone, "No device avalible in session");
					return;
				}
				//
				// Move to next screen
				CDeviceAction curScreen = AbacusSharpHelper.GetNextScreen(eAbacusScreen.eScreen_Notes, sess.Device);
				if (curScreen == null)
				{
	                LogManager.Trace("notes.MoveToNextScreen", TraceCategoryType.kNone, "Action is null");
					return;
				}
				if (curScreen.Action == eAbacusAction.eAction_Unlock)
				{
					//
					// Unlock the device
					string pSessionRef = Session.SessionID;
					// The device id is read from the request parameters, and the ASP.NET session
					// id is passed as the session reference.
					string strDeviceId = Request.Params.Get("DeviceId");
					if (true != AbacusSharpHelper.UnlockSharpDevice(sess, strDeviceId, pSessionRef, Application, sess.User))
					{
	                    LogManager.Trace("notes.MoveToNextScreen", TraceCategoryType.kNone, "Failed to unlock the device");
						AbacusSharpHelper.Redirect_OnError(this);
						return;
					}

				}
				else
				{
					//
					// Redirect to the next screen
					string xpageURL = AbacusSharpHelper.GetPageURL(curScreen.NextScreen);
	                
	                // An empty URL means no page is mapped to the next screen, so the request ends
	                // on this page without a redirect.
	                if(xpageURL == String.Empty)
					{
	                    LogManager.Trace("notes.MoveToNextScreen", TraceCategoryType.kNone, "Page uRl is null");
						return;
					}

	                LogManager.Trace("notes.MoveToNextScreen", TraceCategoryType.kFunctionCall, "--redirecting the page to url" + xpageURL);
					Response.Redirect(xpageURL);
				}
			}
			catch (Exception ex)
			{
	            LogManager.Trace("MoveToNextScreen", ex);
			}
		}







		private void ProcessScreenFlags()
		{
			try
			{
				AbacusSessionManager.AbacusSharpSession sess = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
				if (sess == null)
				{
	                LogManager.Trace("notes.ProcessRequest", TraceCategoryType.kNone, "No device avalible in session");
					return;
				}

				if (sess.Device != null)
				{
					FieldConfiguration txtField = sess.Device.GetFiled(eAbacusItemType.eType_Menu_Title_5_Textfield);
					if (txtField != null)
					{
						string txtStr = txtField.Display;
						// The comparison ignores case through ToLower, so "Text Field" also turns
						// on text entry.
						if (txtStr.ToLower() == "text field")
						{
							_isTextEditOK = true;

						}
					}
				}
			}
			catch(Exception ex)
			{
	            LogManager.Trace("ProcessScreenFlags", ex);
			}
		}

		private void ProcessRequest()
		{
			// Must come before CheckForNotesExists, which reads the flag set here.
			ProcessScreenFlags();
			//
			// Check if there are notes, otherwise move to the next screen 
			int dofSkip = CheckForNotesExists();
			if (dofSkip == 1)
			{
				MoveToNextScreen();
				return;
			}
			else if (dofSkip == 4)
			{
				Response.Redirect("notestext.aspx");
				return;
			}

			AbacusSessionManager.AbacusSharpSession sess = AbacusSharpHelper.GetSharpSessionBasedOnRequest(Request);
			if (sess == null)
			{
	            LogManager.Trace("notes.ProcessRequest", TraceCategoryType.kNone, "No device avalible in session");
				return;
			}

			//
			// Build HTML for the notes
			//

			string selGroupId = string.Empty;

	    	// A non-empty selected_data is the user's submitted choice; without it, this is the
	    	// first display of the list.
	    	if (Request["selected_data"] != null && Request["selected_data"] != string.Empty) 
			{
				selGroupId = Request["selected_data"];
	        }
	        else
	        {
	            NotesDataHandler dh = null;
	            dh = new NotesDataHandler(this, sess.GetDevice(), false);

	            _strPageData = dh.GetHTMLData();
	        }


			bool isSkip = false;
			// "--skip--" in any letter case means the user chose no notes, so it is stored as an
			// empty string instead of being rejected.
			if (selGroupId.ToLower() == "--skip--")
			{
				isSkip = true;
				selGroupId = string.Empty;
			}
			
			// On the first display selGroupId is empty and not a skip, so the method returns here
			// after building _strPageData, and the log line is written on that path too.
			if (selGroupId == string.Empty && !isSkip)
			{
	            LogManager.Trace("notes.ProcessRquest", TraceCategoryType.kNone, "invalid bill code");
				return;
			}
			else
			{
				Session["selected_notes"] = selGroupId;
			}


			// Example: posting selected_data=--skip-- stores an empty string in both
			// Session["selected_notes"] and BillingInfo.Notes, then the flow moves on.
			sess.User.BillingInfo.Notes = selGroupId;
			//
			// Move to next screen
			CDeviceAction curScreen = AbacusSharpHelper.GetNextScreen(eAbacusScreen.eScreen_Notes, sess.Device);
			if (curScreen == null)
			{
	            LogManager.Trace("notes.ProcssRqeust", TraceCategoryType.kNone, "Action is null");
				return;
			}
			// An Unlock action ends the flow by unlocking the device; if the unlock fails, the
			// user is sent to the error page.
			if (curScreen.Action == eAbacusAction.eAction_Unlock)
			{
				//
				// Unlock the device
				string pSessionRef = Session.SessionID;
				string strDeviceId = Request.Params.Get("DeviceId");
				if (true != AbacusSharpHelper.UnlockSharpDevice(sess, strDeviceId, pSessionRef, Application, sess.User))
				{
	                LogManager.Trace("notes.ProcessRequest", TraceCategoryType.kNone, "Failed to unlock the device");
					AbacusSharpHelper.Redirect_OnError(this);
					return;
				}

			}
			else
			{
				//
				// Redirect to the next screen
				string xpageURL = AbacusSharpHelper.GetPageURL(curScreen.NextScreen);

				

				if(xpageURL == String.Empty)
				{
	                LogManager.Trace("notes.ProcessRequest", TraceCategoryType.kNone, "Page uRl is null");
					return;
				}

	            LogManager.Trace("notes.ProcessRquest", TraceCategoryType.kFunctionCall, "--redirecting the page to url" + xpageURL);
				Response.Redirect(xpageURL);
			}
		}
	}
}
