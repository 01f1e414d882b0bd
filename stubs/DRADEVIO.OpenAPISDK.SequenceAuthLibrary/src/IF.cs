using System.Collections.Generic;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.DeviceInformationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.ResultNS;

// Stand-in for the version-neutral data types (IF) of the DRADEVIO OpenAPI SDK's authentication
// library (a device SDK that can't be had here): the settings of a receiving server and the device's
// authentication requests, the application's responses and the device's reports, as 061's
// AuthServerBase reads and fills them. Only the members the callers use.
namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.FunctionVersionNS
{
    // The library's FunctionVersion, which its files import from here, stands in the library's root
    // namespace: files that import the common library's facade too (061's AuthServerBase) then find
    // it there first, not the facade's FunctionVersion.
    internal static class NamespaceMarker { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary
{
    /// <summary>A device function and its version: ApplicationType is the function code ("5" Authentication).</summary>
    public class FunctionVersion
    {
        public string ApplicationType;
        public string Major;
        public string Minor;

        public FunctionVersion Clone()
        {
            return (FunctionVersion)MemberwiseClone();
        }
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.DeviceLoginSettingNS
{
    /// <summary>How the server logs in to the device it answers.</summary>
    public class DeviceLoginSetting
    {
        public string DeviceLock;
        public OperatorInfo OperatorInfo;
    }

    public class OperatorInfo
    {
        public string UserName;
        public string UserPassword;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.LoginUserNS
{
    // Imported by callers; none of its members is called.
    internal static class NamespaceMarker { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.DeviceInformationNS
{
    /// <summary>The device that sends a request or report.</summary>
    public class DeviceInformation
    {
        public string DeviceID;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.ResultNS
{
    /// <summary>Why a request was refused.</summary>
    public class ErrorInfo
    {
        public string Code;
        public string Description;
    }

    /// <summary>The outcome of a request: "Ack", or "Nack" with the error.</summary>
    public class Result
    {
        public string ResultInfo;
        public ErrorInfo ErrorInfo;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common
{
    /// <summary>What every device request and report carries.</summary>
    public abstract class DeviceMessage
    {
        public DeviceInformation DeviceInformation = new DeviceInformation();
    }

    /// <summary>What every response to the device carries.</summary>
    public abstract class ResponseMessage
    {
        public Result Result;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.DeviceCommunicationSettingNS
{
    using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.DeviceLoginSettingNS;
    using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.FunctionVersionNS;

    /// <summary>
    /// The SSL/TLS versions a receiving server accepts. It takes the value of the SDK-wide setting
    /// (CommonLibrary.Facade.SslProtocolType), which the facade hands on without a cast.
    /// </summary>
    public struct SslProtocolType
    {
        public CommonLibrary.Facade.SslProtocolType Value;

        public static implicit operator SslProtocolType(CommonLibrary.Facade.SslProtocolType value)
        {
            return new SslProtocolType { Value = value };
        }
    }

    public class ReceiveSetting
    {
        public int Port;
        public bool Ssl;
        public int Timeout;
        public int KeepAliveTimeout;
        public string CertificateFilePath;
        public bool ClientCertificateRequired;
        public SslProtocolType SslProtocolType;
        public bool UseProxy;
    }

    public class OpenAPIAuthentication
    {
        public string UserName;
        public string Password;
    }

    public class ProtocolVersion
    {
        public string Major;
        public string Minor;
    }

    public class OpenAPIVersion
    {
        public ProtocolVersion ProtocolVersion;
    }

    public class ProxySetting
    {
        public string ProxyAddress;
        public System.Net.ICredentials Credentials;
    }

    public class SendSetting
    {
        public OpenAPIAuthentication OpenAPIAuthentication;
        public int Port;
        public bool Ssl;
        public string CertificateFile;
        public int Timeout;
        public OpenAPIVersion OpenAPIVersion;
        public ProxySetting ProxySetting;
    }

    public class FunctionVersionSetting
    {
        public FunctionVersion FunctionVersion;
    }

    /// <summary>How a server receives from and sends to its devices.</summary>
    public class DeviceCommunicationSetting
    {
        public ReceiveSetting ReceiveSetting;
        public SendSetting SendSetting;
        public FunctionVersionSetting FunctionVersionSetting;
        public DeviceLoginSetting DeviceLoginSetting;
    }

    /// <summary>The function versions of the devices the server answers.</summary>
    public class ReceiveFunctionVersionList : List<FunctionVersion> { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.CommonLibrarySettingNS
{
    public class LogInfo
    {
        public int OutputType;
        public string OutputFolder;
        public int MaxSize;
    }

    public class CommonLibrarySetting
    {
        public LogInfo LogInfo;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetControlDataNS
{
    public class ObtainCondition { public string Keyword; }
    public class ReqGetControlData : DeviceMessage { public ObtainCondition ObtainCondition = new ObtainCondition(); }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetControlDataNS
{
    public class ResGetControlData : ResponseMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqAuthenticateNS
{
    public class AuthenticationDevice { public string BioDataType; }
    public class Screen { public string ID; public string Type; }
    public class AnyParameter { public string ID; public string Value; }

    public class CustomAuthValue { public string ID; }

    /// <summary>
    /// A login: on a screen (Screen with the values entered in its controls; CardType not "0" and
    /// AuthenticationData the card's bytes for a card), or the parameters of an earlier login
    /// (AnyParameterList) for a pull print.
    /// </summary>
    public class ReqAuthenticate : DeviceMessage
    {
        public AuthenticationDevice AuthenticationDevice;
        public Screen Screen;
        public List<AnyParameter> AnyParameterList;
        public List<SequencePanelLibrary.IF.Controls.InputControlValue> InputControlValues;
        public string CardType = "0";
        public byte[] AuthenticationData;
        public SequencePanelLibrary.IF.Screens.PanelLanguage Language;
        public CustomAuthValue CustomAuthValue;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResAuthenticateNS
{
    /// <summary>A login's outcome: the user, whether the login is complete, and what the panel does next.</summary>
    public class ResAuthenticate : ResponseMessage
    {
        public bool Completion;
        public bool Reset;
        public bool ChangeUserRegistrationScreen;
        public DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.UserInfo User;
        public DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.AuthenticationServerInfo AuthenticationServer;
        public IF.Common.AnyParameterListNS.AnyParameterList AnyParameterList;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqConfirmConnectNS
{
    public class ReqConfirmConnect : DeviceMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResConfirmConnectNS
{
    public class ResConfirmConnect : ResponseMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetScreenNS
{
    /// <summary>Type "1" the user registration screen, "2" a control (EventSource) pressed on a screen, "3" a dialog.</summary>
    public class EventInfo { public string Type; }
    public class EventSource { public string ScreenID; public string ControlID; }

    public class ReqGetScreen : DeviceMessage
    {
        public EventInfo EventInfo = new EventInfo();
        public EventSource EventSource = new EventSource();
        public SequencePanelLibrary.IF.Screens.PanelLanguage Language;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetScreenNS
{
    public class ResGetScreen : ResponseMessage { public SequencePanelLibrary.IF.Screens.PanelScreen PanelScreen; }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetDataNS
{
    /// <summary>Type "1" a message screen's text, "2" a custom authentication screen's, "3" the user registration screen's controls, "100" a dialog's.</summary>
    public class Screen { public string ID; public string Type; }

    public class ReqGetData : DeviceMessage
    {
        public Screen Screen = new Screen();
        public SequencePanelLibrary.IF.Screens.PanelLanguage Language;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetDataNS
{
    public class ResGetData : ResponseMessage
    {
        public string Text;
        public List<SequencePanelLibrary.IF.Controls.InputControl> InputControls;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetAccountMapNS
{
    public class ReqGetAccountMap : DeviceMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetAccountMapNS
{
    public class ResGetAccountMap : ResponseMessage { public DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.ChargeSettings.ChargeSettingInfo ChargeSetting; }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetCounterTicketNS
{
    public class ReqestCounterInfo { }
    public class ReqGetCounterTicket : DeviceMessage { public ReqestCounterInfo ReqestCounterInfo; }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetCounterTicketNS
{
    public class ResGetCounterTicket : ResponseMessage
    {
        public DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.CounterTicketInfo CounterTicket;
        public DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.CreditInfo Credit;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetFunctionLimitationNS
{
    public class ReqGetFunctionLimitation : DeviceMessage { public string UserID; }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetFunctionLimitationNS
{
    public class ResGetFunctionLimitation : ResponseMessage { public DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.FunctionLimitationInfo FunctionLimitation; }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetUserConfigurationNS
{
    public class ReqGetUserConfiguration : DeviceMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetUserConfigurationNS
{
    public class ResGetUserConfiguration : ResponseMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqNotifyCounterNS
{
    public class User { public string ID; }
    public class UnitSize { }
    public class SpecialUserCharge { }
    public class FunctionAccount { public SpecialUserCharge SpecialUserCharge; }

    public class Account
    {
        public FunctionAccount Copy;
        public FunctionAccount Print;
        public FunctionAccount Scan;
        public FunctionAccount Fax;
    }

    public class ReqNotifyCounter : DeviceMessage
    {
        public User User = new User();
        /// <summary>The user of a device with large user numbers; null on other devices.</summary>
        public User LargeUser;
        public UnitSize UnitSize;
        public Account Account;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResNotifyCounterNS
{
    public class ResNotifyCounter : ResponseMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqNotifyLogoutNS
{
    public class ReqNotifyLogout : DeviceMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResNotifyLogoutNS
{
    public class ResNotifyLogout : ResponseMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqReturnCounterTicketNS
{
    public class PrintLimitation { }
    public class Rental { public PrintLimitation PrintLimitation; }
    public class CounterTicketTotal { public decimal Return; }
    public class CounterTicket { public Rental Rental = new Rental(); public CounterTicketTotal Total = new CounterTicketTotal(); }
    public class ReqReturnCounterTicket : DeviceMessage { public CounterTicket CounterTicket = new CounterTicket(); }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResReturnCounterTicketNS
{
    public class ResReturnCounterTicket : ResponseMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqSetDefaultApplicationNS
{
    public class ReqSetDefaultApplication : DeviceMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResSetDefaultApplicationNS
{
    public class ResSetDefaultApplication : ResponseMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqSetMyPanelInfoNS
{
    public class ReqSetMyPanelInfo : DeviceMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResSetMyPanelInfoNS
{
    public class ResSetMyPanelInfo : ResponseMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqNotifyScreenDataNS
{
    public class ReqNotifyScreenData : DeviceMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResNotifyScreenDataNS
{
    public class ResNotifyScreenData : ResponseMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptNotifyCloseScreenNS
{
    public class RptNotifyCloseScreen : DeviceMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptAuthenticationStatusNS
{
    /// <summary>The device's authentication status: NotifyTypeResult "1"/"3" combined authentication start/end, "4"/"5" card write start/end.</summary>
    public class RptAuthenticationStatus : DeviceMessage
    {
        public string NotifyTypeResult;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptLogoutNotificationNS
{
    public class RptLogoutNotification : DeviceMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptNotifySMBFBInfoNS
{
    public class RptNotifySMBFBInfo : DeviceMessage { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.AnyParameterListNS
{
    /// <summary>Values the device keeps with a login and sends back with the user's later requests.</summary>
    public class AnyParameterList : List<string> { }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResJobStartNS
{
    // Imported by callers; none of its members is called.
    internal static class NamespaceMarker { }
}
