// Stand-in for the data types of the DRADEVIO OpenAPI SDK's job sequence library (a device SDK that
// can't be had here): connection settings, the job-log confirm request and the request status.
// Only the members the callers set or read.
namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.CommonLibrarySettingNS
{
    public class CommonLibrarySetting
    {
        public LogInfo LogInfo;
    }

    public class LogInfo
    {
        public string OutputFolder;
        public int OutputType;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.Common.FunctionVersionNS
{
    public class FunctionVersion
    {
        public string ApplicationType;
        public string Major;
        public string Minor;
        public string Special;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.Common.DeviceLoginSettingNS
{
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

namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.DeviceCommunicationSettingNS
{
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.Common.DeviceLoginSettingNS;
    using DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.Common.FunctionVersionNS;

    public class DeviceCommunicationSetting
    {
        public FunctionVersionSetting FunctionVersionSetting;
        public ReceiveSetting ReceiveSetting;
        public SendSetting SendSetting;
        public DeviceLoginSetting DeviceLoginSetting;
    }

    public class FunctionVersionSetting
    {
        public FunctionVersion FunctionVersion;
    }

    /// <summary>The port (HTTP here, whatever Ssl says) the device's reports reach this side on.</summary>
    public class ReceiveSetting
    {
        public int Port;
        public int Timeout;
        public int KeepAliveTimeout;
        public bool Ssl;
        public string CertificateFilePath;
    }

    public class SendSetting
    {
        public bool Ssl;
        public int Port;
        public int Timeout;
        public string CertificateFile;
        public OpenAPIAuthentication OpenAPIAuthentication;
        public OpenAPIVersion OpenAPIVersion;
    }

    public class OpenAPIAuthentication
    {
        public string UserName;
        public string Password;
    }

    public class OpenAPIVersion
    {
        public ProtocolVersion ProtocolVersion;
    }

    public class ProtocolVersion
    {
        public string Major;
        public string Minor;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqConfirmNS
{
    /// <summary>Asks a registered job-log application's memory status for one item.</summary>
    public class ReqConfirm
    {
        public string Item;
        public ApplicationRegistration ApplicationRegistration;
    }

    public class ApplicationRegistration
    {
        public string No;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ResConfirmNS
{
    /// <summary>The item asked for, how many job-log records the device holds and the state of its job-log memory.</summary>
    public class ResConfirm
    {
        public string Item;
        public int JobLogCount;
        public JobLogStatus JobLogStatus = new JobLogStatus();
    }

    /// <summary>State "7" plenty of job-log memory, "5" running out, "6" full; ProgressRate how fast it fills, when the device tells.</summary>
    public class JobLogStatus
    {
        public string State;
        public string ProgressRate;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.StatusInfoNS
{
    /// <summary>TotalStatus "1" is success; each error is a Nack (StatusID "1") or a fault.</summary>
    public class StatusInfo
    {
        public string TotalStatus = "1";
        public ErrorInfoList ErrorInfoList = new ErrorInfoList();

        internal static StatusInfo Failed(string statusId, string processName, string code, string description)
        {
            StatusErrorInfo error = new StatusErrorInfo();
            error.StatusID = statusId;
            error.ProcessName = processName;
            error.Result.ErrorInfo.Code = code;
            error.Result.ErrorInfo.Description = description;
            error.Result.ResultInfo = statusId == "1" ? "Nack" : null;
            error.Fault.faultcode = code;
            error.Fault.faultstring = description;
            error.Fault.detail.Result.ErrorDetails = code;
            error.Fault.detail.Result.ErrorDescription = description;
            StatusInfo status = new StatusInfo();
            status.TotalStatus = "2";
            status.ErrorInfoList.StatusErrorInfo = new StatusErrorInfo[] { error };
            return status;
        }
    }

    public class ErrorInfoList
    {
        public StatusErrorInfo[] StatusErrorInfo = new StatusErrorInfo[0];
    }

    public class StatusErrorInfo
    {
        public string StatusID;
        public string ProcessName;
        public Result Result = new Result();
        public FaultInfo Fault = new FaultInfo();
    }

    public class Result
    {
        public string ResultInfo;
        public ErrorInfo ErrorInfo = new ErrorInfo();
    }

    public class ErrorInfo
    {
        public string Code;
        public string Description;
    }

    public class FaultInfo
    {
        public string faultcode;
        public string faultstring;
        public FaultDetail detail = new FaultDetail();
    }

    public class FaultDetail
    {
        public FaultResult Result = new FaultResult();
    }

    public class FaultResult
    {
        public string ErrorDetails;
        public string ErrorDescription;
        public string FaultRequest;
        public string ResultInfo;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.AddressInfoNS
{
    /// <summary>The device a manager talks to; "_@_ANY_DEVICE_@_" receives from every device.</summary>
    public class AddressInfo
    {
        public string IPAddress;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqCreateLogFileNS
{
    /// <summary>Asks the device to put its job-log records into a log file for the registered job-log application.</summary>
    public class ReqCreateLogFile
    {
        public ApplicationRegistration ApplicationRegistration;
    }

    public class ApplicationRegistration
    {
        public string ID;
        public string No;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqGetLogFileNS
{
    /// <summary>Fetches the log file the device made into OutputFilePath.</summary>
    public class ReqGetLogFile
    {
        public ApplicationRegistration ApplicationRegistration;
        public string OutputFilePath;
    }

    public class ApplicationRegistration
    {
        public string ID;
        public string No;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ResGetLogFileNS
{
    /// <summary>Where the fetched log file was written.</summary>
    public class ResGetLogFile
    {
        public string OutputFilePath;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqNotifyGetLogFileNS
{
    /// <summary>Tells the device its log file was fetched, so it drops the records in it.</summary>
    public class ReqNotifyGetLogFile
    {
        public ApplicationRegistration ApplicationRegistration;
    }

    public class ApplicationRegistration
    {
        public string ID;
        public string No;
    }
}

// Imported by callers; none of their members is called.
namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.Common.FunctionInformationNS { internal static class NamespaceMarker { } }
namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.JobResultNS { internal static class NamespaceMarker { } }
namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.JobStatusNS { internal static class NamespaceMarker { } }
namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.LogInformationNS { internal static class NamespaceMarker { } }
namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ReqGetInformationNS { internal static class NamespaceMarker { } }
namespace DRADEVIO.OpenAPISDK.SequenceJobLibrary.IF.ResGetInformationNS { internal static class NamespaceMarker { } }
