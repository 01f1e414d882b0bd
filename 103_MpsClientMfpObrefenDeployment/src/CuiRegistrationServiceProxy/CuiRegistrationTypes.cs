// The message types of an Obrefen device's CUI registration web service (cuiregistration/1): those of
// the wsdl.exe client of the AbacusAuth site (011's CUIRegistrationService.cs, which compiles this file)
// and the bodies of this assembly's WCF proxy (CuiRegistrationServiceProxy.cs, CuiRegistrationMessages.cs).
namespace Mps.Client.Mfp.Obrefen.Deployment.CuiRegistrationServiceProxy {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class GetInterfaceVersionRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class InterfaceVersion {
        /// <remarks/>
        public int MajorVersion;
        
        /// <remarks/>
        public int MinorVersion;
        
        /// <remarks/>
        public int Revision;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class ListRegistrationsRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class ListRegistrationsResponseElement {
        /// <remarks/>
        public string name;
        
        /// <remarks/>
        public int checksum;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class GetRegistrationRequest {
        /// <remarks/>
        public string name;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class GetRegistrationResponse {
        /// <remarks/>
        public Registration entry;
        
        /// <remarks/>
        public int Checksum;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class DeleteRegistrationRequest {
        /// <remarks/>
        public string name;
        
        /// <remarks/>
        public int checksum;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class DeleteRegistrationResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class PutRegistrationRequest {
        /// <remarks/>
        public Registration entry;
        
        /// <remarks/>
        public string BrowserType;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class UpdateRegistrationRequest {
        /// <remarks/>
        public Registration entry;
        
        /// <remarks/>
        public int checksum;
        
        /// <remarks/>
        public string BrowserType;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class ChecksumResponse {
        /// <remarks/>
        public int Checksum;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obrefen.com/webservices/office/cuiregistration/1")]
    public partial class Registration {
        /// <remarks/>
        public string Name;
        
        /// <remarks/>
        public string Description;
        
        /// <remarks/>
        public string VendorName;
        
        /// <remarks/>
        public bool IsNative;
        
        /// <remarks/>
        public string SmallIconUrl;
        
        /// <remarks/>
        public string LargeIconUrl;
        
        /// <remarks/>
        public string ToolsIconUrl;
        
        /// <remarks/>
        public string Url;
        
        /// <remarks/>
        public string DescriptionUrl;
        
        /// <remarks/>
        public bool IsDisabled;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDisabledSpecified;
        
        /// <remarks/>
        public bool AllowSoftKeypad;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowSoftKeypadSpecified;
    }
}
