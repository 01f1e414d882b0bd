namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    public class eMailAuthenticationSettingType : abstractSecuritySettingType {
        
        private bool denyIFaxField;
        
        private lDAPSettingType lDAPField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool DenyIFax {
            get {
                return this.denyIFaxField;
            }
            set {
                this.denyIFaxField = value;
                this.RaisePropertyChanged("DenyIFax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public lDAPSettingType LDAP {
            get {
                return this.lDAPField;
            }
            set {
                this.lDAPField = value;
                this.RaisePropertyChanged("LDAP");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    public class cardAuthenticationSettingType : abstractSecuritySettingType {
        
        private bool enableCardIDField;
        
        private bool enableCardIDFieldSpecified;
        
        private lDAPServerType[] lDAPField;
        
        private bool enableUserInfoCreationField;
        
        private bool enableUserInfoCreationFieldSpecified;
        
        private int primaryCardServerIDField;
        
        private bool primaryCardServerIDFieldSpecified;
        
        private bool autoChangeLoginUserField;
        
        private bool autoChangeLoginUserFieldSpecified;
        
        private bool enableGuidanceScreenField;
        
        private bool enableGuidanceScreenFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool EnableCardID {
            get {
                return this.enableCardIDField;
            }
            set {
                this.enableCardIDField = value;
                this.RaisePropertyChanged("EnableCardID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableCardIDSpecified {
            get {
                return this.enableCardIDFieldSpecified;
            }
            set {
                this.enableCardIDFieldSpecified = value;
                this.RaisePropertyChanged("EnableCardIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LDAP", Order=1)]
        public lDAPServerType[] LDAP {
            get {
                return this.lDAPField;
            }
            set {
                this.lDAPField = value;
                this.RaisePropertyChanged("LDAP");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool EnableUserInfoCreation {
            get {
                return this.enableUserInfoCreationField;
            }
            set {
                this.enableUserInfoCreationField = value;
                this.RaisePropertyChanged("EnableUserInfoCreation");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableUserInfoCreationSpecified {
            get {
                return this.enableUserInfoCreationFieldSpecified;
            }
            set {
                this.enableUserInfoCreationFieldSpecified = value;
                this.RaisePropertyChanged("EnableUserInfoCreationSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int PrimaryCardServerID {
            get {
                return this.primaryCardServerIDField;
            }
            set {
                this.primaryCardServerIDField = value;
                this.RaisePropertyChanged("PrimaryCardServerID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrimaryCardServerIDSpecified {
            get {
                return this.primaryCardServerIDFieldSpecified;
            }
            set {
                this.primaryCardServerIDFieldSpecified = value;
                this.RaisePropertyChanged("PrimaryCardServerIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool AutoChangeLoginUser {
            get {
                return this.autoChangeLoginUserField;
            }
            set {
                this.autoChangeLoginUserField = value;
                this.RaisePropertyChanged("AutoChangeLoginUser");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoChangeLoginUserSpecified {
            get {
                return this.autoChangeLoginUserFieldSpecified;
            }
            set {
                this.autoChangeLoginUserFieldSpecified = value;
                this.RaisePropertyChanged("AutoChangeLoginUserSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool EnableGuidanceScreen {
            get {
                return this.enableGuidanceScreenField;
            }
            set {
                this.enableGuidanceScreenField = value;
                this.RaisePropertyChanged("EnableGuidanceScreen");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableGuidanceScreenSpecified {
            get {
                return this.enableGuidanceScreenFieldSpecified;
            }
            set {
                this.enableGuidanceScreenFieldSpecified = value;
                this.RaisePropertyChanged("EnableGuidanceScreenSpecified");
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    public class pINAuthenticationSettingType : abstractSecuritySettingType {
        
        private pINSettingType[] lDAPField;
        
        private int primaryPINServerIDField;
        
        private bool primaryPINServerIDFieldSpecified;
        
        private int minimumPINLengthField;
        
        private bool minimumPINLengthFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("LDAP", Order=0)]
        public pINSettingType[] LDAP {
            get {
                return this.lDAPField;
            }
            set {
                this.lDAPField = value;
                this.RaisePropertyChanged("LDAP");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int PrimaryPINServerID {
            get {
                return this.primaryPINServerIDField;
            }
            set {
                this.primaryPINServerIDField = value;
                this.RaisePropertyChanged("PrimaryPINServerID");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrimaryPINServerIDSpecified {
            get {
                return this.primaryPINServerIDFieldSpecified;
            }
            set {
                this.primaryPINServerIDFieldSpecified = value;
                this.RaisePropertyChanged("PrimaryPINServerIDSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int MinimumPINLength {
            get {
                return this.minimumPINLengthField;
            }
            set {
                this.minimumPINLengthField = value;
                this.RaisePropertyChanged("MinimumPINLength");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumPINLengthSpecified {
            get {
                return this.minimumPINLengthFieldSpecified;
            }
            set {
                this.minimumPINLengthFieldSpecified = value;
                this.RaisePropertyChanged("MinimumPINLengthSpecified");
            }
        }
    }
}
