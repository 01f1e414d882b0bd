#pragma warning disable 1591

namespace Mps.Client.Mfp.Obrefen.Deployment.CuiRegistrationServiceProxy {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System;
    using System.Xml.Schema;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public enum ApplicationType {
        
        xeSERVICE,
        
        xeACCOUNTING,
        
        xeAUTHORIZATION,
        
        xeAUTHENTICATION,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1", ConfigurationName="CuiRegistrationServiceProxy.CUIRegistrationPort")]
    public interface CUIRegistrationPort {
        
        // CODEGEN: Generating message contract since the wrapper name (GetInterfaceVersionRequest) of message GetInterfaceVersionRequest does not match the default value (GetInterfaceVersion)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/GetInterfaceVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InterfaceVersionResponse GetInterfaceVersion(GetInterfaceVersionRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetInterfaceVersionRequest) of message GetInterfaceVersionRequest does not match the default value (GetInterfaceVersion)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/GetInterfaceVersion", ReplyAction="*")]
        System.Threading.Tasks.Task<InterfaceVersionResponse> GetInterfaceVersionAsync(GetInterfaceVersionRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (PutRegistrationRequest) of message PutRegistrationRequest does not match the default value (PutRegistration)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", Name="InvalidArgumentException")]
        [System.ServiceModel.FaultContractAttribute(typeof(RegistrationExistsException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", Name="RegistrationExistsException")]
        [System.ServiceModel.FaultContractAttribute(typeof(RegistryFullException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", Name="RegistryFullException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApplicationType[]), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", Name="UnsupportedArgumentException")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrowserNotSupportedException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", Name="BrowserNotSupportedException")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedAuthentication), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", Name="FailedAuthentication")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedNoAuthenticationProvided), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", Name="FailedNoAuthenticationProvided")]
        [System.ServiceModel.FaultContractAttribute(typeof(IPLockoutException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", Name="IPLockoutException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InternalServerError), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", Name="InternalServerError")]
        [System.ServiceModel.FaultContractAttribute(typeof(AllowSoftKeypadValueError), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", Name="AllowSoftKeypadValueError")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]

        ChecksumResponse1 PutRegistration(PutRegistrationRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (PutRegistrationRequest) of message PutRegistrationRequest does not match the default value (PutRegistration)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutRegistration", ReplyAction="*")]

        System.Threading.Tasks.Task<ChecksumResponse1> PutRegistrationAsync(PutRegistrationRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (DeleteRegistrationRequest) of message DeleteRegistrationRequest does not match the default value (DeleteRegistration)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/DeleteRegistration", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(RegistrationNotFoundException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/DeleteRegistration", Name="RegistrationNotFoundException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/DeleteRegistration", Name="InvalidArgumentException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidChecksumException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/DeleteRegistration", Name="InvalidChecksumException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidStateException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/DeleteRegistration", Name="InvalidStateException")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedAuthentication), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/DeleteRegistration", Name="FailedAuthentication")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedNoAuthenticationProvided), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/DeleteRegistration", Name="FailedNoAuthenticationProvided")]
        [System.ServiceModel.FaultContractAttribute(typeof(IPLockoutException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/DeleteRegistration", Name="IPLockoutException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InternalServerError), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/DeleteRegistration", Name="InternalServerError")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]

        VoidResponse1 DeleteRegistration(DeleteRegistrationRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (DeleteRegistrationRequest) of message DeleteRegistrationRequest does not match the default value (DeleteRegistration)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/DeleteRegistration", ReplyAction="*")]

        System.Threading.Tasks.Task<VoidResponse1> DeleteRegistrationAsync(DeleteRegistrationRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (UpdateRegistrationRequest) of message UpdateRegistrationRequest does not match the default value (UpdateRegistration)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(RegistrationNotFoundException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", Name="RegistrationNotFoundException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidChecksumException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", Name="InvalidChecksumException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidStateException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", Name="InvalidStateException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", Name="InvalidArgumentException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApplicationType[]), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", Name="UnsupportedArgumentException")]
        [System.ServiceModel.FaultContractAttribute(typeof(BrowserNotSupportedException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", Name="BrowserNotSupportedException")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedAuthentication), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", Name="FailedAuthentication")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedNoAuthenticationProvided), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", Name="FailedNoAuthenticationProvided")]
        [System.ServiceModel.FaultContractAttribute(typeof(IPLockoutException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", Name="IPLockoutException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InternalServerError), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", Name="InternalServerError")]
        [System.ServiceModel.FaultContractAttribute(typeof(AllowSoftKeypadValueError), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", Name="AllowSoftKeypadValueError")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateChecksumResponse UpdateRegistration(UpdateRegistrationRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (UpdateRegistrationRequest) of message UpdateRegistrationRequest does not match the default value (UpdateRegistration)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/UpdateRegistration", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateChecksumResponse> UpdateRegistrationAsync(UpdateRegistrationRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetRegistrationRequest) of message GetRegistrationRequest does not match the default value (GetRegistration)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/GetRegistration", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(RegistrationNotFoundException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/GetRegistration", Name="RegistrationNotFoundException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InternalServerError), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/GetRegistration", Name="InternalServerError")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetRegistrationResponse1 GetRegistration(GetRegistrationRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetRegistrationRequest) of message GetRegistrationRequest does not match the default value (GetRegistration)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/GetRegistration", ReplyAction="*")]
        System.Threading.Tasks.Task<GetRegistrationResponse1> GetRegistrationAsync(GetRegistrationRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (ListRegistrationsRequest) of message ListRegistrationsRequest does not match the default value (ListRegistrations)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/ListRegistrations", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(InternalServerError), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/ListRegistrations", Name="InternalServerError")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ListRegistrationsResponse ListRegistrations(ListRegistrationsRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (ListRegistrationsRequest) of message ListRegistrationsRequest does not match the default value (ListRegistrations)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/ListRegistrations", ReplyAction="*")]
        System.Threading.Tasks.Task<ListRegistrationsResponse> ListRegistrationsAsync(ListRegistrationsRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (PutWebletRequest) of message PutWebletRequest does not match the default value (PutWeblet)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutWeblet", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(RegistryFullException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutWeblet", Name="RegistryFullException")]
        [System.ServiceModel.FaultContractAttribute(typeof(WebletModificationDisabledException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutWeblet", Name="WebletModificationDisabledException")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedAuthentication), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutWeblet", Name="FailedAuthentication")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedNoAuthenticationProvided), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutWeblet", Name="FailedNoAuthenticationProvided")]
        [System.ServiceModel.FaultContractAttribute(typeof(IPLockoutException), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutWeblet", Name="IPLockoutException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InternalServerError), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutWeblet", Name="InternalServerError")]
        [System.ServiceModel.FaultContractAttribute(typeof(RequestMustBeMTOM), Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutWeblet", Name="RequestMustBeMTOM")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PutWebletResponse PutWeblet(PutWebletRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (PutWebletRequest) of message PutWebletRequest does not match the default value (PutWeblet)
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/CUIRegistration/1/PutWeblet", ReplyAction="*")]
        System.Threading.Tasks.Task<PutWebletResponse> PutWebletAsync(PutWebletRequest request);
    }
}
#pragma warning restore 1591
