namespace Mps.Client.Mfp.Obrefen.Deployment.Schema {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.obrefen.com/office/cui/deviceinformation/1")]
    public class DeviceInformationEIP {
        
        private DeviceInformationEIPEIPBrowsers eIPBrowsersField;
        
        private string[] registrationTypesSupportedField;
        
        private DeviceInformationEIPScanToEmail scanToEmailField;
        
        private DeviceInformationEIPScanTemplateManagement scanTemplateManagementField;
        
        public DeviceInformationEIPEIPBrowsers EIPBrowsers {
            get {
                return this.eIPBrowsersField;
            }
            set {
                this.eIPBrowsersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("RegistrationType", IsNullable=false)]
        public string[] RegistrationTypesSupported {
            get {
                return this.registrationTypesSupportedField;
            }
            set {
                this.registrationTypesSupportedField = value;
            }
        }
        
        public DeviceInformationEIPScanToEmail ScanToEmail {
            get {
                return this.scanToEmailField;
            }
            set {
                this.scanToEmailField = value;
            }
        }
        
        public DeviceInformationEIPScanTemplateManagement ScanTemplateManagement {
            get {
                return this.scanTemplateManagementField;
            }
            set {
                this.scanTemplateManagementField = value;
            }
        }
    }
}
