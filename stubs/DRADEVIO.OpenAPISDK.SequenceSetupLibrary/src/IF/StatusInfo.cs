// Stand-in for the request status types of the DRADEVIO OpenAPI SDK's setup sequence library (a
// device SDK that can't be had here): TotalStatus "1" is success; each error is a device Nack
// (StatusID "1", Result.ErrorInfo) or a communication fault (Fault.detail.Result).
namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.StatusInfoNS
{
    public class StatusInfo
    {
        public string TotalStatus = "1";
        public ErrorInfoList ErrorInfoList = new ErrorInfoList();

        /// <summary>A status holding one device refusal.</summary>
        internal static StatusInfo Nack(string processName, string code, string description)
        {
            StatusErrorInfo error = new StatusErrorInfo();
            error.StatusID = "1";
            error.ProcessName = processName;
            error.Result.ErrorInfo.Code = code;
            error.Result.ErrorInfo.Description = description;
            return Failed(error);
        }

        /// <summary>A status holding one communication fault.</summary>
        internal static StatusInfo Fault(string processName, string details, string description)
        {
            StatusErrorInfo error = new StatusErrorInfo();
            error.StatusID = "2";
            error.ProcessName = processName;
            error.Fault.detail.Result.ErrorDetails = details;
            error.Fault.detail.Result.ErrorDescription = description;
            return Failed(error);
        }

        private static StatusInfo Failed(StatusErrorInfo error)
        {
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
