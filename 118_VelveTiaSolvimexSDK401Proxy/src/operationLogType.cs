namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class operationLogType : abstractLogType {
        
        private accessLogType accessLogField;
        
        private jobLogType jobLogField;
        
        private connectorLogType connectorLogField;
        
        private applicationLogType applicationLogField;
        
        private maintenanceLogType maintenanceLogField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public accessLogType AccessLog {
            get {
                return this.accessLogField;
            }
            set {
                this.accessLogField = value;
                this.RaisePropertyChanged("AccessLog");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public jobLogType JobLog {
            get {
                return this.jobLogField;
            }
            set {
                this.jobLogField = value;
                this.RaisePropertyChanged("JobLog");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public connectorLogType ConnectorLog {
            get {
                return this.connectorLogField;
            }
            set {
                this.connectorLogField = value;
                this.RaisePropertyChanged("ConnectorLog");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public applicationLogType ApplicationLog {
            get {
                return this.applicationLogField;
            }
            set {
                this.applicationLogField = value;
                this.RaisePropertyChanged("ApplicationLog");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public maintenanceLogType MaintenanceLog {
            get {
                return this.maintenanceLogField;
            }
            set {
                this.maintenanceLogField = value;
                this.RaisePropertyChanged("MaintenanceLog");
            }
        }
    }
}
