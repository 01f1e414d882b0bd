#pragma warning disable 1591

namespace Abacus.Obrefen.Brilanix.UserInformationStub {
    using System.Web.Services;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2005/4/ssm/management/user/information")]
    public enum ColorModeTypeEnum {
        
        color,
        
        monochrome,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2005/4/ssm/management/user/information")]
    public enum ServiceTypeEnum {
        
        copy,
        
        print,
        
        fax,
        
        ifax,
        
        scan,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/user/information")]
    public enum SpecialUserIDEnum {
        
        noAccountUser,
        
        reportList,
        
        relayBroadcast,
        
        [System.Xml.Serialization.XmlEnumAttribute("e-mailToFAX")]
        emailToFAX,
        
        faxAutoReceive,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UserInformationServiceSOAPBinding", Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/user/information")]
    public interface IUserInformationServiceSOAPBinding {
        
        [System.Web.Services.WebMethodAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.fujixerox.co.jp/2003/12/ssm/management/user/information#GetUserInformation", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetUserInformationResponse", Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/user/information")]
        GetUserInformationResponse GetUserInfomation([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/user/information")] GetUserInformation GetUserInformation);
    }
}

#pragma warning restore 1591
