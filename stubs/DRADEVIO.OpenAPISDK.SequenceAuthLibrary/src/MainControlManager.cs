using System;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DevServices;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.Common.FunctionVersionNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqAuthenticateNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResAuthenticateNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetScreenNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetScreenNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetDataNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetDataNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqConfirmConnectNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResConfirmConnectNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetCounterTicketNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetCounterTicketNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetFunctionLimitationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetFunctionLimitationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetUserConfigurationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetUserConfigurationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.RptNotifyCloseScreenNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqNotifyCounterNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResNotifyCounterNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqReturnCounterTicketNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResReturnCounterTicketNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqSetDefaultApplicationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResSetDefaultApplicationNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ReqGetControlDataNS;
using DRADEVIO.OpenAPISDK.SequenceAuthLibrary.IF.ResGetControlDataNS;

// Stand-in for the core of the DRADEVIO OpenAPI SDK's authentication library (a device SDK that can't
// be had here): MainControlManager receives the devices' authentication requests and reports and raises
// one event for each. It listens on its receive port through CommonLibrary's
// DevServices.DeviceRequestReceivers (HTTP, without SSL), where an MFP of the MFP stand-in
// (stubs/DradevioMfp) posts each request. Only the members the callers (061's AuthServerBase) use.
namespace DRADEVIO.OpenAPISDK.SequenceAuthLibrary
{
    public class AuthenticateEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public ReqAuthenticate Request; public ResAuthenticate Response; }
    public class GetScreenEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public ReqGetScreen Request; public ResGetScreen Response; }
    public class GetDataEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public ReqGetData Request; public ResGetData Response; }
    public class ConfirmConnectEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public ReqConfirmConnect Request; public ResConfirmConnect Response; }
    public class GetCounterTicketEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public ReqGetCounterTicket Request; public ResGetCounterTicket Response; }
    public class GetFunctionLimitationEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public ReqGetFunctionLimitation Request; public ResGetFunctionLimitation Response; }
    public class GetUserConfigurationEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public ReqGetUserConfiguration Request; public ResGetUserConfiguration Response; }
    public class NotifyCloseScreenEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public RptNotifyCloseScreen Report; }
    public class NotifyCounterEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public ReqNotifyCounter Request; public ResNotifyCounter Response; }
    public class ReturnCounterTicketEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public ReqReturnCounterTicket Request; public ResReturnCounterTicket Response; }
    public class SetDefaultApplicationEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public ReqSetDefaultApplication Request; public ResSetDefaultApplication Response; }
    public class GetControlDataEventArgs : EventArgs { public FunctionVersion FunctionVersion; public string IPAddress; public ReqGetControlData Request; public ResGetControlData Response; }

    public delegate void AuthenticateEventHandler(object sender, AuthenticateEventArgs e);
    public delegate void GetScreenEventHandler(object sender, GetScreenEventArgs e);
    public delegate void GetDataEventHandler(object sender, GetDataEventArgs e);
    public delegate void ConfirmConnectEventHandler(object sender, ConfirmConnectEventArgs e);
    public delegate void GetAccountMapEventHandler(object sender, GetAccountMapEventArgs e);
    public delegate void GetCounterTicketEventHandler(object sender, GetCounterTicketEventArgs e);
    public delegate void GetFunctionLimitationEventHandler(object sender, GetFunctionLimitationEventArgs e);
    public delegate void GetUserConfigurationEventHandler(object sender, GetUserConfigurationEventArgs e);
    public delegate void NotifyCloseScreenEventHandler(object sender, NotifyCloseScreenEventArgs e);
    public delegate void NotifyCounterEventHandler(object sender, NotifyCounterEventArgs e);
    public delegate void NotifyLogoutEventHandler(object sender, NotifyLogoutEventArgs e);
    public delegate void ReturnCounterTicketEventHandler(object sender, ReturnCounterTicketEventArgs e);
    public delegate void SetDefaultApplicationEventHandler(object sender, SetDefaultApplicationEventArgs e);
    public delegate void SetMyPanelInfoEventHandler(object sender, SetMyPanelInfoEventArgs e);
    public delegate void AuthenticationStatusEventHandler(object sender, AuthenticationStatusEventArgs e);
    public delegate void GetControlDataEventHandler(object sender, GetControlDataEventArgs e);
    public delegate void LogoutNotificationEventHandler(object sender, LogoutNotificationEventArgs e);
    public delegate void NotifySMBFBInfoEventHandler(object sender, NotifySMBFBInfoEventArgs e);

    /// <summary>The authentication function versions the devices speak (function 5: 2.0, 2.1 and 3.5).</summary>
    public static class FunctionVersionManager
    {
        public enum EnumVersion { Unknown, Authentication2_0, Authentication2_1, Authentication3_5 }

        public static FunctionVersion ToFunctionVersion(EnumVersion version)
        {
            switch (version)
            {
                case EnumVersion.Authentication2_0: return new FunctionVersion { ApplicationType = "5", Major = "2", Minor = "0" };
                case EnumVersion.Authentication2_1: return new FunctionVersion { ApplicationType = "5", Major = "2", Minor = "1" };
                case EnumVersion.Authentication3_5: return new FunctionVersion { ApplicationType = "5", Major = "3", Minor = "5" };
                default: return new FunctionVersion();
            }
        }
    }

    /// <summary>Receives the authentication requests of the device at its address ("_@_ANY_DEVICE_@_" for every one).</summary>
    public class MainControlManager : IDisposable, IDeviceRequestReceiver
    {
        private readonly string m_IPAddress;
        private IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting m_Setting;
        private IF.DeviceCommunicationSettingNS.ReceiveFunctionVersionList m_FunctionVersions;
        private IF.CommonLibrarySettingNS.CommonLibrarySetting m_LogSetting;
        private int m_OpenPort;
        private int m_FunctionType;

        public event AuthenticateEventHandler EventAuthenticate;
        public event GetScreenEventHandler EventGetScreen;
        public event GetDataEventHandler EventGetData;
        public event ConfirmConnectEventHandler EventConfirmConnect;
        public event GetAccountMapEventHandler EventGetAccountMap;
        public event GetCounterTicketEventHandler EventGetCounterTicket;
        public event GetFunctionLimitationEventHandler EventGetFunctionLimitation;
        public event GetUserConfigurationEventHandler EventGetUserConfiguration;
        public event NotifyCloseScreenEventHandler EventNotifyCloseScreen;
        public event NotifyCounterEventHandler EventNotifyCounter;
        public event NotifyLogoutEventHandler EventNotifyLogout;
        public event ReturnCounterTicketEventHandler EventReturnCounterTicket;
        public event SetDefaultApplicationEventHandler EventSetDefaultApplication;
        public event SetMyPanelInfoEventHandler EventSetMyPanelInfo;
        public event AuthenticationStatusEventHandler EventAuthenticationStatus;
        public event GetControlDataEventHandler EventGetControlData;
        public event LogoutNotificationEventHandler EventLogoutNotification;
        public event NotifySMBFBInfoEventHandler EventNotifySMBFBInfo;

        public bool IsStartingReceiveEvent { get; private set; }

        public MainControlManager(string ipAddress)
        {
            m_IPAddress = ipAddress;
        }

        public void InitCommonLibrarySetting(IF.CommonLibrarySettingNS.CommonLibrarySetting setting)
        {
            m_LogSetting = setting;
        }

        public void InitDeviceCommunicationSetting(IF.DeviceCommunicationSettingNS.DeviceCommunicationSetting setting, IF.DeviceCommunicationSettingNS.ReceiveFunctionVersionList functionVersions)
        {
            m_Setting = setting;
            m_FunctionVersions = functionVersions;
        }

        /// <summary>Opens the receive port for the function of the setting; a port already taken throws.</summary>
        public void StartReceiveEventControl()
        {
            if (IsStartingReceiveEvent)
                return;
            m_FunctionType = Convert.ToInt32(m_Setting.FunctionVersionSetting.FunctionVersion.ApplicationType);
            DeviceRequestReceivers.Open(m_Setting.ReceiveSetting.Port, m_FunctionType, this);
            m_OpenPort = m_Setting.ReceiveSetting.Port;
            IsStartingReceiveEvent = true;
        }

        public void StopReceiveEventControl()
        {
            if (!IsStartingReceiveEvent)
                return;
            DeviceRequestReceivers.Close(m_OpenPort, m_FunctionType, this);
            IsStartingReceiveEvent = false;
        }

        public void Dispose()
        {
            StopReceiveEventControl();
        }

        /// <summary>The event data of a device request or report by its name (Authenticate, NotifyLogout...), or null.</summary>
        public EventArgs CreateRequest(string name)
        {
            Type type = typeof(MainControlManager).Assembly.GetType(typeof(MainControlManager).Namespace + "." + name + "EventArgs");
            return type == null || type.GetField("FunctionVersion") == null ? null : (EventArgs)Activator.CreateInstance(type);
        }

        /// <summary>
        /// A device's request or report arriving: accepted from the served device in a function version the
        /// server receives, and raised as its event. False when the manager does not take it.
        /// </summary>
        public bool Receive(EventArgs e)
        {
            FunctionVersion version = (FunctionVersion)e.GetType().GetField("FunctionVersion").GetValue(e);
            string ipAddress = (string)e.GetType().GetField("IPAddress").GetValue(e);
            if (!IsStartingReceiveEvent || (m_IPAddress != "_@_ANY_DEVICE_@_" && m_IPAddress != ipAddress)
                || version == null || !m_FunctionVersions.Exists(v => v.ApplicationType == version.ApplicationType && v.Major == version.Major && v.Minor == version.Minor))
                return false;
            Delegate handler = HandlerOf(e);
            if (handler == null)
                return false;
            try
            {
                handler.DynamicInvoke(this, e);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
            return true;
        }

        private Delegate HandlerOf(EventArgs e)
        {
            if (e is AuthenticateEventArgs) return EventAuthenticate;
            if (e is GetScreenEventArgs) return EventGetScreen;
            if (e is GetDataEventArgs) return EventGetData;
            if (e is ConfirmConnectEventArgs) return EventConfirmConnect;
            if (e is GetAccountMapEventArgs) return EventGetAccountMap;
            if (e is GetCounterTicketEventArgs) return EventGetCounterTicket;
            if (e is GetFunctionLimitationEventArgs) return EventGetFunctionLimitation;
            if (e is GetUserConfigurationEventArgs) return EventGetUserConfiguration;
            if (e is NotifyCloseScreenEventArgs) return EventNotifyCloseScreen;
            if (e is NotifyCounterEventArgs) return EventNotifyCounter;
            if (e is NotifyLogoutEventArgs) return EventNotifyLogout;
            if (e is ReturnCounterTicketEventArgs) return EventReturnCounterTicket;
            if (e is SetDefaultApplicationEventArgs) return EventSetDefaultApplication;
            if (e is SetMyPanelInfoEventArgs) return EventSetMyPanelInfo;
            if (e is AuthenticationStatusEventArgs) return EventAuthenticationStatus;
            if (e is GetControlDataEventArgs) return EventGetControlData;
            if (e is LogoutNotificationEventArgs) return EventLogoutNotification;
            if (e is NotifySMBFBInfoEventArgs) return EventNotifySMBFBInfo;
            return null;
        }
    }
}
