/*
 * Acts as the authentication server for one multifunction printer, addressed by IP, through the
 * DRADEVIO SDK's AuthServer. The constructor wires every AuthServer event to a handler here, and
 * StartService begins listening. When the panel sends a login, OnAuthenticate checks a card or a
 * user name and password, or handles a self-registration form. A successful login builds
 * m_AuthUser, which the later function-limitation, counter-ticket and credit handlers read. The
 * cardId field links a swipe of an unknown card to the registration form that follows it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.ChargeSettings;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;
using VelveTia.BO;
using VelveTia.Common;
using VelveTia.Business;
using VelveTia.Entity;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResJobStartNS;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResAuthenticateNS;
using System.IO;

namespace VelveTia.DradeVio
{
    /// <summary>
    /// Each instance serves the printer IP given to its constructor and keeps per-login state in
    /// instance fields, so the handlers see whichever user authenticated most recently on this
    /// device.
    /// </summary>
    public class AuthService
    {
        /// <summary>
        /// SDK server that raises every event handled below; it is created and configured in the
        /// constructor and is started only by StartService.
        /// </summary>
        private AuthServer m_AuthServer;
        /// <summary>
        /// Most recently authenticated user, replaced wholesale by SetAuthUserInfo or by the
        /// fixed-account branch of UserNamePasswordLogin. It stays null until the first successful
        /// login.
        /// </summary>
        private AuthenticateUser m_AuthUser;
        /// <summary>
        /// Always true here, and the constructor copies it to the server before listening starts.
        /// </summary>
        private bool m_Ssl = true;
        /// <summary>
        /// Field initializer that runs before the constructor body and reads the configured port
        /// through OptionBLL. Convert.ToInt32 throws if the stored option is not numeric, so
        /// construction would fail.
        /// </summary>
        private int m_PortNo = Convert.ToInt32(OptionBLL.GetDradeVioPort(Constant.DradeVioAuthPort));
        private string m_AppID = KMCommonHelper.AuthServiceID;
        private string m_AppName = KMCommonHelper.AuthServiceName;
        private int m_AppNo;
        private string m_MFPIpAddress;
        private string m_PrinterName;
        /// <summary>
        /// Card ID resolved from the last card swipe that matched no user. The SELFREG branch of
        /// OnAuthenticate binds it to the user who then registers, and every non-SELFREG login
        /// first resets it to null.
        /// </summary>
        private string cardId;
        #region PropertyMethods
        public int AppNo
        {
            get
            {
                return m_AppNo;
            }
            set
            {
                m_AppNo = value;
            }
        }

        public string AppID
        {
            get
            {
                return m_AppID;
            }
        }

        public string AppName
        {
            get
            {
                return m_AppName;
            }
        }

        public int ListenPort
        {
            get
            {
                return m_PortNo;
            }
        }

        public bool UseSSL
        {
            get
            {
                return m_Ssl;
            }
        }
        #endregion

        /// <summary>
        /// The printer lookup only supplies a display name for log lines, which is empty when no
        /// printer has this IP. All event handlers are attached before SSL and port are set, and
        /// none of them can fire until StartService is called.
        /// </summary>
        public AuthService(string mfpIP)
        {
            m_MFPIpAddress = mfpIP;
            PrintersEntity pEntity = PrintersBLL.GetPrinterByPrinterIP(m_MFPIpAddress);
            m_PrinterName = pEntity != null ? pEntity.PrinterName : "";

            // The certificate path comes from KMCommonHelper and is used for the SSL listener that
            // m_Ssl enables.
            m_AuthServer = new AuthServer(m_MFPIpAddress);
            m_AuthServer.CertificateFilePath = KMCommonHelper.GetCertFile();
            m_AuthServer.DeviceConnectConfirm += new DeviceConnectConfirmEventHandler(OnConfirmConnect);
            m_AuthServer.PanelScreenRequest += new PanelScreenRequestEventHandler(OnGetScreen);
            m_AuthServer.MessageScreenItemsRequest += new MessageScreenItemsRequestEventHandler(OnGetDataMessage);
            m_AuthServer.CustomAuthenticationScreenItemsRequest += new CustomAuthenticationScreenItemsRequestEventHandler(OnGetDataCustom);
            m_AuthServer.UserAuthenticate += new UserAuthenticateEventHandler(OnAuthenticate);
            m_AuthServer.UserAuthenticateWithPullPrint += new UserAuthenticateWithPullPrintEventHandler(OnAuthenticateWithPullPrint);
            m_AuthServer.FunctionLimitationRequest += new FunctionLimitationRequestEventHandler(OnGetFunctionLimitation);
            m_AuthServer.CounterTicketRequest += new CounterTicketRequestEventHandler(OnGetCounterTicket);
            m_AuthServer.CounterTicketReturn += new CounterTicketReturnEventHandler(OnReturnCounterTicket);
            m_AuthServer.CounterNotify += new CounterNotifyEventHandler(OnNotifyCounter);
            m_AuthServer.SpecialUserCounterNotify += new SpecialUserCounterNotifyEventHandler(OnNotifyCounterSpecialUser);
            m_AuthServer.ChargeSettingRequest += new ChargeSettingRequestEventHandler(OnChargeSetting);
            m_AuthServer.CreditRequest += new CreditRequestEventHandler(OnCreditRequest);
            m_AuthServer.ChargeNotify += new ChargeNotifyEventHandler(OnChargeNotify);
            m_AuthServer.CreditReturn += new CreditReturnEventHandler(OnCounterTicketReturn);
            m_AuthServer.UserRegistrationScreenRequest += new UserRegistrationScreenRequestEventHandler(OnUserRegistrationScreen);
            m_AuthServer.UserRegistrationScreenItemsRequest += new UserRegistrationScreenItemsRequestEventHandler(OnUserRegistrationScreenItems);

            m_AuthServer.Ssl = m_Ssl;
            m_AuthServer.Port = ListenPort;
        }
        /// <summary>
        /// Starts the listener on ListenPort. A failure is logged and not rethrown, so callers
        /// cannot tell from the call whether the service is running.
        /// </summary>
        public void StartService()
        {
            try
            {
                m_AuthServer.StartService();
                LogHelper.WriteLog(string.Format("AuthService is started on {0}({1}), port {2}",
                    m_PrinterName, m_MFPIpAddress, m_PortNo));
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("AuthService unable to started on {0}({1}), port {2}",
                    m_PrinterName, m_MFPIpAddress, m_PortNo), ex);
            }
        }
        /// <summary>
        /// Stops the listener, logging success or failure. Exceptions are swallowed just as in
        /// StartService.
        /// </summary>
        public void StopService()
        {
            try
            {
                m_AuthServer.StopService();
                LogHelper.WriteLog(string.Format("AuthService stopped on {0}({1})", m_PrinterName, m_MFPIpAddress));
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("AuthService stop failed on {0}({1})",
                    m_PrinterName, m_MFPIpAddress), ex);
            }
        }
        /// <summary>
        /// Accepts every device connection request unconditionally.
        /// </summary>
        private void OnConfirmConnect(object sender, DeviceConnectConfirmEventArgs e)
        {
            e.Response.Result = true;
        }

        /// <summary>
        /// Chooses the next panel screen from the source screen and control IDs. On the
        /// ENHANCEDAUTH screen, LINKID opens a message screen and CUSTOMID opens a custom screen
        /// whose link button has ID "LINK". That "LINK" ID is matched in the CUSTOM case below to
        /// open the message screen. Any other screen ID leaves the response untouched.
        /// </summary>
        private void OnGetScreen(object sender, PanelScreenRequestEventArgs e)
        {
            string ScreenID = e.Request.EventSource.ScreenID;
            string ControlID = e.Request.EventSource.ControlID;
            switch (ScreenID)
            {
                case "ENHANCEDAUTH":
                    if (ControlID == "LINKID")
                    {
                        e.Response.Result = true;
                        MessageScreen screen = new MessageScreen("MESSAGE", "dummy message");
                        e.Response.PanelScreen = screen;
                    }
                    else if (ControlID == "CUSTOMID")
                    {
                        e.Response.Result = true;
                        // The button ID "LINK" set here must match the ControlID tested in the
                        // "CUSTOM" case below, or pressing the button returns an error.
                        CustomSettingScreen screen = new CustomSettingScreen("CUSTOM", "");
                        screen.LinkButton.Enable = true;
                        screen.LinkButton.ID = "LINK";
                        screen.LinkButton.Name = "message";
                        e.Response.PanelScreen = screen;
                    }
                    else
                    {
                        e.Response.Result = false;
                        e.Response.ErrorMessage = "OnGetScreen Error";
                    }
                    break;
                case "CUSTOM":
                    if (ControlID == "LINK")
                    {
                        e.Response.Result = true;
                        MessageScreen screen = new MessageScreen("MESSAGE", "dummy message");
                        e.Response.PanelScreen = screen;
                    }
                    else
                    {
                        e.Response.Result = false;
                        e.Response.ErrorMessage = "OnGetScreen Error";
                    }
                    break;
            }
        }

        /// <summary>
        /// Supplies fixed text for every message screen request.
        /// </summary>
        private void OnGetDataMessage(object sender, MessageScreenItemsRequestEventArgs e)
        {
            e.Response.Result = true;
            e.Response.Text = "(message)";
        }

        private void OnGetDataCustom(object sender, CustomAuthenticationScreenItemsRequestEventArgs e)
        {
            e.Response.Result = true;
        }

        /// <summary>
        /// Entry point for panel logins, with three paths. A submitted SELFREG form logs the user
        /// in and registers a card. A card swipe maps the card bytes to a user and releases that
        /// user's held jobs. A user name and password login can also release jobs when the
        /// AuthPrintAll control is true. Every success copies m_AuthUser into the response and
        /// appends its UserID to the response's parameter list. Any exception is logged and turned
        /// into a reset login failure.
        /// </summary>
        private void OnAuthenticate(object sender, UserAuthenticateEventArgs e)
        {
            try
            {
                // "SELFREG" is the screen ID created by OnUserRegistrationScreen, and USERNAMEREG
                // and USERPASSWORDREG are the control IDs added by OnUserRegistrationScreenItems.
                if (e.Request.AuthenticationScreen.ScreenID == "SELFREG")
                {
                    #region auto registration
                    string username = e.Request.AuthenticationScreen.InputControlValues["USERNAMEREG"].Value;
                    string password = e.Request.AuthenticationScreen.InputControlValues["USERPASSWORDREG"].Value;

                    // An empty user name fails the registration and resets the panel without
                    // checking credentials.
                    if (string.IsNullOrEmpty(username))
                    {
                        e.Response.Result = false;
                        e.Response.Completion = true;
                        e.Response.Reset = true;
                        return;
                    }

                    // UserLogin returns null on failed validation and rethrows on error. A thrown
                    // error falls to the outer catch.
                    var user = UserLogin(username, password);
                    if (user != null)
                    {
                        // If no card swipe preceded this form, cardId is null and the card is
                        // registered through KMCommonHelper.CardRegistForWeb. Otherwise the stored
                        // card ID from the earlier unknown-card swipe is saved onto the user.
                        if (string.IsNullOrEmpty(cardId))
                        {
                            LogHelper.WriteLog(string.Format("Begin register web card.user:{0}", user.UserName));
                            if (KMCommonHelper.CardRegistForWeb(this.m_MFPIpAddress, user))
                            {
                                LogHelper.WriteLog(string.Format("CardBinding successful, user:{0}", user.UserName));
                            }
                        }
                        else
                        {
                            user.CardID = cardId;
                            UsersBLL.SaveUser(user);
                            LogHelper.WriteLog(string.Format("Register USB card success.user:{0},cardID:{1}", user.UserName, cardId));
                        }

                        // SetAuthUserInfo rebuilds m_AuthUser. This must happen before the
                        // response reads m_AuthUser.UserID and ToUserInfo below.
                        var authMsg = SetAuthUserInfo(user);
                        e.Response.Result = true;
                        e.Response.Completion = true;
                        e.Response.User = this.m_AuthUser.ToUserInfo();
                        // The response is converted to the SDK's ResAuthenticate form so the user
                        // ID can be added to AnyParameterList, then parsed back into e.Response.
                        // OnAuthenticateWithPullPrint compares its first authentication parameter
                        // with this same m_AuthUser.UserID.
                        var auth_Response = new DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResAuthenticateNS.ResAuthenticate();
                        auth_Response = e.Response.ToResAuthenticate();
                        auth_Response.AnyParameterList = new DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.AnyParameterListNS.AnyParameterList();
                        auth_Response.AnyParameterList.Add(this.m_AuthUser.UserID);
                        e.Response.Parse(auth_Response);
                    }
                    else
                    {
                        e.Response.Result = false;
                        e.Response.Completion = true;
                        e.Response.Reset = true;
                        e.Response.ErrorMessage = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "AuthService_SelfRegistInvalidTokenError");
                        LogHelper.WriteLog(string.Format("Card binding error, cannot find user with name {0}", username));
                    }
                    #endregion
                    return;
                }


                // Clears any card ID left from an earlier swipe, so a later SELFREG submission
                // without a new swipe takes the web-registration path.
                cardId = null;
                PrintersEntity printer = PrintersBLL.GetPrinterByPrinterIP(m_MFPIpAddress);
                // Without a printer record for this IP, neither card nor password login can
                // continue. Completion is not set on this failure.
                if (printer == null)
                {
                    LogHelper.WriteLog(string.Format("Can not found the printer with ip address {0}", m_MFPIpAddress));
                    e.Response.Result = false;
                    e.Response.Reset = true;
                    e.Response.ErrorMessage = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "AuthService_LoginFailed");
                    return;
                }
                // A non-zero CardType means the request carries raw card bytes in
                // AuthenticationData instead of typed credentials.
                if (e.Request.CardType != 0)
                {
                    #region card login
                    // Reads exactly Length bytes and appends each as two uppercase hex digits. For
                    // example, bytes 0x0A and 0xFF give "0AFF".
                    Stream cardStream = e.Request.AuthenticationData;
                    string cardIDHex = "";
                    int[] cardId_array = new int[e.Request.AuthenticationData.Length];
                    for (int i = 0; i < e.Request.AuthenticationData.Length; i++)
                    {
                        cardId_array[i] = cardStream.ReadByte();
                        cardIDHex += cardId_array[i].ToString("X2");
                    }
                    LogHelper.WriteLog(string.Format("KM USB card id hex {0}", cardIDHex));
                    // The hex string is reformatted for this printer, then mapped through CardBLL
                    // to the stored card ID used for the user lookup.
                    cardIDHex = KMCommonHelper.GetFormatedCardID(cardIDHex, m_MFPIpAddress);

                    LogHelper.WriteLog(string.Format("KM card parser converted card id {0}", cardIDHex));
                    cardId = CardBLL.GetCard(cardIDHex);
                    LogHelper.WriteLog(string.Format("Find PU card parser converted card id {0}", cardId));

                    // An unknown card switches the panel to the registration screen while cardId
                    // keeps the swiped ID. The SELFREG branch then binds it to whoever registers.
                    UsersEntity user = UsersBLL.GetUserByCardId(cardId);
                    if (user == null)
                    {
                        LogHelper.WriteLog(string.Format("New card, change to register Screen. CardID:{0}, PinrterName:{1}", cardId, printer.PrinterName));
                        e.Response.ChangeUserRegistrationScreen = true;
                        e.Response.Result = true;
                        e.Response.Reset = true;
                        return;
                    }

                    // A user not permitted on this printer is only logged here. Execution then
                    // falls through to the generic failure response after the if/else.
                    if (!UsersBLL.CheckUser(user, printer))
                    {
                        LogHelper.WriteLog(string.Format("Card login failed, user {0} is not in printer {1} access user list.", user.UserName,
                            printer.PrinterName));
                    }
                    else
                    {
                        // Held jobs are released before IsCardLogin is checked. A printer without
                        // card login therefore still receives the user's jobs, but the login
                        // itself is refused.
                        this.ReleaseJobs(user, printer);
                        if (printer.IsCardLogin != "Y")
                        {
                            LogHelper.WriteLog(string.Format("Printer is not set to card login. PrinterName:{0}", printer.PrinterName));
                            e.Response.Completion = true;
                            e.Response.Result = false;
                            e.Response.Reset = true;
                            e.Response.ErrorMessage = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "AuthService_PrinterNotSupportCardLogin");
                            return;
                        }
                        else
                        {
                            LogHelper.WriteLog(string.Format("Card Login Success. User:{0}, CardID:{1}, PinrterName:{2}", user.UserName, cardId, printer.PrinterName));
                            // The response is built the same way as in the SELFREG branch, with
                            // the user ID appended to AnyParameterList.
                            var authMsg = SetAuthUserInfo(user);
                            e.Response.Completion = true;
                            e.Response.Result = true;
                            e.Response.User = this.m_AuthUser.ToUserInfo();
                            var auth_Response = new DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResAuthenticateNS.ResAuthenticate();
                            auth_Response = e.Response.ToResAuthenticate();
                            auth_Response.AnyParameterList = new DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.AnyParameterListNS.AnyParameterList();
                            auth_Response.AnyParameterList.Add(this.m_AuthUser.UserID);
                            e.Response.Parse(auth_Response);
                            return;
                        }
                    }
                    #endregion
                }
                else
                {
                    #region UserName & Password
                    // The AuthPrintAll control is optional. GetPrintAll treats a missing or
                    // unparsable value as false.
                    string username = e.Request.AuthenticationScreen.InputControlValues["USERNAME"].Value;
                    string password = e.Request.AuthenticationScreen.InputControlValues["USERPASSWORD"].Value;
                    bool releaseAll = GetPrintAll(e.Request.AuthenticationScreen.InputControlValues);

                    // A blank user name does not count as a failure. The response completes
                    // nothing and sends the panel to the user registration screen.
                    if (!string.IsNullOrEmpty(username))
                    {
                        if (UserNamePasswordLogin(username, password))
                        {
                            LogHelper.WriteLog(string.Format("OnAuthenticate, panel user name:{0}, PrinterName:{1}", username, printer.PrinterName));
                            // UserNamePasswordLogin has already set m_AuthUser, so its UserID is
                            // reloaded as an entity for job release. For the fixed account, UserID
                            // is "0", and release runs only if this lookup returns a user.
                            UsersEntity user = UsersBLL.GetUserByID(Convert.ToInt32(m_AuthUser.UserID));
                            if (releaseAll && user != null)
                            {
                                LogHelper.WriteLog(string.Format("Release all job, user {0} on printer {1}", user.UserName, printer.PrinterName));
                                this.ReleaseJobs(user, printer);
                            }
                            LogHelper.WriteLog(string.Format("User have been login. UserName:{0}, PinrterName:{1}", m_AuthUser.UserName, printer.PrinterName));
                            e.Response.Result = true;
                            e.Response.Completion = true;
                            e.Response.AuthenticationServer.ServerName = "PrintUsage";
                            e.Response.AuthenticationServer.ServerType = AuthenticationServerType.Device;
                            e.Response.ChangeUserRegistrationScreen = false;
                            e.Response.User = m_AuthUser.ToUserInfo();

                            var auth_Response = new DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResAuthenticateNS.ResAuthenticate();
                            auth_Response = e.Response.ToResAuthenticate();
                            auth_Response.AnyParameterList = new DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.AnyParameterListNS.AnyParameterList();
                            auth_Response.AnyParameterList.Add(this.m_AuthUser.UserID);
                            e.Response.Parse(auth_Response);
                            return;
                        }
                        else
                        {
                            LogHelper.WriteLog(string.Format("User login failed. UserName:{0}, PrinterName:{1}", username, printer.PrinterName));
                        }
                    }
                    else
                    {
                        e.Response.Completion = false;
                        e.Response.ChangeUserRegistrationScreen = true;
                        e.Response.Result = true;
                        return;
                    }
                    #endregion
                }

                // Common failure for the cases that fall out of the branches above: a card user
                // not allowed on the printer, or a wrong user name and password.
                e.Response.Result = false;
                e.Response.Reset = true;
                e.Response.Completion = true;
                e.Response.ErrorMessage = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "AuthService_LoginFailed");
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog(string.Format("OnAuthenticate throw exception on {0}", m_MFPIpAddress), ex);
                // The caught exception's message is appended to the localized login-failed text
                // shown on the panel. Completion is left unset here.
                e.Response.Result = false;
                e.Response.Reset = true;
                e.Response.ErrorMessage = string.Format("{0}: {1}", KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "AuthService_LoginFailed"), ex.Message);
            }
        }

        #region Input Control Value
        /// <summary>
        /// Returns an empty string when the collection is null or empty, when the control is
        /// absent, or when its value is null, so callers never get null.
        /// </summary>
        string ReadValue(InputControlValueCollection controls, string controlId)
        {
            string value = string.Empty;
            if (controls != null && controls.Count > 0 && controls[controlId] != null)
                value = controls[controlId].Value ?? string.Empty;
            return value;
        }
        /// <summary>
        /// Reads the "AuthPrintAll" control value.
        /// </summary>
        public bool GetPrintAll(InputControlValueCollection controls)
        {
            bool blnPrintAll;
            // bool.TryParse accepts "true" or "false" in any letter case. Anything else, including
            // the empty string from ReadValue, yields false.
            if (!bool.TryParse(ReadValue(controls, "AuthPrintAll"), out blnPrintAll)) blnPrintAll = false;
            return blnPrintAll;
        }
        #endregion

        /// <summary>
        /// Succeeds only when the custom auth ID is "ENHANCEDAUTH" and the first authentication
        /// parameter equals the current m_AuthUser.UserID. Every other case returns an unknown-user
        /// failure.
        /// </summary>
        private void OnAuthenticateWithPullPrint(object sender, UserAuthenticateWithPullPrintEventArgs e)
        {
            if (e.Request.BaseObject.CustomAuthValue.ID.Equals("ENHANCEDAUTH"))
            {
                if (m_AuthUser.UserID.Equals(e.Request.AuthenticationParameters[0].ToString()))
                {
                    e.Response.Result = true;
                    e.Response.Completion = true;
                    e.Response.User = m_AuthUser.ToUserInfo();
                    return;
                }
            }
            e.Response.Result = false;
            e.Response.ErrorMessage = "Unknow user.";
        }

        /// <summary>
        /// Returns the function limitations for the requested user ID. The response depends on
        /// which of three cases applies.
        /// </summary>
        private void OnGetFunctionLimitation(object sender, FunctionLimitationRequestEventArgs e)
        {
            // UserID "0" is the one the fixed account gets in UserNamePasswordLogin. It is allowed
            // only print and print-send, without any database lookup.
            if (e.Request.UserID.Equals("0"))
            {
                FunctionLimitationInfo functionLmtInfo = new FunctionLimitationInfo();
                functionLmtInfo.AllowPrint = true;
                functionLmtInfo.AllowPrintSend = true;
                e.Response.FunctionLimitation = functionLmtInfo;
                e.Response.Result = true;
            }
            else
            {
                // A non-empty numeric ID reloads the user and calls SetAuthUserInfo, which also
                // replaces m_AuthUser as a side effect.
                if (!string.IsNullOrEmpty(e.Request.UserID))
                {
                    UsersEntity user = UsersBLL.GetUserByID(Convert.ToInt32(e.Request.UserID));
                    if (user != null)
                    {
                        SetAuthUserInfo(user);
                        e.Response.FunctionLimitation = m_AuthUser.FunctionLimitation;
                        e.Response.Result = true;
                    }
                    else
                    {
                        e.Response.ErrorMessage = "Cannot catch user info and FunctionLimitation.";
                        e.Response.Result = false;
                    }
                }
                else if (m_AuthUser != null)
                {
                    // An empty request ID falls back to the limitations of the most recently
                    // authenticated user, if any.
                    e.Response.FunctionLimitation = m_AuthUser.FunctionLimitation;
                    e.Response.Result = true;
                }
                else
                {
                    e.Response.Result = false;
                    e.Response.ErrorMessage = "Cannot catch user FunctionLimitation.";
                }
            }
        }

        /// <summary>
        /// Returns the current user's counter ticket as held in m_AuthUser.
        /// </summary>
        private void OnGetCounterTicket(object sender, CounterTicketRequestEventArgs e)
        {
            e.Response.CounterTicket = m_AuthUser.CounterTicket;
            e.Response.Result = true;
        }

        /// <summary>
        /// Subtracts the returned total from the stored remaining count. For example, Remaining 50
        /// with Return 5 becomes 45.
        /// </summary>
        private void OnReturnCounterTicket(object sender, CounterTicketReturnEventArgs e)
        {
            e.Response.Result = true;
            m_AuthUser.CounterTicket.Total.Remaining -= e.Request.CounterTicket.Total.Return;
        }

        /// <summary>
        /// Counter notifications are acknowledged without recording anything.
        /// </summary>
        private void OnNotifyCounter(object sender, CounterNotifyEvetArgs e)
        {
            e.Response.Result = true;
        }

        private void OnNotifyCounterSpecialUser(object sender, SpecialUserCounterNotifyEvetArgs e)
        {
            e.Response.Result = true;
        }

        /// <summary>
        /// Builds the charge settings for this service's printer from its configured unit prices.
        /// </summary>
        public ChargeSettingInfo getChargeSettingInfo()
        {
            ChargeSettingInfo result = GetChargeSettingInfoFromUnitPrice(this.m_MFPIpAddress);
            return result;
        }

        /// <summary>
        /// Rebuilds the charge settings from the database on every request.
        /// </summary>
        private void OnChargeSetting(object sender, ChargeSettingRequestEventArgs e)
        {
            e.Response.Result = true;
            e.Response.ChargeSetting = getChargeSettingInfo();

            //FAX 2~4行支持判断(BHC80F~:2.1より未対応、BH287/FX87:v A62王道版-J1.02以上で対応)
            if ((e.FunctionVersion.Major < 4) || (e.FunctionVersion.Major == 4 && e.FunctionVersion.Minor < 2))
            {
                e.Response.ChargeSetting.FaxLine3.Enabled = false;
                e.Response.ChargeSetting.FaxLine4.Enabled = false;
            }
        }

        /// <summary>
        /// Hands back the credit prepared by SetAuthUserInfo for the current user.
        /// </summary>
        private void OnCreditRequest(object sender, CreditRequestEventArgs e)
        {
            e.Response.Result = true;
            e.Response.Credit = m_AuthUser.Credit;
        }

        /// <summary>
        /// Charge notifications and credit returns are acknowledged without any bookkeeping.
        /// </summary>
        private void OnChargeNotify(object sender, ChargeNotifyEventArgs e)
        {
            e.Response.Result = true;
        }

        private void OnCounterTicketReturn(object sender, CreditReturnEventArgs e)
        {
            e.Response.Result = true;
        }

        /// <summary>
        /// Creates the screen with ID "SELFREG", which OnAuthenticate recognizes when the form is
        /// submitted.
        /// </summary>
        private void OnUserRegistrationScreen(object sender, UserRegistrationScreenRequestEventArgs e)
        {
            e.Response.Result = true;
            string title = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "AuthService_SelfRegistMessage");
            string label = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "AuthService_SelfRegistTitle");
            e.Response.UserRegistrationScreen = new DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens.UserRegistrationScreen("SELFREG", title, label);
        }

        /// <summary>
        /// Adds the user name and password fields for the registration screen. Their IDs
        /// USERNAMEREG and USERPASSWORDREG are the keys OnAuthenticate reads, so renaming either
        /// breaks self-registration.
        /// </summary>
        private void OnUserRegistrationScreenItems(object sender, UserRegistrationScreenItemsRequestEventArgs e)
        {
            string strControlUserName = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "AuthService_ControlUserNameText");
            StringControl strctrl_userNamereg = new StringControl("USERNAMEREG", strControlUserName, "");
            strctrl_userNamereg.MeaningType = MeaningType.UserName;
            strctrl_userNamereg.UsageType = UsageType.Enabled;
            strctrl_userNamereg.EditType = EditType.Editable;
            strctrl_userNamereg.Text = string.Empty;
            strctrl_userNamereg.AsteriskDisplayType = AsteriskDisplayType.ClearText;
            strctrl_userNamereg.KeyBoardType = KeyBoardType.NotOrder;
            // The panel requires 1 to 64 characters for the user name, while the password may be
            // empty. Each field allows at most 64 characters.
            strctrl_userNamereg.MinLength = 1;
            strctrl_userNamereg.MaxLength = 64;
            e.Response.InputControls.Add(strctrl_userNamereg);

            string strPassword = KMCommonHelper.GetResourceStr(e.Request.Language.ToString(), "AuthService_ControlPasswordText");
            StringControl strctrl_passwordreg = new StringControl("USERPASSWORDREG", strPassword, "");
            strctrl_passwordreg.MeaningType = MeaningType.Password;
            strctrl_passwordreg.UsageType = UsageType.Enabled;
            strctrl_passwordreg.Text = string.Empty;
            // The password is masked on the panel, whereas the user name is shown in clear text.
            strctrl_passwordreg.AsteriskDisplayType = AsteriskDisplayType.Asterisk;
            strctrl_passwordreg.KeyBoardType = KeyBoardType.NotOrder;
            strctrl_passwordreg.MinLength = 0;
            strctrl_passwordreg.MaxLength = 64;
            e.Response.InputControls.Add(strctrl_passwordreg);

            e.Response.Result = true;
        }

        /// <summary>
        /// Maps "Y"/other flags from the configuration entity to SDK permissions. A null entity
        /// leaves all six configurable permissions false.
        /// </summary>
        private FunctionLimitationInfo GetFunctionLimitation(ConfigFunctionEntity puFunctions)
        {
            FunctionLimitationInfo functionLmtInfo = new FunctionLimitationInfo();
            ColorLimitationInfo colorLimitInfo = new ColorLimitationInfo();

            bool allowMonoPrint = false;
            bool AllowColorPrint = false;
            bool AllowCopy = false;
            bool AllowColorCopy = false;
            bool AllowScan = false;
            bool AllowFax = false;

            // Only the exact string "Y" enables a function. Any other value, including "y", counts
            // as disabled.
            if (puFunctions != null)
            {
                allowMonoPrint = puFunctions.MonoPrint == "Y" ? true : false;
                AllowColorPrint = puFunctions.ColorPrint == "Y" ? true : false;
                AllowCopy = puFunctions.MonoCopy == "Y" ? true : false;
                AllowColorCopy = puFunctions.ColorCopy == "Y" ? true : false;
                AllowScan = puFunctions.Scan == "Y" ? true : false;
                AllowFax = puFunctions.Fax == "Y" ? true : false;
            }

            // Mono print controls both print and print-send. Color print sets the top-level color
            // flag and the color limitation's print and print-send. Scan covers scan, scan-to-USB
            // and color scan, and fax covers both fax flags.
            functionLmtInfo.AllowPrint = allowMonoPrint;
            functionLmtInfo.AllowPrintSend = allowMonoPrint;
            functionLmtInfo.AllowColorPrint = AllowColorPrint;

            colorLimitInfo.AllowPrint = AllowColorPrint;
            colorLimitInfo.AllowPrintSend = AllowColorPrint;

            functionLmtInfo.AllowCopy = AllowCopy;
            colorLimitInfo.AllowCopy = AllowColorCopy;

            functionLmtInfo.AllowScan = AllowScan;
            functionLmtInfo.AllowScanToUsb = AllowScan;
            colorLimitInfo.AllowScan = AllowScan;

            functionLmtInfo.AllowFax = AllowFax;
            colorLimitInfo.AllowFax = AllowFax;

            // These permissions are fixed regardless of configuration. Color send, box, manual
            // address entry and USB reading are allowed, while the web browser is always denied.
            functionLmtInfo.AllowColorSend = true;
            functionLmtInfo.AllowBox = true;
            functionLmtInfo.AllowAddressManualInput = true;
            functionLmtInfo.AllowUsbMemoryReading = true;
            functionLmtInfo.AllowWebBrowser = false;

            functionLmtInfo.ColorLimitation = colorLimitInfo;

            return functionLmtInfo;
        }

        /// <summary>
        /// Returns a default ChargeSettingInfo when the IP is empty or no printer matches.
        /// Otherwise it fills copy, print, scan and four fax lines from the printer's fee
        /// configuration.
        /// </summary>
        private ChargeSettingInfo GetChargeSettingInfoFromUnitPrice(string printerIp)
        {
            ChargeSettingInfo chargeSetting = new ChargeSettingInfo();
            if (!string.IsNullOrEmpty(printerIp))
            {
                var printer = PrintersBLL.GetPrinterByPrinterIP(printerIp);
                if (printer != null)
                {
                    var svr = ServersBLL.GetServerByServerID(printer.ServerID);
                    // The printer's own fee configuration takes priority. When it is null, the
                    // configuration of the printer's server is used.
                    ConfigFeeEntity configure = ConfigsBLL.GetConfigFeeByConfigID(printer.ConfigID) ?? ConfigsBLL.GetConfigFeeByConfigID(svr.ConfigID);

                    decimal a4blackPrice;
                    decimal a4colorPrice;

                    decimal a3blackPrice;
                    decimal a3colorPrice;

                    decimal faxPrice;

                    #region get unit cost

                    string paperSize = "A4";
                    decimal cost1, cost2, cost3, cost4, cost5, cost6, cost7;
                    decimal cost8, cost9, cost10, cost11, cost12, cost13;
                    bool SheetsMeter;

                    // Of the thirteen costs returned for the paper size, cost9 is used as the
                    // black price and cost10 as the color price.
                    ConfigsBLL.GetUnitCost(configure, paperSize, out cost1, out cost2, out cost3, out cost4, out cost5, out cost6, out cost7, out cost8, out cost9, out cost10, out cost11, out cost12, out cost13, out SheetsMeter);

                    a4blackPrice = cost9;
                    a4colorPrice = cost10;

                    paperSize = "A3";
                    ConfigsBLL.GetUnitCost(configure, paperSize, out cost1, out cost2, out cost3, out cost4, out cost5, out cost6, out cost7, out cost8, out cost9, out cost10, out cost11, out cost12, out cost13, out SheetsMeter);

                    a3blackPrice = cost9;
                    a3colorPrice = cost10;

                    // The fax price is cost6 from the second call, which was made with paper size
                    // "A3".
                    faxPrice = cost6;

                    #endregion

                    chargeSetting.Copy.Enabled = true;
                    chargeSetting.Print.Enabled = true;
                    chargeSetting.Scan.Enabled = true;
                    chargeSetting.FaxLine1.Enabled = true;
                    chargeSetting.FaxLine2.Enabled = true;
                    chargeSetting.FaxLine3.Enabled = true;
                    chargeSetting.FaxLine4.Enabled = true;

                    // The same document setting instance is added to both the Copy and Print
                    // lists, and the A4 entry goes in before the A3 entry.
                    DocumentChargeSetting a4Setting = new DocumentChargeSetting(0);
                    a4Setting.ID = 0;
                    a4Setting = GenerateDocumentChargeSetting(a4blackPrice, a4colorPrice);
                    chargeSetting.Copy.Documents.Add(a4Setting);
                    chargeSetting.Print.Documents.Add(a4Setting);

                    DocumentChargeSetting a3Setting = new DocumentChargeSetting(1);
                    a3Setting = GenerateDocumentChargeSetting(a3blackPrice, a3colorPrice);
                    a3Setting.ID = 1;
                    chargeSetting.Copy.Documents.Add(a3Setting);
                    chargeSetting.Print.Documents.Add(a3Setting);

                    // The general document setting is built from the A3 prices and shared between
                    // copy and print.
                    GeneralDocumentChargeSetting generalSetting = new GeneralDocumentChargeSetting(0);
                    generalSetting = GenerateGeneralDocumentChargeSetting(a3blackPrice, a3colorPrice);
                    chargeSetting.Copy.GeneralDocuments.Add(generalSetting);
                    chargeSetting.Print.GeneralDocuments.Add(generalSetting);

                    ScanDocumentChargeSetting scanA4Setting = new ScanDocumentChargeSetting();
                    scanA4Setting.ID = 0;
                    scanA4Setting = GenerateScanDocumentChargeSetting(a4blackPrice, a4colorPrice);
                    chargeSetting.Scan.Documents.Add(scanA4Setting);

                    ScanDocumentChargeSetting scanA3Setting = new ScanDocumentChargeSetting();
                    scanA3Setting = GenerateScanDocumentChargeSetting(a4blackPrice, a4colorPrice);
                    scanA3Setting.ID = 1;
                    chargeSetting.Scan.Documents.Add(scanA3Setting);

                    // One fax setting object is shared by all four lines, charging the same price
                    // at every resolution. Communication and connect charges are zero on every
                    // line.
                    FaxDocumentChargeSetting faxSetting = new FaxDocumentChargeSetting();
                    faxSetting.ID = 0;
                    faxSetting.Standard = faxPrice;
                    faxSetting.Fine = faxPrice;
                    faxSetting.SuperFine = faxPrice;
                    faxSetting.UltraFine = faxPrice;

                    //default A4 Doc
                    chargeSetting.FaxLine1.Documents.Add(faxSetting);
                    chargeSetting.FaxLine1.Communication = 0;
                    chargeSetting.FaxLine1.Connect = 0;

                    chargeSetting.FaxLine2.Documents.Add(faxSetting);
                    chargeSetting.FaxLine2.Communication = 0;
                    chargeSetting.FaxLine2.Connect = 0;

                    chargeSetting.FaxLine3.Documents.Add(faxSetting);
                    chargeSetting.FaxLine3.Communication = 0;
                    chargeSetting.FaxLine3.Connect = 0;

                    chargeSetting.FaxLine4.Documents.Add(faxSetting);
                    chargeSetting.FaxLine4.Communication = 0;
                    chargeSetting.FaxLine4.Connect = 0;
                }
            }
            return chargeSetting;
        }

        /// <summary>
        /// Black and mono-color use blackPrice and full-color and no-image use colorPrice. Simplex
        /// and duplex are priced the same. Only plain paper is listed.
        /// </summary>
        private DocumentChargeSetting GenerateDocumentChargeSetting(decimal blackPrice, decimal colorPrice)
        {
            DocumentChargeSetting setting = new DocumentChargeSetting();
            setting.Color.Black.Simplex = blackPrice;
            setting.Color.Black.Duplex = blackPrice;
            setting.Color.FullColor.Simplex = colorPrice;
            setting.Color.FullColor.Duplex = colorPrice;
            setting.Color.MonoColor.Simplex = blackPrice;
            setting.Color.MonoColor.Duplex = blackPrice;
            setting.Color.NoImage.Simplex = colorPrice;
            setting.Color.NoImage.Duplex = colorPrice;
            setting.Papers.Add(PaperType.Plain);
            return setting;
        }

        /// <summary>
        /// Same color-to-price mapping as GenerateDocumentChargeSetting, but without a paper list.
        /// </summary>
        private GeneralDocumentChargeSetting GenerateGeneralDocumentChargeSetting(decimal blackPrice, decimal colorPrice)
        {
            GeneralDocumentChargeSetting setting = new GeneralDocumentChargeSetting();
            setting.Color.Black.Simplex = blackPrice;
            setting.Color.Black.Duplex = blackPrice;
            setting.Color.FullColor.Simplex = colorPrice;
            setting.Color.FullColor.Duplex = colorPrice;
            setting.Color.MonoColor.Simplex = blackPrice;
            setting.Color.MonoColor.Duplex = blackPrice;
            setting.Color.NoImage.Simplex = colorPrice;
            setting.Color.NoImage.Duplex = colorPrice;
            return setting;
        }

        /// <summary>
        /// Black and grayscale scans use blackPrice and full color uses colorPrice, identically for
        /// network fax, pull and push.
        /// </summary>
        private ScanDocumentChargeSetting GenerateScanDocumentChargeSetting(decimal blackPrice, decimal colorPrice)
        {
            ScanDocumentChargeSetting setting = new ScanDocumentChargeSetting();
            setting.ColorType.Black.NetworkFax = blackPrice;
            setting.ColorType.Black.Pull = blackPrice;
            setting.ColorType.Black.Push = blackPrice;
            setting.ColorType.FullColor.NetworkFax = colorPrice;
            setting.ColorType.FullColor.Pull = colorPrice;
            setting.ColorType.FullColor.Push = colorPrice;
            setting.ColorType.GrayScale.NetworkFax = blackPrice;
            setting.ColorType.GrayScale.Pull = blackPrice;
            setting.ColorType.GrayScale.Push = blackPrice;
            return setting;
        }

        /// <summary>
        /// Validates the credentials through UsersBLL, then loads the user by the name with any
        /// domain prefix removed. It returns null when validation fails. Exceptions are logged and
        /// rethrown.
        /// </summary>
        private UsersEntity UserLogin(string username, string password)
        {
            bool isDomainAuth = OptionBLL.IsDomainAuth();
            bool domainAuthStatus;
            bool domainConnectStatus;
            RightsInfo rightsInfo;
            UsersEntity user = null;

            try
            {
                bool validate = UsersBLL.Validate(username, password, out domainAuthStatus, out domainConnectStatus, out rightsInfo, isDomainAuth);
                // With domain authentication off, any name containing a backslash is rejected even
                // if UsersBLL.Validate accepted it.
                if (isDomainAuth == false)
                {
                    if (username.IndexOf('\\') >= 0)
                    {
                        validate = false;
                    }
                }
                if (!validate)
                {
                    LogHelper.WriteLog(string.Format("User validate failed, cannot login. UserName:{0}", username));
                }
                else
                {
                    // Strips a "DOMAIN\" prefix, so "CORP\alice" becomes "alice". A name that
                    // starts with a backslash, such as "\alice", is trimmed to "alice".
                    string loginAlias = username;
                    int pos = loginAlias.IndexOf('\\');
                    if (pos > 0)
                    {
                        loginAlias = loginAlias.Substring(pos + 1);
                    }
                    else
                    {
                        loginAlias = loginAlias.TrimStart('\\');
                    }
                    user = UsersBLL.GetUserByName(loginAlias);
                }
                return user;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("UserLogin error.", ex);
                throw ex;
            }
        }


        /// <summary>
        /// The fixed account name is checked first, and its password is compared with the printer's
        /// admin password. That account gets a bare AuthenticateUser with UserID "0" and no
        /// limitations or credit, which OnGetFunctionLimitation handles separately. Every other
        /// name goes through UserLogin and SetAuthUserInfo.
        /// </summary>
        private bool UserNamePasswordLogin(string username, string password)
        {
            try
            {
                if (username.Equals("PUPublic1010") && password.Equals(PrintersBLL.GetKMAdminPasswordByPrinterIP(m_MFPIpAddress)))
                {
                    m_AuthUser = new DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AuthenticateUser();
                    m_AuthUser.UserID = "0";
                    m_AuthUser.UserName = "PUPublic1010";
                    return true;
                }
                var user = this.UserLogin(username, password);
                if (user != null)
                {
                    SetAuthUserInfo(user);
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return false;
        }

        /// <summary>
        /// Replaces m_AuthUser with a fresh object built from the entity. It fills the identity
        /// fields, an e-mail address, the function limitations and the credit. It returns
        /// "success", or "email error" when the address cannot be parsed. Callers ignore the return
        /// value, and a bad address does not block the login.
        /// </summary>
        private string SetAuthUserInfo(UsersEntity user)
        {
            string strResult = "success";
            m_AuthUser = new AuthenticateUser();
            m_AuthUser.UserID = user.UserID.ToString();
            m_AuthUser.UserName = user.UserName;
            m_AuthUser.UserPassword = user.UserPassword;
            m_AuthUser.TrackID = user.UserID.ToString();
            m_AuthUser.TrackName = user.UserName;
            try
            {
                // An address is attempted only when it contains "@". A MailAddress parse failure
                // leaves EmailAddress unset.
                if (!string.IsNullOrEmpty(user.UserEmail) && user.UserEmail.Contains("@"))
                {
                    m_AuthUser.EmailAddress = new System.Net.Mail.MailAddress(user.UserEmail);
                }
            }
            catch
            {
                strResult = "email error";
            }
            m_AuthUser.ScanToHomeDirectory = null;
            m_AuthUser.HelloMessage = string.Format("Hello {0}", user.UserFullName);

            //获取用户权限
            ConfigFunctionEntity puConfigFunctions = KMHelper.GetUserAndPrinterPermissions(user.UserID, m_MFPIpAddress);
            // Permissions come from the combined user and printer configuration. The balance rules
            // below can then turn some of them off.
            m_AuthUser.FunctionLimitation = GetFunctionLimitation(puConfigFunctions);

            //获取账户
            bool isPrepaid;
            decimal balance = UsersBLL.GetBalance(user.UserID, out isPrepaid);

            #region Balance
            // Prepaid users get a fixed 10000 as both remaining and rental, whatever their actual
            // balance.
            if (isPrepaid)
            {
                m_AuthUser.Credit.Charge.Enabled = true;
                //10000意味着无限大
                m_AuthUser.Credit.Charge.Remaining = new decimal(10000);
                m_AuthUser.Credit.Charge.Rental = new decimal(10000);
            }
            else
            {
                // For other users, a zero or negative balance disables print, color print, copy
                // and charging. A positive balance such as 12.5 becomes both remaining and rental.
                if (balance <= 0)
                {
                    m_AuthUser.FunctionLimitation.AllowPrint = false;
                    m_AuthUser.FunctionLimitation.AllowColorPrint = false;
                    m_AuthUser.FunctionLimitation.AllowCopy = false;
                    m_AuthUser.Credit.Charge.Enabled = false;
                }
                else
                {
                    m_AuthUser.Credit.Charge.Enabled = true;
                    m_AuthUser.Credit.Charge.Remaining = balance;
                    m_AuthUser.Credit.Charge.Rental = balance;
                }
            }
            #endregion

            return strResult;
        }

        /// <summary>
        /// Logs in by PIN. On a match it rebuilds m_AuthUser through SetAuthUserInfo and returns
        /// true. An unknown PIN returns false, and exceptions are rethrown.
        /// </summary>
        protected bool PINToLogin(string pINCode)
        {
            try
            {
                var user = UsersBLL.GetUserByPIN(pINCode);
                if (user != null)
                {
                    SetAuthUserInfo(user);
                    return true;
                }
                else
                {
                    LogHelper.WriteLog("User validate failed, cannot login by PIN code.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return false;
        }

        /// <summary>
        /// Releases held jobs to the printer in two independent phases. The first releases
        /// card-audit jobs for the user and for each user returned by the agents lookup. The second
        /// releases follow-me jobs the same way, but only on printers marked for it. Each phase
        /// catches and logs its own errors, so a failure in the first does not stop the second.
        /// </summary>
        private void ReleaseJobs(UsersEntity user, PrintersEntity printer)
        {
            try
            {
                //当前用户
                PrintQueueBLL.ReleaseCardAuditJob(user, printer);

                //代理人
                List<UsersEntity> agents = UserAgentsBLL.GetUsersEntitiesWithAgentsByAgentUserId(user.UserID);
                // The agents list is fetched again in the follow-me phase instead of being reused
                // from this phase.
                LogHelper.WriteLog(string.Format("DoJob ReleaseCardAuditJob for agents begin. user {0}, printer{1}", user.UserName, printer.PrinterIP));
                foreach (var u in agents)
                {
                    //代理人
                    LogHelper.WriteLog(string.Format("DoJob ReleaseCardAuditJob for agents. user {0}, printer{1}", u.UserName, printer.PrinterIP));
                    PrintQueueBLL.ReleaseCardAuditJob(u, printer);
                }
                LogHelper.WriteLog(string.Format("DoJob ReleaseCardAuditJob for agents end. user {0}, printer{1}", user.UserName, printer.PrinterIP));
            }
            catch (System.Exception ex)
            {
                LogHelper.WriteLog("Card Release Execute Error!", ex);
            }

            // Follow-me release runs only when the printer's IsFollowMe flag is exactly "Y".
            if (printer.IsFollowMe == "Y")
            {
                try
                {
                    //当前用户
                    PrintQueueBLL.ReleaseCardFollowMeJob(user, printer);

                    //代理人
                    List<UsersEntity> agents = UserAgentsBLL.GetUsersEntitiesWithAgentsByAgentUserId(user.UserID);
                    LogHelper.WriteLog(string.Format("DoJob ReleaseCardFollowMeJob for agents begin. user {0}, printer{1}", user.UserName, printer.PrinterIP));
                    foreach (var u in agents)
                    {
                        LogHelper.WriteLog(string.Format("DoJob ReleaseCardFollowMeJob for agents. user {0}, printer{1}", u.UserName, printer.PrinterIP));
                        PrintQueueBLL.ReleaseCardFollowMeJob(u, printer);
                    }
                    LogHelper.WriteLog(string.Format("DoJob ReleaseCardFollowMeJob for agents end. user {0}, printer{1}", user.UserName, printer.PrinterIP));
                }
                catch (System.Exception ex)
                {
                    LogHelper.WriteLog("tcp Follow Me Execute Error!", ex);
                }
            }
        }
    }
}
