namespace Mps.Client.Mfp.Obrefen.Deployment.DeviceConfigServiceProxy {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Threading.Tasks;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.obrefen.com/webservices/office/device_configuration/1", ConfigurationName="DeviceConfigServiceProxy.DeviceConfigurationPort")]
    public interface DeviceConfigurationPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/device_configuration/1/GetInterface" +
            "Version", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InterfaceVersionResponse GetInterfaceVersion(GetInterfaceVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/device_configuration/1/GetInterface" +
            "Version", ReplyAction="*")]
        System.Threading.Tasks.Task<InterfaceVersionResponse> GetInterfaceVersionAsync(GetInterfaceVersionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/device_configuration/1/GetDeviceInform" +
            "ation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DeviceInformationResponse1 GetDeviceInformation(GetDeviceInformationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/device_configuration/1/GetDeviceInform" +
            "ation", ReplyAction="*")]
        System.Threading.Tasks.Task<DeviceInformationResponse1> GetDeviceInformationAsync(GetDeviceInformationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/device_configuration/1/GetDeviceCapab" +
            "ilities", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.DeviceConfigServiceProxy.InternalServerError), Action="http://www.obrefen.com/webservices/office/device_configuration/1/GetDeviceCapab" +
            "ilities", Name="InternalServerError")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetDeviceCapabilitiesResponse GetDeviceCapabilities(GetDeviceCapabilitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/device_configuration/1/GetDeviceCapab" +
            "ilities", ReplyAction="*")]
        System.Threading.Tasks.Task<GetDeviceCapabilitiesResponse> GetDeviceCapabilitiesAsync(GetDeviceCapabilitiesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/device_configuration/1/GetWorkflowMan" +
            "agementState", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.DeviceConfigServiceProxy.InternalServerError), Action="http://www.obrefen.com/webservices/office/device_configuration/1/GetWorkflowMan" +
            "agementState", Name="InternalServerError")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetWorkflowManagementStateResponse GetWorkflowManagementState(GetWorkflowManagementStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/device_configuration/1/GetWorkflowMan" +
            "agementState", ReplyAction="*")]
        System.Threading.Tasks.Task<GetWorkflowManagementStateResponse> GetWorkflowManagementStateAsync(GetWorkflowManagementStateRequest request);
    }
}
