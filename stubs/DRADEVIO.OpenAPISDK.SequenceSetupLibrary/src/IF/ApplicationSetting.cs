using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;

// Stand-in for the application setting types of the DRADEVIO OpenAPI SDK's setup sequence library (a
// device SDK that can't be had here): what an application registers on the MFP. Only the members
// the callers set or read; the device stand-in keeps the whole object with the registration.
namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS
{
    /// <summary>The device's function type codes.</summary>
    public enum ApplicationType : byte
    {
        Undefined = 0,
        ScanTypeD = 1,
        ScanTypeS = 2,
        PullPrint = 3,
        JobManagement = 4,
        Authentication = 5,
        Setup = 6,
        AuthenticationBrowser = 7,
        ScanBrowser = 8,
        PullPrintBrowser = 9,
        ScreenSaver = 10,
        BrowserLauncher = 11,
        OtherA = 200
    }

    /// <summary>The panel languages the device holds text for.</summary>
    public enum LangCodeType
    {
        English,
        Japanese
    }

    /// <summary>An icon file sent with a registration, and how sending it went.</summary>
    public class IconRegistrationItem
    {
        public string IconFilePath;
        public int IconNumber;
        public StatusInfo IconRegistrationStatus = new StatusInfo();
    }

    /// <summary>Where the device reaches the application's server.</summary>
    public class ServerSetting
    {
        public string Address = string.Empty;
        public int Port;
        public int Timeout;
    }

    /// <summary>What every registered application has.</summary>
    public class ApplicationSetting
    {
        public string Name = string.Empty;
        public string Node = string.Empty;
        public string ID = string.Empty;
        /// <summary>The device picks the registration number.</summary>
        public bool AutoNumbering = true;
        public IconRegistrationItem LogoIcon = new IconRegistrationItem();
        public IconRegistrationItem[] CommonIcons = NewIcons();
        public ServerSetting PrimaryServer = new ServerSetting();
        public ServerSetting SecondaryServer = new ServerSetting();

        private static IconRegistrationItem[] NewIcons()
        {
            IconRegistrationItem[] icons = new IconRegistrationItem[10];
            for (int i = 0; i < icons.Length; i++)
                icons[i] = new IconRegistrationItem();
            return icons;
        }
    }

    public enum AuthFunctionVersionType { Ver1_0, Ver2_0, Ver2_1, Ver2_5, Ver3_5, Ver3_6 }

    public enum CounterNotifyTimingType { SendAfterJobCompletion, SendDuringJobPrinting }

    public enum JobDeleteType { Disable, Enable }

    public enum DisplayBalanceType { TotalUsageCount }

    public class CounterNotifySetting
    {
        public CounterNotifyTimingType NotifyTiming;
    }

    public class JobDeleteSetting
    {
        public JobDeleteType JobDelete;
    }

    public class CounterLimitSetting
    {
        public JobDeleteSetting JobDelete = new JobDeleteSetting();
        public DisplayBalanceType DisplayBalanceType;
    }

    public class CreditLimitSetting
    {
        public bool EnableOffHookQuickSendType;
        public bool IsDisplayBalance;
        public DisplayBalanceType DisplayBalanceType;
        public JobDeleteSetting JobDelete = new JobDeleteSetting();
    }

    /// <summary>Which authentication functions the application provides.</summary>
    public class AuthFunctionSetting
    {
        public bool UseAuthentication;
        public bool UseCounterNotify;
        public CounterNotifySetting CounterNotify;
        public bool UseCounterLimit;
        public CounterLimitSetting CounterLimit;
        public bool UseCreditLimit;
        public CreditLimitSetting CreditLimit;
        public bool UseFunctionLimit;
        public bool IsDisplayConfirmationScreen;
        public bool UseMyPanel;
        public bool UseDefaultApplication;
        public bool UseNetworkDeviceAuthentication;
    }

    /// <summary>An authentication (sign-in) application.</summary>
    public class AuthApplicationSetting : ApplicationSetting
    {
        public AuthFunctionSetting Function = new AuthFunctionSetting();
        public AuthenticationScreen AuthenticationScreen;
        private AuthFunctionVersionType m_FunctionVersionType = AuthFunctionVersionType.Ver1_0;

        public AuthFunctionVersionType FunctionVersionType { get { return m_FunctionVersionType; } }

        public void SetFunctionVersionType(AuthFunctionVersionType type)
        {
            m_FunctionVersionType = type;
        }
    }

    public class ScanTypeDApplicationSetting : ApplicationSetting { }
    public class ScanTypeSApplicationSetting : ApplicationSetting { }
    public class ScanBrowserApplicationSetting : ApplicationSetting { }
    public class PullApplicationSetting : ApplicationSetting { }
    public class PullBrowserApplicationSetting : ApplicationSetting { }
    public class AuthBrowserApplicationSetting : ApplicationSetting { }
    public class ScreenSaverApplicationSetting : ApplicationSetting { }
    public class BrowserLauncherApplicationSetting : ApplicationSetting { }
    public class OtherAApplicationSetting : ApplicationSetting { }
}
