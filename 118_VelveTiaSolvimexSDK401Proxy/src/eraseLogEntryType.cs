namespace VelveTia.SolvimexSDK4._0._1.Proxy {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.solvimextec.co.jp/e-STUDIO/DeviceService/DeviceRecord/Log")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class eraseLogEntryType : jobLogEntryType {
        
        private string[] paperTypeField;
        
        private string[] paperSizeField;
        
        private int setsField;
        
        private string[] duplexModeField;
        
        private string catchTrayField;
        
        private int erasedPagesField;
        
        private int totalPapersField;
        
        private eraseCountType[] eraseCountListField;
        
        private string jobTypeField;
        
        private string reuseCountField;
        
        private string rejectCountField;
        
        private string paperSizeCountField;
        
        private string tooMuchTonerCountField;
        
        private string tooMuchReuseCountField;
        
        private string damagedPaperCountField;
        
        private string notEcoPrintCountField;
        
        private string forceRejectCountField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] PaperType {
            get {
                return this.paperTypeField;
            }
            set {
                this.paperTypeField = value;
                this.RaisePropertyChanged("PaperType");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] PaperSize {
            get {
                return this.paperSizeField;
            }
            set {
                this.paperSizeField = value;
                this.RaisePropertyChanged("PaperSize");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Sets {
            get {
                return this.setsField;
            }
            set {
                this.setsField = value;
                this.RaisePropertyChanged("Sets");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Item", Namespace="http://www.solvimextec.co.jp/e-STUDIO/Common", IsNullable=false)]
        public string[] DuplexMode {
            get {
                return this.duplexModeField;
            }
            set {
                this.duplexModeField = value;
                this.RaisePropertyChanged("DuplexMode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CatchTray {
            get {
                return this.catchTrayField;
            }
            set {
                this.catchTrayField = value;
                this.RaisePropertyChanged("CatchTray");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int ErasedPages {
            get {
                return this.erasedPagesField;
            }
            set {
                this.erasedPagesField = value;
                this.RaisePropertyChanged("ErasedPages");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int TotalPapers {
            get {
                return this.totalPapersField;
            }
            set {
                this.totalPapersField = value;
                this.RaisePropertyChanged("TotalPapers");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute("EraseCount", IsNullable=false)]
        public eraseCountType[] EraseCountList {
            get {
                return this.eraseCountListField;
            }
            set {
                this.eraseCountListField = value;
                this.RaisePropertyChanged("EraseCountList");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string JobType {
            get {
                return this.jobTypeField;
            }
            set {
                this.jobTypeField = value;
                this.RaisePropertyChanged("JobType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=9)]
        public string ReuseCount {
            get {
                return this.reuseCountField;
            }
            set {
                this.reuseCountField = value;
                this.RaisePropertyChanged("ReuseCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=10)]
        public string RejectCount {
            get {
                return this.rejectCountField;
            }
            set {
                this.rejectCountField = value;
                this.RaisePropertyChanged("RejectCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=11)]
        public string PaperSizeCount {
            get {
                return this.paperSizeCountField;
            }
            set {
                this.paperSizeCountField = value;
                this.RaisePropertyChanged("PaperSizeCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=12)]
        public string TooMuchTonerCount {
            get {
                return this.tooMuchTonerCountField;
            }
            set {
                this.tooMuchTonerCountField = value;
                this.RaisePropertyChanged("TooMuchTonerCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=13)]
        public string TooMuchReuseCount {
            get {
                return this.tooMuchReuseCountField;
            }
            set {
                this.tooMuchReuseCountField = value;
                this.RaisePropertyChanged("TooMuchReuseCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=14)]
        public string DamagedPaperCount {
            get {
                return this.damagedPaperCountField;
            }
            set {
                this.damagedPaperCountField = value;
                this.RaisePropertyChanged("DamagedPaperCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=15)]
        public string NotEcoPrintCount {
            get {
                return this.notEcoPrintCountField;
            }
            set {
                this.notEcoPrintCountField = value;
                this.RaisePropertyChanged("NotEcoPrintCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=16)]
        public string ForceRejectCount {
            get {
                return this.forceRejectCountField;
            }
            set {
                this.forceRejectCountField = value;
                this.RaisePropertyChanged("ForceRejectCount");
            }
        }
    }
}
