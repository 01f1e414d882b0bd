namespace xrxServer {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SmartAuthServer", Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public abstract class SmartAuthServerService : System.Web.Services.WebService {
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("ValidateAndContinueResponse", Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
        public abstract ValidateAndContinueResponse ValidateAndContinue([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")] ValidateAndContinueRequest ValidateAndContinueRequest);
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("VoidResponse", Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
        public abstract VoidResponse CloseSession([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")] CloseSessionRequest CloseSessionRequest);
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("VoidResponse", Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
        public abstract VoidResponse InitAuthenticationSession([System.Xml.Serialization.XmlArrayItemAttribute("AuthDetailXml", Namespace="http://www.obrefen.com/webservices/office/smart_auth/1", IsNullable=false)] [System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")] string[] InitAuthenticationSessionRequest);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class ValidateAndContinueRequest {
        
        /// <remarks/>
        public string SessionID;
        
        /// <remarks/>
        public string LastFieldID;
        
        /// <remarks/>
        public string LastFieldValue;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class VoidResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class CloseSessionRequest {
        
        /// <remarks/>
        public string SessionID;
        
        /// <remarks/>
        public CloseSessionReasonType Reason;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class AccessAllowedType {
        
        /// <remarks/>
        public string NetworkUserName;
        
        /// <remarks/>
        public string NetworkPassword;
        
        /// <remarks/>
        public AuthenticationType AuthenticationType;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuthenticationTypeSpecified;
        
        /// <remarks/>
        public string AuthenticationServer;
        
        /// <remarks/>
        public string EmailAddress;
        
        /// <remarks/>
        public string AcctUserID;
        
        /// <remarks/>
        public string AcctAcctID;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class ConfirmType {
        
        /// <remarks/>
        public string WindowTitle;
        
        /// <remarks/>
        public string ShortMessage;
        
        /// <remarks/>
        public string FieldID;
        
        /// <remarks/>
        public string Text;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class PromptType {
        
        /// <remarks/>
        public string WindowTitle;
        
        /// <remarks/>
        public string FieldName;
        
        /// <remarks/>
        public string ShortMessage;
        
        /// <remarks/>
        public string FieldID;
        
        /// <remarks/>
        public string DefaultValue;
        
        /// <remarks/>
        public bool MaskInput;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaskInputSpecified;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/smart_auth/1")]
    public partial class ValidateAndContinueResponse {
        
        /// <remarks/>
        public PromptType Prompt;
        
        /// <remarks/>
        public ConfirmType Confirm;
        
        /// <remarks/>
        public AccessAllowedType AccessAllowed;
    }
}
