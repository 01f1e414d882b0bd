[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1", ConfigurationName="SmartAuthenticationServerPort")]
[Mps.Client.Mfp.Obrefen.Utils.SoapHelpers.DispatchOperationBehaviorAttribute()]
public interface SmartAuthenticationServerPort
{
    [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
    [System.ServiceModel.FaultContractAttribute(typeof(www.obrefen.com.webservices.office.smart_auth._1.NoSuchSessionException), Action="urn:#NewOperation", Name="NoSuchSessionException")]
    [System.ServiceModel.FaultContractAttribute(typeof(www.obrefen.com.webservices.office.smart_auth._1.UnrecognizedFieldException), Action="urn:#NewOperation", Name="UnrecognizedFieldException")]
    [System.ServiceModel.FaultContractAttribute(typeof(www.obrefen.com.webservices.office.smart_auth._1.AbortException), Action="urn:#NewOperation", Name="AbortException")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [Mps.Client.Mfp.Obrefen.Utils.SoapHelpers.DispatchOperationAttribute("ValidateAndContinueRequest", "http://www.obrefen.com/webservices/office/smart_auth/1")]
    ValidateAndContinueResponse1 ValidateAndContinue(ValidateAndContinueRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
    [System.ServiceModel.FaultContractAttribute(typeof(www.obrefen.com.webservices.office.smart_auth._1.NoSuchSessionException), Action="urn:#NewOperation", Name="NoSuchSessionException")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [Mps.Client.Mfp.Obrefen.Utils.SoapHelpers.DispatchOperationAttribute("CloseSessionRequest", "http://www.obrefen.com/webservices/office/smart_auth/1")]
    CloseSessionResponse CloseSession(CloseSessionRequest1 request);
    
    [System.ServiceModel.OperationContractAttribute(ReplyAction="*")]
    [System.ServiceModel.FaultContractAttribute(typeof(www.obrefen.com.webservices.office.smart_auth._1.InvalidDataException), Action="urn:#NewOperation", Name="InvalidDataException")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [Mps.Client.Mfp.Obrefen.Utils.SoapHelpers.DispatchOperationAttribute("InitAuthenticationSessionRequest", "http://www.obrefen.com/webservices/office/smart_auth/1")]
    InitAuthenticationSessionResponse InitAuthenticationSession(InitAuthenticationSessionRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="*", ReplyAction="*")]
    void DefaultOperation();
}
