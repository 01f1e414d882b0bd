namespace Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetInterfaceVersionRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInterfaceVersionRequest", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetInterfaceVersionRequestType GetInterfaceVersionRequest1;
        
        public GetInterfaceVersionRequest() {
        }
        
        public GetInterfaceVersionRequest(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetInterfaceVersionRequestType GetInterfaceVersionRequest1) {
            this.To = To;
            this.MessageID = MessageID;
            this.GetInterfaceVersionRequest1 = GetInterfaceVersionRequest1;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetInterfaceVersionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.Relationship RelatesTo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetInterfaceVersionResponse", Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", Order=0)]
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetInterfaceVersionResponseType GetInterfaceVersionResponse1;
        
        public GetInterfaceVersionResponse() {
        }
        
        public GetInterfaceVersionResponse(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.Relationship RelatesTo, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetInterfaceVersionResponseType GetInterfaceVersionResponse1) {
            this.To = To;
            this.MessageID = MessageID;
            this.RelatesTo = RelatesTo;
            this.GetInterfaceVersionResponse1 = GetInterfaceVersionResponse1;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class XConfigUITypeClient : System.ServiceModel.ClientBase<Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType>, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType {
        
        public XConfigUITypeClient() {
        }
        
        public XConfigUITypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public XConfigUITypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public XConfigUITypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public XConfigUITypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumeratePathwayListResponse Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType.EnumeratePathwayList(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumeratePathwayListRequest request) {
            return base.Channel.EnumeratePathwayList(request);
        }
        
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.Relationship EnumeratePathwayList(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SecurityHeaderType Security, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumeratePathwayListRequestType EnumeratePathwayListRequest1, out Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.PathwayType[] EnumeratePathwayListResponse1) {
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumeratePathwayListRequest inValue = new Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumeratePathwayListRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.EnumeratePathwayListRequest1 = EnumeratePathwayListRequest1;
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumeratePathwayListResponse retVal = ((Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType)(this)).EnumeratePathwayList(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            EnumeratePathwayListResponse1 = retVal.EnumeratePathwayListResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumerateApplicationListResponse Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType.EnumerateApplicationList(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumerateApplicationListRequest request) {
            return base.Channel.EnumerateApplicationList(request);
        }
        
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.Relationship EnumerateApplicationList(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SecurityHeaderType Security, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumerateApplicationListRequestType EnumerateApplicationListRequest1, out Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ApplicationType[] EnumerateApplicationListResponse1) {
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumerateApplicationListRequest inValue = new Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumerateApplicationListRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.EnumerateApplicationListRequest1 = EnumerateApplicationListRequest1;
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.EnumerateApplicationListResponse retVal = ((Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType)(this)).EnumerateApplicationList(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            EnumerateApplicationListResponse1 = retVal.EnumerateApplicationListResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDefaultPathwayResponse Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType.GetDefaultPathway(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDefaultPathwayRequest request) {
            return base.Channel.GetDefaultPathway(request);
        }
        
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.Relationship GetDefaultPathway(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SecurityHeaderType Security, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDefaultPathwayRequestType GetDefaultPathwayRequest1, out Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDefaultPathwayResponseType GetDefaultPathwayResponse1) {
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDefaultPathwayRequest inValue = new Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDefaultPathwayRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.GetDefaultPathwayRequest1 = GetDefaultPathwayRequest1;
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDefaultPathwayResponse retVal = ((Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType)(this)).GetDefaultPathway(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            GetDefaultPathwayResponse1 = retVal.GetDefaultPathwayResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDefaultPathwayResponse Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType.SetDefaultPathway(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDefaultPathwayRequest request) {
            return base.Channel.SetDefaultPathway(request);
        }
        
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.Relationship SetDefaultPathway(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SecurityHeaderType Security, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDefaultPathwayRequestType SetDefaultPathwayRequest1, out Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDefaultPathwayResponseType SetDefaultPathwayResponse1) {
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDefaultPathwayRequest inValue = new Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDefaultPathwayRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.SetDefaultPathwayRequest1 = SetDefaultPathwayRequest1;
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDefaultPathwayResponse retVal = ((Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType)(this)).SetDefaultPathway(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            SetDefaultPathwayResponse1 = retVal.SetDefaultPathwayResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetPathwayDefaultApplicationResponse Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType.GetPathwayDefaultApplication(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetPathwayDefaultApplicationRequest request) {
            return base.Channel.GetPathwayDefaultApplication(request);
        }
        
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.Relationship GetPathwayDefaultApplication(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SecurityHeaderType Security, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetPathwayDefaultApplicationRequestType GetPathwayDefaultApplicationRequest1, out Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetPathwayDefaultApplicationResponseType GetPathwayDefaultApplicationResponse1) {
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetPathwayDefaultApplicationRequest inValue = new Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetPathwayDefaultApplicationRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.GetPathwayDefaultApplicationRequest1 = GetPathwayDefaultApplicationRequest1;
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetPathwayDefaultApplicationResponse retVal = ((Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType)(this)).GetPathwayDefaultApplication(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            GetPathwayDefaultApplicationResponse1 = retVal.GetPathwayDefaultApplicationResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetPathwayDefaultApplicationResponse Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType.SetPathwayDefaultApplication(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetPathwayDefaultApplicationRequest request) {
            return base.Channel.SetPathwayDefaultApplication(request);
        }
        
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.Relationship SetPathwayDefaultApplication(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SecurityHeaderType Security, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetPathwayDefaultApplicationRequestType SetPathwayDefaultApplicationRequest1, out Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetPathwayDefaultApplicationResponseType SetPathwayDefaultApplicationResponse1) {
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetPathwayDefaultApplicationRequest inValue = new Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetPathwayDefaultApplicationRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.SetPathwayDefaultApplicationRequest1 = SetPathwayDefaultApplicationRequest1;
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetPathwayDefaultApplicationResponse retVal = ((Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType)(this)).SetPathwayDefaultApplication(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            SetPathwayDefaultApplicationResponse1 = retVal.SetPathwayDefaultApplicationResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDADHDefaultApplicationResponse Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType.GetDADHDefaultApplication(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDADHDefaultApplicationRequest request) {
            return base.Channel.GetDADHDefaultApplication(request);
        }
        
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.Relationship GetDADHDefaultApplication(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SecurityHeaderType Security, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDADHDefaultApplicationRequestType GetDADHDefaultApplicationRequest1, out Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDADHDefaultApplicationResponseType GetDADHDefaultApplicationResponse1) {
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDADHDefaultApplicationRequest inValue = new Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDADHDefaultApplicationRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.GetDADHDefaultApplicationRequest1 = GetDADHDefaultApplicationRequest1;
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetDADHDefaultApplicationResponse retVal = ((Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType)(this)).GetDADHDefaultApplication(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            GetDADHDefaultApplicationResponse1 = retVal.GetDADHDefaultApplicationResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDADHDefaultApplicationResponse Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType.SetDADHDefaultApplication(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDADHDefaultApplicationRequest request) {
            return base.Channel.SetDADHDefaultApplication(request);
        }
        
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.Relationship SetDADHDefaultApplication(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SecurityHeaderType Security, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDADHDefaultApplicationRequestType SetDADHDefaultApplicationRequest1, out Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDADHDefaultApplicationResponseType SetDADHDefaultApplicationResponse1) {
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDADHDefaultApplicationRequest inValue = new Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDADHDefaultApplicationRequest();
            inValue.Security = Security;
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.SetDADHDefaultApplicationRequest1 = SetDADHDefaultApplicationRequest1;
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.SetDADHDefaultApplicationResponse retVal = ((Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType)(this)).SetDADHDefaultApplication(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            SetDADHDefaultApplicationResponse1 = retVal.SetDADHDefaultApplicationResponse1;
            return retVal.RelatesTo;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetInterfaceVersionResponse Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType.GetInterfaceVersion(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetInterfaceVersionRequest request) {
            return base.Channel.GetInterfaceVersion(request);
        }
        
        public Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.Relationship GetInterfaceVersion(ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ToType To, ref Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.MessageIdType MessageID, Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetInterfaceVersionRequestType GetInterfaceVersionRequest1, out Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetInterfaceVersionResponseType GetInterfaceVersionResponse1) {
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetInterfaceVersionRequest inValue = new Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetInterfaceVersionRequest();
            inValue.To = To;
            inValue.MessageID = MessageID;
            inValue.GetInterfaceVersionRequest1 = GetInterfaceVersionRequest1;
            Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.GetInterfaceVersionResponse retVal = ((Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.XConfigUIType)(this)).GetInterfaceVersion(inValue);
            To = retVal.To;
            MessageID = retVal.MessageID;
            GetInterfaceVersionResponse1 = retVal.GetInterfaceVersionResponse1;
            return retVal.RelatesTo;
        }
    }
}
