namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Counter")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class deviceTotalType : abstractCounterType {
        
        private jobCounterType jobCounterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public jobCounterType JobCounter {
            get {
                return this.jobCounterField;
            }
            set {
                this.jobCounterField = value;
                this.RaisePropertyChanged("JobCounter");
            }
        }
    }
}
