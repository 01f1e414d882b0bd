namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    [System.SerializableAttribute()]
    public class sMBProtocolType : abstractNetworkProtocolType {
        
        private sMBServerEnableType smbServerEnableField;
        
        private string deviceNameField;
        
        private bool enableDomainLoginField;

        private bool enableDomainLoginFieldSpecified;
        
        private string domainNameField;
        
        private string workGroupNameField;
        
        private string winsField;
        
        private string wins2Field;
        
        private string primaryDomainControllerField;
        
        private string backupDomainControllerField;
        
        private string logonUserField;
        
        private string passwordField;
        
        private string digitalSigningSMBServerField;
        
        private string digitalSigningSMBClientField;
        
        private string clientAuthMethodField;
        
        private bool enableHostAnnouncementSuperSleepField;

        private bool enableHostAnnouncementSuperSleepFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public sMBServerEnableType SmbServerEnable {
            get {
                return this.smbServerEnableField;
            }
            set {
                this.smbServerEnableField = value;
                this.RaisePropertyChanged("SmbServerEnable");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DeviceName {
            get {
                return this.deviceNameField;
            }
            set {
                this.deviceNameField = value;
                this.RaisePropertyChanged("DeviceName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool EnableDomainLogin {
            get {
                return this.enableDomainLoginField;
            }
            set {
                this.enableDomainLoginField = value;
                this.RaisePropertyChanged("EnableDomainLogin");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableDomainLoginSpecified {
            get {
                return this.enableDomainLoginFieldSpecified;
            }
            set {
                this.enableDomainLoginFieldSpecified = value;
                this.RaisePropertyChanged("EnableDomainLoginSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DomainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
                this.RaisePropertyChanged("DomainName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string WorkGroupName {
            get {
                return this.workGroupNameField;
            }
            set {
                this.workGroupNameField = value;
                this.RaisePropertyChanged("WorkGroupName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Wins {
            get {
                return this.winsField;
            }
            set {
                this.winsField = value;
                this.RaisePropertyChanged("Wins");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Wins2 {
            get {
                return this.wins2Field;
            }
            set {
                this.wins2Field = value;
                this.RaisePropertyChanged("Wins2");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string PrimaryDomainController {
            get {
                return this.primaryDomainControllerField;
            }
            set {
                this.primaryDomainControllerField = value;
                this.RaisePropertyChanged("PrimaryDomainController");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string BackupDomainController {
            get {
                return this.backupDomainControllerField;
            }
            set {
                this.backupDomainControllerField = value;
                this.RaisePropertyChanged("BackupDomainController");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string LogonUser {
            get {
                return this.logonUserField;
            }
            set {
                this.logonUserField = value;
                this.RaisePropertyChanged("LogonUser");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
                this.RaisePropertyChanged("Password");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string DigitalSigningSMBServer {
            get {
                return this.digitalSigningSMBServerField;
            }
            set {
                this.digitalSigningSMBServerField = value;
                this.RaisePropertyChanged("DigitalSigningSMBServer");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string DigitalSigningSMBClient {
            get {
                return this.digitalSigningSMBClientField;
            }
            set {
                this.digitalSigningSMBClientField = value;
                this.RaisePropertyChanged("DigitalSigningSMBClient");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string ClientAuthMethod {
            get {
                return this.clientAuthMethodField;
            }
            set {
                this.clientAuthMethodField = value;
                this.RaisePropertyChanged("ClientAuthMethod");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public bool EnableHostAnnouncementSuperSleep {
            get {
                return this.enableHostAnnouncementSuperSleepField;
            }
            set {
                this.enableHostAnnouncementSuperSleepField = value;
                this.RaisePropertyChanged("EnableHostAnnouncementSuperSleep");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableHostAnnouncementSuperSleepSpecified {
            get {
                return this.enableHostAnnouncementSuperSleepFieldSpecified;
            }
            set {
                this.enableHostAnnouncementSuperSleepFieldSpecified = value;
                this.RaisePropertyChanged("EnableHostAnnouncementSuperSleepSpecified");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    [System.SerializableAttribute()]
    public class tCPIPProtocolType : abstractNetworkProtocolType {
        
        private string hostNameField;
        
        private string iPAddressField;
        
        private string subnetMaskField;
        
        private string gatewayField;
        
        private string addressModeField;
        
        private dHCPType dHCPField;
        
        private bool enableIPConflictDetectField;

        private bool enableIPConflictDetectFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string HostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
                this.RaisePropertyChanged("HostName");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
                this.RaisePropertyChanged("IPAddress");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string SubnetMask {
            get {
                return this.subnetMaskField;
            }
            set {
                this.subnetMaskField = value;
                this.RaisePropertyChanged("SubnetMask");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Gateway {
            get {
                return this.gatewayField;
            }
            set {
                this.gatewayField = value;
                this.RaisePropertyChanged("Gateway");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string AddressMode {
            get {
                return this.addressModeField;
            }
            set {
                this.addressModeField = value;
                this.RaisePropertyChanged("AddressMode");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public dHCPType DHCP {
            get {
                return this.dHCPField;
            }
            set {
                this.dHCPField = value;
                this.RaisePropertyChanged("DHCP");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool EnableIPConflictDetect {
            get {
                return this.enableIPConflictDetectField;
            }
            set {
                this.enableIPConflictDetectField = value;
                this.RaisePropertyChanged("EnableIPConflictDetect");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableIPConflictDetectSpecified {
            get {
                return this.enableIPConflictDetectFieldSpecified;
            }
            set {
                this.enableIPConflictDetectFieldSpecified = value;
                this.RaisePropertyChanged("EnableIPConflictDetectSpecified");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceConfiguration")]
    public class sMTPClientType : abstractNetworkProtocolType {
        
        private string serverField;
        
        private int portNumberField;

        private bool portNumberFieldSpecified;
        
        private sMTPClientAuthenticationType authenticationField;
        
        private int maxSizeField;

        private bool maxSizeFieldSpecified;
        
        private bool popBeforeSMTPField;

        private bool popBeforeSMTPFieldSpecified;
        
        private string enableSSLField;
        
        private string sSLProtocolField;
        
        private int connectionTimeOutField;

        private bool connectionTimeOutFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Server {
            get {
                return this.serverField;
            }
            set {
                this.serverField = value;
                this.RaisePropertyChanged("Server");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int PortNumber {
            get {
                return this.portNumberField;
            }
            set {
                this.portNumberField = value;
                this.RaisePropertyChanged("PortNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PortNumberSpecified {
            get {
                return this.portNumberFieldSpecified;
            }
            set {
                this.portNumberFieldSpecified = value;
                this.RaisePropertyChanged("PortNumberSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public sMTPClientAuthenticationType Authentication {
            get {
                return this.authenticationField;
            }
            set {
                this.authenticationField = value;
                this.RaisePropertyChanged("Authentication");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int MaxSize {
            get {
                return this.maxSizeField;
            }
            set {
                this.maxSizeField = value;
                this.RaisePropertyChanged("MaxSize");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxSizeSpecified {
            get {
                return this.maxSizeFieldSpecified;
            }
            set {
                this.maxSizeFieldSpecified = value;
                this.RaisePropertyChanged("MaxSizeSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool PopBeforeSMTP {
            get {
                return this.popBeforeSMTPField;
            }
            set {
                this.popBeforeSMTPField = value;
                this.RaisePropertyChanged("PopBeforeSMTP");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PopBeforeSMTPSpecified {
            get {
                return this.popBeforeSMTPFieldSpecified;
            }
            set {
                this.popBeforeSMTPFieldSpecified = value;
                this.RaisePropertyChanged("PopBeforeSMTPSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string EnableSSL {
            get {
                return this.enableSSLField;
            }
            set {
                this.enableSSLField = value;
                this.RaisePropertyChanged("EnableSSL");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string SSLProtocol {
            get {
                return this.sSLProtocolField;
            }
            set {
                this.sSLProtocolField = value;
                this.RaisePropertyChanged("SSLProtocol");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int ConnectionTimeOut {
            get {
                return this.connectionTimeOutField;
            }
            set {
                this.connectionTimeOutField = value;
                this.RaisePropertyChanged("ConnectionTimeOut");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConnectionTimeOutSpecified {
            get {
                return this.connectionTimeOutFieldSpecified;
            }
            set {
                this.connectionTimeOutFieldSpecified = value;
                this.RaisePropertyChanged("ConnectionTimeOutSpecified");
            }
        }
    }
}
