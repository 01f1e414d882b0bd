namespace Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1", ConfigurationName="SecurityConfigServiceProxy.XConfigSecurityType")]
    public interface XConfigSecurityType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetInteraceVers" +
            "ion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetInterfaceVersionResponse GetInterfaceVersion(GetInterfaceVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetInterfaceVers" +
            "ionClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetInterfaceVersionClientResponse GetInterfaceVersionClient(GetInterfaceVersionClientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetSSLStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetSSLStatusResponse GetSSLStatus(GetSSLStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetSSLStatus", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.NoCertificateOnDevice), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetSSLStatus", Name="NoCertificateOnDevice")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        SetSSLStatusResponse SetSSLStatus(SetSSLStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetFIPSCapabilit" +
            "y", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetFIPSCapabilityResponse GetFIPSCapability(GetFIPSCapabilityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetFIPSMode", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.DeviceIsNotFIPSCompliant), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetFIPSMode", Name="DeviceIsNotFIPSCompliant")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetFIPSModeResponse GetFIPSMode(GetFIPSModeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.FailedToProcessRequest), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="FailedToProcessRequest")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.InvalidArgument), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="InvalidArgument")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.DisabledMethod), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="DisabledMethod")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.InternalServerError), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="InternalServerError")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.InvalidXML), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="InvalidXML")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.FailedAuthentication), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="FailedAuthentication")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.FailedNoAuthenticationProvided), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="FailedNoAuthenticationProvided")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.ValidationFailed), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="ValidationFailed")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.InvalidRequestSentBothEPOAndEmbeddedSecurity), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="InvalidRequestSentBothEPOAndEmbeddedSecurity")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.SecurityTypeNotFound), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="SecurityTypeNotFound")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.RequestError), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="RequestError")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.SSLRequired), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/SetEmbeddedSecu" +
            "rityConfig", Name="SSLRequired")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        SetEmbeddedSecurityConfigurationResponse SetEmbeddedSecurityConfiguration(SetEmbeddedSecurityConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetEmbeddedSecur" +
            "ityConfig", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.DisabledMethod), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetEmbeddedSecur" +
            "ityConfig", Name="DisabledMethod")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.FailedAuthentication), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetEmbeddedSecur" +
            "ityConfig", Name="FailedAuthentication")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.FailedNoAuthenticationProvided), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetEmbeddedSecur" +
            "ityConfig", Name="FailedNoAuthenticationProvided")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.InternalServerError), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetEmbeddedSecur" +
            "ityConfig", Name="InternalServerError")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.RequestError), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetEmbeddedSecur" +
            "ityConfig", Name="RequestError")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetEmbeddedSecurityConfigurationResponse GetEmbeddedSecurityConfiguration(GetEmbeddedSecurityConfigurationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetAuditLog", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.DisabledMethod), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetAuditLog", Name="DisabledMethod")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.FailedNoAuthenticationProvided), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetAuditLog", Name="FailedNoAuthenticationProvided")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.InternalServerError), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetAuditLog", Name="InternalServerError")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.FailedAuthentication), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetAuditLog", Name="FailedAuthentication")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.SSLRequired), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetAuditLog", Name="SSLRequired")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetAuditLogResponse GetAuditLog(GetAuditLogRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/CreateSelfSigne" +
            "dCertificate", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.ValueLengthThresholdExceeded), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/CreateSelfSigne" +
            "dCertificate", Name="ValueLengthThresholdExceeded")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.EmailAddressRequired), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/CreateSelfSigne" +
            "dCertificate", Name="EmailAddressRequired")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        CreateSelfSignedCertificateResponse CreateSelfSignedCertificate(CreateSelfSignedCertificateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/CreateCSR", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.ValueLengthThresholdExceeded), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/CreateCSR", Name="ValueLengthThresholdExceeded")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.EmailAddressRequired), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/CreateCSR", Name="EmailAddressRequired")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        CreateCSRResponse CreateCSR(CreateCSRRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/RetrieveCSR", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        RetrieveCurrentCSRResponse RetrieveCurrentCSR(RetrieveCurrentCSRRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/UploadSignedServ" +
            "erCertificate", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.CsrMismatch), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/UploadSignedServ" +
            "erCertificate", Name="CsrMismatch")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.NoCsrOnDevice), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/UploadSignedServ" +
            "erCertificate", Name="NoCsrOnDevice")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        UploadSignedServerCertificateResponse UploadSignedServerCertificate(UploadSignedServerCertificateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetServerCertif" +
            "icate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetServerCertificateResponse GetServerCertificate(GetServerCertificateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/AddRootCertific" +
            "ate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        AddRootCertificateResponse AddRootCertificate(AddRootCertificateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/ListRootCertificate" +
            "s", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        ListRootCertificatesResponse ListRootCertificates(ListRootCertificatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetRootCertific" +
            "ate", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.RootCertificateDoesNotExist), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetRootCertific" +
            "ate", Name="RootCertificateDoesNotExist")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetRootCertificateResponse GetRootCertificate(GetRootCertificateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/RemoveRootCert" +
            "ificate", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy.RootCertificateDoesNotExist), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/RemoveRootCert" +
            "ificate", Name="RootCertificateDoesNotExist")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        RemoveRootCertificateResponse RemoveRootCertificate(RemoveRootCertificateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Security/1/GetDeviceCACe" +
            "rtificate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetDeviceCACertificateResponse GetDeviceCACertificate(GetDeviceCACertificateRequest request);
    }
}
