// The messages of JobLimitsDeviceClientPort, the job limits and accounting service that an Obrefen device with job
// based accounting calls (document/literal, namespace http://www.obrefen.com/webservices/JobLimitsDeviceClient/1):
// the job approval request with the device's job-limits payload and its answer, and the accounting log change,
// which carries nothing (the service reads the device's JBA log). Each part names its element's namespace for the
// XmlSerializer as well (Mono's message formatter reads it from there only).
using System.ServiceModel;
using System.Xml.Serialization;
using Mps.Client.Mfp.Obrefen.Utils.Schemata;

[MessageContract(IsWrapped = false)]
public partial class JobApprovalRequest
{
    [MessageBodyMember(Name = "JobApprovalRequest", Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1", Order = 0)]
    [XmlElement("JobApprovalRequest", Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1")]
    public JobApprovalRequestBody JobApprovalRequest1;
}

[XmlType(Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1")]
public partial class JobApprovalRequestBody
{
    [XmlElement(Namespace = "http://www.obrefen.com/webservices/JobLimits/1")]
    public JobApprovalRequestPayload JobApprovalRequestPayload { get; set; }
}

/// <summary>The approval: the job's identifier and type and whether it may proceed.</summary>
[MessageContract(IsWrapped = false)]
public partial class JobApprovalResponse
{
    [MessageBodyMember(Name = "JobApprovalResponse", Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1", Order = 0)]
    [XmlElement("JobApprovalResponse", Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1")]
    public JobApprovalResponseBody JobApprovalResponse1;
}

[XmlType(Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1")]
public partial class JobApprovalResponseBody
{
    [XmlElement(Namespace = "http://www.obrefen.com/webservices/JobLimits/1")]
    public JobApprovalUpdateRequestPayload JobApprovalUpdateRequestPayload { get; set; }
}

[MessageContract(IsWrapped = false)]
public partial class AccountingLogChangeRequest
{
    [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1", Order = 0)]
    [XmlElement(Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1")]
    public VoidRequest VoidRequest;
}

[MessageContract(IsWrapped = false)]
public partial class AccountingLogChangeResponse
{
    [MessageBodyMember(Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1", Order = 0)]
    [XmlElement(Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1")]
    public VoidResponse VoidResponse;
}

[XmlType(Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1")]
public partial class VoidRequest
{
}

[XmlType(Namespace = "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1")]
public partial class VoidResponse
{
}
