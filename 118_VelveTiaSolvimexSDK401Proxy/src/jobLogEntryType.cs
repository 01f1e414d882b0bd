namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(eraseLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxSentLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(faxReceptionLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(copyLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(printLogEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(scanLogEntryType))]
    public class jobLogEntryType : workflowInfoLogEntryType {
        
        private string[] originalSizeField;
        
        private int originalPagesField;
        
        private bool originalPagesFieldSpecified;
        
        private string[] colorModeField;
        
        private string originalModeField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] OriginalSize {
            get {
                return this.originalSizeField;
            }
            set {
                this.originalSizeField = value;
                this.RaisePropertyChanged("OriginalSize");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int OriginalPages {
            get {
                return this.originalPagesField;
            }
            set {
                this.originalPagesField = value;
                this.RaisePropertyChanged("OriginalPages");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OriginalPagesSpecified {
            get {
                return this.originalPagesFieldSpecified;
            }
            set {
                this.originalPagesFieldSpecified = value;
                this.RaisePropertyChanged("OriginalPagesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] ColorMode {
            get {
                return this.colorModeField;
            }
            set {
                this.colorModeField = value;
                this.RaisePropertyChanged("ColorMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string OriginalMode {
            get {
                return this.originalModeField;
            }
            set {
                this.originalModeField = value;
                this.RaisePropertyChanged("OriginalMode");
            }
        }
    }
}
