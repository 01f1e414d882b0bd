namespace Mps.Client.Mfp.Obrefen.Deployment.Schema {

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", IsNullable=false)]
public class schemaVersion {
    
    private short majorVersionField;
    
    private short minorVersionField;
    
    private short revisionField;
    
    public schemaVersion() {
        this.majorVersionField = 1;
        this.minorVersionField = 6;
        this.revisionField = 0;
    }

    public short MajorVersion {
        get {
            return this.majorVersionField;
        }
        set {
            this.majorVersionField = value;
        }
    }

    public short MinorVersion {
        get {
            return this.minorVersionField;
        }
        set {
            this.minorVersionField = value;
        }
    }

    public short Revision {
        get {
            return this.revisionField;
        }
        set {
            this.revisionField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", IsNullable=false)]
public class JobLimitsSettings {
    
    private string jobLimitsMethodSelectedField;
    
    private AuthorizationType authorizationTypeField;
    
    private AdditionalAuthorizationType[] additionalAuthorizationTypesField;
    
    private string serverURLField;
    
    private ushort timeoutField;
    
    private bool timeoutFieldSpecified;
    
    private string printErrorHandlingField;
    
    public JobLimitsSettings() {
        this.printErrorHandlingField = "Print";
    }
    
    public string JobLimitsMethodSelected {
        get {
            return this.jobLimitsMethodSelectedField;
        }
        set {
            this.jobLimitsMethodSelectedField = value;
        }
    }
    
    public AuthorizationType AuthorizationType {
        get {
            return this.authorizationTypeField;
        }
        set {
            this.authorizationTypeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("AdditionalAuthorizationType", IsNullable=false)]
    public AdditionalAuthorizationType[] AdditionalAuthorizationTypes {
        get {
            return this.additionalAuthorizationTypesField;
        }
        set {
            this.additionalAuthorizationTypesField = value;
        }
    }
    
    public string ServerURL {
        get {
            return this.serverURLField;
        }
        set {
            this.serverURLField = value;
        }
    }
    
    public ushort Timeout {
        get {
            return this.timeoutField;
        }
        set {
            this.timeoutField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TimeoutSpecified {
        get {
            return this.timeoutFieldSpecified;
        }
        set {
            this.timeoutFieldSpecified = value;
        }
    }
    
    public string PrintErrorHandling {
        get {
            return this.printErrorHandlingField;
        }
        set {
            this.printErrorHandlingField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", IsNullable=false)]
public class JBAPromptDetails {
    
    private bool displayPromptField;
    
    private bool displayPromptFieldSpecified;
    
    private string labelField;
    
    private string defaultValueField;
    
    private bool maskEntriesField;
    
    private bool maskEntriesFieldSpecified;
    
    private short promptIndexField;
    
    private bool promptIndexFieldSpecified;
    
    public bool DisplayPrompt {
        get {
            return this.displayPromptField;
        }
        set {
            this.displayPromptField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool DisplayPromptSpecified {
        get {
            return this.displayPromptFieldSpecified;
        }
        set {
            this.displayPromptFieldSpecified = value;
        }
    }
    
    public string Label {
        get {
            return this.labelField;
        }
        set {
            this.labelField = value;
        }
    }
    
    public string DefaultValue {
        get {
            return this.defaultValueField;
        }
        set {
            this.defaultValueField = value;
        }
    }
    
    public bool MaskEntries {
        get {
            return this.maskEntriesField;
        }
        set {
            this.maskEntriesField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MaskEntriesSpecified {
        get {
            return this.maskEntriesFieldSpecified;
        }
        set {
            this.maskEntriesFieldSpecified = value;
        }
    }
    
    public short PromptIndex {
        get {
            return this.promptIndexField;
        }
        set {
            this.promptIndexField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool PromptIndexSpecified {
        get {
            return this.promptIndexFieldSpecified;
        }
        set {
            this.promptIndexFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", IsNullable=false)]
public class JBA {
    
    private bool accountingMethodEnabledField;
    
    private bool accountingMethodEnabledFieldSpecified;
    
    private AccountingMethodInfoType accountingMethodInfoReadOnlyField;
    
    private bool validationField;
    
    private bool validationFieldSpecified;
    
    private JBAPromptDetails[] jBAPromptDetailsField;
    
    private JBAByService jBAByServiceField;
    
    public bool AccountingMethodEnabled {
        get {
            return this.accountingMethodEnabledField;
        }
        set {
            this.accountingMethodEnabledField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AccountingMethodEnabledSpecified {
        get {
            return this.accountingMethodEnabledFieldSpecified;
        }
        set {
            this.accountingMethodEnabledFieldSpecified = value;
        }
    }
    
    public AccountingMethodInfoType AccountingMethodInfoReadOnly {
        get {
            return this.accountingMethodInfoReadOnlyField;
        }
        set {
            this.accountingMethodInfoReadOnlyField = value;
        }
    }
    
    public bool Validation {
        get {
            return this.validationField;
        }
        set {
            this.validationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ValidationSpecified {
        get {
            return this.validationFieldSpecified;
        }
        set {
            this.validationFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("JBAPromptDetails")]
    public JBAPromptDetails[] JBAPromptDetails {
        get {
            return this.jBAPromptDetailsField;
        }
        set {
            this.jBAPromptDetailsField = value;
        }
    }
    
    public JBAByService JBAByService {
        get {
            return this.jBAByServiceField;
        }
        set {
            this.jBAByServiceField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", IsNullable=false)]
public class XSA {
    
    private bool accountingMethodEnabledField;
    
    private bool accountingMethodEnabledFieldSpecified;
    
    private AccountingMethodInfoType accountingMethodInfoReadOnlyField;
    
    private bool showCustomerAccountNumberField;
    
    private bool showCustomerAccountNumberFieldSpecified;
    
    public bool AccountingMethodEnabled {
        get {
            return this.accountingMethodEnabledField;
        }
        set {
            this.accountingMethodEnabledField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AccountingMethodEnabledSpecified {
        get {
            return this.accountingMethodEnabledFieldSpecified;
        }
        set {
            this.accountingMethodEnabledFieldSpecified = value;
        }
    }
    
    public AccountingMethodInfoType AccountingMethodInfoReadOnly {
        get {
            return this.accountingMethodInfoReadOnlyField;
        }
        set {
            this.accountingMethodInfoReadOnlyField = value;
        }
    }
    
    public bool ShowCustomerAccountNumber {
        get {
            return this.showCustomerAccountNumberField;
        }
        set {
            this.showCustomerAccountNumberField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ShowCustomerAccountNumberSpecified {
        get {
            return this.showCustomerAccountNumberFieldSpecified;
        }
        set {
            this.showCustomerAccountNumberFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", IsNullable=false)]
public class FDI {
    
    private bool accountingMethodEnabledField;
    
    private bool accountingMethodEnabledFieldSpecified;
    
    private AccountingMethodInfoType accountingMethodInfoReadOnlyField;
    
    public bool AccountingMethodEnabled {
        get {
            return this.accountingMethodEnabledField;
        }
        set {
            this.accountingMethodEnabledField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AccountingMethodEnabledSpecified {
        get {
            return this.accountingMethodEnabledFieldSpecified;
        }
        set {
            this.accountingMethodEnabledFieldSpecified = value;
        }
    }
    
    public AccountingMethodInfoType AccountingMethodInfoReadOnly {
        get {
            return this.accountingMethodInfoReadOnlyField;
        }
        set {
            this.accountingMethodInfoReadOnlyField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", IsNullable=false)]
public class Custom {
    
    private bool accountingMethodEnabledField;
    
    private bool accountingMethodEnabledFieldSpecified;
    
    private AccountingMethodInfoType accountingMethodInfoReadOnlyField;
    
    public bool AccountingMethodEnabled {
        get {
            return this.accountingMethodEnabledField;
        }
        set {
            this.accountingMethodEnabledField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AccountingMethodEnabledSpecified {
        get {
            return this.accountingMethodEnabledFieldSpecified;
        }
        set {
            this.accountingMethodEnabledFieldSpecified = value;
        }
    }
    
    public AccountingMethodInfoType AccountingMethodInfoReadOnly {
        get {
            return this.accountingMethodInfoReadOnlyField;
        }
        set {
            this.accountingMethodInfoReadOnlyField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obrefen.com/webservices/office/accessconfig/1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obrefen.com/webservices/office/accessconfig/1", IsNullable=false)]
public class AccountingMethods {
    
    private JBA jBAField;
    
    private XSA xSAField;
    
    private FDI fDIField;
    
    private Custom[] customField;
    
    public JBA JBA {
        get {
            return this.jBAField;
        }
        set {
            this.jBAField = value;
        }
    }
    
    public XSA XSA {
        get {
            return this.xSAField;
        }
        set {
            this.xSAField = value;
        }
    }
    
    public FDI FDI {
        get {
            return this.fDIField;
        }
        set {
            this.fDIField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("Custom")]
    public Custom[] Custom {
        get {
            return this.customField;
        }
        set {
            this.customField = value;
        }
    }
}

}
