using System.IO;

// Stand-in for the data types of the DRADEVIO OpenAPI SDK's common sequence library (a device SDK that
// can't be had here): device search settings, device descriptions, AES decryption requests. Only
// the members the callers set or read; typos such as SnmpVerison are the SDK's names.
namespace DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.SearchDeviceSettingNS
{
    /// <summary>Protocol 1 searches by UPnP, 2 by SNMP.</summary>
    public class SearchDeviceSetting
    {
        public int Protocol;
        public UpnpSetting UpnpSetting;
        public SnmpSetting SnmpSetting;
    }

    public class UpnpSetting
    {
        public bool IsSearchTargetDefault;
        public int Timeout;
        public bool IsIPv6;
        public bool IsSiteLocal;
    }

    /// <summary>SearchType 1 broadcasts, 2 pings an address range.</summary>
    public class SnmpSetting
    {
        public int SnmpVerison;
        public int RetryCount;
        public int SessionTime;
        public int SearchType;
        public int Port;
        public Verison1Setting Verison1Setting;
        public Verison3Setting Verison3Setting;
        public BroadcastSetting BroadcastSetting;
        public PingSetting PingSetting;
    }

    public class Verison1Setting
    {
        public string Community;
    }

    public class Verison3Setting
    {
        public string UserName;
        public string ContextName;
    }

    public class BroadcastSetting
    {
        public int BroadCastTime;
        public string[] BroadcastList;
    }

    public class PingSetting
    {
        public string StartIPAddress;
        public string EndIPAddress;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.DeviceDescriptionSettingNS
{
    public class DeviceDescriptionSetting
    {
        public string IPAddress;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.DeviceDescriptionNS
{
    /// <summary>What a device says about itself: product, OpenAPI access and supported functions.</summary>
    public class DeviceDescription
    {
        public Configuration Configuration = new Configuration();
        public External External;
    }

    public class Configuration
    {
        public DeviceConfiguration DeviceConfiguration = new DeviceConfiguration();
        public OpenApiConfiguration OpenApiConfiguration = new OpenApiConfiguration();
    }

    public class DeviceConfiguration
    {
        public string ProductName;
    }

    public class OpenApiConfiguration
    {
        public bool Ssl;
        public ushort PortNo;
    }

    public class External
    {
        public FunctionInfoList FunctionInfoList = new FunctionInfoList();
    }

    public class FunctionInfoList
    {
        public FunctionInfo[] FunctionInfo = new FunctionInfo[0];
    }

    /// <summary>A function type code (6 Setup, 5 Authentication...) and its version.</summary>
    public class FunctionInfo
    {
        public int Type;
        public FunctionInfoVersion FunctionVersion = new FunctionInfoVersion();
    }

    public class FunctionInfoVersion
    {
        public int Major;
        public int Minor;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ReqAESDecryptDataNS
{
    /// <summary>An AES-256 key (64 hex digits), IV (32 hex digits) and the encrypted data.</summary>
    public class ReqAESDecryptData
    {
        public string Key;
        public string IV;
        public Stream FileStream;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ResAESDecryptDataNS
{
    public class ResAESDecryptData
    {
        public Stream FileStream;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceCommonLibrary.IF.ResultStatusNS
{
    /// <summary>"1" success, "2" failure.</summary>
    public class ResultStatus
    {
        public string ResultStatusInfo;

        public ResultStatus(string resultStatusInfo)
        {
            ResultStatusInfo = resultStatusInfo;
        }
    }
}
