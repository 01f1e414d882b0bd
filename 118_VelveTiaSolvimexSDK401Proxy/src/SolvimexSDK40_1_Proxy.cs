namespace VelveTia.SolvimexSDK4._0._1.Proxy
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class quotaNearEmptyType : object, System.ComponentModel.INotifyPropertyChanged
    {
        
        private string thresholdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Threshold
        {
            get
            {
                return this.thresholdField;
            }
            set
            {
                this.thresholdField = value;
                this.RaisePropertyChanged("Threshold");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace VelveTia.SolvimexSDK4._0._1.Proxy
{
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getQuotaManagementSettingRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getQuotaManagementSetting getQuotaManagementSetting;
        
        public getQuotaManagementSettingRequest()
        {
        }
        
        public getQuotaManagementSettingRequest(VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader, VelveTia.SolvimexSDK4._0._1.Proxy.getQuotaManagementSetting getQuotaManagementSetting)
        {
            this.sessionHeader = sessionHeader;
            this.getQuotaManagementSetting = getQuotaManagementSetting;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class getQuotaManagementSettingResponse1
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.getQuotaManagementSettingResponse getQuotaManagementSettingResponse;
        
        public getQuotaManagementSettingResponse1()
        {
        }
        
        public getQuotaManagementSettingResponse1(VelveTia.SolvimexSDK4._0._1.Proxy.getQuotaManagementSettingResponse getQuotaManagementSettingResponse)
        {
            this.getQuotaManagementSettingResponse = getQuotaManagementSettingResponse;
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class setQuotaManagementSetting : object, System.ComponentModel.INotifyPropertyChanged
    {
        
        private quotaManagementSettingType quotaManagementSettingField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public quotaManagementSettingType QuotaManagementSetting
        {
            get
            {
                return this.quotaManagementSettingField;
            }
            set
            {
                this.quotaManagementSettingField = value;
                this.RaisePropertyChanged("QuotaManagementSetting");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class setQuotaManagementSettingResponse : object, System.ComponentModel.INotifyPropertyChanged
    {
        
        private operationResultType resultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public operationResultType Result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
                this.RaisePropertyChanged("Result");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setQuotaManagementSettingRequest
    {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common")]
        public VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setQuotaManagementSetting setQuotaManagementSetting;
        
        public setQuotaManagementSettingRequest()
        {
        }
        
        public setQuotaManagementSettingRequest(VelveTia.SolvimexSDK4._0._1.Proxy.sessionTokenType sessionHeader, VelveTia.SolvimexSDK4._0._1.Proxy.setQuotaManagementSetting setQuotaManagementSetting)
        {
            this.sessionHeader = sessionHeader;
            this.setQuotaManagementSetting = setQuotaManagementSetting;
        }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class setQuotaManagementSettingResponse1
    {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration", Order=0)]
        public VelveTia.SolvimexSDK4._0._1.Proxy.setQuotaManagementSettingResponse setQuotaManagementSettingResponse;
        
        public setQuotaManagementSettingResponse1()
        {
        }
        
        public setQuotaManagementSettingResponse1(VelveTia.SolvimexSDK4._0._1.Proxy.setQuotaManagementSettingResponse setQuotaManagementSettingResponse)
        {
            this.setQuotaManagementSettingResponse = setQuotaManagementSettingResponse;
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getApplicationEnvironmentSetting : object, System.ComponentModel.INotifyPropertyChanged
    {
        
        private string applicationNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ApplicationName
        {
            get
            {
                return this.applicationNameField;
            }
            set
            {
                this.applicationNameField = value;
                this.RaisePropertyChanged("ApplicationName");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class getApplicationEnvironmentSettingResponse : object, System.ComponentModel.INotifyPropertyChanged
    {
        
        private abstractEnvironmentSettingType applicationEnvironmentSettingField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public abstractEnvironmentSettingType ApplicationEnvironmentSetting
        {
            get
            {
                return this.applicationEnvironmentSettingField;
            }
            set
            {
                this.applicationEnvironmentSettingField = value;
                this.RaisePropertyChanged("ApplicationEnvironmentSetting");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace VelveTia.SolvimexSDK4._0._1.Proxy
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(applicationEnvironmentSettingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eMailEnvironmentSettingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eWBEnvironmentSettingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(saveAsFileEnvironmentSettingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(webEnvironmentSettingType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(oDCAEnvironmentSettingType))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class abstractEnvironmentSettingType : object, System.ComponentModel.INotifyPropertyChanged
    {
        
        private entityType[] extensionField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Entity", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public entityType[] Extension
        {
            get
            {
                return this.extensionField;
            }
            set
            {
                this.extensionField = value;
                this.RaisePropertyChanged("Extension");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
namespace VelveTia.SolvimexSDK4._0._1.Proxy
{
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class eMailEnvironmentSettingType : VelveTia.SolvimexSDK4._0._1.Proxy.abstractEnvironmentSettingType
    {
        
        private commonEmailEnvironmentSettingType commonEmailSettingField;
        
        private fileFormatType fileFormatField;
        
        private bool bccAddressDisplayField;
        
        private bool bccAddressDisplayFieldSpecified;
        
        private recipientDomainType recipientDomainField;
        
        private editSubjectsType editSubjectsField;
        
        private bool editableFromAddressField;
        
        private bool editableFromAddressFieldSpecified;
        
        private bool bodyStringTransmissionField;
        
        private bool bodyStringTransmissionFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public commonEmailEnvironmentSettingType CommonEmailSetting
        {
            get
            {
                return this.commonEmailSettingField;
            }
            set
            {
                this.commonEmailSettingField = value;
                this.RaisePropertyChanged("CommonEmailSetting");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public fileFormatType FileFormat
        {
            get
            {
                return this.fileFormatField;
            }
            set
            {
                this.fileFormatField = value;
                this.RaisePropertyChanged("FileFormat");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool BccAddressDisplay
        {
            get
            {
                return this.bccAddressDisplayField;
            }
            set
            {
                this.bccAddressDisplayField = value;
                this.RaisePropertyChanged("BccAddressDisplay");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BccAddressDisplaySpecified
        {
            get
            {
                return this.bccAddressDisplayFieldSpecified;
            }
            set
            {
                this.bccAddressDisplayFieldSpecified = value;
                this.RaisePropertyChanged("BccAddressDisplaySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public recipientDomainType RecipientDomain
        {
            get
            {
                return this.recipientDomainField;
            }
            set
            {
                this.recipientDomainField = value;
                this.RaisePropertyChanged("RecipientDomain");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public editSubjectsType EditSubjects
        {
            get
            {
                return this.editSubjectsField;
            }
            set
            {
                this.editSubjectsField = value;
                this.RaisePropertyChanged("EditSubjects");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool EditableFromAddress
        {
            get
            {
                return this.editableFromAddressField;
            }
            set
            {
                this.editableFromAddressField = value;
                this.RaisePropertyChanged("EditableFromAddress");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EditableFromAddressSpecified
        {
            get
            {
                return this.editableFromAddressFieldSpecified;
            }
            set
            {
                this.editableFromAddressFieldSpecified = value;
                this.RaisePropertyChanged("EditableFromAddressSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool BodyStringTransmission
        {
            get
            {
                return this.bodyStringTransmissionField;
            }
            set
            {
                this.bodyStringTransmissionField = value;
                this.RaisePropertyChanged("BodyStringTransmission");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BodyStringTransmissionSpecified
        {
            get
            {
                return this.bodyStringTransmissionFieldSpecified;
            }
            set
            {
                this.bodyStringTransmissionFieldSpecified = value;
                this.RaisePropertyChanged("BodyStringTransmissionSpecified");
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class commonEmailEnvironmentSettingType : object, System.ComponentModel.INotifyPropertyChanged
    {
        
        private string fromAddressField;
        
        private string fromNameField;
        
        private string bodyField;
        
        private string fragmentSizeKBField;
        
        private int numberOfRetryField;
        
        private bool numberOfRetryFieldSpecified;
        
        private int retryIntervalField;
        
        private bool retryIntervalFieldSpecified;
        
        private string messageHeaderField;
        
        private entityType[] extensionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FromAddress
        {
            get
            {
                return this.fromAddressField;
            }
            set
            {
                this.fromAddressField = value;
                this.RaisePropertyChanged("FromAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FromName
        {
            get
            {
                return this.fromNameField;
            }
            set
            {
                this.fromNameField = value;
                this.RaisePropertyChanged("FromName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Body
        {
            get
            {
                return this.bodyField;
            }
            set
            {
                this.bodyField = value;
                this.RaisePropertyChanged("Body");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FragmentSizeKB
        {
            get
            {
                return this.fragmentSizeKBField;
            }
            set
            {
                this.fragmentSizeKBField = value;
                this.RaisePropertyChanged("FragmentSizeKB");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int NumberOfRetry
        {
            get
            {
                return this.numberOfRetryField;
            }
            set
            {
                this.numberOfRetryField = value;
                this.RaisePropertyChanged("NumberOfRetry");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberOfRetrySpecified
        {
            get
            {
                return this.numberOfRetryFieldSpecified;
            }
            set
            {
                this.numberOfRetryFieldSpecified = value;
                this.RaisePropertyChanged("NumberOfRetrySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int RetryInterval
        {
            get
            {
                return this.retryIntervalField;
            }
            set
            {
                this.retryIntervalField = value;
                this.RaisePropertyChanged("RetryInterval");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RetryIntervalSpecified
        {
            get
            {
                return this.retryIntervalFieldSpecified;
            }
            set
            {
                this.retryIntervalFieldSpecified = value;
                this.RaisePropertyChanged("RetryIntervalSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string MessageHeader
        {
            get
            {
                return this.messageHeaderField;
            }
            set
            {
                this.messageHeaderField = value;
                this.RaisePropertyChanged("MessageHeader");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Entity", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public entityType[] Extension
        {
            get
            {
                return this.extensionField;
            }
            set
            {
                this.extensionField = value;
                this.RaisePropertyChanged("Extension");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fileFormatType : object, System.ComponentModel.INotifyPropertyChanged
    {
        
        private string blackField;
        
        private string colorField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Black
        {
            get
            {
                return this.blackField;
            }
            set
            {
                this.blackField = value;
                this.RaisePropertyChanged("Black");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Color
        {
            get
            {
                return this.colorField;
            }
            set
            {
                this.colorField = value;
                this.RaisePropertyChanged("Color");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
