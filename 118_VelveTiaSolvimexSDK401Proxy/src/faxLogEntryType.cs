namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxSentLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxReceptionLogEntryType))]
    public class faxLogEntryType : jobLogEntryType {
        
        private int numberField;
        
        private int receptionNumberField;
        
        private string durationField;
        
        private int outputPagesField;
        
        private bool outputPagesFieldSpecified;
        
        private string communicationModeField;
        
        private int speedField;
        
        private string resolutionField;
        
        private string compressionModeField;
        
        private string faxTypeField;
        
        private string lineField;
        
        private string fCodeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
                this.RaisePropertyChanged("Number");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int ReceptionNumber {
            get {
                return this.receptionNumberField;
            }
            set {
                this.receptionNumberField = value;
                this.RaisePropertyChanged("ReceptionNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
                this.RaisePropertyChanged("Duration");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int OutputPages {
            get {
                return this.outputPagesField;
            }
            set {
                this.outputPagesField = value;
                this.RaisePropertyChanged("OutputPages");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OutputPagesSpecified {
            get {
                return this.outputPagesFieldSpecified;
            }
            set {
                this.outputPagesFieldSpecified = value;
                this.RaisePropertyChanged("OutputPagesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CommunicationMode {
            get {
                return this.communicationModeField;
            }
            set {
                this.communicationModeField = value;
                this.RaisePropertyChanged("CommunicationMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int Speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
                this.RaisePropertyChanged("Speed");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Resolution {
            get {
                return this.resolutionField;
            }
            set {
                this.resolutionField = value;
                this.RaisePropertyChanged("Resolution");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string CompressionMode {
            get {
                return this.compressionModeField;
            }
            set {
                this.compressionModeField = value;
                this.RaisePropertyChanged("CompressionMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string FaxType {
            get {
                return this.faxTypeField;
            }
            set {
                this.faxTypeField = value;
                this.RaisePropertyChanged("FaxType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string Line {
            get {
                return this.lineField;
            }
            set {
                this.lineField = value;
                this.RaisePropertyChanged("Line");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string FCode {
            get {
                return this.fCodeField;
            }
            set {
                this.fCodeField = value;
                this.RaisePropertyChanged("FCode");
            }
        }
    }
}
