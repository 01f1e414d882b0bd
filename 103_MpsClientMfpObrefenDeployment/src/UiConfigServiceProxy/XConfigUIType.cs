namespace Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1", ConfigurationName="UiConfigServiceProxy.XConfigUIType")]
    public interface XConfigUIType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/EnumeratePathwayList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        EnumeratePathwayListResponse EnumeratePathwayList(EnumeratePathwayListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/EnumerateApplication" +
            "List", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.InvalidPathway), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/EnumerateApplication" +
            "List", Name="InvalidPathway")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        EnumerateApplicationListResponse EnumerateApplicationList(EnumerateApplicationListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/GetDefaultPathway", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetDefaultPathwayResponse GetDefaultPathway(GetDefaultPathwayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetDefaultPathway", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.InvalidPathway), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetDefaultPathway", Name="InvalidPathway")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        SetDefaultPathwayResponse SetDefaultPathway(SetDefaultPathwayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/GetPathwayDefaultAp" +
            "plication", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.InvalidPathway), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/GetPathwayDefaultAp" +
            "plication", Name="InvalidPathway")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetPathwayDefaultApplicationResponse GetPathwayDefaultApplication(GetPathwayDefaultApplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetPathwayDefaultAp" +
            "plication", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.InvalidPathway), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetPathwayDefaultAp" +
            "plication", Name="InvalidPathway")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.UnsupportedArgs), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetPathwayDefaultAp" +
            "plication", Name="UnsupportedArgs")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.InvalidApplication), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetPathwayDefaultAp" +
            "plication", Name="InvalidApplication")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ApplicationNotEnabled), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetPathwayDefaultAp" +
            "plication", Name="ApplicationNotEnabled")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.NoSuchApplication), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetPathwayDefaultAp" +
            "plication", Name="NoSuchApplication")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        SetPathwayDefaultApplicationResponse SetPathwayDefaultApplication(SetPathwayDefaultApplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/GetDADHDefaultAppli" +
            "cation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.FunctionalityNotSupported), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/GetDADHDefaultAppli" +
            "cation", Name="FunctionalityNotSupported")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetDADHDefaultApplicationResponse GetDADHDefaultApplication(GetDADHDefaultApplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetDADHDefaultAppli" +
            "cation", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.NoSuchApplication), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetDADHDefaultAppli" +
            "cation", Name="NoSuchApplication")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.FunctionalityNotSupported), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetDADHDefaultAppli" +
            "cation", Name="FunctionalityNotSupported")]
        [System.ServiceModel.FaultContractAttribute(typeof(Mps.Client.Mfp.Obrefen.Deployment.UiConfigServiceProxy.ApplicationNotEnabled), Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/SetDADHDefaultAppli" +
            "cation", Name="ApplicationNotEnabled")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        SetDADHDefaultApplicationResponse SetDADHDefaultApplication(SetDADHDefaultApplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-UI/1/GetInteraceVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetInterfaceVersionResponse GetInterfaceVersion(GetInterfaceVersionRequest request);
    }
}
