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

    /// <summary>How the device's reports reach this side; the confirm request needs none.</summary>
    public class ReceiveSetting { }

    public class SendSetting
    {
        public bool Ssl;
        public int Port;
        public int Timeout;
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
    /// <summary>The item asked for and how many job-log records the device holds.</summary>
    public class ResConfirm
    {
        public string Item;
        public int JobLogCount;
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
        public ResultInfo Result = new ResultInfo();
        public FaultInfo Fault = new FaultInfo();
    }

    public class ResultInfo
    {
        public ErrorInfo ErrorInfo = new ErrorInfo();
    }

    public class ErrorInfo
    {
        public string Code;
        public string Description;
    }

    public class FaultInfo
    {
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
    }
}
