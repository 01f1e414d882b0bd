using System;
using System.IO;
using DRADEVIO.OpenAPISDK.CommonLibrary.DeviceModel;
using DRADEVIO.OpenAPISDK.CommonLibrary.Facade.DevServices;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.AddressInfoNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.CommonLibrarySettingNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqConfirmNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqCreateLogFileNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqGetLogFileNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqNotifyGetLogFileNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ResConfirmNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ResGetLogFileNS;
using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.StatusInfoNS;

// Stand-in for the request layer of the DRADEVIO OpenAPI SDK's job sequence library (a device SDK
// that can't be had here). It sends its requests as operations of the MFP stand-in (stubs/DradevioMfp)
// to the device at its address instead of OpenAPI SOAP, and receives the devices' job-log reports
// (function 4) on its receive port through CommonLibrary's DevServices.DeviceRequestReceivers.
namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary
{
    /// <summary>Which function versions a receiving manager takes; None takes the one of its setting.</summary>
    public enum ReceiveFunctionVersionType { None }

    /// <summary>A device's report of the state of its job-log memory.</summary>
    public class NotifyJobLogStatusEventArgs : EventArgs
    {
        public string IPAddress;
        public JobLogStatusReport Report = new JobLogStatusReport();
    }

    public class JobLogStatusReport
    {
        public JobLogStatus JobLogStatus = new JobLogStatus();
    }

    public delegate void NotifyJobLogStatusEventHandler(object sender, NotifyJobLogStatusEventArgs e);

    public class MainControlManager : IDeviceRequestReceiver
    {
        private readonly string m_IPAddress;
        private CommonLibrarySetting m_CommonLibrarySetting;
        private DeviceCommunicationSetting m_DeviceCommunicationSetting;
        private int m_OpenPort;

        public event NotifyJobLogStatusEventHandler EventNotifyJobLogStatus;

        public bool IsStartingReceiveEvent { get; private set; }

        public MainControlManager(string ipAddress)
        {
            m_IPAddress = ipAddress;
        }

        public MainControlManager(AddressInfo addressInfo) : this(addressInfo.IPAddress)
        {
        }

        public void InitCommonLibrarySetting(CommonLibrarySetting commonLibrarySetting)
        {
            m_CommonLibrarySetting = commonLibrarySetting;
        }

        public void InitDeviceCommunicationSetting(DeviceCommunicationSetting deviceCommunicationSetting)
        {
            m_DeviceCommunicationSetting = deviceCommunicationSetting;
        }

        public void InitDeviceCommunicationSetting(DeviceCommunicationSetting deviceCommunicationSetting, ReceiveFunctionVersionType receiveFunctionVersionType)
        {
            m_DeviceCommunicationSetting = deviceCommunicationSetting;
        }

        /// <summary>Opens the receive port for the devices' job-log reports; a port already taken throws.</summary>
        public void StartReceiveEventControl()
        {
            if (IsStartingReceiveEvent)
                return;
            DeviceRequestReceivers.Open(m_DeviceCommunicationSetting.ReceiveSetting.Port, 4, this);
            m_OpenPort = m_DeviceCommunicationSetting.ReceiveSetting.Port;
            IsStartingReceiveEvent = true;
        }

        public void StopReceiveEventControl()
        {
            if (!IsStartingReceiveEvent)
                return;
            DeviceRequestReceivers.Close(m_OpenPort, 4, this);
            IsStartingReceiveEvent = false;
        }

        public EventArgs CreateRequest(string name)
        {
            return name == "NotifyJobLogStatus" ? new NotifyJobLogStatusEventArgs() : null;
        }

        /// <summary>A report of a served device raises the event; false when nothing takes it.</summary>
        public bool Receive(EventArgs e)
        {
            NotifyJobLogStatusEventArgs report = (NotifyJobLogStatusEventArgs)e;
            NotifyJobLogStatusEventHandler handler = EventNotifyJobLogStatus;
            if (!IsStartingReceiveEvent || handler == null || (m_IPAddress != "_@_ANY_DEVICE_@_" && m_IPAddress != report.IPAddress))
                return false;
            handler(this, report);
            return true;
        }

        /// <summary>
        /// Sends an operation to the device on the set port, logged in as the setting's operator (the log
        /// administrator with the administrator's password); null and the answer when the device does it.
        /// </summary>
        private StatusInfo Call(string operation, MfpMessage request, out MfpMessage answer)
        {
            answer = null;
            DeviceCommunicationSetting setting = m_DeviceCommunicationSetting;
            if (setting == null || setting.SendSetting == null)
                return StatusInfo.Failed("2", operation, "NotInitialized", "The device communication setting is not initialized.");
            MfpConnection connection = new MfpConnection(m_IPAddress, setting.SendSetting.Port, setting.SendSetting.Ssl);
            if (setting.SendSetting.Timeout > 0)
                connection.Timeout = setting.SendSetting.Timeout;
            bool login = setting.DeviceLoginSetting != null && setting.DeviceLoginSetting.OperatorInfo != null;
            connection.UserName = login ? setting.DeviceLoginSetting.OperatorInfo.UserName : string.Empty;
            connection.Password = login ? setting.DeviceLoginSetting.OperatorInfo.UserPassword : null;
            answer = connection.Call(operation, request);
            if (answer["result"] == "Ack")
                return null;
            return StatusInfo.Failed(answer["result"] == "Nack" ? "1" : "2", operation, answer["code"], answer["description"]);
        }

        private static MfpMessage Registration(string no)
        {
            MfpMessage request = new MfpMessage();
            request["no"] = no;
            return request;
        }

        /// <summary>
        /// Confirms a job-log application's memory status. The device must answer on the set port, the
        /// login must be the log administrator with the administrator's password, and the
        /// application must be a registered job-management application.
        /// </summary>
        public StatusInfo Confirm(ReqConfirm request, ref ResConfirm response)
        {
            MfpMessage ask = Registration(request.ApplicationRegistration.No);
            ask["item"] = request.Item;
            MfpMessage answer;
            StatusInfo status = Call("Confirm", ask, out answer);
            if (status != null)
                return status;
            response = new ResConfirm();
            response.Item = answer["item"];
            response.JobLogCount = int.Parse(answer["jobLogCount"]);
            response.JobLogStatus.State = answer["state"];
            return new StatusInfo();
        }

        /// <summary>Has the device put the job-log records it holds into a log file.</summary>
        public StatusInfo CreateLogFile(ReqCreateLogFile request)
        {
            MfpMessage answer;
            return Call("CreateLogFile", Registration(request.ApplicationRegistration.No), out answer) ?? new StatusInfo();
        }

        /// <summary>Fetches the log file the device made (XML) into the request's output file.</summary>
        public StatusInfo GetLogFile(ReqGetLogFile request, ref ResGetLogFile response)
        {
            MfpMessage answer;
            StatusInfo status = Call("GetLogFile", Registration(request.ApplicationRegistration.No), out answer);
            if (status != null)
                return status;
            File.WriteAllText(request.OutputFilePath, answer["log"]);
            response = new ResGetLogFile { OutputFilePath = request.OutputFilePath };
            return new StatusInfo();
        }

        /// <summary>Tells the device its log file was fetched; it drops the records the file held.</summary>
        public StatusInfo NotifyGetLogFile(ReqNotifyGetLogFile request)
        {
            MfpMessage answer;
            return Call("NotifyGetLogFile", Registration(request.ApplicationRegistration.No), out answer) ?? new StatusInfo();
        }
    }
}
