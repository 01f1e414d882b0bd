// The messages, data types, fault and client of DeviceConfigurationPort (DeviceConfigurationPort.cs), an Obrefen
// device's device configuration web service, in the form svcutil generates. The device information travels as
// an XML document in a string (Schema.DeviceInformation). Each body part names its element for the XmlSerializer
// as well (Mono's message formatter reads it from there only).
namespace Mps.Client.Mfp.Obrefen.Deployment.DeviceConfigServiceProxy {
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.Xml.Serialization;

    [MessageContract(IsWrapped=false)]
    public partial class GetInterfaceVersionRequest1 {
        [MessageBodyMember(Name="GetInterfaceVersionRequest", Namespace="http://www.obrefen.com/webservices/office/device_configuration/1", Order=0)]
        [XmlElement("GetInterfaceVersionRequest", Namespace="http://www.obrefen.com/webservices/office/device_configuration/1")]
        public GetInterfaceVersionRequest GetInterfaceVersionRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class InterfaceVersionResponse {
        [MessageBodyMember(Name="InterfaceVersionResponse", Namespace="http://www.obrefen.com/webservices/office/device_configuration/1", Order=0)]
        [XmlElement("InterfaceVersionResponse", Namespace="http://www.obrefen.com/webservices/office/device_configuration/1")]
        public InterfaceVersion InterfaceVersionResponse1;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDeviceInformationRequest1 {
        [MessageBodyMember(Name="GetDeviceInformationRequest", Namespace="http://www.obrefen.com/webservices/office/device_configuration/1", Order=0)]
        [XmlElement("GetDeviceInformationRequest", Namespace="http://www.obrefen.com/webservices/office/device_configuration/1")]
        public GetDeviceInformationRequest GetDeviceInformationRequest;
    }

    [MessageContract(IsWrapped=false)]
    public partial class DeviceInformationResponse1 {
        [MessageBodyMember(Name="DeviceInformationResponse", Namespace="http://www.obrefen.com/webservices/office/device_configuration/1", Order=0)]
        [XmlElement("DeviceInformationResponse", Namespace="http://www.obrefen.com/webservices/office/device_configuration/1")]
        public DeviceInformationResponse DeviceInformationResponse;
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDeviceCapabilitiesRequest {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetDeviceCapabilitiesResponse {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetWorkflowManagementStateRequest {
    }

    [MessageContract(IsWrapped=false)]
    public partial class GetWorkflowManagementStateResponse {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/device_configuration/1")]
    public partial class GetInterfaceVersionRequest {
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/device_configuration/1")]
    public partial class InterfaceVersion {
        public short MajorVersion;
        public short MinorVersion;
        public short Revision;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/device_configuration/1")]
    public partial class GetDeviceInformationRequest {
    }

    /// <summary>The device information document (Schema.DeviceInformation) as text.</summary>
    [XmlType(Namespace="http://www.obrefen.com/webservices/office/device_configuration/1")]
    public partial class DeviceInformationResponse {
        public string Information;
    }

    [XmlType(Namespace="http://www.obrefen.com/webservices/office/device_configuration/1")]
    public partial class InternalServerError {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DeviceConfigurationPortClient : ClientBase<DeviceConfigurationPort>, DeviceConfigurationPort {
        
        public DeviceConfigurationPortClient() {
        }
        
        /// <summary>The device's certificate authentication (see DeviceClientCredentials).</summary>
        public new Mps.Client.Mfp.Obrefen.Deployment.ServiceClient.DeviceClientCredentials ClientCredentials { get; } = new Mps.Client.Mfp.Obrefen.Deployment.ServiceClient.DeviceClientCredentials();
        
        InterfaceVersionResponse DeviceConfigurationPort.GetInterfaceVersion(GetInterfaceVersionRequest1 request) => Channel.GetInterfaceVersion(request);
        Task<InterfaceVersionResponse> DeviceConfigurationPort.GetInterfaceVersionAsync(GetInterfaceVersionRequest1 request) => Channel.GetInterfaceVersionAsync(request);
        DeviceInformationResponse1 DeviceConfigurationPort.GetDeviceInformation(GetDeviceInformationRequest1 request) => Channel.GetDeviceInformation(request);
        Task<DeviceInformationResponse1> DeviceConfigurationPort.GetDeviceInformationAsync(GetDeviceInformationRequest1 request) => Channel.GetDeviceInformationAsync(request);
        GetDeviceCapabilitiesResponse DeviceConfigurationPort.GetDeviceCapabilities(GetDeviceCapabilitiesRequest request) => Channel.GetDeviceCapabilities(request);
        Task<GetDeviceCapabilitiesResponse> DeviceConfigurationPort.GetDeviceCapabilitiesAsync(GetDeviceCapabilitiesRequest request) => Channel.GetDeviceCapabilitiesAsync(request);
        GetWorkflowManagementStateResponse DeviceConfigurationPort.GetWorkflowManagementState(GetWorkflowManagementStateRequest request) => Channel.GetWorkflowManagementState(request);
        Task<GetWorkflowManagementStateResponse> DeviceConfigurationPort.GetWorkflowManagementStateAsync(GetWorkflowManagementStateRequest request) => Channel.GetWorkflowManagementStateAsync(request);
        
        public DeviceInformationResponse GetDeviceInformation(GetDeviceInformationRequest GetDeviceInformationRequest) =>
            ((DeviceConfigurationPort)this).GetDeviceInformation(new GetDeviceInformationRequest1 { GetDeviceInformationRequest = GetDeviceInformationRequest }).DeviceInformationResponse;
    }
}
