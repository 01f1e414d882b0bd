/*
 * Handles the billing-code step of a device workflow. If no billing codes exist, it skips straight
 * to the next configured screen. Otherwise it records in _isContinueOK whether the billing field
 * is optional. On the first load it renders the code list into _strPageData; when a choice comes
 * back in selected_data, it stores the code and then unlocks the device or redirects onward. Every
 * step reads the same session object, which AbacusSharpHelper resolves from the current request.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;

using MirrorPlus.FrameWork.LogManagement;

using AbacusSessionManager;
using AbacusMFPCommonLib;

namespace AbacusAuth
{
	public class billcode : System.Web.UI.Page, IRequiresSessionState
	{
		/// <summary>
		/// Stays true unless a billing field is configured and its validation is anything other
		/// than optional. With no session, device or field it keeps this default.
		/// </summary>
		public bool	   _isContinueOK = true;
		/// <summary>
		/// HTML for the code list. It is filled only on an initial load and stays empty when a
		/// selection is posted back.
		/// </summary>
		public string _strPageData = string.Empty;

		protected void Page_Load( object sender, EventArgs e )
		{
			// Any exception escaping the request flow is logged here and not rethrown.
			try
			{
				ProcessRequest();
			}
			catch( Exception eX )
			{
				LogManager.Trace( "phase.Page_Load", eX );
			}
		}

		private void ProcessScreenFlags()
		{
			try
			{
				AbacusSharpSession oSharpSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest( Request );

				if( oSharpSession == null  )
				{
					LogManager.Trace( "billcode.CheckForBillcodeExists", TraceCategoryType.Error, "No device avalible in session" );
					return;
				}

				if( oSharpSession.Device != null )
				{
					FieldConfiguration oField = oSharpSession.Device.GetFiled( eAbacusItemType.Billing );

					if( oField != null )
					{
						// Lower-casing first means "Optional" or "OPTIONAL" also count as
						// optional.
						if( oField.Validation.ToLower() == "optional" )
						{
							_isContinueOK = true;
						}
						else
						{
							_isContinueOK = false;
						}
					}
				}
			}
			catch( Exception eX )
			{
				LogManager.Trace( "ProcessScreenFlags", eX );
			}
		}

		/// <summary>
		/// Returns 0 when there is no session, user or billing info, 1 when no billing codes exist,
		/// and 2 when codes exist or a lookup throws. Only 1 changes the flow in ProcessRequest; 0
		/// and 2 both carry on.
		/// </summary>
		private int CheckForBillcodeExists()
		{
			try
			{
				AbacusSharpSession oSharpSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest( Request );

				if( oSharpSession == null  )
				{
					LogManager.Trace( "billcode.CheckForBillcodeExists", TraceCategoryType.Error, "No device avalible in session" );
					return 0;
				}

				if( oSharpSession == null || 
					oSharpSession.User == null || 
					oSharpSession.User.BillingInfo == null )
				{
					LogManager.Trace( "billcode.CheckForBillcodeExists", TraceCategoryType.Error, "session or user is null billing info" );
					return 0;
				}

				if( !AbacusSharpHelper.DoesBillingCodesExists() )
					return 1;
			}
			catch( Exception eX )
			{
				LogManager.Trace( "billcode.CheckForBillcodeExists", eX );
				return 2;
			}
			return 2;
		}

		private void MoveToNextScreen()
		{
			try
			{
				AbacusSharpSession oSharpSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest( Request );

				if( oSharpSession == null  )
				{
					LogManager.Trace( "billcode.MoveToNextScreen", TraceCategoryType.Error, "No device avalible in session" );
					return;
				}

				// Asks what follows the billing-code screen for this device. Nothing is written to
				// billing info before this step.
				CDeviceAction oDevAction = AbacusSharpHelper.GetNextScreen( eAbacusScreen.Billcode_Req,
					oSharpSession.Device );

				if( oDevAction == null )
				{
					LogManager.Trace( "billcode.MoveToNextScreen", TraceCategoryType.Error, "Action is null" );
					return;
				}

				// Unlock ends the workflow at this step. The device id comes from the request
				// parameters and the ASP.NET session id identifies the caller; on failure the
				// helper's error redirect is used.
				if( oDevAction.Action == eAbacusAction.Unlock )
				{
					String strSessionId = Session.SessionID;
					String strDeviceId = Request.Params.Get( "DeviceId" );
					if( AbacusSharpHelper.UnlockSharpDevice( oSharpSession, strDeviceId,
						strSessionId, this.Application, oSharpSession.User ) == false )
					{
						LogManager.Trace( "billcode.MoveToNextScreen", TraceCategoryType.Error, "Failed to unlock the device" );
						AbacusSharpHelper.Redirect_OnError( this );
					}
				}
				else
				{
					string strPageURL = AbacusSharpHelper.GetPageURL( oDevAction.NextScreen );

					// An empty URL leaves the user on this page with no redirect.
					if( strPageURL == string.Empty )
					{
						LogManager.Trace( "billcode.MoveToNextScreen", TraceCategoryType.Error, "Page uRl is null" );
						return;
					}

					LogManager.Trace( "billcode.MoveToNextScreen", TraceCategoryType.Information,
						"--redirecting the page to url" + strPageURL );

					Response.Redirect( strPageURL );
				}
			}
			catch( Exception eX )
			{
				LogManager.Trace( "MoveToNextScreen", eX );
			}
		}

		private void ProcessRequest()
		{
			// Example: with no codes configured, this returns 1 and the user moves on without ever
			// seeing the list.
			int iRetVal = CheckForBillcodeExists();
			if( iRetVal == 1 )
			{
				MoveToNextScreen();
				return;
			}

			ProcessScreenFlags();

			AbacusSharpSession oSharpSession = AbacusSharpHelper.GetSharpSessionBasedOnRequest( Request );
			if( oSharpSession == null  )
			{
				LogManager.Trace( "billcode.ProcessRequest", TraceCategoryType.Error, "No device avalible in session" );
				return;
			}

			string strBillcode = string.Empty;
			// A non-empty selected_data means the form was posted back with a choice; otherwise
			// the list is built for display.
			if( Request["selected_data"] != null && Request["selected_data"] != string.Empty )
			{
				//coming from POST - back from selecting a billcode!
				strBillcode = Request["selected_data"];
			}
			else
			{
				//initial load!
				BillcodeDataHandler oBCHandler = null;

				oBCHandler = new BillcodeDataHandler( this, oSharpSession.GetDevice(), false );
				_strPageData = oBCHandler.GetHTMLData();
			}

			bool bSkip = false;
			// The --skip-- marker becomes an empty bill code that is still stored, so skipping
			// moves on just like choosing a code.
			if( strBillcode == "--skip--" )
			{
				strBillcode = string.Empty;
				bSkip = true;
			}

			// On an initial load strBillcode is still empty, so the method stops here and the page
			// renders with _strPageData.
			if( strBillcode == string.Empty && !bSkip )
			{
				LogManager.Trace( "billcode.ProcessRquest", TraceCategoryType.Error, "invalid bill code" );
				return;
			}

		 	//store in session
		 	Session["selected_billcode"] = strBillcode;
			// The chosen code is kept both in the ASP.NET session under selected_billcode and in
			// the user's billing info before moving on.
			oSharpSession.User.BillingInfo.Billcode = strBillcode;

			// From here the flow matches MoveToNextScreen: unlock the device or redirect to the
			// next page's URL.
			CDeviceAction oDevAction = AbacusSharpHelper.GetNextScreen( eAbacusScreen.Billcode_Req,
				oSharpSession.Device );

			if( oDevAction == null )
			{
				LogManager.Trace( "billcode.ProcssRqeust", TraceCategoryType.Error, "Action is null" );
				return;
			}

			if( oDevAction.Action == eAbacusAction.Unlock )
			{
				String strSessionId = Session.SessionID;
				String strDeviceId = Request.Params.Get( "DeviceId" );
				if( AbacusSharpHelper.UnlockSharpDevice( oSharpSession, strDeviceId,
					strSessionId, this.Application, oSharpSession.User ) == false )
				{
					LogManager.Trace( "billcode.ProcessRequest", TraceCategoryType.Error, "Failed to unlock the device" );
					AbacusSharpHelper.Redirect_OnError( this );
				}
			}
			else
			{
				string strPageURL = AbacusSharpHelper.GetPageURL( oDevAction.NextScreen );

				if( strPageURL == string.Empty )
				{
					LogManager.Trace( "billcode.ProcessRequest", TraceCategoryType.Error, "Page uRl is null" );
					return;
				}

				LogManager.Trace( "billcode.ProcessRquest", TraceCategoryType.Information,
					"--redirecting the page to url" + strPageURL );

				Response.Redirect( strPageURL );
			}
		}
	}
}
