namespace Mps.Client.Mfp.Obrefen.Deployment.NetworkConfigServiceProxy {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-Network/1")]
    public enum ProxyConfigMethodWKVType {
        
        /// <remarks/>
        Manual,
        
        /// <remarks/>
        WPAD,
        
        /// <remarks/>
        PAC,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://xml.namespaces.obrefen.com/enterprise/XConfig-Network/1", ConfigurationName="NetworkConfigServiceProxy.XConfigNetworkType")]
    public interface XConfigNetworkType
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Network/1/GetInteraceVersion" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetInterfaceVersionResponse GetInterfaceVersion(GetInterfaceVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Network/1/GetProxy", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        GetProxyResponse GetProxy(GetProxyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://xml.namespaces.obrefen.com/enterprise/XConfig-Network/1/SetProxyEnable" +
            "d", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownType(typeof(AttributedURI))]
        SetProxyResponse SetProxy(SetProxyRequest request);
    }
}
