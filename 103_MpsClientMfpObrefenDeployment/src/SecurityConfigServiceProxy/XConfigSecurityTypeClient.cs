namespace Mps.Client.Mfp.Obrefen.Deployment.SecurityConfigServiceProxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class XConfigSecurityTypeClient : System.ServiceModel.ClientBase<XConfigSecurityType>, XConfigSecurityType {
        
        public XConfigSecurityTypeClient() {
        }
        
        public XConfigSecurityTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public XConfigSecurityTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public XConfigSecurityTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public XConfigSecurityTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetInterfaceVersionResponse XConfigSecurityType.GetInterfaceVersion(GetInterfaceVersionRequest request) {
            return base.Channel.GetInterfaceVersion(request);
        }
        
        public Relationship GetInterfaceVersion(ref ToType To, ref MessageIdType MessageID, GetInterfaceVersionRequestType GetInterfaceVersionRequest1, out GetInterfaceVersionResponseType GetInterfaceVersionResponse1) {
            GetInterfaceVersionRequest inValue = new GetInterfaceVersionRequest();
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.GetInterfaceVersionRequest1 = GetInterfaceVersionRequest1;
            GetInterfaceVersionResponse retVal = ((XConfigSecurityType)(this)).GetInterfaceVersion(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            GetInterfaceVersionResponse1 = retVal.GetInterfaceVersionResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetInterfaceVersionClientResponse XConfigSecurityType.GetInterfaceVersionClient(GetInterfaceVersionClientRequest request) {
            return base.Channel.GetInterfaceVersionClient(request);
        }
        
        public GetInterfaceVersionResponseType GetInterfaceVersionClient(GetInterfaceVersionRequestType GetInterfaceVersionClientRequest1) {
            GetInterfaceVersionClientRequest inValue = new GetInterfaceVersionClientRequest();
            inValue.GetInterfaceVersionClientRequest1 = GetInterfaceVersionClientRequest1;
            GetInterfaceVersionClientResponse retVal = ((XConfigSecurityType)(this)).GetInterfaceVersionClient(inValue);
            return retVal.GetInterfaceVersionClientResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSSLStatusResponse XConfigSecurityType.GetSSLStatus(GetSSLStatusRequest request) {
            return base.Channel.GetSSLStatus(request);
        }
        
        public Relationship GetSSLStatus(SecurityHeaderType Security, ref ToType To, ref MessageIdType MessageID, GetSSLStatusRequestType GetSSLStatusRequest1, out GetSSLStatusResponseType GetSSLStatusResponse1) {
            GetSSLStatusRequest inValue = new GetSSLStatusRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.GetSSLStatusRequest1 = GetSSLStatusRequest1;
            GetSSLStatusResponse retVal = ((XConfigSecurityType)(this)).GetSSLStatus(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            GetSSLStatusResponse1 = retVal.GetSSLStatusResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetSSLStatusResponse XConfigSecurityType.SetSSLStatus(SetSSLStatusRequest request) {
            return base.Channel.SetSSLStatus(request);
        }
        
        public Relationship SetSSLStatus(SecurityHeaderType Security, ref ToType To, ref MessageIdType MessageID, SetSSLStatusRequestType SetSSLStatusRequest1, out SetSSLStatusResponseType SetSSLStatusResponse1) {
            SetSSLStatusRequest inValue = new SetSSLStatusRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.SetSSLStatusRequest1 = SetSSLStatusRequest1;
            SetSSLStatusResponse retVal = ((XConfigSecurityType)(this)).SetSSLStatus(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            SetSSLStatusResponse1 = retVal.SetSSLStatusResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFIPSCapabilityResponse XConfigSecurityType.GetFIPSCapability(GetFIPSCapabilityRequest request) {
            return base.Channel.GetFIPSCapability(request);
        }
        
        public Relationship GetFIPSCapability(SecurityHeaderType Security, ref ToType To, ReplyToType ReplyTo, ref ActionType Action, ref MessageIdType MessageID, GetFIPSCapabilityRequestType GetFIPSCapabilityRequest1, out GetFIPSCapabilityResponseType GetFIPSCapabilityResponse1) {
            GetFIPSCapabilityRequest inValue = new GetFIPSCapabilityRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.ReplyTo = ReplyTo;
            inValue.Action = Action;
            inValue.MessageID = MessageID;
            inValue.GetFIPSCapabilityRequest1 = GetFIPSCapabilityRequest1;
            GetFIPSCapabilityResponse retVal = ((XConfigSecurityType)(this)).GetFIPSCapability(inValue);
            To = retVal.To;
            Action = retVal.Action;
            MessageID = retVal.MessageID;
            GetFIPSCapabilityResponse1 = retVal.GetFIPSCapabilityResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetFIPSModeResponse XConfigSecurityType.GetFIPSMode(GetFIPSModeRequest request) {
            return base.Channel.GetFIPSMode(request);
        }
        
        public Relationship GetFIPSMode(SecurityHeaderType Security, ref ToType To, ReplyToType ReplyTo, ref ActionType Action, ref MessageIdType MessageID, GetFIPSModeRequestType GetFIPSModeRequest1, out GetFIPSModeResponseType GetFIPSModeResponse1) {
            GetFIPSModeRequest inValue = new GetFIPSModeRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.ReplyTo = ReplyTo;
            inValue.Action = Action;
            inValue.MessageID = MessageID;
            inValue.GetFIPSModeRequest1 = GetFIPSModeRequest1;
            GetFIPSModeResponse retVal = ((XConfigSecurityType)(this)).GetFIPSMode(inValue);
            To = retVal.To;
            Action = retVal.Action;
            MessageID = retVal.MessageID;
            GetFIPSModeResponse1 = retVal.GetFIPSModeResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetEmbeddedSecurityConfigurationResponse XConfigSecurityType.SetEmbeddedSecurityConfiguration(SetEmbeddedSecurityConfigurationRequest request) {
            return base.Channel.SetEmbeddedSecurityConfiguration(request);
        }
        
        public VoidResponseType SetEmbeddedSecurityConfiguration(SecurityHeaderType Security, SetEmbeddedSecurityConfigRequestArgs SetEmbeddedSecurityConfigRequestArgs) {
            SetEmbeddedSecurityConfigurationRequest inValue = new SetEmbeddedSecurityConfigurationRequest();
            inValue.Security = Security;
            inValue.SetEmbeddedSecurityConfigRequestArgs = SetEmbeddedSecurityConfigRequestArgs;
            SetEmbeddedSecurityConfigurationResponse retVal = ((XConfigSecurityType)(this)).SetEmbeddedSecurityConfiguration(inValue);
            return retVal.VoidResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetEmbeddedSecurityConfigurationResponse XConfigSecurityType.GetEmbeddedSecurityConfiguration(GetEmbeddedSecurityConfigurationRequest request) {
            return base.Channel.GetEmbeddedSecurityConfiguration(request);
        }
        
        public GetEmbeddedSecurityConfigResponseArgs GetEmbeddedSecurityConfiguration(VoidRequestType GetEmbeddedSecurityConfigurationVoidRequest) {
            GetEmbeddedSecurityConfigurationRequest inValue = new GetEmbeddedSecurityConfigurationRequest();
            inValue.GetEmbeddedSecurityConfigurationVoidRequest = GetEmbeddedSecurityConfigurationVoidRequest;
            GetEmbeddedSecurityConfigurationResponse retVal = ((XConfigSecurityType)(this)).GetEmbeddedSecurityConfiguration(inValue);
            return retVal.GetEmbeddedSecurityConfigResponseArgs;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAuditLogResponse XConfigSecurityType.GetAuditLog(GetAuditLogRequest request) {
            return base.Channel.GetAuditLog(request);
        }
        
        public GetAuditLogResponseType GetAuditLog(SecurityHeaderType Security, GetAuditLogRequestType GetAuditLogRequest1) {
            GetAuditLogRequest inValue = new GetAuditLogRequest();
            inValue.Security = Security;
            inValue.GetAuditLogRequest1 = GetAuditLogRequest1;
            GetAuditLogResponse retVal = ((XConfigSecurityType)(this)).GetAuditLog(inValue);
            return retVal.GetAuditLogResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateSelfSignedCertificateResponse XConfigSecurityType.CreateSelfSignedCertificate(CreateSelfSignedCertificateRequest request) {
            return base.Channel.CreateSelfSignedCertificate(request);
        }
        
        public Relationship CreateSelfSignedCertificate(SecurityHeaderType Security, ref ToType To, ref MessageIdType MessageID, CreateSelfSignedCertificateRequestType CreateSelfSignedCertificateRequest1, out CreateSelfSignedCertificateResponseType CreateSelfSignedCertificateResponse1) {
            CreateSelfSignedCertificateRequest inValue = new CreateSelfSignedCertificateRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.CreateSelfSignedCertificateRequest1 = CreateSelfSignedCertificateRequest1;
            CreateSelfSignedCertificateResponse retVal = ((XConfigSecurityType)(this)).CreateSelfSignedCertificate(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            CreateSelfSignedCertificateResponse1 = retVal.CreateSelfSignedCertificateResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateCSRResponse XConfigSecurityType.CreateCSR(CreateCSRRequest request) {
            return base.Channel.CreateCSR(request);
        }
        
        public Relationship CreateCSR(SecurityHeaderType Security, ref ToType To, ref ActionType Action, ref MessageIdType MessageID, CreateCSRRequestType CreateCSRRequest1, out CreateCSRResponseType CreateCSRResponse1) {
            CreateCSRRequest inValue = new CreateCSRRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.Action = Action;
            inValue.MessageID = MessageID;
            inValue.CreateCSRRequest1 = CreateCSRRequest1;
            CreateCSRResponse retVal = ((XConfigSecurityType)(this)).CreateCSR(inValue);
            To = retVal.To;
            Action = retVal.Action;
            MessageID = retVal.MessageID;
            CreateCSRResponse1 = retVal.CreateCSRResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetrieveCurrentCSRResponse XConfigSecurityType.RetrieveCurrentCSR(RetrieveCurrentCSRRequest request) {
            return base.Channel.RetrieveCurrentCSR(request);
        }
        
        public Relationship RetrieveCurrentCSR(SecurityHeaderType Security, ref ToType To, ref ActionType Action, ref MessageIdType MessageID, RetrieveCSRRequestType RetrieveCSRRequest, out RetrieveCSRResponseType RetrieveCSRResponse) {
            RetrieveCurrentCSRRequest inValue = new RetrieveCurrentCSRRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.Action = Action;
            inValue.MessageID = MessageID;
            inValue.RetrieveCSRRequest = RetrieveCSRRequest;
            RetrieveCurrentCSRResponse retVal = ((XConfigSecurityType)(this)).RetrieveCurrentCSR(inValue);
            To = retVal.To;
            Action = retVal.Action;
            MessageID = retVal.MessageID;
            RetrieveCSRResponse = retVal.RetrieveCSRResponse;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadSignedServerCertificateResponse XConfigSecurityType.UploadSignedServerCertificate(UploadSignedServerCertificateRequest request) {
            return base.Channel.UploadSignedServerCertificate(request);
        }
        
        public Relationship UploadSignedServerCertificate(SecurityHeaderType Security, ref ToType To, ref ActionType Action, ref MessageIdType MessageID, UploadSignedServerCertificateRequestType UploadSignedServerCertificateRequest1, out UploadSignedServerCertificateResponseType UploadSignedServerCertificateResponse1) {
            UploadSignedServerCertificateRequest inValue = new UploadSignedServerCertificateRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.Action = Action;
            inValue.MessageID = MessageID;
            inValue.UploadSignedServerCertificateRequest1 = UploadSignedServerCertificateRequest1;
            UploadSignedServerCertificateResponse retVal = ((XConfigSecurityType)(this)).UploadSignedServerCertificate(inValue);
            To = retVal.To;
            Action = retVal.Action;
            MessageID = retVal.MessageID;
            UploadSignedServerCertificateResponse1 = retVal.UploadSignedServerCertificateResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetServerCertificateResponse XConfigSecurityType.GetServerCertificate(GetServerCertificateRequest request) {
            return base.Channel.GetServerCertificate(request);
        }
        
        public Relationship GetServerCertificate(SecurityHeaderType Security, ref ToType To, ref MessageIdType MessageID, GetServerCertificateRequestType GetServerCertificateRequest1, out GetServerCertificateResponseType GetServerCertificateResponse1) {
            GetServerCertificateRequest inValue = new GetServerCertificateRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.GetServerCertificateRequest1 = GetServerCertificateRequest1;
            GetServerCertificateResponse retVal = ((XConfigSecurityType)(this)).GetServerCertificate(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            GetServerCertificateResponse1 = retVal.GetServerCertificateResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddRootCertificateResponse XConfigSecurityType.AddRootCertificate(AddRootCertificateRequest request) {
            return base.Channel.AddRootCertificate(request);
        }
        
        public Relationship AddRootCertificate(SecurityHeaderType Security, ref ToType To, ref ActionType Action, ref MessageIdType MessageID, AddRootCertificateRequestType AddRootCertificateRequest1, out AddRootCertificateResponseType AddRootCertificateResponse1) {
            AddRootCertificateRequest inValue = new AddRootCertificateRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.Action = Action;
            inValue.MessageID = MessageID;
            inValue.AddRootCertificateRequest1 = AddRootCertificateRequest1;
            AddRootCertificateResponse retVal = ((XConfigSecurityType)(this)).AddRootCertificate(inValue);
            To = retVal.To;
            Action = retVal.Action;
            MessageID = retVal.MessageID;
            AddRootCertificateResponse1 = retVal.AddRootCertificateResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ListRootCertificatesResponse XConfigSecurityType.ListRootCertificates(ListRootCertificatesRequest request) {
            return base.Channel.ListRootCertificates(request);
        }
        
        public Relationship ListRootCertificates(SecurityHeaderType Security, ref ToType To, ref ActionType Action, ref MessageIdType MessageID, ListRootCertificatesRequestType ListRootCertificatesRequest1, out ListRootCertificatesResponseType ListRootCertificatesResponse1) {
            ListRootCertificatesRequest inValue = new ListRootCertificatesRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.Action = Action;
            inValue.MessageID = MessageID;
            inValue.ListRootCertificatesRequest1 = ListRootCertificatesRequest1;
            ListRootCertificatesResponse retVal = ((XConfigSecurityType)(this)).ListRootCertificates(inValue);
            To = retVal.To;
            Action = retVal.Action;
            MessageID = retVal.MessageID;
            ListRootCertificatesResponse1 = retVal.ListRootCertificatesResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRootCertificateResponse XConfigSecurityType.GetRootCertificate(GetRootCertificateRequest request) {
            return base.Channel.GetRootCertificate(request);
        }
        
        public Relationship GetRootCertificate(SecurityHeaderType Security, ref ToType To, ref ActionType Action, ref MessageIdType MessageID, GetRootCertificateRequestType GetRootCertificateRequest1, out GetRootCertificateResponseType GetRootCertificateResponse1) {
            GetRootCertificateRequest inValue = new GetRootCertificateRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.Action = Action;
            inValue.MessageID = MessageID;
            inValue.GetRootCertificateRequest1 = GetRootCertificateRequest1;
            GetRootCertificateResponse retVal = ((XConfigSecurityType)(this)).GetRootCertificate(inValue);
            To = retVal.To;
            Action = retVal.Action;
            MessageID = retVal.MessageID;
            GetRootCertificateResponse1 = retVal.GetRootCertificateResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoveRootCertificateResponse XConfigSecurityType.RemoveRootCertificate(RemoveRootCertificateRequest request) {
            return base.Channel.RemoveRootCertificate(request);
        }
        
        public Relationship RemoveRootCertificate(SecurityHeaderType Security, ref ToType To, ref ActionType Action, ref MessageIdType MessageID, RemoveRootCertificateRequestType RemoveRootCertificateRequest1, out RemoveRootCertificateResponseType RemoveRootCertificateResponse1) {
            RemoveRootCertificateRequest inValue = new RemoveRootCertificateRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.Action = Action;
            inValue.MessageID = MessageID;
            inValue.RemoveRootCertificateRequest1 = RemoveRootCertificateRequest1;
            RemoveRootCertificateResponse retVal = ((XConfigSecurityType)(this)).RemoveRootCertificate(inValue);
            To = retVal.To;
            Action = retVal.Action;
            MessageID = retVal.MessageID;
            RemoveRootCertificateResponse1 = retVal.RemoveRootCertificateResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDeviceCACertificateResponse XConfigSecurityType.GetDeviceCACertificate(GetDeviceCACertificateRequest request) {
            return base.Channel.GetDeviceCACertificate(request);
        }
        
        public Relationship GetDeviceCACertificate(SecurityHeaderType Security, ref ToType To, ref ActionType Action, ref MessageIdType MessageID, GetDeviceCACertificateRequestType GetDeviceCACertificateRequest1, out GetDeviceCACertificateResponseType GetDeviceCACertificateResponse1) {
            GetDeviceCACertificateRequest inValue = new GetDeviceCACertificateRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.Action = Action;
            inValue.MessageID = MessageID;
            inValue.GetDeviceCACertificateRequest1 = GetDeviceCACertificateRequest1;
            GetDeviceCACertificateResponse retVal = ((XConfigSecurityType)(this)).GetDeviceCACertificate(inValue);
            To = retVal.To;
            Action = retVal.Action;
            MessageID = retVal.MessageID;
            GetDeviceCACertificateResponse1 = retVal.GetDeviceCACertificateResponse1;
            return retVal.RelatesTo;
        }
    }
}
