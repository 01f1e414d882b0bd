using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ServiceModel;

#pragma warning disable
/************************************************************/
/* This is a generated file, do not attempt to alter this   */
/* file directly as it will be overwritten the next time    */ 
/* that this file is generated.                             */ 
/************************************************************/
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.obrefen.com/webservices/JobLimitsDeviceClient/1", ConfigurationName="JobLimitsDeviceClientPort")]
[Mps.Client.Mfp.Obrefen.Utils.SoapHelpers.DispatchOperationBehaviorAttribute()]
public interface JobLimitsDeviceClientPort
{
    [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/JobLimitsDeviceClient/1/JobApproval", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [Mps.Client.Mfp.Obrefen.Utils.SoapHelpers.DispatchOperationAttribute("JobApprovalRequest", "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1")]
    JobApprovalResponse JobApproval(JobApprovalRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/JobLimitsDeviceClient/1/AccountingLogC" +
        "hange", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    [Mps.Client.Mfp.Obrefen.Utils.SoapHelpers.DispatchOperationAttribute("VoidRequest", "http://www.obrefen.com/webservices/JobLimitsDeviceClient/1")]
    AccountingLogChangeResponse AccountingLogChange(AccountingLogChangeRequest request);
}
#pragma warning restore
