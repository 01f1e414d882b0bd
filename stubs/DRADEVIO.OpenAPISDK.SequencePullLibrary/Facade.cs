using System;
using System.Collections.Generic;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DevServices;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.DevRequests;
using DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.PrintSettings;

// Stand-in for the facade of the DRADEVIO OpenAPI SDK's pull-print library (a device SDK that can't be
// had here): the pull-print servers an application starts, whose events the MFP panel raises during a
// session, and what the application answers. A started server receives on its port through
// CommonLibrary's DevServices.DeviceRequestReceivers, where the panel of an MFP of the MFP stand-in
// (stubs/DradevioMfp) posts each request over HTTP (without SSL). A request with no handler is refused as
// the SDK does ("The event handler is not registered").
// Only the members the callers use.
namespace DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade
{
    /// <summary>Who accepts the users of a pull-print application: the MFP itself or the application.</summary>
    public enum ApplicationAuthenticationType { Device, Application }

    /// <summary>How the pull-print application is set up on the MFP that sends the request.</summary>
    public class PullApplicationSettingInfo
    {
        public string MFPIPAddress;
        public ApplicationAuthenticationType AuthenticationType;
    }

    /// <summary>A user of a pull-print session.</summary>
    public class PullPrintUser
    {
        public string UserID;
        public string UserName;

        public PullPrintUser(string userID)
        {
            UserID = userID;
        }
    }

    /// <summary>The application's answer to a device request: accepted or not, and the message the panel shows.</summary>
    public class PullDevResponse
    {
        public bool Result;
        public string ErrorMessage = string.Empty;
    }

    public class PanelScreenResponse : PullDevResponse { public PanelScreen PanelScreen; }
    public class AuthenticationScreenItemsResponse : PullDevResponse { public List<InputControl> InputControls = new List<InputControl>(); }
    public class ApplicationAuthenticateResponse : PullDevResponse { public string UserID; public string UserName; }
    public class PrintSettingResponse : PullDevResponse { public PrintSetting PrintSetting = new PrintSetting(); }
    public class MessageScreenItemsResponse : PullDevResponse { public string Text; }
    public class JobStartResponse : PullDevResponse { public string JobStartMessage; }

    public class ServerStatusScreenItemsResponse : PullDevResponse { public string Text; public bool PollingEnd; }
    public class BitmapScreenItemsResponse : PullDevResponse { public string Text; public System.IO.Stream FileStream; }

    public class SelectionListItemsResponse : PullDevResponse
    {
        public bool Ended;
        public int TotalLength;
        public List<Selection> Selections = new List<Selection>();
    }

    /// <summary>How a job the panel started from a document ended.</summary>
    public enum JobStatusType { Started, Finished, Cancelled }

    public class JobStatusReport
    {
        public string DriverJobID;
        public JobStatusType Status;
    }

    public class SendToRawRequestData
    {
        public string FileName;
    }

    public class PrintObjectScreenItemsResponse : PullDevResponse
    {
        public bool Ended;
        public int TotalLength;
        public List<PrintObject> PrintObjects = new List<PrintObject>();
    }

    /// <summary>A device request: the MFP's address, what it asks and the answer the handler fills.</summary>
    public class PullDevRequestEventArgs<TRequest, TResponse> : EventArgs where TRequest : PullDevRequest, new() where TResponse : PullDevResponse, new()
    {
        public string IPAddress;
        public PullApplicationSettingInfo ApplicationSettingInfo;
        public TRequest Request = new TRequest();
        public TResponse Response = new TResponse();
    }

    public class SessionBeginEventArgs : PullDevRequestEventArgs<PullDevRequest, PullDevResponse> { }
    public class SessionEndEventArgs : PullDevRequestEventArgs<PullDevRequest, PullDevResponse> { }
    public class InitialPanelScreenRequestEventArgs : PullDevRequestEventArgs<InitialPanelScreenRequestData, PanelScreenResponse> { }
    public class AuthenticationScreenItemsRequestEventArgs : PullDevRequestEventArgs<ScreenItemsRequestData, AuthenticationScreenItemsResponse> { }
    public class ApplicationAuthenticateEventArgs : PullDevRequestEventArgs<ApplicationAuthenticateRequestData, ApplicationAuthenticateResponse> { }
    public class ApplicationAuthenticateWithScreenEventArgs : PullDevRequestEventArgs<ApplicationAuthenticateWithScreenRequestData, ApplicationAuthenticateResponse> { }
    public class PrintSettingRequestEventArgs : PullDevRequestEventArgs<PullDevRequest, PrintSettingResponse> { }
    public class PrintLimitNotifyEventArgs : PullDevRequestEventArgs<PullDevRequest, PullDevResponse> { }
    public class PanelScreenRequestEventArgs : PullDevRequestEventArgs<PanelScreenRequestData, PanelScreenResponse> { }
    public class DirectoryScreenItemsRequestEventArgs : PullDevRequestEventArgs<ScreenItemsRequestData, PullDevResponse> { }
    public class PrintObjectScreenItemsRequestEventArgs : PullDevRequestEventArgs<ScreenItemsRequestData, PrintObjectScreenItemsResponse> { }
    public class MessageScreenItemsRequestEventArgs : PullDevRequestEventArgs<ScreenItemsRequestData, MessageScreenItemsResponse> { }
    public class JobStartEventArgs : PullDevRequestEventArgs<JobStartRequestData, JobStartResponse> { }
    public class JobStartWithBrowserEventArgs : PullDevRequestEventArgs<JobStartRequestData, JobStartResponse> { }
    public class SendToRawResultEventArgs : PullDevRequestEventArgs<PullDevRequest, PullDevResponse> { public string DriverJobID; public SendToRawRequestData SendToRawRequest = new SendToRawRequestData(); }
    public class JobStatusNotifyEventArgs : PullDevRequestEventArgs<PullDevRequest, PullDevResponse> { public JobStatusReport Report = new JobStatusReport(); }
    public class BitmapScreenItemsRequestEventArgs : PullDevRequestEventArgs<ScreenItemsRequestData, BitmapScreenItemsResponse> { }
    public class CustomSettingScreenItemsRequestEventArgs : PullDevRequestEventArgs<ScreenItemsRequestData, AuthenticationScreenItemsResponse> { }
    public class InputControlValidateEventArgs : PullDevRequestEventArgs<PullDevRequest, PullDevResponse> { }
    public class PanelScreenValidateEventArgs : PullDevRequestEventArgs<PullDevRequest, PullDevResponse> { }
    public class PanelDialogRequestEventArgs : PullDevRequestEventArgs<PanelScreenRequestData, PullDevResponse> { }
    public class PanelDialogItemsRequestEventArgs : PullDevRequestEventArgs<ScreenItemsRequestData, PullDevResponse> { }
    public class PrintObjectDeleteEventArgs : PullDevRequestEventArgs<PrintObjectDeleteRequestData, PullDevResponse> { }
    public class ServerStatusScreenItemsRequestEventArgs : PullDevRequestEventArgs<ScreenItemsRequestData, ServerStatusScreenItemsResponse> { }
    public class SelectionListItemsRequestEventArgs : PullDevRequestEventArgs<ScreenItemsRequestData, SelectionListItemsResponse> { }
    public class PrintSettingScreenCloseEventArgs : PullDevRequestEventArgs<PullDevRequest, PullDevResponse> { }
    public class JobStartConfirmEventArgs : PullDevRequestEventArgs<PullDevRequest, PullDevResponse> { }
    public class StartJobResponseEventArgs : PullDevRequestEventArgs<PullDevRequest, PullDevResponse> { }

    /// <summary>The panel's report that a dialog closed, by the user's button or by force.</summary>
    public class PanelDialogCloseEventArgs : EventArgs
    {
        public string IPAddress;
        public PanelDialogCloseReport Report = new PanelDialogCloseReport();
    }

    public delegate void SessionBeginEventHandler(object sender, SessionBeginEventArgs e);
    public delegate void SessionEndEventHandler(object sender, SessionEndEventArgs e);
    public delegate void InitialPanelScreenRequestEventHandler(object sender, InitialPanelScreenRequestEventArgs e);
    public delegate void AuthenticationScreenItemsRequestEventHandler(object sender, AuthenticationScreenItemsRequestEventArgs e);
    public delegate void ApplicationAuthenticateEventHandler(object sender, ApplicationAuthenticateEventArgs e);
    public delegate void ApplicationAuthenticateWithScreenEventHandler(object sender, ApplicationAuthenticateWithScreenEventArgs e);
    public delegate void PrintSettingRequestEventHandler(object sender, PrintSettingRequestEventArgs e);
    public delegate void PrintLimitNotifyEventHandler(object sender, PrintLimitNotifyEventArgs e);
    public delegate void PanelScreenRequestEventHandler(object sender, PanelScreenRequestEventArgs e);
    public delegate void DirectoryScreenItemsRequestEventHandler(object sender, DirectoryScreenItemsRequestEventArgs e);
    public delegate void PrintObjectScreenItemsRequestEventHandler(object sender, PrintObjectScreenItemsRequestEventArgs e);
    public delegate void MessageScreenItemsRequestEventHandler(object sender, MessageScreenItemsRequestEventArgs e);
    public delegate void JobStartEventHandler(object sender, JobStartEventArgs e);
    public delegate void JobStartWithBrowserEventHandler(object sender, JobStartWithBrowserEventArgs e);
    public delegate void SendToRawResultEventHandler(object sender, SendToRawResultEventArgs e);
    public delegate void JobStatusNotifyEventHandler(object sender, JobStatusNotifyEventArgs e);
    public delegate void BitmapScreenItemsRequestEventHandler(object sender, BitmapScreenItemsRequestEventArgs e);
    public delegate void CustomSettingScreenItemsRequestEventHandler(object sender, CustomSettingScreenItemsRequestEventArgs e);
    public delegate void InputControlValidateEventHandler(object sender, InputControlValidateEventArgs e);
    public delegate void PanelScreenValidateEventHandler(object sender, PanelScreenValidateEventArgs e);
    public delegate void PanelDialogRequestEventHandler(object sender, PanelDialogRequestEventArgs e);
    public delegate void PanelDialogItemsRequestEventHandler(object sender, PanelDialogItemsRequestEventArgs e);
    public delegate void PanelDialogCloseEventHandler(object sender, PanelDialogCloseEventArgs e);
    public delegate void PrintObjectDeleteEventHandler(object sender, PrintObjectDeleteEventArgs e);
    public delegate void ServerStatusScreenItemsRequestEventHandler(object sender, ServerStatusScreenItemsRequestEventArgs e);
    public delegate void SelectionListItemsRequestEventHandler(object sender, SelectionListItemsRequestEventArgs e);
    public delegate void PrintSettingScreenCloseEventHandler(object sender, PrintSettingScreenCloseEventArgs e);
    public delegate void JobStartConfirmEventHandler(object sender, JobStartConfirmEventArgs e);
    public delegate void StartJobResponseEventHandler(object sender, StartJobResponseEventArgs e);

    /// <summary>
    /// What both pull-print servers share: the MFP they serve ("_@_ANY_DEVICE_@_" for every one), the
    /// receive port, start and stop, and the hand-over of a device request to its event.
    /// </summary>
    public abstract class PullServerBase : IOpenAPIServer, IDeviceRequestReceiver
    {
        public const string AnyDevice = "_@_ANY_DEVICE_@_";

        private readonly string m_IPAddress;
        private readonly int m_FunctionType;
        private int m_OpenPort;

        public int Port = 50003;
        public bool Ssl;
        public bool IsStarted { get; private set; }

        /// <summary>functionType is the device function code served: 3 PullPrint, 9 PullPrint Browser.</summary>
        protected PullServerBase(string ipAddress, int functionType)
        {
            m_IPAddress = ipAddress;
            m_FunctionType = functionType;
        }

        public void StartService()
        {
            if (IsStarted)
                return;
            DeviceRequestReceivers.Open(Port, m_FunctionType, this);
            m_OpenPort = Port;
            IsStarted = true;
        }

        public void StopService()
        {
            if (!IsStarted)
                return;
            DeviceRequestReceivers.Close(m_OpenPort, m_FunctionType, this);
            IsStarted = false;
        }

        /// <summary>True when the server serves the MFP at this address.</summary>
        public bool Serves(string ipAddress)
        {
            return m_IPAddress == AnyDevice || m_IPAddress == ipAddress;
        }

        /// <summary>The handler registered for this kind of request, or null.</summary>
        protected abstract Delegate HandlerOf(EventArgs e);

        /// <summary>The event data of a pull-print request by its name (SessionBegin, JobStart...), or null.</summary>
        public EventArgs CreateRequest(string name)
        {
            Type type = typeof(PullServerBase).Assembly.GetType(typeof(PullServerBase).Namespace + "." + name + "EventArgs");
            return type == null || !typeof(EventArgs).IsAssignableFrom(type) || type.IsAbstract ? null : (EventArgs)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Raises the event of a request of a served device. Without a handler the request is refused; a
        /// handler that throws leaves the answer refused with the error.
        /// </summary>
        public bool Receive(EventArgs e)
        {
            if (!IsStarted || !Serves((string)e.GetType().GetField("IPAddress").GetValue(e)))
                return false;
            PullDevResponse response = ResponseOf(e);
            Delegate handler = HandlerOf(e);
            if (handler == null)
            {
                if (response == null)
                    throw new SDKLibraryException("The event handler is not registered.:" + e.GetType().Name.Replace("EventArgs", string.Empty) + " event");
                response.Result = false;
                response.ErrorMessage = "The event handler is not registered.:" + e.GetType().Name.Replace("EventArgs", string.Empty) + " event";
                return true;
            }
            try
            {
                handler.DynamicInvoke(this, e);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                if (response == null)
                    throw new SDKLibraryException(ex.InnerException.Message);
                response.Result = false;
                response.ErrorMessage = ex.InnerException.Message;
            }
            return true;
        }

        private static PullDevResponse ResponseOf(EventArgs e)
        {
            System.Reflection.FieldInfo field = e.GetType().GetField("Response");
            return field == null ? null : (PullDevResponse)field.GetValue(e);
        }
    }

    /// <summary>The pull-print (PullPrint) server: the MFP panel shows the application's screens and releases its documents.</summary>
    public class PullPrintServer : PullServerBase
    {
        public event SessionBeginEventHandler SessionBegin;
        public event SessionEndEventHandler SessionEnd;
        public event InitialPanelScreenRequestEventHandler InitialPanelScreenRequest;
        public event AuthenticationScreenItemsRequestEventHandler AuthenticationScreenItemsRequest;
        public event ApplicationAuthenticateEventHandler ApplicationAuthenticate;
        public event ApplicationAuthenticateWithScreenEventHandler ApplicationAuthenticateWithScreen;
        public event PrintSettingRequestEventHandler PrintSettingRequest;
        public event PrintLimitNotifyEventHandler PrintLimitNotify;
        public event PanelScreenRequestEventHandler PanelScreenRequest;
        public event DirectoryScreenItemsRequestEventHandler DirectoryScreenItemsRequest;
        public event PrintObjectScreenItemsRequestEventHandler PrintObjectScreenItemsRequest;
        public event MessageScreenItemsRequestEventHandler MessageScreenItemsRequest;
        public event JobStartEventHandler JobStart;
        public event SendToRawResultEventHandler SendToRawResult;
        public event JobStatusNotifyEventHandler JobStatusNotify;
        public event BitmapScreenItemsRequestEventHandler BitmapScreenItemsRequest;
        public event CustomSettingScreenItemsRequestEventHandler CustomSettingScreenItemsRequest;
        public event InputControlValidateEventHandler InputControlValidate;
        public event PanelScreenValidateEventHandler PanelScreenValidate;
        public event PanelDialogRequestEventHandler PanelDialogRequest;
        public event PanelDialogItemsRequestEventHandler PanelDialogItemsRequest;
        public event PanelDialogCloseEventHandler PanelDialogClose;
        public event PrintObjectDeleteEventHandler PrintObjectDelete;
        public event ServerStatusScreenItemsRequestEventHandler ServerStatusScreenItemsRequest;
        public event SelectionListItemsRequestEventHandler SelectionListItemsRequest;

        public PullPrintServer(string ipAddress) : base(ipAddress, 3) { }

        protected override Delegate HandlerOf(EventArgs e)
        {
            if (e is SessionBeginEventArgs) return SessionBegin;
            if (e is SessionEndEventArgs) return SessionEnd;
            if (e is InitialPanelScreenRequestEventArgs) return InitialPanelScreenRequest;
            if (e is AuthenticationScreenItemsRequestEventArgs) return AuthenticationScreenItemsRequest;
            if (e is ApplicationAuthenticateEventArgs) return ApplicationAuthenticate;
            if (e is ApplicationAuthenticateWithScreenEventArgs) return ApplicationAuthenticateWithScreen;
            if (e is PrintSettingRequestEventArgs) return PrintSettingRequest;
            if (e is PrintLimitNotifyEventArgs) return PrintLimitNotify;
            if (e is PanelScreenRequestEventArgs) return PanelScreenRequest;
            if (e is DirectoryScreenItemsRequestEventArgs) return DirectoryScreenItemsRequest;
            if (e is PrintObjectScreenItemsRequestEventArgs) return PrintObjectScreenItemsRequest;
            if (e is MessageScreenItemsRequestEventArgs) return MessageScreenItemsRequest;
            if (e is JobStartEventArgs) return JobStart;
            if (e is SendToRawResultEventArgs) return SendToRawResult;
            if (e is JobStatusNotifyEventArgs) return JobStatusNotify;
            if (e is BitmapScreenItemsRequestEventArgs) return BitmapScreenItemsRequest;
            if (e is CustomSettingScreenItemsRequestEventArgs) return CustomSettingScreenItemsRequest;
            if (e is InputControlValidateEventArgs) return InputControlValidate;
            if (e is PanelScreenValidateEventArgs) return PanelScreenValidate;
            if (e is PanelDialogRequestEventArgs) return PanelDialogRequest;
            if (e is PanelDialogItemsRequestEventArgs) return PanelDialogItemsRequest;
            if (e is PanelDialogCloseEventArgs) return PanelDialogClose;
            if (e is PrintObjectDeleteEventArgs) return PrintObjectDelete;
            if (e is ServerStatusScreenItemsRequestEventArgs) return ServerStatusScreenItemsRequest;
            if (e is SelectionListItemsRequestEventArgs) return SelectionListItemsRequest;
            return null;
        }
    }

    /// <summary>The pull-print browser (PullPrint Browser) server: the MFP's own browser shows the list, the server authenticates and starts jobs.</summary>
    public class PullPrintBrowserServer : PullServerBase
    {
        public event SessionBeginEventHandler SessionBegin;
        public event SessionEndEventHandler SessionEnd;
        public event ApplicationAuthenticateEventHandler ApplicationAuthenticate;
        public event PrintLimitNotifyEventHandler PrintLimitNotify;
        public event JobStartWithBrowserEventHandler JobStart;
        public event SendToRawResultEventHandler SendToRawResult;
        public event JobStatusNotifyEventHandler JobStatusNotify;
        public event PanelDialogRequestEventHandler PanelDialogRequest;
        public event PanelDialogItemsRequestEventHandler PanelDialogItemsRequest;
        public event PanelDialogCloseEventHandler PanelDialogClose;
        public event PrintSettingScreenCloseEventHandler PrintSettingScreenClose;
        public event JobStartConfirmEventHandler JobStartConfirm;
        public event StartJobResponseEventHandler StartJobResponse;

        public PullPrintBrowserServer(string ipAddress) : base(ipAddress, 9) { }

        protected override Delegate HandlerOf(EventArgs e)
        {
            if (e is SessionBeginEventArgs) return SessionBegin;
            if (e is SessionEndEventArgs) return SessionEnd;
            if (e is ApplicationAuthenticateEventArgs) return ApplicationAuthenticate;
            if (e is PrintLimitNotifyEventArgs) return PrintLimitNotify;
            if (e is JobStartWithBrowserEventArgs) return JobStart;
            if (e is SendToRawResultEventArgs) return SendToRawResult;
            if (e is JobStatusNotifyEventArgs) return JobStatusNotify;
            if (e is PanelDialogRequestEventArgs) return PanelDialogRequest;
            if (e is PanelDialogItemsRequestEventArgs) return PanelDialogItemsRequest;
            if (e is PanelDialogCloseEventArgs) return PanelDialogClose;
            if (e is PrintSettingScreenCloseEventArgs) return PrintSettingScreenClose;
            if (e is JobStartConfirmEventArgs) return JobStartConfirm;
            if (e is StartJobResponseEventArgs) return StartJobResponse;
            return null;
        }
    }
}

namespace DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.DevRequests
{
    /// <summary>What every device request of a session carries: the session and the user the MFP knows.</summary>
    public class PullDevRequest
    {
        public string SessionID;
        public string UserID;
        public string UserName;
        public PanelLanguage Language;
    }

    public class InitialPanelScreenRequestData : PullDevRequest { public bool IsAfterAuthentication; }
    public class ApplicationAuthenticateRequestData : PullDevRequest { public bool IsAlreadyExternalAuthenticate; }
    public class ApplicationAuthenticateWithScreenRequestData : PullDevRequest { public AuthenticationScreenValues AuthenticationScreen; }

    /// <summary>A request for the items of a screen, a page at a time.</summary>
    public class ScreenItemsRequestData : PullDevRequest
    {
        public string ScreenID;
        public int StartIndex;
        public int Length;
    }

    /// <summary>The screen and control the user pressed.</summary>
    public class EventSource
    {
        public string ScreenID = string.Empty;
        public string ControlID = string.Empty;
    }

    public class PanelScreenRequestData : PullDevRequest { public EventSource EventSource = new EventSource(); }

    public class JobStartRequestData : PullDevRequest
    {
        public List<SelectedPrintObject> SelectedPrintObjects = new List<SelectedPrintObject>();
        public SelectedPrintSetting PrintSetting;
        public bool IsSelectAll;
    }

    public class PrintObjectDeleteRequestData : PullDevRequest
    {
        public bool SelectAll;
        public List<SelectedPrintObject> SelectedPrintObjects = new List<SelectedPrintObject>();
    }

    public class PanelDialogCloseReport
    {
        public bool UserClosed;
        public EventSource EventSource = new EventSource();
    }
}

namespace DRADEVIO.OpenAPISDK.SequencePullLibrary.Facade.AppRequests
{
    // Imported by callers; none of its members is called.
    internal static class NamespaceMarker { }
}
