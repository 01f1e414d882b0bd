#pragma warning disable 1591

namespace Abacus.Obrefen.Brilanix.StatusConfigStub {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")]
    public class GetDescription {
        
        private ObjectInformation objectField;

        public ObjectInformation Object {
            get {
                return this.objectField;
            }
            set {
                this.objectField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Object))]
    public class ObjectInformation {
        
        private string nameField;
        
        private string identifierField;
        
        private string wsdlField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string wsdl {
            get {
                return this.wsdlField;
            }
            set {
                this.wsdlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")]
    public class GetDescriptionResponse {
        
        private ObjectInformation objectField;
        
        private AttributeInformation[] attributeListField;
        
        private ObjectInformation[] objectListField;
        
        public ObjectInformation Object {
            get {
                return this.objectField;
            }
            set {
                this.objectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Attribute", IsNullable=false)]
        public AttributeInformation[] AttributeList {
            get {
                return this.attributeListField;
            }
            set {
                this.attributeListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Object", IsNullable=false)]
        public ObjectInformation[] ObjectList {
            get {
                return this.objectListField;
            }
            set {
                this.objectListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Attribute))]
    public class AttributeInformation {
        
        private string nameField;
        
        private string typeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="NCName")]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="NCName")]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")]
    public class Attribute : AttributeInformation {
        
        private string[] textField;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")]
    public class Object : ObjectInformation {
        
        private Attribute[] attributeField;
        
        [System.Xml.Serialization.XmlElementAttribute("Attribute")]
        public Attribute[] Attribute {
            get {
                return this.attributeField;
            }
            set {
                this.attributeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Web.Services.WebServiceBindingAttribute(Name="StatusConfigServiceBinding", Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")]
    public interface IStatusConfigServiceBinding {

        [System.Web.Services.WebMethodAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig#GetDescription", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("GetDescriptionResponse", Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")]
        GetDescriptionResponse GetDescription([System.Xml.Serialization.XmlElementAttribute("GetDescription", Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")] GetDescription GetDescription1);
        
        [System.Web.Services.WebMethodAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig#GetAttribute", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlArrayAttribute("GetAttributeResponse", Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        Object[] GetAttribute([System.Xml.Serialization.XmlArrayAttribute("GetAttribute", Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/statusConfig")] [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)] Object[] GetAttribute1);
    }
}

#pragma warning restore 1591
