namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class printCountListType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private printCountType[] printCountField;
        
        private sheetCountType[] sheetCountField;
        
        [System.Xml.Serialization.XmlElementAttribute("PrintCount", Order=0)]
        public printCountType[] PrintCount {
            get {
                return this.printCountField;
            }
            set {
                this.printCountField = value;
                this.RaisePropertyChanged("PrintCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SheetCount", Order=1)]
        public sheetCountType[] SheetCount {
            get {
                return this.sheetCountField;
            }
            set {
                this.sheetCountField = value;
                this.RaisePropertyChanged("SheetCount");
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
