// Stand-in for the application registration types of the DRADEVIO OpenAPI SDK's setup sequence
// library (a device SDK that can't be had here). Only the members the callers set or read.
namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.RegistrationTypeNS
{
    /// <summary>"3" registers under the number the request gives; any other value lets the device number it.</summary>
    public class RegistrationType
    {
        public string Type;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DetailSettingNS
{
    /// <summary>The function-specific part of a registration.</summary>
    public class DetailSetting
    {
        public JobLog JobLog;
        public PullPrint PullPrint;
        public PullPrintBrowser PullPrintBrowser;
    }

    /// <summary>Where the device sends its job log.</summary>
    public class JobLog
    {
        public OpenAPIProtocolSetting OpenAPIProtocolSetting;
        public NearFullSetting NearFullSetting;
    }

    /// <summary>Where the device fetches print jobs, and who authenticates the user ("1" the device, "2" the server).</summary>
    public class PullPrint
    {
        public OpenAPIProtocolSetting OpenAPIProtocolSetting;
        public string AuthenticationType;
    }

    /// <summary>The page the device's browser opens, and who authenticates the user ("1" the device, "2" the server).</summary>
    public class PullPrintBrowser
    {
        public string Url;
        public string AuthenticationType;
    }

    public class OpenAPIProtocolSetting
    {
        public PrimarySetting PrimarySetting;
    }

    public class PrimarySetting
    {
        public string Address;
        public string PortNo;
        public SslSetting SslSetting;
    }

    /// <summary>"1" on, "2" off.</summary>
    public class SslSetting
    {
        public string Enable;
    }

    /// <summary>"1": the device tells the server when its log memory is nearly full.</summary>
    public class NearFullSetting
    {
        public string Enable;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqApplicationRegistrationNS
{
    using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.DetailSettingNS;
    using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.FunctionVersionNS;
    using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.RegistrationTypeNS;

    public class ReqApplicationRegistration
    {
        public ApplicationRegistration ApplicationRegistration;
        public RegistrationType RegistrationType;
        public string SolutionKey;
        public DetailSetting DetailSetting;
    }

    public class ApplicationRegistration
    {
        public string ID;
        public string Name;
        public string Node;
        public string No;
        public FunctionVersion FunctionVersion;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResApplicationRegistrationNS
{
    /// <summary>The number the device registered the application under.</summary>
    public class ResApplicationRegistration
    {
        public string No;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ApplicationInfoNS
{
    using System.Collections.Generic;
    using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.Common.FunctionVersionNS;

    /// <summary>One entry of the device's application list.</summary>
    public class ApplicationInfo
    {
        public int No;
        public string Name;
        public string ID;
        public FunctionVersion FunctionVersion;
    }

    public class ApplicationInfoCollection : List<ApplicationInfo> { }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqGetApplicationDetailsNS
{
    public class ReqGetApplicationDetails
    {
        public ApplicationRegistration ApplicationRegistration;
    }

    public class ApplicationRegistration
    {
        public string ID;
        public string No;
    }
}

namespace DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ResGetApplicationDetailsNS
{
    using DRADEVIO.OpenAPISDK.SequenceSetupLibrary.IF.ReqApplicationRegistrationNS;

    /// <summary>A registered application as the device holds it.</summary>
    public class ResGetApplicationDetails
    {
        public ReqApplicationRegistration Registration;
    }
}
