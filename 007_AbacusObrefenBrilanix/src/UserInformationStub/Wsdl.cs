using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.ComponentModel;

namespace Abacus.Obrefen.Brilanix.UserInformationStub
{

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/user/information")]
public partial class GetUserInformation {
    
    private object[] itemsField;
    
    private SpecialUserIDEnum[] specialUserIDField;
    
    private string contextField;

    private GetUserInformationRespond respondField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("UserID", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("Scope", typeof(Scope))]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("SpecialUserID")]
    public SpecialUserIDEnum[] SpecialUserID {
        get {
            return this.specialUserIDField;
        }
        set {
            this.specialUserIDField = value;
        }
    }
    
    /// <remarks/>
    public string Context {
        get {
            return this.contextField;
        }
        set {
            this.contextField = value;
        }
    }

    /// <remarks/>
    public GetUserInformationRespond Respond {
        get {
            return this.respondField;
        }
        set {
            this.respondField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management")]
public partial class Scope {
    
    private string fromField;
    
    private string toField;
    
    private string countField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string from {
        get {
            return this.fromField;
        }
        set {
            this.fromField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string to {
        get {
            return this.toField;
        }
        set {
            this.toField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="nonNegativeInteger")]
    public string count {
        get {
            return this.countField;
        }
        set {
            this.countField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2005/4/ssm/management/user/information")]
public partial class Service {
    
    private System.Xml.XmlElement[] anyField;
    
    private ServiceTypeEnum typeField;

    private bool typeFieldSpecified;
    
    private ColorModeTypeEnum colormodeField;

    private bool colormodeFieldSpecified;

    private decimal unitField;
    
    public Service() {
        this.unitField = 1M;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAnyElementAttribute()]
    public System.Xml.XmlElement[] Any {
        get {
            return this.anyField;
        }
        set {
            this.anyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ServiceTypeEnum type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool typeSpecified {
        get {
            return this.typeFieldSpecified;
        }
        set {
            this.typeFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public ColorModeTypeEnum colormode {
        get {
            return this.colormodeField;
        }
        set {
            this.colormodeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool colormodeSpecified {
        get {
            return this.colormodeFieldSpecified;
        }
        set {
            this.colormodeFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    [System.ComponentModel.DefaultValueAttribute(typeof(decimal), "1")]
    public decimal unit {
        get {
            return this.unitField;
        }
        set {
            this.unitField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2005/4/ssm/management/user/information")]
public partial class Counter {
    
    private string nameField;
    
    private string descriptionField;
    
    private string currentField;
    
    private string limitField;
    
    private Service serviceField;
    
    private string identifierField;

    /// <remarks/>
    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    /// <remarks/>
    public string Description {
        get {
            return this.descriptionField;
        }
        set {
            this.descriptionField = value;
        }
    }
    
    /// <remarks/>
    public string Current {
        get {
            return this.currentField;
        }
        set {
            this.currentField = value;
        }
    }
    
    /// <remarks/>
    public string Limit {
        get {
            return this.limitField;
        }
        set {
            this.limitField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Service")]
    public Service Service {
        get {
            return this.serviceField;
        }
        set {
            this.serviceField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string identifier {
        get {
            return this.identifierField;
        }
        set {
            this.identifierField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2005/4/ssm/management/user/information")]
public partial class UnitType {
    
    private System.Xml.XmlElement[] anyField;
    
    private string typeField;

    private bool typeFieldSpecified;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAnyElementAttribute()]
    public System.Xml.XmlElement[] Any {
        get {
            return this.anyField;
        }
        set {
            this.anyField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool typeSpecified {
        get {
            return this.typeFieldSpecified;
        }
        set {
            this.typeFieldSpecified = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2005/4/ssm/management/user/information")]
public partial class AuthorizedRight {
    
    private UnitType unitTypeField;
    
    private Counter[] counterField;

    /// <remarks/>
    public UnitType UnitType {
        get {
            return this.unitTypeField;
        }
        set {
            this.unitTypeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("Counter")]
    public Counter[] Counter {
        get {
            return this.counterField;
        }
        set {
            this.counterField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/user/information")]
public partial class UserInformation {
    
    private object itemField;
    
    private AuthorizedRight authorizedRightField;
    
    private string userNameForPoolServiceField;

    private string mailAddressField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("UserID", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("SpecialUserID", typeof(SpecialUserIDEnum))]
    public object Item {
        get {
            return this.itemField;
        }
        set {
            this.itemField = value;
        }
    }

    /// <remarks/>
    public AuthorizedRight AuthorizedRight {
        get {
            return this.authorizedRightField;
        }
        set {
            this.authorizedRightField = value;
        }
    }
    
    /// <remarks/>
    public string UserNameForPoolService {
        get {
            return this.userNameForPoolServiceField;
        }
        set {
            this.userNameForPoolServiceField = value;
        }
    }
    
    /// <remarks/>
    public string MailAddress {
        get {
            return this.mailAddressField;
        }
        set {
            this.mailAddressField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/user/information")]
public partial class GetUserInformationResponse {
    
    private UserInformation[] userInformationField;
    
    private string contextField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("UserInformation")]
    public UserInformation[] UserInformation {
        get {
            return this.userInformationField;
        }
        set {
            this.userInformationField = value;
        }
    }
    
    /// <remarks/>
    public string Context {
        get {
            return this.contextField;
        }
        set {
            this.contextField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.fujixerox.co.jp/2003/12/ssm/management/user/information")]
public partial class GetUserInformationRespond {
    
    private object authorizedRightField;
    
    private object userNameForPoolServiceField;

    private object mailAddressField;

    /// <remarks/>
    public object AuthorizedRight {
        get {
            return this.authorizedRightField;
        }
        set {
            this.authorizedRightField = value;
        }
    }
    
    /// <remarks/>
    public object UserNameForPoolService {
        get {
            return this.userNameForPoolServiceField;
        }
        set {
            this.userNameForPoolServiceField = value;
        }
    }
    
    /// <remarks/>
    public object MailAddress {
        get {
            return this.mailAddressField;
        }
        set {
            this.mailAddressField = value;
        }
    }

}

}
