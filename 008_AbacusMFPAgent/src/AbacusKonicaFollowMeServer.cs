/*
 * Serves a multifunction device's pull-print panel: the pull-print server created in StartServer
 * calls the On* handlers here, which show a login screen, check credentials through
 * LoginProcessor, list the user's stored jobs from usp_JobStore_q, and print or cancel chosen jobs
 * through JobControlProcessor. Two tables keyed by the device's IP address carry state between
 * calls. One holds the user recorded at login, which OnPrintSettingRequest needs; the other maps
 * the numeric IDs shown on the panel to job store IDs, which the job list fills and the info,
 * print and delete handlers read. So a login must come before the settings panel, and the job list
 * must be built before any job can be printed, cancelled or described. OnSessionEnd clears both
 * tables for the device.
 */
using System;
using System.Collections.Generic;
using Abacus.Konica;
using MirrorPlus.FrameWork.DataAccess;
using MirrorPlus.FrameWork.LogManagement;
using System.Data;
using System.Collections;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade;
using Authentic = DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using Abacus.FollowmeJobProcessor;
using AbacusMFPCommonLib;
using AbacusSessionManager;

namespace AbacusMFPAgent
{
    /// <summary>
    /// Implements the pull-print event handler interface; its public On* methods are callbacks from
    /// the server started in StartServer, and most of them report back to the device through
    /// e.Response, with Result signalling success.
    /// </summary>
    class AbacusKonicaFollowMeServer : IKonicaPullPrintEventHandler
    {
        ServiceManager _SM;
        /// <summary>
        /// Non-null from a StartServer call that got as far as creating it until StopServer clears
        /// it. StartServer treats a non-null value as already started, so the object stays set even
        /// when Start() returned false or threw.
        /// </summary>
        private AbacusKonicaPullPrintServer m_oServer;

        // The IDs of the jobs each device lists, by the device's address.
        Hashtable _screenIDMap = new Hashtable();

        /// <summary>
        /// Returns the per-device key table for strIP, creating an empty one on first use. The lock
        /// covers only this lookup-or-create step, so two callers for a new address get the same
        /// table; the Clear and Add that callers then do on the returned table run after the lock
        /// is released.
        /// </summary>
        Hashtable GetMap(string strIP)
        {
            lock (_screenIDMap)
            {
                if (!_screenIDMap.ContainsKey(strIP))
                {
                    _screenIDMap[strIP] = new Hashtable();
                }
                return (Hashtable)_screenIDMap[strIP];
            }
        }

        /// <summary>
        /// Empties the device's table without removing it. This happens before each job list
        /// rebuild and at session end, so keys handed out earlier stop resolving unless the rebuild
        /// produces them again.
        /// </summary>
        void ResetMap(string strIP)
        {
            GetMap(strIP).Clear();
        }

        /// <summary>
        /// Weights each character code by its 1-based position and sums the results, so the number
        /// depends only on the string. Example: "ab" gives 97*1 + 98*2 = 293. Different strings can
        /// give the same number ("ca" gives 99 + 97*2 = 293 too), which is why AddToMap probes
        /// upward. An empty string gives 0.
        /// </summary>
        int ConvartToID(string strID)
        {
            int nTotal = 0;
            for (int i = 0; i < strID.Length; i++)
            {
                nTotal += Convert.ToChar(strID[i]) * (i + 1);
            }
            return nTotal;
        }
        /// <summary>
        /// Starts from the ConvartToID value and steps up by one until it finds a free key, then
        /// stores the store ID under that key written as a decimal string. Continuing the example,
        /// if "ab" already holds 293, "ca" lands on 294. Keys therefore depend on the order in
        /// which rows are added since the last reset, and adding the same store ID twice gives it
        /// two keys.
        /// </summary>
        int AddToMap(string strIP, string strID)
        {
            Hashtable map = GetMap(strIP);
            int nID = ConvartToID(strID);
            // Keys are stored as strings, so every lookup elsewhere converts the number with
            // ToString before probing or reading.
            while (map.ContainsKey(nID.ToString()))
            {
                nID++;
            }
            map.Add(nID.ToString(), strID);
            return nID;
        }
        /// <summary>
        /// Resolves a panel key back to the store ID for that device. It returns an empty string
        /// when the key is unknown or the lookup throws, and callers treat the empty string as the
        /// not-found signal.
        /// </summary>
        string GetIDFrommap(string strIP, int nID)
        {
            string strID = string.Empty;
			
			try
			{
				if ( GetMap(strIP).Contains(nID.ToString())==true)
				{
					strID = GetMap(strIP)[nID.ToString()].ToString();            
				}
			}
			catch(Exception ex)
			{
				LogManager.Trace("GetID", ex);
			}
            return strID;

        }

        /// <summary>
        /// Runs LoginProcessor with the given login type and credentials. Only a reported success
        /// with a non-null user is recorded against strIP through AddUser, which
        /// OnPrintSettingRequest later reads; the user is returned as ProcessUserLogin left it in
        /// either case. If anything throws, the exception is traced and Error keeps the value it
        /// held at that point, starting from empty.
        /// </summary>
        private LoggedonUser ProcessLogin(string type, string username, string password, string pin, string strIP, out string Error)
        {
            Error = string.Empty;
            LoggedonUser user = null;
            try
            {
                LoginProcessor lp = new LoginProcessor(_SM.GetCS());
                bool bsuccess = lp.ProcessUserLogin(type, username, password, pin, out user, out Error);
                if (bsuccess == true && user != null)
                {
                    AddUser(strIP, user);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessLogin", ex);
            }
            return user;
        }
        /// <summary>
        /// Logged-on user per device address. There is one entry per address, so a later login on
        /// the same device replaces the earlier user; OnSessionEnd removes the entry.
        /// </summary>
        Hashtable _userdevicemap = new Hashtable();

        void AddUser(string strIP, LoggedonUser oUser)
        {
            _userdevicemap[strIP] = oUser;
        }

        void ResetUser(string strIP)
        {
            if (_userdevicemap.ContainsKey(strIP))
            {
                _userdevicemap.Remove(strIP);
            }
        }

        /// <summary>
        /// Returns null when no login has been recorded for the address since the last session end.
        /// </summary>
        LoggedonUser Getuser(string strIP)
        {
            LoggedonUser user = null;
            if (_userdevicemap.ContainsKey(strIP))
            {
                user = (LoggedonUser)_userdevicemap[strIP];
            }
            return user;

        }

        public AbacusKonicaFollowMeServer(ServiceManager oMgr)
		{
            _SM = oMgr;
		}

		/// <summary>
		/// Creates the server with this object as its event handler, starts it and returns the
		/// result of Start(). It returns false without doing anything when a server already exists,
		/// and also returns false when creating or starting the server throws.
		/// </summary>
		public bool StartServer()
		{			
			try
			{
				if(m_oServer == null)
				{
					m_oServer = new AbacusKonicaPullPrintServer(this);					
					return m_oServer.Start();								
				}				
				return false;
			}
			catch(Exception ex)
			{
				LogManager.Trace("AbacusKonicaFollowMeServer.StartServer", ex);
				return false;
			}
		}

		/// <summary>
		/// Stops and drops the server so a later StartServer can create a new one. If Stop throws,
		/// the exception is only traced and the reference is kept.
		/// </summary>
		public void StopServer()
		{		
			try
			{
				if(m_oServer != null)
				{
					m_oServer.Stop();
					m_oServer = null;
				}				
			}			
			catch(Exception ex)
			{
				LogManager.Trace("AbacusKonicaFollowMeServer.StopServer", ex);
				
			}
		}

        /// <summary>
        /// Runs usp_JobStore_q in its USER case with a null store ID and returns the DataSet as it
        /// comes back. BuildJobListScreen reads the docname and storeid columns of the first table.
        /// </summary>
        public DataSet GetPendingJobs(string strUser)
        {

            string cs = _SM.GetCS();

            string strSQL = "exec usp_JobStore_q @strCase='USER'";

            // The user name goes through SqlHelper.ReplaceSingleQuote before it is placed inside
            // the quoted literal of the command text.
            strSQL += ",@username='" + SqlHelper.ReplaceSingleQuote(strUser,1) + "'";

            strSQL += ",@storeid=NULL";

            DataSet ds = SqlHelper.ExecuteDataset(cs,CommandType.Text , strSQL);

            return ds;


        }
		
		/// <summary>
		/// Builds the newline-separated text for the job information screen from the first row of
		/// the STOREID case of usp_JobStore_q. It returns an empty string when no row comes back or
		/// when anything throws.
		/// </summary>
		private string GetJobDetails(string strID)
		{
			string strTip = string.Empty;

			try
			{
				string  cs = _SM.GetCS(); 

				string	strSQL = "exec usp_JobStore_q @strCase='STOREID'";
            
				strSQL += ",@storeid='" + SqlHelper.ReplaceSingleQuote(strID,1) + "'";  
    
				DataSet ds=SqlHelper.ExecuteDataset(cs,CommandType.Text , strSQL);
			
				if(ds.Tables!=null&& ds.Tables.Count > 0 && ds.Tables[0].Rows!=null  &&  ds.Tables[0].Rows.Count > 0 )
				{										
					DataRow dr = ds.Tables[0].Rows[0];					
					if(dr!=null)
					{
						// width and length must parse as whole numbers, and the 254.00 literal
						// makes the division floating point: 2540 gives 10 and 127 gives 0.5. A
						// value that does not parse throws before any text is added, so the catch
						// returns an empty result.
						double w = Convert.ToInt32(dr["width"].ToString())/254.00;
						double l = Convert.ToInt32(dr["length"].ToString())/254.00;

						strTip +=  "Name : " + dr["docname"].ToString() + "\n";
						strTip +=  "Copies : " + dr["copies"].ToString() + "\n";
						strTip +=  "Pages : " + dr["Pages"].ToString() + "\n";
						strTip +=  "Pages : " + dr["Pages"].ToString() + "\n";
						// double.ToString uses the current culture, so the decimal separator in
						// the size follows the server's culture settings.
						strTip +=  "Size : " + w.ToString() +  "x" + l.ToString() + "\n";
						strTip +=  "Print From :" + dr["machinename"].ToString() + "\n";
						strTip +=  "Submit Date: :" + dr["submitdate"].ToString() + "\n";

					}
				}
			}
			catch(Exception ex)
			{
				LogManager.Trace("GetJobDetails",ex);
			}

			return strTip;
		}
		#region ProcessEvent

        /// <summary>
        /// Adds input controls to the authentication screen according to the user mode in the
        /// device settings found for the sending address. LoginID mode adds a user ID search field
        /// and a password field, IDPin adds only the user ID field, and any other mode adds only a
        /// PIN field. The control names UserId, Password and Pin are the keys
        /// OnApplicationAuthenticateWithScreen reads back, so both places must change together.
        /// When no device settings exist for the address, nothing is added and Result is not set
        /// here.
        /// </summary>
        void BuildAuthScreen(object sender, AuthenticationScreenItemsRequestEventArgs e)
        {
            try
            {
                string strIP = e.IPAddress;
                CMPFDeviceSettings ds = _SM.GetDeviceByIP(strIP);
                if (ds != null)
                {
                    eAbacusItemType type = ds.GetUserMode();

                    if (type == eAbacusItemType.LoginID || type == eAbacusItemType.IDPin)
                    {
                        FieldConfiguration field = ds.GetFiled(eAbacusItemType.LoginID);
                        if (field.DisplayText == string.Empty)
                        {
                            field.DisplayText = "UserId";
                        }
                        Authentic.SearchStringControl stringControlUserId = new Authentic.SearchStringControl("UserId", field.DisplayText , "Search Users");
                        stringControlUserId.ButtonSize = ButtonSize.Large;
                        stringControlUserId.EditType = Authentic.EditType.Standard;
                        stringControlUserId.IconNo = -1;
                        stringControlUserId.MinLength = 1;
                        stringControlUserId.MaxLength = 64;
                        stringControlUserId.MeaningType = Authentic.MeaningType.ID;
                        stringControlUserId.UsageType = Authentic.UsageType.Optional;
                        e.Response.InputControls.Add(stringControlUserId);

                        // Only LoginID mode asks for a password; IDPin mode ends with the user ID
                        // field alone.
                        if (type == eAbacusItemType.LoginID)
                        {
                            Authentic.StringControl stringControlPassword = new Authentic.StringControl("Password", "Password", "");
                            stringControlPassword.MeaningType = Authentic.MeaningType.Password;
                            stringControlPassword.MinLength = 0;
                            stringControlPassword.MaxLength = 64;
                            stringControlPassword.UsageType = Authentic.UsageType.Optional;
                            stringControlPassword.EditType = Authentic.EditType.Standard;
                            stringControlPassword.AsteriskDisplayType = Authentic.AsteriskDisplayType.Show;
                            stringControlPassword.IconNo = -1;
                            e.Response.InputControls.Add(stringControlPassword);
                        }
                    }
                    else
                    {
                        // Every mode other than LoginID and IDPin, including unrecognised ones,
                        // gets a single PIN field masked like a password.
                        FieldConfiguration field = ds.GetFiled(eAbacusItemType.PIN);
                        if (field.DisplayText == string.Empty)
                        {
                            field.DisplayText = "Pin";
                        }
                        Authentic.StringControl stringControlPin = new Authentic.StringControl("Pin", field.DisplayText, "Enter Pin");
                        stringControlPin.MeaningType = Authentic.MeaningType.Password;
                        stringControlPin.MinLength = 0;
                        stringControlPin.MaxLength = 64;
                        stringControlPin.UsageType = Authentic.UsageType.Optional;
                        stringControlPin.EditType = Authentic.EditType.Standard;
                        stringControlPin.AsteriskDisplayType = Authentic.AsteriskDisplayType.Show;
                        stringControlPin.IconNo = -1;
                        e.Response.InputControls.Add(stringControlPin);
                    }



                    LogManager.Trace("BuildAuthScreen", TraceCategoryType.Success, "Successfully build auth screen");
                    e.Response.Result = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("BuildAuthScreen", ex);
                e.Response.Result = false;
            }
        }

        /// <summary>
        /// Answers one page of the job list. It fetches all pending jobs for the requested user,
        /// rebuilds the device's key table from scratch, wraps each row in a PrintObject keyed by
        /// its AddToMap number, and then copies the slice from StartIndex up to StartIndex + Length
        /// - 1 into the response. Because the keys are rebuilt from the same rows in the same order
        /// on each page request, the same rows get the same keys each time.
        /// </summary>
        void BuildJobListScreen(object sender, PrintObjectScreenItemsRequestEventArgs e)
        {
            try
            {
                string strUserName = e.Request.UserName;


                DataSet ds = GetPendingJobs(strUserName);

                // When the set has no tables at all, Tables[0] throws instead, and the catch
                // reports failure without setting Ended or TotalLength.
                if (ds == null || ds.Tables == null || ds.Tables[0].Rows == null)
                {
                    e.Response.Ended = true;
                    e.Response.TotalLength = 0;
                    e.Response.Result = false;
                    return;
                }

				// The table is cleared before any rows are added so keys from an earlier page or
				// user do not linger.
				ResetMap(e.IPAddress);
                List<PrintObject> print_objects = new List<PrintObject>();
				// Only the _jobslist_ screen is filled. For any other screen ID the list stays
				// empty, TotalLength is not set, and the response ends with Result true and no
				// objects.
				switch(e.Request.ScreenID)
				{
					case "_jobslist_":
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            string strName = dr["docname"].ToString();
                            string sub_title = strName;
                            string strID = dr["storeid"].ToString();
							try
							{

								// A failure for one row is traced and that row is left out, but
								// TotalLength below still counts every row in the table.
								int nID = AddToMap(e.IPAddress, strID);


                                // The panel ID and the info button ID are both the numeric key as
                                // text. OnJobStart, OnPrintObjectDelete and the info screen parse
                                // that text back with Convert.ToInt32 and look it up in the table.
                                PrintObject po = new PrintObject(nID.ToString(), sub_title, strID);
                                po.ColorType = ColorType.Blue;
                                po.InfoButton.ID = nID.ToString();

                                print_objects.Add(po);
							}
							catch(Exception ex)
							{
								LogManager.Trace("BuildJobListScreen:failed to add id map:",ex);
							}

						}
						e.Response.TotalLength=ds.Tables[0].Rows.Count;
                        break;
                }

                // Ended is true when this page reaches the end of the list. Example with 25 jobs
                // and Length 10: StartIndex 0 gives 25 <= 10, which is false, so Ended is false
                // and items 0 to 9 are sent; StartIndex 20 gives 25 <= 30, so Ended is true and
                // items 20 to 24 are sent.
                if (print_objects.Count <= e.Request.StartIndex + e.Request.Length)
                {
                    e.Response.Ended = true;
                }
                else
                {
                    e.Response.Ended = false;

                }
                // The loop stops at the end of the list, so a short last page sends fewer objects
                // and a StartIndex past the end sends none.
                for (int i = e.Request.StartIndex; i < (e.Request.StartIndex + e.Request.Length); i++)
                {
                    if (i >= print_objects.Count)
                    {
                        break;
                    }
                    e.Response.PrintObjects.Add(print_objects[i]);
                }

				e.Response.Result = true;

            }
            catch (Exception ex)
            {
                LogManager.Trace("BuildJobListScreen", ex);
                e.Response.Result = false;
            }
        }



        #endregion
		#region ProcessJob
		/// <summary>
		/// Hands one stored job to JobControlProcessor with the given action and device address,
		/// then calls HandleRequest. A release passes the settings chosen on the panel, turned into
		/// four attributes whose values are "yes" or "default"; a cancel passes null and adds no
		/// attributes.
		/// </summary>
		void ProcessJobControlProcess(string strid, string action, string strdeviceip, DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.SelectedPrintSetting printsettings)
		{
			JobControlProcessor processor = new JobControlProcessor(strid, action, "", strdeviceip, _SM.GetCS(), false);
            if (printsettings != null)
            {
                // Copies go through as the number chosen on the panel, written as text.
                processor.AddAttribute("copies", printsettings.Copies.ToString());
                string strDuplex = "default";
                // Only left-binding duplex maps to "yes"; simplex and any other duplex value send
                // "default".
                if (printsettings.Duplex.Value == DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintDuplexType.DuplexLeftBinding)
                {
                    strDuplex = "yes";
                }
                processor.AddAttribute("duplex", strDuplex);

                string strStaple = "default";
                // Any staple choice other than Off maps to "yes".
                if(printsettings.Staple.Value!=DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintStapleType.Off)
                {
                    strStaple = "yes";
                }
                
                processor.AddAttribute("staple", strStaple);

                string strColor = "default";
                // Only the Color choice maps to "yes"; Monochrome sends "default".
                if (printsettings.Color.Value == DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintColorType.Color)
                {
                    strColor = "yes";
                }

                processor.AddAttribute("color", strColor);
            }
            processor.HandleRequest();
		}
		#endregion 

		#region IKonicaPullPrintEventHandler Members
		/// <summary>
		/// Accepts every session without checks; per-device state is created later, at login and
		/// when the job list is built.
		/// </summary>
		public void OnSessionBegin(object sender, SessionBeginEventArgs e)
		{
			LogManager.Trace( "FollowMeSvr", TraceCategoryType.Active, "new event OnSessionBegin " );
            e.Response.Result = true;
		}
		/// <summary>
		/// Chooses the first screen of a session. Before authentication, the login screen
		/// __abacusauth__ is shown when the application does its own authentication or when the
		/// device user is empty or Public. Otherwise the job list screen _jobslist_ opens directly,
		/// titled with the device's user name.
		/// </summary>
		public void OnInitialPanelScreenRequest(object sender, InitialPanelScreenRequestEventArgs e)
		{
			LogManager.Trace( "FollowMeSvr", TraceCategoryType.Active, "new event OnInitialPanelScreenRequest " );
			try 
			{
				
                if (e.Request.IsAfterAuthentication == false)
				{
					
                    bool isLoginUserAuthentication = false;	
					bool isUnknownOrPublicUser=false;

                    // A null ApplicationSettingInfo counts as no application authentication.
                    isLoginUserAuthentication = (e.ApplicationSettingInfo != null && e.ApplicationSettingInfo.AuthenticationType == ApplicationAuthenticationType.Application);

                    // The comparison with "Public" is case-sensitive, so a user named "public"
                    // goes straight to the job list.
                    isUnknownOrPublicUser = (string.IsNullOrEmpty(e.Request.UserName) || e.Request.UserName=="Public");
			
                    if (isLoginUserAuthentication || isUnknownOrPublicUser == true)
                    {
                        ApplicationAuthenticationScreen au = new ApplicationAuthenticationScreen("__abacusauth__", "Abacus Login");                        
                        e.Response.PanelScreen = au;
                        e.Response.Result = true;
                        return;
                    }
				}	                    
                // Reached after authentication or for a named device user; a null user name shows
                // as Unknown in the title only.
                PrintObjectScreen line = new PrintObjectScreen("_jobslist_", (e.Request.UserName!=null? e.Request.UserName:"Unknown")  + "'s Document List.");
                
                
                line.EnableDeleteButton = true;
                line.EnablePrintObjectInfoButton = true;
                line.EnableSelectAllButton = true;
                line.CustomButton.Enable = false;


                e.Response.PanelScreen = line;
                e.Response.Result = true;
			}
			catch(Exception ex)
			{
                LogManager.Trace("OnInitialPanelScreenRequest", ex);
                e.Response.ErrorMessage="Error occured, Please contact administrator.";
				e.Response.Result = false;			
			}

		}

        /// <summary>
        /// Fills the login screen opened by OnInitialPanelScreenRequest; BuildAuthScreen already
        /// traces its own exceptions and sets Result to false for them.
        /// </summary>
        public void OnAuthenticationScreenItemsRequest(object sender, AuthenticationScreenItemsRequestEventArgs e)
        {
            try
            {
                BuildAuthScreen(sender, e);
            }
            catch (Exception ex)
            {
                LogManager.Trace("OnAuthenticationScreenItemsRequest", ex);
                e.Response.Result = false;
            }
        }

        /// <summary>
        /// Authenticates by user name alone. ProcessLogin is called with type user_list and an
        /// empty password and PIN, and it is skipped entirely when the request has no user name. On
        /// success the response repeats the request's UserID and UserName; otherwise it carries the
        /// login error, which is empty when no login was attempted.
        /// </summary>
        public void OnApplicationAuthenticate(object sender, ApplicationAuthenticateEventArgs e)
        {
            string strUserName = string.Empty;
            string strPassword = string.Empty;
            string strPin = string.Empty;
            string strError = string.Empty;

            if (e.Request.UserName != null  && e.Request.UserName != string.Empty)
            {                
                strUserName = e.Request.UserName;
            }
            LoggedonUser user = null;
            if (strUserName != string.Empty)
            {
                user = ProcessLogin("user_list", strUserName, strPassword, strPin, e.IPAddress, out strError);                                
            }
            if (user != null)
            {
                LogManager.Trace("FM: LoggedOn OK", TraceCategoryType.Active, strUserName);
                e.Response.Result = true;
				e.Response.UserID = e.Request.UserID;
                e.Response.UserName = e.Request.UserName;                                
            }
            else
            {
                LogManager.Trace("FM: Authentication failed, " , TraceCategoryType.Error, strUserName, strPassword, strPin, strError);
                e.Response.Result = false;
                e.Response.ErrorMessage = strError;
            }
        }
        /// <summary>
        /// Reads the values typed into the controls BuildAuthScreen added, picks a login type and
        /// calls ProcessLogin, which also records the user for the device. On success the
        /// response's UserID and UserName come from the returned user rather than from the request.
        /// </summary>
        public void OnApplicationAuthenticateWithScreen(object sender, ApplicationAuthenticateWithScreenEventArgs e)
        {
            LoggedonUser user = null;
            string strMessage = string.Empty;
            try
            {
                LogManager.Trace("OnUserAuthenticate", TraceCategoryType.Active, "Initialize");
                string strUserId = string.Empty;
                string strPassword = string.Empty;
                string strPin = string.Empty;
                
                if (e.Request.AuthenticationScreen != null)
                {

                    // A non-empty UserId means the Pin value is never read, so the user ID path
                    // takes priority over the PIN path.
                    bool isCardAuthenticate = false;
                    if (e.Request.AuthenticationScreen.InputControlValues["UserId"] != null &&
                        e.Request.AuthenticationScreen.InputControlValues["UserId"].Value != "")
                    {
                        strUserId = e.Request.AuthenticationScreen.InputControlValues["UserId"].Value;
                        isCardAuthenticate = true;
                    }


                    if (e.Request.AuthenticationScreen.InputControlValues["Password"] != null &&
                        e.Request.AuthenticationScreen.InputControlValues["Password"].Value != "")
                    {
                        strPassword = e.Request.AuthenticationScreen.InputControlValues["Password"].Value;
                    }

                    if (!isCardAuthenticate && e.Request.AuthenticationScreen.InputControlValues["Pin"] != null &&
                        e.Request.AuthenticationScreen.InputControlValues["Pin"].Value != "")
                    {
                        strPin = e.Request.AuthenticationScreen.InputControlValues["Pin"].Value;
                    }

                    string type = string.Empty;

                    // Because strPin is only read when UserId is empty, "pin" means a PIN-only
                    // entry and "user_password" covers every entry with a user ID, with or without
                    // a password. With neither value, type stays empty and ProcessLogin still
                    // runs.
                    if (strPin != string.Empty)
                    {
                        type = "pin";
                    }
                    else if (strUserId != string.Empty)
                    {
                        type = "user_password";

                    }
                    else if (strPin != string.Empty && strUserId != string.Empty)
                    {

                        type = "user_pin";
                    }
                    user = ProcessLogin(type, strUserId, strPassword, strPin, e.IPAddress, out strMessage);
                                      
                    if (user != null)
                    {
                        // Success
                        e.Response.UserID = user.IDToInt.ToString();
                        e.Response.UserName = user.ID;                                            
                        e.Response.Result = true;
                    }
                }
                else
                {
                    strMessage = "Unexpected error Invalid data from device";
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("OnApplicationAuthenticateWithScreen", ex);
                e.Response.Result = false;
                e.Response.ErrorMessage = "Server Error.Please contact Abacus SUpport";
            }
            // Runs after both the try and the catch. A failed login or an exception ends with
            // Result false and the ErrorMessage set here, which replaces the server error text set
            // in the catch.
            if (user == null)
            {
                e.Response.Result = false;
                e.Response.ErrorMessage = strMessage;
            }       
        }

                
		
		/// <summary>
		/// Builds the release settings panel from the print release permissions of the user
		/// recorded for this device by ProcessLogin. Without a recorded user the request fails with
		/// a permission message. Each permission pair is read only when both Permissions and
		/// PrintRelease are present; otherwise the starting values in the code apply.
		/// </summary>
		public void OnPrintSettingRequest(object sender, PrintSettingRequestEventArgs e)
		{

			LoggedonUser user = Getuser(e.IPAddress);
			if( user == null)
			{
				LogManager.Trace( "OnPrintSettingRequest", TraceCategoryType.Error,"--current loggon user is null--" );
				e.Response.Result = false;
				e.Response.ErrorMessage = "You do not have permissions to access this application.Please contact Abacus Support";
				return;
			}

			bool bCopies = true;
			// Release starts disabled, so a user without permission objects gets a panel with
			// Enabled false; copies start out editable.
			bool bAllowPrintRelease = false;
			if(user.Permissions != null && user.Permissions.PrintRelease != null)
			{
				bCopies = ! user.Permissions.PrintRelease.IsDenied( ePrintReleasePermission.PrintCopies);
				bAllowPrintRelease  = ! user.Permissions.PrintRelease.IsDenied( ePrintReleasePermission.PrintRelease);
			}
					
			e.Response.PrintSetting.Enabled = bAllowPrintRelease;

		
			e.Response.PrintSetting.Copies.Count = 1;
		
			e.Response.PrintSetting.Copies.AllowEdit = bCopies;
			e.Response.PrintSetting.Copies.Visible = bCopies;
				

			bool  bDuplex = true;
			bool  bDuplexSimplex = true;
            if (user.Permissions != null && user.Permissions.PrintRelease != null)
            {
                bDuplex = !user.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.Duplex);
                bDuplexSimplex = !user.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.DuplexSimplex);
            }
			// With both duplex permissions, duplex and simplex are offered and duplex is the
			// default. If only DuplexSimplex is denied, duplex is shown but fixed and is the
			// default. If Duplex is denied, the control is hidden with neither choice selectable,
			// and Simplex becomes the default when DuplexSimplex is allowed.
			e.Response.PrintSetting.Duplex.AllowEdit =  bDuplex && bDuplexSimplex;
			e.Response.PrintSetting.Duplex.Visible = bDuplex;				
			e.Response.PrintSetting.Duplex.Selectable.Duplex = bDuplex;				
			e.Response.PrintSetting.Duplex.Selectable.Simplex = bDuplex && bDuplexSimplex;				
			if(bDuplex)
			{
				e.Response.PrintSetting.Duplex.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintDuplexType.DuplexLeftBinding;
			}
			else if (bDuplexSimplex)
			{
				e.Response.PrintSetting.Duplex.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintDuplexType.Simplex;
			}

            bool bColorOutput = true;
			bool bMonoOutput = true;
            if (user.Permissions != null && user.Permissions.PrintRelease != null)
            {
                bColorOutput = !user.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.ColorOutput);
                bMonoOutput = !user.Permissions.PrintRelease.IsDenied(ePrintReleasePermission.MonoOutput);
            }
			// Example: with ColorOutput allowed and MonoOutput denied, the control is visible but
			// not editable, Color is not selectable and the default is Monochrome. The same
			// Monochrome default follows when ColorOutput is denied; only with both allowed is
			// Color the default.
			e.Response.PrintSetting.Color.Visible = bColorOutput;
			e.Response.PrintSetting.Color.AllowEdit = bColorOutput && bMonoOutput;
			e.Response.PrintSetting.Color.Selectable.Color = bColorOutput && bMonoOutput;
			e.Response.PrintSetting.Color.Selectable.Monochrome = true;
			if(bColorOutput && bMonoOutput)
			{
				e.Response.PrintSetting.Color.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintColorType.Color;
			}
			else
			{
				e.Response.PrintSetting.Color.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintColorType.Monochrome;
			}

			// From the date stamp down to paper fold, each feature is set as not editable, and all
			// except paper fold are also hidden; their selectable values and defaults are still
			// filled in.
			e.Response.PrintSetting.DateStamp.Visible = false;
			e.Response.PrintSetting.DateStamp.AllowEdit = false;
			e.Response.PrintSetting.DateStamp.Selectable.On = true;
			e.Response.PrintSetting.DateStamp.Selectable.Off = true;
			e.Response.PrintSetting.DateStamp.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintOnOffType.Off;
			e.Response.PrintSetting.DateStamp.Color.Selectable.Black = true;
			e.Response.PrintSetting.DateStamp.Color.Selectable.Blue = true;
			e.Response.PrintSetting.DateStamp.Color.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintStampColorType.Black;
			e.Response.PrintSetting.DateStamp.DateFormat.Selectable.dMMMyyyy = true;
			e.Response.PrintSetting.DateStamp.DateFormat.Selectable.MMMdyyyy = true;
			e.Response.PrintSetting.DateStamp.DateFormat.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintDateFormatType.dMMMyyyy;
			e.Response.PrintSetting.DateStamp.TimeFormat.Selectable.Hm = true;
			e.Response.PrintSetting.DateStamp.TimeFormat.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintTimeFormatType.PrintTimeFormatTypeNo3;
			e.Response.PrintSetting.DateStamp.Position.Selectable.Center = true;
			e.Response.PrintSetting.DateStamp.Position.Selectable.Left = true;
			e.Response.PrintSetting.DateStamp.Position.Selectable.Right = true;
			e.Response.PrintSetting.DateStamp.Position.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintStampPositionType.SheetRight;
			e.Response.PrintSetting.DateStamp.Pages.Selectable.AllPages = true;
			e.Response.PrintSetting.DateStamp.Pages.Selectable.FistPageOnly = true;
			e.Response.PrintSetting.DateStamp.Pages.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintDateStampPagesType.AllPages;


			e.Response.PrintSetting.OutputTray.AllowEdit = false;
			e.Response.PrintSetting.OutputTray.Visible = false;
			e.Response.PrintSetting.OutputTray.Selectable.Tray1 = true;
			e.Response.PrintSetting.OutputTray.Selectable.Tray2 = true;
			e.Response.PrintSetting.OutputTray.Selectable.Tray3 = true;
			e.Response.PrintSetting.OutputTray.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintOutputTrayType.Auto;

			e.Response.PrintSetting.PageStamp.AllowEdit = false;
			e.Response.PrintSetting.PageStamp.Visible = false;
			e.Response.PrintSetting.PageStamp.StartingChapterNumber = 1;
			e.Response.PrintSetting.PageStamp.StartingPageNumber = 1;
			e.Response.PrintSetting.PageStamp.Color.Selectable.Black = true;
			e.Response.PrintSetting.PageStamp.Color.Selectable.Blue = true;
			e.Response.PrintSetting.PageStamp.Color.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintStampColorType.Black;
			e.Response.PrintSetting.PageStamp.Selectable.On = true;
			e.Response.PrintSetting.PageStamp.Selectable.Off = true;
			e.Response.PrintSetting.PageStamp.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintOnOffType.Off;
			e.Response.PrintSetting.PageStamp.Position.Selectable.Center = true;
			e.Response.PrintSetting.PageStamp.Position.Selectable.Left = true;
			e.Response.PrintSetting.PageStamp.Position.Selectable.Right = true;
			e.Response.PrintSetting.PageStamp.Position.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintStampPositionType.SheetRight;
			e.Response.PrintSetting.PageStamp.CoverSheet.Selectable.FrontAndBack = true;
			e.Response.PrintSetting.PageStamp.CoverSheet.Selectable.BackOnly = true;
			e.Response.PrintSetting.PageStamp.CoverSheet.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintPageStampCoverSheetType.InsertionNotExistCoverSheet;
			e.Response.PrintSetting.PageStamp.NumberType.Selectable.Type1 = true;
			e.Response.PrintSetting.PageStamp.NumberType.Selectable.Type2 = true;
			e.Response.PrintSetting.PageStamp.NumberType.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintPageStampNumberType.Type1;
			e.Response.PrintSetting.MediaSource.Visible = false;
			e.Response.PrintSetting.MediaSource.AllowEdit = false;
			e.Response.PrintSetting.MediaSource.Selectable.AutoSelect = true;
			e.Response.PrintSetting.MediaSource.Selectable.ManualFeedTray = true;
			e.Response.PrintSetting.MediaSource.Selectable.Tray1 = true;
			e.Response.PrintSetting.MediaSource.Selectable.Tray2 = true;
			e.Response.PrintSetting.MediaSource.Selectable.Tray3 = true;
			e.Response.PrintSetting.MediaSource.Selectable.Tray4 = true;
			e.Response.PrintSetting.MediaSource.Selectable.Tray5 = true;
			e.Response.PrintSetting.MediaSource.Selectable.Tray6 = true;
			e.Response.PrintSetting.MediaSource.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintMediaSourceType.Auto;
			e.Response.PrintSetting.Assortment.AllowEdit = false;
			e.Response.PrintSetting.Assortment.Visible = false;
			e.Response.PrintSetting.Assortment.Selectable.OneSort = true;
			e.Response.PrintSetting.Assortment.Selectable.TwoSort = true;
			e.Response.PrintSetting.Assortment.Default = DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings.PrintAssortmentType.Off;
			e.Response.PrintSetting.PaperFold.AllowEdit = false;
			e.Response.PrintSetting.PaperFold.Visible = true;


			bool bStaple = true;
            if (user.Permissions != null && user.Permissions.PrintRelease != null)
            {
                bStaple = !user.Permissions.PrintRelease.HasPermission(ePrintReleasePermission.Staple);
            }

			e.Response.PrintSetting.Staple.AllowEdit = bStaple;
			e.Response.PrintSetting.Staple.Visible = bStaple;
			e.Response.PrintSetting.Staple.Selectable.Right = bStaple;
			e.Response.PrintSetting.Staple.Selectable.Side = bStaple;

			// Copy protect, output style and punch are hidden and not editable, with no defaults
			// set here.
			e.Response.PrintSetting.CopyProtect.AllowEdit = false;
			e.Response.PrintSetting.CopyProtect.Visible = false;


			e.Response.PrintSetting.OutputStyle.AllowEdit = false;
			e.Response.PrintSetting.OutputStyle.Visible = false;

			e.Response.PrintSetting.Punch.AllowEdit = false;
			e.Response.PrintSetting.Punch.Visible = false;

			// Return Value
			e.Response.Result = true;
		}

		/// <summary>
		/// Acknowledges print limit notices without acting on them.
		/// </summary>
		public void OnPrintLimitNotify(object sender, PrintLimitNotifyEventArgs e) 
		{
			e.Response.Result = true;
		}

		/// <summary>
		/// Moves between screens after a panel event. Leaving the login screen opens the job list.
		/// A control event on the job list opens a message screen whose ID is the pressed control's
		/// ID; for the info button set in BuildJobListScreen that ID is the job's numeric key,
		/// which OnMessageScreenItemsRequest then resolves. Other screens, and job list events with
		/// an empty control ID, set no new screen but still report success.
		/// </summary>
		public void OnPanelScreenRequest(object sender, PanelScreenRequestEventArgs e)
		{
			try
			{
				switch(e.Request.EventSource.ScreenID)
				{
					case "__abacusauth__":
					{
						// This list screen turns the info button off, unlike the list that
						// OnInitialPanelScreenRequest opens directly.
						PrintObjectScreen line = new PrintObjectScreen("_jobslist_", "Select job list.");
                        line.EnableDeleteButton = true;
                        line.EnableSelectAllButton = true;
						line.EnablePrintObjectInfoButton =false;
                        e.Response.PanelScreen = line;
						e.Response.Result = true;
						return;
					}
					
					case "_jobslist_":
					{
				
						if(e.Request.EventSource.ControlID!=string.Empty)
						{
							MessageScreen line = new MessageScreen(e.Request.EventSource.ControlID, "Job Information");
							e.Response.PanelScreen = line;								
						}

						break;
					}	

				}
				e.Response.Result = true;
			}
			catch(Exception ex)
			{
				LogManager.Trace("OnPanelScreenRequest", ex);
				e.Response.Result=false;
			}

		}

		public void OnDirectoryScreenItemsRequest(object sender, DirectoryScreenItemsRequestEventArgs e) 
		{
			e.Response.Result = true;
		}

		/// <summary>
		/// Serves each page of the job list screen through BuildJobListScreen.
		/// </summary>
		public void OnPrintObjectScreenItemsRequest(object sender, PrintObjectScreenItemsRequestEventArgs e) 
		{ 
			try
			{
				LogManager.Trace("OnPrintObjectScreenItemsRequest", TraceCategoryType.Active, "--New Request Received" );
				BuildJobListScreen(sender, e);
			}
			catch(Exception ex)
			{
				LogManager.Trace("OnPrintObjectScreenItemsRequest", ex);
				e.Response.Result=false;
			}
		}

		/// <summary>
		/// Fills the job information screen. The screen ID is parsed as a panel key, resolved to a
		/// store ID for the device, and turned into text by GetJobDetails. An empty screen ID or an
		/// unknown key leaves the text as Error. A screen ID that is not a number throws from
		/// Convert.ToInt32, which is not caught here. If GetJobDetails fails, the text is empty
		/// rather than Error.
		/// </summary>
		public void OnMessageScreenItemsRequest(object sender, MessageScreenItemsRequestEventArgs e) 
		{	
			string strText ="Error";
			string strScreenID =e.Request.ScreenID;
			string strID = string.Empty;
			if(strScreenID!=string.Empty)
			{
				int nID = Convert.ToInt32(strScreenID);
				strID= GetIDFrommap(e.IPAddress, nID);
			}
			if(strID!=string.Empty)
			{
				strText = GetJobDetails(strID);
			}
            e.Response.Text=strText;
			e.Response.Result = true;
		}

		/// <summary>
		/// Releases each selected job. The panel IDs are collected first, then each one is resolved
		/// through the device's key table and sent as a print action with the chosen settings. IDs
		/// that no longer resolve are skipped without notice. A non-numeric ID throws partway
		/// through, so the jobs before it have already been sent while the response reports
		/// failure.
		/// </summary>
		public void OnJobStart(object sender, JobStartEventArgs e) 
		{
			try
			{
				string[] ids = new string[e.Request.SelectedPrintObjects.Count];
				for(int i=0; i<e.Request.SelectedPrintObjects.Count; i++)
				{
					DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.SelectedPrintObject li = e.Request.SelectedPrintObjects[i];
					ids[i] = li.ID ;
				}	

				foreach(string id in ids)
				{
					string strID= GetIDFrommap(e.IPAddress, Convert.ToInt32(id));
					
					if(strID!=string.Empty)
					{
						ProcessJobControlProcess(strID, "print", e.IPAddress, e.Request.PrintSetting);
					}
				}

				e.Response.Result = true;
                e.Response.JobStartMessage = "Print Request Submitted.";
			}
			catch(Exception ex)
			{
				LogManager.Trace("OnJobStart", ex);
				e.Response.Result = false;
			}
		}

		public void SendToRawResultEventHandler(object sender, SendToRawResultEventArgs e)
		{
		}


		public void OnJobStatusNotify(object sender, JobStatusNotifyEventArgs e) 
		{	
		}

		public void OnBitmapScreenItemsRequest(object sender, BitmapScreenItemsRequestEventArgs e) 
		{
			e.Response.Result = true;
		}

		/// <summary>
		/// Reports failure for custom setting screen items, unlike the directory, bitmap, server
		/// status and selection list requests, which report success with nothing added.
		/// </summary>
		public void OnCustomSettingScreenItemsRequest(object sender, CustomSettingScreenItemsRequestEventArgs e) 
		{
			e.Response.Result = false;
		}

		/// <summary>
		/// Accepts every input without checking; login values are checked only when
		/// OnApplicationAuthenticateWithScreen runs ProcessLogin.
		/// </summary>
		public void OnInputControlValidate(object sender, InputControlValidateEventArgs e) 
		{
			e.Response.Result = true;
		}

		public void OnPanelScreenValidate(object sender, PanelScreenValidateEventArgs e) 
		{
			e.Response.Result = true;
		}

		public void OnPanelDialogRequest(object sender, PanelDialogRequestEventArgs e) 
		{	
			e.Response.Result = true;
		}

		public void OnPanelDialogItemsRequest(object sender, PanelDialogItemsRequestEventArgs e) 
		{
			e.Response.Result = true;
		}

		/// <summary>
		/// Only traces how the dialog closed and, for a button press, which control closed it; no
		/// response is set.
		/// </summary>
		public void OnPanelDialogClose(object sender, PanelDialogCloseEventArgs e) 
		{

			LogManager.Trace("OnPanelDialogClose", TraceCategoryType.Active, "Notify Close Screen from " + e.IPAddress );
			if (e.Report.UserClosed == true) 
			{
				LogManager.Trace("OnPanelDialogClose", TraceCategoryType.Active, "  Closed By : Button Down." );
				LogManager.Trace("OnPanelDialogClose", TraceCategoryType.Active, "  Button ID : " + e.Report.EventSource.ControlID );
			}
			else 
			{
				LogManager.Trace("OnPanelDialogClose", TraceCategoryType.Active, "  Closed By : Force Shutdown." );
			}
		}

		/// <summary>
		/// Cancels each selected job through the same key lookup as OnJobStart, with no print
		/// settings. There is no try block, so a non-numeric ID or a cancel that throws propagates
		/// out of the handler, and later jobs are not cancelled.
		/// </summary>
		public void OnPrintObjectDelete(object sender, PrintObjectDeleteEventArgs e) 
		{
			foreach(DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.SelectedPrintObject li in e.Request.SelectedPrintObjects)
			{
				int nID = Convert.ToInt32(li.ID);
				string strID= GetIDFrommap(e.IPAddress, nID);
					
				if(strID!=string.Empty)
				{
					ProcessJobControlProcess(strID, "cancel", e.IPAddress, null);
				}
			}

			e.Response.Result = true;
		}

		public void OnServerStatusScreenItemsRequest(object sender, ServerStatusScreenItemsRequestEventArgs e) 
		{
			e.Response.Result = true;
		}

		public void OnSelectionListItemsRequest(object sender, SelectionListItemsRequestEventArgs e) 
		{
			e.Response.Result = true;
		}

		/// <summary>
		/// Clears the device's key table and its recorded user. The next session must log in and
		/// build the job list again before the print settings or any job action can resolve.
		/// </summary>
		public void OnSessionEnd(object sender, SessionEndEventArgs e) 
		{
			ResetMap(e.IPAddress);
            ResetUser(e.IPAddress);
			LogManager.Trace("OnSessionEnd", TraceCategoryType.Active, "OnEndSession" + e.IPAddress );
		}
		#endregion

	}
}
