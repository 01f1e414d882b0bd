namespace Mps.Client.Mfp.Obrefen.ConvAuth.Mps.Client.Mfp.Obrefen.ConvAuthClient
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://www.obrefen.com/webservices/office/smart_auth/1", ConfigurationName = "Mps.Client.Mfp.Obrefen.ConvAuthClient.SmartAuthenticationDevicePort")]
    public interface SmartAuthenticationDevicePort
    {

        [System.ServiceModel.OperationContractAttribute(Action = "http://xml.namespaces.obrefen.com/enterprise/ConvAuth/1/InitiateLogin", ReplyAction = "*")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnauthorizedException), Action = "http://xml.namespaces.obrefen.com/enterprise/ConvAuth/1/InitiateLogin", Name = "UnauthorizedException")]
        [System.ServiceModel.FaultContractAttribute(typeof(NotAllowedException), Action = "http://xml.namespaces.obrefen.com/enterprise/ConvAuth/1/InitiateLogin", Name = "NotAllowedException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        InitiateLoginResponse InitiateLogin(InitiateLoginRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://xml.namespaces.obrefen.com/enterprise/ConvAuth/1/InitiateLogin", ReplyAction = "*")]
        System.Threading.Tasks.Task<InitiateLoginResponse> InitiateLoginAsync(InitiateLoginRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://xml.namespaces.obrefen.com/enterprise/ConvAuth/1/ForceLogout", ReplyAction = "*")]
        [System.ServiceModel.FaultContractAttribute(typeof(UnauthorizedException), Action = "http://xml.namespaces.obrefen.com/enterprise/ConvAuth/1/ForceLogout", Name = "UnauthorizedException")]
        [System.ServiceModel.FaultContractAttribute(typeof(NoSuchSessionException), Action = "http://xml.namespaces.obrefen.com/enterprise/ConvAuth/1/ForceLogout", Name = "NoSuchSessionException")]
        [System.ServiceModel.FaultContractAttribute(typeof(CannotAbortStartedJobsException), Action = "http://xml.namespaces.obrefen.com/enterprise/ConvAuth/1/ForceLogout", Name = "CannotAbortStartedJobsException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        ForceLogoutResponse ForceLogout(ForceLogoutRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://xml.namespaces.obrefen.com/enterprise/ConvAuth/1/ForceLogout", ReplyAction = "*")]
        System.Threading.Tasks.Task<ForceLogoutResponse> ForceLogoutAsync(ForceLogoutRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://xml.namespaces.obrefen.com/enterprise/ConvAuth/1/GetInterfaceVersion", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        GetInterfaceVersionResponse GetInterfaceVersion(GetInterfaceVersionRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://xml.namespaces.obrefen.com/enterprise/ConvAuth/1/GetInterfaceVersion", ReplyAction = "*")]
        System.Threading.Tasks.Task<GetInterfaceVersionResponse> GetInterfaceVersionAsync(GetInterfaceVersionRequest1 request);
    }
}
