// The messages, data types, faults and client of AccessConfigPort (AccessConfigServiceProxy.cs), an Obrefen
// device's access configuration web service, in the form svcutil generates: each message wraps one body element,
// and the writes carry the WS-Security header (the one SecurityHeaderType of the device proxies, UiConfigServiceProxy's).
// The accounting and access configurations travel as XML documents in a string (the Schema payload types).
// Each body part names its element for the XmlSerializer as well (Mono's message formatter reads it from there only).
namespace Mps.Client.Mfp.Obrefen.Deployment.AccessConfigServiceProxy {
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Xml.Serialization;
    using Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy;

    [MessageContract(IsWrapped=false)]
    public partial class GetInterfaceVersionRequest1 {
        [MessageBodyMember(Name="GetInterfaceVersionRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("GetInterfaceVersionRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public GetInterfaceVersionRequest GetInterfaceVersionRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class InterfaceVersionResponse {
        [MessageBodyMember(Name="InterfaceVersionResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("InterfaceVersionResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public InterfaceVersion InterfaceVersionResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAccessConfigInfoRequest1 {
        [MessageBodyMember(Name="GetAccessConfigInfoRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("GetAccessConfigInfoRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public GetAccessConfigInfoRequest GetAccessConfigInfoRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAccessConfigInfoResponse {
        [MessageBodyMember(Name="GetAccessConfigInfoResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlArray("GetAccessConfigInfoResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")] [XmlArrayItem("AccessConfigInfoEntry", IsNullable=false)]
        public GetAccessConfigInfoResponseElement[] GetAccessConfigInfoResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetAccessConfigInfoRequest1 {
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageBodyMember(Name="SetAccessConfigInfoRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("SetAccessConfigInfoRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public SetAccessConfigInfoRequest SetAccessConfigInfoRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class VoidResponse1 {
        [MessageBodyMember(Name="VoidResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("VoidResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public VoidResponse VoidResponse;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAccountingMethodConfigurationRequest {
        [MessageBodyMember(Name="GetAccountingMethodConfigurationRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("GetAccountingMethodConfigurationRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public VoidRequest GetAccountingMethodConfigurationRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAccountingMethodConfigurationResponse {
        [MessageBodyMember(Name="GetAccountingMethodConfigurationResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("GetAccountingMethodConfigurationResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public GetAccountingMethodConfigurationResponseType GetAccountingMethodConfigurationResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetAccountingMethodConfigurationRequest {
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageBodyMember(Name="SetAccountingMethodConfigurationRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("SetAccountingMethodConfigurationRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public SetAccountingMethodConfigurationRequestType SetAccountingMethodConfigurationRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetAccountingMethodConfigurationResponse {
        [MessageBodyMember(Name="SetAccountingMethodConfigurationResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("SetAccountingMethodConfigurationResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public VoidResponse SetAccountingMethodConfigurationResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAccessConfigurationRequest {
        [MessageBodyMember(Name="GetAccessConfigurationRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("GetAccessConfigurationRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public VoidRequest GetAccessConfigurationRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetAccessConfigurationResponse {
        [MessageBodyMember(Name="GetAccessConfigurationResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("GetAccessConfigurationResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public GetAccessConfigurationResponseType GetAccessConfigurationResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetAccessConfigurationRequest {
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageBodyMember(Name="SetAccessConfigurationRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("SetAccessConfigurationRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public SetAccessConfigurationRequestType SetAccessConfigurationRequest1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetAccessConfigurationResponse {
        [MessageBodyMember(Name="SetAccessConfigurationResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("SetAccessConfigurationResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public VoidResponse SetAccessConfigurationResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetApplicationFeatureAccessConfigInfoRequest1 {
        [MessageBodyMember(Name="GetApplicationFeatureAccessConfigInfoRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("GetApplicationFeatureAccessConfigInfoRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public GetApplicationFeatureAccessConfigInfoRequest GetApplicationFeatureAccessConfigInfoRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetApplicationFeatureAccessConfigInfoResponse {
        [MessageBodyMember(Name="GetApplicationFeatureAccessConfigInfoResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("GetApplicationFeatureAccessConfigInfoResponse", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public string GetApplicationFeatureAccessConfigInfoResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class SetApplicationFeatureAccessConfigInfoRequest1 {
        [MessageHeader(Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd")]
        public SecurityHeaderType Security;
        [MessageBodyMember(Name="SetApplicationFeatureAccessConfigInfoRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", Order=0)]
        [XmlElement("SetApplicationFeatureAccessConfigInfoRequest", Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
        public string SetApplicationFeatureAccessConfigInfoRequest;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class GetInterfaceVersionRequest {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class InterfaceVersion {
        public short MajorVersion;
        public short MinorVersion;
        public short Revision;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class VoidRequest {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class VoidResponse {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class GetAccessConfigInfoRequest {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class GetAccessConfigInfoResponseElement {
        public string ApplicationName;
        public AccessConfigInfo AccessInfo;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class AccessConfigInfo {
        public AccessDisplayType AccessDisplay;
        public string AllowUserList;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class SetAccessConfigInfoRequest {
        public string ApplicationName;
        public AccessConfigInfo AccessInfo;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class GetAccountingMethodConfigurationResponseType {
        public string AccessConfigSchema_AccountingMethodConfigurationPayload;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class SetAccountingMethodConfigurationRequestType {
        public string AccessConfig_AccountingMethodConfigurationPayload;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class GetAccessConfigurationResponseType {
        public string AccessConfigSchema_AccessConfigurationPayload;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class SetAccessConfigurationRequestType {
        public string AccessConfig_AccessConfigurationPayload;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class GetApplicationFeatureAccessConfigInfoRequest {
        public string ApplicationName;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class AccountingMethodNotFoundException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class ApplicationFeatureNotFoundException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class ArgumentNotSupportedException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class CopyAndPrintNotAllowedException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class FailedAuthentication {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class FailedNoAuthenticationProvided {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class IPLockoutException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class InternalServerError {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class InvalidArgumentException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class InvalidXML {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class MultipleAccountingMethodsNotAllowedException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class NotSupportedAuthorizationValueException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class NotSupportedPromptOptionValueException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class NotSupportedRemoteUIEnabledException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class RegistrationNotFoundException {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public partial class ValidationFailed {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class AccessConfigPortClient : ClientBase<AccessConfigPort>, AccessConfigPort {
        
        public AccessConfigPortClient() {
        }
        
        /// <summary>The device's certificate authentication (see DeviceClientCredentials).</summary>
        public new Mps.Client.Mfp.Obrefen.Deployment.ServiceClient.DeviceClientCredentials ClientCredentials { get; } = new Mps.Client.Mfp.Obrefen.Deployment.ServiceClient.DeviceClientCredentials();
        
        InterfaceVersionResponse AccessConfigPort.GetInterfaceVersion(GetInterfaceVersionRequest1 request) => Channel.GetInterfaceVersion(request);
        Task<InterfaceVersionResponse> AccessConfigPort.GetInterfaceVersionAsync(GetInterfaceVersionRequest1 request) => Channel.GetInterfaceVersionAsync(request);
        GetAccessConfigInfoResponse AccessConfigPort.GetAccessConfigInfo(GetAccessConfigInfoRequest1 request) => Channel.GetAccessConfigInfo(request);
        Task<GetAccessConfigInfoResponse> AccessConfigPort.GetAccessConfigInfoAsync(GetAccessConfigInfoRequest1 request) => Channel.GetAccessConfigInfoAsync(request);
        VoidResponse1 AccessConfigPort.SetAccessConfigInfo(SetAccessConfigInfoRequest1 request) => Channel.SetAccessConfigInfo(request);
        Task<VoidResponse1> AccessConfigPort.SetAccessConfigInfoAsync(SetAccessConfigInfoRequest1 request) => Channel.SetAccessConfigInfoAsync(request);
        GetAccountingMethodConfigurationResponse AccessConfigPort.GetAccountingMethodConfiguration(GetAccountingMethodConfigurationRequest request) => Channel.GetAccountingMethodConfiguration(request);
        Task<GetAccountingMethodConfigurationResponse> AccessConfigPort.GetAccountingMethodConfigurationAsync(GetAccountingMethodConfigurationRequest request) => Channel.GetAccountingMethodConfigurationAsync(request);
        SetAccountingMethodConfigurationResponse AccessConfigPort.SetAccountingMethodConfiguration(SetAccountingMethodConfigurationRequest request) => Channel.SetAccountingMethodConfiguration(request);
        Task<SetAccountingMethodConfigurationResponse> AccessConfigPort.SetAccountingMethodConfigurationAsync(SetAccountingMethodConfigurationRequest request) => Channel.SetAccountingMethodConfigurationAsync(request);
        GetAccessConfigurationResponse AccessConfigPort.GetAccessConfiguration(GetAccessConfigurationRequest request) => Channel.GetAccessConfiguration(request);
        Task<GetAccessConfigurationResponse> AccessConfigPort.GetAccessConfigurationAsync(GetAccessConfigurationRequest request) => Channel.GetAccessConfigurationAsync(request);
        SetAccessConfigurationResponse AccessConfigPort.SetAccessConfiguration(SetAccessConfigurationRequest request) => Channel.SetAccessConfiguration(request);
        Task<SetAccessConfigurationResponse> AccessConfigPort.SetAccessConfigurationAsync(SetAccessConfigurationRequest request) => Channel.SetAccessConfigurationAsync(request);
        GetApplicationFeatureAccessConfigInfoResponse AccessConfigPort.GetApplicationFeatureAccessConfigInfo(GetApplicationFeatureAccessConfigInfoRequest1 request) => Channel.GetApplicationFeatureAccessConfigInfo(request);
        Task<GetApplicationFeatureAccessConfigInfoResponse> AccessConfigPort.GetApplicationFeatureAccessConfigInfoAsync(GetApplicationFeatureAccessConfigInfoRequest1 request) => Channel.GetApplicationFeatureAccessConfigInfoAsync(request);
        VoidResponse1 AccessConfigPort.SetApplicationFeatureAccessConfigInfo(SetApplicationFeatureAccessConfigInfoRequest1 request) => Channel.SetApplicationFeatureAccessConfigInfo(request);
        Task<VoidResponse1> AccessConfigPort.SetApplicationFeatureAccessConfigInfoAsync(SetApplicationFeatureAccessConfigInfoRequest1 request) => Channel.SetApplicationFeatureAccessConfigInfoAsync(request);
        
        public InterfaceVersion GetInterfaceVersion(GetInterfaceVersionRequest GetInterfaceVersionRequest) =>
            ((AccessConfigPort)this).GetInterfaceVersion(new GetInterfaceVersionRequest1 { GetInterfaceVersionRequest = GetInterfaceVersionRequest }).InterfaceVersionResponse1;
        
        public GetAccessConfigInfoResponseElement[] GetAccessConfigInfo(GetAccessConfigInfoRequest GetAccessConfigInfoRequest) =>
            ((AccessConfigPort)this).GetAccessConfigInfo(new GetAccessConfigInfoRequest1 { GetAccessConfigInfoRequest = GetAccessConfigInfoRequest }).GetAccessConfigInfoResponse1;
        
        public VoidResponse SetAccessConfigInfo(SecurityHeaderType Security, SetAccessConfigInfoRequest SetAccessConfigInfoRequest) =>
            ((AccessConfigPort)this).SetAccessConfigInfo(new SetAccessConfigInfoRequest1 { Security = Security, SetAccessConfigInfoRequest = SetAccessConfigInfoRequest }).VoidResponse;
        
        public GetAccountingMethodConfigurationResponseType GetAccountingMethodConfiguration(VoidRequest GetAccountingMethodConfigurationRequest) =>
            ((AccessConfigPort)this).GetAccountingMethodConfiguration(new GetAccountingMethodConfigurationRequest { GetAccountingMethodConfigurationRequest1 = GetAccountingMethodConfigurationRequest }).GetAccountingMethodConfigurationResponse1;
        
        public VoidResponse SetAccountingMethodConfiguration(SecurityHeaderType Security, SetAccountingMethodConfigurationRequestType SetAccountingMethodConfigurationRequest) =>
            ((AccessConfigPort)this).SetAccountingMethodConfiguration(new SetAccountingMethodConfigurationRequest { Security = Security, SetAccountingMethodConfigurationRequest1 = SetAccountingMethodConfigurationRequest }).SetAccountingMethodConfigurationResponse1;
        
        public GetAccessConfigurationResponseType GetAccessConfiguration(VoidRequest GetAccessConfigurationRequest) =>
            ((AccessConfigPort)this).GetAccessConfiguration(new GetAccessConfigurationRequest { GetAccessConfigurationRequest1 = GetAccessConfigurationRequest }).GetAccessConfigurationResponse1;
        
        public VoidResponse SetAccessConfiguration(SecurityHeaderType Security, SetAccessConfigurationRequestType SetAccessConfigurationRequest) =>
            ((AccessConfigPort)this).SetAccessConfiguration(new SetAccessConfigurationRequest { Security = Security, SetAccessConfigurationRequest1 = SetAccessConfigurationRequest }).SetAccessConfigurationResponse1;
    }
}
