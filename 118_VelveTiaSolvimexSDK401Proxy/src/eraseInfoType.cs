namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class eraseInfoType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string paperSizeField;
        
        private string paperTypeField;
        
        private string paperSourceField;
        
        private string colorModeField;
        
        private string duplexField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PaperSize {
            get {
                return this.paperSizeField;
            }
            set {
                this.paperSizeField = value;
                this.RaisePropertyChanged("PaperSize");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PaperType {
            get {
                return this.paperTypeField;
            }
            set {
                this.paperTypeField = value;
                this.RaisePropertyChanged("PaperType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PaperSource {
            get {
                return this.paperSourceField;
            }
            set {
                this.paperSourceField = value;
                this.RaisePropertyChanged("PaperSource");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ColorMode {
            get {
                return this.colorModeField;
            }
            set {
                this.colorModeField = value;
                this.RaisePropertyChanged("ColorMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Duplex {
            get {
                return this.duplexField;
            }
            set {
                this.duplexField = value;
                this.RaisePropertyChanged("Duplex");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
