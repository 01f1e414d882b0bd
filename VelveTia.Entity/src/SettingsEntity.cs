namespace VelveTia.Entity
{
    /// <summary>A row of the Settings table: the setting's name F0 and its values F1 to F3.</summary>
    public class SettingsEntity
    {
        public string F0 { get; set; }
        public string F1 { get; set; }
        public string F2 { get; set; }
        public string F3 { get; set; }
    }

    /// <summary>The content log a DRADEVIO MFP writes beside a printed job's image: the job, its user, printer and send time (yyMMddHHmmss).</summary>
    public class ContentLog
    {
        public string FileName { get; set; }
        public string JobID { get; set; }
        public string PrinterSerialNumber { get; set; }
        public string SendTime { get; set; }
        public string UserName { get; set; }
    }

    /// <summary>The steps of setting up (or removing) a plug-in's applications on an MFP.</summary>
    public enum SetupFunctionName
    {
        Precondition,
        GetDeviceInfo,
        DeleteAnyAuthApps,
        SetupApplicationAuth,
        SetupApplicationScan,
        SetupApplicationPull,
        DeleteAnyJobManagementApp,
        SetupJobManagement,
        SetChargeConfiguration,
        SetJobLogConfiguration,
        SetLanguage,
        ChangeAuthenticationSettingTrue,
        ChangeAuthenticationSettingFalse,
        DeleteAuth,
        DeleteScan,
        DeletePullPrint,
        DeleteJobMangement
    }

    public enum SetupResult
    {
        Success,
        Fail
    }

    /// <summary>How one setup step on an MFP ended, with the device's or the error's message.</summary>
    public class SetupResultInfo
    {
        public SetupFunctionName FunctionName { get; set; }
        public SetupResult Result { get; set; }
        public string Message { get; set; }

        public SetupResultInfo(SetupFunctionName functionName, SetupResult result, string message)
        {
            FunctionName = functionName;
            Result = result;
            Message = message;
        }
    }
}
