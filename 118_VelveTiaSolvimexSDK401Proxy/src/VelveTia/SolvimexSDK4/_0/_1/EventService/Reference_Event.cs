namespace VelveTia.SolvimexSDK4._0._1.EventService {
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(mailConnectorLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(deviceLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(jobLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(saveAsFileConnectorLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(connectorLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eraseLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(otherConnectorsLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxSentLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(accessLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxReceptionLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(operationLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(scanLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(copyLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(printLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(maintenanceLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(applicationLogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eFilingConnectorLogType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public abstract class abstractLogType : object, System.ComponentModel.INotifyPropertyChanged {
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(propertyChanged2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, handler2, propertyChanged2);
                }
                    while ((object.ReferenceEquals(handler, propertyChanged2) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(propertyChanged2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, handler2, propertyChanged2);
                }
                    while ((object.ReferenceEquals(handler, propertyChanged2) == false));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public class jobLogType : abstractLogType {
        
        private scanLogType scanLogField;
        
        private copyLogType copyLogField;
        
        private printLogType printLogField;
        
        private faxLogType faxLogField;
        
        private eraseLogType eraseLogField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public scanLogType ScanLog {
            get {
                return this.scanLogField;
            }
            set {
                this.scanLogField = value;
                this.RaisePropertyChanged("ScanLog");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public copyLogType CopyLog {
            get {
                return this.copyLogField;
            }
            set {
                this.copyLogField = value;
                this.RaisePropertyChanged("CopyLog");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public printLogType PrintLog {
            get {
                return this.printLogField;
            }
            set {
                this.printLogField = value;
                this.RaisePropertyChanged("PrintLog");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public faxLogType FaxLog {
            get {
                return this.faxLogField;
            }
            set {
                this.faxLogField = value;
                this.RaisePropertyChanged("FaxLog");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public eraseLogType EraseLog {
            get {
                return this.eraseLogField;
            }
            set {
                this.eraseLogField = value;
                this.RaisePropertyChanged("EraseLog");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public class accessLogType : abstractLogType {
        
        private accessLogEntryType[] accessLogEntryField;
        
        [System.Xml.Serialization.XmlElementAttribute("AccessLogEntry", Order=0)]
        public accessLogEntryType[] AccessLogEntry {
            get {
                return this.accessLogEntryField;
            }
            set {
                this.accessLogEntryField = value;
                this.RaisePropertyChanged("AccessLogEntry");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public class deviceLogType : abstractLogType {
        
        private deviceLogEntryType[] deviceLogEntryField;
        
        [System.Xml.Serialization.XmlElementAttribute("DeviceLogEntry", Order=0)]
        public deviceLogEntryType[] DeviceLogEntry {
            get {
                return this.deviceLogEntryField;
            }
            set {
                this.deviceLogEntryField = value;
                this.RaisePropertyChanged("DeviceLogEntry");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public class logType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private deviceLogType deviceLogField;
        
        private operationLogType operationLogField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public deviceLogType DeviceLog {
            get {
                return this.deviceLogField;
            }
            set {
                this.deviceLogField = value;
                this.RaisePropertyChanged("DeviceLog");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public operationLogType OperationLog {
            get {
                return this.operationLogField;
            }
            set {
                this.operationLogField = value;
                this.RaisePropertyChanged("OperationLog");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(propertyChanged2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, handler2, propertyChanged2);
                }
                    while ((object.ReferenceEquals(handler, propertyChanged2) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(propertyChanged2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, handler2, propertyChanged2);
                }
                    while ((object.ReferenceEquals(handler, propertyChanged2) == false));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/EventService")]
    public class workflowInfoType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string idField;
        
        private string nameField;
        
        private string statusField;
        
        private string statusReasonField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("ID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string StatusReason {
            get {
                return this.statusReasonField;
            }
            set {
                this.statusReasonField = value;
                this.RaisePropertyChanged("StatusReason");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(propertyChanged2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, handler2, propertyChanged2);
                }
                    while ((object.ReferenceEquals(handler, propertyChanged2) == false));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler handler = this.propertyChanged;
                System.ComponentModel.PropertyChangedEventHandler propertyChanged2;
                do {
                    propertyChanged2 = handler;
                    System.ComponentModel.PropertyChangedEventHandler handler2 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(propertyChanged2, value)));
                    handler = System.Threading.Interlocked.CompareExchange(ref this.propertyChanged, handler2, propertyChanged2);
                }
                    while ((object.ReferenceEquals(handler, propertyChanged2) == false));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
