/*
 * Supplies the event args, the answers and the per-MFP settings that the authentication server
 * raises and sends. Every request's event args take the sender's address, the device ID, the
 * function version (converted by From, null stays null), the request, the settings and a new empty
 * response for the handler to fill. An answer becomes the device response through ToRes: Ack when
 * Result is true, otherwise a Nack ApplicationError carrying ErrorMessage. Each subclass then
 * copies its own fields onto that response, but a BaseObject the handler sets is sent instead. The
 * settings come from the attributes of an XML file's root element, and CanLoad returns false
 * instead of throwing on any unreadable file.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.ResultNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqAuthenticateNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResAuthenticateNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetScreenNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetScreenNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetDataNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetDataNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqConfirmConnectNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResConfirmConnectNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetAccountMapNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetAccountMapNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetCounterTicketNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetCounterTicketNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetFunctionLimitationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetFunctionLimitationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetUserConfigurationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetUserConfigurationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptNotifyCloseScreenNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqNotifyCounterNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResNotifyCounterNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqNotifyLogoutNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResNotifyLogoutNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqReturnCounterTicketNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResReturnCounterTicketNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqSetDefaultApplicationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResSetDefaultApplicationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqSetMyPanelInfoNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResSetMyPanelInfoNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetControlDataNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetControlDataNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptAuthenticationStatusNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptLogoutNotificationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptNotifySMBFBInfoNS;

// Stand-in for the rest of the facade of the DRADEVIO OpenAPI SDK's authentication library (a device
// SDK that can't be had here), around 061's AuthServerBase: the event args it raises for each device
// request or report, the application's answers and their conversion to the device response, and the
// per-MFP application settings it loads from XML files. Only the members the callers use.
//
// Four event-args names are also the pull-print facade's (SelectionListItemsRequest, PanelDialogRequest,
// PanelDialogItemsRequest, PanelDialogClose), and a caller may import both facades in one file. So these
// four stand in the library's root namespace, which AuthServerBase sees as its enclosing namespace and
// such a caller does not import.
namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary
{
    using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade;

    public class SelectionListItemsRequestEventArgs : AuthDevRequestEventArgs<ReqGetControlData, GetControlDataResponse>
    { public SelectionListItemsRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetControlData r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }

    public class PanelDialogRequestEventArgs : AuthDevRequestEventArgs<ReqGetScreen, GetScreenResponse>
    { public PanelDialogRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetScreen r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }

    public class PanelDialogItemsRequestEventArgs : AuthDevRequestEventArgs<ReqGetData, GetDataResponse>
    { public PanelDialogItemsRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetData r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }

    public class PanelDialogCloseEventArgs : AuthDevReportEventArgs
    {
        public RptNotifyCloseScreen Report;
        public PanelDialogCloseEventArgs(string ip, string id, FunctionVersion v, RptNotifyCloseScreen r, AuthApplicationSettingInfo s) : base(ip, id, v, s) { Report = r; }
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade
{
    /// <summary>The function and version of an application's settings or of a device's request.</summary>
    public class AuthApplicationFunctionVersion
    {
        public ApplicationType ApplicationType;
        public int Major;
        public int Minor;

        internal static AuthApplicationFunctionVersion From(FunctionVersion version)
        {
            return version == null ? null : new AuthApplicationFunctionVersion
            {
                ApplicationType = (ApplicationType)Convert.ToInt32(version.ApplicationType), Major = Convert.ToInt32(version.Major), Minor = Convert.ToInt32(version.Minor)
            };
        }
    }

    /// <summary>
    /// The settings of the authentication application for one MFP, as saved in an XML file:
    /// &lt;AuthApplicationSettingInfo MFPIPAddress=".." EnableAuthentication="true" ApplicationType="5" Major="2" Minor="0"/&gt;.
    /// </summary>
    public class AuthApplicationSettingInfo
    {
        public string MFPIPAddress;
        public bool EnableAuthentication;
        public AuthApplicationFunctionVersion FunctionVersion;

        /// <summary>True when the file holds such settings.</summary>
        public bool CanLoad(string path)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(path))
                    return reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "AuthApplicationSettingInfo";
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Load(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlElement root = doc.DocumentElement;
            MFPIPAddress = root.GetAttribute("MFPIPAddress");
            EnableAuthentication = XmlConvert.ToBoolean(root.GetAttribute("EnableAuthentication"));
            FunctionVersion = new AuthApplicationFunctionVersion
            {
                ApplicationType = (ApplicationType)Convert.ToInt32(root.GetAttribute("ApplicationType")),
                Major = Convert.ToInt32(root.GetAttribute("Major")),
                Minor = Convert.ToInt32(root.GetAttribute("Minor"))
            };
        }
    }

    public class AuthApplicationSettingInfoCollection : List<AuthApplicationSettingInfo> { }

    /// <summary>The application's answer to a device request: accepted or not, and why not.</summary>
    public class AuthDevResponse
    {
        public bool Result;
        public string ErrorMessage = string.Empty;

        /// <summary>The refusal the device gets for an application error.</summary>
        public static IF.Common.ResultNS.Result GetNackResultByApplicationError(string description)
        {
            return new IF.Common.ResultNS.Result { ResultInfo = "Nack", ErrorInfo = new ErrorInfo { Code = "ApplicationError", Description = description } };
        }
    }

    /// <summary>An answer that becomes the device response TRes; BaseObject, when the handler sets it, is sent as it is.</summary>
    public class AuthDevResponse<TRes> : AuthDevResponse where TRes : ResponseMessage, new()
    {
        public TRes BaseObject;

        protected virtual TRes ToRes()
        {
            TRes response = new TRes();
            response.Result = Result ? new IF.Common.ResultNS.Result { ResultInfo = "Ack" } : GetNackResultByApplicationError(ErrorMessage);
            return response;
        }
    }

    public class GetControlDataResponse : AuthDevResponse<ResGetControlData> { public ResGetControlData ToResGetControlData() { return ToRes(); } }
    /// <summary>A login's answer: the user (with the limits of the functions and the credit), and what the panel does next.</summary>
    public class AuthenticateResponse : AuthDevResponse<ResAuthenticate>
    {
        public bool Completion;
        public bool Reset;
        public bool ChangeUserRegistrationScreen;
        public UserInfo User;
        public AuthenticationServerInfo AuthenticationServer = new AuthenticationServerInfo();

        public ResAuthenticate ToResAuthenticate() { return ToRes(); }

        protected override ResAuthenticate ToRes()
        {
            ResAuthenticate response = base.ToRes();
            response.Completion = Completion;
            response.Reset = Reset;
            response.ChangeUserRegistrationScreen = ChangeUserRegistrationScreen;
            response.User = User;
            response.AuthenticationServer = AuthenticationServer;
            return response;
        }

        /// <summary>Takes a device response the application made from this one: it is the answer sent.</summary>
        public void Parse(ResAuthenticate response)
        {
            BaseObject = response;
        }
    }
    public class ConfirmConnectResponse : AuthDevResponse<ResConfirmConnect> { public ResConfirmConnect ToResConfirmConnect() { return ToRes(); } }
    public class GetScreenResponse : AuthDevResponse<ResGetScreen> { public ResGetScreen ToResGetScreen() { return ToRes(); } }
    public class GetDataResponse : AuthDevResponse<ResGetData> { public ResGetData ToResGetData() { return ToRes(); } }
    public class GetAccountMapResponse : AuthDevResponse<ResGetAccountMap>
    {
        public ChargeSettings.ChargeSettingInfo ChargeSetting;
        public ResGetAccountMap ToResGetAccountMap() { return ToRes(); }
        protected override ResGetAccountMap ToRes() { ResGetAccountMap response = base.ToRes(); response.ChargeSetting = ChargeSetting; return response; }
    }

    public class GetCounterTicketResponse : AuthDevResponse<ResGetCounterTicket>
    {
        public CounterTicketInfo CounterTicket;
        public CreditInfo Credit;
        public ResGetCounterTicket ToResGetCounterTicket() { return ToRes(); }

        protected override ResGetCounterTicket ToRes()
        {
            ResGetCounterTicket response = base.ToRes();
            response.CounterTicket = CounterTicket;
            response.Credit = Credit;
            return response;
        }
    }

    public class FunctionLimitationResponse : AuthDevResponse<ResGetFunctionLimitation>
    {
        public FunctionLimitationInfo FunctionLimitation;
        public ResGetFunctionLimitation ToResFunctionLimitation() { return ToRes(); }
        protected override ResGetFunctionLimitation ToRes() { ResGetFunctionLimitation response = base.ToRes(); response.FunctionLimitation = FunctionLimitation; return response; }
    }
    public class GetUserConfigurationResponse : AuthDevResponse<ResGetUserConfiguration> { public ResGetUserConfiguration ToResGetUserConfiguration() { return ToRes(); } }
    public class NotifyCounterResponse : AuthDevResponse<ResNotifyCounter> { public ResNotifyCounter ToResNotifyCounter() { return ToRes(); } }
    public class NotifyLogoutResponse : AuthDevResponse<ResNotifyLogout> { public ResNotifyLogout ToResNotifyLogout() { return ToRes(); } }
    public class ReturnCounterTicketResponse : AuthDevResponse<ResReturnCounterTicket> { public ResReturnCounterTicket ToResReturnCounterTicket() { return ToRes(); } }
    public class SetDefaultApplicationResponse : AuthDevResponse<ResSetDefaultApplication> { public ResSetDefaultApplication ToResSetDefaultApplication() { return ToRes(); } }
    public class SetMyPanelInfoResponse : AuthDevResponse<ResSetMyPanelInfo> { public ResSetMyPanelInfo ToResSetMyPanelInfo() { return ToRes(); } }

    /// <summary>A device request as the facade raises it: who sent it, in which function version, and the answer to fill.</summary>
    public class AuthDevRequestEventArgs<TRequest, TResponse> : EventArgs where TResponse : new()
    {
        public string IPAddress;
        public string DeviceID;
        public AuthApplicationFunctionVersion FunctionVersion;
        public TRequest Request;
        public TResponse Response = new TResponse();
        public AuthApplicationSettingInfo ApplicationSettingInfo;

        public AuthDevRequestEventArgs(string ipAddress, string deviceID, FunctionVersion functionVersion, TRequest request, AuthApplicationSettingInfo applicationSettingInfo)
        {
            IPAddress = ipAddress;
            DeviceID = deviceID;
            FunctionVersion = AuthApplicationFunctionVersion.From(functionVersion);
            Request = request;
            ApplicationSettingInfo = applicationSettingInfo;
        }
    }

    /// <summary>A device report as the facade raises it; reports take no answer.</summary>
    public class AuthDevReportEventArgs : EventArgs
    {
        public string IPAddress;
        public string DeviceID;
        public AuthApplicationFunctionVersion FunctionVersion;
        public AuthApplicationSettingInfo ApplicationSettingInfo;

        public AuthDevReportEventArgs(string ipAddress, string deviceID, FunctionVersion functionVersion, AuthApplicationSettingInfo applicationSettingInfo)
        {
            IPAddress = ipAddress;
            DeviceID = deviceID;
            FunctionVersion = AuthApplicationFunctionVersion.From(functionVersion);
            ApplicationSettingInfo = applicationSettingInfo;
        }
    }

    /// <summary>An authentication status report of the device.</summary>
    public class AuthenticationStatusReportEventArgs : AuthDevReportEventArgs
    {
        public AuthenticationStatusNotifyReport Report;

        public AuthenticationStatusReportEventArgs(string ip, string id, FunctionVersion v, RptAuthenticationStatus r, AuthApplicationSettingInfo s) : base(ip, id, v, s)
        {
            Report = new AuthenticationStatusNotifyReport(r);
        }
    }

    public class SearchSelectionListItemsRequestEventArgs : AuthDevRequestEventArgs<ReqGetControlData, GetControlDataResponse>
    { public SearchSelectionListItemsRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetControlData r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    /// <summary>A pull print's login: the parameters the device kept with the user's earlier login.</summary>
    public class UserAuthenticateWithPullPrintEventArgs : AuthDevRequestEventArgs<ReqAuthenticate, AuthenticateResponse>
    {
        public new PullPrintAuthenticateRequest Request;
        public UserAuthenticateWithPullPrintEventArgs(string ip, string id, FunctionVersion v, ReqAuthenticate r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { Request = new PullPrintAuthenticateRequest(r); }
    }

    public class PullPrintAuthenticateRequest
    {
        public ReqAuthenticate BaseObject;
        public List<string> AuthenticationParameters;

        public PullPrintAuthenticateRequest(ReqAuthenticate request)
        {
            BaseObject = request;
            AuthenticationParameters = request.AnyParameterList == null ? new List<string>() : request.AnyParameterList.ConvertAll(p => p.Value);
        }
    }
    public class UserBiometricDataRegistrationEventArgs : AuthDevRequestEventArgs<ReqAuthenticate, AuthenticateResponse>
    {
        public ApplicationType ApplicationType;
        public UserBiometricDataRegistrationEventArgs(string ip, string id, FunctionVersion v, ReqAuthenticate r, AuthApplicationSettingInfo s, ApplicationType t) : base(ip, id, v, r, s) { ApplicationType = t; }
    }
    public class DeviceConnectConfirmEventArgs : AuthDevRequestEventArgs<ReqConfirmConnect, ConfirmConnectResponse>
    { public DeviceConnectConfirmEventArgs(string ip, string id, FunctionVersion v, ReqConfirmConnect r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class ChargeSettingRequestEventArgs : AuthDevRequestEventArgs<ReqGetAccountMap, GetAccountMapResponse>
    { public ChargeSettingRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetAccountMap r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class CounterTicketRequestEventArgs : AuthDevRequestEventArgs<ReqGetCounterTicket, GetCounterTicketResponse>
    { public CounterTicketRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetCounterTicket r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class CreditRequestEventArgs : AuthDevRequestEventArgs<ReqGetCounterTicket, GetCounterTicketResponse>
    { public CreditRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetCounterTicket r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class FunctionLimitationRequestEventArgs : AuthDevRequestEventArgs<ReqGetFunctionLimitation, FunctionLimitationResponse>
    { public FunctionLimitationRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetFunctionLimitation r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class StartupRequestEventArgs : AuthDevRequestEventArgs<ReqGetUserConfiguration, GetUserConfigurationResponse>
    { public StartupRequestEventArgs(string ip, string id, FunctionVersion v, ReqGetUserConfiguration r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class CounterNotifyEvetArgs : AuthDevRequestEventArgs<ReqNotifyCounter, NotifyCounterResponse>
    { public CounterNotifyEvetArgs(string ip, string id, FunctionVersion v, ReqNotifyCounter r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class SpecialUserCounterNotifyEvetArgs : AuthDevRequestEventArgs<ReqNotifyCounter, NotifyCounterResponse>
    { public SpecialUserCounterNotifyEvetArgs(string ip, string id, FunctionVersion v, ReqNotifyCounter r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class ChargeNotifyEventArgs : AuthDevRequestEventArgs<ReqNotifyCounter, NotifyCounterResponse>
    { public ChargeNotifyEventArgs(string ip, string id, FunctionVersion v, ReqNotifyCounter r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class SpecialUserChargeNotifyEventArgs : AuthDevRequestEventArgs<ReqNotifyCounter, NotifyCounterResponse>
    { public SpecialUserChargeNotifyEventArgs(string ip, string id, FunctionVersion v, ReqNotifyCounter r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class LogoutNotifyEventArgs : AuthDevRequestEventArgs<ReqNotifyLogout, NotifyLogoutResponse>
    { public LogoutNotifyEventArgs(string ip, string id, FunctionVersion v, ReqNotifyLogout r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class CounterTicketReturnEventArgs : AuthDevRequestEventArgs<ReqReturnCounterTicket, ReturnCounterTicketResponse>
    { public CounterTicketReturnEventArgs(string ip, string id, FunctionVersion v, ReqReturnCounterTicket r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class CreditReturnEventArgs : AuthDevRequestEventArgs<ReqReturnCounterTicket, ReturnCounterTicketResponse>
    { public CreditReturnEventArgs(string ip, string id, FunctionVersion v, ReqReturnCounterTicket r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class DefaultApplicationChangeEventArgs : AuthDevRequestEventArgs<ReqSetDefaultApplication, SetDefaultApplicationResponse>
    { public DefaultApplicationChangeEventArgs(string ip, string id, FunctionVersion v, ReqSetDefaultApplication r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class MyPanelChangeEventArgs : AuthDevRequestEventArgs<ReqSetMyPanelInfo, SetMyPanelInfoResponse>
    { public MyPanelChangeEventArgs(string ip, string id, FunctionVersion v, ReqSetMyPanelInfo r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class CardWriteEndNotifyEventArgs : AuthenticationStatusReportEventArgs
    { public CardWriteEndNotifyEventArgs(string ip, string id, FunctionVersion v, RptAuthenticationStatus r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class CardWriteStartNotifyEventArgs : AuthenticationStatusReportEventArgs
    { public CardWriteStartNotifyEventArgs(string ip, string id, FunctionVersion v, RptAuthenticationStatus r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class CombinedAuthenticationEndNotifyEventArgs : AuthenticationStatusReportEventArgs
    { public CombinedAuthenticationEndNotifyEventArgs(string ip, string id, FunctionVersion v, RptAuthenticationStatus r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class CombinedAuthenticationStartNotifyEventArgs : AuthenticationStatusReportEventArgs
    { public CombinedAuthenticationStartNotifyEventArgs(string ip, string id, FunctionVersion v, RptAuthenticationStatus r, AuthApplicationSettingInfo s) : base(ip, id, v, r, s) { } }
    public class LogoutMethodNotificationEventArgs : AuthDevReportEventArgs
    {
        public RptLogoutNotification Report;
        public LogoutMethodNotificationEventArgs(string ip, string id, FunctionVersion v, RptLogoutNotification r, AuthApplicationSettingInfo s) : base(ip, id, v, s) { Report = r; }
    }
    public class SMBFBInfoNotificationEventArgs : AuthDevReportEventArgs
    {
        public RptNotifySMBFBInfo Report;
        public SMBFBInfoNotificationEventArgs(string ip, string id, FunctionVersion v, RptNotifySMBFBInfo r, AuthApplicationSettingInfo s) : base(ip, id, v, s) { Report = r; }
    }

    public delegate void SelectionListItemsRequestEventHandler(object sender, SelectionListItemsRequestEventArgs e);
    public delegate void SearchSelectionListItemsRequestEventHandler(object sender, SearchSelectionListItemsRequestEventArgs e);
    public delegate void UserAuthenticateWithPullPrintEventHandler(object sender, UserAuthenticateWithPullPrintEventArgs e);
    public delegate void PanelDialogRequestEventHandler(object sender, PanelDialogRequestEventArgs e);
    public delegate void PanelDialogItemsRequestEventHandler(object sender, PanelDialogItemsRequestEventArgs e);
    public delegate void DeviceConnectConfirmEventHandler(object sender, DeviceConnectConfirmEventArgs e);
    public delegate void FunctionLimitationRequestEventHandler(object sender, FunctionLimitationRequestEventArgs e);
    public delegate void CounterTicketRequestEventHandler(object sender, CounterTicketRequestEventArgs e);
    public delegate void CreditRequestEventHandler(object sender, CreditRequestEventArgs e);
    public delegate void CounterTicketReturnEventHandler(object sender, CounterTicketReturnEventArgs e);
    public delegate void CreditReturnEventHandler(object sender, CreditReturnEventArgs e);
    public delegate void CounterNotifyEventHandler(object sender, CounterNotifyEvetArgs e);
    public delegate void SpecialUserCounterNotifyEventHandler(object sender, SpecialUserCounterNotifyEvetArgs e);
    public delegate void ChargeNotifyEventHandler(object sender, ChargeNotifyEventArgs e);
    public delegate void SpecialUserChargeNotifyEventHandler(object sender, SpecialUserChargeNotifyEventArgs e);
    public delegate void StartupRequestEventHandler(object sender, StartupRequestEventArgs e);
    public delegate void DefaultApplicationChangeEventHandler(object sender, DefaultApplicationChangeEventArgs e);
    public delegate void MyPanelChangeEventHandler(object sender, MyPanelChangeEventArgs e);
    public delegate void LogoutNotifyEventHandler(object sender, LogoutNotifyEventArgs e);
    public delegate void ChargeSettingRequestEventHandler(object sender, ChargeSettingRequestEventArgs e);
    public delegate void PanelDialogCloseEventHandler(object sender, PanelDialogCloseEventArgs e);
    public delegate void CardWriteEndNotifyEventHandler(object sender, CardWriteEndNotifyEventArgs e);
    public delegate void CardWriteStartNotifyEventHandler(object sender, CardWriteStartNotifyEventArgs e);
    public delegate void CombinedAuthenticationEndNotifyEventHandler(object sender, CombinedAuthenticationEndNotifyEventArgs e);
    public delegate void CombinedAuthenticationStartNotifyEventHandler(object sender, CombinedAuthenticationStartNotifyEventArgs e);
    public delegate void UserBiometricDataRegistrationEventHandler(object sender, UserBiometricDataRegistrationEventArgs e);
    public delegate void LogoutMethodNotificationEventHandler(object sender, LogoutMethodNotificationEventArgs e);
    public delegate void SMBFBInfoEventHandler(object sender, SMBFBInfoNotificationEventArgs e);
}

namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary.Facade.DevRequests
{
    /// <summary>An authentication status report of the device, as the application reads it.</summary>
    public class AuthenticationStatusNotifyReport
    {
        public string NotifyTypeResult;
        public string DeviceID;

        public AuthenticationStatusNotifyReport(RptAuthenticationStatus report)
        {
            Parse(report);
        }

        public void Parse(RptAuthenticationStatus source)
        {
            NotifyTypeResult = source.NotifyTypeResult;
            DeviceID = source.DeviceInformation == null ? null : source.DeviceInformation.DeviceID;
        }

        public RptAuthenticationStatus ToRptAuthenticationStatus()
        {
            RptAuthenticationStatus report = new RptAuthenticationStatus { NotifyTypeResult = NotifyTypeResult };
            report.DeviceInformation.DeviceID = DeviceID;
            return report;
        }
    }
}
