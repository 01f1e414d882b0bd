/*
 * Each public job builds an MfpMessage and sends it through MainControlManager.Call. A status
 * coming back is stored as LastConnectionError and becomes Fault when the first error's StatusID
 * is "1", Timeout otherwise. Settings are kept under names such as "AccountMap" plus the user
 * type, "#" and the application number. A setting never stored reads back as its getter's default,
 * except account maps, which are refused as NotSet after a check that the number holds the named
 * application. Login only sets a flag that the web-contents methods check, and these report in an
 * HttpResultInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.AccountMapSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationInfoNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DeviceLoginSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceContentsNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceInfoNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResGetLanguageDataNS;
using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS;

// Stand-in for the one-call-per-job front of the DRADEVIO OpenAPI SDK's setup sequence library (a
// device SDK that can't be had here). Each call sends operations of the MFP stand-in
// (stubs/DradevioMfp) to the device at the facade's address through MainControlManager; a refusal is
// kept in LastConnectionError.
namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary
{
    public class MainControlManagerFacade
    {
        private readonly string m_IPAddress;
        private readonly MainControlManager m_MainControlManager;
        private StatusInfo m_LastConnectionError = new StatusInfo();
        private DeviceInfo m_DeviceInfo;
        private bool m_LoggedIn;

        public MainControlManagerFacade(string ipAddress)
        {
            m_IPAddress = ipAddress;
            m_MainControlManager = new MainControlManager(ipAddress);
        }

        /// <summary>The request layer under this facade, set up by InitDeviceCommunicationSetting.</summary>
        public MainControlManager MainControlManager { get { return m_MainControlManager; } }

        public StatusInfo LastConnectionError { get { return m_LastConnectionError; } }

        public DeviceInfo DeviceInfo { get { return m_DeviceInfo; } }

        public void InitCommonLibrarySetting(LogLevel logLevel, string outputFolder)
        {
            IF.CommonLibrarySettingNS.CommonLibrarySetting setting = new IF.CommonLibrarySettingNS.CommonLibrarySetting();
            setting.LogInfo = new IF.CommonLibrarySettingNS.LogInfo();
            setting.LogInfo.OutputFolder = outputFolder;
            setting.LogInfo.OutputType = (int)logLevel;
            m_MainControlManager.InitCommonLibrarySetting(setting);
        }

        /// <summary>As the overload below; the client certificate is the SDK's (this stand-in sends no TLS).</summary>
        public void InitDeviceCommunicationSetting(SetupFunctionVersionType version, string certificateFile, int port, int timeout, bool ssl,
            string openAPIUserName, string openAPIPassword, string adminUserName, string adminPassword)
        {
            InitDeviceCommunicationSetting(version, port, timeout, ssl, openAPIUserName, openAPIPassword, adminUserName, adminPassword);
        }

        public void InitDeviceCommunicationSetting(SetupFunctionVersionType version, int port, int timeout, bool ssl,
            string openAPIUserName, string openAPIPassword, string adminUserName, string adminPassword)
        {
            DeviceCommunicationSetting setting = new DeviceCommunicationSetting();
            setting.SendSetting = new SendSetting();
            setting.SendSetting.Port = port;
            setting.SendSetting.Timeout = timeout;
            setting.SendSetting.Ssl = ssl;
            setting.SendSetting.OpenAPIAuthentication = new OpenAPIAuthentication();
            setting.SendSetting.OpenAPIAuthentication.UserName = openAPIUserName;
            setting.SendSetting.OpenAPIAuthentication.Password = openAPIPassword;
            setting.DeviceLoginSetting = new DeviceLoginSetting();
            setting.DeviceLoginSetting.OperatorInfo = new OperatorInfo();
            setting.DeviceLoginSetting.OperatorInfo.UserName = adminUserName;
            setting.DeviceLoginSetting.OperatorInfo.UserPassword = adminPassword;
            // NoSupport negotiates no setup version: the device then takes the request as it comes.
            if (version == SetupFunctionVersionType.NoSupport)
            {
                m_MainControlManager.InitDeviceCommunicationSetting(setting);
                return;
            }
            setting.FunctionVersionSetting = new FunctionVersionSetting();
            setting.FunctionVersionSetting.FunctionVersion = new FunctionVersion();
            setting.FunctionVersionSetting.FunctionVersion.ApplicationType = "6";
            string[] versions = { "0.0", "2.0", "2.1", "3.5", "3.6" };
            string[] parts = versions[(int)version].Split('.');
            setting.FunctionVersionSetting.FunctionVersion.Major = parts[0];
            setting.FunctionVersionSetting.FunctionVersion.Minor = parts[1];
            m_MainControlManager.InitDeviceCommunicationSetting(setting);
        }

        /// <summary>Sends an operation to the device; on failure keeps the error and gives the result to return.</summary>
        private ConnectionResult Call(string processName, string operation, MfpMessage request, bool asAdministrator, out MfpMessage answer)
        {
            StatusInfo status = m_MainControlManager.Call(processName, operation, request, asAdministrator, out answer);
            if (status == null)
                return ConnectionResult.Success;
            return Fail(status);
        }

        private ConnectionResult Call(string processName, string operation, MfpMessage request, bool asAdministrator)
        {
            MfpMessage answer;
            return Call(processName, operation, request, asAdministrator, out answer);
        }

        private ConnectionResult Fail(StatusInfo status)
        {
            m_LastConnectionError = status;
            return status.ErrorInfoList.StatusErrorInfo[0].StatusID == "1" ? ConnectionResult.Fault : ConnectionResult.Timeout;
        }

        private ConnectionResult Refuse(string processName, string code, string description)
        {
            return Fail(StatusInfo.Nack(processName, code, description));
        }

        /// <summary>The application registered under the number, or null when none is.</summary>
        private ConnectionResult FindApplication(string processName, int applicationNo, out MfpApplication application)
        {
            application = null;
            MfpMessage request = new MfpMessage();
            request["no"] = applicationNo.ToString();
            MfpMessage answer;
            StatusInfo status = m_MainControlManager.Call(processName, "Application", request, true, out answer);
            if (status == null)
                application = answer.Read<MfpApplication>("application");
            else if (status.ErrorInfoList.StatusErrorInfo[0].Result.ErrorInfo.Code != "NotRegistered")
                return Fail(status);
            return ConnectionResult.Success;
        }

        public ConnectionResult IsDeviceAlive()
        {
            return Call("IsDeviceAlive", "Describe", new MfpMessage(), false);
        }

        public ConnectionResult GetDeviceInfo()
        {
            MfpMessage answer;
            ConnectionResult result = Call("GetDeviceInfo", "Describe", new MfpMessage(), false, out answer);
            if (result != ConnectionResult.Success)
                return result;
            m_DeviceInfo = new DeviceInfo();
            m_DeviceInfo.IPAddress = m_IPAddress;
            m_DeviceInfo.ProductName = answer["product"];
            m_DeviceInfo.DeviceInformation.SerialNo = answer["serial"];
            return result;
        }

        public ConnectionResult Login()
        {
            ConnectionResult result = Call("Login", "Login", new MfpMessage(), true);
            m_LoggedIn = result == ConnectionResult.Success;
            return result;
        }

        public ConnectionResult Logout()
        {
            if (!m_LoggedIn)
                return Refuse("Logout", "NotLoggedIn", "No login to end.");
            m_LoggedIn = false;
            return ConnectionResult.Success;
        }

        public ConnectionResult GetApplicationList(out ApplicationInfoCollection applicationList)
        {
            applicationList = null;
            MfpMessage answer;
            ConnectionResult result = Call("GetApplicationList", "Applications", new MfpMessage(), false, out answer);
            if (result != ConnectionResult.Success)
                return result;
            applicationList = new ApplicationInfoCollection();
            foreach (MfpApplication application in answer.Read<List<MfpApplication>>("applications"))
            {
                ApplicationInfo info = new ApplicationInfo();
                info.No = application.No;
                info.Name = application.Name;
                info.ID = application.ID;
                info.FunctionVersion = new FunctionVersion();
                info.FunctionVersion.ApplicationType = application.ApplicationType;
                info.FunctionVersion.Major = application.Major;
                info.FunctionVersion.Minor = application.Minor;
                applicationList.Add(info);
            }
            return result;
        }

        /// <summary>Reads back a registered application of one function type.</summary>
        private ConnectionResult GetApplication<T>(int applicationNo, string applicationId, ApplicationType type, out T setting) where T : ApplicationSetting, new()
        {
            setting = null;
            MfpApplication application;
            ConnectionResult result = FindApplication("GetApplication", applicationNo, out application);
            if (result != ConnectionResult.Success)
                return result;
            if (application == null || application.ID != applicationId || application.ApplicationType != ((int)type).ToString())
                return Refuse("GetApplication", "NotRegistered", "No " + type + " application " + applicationId + " is registered as No " + applicationNo + ".");
            setting = MainControlManager.Restore(application.Setting) as T;
            if (setting == null)
            {
                setting = new T();
                setting.Name = application.Name;
                setting.ID = application.ID;
                setting.Node = application.Node;
            }
            return result;
        }

        public ConnectionResult GetScanApplication(int applicationNo, string applicationId, out ScanTypeDApplicationSetting setting)
        {
            return GetApplication(applicationNo, applicationId, ApplicationType.ScanTypeD, out setting);
        }

        public ConnectionResult GetScanApplication(int applicationNo, string applicationId, out ScanTypeSApplicationSetting setting)
        {
            return GetApplication(applicationNo, applicationId, ApplicationType.ScanTypeS, out setting);
        }

        public ConnectionResult GetScanApplication(int applicationNo, string applicationId, out ScanBrowserApplicationSetting setting)
        {
            return GetApplication(applicationNo, applicationId, ApplicationType.ScanBrowser, out setting);
        }

        public ConnectionResult GetPullApplication(int applicationNo, string applicationId, out PullApplicationSetting setting)
        {
            return GetApplication(applicationNo, applicationId, ApplicationType.PullPrint, out setting);
        }

        public ConnectionResult GetPullBrowserApplication(int applicationNo, string applicationId, out PullBrowserApplicationSetting setting)
        {
            return GetApplication(applicationNo, applicationId, ApplicationType.PullPrintBrowser, out setting);
        }

        public ConnectionResult GetAuthApplication(int applicationNo, string applicationId, out AuthApplicationSetting setting)
        {
            return GetApplication(applicationNo, applicationId, ApplicationType.Authentication, out setting);
        }

        public ConnectionResult GetAuthBrowserApplication(int applicationNo, string applicationId, out AuthBrowserApplicationSetting setting)
        {
            return GetApplication(applicationNo, applicationId, ApplicationType.AuthenticationBrowser, out setting);
        }

        public ConnectionResult GetScreenSaverApplication(int applicationNo, string applicationId, out ScreenSaverApplicationSetting setting)
        {
            return GetApplication(applicationNo, applicationId, ApplicationType.ScreenSaver, out setting);
        }

        public ConnectionResult GetBrowserLauncherApplication(int applicationNo, string applicationId, out BrowserLauncherApplicationSetting setting)
        {
            return GetApplication(applicationNo, applicationId, ApplicationType.BrowserLauncher, out setting);
        }

        public ConnectionResult GetOtherAApplication(int applicationNo, string applicationId, out OtherAApplicationSetting setting)
        {
            return GetApplication(applicationNo, applicationId, ApplicationType.OtherA, out setting);
        }

        /// <summary>
        /// Registers an authentication application under the next free number. A logo icon that can't
        /// be read leaves the registration in place and gives PartialSucceeded.
        /// </summary>
        public ConnectionResult SetAuthApplication(AuthApplicationSetting setting, out int registerNo)
        {
            registerNo = 0;
            string[] versions = { "1.0", "2.0", "2.1", "2.5", "3.5", "3.6" };
            string[] version = versions[(int)setting.FunctionVersionType].Split('.');
            MfpApplication application = new MfpApplication();
            application.ID = setting.ID;
            application.Name = setting.Name;
            application.Node = setting.Node;
            application.ApplicationType = ((int)ApplicationType.Authentication).ToString();
            application.Major = version[0];
            application.Minor = version[1];
            application.Setting = MainControlManager.Keep(setting);
            MfpMessage answer;
            ConnectionResult result = Call("SetAuthApplication", "Register", new MfpMessage().Write("application", application), true, out answer);
            if (result != ConnectionResult.Success)
                return result;
            application.No = registerNo = int.Parse(answer["no"]);
            MainControlManager.WriteRegistration(application);
            bool iconsSent = SendIcon(application.No, setting.LogoIcon);
            foreach (IconRegistrationItem icon in setting.CommonIcons)
                iconsSent &= SendIcon(application.No, icon);
            return iconsSent ? ConnectionResult.Success : ConnectionResult.PartialSucceeded;
        }

        private bool SendIcon(int applicationNo, IconRegistrationItem icon)
        {
            if (icon == null || string.IsNullOrEmpty(icon.IconFilePath))
                return true;
            if (!File.Exists(icon.IconFilePath))
            {
                icon.IconRegistrationStatus = StatusInfo.Nack("SetIcon", "FileNotFound", "Icon file " + icon.IconFilePath + " can't be read.");
                return false;
            }
            MfpMessage request = new MfpMessage();
            request["name"] = "Icon" + icon.IconNumber + "#" + applicationNo;
            request["value"] = MainControlManager.Keep(File.ReadAllBytes(icon.IconFilePath));
            MfpMessage answer;
            icon.IconRegistrationStatus = m_MainControlManager.Call("SetIcon", "SetSetting", request, true, out answer) ?? new StatusInfo();
            return icon.IconRegistrationStatus.TotalStatus == "1";
        }

        public ConnectionResult DeleteApplication(int applicationNo)
        {
            MfpMessage request = new MfpMessage();
            request["no"] = applicationNo.ToString();
            return Call("DeleteApplication", "Delete", request, true);
        }

        /// <summary>Restarts the device, asked in the name of a registered application.</summary>
        public ConnectionResult Reboot(int applicationNo, string applicationId)
        {
            MfpMessage request = new MfpMessage();
            request["no"] = applicationNo.ToString();
            request["id"] = applicationId;
            return Call("Reboot", "Reboot", request, true);
        }

        /// <summary>Keeps a device setting under its name.</summary>
        private ConnectionResult SetSetting(string name, object setting)
        {
            MfpMessage request = new MfpMessage();
            request["name"] = name;
            request["value"] = MainControlManager.Keep(setting);
            return Call("Set" + name, "SetSetting", request, true);
        }

        /// <summary>Reads a device setting; one never set reads as the device's default.</summary>
        private ConnectionResult GetSetting<T>(string name, out T setting, Func<T> defaultSetting) where T : class
        {
            setting = null;
            MfpMessage request = new MfpMessage();
            request["name"] = name;
            MfpMessage answer;
            ConnectionResult result = Call("Get" + name, "GetSetting", request, true, out answer);
            if (result != ConnectionResult.Success)
                return result;
            setting = MainControlManager.Restore(answer["value"]) as T ?? defaultSetting();
            return result;
        }

        public ConnectionResult SetPrintWithoutAuthSetting(PrintWithoutAuthSetting setting) { return SetSetting("PrintWithoutAuthSetting", setting); }
        public ConnectionResult SetFaxSetting(FaxSetting setting) { return SetSetting("FaxSetting", setting); }
        public ConnectionResult GetFaxSetting(out FaxSetting setting) { return GetSetting("FaxSetting", out setting, () => new FaxSetting()); }
        public ConnectionResult SetLogoutSetting(LogoutSetting setting) { return SetSetting("LogoutSetting", setting); }
        public ConnectionResult GetLogoutSetting(out LogoutSetting setting) { return GetSetting("LogoutSetting", out setting, () => new LogoutSetting(true)); }
        public ConnectionResult SetDefaultPanelSetting(DefaultPanelSetting setting) { return SetSetting("DefaultPanelSetting", setting); }
        public ConnectionResult GetDefaultPanelSetting(out DefaultPanelSetting setting) { return GetSetting("DefaultPanelSetting", out setting, () => new DefaultPanelSetting()); }
        public ConnectionResult SetScreenSaverSetting(ScreenSaverSetting setting) { return SetSetting("ScreenSaverSetting", setting); }
        public ConnectionResult GetScreenSaverSetting(out ScreenSaverSetting setting) { return GetSetting("ScreenSaverSetting", out setting, () => new ScreenSaverSetting()); }
        public ConnectionResult SetScanPreviewSetting(ScanPreviewSetting setting) { return SetSetting("ScanPreviewSetting", setting); }
        public ConnectionResult GetScanPreviewSetting(out ScanPreviewSetting setting) { return GetSetting("ScanPreviewSetting", out setting, () => new ScanPreviewSetting()); }
        public ConnectionResult GetBrowserSetting(out BrowserSetting setting) { return GetSetting("BrowserSetting", out setting, () => new BrowserSetting()); }
        public ConnectionResult SetExternalAppsButtonName(string buttonName) { return SetSetting("ExternalAppsButtonName", buttonName); }
        public ConnectionResult GetExternalAppsButtonName(out string buttonName) { return GetSetting("ExternalAppsButtonName", out buttonName, () => string.Empty); }

        public ConnectionResult GetLanguageData(LangCodeType langCode, out ResGetLanguageData languageData)
        {
            languageData = null;
            string buttonName;
            ConnectionResult result = GetExternalAppsButtonName(out buttonName);
            if (result != ConnectionResult.Success)
                return result;
            languageData = new ResGetLanguageData();
            languageData.LangCode = langCode;
            languageData.ExternalAppsButtonName = buttonName;
            return result;
        }

        /// <summary>Checks that an account map names a registered application.</summary>
        private ConnectionResult CheckApplication(string processName, int applicationNo, string applicationId)
        {
            MfpApplication application;
            ConnectionResult result = FindApplication(processName, applicationNo, out application);
            if (result != ConnectionResult.Success)
                return result;
            if (application == null || application.ID != applicationId)
                return Refuse(processName, "NotRegistered", "Application " + applicationId + " No " + applicationNo + " is not registered.");
            return result;
        }

        public ConnectionResult SetAccountMapConfiguration(AccountMapConfigurationSetting setting)
        {
            ConnectionResult result = CheckApplication("SetAccountMapConfiguration", setting.ApplicationNo, setting.ApplicationID);
            return result != ConnectionResult.Success ? result : SetSetting("AccountMapConfiguration#" + setting.ApplicationNo, setting);
        }

        public ConnectionResult GetAccountMapConfiguration(int applicationNo, string applicationId, out AccountMapConfigurationSetting setting)
        {
            setting = null;
            ConnectionResult result = CheckApplication("GetAccountMapConfiguration", applicationNo, applicationId);
            if (result != ConnectionResult.Success)
                return result;
            result = GetSetting("AccountMapConfiguration#" + applicationNo, out setting, () => null);
            return result == ConnectionResult.Success && setting == null
                ? Refuse("GetAccountMapConfiguration", "NotSet", "No account map configuration for No " + applicationNo + ".") : result;
        }

        public ConnectionResult SetAccountMap(AccountMapSetting setting)
        {
            ConnectionResult result = CheckApplication("SetAccountMap", setting.ApplicationNo, setting.ApplicationID);
            return result != ConnectionResult.Success ? result : SetSetting("AccountMap" + setting.SpecialUserType + "#" + setting.ApplicationNo, setting);
        }

        public ConnectionResult GetAccountMap(int applicationNo, string applicationId, SpecialUserType specialUserType, out AccountMapSetting setting)
        {
            setting = null;
            ConnectionResult result = CheckApplication("GetAccountMap", applicationNo, applicationId);
            if (result != ConnectionResult.Success)
                return result;
            result = GetSetting("AccountMap" + specialUserType + "#" + applicationNo, out setting, () => null);
            return result == ConnectionResult.Success && setting == null
                ? Refuse("GetAccountMap", "NotSet", "No account map for " + specialUserType + " of No " + applicationNo + ".") : result;
        }

        public void InitDeviceContentsSetting(bool ssl, int timeout)
        {
        }

        /// <summary>Sends a web-contents operation to the logged-in device.</summary>
        private HttpResultInfo Contents(string operation, MfpMessage request, out MfpMessage answer)
        {
            HttpResultInfo info = new HttpResultInfo();
            answer = null;
            StatusInfo status = m_LoggedIn ? m_MainControlManager.Call(operation, operation, request, false, out answer) : null;
            if (!m_LoggedIn || status != null)
            {
                StatusErrorInfo error = m_LoggedIn ? status.ErrorInfoList.StatusErrorInfo[0] : null;
                info.TotalStatus = false;
                info.ErrorInfomation.ErrorMessage = error == null ? "Not logged in." : error.StatusID == "1" ? error.Result.ErrorInfo.Description : error.Fault.detail.Result.ErrorDescription;
                info.ErrorInfomation.ErrorResource = m_IPAddress;
            }
            return info;
        }

        public HttpResultInfo UploadContent(string applicationId, string contextPath, string fileName)
        {
            return UploadContent(applicationId, contextPath, Path.GetFileName(fileName), new MemoryStream(File.ReadAllBytes(fileName)));
        }

        public HttpResultInfo UploadContent(string applicationId, string contextPath, string fileName, Stream content)
        {
            MemoryStream copy = new MemoryStream();
            content.CopyTo(copy);
            MfpMessage request = new MfpMessage();
            request["path"] = applicationId + "/" + contextPath + "/" + fileName;
            request.Write("data", copy.ToArray());
            MfpMessage answer;
            return Contents("UploadContent", request, out answer);
        }

        public HttpResultInfo DeleteContent(string applicationId, string contextPath)
        {
            MfpMessage request = new MfpMessage();
            request["path"] = applicationId + "/" + contextPath;
            MfpMessage answer;
            return Contents("DeleteContent", request, out answer);
        }

        public HttpResultInfo GetContentsList(string applicationId, string contextPath, out ContentsPropertyList contentsList, out uint freeSpace, out string version)
        {
            MfpMessage request = new MfpMessage();
            request["path"] = applicationId + "/" + contextPath;
            MfpMessage answer;
            HttpResultInfo info = Contents("Contents", request, out answer);
            contentsList = new ContentsPropertyList();
            freeSpace = 0;
            version = string.Empty;
            if (info.TotalStatus)
            {
                contentsList.AddRange(answer.Read<List<string>>("contents"));
                freeSpace = uint.Parse(answer["free"]);
                version = answer["version"];
            }
            return info;
        }
    }
}
