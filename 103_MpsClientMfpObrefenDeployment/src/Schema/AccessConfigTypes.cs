// The rest of the access configuration schema (namespace http://www.obrefen.com/webservices/office/accessconfig/1)
// beside c6500_PrintSettingsTypes.cs: the accounting method configuration document and its job limits and
// service prompt parts, and the access configuration document (the pathways' access, scanning, timers, weblets,
// remote UI) that AccessConfigClient reads from a device and sends back to it.
using System.Xml.Serialization;

namespace Mps.Client.Mfp.Obrefen.Deployment.Schema {

    [XmlType(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    [XmlRoot(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", IsNullable=false)]
    public partial class AccountingMethodConfigurationPayload {
        public AccountingMethods AccountingMethods { get; set; }
        public JobLimitsSettings JobLimitsSettings { get; set; }
    }

    /// <summary>What the device tells of an accounting method and does not let be set.</summary>
    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class AccountingMethodInfoType {
        public bool supportsJobLimits { get; set; }
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class JBAByService {
        [XmlArrayItem("PromptOption", IsNullable=false)]
        public PromptOptionType[] JBAPromptsByService { get; set; }
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class PromptOptionType {
        public string PromptOptionName { get; set; }
        public string PromptOptionValue { get; set; }
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class AuthorizationType {
        public string CopyJob { get; set; }
        public string PrintJob { get; set; }
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class AdditionalAuthorizationType {
        public string AuthorizationName { get; set; }
        public string AuthorizationValue { get; set; }
    }

    [XmlType(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    [XmlRoot(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", IsNullable=false)]
    public partial class AccessConfigurationPayload {
        public Pathways Pathways { get; set; }
        public Scanning Scanning { get; set; }
        public Timers Timers { get; set; }
        public Weblets Weblets { get; set; }
        public RemoteUI RemoteUI { get; set; }
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class Pathways {
        [XmlElement("Pathway")]
        public Pathway[] Pathway { get; set; }
    }

    /// <summary>A pathway of the device's panel and who may open it ("Open" or "Locked").</summary>
    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class Pathway {
        public string PathwayName { get; set; }
        public string AccessType { get; set; }
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class Scanning {
        public bool RemoteStartEnabled { get; set; }
        [XmlIgnore]
        public bool RemoteStartEnabledSpecified { get; set; }
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class Timers {
        public ushort JobHoldTimeout { get; set; }
        [XmlIgnore]
        public bool JobHoldTimeoutSpecified { get; set; }
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class Weblets {
        public string InstallAndUpdateAllowed { get; set; }
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class RemoteUI {
        public string RemoteUIEnabled { get; set; }
    }
}
