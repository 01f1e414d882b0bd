// Stand-in for the device setting types of the DRADEVIO OpenAPI SDK's setup sequence library (a
// device SDK that can't be had here). Only the members the callers set or read; the device
// stand-in keeps each setting object as it is sent.
namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceSettingNS
{
    public class FaxSetting { }
    public class DefaultPanelSetting { }
    public class ScreenSaverSetting { }
    public class ScanPreviewSetting { }
    public class BrowserSetting { }

    /// <summary>Whether the device logs the user out automatically.</summary>
    public class LogoutSetting
    {
        public bool AutoLogout;

        public LogoutSetting(bool autoLogout)
        {
            AutoLogout = autoLogout;
        }
    }

    /// <summary>Whether a job may print without a user logging in.</summary>
    public class PrintWithoutAuthSetting
    {
        public bool Enable;
        public bool AllowJob;

        public PrintWithoutAuthSetting(bool enable, bool allowJob)
        {
            Enable = enable;
            AllowJob = allowJob;
        }
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.AccountMapSettingNS
{
    using System.Collections.Generic;

    public enum UnitSizeType { KB, MB }

    public enum ScanSendCreditType { ScanSendCredit }

    /// <summary>A maximum document size, in UnitSizeType units.</summary>
    public class DocumentSizeSetting
    {
        public int Size;

        public DocumentSizeSetting(int size)
        {
            Size = size;
        }
    }

    /// <summary>How a registered application's account limits are counted.</summary>
    public class AccountMapConfigurationSetting
    {
        public string ApplicationID;
        public int ApplicationNo;
        public string CurrencyUnit;
        public UnitSizeType UnitSizeType;
        public ScanSendCreditType ScanSendCreditType;
        public List<DocumentSizeSetting> DocumentSizes = new List<DocumentSizeSetting>();
    }

    /// <summary>The account map a registered application keeps for a special user.</summary>
    public class AccountMapSetting
    {
        public string ApplicationID;
        public int ApplicationNo;
        public SpecialUserType SpecialUserType;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqGetDeviceSettingNS
{
    public class ReqGetDeviceSetting
    {
        public string SettingType;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqSetDeviceSettingNS
{
    using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DetailSettingNS;

    public class ReqSetDeviceSetting
    {
        public string SettingType;
        public JobLog JobLog;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResGetDeviceSettingNS
{
    using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqSetDeviceSettingNS;

    public class ResGetDeviceSetting
    {
        public ReqSetDeviceSetting DeviceSetting;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceContentsNS
{
    using System.Collections.Generic;

    /// <summary>How a web-contents request went.</summary>
    public class HttpResultInfo
    {
        public bool TotalStatus = true;
        public ErrorInfomation ErrorInfomation = new ErrorInfomation();
    }

    public class ErrorInfomation
    {
        public string ErrorMessage = string.Empty;
        public string ErrorResource = string.Empty;
    }

    /// <summary>The names of the files under an application's context path.</summary>
    public class ContentsPropertyList : List<string> { }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResGetLanguageDataNS
{
    using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationSettingNS;

    /// <summary>The panel text the device holds for one language.</summary>
    public class ResGetLanguageData
    {
        public LangCodeType LangCode;
        public string ExternalAppsButtonName;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.DeviceInfoNS
{
    public class DeviceInfo
    {
        public string IPAddress;
        public string ProductName;
        public DeviceInformation DeviceInformation = new DeviceInformation();
    }

    public class DeviceInformation
    {
        public string SerialNo;
    }
}
