/*
 * Sets up a Konica multifunction printer through the OpenAPI SDK's SetupCommonManager so that it
 * authenticates users against an Abacus server, and undoes that setup on uninstall. Install builds
 * an AuthApplicationSetting (server addresses, counter notify, credit limit, login screen controls
 * and an optional quick-select screen), looks the application up by name on the device, registers
 * it and gets back a registration number. With that number it optionally pushes the account map,
 * then switches the device to relay authentication and applies the logout setting. UnInstall runs
 * the reverse order: authentication off first, then delete the registered application. A separate
 * log registration and helpers for reboot, print-without-auth and the application list share the
 * same device settings, admin password and setup manager. Most failures are not thrown but
 * recorded in ErrorMessage and ErrorNumber.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.IO;

// SDK dlls
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DetailSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.AccountMapSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.RegistrationTypeNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqApplicationRegistrationNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResApplicationRegistrationNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationInfoNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;

using AbacusMFPCommonLib;
using SampleAppCommonLib;
using MirrorPlus.FrameWork.LogManagement;
using Abacus.DataAccess;

namespace Abacus.Konica
{
    /// <summary>
    /// Public methods return false on failure and leave the reason in ErrorMessage and ErrorNumber;
    /// nothing clears that pair on success, so after a true return it may still hold an earlier
    /// failure.
    /// </summary>
    public class KonicaSetup
    {
        /// <summary>
        /// Error numbers used in this class: -1 for connection or generic failures, -3 for
        /// application-setting exceptions and list or delete failures, -100 and -110 for
        /// registration status and exceptions, -101 for the authentication mode change, -105 for
        /// the account map and -400 when the application is already installed.
        /// </summary>
        private int _errorNumber = 0;

        public int ErrorNumber
        {
            get
            {
                return _errorNumber;
            }
        }

        private string _errorMsg = String.Empty;

        public string ErrorMessage
        {
            get
            {
                return _errorMsg;
            }
        }

        /// <summary>
        /// SetError is the only place that writes the error pair, so message and number always
        /// change together.
        /// </summary>
        private void SetError(string error, int errorno)
        {
            _errorMsg = error;
            _errorNumber = errorno;
        }

        /// <summary>
        /// Source of the device IP address, server address and port, node name, application ID,
        /// prox card flag, user mode and field captions. Methods dereference it without a null
        /// check; the constructors taking an IP string or a port leave it null, so it must be
        /// assigned through DeviceSettings before those methods are called.
        /// </summary>
        private CMPFDeviceSettings m_oDeviceSettings = null;

        public CMPFDeviceSettings DeviceSettings
        {
            get
            {
                return m_oDeviceSettings;
            }

            set
            {
                m_oDeviceSettings = value;
            }
        }

        /// <summary>
        /// Every device call goes through this manager. It is set by InitSetupManager or by the
        /// port constructor, and InstallLog replaces it with a job-management manager for all later
        /// calls on the instance.
        /// </summary>
        private SetupCommonManager m_SetupCommonManager = null;

        #region --------- Abacus Application Settings for DradeVio -------------

        // Application name and identity.
        private string APP_NAME = "Abacus";
        /// <summary>
        /// APP_IDENTITY is used as the application ID when the device settings give an empty AppID,
        /// as the account map ApplicationID, as the identity passed to RebootMFP and as the log
        /// registration ID.
        /// </summary>
        private string APP_IDENTITY = "ABS";

        // Abacus application settings
        private AuthApplicationSetting m_ApplicationSetting = null;

        // Remote Logging Settings
        private ReqApplicationRegistration m_JobApplicationSetting = null;

        /// <summary>
        /// Passed to every call that changes the device; the application list queries are made
        /// without it.
        /// </summary>
        private string m_AdminPassword = "";

        #endregion
        /// <summary>
        /// Handed to the SetupCommonManager constructor; InitializeAppSettings switches on the
        /// manager's ServiceFunctionVersion rather than on this string.
        /// </summary>
        private string m_FunctionVersion;

        /// <summary>
        /// Copied into UseCreditLimit by InitializeAppSettings, which in turn decides whether
        /// Install sends the account map.
        /// </summary>
        private bool m_UseAccountMap;
        /// <summary>
        /// Passed to ChangeAuthentication as the public-user flag each time the authentication mode
        /// is switched.
        /// </summary>
        private bool m_AllowPublicUser;
        /// <summary>
        /// True selects counter notification during job printing; false selects notification after
        /// job completion.
        /// </summary>
        private bool m_bNotifyEachJob;

        public KonicaSetup(AbacusMFPCommonLib.CMPFDeviceSettings osettings, string adminPwd, string funVer, bool allowpublic, bool useAccMap, bool notifyEachJob, string reserved)
        {
            m_Mode = false;
            m_oDeviceSettings = osettings;
            m_FunctionVersion = funVer;
            m_AdminPassword = adminPwd;
            m_AllowPublicUser = allowpublic;
            m_UseAccountMap = useAccMap;
            m_bNotifyEachJob = notifyEachJob;            
            // InitSetupManager logs and swallows the SDK exception, so the exception thrown here
            // carries only a generic message and the real cause is found only in the trace log.
            if (!InitSetupManager(ApplicationType.Authentication))
            {
                LogManager.Trace("KonicaSetup.KonicaSetup", TraceCategoryType.None, "--failed to init setup manager");
                throw new System.Exception("Unhandled exception");
            }
            return;
        }

        /// <summary>
        /// The installer form's (009) overload: the SDK version comes as the client id, and no
        /// administrator password is collected there.
        /// </summary>
        public KonicaSetup(AbacusMFPCommonLib.CMPFDeviceSettings osettings, string clientId)
            : this(osettings, string.Empty, clientId, false, false, false, string.Empty)
        {
        }

        /// <summary>
        /// Sets only the mode flag, the function version and the admin password; neither a setup
        /// manager nor device settings are created by this constructor.
        /// </summary>
        public KonicaSetup(string ipAddress, string adminPwd, string fnVer)
        {
            m_Mode = false;
            m_FunctionVersion = fnVer;
            m_AdminPassword = adminPwd;
            return;
        }

        /// <summary>
        /// Replaces m_SetupCommonManager with a manager of the given application type. Returns
        /// false instead of throwing when the SDK constructor fails, and the previous manager is
        /// kept in that case because the assignment never happens.
        /// </summary>
        private bool InitSetupManager(ApplicationType type)
        {
            try
            {
                m_SetupCommonManager = new SetupCommonManager(type, m_FunctionVersion);
            }
            catch (Exception ex)
            {
                LogManager.Trace("InitSetupManager", ex);
                return false;
            }

            return true;
        }

        int m_nListenPort;
        /// <summary>
        /// Unlike the main constructor, this one creates the manager outside a try block, so an SDK
        /// exception propagates to the caller; the port is stored in m_nListenPort and device
        /// settings stay null.
        /// </summary>
        public KonicaSetup(int nPort, string fnVer)
        {
            m_Mode = false;

            m_nListenPort = nPort;
            m_FunctionVersion = fnVer;
            m_SetupCommonManager = new SetupCommonManager(ApplicationType.Authentication, m_FunctionVersion);
            return;
        }

        /// <summary>
        /// Turns print-without-authentication on or off on the device and returns true only on a
        /// fully successful connection result.
        /// </summary>
        public bool SetPrintWithoutAuth(bool bEnable)
        {
            bool bRes = false;
            // Create a Setup Manager
            MainControlManagerFacade setupManager = m_SetupCommonManager.CreateSetupManager(m_oDeviceSettings.IPAddress, m_AdminPassword, null, null);
            // A null facade means the setup manager could not be created for this address and
            // password; no device call is attempted.
            if (setupManager == null)
            {
                this.SetError("Cannot get OpenAPI Setting of the target MFP.", -1);
                return false;
            }
            // Create a Setting
            PrintWithoutAuthSetting printWithoutAuthSetting = new PrintWithoutAuthSetting(bEnable, bEnable);
            // The same flag is passed to both constructor arguments and then also set through
            // Enable, so the setting always ends up matching bEnable.
            printWithoutAuthSetting.Enable = bEnable;
            // Set Print Without Authentication Setting
            ConnectionResult result = ConnectionResult.Timeout;

            result = setupManager.SetPrintWithoutAuthSetting(printWithoutAuthSetting);
            // PartialSucceeded is treated as failure here, like any other result; only the log
            // text differs, and in both cases the error text comes from the facade's
            // LastConnectionError.
            if (result == ConnectionResult.Successful)
            {
                bRes = true;
                LogManager.Trace("SetDeviceSettings", TraceCategoryType.SourceCodeLevelDebugging, "setup print without authentication successfull");

            }
            else if (result == ConnectionResult.PartialSucceeded)
            {
                this.SetError(m_SetupCommonManager.ToErrorString(setupManager.LastConnectionError.ErrorInfoList.StatusErrorInfo), -1);
                LogManager.Trace("SetDeviceSettings", TraceCategoryType.SourceCodeLevelDebugging, "failed to setup print without authentication partial " + result.ToString());
            }
            else
            {
                this.SetError(m_SetupCommonManager.ToErrorString(setupManager.LastConnectionError.ErrorInfoList.StatusErrorInfo), -1);
                LogManager.Trace("SetDeviceSettings", TraceCategoryType.SourceCodeLevelDebugging, "failed to setup print without authentication failed" + result.ToString());
            }

            return bRes;
        }

        /// <summary>
        /// Reboot needs the registration number of the Abacus application, so it is refused when
        /// the application cannot be found on the device.
        /// </summary>
        public bool RebootMFP()
        {
            // Get the install number
            int applicationRegisterNum = -1;
            // The boolean result is ignored because the out value is already -1 whenever the
            // lookup fails or finds no match, which the next check tests.
            this.GetInstalledApplicationDetails(APP_NAME, out applicationRegisterNum);

            if (applicationRegisterNum == -1)
            {
                this.SetError("Abacus application is not installed. MFP cannot reboot remotely.", -1);
                return false;
            }

            // Reboot MFP
            StatusInfo statusInfo = m_SetupCommonManager.RebootMFP(m_oDeviceSettings.IPAddress, m_AdminPassword, applicationRegisterNum.ToString(), APP_IDENTITY, null, null);
            // StatusInfo.Result carries success; on failure its ErrorInfo text becomes the error
            // message.
            if (statusInfo.Result == true)
            {
                // Operation ended successfully
                return true;
            }

            // Operation failed
            this.SetError(statusInfo.ErrorInfo, -1);
            return false;
        }
        /// <summary>
        /// Every constructor sets this to false and no other member assigns it, so it stays false;
        /// InitializeLogSettings requires it to be true before reading the solution key file.
        /// </summary>
        bool m_Mode = false;

        /// <summary>
        /// Install order: build the application setting, make sure no copy is registered, register
        /// and obtain the number, send the account map if limits are on, then switch to relay
        /// authentication. Each step that fails returns false at once, leaving earlier device
        /// changes in place.
        /// </summary>
        public bool Install()
        {
            try
            {
                // First initialize the Application setting
                try
                {
                    // Only if connection is possible, continue with the Installation
                    if (!Initialize(APP_NAME, m_oDeviceSettings.NodeName, m_oDeviceSettings.AppID, m_oDeviceSettings.ServerAddress, m_oDeviceSettings.Port))
                        return false;
                }
                catch (Exception ex)
                {
                    // InitializeAppSettings records -3 before rethrowing; this SetError then
                    // replaces it with the same message and -1.
                    LogManager.Trace("KonicaSetup.Install", ex);
                    this.SetError(ex.Message, -1);
                    return false;
                }

                int applicationRegisterNum = -1;

                // Check if already this application has been installed?
                if (!this.GetInstalledApplicationDetails(APP_NAME, out applicationRegisterNum))
                {
                    try
                    {
                        // Not installed, so install first
                        if (!this.Setup(out applicationRegisterNum))
                            return false;
                    }
                    catch (Exception ex)
                    {
                        // Setup catches its own exceptions and returns false, so this handler only
                        // logs anything that escapes it.
                        LogManager.Trace("KonicaSetup.Install", ex);
                    }
                }
                else
                {
                    LogManager.Trace("KonicaSetup.Install", TraceCategoryType.SourceCodeLevelDebugging, "Application already installed. please uninstall first");
                    this.SetError("Another copy of the application is already installed. Please uninstall first before installing the new one", -400);
                    return false;
                }

                // If account mapping is turned on, set the limits also
                if (m_ApplicationSetting.Function.UseCounterLimit == true ||
                    m_ApplicationSetting.Function.UseCreditLimit == true)
                {
                    if (!this.SetAccountMapConfig(applicationRegisterNum))
                        return false;
                }

                // Relay mode on; a successful change also applies the logout setting through
                // SetDeviceSettings.
                if (!this.SetAuthenticationMode(true))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are logged and turned into false without calling SetError,
                // so ErrorMessage may not describe this failure.
                LogManager.Trace("Install", ex);
            }
            return false;
        }

        /// <summary>
        /// Authentication is reverted before the application is deleted; if the revert fails, the
        /// application stays registered and false is returned.
        /// </summary>
        public bool UnInstall()
        {
            try
            {
                try
                {
                    // Revert to No Authentication
                    if (!this.SetAuthenticationMode(false))
                        return false;
                }
                catch (Exception ex)
                {
                    LogManager.Trace("KonicaSetup.UnInstall", ex);
                    this.SetError(ex.Message, -1);
                    return false;
                }

                // Get the install number
                int applicationRegisterNum = -1;
                // A failed list query or no matching name both count as not installed, which makes
                // UnInstall return true with nothing deleted.
                if (!this.GetInstalledApplicationDetails(APP_NAME, out applicationRegisterNum))
                    return true;

                try
                {
                    // Installed, so uninstall first
                    if (!this.DeleteApplication(applicationRegisterNum))
                        return false;
                }
                catch (Exception ex)
                {
                    LogManager.Trace("KonicaSetup.Install", ex);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("Install", ex);
            }
            return false;
        }

        /// <summary>
        /// Forwards all arguments unchanged to InitializeAppSettings.
        /// </summary>
        public bool Initialize(string strApplicationName, string strApplicationNode, string strApplicationID, string strServerIP, int nServerPort)
        {
            return InitializeAppSettings(strApplicationName, strApplicationNode, strApplicationID, strServerIP, nServerPort);
        }

        /// <summary>
        /// Builds a fresh AuthApplicationSetting into m_ApplicationSetting on every call, replacing
        /// any earlier one. Exceptions are recorded with -3 and then rethrown, so callers must
        /// catch them.
        /// </summary>
        public bool InitializeAppSettings(string strApplicationName, string strApplicationNode, string strApplicationID, string strServerIP, int nServerPort)
        {
            m_ApplicationSetting = new AuthApplicationSetting();
            try
            {
                // Maps the manager's service function version string to the SDK version type; for
                // example "3.6" selects Ver3_6, while any value not listed, such as "3.0" or
                // "1.0", falls to Ver1_0.
                switch (m_SetupCommonManager.ServiceFunctionVersion)
                {
                    case "2.0":
                        {
                            m_ApplicationSetting.SetFunctionVersionType(AuthFunctionVersionType.Ver2_0);
                            break;
                        }
                    case "2.1":
                        {
                            m_ApplicationSetting.SetFunctionVersionType(AuthFunctionVersionType.Ver2_1);
                            break;
                        }
                    case "2.5":
                        {
                            m_ApplicationSetting.SetFunctionVersionType(AuthFunctionVersionType.Ver2_5);
                            break;
                        }
                    case "3.5":
                        {
                            m_ApplicationSetting.SetFunctionVersionType(AuthFunctionVersionType.Ver3_5);
                            break;
                        }
                    case "3.6":
                        {
                            m_ApplicationSetting.SetFunctionVersionType(AuthFunctionVersionType.Ver3_6);
                            break;
                        }
                    default:
                        {
                            m_ApplicationSetting.SetFunctionVersionType(AuthFunctionVersionType.Ver1_0);
                            break;
                        }
                }
                m_ApplicationSetting.AutoNumbering = true;
                // Create Icon Registration.
                IconRegistrationItem icon = new IconRegistrationItem();
                // The logo icon is read from AppIcons/LogoIcon.dat under the Konica root
                // directory, joined with the platform separator; a root of C:\Abacus gives
                // C:\Abacus\AppIcons\LogoIcon.dat on Windows.
                icon.IconFilePath = Abacus_Konica_Helper.GetKonicaRootDirectory() + System.IO.Path.DirectorySeparatorChar + "AppIcons" + System.IO.Path.DirectorySeparatorChar + "LogoIcon.dat";
                icon.IconNumber = 0;
                m_ApplicationSetting.LogoIcon = icon;

                // Setting application common info.
                m_ApplicationSetting.Name = strApplicationName;
                m_ApplicationSetting.Node = strApplicationNode;
                // An empty AppID falls back to APP_IDENTITY; a null AppID throws on Length and
                // ends up in the catch below with error -3.
                m_ApplicationSetting.ID = (strApplicationID.Length ==0)? APP_IDENTITY : strApplicationID;
                // Primary and secondary servers both point to the same address and port from the
                // device settings, each with a timeout of 120.
                m_ApplicationSetting.PrimaryServer.Address = m_oDeviceSettings.ServerAddress;
                m_ApplicationSetting.PrimaryServer.Port = m_oDeviceSettings.Port;
                m_ApplicationSetting.PrimaryServer.Timeout = 120;//120

                m_ApplicationSetting.SecondaryServer.Address = m_oDeviceSettings.ServerAddress;
                m_ApplicationSetting.SecondaryServer.Port = m_oDeviceSettings.Port;
                m_ApplicationSetting.SecondaryServer.Timeout = 120;//120

                // Setting the functionality
                m_ApplicationSetting.Function.UseAuthentication = true;
                // UseCounterNotify is set true just above, so the notify block always runs and
                // CounterNotify is always created.
                m_ApplicationSetting.Function.UseCounterNotify = true;

                if (m_ApplicationSetting.Function.UseCounterNotify)
                {
                    m_ApplicationSetting.Function.CounterNotify = new CounterNotifySetting();
                    // Count usage :  After all or every output
                    m_ApplicationSetting.Function.CounterNotify.NotifyTiming = m_bNotifyEachJob? CounterNotifyTimingType.SendDuringJobPrinting : CounterNotifyTimingType.SendAfterJobCompletion;
                }

                // Setting Account Limit
                m_ApplicationSetting.Function.UseCounterLimit = false;
                // UseCounterLimit is set false on the line above, so the counter-limit block is
                // skipped and only the credit limit follows m_UseAccountMap.
                m_ApplicationSetting.Function.UseCreditLimit = m_UseAccountMap;
                if (m_ApplicationSetting.Function.UseCounterLimit)
                {
                    m_ApplicationSetting.Function.CounterLimit = new CounterLimitSetting();
                    m_ApplicationSetting.Function.CounterLimit.JobDelete.JobDelete = JobDeleteType.Enable;
                    m_ApplicationSetting.Function.CounterLimit.DisplayBalanceType = DisplayBalanceType.TotalUsageCount;
                    // Count usage :  After all or every output
                    m_ApplicationSetting.Function.CounterNotify.NotifyTiming = m_bNotifyEachJob ? CounterNotifyTimingType.SendDuringJobPrinting : CounterNotifyTimingType.SendAfterJobCompletion;
                    // Counter limit and credit limit exclude each other: whichever block runs
                    // clears the flag of the other.
                    m_ApplicationSetting.Function.UseCreditLimit = false;
                }

                if (m_ApplicationSetting.Function.UseCreditLimit)
                {
                    // Credit limit is configured with job deletion enabled and the balance not
                    // shown on the panel.
                    m_ApplicationSetting.Function.CreditLimit = new CreditLimitSetting();
                    m_ApplicationSetting.Function.CreditLimit.EnableOffHookQuickSendType = true;
                    m_ApplicationSetting.Function.CreditLimit.IsDisplayBalance = false;
                    m_ApplicationSetting.Function.CreditLimit.DisplayBalanceType = DisplayBalanceType.TotalUsageCount;
                    m_ApplicationSetting.Function.CreditLimit.JobDelete.JobDelete = JobDeleteType.Enable;
                    m_ApplicationSetting.Function.UseCounterLimit = false;
                }

                m_ApplicationSetting.Function.UseFunctionLimit = true;
                m_ApplicationSetting.Function.IsDisplayConfirmationScreen = false;
                m_ApplicationSetting.Function.UseMyPanel = false;
                // The prox card flag drives both the default-application flag and network device
                // authentication, and the latter adds the card control below as the first input on
                // the screen.
                m_ApplicationSetting.Function.UseDefaultApplication = m_oDeviceSettings.EnableProxCard;
                m_ApplicationSetting.Function.UseNetworkDeviceAuthentication = m_oDeviceSettings.EnableProxCard;

                // Create a Authentication Information Entry Screen
                // We do not use XHTML for the web site
                m_ApplicationSetting.AuthenticationScreen = new AuthenticationScreen("Authentication", "", "");
                // Controls are shown in the order they are added to InputControls: optional card
                // control, then user ID or PIN, then the Windows user name.
                m_ApplicationSetting.AuthenticationScreen.ID = "Authentication";
                m_ApplicationSetting.AuthenticationScreen.Message = "Enter Abacus User/PIN";
                m_ApplicationSetting.AuthenticationScreen.Title = "Abacus User Authentication";

                // Add Proximity card swipe
                if (m_ApplicationSetting.Function.UseNetworkDeviceAuthentication)
                {
                    TextControl cardidControl = new TextControl("CardID", "Card Authentication", "Abacus Login");
                    cardidControl.EditType = EditType.ReadOnly;
                    cardidControl.IconNo = -1;
                    cardidControl.MeaningType = MeaningType.CardAuthentication;
                    string text2 = "Please swipe your card (or) enter user/pin to login";
                    cardidControl.Text = text2;
                    cardidControl.UsageType = UsageType.InputRequired;
                    m_ApplicationSetting.AuthenticationScreen.InputControls.Add(cardidControl);
                }

                // Add UserID control
                FieldConfiguration fc;
                // Account or Billing mode gets a UserId search control and only Account mode adds
                // a password; any other mode gets a single PIN field. For example, Billing mode
                // yields UserId plus the Windows user name, without a password field.
                eAbacusItemType authmode = m_oDeviceSettings.GetUserMode();
                if (authmode == eAbacusItemType.Account || authmode == eAbacusItemType.Billing)
                {
                    fc = m_oDeviceSettings.GetFiled(eAbacusItemType.Account);
                    // An empty caption from the field configuration is replaced with a default
                    // label before the control is built.
                    if (fc.DisplayText == string.Empty)
                        fc.DisplayText = "UserId";
                    SearchStringControl userControl = new SearchStringControl("UserId", fc.DisplayText, "Search Users");
                    userControl.ButtonSize = ButtonSize.Normal;
                    // Only service version "2.1" makes the user ID field numeric; all other
                    // versions create it read-only.
                    if (m_SetupCommonManager.ServiceFunctionVersion == "2.1")
                        userControl.EditType = EditType.Numeric;
                    else
                        userControl.EditType = EditType.ReadOnly;
                    userControl.IconNo = -1;
                    userControl.KeyBoardType = KeyBoardType.QWERTY;
                    // The user ID must be 1 to 64 characters, while the password and PIN controls
                    // allow 0 to 64, so an empty password or PIN is accepted at input.
                    userControl.MinLength = 1;
                    userControl.MaxLength = 64;
                    userControl.MeaningType = MeaningType.Id;
                    userControl.UsageType = UsageType.InputRequired;
                    m_ApplicationSetting.AuthenticationScreen.InputControls.Add(userControl);

                    if (authmode == eAbacusItemType.Account)
                    {
                        // Add Password Control
                        StringControl pwdControl = new StringControl("Password", "Password", "");
                        pwdControl.MeaningType = MeaningType.Password;
                        pwdControl.MinLength = 0;
                        pwdControl.MaxLength = 64;
                        pwdControl.UsageType = UsageType.InputRequired;
                        pwdControl.EditType = EditType.ReadOnly;
                        pwdControl.AsteriskDisplayType = AsteriskDisplayType.Display;
                        pwdControl.KeyBoardType = KeyBoardType.QWERTY;
                        pwdControl.IconNo = -1;
                        m_ApplicationSetting.AuthenticationScreen.InputControls.Add(pwdControl);
                    }

                }
                else
                {
                    fc = m_oDeviceSettings.GetFiled(eAbacusItemType.Pin);
                    if (fc.DisplayText == string.Empty)
                        fc.DisplayText = "Pin";
                    StringControl pinControl = new StringControl("Pin", fc.DisplayText, "Enter Pin");
                    pinControl.MeaningType = MeaningType.Password;
                    pinControl.MinLength = 0;
                    pinControl.MaxLength = 64;
                    pinControl.UsageType = UsageType.InputRequired;
                    pinControl.EditType = EditType.ReadOnly;
                    pinControl.AsteriskDisplayType = AsteriskDisplayType.Display;
                    pinControl.KeyBoardType = KeyBoardType.QWERTY;
                    pinControl.IconNo = -1;
                    m_ApplicationSetting.AuthenticationScreen.InputControls.Add(pinControl);
                }

                // Add Windows User Control
                StringControl usrNameControl = new StringControl("UsrName", "WUsername", "Print driver user");
                usrNameControl.MeaningType = MeaningType.Id;
                usrNameControl.UsageType = UsageType.Optional;
                usrNameControl.EditType = EditType.Editable;
                usrNameControl.AsteriskDisplayType = AsteriskDisplayType.NonDisplay;
                usrNameControl.KeyBoardType = KeyBoardType.QWERTY;
                usrNameControl.IconNo = -1;
                m_ApplicationSetting.AuthenticationScreen.InputControls.Add(usrNameControl);

                // Create a Any Parameter Input Screen
                if (!m_oDeviceSettings.AllowBillAtMyDesk)
                {
                    AnyParameterInputScreen anyInputScreen = new AnyParameterInputScreen("QuickSelect", "Please select quick selection item");
                    anyInputScreen.CancelButton.Enable = false;
                    anyInputScreen.CancelButton.ID = "CancelButton";

                    // Create Project Selection Control.
                    StringSelectionControl projselectControl = new StringSelectionControl("ProjSelection", "Quick Select Billing", "");
                    projselectControl.ButtonSize = ButtonSize.Small;
                    projselectControl.ListButton = new ListButton("MultSelectID", "Select...");
                    projselectControl.EditType = EditType.ReadOnly;
                    projselectControl.IconNo = -1;
                    anyInputScreen.InputControls.Add(projselectControl);

                    m_ApplicationSetting.AuthenticationScreen.AnyParameterInputScreens.Add(anyInputScreen);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                this.SetError(ex.Message, -3);
                // Rethrowing after SetError lets Install's handler log the exception and overwrite
                // the error with -1.
                throw ex;
            }
        }

        /// <summary>
        /// Registers the prepared m_ApplicationSetting on the device and returns its registration
        /// number through appNum, which stays -1 on any failure.
        /// </summary>
        private bool Setup(out int appNum)
        {
            bool bSt = false;
            appNum = -1;

            try
            {
                // Register the application
                int regNo = 0;
                StatusInfo statusInfo = this.RegisterApplication(m_oDeviceSettings.IPAddress, m_AdminPassword, m_ApplicationSetting, out regNo);
                if (statusInfo.Result == true)
                {
                    // Operation ended successfully
                    bSt = true;
                    appNum = regNo;
                }
                else
                {
                    // Operation failed
                    LogManager.Trace("KonicaSetup.Setup", TraceCategoryType.None, statusInfo.ErrorInfo);
                    // Registration failures keep the StatusInfo text with -100; exceptions below
                    // keep their message with -110.
                    this.SetError(statusInfo.ErrorInfo, -100);
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("Setup", ex);
                this.SetError(ex.Message, -110);
            }
            return bSt;
        }

        /// <summary>
        /// Returns a StatusInfo instead of throwing for the expected failures, and registerNo is 0
        /// on every path that does not reach the SDK registration call.
        /// </summary>
        private StatusInfo RegisterApplication(string ipAddress, string adminPassword, ApplicationSetting applicationSetting, out int registerNo)
        {
            // Define the status info returned
            StatusInfo statusInfo = new StatusInfo();

            // Create a Setup Manager
            MainControlManagerFacade setupManager = m_SetupCommonManager.CreateSetupManager(ipAddress, adminPassword, null, null);

            if (setupManager == null)
            {
                statusInfo.Result = false;
                StringBuilder errorString = new StringBuilder("  Failure. " + Environment.NewLine);
                errorString.Append("    Cannot get OpenAPI Setting of the target MFP.");
                statusInfo.ErrorInfo = errorString.ToString();

                registerNo = 0;
                return statusInfo;
            }

            registerNo = 0;
            // Check status of the Device
            ConnectionResult result = setupManager.IsDeviceAlive();
            if (result == ConnectionResult.Successful)
            {
                // These settings are made on SDKServicePointManager through its type, so they
                // apply to later SDK registrations in the whole process as well: no XML output
                // file, output directory set to the Konica root.
                DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager.ApplicationRegistration.OutputXmlFile = false;                
                DRADEVIO.OpenAPISDK.CommonLibrary.Facade.SDKServicePointManager.ApplicationRegistration.OutputDirectory = Abacus_Konica_Helper.GetKonicaRootDirectory();


                // Register the application

                result = setupManager.SetAuthApplication((AuthApplicationSetting)applicationSetting, out registerNo);
                // Only Successful counts; on PartialSucceeded the application was registered but
                // Result is false, so Setup reports failure and leaves appNum at -1.
                if (result == ConnectionResult.Successful)
                {
                    statusInfo.Result = true;
                }
                else if (result == ConnectionResult.PartialSucceeded)
                {
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = m_SetupCommonManager.ToErrorString(applicationSetting.LogoIcon.IconRegistrationStatus.ErrorInfoList.StatusErrorInfo);
                    // The message is built from a header, the registration number and ID, then the
                    // logo icon status and the status of common icons 1 through 9.
                    statusInfo.ErrorInfo = "Partially Successful" + Environment.NewLine + " Registration is successful" + Environment.NewLine;
                    statusInfo.ErrorInfo += "   Application Registration Information" + Environment.NewLine;
                    statusInfo.ErrorInfo += "    No: " + registerNo.ToString() + Environment.NewLine;
                    statusInfo.ErrorInfo += "    ID: " + applicationSetting.ID + Environment.NewLine;
                    statusInfo.ErrorInfo += "   Icon Registration unsuccessful: " + applicationSetting.ID + Environment.NewLine;
                    statusInfo.ErrorInfo += "   " + m_SetupCommonManager.ToErrorString(applicationSetting.LogoIcon.IconRegistrationStatus.ErrorInfoList.StatusErrorInfo);
                    for (int i = 1; i < 10; i++)
                    {
                        statusInfo.ErrorInfo += "    " + m_SetupCommonManager.ToErrorString(applicationSetting.CommonIcons[i].IconRegistrationStatus.ErrorInfoList.StatusErrorInfo);
                    }
                }
                else
                {
                    // Set error information
                    statusInfo.Result = false;
                    statusInfo.ErrorInfo = m_SetupCommonManager.ToErrorString(setupManager.LastConnectionError.ErrorInfoList.StatusErrorInfo);
                }
            }
            else
            {
                // Set error information
                statusInfo.Result = false;
                // Reached when IsDeviceAlive returns anything other than Successful.
                statusInfo.ErrorInfo = "Failure " + Environment.NewLine + " Target MFP is not available for communication";
            }

            return statusInfo;
        }

        /// <summary>
        /// Switches the device into relay authentication when relayMode is true and back out of it
        /// when false, always with the Authentication application type.
        /// </summary>
        public bool SetAuthenticationMode(bool relayMode)
        {
            StatusInfo statusInfo = m_SetupCommonManager.ChangeAuthentication(m_oDeviceSettings.IPAddress, m_AdminPassword, relayMode, true, m_AllowPublicUser, null, null, ApplicationType.Authentication);

            // A failed result still counts as success when the error text contains "Already "
            // after its first character; for example "Mode Already set" has it at index 5 and
            // passes. SetDeviceSettings's result is ignored.
            if (statusInfo.Result == true || statusInfo.ErrorInfo.IndexOf("Already ") > 0)
            {
                // If succeeded, then set device settings
                this.SetDeviceSettings();
                return true;
            }
            this.SetError(statusInfo.ErrorInfo, -101);
            return false;
        }

        /// <summary>
        /// Sends the account map for the given registration number: APP_IDENTITY as application ID,
        /// USD currency, KB units, scan-send credit and a single document size entry; failures are
        /// recorded with -105.
        /// </summary>
        public bool SetAccountMapConfig(int appNum)
        {
            AccountMapConfigurationSetting accountMapConfigurationSetting = new AccountMapConfigurationSetting();
            accountMapConfigurationSetting.ApplicationID = this.APP_IDENTITY;
            accountMapConfigurationSetting.ApplicationNo = appNum;
            // Select other currency unit if specified
            accountMapConfigurationSetting.CurrencyUnit = "USD";
            accountMapConfigurationSetting.UnitSizeType = UnitSizeType.KB;
            // Scan send charge is chosen
            accountMapConfigurationSetting.ScanSendCreditType = ScanSendCreditType.ScanSendCredit;
            // Print job max size
            accountMapConfigurationSetting.DocumentSizes.Add(new DocumentSizeSetting(420));

            StatusInfo statusInfo = m_SetupCommonManager.SetAccountMapConfiguration(m_oDeviceSettings.IPAddress, m_AdminPassword, accountMapConfigurationSetting, null, null);

            if (statusInfo.Result == true)
            {
                return true;
            }
            this.SetError(statusInfo.ErrorInfo, -105);
            return false;
        }

        /// <summary>
        /// Queries the device application list without the admin password and returns the number of
        /// the first entry whose name equals appName ignoring case under the current culture. A
        /// failed query and no match both give false with appID -1.
        /// </summary>
        private bool GetInstalledApplicationDetails(string appName, out int appID)
        {
            // Create a status information to be got and return out StatusInfo object.
            ApplicationInfoCollection applicationInfoCollection = new ApplicationInfoCollection();
            StatusInfo statusInfo = m_SetupCommonManager.GetApplicationList(m_oDeviceSettings.IPAddress, null, null, out applicationInfoCollection);
            // Setup the settings flags results.
            if (statusInfo.Result == true)
            {
                foreach (ApplicationInfo appInfo in applicationInfoCollection)
                {
                    if (appInfo.Name.Equals(appName, StringComparison.CurrentCultureIgnoreCase))
                    {
                        appID = appInfo.No;
                        return true;
                    }
                }
            }
            appID = -1;
            return false;
        }

        /// <summary>
        /// Scans the list in device order and stops at the first entry named either print retrieval
        /// application, so when both are installed the one listed first is reported, not the Web
        /// variant by preference.
        /// </summary>
        public bool GetInstalledDefaultApp(out string appName)
        {
            // Create a status information to be got and return out StatusInfo object.
            ApplicationInfoCollection applicationInfoCollection = new ApplicationInfoCollection();
            StatusInfo statusInfo = m_SetupCommonManager.GetApplicationList(m_oDeviceSettings.IPAddress, null, null, out applicationInfoCollection);
            // Setup the settings flags results.
            if (statusInfo.Result == true)
            {
                foreach (ApplicationInfo appInfo in applicationInfoCollection)
                {
                    if (appInfo.Name.Equals("Abacus Print Retrieval Web", StringComparison.CurrentCultureIgnoreCase))
                    {
                        appName = "Abacus Print Retrieval Web";
                        return true;
                    }
                    else if (appInfo.Name.Equals("Abacus Print Retrieval", StringComparison.CurrentCultureIgnoreCase))
                    {
                        appName = "Abacus Print Retrieval";
                        return true;
                    }
                }
            }
            appName = "";
            return false;
        }

        /// <summary>
        /// Turns an SDK application type code into a display label; any code not listed, including
        /// null, gives "Unknown".
        /// </summary>
        private string GetAppTypeString(string type)
        {
            switch (type)
            {
                case "1":
                    return "Scan Type-D";
                case "2":
                    return "Scan Type-S";
                case "3":
                    return "PullPrint";
                case "4":
                    return "JobManagement";
                case "5":
                    return "Authentication";
                case "6":
                    return "Setup";
                case "7":
                    return "Authentication Browser";
                case "8":
                    return "Scan Browser";
                case "9":
                    return "PullPrint Browser";
                case "10":
                    return "ScreenSaver";
                case "11":
                    return "BrowserLauncher";
                case "200":
                    return "OtherA";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Lists applications on the given address rather than the stored device IP, one per line
        /// as number, name, version and type. For example No 3, Name "Abacus", Major "2", Minor "1"
        /// and type "5" produce "3. Abacus (v2.1) -  Authentication" followed by CRLF.
        /// </summary>
        public bool GetAppList(string ipaddress, out string appList)
        {
            appList = String.Empty;
            ApplicationInfoCollection applicationInfoCollection = new ApplicationInfoCollection();
            StatusInfo statusInfo = m_SetupCommonManager.GetApplicationList(ipaddress, null, null, out applicationInfoCollection);
            if (statusInfo.Result == true)
            {
                foreach (ApplicationInfo appInfo in applicationInfoCollection)
                {
                    appList += appInfo.No + ". " + appInfo.Name + " (v" + appInfo.FunctionVersion.Major + "." + appInfo.FunctionVersion.Minor + ") -  " 
                        + GetAppTypeString(appInfo.FunctionVersion.ApplicationType) + "\r\n";
                }
                // An empty list still counts as success, with a placeholder text instead of an
                // empty string.
                if (appList.Length == 0)
                    appList = "No Apps found";
                return true;
            }
            this.SetError(statusInfo.ErrorInfo, -3);
            return false;
        }

        public bool DeleteApplication(int appID)
        {
            // Deletes the application registered under appID using the stored device address and
            // admin password; failures are recorded with -3.
            StatusInfo statusInfo = m_SetupCommonManager.DeleteApplication(m_oDeviceSettings.IPAddress, m_AdminPassword, appID, null, null);

            if (statusInfo.Result == true)
            {
                return true;
            }
            this.SetError(statusInfo.ErrorInfo, -3);
            return false;
        }

        /// <summary>
        /// Applies the logout setting built with false. A failed status returns false without
        /// setting an error, and exceptions are only logged.
        /// </summary>
        public bool SetDeviceSettings()
        {
            bool bRes = false;
            try
            {
                // Setup the Logout Settings
                LogoutSetting logoutSetting = new LogoutSetting(false);
                StatusInfo statusInfo = m_SetupCommonManager.SetLogoutSettings(m_oDeviceSettings.IPAddress, m_AdminPassword, logoutSetting, null, null);
                if (statusInfo.Result == true)
                {
                    bRes = true;
                }
                else
                {
                    bRes = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("SetDeviceSettings", TraceCategoryType.Error, "Fatal error", ex.ToString());
            }

            return bRes;
        }
       

        #region --------- Log Setting Methods -------------

        /// <summary>
        /// Builds the job log registration into m_JobApplicationSetting and always returns true;
        /// the server address and port are the destination for the device's job log.
        /// </summary>
        public bool InitializeLogSettings(string strApplicationName, string strApplicationNode, string strApplicationID, string strServerIP, int nServerPort)
        {
            m_JobApplicationSetting = new ReqApplicationRegistration();
            ReqApplicationRegistration applicationRegistration = new ReqApplicationRegistration();
            applicationRegistration.ApplicationRegistration = new ApplicationRegistration();

            applicationRegistration.ApplicationRegistration.ID = strApplicationID;
            applicationRegistration.ApplicationRegistration.Name = strApplicationName;
            applicationRegistration.ApplicationRegistration.Node = strApplicationNode;

            applicationRegistration.ApplicationRegistration.FunctionVersion = new FunctionVersion();
            applicationRegistration.ApplicationRegistration.FunctionVersion.ApplicationType = "4";

            // Only service version "1.0" registers as 1.0; every other version registers as 3.5.
            if (m_SetupCommonManager.ServiceFunctionVersion == "1.0")
            {
                applicationRegistration.ApplicationRegistration.FunctionVersion.Major = "1";
                applicationRegistration.ApplicationRegistration.FunctionVersion.Minor = "0";
            }
            else
            {
                // 3.5 is for the all version other than 1.0
                applicationRegistration.ApplicationRegistration.FunctionVersion.Major = "3";
                applicationRegistration.ApplicationRegistration.FunctionVersion.Minor = "5";
            }

            applicationRegistration.ApplicationRegistration.FunctionVersion.Special = String.Empty;
            applicationRegistration.RegistrationType = new RegistrationType();
            applicationRegistration.RegistrationType.Type = "3";
            applicationRegistration.ApplicationRegistration.No = "13";
            // The solution key is attached only when m_Mode is true and the setup function version
            // is "3.5"; a missing key file leaves SolutionKey unset.
            if (m_Mode && m_SetupCommonManager.SetupFunctionVersion == "3.5")
            {
                string solutionKeyFile = Abacus_Konica_Helper.GetKonicaRootDirectory() + System.IO.Path.DirectorySeparatorChar + "SolutionKey.dat";
                string solutionKey = String.Empty;
                if (File.Exists(solutionKeyFile))
                {
                    using (FileStream tmpFileStream = new FileStream(solutionKeyFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        byte[] buffer = new byte[tmpFileStream.Length];
                        tmpFileStream.Read(buffer, 0, buffer.Length);
                        // BitConverter gives hyphen-separated uppercase hex, and removing the
                        // hyphens yields a plain hex string; bytes 0x1F and 0xA0 become "1FA0".
                        solutionKey = BitConverter.ToString(buffer).Replace("-", "");
                    }
                    applicationRegistration.SolutionKey = solutionKey;
                }
            }
            // Setting Log Collection Applicate. 
            applicationRegistration.DetailSetting = new DetailSetting();
            applicationRegistration.DetailSetting.JobLog = new JobLog();
            applicationRegistration.DetailSetting.JobLog.OpenAPIProtocolSetting = new OpenAPIProtocolSetting();
            applicationRegistration.DetailSetting.JobLog.OpenAPIProtocolSetting.PrimarySetting = new PrimarySetting();
            applicationRegistration.DetailSetting.JobLog.OpenAPIProtocolSetting.PrimarySetting.Address = strServerIP;
            // The port is sent as its decimal string, so 8080 becomes "8080".
            applicationRegistration.DetailSetting.JobLog.OpenAPIProtocolSetting.PrimarySetting.PortNo = System.Convert.ToString(nServerPort);
            applicationRegistration.DetailSetting.JobLog.OpenAPIProtocolSetting.PrimarySetting.SslSetting = new SslSetting();
            applicationRegistration.DetailSetting.JobLog.OpenAPIProtocolSetting.PrimarySetting.SslSetting.Enable = "2";

            applicationRegistration.DetailSetting.JobLog.NearFullSetting = new NearFullSetting();
            applicationRegistration.DetailSetting.JobLog.NearFullSetting.Enable = "1";
            m_JobApplicationSetting = applicationRegistration;
            return true;
        }

        /// <summary>
        /// Log registration overload: no alive check, and success is decided by the SDK status
        /// instead of a connection result.
        /// </summary>
        private StatusInfo RegisterApplication(string ipAddress, string adminPassword, ReqApplicationRegistration applicationSetting)
        {
            // Define the status info returned
            StatusInfo statusInfo = new StatusInfo();

            // Create a Setup Manager
            MainControlManagerFacade setupManager = m_SetupCommonManager.CreateSetupManager(ipAddress, adminPassword, null, null);

            if (setupManager == null)
            {
                statusInfo.Result = false;
                statusInfo.ErrorInfo = "  Failure. " + Environment.NewLine + "    Cannot get OpenAPI Setting of the target MFP.";
                return statusInfo;
            }

            // Register the application
            ResApplicationRegistration resApplication = new ResApplicationRegistration();
            DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS.StatusInfo logstatusInfo = setupManager.MainControlManager.SetApplication(applicationSetting, ref resApplication);

            // Check the response results
            if (logstatusInfo.TotalStatus == "1")
            {
                statusInfo.Result = true;
            }
            else
            {
                // Set error information
                statusInfo.Result = false;
                statusInfo.ErrorInfo = m_SetupCommonManager.ToErrorString(logstatusInfo.ErrorInfoList.StatusErrorInfo);

            }
            return statusInfo;
        }

        /// <summary>
        /// Replaces the setup manager with a job-management one before registering, so later calls
        /// on this instance such as SetAuthenticationMode use that manager. The registration is
        /// named "AbacusLogger" and uses APP_IDENTITY and the device's node, server address and
        /// port.
        /// </summary>
        public bool InstallLog()
        {
            if (!InitSetupManager(ApplicationType.JobManagement))
                return false;
            InitializeLogSettings("AbacusLogger", m_oDeviceSettings.NodeName, APP_IDENTITY, m_oDeviceSettings.ServerAddress, m_oDeviceSettings.Port);
            StatusInfo statusInfo = RegisterApplication(m_oDeviceSettings.IPAddress, m_AdminPassword, m_JobApplicationSetting);
            if (statusInfo.Result != true)
            {
                // Registration failures are recorded with -1.
                this.SetError(statusInfo.ErrorInfo, -1);
                return false;
            }
            return true;
        }
        #endregion
    }
}
