namespace VelveTia.SolvimexSDK4._0._1.EventService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mailConnectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(applicationLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(scanLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(printLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(workflowInfoLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(maintenanceLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxReceptionLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxSentLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eFilingConnectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(jobLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(copyLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(connectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eraseLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(saveAsFileConnectorLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(accessLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(generalConnectorLogEntryType))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class operationLogEntryType : basicLogEntryType {
        
        private basicInfoType basicInfoField;
        
        private string iPAddressField;
        
        private accessTypeNameType accessTypeField;
        
        private bool accessTypeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public basicInfoType BasicInfo {
            get {
                return this.basicInfoField;
            }
            set {
                this.basicInfoField = value;
                this.RaisePropertyChanged("BasicInfo");
            }
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public accessTypeNameType AccessType {
            get {
                return this.accessTypeField;
            }
            set {
                this.accessTypeField = value;
                this.RaisePropertyChanged("AccessType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccessTypeSpecified {
            get {
                return this.accessTypeFieldSpecified;
            }
            set {
                this.accessTypeFieldSpecified = value;
                this.RaisePropertyChanged("AccessTypeSpecified");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public partial class maintenanceLogEntryType : operationLogEntryType {
        
        private string maintenanceTypeField;
        
        private string operationInfoField;
        
        private string detailField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string MaintenanceType {
            get {
                return this.maintenanceTypeField;
            }
            set {
                this.maintenanceTypeField = value;
                this.RaisePropertyChanged("MaintenanceType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OperationInfo {
            get {
                return this.operationInfoField;
            }
            set {
                this.operationInfoField = value;
                this.RaisePropertyChanged("OperationInfo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Detail {
            get {
                return this.detailField;
            }
            set {
                this.detailField = value;
                this.RaisePropertyChanged("Detail");
            }
        }
    }
}
