namespace Mps.Client.Mfp.Obrefen.Deployment.AccessConfigServiceProxy {
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", ConfigurationName="AccessConfigServiceProxy.AccessConfigPort")]
    public interface AccessConfigPort {
        
        // CODEGEN: Generating message contract since the wrapper name (GetInterfaceVersionRequest) of message GetInterfaceVersionRequest does not match the default value (GetInterfaceVersion)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetInterfaceVersio" +
            "nRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/InterfaceVersionResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InterfaceVersionResponse GetInterfaceVersion(GetInterfaceVersionRequest1 request);

        // CODEGEN: Generating message contract since the wrapper name (GetInterfaceVersionRequest) of message GetInterfaceVersionRequest does not match the default value (GetInterfaceVersion)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetInterfaceVersio" +
            "nRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/InterfaceVersionResponse")]
        System.Threading.Tasks.Task<InterfaceVersionResponse> GetInterfaceVersionAsync(GetInterfaceVersionRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetAccessConfigInfoRequest) of message GetAccessConfigInfoRequest does not match the default value (GetAccessConfigInfo)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccessConfigInfo" +
            "Request", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccessConfigInfoRespo" +
            "nse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAccessConfigInfoResponse GetAccessConfigInfo(GetAccessConfigInfoRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetAccessConfigInfoRequest) of message GetAccessConfigInfoRequest does not match the default value (GetAccessConfigInfo)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccessConfigInfo" +
            "Request", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccessConfigInfoRespo" +
            "nse")]
        System.Threading.Tasks.Task<GetAccessConfigInfoResponse> GetAccessConfigInfoAsync(GetAccessConfigInfoRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetAccessConfigInfoRequest) of message SetAccessConfigInfoRequest does not match the default value (SetAccessConfigInfo)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetAccessConfigInfo" +
            "Request", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/VoidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="InvalidArgumentException")]
        [System.ServiceModel.FaultContractAttribute(typeof(RegistrationNotFoundException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="RegistrationNotFoundException")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedNoAuthenticationProvided), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="FailedNoAuthenticationProvided")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedAuthentication), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="FailedAuthentication")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VoidResponse1 SetAccessConfigInfo(SetAccessConfigInfoRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetAccessConfigInfoRequest) of message SetAccessConfigInfoRequest does not match the default value (SetAccessConfigInfo)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetAccessConfigInfo" +
            "Request", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/VoidResponse")]
        System.Threading.Tasks.Task<VoidResponse1> SetAccessConfigInfoAsync(SetAccessConfigInfoRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetAccountingMethodConfigurationRequest) of message GetAccountingMethodConfigurationRequest does not match the default value (GetAccountingMethodConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccountingMetho" +
            "dConfigurationRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccountingMetho" +
            "dConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(IPLockoutException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="IPLockoutException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAccountingMethodConfigurationResponse GetAccountingMethodConfiguration(GetAccountingMethodConfigurationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetAccountingMethodConfigurationRequest) of message GetAccountingMethodConfigurationRequest does not match the default value (GetAccountingMethodConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccountingMetho" +
            "dConfigurationRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccountingMetho" +
            "dConfigurationResponse")]
        System.Threading.Tasks.Task<GetAccountingMethodConfigurationResponse> GetAccountingMethodConfigurationAsync(GetAccountingMethodConfigurationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetAccountingMethodConfigurationRequest) of message SetAccountingMethodConfigurationRequest does not match the default value (SetAccountingMethodConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetAccountingMetho" +
            "dConfigurationRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetAccountingMetho" +
            "dConfigurationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(AccountingMethodNotFoundException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="AccountingMethodNotFoundException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ArgumentNotSupportedException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="ArgumentNotSupportedException")]
        [System.ServiceModel.FaultContractAttribute(typeof(MultipleAccountingMethodsNotAllowedException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="MultipleAccountingMethodsNotAllowedException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidXML), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="InvalidXML")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFailed), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="ValidationFailed")]
        [System.ServiceModel.FaultContractAttribute(typeof(InternalServerError), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="InternalServerError")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedNoAuthenticationProvided), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="FailedNoAuthenticationProvided")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedAuthentication), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="FailedAuthentication")]
        [System.ServiceModel.FaultContractAttribute(typeof(IPLockoutException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="IPLockoutException")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotSupportedAuthorizationValueException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="NotSupportedAuthorizationValueException")]
        [System.ServiceModel.FaultContractAttribute(typeof(CopyAndPrintNotAllowedException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="CopyAndPrintNotAllowedException")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotSupportedPromptOptionValueException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="NotSupportedPromptOptionValueException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="InvalidArgumentException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetAccountingMethodConfigurationResponse SetAccountingMethodConfiguration(SetAccountingMethodConfigurationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetAccountingMethodConfigurationRequest) of message SetAccountingMethodConfigurationRequest does not match the default value (SetAccountingMethodConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetAccountingMetho" +
            "dConfigurationRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetAccountingMetho" +
            "dConfigurationResponse")]
        System.Threading.Tasks.Task<SetAccountingMethodConfigurationResponse> SetAccountingMethodConfigurationAsync(SetAccountingMethodConfigurationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetAccessConfigurationRequest) of message GetAccessConfigurationRequest does not match the default value (GetAccessConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccessConfigurat" +
            "ionRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccessConfigurat" +
            "ionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(InternalServerError), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="InternalServerError")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAccessConfigurationResponse GetAccessConfiguration(GetAccessConfigurationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetAccessConfigurationRequest) of message GetAccessConfigurationRequest does not match the default value (GetAccessConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccessConfigurat" +
            "ionRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetAccessConfigurat" +
            "ionResponse")]
        System.Threading.Tasks.Task<GetAccessConfigurationResponse> GetAccessConfigurationAsync(GetAccessConfigurationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetAccessConfigurationRequest) of message SetAccessConfigurationRequest does not match the default value (SetAccessConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetAccessConfigurat" +
            "ionRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetAccessConfigurat" +
            "ionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidXML), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="InvalidXML")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFailed), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="ValidationFailed")]
        [System.ServiceModel.FaultContractAttribute(typeof(InternalServerError), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="InternalServerError")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedNoAuthenticationProvided), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="FailedNoAuthenticationProvided")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedAuthentication), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="FailedAuthentication")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotSupportedRemoteUIEnabledException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="NotSupportedRemoteUIEnabledException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ArgumentNotSupportedException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="ArgumentNotSupportedException")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="InvalidArgumentException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetAccessConfigurationResponse SetAccessConfiguration(SetAccessConfigurationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetAccessConfigurationRequest) of message SetAccessConfigurationRequest does not match the default value (SetAccessConfiguration)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetAccessConfigurat" +
            "ionRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetAccessConfigurat" +
            "ionResponse")]
        System.Threading.Tasks.Task<SetAccessConfigurationResponse> SetAccessConfigurationAsync(SetAccessConfigurationRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetApplicationFeatureAccessConfigInfoRequest) of message GetApplicationFeatureAccessConfigInfoRequest does not match the default value (GetApplicationFeatureAccessConfigInfo)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetApplicationFeat" +
            "ureAccessConfigInfoRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetApplicationFeat" +
            "ureAccessConfigInfoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetApplicationFeatureAccessConfigInfoResponse GetApplicationFeatureAccessConfigInfo(GetApplicationFeatureAccessConfigInfoRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetApplicationFeatureAccessConfigInfoRequest) of message GetApplicationFeatureAccessConfigInfoRequest does not match the default value (GetApplicationFeatureAccessConfigInfo)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetApplicationFeat" +
            "ureAccessConfigInfoRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/GetApplicationFeat" +
            "ureAccessConfigInfoResponse")]
        System.Threading.Tasks.Task<GetApplicationFeatureAccessConfigInfoResponse> GetApplicationFeatureAccessConfigInfoAsync(GetApplicationFeatureAccessConfigInfoRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetApplicationFeatureAccessConfigInfoRequest) of message SetApplicationFeatureAccessConfigInfoRequest does not match the default value (SetApplicationFeatureAccessConfigInfo)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetApplicationFeat" +
            "ureAccessConfigInfoRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/Applicat" +
            "ionVoidResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidArgumentException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="InvalidArgumentException")]
        [System.ServiceModel.FaultContractAttribute(typeof(RegistrationNotFoundException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="RegistrationNotFoundException")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedNoAuthenticationProvided), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="FailedNoAuthenticationProvided")]
        [System.ServiceModel.FaultContractAttribute(typeof(FailedAuthentication), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="FailedAuthentication")]
        [System.ServiceModel.FaultContractAttribute(typeof(ApplicationFeatureNotFoundException), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="ApplicationFeatureNotFoundException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        VoidResponse1 SetApplicationFeatureAccessConfigInfo(SetApplicationFeatureAccessConfigInfoRequest1 request);
        
        // CODEGEN: Generating message contract since the wrapper name (SetApplicationFeatureAccessConfigInfoRequest) of message SetApplicationFeatureAccessConfigInfoRequest does not match the default value (SetApplicationFeatureAccessConfigInfo)
        [System.ServiceModel.OperationContractAttribute(Action="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/SetApplicationFeat" +
            "ureAccessConfigInfoRequest", ReplyAction="http://www.obrefen.com/webservices/office/accessconfig/1/AccessConfigPort/Applicat" +
            "ionVoidResponse")]
        System.Threading.Tasks.Task<VoidResponse1> SetApplicationFeatureAccessConfigInfoAsync(SetApplicationFeatureAccessConfigInfoRequest1 request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
    public enum AccessDisplayType {
        
        xeOPEN,
        
        xeLOCKED,
        
        xeHIDDEN,
    }
}
