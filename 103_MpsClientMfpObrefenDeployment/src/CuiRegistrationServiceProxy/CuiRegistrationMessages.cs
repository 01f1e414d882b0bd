// The messages, faults and client of CUIRegistrationPort (CuiRegistrationServiceProxy.cs), an Obrefen device's
// CUI registration web service, in the form svcutil generates: each message wraps one body element of
// CuiRegistrationTypes.cs, and the writes carry the WS-Security header (the one SecurityHeaderType of the
// device proxies, UiConfigServiceProxy's). Each body part names its element's namespace for the XmlSerializer
// as well (Mono's message formatter reads it from there only).
namespace Mps.Client.Mfp.Obrefen.Deployment.CuiRegistrationServiceProxy {
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy;

    [MessageContract(IsWrapped=false)]
    public partial class GetInterfaceVersionRequest1 {
        [MessageBodyMember(Name="GetInterfaceVersionRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlElement("GetInterfaceVersionRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public GetInterfaceVersionRequest GetInterfaceVersionRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class InterfaceVersionResponse {
        [MessageBodyMember(Name="GetInterfaceVersionResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlElement("GetInterfaceVersionResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public InterfaceVersion GetInterfaceVersionResponse;
    }

    [MessageContract(IsWrapped=false)]
    public partial class PutRegistrationRequest1 {
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageBodyMember(Name="PutRegistrationRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlElement("PutRegistrationRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public PutRegistrationRequest PutRegistrationRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ChecksumResponse1 {
        [MessageBodyMember(Name="PutRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlElement("PutRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public ChecksumResponse PutRegistrationResponse;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeleteRegistrationRequest1 {
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageBodyMember(Name="DeleteRegistrationRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlElement("DeleteRegistrationRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public DeleteRegistrationRequest DeleteRegistrationRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class VoidResponse1 {
        [MessageBodyMember(Name="DeleteRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlElement("DeleteRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public DeleteRegistrationResponse DeleteRegistrationResponse;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateRegistrationRequest1 {
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageBodyMember(Name="UpdateRegistrationRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlElement("UpdateRegistrationRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public UpdateRegistrationRequest UpdateRegistrationRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class UpdateChecksumResponse {
        [MessageBodyMember(Name="UpdateRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlElement("UpdateRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public ChecksumResponse UpdateRegistrationResponse;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetRegistrationRequest1 {
        [MessageBodyMember(Name="GetRegistrationRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlElement("GetRegistrationRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public GetRegistrationRequest GetRegistrationRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetRegistrationResponse1 {
        [MessageBodyMember(Name="GetRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlElement("GetRegistrationResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public GetRegistrationResponse GetRegistrationResponse;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ListRegistrationsRequest1 {
        [MessageBodyMember(Name="ListRegistrationsRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlElement("ListRegistrationsRequest", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
        public ListRegistrationsRequest ListRegistrationsRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class ListRegistrationsResponse {
        [MessageBodyMember(Name="ListRegistrationsResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", Order=0)]
        [XmlArray("ListRegistrationsResponse", Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")] [XmlArrayItem("Registration", IsNullable=false)]
        public ListRegistrationsResponseElement[] ListRegistrationsResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class PutWebletRequest {
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
    }

    [MessageContract(IsWrapped=false)]
    public partial class PutWebletResponse {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class AllowSoftKeypadValueError {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class BrowserNotSupportedException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class FailedAuthentication {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class FailedNoAuthenticationProvided {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class IPLockoutException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class InternalServerError {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class InvalidArgumentException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class InvalidChecksumException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class InvalidStateException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class RegistrationExistsException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class RegistrationNotFoundException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class RegistryFullException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class RequestMustBeMTOM {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class WebletModificationDisabledException {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CUIRegistrationPortClient : ClientBase<CUIRegistrationPort>, CUIRegistrationPort {
        
        public CUIRegistrationPortClient() {
        }
        
        /// <summary>The device's certificate authentication (see DeviceClientCredentials).</summary>
        public new Mps.Client.Mfp.Obrefen.Deployment.ServiceClient.DeviceClientCredentials ClientCredentials { get; } = new Mps.Client.Mfp.Obrefen.Deployment.ServiceClient.DeviceClientCredentials();
        
        InterfaceVersionResponse CUIRegistrationPort.GetInterfaceVersion(GetInterfaceVersionRequest1 request) => Channel.GetInterfaceVersion(request);
        Task<InterfaceVersionResponse> CUIRegistrationPort.GetInterfaceVersionAsync(GetInterfaceVersionRequest1 request) => Channel.GetInterfaceVersionAsync(request);
        ChecksumResponse1 CUIRegistrationPort.PutRegistration(PutRegistrationRequest1 request) => Channel.PutRegistration(request);
        Task<ChecksumResponse1> CUIRegistrationPort.PutRegistrationAsync(PutRegistrationRequest1 request) => Channel.PutRegistrationAsync(request);
        VoidResponse1 CUIRegistrationPort.DeleteRegistration(DeleteRegistrationRequest1 request) => Channel.DeleteRegistration(request);
        Task<VoidResponse1> CUIRegistrationPort.DeleteRegistrationAsync(DeleteRegistrationRequest1 request) => Channel.DeleteRegistrationAsync(request);
        UpdateChecksumResponse CUIRegistrationPort.UpdateRegistration(UpdateRegistrationRequest1 request) => Channel.UpdateRegistration(request);
        Task<UpdateChecksumResponse> CUIRegistrationPort.UpdateRegistrationAsync(UpdateRegistrationRequest1 request) => Channel.UpdateRegistrationAsync(request);
        GetRegistrationResponse1 CUIRegistrationPort.GetRegistration(GetRegistrationRequest1 request) => Channel.GetRegistration(request);
        Task<GetRegistrationResponse1> CUIRegistrationPort.GetRegistrationAsync(GetRegistrationRequest1 request) => Channel.GetRegistrationAsync(request);
        ListRegistrationsResponse CUIRegistrationPort.ListRegistrations(ListRegistrationsRequest1 request) => Channel.ListRegistrations(request);
        Task<ListRegistrationsResponse> CUIRegistrationPort.ListRegistrationsAsync(ListRegistrationsRequest1 request) => Channel.ListRegistrationsAsync(request);
        PutWebletResponse CUIRegistrationPort.PutWeblet(PutWebletRequest request) => Channel.PutWeblet(request);
        Task<PutWebletResponse> CUIRegistrationPort.PutWebletAsync(PutWebletRequest request) => Channel.PutWebletAsync(request);
        
        public InterfaceVersion GetInterfaceVersion(GetInterfaceVersionRequest GetInterfaceVersionRequest) =>
            ((CUIRegistrationPort)this).GetInterfaceVersion(new GetInterfaceVersionRequest1 { GetInterfaceVersionRequest = GetInterfaceVersionRequest }).GetInterfaceVersionResponse;
        
        public ListRegistrationsResponseElement[] ListRegistrations(ListRegistrationsRequest ListRegistrationsRequest) =>
            ((CUIRegistrationPort)this).ListRegistrations(new ListRegistrationsRequest1 { ListRegistrationsRequest = ListRegistrationsRequest }).ListRegistrationsResponse1;
        
        public ChecksumResponse PutRegistration(SecurityHeaderType Security, PutRegistrationRequest PutRegistrationRequest) =>
            ((CUIRegistrationPort)this).PutRegistration(new PutRegistrationRequest1 { Security = Security, PutRegistrationRequest = PutRegistrationRequest }).PutRegistrationResponse;
        
        public ChecksumResponse UpdateRegistration(SecurityHeaderType Security, UpdateRegistrationRequest UpdateRegistrationRequest) =>
            ((CUIRegistrationPort)this).UpdateRegistration(new UpdateRegistrationRequest1 { Security = Security, UpdateRegistrationRequest = UpdateRegistrationRequest }).UpdateRegistrationResponse;
        
        public DeleteRegistrationResponse DeleteRegistration(SecurityHeaderType Security, DeleteRegistrationRequest DeleteRegistrationRequest) =>
            ((CUIRegistrationPort)this).DeleteRegistration(new DeleteRegistrationRequest1 { Security = Security, DeleteRegistrationRequest = DeleteRegistrationRequest }).DeleteRegistrationResponse;
    }
}
