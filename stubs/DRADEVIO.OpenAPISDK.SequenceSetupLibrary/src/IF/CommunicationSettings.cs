// Stand-in for the connection setting types of the DRADEVIO OpenAPI SDK's setup sequence library (a
// device SDK that can't be had here). Only the members the callers set.
namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.CommonLibrarySettingNS
{
    public class CommonLibrarySetting
    {
        public LogInfo LogInfo;
    }

    public class LogInfo
    {
        public string OutputFolder;
        public int MaxSize;
        public int OutputType;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.FunctionVersionNS
{
    /// <summary>A function type code ("5" Authentication, "6" Setup...) and its version, as strings.</summary>
    public class FunctionVersion
    {
        public string ApplicationType = string.Empty;
        public string Major = string.Empty;
        public string Minor = string.Empty;
        public string Special = string.Empty;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DeviceLoginSettingNS
{
    /// <summary>The device user a request logs in as, and whether the device is locked meanwhile.</summary>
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

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceCommunicationSettingNS
{
    using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DeviceLoginSettingNS;
    using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.FunctionVersionNS;

    public class DeviceCommunicationSetting
    {
        public DeviceLoginSetting DeviceLoginSetting;
        public SendSetting SendSetting;
        public FunctionVersionSetting FunctionVersionSetting;
    }

    public class SendSetting
    {
        public int Timeout;
        public bool Ssl;
        public int Port;
        public OpenAPIVersion OpenAPIVersion;
        public OpenAPIAuthentication OpenAPIAuthentication;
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

    public class OpenAPIAuthentication
    {
        public string UserName;
        public string Password;
    }

    public class FunctionVersionSetting
    {
        public FunctionVersion FunctionVersion;
    }
}
