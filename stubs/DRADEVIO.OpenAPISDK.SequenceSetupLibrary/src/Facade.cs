using System;
using System.Collections.Generic;
using System.IO;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DeviceInfos;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls.Input;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;

// Stand-in for the request facade of the DRADEVIO OpenAPI SDK's setup library (a device SDK that can't be
// had here): one request object per setup job, which Send sends as operations of the MFP stand-in
// (stubs/DradevioMfp) to the device on the SDK's client port (CommonLibrary MfpRequest); the device keeps
// what it is given as its applications and settings. Only the members the callers use.
namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.Facade
{
    public enum ApplicationAuthenticationType { UseDevice }
    public enum LimitType { Credit }
    public enum CounterNotifyTimingType { Detail }
    public enum DisplayBalanceType { Balance }
    public enum PaperSizeUnitType { Paper }
    public enum ScanChargeType { DocumentWithVariablePageCount }
    public enum PaperSizeType { A3, A4, A5 }
    public enum FullSettingOperation { ReferZero }

    /// <summary>How a request reaches the device: the function version it speaks and the client certificate.</summary>
    public class ClientProtocol
    {
        public FunctionVersion FunctionVersion = new FunctionVersion();
        public string CertificateFile;
    }

    /// <summary>An application registered on the device, as its list shows it.</summary>
    public class ApplicationInfo
    {
        public int No;
        public string ID;
        public string Name;
        public FunctionVersion FunctionVersion = new FunctionVersion();
    }

    public class ApplicationInfoCollection : List<ApplicationInfo> { }

    /// <summary>What the device says about itself that setup needs: its authentication devices.</summary>
    public class DeviceInfo
    {
        public AuthenticationInfo Authentication = new AuthenticationInfo();
    }

    public class AuthenticationInfo
    {
        public AuthenticationDeviceInfoCollection AuthenticationDevices = new AuthenticationDeviceInfoCollection();
    }

    /// <summary>An application server the device calls, and how.</summary>
    public class ServerSetting
    {
        public string Address;
        public int PortNo;
        public bool Ssl;
        public int TimeOut;
    }

    /// <summary>The settings an application is registered with; the kind of application is the class.</summary>
    public abstract class ApplicationSettingInfo
    {
        public string ID;
        public string Name;
        public int No;
        public string MfpNode;
        public FunctionVersion FunctionVersion = new FunctionVersion();
    }

    public class DisplayBalanceSetting { public bool Enable; public DisplayBalanceType DisplayBalanceType; }
    public class CreditLimitSetting { public DisplayBalanceSetting DisplayBalance = new DisplayBalanceSetting(); }
    public class CounterLimitSetting { public LimitType LimitType; public CreditLimitSetting CreditLimit = new CreditLimitSetting(); }
    public class CounterNotifySetting { public CounterNotifyTimingType NotifyTiming; }

    /// <summary>An authentication application: the device relays its logins (screen and card) to the primary or secondary server.</summary>
    public class AuthenticationApplicationInfo : ApplicationSettingInfo
    {
        public bool EnableNetworkDeviceAuthentication;
        public ServerSetting PrimaryServer = new ServerSetting();
        public ServerSetting SecondaryServer = new ServerSetting();
        public bool EnableCacheFunction;
        public bool EnableAuthentication;
        public bool EnableFunctionLimit;
        public CounterLimitSetting CounterLimit = new CounterLimitSetting();
        public bool EnableCounterNotify;
        public CounterNotifySetting CounterNotify = new CounterNotifySetting();
        public AuthenticationScreen AuthenticationScreen;

        public AuthenticationApplicationInfo()
        {
            FunctionVersion.ApplicationType = ApplicationType.AuthenticationServer;
        }
    }

    public abstract class ScanApplicationSettingInfo : ApplicationSettingInfo
    {
        public ApplicationAuthenticationType AuthenticationType;
        public bool EnableJobNotify;
    }

    /// <summary>A scan application whose scans the device sends to a server (type D).</summary>
    public class ScanTypeDApplicationInfo : ScanApplicationSettingInfo
    {
        public ServerSetting PrimaryServer = new ServerSetting();
        public ServerSetting JobNotifyServer = new ServerSetting();

        public ScanTypeDApplicationInfo()
        {
            FunctionVersion.ApplicationType = ApplicationType.Scan;
        }
    }

    public class PullPrintApplicationInfo : ApplicationSettingInfo
    {
        public ApplicationAuthenticationType AuthenticationType;
        public bool WithRelayServerAuthentication;
        public ServerSetting PrimaryServer = new ServerSetting();
        public bool EnableJobNotify;
        public ServerSetting JobNotifyServer = new ServerSetting();

        public PullPrintApplicationInfo()
        {
            FunctionVersion.ApplicationType = ApplicationType.Pull;
        }
    }

    /// <summary>A job-log application: the device keeps job logs for it and tells its server when the memory fills.</summary>
    public class JobManagementApplicationInfo : ApplicationSettingInfo
    {
        public ServerSetting ServerSetting = new ServerSetting();
        public bool NotifyNearFullInfo;

        public JobManagementApplicationInfo()
        {
            FunctionVersion.ApplicationType = ApplicationType.JobLogSync;
        }
    }

    /// <summary>
    /// A setup request, sent to the device as an operation on the SDK's client port and SSL choice
    /// (SDKServicePointManager.Client), in the setup function version unless the caller names another
    /// application; a refusal is kept in NackError.
    /// </summary>
    public abstract class SetupRequest
    {
        public ClientProtocol ClientProtocol = new ClientProtocol();
        public NackError NackError;

        protected SetupRequest()
        {
            ClientProtocol.FunctionVersion.ApplicationType = ApplicationType.Setup;
        }

        /// <summary>
        /// Sends the operation in the request's function version, as the device administrator when a
        /// password is given; the answer, or null when the device refused (NackError tells why).
        /// </summary>
        protected MfpMessage Call(string ipAddress, string operation, MfpMessage request, string adminPassword)
        {
            MfpConnection connection = new MfpConnection(ipAddress, SDKServicePointManager.Client.Port, SDKServicePointManager.Client.Ssl);
            connection.Timeout = SDKServicePointManager.Client.RequestTimeout;
            connection.FunctionVersion = ClientProtocol.FunctionVersion.ToString();
            if (adminPassword != null)
            {
                connection.UserName = "Admin";
                connection.Password = adminPassword;
            }
            MfpMessage answer = connection.Call(operation, request);
            NackError = answer["result"] == "Ack" ? null : new NackError { ErrorCode = answer["code"], Description = answer["description"] };
            return NackError == null ? answer : null;
        }

        /// <summary>Keeps a device setting under its name; false when the device refused.</summary>
        protected bool SetSetting(string ipAddress, string adminPassword, string name, object value)
        {
            MfpMessage request = new MfpMessage();
            request["name"] = name;
            request["value"] = MainControlManager.Keep(value);
            return Call(ipAddress, "SetSetting", request, adminPassword) != null;
        }

        /// <summary>The application registered under the number; null (with NackError) when none is.</summary>
        protected MfpApplication FindApplication(string ipAddress, string adminPassword, int applicationNo)
        {
            MfpMessage request = new MfpMessage();
            request["no"] = applicationNo.ToString();
            MfpMessage answer = Call(ipAddress, "Application", request, adminPassword);
            return answer == null ? null : answer.Read<MfpApplication>("application");
        }
    }

    /// <summary>The applications registered on the device.</summary>
    public class GetApplicationInfosRequest : SetupRequest
    {
        public ApplicationInfoCollection Send(string ipAddress)
        {
            MfpMessage answer = Call(ipAddress, "Applications", new MfpMessage(), null);
            if (answer == null)
                throw new SDKLibraryException("GetApplicationInfos: " + NackError.ErrorCode + ": " + NackError.Description);
            ApplicationInfoCollection applications = new ApplicationInfoCollection();
            foreach (MfpApplication registered in answer.Read<List<MfpApplication>>("applications"))
            {
                ApplicationInfo info = new ApplicationInfo { No = registered.No, ID = registered.ID, Name = registered.Name };
                info.FunctionVersion.ApplicationType = (ApplicationType)int.Parse(registered.ApplicationType);
                info.FunctionVersion.Major = int.Parse(registered.Major);
                info.FunctionVersion.Minor = int.Parse(registered.Minor);
                applications.Add(info);
            }
            return applications;
        }
    }

    /// <summary>The device's information; null (NackError) when it does not answer.</summary>
    public class GetDeviceInfoRequest : SetupRequest
    {
        public DeviceInfo Send(string ipAddress)
        {
            MfpMessage answer = Call(ipAddress, "Describe", new MfpMessage(), null);
            if (answer == null)
                return null;
            DeviceInfo info = new DeviceInfo();
            info.Authentication.AuthenticationDevices = answer.Read<AuthenticationDeviceInfoCollection>("authenticationDevices") ?? info.Authentication.AuthenticationDevices;
            return info;
        }
    }

    /// <summary>
    /// Registers Application with the application's licence (its SLK file), under the device's next free
    /// number when AutoNumbering; the number, or 0 when the device refused.
    /// </summary>
    public class SetApplicationRequest : SetupRequest
    {
        public ApplicationSettingInfo Application;
        public bool AutoNumbering;

        public int Send(string ipAddress, string adminPassword, Stream licence)
        {
            MemoryStream key = new MemoryStream();
            licence.CopyTo(key);
            MfpApplication application = new MfpApplication
            {
                No = AutoNumbering ? 0 : Application.No, ID = Application.ID, Name = Application.Name, Node = Application.MfpNode,
                ApplicationType = ((int)Application.FunctionVersion.ApplicationType).ToString(),
                Major = Application.FunctionVersion.Major.ToString(), Minor = Application.FunctionVersion.Minor.ToString(),
                Setting = MainControlManager.Keep(Application)
            };
            MfpMessage request = new MfpMessage().Write("application", application);
            request.Write("licence", key.ToArray());
            MfpMessage answer = Call(ipAddress, "Register", request, adminPassword);
            return answer == null ? 0 : int.Parse(answer["no"]);
        }
    }

    /// <summary>Deletes the application of the number; its number as text, or null when the device refused.</summary>
    public class DeleteApplicationRequest : SetupRequest
    {
        public int ApplicationNo;

        public string Send(string ipAddress, string adminPassword)
        {
            MfpMessage request = new MfpMessage();
            request["no"] = ApplicationNo.ToString();
            return Call(ipAddress, "Delete", request, adminPassword) == null ? null : ApplicationNo.ToString();
        }
    }

    public class LoginAdminRequest : SetupRequest
    {
        public bool Send(string ipAddress, string adminPassword)
        {
            return Call(ipAddress, "Login", new MfpMessage(), adminPassword) != null;
        }
    }

    /// <summary>Ends the administrator's login; the device keeps none between requests, so there is nothing to send.</summary>
    public class LogoutAdminRequest : SetupRequest
    {
        public bool Send(string ipAddress)
        {
            return true;
        }
    }

    public class SpecialAddress
    {
        public int ID;
        public string Address;
    }

    public class DocumentSize
    {
        public PaperSizeType PaperSize;
    }

    public class SortedDocumentSizeCollection : List<DocumentSize> { }

    /// <summary>How the device charges: currency, the document sizes it prices and the servers whose jobs are special.</summary>
    public class ChargeConfigurationSettingInfo
    {
        public string CurrencyCode;
        public PaperSizeUnitType PaperSizeUnit;
        public ScanChargeType ScanChargeType;
        public SortedDocumentSizeCollection DocumentSizes = new SortedDocumentSizeCollection();
        public List<SpecialAddress> ScanSpecialAddresses = new List<SpecialAddress>();
        public List<SpecialAddress> PrintSpecialAddresses = new List<SpecialAddress>();
    }

    /// <summary>Sets the charge configuration of a registered application (number and ID).</summary>
    public class SetChargeConfigurationSettingRequest : SetupRequest
    {
        public string ApplicationID;
        public int ApplicationNo;
        public ChargeConfigurationSettingInfo ChargeConfigurationSetting;

        public bool Send(string ipAddress, string adminPassword)
        {
            MfpApplication application = FindApplication(ipAddress, adminPassword, ApplicationNo);
            if (application != null && application.ID != ApplicationID)
                NackError = new NackError { ErrorCode = "NotRegistered", Description = "Application " + ApplicationID + " No " + ApplicationNo + " is not registered." };
            return application != null && application.ID == ApplicationID
                && SetSetting(ipAddress, adminPassword, "ChargeConfiguration#" + ApplicationNo, ChargeConfigurationSetting);
        }
    }

    public class JobLogSettingInfo
    {
        public bool Enable;
        public FullSettingOperation FullSettingOperation;
        public bool ObtainCompleteLogInfo;
    }

    /// <summary>Switches the device's job log on or off and says what it does when the log is full.</summary>
    public class SetJobLogSettingRequest : SetupRequest
    {
        public JobLogSettingInfo JobLogSetting = new JobLogSettingInfo();

        public bool Send(string ipAddress, string adminPassword)
        {
            return SetSetting(ipAddress, adminPassword, "JobLogSetting", JobLogSetting);
        }
    }

    /// <summary>The text of one input control of the authentication screen in one language.</summary>
    public class InputControlResource
    {
        public string ID;
        public string Name;
        public string Message;
        public InputControlType Type;

        public InputControlResource(InputControlType type)
        {
            Type = type;
        }
    }

    public class ToggleControlResource : InputControlResource
    {
        public string TrueButtonName;
        public string FalseButtonName;

        public ToggleControlResource() : base(InputControlType.Toggle) { }
    }

    public class LinkButtonResource
    {
        public string ID;
        public string Name;
    }

    /// <summary>The texts of the authentication screen (by its ID) in one panel language.</summary>
    public class AuthenticationScreenResource
    {
        public PanelLanguage Language;
        public string ID;
        public string Title;
        public string Message;
        public List<AnyParameterInputScreen> AnyParameterInputScreens;
        public List<InputControlResource> InputControls = new List<InputControlResource>();
        public LinkButtonResource LinkButton;
    }

    public class SetAuthenticationScreenResourceRequest : SetupRequest
    {
        public AuthenticationScreenResource ScreenResource;

        public bool Send(string ipAddress, string adminPassword)
        {
            return SetSetting(ipAddress, adminPassword, "AuthenticationScreenResource:" + ScreenResource.ID + ":" + ScreenResource.Language, ScreenResource);
        }
    }

    /// <summary>Sets the logo icon the panel shows for the applications, from an image file.</summary>
    public class SetApplicationLogoIconRequest : SetupRequest
    {
        public bool Send(string ipAddress, string adminPassword, string filePath)
        {
            return SetSetting(ipAddress, adminPassword, "ApplicationLogoIcon", File.ReadAllBytes(filePath));
        }
    }
}
