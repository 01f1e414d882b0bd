#pragma warning disable 1591

namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    using System.Xml.Serialization;
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(printLogEntryType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    public class copyLogEntryType : jobLogEntryType {
        private string[] paperTypeField;
        private string[] paperSizeField;
        private int setsField;
        private string[] outputLayoutField;
        private string[] duplexModeField;
        private annotationType annotatonField;
        private string catchTrayField;
        private finishingOptionType finishingOptionField;
        private int printedPagesField;
        private int totalPapersField;
        private printCountListType printCountListField;
        
        [System.Xml.Serialization.XmlArray(Order=0)]
        [System.Xml.Serialization.XmlArrayItem("Item", typeof(string), Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] PaperType {
            get {
                return this.paperTypeField;
            }
            set {
                this.paperTypeField = value;
                this.RaisePropertyChanged("PaperType");
            }
        }
        
        [System.Xml.Serialization.XmlArray(Order=1)]
        [System.Xml.Serialization.XmlArrayItem("Item", typeof(string), Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] PaperSize {
            get {
                return this.paperSizeField;
            }
            set {
                this.paperSizeField = value;
                this.RaisePropertyChanged("PaperSize");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Order=2)]
        public int Sets {
            get {
                return this.setsField;
            }
            set {
                this.setsField = value;
                this.RaisePropertyChanged("Sets");
            }
        }
        
        [System.Xml.Serialization.XmlArray(Order=3)]
        [System.Xml.Serialization.XmlArrayItem("Item", typeof(string), Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] OutputLayout {
            get {
                return this.outputLayoutField;
            }
            set {
                this.outputLayoutField = value;
                this.RaisePropertyChanged("OutputLayout");
            }
        }
        
        [System.Xml.Serialization.XmlArray(Order=4)]
        [System.Xml.Serialization.XmlArrayItem("Item", typeof(string), Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] DuplexMode {
            get {
                return this.duplexModeField;
            }
            set {
                this.duplexModeField = value;
                this.RaisePropertyChanged("DuplexMode");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Order=5)]
        public annotationType Annotaton {
            get {
                return this.annotatonField;
            }
            set {
                this.annotatonField = value;
                this.RaisePropertyChanged("Annotaton");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Order=6)]
        public string CatchTray {
            get {
                return this.catchTrayField;
            }
            set {
                this.catchTrayField = value;
                this.RaisePropertyChanged("CatchTray");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Order=7)]
        public finishingOptionType FinishingOption {
            get {
                return this.finishingOptionField;
            }
            set {
                this.finishingOptionField = value;
                this.RaisePropertyChanged("FinishingOption");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Order=8)]
        public int PrintedPages {
            get {
                return this.printedPagesField;
            }
            set {
                this.printedPagesField = value;
                this.RaisePropertyChanged("PrintedPages");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Order=9)]
        public int TotalPapers {
            get {
                return this.totalPapersField;
            }
            set {
                this.totalPapersField = value;
                this.RaisePropertyChanged("TotalPapers");
            }
        }
        
        [System.Xml.Serialization.XmlElement(Order=10)]
        public printCountListType PrintCountList {
            get {
                return this.printCountListField;
            }
            set {
                this.printCountListField = value;
                this.RaisePropertyChanged("PrintCountList");
            }
        }
    }
}

#pragma warning restore 1591
