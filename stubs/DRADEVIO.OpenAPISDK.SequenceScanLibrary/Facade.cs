using System;
using System.Collections.Generic;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DevServices;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Controls;
using DRADEVIO.OpenAPISDK.SequencePanelLibrary.IF.Screens;
using DRADEVIO.OpenAPISDK.SequenceScanLibrary.Facade.DevRequests;

// Stand-in for the facade of the DRADEVIO OpenAPI SDK's scan library (a device SDK that can't be had
// here), compiled into 129's DRADEVIO.OpenAPISDK.SequenceScanLibrary: the scan server a scan (type D)
// application starts, whose events the MFP panel raises during a scan session, what the application
// answers, and where the device sends the scanned files (FtpImageTransferSetting). A started server
// receives on its port through CommonLibrary's DevServices.DeviceRequestReceivers (function 1), where the
// scan panel of an MFP of the MFP stand-in (stubs/DradevioMfp) posts each request over HTTP. A request
// with no handler is refused as the SDK does. Only the members the callers use.
namespace DRADEVIO.OpenAPISDK.SequenceScanLibrary.Facade
{
    /// <summary>How a scan job went: started, failed or done (its files sent).</summary>
    public enum JobStatusType { Started, Error, Completed }

    /// <summary>A user of a scan session.</summary>
    public class ScanUser
    {
        public string UserID;
        public string UserName;
    }

    /// <summary>The FTP server and folder the device sends the scanned files to.</summary>
    public class FtpImageTransferSetting
    {
        public string Address;
        public string Directory;
        public string UserName;
        public string UserPassword;
        public bool AllowAnonymous;
        public int PortNo = 21;
        public bool UsePassive;
        public bool UseProxy;
    }

    /// <summary>The application's answer: accepted or not, and the message the panel shows.</summary>
    public class ScanDevResponse
    {
        public bool Result;
        public string ErrorMessage = string.Empty;
    }

    public class PanelScreenResponse : ScanDevResponse { public PanelScreen PanelScreen; }
    public class ApplicationAuthenticateResponse : ScanDevResponse { public string UserName; }
    public class InputControlsResponse : ScanDevResponse { public List<InputControl> InputControls = new List<InputControl>(); }
    public class CategoryScreenItemsResponse : ScanDevResponse { public List<CategoryControl> CategoryControls = new List<CategoryControl>(); }
    public class MessageScreenItemsResponse : ScanDevResponse { public string Text; }
    public class ImageTransferSettingResponse : ScanDevResponse { public FtpImageTransferSetting ImageTransferSetting; }

    public class JobTicketScreenItemsResponse : ScanDevResponse
    {
        public bool Ended;
        public int TotalLength;
        public List<JobTicket> JobTicketObjects = new List<JobTicket>();
    }

    public class SelectionListItemsResponse : ScanDevResponse
    {
        public bool Ended;
        public int TotalLength;
        public List<Selection> Selections = new List<Selection>();
    }

    /// <summary>A device request: the MFP's address, what it asks and the answer the handler fills.</summary>
    public class ScanDevRequestEventArgs<TRequest, TResponse> : EventArgs where TRequest : ScanDevRequest, new() where TResponse : ScanDevResponse, new()
    {
        public string IPAddress;
        public TRequest Request = new TRequest();
        public TResponse Response = new TResponse();
    }

    public class SessionBeginEventArgs : ScanDevRequestEventArgs<ScanDevRequest, ScanDevResponse> { }
    public class SessionEndEventArgs : ScanDevRequestEventArgs<ScanDevRequest, ScanDevResponse> { }
    public class InitialPanelScreenRequestEventArgs : ScanDevRequestEventArgs<ScanDevRequest, PanelScreenResponse> { }
    public class PanelScreenRequestEventArgs : ScanDevRequestEventArgs<PanelScreenRequestData, PanelScreenResponse> { }
    public class ApplicationAuthenticateEventArgs : ScanDevRequestEventArgs<ScanDevRequest, ApplicationAuthenticateResponse> { }
    public class ApplicationAuthenticateWithScreenEventArgs : ScanDevRequestEventArgs<AuthenticationScreenRequestData, ScanDevResponse> { }
    public class AuthenticationScreenItemsRequestEventArgs : ScanDevRequestEventArgs<ScreenItemsRequestData, InputControlsResponse> { }
    public class CategoryScreenItemsEventArgs : ScanDevRequestEventArgs<ScreenItemsRequestData, CategoryScreenItemsResponse> { }
    public class JobTicketScreenItemsRequestEventArgs : ScanDevRequestEventArgs<ScreenItemsRequestData, JobTicketScreenItemsResponse> { }
    public class CustomSettingScreenItemsRequestEventArgs : ScanDevRequestEventArgs<ScreenItemsRequestData, InputControlsResponse> { }
    public class MessageScreenItemsRequestEventArgs : ScanDevRequestEventArgs<ScreenItemsRequestData, MessageScreenItemsResponse> { }
    public class ImageTransferSettingRequestEventArgs : ScanDevRequestEventArgs<ScanDevRequest, ImageTransferSettingResponse> { }
    public class SelectionListItemsRequestEventArgs : ScanDevRequestEventArgs<ScreenItemsRequestData, SelectionListItemsResponse> { }
    public class SearchSelectionListItemsRequestEventArgs : ScanDevRequestEventArgs<PanelScreenRequestData, SelectionListItemsResponse> { }
    public class CustomSettingValidateEventArgs : ScanDevRequestEventArgs<ScanDevRequest, ScanDevResponse> { }

    /// <summary>The device's report on a scan job; reports take no answer.</summary>
    public class JobStatusNotifyEventArgs : EventArgs
    {
        public string IPAddress;
        public JobStatusReport Report = new JobStatusReport();
    }

    public delegate void SessionBeginEventHandler(object sender, SessionBeginEventArgs e);
    public delegate void SessionEndEventHandler(object sender, SessionEndEventArgs e);
    public delegate void InitialPanelScreenRequestEventHandler(object sender, InitialPanelScreenRequestEventArgs e);
    public delegate void PanelScreenRequestEventHandler(object sender, PanelScreenRequestEventArgs e);
    public delegate void ApplicationAuthenticateEventHandler(object sender, ApplicationAuthenticateEventArgs e);
    public delegate void ApplicationAuthenticateWithScreenEventHandler(object sender, ApplicationAuthenticateWithScreenEventArgs e);
    public delegate void AuthenticationScreenItemsRequestEventHandler(object sender, AuthenticationScreenItemsRequestEventArgs e);
    public delegate void CategoryScreenItemsRequestEventHandler(object sender, CategoryScreenItemsEventArgs e);
    public delegate void JobTicketScreenItemsRequestEventHandler(object sender, JobTicketScreenItemsRequestEventArgs e);
    public delegate void CustomSettingScreenItemsRequestEventHandler(object sender, CustomSettingScreenItemsRequestEventArgs e);
    public delegate void MessageScreenItemsRequestEventHandler(object sender, MessageScreenItemsRequestEventArgs e);
    public delegate void ImageTransferSettingRequestEventHandler(object sender, ImageTransferSettingRequestEventArgs e);
    public delegate void SelectionListItemsRequestEventHandler(object sender, SelectionListItemsRequestEventArgs e);
    public delegate void SearchSelectionListItemsRequestEventHandler(object sender, SearchSelectionListItemsRequestEventArgs e);
    public delegate void CustomSettingValidateEventHandler(object sender, CustomSettingValidateEventArgs e);
    public delegate void JobStatusNotifyEventHandler(object sender, JobStatusNotifyEventArgs e);

    /// <summary>The scan (type D) server: the MFP panel shows the application's screens and job tickets, scans with them and sends the files where the application says.</summary>
    public class ScanServer : IOpenAPIServer, IDeviceRequestReceiver
    {
        private readonly string m_IPAddress;
        private int m_OpenPort;

        public int Port = 50003;
        public bool Ssl;
        public bool IsStarted { get; private set; }

        public event SessionBeginEventHandler SessionBegin;
        public event SessionEndEventHandler SessionEnd;
        public event InitialPanelScreenRequestEventHandler InitialPanelScreenRequest;
        public event PanelScreenRequestEventHandler PanelScreenRequest;
        public event ApplicationAuthenticateEventHandler ApplicationAuthenticate;
        public event ApplicationAuthenticateWithScreenEventHandler ApplicationAuthenticateWithScreen;
        public event AuthenticationScreenItemsRequestEventHandler AuthenticationScreenItemsRequest;
        public event CategoryScreenItemsRequestEventHandler CategoryScreenItemsRequest;
        public event JobTicketScreenItemsRequestEventHandler JobTicketScreenItemsRequest;
        public event CustomSettingScreenItemsRequestEventHandler CustomSettingScreenItemsRequest;
        public event MessageScreenItemsRequestEventHandler MessageScreenItemsRequest;
        public event ImageTransferSettingRequestEventHandler ImageTransferSettingRequest;
        public event SelectionListItemsRequestEventHandler SelectionListItemsRequest;
        public event SearchSelectionListItemsRequestEventHandler SearchSelectionListItemsRequest;
        public event CustomSettingValidateEventHandler CustomSettingValidate;
        public event JobStatusNotifyEventHandler JobStatusNotify;

        /// <summary>The server of the MFP at the address, "_@_ANY_DEVICE_@_" for every one.</summary>
        public ScanServer(string ipAddress)
        {
            m_IPAddress = ipAddress;
        }

        public void StartService()
        {
            if (IsStarted)
                return;
            DeviceRequestReceivers.Open(Port, 1, this);
            m_OpenPort = Port;
            IsStarted = true;
        }

        public void StopService()
        {
            if (!IsStarted)
                return;
            DeviceRequestReceivers.Close(m_OpenPort, 1, this);
            IsStarted = false;
        }

        /// <summary>The event data of a scan request by its name (SessionBegin, JobStatusNotify...), or null.</summary>
        public EventArgs CreateRequest(string name)
        {
            Type type = typeof(ScanServer).Assembly.GetType(typeof(ScanServer).Namespace + "." + name + "EventArgs");
            return type == null || !typeof(EventArgs).IsAssignableFrom(type) || type.IsAbstract ? null : (EventArgs)Activator.CreateInstance(type);
        }

        private Delegate HandlerOf(EventArgs e)
        {
            if (e is SessionBeginEventArgs) return SessionBegin;
            if (e is SessionEndEventArgs) return SessionEnd;
            if (e is InitialPanelScreenRequestEventArgs) return InitialPanelScreenRequest;
            if (e is PanelScreenRequestEventArgs) return PanelScreenRequest;
            if (e is ApplicationAuthenticateEventArgs) return ApplicationAuthenticate;
            if (e is ApplicationAuthenticateWithScreenEventArgs) return ApplicationAuthenticateWithScreen;
            if (e is AuthenticationScreenItemsRequestEventArgs) return AuthenticationScreenItemsRequest;
            if (e is CategoryScreenItemsEventArgs) return CategoryScreenItemsRequest;
            if (e is JobTicketScreenItemsRequestEventArgs) return JobTicketScreenItemsRequest;
            if (e is CustomSettingScreenItemsRequestEventArgs) return CustomSettingScreenItemsRequest;
            if (e is MessageScreenItemsRequestEventArgs) return MessageScreenItemsRequest;
            if (e is ImageTransferSettingRequestEventArgs) return ImageTransferSettingRequest;
            if (e is SelectionListItemsRequestEventArgs) return SelectionListItemsRequest;
            if (e is SearchSelectionListItemsRequestEventArgs) return SearchSelectionListItemsRequest;
            if (e is CustomSettingValidateEventArgs) return CustomSettingValidate;
            if (e is JobStatusNotifyEventArgs) return JobStatusNotify;
            return null;
        }

        /// <summary>
        /// Raises the event of a request of the served device. Without a handler, or when the handler
        /// throws, the request is refused with the reason.
        /// </summary>
        public bool Receive(EventArgs e)
        {
            if (!IsStarted || (m_IPAddress != "_@_ANY_DEVICE_@_" && m_IPAddress != (string)e.GetType().GetField("IPAddress").GetValue(e)))
                return false;
            System.Reflection.FieldInfo field = e.GetType().GetField("Response");
            ScanDevResponse response = field == null ? null : (ScanDevResponse)field.GetValue(e);
            Delegate handler = HandlerOf(e);
            string error = handler == null ? "The event handler is not registered.:" + e.GetType().Name.Replace("EventArgs", string.Empty) + " event" : null;
            try
            {
                if (handler != null)
                    handler.DynamicInvoke(this, e);
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                error = ex.InnerException.Message;
            }
            if (error != null && response == null)
                throw new SDKLibraryException(error);
            if (error != null)
            {
                response.Result = false;
                response.ErrorMessage = error;
            }
            return true;
        }
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceScanLibrary.Facade.DevRequests
{
    using DRADEVIO.OpenAPISDK.SequenceScanLibrary.Facade;

    /// <summary>What every device request of a scan session carries: the session, the user the MFP knows and the panel's language.</summary>
    public class ScanDevRequest
    {
        public string SessionID;
        public string UserName;
        public PanelLanguage Language;
    }

    public class ScreenItemsRequestData : ScanDevRequest { public string ScreenID; }

    /// <summary>The screen and control the user pressed.</summary>
    public class EventSource
    {
        public string ScreenID = string.Empty;
        public string ControlID = string.Empty;
    }

    public class PanelScreenRequestData : ScanDevRequest { public EventSource EventSource = new EventSource(); }
    public class AuthenticationScreenRequestData : ScanDevRequest { public AuthenticationScreenValues AuthenticationScreen = new AuthenticationScreenValues(); }

    /// <summary>A scan job's state, its user and the session it was scanned in.</summary>
    public class JobStatusReport
    {
        public string SessionID;
        public string JobID;
        public string UserName;
        public JobStatusType Status;
    }
}
